// TEMPORARY scaffold so that 005 compiles while the real controls and forms are written on other
// branches. Each block is deleted by the helper who writes that class. Never lands on main.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigLoader;





// SCAFFOLD Form_Help BEGIN
namespace ZendeZo
{
    public class Form_Help : Form
    {
        public enum HelpNumber { ViewModuleCodingHelp }
        public Form_Help(string file, string title, int waitMs) { }
        public Form_Help(int no, string title, string html) { }
        public Form_Help(HelpNumber no, string title, string html) { }
    }
}
// SCAFFOLD Form_Help END

// SCAFFOLD Form_ModuleSelector BEGIN
namespace ZendeZo
{
    public class Form_ModuleSelector : Form
    {
        public Form_ModuleSelector(bool b) { }
    }
}
// SCAFFOLD Form_ModuleSelector END

// SCAFFOLD AboutBox1 BEGIN
namespace ZendeZo
{
    public class AboutBox1 : Form
    {
    }
}
// SCAFFOLD AboutBox1 END

// SCAFFOLD LogSignalAddForm BEGIN
namespace ZendeZo.UserControls.LogControls
{
    public class LogSignalAddForm : Form
    {
        public class NewFxToAdd : EventArgs { public LogInformation SignalToAdd; }
        public delegate void SignalToAdd(object sender, NewFxToAdd e);
        public event SignalToAdd SelectedSignal;
        public LogSignalAddForm(List<LogInformation> dataToLog) { }
    }
}
// SCAFFOLD LogSignalAddForm END

// SCAFFOLD Pu_SMSnumber BEGIN
namespace ZendeZo.UserControls
{
    public class Pu_SMSnumber : Form
    {
        public string svar;
        public Pu_SMSnumber(string number, string[] captions, string invalidNumber) { }
    }
}
// SCAFFOLD Pu_SMSnumber END

// SCAFFOLD WebStyleEntry BEGIN
namespace ZendeZo.ProgramSettings
{
    public class WebStyleEntry : Form
    {
        public string newStyle;
        public WebStyleEntry(string styleCodes) { }
    }
}
// SCAFFOLD WebStyleEntry END

// SCAFFOLD ComSelect BEGIN
namespace ZendeZo
{
    public class ComSelect : Form
    {
        public static string controllerName;
        public static DialogResult showme(string title, string connect, string cancel, string refresh, string found, string ipLabel, string nameLabel) { return DialogResult.Cancel; }
    }
}
// SCAFFOLD ComSelect END
