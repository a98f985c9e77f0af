using System;
using System.Collections.Generic;
using System.Linq;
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
            // The project is opened as a user opens it (File > recent file): Project settings
            // works on an open project.
            Ui(() =>
            {
                Assert.True(Project.CreateDUPfile(Scc));
                Assert.True(Project.CreateSCCfile(Scc));
                Project.ResetConfiguration(false);
            });
            ToolStripMenuItem recent = Ui(() => Items(Field<MenuStrip>(form, "menuStrip1").Items).First(m => m.Name == "mFile_Resent1"));
            recent.Tag = Scc;
            Call(form, "ResentFiles", recent, EventArgs.Empty);
            string before = GlobalConfiguration.GetInstance().WebStyle;
            HashSet<Form> answered = new HashSet<Form>(), seen = new HashSet<Form>();
            OnDialog = f =>
            {
                // The settings dialog is answered on the tick after it is seen, once it has
                // filled its fields; posted, so that the style dialog it opens is answered in
                // turn.
                if (f is System_Setup && !seen.Add(f) && answered.Add(f))
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        Raise(f, "buttonShowStyle_Click", f);
                        Raise(f, "button_Ok_Click", f);
                    }));
                else if (f is global::ZendeZo.ProgramSettings.WebStyleEntry && answered.Add(f))
                {
                    Find<ComboBox>(f, "cbo_Style").Text = "Style2";
                    Find<Button>(f, "button_ok").PerformClick();
                }
                return f is System_Setup || f is global::ZendeZo.ProgramSettings.WebStyleEntry;
            };
            Ui(() => MenuItem(form, "Edit_ProjectSetting").PerformClick());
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
