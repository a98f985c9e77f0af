using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using ProductDataLoader;
using Xunit;
using ZendeZo;
using ZendeZo.TouchScreen;
using static Tests.ZendeZo.ConfiguratorApp;

namespace Tests.ZendeZo.Touch
{
    /// <summary>
    /// Jobs of the touch-screen editor (TouchSc_Editor) on a saved project, with the main window
    /// open (it follows the module events), driven through the editor's own toolbar and side
    /// panels, its overlay dragged with the mouse; the page dialog is answered as it opens.
    /// </summary>
    public class TouchEditorTests : IDisposable
    {
        readonly StartForm main;
        readonly string dir, scc;
        readonly int lampId;

        static string Win(string path) { return path.Replace('/', '\\'); }

        /// <summary>A saved project "House" with a light function "Lamp" and no touch panel.</summary>
        public TouchEditorTests()
        {
            main = Open();
            dir = NewDir();
            ModuleLoader.GetInstance().ReloadDatabase("eng", Win(Path.Combine(DataDir, "ConfigTool", "Product_DB")));
            GlobalConfiguration global = GlobalConfiguration.GetInstance();
            global.UploadProjectFromController = false;
            global.NewProject = false;
            MainConfig.GetConfiguration().ResetConfiguration(false);
            scc = Win(dir) + "\\House.scc";
            global.SCC_file = scc;
            lampId = ModuleConfig.GetInstance().Add_FxType(new ModuleLocation { Function = FunctionTypes.Fx_Light, FunctionName = "Lamp", Building = "Home", Room = "Hall" });
            Assert.True(FunctionConfig.GetInstance().CreateNewConfig(FunctionTypes.Fx_Light, lampId, "Lamp"));
            SaveProject();
        }

        public void Dispose() { Close(main); }

        void SaveProject()
        {
            Assert.True(MainConfig.GetConfiguration().CreateDUPfile(scc));
            Assert.True(MainConfig.GetConfiguration().CreateSCCfile(scc));
        }

        static Control Find(Control owner, string name) { return owner.Controls.Find(name, true)[0]; }

        static int Uses(int id) { return FunctionConfig.GetInstance().GetFunctionData(id).FunctionUsed; }

        /// <summary>Places a touch screen module of the shipped product list, as the module screen does.</summary>
        static int PlacePanel()
        {
            return Ui(() => ModuleConfig.GetInstance().Add_Module(new ModuleLocation { Building = "Home", Room = "Hall", Location = "Wall" }, "TOUCH7"));
        }

        static TouchSc_Editor OpenEditor()
        {
            TouchSc_Editor editor = Ui(() => { TouchSc_Editor e = new TouchSc_Editor(); e.Show(); return e; });
            Pump(300);
            return editor;
        }

        /// <summary>
        /// Adds a page through the toolbar; its dialog gets the name, and Set Image opens the file
        /// dialog that is answered with the background shipped in Touch_DB.
        /// </summary>
        static void AddPage(TouchSc_Editor editor, string name)
        {
            string background = Path.Combine(DataDir, "ConfigTool", "Touch_DB", "Backgrounds", "Background.JPG");
            bool answered = false;
            OnDialog = f =>
            {
                if (!(f is PU_PageName)) return AnswerFileDialog(f, background);
                Find(f, "txt_PageName").Text = name;
                ((Button)Find(f, "btn_Image")).PerformClick();
                ((Button)Find(f, "button_ok")).PerformClick();
                return answered = true;
            };
            Ui(() => Field<ToolStripButton>(editor, "ts_AddNewPage").PerformClick());
            Assert.True(answered);
        }

        static Control AddObject(TouchSc_Editor editor, string button)
        {
            return Ui(() =>
            {
                Field<ToolStripButton>(editor, "ts_AddObjects").PerformClick();
                ((Button)Find(Field<UC_Touch_Objects>(editor, "myObjectAdder"), button)).PerformClick();
                return Field<UC_ControlSizeMove>(editor, "OverLay").ControlToZise;
            });
        }

        /// <summary>
        /// Drags with the mouse's left button: pressed at a point of the overlay, moved to a point
        /// of the page and let go there.
        /// </summary>
        static void Drag(TouchSc_Editor editor, Func<UC_ControlSizeMove, Point> onOverlay, Func<Control, Point> toPage)
        {
            UC_ControlSizeMove overlay = Field<UC_ControlSizeMove>(editor, "OverLay");
            Point at = Ui(() => overlay.PointToScreen(onOverlay(overlay)));
            Point to = Ui(() => Field<Panel>(editor, "PagePanel").PointToScreen(toPage(overlay.ControlToZise)));
            foreach (string step in new[] { "mousemove " + at.X + " " + at.Y, "mousedown 1", "mousemove " + to.X + " " + to.Y, "mouseup 1" })
            {
                Xdo(step);
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// The panel's page "Home" gets a signal button bound to the function Lamp and a label;
        /// the button is moved and resized with the mouse; Save writes the panel's Touch.cfg.
        /// </summary>
        Rectangle EditAndSave()
        {
            TouchSc_Editor editor = OpenEditor();
            AddPage(editor, "Home");

            Control button = AddObject(editor, "btn_Signal");
            UC_ObjectProperties props = Field<UC_ObjectProperties>(editor, "myObjectConfig");
            Ui(() =>
            {
                ComboBox target = (ComboBox)Find(props, "cbo_TargetSignal");
                target.SelectedIndex = target.Items.IndexOf("(Fx) Lamp");
                Find(props, "txt_Off").Text = "Lamp";
            });
            Drag(editor, o => new Point(20, 10), c => new Point(150, 100));
            Size before = Ui(() => button.Size);
            Drag(editor, o => new Point(o.Width - 3, o.Height - 3), c => new Point(c.Right + 40, c.Bottom + 10));
            Rectangle moved = Ui(() => button.Bounds);
            Assert.True(moved.Width > before.Width && moved.Height > before.Height, moved.ToString());

            AddObject(editor, "btn_TextLabel");
            Ui(() =>
            {
                Find(props, "txt_Off").Text = "Hall";
                Field<ToolStripButton>(editor, "toolStripSaveMenu").PerformClick();
                editor.Close();
            });
            return moved;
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
            Rectangle saved = EditAndSave();
            Assert.Equal(0, Uses(lampId));   // used once, by the button

            string cfg = File.ReadAllText(Path.Combine(dir, "House", "Touch_" + panel, "Touch.cfg"));
            Assert.Contains("PageName=Home\r\nPagebackColor=0\r\nPageBackImg=Background.JPG", cfg);
            Assert.True(File.Exists(Path.Combine(dir, "House", "Touch_" + panel, "Background.JPG")));
            Assert.Contains("ObjectType=Touch_SignalButton\r\nPosition=" + saved.Left + "," + saved.Top + "\r\nSize=" + saved.Width + "," + saved.Height, cfg);
            Assert.Contains("Text=Lamp\r\nTargetSignal=1," + lampId + ",0", cfg);
            Assert.Contains("ObjectType=Touch_Label", cfg);

            MainConfig.GetConfiguration().ResetConfiguration(false);
            string errors = "";
            Assert.True(MainConfig.GetConfiguration().LoadConfiguration(scc, true, ref errors), errors);
            Assert.Equal(0, Uses(lampId));   // the loaded panel marks it used

            TouchSc_Editor editor = OpenEditor();
            Ui(() =>
            {
                Assert.Equal("Home", Field<ToolStripComboBox>(editor, "ts_SelectPage").Text);
                Assert.Equal(new Size(800, 480), Field<Panel>(editor, "PagePanel").BackgroundImage.Size);
                Control[] shown = Field<Panel>(editor, "PagePanel").Controls.Cast<Control>().ToArray();
                Touch_SignalButton button = shown.OfType<Touch_SignalButton>().Single();
                Assert.Equal(saved, button.Bounds);
                Assert.Equal("1," + lampId + ",0", button.TargetSignal);
                Assert.Equal("Hall", shown.OfType<Touch_Label>().Single().Text);
                editor.Close();
            });
            // Both closed editors, saved, no longer listen to the main window's replies.
            Delegate replies = (Delegate)typeof(StartForm).GetField("ComReply", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(replies?.GetInvocationList() ?? new Delegate[0], d => d.Target is TouchSc_Editor);
        }

        [Fact]
        public void RemovingTheTouchScreenRemovesItsPanelAndFolder()
        {
            int panel = PlacePanel();
            SaveProject();
            Assert.True(Directory.Exists(Path.Combine(dir, "House", "Touch_" + panel)));

            Ui(() => ModuleConfig.GetInstance().Remove_Module(panel, true));
            SaveProject();

            Assert.Null(Main_TouchConfig.GetInstance().GetTouchDirs());
            Assert.False(Directory.Exists(Path.Combine(dir, "House", "Touch_" + panel)));
            Assert.DoesNotContain("Touch_" + panel, File.ReadAllText(scc));
        }
    }
}
