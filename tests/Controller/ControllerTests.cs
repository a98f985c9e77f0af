/*
 * Runs the controller as a separate process and checks it from outside, the way its devices and
 * tools see it. WriteProject builds a project in the configurator's singletons and writes its .dup
 * and .scc; StartController copies the .scc into the run folder, launches the start script and
 * waits until the output channel file exists. Tests then set inputs by rewriting
 * devices/dupline-in, read devices/dupline-out, and talk to the controller over the config tool
 * protocol, Modbus TCP and RTU, the touch panel protocol and the SMS files. The run folder is
 * cleared in the constructor; Dispose kills started processes, restores the language singleton and
 * deletes the project folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ConfigDataLoader;
using ConfigLoader;
using LanguageDataLoader;
using ProductDataLoader;
using Xunit;
using static Tests.ProjectParts;

namespace Tests.Controller
{
    /// <summary>
    /// Jobs of the controller (006), run through its start command: its own network namespace
    /// (10.200.0.2) and a run folder that holds its \NandFlash\ files and the Dupline bus
    /// stand-in (devices/dupline-in: input channels that are on; devices/dupline-out: outputs the
    /// controller switched on). The config is a project written by 001's CreateDUPfile: a push
    /// button and a light, a dimmer, a timer and a watch. Needs root (namespaces).
    /// </summary>
    public class ControllerTests : IDisposable
    {
        /// <summary>
        /// The repository root, four folder levels above the test assembly; the product database,
        /// start script, time server and run folder are all found from it.
        /// </summary>
        static readonly string Repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ControllerTests).Assembly.Location), "../../../.."));
        static readonly FieldInfo language = typeof(LanguageLoader).GetField("LoadedLanguage", BindingFlags.Static | BindingFlags.NonPublic);
        readonly object languageBefore = language.GetValue(null);
        /// <summary>
        /// A fixed folder, so the constructor deletes what an earlier test left there; it holds the
        /// controller's NandFlash files and the devices folder that channel states pass through.
        /// </summary>
        readonly string run = Path.Combine(Repo, "run", "controller-test");
        /// <summary>
        /// The configurator side: 001 writes House.scc and DuplineConfig.dup here, in a new folder
        /// for each test.
        /// </summary>
        readonly string project = Path.Combine(Path.GetTempPath(), "dupline-006-" + Guid.NewGuid().ToString("N"));
        Process controller, timeServer;
        /// <summary>
        /// Filled by the stderr callback on another thread and read by the SD card test, so both
        /// sides lock it.
        /// </summary>
        readonly StringBuilder controllerErrors = new StringBuilder();
        int lightId, dimmerId, timerId, watchId, analinkId;
        /// <summary>
        /// The one phone number configured for SMS; the tests also send from another number to
        /// check that it is refused.
        /// </summary>
        const string Phone = "+4512345678";

        /// <summary>
        /// The file the controller loads; overwriting it while the controller runs makes it read
        /// the config again.
        /// </summary>
        string Config { get { return Path.Combine(run, "NandFlash", "SmartHouse", "SmartHouseConfig.dup"); } }

        public ControllerTests()
        {
            // Clears what a previous controller left, including devices/dupline-out, whose
            // appearance StartController waits for.
            if (Directory.Exists(run))
                Directory.Delete(run, true);
            Directory.CreateDirectory(project);
        }

        public void Dispose()
        {
            // Only processes that were started and still run are killed; timeServer stays null
            // outside the internet time test.
            foreach (Process process in new[] { controller, timeServer })
                if (process != null && !process.HasExited)
                    process.Kill();
            language.SetValue(null, languageBefore);
            Directory.Delete(project, true);
        }

        /// <summary>
        /// The project as the configurator builds it: button A1 and light C1, dimmer on A4, timer
        /// started by A2 and stopped by A3 (on delay 2 s, off delay 3 s) switching C2, a watch
        /// (and the bus synch functions the configurator adds, on B1 and B2 of each bus).
        /// Returns the .dup file 001 writes.
        /// </summary>
        string WriteProject(int lightOutputChannel, int? internetTimeZone = null, bool modbusTcp = false, bool touchPanel = false, bool sms = false, bool modbusRtu = false)
        {
            // 001 gets Windows style paths; the tests read the results through project itself.
            string dir = project.Replace('/', '\\');
            // The configurator's full product database, so real module names such as
            // BACC-KEYPAD-DC and BDA-RE13A can be used.
            ModuleLoader.GetInstance().ReloadDatabase("eng", Path.Combine(Repo, "005_ZendeZo", "ConfigTool", "Product_DB").Replace('/', '\\'));
            GlobalConfiguration global = GlobalConfiguration.GetInstance();
            global.UploadProjectFromController = false;
            global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            global.SCC_file = dir + "\\House.scc";
            // Internet time is on only when a zone is given; the zone in hours goes to
            // InternetSyncDateTime, e.g. 2 for UTC+2.
            global.UpdateInternetDateTime = internetTimeZone.HasValue;
            global.InternetSyncDateTime = internetTimeZone ?? 0;
            global.TcpModbus = modbusTcp;
            global.M_232Modbus = modbusRtu;

            ModuleConfig modules = ModuleConfig.GetInstance();
            // Builds a new but equal location for each module.
            Func<ModuleLocation> hall = () => new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" };
            modules.Add_Place_ToConfig(hall());
            // One keypad of inputs and one relay module of outputs; the base project's channels
            // all sit on these two.
            int inputs = modules.Add_Module(hall(), "BACC-KEYPAD-DC"), outputs = modules.Add_Module(hall(), "BDA-RE13A");

            lightId = AddFunction(FunctionTypes.Fx_Light, "Hall light");
            ((Fx_Light)Function(lightId)).Inputs.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 0, "Hall button"));
            ((Fx_Light)Function(lightId)).Outputs.Add(AddSignal(outputs, "BDA-RE13A", 2, lightOutputChannel, "Hall lamp"));
            dimmerId = AddFunction(FunctionTypes.Fx_Dimmer, "Living dimmer");
            ((Fx_Dimmer)Function(dimmerId)).DimOnOffInputs.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 3, "Dimmer button"));
            timerId = AddFunction(FunctionTypes.Fx_Timer, "Stairs timer");
            Fx_Timer timer = (Fx_Timer)Function(timerId);
            timer.OnDelay = 2;
            timer.OffDelay = 3;
            timer.StartInputs.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 1, "Stairs start"));
            timer.StopInputs.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 2, "Stairs stop"));
            timer.TimerOutputs.Add(AddSignal(outputs, "BDA-RE13A", 2, 1, "Stairs lamp"));
            watchId = AddFunction(FunctionTypes.Fx_Watch, "Night watch");
            // Reset on every call, so an earlier call's phone number and commands don't stay in
            // the singleton.
            global.GSMmodem = sms;
            GsmConfig.GetInstance().ResetConfig();
            if (sms)   // "hall light on" from the phone switches the light; the hall button sends "Hall button pressed"
            {
                GsmConfig gsm = GsmConfig.GetInstance();
                gsm.AddPhoneNo(Phone);
                gsm.SMSsettings.SMS_LeadText = "House:";
                // Incoming: this text from the configured phone maps to the light's Fx_ToSMS
                // signal; Single requires exactly one such signal for the light.
                gsm.SMSincomming.Add(new SmsCommand { Signal = FunctionConfig.GetInstance().GetFunctionsByType(FunctionTypes.Fx_ToSMS).Single(s => s.Fx_ID == lightId), Event = 0, NumberImdex = gsm.GetPhoneNoIndex(Phone), Text = "hall light on" });
                // Outgoing: an event of the hall button input sends this text to the same phone,
                // after the lead text.
                gsm.SMSoutgoing.Add(new SmsCommand { Signal = ((Fx_Light)Function(lightId)).Inputs[0], Event = 0, NumberImdex = gsm.GetPhoneNoIndex(Phone), Text = "Hall button pressed" });
            }
            if (touchPanel)
            {
                // two switch-on times of the watch, for the panel to change the second
                foreach (int hour in new[] { 7, 8 })
                    ((Fx_Watch)Function(watchId)).Normal_On.Add(new OnOfTime { Hour = hour, Minute = 0, DayOfWeek = 127 });
                // 001 then writes a Touch_ line into the .dup, from which the touch test takes the
                // panel folder and port.
                Assert.True(Main_TouchConfig.GetInstance().Add_Panel("Hall panel", dir, modules.Add_Module(hall(), "TOUCH7"), 800, 480));
                // an analogue link on a temperature sensor (-40..80 C) with day limits 8/16 C and night limits 0/8 C, the night ones chosen by A5
                analinkId = AddFunction(FunctionTypes.Fx_AnaLink, "Hall frost");
                Fx_AnaLink link = (Fx_AnaLink)Function(analinkId);
                link.Sensor = AddSignal(modules.Add_Module(hall(), "BSI-TEMANA"), "BSI-TEMANA", 1, 0, "Hall sensor");
                link.MinRange = -40; link.MaxRange = 80; link.Scalefactor = 0; link.EngUnit = "\u00B0C";   // the unit the controller converts limits in
                // Day (Primary) and night (Secondary) limits in the form the editor stores them;
                // the touch test changes one night limit and checks both lines in the project.
                link.Primary = new AnaLinkLimits { HighLimit = 80, LowLimit = 160, Valid = true };
                link.Secondary = new AnaLinkLimits { HighLimit = 0, LowLimit = 80, Valid = true };
                link.SetLim2inputs.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 4, "Night limits"));
            }

            // Both files land in project, the .scc as House.scc, which StartController copies.
            Assert.True(MainConfig.GetConfiguration().CreateDUPfile(global.SCC_file));
            Assert.True(MainConfig.GetConfiguration().CreateSCCfile(global.SCC_file));
            return Path.Combine(project, "DuplineConfig.dup");
        }

        static object Function(int id) { return FunctionConfig.GetInstance().GetFunctionData(id).FunctionObject; }

        /// <summary>Starts the controller with the project's .dup and its .scc, as the configurator sends them.</summary>
        void StartController(string config)
        {
            // The controller reads the .scc as ToolConfig.Scc in its SmartHouse folder; the copy
            // doesn't overwrite, so each test starts the controller once.
            Directory.CreateDirectory(Path.Combine(run, "NandFlash", "SmartHouse"));
            File.Copy(Path.Combine(project, "House.scc"), Path.Combine(run, "NandFlash", "SmartHouse", "ToolConfig.Scc"));
            // Runs the start script with the .dup path and the run folder, each quoted so spaces
            // survive.
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(Repo, "006_DuplineComplexFunctions", "start") + "\" \"" + config + "\" \"" + run + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            controller = Process.Start(start);
            // The handler is attached before BeginErrorReadLine, so no stderr line arrives before
            // it.
            controller.ErrorDataReceived += (sender, line) => { lock (controllerErrors) controllerErrors.AppendLine(line.Data); };
            controller.BeginErrorReadLine();
            // Waits up to 30 s for the controller to create dupline-out, its sign that bus
            // scanning has started.
            WaitFor(() => File.Exists(Path.Combine(run, "devices", "dupline-out")), 30, "the bus scan to start");
        }

        /// <summary>
        /// Polls every 100 ms; the condition is checked before the deadline, so it can still pass
        /// on the last try, and an exception from it fails the test at once.
        /// </summary>
        static void WaitFor(Func<bool> condition, double seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        void SetInputs(params string[] channelsOn)
        {
            // Replaces the whole input set: channels not listed are off, e.g. writing "0:A2" alone
            // turns A1 off again.
            File.WriteAllText(Path.Combine(run, "devices", "dupline-in"), string.Join(" ", channelsOn));
        }

        string[] Outputs()
        {
            // One channel per line, in the same bus:channel form as the inputs.
            return File.ReadAllLines(Path.Combine(run, "devices", "dupline-out"));
        }

        /// <summary>A config tool session: discovery on UDP 48005, commands on TCP 48006, then Close.</summary>
        static T ConfigTool<T>(Func<BinaryWriter, BinaryReader, T> commands)
        {
            // Up to 21 tries a second apart: the filter catches failures of attempts 0 to 19 and
            // lets the next one through, which covers a controller still starting or restarting.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (UdpClient udp = new UdpClient())
                    using (TcpClient tcp = new TcpClient { ReceiveTimeout = 5000 })
                    {
                        // The discovery hello goes out before the TCP connect, as the config tool
                        // sends it.
                        byte[] hello = Encoding.ASCII.GetBytes("Config MG Connect");
                        udp.Send(hello, hello.Length, new IPEndPoint(IPAddress.Parse("10.200.0.2"), 48005));
                        tcp.Connect("10.200.0.2", 48006);
                        BinaryWriter writer = new BinaryWriter(tcp.GetStream());
                        BinaryReader reader = new BinaryReader(tcp.GetStream());
                        T result = commands(writer, reader);
                        // Command 1 ends the session; its reply string is read and dropped so the
                        // controller has answered before the socket closes.
                        writer.Write(1u);
                        reader.ReadString();
                        return result;
                    }
                }
                catch (Exception) when (attempt < 20)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        static List<string> FunctionNames()
        {
            return ConfigTool((writer, reader) =>
            {
                // Command 16 answers with a count and then that many strings, one per function.
                writer.Write(16u);
                List<string> names = new List<string>();
                for (int count = reader.ReadInt32(); names.Count < count; )
                    names.Add(reader.ReadString());
                return names;
            });
        }

        [Fact]
        public void ControllerBuildsTheConfiguredFunctionsAndReloadsAChangedFile()
        {
            StartController(WriteProject(0));

            // Each configured function must appear with its id and type text.
            List<string> names = FunctionNames();
            Assert.Contains("ID: " + lightId + " :: Function Type: Basic Light Function\r\n", names);
            Assert.Contains("ID: " + dimmerId + " :: Function Type: Dimmer Function\r\n", names);
            Assert.Contains("ID: " + timerId + " :: Function Type: Basic Timer Function\r\n", names);
            Assert.Contains("ID: " + watchId + " :: Function Type: Watch Function\r\n", names);

            // the light now switches C3 instead of C1
            Thread.Sleep(1000);
            // The same project again, but with the light on C3.
            string changed = WriteProject(2);
            File.Copy(changed, Config, true);
            string copy = Path.Combine(run, "NandFlash", "SmartHouse", "SmartHouseConfig_Changed.dup");
            // The controller copies a config it has read to SmartHouseConfig_Changed.dup;
            // identical content shows the change was taken in.
            WaitFor(() => File.ReadAllText(copy) == File.ReadAllText(changed), 15, "the changed file to be read");
            Thread.Sleep(3000);
            // A button press after the reload must switch only the new output.
            SetInputs("0:A1");
            WaitFor(() => Outputs().Contains("0:C3"), 10, "the changed light output C3");
            Assert.DoesNotContain("0:C1", Outputs());
        }

        [Fact]
        public void InputOnTheBusSwitchesTheLightAndTheTimerFollowsItsDelays()
        {
            StartController(WriteProject(0));
            // No output is on before any input.
            Assert.Empty(Outputs());

            SetInputs("0:A1");
            WaitFor(() => Outputs().Contains("0:C1"), 5, "the light output C1");

            // Writing only A2 releases A1; the final check below shows C1 stays on anyway.
            SetInputs("0:A2");
            Stopwatch onDelay = Stopwatch.StartNew();
            WaitFor(() => Outputs().Contains("0:C2"), 6, "the timer output C2");
            // On delay 2 s: C2 must come between 1.5 and 4 s after A2.
            Assert.InRange(onDelay.Elapsed.TotalSeconds, 1.5, 4);

            SetInputs("0:A3");
            Stopwatch offDelay = Stopwatch.StartNew();
            WaitFor(() => !Outputs().Contains("0:C2"), 7, "the timer output C2 to go off");
            // Off delay 3 s after the stop input: between 2.5 and 5 s.
            Assert.InRange(offDelay.Elapsed.TotalSeconds, 2.5, 5);
            Assert.Contains("0:C1", Outputs());

            // a stop during the on delay cancels it
            SetInputs("0:A2");
            // A3 comes 0.5 s into the 2 s on delay; 3 s after A2, C2 must still be off.
            Thread.Sleep(500);
            SetInputs("0:A3");
            Thread.Sleep(2500);
            Assert.DoesNotContain("0:C2", Outputs());
        }

        /// <summary>The config text the config tool shows for a function, read ten times a scan or two apart.</summary>
        static string[] FunctionConfigs(uint id)
        {
            // Ten replies 70 ms apart; command 15 with a function id answers that function's
            // config text.
            return ConfigTool((writer, reader) => Enumerable.Range(0, 10).Select(i =>
            {
                Thread.Sleep(70);
                writer.Write(15u);
                writer.Write(id);
                return reader.ReadString();
            }).ToArray());
        }

        /// <summary>
        /// Adds to the project an alarm armed by normally closed keys (inverted: A5 main, A6 zone,
        /// 1 s exit delay, status lamp C4), an alarm armed only by the light's function output,
        /// a sequence on A7 that arms that alarm's zone and then switches the light on, and a
        /// record/playback started by an inverted A8; writes the .dup again and starts with A5, A6, A8 on.
        /// </summary>
        void StartWithAlarmsAndRecordPlayback(out int houseAlarmId, out int lightAlarmId)
        {
            // The base project first; the parts below are added to the same singletons and both
            // files are written again over the first ones.
            WriteProject(0);
            ModuleLocation hall = new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" };
            // A second keypad and relay module for the new signals.
            int inputs = ModuleConfig.GetInstance().Add_Module(hall, "BACC-KEYPAD-DC"), outputs = ModuleConfig.GetInstance().Add_Module(hall, "BDA-RE13A");
            Fx_Alarm house = (Fx_Alarm)Function(houseAlarmId = AddFunction(FunctionTypes.Fx_Alarm, "House alarm"));
            house.ArmouringTime = 1;
            house.AlarmStartInput = AddSignal(inputs, "BACC-KEYPAD-DC", 0, 4, "Alarm key");
            house.ZoneStartInput = AddSignal(inputs, "BACC-KEYPAD-DC", 0, 5, "Zone key");
            // Inverted keys are on when idle, so pressing one means its channel goes off.
            house.AlarmStartInput.Inverted = house.ZoneStartInput.Inverted = 1;
            house.StatusOut = AddSignal(outputs, "BDA-RE13A", 2, 3, "Alarm lamp");
            Fx_Signal light = new Fx_Signal { Signal_Origin = 1, Fx_ID = lightId };
            ((Fx_Alarm)Function(lightAlarmId = AddFunction(FunctionTypes.Fx_Alarm, "Garage alarm"))).AlarmStartInput = light;
            Fx_Sequence sequence = (Fx_Sequence)Function(AddFunction(FunctionTypes.Fx_Sequence, "Leave home"));
            sequence.StartSignals.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 6, "Leave key"));
            // Action 3 arms the zone of the garage alarm, which has no zone input; the next step
            // switches the light on.
            sequence.SequenceOutPuts.Add(new Sequence { Signal = new Fx_Signal { Signal_Origin = 1, Fx_ID = lightAlarmId }, SignalArt = "Fx_Alarm", Action = 3 });   // Alarm Zone On
            sequence.SequenceOutPuts.Add(new Sequence { Signal = light, SignalArt = "Fx_Light", Action = 1 });
            RecordPlayback.GetInstance().RecordStart.Add(AddSignal(inputs, "BACC-KEYPAD-DC", 0, 7, "Record key"));
            // The record key is inverted too, so A8 being on is its idle state.
            RecordPlayback.GetInstance().RecordStart[0].Inverted = 1;
            Assert.True(MainConfig.GetConfiguration().CreateDUPfile(GlobalConfiguration.GetInstance().SCC_file));
            Assert.True(MainConfig.GetConfiguration().CreateSCCfile(GlobalConfiguration.GetInstance().SCC_file));
            // The inputs are written before the start, so the controller's first scan already sees
            // the keys idle.
            Directory.CreateDirectory(Path.Combine(run, "devices"));
            SetInputs("0:A5", "0:A6", "0:A8");
            StartController(Path.Combine(project, "DuplineConfig.dup"));
        }

        [Fact]
        public void InvertedKeysArmTheAlarmAndStartRecordingOnlyWhenPressed()
        {
            int houseAlarm, lightAlarm;
            StartWithAlarmsAndRecordPlayback(out houseAlarm, out lightAlarm);
            // Lets the controller scan the idle keys before anything is read.
            Thread.Sleep(1500);

            // idle normally closed keys change nothing
            Assert.Single(FunctionConfigs(0xFFFFFFFE).Select(config => config.Split('\n').First(line => line.StartsWith("Function is currently"))).Distinct());
            // The house alarm's config text is identical in all ten reads.
            Assert.Single(FunctionConfigs((uint)houseAlarm).Distinct());
            Assert.DoesNotContain("0:C4", Outputs());

            // the zone key arms the zone and it stays armed
            SetInputs("0:A5", "0:A8");
            Thread.Sleep(500);
            Assert.All(FunctionConfigs((uint)houseAlarm), config => Assert.Contains("- Zone Alarm Armed!", config));
            // the main key starts the exit delay, then the alarm is armed
            SetInputs("0:A6", "0:A8");
            WaitFor(() => Outputs().Contains("0:C4"), 5, "the alarm status lamp C4");

            // an alarm armed only by a function output shows its config
            Assert.DoesNotContain("Error/Disabled", FunctionConfigs((uint)lightAlarm)[0]);
            // arming the zone of an alarm that has none does not stop the sequence
            SetInputs("0:A6", "0:A7", "0:A8");
            WaitFor(() => Outputs().Contains("0:C1"), 5, "the light output C1 from the sequence");
        }
    
        [Fact]
        public void ConfigToolSetsTheClockAndReadsMemoryAndBusStatus()
        {
            StartController(WriteProject(0));

            int[] time = ConfigTool((writer, reader) =>
            {
                // Command 3 takes eight ints in SYSTEMTIME order: year, month, day of week, day,
                // hour, minute, second, milliseconds.
                writer.Write(3u);
                foreach (int value in new[] { 2031, 6, 0, 15, 10, 20, 30, 0 })
                    writer.Write(value);
                Assert.Equal("Gen: New Time Set OK!", reader.ReadString());
                Thread.Sleep(1500);
                // Command 2 returns the clock in the same order, 1.5 s after it was set.
                writer.Write(2u);
                return Enumerable.Range(0, 8).Select(i => reader.ReadInt32()).ToArray();
            });
            Assert.Equal(new[] { 2031, 6, 0, 15, 10, 20 }, time.Take(6));
            // Seconds were set to 30; after 1.5 s and the read, 31 to 33 allows for where the
            // second boundaries fall.
            Assert.InRange(time[6], 31, 33);

            uint[] status = ConfigTool((writer, reader) =>
            {
                // Command 14 answers three values and command 13 two; the fifth value isn't
                // checked.
                writer.Write(14u);
                uint[] memory = { reader.ReadUInt32(), reader.ReadUInt32(), reader.ReadUInt32() };
                writer.Write(13u);
                return memory.Concat(new[] { reader.ReadUInt32(), reader.ReadUInt32() }).ToArray();
            });
            Assert.InRange(status[0], 1u, 1u << 22);   // total MB
            Assert.InRange(status[1], 1u, status[0]);   // available MB
            Assert.InRange(status[2], 0u, 100u);        // load %
            Assert.Equal(0u, status[3]);                // no SPI overruns
        }
    
        [Fact]
        public void InternetTimeSetsTheClockToTheTimeServerInTheConfiguredZone()
        {
            // Internet time in zone 2, i.e. UTC+2.
            StartController(WriteProject(0, 2));
            timeServer = Process.Start(new ProcessStartInfo(Path.Combine(Repo, "stubs", "sntp-server"), "10.200.0.1") { UseShellExecute = false });
            Func<DateTime> controllerTime = () => ConfigTool((writer, reader) =>
            {
                writer.Write(2u);
                int[] t = Enumerable.Range(0, 8).Select(i => reader.ReadInt32()).ToArray();
                // Builds the time from year, month, day, hour, minute and second, skipping day of
                // week and milliseconds.
                return new DateTime(t[0], t[1], t[3], t[4], t[5], t[6]);
            });
            // Sets the year to 2031, so any later year shows that a sync took place.
            ConfigTool((writer, reader) =>
            {
                writer.Write(3u);
                foreach (int value in new[] { 2031, 6, 0, 15, 10, 20, 30, 0 })
                    writer.Write(value);
                return reader.ReadString();
            });
            Assert.Equal(2031, controllerTime().Year);

            // Reads every 2 s or more, for up to 70 s.
            WaitFor(() => { Thread.Sleep(2000); return controllerTime().Year != 2031; }, 70, "the internet time sync");
            // After the sync the clock must be within 3 s of UTC plus the 2 h zone.
            Assert.InRange((controllerTime() - DateTime.UtcNow.AddHours(2)).TotalSeconds, -3, 3);
        }
    
        /// <summary>One Modbus TCP request to unit 1 (bus 0); returns the reply PDU after the unit id.</summary>
        static byte[] Modbus(NetworkStream stream, params byte[] pdu)
        {
            // MBAP header: transaction id 7, protocol id 0, a length of the PDU plus the unit id
            // byte, unit id 1; e.g. a 5 byte PDU gives length 6.
            byte[] request = new byte[] { 0, 7, 0, 0, 0, (byte)(pdu.Length + 1), 1 }.Concat(pdu).ToArray();
            stream.Write(request, 0, request.Length);
            byte[] header = new BinaryReader(stream).ReadBytes(7);
            // The reply must carry the same transaction, protocol and unit; its length byte is
            // taken as sent.
            Assert.Equal(new byte[] { 0, 7, 0, 0, 0, header[5], 1 }, header);
            // The length counts the unit id, so the PDU is one byte shorter; a short read fails
            // the length check.
            byte[] reply = new BinaryReader(stream).ReadBytes(header[5] - 1);
            Assert.Equal(header[5] - 1, reply.Length);
            return reply;
        }

        [Fact]
        public void ModbusTcpForcesABusChannelAndReadsTheOutputItSwitched()
        {
            StartController(WriteProject(0, modbusTcp: true));
            TcpClient modbus = null;
            // Retries every 500 ms until port 502 accepts, up to 15 s.
            WaitFor(() => { try { modbus = new TcpClient("10.200.0.2", 502); return true; } catch (SocketException) { Thread.Sleep(500); return false; } }, 15, "the Modbus TCP port");
            using (modbus)
            {
                NetworkStream stream = modbus.GetStream();
                // A missing reply then throws instead of blocking the test.
                stream.ReadTimeout = 5000;

                // 05: force channel A1 of bus 0 (0x1500 + 0) on, as the push button would; the reply repeats the request
                Assert.Equal(new byte[] { 0x05, 0x15, 0x00, 0xFF, 0x00 }, Modbus(stream, 0x05, 0x15, 0x00, 0xFF, 0x00));
                WaitFor(() => Outputs().Contains("0:C1"), 5, "the light output C1");

                // 01: read output bit C1 (1280 + group 2 * 8 + channel 0)
                WaitFor(() => Modbus(stream, 0x01, 0x05, 0x10, 0x00, 0x01).SequenceEqual(new byte[] { 0x01, 0x01, 0x01 }), 5, "output C1 read back as on");

                // 05: a one-shot pulse on the unused channel A8 (0x3000 + 7) is answered too
                Assert.Equal(new byte[] { 0x05, 0x30, 0x07, 0xFF, 0x00 }, Modbus(stream, 0x05, 0x30, 0x07, 0xFF, 0x00));
            }
        }
    
        [Fact]
        public void ProjectOnAnSdCardIsCopiedAndTheControllerRestartsWithIt()
        {
            StartController(WriteProject(0));
            string card = Path.Combine(run, "SD Memory Card");
            // The card holds the project with the light on C3, and its .scc.
            File.Copy(WriteProject(2), Path.Combine(card, "DuplineConfig.dup"));
            File.Copy(Path.Combine(project, "House.scc"), Path.Combine(card, "House.scc"));
            File.WriteAllText(Path.Combine(run, "devices", "gpio-in"), "B30=0");   // card detect pin low: card in

            // Waits up to 60 s for the controller to write "reboot" to stderr after copying from
            // the card.
            WaitFor(() => { lock (controllerErrors) return controllerErrors.ToString().Contains("reboot"); }, 60, "the restart after the update");
            // The card is reported removed again once the restart has been announced.
            File.WriteAllText(Path.Combine(run, "devices", "gpio-in"), "B30=1");
            // The card's .dup and .scc must now be the controller's config and ToolConfig.Scc,
            // byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(card, "DuplineConfig.dup")), File.ReadAllBytes(Config));
            Assert.Equal(File.ReadAllBytes(Path.Combine(card, "House.scc")), File.ReadAllBytes(Path.Combine(run, "NandFlash", "SmartHouse", "ToolConfig.Scc")));

            // Time for the restarted controller to load the new config.
            Thread.Sleep(5000);
            SetInputs("0:A1");
            // C3 shows that the card's project is the one running.
            WaitFor(() => Outputs().Contains("0:C3"), 20, "the light output C3 of the project on the card");
            // the config tool reaches the restarted controller
            Assert.Contains("ID: " + lightId + " :: Function Type: Basic Light Function\r\n", FunctionNames());
        }
    
        [Fact]
        public void TouchPanelSetsTheTimerDelayIntoTheConfigAndStartsIt()
        {
            string dup = WriteProject(0, touchPanel: true);
            // 001's Touch_ line gives the panel folder first and the UDP port second; the panel's
            // TCP port is the one after it.
            string[] touch = File.ReadAllLines(dup).First(line => line.StartsWith("Touch_")).Split(',');
            int port = int.Parse(touch[1]);
            // the panel's folder, as the configurator writes it to the controller
            Directory.CreateDirectory(Path.Combine(run, "NandFlash", "SmartHouse", touch[0]));
            // Single requires exactly one Touch.cfg anywhere in the project.
            File.Copy(Directory.GetFiles(project, "Touch.cfg", SearchOption.AllDirectories).Single(), Path.Combine(run, "NandFlash", "SmartHouse", touch[0], "Touch.cfg"));
            StartController(dup);

            TcpClient panel = null;
            // Sends the panel hello, then tries the TCP port; repeats each second for up to 20 s.
            WaitFor(() =>
            {
                using (UdpClient udp = new UdpClient())
                {
                    byte[] hello = Encoding.ASCII.GetBytes("TouchScreen MG Connect");
                    udp.Send(hello, hello.Length, new IPEndPoint(IPAddress.Parse("10.200.0.2"), port));
                }
                try { panel = new TcpClient("10.200.0.2", port + 1); return true; } catch (SocketException) { Thread.Sleep(1000); return false; }
            }, 20, "the touch panel connection");
            using (panel)
            {
                BinaryWriter writer = new BinaryWriter(panel.GetStream());
                BinaryReader reader = new BinaryReader(panel.GetStream());
                // Command 15 is answered with the panel's folder on the controller.
                writer.Write(15u);
                Assert.Equal(@"\NandFlash\SmartHouse\" + touch[0], reader.ReadString());
                // Command 21 sets the value; reading it with command 20 returns 1.
                foreach (uint value in new uint[] { 21, (uint)timerId, 0, 0, 1 })   // on delay 1 s
                    writer.Write(value);
                Assert.True(reader.ReadBoolean());
                foreach (uint value in new uint[] { 20, (uint)timerId, 0, 0 })
                    writer.Write(value);
                Assert.Equal(1, reader.ReadInt32());

                // Command 23 with true starts the timer, which must now use the 1 s on delay.
                writer.Write(23u); writer.Write((uint)timerId); writer.Write(0u); writer.Write(true);   // start
                Assert.True(reader.ReadBoolean());
                Stopwatch onDelay = Stopwatch.StartNew();
                WaitFor(() => Outputs().Contains("0:C2"), 4, "the timer output C2");
                // C2 must come 0.7 to 2 s after the start.
                Assert.InRange(onDelay.Elapsed.TotalSeconds, 0.7, 2);
                // Command 22 with the timer id is answered true.
                writer.Write(22u); writer.Write((uint)timerId);
                Assert.True(reader.ReadBoolean());
                // 0x7F091E holds 127, 9 and 30 in its three low bytes, which the .scc shows below
                // as NormalOn=9,30,127.
                foreach (uint value in new uint[] { 21, (uint)watchId, 0, 1, 0x7F091E })   // the watch's second switch-on time to 09:30
                    writer.Write(value);
                Assert.True(reader.ReadBoolean());
                // Answered true; the stored result is checked in the .scc below.
                foreach (uint value in new uint[] { 21, (uint)analinkId, 2, 0, 68 })   // the analogue link's second night limit to -8 C
                    writer.Write(value);
                Assert.True(reader.ReadBoolean());
            }
            string changed = Path.Combine(run, "NandFlash", "SmartHouse", "SmartHouseConfig_Changed.dup");
            // Lines are trimmed because the .dup indents function values with a tab.
            WaitFor(() => File.ReadAllLines(changed).Select(line => line.Trim()).Contains("OnDelay=1"), 10, "the new delay in the config");
            string scc = Path.Combine(run, "NandFlash", "SmartHouse", "ToolConfig_Changed.Scc");
            WaitFor(() => File.ReadAllLines(scc).Contains("NormalOn=9,30,127"), 10, "the new watch time in the project");
            // Only the second watch time changed; the first stays at 07:00.
            Assert.Equal(new[] { "NormalOn=7,0,127", "NormalOn=9,30,127" }, File.ReadAllLines(scc).Where(line => line.StartsWith("NormalOn=")));
            WaitFor(() => File.ReadAllLines(scc).Contains("Limit-2=80,-80,0"), 15, "the new night limit in the project");
            // The day limits stay as written, in this exact text.
            Assert.Contains("Limit-1=160,80, 0", File.ReadAllLines(scc));
        }
    
        /// <summary>
        /// libc calls for a pseudo terminal whose slave side is linked as devices/COM1 for the
        /// controller.
        /// </summary>
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int read(int fd, byte[] buffer, int count);
        [DllImport("libc")] static extern int write(int fd, byte[] buffer, int count);

        static byte[] WithCrc(byte[] frame)
        {
            // CRC-16 as Modbus RTU uses it: start 0xFFFF, reflected polynomial 0xA001, eight
            // shifts per byte, appended low byte first.
            ushort crc = 0xFFFF;
            foreach (byte b in frame)
                for (int bit = 0, x = crc ^ b; bit < 8; bit++)
                    crc = (ushort)(x = (x & 1) != 0 ? (x >> 1) ^ 0xA001 : x >> 1);
            return frame.Concat(new[] { (byte)crc, (byte)(crc >> 8) }).ToArray();
        }

        /// <summary>One Modbus RTU request to unit 1 (bus 0) on the master side of a pty; the reply PDU, or null if none with a good CRC came.</summary>
        static byte[] ModbusRtu(int pty, params byte[] pdu)
        {
            byte[] request = WithCrc(new byte[] { 1 }.Concat(pdu).ToArray()), buffer = new byte[256];
            // Drops bytes left from an earlier exchange; on the non-blocking pty, read returns -1
            // once nothing is waiting.
            while (read(pty, buffer, buffer.Length) > 0) { }
            write(pty, request, request.Length);
            List<byte> reply = new List<byte>();
            // Collects for about 1 s over ten reads; Math.Max turns the -1 of an empty read into
            // taking nothing.
            for (int n = 0; n < 10; n++, Thread.Sleep(100))
                reply.AddRange(buffer.Take(Math.Max(0, read(pty, buffer, buffer.Length))));
            // A reply counts only if it has more than three bytes and its last two equal the CRC
            // of the rest; the unit id and CRC are then stripped.
            return reply.Count > 3 && WithCrc(reply.Take(reply.Count - 2).ToArray()).SequenceEqual(reply) ? reply.Skip(1).Take(reply.Count - 3).ToArray() : null;
        }

        [Fact]
        public void ModbusRtuOnTheSerialPortForcesABusChannelAndReadsTheOutputItSwitched()
        {
            int pty = open("/dev/ptmx", 0x902);   // O_RDWR | O_NOCTTY | O_NONBLOCK
            // grantpt and unlockpt must both succeed before the slave side can be opened.
            Assert.True(pty >= 0 && grantpt(pty) == 0 && unlockpt(pty) == 0);
            Directory.CreateDirectory(Path.Combine(run, "devices"));
            // devices/COM1 in the run folder links to the slave device that ptsname names.
            Assert.Equal(0, symlink(Marshal.PtrToStringAnsi(ptsname(pty)), Path.Combine(run, "devices", "COM1")));
            StartController(WriteProject(0, modbusRtu: true));

            // 05: force channel A1 of bus 0 on; the reply repeats the request
            WaitFor(() => ModbusRtu(pty, 0x05, 0x15, 0x00, 0xFF, 0x00)?.SequenceEqual(new byte[] { 0x05, 0x15, 0x00, 0xFF, 0x00 }) == true, 15, "the reply to force A1");
            WaitFor(() => Outputs().Contains("0:C1"), 5, "the light output C1");
            // 01: read output bit C1
            WaitFor(() => ModbusRtu(pty, 0x01, 0x05, 0x10, 0x00, 0x01)?.SequenceEqual(new byte[] { 0x01, 0x01, 0x01 }) == true, 5, "output C1 read back as on");
        }

        /// <summary>SMS the GSM modem stand-in (devices/sms-out) has sent for the controller.</summary>
        string[] SentSms()
        {
            string sent = Path.Combine(run, "devices", "sms-out");
            // No file means nothing has been sent yet, read as an empty list.
            return File.Exists(sent) ? File.ReadAllLines(sent) : new string[0];
        }

        [Fact]
        public void SmsCommandFromTheConfiguredPhoneSwitchesTheLight()
        {
            StartController(WriteProject(0, sms: true));
            File.WriteAllText(Path.Combine(run, "devices", "sms-in"), "+4599999999 hall light on\n");
            // A text from an unknown number gets a reply to that number and must not switch the
            // light.
            WaitFor(() => SentSms().Any(sms => sms.StartsWith("+4599999999 ")), 90, "the reply to an unknown phone");
            Assert.DoesNotContain("0:C1", Outputs());

            // The configured phone sends the command in different case; it still switches C1, and
            // nothing is sent back to it.
            File.WriteAllText(Path.Combine(run, "devices", "sms-in"), Phone + " Hall Light On\n");
            WaitFor(() => Outputs().Contains("0:C1"), 20, "the light output C1 switched by SMS");
            Assert.DoesNotContain(SentSms(), sms => sms.StartsWith(Phone));
        }

        [Fact]
        public void TwoSmsArrivingTogetherAreBothRead()
        {
            StartController(WriteProject(0, sms: true));
            // Both messages in one file: the unknown number first, then the configured phone.
            File.WriteAllText(Path.Combine(run, "devices", "sms-in"), "+4599999999 hall light on\n" + Phone + " Hall Light On\n");
            WaitFor(() => Outputs().Contains("0:C1"), 90, "the light output C1 switched by the second SMS");
        }

        [Fact]
        public void ChannelEventSendsTheConfiguredSms()
        {
            StartController(WriteProject(0, sms: true));
            Thread.Sleep(2000);   // the SMS function ignores events in its first scans
            SetInputs("0:A1");
            WaitFor(() => SentSms().Length > 0, 90, "the SMS for the hall button");
            // The single SMS: number, then lead text and message in upper case, then a date of
            // two, two and four digits and a time hh:mm.
            Assert.Matches(@"^\+4512345678 HOUSE: HALL BUTTON PRESSED \d\d\.\d\d\.\d{4} \d\d:\d\d$", Assert.Single(SentSms()));
        }
    }
}
