/*
 * Drives the running configurator through its menus and checks what they leave in the
 * GlobalConfiguration singleton and in files written to fresh folders. It uses ConfiguratorApp
 * helpers to open and close the main window, click menus on the UI thread, read private controls
 * with Field and answer modal dialogs through the static OnDialog hook. Most tests start with
 * NewProject, which confirms the project dialog and adds a building, and then SaveAs, which
 * answers the file dialog with House.scc in a given folder. NewProject and SaveAs replace
 * OnDialog, so each must run just before the menu call whose dialog it is meant to answer. Each
 * test closes its window in finally, and two tests start the program as a separate mono process
 * and read the log and settings it writes.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZo
{
    /// <summary>Jobs of the configurator, from its main window.</summary>
    public class ConfiguratorTests
    {
        /// <summary>
        /// Looked up on every access, so each assert reads the singleton's current state after the
        /// menu calls.
        /// </summary>
        static GlobalConfiguration Global { get { return GlobalConfiguration.GetInstance(); } }

        /// <summary>
        /// New project: the project dialog is confirmed as it opens, and a building is added in
        /// the module tree (the menus save and set up a project once it has a place).
        /// </summary>
        static void NewProject(StartForm form)
        {
            // The hook claims only System_Setup and confirms it with OK; returning false leaves
            // any other form to the harness.
            OnDialog = f => { if (!(f is System_Setup)) return false; Field<Button>(f, "button_Ok").PerformClick(); return true; };
            Menu(form, "New_Projet");
            AddBuilding(form, "Home");
        }

        /// <summary>Adds a building with the module tree's context menu.</summary>
        static void AddBuilding(StartForm form, string name)
        {
            // Choose runs the m_AddBuilding item of the tree's context menu, and the lambda
            // answers the name prompt that item opens.
            Choose(Field<UserControl_ModulePlace>(form, "UC_Modules").treeView_Places, "m_AddBuilding", f =>
            {
                if (!(f is PopUp_EnterModuleSignal)) return false;
                // The name is typed into the combo box's text, so it need not be one of its items.
                f.Controls["cbo_UserEntry"].Text = name;
                ((Button)f.Controls["button_ok"]).PerformClick();
                return true;
            });
        }

        /// <summary>Changes the project file by hand, in front of its lock line.</summary>
        static void Edit(string scc)
        {
            string text = File.ReadAllText(scc);
            // The note is inserted after the first "[END SIGNALS]" marker, so the content changes
            // while the lines after it stay the same. The file is rewritten as UTF-16
            // (Encoding.Unicode). If the marker is missing, only the encoding changes.
            File.WriteAllText(scc, text.Replace("[END SIGNALS]", "[END SIGNALS]\r\n; edited by hand"), System.Text.Encoding.Unicode);
        }

        /// <summary>
        /// Returns the full path, which the tests compare with Global.SCC_file and with the
        /// recent-files entries.
        /// </summary>
        static string SaveAs(StartForm form, string dir)
        {
            string scc = Path.Combine(dir, "House.scc");
            // AnswerFileDialog fills in this path when the Save_As menu opens its file dialog.
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Save_As");
            return scc;
        }

        [Fact]
        public void MainWindowOpensWithModulesAndLanguageLoaded()
        {
            StartForm form = Open();
            try
            {
                Assert.True(Ui(() => form.Visible));
                // Mnemonic ampersands are stripped, so "&File" compares as "File". The text only
                // reads "File" if the language data was loaded.
                Assert.Equal("File", Ui(() => Field<MenuStrip>(form, "menuStrip1").Items[0].Text.Replace("&", "")));
            }
            finally { Close(form); }
        }

        [Fact]
        public void NewProjectOpensTheProjectDialogAndStartsAnUnsavedProject()
        {
            StartForm form = Open();
            try
            {
                // A stale name is set first, so the check proves that NewProject itself resets it
                // to Project1.scc.
                Global.SCC_file = "old.scc";
                NewProject(form);
                Assert.Equal("Project1.scc", Global.SCC_file);
                Assert.True(Global.NewProject);
            }
            finally { Close(form); }
        }

        [Fact]
        public void SaveAsWritesTheProjectAndTheControllerFileAndSaveRewritesThem()
        {
            StartForm form = Open();
            try
            {
                string dir = NewDir();
                NewProject(form);
                string scc = SaveAs(form, dir);
                Assert.True(File.Exists(scc));
                // Save As also writes the controller file DuplineConfig.dup beside the project.
                Assert.True(File.Exists(Path.Combine(dir, "DuplineConfig.dup")));
                Assert.Equal(scc, Global.SCC_file);

                // Deleting the file first shows that Save_Project writes again to the remembered
                // path and does not just find the old file.
                File.Delete(scc);
                Menu(form, "Save_Project");
                Assert.True(File.Exists(scc));
            }
            finally { Close(form); }
        }

        [Fact]
        public void OpenReadsASavedProjectAndRefusesAnEditedOne()
        {
            StartForm form = Open();
            try
            {
                string dir = NewDir();
                NewProject(form);
                string scc = SaveAs(form, dir);
                // A second new project replaces the saved one, so a successful Open visibly
                // changes SCC_file back to the saved path.
                NewProject(form);
                Assert.Equal("Project1.scc", Global.SCC_file);

                // The file dialog opened by Open_Project is answered with the saved path.
                OnDialog = f => AnswerFileDialog(f, scc);
                Menu(form, "Open_Project");
                Assert.Equal(scc, Global.SCC_file);

                Edit(scc);
                // Earlier messages are dropped, so only messages from this second open can match.
                Messages.Clear();
                Menu(form, "Open_Project");
                // Pump runs before the check so that a message shown after the menu call returns
                // is still recorded.
                Pump(300);
                Assert.Contains(Messages, m => m.Contains("Error by reading projectfile") && m.Contains(scc));
            }
            finally { Close(form); }
        }

        [Fact]
        public void SavedProjectIsFirstInTheRecentFilesAndOpensFromThere()
        {
            StartForm form = Open();
            try
            {
                string dir = NewDir();
                NewProject(form);
                string scc = SaveAs(form, dir);
                // The Tag of the first recent-file item holds the full path of the last project
                // saved.
                ToolStripMenuItem first = Ui(() => Field<ToolStripMenuItem>(form, "mFile_Resent1"));
                Assert.Equal(scc, Ui(() => (string)first.Tag));

                // Saved under another name, the project is second in File > Recent and opens from there.
                SaveAs(form, NewDir());
                // The second save pushes the first path down to the second recent slot, so
                // clicking that slot reopens the first file.
                ClickMenu(form, "mFile_Resent2");
                Assert.Equal(scc, Global.SCC_file);
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Tools > Program properties: a setting changed on its first page is stored and written
        /// to ConfigSettings.txt with OK; its Controller IP Setup page writes IPSettings.txt
        /// (Create Config. File) into the folder picked.
        /// </summary>
        [Fact]
        public void ProgramPropertiesDialogStoresItsSettingsAndWritesItsFiles()
        {
            StartForm form = Open();
            // The settings file lives beside the program, outside the temporary folders, so
            // finally deletes it.
            string file = Path.Combine(Program.StartUpPath, "ConfigSettings.txt");
            try
            {
                string dir = NewDir();
                // The setting is recorded first, so the test expects its inverse whatever it was
                // before.
                bool before = global::ZendeZo.Properties.Settings.Default.b_ShowModuleIcons;
                System_Setup setup = null;
                OnDialog = f =>
                {
                    // A folder browser reaches the hook as a form whose non-public instance field
                    // "owner" holds the FolderBrowserDialog. The hook sets that dialog's path to
                    // dir and clicks its okButton.
                    var owner = f.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    FolderBrowserDialog folder = owner == null ? null : owner.GetValue(f) as FolderBrowserDialog;
                    if (folder != null) { folder.SelectedPath = dir; Field<Button>(folder, "okButton").PerformClick(); return true; }
                    // The ?? keeps the System_Setup already captured when another form passes
                    // through the hook.
                    setup = f as System_Setup ?? setup;
                    return f is System_Setup;
                };
                ClickMenu(form, "mTools_ProgramProperties");
                // WaitFor returns only once the hook has seen System_Setup, so the page's controls
                // exist before they are used.
                CheckBox icons = Field<CheckBox>(WaitFor(() => setup), "chk_ViewGrapic");
                Ui(() => icons.Checked = !icons.Checked);
                ClickNode(Field<TreeView>(setup, "treeView1"), System_Setup.ToDo.Modify_GroupRoomLocations);
                // Two lines are expected back as one entry joined by "|":
                // "DefineLocation=Hall|Attic".
                Ui(() => Field<TextBox>(setup, "txt_Locations").Text = "Hall\r\nAttic");
                ClickNode(Field<TreeView>(setup, "treeView1"), System_Setup.ToDo.WebServerIPSetup);
                Ui(() =>
                {
                    // With DHCP off, the file's first line is expected to be "disableDHCP",
                    // followed by the static address.
                    Field<CheckBox>(setup, "EnableDHCPcheckBox").Checked = false;
                    string[] ip = { "10", "0", "0", "5" }, mask = { "255", "255", "255", "0" };
                    for (int i = 0; i < 4; i++)
                    {
                        Field<TextBox>(setup, "IPTextBox" + (i + 1)).Text = ip[i];
                        Field<TextBox>(setup, "NetMaskTextBox" + (i + 1)).Text = mask[i];
                    }
                });
                Button create = Field<Button>(setup, "BrnCreateContrConfigFile");
                // Create is clicked only once it is visible and enabled on the IP page.
                WaitFor(() => create.Visible && create.Enabled ? create : null);
                Ui(() => create.PerformClick());
                Ui(() => Field<Button>(setup, "button_Ok").PerformClick());
                // Waits until OK has hidden the dialog, so the settings are stored before the
                // asserts.
                WaitFor(() => setup.Visible ? null : setup);

                Assert.Equal(!before, global::ZendeZo.Properties.Settings.Default.b_ShowModuleIcons);
                // The bool prints as True or False; for example, before = false expects
                // "ShowGraphicsModuleAndSignal=True".
                Assert.Contains("ShowGraphicsModuleAndSignal=" + !before, File.ReadAllText(file));
                Assert.Contains("DefineLocation=Hall|Attic", File.ReadAllLines(file));
                string[] lines = File.ReadAllLines(Path.Combine(dir, "IPSettings.txt"));
                Assert.Equal("disableDHCP", lines[0]);
                Assert.Equal("10.0.0.5", lines[1]);
            }
            finally { Close(form); File.Delete(file); }
        }

        /// <summary>
        /// Starts the configurator as its own process (own HOME for its user settings, discovery
        /// at this machine) in a fresh working folder, lets it run a few seconds and ends it.
        /// </summary>
        static string RunProgram(string home, params string[] args)
        {
            string exe = Path.Combine(DataDir, "ZendeZo.exe");
            string hash = BitConverter.ToString(System.Security.Cryptography.SHA1.Create()
                .ComputeHash(System.Text.Encoding.UTF8.GetBytes("file://" + exe))).Replace("-", "").ToLower();
            string cfg = Path.Combine(home, ".local/share/ZendeZo/ZendeZo.exe_Url_" + hash);
            Directory.CreateDirectory(cfg);
            if (!File.Exists(Path.Combine(cfg, "user.config")))
                File.WriteAllText(Path.Combine(cfg, "user.config"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections><sectionGroup name=\"userSettings\" type=\"System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"><section name=\"ZendeZo.Properties.Settings\" type=\"System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" requirePermission=\"false\" /></sectionGroup></configSections><userSettings><ZendeZo.Properties.Settings><setting name=\"s_DiscoveryAddress\" serializeAs=\"String\"><value>127.0.0.1</value></setting></ZendeZo.Properties.Settings></userSettings></configuration>");
            // Each argument is wrapped in quotes, so paths with spaces stay single arguments to
            // the program.
            var psi = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false, WorkingDirectory = home };
            // HOME and XDG_DATA_HOME point into the test folder, so user settings and the working
            // folder belong to this run alone.
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local/share");
            // MONO_IOMAP=all lets Mono resolve Windows-style paths with backslashes and mismatched
            // case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // The program is given 8 seconds and then killed. The second wait makes sure it
                // has ended before its files are read.
                if (!p.WaitForExit(8000)) { p.Kill(); p.WaitForExit(); }
            }
            // The settings as the program left them, so the caller can look for values the
            // arguments stored.
            return File.ReadAllText(Path.Combine(cfg, "user.config"));
        }

        [Fact]
        public void CommandLineOpensTheNamedProjectAndLocalUsesTheFixedFolder()
        {
            string scc;
            StartForm form = Open();
            // The window is closed before the external run, so only the separate process has the
            // project open.
            try { NewProject(form); scc = SaveAs(form, NewDir()); }
            finally { Close(form); }
            Edit(scc);

            // DEBUG is a flag, not part of the name: the edited file itself is read (and refused).
            string home = NewDir();
            RunProgram(home, "DEBUG", scc);
            // The log is written to the working folder, which RunProgram sets to home.
            Assert.Contains("File Hash key error\t" + scc, File.ReadAllText(Path.Combine(home, "ConfigError.log")));

            string settings = RunProgram(NewDir(), "LOCAL");
            // The LOCAL argument is expected to store this fixed folder in the user settings.
            Assert.Contains(@"C:\C_Job\SmartHouseFiles", settings);
        }

        [Fact]
        public void ProjectSettingsDialogStoresItsValuesInTheProject()
        {
            StartForm form = Open();
            try
            {
                NewProject(form);
                OnDialog = f =>
                {
                    if (!(f is System_Setup)) return false;
                    Field<TextBox>(f, "T_ProjectDescription").Text = "Test house";
                    Field<Button>(f, "button_Ok").PerformClick();
                    return true;
                };
                Menu(form, "Edit_ProjectSetting");
                Assert.Equal("Test house", Global.Description);
            }
            finally { Close(form); }
        }

        /// <summary>A saved project changed on screen (a building added): Exit asks to save it.</summary>
        [Fact]
        public void ExitAsksToSaveAChangedProject()
        {
            StartForm form = Open();
            try
            {
                NewProject(form);
                SaveAs(form, NewDir());
                AddBuilding(form, "Annex");
                // The title marks the change.
                Assert.Contains(" *", Ui(() => form.Text));
                // Cancel answers the save question, so Exit is abandoned and the window stays
                // visible.
                MessageAnswer = DialogResult.Cancel;
                Messages.Clear();
                Menu(form, "Exit");
                Assert.Contains(Messages, m => m.Contains("Do you want to save the changes ?"));
                Assert.True(Ui(() => form.Visible));
            }
            finally { Close(form); }
        }

        /// <summary>A changed project never saved: New asks to save it, and Yes with the file dialog cancelled keeps it.</summary>
        [Fact]
        public void NewKeepsAChangedProjectWhoseSaveIsCancelled()
        {
            StartForm form = Open();
            try
            {
                NewProject(form);
                AddBuilding(form, "Annex");
                bool replaced = false;
                MessageAnswer = DialogResult.Yes;
                // The hook only watches and returns false, so the harness answers every dialog,
                // the file dialog included. Seeing System_Setup would mean that New went on and
                // replaced the changed project.
                OnDialog = f => { replaced |= f is System_Setup; return false; };
                Menu(form, "New_Projet");
                Assert.False(replaced);
            }
            finally { Close(form); }
        }
    }
}
