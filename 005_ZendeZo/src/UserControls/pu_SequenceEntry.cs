/*
 * Runs a dialog that builds or edits one Sequence: a signal, an action index and a pause in
 * seconds, all written into CurrentSvar and read back through svar. The constructor picks the
 * signal source by mode. Mode 0 fills a signal combo with its own action combo, while modes 1 and
 * 2 fill a list box in which each double-click or Enter raises SelectFunction at once and removes
 * that signal. UpdateInProgress keeps the change handlers from writing into CurrentSvar while
 * controls are filled from code. Closing without a successful OK in mode 0 replaces CurrentSvar
 * with a new Sequence in FormClosing.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;

#endregion

namespace ZendeZo.UserControls
{
    public class pu_SequenceEntry : Form
    {
        #region Public Classes

        /// <summary>
        /// Event payload that carries the Sequence picked in list mode to SelectFunction
        /// subscribers.
        /// </summary>
        public class NewSequence : EventArgs
        {
            public readonly Sequence SequenceToAdd;

            public NewSequence(Sequence ModulePlace)
            {
                SequenceToAdd = ModulePlace;
            }
        }

        #endregion Public Classes

        #region Private Methods

        /// <summary>
        /// Shared by the form and most of its controls, so Escape anywhere discards the entry
        /// before closing, whatever CancelAndCloseForm holds.
        /// </summary>
        private void pu_SequenceEntry_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) //cancel selection
            {
                CurrentSvar = new Sequence();
                Close();
            }
        }

        /// <summary>
        /// Enter walks the fields in order: signal, action, minutes, seconds, then OK.
        /// </summary>
        private void cbo_Signals_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Cbo_Action.Select();
            }
        }

        private void Cbo_Action_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Num_Minutes.Select();
            }
        }

        private void Num_Minutes_KeyDown(object sender, KeyEventArgs e)
        {
            // The spinners handle Escape here as well as in PreviewKeyDown, with the same reset
            // and close.
            if (e.KeyCode == Keys.Escape)
            {
                CurrentSvar = new Sequence();
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                Num_Seconds.Select();
            }
        }

        private void Num_Seconds_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) //cancel selection
            {
                CurrentSvar = new Sequence();
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // button_ok is disabled when no signal survived filtering, so Enter returns to the
                // signal combo instead.
                if (button_ok.Enabled)
                {
                    button_ok.Select();
                }
                else
                {
                    cbo_Signals.Select();
                }
            }
        }

        private void Num_Minutes_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Pause is the total in seconds. For example, 2 minutes and 30 seconds gives
                // 2*60+30 = 150. With both spinners capped at 59, the largest value is 3599.
                CurrentSvar.Pause = ((int)Num_Minutes.Value*60) + ((int)Num_Seconds.Value);
            }
        }

        private void Num_Seconds_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                CurrentSvar.Pause = ((int)Num_Minutes.Value*60) + ((int)Num_Seconds.Value);
            }
        }

        private void cbo_Signals_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                if (cbo_Signals.SelectedIndex >= 0)
                {
                    Cbo_Action.Items.Clear();
                    // The index is valid in SelectList because OrderedList sorted that list in
                    // place and the combo items were added in the same order.
                    SelectedSequence = SelectList[cbo_Signals.SelectedIndex];

                    CurrentSvar.Signal = new Fx_Signal();
                    CurrentSvar.Signal.Signal_Origin = SelectedSequence.SignalOrigin;
                    CurrentSvar.Signal.SignalName = SelectedSequence.SignalName;
                    CurrentSvar.Signal.Fx_ID = SelectedSequence.SeqFunctionId;
                    CurrentSvar.SignalArt = SelectedSequence.SignalArt;

                    // Rebuilds the action choices for the new signal type and keeps the current
                    // Action only if it still fits the new list.
                    SetCboActions(CurrentSvar);
                }
            }
        }

        private void Cbo_Action_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                CurrentSvar.Action = Cbo_Action.SelectedIndex;
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // In mode 0, OK only counts once a signal with a non-negative Fx_ID is set. Clearing
            // CancelAndCloseForm is what stops FormClosing from discarding CurrentSvar.
            if (AddMode == 0)
            {
                if (CurrentSvar.Signal != null && CurrentSvar.Signal.Fx_ID >= 0)
                {   
                    CancelAndCloseForm = false;
                    Close();
                }
            }
            else
            {
                // In modes 1 and 2, CancelAndCloseForm stays true, so FormClosing resets
                // CurrentSvar. Picks made in these modes reach the caller only through
                // SelectFunction.
                Close();
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pu_SequenceEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CancelAndCloseForm)
            {
                CurrentSvar = new Sequence();
            }
        }

        /// <summary>
        /// Each SignalArt gets its own slice of captions as actions: Fx_Dimmer gets 20–25, Fx_Alarm
        /// 26–29, Fx_Window and Fx_Rollerblind 30–31, Fx_TempReg 32–35, and any other type gets 20
        /// then 19. The item position becomes Sequence.Action.
        /// </summary>
        private void SetCboActions(Sequence Tmp)
        {
            Cbo_Action.Items.Clear();
            switch (Tmp.SignalArt)
            {
                case "Fx_Dimmer":
                    {
                        Cbo_Action.Items.Add(caps[20]);
                        Cbo_Action.Items.Add(caps[21]);
                        Cbo_Action.Items.Add(caps[22]);
                        Cbo_Action.Items.Add(caps[23]);
                        Cbo_Action.Items.Add(caps[24]);
                        Cbo_Action.Items.Add(caps[25]);
                        break;
                    }
                case "Fx_Alarm":
                    {
                        Cbo_Action.Items.Add(caps[26]);
                        Cbo_Action.Items.Add(caps[27]);
                        Cbo_Action.Items.Add(caps[28]);
                        Cbo_Action.Items.Add(caps[29]);
                        break;
                    }
                case "Fx_Window":
                case "Fx_Rollerblind":
                    {
                        Cbo_Action.Items.Add(caps[30]);
                        Cbo_Action.Items.Add(caps[31]);
                        break;
                    }
                case "Fx_TempReg":
                    {
                        Cbo_Action.Items.Add(caps[32]);
                        Cbo_Action.Items.Add(caps[33]);
                        Cbo_Action.Items.Add(caps[34]);
                        Cbo_Action.Items.Add(caps[35]);
                        break;
                    }
                default:
                    {
                        Cbo_Action.Items.Add(caps[20]);
                        Cbo_Action.Items.Add(caps[19]);
                        break;
                    }
            }
            // An out-of-range Action, such as 5 carried over to a two-item list, leaves the combo
            // with no selection rather than throwing.
            if (Tmp.Action >= 0 && Tmp.Action < Cbo_Action.Items.Count)
            {
                Cbo_Action.SelectedIndex = Tmp.Action;   
            }            
        }

        private void List_Fx_DoubleClick(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                SelectSignal();
                // SelectSignal leaves UpdateInProgress set after removing the item, so both list
                // handlers clear it again.
                UpdateInProgress = false;
            }
        }

        private void List_Fx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectSignal();
                UpdateInProgress = false;
            }
        }

        /// <summary>
        /// Copies the chosen entry's origin, name, function id and type into CurrentSvar, gives it
        /// a default action and raises SelectFunction. It then removes the entry from both the list
        /// box and SelectList at the same index so the two stay aligned and the signal cannot be
        /// picked twice.
        /// </summary>
        private void SelectSignal()
        {
            int ActualyItemIdx = List_Fx.SelectedIndex;
            if (ActualyItemIdx >= 0)
            {
                SelectedSequence = SelectList[ActualyItemIdx];
                CurrentSvar.Signal = new Fx_Signal();
                CurrentSvar.Signal.Signal_Origin = SelectedSequence.SignalOrigin;
                CurrentSvar.Signal.SignalName = SelectedSequence.SignalName;
                CurrentSvar.Signal.Fx_ID = SelectedSequence.SeqFunctionId;
                CurrentSvar.SignalArt = SelectedSequence.SignalArt;
                // A dimmer in mode 1 defaults to action 5 and anything else to 1. Mode 2 then
                // overrides this with 0.
                if (AddMode == 1 && CurrentSvar.SignalArt == "Fx_Dimmer")
                {
                    CurrentSvar.Action = 5;
                }
                else
                {
                    CurrentSvar.Action = 1;
                }
                if (AddMode == 2)
                {
                    CurrentSvar.Action = 0;
                }
                RaiseEvent(CurrentSvar);
                UpdateInProgress = true;
                List_Fx.Items.RemoveAt(ActualyItemIdx);
                SelectList.RemoveAt(ActualyItemIdx);
            }
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Set while controls are filled from code, so change handlers don't rewrite CurrentSvar.
        /// </summary>
        private bool UpdateInProgress;
        private readonly FunctionConfig myFunctions = FunctionConfig.GetInstance();
        /// <summary>
        /// Starts as the caller's ToEdit. Escape and a cancelled close replace it with a new
        /// Sequence.
        /// </summary>
        private Sequence CurrentSvar;
        private readonly UserControl_utilities utils = new UserControl_utilities();
        private SequenceSignal SelectedSequence = new SequenceSignal();
        /// <summary>
        /// Candidate signals after filtering. It must stay index-aligned with cbo_Signals or
        /// List_Fx.
        /// </summary>
        private readonly List<SequenceSignal> SelectList = new List<SequenceSignal>();
        /// <summary>
        /// Replaced by the constructor's captions array. Indexes 0–7 label the form and 19–35 name
        /// actions, so at least 36 entries are needed.
        /// </summary>
        private readonly string[] caps = new string[40];
        /// <summary>
        /// 0 means edit a single sequence with a signal combo. 1 and 2 mean pick from a list of
        /// sequential lights.
        /// </summary>
        private int AddMode;
        /// <summary>
        /// Stays true unless OK succeeds in mode 0. FormClosing uses it to decide whether to
        /// discard CurrentSvar.
        /// </summary>
        private bool CancelAndCloseForm = true;

        #endregion Private Fields

        #region Public Events

        public delegate void SequenceToAdd(object a, NewSequence SeqToAdd);

        public event SequenceToAdd SelectFunction;

        /// <summary>
        /// Does nothing when nobody has subscribed to SelectFunction.
        /// </summary>
        public void OnModuleChange(object a, NewSequence IrqReason)
        {
            if (SelectFunction != null)
            {
                SelectFunction(a, IrqReason);
            }
        }

        public void RaiseEvent(Sequence FunctionId)
        {
            var Temp = new NewSequence(FunctionId);
            OnModuleChange(this, Temp);
        }

        #endregion Public Events

        #region Public Constructors

        public pu_SequenceEntry(string[] captions, List<Fx_Signal> Filter, Sequence ToEdit, int mode)
        {
            AddMode = mode;
            // The captions array is stored by reference and used later by SetCboActions.
            caps = captions;
            InitializeComponent();
            // Raised before any control is filled, so the SelectedIndexChanged and ValueChanged
            // handlers leave CurrentSvar alone until the end of construction.
            UpdateInProgress = true;
            CurrentSvar = ToEdit;
            Text = captions[0];
            L_Signal.Text = captions[1];
            L_Action.Text = captions[2];
            Group_Delay.Text = captions[3];
            L_Minutes.Text = captions[4];
            L_Seconds.Text = captions[5];
            button_ok.Text = captions[6];
            button_cancel.Text = captions[7];
            Cbo_Action.Items.Clear();
            cbo_Signals.Items.Clear();
            List_Fx.Items.Clear();
            var tmp = new List<SequenceSignal>();
            switch (mode)
            {
                // Both list modes hide the signal and action combos and the Cancel button, and
                // show List_Fx in the same spot. They differ only in the default Action.
                case 1:
                    {
                        tmp = myFunctions.GetAllSequentialLight();
                        CurrentSvar.Action = 1;
                        List_Fx.Visible = true;
                        L_Action.Visible = false;
                        cbo_Signals.Visible = false;
                        Cbo_Action.Visible = false;
                        button_cancel.Visible = false;
                        break;
                    }
                case 2:
                    {
                        tmp = myFunctions.GetAllSequentialLight();
                        CurrentSvar.Action = 0;
                        List_Fx.Visible = true;
                        L_Action.Visible = false;
                        cbo_Signals.Visible = false;
                        Cbo_Action.Visible = false;
                        button_cancel.Visible = false;
                        break;
                    }
                default:
                    {
                        tmp = myFunctions.GetFunctionsForSequence();
                        List_Fx.Visible = false;
                        L_Action.Visible = true;
                        cbo_Signals.Visible = true;
                        Cbo_Action.Visible = true;
                        button_cancel.Visible = true;
                        break;
                    }
            }
            // A null or empty filter keeps every candidate.
            if (Filter == null || Filter.Count == 0)
            {
                SelectList.InsertRange(0, tmp);
            }
            else
            {
                foreach (SequenceSignal Fx in tmp)
                {
                    bool FoundItem = true;
                    foreach (Fx_Signal FxIdx in Filter)
                    {
                        // A candidate is dropped when any filter entry matches both its function
                        // id and its signal name. For example, a filter entry with id 4 named
                        // "Hall" removes only a candidate with id 4 that is also named "Hall".
                        if (Fx.SeqFunctionId == FxIdx.Fx_ID && Fx.SignalName == FxIdx.SignalName) //suppress disturbing signals
                        {
                            FoundItem = false;
                        }
                    }
                    if (FoundItem)
                    {
                        SelectList.Add(Fx);
                    }
                }
            }

            if (SelectList.Count > 0)
            {
                // first order by signal name
                int Counter = 0;
                // Sorting SelectList itself, not a copy, is what keeps the display order equal to
                // the SelectList order used by index lookups.
                List<SequenceSignal> Sorted = OrderedList(SelectList);
                foreach (SequenceSignal Item in Sorted)
                {
                    if (mode == 0)
                    {
                        cbo_Signals.Items.Add(Item.SignalName);
                        Counter++;
                    }
                    else
                    {
                        List_Fx.Items.Add(Item.SignalName);
                    }
                }
            }
            else
            {
                // With nothing to choose, OK is disabled. In mode 0 the Enter key then sends focus
                // back to the signal combo.
                button_ok.Enabled = false;
            }
            // When editing a sequence that already has a signal, the combo shows that signal and
            // is locked, so only the action and pause can change.
            if (ToEdit.Signal != null && ToEdit.Signal.Fx_ID >= 0)
            {
                    cbo_Signals.Text = ToEdit.Signal.SignalName;
                    cbo_Signals.Enabled = false;
                    SetCboActions(ToEdit);
            }
            // Called while UpdateInProgress is still true, so any ValueChanged it causes does not
            // rewrite Pause.
            utils.SetMinSek(CurrentSvar.Pause, ref Num_Minutes, ref Num_Seconds);
            UpdateInProgress = false;
        }

        private List<SequenceSignal> OrderedList(List<SequenceSignal> origine)
        {
            origine.Sort(CompareSignaleName);
            return origine;
        }

        /// <summary>
        /// The comparison ignores case, so "lamp" and "Lamp" sort as equal.
        /// </summary>
        static int CompareSignaleName(SequenceSignal x, SequenceSignal y)
        {
           return string.Compare(x.SignalName, y.SignalName,true);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Returns the result after the form closes: the edited entry, or a new Sequence if the
        /// dialog was cancelled.
        /// </summary>
        public Sequence svar
        {
            get { return (CurrentSvar); }
        }

        #endregion Public Properties

        #region Private Declarations

        private System.ComponentModel.IContainer components;
        private ComboBox cbo_Signals;
        private Label L_Signal;
        private Label L_Action;
        private ComboBox Cbo_Action;
        private NumericUpDown Num_Minutes;
        private NumericUpDown Num_Seconds;
        private Label L_Minutes;
        private Label L_Seconds;
        private Button button_ok;
        private Button button_cancel;
        private GroupBox Group_Delay;
        private ListBox List_Fx;

        #endregion Private Declarations

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cbo_Signals and List_Fx share the same location and width, and the constructor decides
        /// which one is visible. Both spinners allow 0–59.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbo_Signals = new System.Windows.Forms.ComboBox();
            this.L_Signal = new System.Windows.Forms.Label();
            this.L_Action = new System.Windows.Forms.Label();
            this.Cbo_Action = new System.Windows.Forms.ComboBox();
            this.Num_Minutes = new System.Windows.Forms.NumericUpDown();
            this.Num_Seconds = new System.Windows.Forms.NumericUpDown();
            this.L_Minutes = new System.Windows.Forms.Label();
            this.L_Seconds = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.Group_Delay = new System.Windows.Forms.GroupBox();
            this.List_Fx = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Minutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Seconds)).BeginInit();
            this.Group_Delay.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbo_Signals
            // 
            this.cbo_Signals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Signals.FormattingEnabled = true;
            this.cbo_Signals.Location = new System.Drawing.Point(12, 29);
            this.cbo_Signals.Name = "cbo_Signals";
            this.cbo_Signals.Size = new System.Drawing.Size(320, 21);
            this.cbo_Signals.TabIndex = 0;
            this.cbo_Signals.SelectedIndexChanged += new System.EventHandler(this.cbo_Signals_SelectedIndexChanged);
            this.cbo_Signals.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            this.cbo_Signals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_Signals_KeyDown);
            // 
            // L_Signal
            // 
            this.L_Signal.AutoSize = true;
            this.L_Signal.Location = new System.Drawing.Point(12, 13);
            this.L_Signal.Name = "L_Signal";
            this.L_Signal.Size = new System.Drawing.Size(48, 13);
            this.L_Signal.TabIndex = 1;
            this.L_Signal.Text = "L_Signal";
            // 
            // L_Action
            // 
            this.L_Action.AutoSize = true;
            this.L_Action.Location = new System.Drawing.Point(12, 58);
            this.L_Action.Name = "L_Action";
            this.L_Action.Size = new System.Drawing.Size(49, 13);
            this.L_Action.TabIndex = 2;
            this.L_Action.Text = "L_Action";
            // 
            // Cbo_Action
            // 
            this.Cbo_Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbo_Action.FormattingEnabled = true;
            this.Cbo_Action.Location = new System.Drawing.Point(12, 74);
            this.Cbo_Action.Name = "Cbo_Action";
            this.Cbo_Action.Size = new System.Drawing.Size(320, 21);
            this.Cbo_Action.TabIndex = 3;
            this.Cbo_Action.SelectedIndexChanged += new System.EventHandler(this.Cbo_Action_SelectedIndexChanged);
            this.Cbo_Action.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            this.Cbo_Action.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Cbo_Action_KeyDown);
            // 
            // Num_Minutes
            // 
            this.Num_Minutes.Location = new System.Drawing.Point(9, 39);
            this.Num_Minutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Num_Minutes.Name = "Num_Minutes";
            this.Num_Minutes.Size = new System.Drawing.Size(53, 20);
            this.Num_Minutes.TabIndex = 5;
            this.Num_Minutes.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            this.Num_Minutes.ValueChanged += new System.EventHandler(this.Num_Minutes_ValueChanged);
            this.Num_Minutes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_Minutes_KeyDown);
            // 
            // Num_Seconds
            // 
            this.Num_Seconds.Location = new System.Drawing.Point(89, 39);
            this.Num_Seconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.Num_Seconds.Name = "Num_Seconds";
            this.Num_Seconds.Size = new System.Drawing.Size(53, 20);
            this.Num_Seconds.TabIndex = 6;
            this.Num_Seconds.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            this.Num_Seconds.ValueChanged += new System.EventHandler(this.Num_Seconds_ValueChanged);
            this.Num_Seconds.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_Seconds_KeyDown);
            // 
            // L_Minutes
            // 
            this.L_Minutes.AutoSize = true;
            this.L_Minutes.Location = new System.Drawing.Point(9, 23);
            this.L_Minutes.Name = "L_Minutes";
            this.L_Minutes.Size = new System.Drawing.Size(56, 13);
            this.L_Minutes.TabIndex = 7;
            this.L_Minutes.Text = "L_Minutes";
            // 
            // L_Seconds
            // 
            this.L_Seconds.AutoSize = true;
            this.L_Seconds.Location = new System.Drawing.Point(86, 23);
            this.L_Seconds.Name = "L_Seconds";
            this.L_Seconds.Size = new System.Drawing.Size(61, 13);
            this.L_Seconds.TabIndex = 8;
            this.L_Seconds.Text = "L_Seconds";
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(8, 203);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 9;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(185, 203);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 10;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Group_Delay
            // 
            this.Group_Delay.Controls.Add(this.Num_Minutes);
            this.Group_Delay.Controls.Add(this.Num_Seconds);
            this.Group_Delay.Controls.Add(this.L_Minutes);
            this.Group_Delay.Controls.Add(this.L_Seconds);
            this.Group_Delay.Location = new System.Drawing.Point(8, 123);
            this.Group_Delay.Name = "Group_Delay";
            this.Group_Delay.Size = new System.Drawing.Size(324, 65);
            this.Group_Delay.TabIndex = 11;
            this.Group_Delay.TabStop = false;
            this.Group_Delay.Text = "Group_Delay";
            // 
            // List_Fx
            // 
            this.List_Fx.FormattingEnabled = true;
            this.List_Fx.Location = new System.Drawing.Point(12, 29);
            this.List_Fx.Name = "List_Fx";
            this.List_Fx.Size = new System.Drawing.Size(320, 82);
            this.List_Fx.TabIndex = 12;
            this.List_Fx.DoubleClick += new System.EventHandler(this.List_Fx_DoubleClick);
            this.List_Fx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_Fx_KeyDown);
            // 
            // pu_SequenceEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.ClientSize = new System.Drawing.Size(344, 238);
            this.Controls.Add(this.Group_Delay);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.Cbo_Action);
            this.Controls.Add(this.L_Action);
            this.Controls.Add(this.L_Signal);
            this.Controls.Add(this.cbo_Signals);
            this.Controls.Add(this.List_Fx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 262);
            this.Name = "pu_SequenceEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "pu_SequenceEntry";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pu_SequenceEntry_FormClosing);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pu_SequenceEntry_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.Num_Minutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Seconds)).EndInit();
            this.Group_Delay.ResumeLayout(false);
            this.Group_Delay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
