using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanguageDataLoader;
using ZendeZo;

namespace Tests.ZendeZoForms
{
    /// <summary>
    /// One running configurator (StartForm) for the tests that go through its menus. It starts on
    /// the data it ships (copied next to the tests), looks for controllers on this machine only,
    /// and stays open: its handlers sit on the configuration singletons for the whole run.
    /// </summary>
    public static class Configurator
    {
        static StartForm form;
        static Assembly zendezo = typeof(StartForm).Assembly;

        public static StartForm Form
        {
            get
            {
                if (form == null) Start();
                return form;
            }
        }

        static void Start()
        {
            object settings = zendezo.GetType("ZendeZo.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings.GetType().GetProperty("s_DiscoveryAddress").SetValue(settings, "127.0.0.1", null);
            // The LOCAL start: the data folders are those next to the tests.
            Type program = zendezo.GetType("ZendeZo.Program");
            program.GetField("useLocalFolder").SetValue(null, true);
            program.GetField("m_AltDataFolder").SetValue(null, House.Win(System.IO.Path.GetDirectoryName(House.ConfigTool)));
            // Made before the language file is read, as the program does; the settings are made
            // again for the LOCAL folder in case an earlier test made them for another one.
            object statics = StartForm.myCommands;
            StartForm.myProgramUserSettings = new ProgramUserSettings("");
            StartForm.myProgramUserSettings.ShowWelcomeScreen = true;
            typeof(LanguageLoader).GetField("LoadedLanguage", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            LanguageLoader.GetInstance(House.Win(System.IO.Path.Combine(House.ConfigTool, "Language", "Languages.csv")));
            // Without a controller the worker gives up and says so; that box is closed.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.Text == "").ToArray()) box.Close();
            };
            closer.Start();
            form = new StartForm();
            Splash = form.OwnedForms.OfType<Form_Help>().SingleOrDefault();
            if (Splash != null) SplashText = House.Find<TextBox>(Splash, "txt_Page").Text;
            form.Show();
            Application.DoEvents();
        }

        /// <summary>The welcome page the start opened, and its text.</summary>
        public static Form_Help Splash;
        public static string SplashText;

        public static ToolStripMenuItem Menu(Func<ToolStripMenuItem, bool> which)
        {
            foreach (MenuStrip strip in Form.Controls.OfType<MenuStrip>())
            {
                ToolStripMenuItem found = Items(strip.Items).FirstOrDefault(which);
                if (found != null) return found;
            }
            return null;
        }

        static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in Items(item.DropDownItems)) yield return sub;
            }
        }

        /// <summary>Opens a project the way File > recent file does.</summary>
        public static void Open(string scc)
        {
            ToolStripMenuItem recent = Menu(m => m.Name == "mFile_Resent1");
            recent.Tag = scc;
            // The item is hidden while the recent list is empty, so its handler is called.
            House.Raise(Form, "ResentFiles", recent);
        }
    }
}
