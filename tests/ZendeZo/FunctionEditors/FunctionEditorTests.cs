/*
 * Runs the alarm, temperature regulator, energy meter and roller blind editors end to end in the
 * running configurator, one test each. EditorBench builds a new project with the hall signals,
 * creates the function and opens it in its editor, then signals are picked and numeric settings
 * entered. SaveNewAndOpen reopens the project from a saved file after a project without the
 * function. The checks then read the stored function object, the reopened editor and its reports,
 * and the form is closed in finally.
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

namespace Tests.FunctionEditors
{
    /// <summary>
    /// The alarm, temperature regulator, energy meter and roller blind editors, in the running
    /// configurator: a function is created and opened in its editor, its signals are picked in
    /// the signal picker that a list's menu opens, settings go through the editor's boxes; the
    /// project is saved as, a new project started and the saved one opened again, and the editor
    /// and the function report show the same settings.
    /// </summary>
    public class FunctionEditorTests
    {
        [Fact]
        public void AlarmSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Alarm, "House alarm");
                UC_Alarm editor = Edit<UC_Alarm>(form, at);
                Pick(editor, "list_AlarmInputs", "Hall button");
                Pick(editor, "list_Siren", "Hall lamp");
                // Hall key 2 is the keypad module's second input, so the zone start signal is
                // distinct from the alarm input on the same module.
                Pick(editor, "list_ZoneStart", "Hall key 2");
                Set(editor, "num_ArmTime", 30);
                Set(editor, "num_SirenTime", 180);
                Set(editor, "num_FilterZone", 3);
                Set(editor, "num_FlashInterval", 500);

                // After reopening, Edit finds the function by the id kept in at, so the test
                // relies on that id surviving save and load.
                SaveNewAndOpen(form, at.FunctionName);

                editor = Edit<UC_Alarm>(form, at);
                Assert.Equal(new decimal[] { 30, 180, 3, 500 }, new[] { "num_ArmTime", "num_SirenTime", "num_FilterZone", "num_FlashInterval" }.Select(n => Value(editor, n)));
                Assert.Equal(new[] { "t0  Hall button" }, Items(editor, "list_AlarmInputs"));   // intruder inputs carry a disarm time
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_Siren"));
                Assert.Equal(new[] { "Hall key 2" }, Items(editor, "list_ZoneStart"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Arming time</td><td>30  sec.</td>", html);
                // The report row adds the disarm time and the PIR pulse count to the input; both
                // are 0 because neither was set.
                Assert.Contains("<td>Alarm inputs</td><td>t0  Hall button Disarm time 0 PIR pulses 0</td>", html);
                Assert.Contains("<td>Siren output</td><td>Hall lamp</td>", html);
                Assert.Contains("<td>Arm zone with</td><td>Hall key 2</td>", html);
            }
            finally { Close(form); }
        }

        [Fact]
        public void TemperatureRegulatorSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_TempReg, "Hall heating");
                UC_TempReg editor = Edit<UC_TempReg>(form, at);
                Pick(editor, "list_TempSource", "Hall sensor");
                Pick(editor, "list_HeatOutputs", "Hall lamp");
                Set(editor, "num_HeatSetpoint", 21.5m);
                Set(editor, "num_HeatMin", 18m);
                Set(editor, "num_HeatMax", 24m);
                // Sensor type index 1 is stored as SensorType 1, as the check after reopening
                // shows.
                Ui(() => Box<ComboBox>(editor, "cbo_SensorType").SelectedIndex = 1);
                Ui(() => Box<CheckBox>(editor, "chk_AntiFreeze").Checked = true);
                Set(editor, "num_AntiFreeze", 6.5m);

                SaveNewAndOpen(form, at.FunctionName);

                Fx_TempControl reg = (Fx_TempControl)Function(at);
                // Temperatures are stored in tenths of a degree: 21.5 becomes 215, 18 and 24
                // become 180 and 240, and 6.5 becomes 65.
                Assert.Equal(new[] { 215, 180, 240, 1, 65 }, new[] { reg.HeatSetTemp, reg.HeatAdjustRange.MinTemp, reg.HeatAdjustRange.MaxTemp, reg.SensorType, reg.AntiFrzTemp });
                Assert.True(reg.AntifreezeEnable);
                editor = Edit<UC_TempReg>(form, at);
                Assert.Equal(21.5m, Value(editor, "num_HeatSetpoint"));
                Assert.Equal(1, Ui(() => Box<ComboBox>(editor, "cbo_SensorType").SelectedIndex));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_TempSource"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_HeatOutputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Temperature sensor</td><td>Hall sensor</td>", html);
                // The Replace lets the check pass whether the report writes the setpoint with a
                // decimal comma or a point, which follows the culture the report is built in.
                Assert.Contains("<td>Heat setpoint</td><td>21.5 °C</td>", html.Replace("21,5", "21.5"));
                Assert.Contains("<td>Heat outputs</td><td>Hall lamp</td>", html);
            }
            finally { Close(form); }
        }

        [Fact]
        public void EnergyMeterChannelIsSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Energy, "Main meter");
                UC_EnergyMeter editor = Edit<UC_EnergyMeter>(form, at);
                Pick(editor, "list_DataChannel", "Hall sensor");
                // The log signal list holds six entries once the data channel is picked; this is
                // checked before saving.
                Assert.Equal(6, Items(editor, "list_LogSignals").Length);

                SaveNewAndOpen(form, at.FunctionName);

                editor = Edit<UC_EnergyMeter>(form, at);
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_DataChannel"));
                // The functions report has no block for the energy meter, only its name row.
                Assert.Matches(@"Hall\s+Main meter", Tests.ZendeZoForms.ReportsTests.Report(form, "View_Functions"));
            }
            finally { Close(form); }
        }

        [Fact]
        public void RollerBlindSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Rollerblind, "Hall blind");
                UC_RollerBlind editor = Edit<UC_RollerBlind>(form, at);
                Pick(editor, "list_RollUp", "Hall button");
                Pick(editor, "list_MotorUp", "Blind up");
                Pick(editor, "list_LuxSensor", "Hall lux");
                Set(editor, "num_LuxOn", 500);
                Set(editor, "num_LuxOff", 2000);
                Set(editor, "num_RollTime", 45);
                Set(editor, "num_ReverseTime", 1.5m);
                Ui(() => Box<CheckBox>(editor, "chk_TiltBlinds").Checked = true);

                SaveNewAndOpen(form, at.FunctionName);

                Fx_Rollerblind blind = (Fx_Rollerblind)Function(at);
                // The reverse time of 1.5 seconds is stored in tenths as 15, while the run time
                // and the lux levels are stored as entered: 45, 500 and 2000.
                Assert.Equal(new[] { 45, 15, 500, 2000 }, new[] { blind.RollTime, blind.ReverseTime, blind.LuxOnLevel, blind.LuxOffLevel });
                Assert.True(blind.TiltBlinds);
                editor = Edit<UC_RollerBlind>(form, at);
                Assert.Equal(1.5m, Value(editor, "num_ReverseTime"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_RollUp"));
                Assert.Equal(new[] { "Blind up" }, Items(editor, "list_MotorUp"));
                Assert.Equal(new[] { "Hall lux" }, Items(editor, "list_LuxSensor"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Run time (sec.)</td><td>45  sec.</td>", html);
                Assert.Contains("<td>Motor up output</td><td>Blind up</td>", html);
                Assert.Contains("<td>Light sensor</td><td>Hall lux</td>", html);
                // Both lux levels share one report row, the on level first and the off level
                // second.
                Assert.Contains("<td>On / off level (lux)</td><td>500  /  2000</td>", html);
            }
            finally { Close(form); }
        }
    }
}
