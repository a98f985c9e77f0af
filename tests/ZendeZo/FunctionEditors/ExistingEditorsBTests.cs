using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using ProductDataLoader;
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
    /// editor, one signal is picked in the signal dialog, the others are put in the function as
    /// the dialog puts them, settings go through the editor's boxes; the project is saved as, a
    /// new project started and the saved one opened again, and the editor and the function
    /// report show the same settings.
    /// </summary>
    public class ExistingEditorsBTests
    {
        static string[] Items(Control editor, string name) { return Ui(() => Box<ListBox>(editor, name).Items.Cast<object>().Select(o => o.ToString().TrimEnd()).ToArray()); }

        [Fact]
        public void SequenceSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Sequence, "Hall sequence");
                AddThroughDialog<UC_Sequence>(at, "list_StartSignals", "m_Add");
                UC_Sequence editor = Edit<UC_Sequence>(form, "ShowSequence", "uc_Sequence", at);
                Fx_Sequence seq = (Fx_Sequence)Function(at);
                seq.StopSignals.Add(sensor);
                // The output dialog puts a step in the list as this does.
                seq.SequenceOutPuts.Add(new Sequence { Signal = lamp, SignalArt = "Fx_Dupline", Action = 1, Pause = 125 });
                Ui(() => Box<CheckBox>(editor, "chk_AutoCycle").Checked = true);
                Ui(() => Box<CheckBox>(editor, "checkBoxRetriggedStart").Checked = true);

                SaveNewAndOpen(form, at.FunctionName);

                seq = (Fx_Sequence)Function(at);
                Assert.True(seq.Autocycle);
                Assert.Equal(1, seq.Retriggered);
                editor = Edit<UC_Sequence>(form, "ShowSequence", "uc_Sequence", at);
                Assert.True(Ui(() => Box<CheckBox>(editor, "chk_AutoCycle").Checked && Box<CheckBox>(editor, "checkBoxRetriggedStart").Checked));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_StartSignals"));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_StopSignals"));
                Assert.Equal(new[] { "Hall lamp".PadRight(35) + "   " + "On".PadRight(16) + "02:05".PadRight(15) + "." }, Items(editor, "list_SequenceOutPuts"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("Hall button", html);
                Assert.Contains("Hall sensor", html);
                Assert.Contains("<td>Hall lamp</td><td>On</td><td>02:05</td>", html);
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
                AddThroughDialog<UC_MultiGate>(at, "list_GateInputs");
                UC_MultiGate editor = Edit<UC_MultiGate>(form, "ShowMultigate", "uc_MultiGate", at);
                ((Fx_MultiGate)Function(at)).GateOutputs.Add(lamp);
                Ui(() => Box<ComboBox>(editor, "cbo_GateType").SelectedIndex = 1);

                SaveNewAndOpen(form, at.FunctionName);

                Assert.Equal(1, ((Fx_MultiGate)Function(at)).GateType);
                editor = Edit<UC_MultiGate>(form, "ShowMultigate", "uc_MultiGate", at);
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
                AddThroughDialog<UC_AnaLink>(at, "list_Sensor", "m_Add");
                UC_AnaLink editor = Edit<UC_AnaLink>(form, "Show_UC_AnaLink", "uc_AnaLink", at);
                Fx_AnaLink link = (Fx_AnaLink)Function(at);
                link.Outputs.Add(lamp);
                link.SetLim2inputs.Add(button);
                Ui(() => Box<NumericUpDown>(editor, "num_HighLimit").Value = 5.5m);
                Ui(() => Box<NumericUpDown>(editor, "num_LowLimit").Value = 8m);
                Ui(() => Box<NumericUpDown>(editor, "num_SecondaryHighLimit").Value = 3m);
                Ui(() => Box<NumericUpDown>(editor, "num_SecondaryLowLimit").Value = 4.5m);
                Ui(() => Box<CheckBox>(editor, "chk_InvertLim").Checked = true);

                SaveNewAndOpen(form, at.FunctionName);

                link = (Fx_AnaLink)Function(at);
                Assert.Equal(new[] { 55, 80, 30, 45 }, new[] { link.Primary.HighLimit, link.Primary.LowLimit, link.Secondary.HighLimit, link.Secondary.LowLimit });
                Assert.True(link.Primary.SwitchLimits && link.Secondary.SwitchLimits);
                editor = Edit<UC_AnaLink>(form, "Show_UC_AnaLink", "uc_AnaLink", at);
                Assert.Equal(new[] { 5.5m, 8m, 3m, 4.5m }, Ui(() => new[] { "num_HighLimit", "num_LowLimit", "num_SecondaryHighLimit", "num_SecondaryLowLimit" }.Select(n => Box<NumericUpDown>(editor, n).Value).ToArray()));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_Sensor"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_SetLim2"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_Outputs"));
                string html = Report(editor.GetHtmlConfig, at).Replace(',', '.');
                Assert.Contains("<td>Temperature sensor</td><td>Hall sensor</td>", html);
                Assert.Contains("Off < level :5.5  On > level :8.0", html);
                Assert.Contains("<td>Secondary limit</td><td>Off < level :3.0  On > level :4.5</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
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
                AddThroughDialog<UC_Thermostat>(at, "list_HeatOutputs");
                UC_Thermostat editor = Edit<UC_Thermostat>(form, "ShowThermostat", "uc_Thermostat", at);
                // The product list has no thermostat module: its signals are put in as the dialog puts them.
                Fx_ThermoStat th = (Fx_ThermoStat)Function(at);
                th.ThermostatInput = button;
                th.ThermostatNightSetback = sensor;
                th.StopInputs.Add(motor);

                SaveNewAndOpen(form, at.FunctionName);

                editor = Edit<UC_Thermostat>(form, "ShowThermostat", "uc_Thermostat", at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_ThermostatInput"));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_ThermostatNightSetback"));
                Assert.Equal(new[] { "Blind motor" }, Items(editor, "list_StopInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_HeatOutputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Thermostat signal</td><td>Hall button</td>", html);
                Assert.Contains("<td>Nightsetback signal</td><td>Hall sensor</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
                Assert.Contains("Status output", Report(fd => editor.GetSubSignals_Html(fd, fd.FunctionId), at));
            }
            finally { Close(form); }
        }
    }
}
