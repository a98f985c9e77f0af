using System;
using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using Tests.ZendeZoForms;
using Xunit;
using ZendeZo;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.ZendeZoForms.ReportsTests;

namespace Tests.ZendeZoHelp
{
    /// <summary>
    /// The welcome page and About, in a process of its own: a start with the welcome page made
    /// after other windows of the same process did not always find the page.
    /// </summary>
    public class HelpTests : House
    {
        [Fact]
        public void HelpOpensItsPageAndAboutShowsTheVersion()
        {
            // A start with the welcome page on: it shows the page shipped under Help\eng, which
            // closes by itself. (That window is hidden afterwards, not disposed: its controls stay
            // subscribed to the configuration, as in the program.)
            Form_Help splash = null;
            string welcome = null;
            StartForm form = Ui(() =>
            {
                StartForm.myProgramUserSettings.ShowWelcomeScreen = true;
                StartForm s = new StartForm();
                StartForm.myProgramUserSettings.ShowWelcomeScreen = false;
                splash = s.OwnedForms.OfType<Form_Help>().SingleOrDefault();
                if (splash != null) welcome = Find<TextBox>(splash, "txt_Page").Text;
                s.Show();
                return s;
            });
            try
            {
                Assert.Contains("Welcome to the configuration tool", welcome);
                DateTime until = DateTime.Now.AddSeconds(5);
                while (!Ui(() => splash.IsDisposed) && DateTime.Now < until) Pump(100);
                Assert.True(Ui(() => splash.IsDisposed));

                string version = null;
                Answer<Form>(f => f.GetType().Name == "AboutBox1", dlg => { version = Find<Label>(dlg, "labelVersion").Text; dlg.Close(); });
                Ui(() => MenuItem(form, "Help_About").PerformClick());
                Assert.Equal("Version " + GlobalConfiguration.GetInstance().Toolversion, version);
            }
            finally { Ui(() => form.Hide()); OnDialog = null; }
        }
    }
}
