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
        static GlobalConfiguration Global { get { return GlobalConfiguration.GetInstance(); } }

        /// <summary>New project: the project dialog is confirmed as it opens.</summary>
        static void NewProject(StartForm form)
        {
            OnDialog = f => { if (!(f is System_Setup)) return false; Field<Button>(f, "button_Ok").PerformClick(); return true; };
            Menu(form, "New_Projet");
        }

        static string SaveAs(StartForm form, string dir)
        {
            string scc = Path.Combine(dir, "House.scc");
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
                Assert.Equal("File", Ui(() => Field<MenuStrip>(form, "menuStrip1").Items[0].Text.Replace("&", "")));
                Assert.NotNull(ProductDataLoader.ModuleLoader.GetInstance().getModuleInfo("BDA-RE13A"));
            }
            finally { Close(form); }
        }

        [Fact]
        public void NewProjectOpensTheProjectDialogAndStartsAnUnsavedProject()
        {
            StartForm form = Open();
            try
            {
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
                Assert.True(File.Exists(scc), string.Join("|", Messages) + " SCC=" + Global.SCC_file + " files=" + string.Join(",", Directory.GetFiles(dir)) + " dlg=" + LastDialog);
                Assert.True(File.Exists(Path.Combine(dir, "DuplineConfig.dup")));
                Assert.Equal(scc, Global.SCC_file);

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
                NewProject(form);
                Assert.Equal("Project1.scc", Global.SCC_file);

                OnDialog = f => AnswerFileDialog(f, scc);
                Menu(form, "Open_Project");
                Assert.Equal(scc, Global.SCC_file);

                File.AppendAllText(scc, "[EDITED]\r\n");
                Messages.Clear();
                Menu(form, "Open_Project");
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
                ToolStripMenuItem first = Ui(() => Field<ToolStripMenuItem>(form, "mFile_Resent1"));
                Assert.Equal(scc, Ui(() => (string)first.Tag));

                NewProject(form);
                Call(form, "ResentFiles", first, EventArgs.Empty);
                Assert.Equal(scc, Global.SCC_file);
            }
            finally { Close(form); }
        }

        [Fact]
        public void ProgramPropertiesDialogStoresItsSettingsAndConfigSettingsFile()
        {
            StartForm form = Open();
            string file = Path.Combine(Program.StartUpPath, "ConfigSettings.txt");
            try
            {
                bool before = global::ZendeZo.Properties.Settings.Default.b_ShowModuleIcons;
                OnDialog = f =>
                {
                    if (!(f is System_Setup)) return false;
                    CheckBox icons = Field<CheckBox>(f, "chk_ViewGrapic");
                    icons.Checked = !icons.Checked;
                    Field<Button>(f, "button_Ok").PerformClick();
                    return true;
                };
                Menu(form, "Edit_ProgramSetting");
                Assert.Equal(!before, global::ZendeZo.Properties.Settings.Default.b_ShowModuleIcons);
                Assert.Contains("ShowGraphicsModuleAndSignal=" + !before, File.ReadAllText(file));
            }
            finally { Close(form); File.Delete(file); }
        }

        [Fact]
        public void ExitAsksToSaveAChangedProject()
        {
            StartForm form = Open();
            try
            {
                NewProject(form);
                Call(form, "MarkFileChanged", true);
                MessageAnswer = DialogResult.Cancel;
                Messages.Clear();
                Menu(form, "Exit");
                Assert.Contains(Messages, m => m.Contains("Do you want to save the changes ?"));
                Assert.True(Ui(() => form.Visible));
                Call(form, "MarkFileChanged", false);
            }
            finally { Close(form); }
        }
    }
}
