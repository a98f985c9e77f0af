/*
 * Drives five function editors end to end in the running configurator, one test per editor. Each
 * test opens the main window and builds a new project with the hall signals from EditorBench. It
 * creates a function, opens it in its editor, and enters signals, times and settings through the
 * editor's lists, dialogs and boxes. SaveNewAndOpen then saves the project elsewhere, starts a
 * project without the function and opens the saved file again, so everything checked afterwards
 * comes from that file: the stored function object, the reopened editor and its html reports. The
 * window is closed in finally, even when an assertion fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using Xunit;
using ZendeZo;
using ZendeZo.UserControls;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.FunctionEditors.EditorBench;

namespace Tests.FunctionEditors.ExistingA
{
    /// <summary>
    /// The watch, calendar, timer, toggle and car heating editors, in the running configurator: a
    /// function is created and opened in its editor as selecting it in the tree does, signals and
    /// times are added through the editor's own lists and dialogs, settings go through the
    /// editor's boxes; the project is saved as, a new project started and the saved one opened
    /// again, and the editor and the function report show the same settings.
    /// </summary>
    public class ExistingEditorsATests
    {
        /// <summary>
        /// Sub-signal reports take the function id as well as its data, unlike EditorBench.Report.
        /// The call runs through Ui like the other editor reads. Their expected rows end in the id
        /// followed by ,0,0; for a function with id 12 that is 12,0,0.
        /// </summary>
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
                // The calendar is created first so the watch's calendar box has an entry. Index 0,
                // picked below, is this calendar, shown after reopening as (Fx) Holidays.
                AddFunction(FunctionTypes.Fx_Calendar, "Holidays");
                ModuleLocation at = AddFunction(FunctionTypes.Fx_Watch, "Evening");
                UC_Watch editor = Edit<UC_Watch>(form, at);
                // Monday and Friday at 18:30, entered in the time dialog.
                ListMenu(editor, "list_Normal_On", "m_Add", f =>
                {
                    // Any other form gets false and is left alone. True marks the time dialog as
                    // answered once it is filled and OK is clicked.
                    if (!(f is RtEntryBox)) return false;
                    Field<NumericUpDown>(f, "numH").Value = 18;
                    Field<NumericUpDown>(f, "numM").Value = 30;
                    Field<CheckBox>(f, "chk_monday").Checked = true;
                    Field<CheckBox>(f, "chk_friday").Checked = true;
                    Field<Button>(f, "button_ok").PerformClick();
                    return true;
                });
                Ui(() => Box<CheckBox>(editor, "chk_EnableCalendar").Checked = true);
                Ui(() => Box<ComboBox>(editor, "cbo_RtCalendar").SelectedIndex = 0);

                // Only Evening is checked as absent from the new project. The calendar comes back
                // with the reopened file too, as the (Fx) Holidays check below shows.
                SaveNewAndOpen(form, "Evening");

                editor = Edit<UC_Watch>(form, at);
                // The entry shows hour and minute, then one place per day from Monday to Sunday: a
                // letter for a ticked day, a dash for any other.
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
                UC_Calendar editor = Edit<UC_Calendar>(form, at);
                // This is set inside the dialog answer while the reversed interval is on screen,
                // and asserted only after the dialog has closed.
                bool reversedRefused = false;
                // 10 July to 15 August; an end before the beginning is refused first.
                ListMenu(editor, "list_HolidayIntervals", "m_AddHoliday", f =>
                {
                    if (!(f is CalendarEntry)) return false;
                    // The combo boxes are zero-based: month index 6 is July and date index 9 is
                    // the 10th. End month 5 with date 14 is 15 June, before the beginning, so OK
                    // must be disabled and the warning shown.
                    Field<ComboBox>(f, "cbo_BgnMonth").SelectedIndex = 6;
                    Field<ComboBox>(f, "cbo_BgnDate").SelectedIndex = 9;
                    Field<ComboBox>(f, "cbo_EndMonth").SelectedIndex = 5;
                    Field<ComboBox>(f, "cbo_EndDate").SelectedIndex = 14;
                    reversedRefused = !Field<Button>(f, "button_ok").Enabled && Field<Label>(f, "labelWarning").Visible;
                    // Month index 7 with date index 14 makes the end 15 August, after the
                    // beginning, so OK can be clicked.
                    Field<ComboBox>(f, "cbo_EndMonth").SelectedIndex = 7;
                    Field<ComboBox>(f, "cbo_EndDate").SelectedIndex = 14;
                    Field<Button>(f, "button_ok").PerformClick();
                    return true;
                });
                Assert.True(reversedRefused);

                SaveNewAndOpen(form, "Holidays");

                editor = Edit<UC_Calendar>(form, at);
                Assert.Equal(new[] { "10. July        - 15. August" }, Items(editor, "list_HolidayIntervals"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Calendar settings</td><td>10. July        - 15. August</td>", html);
                // The calendar's sub-signal row is a Write row whose address is the function id
                // followed by ,0,0.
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
                UC_Timer editor = Edit<UC_Timer>(form, at);
                Pick(editor, "list_StartInputs", "Hall button");
                Pick(editor, "list_TimerOutputs", "Hall lamp");
                // The on delay is two minutes five seconds and the off delay one hour thirty.
                // After reloading, the function holds them in seconds: 2*60+5 = 125 and
                // 1*3600+30*60 = 5400.
                Set(editor, "num_Min", 2);
                Set(editor, "num_Sec", 5);
                Set(editor, "num_HourOff", 1);
                Set(editor, "num_MinOff", 30);

                SaveNewAndOpen(form, "Stair timer");

                Fx_Timer timer = (Fx_Timer)Function(at);
                Assert.Equal(new[] { 125, 5400 }, new[] { timer.OnDelay, timer.OffDelay });
                editor = Edit<UC_Timer>(form, at);
                // num_Hour and num_SecsOff were never set and read back as zero.
                Assert.Equal(new decimal[] { 0, 2, 5, 1, 30, 0 }, new[] { "num_Hour", "num_Min", "num_Sec", "num_HourOff", "num_MinOff", "num_SecsOff" }.Select(n => Value(editor, n)));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "list_StartInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_TimerOutputs"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Start timer by signals</td><td>Hall button</td>", html);
                Assert.Contains("<td>Controlled outputs</td><td>Hall lamp</td>", html);
                // The report writes both delays as hours, minutes and seconds.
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
                UC_Toggle editor = Edit<UC_Toggle>(form, at);
                Pick(editor, "lstInputs", "Hall button");
                Pick(editor, "lstOutputs", "Hall lamp");
                // Renamed in the editor's name box as a user types it.
                TextBox name = Ui(() => Box<TextBox>(editor, "txtFunctionName"));
                // The box is clicked first so it holds the keyboard focus that the keystrokes
                // below go to: select all, then type the new name over the old one.
                Click(name);
                Xdo("key ctrl+a");
                Xdo("type \"Hall toggle\"");
                // WaitFor returns only once the box holds the whole new name, so the save below
                // never runs with part of it typed.
                WaitFor(() => name.Text == "Hall toggle" ? name : null);

                // Both names are passed, so the new project is checked to hold neither the old
                // name nor the new one.
                SaveNewAndOpen(form, "Hall switch", "Hall toggle");

                // The module tree and the project's place entry took the new name.
                Assert.Contains(@"\Fname=Hall toggle\", System.IO.File.ReadAllText(GlobalConfiguration.GetInstance().SCC_file));
                Click(Field<Button>(form, "btn_Edit_Functions"));
                TreeView tree = Ui(() => Box<TreeView>(Field<UserControl_ModulePlace>(form, "UC_Modules"), "treeView_Places"));
                // WaitFor repeats until the tree has a node named X plus the function id, and
                // returns its text: the new name followed by the function type in brackets.
                Assert.Equal("Hall toggle [Fx_Toggle]", WaitFor(() => tree.Nodes.Find("X" + at.FunctionId, true).SingleOrDefault()?.Text));
                editor = Edit<UC_Toggle>(form, at);
                Assert.Equal(new[] { "Hall button" }, Items(editor, "lstInputs"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "lstOutputs"));
                Assert.Equal("Hall toggle", Ui(() => Box<TextBox>(editor, "txtFunctionName").Text));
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
                UC_CarHeating editor = Edit<UC_CarHeating>(form, at);
                Pick(editor, "list_OutDoorTemp", "Outdoor");
                Pick(editor, "list_OutSignals", "Hall lamp");
                Pick(editor, "llist_ManualInput", "Hall button");
                // Weekdays at 07:15 from 1 November to 31 December; a day ticked and left before
                // any date is chosen leaves OK disabled.
                bool okWithoutDates = true;
                ListMenu(editor, "list_RTC", "m_AddSignal", f =>
                {
                    if (!(f is CarHeatingEntry)) return false;
                    // Focusing the check box and then the hour box is how the day is ticked and
                    // then left. OK is read at that point, while no dates are chosen yet.
                    Field<CheckBox>(f, "chk_monday").Focus();
                    Field<CheckBox>(f, "chk_monday").Checked = true;
                    Field<NumericUpDown>(f, "numH").Focus();
                    okWithoutDates = Field<Button>(f, "buttonOK").Enabled;
                    // Month index 10 with date index 0 is 1 November; month index 11 with date
                    // index 30 is 31 December. Together they give the From:01/11 To:31/12 of the
                    // list entry.
                    Field<ComboBox>(f, "cbo_BgnMonth").SelectedIndex = 10;
                    Field<ComboBox>(f, "cbo_BgnDate").SelectedIndex = 0;
                    Field<ComboBox>(f, "cbo_EndMonth").SelectedIndex = 11;
                    Field<ComboBox>(f, "cbo_EndDate").SelectedIndex = 30;
                    Field<NumericUpDown>(f, "numH").Value = 7;
                    Field<NumericUpDown>(f, "numM").Value = 15;
                    Field<Button>(f, "button_all").PerformClick();
                    // Saturday and Sunday are cleared after button_all, and the list entry then
                    // reads [M T W T F - -].
                    Field<CheckBox>(f, "chk_saturday").Checked = false;
                    Field<CheckBox>(f, "chk_sunday").Checked = false;
                    Field<Button>(f, "buttonOK").PerformClick();
                    return true;
                });
                Assert.False(okWithoutDates);
                Set(editor, "numericUpDownsetpoint2", 7.5m);
                Set(editor, "numericUpDownSetpoint1", -15m);
                Set(editor, "numericUpDownMinutes1", 120);
                Set(editor, "numericUpDownMinutes2", 20);
                Set(editor, "numericUpDownAttTimeout", 90);
                Set(editor, "numericUpDownStopTimeout", 45);

                SaveNewAndOpen(form, "Car heater");

                Fx_CarHeating car = (Fx_CarHeating)Function(at);
                // Setpoints are stored in tenths of a degree: -15 becomes -150 and 7.5 becomes 75.
                // The anticipation minutes and the two timeouts are stored as entered.
                Assert.Equal(new[] { -150, 75, 120, 20, 90, 45 }, new[] { car.Setpoint1, car.Setpoint2, car.anticipation1, car.anticipation2, car.AnticipationTimeout, car.StopTimeout });
                editor = Edit<UC_CarHeating>(form, at);
                Assert.Equal(new decimal[] { -15, 7.5m, 120, 20 }, new[] { "numericUpDownSetpoint1", "numericUpDownsetpoint2", "numericUpDownMinutes1", "numericUpDownMinutes2" }.Select(n => Value(editor, n)));
                Assert.Equal(new[] { "Outdoor" }, Items(editor, "list_OutDoorTemp"));
                Assert.Equal(new[] { "Hall lamp" }, Items(editor, "list_OutSignals"));
                Assert.Equal(new[] { "Hall button" }, Items(editor, "llist_ManualInput"));
                Assert.Equal(new[] { "From:01/11  To:31/12  [M T W T F - -]  Time:07:15" }, Items(editor, "list_RTC"));
                string html = Report(editor.GetHtmlConfig, at);
                Assert.Contains("<td>Out door temperature sensor</td><td>Outdoor</td>", html);
                Assert.Contains("<td>Controlled Output</td><td>Hall lamp</td>", html);
                Assert.Contains("<td>On Signal</td><td>Hall button</td>", html);
            }
            finally { Close(form); }
        }
    }
}
