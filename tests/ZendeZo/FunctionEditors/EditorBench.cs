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
using static Tests.ZendeZo.ConfiguratorApp;
using static Tests.ProjectParts;

namespace Tests.FunctionEditors
{
    /// <summary>
    /// What the function editor tests share, in the running configurator: a new project with
    /// signals, functions created as the module tree creates them, an editor's list filled through
    /// its menu and the dialog it opens, and the project saved as, dropped and opened again.
    /// </summary>
    static class EditorBench
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public static Fx_Signal button, lamp, motor, sensor;

        public static bool SetupOk(Form f)
        {
            if (!(f is System_Setup)) return false;
            Field<Button>(f, "button_Ok").PerformClick();
            return true;
        }

        public static void NewProject(StartForm form)
        {
            OnDialog = SetupOk;
            Menu(form, "New_Projet");
        }

        /// <summary>
        /// A new project (through the menu) with a keypad, a temperature sensor and two relays from
        /// the product list the configurator ships, one signal each.
        /// </summary>
        public static void NewProjectWithSignals(StartForm form)
        {
            NewProject(form);
            Ui(() =>
            {
                foreach (object source in new object[] { SignalConfig.GetInstance(), FunctionConfig.GetInstance(), ModuleConfig.GetInstance() })
                    DropClosedListeners(source);
                ModuleLoader.GetInstance().ReloadDatabase("eng", Path.Combine(DataDir, "ConfigTool", "Product_DB").Replace('/', '\\'));
                ModuleConfig modules = ModuleConfig.GetInstance();
                modules.Add_Place_ToConfig(Place());
                button = AddSignal(modules.Add_Module(Place(), "BACC-KEYPAD-DC"), "BACC-KEYPAD-DC", 0, 1, "Hall button");
                sensor = AddSignal(modules.Add_Module(Place(), "BSI-TEMANA"), "BSI-TEMANA", 0, 2, "Hall sensor");
                lamp = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 0, "Hall lamp");
                motor = AddSignal(modules.Add_Module(Place(), "BDA-RE13A"), "BDA-RE13A", 1, 1, "Blind motor");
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

        /// <summary>Creates the function as the module tree does and returns where it sits.</summary>
        public static ModuleLocation AddFunction(FunctionTypes type, string name)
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
        public static T Edit<T>(StartForm form, string show, string editor, ModuleLocation at) where T : Control
        {
            return Ui(() =>
            {
                form.GetType().GetMethod(show, Any).Invoke(form, new object[] { at });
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
        public static void ListMenu<T>(ModuleLocation at, string list, string item, Func<Form, bool> answer) where T : Control, new()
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

        /// <summary>Picks the first signal the dialog offers for a list, through the list's add entry.</summary>
        public static void AddThroughDialog<T>(ModuleLocation at, string list, string add = "m_AddSignal") where T : Control, new()
        {
            ListMenu<T>(at, list, add, FirstSignal);
        }

        /// <summary>Ticks the first signal the signal dialog offers and presses Ok.</summary>
        public static bool FirstSignal(Form f)
        {
            if (f.GetType().Name != "PopUp_FxSignalEntry") return false;
            DataGridView grid = f.Controls.Find("dtgSignals", true).Cast<DataGridView>().Single();
            ((DataRowView)grid.Rows[0].DataBoundItem).Row["IsSelected"] = true;
            f.Controls.Find("button_ok", true).Cast<Button>().Single().PerformClick();
            return true;
        }

        /// <summary>Save as, a new project without the named functions, and the saved project opened again through the menu.</summary>
        public static void SaveNewAndOpen(StartForm form, params string[] functions)
        {
            string scc = Path.Combine(NewDir(), "House.scc");
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Save_As");
            Assert.True(File.Exists(scc));
            NewProject(form);
            Assert.DoesNotContain(FunctionConfig.GetInstance().ListOfFuntions, f => functions.Contains(f.FunctionName));
            OnDialog = f => AnswerFileDialog(f, scc);
            Menu(form, "Open_Project");
            Assert.Equal(scc, GlobalConfiguration.GetInstance().SCC_file);
        }

        public static object Function(ModuleLocation at) { return FunctionConfig.GetInstance().GetFunctionData(at.FunctionId).FunctionObject; }

        public static T Box<T>(Control editor, string name) where T : Control { return (T)editor.Controls.Find(name, true).Single(); }

        public static void Set(Control editor, string name, decimal value) { Ui(() => Box<NumericUpDown>(editor, name).Value = value); }

        public static decimal Value(Control editor, string name) { return Ui(() => Box<NumericUpDown>(editor, name).Value); }

        public static string[] Items(Control editor, string name) { return Ui(() => Box<ListBox>(editor, name).Items.Cast<object>().Select(o => o.ToString()).ToArray()); }

        public static string Report(Func<FunctionData, string> html, ModuleLocation at)
        {
            return Ui(() => html(FunctionConfig.GetInstance().GetFunctionData(at.FunctionId)));
        }
    }
}
