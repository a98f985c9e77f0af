using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Xunit;
using ZendeZo;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZoForms
{
    /// <summary>
    /// The View menu, Available modules, the welcome page and About, chosen from the menus of
    /// the running configurator.
    /// </summary>
    public class ReportsTests : House
    {
        /// <summary>
        /// Clicks the View menu item with that tag; returns the text of the window it opens. (The
        /// data log report is not among them: the configurator hides its menu items.)
        /// </summary>
        internal static string Report(StartForm form, string tag)
        {
            return Ui(() =>
            {
                Form_Help[] before = form.OwnedForms.OfType<Form_Help>().ToArray();
                MenuItem(form, tag).PerformClick();
                Form_Help shown = form.OwnedForms.OfType<Form_Help>().Except(before).Single();
                string text = Find<TextBox>(shown, "txt_Page").Text;
                shown.Close();
                return text;
            });
        }

        internal static ConfigDataLoader.MainConfig Project { get { return ConfigDataLoader.MainConfig.GetConfiguration(); } }

        [Fact]
        public void EveryViewReportShowsTheOpenProject()
        {
            Ui(() =>
            {
                GsmConfig.GetInstance().AddPhoneNo("+4512345678");
                RecordPlayback.GetInstance().RecordStart.Add(Button);
            });
            StartForm form = Main;
            // Opened and saved (File > Open, File > Save), the project is first in File > Recent,
            // and is opened from there once it is no longer loaded.
            OpenProject();
            Menu(form, "Save_Project");
            Ui(() => Project.ResetConfiguration(false));
            ClickMenu(form, "mFile_Resent1");

            Assert.Contains("IO 1: 0: A2     Hall button", Report(form, "View_Signals"));
            string modules = Report(form, "View_Modules");
            Assert.Contains("BACC-KEYPAD-DC", modules);
            Assert.Contains("BDA-RE13A", modules);
            Assert.Contains("BH4-CTRLAG", modules);
            // Controller, keypad, relay module and GSM modem.
            Assert.Matches(@"Sum\s+-\s+4", Report(form, "View_CountModules"));
            string unusedIo = Report(form, "View_UnusedIOs");
            Assert.Contains("Key 2", unusedIo);
            Assert.DoesNotContain("Key 1", unusedIo);
            Assert.DoesNotContain("Hall button", Report(form, "View_UnusedSignals"));
            Assert.Matches(@"Hall toggle\s+On/Off signals\s+Hall button", Report(form, "View_Functions"));
            Assert.Matches(@"Hall button\s+Hall toggle", Report(form, "SignalsWhereUsed"));
            Assert.Contains("Hall toggle", Report(form, "FunctionSubSignals"));
            Assert.Matches(@"Hall\s+Hall button", Report(form, "View_RecordPlayBack"));
            Assert.Contains("+4512345678", Report(form, "View_SmsSetup"));
        }

        [Fact]
        public void AvailableModulesListsTheProductDatabase()
        {
            StartForm form = Main;
            string[] all = null, touch = null;
            Answer<Form_ModuleSelector>(dlg =>
            {
                ListView list = Find<ListView>(dlg, "list_Modules");
                all = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Find<ComboBox>(dlg, "cbo_ProductGroup").SelectedIndex = 9;
                touch = list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[4].Text).ToArray();
                dlg.Close();
            });
            Ui(() => MenuItem(form, "View_Component_List").PerformClick());

            Assert.Equal(16, all.Length);
            Assert.Contains("BSI-TEMANA", all);
            Assert.Equal(new[] { "TOUCH7 24 VDC" }, touch);
        }
    }
}
