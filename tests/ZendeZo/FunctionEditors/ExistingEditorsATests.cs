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

namespace Tests.FunctionEditors.ExistingA
{
    /// <summary>
    /// The watch, calendar, timer, toggle and car heating editors, in the running configurator: a
    /// function is created and opened in its editor as selecting it in the tree does, signals and
    /// times are added through the editor's own lists and dialogs (signals that only a modal
    /// dialog sets are put in the function as it puts them), settings go through the editor's
    /// boxes; the project is saved as, a new project started and the saved one opened again, and
    /// the editor and the function report show the same settings.
    /// </summary>
    public class ExistingEditorsATests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static Fx_Signal button, lamp, sensor;

        static string Win(string path) { return path.Replace('/', '\\'); }

        static bool SetupOk(Form f)
        {
            if (!(f is System_Setup)) return false;
            Field<Button>(f, "button_Ok").PerformClick();
            return true;
        }

        /// <summary>A new project (through the menu) with a keypad, a temperature sensor and a relay.</summary>
        static void NewProjectWithSignals(StartForm form)
        {
            OnDialog = SetupOk;
            Menu(form, "New_Projet");
            Ui(() =>
            {
                foreach (object source in new object[] { SignalConfig.GetInstance(), FunctionConfig.GetInstance(), ModuleConfig.GetInstance() })
                    DropClosedListeners(source);
                ModuleLoader.GetInstance().ReloadDatabase("eng", Win(Path.Combine(DataDir, "ConfigTool", "Product_DB")));
                ModuleConfig modules = ModuleConfig.GetInstance();
                modules.Add_Place_ToConfig(Place());
                button = AddSignal(modules.Add_Module(Place(), "BACC-KEYPAD-DC"), "BACC-KEYPAD-DC", 0, 1, "Hall button");
                sensor = AddSignal(modules.Add_Module(Place(), "BSI-TEMANA"), "BSI-TEMANA", 0, 2, "Yard sensor");
                lamp = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 0, "Hall lamp");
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
                    if (!(d.Target is Control && ((Control)d.Target).IsDisposed)) kept = Delegate.Combine(kept, d);
                field.SetValue(source, kept);
            }
        }

        static ModuleLocation Place() { return new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }; }

        static Fx_Signal AddSignal(int module, string type, int group, int channel, string name)
        {
            DuplineSignal ds = new DuplineSignal();
            ds.FxDup.Fx_ID = SignalConfig.GetInstance().SignalCount;
            ds.FxDup.ModulId = module;
            ds.FxDup.ChannelGroup = group;
            ds.FxDup.Channel = channel;
            ds.FxDup.SignalName = name;
            ds.ModuleData = ModuleLoader.GetInstance().getModuleIo(type, 1);
            ds.FxDup.Direction = ds.ModuleData.IoDirection;
            ds.SignalReadyForUse = true;
            SignalConfig.GetInstance().Add_DuplineSignal(ds);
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
        static T Edit<T>(StartForm form, string editor, ModuleLocation at) where T : Control
        {
            return Ui(() =>
            {
                form.GetType().GetMethod("HandleSelectedFunction", Any).Invoke(form, new object[] { null, new UserControl_ModulePlace.ModuleInfo(at) });
                T uc = Field<T>(form, editor);
                Assert.True(uc.Visible);
                return uc;
            });
        }

        /// <summary>
        /// Clicks a list of the editor and chooses a context menu entry, as a user does; the dialog
        /// that opens is answered by answer. The editor is shown in a window of its own for this:
        /// under Xvfb the main window never gets the input focus, and a list that selects itself on
        /// Enter without getting the focus recurses.
        /// </summary>
        static void ListMenu<T>(ModuleLocation at, string list, string item, Func<Form, bool> answer) where T : Control, new()
        {
            OnDialog = answer;
            Ui(() =>
            {
                T editor = new T();
                Form host = new Form();
                host.Controls.Add(editor);
                host.Show();
                editor.GetType().GetMethod("FxToShow").Invoke(editor, new object[] { at });
                ListBox box = Box<ListBox>(editor, list);
                typeof(Control).GetMethod("OnClick", Any).Invoke(box, new object[] { EventArgs.Empty });
                box.ContextMenuStrip.Items[item].PerformClick();
                host.Close();
                host.Dispose();
            });
            OnDialog = null;
        }

        /// <summary>Ticks the first signal the signal dialog offers and presses Ok.</summary>
        static bool FirstSignal(Form f)
        {
            if (f.GetType().Name != "PopUp_FxSignalEntry") return false;
            DataGridView grid = f.Controls.Find("dtgSignals", true).Cast<DataGridView>().Single();
            ((DataRowView)grid.Rows[0].DataBoundItem).Row["IsSelected"] = true;
            f.Controls.Find("button_ok", true).Cast<Button>().Single().PerformClick();
            return true;
        }

        /// <summary>Save as, a new project, and the saved project opened again through the menu.</summary>
        static void SaveNewAndOpen(StartForm form, string name)
        {
            string scc = Path.Combine(NewDir(), "House.scc");
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Save_As");
            Assert.True(File.Exists(scc));
            OnDialog = SetupOk;
            Menu(form, "New_Projet");
            Assert.DoesNotContain(FunctionConfig.GetInstance().ListOfFuntions, f => f.FunctionName == name);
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

        static string SubSignals(Func<FunctionData, int, string> html, ModuleLocation at)
        {
            return Ui(() => html(FunctionConfig.GetInstance().GetFunctionData(at.FunctionId), at.FunctionId));
        }

        [Fact]
        public void WatchTimesAndCalendarAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                AddFunction(FunctionTypes.Fx_Calendar, "Holidays");
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Watch, "Evening");
                // Monday and Friday at 18:30, entered in the time dialog.
                ListMenu<UC_Watch>(at, "list_Normal_On", "m_Add", f =>
                {
                    if (!(f is RtEntryBox)) return false;
                    Field<NumericUpDown>(f, "numH").Value = 18;
                    Field<NumericUpDown>(f, "numM").Value = 30;
                    Field<CheckBox>(f, "chk_monday").Checked = true;
                    Field<CheckBox>(f, "chk_friday").Checked = true;
                    Field<Button>(f, "button_ok").PerformClick();
                    return true;
                });
                UC_Watch editor = Edit<UC_Watch>(form, "uc_RealTime", at);
                Ui(() => Box<CheckBox>(editor, "chk_EnableCalendar").Checked = true);
                Ui(() => Box<ComboBox>(editor, "cbo_RtCalendar").SelectedIndex = 0);

                SaveNewAndOpen(form, "Evening");

                editor = Edit<UC_Watch>(form, "uc_RealTime", at);
                Assert.Equal(new[] { "18:30 M - - - F - - " }, Items(editor, "list_Normal_On"));
                Assert.True(Ui(() => Box<CheckBox>(editor, "chk_EnableCalendar").Checked));
                Assert.Equal("(Fx) Holidays", Ui(() => Box<ComboBox>(editor, "cbo_RtCalendar").Text));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Using Calendar</td><td>(Fx) Holidays</td>", html);
                Assert.Contains("<td>Switch on times</td><td>18:30 M - - - F - - </td>", html);
                Assert.Contains("<td>Time of Day</td><td>" + at.FunctionId + ",0,0</td>", SubSignals(editor.GetSubSignals_Html, at));
            }
            finally { Close(form); }
        }

        [Fact]
        public void CalendarIntervalIsSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Calendar, "Holidays");
                bool reversedRefused = false;
                // 10 July to 15 August; an end before the beginning is refused first.
                ListMenu<UC_Calendar>(at, "list_HolidayIntervals", "m_AddHoliday", f =>
                {
                    if (!(f is CalendarEntry)) return false;
                    Field<ComboBox>(f, "cbo_BgnMonth").SelectedIndex = 6;
                    Field<ComboBox>(f, "cbo_BgnDate").SelectedIndex = 9;
                    Field<ComboBox>(f, "cbo_EndMonth").SelectedIndex = 5;
                    Field<ComboBox>(f, "cbo_EndDate").SelectedIndex = 14;
                    reversedRefused = !Field<Button>(f, "button_ok").Enabled && Field<Label>(f, "labelWarning").Visible;
                    Field<ComboBox>(f, "cbo_EndMonth").SelectedIndex = 7;
                    Field<ComboBox>(f, "cbo_EndDate").SelectedIndex = 14;
                    Field<Button>(f, "button_ok").PerformClick();
                    return true;
                });
                Assert.True(reversedRefused);

                SaveNewAndOpen(form, "Holidays");

                UC_Calendar editor = Edit<UC_Calendar>(form, "uc_Calendar", at);
                Assert.Equal(new[] { "10. July        - 15. August" }, Items(editor, "list_HolidayIntervals"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Calendar settings</td><td>10. July        - 15. August</td>", html);
                Assert.Contains("<td>Write</td><td>Calendar</td><td>" + at.FunctionId + ",0,0</td>", SubSignals(editor.GetSubSignals_Html, at));
            }
            finally { Close(form); }
        }

        [Fact]
        public void TimerSignalsAndDelaysAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Timer, "Stair timer");
                ListMenu<UC_Timer>(at, "list_StartInputs", "m_AddSignal", FirstSignal);
                UC_Timer editor = Edit<UC_Timer>(form, "uc_Delay", at);
                ((Fx_Timer)Function(at)).TimerOutputs.Add(lamp);
                Set(editor, "num_Min", 2);
                Set(editor, "num_Sec", 5);
                Set(editor, "num_HourOff", 1);
                Set(editor, "num_MinOff", 30);

                SaveNewAndOpen(form, "Stair timer");

                Fx_Timer timer = (Fx_Timer)Function(at);
                Assert.Equal(new[] { 125, 5400 }, new[] { timer.OnDelay, timer.OffDelay });
                editor = Edit<UC_Timer>(form, "uc_Delay", at);
                Assert.Equal(new decimal[] { 0, 2, 5, 1, 30, 0 }, new[] { "num_Hour", "num_Min", "num_Sec", "num_HourOff", "num_MinOff", "num_SecsOff" }.Select(n => Value(editor, n)));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_StartInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_TimerOutputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Start timer by signals</td><td>Hall button</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
                Assert.Contains("00:02:05", html);
                Assert.Contains("01:30:00", html);
            }
            finally { Close(form); }
        }

        [Fact]
        public void ToggleSignalsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Toggle, "Hall switch");
                ListMenu<UC_Toggle>(at, "lstInputs", "m_AddSignal", FirstSignal);
                ListMenu<UC_Toggle>(at, "lstOutputs", "m_AddSignal", FirstSignal);

                SaveNewAndOpen(form, "Hall switch");

                UC_Toggle editor = Edit<UC_Toggle>(form, "uc_ToggleFunction", at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "lstInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "lstOutputs"));
                Assert.Equal("Hall switch", Ui(() => Box<TextBox>(editor, "txtFunctionName").Text));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>On/Off signals</td><td>Hall button</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
                Assert.Contains("<td>" + at.FunctionId + ",0,0</td>", SubSignals(editor.GetSubSignals_Html, at));
            }
            finally { Close(form); }
        }

        [Fact]
        public void CarHeatingSettingsAreSavedAndLoadedBack()
        {
            StartForm form = Open();
            try
            {
                NewProjectWithSignals(form);
                ModuleLocation at = AddFunction(FunctionTypes.Fx_CarHeating, "Car heater");
                ListMenu<UC_CarHeating>(at, "list_OutDoorTemp", "m_AddSignal", FirstSignal);
                // Weekdays at 07:15 from 1 November to 31 December.
                ListMenu<UC_CarHeating>(at, "list_RTC", "m_AddSignal", f =>
                {
                    if (!(f is CarHeatingEntry)) return false;
                    Field<ComboBox>(f, "cbo_BgnMonth").SelectedIndex = 10;
                    Field<ComboBox>(f, "cbo_BgnDate").SelectedIndex = 0;
                    Field<ComboBox>(f, "cbo_EndMonth").SelectedIndex = 11;
                    Field<ComboBox>(f, "cbo_EndDate").SelectedIndex = 30;
                    Field<NumericUpDown>(f, "numH").Value = 7;
                    Field<NumericUpDown>(f, "numM").Value = 15;
                    Field<Button>(f, "button_all").PerformClick();
                    Field<CheckBox>(f, "chk_saturday").Checked = false;
                    Field<CheckBox>(f, "chk_sunday").Checked = false;
                    Field<Button>(f, "buttonOK").PerformClick();
                    return true;
                });
                UC_CarHeating editor = Edit<UC_CarHeating>(form, "uc_CarHeating", at);
                Fx_CarHeating car = (Fx_CarHeating)Function(at);
                car.ControlledOutput.Add(lamp);
                car.ManualAttivation = button;
                Set(editor, "numericUpDownsetpoint2", 7.5m);
                Set(editor, "numericUpDownSetpoint1", -15m);
                Set(editor, "numericUpDownMinutes1", 120);
                Set(editor, "numericUpDownMinutes2", 20);
                Set(editor, "numericUpDownAttTimeout", 90);
                Set(editor, "numericUpDownStopTimeout", 45);

                SaveNewAndOpen(form, "Car heater");

                car = (Fx_CarHeating)Function(at);
                Assert.Equal(new[] { -150, 75, 120, 20, 90, 45 }, new[] { car.Setpoint1, car.Setpoint2, car.anticipation1, car.anticipation2, car.AnticipationTimeout, car.StopTimeout });
                editor = Edit<UC_CarHeating>(form, "uc_CarHeating", at);
                Assert.Equal(new decimal[] { -15, 7.5m, 120, 20 }, new[] { "numericUpDownSetpoint1", "numericUpDownsetpoint2", "numericUpDownMinutes1", "numericUpDownMinutes2" }.Select(n => Value(editor, n)));
                Assert.Equal(new[] { "Yard sensor" }, Items(editor, "list_OutDoorTemp"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_OutSignals"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "llist_ManualInput"));
                Assert.Equal(new[] { "From:01/11  To:31/12  [M T W T F - -]  Time:07:15" }, Items(editor, "list_RTC"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Out door temperature sensor</td><td>Yard sensor</td>", html);
                Assert.Contains("<td>Controlled Output</td><td>Hall lamp</td>", html);
                Assert.Contains("<td>On Signal</td><td>Hall button</td>", html);
            }
            finally { Close(form); }
        }
    }
}
