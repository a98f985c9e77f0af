/*
 * Builds a small project with the configurator's classes (001) on a minimal product database
 * written to a temporary folder, then checks what saving writes and what loading gives back. Each
 * test gets a fresh instance, so the constructor resets the configuration singletons
 * (GlobalConfiguration, MainConfig, ModuleConfig, FunctionConfig) before adding the project again,
 * and Dispose restores the language singleton that those calls can create. Save writes the .dup
 * before the .scc. The tests then reset and load the .scc back and compare each part's .scc text,
 * the function use counters and the loader's errors.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ConfigDataLoader;
using ConfigLoader;
using LanguageDataLoader;
using ProductDataLoader;
using Touch_DLL.Touch_Data;
using Xunit;
using static Tests.ProjectParts;

namespace Tests.ConfigLoaderJobs
{
    /// <summary>
    /// Jobs of 001: a project saved to .scc + DuplineConfig.dup and loaded back, the hash lock of
    /// the .scc, and the touch panels of a project. The paths are given as the configurator gives
    /// them (backslashes; MONO_IOMAP=all maps them).
    /// </summary>
    public class ConfigLoaderTests : IDisposable
    {
        // 001 makes the language singleton (without a file) when it builds its text-message
        // rules; the configurator loads the language file first. Put it back after each test so
        // that a later test can still load its own language file.
        static readonly FieldInfo language = typeof(LanguageLoader).GetField("LoadedLanguage", BindingFlags.Static | BindingFlags.NonPublic);
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the language
        /// singleton before any 001 code in the constructor can create it.
        /// </summary>
        readonly object languageBefore = language.GetValue(null);
        public void Dispose() { language.SetValue(null, languageBefore); }

        /// <summary>
        /// Ids returned by Add_Module and AddFunction; tests use them to look the parts up again
        /// and to build the expected .dup text.
        /// </summary>
        int buttonModule, lampModule, toggleId, timerId, lightId;
        Fx_Signal button, lamp;
        string dir, scc;

        /// <summary>
        /// Turns "/tmp/x" into "\tmp\x"; every path handed to 001 goes through it, while the test
        /// reads files through the native form in dir.
        /// </summary>
        static string Win(string path) { return path.Replace('/', '\\'); }

        /// <summary>
        /// A project as the configurator builds it: a place, an input and an output module with
        /// one signal each, and a toggle, a timer (started by the button, stopped by the toggle)
        /// and a light (watching the timer).
        /// </summary>
        public ConfigLoaderTests()
        {
            // A new folder for each test instance, so the .scc, .dup and touch folders of one test
            // never meet another's.
            dir = Path.Combine(Path.GetTempPath(), "dupline-001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The product database that ReloadDatabase reads below: the "eng" suffix of
            // ModuleList_eng.csv has to match the language passed there, and only these four
            // module types can be added.
            File.WriteAllLines(Path.Combine(dir, "ModuleList_eng.csv"), new[] {
                "; product list", "[SupplyOption];1;Dupline bus",
                "[Module];GTU8;1;Input;;;Wall;1;Push button;8 inputs",
                "[Module];GAO4;7;Output;;;DIN;1;Relay;4 outputs",
                "[Module];DKC;3;Input;;;Wall;1;Sensor;Analogue sensor",
                "[Module];BTM-T10-230;9;Touch;800;480;Wall;1;Touch panel;Panel" });
            // One signal definition each for the input, output and sensor module; the touch panel
            // module gets none.
            File.WriteAllLines(Path.Combine(dir, "ModuleSignals.csv"), new[] {
                "; signals", "",
                "[S];GTU8;1;1;DI;Push;btn;0;1;;1;;Button 1;",
                "[S];GAO4;1;0;DO;Relay;lamp;0;1;;1;;Relay 1;",
                "[S];DKC;1;1;AnaLink;DKC;;0;100;;2;;Level;" });
            ModuleLoader.GetInstance().ReloadDatabase("eng", Win(dir));

            GlobalConfiguration global = GlobalConfiguration.GetInstance();
            // The singletons still hold the previous test's project, so the flags are set and the
            // configuration is reset before anything is added.
            global.UploadProjectFromController = false;
            global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            // 001 writes the .dup beside this path as DuplineConfig.dup, which is where the tests
            // read it from.
            scc = Win(dir) + "\\House.scc";
            global.SCC_file = scc;

            ModuleConfig modules = ModuleConfig.GetInstance();
            // The place is registered before the two modules that sit in it; each module gets an
            // equal location built anew.
            modules.Add_Place_ToConfig(new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" });
            buttonModule = modules.Add_Module(new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }, "GTU8");
            lampModule = modules.Add_Module(new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }, "GAO4");
            button = AddSignal(buttonModule, "GTU8", 0, 1, "Hall button");
            lamp = AddSignal(lampModule, "GAO4", 1, 0, "Hall lamp");

            // AddFunction returns the function id, which Function and Uses below take.
            toggleId = AddFunction(FunctionTypes.Fx_Toggle, "Hall toggle");
            timerId = AddFunction(FunctionTypes.Fx_Timer, "Stairs timer");
            lightId = AddFunction(FunctionTypes.Fx_Light, "Hall light");
            Fx_Toggle toggle = (Fx_Toggle)Function(toggleId);
            toggle.Inputs.Add(button);
            toggle.Outputs.Add(lamp);
            Fx_Timer timer = (Fx_Timer)Function(timerId);
            timer.OnDelay = 5;
            timer.OffDelay = 90;
            timer.StartInputs.Add(button);
            // The toggle's own signal as a stop input counts as one use of the toggle, and the
            // timer's signal in the light's real-time signals counts as one use of the timer.
            // Nothing uses the light, and the use counts checked after saving rely on this.
            timer.StopInputs.Add(UseFunction(toggleId));
            timer.TimerOutputs.Add(lamp);
            Fx_Light light = (Fx_Light)Function(lightId);
            light.PirInputs.Add(button);
            light.PirOffDelay = 120;
            light.RealTimeSignals.Add(UseFunction(timerId));
            light.Outputs.Add(lamp);
        }

        /// <summary>
        /// Returns the function's object untyped; callers cast it to the Fx_ type they added.
        /// </summary>
        static object Function(int id) { return FunctionConfig.GetInstance().GetFunctionData(id).FunctionObject; }

        /// <summary>The use counter of a function: -1 unused, 0 used once, 1 used twice.</summary>
        static int Uses(int id) { return FunctionConfig.GetInstance().GetFunctionData(id).FunctionUsed; }

        /// <summary>A function's own signal, marked used as the function editors do.</summary>
        static Fx_Signal UseFunction(int id)
        {
            // Origin 1 with Fx_ID makes the signal refer to function id rather than to a bus
            // channel, the same form the controller tests use for a function output.
            Fx_Signal fs = new Fx_Signal { Signal_Origin = 1, Fx_ID = id, FxSubSignal = 0 };
            // Raises the use counter that Uses reads; without this call the counts asserted after
            // saving would stay at -1.
            fs.SetSignalUsed(fs, true, id);
            return fs;
        }

        void Save()
        {
            // Both writes must report success; the .dup goes first, named DuplineConfig.dup, in
            // the folder of the .scc path.
            MainConfig config = MainConfig.GetConfiguration();
            Assert.True(config.CreateDUPfile(scc));
            Assert.True(config.CreateSCCfile(scc));
        }

        [Fact]
        public void ProjectIsSavedAndLoadedBackEqual()
        {
            // A module placed by cabinet and sub-cabinet instead of building and room, so the
            // round trip covers both kinds of location.
            ModuleConfig.GetInstance().Add_Module(new ModuleLocation { Cabinet = "Board", SubCabinet = "Row 1" }, "GAO4");
            // An analogue link on a sensor whose log scale starts at 0 (range and scale as the
            // editor takes them from the sensor's product data).
            Fx_AnaLink link = (Fx_AnaLink)Function(AddFunction(FunctionTypes.Fx_AnaLink, "Level link"));
            link.Sensor = AddSignal(ModuleConfig.GetInstance().Add_Module(new ModuleLocation { Building = "Home", Room = "Hall" }, "DKC"), "DKC", 1, 0, "Level");
            link.MinRange = 0; link.MaxRange = 100; link.Scalefactor = 2;
            link.Primary = new AnaLinkLimits { LowLimit = 0, HighLimit = 50, Valid = true };
            Save();
            string dup = File.ReadAllText(Path.Combine(dir, "DuplineConfig.dup"));
            // The sensor's limit block as 001 writes it for this range, scale factor and limit
            // pair; only the exact text is compared.
            Assert.Contains("\t[LIMIT 1]\r\n\t0,113,0\r\n", dup);
            // The .dup opens with the hash key section, with GlobalConfiguration.HashKey on the
            // line after it.
            Assert.StartsWith("[KONFIGKEY]\r\n" + GlobalConfiguration.GetInstance().HashKey + "\r\n", dup);
            Assert.Contains("[FX TIMER]\r\nFxId=" + timerId + "\r\n\tOnDelay=5\r\n\tOffDelay=90\r\n\t[START IN]\r\n", dup);
            Assert.Contains("[FX LIGHT]\r\nFxId=" + lightId + "\r\n\t[PIR IN]\r\n\tOFF DELAY=120\r\n\tPIRSWON=0\r\n", dup);
            // Snapshots of each part's .scc text, taken before the reset so they can be compared
            // with what loading rebuilds.
            string modules = ModuleConfig.GetInstance().GetSccConfig();
            string signals = SignalConfig.GetInstance().GetSccConfig();
            string functions = FunctionConfig.GetInstance().GetSccConfig();
            // Toggle and timer are each used once (0), the light not at all (-1).
            Assert.Equal(new[] { 0, 0, -1 }, new[] { Uses(toggleId), Uses(timerId), Uses(lightId) });

            MainConfig.GetConfiguration().ResetConfiguration(false);
            // An empty signal list after the reset shows that everything compared below comes from
            // the file and not from objects left in memory.
            Assert.Empty(SignalConfig.GetInstance().SignalConfiguration);
            string errors = "";
            // The loader's error text is the assertion message, so a failed load shows why it
            // failed.
            Assert.True(MainConfig.GetConfiguration().LoadConfiguration(scc, true, ref errors), errors);
            // The tool version with its dots removed, e.g. "1.2.3" giving 123, must equal the
            // version recorded in the loaded file.
            Assert.Equal(int.Parse(GlobalConfiguration.GetInstance().Toolversion.Replace(".", "")), GlobalConfiguration.GetInstance().FileFromToolVersion);

            Assert.Equal(modules, ModuleConfig.GetInstance().GetSccConfig());
            Assert.Equal(signals, SignalConfig.GetInstance().GetSccConfig());
            Assert.Equal(functions, FunctionConfig.GetInstance().GetSccConfig());
            Assert.Equal(90, ((Fx_Timer)Function(timerId)).OffDelay);
            // The light still holds its data after loading.
            Assert.True(FunctionConfig.GetInstance().GetFunctionData(lightId).HoldsData);
        }

        [Fact]
        public void SignalUsedByOneFunctionIsNotRemoved()
        {
            // Each signal is marked used by the toggle; removing a used signal must be refused,
            // which Remove_DuplineSignal reports with false.
            lamp.SetSignalUsed(lamp, true, toggleId);
            button.SetSignalUsed(button, true, toggleId);
            Assert.False(SignalConfig.GetInstance().Remove_DuplineSignal(lamp.Fx_ID));
            Assert.False(SignalConfig.GetInstance().Remove_DuplineSignal(button.Fx_ID));
        }

        [Fact]
        public void HandEditedProjectIsRefused()
        {
            Save();
            string text = File.ReadAllText(scc);
            // Only one alias in the saved .scc changes, written back as UTF-16, so the stored hash
            // no longer matches the text and loading must fail.
            File.WriteAllText(scc, text.Replace("Alias=Hall lamp", "Alias=Hall lamp 2"), System.Text.Encoding.Unicode);

            string errors = "";
            Assert.False(MainConfig.GetConfiguration().LoadConfiguration(scc, true, ref errors));
            // The refusal is reported in the error text.
            Assert.Contains("File Hash key error", errors);
        }

        [Fact]
        public void TouchPanelConfigIsLoadedAndMarksItsSignalsUsed()
        {
            // A touch panel module added to the project; the test expects Add_Panel to create its
            // folder as House\Touch_ plus the module id beside the .scc, e.g. Touch_5 for id 5.
            int panel = ModuleConfig.GetInstance().Add_Module(new ModuleLocation { Building = "Home", Room = "Hall" }, "BTM-T10-230");
            Assert.True(Main_TouchConfig.GetInstance().Add_Panel("Hall panel", Win(dir), panel, 800, 480));
            string panelDir = Path.Combine(dir, "House", "Touch_" + panel);
            // Loads the panel config from that folder so that a page can be added to it.
            Touch_Module touch = new Touch_Module().LoadTouchModuleConfig(panelDir);
            Touch_Page page = new Touch_Page();
            Touch_SignalButton onOff = new Touch_SignalButton();
            // A button aimed at the toggle's function signal: after loading, this is the toggle's
            // second use, after the timer's stop input.
            Fx_Signal toggleSignal = new Fx_Signal { Signal_Origin = 1, Fx_ID = toggleId };
            onOff.SetConfig("Light", toggleSignal.getTouchTargetSignal(toggleSignal), new Font("Arial", 10f), Color.Black, Color.Yellow);
            // A value setter for a time delay, aimed at the light through TargetFxId; it is the
            // light's only use.
            Touch_ValueSet delay = new Touch_ValueSet();
            delay.SetConfig(new Font("Arial", 10f), Color.Black, Color.White, "Delay", Touch_ValueSet.SetTypes.TimeDelay);
            delay.TargetFxId = lightId;
            page.Add(onOff);
            page.Add(delay);
            touch.AddPage(page);
            // The panel config is saved before the project, so both are on disk when the .scc is
            // loaded back.
            Assert.True(touch.SaveTouchConfig(panelDir, touch));
            Save();

            string errors = "";
            Assert.True(MainConfig.GetConfiguration().LoadConfiguration(scc, true, ref errors), errors);

            // Exactly one touch folder is known after the load, the panel's.
            Assert.Equal(new[] { "Touch_" + panel }, Main_TouchConfig.GetInstance().GetTouchDirs());
            Assert.Equal(1, Uses(toggleId));   // by the timer and the button
            Assert.Equal(0, Uses(lightId));    // by the value setter
        }
    }
}
