using System;
using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo;

namespace Tests.ZendeZoForms
{
    /// <summary>
    /// The View menu, Available modules, the welcome page and About, clicked in the running
    /// configurator on a project it opened.
    /// </summary>
    public class ReportsTests : House
    {
        /// <summary>
        /// Clicks the View menu item with that tag; returns the text of the window it opens. (The
        /// data log report is not among them: the configurator hides its menu items.)
        /// </summary>
        static string Report(string tag)
        {
            StartForm main = Configurator.Form;
            Form_Help[] before = main.OwnedForms.OfType<Form_Help>().ToArray();
            Configurator.Menu(m => (m.Tag as string) == tag && m.Name.Replace("_", "").StartsWith("mView")).PerformClick();
            Form_Help shown = main.OwnedForms.OfType<Form_Help>().Except(before).Single();
            string text = Find<TextBox>(shown, "txt_Page").Text;
            shown.Close();
            return text;
        }

        static ConfigDataLoader.MainConfig Project { get { return ConfigDataLoader.MainConfig.GetConfiguration(); } }

        [Fact]
        public void EveryViewReportShowsTheOpenProject()
        {
            GsmConfig.GetInstance().AddPhoneNo("+4512345678");
            RecordPlayback.GetInstance().RecordStart.Add(Button);
            Assert.True(Project.CreateDUPfile(Scc));
            Assert.True(Project.CreateSCCfile(Scc));
            Project.ResetConfiguration(false);
            Configurator.Open(Scc);

            Assert.Contains("Hall button", Report("View_Signals"));
            Assert.Contains("IO 1: 0: A2", Report("View_Signals"));
            string modules = Report("View_Modules");
            Assert.Contains("BACC-KEYPAD-DC", modules);
            Assert.Contains("BDA-RE13A", modules);
            Assert.Contains("BH4-CTRLAG", modules);
            // Controller, keypad, relay module and GSM modem.
            Assert.Matches(@"Sum\s+-\s+4", Report("View_CountModules"));
            string unusedIo = Report("View_UnusedIOs");
            Assert.Contains("Key 2", unusedIo);
            Assert.DoesNotContain("Key 1", unusedIo);
            Assert.DoesNotContain("Hall button", Report("View_UnusedSignals"));
            Assert.Matches(@"Hall toggle\s+On/Off signals\s+Hall button", Report("View_Functions"));
            Assert.Matches(@"Hall button\s+Hall toggle", Report("SignalsWhereUsed"));
            Assert.Contains("Hall toggle", Report("FunctionSubSignals"));
            Assert.Matches(@"Hall\s+Hall button", Report("View_RecordPlayBack"));
            Assert.Contains("+4512345678", Report("View_SmsSetup"));
        }

        [Fact]
        public void AvailableModulesListsTheProductDatabase()
        {
            string[] all = null, touch = null;
            WhenShown<Form_ModuleSelector>(dlg =>
            {
                ListView list = Find<ListView>(dlg, "list_Modules");
                all = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Find<ComboBox>(dlg, "cbo_ProductGroup").SelectedIndex = 9;
                touch = list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[4].Text).ToArray();
                dlg.Close();
            });
            Configurator.Menu(m => (m.Tag as string) == "View_Component_List").PerformClick();

            Assert.Equal(8, all.Length);
            Assert.Contains("BSI-TEMANA", all);
            Assert.Equal(new[] { "BTS-TOUCH7 24 VDC" }, touch);
        }

        [Fact]
        public void HelpOpensItsPageAndAboutShowsTheVersion()
        {
            StartForm main = Configurator.Form;
            // The welcome page shipped under Help\eng, shown at the start, closes by itself.
            Assert.Contains("Welcome to the configuration tool", Configurator.SplashText);
            DateTime until = DateTime.Now.AddSeconds(5);
            while (!Configurator.Splash.IsDisposed && DateTime.Now < until) Application.DoEvents();
            Assert.True(Configurator.Splash.IsDisposed);

            string version = null;
            WhenShown<Form>(f => f.GetType().Name == "AboutBox1", dlg => { version = Find<Label>(dlg, "labelVersion").Text; dlg.Close(); });
            Configurator.Menu(m => (m.Tag as string) == "Help_About").PerformClick();
            Assert.Equal("Version " + GlobalConfiguration.GetInstance().Toolversion, version);
        }
    }
}
