/*
 * Shows a modal picker that lists the Fx_Signal candidates for a signal type, minus an exclusion
 * list, and returns what the user picks. A constructor builds the controls and sets the selection
 * mode and module filter. InitThis then asks the shared FxSignalsFinder for candidates, filters
 * them through MakeSelectList and fills the grid. If nothing remains, a message appears and
 * OnShown dismisses the dialog with Cancel. Each close saves the grid settings and the window
 * bounds; the bounds go into a static PopUpSettings shared by all instances, so the next dialog
 * opens where the last one closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanguageDataLoader;
using ConfigLoader;

namespace ZendeZo.UserControls {
    public class PopUp_FxSignalEntry : Form {

        private IContainer components;
        private Button button_ok;
        private Button button_cancel;
        private Label label1;
        private Panel Pan_Buttons;
        private UserControls.Base.UC_FxSignalsDataGrid fxSignalsGrid;
        private Panel pnlTop;
        private FindDupSignal What;
        private bool cancel;

        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private Fx_Signal _fxSignalToEdit = new Fx_Signal();
        private Helpers.FxSignalsFinder _fxSignalUtils = Helpers.FxSignalsFinder.GetInstance();
        private List<Fx_Signal> SelectList = new List<Fx_Signal>();
        private int ModuleIDtoFind = -1;
        private int ModuleIOtofind = -1;
        private bool _noSignalAvailable = true;

        /// <summary>
        /// Holds the last window placement for the whole process. The static constructor creates
        /// the single instance, and HasValue stays false until the first StorePSettings, so the
        /// first dialog keeps its CenterParent start.
        /// </summary>
        private class PopUpSettings
        {
            private static PopUpSettings _popSettings;

            public PopUpSettings()
            {
                this.HasValue = false;
            }

            static PopUpSettings()
            {
                if (_popSettings == null)
                {
                    _popSettings = new PopUpSettings();
                }
            }

            public static PopUpSettings GetInstance()
            {
                return _popSettings;
            }

            public Point Location { get; set; }
            public bool HasValue { get; set; }
            public FormStartPosition StartPosition { get; set; }

            public Rectangle Bounds { get; set; }
            
        }

        private PopUpSettings PSettgins { get { return PopUpSettings.GetInstance(); } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PopUp_FxSignalEntry));
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.label1 = new Label();
            this.Pan_Buttons = new Panel();
            this.pnlTop = new Panel();
            this.fxSignalsGrid = new UserControls.Base.UC_FxSignalsDataGrid();
            this.Pan_Buttons.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new Point(12, 6);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(81, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            this.button_ok.KeyDown += new KeyEventHandler(this.cbo_SignalList_KeyDown);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_cancel.Location = new Point(739, 6);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(81, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            this.button_cancel.KeyDown += new KeyEventHandler(this.cbo_SignalList_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(10, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 15);
            this.label1.TabIndex = 105;
            this.label1.Text = "label1";
            // 
            // Pan_Buttons
            // 
            this.Pan_Buttons.Controls.Add(this.button_cancel);
            this.Pan_Buttons.Controls.Add(this.button_ok);
            this.Pan_Buttons.Dock = DockStyle.Bottom;
            this.Pan_Buttons.Location = new Point(0, 429);
            this.Pan_Buttons.Name = "Pan_Buttons";
            this.Pan_Buttons.Size = new Size(832, 37);
            this.Pan_Buttons.TabIndex = 109;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(832, 28);
            this.pnlTop.TabIndex = 111;
            // 
            // fxSignalsGrid
            // 
            this.fxSignalsGrid.AllowMultipleSelection = true;
            this.fxSignalsGrid.Dock = DockStyle.Fill;
            this.fxSignalsGrid.Location = new Point(0, 28);
            this.fxSignalsGrid.Name = "fxSignalsGrid";
            this.fxSignalsGrid.Padding = new Padding(10, 0, 10, 0);
            this.fxSignalsGrid.Size = new Size(832, 401);
            this.fxSignalsGrid.TabIndex = 110;
            // 
            // PopUp_FxSignalEntry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.PapayaWhip;
            this.ClientSize = new Size(832, 466);
            this.Controls.Add(this.fxSignalsGrid);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.Pan_Buttons);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(840, 400);
            this.Name = "PopUp_FxSignalEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SignalEntry";
            this.FormClosing += new FormClosingEventHandler(this.SignalEntry_FormClosing);
            this.Shown += new EventHandler(this.PopUp_FxSignalEntry_Shown);
            this.KeyDown += new KeyEventHandler(this.cbo_SignalList_KeyDown);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.SignalSelector_PreviewKeyDown);
            this.Resize += new EventHandler(this.PopUp_FxSignalEntry_Resize);
            this.Pan_Buttons.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #region ctors
        /// <summary>
        /// Creates no controls. The other constructors chain here and then call InitializeComponent
        /// themselves, which must run before AllowMultipleSelection or InitThis touch the grid.
        /// </summary>
        public PopUp_FxSignalEntry()
        {
        }

        public PopUp_FxSignalEntry(string[] Captions, FindDupSignal Stype, List<Fx_Signal> ExcludeList, UserControls.Base.EditSignalsHelper editHelper)
            :this()
        {
            InitializeComponent();
            // Only FindDupSignal.Protect limits the grid to a single selection; every other type
            // allows several.
            this.AllowMultipleSelection = !(Stype == FindDupSignal.Protect);
            this.ModuleIDtoFind = -1;   //ignored
            this.ModuleIOtofind = -1;   //ignored
            this.What = Stype;

            InitThis(Captions, Stype, ExcludeList, editHelper);
        }
        
        public PopUp_FxSignalEntry(string[] Captions, FindDupSignal Stype, List<Fx_Signal> ExcludeList, UserControls.Base.EditSignalsHelper editHelper,
                                   int ModuleId, int IoNumber)
            :this()
        {
            InitializeComponent();
            this.AllowMultipleSelection = true;
            // An intruder edit helper sets the module filter to -1, so candidates are not limited
            // to ModuleId/IoNumber. Without a helper, or for a non-intruder, the given module and
            // IO are used.
            if (editHelper != null)
            {
                if (editHelper.IsIntruder)
                {//seletion of intruder specific if any
                    this.ModuleIDtoFind = -1;
                    this.ModuleIOtofind = -1;
                }
                else
                {
                    ModuleIDtoFind = ModuleId;
                    ModuleIOtofind = IoNumber;
                }
            }
            else
            {
                ModuleIDtoFind = ModuleId;
                ModuleIOtofind = IoNumber;
            }
            this.What = Stype;

            InitThis(Captions, Stype, ExcludeList, editHelper);
        }
        #endregion

        #region private methods
        private void InitThis(string[] Captions, FindDupSignal Stype, List<Fx_Signal> ExcludeList, UserControls.Base.EditSignalsHelper editHelper)
        {
            // Captions must hold at least eight entries: 0 is the window title, 1 the heading and
            // first message line, 2 the second message line, and 6 and 7 the button texts. The
            // whole array also goes to the grid.
            this.Text = Captions[0];
            this.label1.Text = Captions[1];
            this.button_ok.Text = Captions[6];
            this.button_cancel.Text = Captions[7];
            
            fxSignalsGrid.SetCaptions(Captions);
            if (editHelper != null  
                && editHelper.SelectedSignal != null 
                && editHelper.SelectedSignal.Fx_ID >= 0)
            {
                // Candidates come from the shared finder by signal type and the module filter set
                // by the constructor. InvertAllowed from the same result is handed on to the grid.
                var signalInfo = this._fxSignalUtils.FindPossibleSignals(Stype, this.ModuleIDtoFind, this.ModuleIOtofind);
                MakeSelectList(signalInfo.Signals, ExcludeList);
                if (SelectList != null && SelectList.Count > 0)
                {
                    fxSignalsGrid.ShowFxSignals(SelectList, signalInfo.InvertAllowed, editHelper);
                    this._noSignalAvailable = false;
                }
                else
                {
                    // Runs during construction, before the form is shown; the flag set next makes
                    // OnShown dismiss the dialog at once.
                    MessageBox.Show(this.Owner, Captions[1] + Environment.NewLine + Captions[2], this.Text, MessageBoxButtons.OK);
                    this._noSignalAvailable = true;
                }
            }
            else
            {
                var signalInfo = this._fxSignalUtils.FindPossibleSignals(Stype, this.ModuleIDtoFind, this.ModuleIOtofind);
                MakeSelectList(signalInfo.Signals, ExcludeList);
                if (SelectList != null && SelectList.Count > 0)
                {
                    fxSignalsGrid.ShowFxSignals(SelectList, signalInfo.InvertAllowed, editHelper);
                    this._noSignalAvailable = false;
                }
                else
                {
                    MessageBox.Show(this.Owner, Captions[1] + Environment.NewLine + Captions[2], this.Text, MessageBoxButtons.OK);
                    this._noSignalAvailable = true;
                }
            }
        }

        private void cbo_SignalList_SelectedIndexChanged(object sender, EventArgs e) {
            cancel = false;
            cancel = true;
        }


        protected override void OnClosing(CancelEventArgs e) {
            // Runs on every close path (OK, Cancel, Return or Escape), so the grid layout and
            // window bounds are kept even when the choice is discarded.
            fxSignalsGrid.StoreSettings();
            this.StorePSettings();
            base.OnClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // With no candidates, base.OnShown is skipped, so the Shown event and the grid's
            // LoadSettings never run. Setting DialogResult ends the modal dialog with Cancel.
            if (this._noSignalAvailable)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Hide();
            }
            else
            {
                // Saved bounds are applied before base.OnShown raises Shown, which replaces the
                // CenterParent placement from the second opening on.
                LoadPSettings();
                base.OnShown(e);
            }
        }
        
        /// <summary>
        /// Appends to SelectList rather than replacing it, so it runs once per dialog. A null
        /// exclusion list lets every candidate through unchanged.
        /// </summary>
        private void MakeSelectList(IList<Fx_Signal> possibleSignals, IList<Fx_Signal> toExclude)
        {
            if (toExclude == null)  //each possible to be selected
            {
                SelectList.InsertRange(0, possibleSignals);
                return;
            }

            bool ExistsInExcludeList;   //flag true if signal found in exclude list
            foreach (Fx_Signal s1 in possibleSignals)   //for all possible signals
            {
                // A candidate is dropped only when one exclude entry matches its Fx_ID,
                // Signal_Origin and FxSubSignal together. For example, candidate (ID 3, origin A,
                // sub 0) survives an exclude entry (ID 3, origin A, sub 1). Null entries and
                // entries with a negative Fx_ID never exclude anything.
                ExistsInExcludeList = true;             
                foreach (Fx_Signal s2 in toExclude)     //search through exclude list
                {
                    if (s2 == null)
                        continue;
                    if (s2.Fx_ID < 0)
                        continue;
                    if (s1.Fx_ID != s2.Fx_ID)
                       continue;
                    if (s1.Signal_Origin != s2.Signal_Origin)
                       continue;
                    if (s1.FxSubSignal != s2.FxSubSignal)
                       continue;

                    ExistsInExcludeList = false;
                }
                if (ExistsInExcludeList)       //If signal not found is exclude list
                    SelectList.Add(s1);        //it is not already attached, so we clean it up
            }
        }

        #endregion
        #region event handlers
        private void SignalSelector_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // KeyPreview is on, so Escape reaches the form here as well and marks the result
            // Cancel.
            if (e.KeyCode == Keys.Escape) {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void Num_DesarmTime_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                cancel = false;
                Close();
            }
        }

        private void num_PirPulses_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                cancel = false;
                Close();
            }
        }

        private void button_ok_Click(object sender, EventArgs e) {
            cancel = false;
            Close();
            // OK is assigned right after Close(), and the caller then reads the choice through
            // GetSelectedSignals.
            this.DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e) {
            Close();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Attached to both buttons and, through KeyPreview, to the form itself. Return anywhere
        /// confirms like OK and saves the grid settings first; Escape closes without OK.
        /// </summary>
        private void cbo_SignalList_KeyDown(object sender, KeyEventArgs e) 
        {
            if (e.KeyCode == Keys.Return) 
            {
                cancel = false;
                this.fxSignalsGrid.StoreSettings();
                Close();
                this.DialogResult = DialogResult.OK;
            }
            if (e.KeyCode == Keys.Escape) 
            {
                Close();
            }
        }
        #endregion

        private void SignalEntry_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Gets or sets selection option for signals.
        /// </summary>
        public bool AllowMultipleSelection
        {
            get
            {
                // Forwards to the grid, so it works only after InitializeComponent has created
                // fxSignalsGrid.
                return this.fxSignalsGrid.AllowMultipleSelection;
            }
            set
            {
                this.fxSignalsGrid.AllowMultipleSelection = value;
            }
        }

        private void PopUp_FxSignalEntry_Shown(object sender, EventArgs e)
        {
            this.cancel = true;

            // Restores the grid's saved layout and then calls SelectedLoadSettings; this runs only
            // when OnShown passes on to base.OnShown.
            this.fxSignalsGrid.LoadSettings();
            this.fxSignalsGrid.SelectedLoadSettings();
        }

        #region Public methods
        public IList<Fx_Signal> GetSelectedSignals()
        {
            // Returns the grid's current selection, read by callers after the dialog has closed
            // with OK.
            return this.fxSignalsGrid.GetSelectedSignals();
        }

        #endregion

        private void PopUp_FxSignalEntry_Resize(object sender, EventArgs e)
        {

        }

        private void LoadPSettings()
        {
            // Bounds is set after Location and carries both position and size, so the stored
            // Bounds decides the final placement.
            if (PSettgins.HasValue)
            {
                this.Location = PSettgins.Location;
                this.Bounds = PSettgins.Bounds;
            }
        }

        private void StorePSettings()
        {
            PSettgins.Location = this.Location;
            PSettgins.Bounds = this.Bounds;
            // Marks the stored placement as valid, so LoadPSettings restores it on the next
            // dialog.
            this.PSettgins.HasValue = true;
        }
    }
}
