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

namespace Tests.FunctionEditors
{
    /// <summary>
    /// The alarm, temperature regulator, energy meter and roller blind editors, in the running
    /// configurator: a function is created and opened in its editor, one signal is picked in the
    /// signal dialog, the others are put in the function as the dialog puts them, settings go
    /// through the editor's boxes; the project is saved as, a new project started and the saved
    /// one opened again, and the editor and the function report show the same settings.
    /// </summary>
    public class FunctionEditorTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static Fx_Signal button, lamp, motor, sensor;

        static string Win(string path) { return path.Replace('/', '\\'); }

        /// <summary>
        /// A new project (through the menu) with a keypad, a temperature sensor and two relays from
        /// the product list the configurator ships, one signal each.
        /// </summary>
        static void NewProjectWithSignals(StartForm form)
        {
            OnDialog = f => { if (!(f is System_Setup)) return false; Field<Button>(f, "button_Ok").PerformClick(); return true; };
            Menu(form, "New_Projet");
            Ui(() =>
            {
                // Windows closed by earlier tests may still listen to the configuration.
                DropClosedListeners(SignalConfig.GetInstance());
                DropClosedListeners(FunctionConfig.GetInstance());
                DropClosedListeners(ModuleConfig.GetInstance());
                ModuleLoader.GetInstance().ReloadDatabase("eng", Win(Path.Combine(DataDir, "ConfigTool", "Product_DB")));
                ModuleConfig modules = ModuleConfig.GetInstance();
                modules.Add_Place_ToConfig(Place());
                button = AddSignal(modules.Add_Module(Place(), "BACC-KEYPAD-DC"), "BACC-KEYPAD-DC", 0, 1, "Hall button");
                sensor = AddSignal(modules.Add_Module(Place(), "BSI-TEMANA"), "BSI-TEMANA", 0, 2, "Hall sensor");
                lamp = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 0, "Hall lamp");
                motor = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 1, "Blind motor");
            });
        }

        static void DropClosedListeners(object source)
        {
            foreach (FieldInfo field in source.GetType().GetFields(Any))
            {
                Delegate handlers = field.GetValue(source) as Delegate;
                if (handlers == null)
                    continue;
                Delegate kept = null;
                foreach (Delegate d in handlers.GetInvocationList())
                    if (!(d.Target is Control && ((Control)d.Target).IsDisposed))
                        kept = Delegate.Combine(kept, d);
                field.SetValue(source, kept);
            }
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
            return Ui(() =>
            {
                ModuleLocation at = new ModuleLocation { Function = type, FunctionName = name, Building = "Home", Floor = "Ground", Room = "Hall" };
                at.FunctionId = ModuleConfig.GetInstance().Add_FxType(at);
                Assert.True(FunctionConfig.GetInstance().CreateNewConfig(type, at.FunctionId, name));
                return at;
            });
        }

        /// <summary>Opens the function in the main window's editor, as selecting it in the tree does.</summary>
        static T Edit<T>(StartForm form, string show, string editor, ModuleLocation at) where T : Control
        {
            return Ui(() =>
            {
                form.GetType().GetMethod(show, Any).Invoke(form, new object[] { at });
                T uc = Field<T>(form, editor);
                Assert.True(uc.Visible);
                return uc;
            });
        }

        /// <summary>
        /// Picks the first signal the dialog offers for a list, as a user clicking the list,
        /// choosing "Add signal", ticking the row and pressing Ok. The editor is shown in a window
        /// of its own for this: under Xvfb the main window never gets the input focus, and a list
        /// that selects itself on Enter without getting the focus recurses.
        /// </summary>
        static void AddThroughDialog<T>(ModuleLocation at, string list) where T : Control, new()
        {
            OnDialog = f =>
            {
                if (f.GetType().Name != "PopUp_FxSignalEntry") return false;
                DataGridView grid = f.Controls.Find("dtgSignals", true).Cast<DataGridView>().Single();
                ((DataRowView)grid.Rows[0].DataBoundItem).Row["IsSelected"] = true;
                f.Controls.Find("button_ok", true).Cast<Button>().Single().PerformClick();
                return true;
            };
            Ui(() =>
            {
                T editor = new T();
                Form host = new Form();
                host.Controls.Add(editor);
                host.Show();
                editor.GetType().GetMethod("FxToShow").Invoke(editor, new object[] { at });
                ListBox box = Box<ListBox>(editor, list);
                typeof(Control).GetMethod("OnClick", Any).Invoke(box, new object[] { EventArgs.Empty });
                box.ContextMenuStrip.Items["m_AddSignal"].PerformClick();
                host.Close();
                host.Dispose();
            });
            OnDialog = null;
        }

        /// <summary>Save as, a new project, and the saved project opened again through the menu.</summary>
        static void SaveNewAndOpen(StartForm form)
        {
            string scc = Path.Combine(NewDir(), "House.scc");
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Save_As");
            Assert.True(File.Exists(scc));
            OnDialog = f => { if (!(f is System_Setup)) return false; Field<Button>(f, "button_Ok").PerformClick(); return true; };
            Menu(form, "New_Projet");
            Assert.Empty(FunctionConfig.GetInstance().ListOfFuntions.Where(f => f.FunctionName == "House alarm" || f.FunctionName == "Hall heating" || f.FunctionName == "Main meter" || f.FunctionName == "Hall blind"));
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Open_Project");
            Assert.Equal(scc, GlobalConfiguration.GetInstance().SCC_file);
        }

        static object Function(ModuleLocation at) { return FunctionConfig.GetInstance().GetFunctionData(at.FunctionId).FunctionObject; }

        static T Box<T>(Control editor, string name) where T : Control { return (T)editor.Controls.Find(name, true).Single(); }

        static void Set(Control editor, string name, decimal value) { Ui(() => Box<NumericUpDown>(editor, name).Value = value); }

        static decimal Value(Control editor, string name) { return Ui(() => Box<NumericUpDown>(editor, name).Value); }

        static string[] Items(Control editor, string name) { return Ui(() => Box<ListBox>(editor, name).Items.Cast<object>().Select(o => o.ToString()).ToArray()); }

        static string Report(Func<FunctionData, string> html, ModuleLocation at)
        {
            return Ui(() => html(FunctionConfig.GetInstance().GetFunctionData(at.FunctionId)));
        }

        [Fact]
        public void AlarmSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Alarm, "House alarm");
                AddThroughDialog<UC_Alarm>(at, "list_AlarmInputs");
                UC_Alarm editor = Edit<UC_Alarm>(form, "ShowIntruderAlarm", "uc_Alarm", at);
                Fx_Alarm alarm = (Fx_Alarm)Function(at);
                alarm.ZoneStartInput = sensor;
                alarm.SirenOutput = lamp;
                Set(editor, "num_ArmTime", 30);
                Set(editor, "num_SirenTime", 180);
                Set(editor, "num_FilterZone", 3);
                Set(editor, "num_FlashInterval", 500);

                SaveNewAndOpen(form);

                editor = Edit<UC_Alarm>(form, "ShowIntruderAlarm", "uc_Alarm", at);
                Assert.Equal(new decimal[] { 30, 180, 3, 500 }, new[] { "num_ArmTime", "num_SirenTime", "num_FilterZone", "num_FlashInterval" }.Select(n => Value(editor, n)));
                Assert.Equal(new[] { "t0  Hall button" }, Items(editor, "list_AlarmInputs"));   // intruder inputs carry a disarm time
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_ZoneStart"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_Siren"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Arming time</td><td>30  sec.</td>", html);
                Assert.Contains("<td>Alarm inputs</td><td>t0  Hall button Disarm time 0 PIR pulses 0</td>", html);
                Assert.Contains("<td>Hall sensor</td>", html);
                Assert.Contains("<td>Siren output</td><td>Hall lamp</td>", html);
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
                AddThroughDialog<UC_TempReg>(at, "list_TempSource");
                UC_TempReg editor = Edit<UC_TempReg>(form, "Show_UC_Tempcontrol", "uc_TempReg", at);
                ((Fx_TempControl)Function(at)).HeatOutputs.Add(lamp);
                Set(editor, "num_HeatSetpoint", 21.5m);
                Set(editor, "num_HeatMin", 18m);
                Set(editor, "num_HeatMax", 24m);
                Ui(() => Box<ComboBox>(editor, "cbo_SensorType").SelectedIndex = 1);
                Ui(() => Box<CheckBox>(editor, "chk_AntiFreeze").Checked = true);
                Set(editor, "num_AntiFreeze", 6.5m);

                SaveNewAndOpen(form);

                Fx_TempControl reg = (Fx_TempControl)Function(at);
                Assert.Equal(new[] { 215, 180, 240, 1, 65 }, new[] { reg.HeatSetTemp, reg.HeatAdjustRange.MinTemp, reg.HeatAdjustRange.MaxTemp, reg.SensorType, reg.AntiFrzTemp });
                Assert.True(reg.AntifreezeEnable);
                editor = Edit<UC_TempReg>(form, "Show_UC_Tempcontrol", "uc_TempReg", at);
                Assert.Equal(21.5m, Value(editor, "num_HeatSetpoint"));
                Assert.Equal(1, Ui(() => Box<ComboBox>(editor, "cbo_SensorType").SelectedIndex));
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_TempSource"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_HeatOutputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Temperature sensor</td><td>Hall sensor</td>", html);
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
                AddThroughDialog<UC_EnergyMeter>(at, "list_DataChannel");
                UC_EnergyMeter editor = Edit<UC_EnergyMeter>(form, "Show_UC_EnergyMeter", "UC_Em24", at);
                Assert.Equal(6, Items(editor, "list_LogSignals").Length);

                SaveNewAndOpen(form);

                Assert.Equal(sensor.Fx_ID, ((Fx_Energy)Function(at)).Em24DataChannel.Fx_ID);
                editor = Edit<UC_EnergyMeter>(form, "Show_UC_EnergyMeter", "UC_Em24", at);
                Assert.Equal(new[] { "Hall sensor" }, Items(editor, "list_DataChannel"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Meter data channel</td><td>Hall sensor</td>", html);
                Assert.Contains("<td>(Fx) Main meter.Counter 1</td>", html);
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
                AddThroughDialog<UC_RollerBlind>(at, "list_RollUp");
                UC_RollerBlind editor = Edit<UC_RollerBlind>(form, "showRollerBlind", "uc_RollerBlind", at);
                Fx_Rollerblind blind = (Fx_Rollerblind)Function(at);
                blind.MotorUpOutput = motor;
                blind.LuxSensor = sensor;
                Set(editor, "num_RollTime", 45);
                Set(editor, "num_ReverseTime", 1.5m);
                Set(editor, "num_LuxOn", 500);
                Set(editor, "num_LuxOff", 2000);
                Ui(() => Box<CheckBox>(editor, "chk_TiltBlinds").Checked = true);

                SaveNewAndOpen(form);

                blind = (Fx_Rollerblind)Function(at);
                Assert.Equal(new[] { 45, 15, 500, 2000 }, new[] { blind.RollTime, blind.ReverseTime, blind.LuxOnLevel, blind.LuxOffLevel });
                Assert.True(blind.TiltBlinds);
                editor = Edit<UC_RollerBlind>(form, "showRollerBlind", "uc_RollerBlind", at);
                Assert.Equal(1.5m, Value(editor, "num_ReverseTime"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_RollUp"));
                Assert.Equal(new[] { "Blind motor" }, Items(editor, "list_MotorUp"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Run time (sec.)</td><td>45  sec.</td>", html);
                Assert.Contains("<td>On / off level (lux)</td><td>500  /  2000</td>", html);
                Assert.Contains("<td>Motor up output</td><td>Blind motor</td>", html);
            }
            finally { Close(form); }
        }
    }
}
