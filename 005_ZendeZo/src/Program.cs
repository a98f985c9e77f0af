/*
 * Starts the application: it checks the registry for the .NET Framework 3.5 setup key, keeps the
 * command-line arguments, sets the debug and local-folder flags from them and builds a start file
 * name from the rest. It then runs StartForm as the main window and logs the start and close. If
 * the form throws, it cancels the form's communication worker and disposes the form before logging
 * the exception. The public static fields pass these settings to other code.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Common;


namespace ZendeZo
{
    static class Program
    {
        public static bool useLocalFolder = false;
        public static string m_AltDataFolder = @"C:\C_Job\SmartHouseFiles"; // Hard coded for debug

        public static bool EnableDebugLog = false;
        public static bool LoadFileFromCommandline = false;


        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            RegistryKey NetKey = Registry.LocalMachine;
            // OpenSubKey returns null when the key is missing, which leads to the warning branch
            // below.
            NetKey = NetKey.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.5");
            if (NetKey != null)
            {
                AppLogger.GetInstance().LogInfo("Application Start");
                LoadArgs = args;
                string TempStartFile = "";

                string UpCaseArg;
                foreach (string o_Arg in args)
                {
                    // The flags are compared in upper case, so "debug" and "Debug" both match.
                    UpCaseArg = o_Arg.ToUpper();

                    if (UpCaseArg == "DEBUG")
                    {
                        EnableDebugLog = true;
                        continue;
                    }

                    if (UpCaseArg == "LOCAL")
                    {
                        useLocalFolder = true;
                        continue;
                    }
                    // The other arguments are joined with a space, so a path split by the shell
                    // is rebuilt. For example "DEBUG", "C:\My", "House.scc" gives "C:\My House.scc".
                    TempStartFile += o_Arg + " ";
                }

                // TrimEnd removes the space added after the last argument; with no file arguments
                // the name is empty.
                StartUpFileName = TempStartFile.TrimEnd();


                string UpCaseFile = StartUpFileName.ToUpper();
                // Only a name ending in .scc, in any letter case, marks a file to load at start;
                // "house.SCC" counts.
                if (UpCaseFile.EndsWith(".SCC"))
                {
                    LoadFileFromCommandline = true;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                StartForm o_StartForm = null;
                try
                {
                    o_StartForm = new StartForm();
                    Application.Run(o_StartForm);
                    AppLogger.GetInstance().LogInfo("Application Close");
                }
                catch (Exception O_Ex)
                {
                    // The empty catch means a failure here, such as o_StartForm still being null
                    // when the constructor threw, does not stop the original exception from being
                    // logged.
                    try
                    {
                        // Beende den Communication Worker Thread
                        o_StartForm.CommWorker.CancelAsync();
                        o_StartForm.Dispose();
                    }
                    catch { }
                    AppLogger.GetInstance().LogException(O_Ex);
                }
            }
            else
            {                
                MessageBox.Show("The Microsoft .net framework v. 3.5 is required. Please install it before open the program", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Application.Exit();
            }
        }

        public static string StartUpPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

        public static string StartUpFileName;
        public static string[] LoadArgs;

    }
}
