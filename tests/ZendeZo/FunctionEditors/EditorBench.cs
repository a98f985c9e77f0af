using System;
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
    /// signals, functions created as the module tree creates them and shown in the main window's
    /// editor, an editor's list entered with the pointer and filled through its menu and the
    /// dialog it opens, and the project saved as, dropped and opened again.
    /// </summary>
    static class EditorBench
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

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
        /// A new project (through the menu) with a module of each kind the editors' signal pickers
        /// ask for, from the product list the configurator ships, placed in the hall and their
        /// signals named, as the module tree and the signal list place and name them.
        /// </summary>
        public static void NewProjectWithSignals(StartForm form)
        {
            NewProject(form);
            Ui(() =>
            {
                foreach (object source in new object[] { SignalConfig.GetInstance(), FunctionConfig.GetInstance(), ModuleConfig.GetInstance() })
                    DropClosedListeners(source);
                ModuleLoader.GetInstance().ReloadDatabase("eng", Path.Combine(DataDir, "ConfigTool", "Product_DB").Replace('/', '\\'));
                ModuleConfig.GetInstance().Add_Place_ToConfig(Place());
                // Type, IO and signal name; a signal of the type before it is on the same module.
                object[,] signals = {
                    { "BACC-KEYPAD-DC", 1, "Hall button" }, { "BACC-KEYPAD-DC", 2, "Hall key 2" }, { "BEL-PIR90", 1, "Hall PIR" },
                    { "BSH-LUX-A", 1, "Hall lux" }, { "BSI-TEMANA", 1, "Hall sensor" }, { "BDA-RE13A", 1, "Hall lamp" },
                    { "DIM-1", 1, "Hall dimmer" }, { "CLDIM-1", 1, "Office dimmer" }, { "MOTOR-1", 1, "Blind up" },
                    { "XTEMP-1", 1, "Outdoor" }, { "THERM-1", 1, "Heat demand" }, { "THERM-1", 2, "Night setback" } };
                int module = -1;
                for (int i = 0; i < signals.GetLength(0); i++)
                {
                    string type = (string)signals[i, 0];
                    if (i == 0 || type != (string)signals[i - 1, 0]) module = ModuleConfig.GetInstance().Add_Module(Place(), type);
                    AddSignal(module, type, i / 8, i % 8, (string)signals[i, 2], (int)signals[i, 1]);
                }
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

        /// <summary>
        /// Opens the function in the main window's editor as a user does: Edit Functions clicked,
        /// then the function's node in the module tree; returns the editor shown, which shows
        /// that function.
        /// </summary>
        public static T Edit<T>(StartForm form, ModuleLocation at) where T : Control
        {
            Click(Field<Button>(form, "btn_Edit_Functions"));
            TreeView tree = Ui(() => Box<TreeView>(Field<UserControl_ModulePlace>(form, "UC_Modules"), "treeView_Places"));
            ClickNode(tree, () => tree.Nodes.Find("X" + at.FunctionId, true).SingleOrDefault());
            T editor = WaitFor(() => Shown<T>(form));
            Assert.Equal(at.FunctionName, Ui(() => new[] { "txtFunctionName", "Txt_Name", "Txt_HolidayName" }.SelectMany(n => editor.Controls.Find(n, true)).Single().Text));
            return editor;
        }

        static T Shown<T>(Control c) where T : Control
        {
            foreach (Control k in c.Controls)
            {
                T found = k.Visible ? k as T ?? Shown<T>(k) : null;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Enters a list of the editor as a user does and chooses an entry of its context menu; the
        /// dialog that opens is answered by answer.
        /// </summary>
        public static void ListMenu(Control editor, string list, string item, Func<Form, bool> answer)
        {
            Choose(Box<ListBox>(editor, list), item, answer);
        }

        /// <summary>Picks the named signal for a list in the signal picker its add entry opens.</summary>
        public static string[] Pick(Control editor, string list, string signal, string add = "m_AddSignal")
        {
            return PickSignal(Box<ListBox>(editor, list), signal, add);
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
