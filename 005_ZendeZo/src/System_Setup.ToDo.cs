/*
 * Declares, inside the System_Setup form, a delegate type for callbacks taking one string, and an
 * enum naming setup tasks.
 */
using System.Windows.Forms;

namespace ZendeZo
{
    public partial class System_Setup : Form
    {
        public delegate void HelpReguest(string HelpWhat);
        #region Enum_ToDo
        public enum ToDo
        {
            ProgramSetting,
            EditUser,
            EditInstaller,
            SetupNewProjectGlobals,
            Modify_GroupProject,
            ControllerTimeFirmware,
            ModuleTagSetup,
            ControllerLog,
            SetUpComPorts,
            Modify_GroupRoomLocations,
            SetupTouch,
            WebServerSetup,
            FilterSetup,
            FTPServerSetup,
            WebServerIPSetup,
            /// <summary>
            /// Nothing comes last, with value 15.
            /// </summary>
            Nothing
        }
        #endregion
    }
}
