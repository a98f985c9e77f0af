using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using LanguageDataLoader;
using ProductDataLoader;
using Xunit;
using ZendeZo.UserControls;

namespace Tests.FunctionEditors
{
    /// <summary>
    /// The alarm, temperature regulator, energy meter and roller blind editors: a function is
    /// created, its signals and settings are set, the project is saved and loaded back the way
    /// the configurator does it, and the editor and the function report show the same settings.
    /// One signal of each function is picked in the signal dialog, the others are put in the
    /// function as the dialog puts them; settings go through the editor's own boxes.
    /// </summary>
    public class FunctionEditorTests : IDisposable
    {
        static readonly FieldInfo language = typeof(LanguageLoader).GetField("LoadedLanguage", BindingFlags.Static | BindingFlags.NonPublic);
        readonly object languageBefore = language.GetValue(null);
        public void Dispose() { language.SetValue(null, languageBefore); }

        readonly string dir, scc;
        readonly Fx_Signal button, lamp, motor, sensor;

        static string Win(string path) { return path.Replace('/', '\\'); }

        public FunctionEditorTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "dupline-editors-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "ModuleList_eng.csv"), new[] {
                "; product list", "[SupplyOption];1;Dupline bus",
                "[Module];BACC-KEYPAD-DC;1;Input;;;Wall;1;Keypad;Keypad;0.3",
                "[Module];BSI-TEMANA;4;Input;;;Wall;1;Temp;Temperature sensor;0.3",
                "[Module];BDA-RE13A;8;Output;;;DIN;1;Relay;Relay output;0.5" });
            File.WriteAllLines(Path.Combine(dir, "ModuleSignals.csv"), new[] {
                "; signals", "",
                "[S];BACC-KEYPAD-DC;1;1;Digital;SW;;0;1;;1;;Key 1;",
                "[S];BSI-TEMANA;1;1;AnaLink;TEMP;;-40;80;C;1;;Temperature;",
                "[S];BDA-RE13A;1;0;Digital;SW;;0;1;;1;;Relay;" });
            ModuleLoader.GetInstance().ReloadDatabase("eng", Win(dir));

            GlobalConfiguration global = GlobalConfiguration.GetInstance();
            global.UploadProjectFromController = false;
            global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            scc = Win(dir) + "\\House.scc";
            global.SCC_file = scc;

            ModuleConfig modules = ModuleConfig.GetInstance();
            modules.Add_Place_ToConfig(Place());
            button = AddSignal(modules.Add_Module(Place(), "BACC-KEYPAD-DC"), "BACC-KEYPAD-DC", 0, 1, "Hall button");
            sensor = AddSignal(modules.Add_Module(Place(), "BSI-TEMANA"), "BSI-TEMANA", 0, 2, "Hall sensor");
            lamp = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 0, "Hall lamp");
            motor = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 1, "Blind motor");
        }

        static ModuleLocation Place() { return new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }; }

        static Fx_Signal AddSignal(int module, string type, int group, int channel, string name)
        {
            SignalConfig signals = SignalConfig.GetInstance();
            DuplineSignal ds = new DuplineSignal();
            ds.FxDup.Fx_ID = signals.SignalCount;
            ds.FxDup.ModulId = module;
            ds.FxDup.ChannelGroup = group;
            ds.FxDup.Channel = channel;
            ds.FxDup.SignalName = name;
            ds.ModuleData = ModuleLoader.GetInstance().getModuleIo(type, 1);
            ds.FxDup.Direction = ds.ModuleData.IoDirection;
            ds.SignalReadyForUse = true;
            signals.Add_DuplineSignal(ds);
            return ds.FxDup.GetCopy(ds.FxDup);
        }

        /// <summary>Creates the function as the module tree does and returns where it sits.</summary>
        static ModuleLocation AddFunction(FunctionTypes type, string name)
        {
            ModuleLocation at = new ModuleLocation { Function = type, FunctionName = name, Building = "Home", Floor = "Ground", Room = "Hall" };
            at.FunctionId = ModuleConfig.GetInstance().Add_FxType(at);
            Assert.True(FunctionConfig.GetInstance().CreateNewConfig(type, at.FunctionId, name));
            return at;
        }

        static object Function(ModuleLocation at) { return FunctionConfig.GetInstance().GetFunctionData(at.FunctionId).FunctionObject; }

        static T Box<T>(Control editor, string name) where T : Control { return (T)editor.Controls.Find(name, true).Single(); }

        static void Set(Control editor, string name, decimal value) { Box<NumericUpDown>(editor, name).Value = value; }

        static decimal Value(Control editor, string name) { return Box<NumericUpDown>(editor, name).Value; }

        /// <summary>
        /// Shows the editor in a window and picks the first signal the dialog offers for a list,
        /// as a user clicking the list, choosing "Add signal", ticking the row and pressing Ok.
        /// </summary>
        static void AddThroughDialog(Control editor, string list)
        {
            Form host = new Form();
            host.Controls.Add(editor);
            host.Show();
            ListBox box = Box<ListBox>(editor, list);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
            Timer pick = new Timer { Interval = 300 };
            pick.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "PopUp_FxSignalEntry" && f.Visible);
                if (dialog == null)
                    return;
                pick.Stop();
                DataGridView grid = dialog.Controls.Find("dtgSignals", true).Cast<DataGridView>().Single();
                ((DataRowView)grid.Rows[0].DataBoundItem).Row["IsSelected"] = true;
                dialog.Controls.Find("button_ok", true).Cast<Button>().Single().PerformClick();
            };
            pick.Start();
            box.ContextMenuStrip.Items["m_AddSignal"].PerformClick();
            pick.Stop();
            host.Controls.Remove(editor);
            host.Close();
        }

        static string[] Items(Control editor, string name) { return Box<ListBox>(editor, name).Items.Cast<object>().Select(o => o.ToString()).ToArray(); }

        /// <summary>Saves the project to .scc and .dup, empties the configuration and loads the .scc back.</summary>
        void SaveAndLoadBack()
        {
            MainConfig config = MainConfig.GetConfiguration();
            Assert.True(config.CreateDUPfile(scc));
            Assert.True(config.CreateSCCfile(scc));
            config.ResetConfiguration(false);
            string errors = "";
            Assert.True(config.LoadConfiguration(scc, true, ref errors), errors);
        }

        static string Report(Func<FunctionData, string> html, ModuleLocation at)
        {
            return html(FunctionConfig.GetInstance().GetFunctionData(at.FunctionId));
        }

        [Fact]
        public void AlarmSettingsAreSavedAndLoadedBack()
        {
            ModuleLocation at = AddFunction(FunctionTypes.Fx_Alarm, "House alarm");
            UC_Alarm editor = new UC_Alarm();
            editor.FxToShow(at);
            AddThroughDialog(editor, "list_AlarmInputs");
            Fx_Alarm alarm = (Fx_Alarm)Function(at);
            alarm.ZoneStartInput = sensor;
            alarm.SirenOutput = lamp;
            editor.FxToShow(at);
            Set(editor, "num_ArmTime", 30);
            Set(editor, "num_SirenTime", 180);
            Set(editor, "num_FilterZone", 3);
            Set(editor, "num_FlashInterval", 500);

            SaveAndLoadBack();

            UC_Alarm reloaded = new UC_Alarm();
            reloaded.FxToShow(at);
            Assert.Equal(new decimal[] { 30, 180, 3, 500 }, new[] { "num_ArmTime", "num_SirenTime", "num_FilterZone", "num_FlashInterval" }.Select(n => Value(reloaded, n)));
            Assert.Equal(new[] { "t0  Hall button" }, Items(reloaded, "list_AlarmInputs"));   // intruder inputs carry a disarm time
            Assert.Equal(new[] { "Hall sensor" }, Items(reloaded, "list_ZoneStart"));
            Assert.Equal(new[] { "Hall lamp" }, Items(reloaded, "list_Siren"));
            string html = Report(reloaded.GetHtmlConfig, at);
            Assert.Contains("<td>Arming time</td><td>30  sec.</td>", html);
            Assert.Contains("<td>Alarm inputs</td><td>t0  Hall button Disarm time 0 PIR pulses 0</td>", html);
            Assert.Contains("<td>Hall sensor</td>", html);
            Assert.Contains("<td>Siren output</td><td>Hall lamp</td>", html);
        }

        [Fact]
        public void TemperatureRegulatorSettingsAreSavedAndLoadedBack()
        {
            ModuleLocation at = AddFunction(FunctionTypes.Fx_TempReg, "Hall heating");
            UC_TempReg editor = new UC_TempReg();
            editor.FxToShow(at);
            AddThroughDialog(editor, "list_TempSource");
            Fx_TempControl reg = (Fx_TempControl)Function(at);
            reg.HeatOutputs.Add(lamp);
            editor.FxToShow(at);
            Set(editor, "num_HeatSetpoint", 21.5m);
            Set(editor, "num_HeatMin", 18m);
            Set(editor, "num_HeatMax", 24m);
            Box<ComboBox>(editor, "cbo_SensorType").SelectedIndex = 1;
            Box<CheckBox>(editor, "chk_AntiFreeze").Checked = true;
            Set(editor, "num_AntiFreeze", 6.5m);

            SaveAndLoadBack();

            reg = (Fx_TempControl)Function(at);
            Assert.Equal(new[] { 215, 180, 240, 1, 65 }, new[] { reg.HeatSetTemp, reg.HeatAdjustRange.MinTemp, reg.HeatAdjustRange.MaxTemp, reg.SensorType, reg.AntiFrzTemp });
            Assert.True(reg.AntifreezeEnable);
            UC_TempReg reloaded = new UC_TempReg();
            reloaded.FxToShow(at);
            Assert.Equal(21.5m, Value(reloaded, "num_HeatSetpoint"));
            Assert.Equal(1, Box<ComboBox>(reloaded, "cbo_SensorType").SelectedIndex);
            Assert.Equal(new[] { "Hall sensor" }, Items(reloaded, "list_TempSource"));
            Assert.Equal(new[] { "Hall lamp" }, Items(reloaded, "list_HeatOutputs"));
            string html = Report(reloaded.GetHtmlConfig, at);
            Assert.Contains("<td>Temperature sensor</td><td>Hall sensor</td>", html);
            Assert.Contains("<td>Heat setpoint</td><td>21.5 °C</td>", html.Replace("21,5", "21.5"));
            Assert.Contains("<td>Heat outputs</td><td>Hall lamp</td>", html);
        }

        [Fact]
        public void EnergyMeterChannelIsSavedAndLoadedBack()
        {
            ModuleLocation at = AddFunction(FunctionTypes.Fx_Energy, "Main meter");
            UC_EnergyMeter editor = new UC_EnergyMeter();
            editor.FxToShow(at);
            AddThroughDialog(editor, "list_DataChannel");
            Assert.Equal(6, Items(editor, "list_LogSignals").Length);

            SaveAndLoadBack();

            Assert.Equal(sensor.Fx_ID, ((Fx_Energy)Function(at)).Em24DataChannel.Fx_ID);
            UC_EnergyMeter reloaded = new UC_EnergyMeter();
            reloaded.FxToShow(at);
            Assert.Equal(new[] { "Hall sensor" }, Items(reloaded, "list_DataChannel"));
            string html = Report(reloaded.GetHtmlConfig, at);
            Assert.Contains("<td>Meter data channel</td><td>Hall sensor</td>", html);
            Assert.Contains("<td>(Fx) Main meter.Counter 1</td>", html);
        }

        [Fact]
        public void RollerBlindSettingsAreSavedAndLoadedBack()
        {
            ModuleLocation at = AddFunction(FunctionTypes.Fx_Rollerblind, "Hall blind");
            UC_RollerBlind editor = new UC_RollerBlind();
            editor.FxToShow(at);
            AddThroughDialog(editor, "list_RollUp");
            Fx_Rollerblind blind = (Fx_Rollerblind)Function(at);
            blind.MotorUpOutput = motor;
            blind.LuxSensor = sensor;
            editor.FxToShow(at);
            Set(editor, "num_RollTime", 45);
            Set(editor, "num_ReverseTime", 1.5m);
            Set(editor, "num_LuxOn", 500);
            Set(editor, "num_LuxOff", 2000);
            Box<CheckBox>(editor, "chk_TiltBlinds").Checked = true;

            SaveAndLoadBack();

            blind = (Fx_Rollerblind)Function(at);
            Assert.Equal(new[] { 45, 15, 500, 2000 }, new[] { blind.RollTime, blind.ReverseTime, blind.LuxOnLevel, blind.LuxOffLevel });
            Assert.True(blind.TiltBlinds);
            UC_RollerBlind reloaded = new UC_RollerBlind();
            reloaded.FxToShow(at);
            Assert.Equal(1.5m, Value(reloaded, "num_ReverseTime"));
            Assert.Equal(new[] { "Hall button" }, Items(reloaded, "list_RollUp"));
            Assert.Equal(new[] { "Blind motor" }, Items(reloaded, "list_MotorUp"));
            string html = Report(reloaded.GetHtmlConfig, at);
            Assert.Contains("<td>Run time (sec.)</td><td>45  sec.</td>", html);
            Assert.Contains("<td>On / off level (lux)</td><td>500  /  2000</td>", html);
            Assert.Contains("<td>Motor up output</td><td>Blind motor</td>", html);
        }
    }
}
