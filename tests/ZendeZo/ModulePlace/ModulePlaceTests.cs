/*
 * Drives the module placement, signal list and function placement controls in hosted forms, with
 * the configuration singletons as the state shared between steps. The constructor writes a small
 * product database once per process and resets the project before every test. PlaceTwoModules
 * builds the common location tree with its two modules, and Answering feeds the modal name dialogs
 * that menu items and Add or Name buttons open. Assertions read both the tree nodes and
 * ModuleConfig, SignalConfig and FunctionConfig; the last test saves an SCC file, resets, loads it
 * and checks the same state returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using ProductDataLoader;
using Xunit;
using ZendeZo;

namespace Tests.ZendeZo.ModulePlace
{
    /// <summary>
    /// Jobs of the Edit Modules / Edit Functions / Edit Signals screens, driven through their own
    /// buttons and menus; the name dialogs (PopUp_EnterModuleSignal) are answered by a timer.
    /// </summary>
    [Collection("WinForms")]
    public class ModulePlaceTests
    {
        /// <summary>
        /// Static, so the database folder is made by the first test instance and reused by the
        /// rest, although xUnit builds a new instance for every test.
        /// </summary>
        static string dir;

        /// <summary>
        /// A product database with an input module (0.5 mA) and an output module (4 mA), an empty
        /// project and one bus module.
        /// </summary>
        public ModulePlaceTests()
        {
            // Only the first construction writes the CSV files; later tests find dir set and go
            // straight to the reload.
            if (dir == null)
            {
                // A GUID in the folder name keeps separate runs from sharing or overwriting each
                // other's files.
                dir = Path.Combine(Path.GetTempPath(), "dupline-005b-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                File.WriteAllLines(Path.Combine(dir, "ModuleList_eng.csv"), new[] {
                    "; product list", "[SupplyOption];1;Dupline bus",
                    "[Module];GTU8;1;Input;;;Wall;1;Push button;8 inputs;0.5",
                    "[Module];GAO4;7;Output;;;DIN;1;Relay;4 outputs;4" });
                File.WriteAllLines(Path.Combine(dir, "ModuleSignals.csv"), new[] {
                    "; signals", "",
                    "[S];GTU8;1;1;DI;Push;btn;0;1;;1;;Button 1;",
                    "[S];GTU8;2;1;DI;Push;btn;0;1;;1;;Button 2;",
                    "[S];GAO4;1;0;DO;Relay;lamp;0;1;;1;;Relay 1;" });
            }
            // The configuration objects are process-wide singletons, so the database, bus settings
            // and project are reset here before each test instead of carrying over from the
            // previous one.
            ModuleLoader.GetInstance().ReloadDatabase("eng", dir);
            GlobalConfiguration.GetInstance().NoBusModules = 1;
            GlobalConfiguration.GetInstance().AutoAdressing = true;
            MainConfig.GetConfiguration().ResetConfiguration(false);
        }

        /// <summary>
        /// Shows the control filled into a 700 × 600 form and pumps messages once so its handles
        /// and layout exist before its buttons and trees are used.
        /// </summary>
        static T Host<T>(T control) where T : Control
        {
            Form f = new Form();
            f.Width = 700; f.Height = 600;
            control.Dock = DockStyle.Fill;
            f.Controls.Add(control);
            f.Show();
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// Runs action while a timer types each answer into the next name dialog and presses OK.
        /// </summary>
        static void Answering(Action action, params string[] answers)
        {
            // This is the WinForms timer: it ticks on the UI thread only while a message loop
            // runs, here the loop of the modal dialog opened inside action.
            Queue<string> queue = new Queue<string>(answers);
            Timer t = new Timer();
            t.Interval = 30;
            t.Tick += (s, e) =>
            {
                // OpenForms is copied first because pressing OK closes the dialog and would change
                // the collection during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only visible name dialogs are answered, one answer each, in the given order;
                    // once the queue is empty further dialogs are left alone.
                    if (f is PopUp_EnterModuleSignal && f.Visible && queue.Count > 0)
                    {
                        f.Controls["cbo_UserEntry"].Text = queue.Dequeue();
                        ((Button)f.Controls["button_ok"]).PerformClick();
                    }
                }
            };
            t.Start();
            // Stopped in finally so the timer cannot go on answering dialogs of a later test when
            // action throws.
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
            // An answer left over means an expected dialog never opened.
            Assert.Empty(queue);
        }

        static void Click(Control owner, string name)
        {
            ((Button)owner.Controls.Find(name, true)[0]).PerformClick();
        }

        static void Menu(UserControl_ModulePlace ctl, string item)
        {
            ctl.treeView_Places.ContextMenuStrip.Items[item].PerformClick();
        }

        static TreeNode Node(TreeView tree, string text)
        {
            // Returns the first node in depth-first order whose text starts with the prefix;
            // throws when none matches.
            return All(tree.Nodes).First(n => n.Text.StartsWith(text));
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Pre-order walk: each node is yielded before its children, at any depth.
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes)) yield return c;
            }
        }

        static void ChooseType(UserControl_ModulePlace ctl, string text, int bus)
        {
            ComboBox types = (ComboBox)ctl.Controls.Find("cbo_Type", true)[0];
            // FindIndex gives -1 when no item starts with the prefix, which clears the selection
            // instead of picking an item.
            types.SelectedIndex = types.Items.Cast<object>().ToList().FindIndex(o => o.ToString().StartsWith(text));
            // A negative bus leaves the bus box as it is, which the function entries use; 0 and 1
            // become DuplineBusNo 0 and 1 in the first test.
            if (bus >= 0) ((ComboBox)ctl.Controls.Find("cbo_Bus", true)[0]).SelectedIndex = bus;
        }

        static string BusLoad(UserControl_ModulePlace ctl)
        {
            return ctl.Controls.Find("L_BusConsumption", true)[0].Text;
        }

        /// <summary>
        /// Builds House / Kitchen / Wall with a GTU8 on the internal bus and a GAO4 on bus 1.
        /// </summary>
        static UserControl_ModulePlace PlaceTwoModules()
        {
            UserControl_ModulePlace ctl = Host(new UserControl_ModulePlace());
            // false lists modules; the later tests pass true to list function entries instead.
            ctl.Init_ModulePlace(false);
            TreeView tree = ctl.treeView_Places;
            Answering(() => Menu(ctl, "m_AddBuilding"), "House");
            // Each menu item acts on the selected node, so building, room and location are
            // selected in turn to nest them.
            tree.SelectedNode = Node(tree, "House");
            Answering(() => Menu(ctl, "m_AddRoom"), "Kitchen");
            tree.SelectedNode = Node(tree, "Kitchen");
            Answering(() => Menu(ctl, "m_AddLocation"), "Wall");
            tree.SelectedNode = Node(tree, "Wall");
            ChooseType(ctl, "GTU8", 0);
            Click(ctl, "button_Add");
            // Wall is selected again so the second module also goes into that location, whatever
            // the first Add left selected.
            tree.SelectedNode = Node(tree, "Wall");
            ChooseType(ctl, "GAO4", 1);
            Click(ctl, "button_Add");
            return ctl;
        }

        [Fact]
        public void ModulesOfTwoTypesArePlacedInALocationWithTheirBusLoadAndOneIsRemoved()
        {
            UserControl_ModulePlace ctl = PlaceTwoModules();
            // Only entries with a ModuleId of 0 or more are taken as placed modules.
            List<ModuleLocation> modules = ModuleConfig.GetInstance().UsedModules.Where(m => m.ModuleId >= 0).ToList();

            Assert.Equal(new[] { "GTU8", "GAO4" }, modules.Select(m => m.TypeNumber));
            Assert.All(modules, m => Assert.Equal("House/Kitchen/Wall", m.Building + "/" + m.Room + "/" + m.Location));
            Assert.Equal(new[] { 0, 1 }, modules.Select(m => m.DuplineBusNo));
            Assert.Equal(2, Node(ctl.treeView_Places, "Wall").Nodes.Count);
            // The GTU8 on the internal bus adds 0.5 mA and the GAO4 on bus module 1 adds 4 mA, the
            // last column of their product lines.
            Assert.Contains("Internal Bus: 0.5 mA, Bus Module 1: 4 mA", BusLoad(ctl));

            ctl.treeView_Places.SelectedNode = Node(ctl.treeView_Places, "GTU8");
            Menu(ctl, "m_Remove");

            Assert.Equal("GAO4", ModuleConfig.GetInstance().UsedModules.Single(m => m.ModuleId >= 0).TypeNumber);
            Assert.Single(Node(ctl.treeView_Places, "Wall").Nodes);
            // Removing the GTU8 drops the internal bus to 0 mA while bus module 1 keeps its 4 mA.
            Assert.Contains("Internal Bus: 0 mA, Bus Module 1: 4 mA", BusLoad(ctl));
        }

        [Fact]
        public void NamedSignalOfAModuleIsShownInTheSignalTreeOnAFreeChannel()
        {
            PlaceTwoModules();
            ModuleLocation input = ModuleConfig.GetInstance().UsedModules.First(m => m.TypeNumber == "GTU8");
            UserControl_SignalList sig = Host(new UserControl_SignalList());
            sig.RefreshCbos();

            // Signal nodes are named from module id and signal number, e.g. module id 3 gives
            // "M3IO1" for its first signal.
            sig.SignalTree.SelectedNode = All(sig.SignalTree.Nodes).First(n => n.Name == "M" + input.ModuleId + "IO1");
            Answering(() => Click(sig, "button_Name"), "Kitchen door");
            sig.SignalTree.SelectedNode = All(sig.SignalTree.Nodes).First(n => n.Name == "M" + input.ModuleId + "IO2");
            Answering(() => Click(sig, "button_Name"), "Kitchen window");

            List<DuplineSignal> signals = SignalConfig.GetInstance().Get_ModuleSignals(input.ModuleId);
            Assert.Equal(new[] { "Kitchen door", "Kitchen window" }, signals.Select(s => s.FxDup.SignalName));
            Assert.All(signals, s => Assert.True(s.FxDup.ChannelGroup >= 0 && s.FxDup.Channel >= 0));
            // Each position is group × 8 + channel, e.g. group 1 channel 2 gives 10, so the two
            // names must sit on different channels.
            Assert.NotEqual(signals[0].FxDup.ChannelGroup * 8 + signals[0].FxDup.Channel, signals[1].FxDup.ChannelGroup * 8 + signals[1].FxDup.Channel);
            Assert.Contains(All(sig.SignalTree.Nodes), n => n.Text.Contains("Kitchen door"));
            Assert.Contains(All(sig.SignalTree.Nodes), n => n.Text.Contains("Kitchen window"));
        }

        [Fact]
        public void SelectingAFunctionEntryRaisesSelectFunctionWithItsPlacement()
        {
            PlaceTwoModules();
            // A second placement control, working on the project that PlaceTwoModules built.
            UserControl_ModulePlace ctl = Host(new UserControl_ModulePlace());
            List<UserControl_ModulePlace.ModuleInfo> raised = new List<UserControl_ModulePlace.ModuleInfo>();
            ctl.SelectFunction += (s, e) => raised.Add(e);
            ctl.Init_ModulePlace(true);
            ctl.treeView_Places.SelectedNode = Node(ctl.treeView_Places, "Wall");
            ChooseType(ctl, "Fx_Toggle", -1);
            // Adding a function asks for its name and raises SelectFunction once with the new
            // entry.
            Answering(() => Click(ctl, "button_Add"), "Kitchen toggle");

            ModuleLocation fx = Assert.Single(raised).Fid;
            Assert.Equal(FunctionTypes.Fx_Toggle, fx.Function);
            Assert.Equal("Kitchen toggle", fx.FunctionName);
            Assert.Equal("Wall", fx.Location);
            Assert.Equal("Kitchen", StartForm.selectedRoom);   // the editors' signal lists open there
            Assert.Equal(FunctionTypes.Fx_Toggle, FunctionConfig.GetInstance().GetFunctionData(fx.FunctionId).FxType);
            // Modules are not function entries.
            Assert.DoesNotContain(All(ctl.treeView_Places.Nodes), n => n.Text.StartsWith("GTU8"));

            // Selecting Wall first makes the function node a fresh selection; the count of 2 shows
            // only that pick raised the event.
            ctl.treeView_Places.SelectedNode = Node(ctl.treeView_Places, "Wall");
            ctl.treeView_Places.SelectedNode = Node(ctl.treeView_Places, "Kitchen toggle");
            Assert.Equal(2, raised.Count);
            // The event carries the same ModuleLocation object as for the added entry, not an
            // equal copy.
            Assert.Same(fx, raised[1].Fid);
        }

        [Fact]
        public void PlacesModulesSignalsAndFunctionsAreSavedInTheSccAndLoadBack()
        {
            UserControl_ModulePlace ctl = PlaceTwoModules();
            ModuleLocation input = ModuleConfig.GetInstance().UsedModules.First(m => m.TypeNumber == "GTU8");
            UserControl_SignalList sig = Host(new UserControl_SignalList());
            sig.RefreshCbos();
            sig.SignalTree.SelectedNode = All(sig.SignalTree.Nodes).First(n => n.Name == "M" + input.ModuleId + "IO1");
            Answering(() => Click(sig, "button_Name"), "Kitchen door");
            ctl.Init_ModulePlace(true);
            ctl.treeView_Places.SelectedNode = Node(ctl.treeView_Places, "Wall");
            ChooseType(ctl, "Fx_Light", -1);
            Answering(() => Click(ctl, "button_Add"), "Kitchen light");

            // LoadConfiguration takes the touch folder up to the last backslash; MONO_IOMAP maps it.
            string file = dir + "\\Project" + Guid.NewGuid().ToString("N") + ".scc";
            // Saves, then resets and reopens the module tree to show nothing is left in memory
            // before the load.
            Assert.True(MainConfig.GetConfiguration().CreateSCCfile(file));
            MainConfig.GetConfiguration().ResetConfiguration(false);
            ctl.Init_ModulePlace(false);
            Assert.Empty(ctl.treeView_Places.Nodes);

            string errors = "";
            // The load's error text is the assertion message, so a failure shows why it failed.
            Assert.True(MainConfig.GetConfiguration().LoadConfiguration(file, false, ref errors), errors);
            ctl.ShowCurrentModules(false);
            sig.RefreshCbos();

            // Module nodes start with the type number, so only the text before the first space is
            // compared.
            Assert.Equal(new[] { "GTU8", "GAO4" }, Node(ctl.treeView_Places, "Wall").Nodes.Cast<TreeNode>().Select(n => n.Text.Split(' ')[0]));
            Assert.Equal("Kitchen", Node(ctl.treeView_Places, "Wall").Parent.Text);
            Assert.Contains("Internal Bus: 0.5 mA, Bus Module 1: 4 mA", BusLoad(ctl));
            Assert.Contains(All(sig.SignalTree.Nodes), n => n.Text.Contains("Kitchen door"));
            // Function view must now show the light added before saving, as "name [type]", and
            // nothing else under Wall.
            ctl.ShowCurrentModules(true);
            Assert.Equal("Kitchen light [Fx_Light]", Assert.Single(Node(ctl.treeView_Places, "Wall").Nodes.Cast<TreeNode>()).Text);
        }
    }
}
