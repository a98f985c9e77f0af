/*
 * End-to-end tests that drive the configurator's main window in this process against a controller
 * started as a bash child process, with each test class built on LinkTest. A test saves the
 * project once per process (SaveProject), starts the controller with a config, then opens and
 * connects the shared main window (Connect). It acts through menus and checks the replies
 * collected from StartForm.ComReply, the files the controller writes under the run folder, or the
 * window's state. The bus is simulated by two files under run/devices: inputs are written to
 * dupline-in and outputs are read from dupline-out. Dispose stops the worker and the controller so
 * the next test starts from a fresh run folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using ProductDataLoader;
using Xunit;
using ZendeZo;
using ZendeZo.Communication;
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.ProjectParts;

namespace Tests.Link
{
    /// <summary>
    /// The configurator (005) and the controller (006) talking, one job a test namespace (the
    /// configurator's command queue and communication worker are process-wide): the controller runs through its
    /// start command in its own network namespace (10.200.0.2, needs root), the configurator's
    /// main window in this process with its discovery target (s_DiscoveryAddress) pointed there.
    /// The project: a keypad button on A1 that toggles a relay on C1 of bus 0.
    /// </summary>
    public abstract class LinkTest : IDisposable
    {
        /// <summary>
        /// The repository root is four folders above the test assembly's folder, and the
        /// controller's start script and sample config are found from it.
        /// </summary>
        static readonly string Repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(LinkTest).Assembly.Location), "../../../.."));
        protected readonly string run = Path.Combine(Repo, "run", "link-test");
        /// <summary>
        /// The folder is static, so every test in the process shares the one saved project, and
        /// SaveProject's scc/dup paths point into it.
        /// </summary>
        protected static readonly string dir = NewDir();
        protected readonly List<StartForm.ComIrqInfo> replies = new List<StartForm.ComIrqInfo>();
        readonly StartForm.CommStatus record;
        Process controller;
        protected StartForm form;
        protected static string scc, dup;

        protected static GlobalConfiguration Global { get { return GlobalConfiguration.GetInstance(); } }
        protected string SmartHouse(string file) { return Path.Combine(run, "NandFlash", "SmartHouse", file); }

        protected LinkTest()
        {
            // Each test starts from an empty run folder, so the controller's flash files and
            // device files from an earlier test cannot satisfy a WaitFor early.
            if (Directory.Exists(run))
                Directory.Delete(run, true);
            // ComReply is raised by the worker thread, so the list is locked here and in Reply.
            // The same delegate instance is kept in a field so that Dispose can unsubscribe
            // exactly it.
            record = (a, e) => { lock (replies) replies.Add(e); };
            Ui(() =>
            {
                // This is set before Connect opens the window; Open makes the window only once and
                // reuses it, so the discovery target must already point at the controller's
                // namespace.
                global::ZendeZo.Properties.Settings.Default.s_DiscoveryAddress = "10.200.0.2";
                StartForm.ComReply += record;
            });
        }

        public void Dispose()
        {
            // The controller is killed first, so that the worker's last calls fail fast instead of
            // waiting on a live link.
            if (controller != null && !controller.HasExited)
                controller.Kill();
            if (form != null)
            {
                // the worker leaves its loop, as on a closed window, so no thread is left in a socket call at exit
                typeof(CommWorker).GetField("m_shouldStop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form.MyComm, true);
                WaitFor(() => !Ui(() => form.CommWorker.IsBusy), 30, "the communication worker to stop");
                // Mono: a painted progress bar left to the finalizer fails once the display is gone
                Ui(() => Field<ToolStripItem>(form, "TS_ProgressBar").Dispose());
                // Close leaves the shared window open but clears its unsaved-changes mark and the
                // loaded language, ready for the next test.
                Close(form);
            }
            Ui(() => StartForm.ComReply -= record);
        }

        /// <summary>
        /// The project built and saved as the configurator does (.scc and DuplineConfig.dup), once
        /// a process, before a main window subscribes to the project's change events.
        /// </summary>
        protected static void SaveProject()
        {
            // scc is static, so later tests in the same process reuse the saved files; the
            // configuration singletons keep the project built here.
            if (scc != null)
                return;
            ModuleLoader.GetInstance().ReloadDatabase("eng", (DataDir + "/ConfigTool/Product_DB").Replace('/', '\\'));
            Global.UploadProjectFromController = false;
            Global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            // The .scc path is built with backslashes as the configurator expects. Tests turn it
            // back with Replace('\\', '/') before they touch the file on disk.
            scc = dir.Replace('/', '\\') + "\\Link.scc";
            dup = Path.Combine(dir, "DuplineConfig.dup");
            Global.SCC_file = scc;
            Global.ProjectName = "Link";
            Global.Description = "Link house";

            ModuleConfig modules = ModuleConfig.GetInstance();
            modules.Add_Place_ToConfig(Hall());
            // Both modules go into the same hall location. Their returned ids are passed to
            // AddSignal, so each signal is tied to its module.
            int keypad = modules.Add_Module(Hall(), "BACC-KEYPAD-DC"), relay = modules.Add_Module(Hall(), "BDA-RE13A");
            int toggle = ModuleConfig.GetInstance().Add_FxType(new ModuleLocation { Function = FunctionTypes.Fx_Toggle, FunctionName = "Hall toggle", Building = "Home", Floor = "Ground", Room = "Hall" });
            Assert.True(FunctionConfig.GetInstance().CreateNewConfig(FunctionTypes.Fx_Toggle, toggle, "Hall toggle"));
            Fx_Toggle fx = (Fx_Toggle)FunctionConfig.GetInstance().GetFunctionData(toggle).FunctionObject;
            // The keypad input is group 0, channel 0 and the relay output is group 2, channel 0.
            // These match the channels 0:A1 and 0:C1 that the tests set and read.
            fx.Inputs.Add(AddSignal(keypad, "BACC-KEYPAD-DC", 0, 0, "Hall button"));
            fx.Outputs.Add(AddSignal(relay, "BDA-RE13A", 2, 0, "Hall lamp"));

            MainConfig config = MainConfig.GetConfiguration();
            // The .dup file is written before the .scc file, from the same configuration. Both
            // calls must return true, or the test fails.
            Assert.True(config.CreateDUPfile(scc));
            Assert.True(config.CreateSCCfile(scc));
        }

        static ModuleLocation Hall() { return new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }; }

        /// <summary>The controller with a config (null: the sample next to its start command).</summary>
        protected void StartController(string config)
        {
            string start = Path.Combine(Repo, "006_DuplineComplexFunctions", "start");
            config = config ?? Path.Combine(Repo, "006_DuplineComplexFunctions", "SmartHouseConfig.dup");
            // Each argument is wrapped in double quotes for bash: the start script, then the
            // config, then the run folder that the controller writes into.
            controller = Process.Start(new ProcessStartInfo("bash", "\"" + start + "\" \"" + config + "\" \"" + run + "\"") { UseShellExecute = false });
            // The dupline-out file shows up once the controller's bus scan runs, and Outputs reads
            // it from then on.
            WaitFor(() => File.Exists(Path.Combine(run, "devices", "dupline-out")), 30, "the bus scan to start");
        }

        /// <summary>Opens the main window, which finds the controller, connects and polls it.</summary>
        protected void Connect()
        {
            form = Open();
            // The connection counts as up when the status label's text equals the window's own
            // main_CommOk text, so the check holds in any language.
            WaitFor(() => Label("TS_CommStatus") == Field<string>(form, "main_CommOk"), 60, "the link to the controller");
        }

        /// <summary>File > Open of the saved project.</summary>
        protected void OpenProject()
        {
            // The file dialog that the menu opens is answered by filling in the .scc path and
            // pressing Open. The assert then checks that the configurator took that file as its
            // project.
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Open_Project");
            Assert.Equal(scc, Global.SCC_file);
        }

        protected string Label(string name) { return Ui(() => Field<ToolStripItem>(form, name).Text); }

        protected string Reply(ComStatus status)
        {
            // The FileName of the newest reply with that event code is returned, or null when
            // there is none yet; tests use null as "not arrived".
            lock (replies) return replies.Where(r => r.ComEvent == (int)status).Select(r => r.FileName).LastOrDefault();
        }

        protected static void WaitFor(Func<bool> condition, double seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked every 200 ms or so while the UI thread keeps handling its
            // events. For example, with 30 seconds the assert fails with "timed out waiting for …"
            // after about 150 checks.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Pump(200);
            }
        }

        protected void SetInputs(params string[] channelsOn)
        {
            // Channels are written as bus:channel and separated by spaces, so SetInputs("0:A1")
            // turns on only A1 of bus 0.
            File.WriteAllText(Path.Combine(run, "devices", "dupline-in"), string.Join(" ", channelsOn));
        }

        protected string[] Outputs() { return File.ReadAllLines(Path.Combine(run, "devices", "dupline-out")); }

        /// <summary>
        /// The text is split at CR, LF and tab, and empty pieces are dropped, so "a\tb\r\n\r\nc"
        /// gives a, b, c. This is the form the controller stores.
        /// </summary>
        protected static IEnumerable<string> Lines(string file) { return File.ReadAllText(file).Split('\r', '\n', '\t').Where(l => l != ""); }

        /// <summary>
        /// Runs the controller tools dialog: once its button shows enabled, enter fills the dialog
        /// and the button is clicked; then waits until done holds.
        /// </summary>
        protected void ControllerTools(string button, Action<System_Setup> enter, Func<bool> done)
        {
            // This flag is captured by the handler, which the dialog timer calls again on every
            // pass while the dialog stays open.
            bool started = false;
            OnDialog = f =>
            {
                // Returning false for other forms lets them fall back to the default answer.
                // Returning true keeps the tools dialog from being cancelled.
                if (!(f is System_Setup)) return false;
                Button b = Field<Button>(f, button);
                // On the first pass that finds the button visible and enabled, the dialog is
                // filled and the button clicked once. On later passes the dialog is closed as soon
                // as done holds.
                if (!started && b.Visible && b.Enabled) { started = true; enter((System_Setup)f); b.PerformClick(); }
                else if (started && done()) f.Close();
                return true;
            };
            Menu(form, "ControllerTools");
        }

        protected static string Shell(string command)
        {
            // The command is wrapped in double quotes for bash -c, so it must contain none itself.
            // The output is read to its end before WaitForExit.
            Process p = Process.Start(new ProcessStartInfo("bash", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

    }

    public class StatusBar : LinkTest
    {
        [Fact]
        public void StatusBarShowsTheFoundControllerAndItsFirmwarePassesTheCheck()
        {
            SaveProject();
            StartController(dup);
            Connect();

            Assert.Equal("LINK HOUSE", Label("ControllerNameText"));
            Assert.Equal("Ip: 10.200.0.2", Label("TS_IpPort"));
            // The label must show the MAC of the controller's interface in its namespace, with
            // colons removed and in upper case, so aa:bb:… becomes AABB….
            Assert.Equal(Shell("ip netns exec smarthouse cat /sys/class/net/sh-ctrl/address").Replace(":", "").ToUpper(), Label("main_WorkInfo"));
            Assert.Equal("3.02.04", Reply(ComStatus.Info_FirmwareRevision));
            // PreventDownLoad left false means the firmware version that the controller reported
            // passed the configurator's check.
            Assert.False(Field<bool>(form, "PreventDownLoad"));
        }
    }
}

namespace Tests.LinkWrite
{
    using Tests.Link;

    public class Write : LinkTest
    {
        [Fact]
        public void WriteToControllerSendsTheSavedProjectAndTheControllerRunsIt()
        {
            SaveProject();
            StartController(null);
            Connect();
            OpenProject();

            Menu(form, "DownLoad");
            WaitFor(() => Reply(ComStatus.Download_ConfigDup_Ok) != null, 60, "the .dup to be written");
            // The .scc reply is checked only after the .dup reply has come, since the test relies
            // on it having arrived by then.
            Assert.NotNull(Reply(ComStatus.Download_ConfigSCC_Ok));
            // sent line by line, without empty lines and tabs
            Assert.Equal(Lines(scc.Replace('\\', '/')), File.ReadAllLines(SmartHouse("ToolConfig.Scc")));
            Assert.Equal(Lines(dup), File.ReadAllLines(SmartHouse("SmartHouseConfig.dup")));

            // the controller reloads the file and its toggle follows the button
            WaitFor(() => File.Exists(SmartHouse("SmartHouseConfig_Changed.dup")) && File.ReadAllText(SmartHouse("SmartHouseConfig_Changed.dup")) == File.ReadAllText(SmartHouse("SmartHouseConfig.dup")), 30, "the controller to load the project");
            // The controller gets a few seconds after the reload before the input changes.
            Thread.Sleep(3000);
            SetInputs("0:A1");
            WaitFor(() => Outputs().Contains("0:C1"), 10, "the lamp C1");
        }
    }
}

namespace Tests.LinkRead
{
    using Tests.Link;

    public class Read : LinkTest
    {
        [Fact]
        public void ReadFromControllerBringsItsProjectIntoTheTool()
        {
            SaveProject();
            // The saved .scc is put in the controller's flash folder before it starts, so that
            // Upload has a tool project to send back.
            Directory.CreateDirectory(Path.Combine(run, "NandFlash", "SmartHouse"));
            File.Copy(scc.Replace('\\', '/'), SmartHouse("ToolConfig.Scc"));
            StartController(dup);
            Connect();
            // The configuration is cleared on the UI thread, and the assert confirms that no
            // function is left before the upload.
            Ui(() => MainConfig.GetConfiguration().ResetConfiguration(false));
            Assert.Empty(FunctionConfig.GetInstance().GetFuncNamesDic());

            Menu(form, "Upload");
            WaitFor(() => Reply(ComStatus.Upload_ConfigSCC_Ok) != null, 60, "the project from the controller");
            // The window gets time to load the received project before its functions, description
            // and title are checked.
            Pump(1000);
            Assert.Contains("Hall toggle", FunctionConfig.GetInstance().GetFuncNamesDic().Values);
            Assert.Equal("Link house", Global.Description);
            Assert.True(Global.UploadProjectFromController);
            Assert.Contains("[Link]", Ui(() => form.Text));
        }
    }
}

namespace Tests.LinkLiveData
{
    using Tests.Link;

    public class LiveData : LinkTest
    {
        string LiveValue(Form live, string signal)
        {
            return Ui(() =>
            {
                // The row is matched by its SignalName column in the live data table; there may be
                // none before the first poll.
                DataRow row = Field<DataSet>(live, "dsLiveData").Tables["dtData"].Rows.Cast<DataRow>().FirstOrDefault(r => signal.Equals(r["SignalName"]));
                // A missing row or a DBNull value gives null, so WaitFor keeps polling; any other
                // value is trimmed of padding.
                return row == null || row.IsNull("DataValue") ? null : ((string)row["DataValue"]).Trim();
            });
        }

        [Fact]
        public void LiveDataShowsChannelStatesThatChangeWhenAnInputChanges()
        {
            SaveProject();
            StartController(dup);
            Connect();
            // The live data menu is enabled only after the controller's hash key has come in over
            // the link.
            WaitFor(() => Ui(() => Field<ToolStripItem>(form, "m_LiveData").Enabled), 20, "the controller's hash key to unlock live data");

            Menu(form, "View_LiveData");
            Form live = Ui(() => Application.OpenForms.OfType<LiveData_v2>().Single());
            WaitFor(() => LiveValue(live, "Hall button") == "Off", 20, "the button's state");
            SetInputs("0:A1");
            WaitFor(() => LiveValue(live, "Hall button") == "On", 20, "the button to show On");
            // Choosing entry 3 of the signal type list changes the listed rows, and the toggle's
            // row is then expected in the table.
            Ui(() => Field<ComboBox>(live, "cmbSignalType").SelectedIndex = 3);
            WaitFor(() => LiveValue(live, "Hall toggle") == "On", 20, "the toggle the button switched to show On");
            Ui(() => live.Close());
        }
    }
}

namespace Tests.LinkTools
{
    using Tests.Link;

    public class Tools : LinkTest
    {
        [Fact]
        public void ControllerToolsSetTheControllersTime()
        {
            SaveProject();
            StartController(dup);
            Connect();

            ControllerTools("ManualSetControllerTime", tools =>
            {
                Field<DateTimePicker>(tools, "dateTimePicker1").Value = new DateTime(2031, 6, 15);
                Field<NumericUpDown>(tools, "HourDataTime").Value = 10;
                Field<NumericUpDown>(tools, "MinuteDataTime").Value = 20;
            }, () => Reply(ComStatus.Set_TimeDate_Ok) != null);
            Assert.Equal("Gen: New Time Set OK!", Reply(ComStatus.Set_TimeDate_Ok));
            // The controller's date and time are then polled until they contain the year entered
            // above.
            WaitFor(() => (Reply(ComStatus.Info_DateTime) ?? "").Contains("2031"), 20, "the controller's clock in 2031");
        }
    }
}
