using System.Windows.Forms;
using ConfigLoader;
using Tests.ZendeZoForms;
using Xunit;
using ZendeZo;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.ZendeZoForms.ReportsTests;

namespace Tests.ZendeZoWebStyle
{
    /// <summary>
    /// The web style of Project settings, in a process of its own: after other windows of the same
    /// process its chain of dialogs was not always answered.
    /// </summary>
    public class WebStyleTests : House
    {
        /// <summary>
        /// Project settings > Web Style: the style picked in its dialog is taken when the settings
        /// are closed with OK, and the project, saved at once, loads back with it.
        /// </summary>
        [Fact]
        public void WebStyleIsPickedAndSavedWithTheProject()
        {
            StartForm form = Main;
            // The project is opened as a user opens it (File > Open): Project settings works on an
            // open project.
            OpenProject();
            string before = GlobalConfiguration.GetInstance().WebStyle;
            System_Setup setup = null;
            OnDialog = f =>
            {
                if (f is global::ZendeZo.ProgramSettings.WebStyleEntry)
                {
                    Find<ComboBox>(f, "cbo_Style").Text = "Style2";
                    Find<Button>(f, "button_ok").PerformClick();
                }
                setup = f as System_Setup ?? setup;
                return f is System_Setup || f is global::ZendeZo.ProgramSettings.WebStyleEntry;
            };
            // Project settings, its Web Server setup page, the style button, then OK.
            ClickMenu(form, "m_ProjectSetup");
            ClickNode(Find<TreeView>(WaitFor(() => setup), "treeView1"), System_Setup.ToDo.WebServerSetup);
            Button style = Find<Button>(setup, "buttonShowStyle");
            WaitFor(() => style.Visible && style.Enabled ? style : null);
            Ui(() => style.PerformClick());
            Ui(() => Find<Button>(setup, "button_Ok").PerformClick());
            WaitFor(() => setup.Visible ? null : setup);
            OnDialog = null;

            Assert.NotEqual("Style2", before);
            Assert.Equal("Style2", GlobalConfiguration.GetInstance().WebStyle);
            Ui(() =>
            {
                Project.ResetConfiguration(false);
                string errors = "";
                Assert.True(Project.LoadConfiguration(Scc, true, ref errors), errors);
            });
            Assert.Equal("Style2", GlobalConfiguration.GetInstance().WebStyle);
        }
    }
}
