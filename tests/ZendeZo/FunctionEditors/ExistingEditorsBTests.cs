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
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static Fx_Signal button, lamp, motor, sensor;

        static void NewProject(StartForm form)
        {
            OnDialog = f => { if (!(f is System_Setup)) return false; Field<Button>(f, "button_Ok").PerformClick(); return true; };
            Menu(form, "New_Projet");
        }

        /// <summary>A new project with a keypad, a temperature sensor and two relays, one signal each.</summary>
        static void NewProjectWithSignals(StartForm form)
        {
            NewProject(form);
            Ui(() =>
            {
                foreach (object source in new object[] { SignalConfig.GetInstance(), FunctionConfig.GetInstance(), ModuleConfig.GetInstance() })
                    DropClosedListeners(source);
                ModuleLoader.GetInstance().ReloadDatabase("eng", Path.Combine(DataDir, "ConfigTool", "Product_DB").Replace('/', '\\'));
                ModuleConfig modules = ModuleConfig.GetInstance();
                modules.Add_Place_ToConfig(Place());
                button = AddSignal(modules.Add_Module(Place(), "BACC-KEYPAD-DC"), "BACC-KEYPAD-DC", 0, 1, "Hall button");
                sensor = AddSignal(modules.Add_Module(Place(), "BSI-TEMANA"), "BSI-TEMANA", 0, 2, "Hall sensor");
                lamp = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 0, "Hall lamp");
                motor = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 1, "Blind motor");
            });
        }

        /// <summary>Windows closed by earlier tests may still listen to the configuration.</summary>
        static void DropClosedListeners(object source)
        {
            foreach (FieldInfo field in source.GetType().GetFields(Any))
            {
                Delegate handlers = field.GetValue(source) as Delegate;
                if (handlers == null) continue;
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
        /// Picks the first signal the dialog offers for a list: a click on the list, its menu's add
        /// entry, the row ticked and Ok. The editor sits in a window of its own for this (under Xvfb
        /// the main window never gets the focus).
        /// </summary>
        static void AddThroughDialog<T>(ModuleLocation at, string list, string add) where T : Control, new()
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
                box.ContextMenuStrip.Items[add].PerformClick();
                host.Close();
                host.Dispose();
            });
            OnDialog = null;
        }

        /// <summary>Save as, a new project, and the saved project opened again through the menu.</summary>
        static void SaveNewAndOpen(StartForm form, ModuleLocation at)
        {
            string scc = Path.Combine(NewDir(), "House.scc");
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Save_As");
            Assert.True(File.Exists(scc));
            NewProject(form);
            Assert.DoesNotContain(FunctionConfig.GetInstance().ListOfFuntions, f => f.FunctionName == at.FunctionName);
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Open_Project");
            Assert.Equal(scc, GlobalConfiguration.GetInstance().SCC_file);
        }

        static object Function(ModuleLocation at) { return FunctionConfig.GetInstance().GetFunctionData(at.FunctionId).FunctionObject; }

        static T Box<T>(Control editor, string name) where T : Control { return (T)editor.Controls.Find(name, true).Single(); }

        static string[] Items(Control editor, string name) { return Ui(() => Box<ListBox>(editor, name).Items.Cast<object>().Select(o => o.ToString().TrimEnd()).ToArray()); }

        static string Report(Func<FunctionData, string> html, ModuleLocation at)
        {
            return Ui(() => html(FunctionConfig.GetInstance().GetFunctionData(at.FunctionId)));
        }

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

                SaveNewAndOpen(form, at);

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
                AddThroughDialog<UC_MultiGate>(at, "list_GateInputs", "m_AddSignal");
                UC_MultiGate editor = Edit<UC_MultiGate>(form, "ShowMultigate", "uc_MultiGate", at);
                ((Fx_MultiGate)Function(at)).GateOutputs.Add(lamp);
                Ui(() => Box<ComboBox>(editor, "cbo_GateType").SelectedIndex = 1);

                SaveNewAndOpen(form, at);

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

                SaveNewAndOpen(form, at);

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
                AddThroughDialog<UC_Thermostat>(at, "list_HeatOutputs", "m_AddSignal");
                UC_Thermostat editor = Edit<UC_Thermostat>(form, "ShowThermostat", "uc_Thermostat", at);
                // The product list has no thermostat module: its signals are put in as the dialog puts them.
                Fx_ThermoStat th = (Fx_ThermoStat)Function(at);
                th.ThermostatInput = button;
                th.ThermostatNightSetback = sensor;
                th.StopInputs.Add(motor);

                SaveNewAndOpen(form, at);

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
