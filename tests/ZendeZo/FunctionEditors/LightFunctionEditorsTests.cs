using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using Xunit;
using ZendeZo.UserControls;

namespace Tests.FunctionEditors.Light
{
    /// <summary>
    /// The light, monostable, dimmer and constant light editors: a function is created, its
    /// signals and parameters are set, the project is saved and loaded back, and a fresh editor
    /// and the HTML report show the same settings.
    /// </summary>
    public class LightFunctionEditorsTests
    {
        readonly MainConfig cfg = MainConfig.GetConfiguration();

        /// <summary>
        /// A new project with two switches and a watch whose function signals feed the editor
        /// under test; function signals keep their names through save and load.
        /// </summary>
        FunctionData NewFunction(FunctionTypes type, string name)
        {
            cfg.ResetConfiguration(false);
            Assert.True(cfg.Functions.CreateNewConfig(FunctionTypes.Fx_Toggle, 1, "Hall switch"));
            Assert.True(cfg.Functions.CreateNewConfig(FunctionTypes.Fx_Toggle, 2, "Door switch"));
            Assert.True(cfg.Functions.CreateNewConfig(FunctionTypes.Fx_Watch, 3, "Evening"));
            Assert.True(cfg.Functions.CreateNewConfig(type, 10, name));
            return cfg.Functions.GetFunctionData(10);
        }

        static ModuleLocation Place(FunctionData fd)
        {
            ModuleLocation mplc = new ModuleLocation();
            mplc.FunctionId = fd.FunctionId;
            mplc.Function = fd.FxType;
            mplc.FunctionName = fd.FunctionName;
            mplc.Building = "House";
            return mplc;
        }

        static Fx_Signal Fx(int id)
        {
            Fx_Signal s = new Fx_Signal();
            s.Signal_Origin = 1;
            s.Fx_ID = id;
            return s;
        }

        static T Find<T>(Control editor, string name) where T : Control
        {
            return (T)editor.Controls.Find(name, true).Single();
        }

        static string[] Items(Control editor, string list)
        {
            return Find<ListBox>(editor, list).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>
        /// Saves the project as the configurator does and loads it back; returns the reloaded
        /// function. The backslash in the name is what the loader splits the folder off by.
        /// </summary>
        FunctionData SaveAndLoad()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dupline-fx-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = dir + "\\Project.scc";
            Assert.True(cfg.CreateSCCfile(file));
            string errors = "";
            Assert.True(cfg.LoadConfiguration(file, true, ref errors), errors);
            return cfg.Functions.GetFunctionData(10);
        }

        [Fact]
        public void LightFunctionIsEditedSavedAndLoadedBack()
        {
            FunctionData fd = NewFunction(FunctionTypes.Fx_Light, "Hall light");
            UC_Light editor = new UC_Light();
            editor.FxToShow(Place(fd));
            Fx_Light light = (Fx_Light)fd.FunctionObject;
            light.Inputs.Add(Fx(1));
            light.PirInputs.Add(Fx(2));
            light.RealTimeSignals.Add(Fx(3));
            light.LuxInput = Fx(2);
            editor.FxToShow(Place(fd));
            Find<NumericUpDown>(editor, "num_Min").Value = 5;
            Find<NumericUpDown>(editor, "num_sec").Value = 30;
            Find<CheckBox>(editor, "chk_PirSwitchOn").Checked = true;
            Find<NumericUpDown>(editor, "num_LuxOnLevel").Value = 250;
            Find<NumericUpDown>(editor, "num_LuxOffLevel").Value = 700;
            Assert.Equal(330, light.PirOffDelay);

            FunctionData loaded = SaveAndLoad();
            UC_Light shown = new UC_Light();
            shown.FxToShow(Place(loaded));

            Assert.Contains(Items(shown, "lstInputs"), n => n.EndsWith("Hall switch"));
            Assert.Contains(Items(shown, "list_PirInputs"), n => n.EndsWith("Door switch"));
            Assert.Contains(Items(shown, "list_RealTimeSignals"), n => n.EndsWith("Evening"));
            Assert.Contains(Items(shown, "list_LuxInput"), n => n.EndsWith("Door switch"));
            Assert.Equal(5, Find<NumericUpDown>(shown, "num_Min").Value);
            Assert.Equal(30, Find<NumericUpDown>(shown, "num_sec").Value);
            Assert.True(Find<CheckBox>(shown, "chk_PirSwitchOn").Checked);
            Assert.Equal(250, Find<NumericUpDown>(shown, "num_LuxOnLevel").Value);
            Assert.Equal(700, Find<NumericUpDown>(shown, "num_LuxOffLevel").Value);
            string html = shown.GetHtmlConfig(loaded);
            Assert.Contains("Hall switch", html);
            Assert.Contains("Evening", html);
            Assert.Contains("00:05:30", html);
            Assert.Contains("250", html);
            Assert.Contains("700", html);
            Assert.Contains("10,0,0", shown.GetSubSignals_Html(loaded, 10));
        }

        [Fact]
        public void MonostableFunctionIsEditedSavedAndLoadedBack()
        {
            FunctionData fd = NewFunction(FunctionTypes.Fx_Monostable, "Stairs");
            UC_Monostable editor = new UC_Monostable();
            Fx_Monostable mono = (Fx_Monostable)fd.FunctionObject;
            mono.Inputs.Add(Fx(1));
            mono.Outputs.Add(Fx(2));
            editor.FxToShow(Place(fd));
            Find<NumericUpDown>(editor, "num_hours").Value = 1;
            Find<NumericUpDown>(editor, "num_Min").Value = 2;
            Find<NumericUpDown>(editor, "num_sec").Value = 3;
            Find<CheckBox>(editor, "chk_Retrigger").Checked = true;
            Assert.Equal(3723, mono.Delay);

            FunctionData loaded = SaveAndLoad();
            UC_Monostable shown = new UC_Monostable();
            shown.FxToShow(Place(loaded));

            Assert.Contains(Items(shown, "lstInputs"), n => n.EndsWith("Hall switch"));
            Assert.Contains(Items(shown, "lstOutputs"), n => n.EndsWith("Door switch"));
            Assert.Equal(1, Find<NumericUpDown>(shown, "num_hours").Value);
            Assert.Equal(2, Find<NumericUpDown>(shown, "num_Min").Value);
            Assert.Equal(3, Find<NumericUpDown>(shown, "num_sec").Value);
            Assert.True(Find<CheckBox>(shown, "chk_Retrigger").Checked);
            string html = shown.GetHtmlConfig(loaded);
            Assert.Contains("01:02:03", html);
            Assert.Contains("Hall switch", html);
            Assert.Contains("Door switch", html);
        }

        [Fact]
        public void DimmerFunctionIsEditedSavedAndLoadedBack()
        {
            FunctionData fd = NewFunction(FunctionTypes.Fx_Dimmer, "Living room");
            UC_Dimmer editor = new UC_Dimmer();
            Fx_Dimmer dimmer = (Fx_Dimmer)fd.FunctionObject;
            dimmer.DimOnOffInputs.Add(Fx(1));
            dimmer.DimmerUpDown = Fx(2);
            dimmer.SelectScene3.Add(Fx(3));
            editor.FxToShow(Place(fd));
            Find<CheckBox>(editor, "chk_AutoMode").Checked = true;
            Find<ComboBox>(editor, "cbo_SceneLow").SelectedIndex = 2;
            Find<ComboBox>(editor, "cbo_SceneHigh").SelectedIndex = 5;
            Find<NumericUpDown>(editor, "num_LuxOnLevel").Value = 120;

            FunctionData loaded = SaveAndLoad();
            UC_Dimmer shown = new UC_Dimmer();
            shown.FxToShow(Place(loaded));

            Assert.Contains(Items(shown, "lstInputs"), n => n.EndsWith("Hall switch"));
            Assert.Contains(Items(shown, "lstOutputs"), n => n.EndsWith("Door switch"));
            Assert.Contains(Items(shown, "list_Scene3"), n => n.EndsWith("Evening"));
            Assert.True(Find<CheckBox>(shown, "chk_AutoMode").Checked);
            Assert.Equal(2, Find<ComboBox>(shown, "cbo_SceneLow").SelectedIndex);
            Assert.Equal(5, Find<ComboBox>(shown, "cbo_SceneHigh").SelectedIndex);
            Assert.Equal(120, Find<NumericUpDown>(shown, "num_LuxOnLevel").Value);
            string html = shown.GetHtmlConfig(loaded);
            Assert.Contains("40 %", html);
            Assert.Contains("100 %", html);
            Assert.Contains("Door switch", html);
            Assert.Contains("Evening", html);
        }

        [Fact]
        public void ConstantLightFunctionIsEditedSavedAndLoadedBack()
        {
            FunctionData fd = NewFunction(FunctionTypes.Fx_ConstLight, "Office");
            UC_ConstLight editor = new UC_ConstLight();
            Fx_ConstLight light = (Fx_ConstLight)fd.FunctionObject;
            light.DimOnOffInputs.Add(Fx(1));
            light.ConstLuxIn = Fx(2);
            light.AutoOverride.Add(Fx(3));
            editor.FxToShow(Place(fd));
            Find<NumericUpDown>(editor, "num_hours").Value = 2;
            Find<NumericUpDown>(editor, "num_LuxOffLevel").Value = 900;

            FunctionData loaded = SaveAndLoad();
            UC_ConstLight shown = new UC_ConstLight();
            shown.FxToShow(Place(loaded));

            Assert.Contains(Items(shown, "lstInputs"), n => n.EndsWith("Hall switch"));
            Assert.Contains(Items(shown, "list_ConstLuxIn"), n => n.EndsWith("Door switch"));
            Assert.Contains(Items(shown, "list_AutoOverride"), n => n.EndsWith("Evening"));
            Assert.Equal(2, Find<NumericUpDown>(shown, "num_hours").Value);
            Assert.Equal(900, Find<NumericUpDown>(shown, "num_LuxOffLevel").Value);
            string html = shown.GetHtmlConfig(loaded);
            Assert.Contains("Door switch", html);
            Assert.Contains("Evening", html);
        }
    }
}
