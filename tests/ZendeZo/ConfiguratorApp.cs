using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZendeZo;

namespace Tests.ZendeZo
{
    /// <summary>
    /// Runs the configurator's main window on one UI thread for the tests. Modal dialogs and
    /// message boxes that the program opens are answered by a timer on that thread: the test
    /// names the answer, every message box text is recorded.
    /// </summary>
    static class ConfiguratorApp
    {
        static Thread uiThread;
        static Control marshal;
        public static readonly List<string> Messages = new List<string>();
        /// <summary>Answers a modal form; returns true when it handled it.</summary>
        public static Func<Form, bool> OnDialog;
        public static DialogResult MessageAnswer = DialogResult.No;
        public static readonly string DataDir = Path.GetDirectoryName(typeof(StartForm).Assembly.Location);

        static readonly object startLock = new object();

        /// <summary>Prepares the start once and runs the UI thread (outside the static constructor,
        /// whose lock the UI thread would wait for).</summary>
        static void Start()
        {
            if (marshal != null) return;
            // The start checks the .NET 3.5 registry key; under Mono it is a folder.
            string reg = Path.Combine(Path.GetTempPath(), "zendezo-registry");
            Directory.CreateDirectory(Path.Combine(reg, "LocalMachine/software/microsoft/net framework setup/ndp/v3.5"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", reg);
            // The settings of this test run are kept in a folder of their own (Mono keeps user
            // settings under XDG_DATA_HOME), apart from other runs.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewDir());
            // Discovery goes to this machine only, and the data folders are the test output's.
            Program.useLocalFolder = true;
            Program.m_AltDataFolder = DataDir;
            global::ZendeZo.Properties.Settings.Default.s_DiscoveryAddress = "127.0.0.1";
            global::ZendeZo.Properties.Settings.Default.b_ReloadLastOnStart = false;

            var ready = new ManualResetEvent(false);
            uiThread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr h = marshal.Handle;
                StartDialogTimer();
                ready.Set();
                Application.Run();
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            ready.WaitOne();
        }

        /// <summary>Starts the answering timer on the calling (UI) thread.</summary>
        public static void StartDialogTimer()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += (s, e) => AnswerDialogs();
            timer.Start();
        }

        static readonly HashSet<Form> answering = new HashSet<Form>();

        /// <summary>
        /// Answers each open modal form from the message loop, not inside the tick: Mono fires no
        /// tick while its handler runs, so a message box that an answer opens (a file dialog's
        /// "file does not exist", say) would wait forever. A form still open after its answer
        /// is answered again.
        /// </summary>
        static void AnswerDialogs()
        {
            foreach (Form f in new List<Form>(FormsOf(Application.OpenForms)))
            {
                if (!f.Visible || !f.Modal || !answering.Add(f)) continue;
                marshal.BeginInvoke((Action)(() =>
                {
                    try { if (f.Visible) Answer(f); }
                    finally { answering.Remove(f); }
                }));
            }
        }

        static void Answer(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
            {
                Messages.Add((string)text.GetValue(f));
                f.DialogResult = MessageAnswer;
                f.Close();
            }
            else if (OnDialog == null || !OnDialog(f))
            {
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        static IEnumerable<Form> FormsOf(FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        /// <summary>Runs f on the UI thread and waits for it.</summary>
        public static T Ui<T>(Func<T> f)
        {
            lock (startLock) Start();
            IAsyncResult ar = marshal.BeginInvoke(f);
            if (!ar.AsyncWaitHandle.WaitOne(120000)) throw new TimeoutException("UI call did not return");
            return (T)marshal.EndInvoke(ar);
        }

        public static void Ui(Action a)
        {
            Ui<object>(() => { a(); return null; });
        }

        /// <summary>Lets the UI thread handle its events for a while.</summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Ui(() => Application.DoEvents()); Thread.Sleep(20); }
        }

        static StartForm shared;

        /// <summary>
        /// Opens the main window as the program does and waits until it is shown. The window is
        /// opened once and kept for all tests, as the program keeps it for its whole run (its
        /// controls stay subscribed to the program's static events).
        /// </summary>
        public static StartForm Open()
        {
            Messages.Clear();
            OnDialog = null;
            MessageAnswer = DialogResult.No;
            if (shared == null)
            {
                shared = Ui(() => { var s = new StartForm(); s.Show(); return s; });
                Pump(1500);
            }
            return shared;
        }

        /// <summary>Ends a test: the window stays open, without unsaved changes.</summary>
        public static void Close(StartForm form)
        {
            OnDialog = null;
            MessageAnswer = DialogResult.No;
            Call(form, "MarkFileChanged", false);
            // The window keeps its own language texts; the shared language instance is dropped so
            // that other tests read their own language file (GetInstance reads only on creation).
            typeof(LanguageDataLoader.LanguageLoader).GetField("LoadedLanguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Calls a private method of the form on the UI thread.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return Ui(() => target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Invoke(target, args));
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        internal static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in Items(item.DropDownItems)) yield return sub;
            }
        }

        /// <summary>The item of the main window's menus with that tag (of View rather than File > Print).</summary>
        internal static ToolStripMenuItem MenuItem(StartForm form, string tag)
        {
            return Items(Field<MenuStrip>(form, "menuStrip1").Items)
                .First(m => (m.Tag as string) == tag && !m.Name.StartsWith("mPrint"));
        }

        /// <summary>Chooses the main window's menu item with that tag, once it is enabled.</summary>
        public static void Menu(StartForm form, string tag)
        {
            ToolStripMenuItem item = WaitFor(() => { ToolStripMenuItem m = MenuItem(form, tag); return m.Enabled ? m : null; });
            Ui(() => item.PerformClick());
        }

        /// <summary>
        /// Chooses the main window's menu item of that name with the pointer: each menu on its
        /// way, then the item, is clicked once shown and enabled; returns when the menu has closed
        /// (a dialog the item opens may still be open).
        /// </summary>
        public static void ClickMenu(StartForm form, string name)
        {
            ToolStripMenuItem item = Field<ToolStripMenuItem>(form, name);
            List<ToolStripItem> path = Ui(() =>
            {
                form.Activate();
                var p = new List<ToolStripItem>();
                for (ToolStripItem i = item; i != null; i = i.OwnerItem) p.Insert(0, i);
                return p;
            });
            foreach (ToolStripItem step in path)
            {
                ToolStrip strip = WaitFor(() => step.Visible && step.Enabled ? step.Owner : null);
                Rectangle r = Ui(() => step.Bounds);
                Click(strip, 1, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            }
            WaitFor(() => item.Owner.Visible ? null : item);
        }

        /// <summary>Clicks the node of the tree with that tag.</summary>
        public static void ClickNode(TreeView tree, object tag)
        {
            ClickNode(tree, () => tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => tag.Equals(n.Tag)));
        }

        /// <summary>Clicks the tree's node that find gives, once there is one.</summary>
        public static void ClickNode(TreeView tree, Func<TreeNode> find)
        {
            TreeNode node = WaitFor(find);
            Rectangle r = Ui(() => { node.EnsureVisible(); return node.Bounds; });
            Click(tree, 1, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        }

        /// <summary>
        /// Answers the next file dialog with a path: its file name box gets the path and its
        /// Open/Save button is pressed.
        /// </summary>
        public static bool AnswerFileDialog(Form f, string path)
        {
            ComboBox name = null;
            Button ok = null;
            Find(f, ref name, ref ok);
            if (name == null || ok == null) return false;
            name.Text = path;
            // Mono's file dialog makes thumbnails of the folder's images on a thread that waits for
            // this one, and pressing Open then waits for that thread: let it finish first.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(25); }
            ok.PerformClick();
            return true;
        }

        static void Find(Control c, ref ComboBox name, ref Button ok)
        {
            foreach (Control k in c.Controls)
            {
                if (k is ComboBox && ((ComboBox)k).DropDownStyle == ComboBoxStyle.DropDown && k.GetType() == typeof(ComboBox) && name == null) name = (ComboBox)k;
                if (k is Button && (k.Text.Replace("&", "") == "Open" || k.Text.Replace("&", "") == "Save")) ok = (Button)k;
                Find(k, ref name, ref ok);
            }
        }

        /// <summary>Real X input on the test display: runs xdotool with the arguments and waits for it.</summary>
        public static void Xdo(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false })) p.WaitForExit();
        }

        /// <summary>
        /// Rests the pointer on the control (at a point of its own, or a little inside its top
        /// left corner) until it hovers, then clicks the mouse button there.
        /// </summary>
        public static void Click(Control c, int button = 1, Point? at = null)
        {
            Point p = Ui(() => c.PointToScreen(at ?? new Point(Math.Min(20, c.Width / 2), Math.Min(8, c.Height / 2))));
            Xdo("mousemove " + p.X + " " + p.Y);
            Thread.Sleep(1200);
            Xdo("click " + button);
            Thread.Sleep(300);
        }

        /// <summary>Waits until the condition, checked on the UI thread, holds.</summary>
        public static T WaitFor<T>(Func<T> found) where T : class
        {
            for (int i = 0; i < 100; i++)
            {
                T t = Ui(found);
                if (t != null) return t;
                Thread.Sleep(100);
            }
            throw new TimeoutException("waited in vain");
        }

        /// <summary>
        /// Enters a control as a user does: its window in front, the focus given to it, the
        /// pointer resting on it and a click; then a right-click opens its context menu and the
        /// named entry is clicked. With an answer, waits until it has answered the dialog the
        /// entry opens and the dialog is closed.
        /// </summary>
        public static void Choose(Control c, string item, Func<Form, bool> answer = null)
        {
            Form answered = null;
            if (answer != null) OnDialog = f => { if (!answer(f)) return false; answered = f; return true; };
            Ui(() => c.FindForm().Activate());
            ShowTabs(c);
            Ui(() => c.Focus());
            Click(c);
            Click(c, 3);
            ToolStripItem entry = Ui(() => c.ContextMenuStrip.Items[item]);
            Control menu = WaitFor(() => entry.Owner.Visible ? entry.Owner : null);
            Rectangle r = Ui(() => entry.Bounds);
            Click(menu, 1, new Point(r.X + 20, r.Y + r.Height / 2));
            if (answer == null) return;
            Form dialog = WaitFor(() => answered);
            WaitFor(() => dialog.Visible ? null : dialog);
            OnDialog = null;
        }

        /// <summary>Clicks the tab of each tab page around the control that is not shown.</summary>
        static void ShowTabs(Control c)
        {
            for (int i = 0; i < 5; i++)
            {
                Tuple<TabControl, Rectangle> tab = Ui(() =>
                {
                    for (Control p = c; p.Parent != null; p = p.Parent)
                    {
                        TabControl tabs = p.Parent as TabControl;
                        if (tabs != null && tabs.SelectedTab != p) return Tuple.Create(tabs, tabs.GetTabRect(tabs.TabPages.IndexOf((TabPage)p)));
                    }
                    return null;
                });
                if (tab == null) return;
                Rectangle r = tab.Item2;
                Click(tab.Item1, 1, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            }
        }

        /// <summary>
        /// Chooses the list's add entry and, in the signal picker that opens, ticks the signal of
        /// that name by clicking its box, then presses OK; returns the names the picker offered.
        /// </summary>
        public static string[] PickSignal(Control list, string signal, string add = "m_AddSignal")
        {
            OnDialog = f => f.GetType().Name == "PopUp_FxSignalEntry";
            Choose(list, add);
            Form picker = WaitFor(() => FormsOf(Application.OpenForms).FirstOrDefault(f => f.Visible && f.GetType().Name == "PopUp_FxSignalEntry"));
            DataGridView grid = Ui(() => (DataGridView)picker.Controls.Find("dtgSignals", true).Single());
            string[] offered = Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray());
            Assert.Contains(offered, n => n.EndsWith(signal));
            Point box = Ui(() =>
            {
                Rectangle cell = grid.GetCellDisplayRectangle(0, Array.FindIndex(offered, n => n.EndsWith(signal)), false);
                return new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
            });
            Click(grid, 1, box);
            Click(Ui(() => picker.Controls.Find("button_ok", true).Single()));
            WaitFor(() => picker.Visible ? null : picker);
            OnDialog = null;
            return offered;
        }

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zendezo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
