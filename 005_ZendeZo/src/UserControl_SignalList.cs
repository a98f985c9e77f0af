/*
 * Shows every placed module that passes the place and bus filters as a tree of place, module, IO
 * and long-press nodes, and lets the user name, rename, add a long-press signal to, or remove the
 * signal behind a selected IO. Each edit opens PopUp_EnterModuleSignal modally, stores its reply
 * in SignalConfig, then rebuilds the whole tree with Update_TreeSignals and reselects the edited
 * node by its key. Module, IO and long-press nodes carry a SignalNode in Tag, and selection,
 * button state and editing all work from it; place nodes carry no Tag. The m_Filling flag keeps
 * the three filter combos from rebuilding the tree while they are being refilled, and expand state
 * survives rebuilds through a static table on UserControl_ModulePlace keyed by node path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using ProductDataLoader;

namespace ZendeZo
{
    /// <summary>
    /// The Edit Signals screen: every placed module with the inputs and outputs the product
    /// database gives it. An IO gets a name and a bus channel (and an input a long-press signal)
    /// through PopUp_EnterModuleSignal; the signals live in SignalConfig.
    /// </summary>
    public partial class UserControl_SignalList : UserControl
    {
        #region Event and Delegate
        /// <summary>
        /// Raised by the help button with cThisFormName as its argument.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        /// <summary>
        /// Null until a host subscribes; button_help_Click checks for null before raising it.
        /// </summary>
        public event HelpReguest helprequired = null;
        #endregion

        #region private vars
        /// <summary>
        /// Fixed key passed to helprequired; it does not change with the language.
        /// </summary>
        private const string cThisFormName = "Mf_Signals";

        /// <summary>
        /// Can be null; the constructor subscribes to language changes only when it is set.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        /// <summary>
        /// Singletons fetched once; every rebuild reads their current contents, so changes made
        /// elsewhere appear after the next Update_TreeSignals.
        /// </summary>
        ModuleConfig myModules = ModuleConfig.GetInstance();
        SignalConfig mySignals = SignalConfig.GetInstance();
        GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
        BusIoHandler myBusIos = BusIoHandler.GetInstance();

        /// <summary>
        /// Nodes highlighted by the last search; Update_TreeSignals empties it because Nodes.Clear
        /// discards the nodes it holds.
        /// </summary>
        private List<TreeNode> m_FoundNodes = new List<TreeNode>();

        /// <summary>
        /// Filled by ReadCaptions and empty before it runs; s_All, s_Named and s_NotNamed are also
        /// the combo item texts, so the combos must be filled after ReadCaptions.
        /// </summary>
        private string s_All = "";
        private string s_Named = "";
        private string s_NotNamed = "";
        private string s_InternalBus = "";
        private string s_BusModule = "";
        private string s_Input = "";
        private string s_Output = "";
        private string s_LongPress = "";
        private string s_EnterName = "";
        private string s_Channel = "";
        private string s_Time = "";
        private string s_NoFreeChannel = "";
        private string s_NoSynch = "";
        private string s_SignalUsed = "";
        #endregion

        /// <summary>
        /// What a tree node stands for. Io is null on place and module nodes; Signal is null on an
        /// IO that has no name yet.
        /// </summary>
        private class SignalNode
        {
            /// <summary>
            /// Set on module, IO and long-press nodes alike.
            /// </summary>
            public ModuleLocation Module;
            /// <summary>
            /// Null on a module node, which is how SelectedSignalNode tells module nodes from IO
            /// nodes.
            /// </summary>
            public ModuleSignals Io;
            public DuplineSignal Signal;
            /// <summary>
            /// True only on the child node made for a long-press signal; NameSignal sends such
            /// nodes to EditLongPress and ShowSelected disables the long-press button on them.
            /// </summary>
            public bool LongPress;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserControl_SignalList()
        {
            // Must come first, because ReadCaptions writes into the controls it creates.
            InitializeComponent();
            if (myInf != null)
                myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(myInf_UserSetNewLanguage);
            // The place and bus combos stay empty here; Update_TreeSignals fills them through
            // RefreshCbos when it first finds cbo_Place empty.
            ReadCaptions();
            FillShowCombo();
        }

        #region Public methods
        /// <summary>
        /// Refills the place and bus filters from the current project, then rebuilds the tree.
        /// </summary>
        public void RefreshCbos()
        {
            // The place is remembered by text and the bus by index so the choice survives the
            // refill; index 0 is the "All" entry. If the old place no longer has modules, IndexOf
            // gives -1 and the filter falls back to All.
            string place = cbo_Place.SelectedIndex > 0 ? cbo_Place.Text : null;
            int bus = cbo_Bus.SelectedIndex;

            // Clearing and adding items raises SelectedIndexChanged; m_Filling makes
            // cbo_Filter_SelectedIndexChanged ignore those so the tree is rebuilt once, at the
            // end.
            m_Filling = true;
            cbo_Place.Items.Clear();
            cbo_Place.Items.Add(s_All);
            foreach (string room in myModules.Get_RoomsWithModules())
            {
                cbo_Place.Items.Add(room);
            }
            int ip = place == null ? 0 : cbo_Place.Items.IndexOf(place);
            cbo_Place.SelectedIndex = ip < 0 ? 0 : ip;

            cbo_Bus.Items.Clear();
            cbo_Bus.Items.Add(s_All);
            // After "All", index k+1 holds bus k; Math.Max keeps bus 0 even if NoBusModules is
            // negative. With NoBusModules 2 the list is All, Internal Bus, Bus Module 1, Bus
            // Module 2.
            for (int i = 0; i <= Math.Max(0, myGlobalConfig.NoBusModules); i++)
            {
                cbo_Bus.Items.Add(BusName(i));
            }
            // The old index is kept only if it still exists; with fewer buses it resets to All.
            cbo_Bus.SelectedIndex = (bus > 0 && bus < cbo_Bus.Items.Count) ? bus : 0;
            m_Filling = false;

            // Update_TreeSignals calls back into RefreshCbos only while cbo_Place is empty, and it
            // now holds at least "All", so the two cannot loop.
            Update_TreeSignals();
        }
        /// <summary>
        /// True only while the combos are refilled in code; read by
        /// cbo_Filter_SelectedIndexChanged.
        /// </summary>
        private bool m_Filling = false;

        /// <summary>
        /// Rebuilds the tree: place, module, IO with its signal name and channel, long-press signal.
        /// </summary>
        public void Update_TreeSignals()
        {
            if (cbo_Place.Items.Count == 0) RefreshCbos();
            m_FoundNodes.Clear();
            string place = cbo_Place.SelectedIndex > 0 ? cbo_Place.Text : null;
            // Minus one undoes the leading "All" entry: index 2 gives bus 1, and All gives -1,
            // meaning no bus filter.
            int bus = cbo_Bus.SelectedIndex - 1;
            // 0 shows every IO, 1 only IOs with a primary signal, 2 only IOs without one.
            int show = cbo_Show.SelectedIndex;
            ModuleLoader products = ModuleLoader.GetInstance();

            // Repainting is suspended during the rebuild; clearing discards every old node, so the
            // previous selection and any held node references are gone.
            SignalTree.BeginUpdate();
            SignalTree.Nodes.Clear();
            if (myModules.UsedModules != null && products.getNumberOfModules() > 0)
            {
                foreach (ModuleLocation ml in myModules.UsedModules)
                {
                    // A module without a valid id or type number cannot be looked up in the
                    // product data and is skipped.
                    if (ml.ModuleId < 0 || ml.TypeNumber == null) continue;
                    // The place filter matches the module's room, cabinet or sub-cabinet.
                    if (place != null && ml.Room != place && ml.Cabinet != place && ml.SubCabinet != place) continue;
                    if (bus >= 0 && ml.DuplineBusNo != bus) continue;
                    List<ModuleSignals> ios = products.GetModuleIoSignals(ml.TypeNumber);
                    // Modules whose type lists no IOs never appear.
                    if (ios == null || ios.Count == 0) continue;

                    TreeNode moduleNode = new TreeNode(ModuleText(ml));
                    moduleNode.Name = "M" + ml.ModuleId.ToString();
                    moduleNode.Tag = new SignalNode { Module = ml };
                    // Fetched once per module; FindSignal then picks the primary and the
                    // long-press signal for each IO from it.
                    List<DuplineSignal> signals = mySignals.Get_ModuleSignals(ml.ModuleId);
                    foreach (ModuleSignals io in ios)
                    {
                        DuplineSignal primary = FindSignal(signals, io.IOnumber, false);
                        DuplineSignal longPress = FindSignal(signals, io.IOnumber, true);
                        // The show filter looks at the primary signal only; a long-press signal
                        // does not make an IO count as named.
                        if (show == 1 && primary == null) continue;
                        if (show == 2 && primary != null) continue;

                        TreeNode ioNode = new TreeNode(IoText(io, primary));
                        // These keys are what SelectNode and EditLongPress look up after a
                        // rebuild: IO 3 of module 12 is "M12IO3" and its long-press child
                        // "M12IO3L". Changing the format breaks reselection.
                        ioNode.Name = "M" + ml.ModuleId.ToString() + "IO" + io.IOnumber.ToString();
                        ioNode.Tag = new SignalNode { Module = ml, Io = io, Signal = primary };
                        // Grey marks an IO that has no name yet.
                        if (primary == null) ioNode.ForeColor = Color.Gray;
                        if (longPress != null)
                        {
                            TreeNode lpNode = new TreeNode(s_LongPress + " " + longPress.FxDup.LongPressTime.ToString() + ": " + longPress.FxDup.SignalName + " (" + myBusIos.getChannelText(longPress.FxDup) + ")");
                            lpNode.Name = ioNode.Name + "L";
                            lpNode.Tag = new SignalNode { Module = ml, Io = io, Signal = longPress, LongPress = true };
                            ioNode.Nodes.Add(lpNode);
                        }
                        moduleNode.Nodes.Add(ioNode);
                    }
                    // A module whose IOs were all filtered out is dropped, and a place node is
                    // made only for a module that survives.
                    if (moduleNode.Nodes.Count == 0) continue;

                    string placeText = PlaceText(ml);
                    TreeNode placeNode = null;
                    // Place nodes are matched by text, so modules with equal PlaceText share one
                    // node, and places appear in the order their first module is met.
                    foreach (TreeNode n in SignalTree.Nodes)
                    {
                        if (n.Text == placeText) { placeNode = n; break; }
                    }
                    if (placeNode == null)
                    {
                        placeNode = new TreeNode(placeText);
                        placeNode.Name = "P" + placeText;
                        placeNode.NodeFont = new Font(SignalTree.Font, FontStyle.Bold);
                        SignalTree.Nodes.Add(placeNode);
                    }
                    placeNode.Nodes.Add(moduleNode);
                }
            }
            // Runs after all nodes exist because each node's FullPath is its key in the stored
            // expand state.
            RestoreExpandState(SignalTree.Nodes);
            SignalTree.EndUpdate();
            // Resets the buttons and info label; callers that want a node selected again call
            // SelectNode afterwards.
            ShowSelected(null);
        }

        public void ClearTextBoxSearch()
        {
            // Only empties the box; highlighted nodes stay until ClearFoundObjects.
            textBox_Search.Text = "";
        }

        /// <summary>
        /// Removes the marking of the nodes found by the last search.
        /// </summary>
        public void ClearFoundObjects()
        {
            foreach (TreeNode n in m_FoundNodes)
            {
                // Color.Empty gives the node back the tree's default background.
                n.BackColor = Color.Empty;
            }
            m_FoundNodes.Clear();
        }
        #endregion

        #region Tree texts
        /// <summary>
        /// Returns the first signal bound to the given IO number whose kind matches: LongPressTime
        /// above 0 counts as long-press, 0 or less as primary. Signals without ModuleData are
        /// skipped, and null means no match.
        /// </summary>
        private static DuplineSignal FindSignal(List<DuplineSignal> signals, int IoNumber, bool longPress)
        {
            foreach (DuplineSignal ds in signals)
            {
                if (ds.ModuleData != null && ds.ModuleData.IOnumber == IoNumber && (ds.FxDup.LongPressTime > 0) == longPress)
                    return ds;
            }
            return null;
        }

        private string PlaceText(ModuleLocation ml)
        {
            // Cabinet placement wins over the building path: cabinet "C1" with sub-cabinet "S2"
            // gives "C1 / S2", and either one alone gives just that part.
            if (ml.Cabinet != null || ml.SubCabinet != null)
                return ml.Cabinet != null ? ml.Cabinet + (ml.SubCabinet != null ? " / " + ml.SubCabinet : "") : ml.SubCabinet;
            // Otherwise the non-null parts among building, floor, room and location are joined
            // with " / "; if all are null the text is "" and all such modules share one place node
            // with empty text.
            string text = "";
            foreach (string part in new string[] { ml.Building, ml.Floor, ml.Room, ml.Location })
            {
                if (part == null) continue;
                text += (text == "" ? "" : " / ") + part;
            }
            return text;
        }

        private string ModuleText(ModuleLocation ml)
        {
            string text = ml.TypeNumber;
            // A set tag goes before the type number; the bus name always follows in brackets.
            if (!string.IsNullOrEmpty(ml.ModuleTag)) text = ml.ModuleTag + " " + text;
            return text + " [" + BusName(ml.DuplineBusNo) + "]";
        }

        private string IoText(ModuleSignals io, DuplineSignal ds)
        {
            // IoDirection 1 is shown as input and any other value as output; SignalNickName is the
            // language key and also its own fallback text.
            string text = "IO " + io.IOnumber.ToString() + " " + (io.IoDirection == 1 ? s_Input : s_Output) + " "
                          + LanguageHolder.GetText(io.SignalNickName, io.SignalNickName) + ": ";
            // "----" marks an IO without a signal.
            if (ds == null) return text + "----";
            return text + ds.FxDup.SignalName + " (" + myBusIos.getChannelText(ds.FxDup) + ")";
        }

        private string BusName(int bus)
        {
            // Bus 0 and any negative number are both shown as the internal bus.
            if (bus <= 0) return s_InternalBus;
            return s_BusModule + " " + bus.ToString();
        }

        /// <summary>
        /// Recurses through all levels; only nodes with children are expanded or collapsed. An IO
        /// node's text, and so its FullPath, holds the signal name and channel, so after a rename
        /// that node falls back to its default state.
        /// </summary>
        private void RestoreExpandState(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Nodes.Count == 0) continue;
                bool expanded;
                // Places and modules open by default; IOs with a long-press signal stay closed.
                if (!UserControl_ModulePlace._signalTableState.TryGetValue(n.FullPath, out expanded))
                    expanded = !(n.Tag is SignalNode) || ((SignalNode)n.Tag).Io == null;
                if (expanded) n.Expand();
                else n.Collapse();
                RestoreExpandState(n.Nodes);
            }
        }

        private void FillShowCombo()
        {
            // Keeps the chosen entry across a language change; on the first call the index is -1
            // and becomes 0.
            int keep = cbo_Show.SelectedIndex;
            m_Filling = true;
            cbo_Show.Items.Clear();
            cbo_Show.Items.Add(s_All);
            cbo_Show.Items.Add(s_Named);
            cbo_Show.Items.Add(s_NotNamed);
            cbo_Show.SelectedIndex = keep < 0 ? 0 : keep;
            m_Filling = false;
        }

        private SignalNode SelectedSignalNode()
        {
            // Returns null for no selection, for place nodes (no Tag) and for module nodes (Io
            // null), so buttons and editing act only on IO and long-press nodes.
            if (SignalTree.SelectedNode == null) return null;
            SignalNode sn = SignalTree.SelectedNode.Tag as SignalNode;
            if (sn == null || sn.Io == null) return null;
            return sn;
        }

        /// <summary>
        /// Shows the selected IO and enables the buttons that apply to it.
        /// </summary>
        private void ShowSelected(SignalNode sn)
        {
            button_Name.Enabled = sn != null;
            button_Remove.Enabled = sn != null && sn.Signal != null;
            // Long press needs a named input, and it is not offered on the long-press node itself.
            button_LongPress.Enabled = sn != null && !sn.LongPress && sn.Io.IoDirection == 1 && sn.Signal != null;
            if (sn == null)
            {
                L_SignalInfo.Text = "";
                return;
            }
            // Module type, IO number, IO type and bus; the channel is added only when the IO has a
            // signal.
            string info = sn.Module.TypeNumber + " IO " + sn.Io.IOnumber.ToString() + " " + sn.Io.IOType + ", " + BusName(sn.Module.DuplineBusNo);
            if (sn.Signal != null)
                info += ", " + s_Channel + " " + myBusIos.getChannelText(sn.Signal.FxDup);
            L_SignalInfo.Text = info;
        }

        private void SelectNode(string key)
        {
            // Searches all levels by node Name; when the key matches nothing, for example because
            // a filter hides the node, nothing is selected.
            TreeNode[] found = SignalTree.Nodes.Find(key, true);
            if (found.Length > 0)
            {
                SignalTree.SelectedNode = found[0];
                found[0].EnsureVisible();
            }
        }
        #endregion

        #region Signal editing
        /// <summary>
        /// Positional captions for PopUp_EnterModuleSignal: title, prompt, proposed or current
        /// name, then the time, channel and two message texts. Reordering changes which text each
        /// position gets.
        /// </summary>
        private string[] Captions(string title, string defaultName)
        {
            return new string[] { title, s_EnterName, defaultName, s_Time, s_Channel, s_NoFreeChannel, s_NoSynch };
        }

        /// <summary>
        /// Names the selected IO: a new signal on a free channel of the module's bus, or a new name
        /// and channel for a named one.
        /// </summary>
        private void NameSignal(SignalNode sn)
        {
            // Read before the dialog, because the rebuild afterwards replaces every node and only
            // the key finds the IO again.
            string key = SignalTree.SelectedNode.Name;
            if (sn.LongPress)
            {
                EditLongPress(sn);
                return;
            }
            if (sn.Signal == null)
            {
                DuplineSignal ds = new DuplineSignal();
                // The new signal's id is the current SignalCount.
                ds.FxDup.Fx_ID = mySignals.SignalCount;
                ds.FxDup.ModulId = sn.Module.ModuleId;
                ds.FxDup.BusNumber = sn.Module.DuplineBusNo;
                ds.FxDup.Direction = sn.Io.IoDirection;
                ds.ModuleData = sn.Io;
                ds.UserIcon = sn.Io.SignalIcon;
                // Module id, bus, direction, IO data and icon come from the selected IO, so the
                // dialog starts from a signal bound to it.
                ds.SignalReadyForUse = true;
                string proposal = mySignals.ProposeSignalName(sn.Module, sn.Io, true);
                PopUp_EnterModuleSignal pu = new PopUp_EnterModuleSignal(PopUp_EnterModuleSignal.EditActions.AddPrimarySignal, Captions(button_Name.Text, proposal), ds, sn.Module.TypeNumber);
                pu.ShowDialog(this);
                // On cancel nothing is stored and the tree is not rebuilt.
                if (pu.Cancled) return;
                mySignals.Add_DuplineSignal(pu.reply);
            }
            else
            {
                List<DuplineSignal> signals = mySignals.Get_ModuleSignals(sn.Module.ModuleId);
                // Tells the dialog, through the edit action, whether this IO also has a long-press
                // signal.
                bool hasLongPress = FindSignal(signals, sn.Io.IOnumber, true) != null;
                PopUp_EnterModuleSignal.EditActions action = hasLongPress ? PopUp_EnterModuleSignal.EditActions.EditSignalWithLongPress : PopUp_EnterModuleSignal.EditActions.EditPrimarySignal;
                PopUp_EnterModuleSignal pu = new PopUp_EnterModuleSignal(action, Captions(button_Name.Text, sn.Signal.FxDup.SignalName), sn.Signal, sn.Module.TypeNumber);
                pu.ShowDialog(this);
                if (pu.Cancled) return;
                // Receives both the edited reply and the signal it replaces.
                mySignals.Rename_DuplineSignal(pu.reply, sn.Signal);
            }
            Update_TreeSignals();
            SelectNode(key);
        }

        /// <summary>
        /// Adds or edits the long-press signal of a named input; it shares the input's channel.
        /// </summary>
        private void EditLongPress(SignalNode sn)
        {
            List<DuplineSignal> signals = mySignals.Get_ModuleSignals(sn.Module.ModuleId);
            DuplineSignal primary = FindSignal(signals, sn.Io.IOnumber, false);
            DuplineSignal longPress = FindSignal(signals, sn.Io.IOnumber, true);
            // A long-press signal needs a named primary; without one nothing happens.
            if (primary == null) return;
            // Built instead of read from the selection because this runs from the IO node
            // (long-press button) as well as from the long-press node; either way the long-press
            // child is selected afterwards.
            string key = "M" + sn.Module.ModuleId.ToString() + "IO" + sn.Io.IOnumber.ToString() + "L";
            if (longPress == null)
            {
                // The clone takes module, bus, IO data and channel from the primary; LongPressTime
                // 1 makes FindSignal treat it as long-press, since any value above 0 counts.
                DuplineSignal ds = primary.Clone();
                ds.FxDup.Fx_ID = mySignals.SignalCount;
                ds.FxDup.LongPressTime = 1;
                ds.FxDup.SignalName = mySignals.ProposeSignalName(sn.Module, sn.Io, false);
                // Starts as unused; the edit branch below treats SignalUsedByFx of 0 or more as
                // used.
                ds.SignalUsedByFx = -1;
                ds.OutputControlled = -1;
                PopUp_EnterModuleSignal pu = new PopUp_EnterModuleSignal(PopUp_EnterModuleSignal.EditActions.AddLongPressSignal, Captions(button_LongPress.Text, ds.FxDup.SignalName), ds, sn.Module.TypeNumber);
                pu.ShowDialog(this);
                if (pu.Cancled) return;
                mySignals.Add_DuplineSignal(pu.reply);
            }
            else
            {
                // A long-press signal already used by a function opens with its own edit action.
                PopUp_EnterModuleSignal.EditActions action = longPress.SignalUsedByFx >= 0 ? PopUp_EnterModuleSignal.EditActions.EditLongPressSignalUsed : PopUp_EnterModuleSignal.EditActions.EditLongPressSignal;
                PopUp_EnterModuleSignal pu = new PopUp_EnterModuleSignal(action, Captions(button_LongPress.Text, longPress.FxDup.SignalName), longPress, sn.Module.TypeNumber);
                pu.ShowDialog(this);
                if (pu.Cancled) return;
                mySignals.Rename_DuplineSignal(pu.reply, longPress);
            }
            Update_TreeSignals();
            SelectNode(key);
        }

        private void button_Name_Click(object sender, EventArgs e)
        {
            SignalNode sn = SelectedSignalNode();
            if (sn != null) NameSignal(sn);
        }

        private void button_LongPress_Click(object sender, EventArgs e)
        {
            SignalNode sn = SelectedSignalNode();
            if (sn != null) EditLongPress(sn);
        }

        /// <summary>
        /// Removes the selected signal (and an input's long-press signal with it); signals used by a
        /// function stay.
        /// </summary>
        private void button_Remove_Click(object sender, EventArgs e)
        {
            SignalNode sn = SelectedSignalNode();
            if (sn == null || sn.Signal == null) return;
            bool removed = true;
            if (!sn.LongPress)
            {
                // The long-press signal goes first and the primary only if that worked, so a
                // long-press signal is never left behind without its primary.
                DuplineSignal longPress = FindSignal(mySignals.Get_ModuleSignals(sn.Module.ModuleId), sn.Io.IOnumber, true);
                if (longPress != null) removed = mySignals.Remove_DuplineSignal(longPress.FxDup.Fx_ID);
            }
            if (removed) removed = mySignals.Remove_DuplineSignal(sn.Signal.FxDup.Fx_ID);
            // Shown when either removal returned false.
            if (!removed)
                MessageBox.Show(s_SignalUsed, button_Remove.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Rebuilds even when nothing was removed; the selection is not restored.
            Update_TreeSignals();
        }
        #endregion

        #region Control events
        private void SignalTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelected(SelectedSignalNode());
        }

        private void SignalTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selects the clicked node first so SelectedSignalNode sees it; a double-clicked
            // long-press node reaches EditLongPress through NameSignal.
            SignalTree.SelectedNode = e.Node;
            SignalNode sn = SelectedSignalNode();
            if (sn != null) NameSignal(sn);
        }

        private void SignalTree_AfterExpandCollapse(object sender, TreeViewEventArgs e)
        {
            // Stored by node path in the shared static table that RestoreExpandState reads on
            // every rebuild.
            UserControl_ModulePlace._signalTableState[e.Node.FullPath] = e.Node.IsExpanded;
        }

        private void cbo_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the changes made while combos are refilled in code.
            if (!m_Filling) Update_TreeSignals();
        }

        /// <summary>
        /// Return marks every node whose text contains the search text and selects the first.
        /// </summary>
        private void textBox_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a search; other keys reach the box as usual.
            if (e.KeyCode != Keys.Return) return;
            ClearFoundObjects();
            // Both the search text and each node text are upper-cased, so matching ignores case.
            string find = textBox_Search.Text.Trim().ToUpper();
            if (find == "") return;
            FindNodes(SignalTree.Nodes, find);
            if (m_FoundNodes.Count > 0)
            {
                SignalTree.SelectedNode = m_FoundNodes[0];
                m_FoundNodes[0].EnsureVisible();
            }
            e.Handled = true;
        }

        private void FindNodes(TreeNodeCollection nodes, string find)
        {
            foreach (TreeNode n in nodes)
            {
                // Any level can match, and node text holds signal names and channels, so those can
                // be searched too.
                if (n.Text.ToUpper().Contains(find))
                {
                    n.BackColor = Color.Yellow;
                    m_FoundNodes.Add(n);
                    // Expanding the parent makes the match visible; this also stores the parent as
                    // expanded through AfterExpand.
                    if (n.Parent != null) n.Parent.Expand();
                }
                FindNodes(n.Nodes, find);
            }
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
                helprequired(cThisFormName);
        }

        void myInf_UserSetNewLanguage(object sender, ProgramUserSettings.LanguageChanged e)
        {
            // Captions first, then the show combo whose items are captions, then RefreshCbos,
            // which refills place and bus with the new texts and rebuilds the tree in the new
            // language.
            ReadCaptions();
            FillShowCombo();
            RefreshCbos();
        }
        #endregion

        private void ReadCaptions()
        {
            // Each caption is looked up by key, with the English text used when the key is not
            // found.
            L_Header.Text = LanguageHolder.GetText("btn_Edit_SignalNames", "Signals");
            s_All = LanguageHolder.GetText("s_All", "All");
            s_Named = LanguageHolder.GetText("s_Named", "Named signals");
            s_NotNamed = LanguageHolder.GetText("s_NotNamed", "IOs without a name");
            s_InternalBus = LanguageHolder.GetText("s_InternalBus", "Internal Bus");
            s_BusModule = LanguageHolder.GetText("s_BusModule", "Bus Module");
            s_Input = LanguageHolder.GetText("s_Input", "Input");
            s_Output = LanguageHolder.GetText("s_Output", "Output");
            s_LongPress = LanguageHolder.GetText("s_LongPress", "Long press");
            s_EnterName = LanguageHolder.GetText("s_EnterSignalName", "Enter signal name");
            s_Channel = LanguageHolder.GetText("s_Channel", "Channel");
            s_Time = LanguageHolder.GetText("s_LongPressTime", "Time (s)");
            s_NoFreeChannel = LanguageHolder.GetText("s_NoFreeChannel", "No free channel on this bus");
            s_NoSynch = LanguageHolder.GetText("s_NoSynchChannel", "No synch channel set for this bus");
            s_SignalUsed = LanguageHolder.GetText("s_SignalUsed", "The signal is used by a function and is kept");
            L_Place.Text = LanguageHolder.GetText("s_Place", "Place");
            L_Bus.Text = LanguageHolder.GetText("s_Bus", "Bus");
            L_Show.Text = LanguageHolder.GetText("s_Show", "Show");
            G_Signal.Text = LanguageHolder.GetText("s_Signal", "Signal");
            button_Name.Text = LanguageHolder.GetText("s_NameSignal", "Name signal");
            button_LongPress.Text = s_LongPress;
            button_Remove.Text = LanguageHolder.GetText("m_Remove", "Remove");
            toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
            toolTip1.SetToolTip(textBox_Search, LanguageHolder.GetText("s_Search", "Search"));
        }
    }
}
