using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using LanguageDataLoader;
using ProductDataLoader;
using Xunit;
using Tests.ZendeZo;
using ZendeZo;
using static Tests.ProjectParts;

namespace Tests.ZendeZoForms
{
    /// <summary>
    /// A small project as the configurator builds it on the product database it ships (a hall
    /// with a keypad and a relay module, one signal each, and a toggle), and helpers to answer
    /// the modal dialogs the configurator opens.
    /// </summary>
    public class House : IDisposable
    {
        /// <summary>Ends the test as the harness does (the language instance is dropped).</summary>
        public void Dispose() { ConfiguratorApp.Close(Main); }

        static readonly FieldInfo language = typeof(LanguageLoader).GetField("LoadedLanguage", BindingFlags.Static | BindingFlags.NonPublic);

        public string Dir, Scc;
        public int ButtonModule, LampModule, ToggleId;
        public Fx_Signal Button, Lamp;

        public static string Win(string path) { return path.Replace('/', '\\'); }

        /// <summary>The data the configurator ships, copied next to the tests.</summary>
        public static readonly string ConfigTool = Path.Combine(Path.GetDirectoryName(typeof(House).Assembly.Location), "ConfigTool");

        public House()
        {
            ConfiguratorApp.Ui(Build);
            // The main window is made once, with the language file read, and kept open.
            Main = ConfiguratorApp.Open();
        }

        /// <summary>The configurator's main window (shared by all tests).</summary>
        public StartForm Main;

        void Build()
        {
            // The configurator reads its language file at the start; 001 may have made the
            // language singleton without a file before.
            if (LanguageLoader.GetInstance().NoLanguagesFound() == 0)
            {
                language.SetValue(null, null);
                LanguageLoader.GetInstance(Win(Path.Combine(ConfigTool, "Language", "Languages.csv")));
            }
            Dir = Path.Combine(Path.GetTempPath(), "dupline-005-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            ModuleLoader.GetInstance().ReloadDatabase("eng", Win(Path.Combine(ConfigTool, "Product_DB")));

            GlobalConfiguration global = GlobalConfiguration.GetInstance();
            global.UploadProjectFromController = false;
            global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            Scc = Win(Dir) + "\\House.scc";
            global.SCC_file = Scc;
            global.ProjectName = "House";
            global.GSMmodem = true;

            ModuleConfig modules = ModuleConfig.GetInstance();
            ModuleLocation hall = new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" };
            modules.Add_Place_ToConfig(hall);
            ButtonModule = modules.Add_Module(new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }, "BACC-KEYPAD-DC");
            LampModule = modules.Add_Module(new ModuleLocation { Building = "Home", Floor = "Ground", Room = "Hall" }, "BDA-RE13A");
            Button = AddSignal(ButtonModule, "BACC-KEYPAD-DC", 0, 1, "Hall button");
            Lamp = AddSignal(LampModule, "BDA-RE13A", 1, 0, "Hall lamp");
            ToggleId = AddFunction(FunctionTypes.Fx_Toggle, "Hall toggle");
            Fx_Toggle toggle = (Fx_Toggle)FunctionConfig.GetInstance().GetFunctionData(ToggleId).FunctionObject;
            toggle.Inputs.Add(Button);
            toggle.Outputs.Add(Lamp);
            // As the toggle editor does when it takes a signal.
            Button.SetSignalUsed(Button, true, ToggleId);
            Lamp.SetSignalUsed(Lamp, true, ToggleId);
        }

        /// <summary>Saves the project as the configurator does and loads it back.</summary>
        public void SaveAndLoad()
        {
            ConfiguratorApp.Ui(SaveAndLoadNow);
        }

        void SaveAndLoadNow()
        {
            MainConfig config = MainConfig.GetConfiguration();
            Assert.True(config.CreateDUPfile(Scc));
            Assert.True(config.CreateSCCfile(Scc));
            config.ResetConfiguration(false);
            string errors = "";
            Assert.True(config.LoadConfiguration(Scc, true, ref errors), errors);
        }

        /// <summary>Saves the project and opens it with File > Open, as a user starts on a saved project.</summary>
        public void OpenProject()
        {
            ConfiguratorApp.Ui(() =>
            {
                Assert.True(MainConfig.GetConfiguration().CreateDUPfile(Scc));
                Assert.True(MainConfig.GetConfiguration().CreateSCCfile(Scc));
            });
            ConfiguratorApp.OnDialog = f => ConfiguratorApp.AnswerFileDialog(f, Path.Combine(Dir, "House.scc"));
            ConfiguratorApp.Menu(Main, "Open_Project");
            ConfiguratorApp.OnDialog = null;
        }

        /// <summary>
        /// Answers the configurator's next modal dialog of type T (the harness answers all
        /// others, and every message box); answer runs once per dialog.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            Answer<T>(f => true, answer);
        }

        public static void Answer<T>(Func<T, bool> which, Action<T> answer) where T : Form
        {
            ConfiguratorApp.OnDialog = Answering(which, answer);
        }

        /// <summary>The harness's answer to dialogs of type T: answer runs once per dialog.</summary>
        public static Func<Form, bool> Answering<T>(Action<T> answer) where T : Form
        {
            return Answering<T>(f => true, answer);
        }

        static Func<Form, bool> Answering<T>(Func<T, bool> which, Action<T> answer) where T : Form
        {
            HashSet<Form> answered = new HashSet<Form>();
            return f =>
            {
                T dialog = f as T;
                if (dialog == null || !which(dialog)) return false;
                if (answered.Add(f)) answer(dialog);
                return true;
            };
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
