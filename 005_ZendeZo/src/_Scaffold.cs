// TEMPORARY scaffold so that 005 compiles while the real controls and forms are written on other
// branches. Each block is deleted by the helper who writes that class. Never lands on main.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigLoader;





