/*
 * Checks that the sequence, multigate, analogue link and thermostat editors keep their settings
 * through a save, a new project and a reopen. Each test opens the configurator, builds the signal
 * project through EditorBench, creates one function, opens its editor, picks signals and fills
 * boxes, then calls SaveNewAndOpen, which asserts that the function is gone from the new project
 * before the saved one is opened again. Afterwards it compares the reloaded function object, the
 * reopened editor and its HTML report with what was entered. The form is closed in finally, so a
 * failing assertion still closes the window.
 */
using System.Linq;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using Xunit;
using ZendeZo;
using ZendeZo.UserControls;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.FunctionEditors.EditorBench;

namespace Tests.FunctionEditors.ExistingB
{
    /// <summary>
    /// The sequence, multigate, analogue link and thermostat editors in the running configurator,
    /// the way FunctionEditorTests drives the others: a function is created and opened in its
    /// editor, its signals are picked in the signal picker that a list's menu opens, settings go
    /// through the editor's boxes; the project is saved as, a new project started and the saved
    /// one opened again, and the editor and the function report show the same settings.
    /// </summary>
    public class ExistingEditorsBTests
    {
        /// <summary>
        /// Hides EditorBench.Items and differs only in TrimEnd, so entries carrying trailing
        /// padding still equal the bare signal names in the assertions below.
        /// </summary>
        static string[] Items(Control editor, string name) { return Ui(() => Box<ListBox>(editor, name).Items.Cast<object>().Select(o => o.ToString().TrimEnd()).ToArray()); }

        [Fact]
        public void SequenceSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Sequence, "Hall sequence");
                UC_Sequence editor = Edit<UC_Sequence>(form, at);
                // The sequence lists name their add entry "m_Add", not Pick's default
                // "m_AddSignal", so it is passed on every call.
                Pick(editor, "list_StartSignals", "Hall button", "m_Add");
                Pick(editor, "list_StopSignals", "Hall sensor", "m_Add");
                // Check boxes are set through Ui, so the change and its handlers run on the form's
                // thread.
                Ui(() => Box<CheckBox>(editor, "chk_AutoCycle").Checked = true);
                Ui(() => Box<CheckBox>(editor, "checkBoxRetriggedStart").Checked = true);

                SaveNewAndOpen(form, at.FunctionName);

                Fx_Sequence seq = (Fx_Sequence)Function(at);
                Assert.True(seq.Autocycle);
                // Retriggered is an int, not a bool like Autocycle: the checked retrigger box
                // comes back as 1.
                Assert.Equal(1, seq.Retriggered);
                // The editor is fetched again because the one above belonged to the project that
                // was replaced.
                editor = Edit<UC_Sequence>(form, at);
                Assert.True(Ui(() => Box<CheckBox>(editor, "chk_AutoCycle").Checked && Box<CheckBox>(editor, "checkBoxRetriggedStart").Checked));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_StartSignals"));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_StopSignals"));
                // Report hands GetHtmlConfig the FunctionData of the reopened project, so the HTML
                // is built from loaded data.
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("Hall button", html);
                Assert.Contains("Hall sensor", html);
            }
            finally { Close(form); }
        }

        [Fact]
        public void MultiGateSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_MultiGate, "Hall gate");
                UC_MultiGate editor = Edit<UC_MultiGate>(form, at);
                Pick(editor, "list_GateInputs", "Hall button");
                Pick(editor, "list_GateOutputs", "Hall lamp");
                // The report below shows gate type index 1 as "[And] All signals must be set".
                Ui(() => Box<ComboBox>(editor, "cbo_GateType").SelectedIndex = 1);

                SaveNewAndOpen(form, at.FunctionName);

                // The reloaded function keeps the combo box index as GateType.
                Assert.Equal(1, ((Fx_MultiGate)Function(at)).GateType);
                editor = Edit<UC_MultiGate>(form, at);
                Assert.Equal(1, Ui(() => Box<ComboBox>(editor, "cbo_GateType").SelectedIndex));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_GateInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_GateOutputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("[And] All signals must be set", html);
                Assert.Contains("<td>Gate inputs</td><td>Hall button</td>", html);
                Assert.Contains("<td>Outputs</td><td>Hall lamp</td>", html);
            }
            finally { Close(form); }
        }

        [Fact]
        public void AnalogueLinkSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_AnaLink, "Hall frost");
                UC_AnaLink editor = Edit<UC_AnaLink>(form, at);
                // Sensor, outputs and second-limit lists all use the "m_Add" entry.
                Pick(editor, "list_Sensor", "Hall sensor", "m_Add");
                Pick(editor, "list_Outputs", "Hall lamp", "m_Add");
                Pick(editor, "list_SetLim2", "Hall button", "m_Add");
                // The high limit is set lower than the low limit; the reports below show the high
                // limit as the Off level and the low limit as the On level.
                Ui(() => Box<NumericUpDown>(editor, "num_HighLimit").Value = 5.5m);
                Ui(() => Box<NumericUpDown>(editor, "num_LowLimit").Value = 8m);
                Ui(() => Box<NumericUpDown>(editor, "num_SecondaryHighLimit").Value = 3m);
                Ui(() => Box<NumericUpDown>(editor, "num_SecondaryLowLimit").Value = 4.5m);
                // Inverting is one box, yet both the primary and the secondary limits come back
                // with SwitchLimits set.
                Ui(() => Box<CheckBox>(editor, "chk_InvertLim").Checked = true);
                // Cancelling the sensor picker keeps the sensor and the limits set above.
                ListMenu(editor, "list_Sensor", "m_Add", f => { if (!(f is PopUp_FxSignalEntry)) return false; Box<Button>(f, "button_cancel").PerformClick(); return true; });
                // A light level link keeps its lux limits unscaled: On < 200, Off > the sensor's 5000.
                ModuleLocation lux = AddFunction(FunctionTypes.Fx_AnaLink_Lux, "Hall daylight");
                // From here the editor shows the lux link; the temperature link's editor is opened
                // again only after reopening.
                editor = Edit<UC_AnaLink>(form, lux);
                Pick(editor, "list_Sensor", "Hall lux", "m_Add");
                // Only the On level is set; the Off level in the report comes from the lux sensor.
                Ui(() => Box<NumericUpDown>(editor, "num_HighLimit").Value = 200);

                // Both names are passed so that the new project is checked to hold neither
                // function.
                SaveNewAndOpen(form, at.FunctionName, lux.FunctionName);

                Fx_AnaLink link = (Fx_AnaLink)Function(at);
                // The function stores limits in tenths, in the order primary high, primary low,
                // secondary high, secondary low: 5.5 becomes 55, 8 becomes 80, 3 becomes 30 and
                // 4.5 becomes 45.
                Assert.Equal(new[] { 55, 80, 30, 45 }, new[] { link.Primary.HighLimit, link.Primary.LowLimit, link.Secondary.HighLimit, link.Secondary.LowLimit });
                Assert.True(link.Primary.SwitchLimits && link.Secondary.SwitchLimits);
                // The sensor's -40..80 C range is linear: 8.0 and 5.5 C go to the controller as 102 and 96.
                string dup = System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GlobalConfiguration.GetInstance().SCC_file), "DuplineConfig.dup"));
                // \s+ allows the line break between the section header and its values.
                Assert.Matches(@"\[LIMIT 1\]\s+102,96,1", dup);
                editor = Edit<UC_AnaLink>(form, at);
                // The reopened editor shows the limits as entered, not as the stored tenths.
                Assert.Equal(new[] { 5.5m, 8m, 3m, 4.5m }, Ui(() => new[] { "num_HighLimit", "num_LowLimit", "num_SecondaryHighLimit", "num_SecondaryLowLimit" }.Select(n => Box<NumericUpDown>(editor, n).Value).ToArray()));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_Sensor"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_SetLim2"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_Outputs"));
                // Commas become dots so that the expected text matches under a culture that writes
                // decimal commas.
                string html = Report(editor.GetHtmlConfig, at).Replace(',', '.');
                Assert.Contains("<td>Temperature sensor</td><td>Hall sensor</td>", html);
                Assert.Contains("Off < level :5.5  On > level :8.0", html);
                Assert.Contains("<td>Secondary limit</td><td>Off < level :3.0  On > level :4.5</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
                // The View_Functions report holds both links; the two patterns tell the
                // temperature link (5.5 and 8.0, Off first) from the lux link (200 and 5000, On
                // first).
                string report = ZendeZoForms.ReportsTests.Report(form, "View_Functions").Replace(',', '.');
                Assert.Matches(@"Primary limit\s+Off < level :5\.5 On > level :8\.0", report);
                Assert.Matches(@"Primary limit\s+On < level :200\.0 Off > level :5000\.0", report);
            }
            finally { Close(form); }
        }

        [Fact]
        public void ThermostatSignalsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_ThermoStat, "Hall thermostat");
                UC_Thermostat editor = Edit<UC_Thermostat>(form, at);
                // The thermostat lists use Pick's default add entry. Heat demand and Night setback
                // are IO 1 and 2 of the same THERM-1 module.
                Pick(editor, "list_ThermostatInput", "Heat demand");
                Pick(editor, "list_HeatOutputs", "Hall lamp");
                Pick(editor, "list_ThermostatNightSetback", "Night setback");
                Pick(editor, "list_StopInputs", "Hall button");

                SaveNewAndOpen(form, at.FunctionName);

                // Only the editor and the reports are checked after reopening; the thermostat's
                // function object is not.
                editor = Edit<UC_Thermostat>(form, at);
                Assert.Equal(new[] { "Heat demand" }, Items(editor, "list_ThermostatInput"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_HeatOutputs"));
                Assert.Equal(new[] { "Night setback" }, Items(editor, "list_ThermostatNightSetback"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_StopInputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Thermostat signal</td><td>Heat demand</td>", html);
                Assert.Contains("<td>Nightsetback signal</td><td>Night setback</td>", html);
                Assert.Contains("<td>Stop output with</td><td>Hall button</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
                // GetSubSignals_Html takes the function data and its id; the thermostat's
                // sub-signals include a status output.
                Assert.Contains("Status output", Report(fd => editor.GetSubSignals_Html(fd, fd.FunctionId), at));
            }
            finally { Close(form); }
        }
    }
}
