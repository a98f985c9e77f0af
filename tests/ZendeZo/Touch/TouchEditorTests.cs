using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using LanguageDataLoader;
using ProductDataLoader;
using Xunit;
using ZendeZo;
using ZendeZo.TouchScreen;

namespace Tests.ZendeZo.Touch
{
    /// <summary>
    /// Jobs of the touch-screen editor (TouchSc_Editor) on a saved project, driven through its own
    /// toolbar, side panels and overlay; the page-name dialog is answered by a timer.
    /// </summary>
    [Collection("WinForms")]
    public class TouchEditorTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        string dir, scc;
        int lampId;

        static string Win(string path) { return path.Replace('/', '\\'); }

        /// <summary>A saved project "House" with a toggle function "Lamp" and no touch panel.</summary>
        public TouchEditorTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "dupline-005f-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The product list shipped with the program, with its touch screen.
            ModuleLoader.GetInstance().ReloadDatabase("eng", Win(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigTool", "Product_DB")));
            GlobalConfiguration global = GlobalConfiguration.GetInstance();
            global.UploadProjectFromController = false;
            global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            scc = Win(dir) + "\\House.scc";
            global.SCC_file = scc;
            lampId = ModuleConfig.GetInstance().Add_FxType(new ModuleLocation { Function = FunctionTypes.Fx_Toggle, FunctionName = "Lamp", Building = "Home", Room = "Hall" });
            Assert.True(FunctionConfig.GetInstance().CreateNewConfig(FunctionTypes.Fx_Toggle, lampId, "Lamp"));
            SaveProject();
        }

        void SaveProject()
        {
            Assert.True(MainConfig.GetConfiguration().CreateDUPfile(scc));
            Assert.True(MainConfig.GetConfiguration().CreateSCCfile(scc));
        }

        static T Field<T>(object owner, string name) { return (T)owner.GetType().GetField(name, Any).GetValue(owner); }

        static void Raise(Control c, string on, EventArgs e) { typeof(Control).GetMethod(on, Any).Invoke(c, new object[] { e }); }

        static Control Find(Control owner, string name) { return owner.Controls.Find(name, true)[0]; }

        static int Uses(int id) { return FunctionConfig.GetInstance().GetFunctionData(id).FunctionUsed; }

        static StartForm main;

        /// <summary>
        /// Places a touch screen module as the module screen does; the main window, which follows
        /// the module events, gives it its panel. Its discovery goes to this machine.
        /// </summary>
        static int PlacePanel()
        {
            if (main == null)
            {
                // The start reads the language file shipped beside the program.
                if (LanguageLoader.GetInstance().NoLanguagesFound() == 0)
                {
                    typeof(LanguageLoader).GetField("LoadedLanguage", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                    LanguageLoader.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigTool", "Language", "Languages.csv"));
                }
                object settings = typeof(StartForm).Assembly.GetType("ZendeZo.Properties.Settings").GetProperty("Default").GetValue(null);
                settings.GetType().GetProperty("Item").SetValue(settings, "127.0.0.1", new object[] { "s_DiscoveryAddress" });
                main = new StartForm();
            }
            return ModuleConfig.GetInstance().Add_Module(new ModuleLocation { Building = "Home", Room = "Hall", Location = "Wall" }, "TOUCH7");
        }

        static TouchSc_Editor OpenEditor()
        {
            TouchSc_Editor editor = new TouchSc_Editor();
            editor.Show();
            Application.DoEvents();
            return editor;
        }

        /// <summary>
        /// Adds a page through the toolbar; a timer types its name into PU_PageName and picks the
        /// background shipped in Touch_DB, as its image dialog does.
        /// </summary>
        static void AddPage(TouchSc_Editor editor, string name)
        {
            string background = Win(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigTool", "Touch_DB", "Backgrounds", "Background.JPG"));
            bool answered = false;
            Timer t = new Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                foreach (PU_PageName f in Application.OpenForms.OfType<PU_PageName>().Where(f => f.Visible).ToList())
                {
                    Find(f, "txt_PageName").Text = name;
                    typeof(PU_PageName).GetMethod("getBackGroundImage", Any).Invoke(f, new object[] { background });
                    ((Button)Find(f, "button_ok")).PerformClick();
                    answered = true;
                }
            };
            t.Start();
            try { Field<ToolStripButton>(editor, "ts_AddNewPage").PerformClick(); }
            finally { t.Stop(); t.Dispose(); }
            Assert.True(answered);
        }

        static Control AddObject(TouchSc_Editor editor, string button)
        {
            Field<ToolStripButton>(editor, "ts_AddObjects").PerformClick();
            ((Button)Find(Field<UC_Touch_Objects>(editor, "myObjectAdder"), button)).PerformClick();
            return Field<UC_ControlSizeMove>(editor, "OverLay").ControlToZise;
        }

        /// <summary>
        /// Drags with the left button on the overlay: from a point of the overlay to a point of the
        /// page, as the mouse does (the editor reads the page point from the cursor).
        /// </summary>
        static void Drag(TouchSc_Editor editor, Point onOverlay, Point toPage)
        {
            UC_ControlSizeMove overlay = Field<UC_ControlSizeMove>(editor, "OverLay");
            Panel page = Field<Panel>(editor, "PagePanel");
            Raise(overlay, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, onOverlay.X, onOverlay.Y, 0));
            Raise(overlay, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, onOverlay.X, onOverlay.Y, 0));
            Cursor.Position = page.PointToScreen(toPage);
            Raise(overlay, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, onOverlay.X, onOverlay.Y, 0));
            Raise(overlay, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, onOverlay.X, onOverlay.Y, 0));
        }

        /// <summary>
        /// The panel's page "Home" gets a signal button bound to the function Lamp and a label;
        /// the button is moved and resized with the mouse; Save writes the panel's Touch.cfg.
        /// </summary>
        Control[] EditAndSave(int panel)
        {
            TouchSc_Editor editor = OpenEditor();
            AddPage(editor, "Home");

            Control button = AddObject(editor, "btn_Signal");
            UC_ObjectProperties props = Field<UC_ObjectProperties>(editor, "myObjectConfig");
            ComboBox target = (ComboBox)Find(props, "cbo_TargetSignal");
            target.SelectedIndex = target.Items.IndexOf("(Fx) Lamp");
            Find(props, "txt_Off").Text = "Lamp";
            Drag(editor, new Point(20, 10), new Point(150, 100));
            Size before = button.Size;
            UC_ControlSizeMove overlay = Field<UC_ControlSizeMove>(editor, "OverLay");
            Drag(editor, new Point(overlay.Width - 3, overlay.Height - 3), new Point(button.Right + 40, button.Bottom + 10));
            Assert.True(button.Width > before.Width && button.Height > before.Height, button.Size.ToString());

            Control label = AddObject(editor, "btn_TextLabel");
            Find(props, "txt_Off").Text = "Hall";
            Field<ToolStripButton>(editor, "toolStripSaveMenu").PerformClick();
            editor.Close();
            return new[] { button, label };
        }

        [Fact]
        public void TouchScreenPlacedInASavedProjectGetsItsPanelAndFolder()
        {
            int panel = PlacePanel();
            SaveProject();

            Assert.Equal(new[] { "Touch_" + panel }, Main_TouchConfig.GetInstance().GetTouchDirs());
            Assert.Contains("Touch_" + panel + ",", File.ReadAllText(scc));
            Assert.Contains("PanelName=TOUCH7 Hall Wall\r\nScreenSize=800,480", File.ReadAllText(Path.Combine(dir, "House", "Touch_" + panel, "Touch.cfg")));
        }

        [Fact]
        public void PageWithBoundButtonAndLabelIsSavedAndShownAgainAfterReopening()
        {
            int panel = PlacePanel();
            SaveProject();
            Control[] saved = EditAndSave(panel);
            Assert.Equal(0, Uses(lampId));   // used once, by the button

            string cfg = File.ReadAllText(Path.Combine(dir, "House", "Touch_" + panel, "Touch.cfg"));
            Assert.Contains("PageName=Home\r\nPagebackColor=0\r\nPageBackImg=Background.JPG", cfg);
            Assert.True(File.Exists(Path.Combine(dir, "House", "Touch_" + panel, "Background.JPG")));
            Assert.Contains("ObjectType=Touch_SignalButton\r\nPosition=" + saved[0].Left + "," + saved[0].Top + "\r\nSize=" + saved[0].Width + "," + saved[0].Height, cfg);
            Assert.Contains("Text=Lamp\r\nTargetSignal=1," + lampId + ",0", cfg);
            Assert.Contains("ObjectType=Touch_Label", cfg);

            MainConfig.GetConfiguration().ResetConfiguration(false);
            string errors = "";
            Assert.True(MainConfig.GetConfiguration().LoadConfiguration(scc, true, ref errors), errors);
            Assert.Equal(0, Uses(lampId));   // the loaded panel marks it used

            TouchSc_Editor editor = OpenEditor();
            Assert.Equal("Home", Field<ToolStripComboBox>(editor, "ts_SelectPage").Text);
            Assert.Equal(new Size(800, 480), Field<Panel>(editor, "PagePanel").BackgroundImage.Size);
            Control[] shown = Field<Panel>(editor, "PagePanel").Controls.Cast<Control>().ToArray();
            Touch_SignalButton button = shown.OfType<Touch_SignalButton>().Single();
            Assert.Equal(saved[0].Bounds, button.Bounds);
            Assert.Equal("1," + lampId + ",0", button.TargetSignal);
            Assert.Equal("Hall", shown.OfType<Touch_Label>().Single().Text);
            editor.Close();
        }

        [Fact]
        public void RemovingTheTouchScreenRemovesItsPanelAndFolder()
        {
            int panel = PlacePanel();
            SaveProject();
            Assert.True(Directory.Exists(Path.Combine(dir, "House", "Touch_" + panel)));

            ModuleConfig.GetInstance().Remove_Module(panel, true);
            SaveProject();

            Assert.Null(Main_TouchConfig.GetInstance().GetTouchDirs());
            Assert.False(Directory.Exists(Path.Combine(dir, "House", "Touch_" + panel)));
            Assert.DoesNotContain("Touch_" + panel, File.ReadAllText(scc));
        }
    }
}
