/*
 * End-to-end round trips for four function editors: each test edits one function through its
 * editor's named controls, saves, starts a new project and reopens the saved one, then reads the
 * same controls and the HTML reports back. The ModuleLocation returned by AddFunction is the only
 * handle kept across the reload. The later Edit and Report calls therefore depend on the opened
 * project giving the function back with the same id and name. Every test closes the form in a
 * finally block, so a failed assertion does not leave the configurator window open for the next
 * test.
 */
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using Xunit;
using ZendeZo;
using ZendeZo.UserControls;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.FunctionEditors.EditorBench;

namespace Tests.FunctionEditors.Light
{
    /// <summary>
    /// The light, monostable, dimmer and constant light editors, in the running configurator: a
    /// function is created and opened in its editor, its signals are picked in the signal
    /// picker that a list's menu opens, parameters go through the editor's boxes; the
    /// project is saved as, a new project started and the saved one opened again, and the editor
    /// and the HTML report show the same settings.
    /// </summary>
    public class LightFunctionEditorsTests
    {
        /// <summary>
        /// Sets a PIR off delay of 5 min 30 s and a lux window of 250 to 700, then checks the
        /// function data, the reloaded controls and both report outputs.
        /// </summary>
        [Fact]
        public void LightFunctionIsEditedSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Light, "Hall light");
                UC_Light editor = Edit<UC_Light>(form, at);
                Pick(editor, "lstInputs", "Hall button");
                Pick(editor, "lstOutputs", "Hall lamp");
                Pick(editor, "list_PirInputs", "Hall PIR");
                Pick(editor, "list_LuxInput", "Hall lux");
                Set(editor, "num_Min", 5);
                Set(editor, "num_sec", 30);
                Ui(() => Box<CheckBox>(editor, "chk_PirSwitchOn").Checked = true);
                Set(editor, "num_LuxOnLevel", 250);
                Set(editor, "num_LuxOffLevel", 700);
                // Checked on the function data before saving, so edits in the boxes must reach it
                // at once: 5 minutes and 30 seconds give 5 × 60 + 30 = 330 seconds.
                Assert.Equal(330, ((Fx_Light)Function(at)).PirOffDelay);

                SaveNewAndOpen(form, at.FunctionName);

                // The editor is fetched again after the reload so every value below comes from the
                // opened project, not from the controls set before saving.
                editor = Edit<UC_Light>(form, at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "lstInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "lstOutputs"));
                Assert.Equal(new[] { "Hall PIR" }, Items(editor, "list_PirInputs"));
                Assert.Equal(new[] { "Hall lux" }, Items(editor, "list_LuxInput"));
                // Value returns the numeric boxes' decimal values, so the expected array is
                // decimal as well.
                Assert.Equal(new decimal[] { 5, 30, 250, 700 }, new[] { Value(editor, "num_Min"), Value(editor, "num_sec"), Value(editor, "num_LuxOnLevel"), Value(editor, "num_LuxOffLevel") });
                Assert.True(Ui(() => Box<CheckBox>(editor, "chk_PirSwitchOn").Checked));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("Hall button", html);
                Assert.Contains("Hall lamp", html);
                Assert.Contains("<td>PIR inputs</td><td>Hall PIR</td>", html);
                // The 330 seconds stored earlier come back formatted as hours, minutes and
                // seconds: 00:05:30.
                Assert.Contains("<td>Off delay PIR</td><td>00:05:30</td>", html);
                Assert.Contains("<td>Lux input</td><td>Hall lux</td>", html);
                Assert.Contains("<td>On below (lux)</td><td>250</td>", html);
                Assert.Contains("<td>Off above (lux)</td><td>700</td>", html);
                // The sub-signal report must contain the function's id followed by ",0,0"; for an
                // id of 12 the text searched is "12,0,0".
                Assert.Contains(at.FunctionId + ",0,0", Report(fd => editor.GetSubSignals_Html(fd, fd.FunctionId), at));
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Same round trip for a delay spread over hour, minute and second boxes, plus the
        /// retrigger option.
        /// </summary>
        [Fact]
        public void MonostableFunctionIsEditedSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Monostable, "Stairs");
                UC_Monostable editor = Edit<UC_Monostable>(form, at);
                Pick(editor, "lstInputs", "Hall button");
                Pick(editor, "lstOutputs", "Hall lamp");
                Set(editor, "num_hours", 1);
                Set(editor, "num_Min", 2);
                Set(editor, "num_sec", 3);
                Ui(() => Box<CheckBox>(editor, "chk_Retrigger").Checked = true);
                // 1 hour, 2 minutes and 3 seconds sum to 3600 + 120 + 3 = 3723 seconds in the
                // function's Delay.
                Assert.Equal(3723, ((Fx_Monostable)Function(at)).Delay);

                SaveNewAndOpen(form, at.FunctionName);

                editor = Edit<UC_Monostable>(form, at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "lstInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "lstOutputs"));
                Assert.Equal(new decimal[] { 1, 2, 3 }, new[] { Value(editor, "num_hours"), Value(editor, "num_Min"), Value(editor, "num_sec") });
                Assert.True(Ui(() => Box<CheckBox>(editor, "chk_Retrigger").Checked));
                string html = Report(editor.GetHtmlConfig, at);
                // The report formats those 3723 seconds back as 01:02:03.
                Assert.Contains("01:02:03", html);
                Assert.Contains("Hall button", html);
                Assert.Contains("Hall lamp", html);
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Covers the dimmer's auto mode, its two scene combo boxes chosen by index, and one lux
        /// level.
        /// </summary>
        [Fact]
        public void DimmerFunctionIsEditedSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Dimmer, "Living room");
                UC_Dimmer editor = Edit<UC_Dimmer>(form, at);
                Pick(editor, "lstInputs", "Hall button");
                Pick(editor, "lstOutputs", "Hall dimmer");
                Ui(() => Box<CheckBox>(editor, "chk_AutoMode").Checked = true);
                Ui(() => Box<ComboBox>(editor, "cbo_SceneLow").SelectedIndex = 2);
                Ui(() => Box<ComboBox>(editor, "cbo_SceneHigh").SelectedIndex = 5);
                Set(editor, "num_LuxOnLevel", 120);

                SaveNewAndOpen(form, at.FunctionName);

                editor = Edit<UC_Dimmer>(form, at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "lstInputs"));
                Assert.Equal(new[] { "Hall dimmer" }, Items(editor, "lstOutputs"));
                Assert.True(Ui(() => Box<CheckBox>(editor, "chk_AutoMode").Checked));
                // Scenes are compared by SelectedIndex, so the check relies on the combo boxes
                // being filled in the same order after the reload.
                Assert.Equal(new[] { 2, 5 }, Ui(() => new[] { Box<ComboBox>(editor, "cbo_SceneLow").SelectedIndex, Box<ComboBox>(editor, "cbo_SceneHigh").SelectedIndex }));
                Assert.Equal(120, Value(editor, "num_LuxOnLevel"));
                string html = Report(editor.GetHtmlConfig, at);
                // The scenes picked at indexes 2 and 5 must appear as these percentages; only
                // their presence is asserted, not which box gives which.
                Assert.Contains("40 %", html);
                Assert.Contains("100 %", html);
                Assert.Contains("Hall dimmer", html);
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Round trip for a constant-light function with an hours box and a single lux level.
        /// </summary>
        [Fact]
        public void ConstantLightFunctionIsEditedSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_ConstLight, "Office");
                UC_ConstLight editor = Edit<UC_ConstLight>(form, at);
                Pick(editor, "lstInputs", "Hall button");
                Pick(editor, "lstOutputs", "Office dimmer");
                Set(editor, "num_hours", 2);
                Set(editor, "num_LuxOffLevel", 900);

                SaveNewAndOpen(form, at.FunctionName);

                editor = Edit<UC_ConstLight>(form, at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "lstInputs"));
                Assert.Equal(new[] { "Office dimmer" }, Items(editor, "lstOutputs"));
                Assert.Equal(2, Value(editor, "num_hours"));
                Assert.Equal(900, Value(editor, "num_LuxOffLevel"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("Hall button", html);
                Assert.Contains("Office dimmer", html);
            }
            finally { Close(form); }
        }
    }
}
