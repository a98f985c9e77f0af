/*
 * Shows a dialog in which the user picks function sequences, or Fx signals when the edit
 * constructor is used, from an embedded grid. Each pick is passed to subscribers through
 * UserSequenceChanged while the dialog stays open. Each constructor fills the grid and records in
 * _noSignalAvailable whether anything was found; if nothing was, it shows a message box, and
 * OnShown cancels and hides the dialog instead of showing it. When the dialog does appear, it
 * restores saved window bounds from a static holder shared by every instance, and the grid reloads
 * its own settings in the Shown handler; OnClosing saves both again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ConfigLoader;
using Common;
using ZendeZo.Helpers;
using ZendeZo.UserControls.Base;
using System.ComponentModel;

namespace ZendeZo.UserControls
{
    public partial class PopUp_FxSignalSequenceAdd : Form
    {
        /// <summary>
        /// Shared function configuration; the first constructor takes the sequences it lists from
        /// here.
        /// </summary>
        ConfigLoader.FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private ConfigLoader.Fx_Signal _fxSignalToEdit = new ConfigLoader.Fx_Signal();
        /// <summary>
        /// Shared signal finder that both constructors use to look up candidate signals for the
        /// search type and the module/IO filter.
        /// </summary>
        private FxSignalsFinder _fxSignalUtils = FxSignalsFinder.GetInstance();
        /// <summary>
        /// Candidate signals left after exclusion; MakeSelectList only appends, so this list starts
        /// empty and is filled once per dialog.
        /// </summary>
        List<Fx_Signal> SelectList = new List<Fx_Signal>();
        /// <summary>
        /// Sequences shown by the first constructor; replaced by the result of
        /// GetFunctionsForSequence.
        /// </summary>
        List<SequenceSignal> SelectedListSequence = new List<SequenceSignal>();

        /// <summary>
        /// Caption text (Captions[38]) shown in upper case after each Add; only the first
        /// constructor sets it, so it stays empty when the edit constructor is used.
        /// </summary>
        string labelTempOnAdd = "";
        private FindDupSignal What;
        private bool cancel;
        /// <summary>
        /// Module and IO filters passed to FindPossibleSignals; the first constructor and the
        /// intruder case of the second constructor pass -1 for both.
        /// </summary>
        int ModuleIDtoFind = -1;
        int ModuleIOtofind = -1;
        /// <summary>
        /// Starts true, so a dialog whose constructor found nothing, or one built only with the
        /// parameterless constructor, cancels itself in OnShown rather than appearing.
        /// </summary>
        bool _noSignalAvailable = true;

        /// <summary>
        /// Returns the one PopUpSettings instance shared by all dialogs of this type, so bounds
        /// saved when one dialog closes are used by the next one shown.
        /// </summary>
        private PopUpSettings PSettgins
        {
            get { return PopUpSettings.GetInstance(); }
        }

        /// <summary>
        /// Restores the last saved position and size, but only after StorePSettings has run once;
        /// until then the designer's CenterParent placement stays. Bounds includes the location
        /// too, so Bounds sets the final position.
        /// </summary>
        private void LoadPSettings()
        {
            if (PSettgins.HasValue)
            {
                this.Location = PSettgins.Location;
                this.Bounds = PSettgins.Bounds;
            }
        }
        /// <summary>
        /// Called from OnClosing; setting HasValue lets LoadPSettings apply these values the next
        /// time the dialog is shown.
        /// </summary>
        private void StorePSettings()
        {
            PSettgins.Location = this.Location;
            PSettgins.Bounds = this.Bounds;
            PSettgins.HasValue = true;
        }

        /// <summary>
        /// Holds window placement for the life of the process; the static constructor creates the
        /// single instance before any static member is used, so GetInstance never returns null.
        /// </summary>
        private class PopUpSettings
        {
            private static PopUpSettings _popSettings;

            public bool HasValue { get; set; }

            public PopUpSettings()
            {
                this.HasValue = false;
            }
            static PopUpSettings()
            {
                if (_popSettings == null)
                    _popSettings = new PopUpSettings();
            }

            public static PopUpSettings GetInstance()
            {
                return _popSettings;
            }

            public Point Location { get; set; }
            public FormStartPosition StartPosition { get; set; }
            public Rectangle Bounds { get; set; }
        }


        /// <summary>
        /// Gets and sets if the Control use multiple selection to select Fxs
        /// </summary>
        public bool AllowMultipleSelection
        {
            // Forwards to the grid, so it works only after InitializeComponent has created
            // fxSequenceAddGrid.
            get { return fxSequenceAddGrid.AllowMultipleSelection; }
            set { fxSequenceAddGrid.AllowMultipleSelection = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopUp_FxSignalSequenceAdd"/> class.
        /// </summary>
        public PopUp_FxSignalSequenceAdd()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopUp_FxSignalSequenceAdd"/> class.
        /// </summary>
        /// <param name="Captions">The captions.</param>
        /// <param name="Stype">The Find duplicate type.</param>
        /// <param name="ExcludeList">The exclude list.</param>
        public PopUp_FxSignalSequenceAdd(string[] Captions, FindDupSignal Stype, List<ConfigLoader.Fx_Signal> ExcludeList)
            : this()
        {
            // Creates the controls; the parameterless constructor this one chains to does not, so
            // every line below depends on this call coming first.
            InitializeComponent();
            ModuleIDtoFind = -1;
            ModuleIOtofind = -1;
            // In this sequence mode the user picks one row at a time.
            AllowMultipleSelection = false;

            What = Stype;

            //buttons
            string[] lab = Captions[31].Split('/');
            // Captions[31] must contain a '/', since its second slash-separated part labels the OK
            // button; for example, "a/b/c" gives "b". Indices up to 39 are also read, so Captions
            // needs at least 40 entries.
            button_ok.Text = lab[1];
            this.Text = Captions[0];
            label1.Text = Captions[1];
            button_cancel.Text = Captions[7];
            btnAddFunction.Text = Captions[39];
            labelTempOnAdd = Captions[38];

            _fxSignalUtils.FindPossibleSignals(Stype, ModuleIDtoFind, ModuleIOtofind);

            SelectedListSequence = myFunctions.GetFunctionsForSequence();



            // A null or empty list leads to the message box and to the flag that makes OnShown
            // cancel and hide the dialog.
            if (SelectedListSequence != null && SelectedListSequence.Count > 0)
            {
                fxSequenceAddGrid.ShowFxSequence(SelectedListSequence, Captions);
                _noSignalAvailable = false;
            }
            else
            {
                // Owner has not been set yet inside the constructor, so the message box appears
                // without an owner window.
                MessageBox.Show(Owner, Captions[1] + Environment.NewLine + Captions[2], this.Text, MessageBoxButtons.OK);
                _noSignalAvailable = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopUp_FxSignalSequenceAdd"/> class.
        /// </summary>
        /// <param name="Captions">The captions.</param>
        /// <param name="Stype">The stype.</param>
        /// <param name="ExcludeList">The exclude list.</param>
        /// <param name="editHelper">The edit helper.</param>
        public PopUp_FxSignalSequenceAdd(string[] Captions, FindDupSignal Stype, List<ConfigLoader.Fx_Signal> ExcludeList, EditSignalsHelper editHelper, int ModuleId, int IoNumber)
            : this()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            // In edit mode the user can pick several signals at once.
            AllowMultipleSelection = true;

            // Intruder edits search without a module/IO filter (-1, -1); every other case,
            // including a null helper, filters by the given module and IO number.
            if (editHelper != null)
            {
                if (editHelper.IsIntruder)
                {
                    ModuleIDtoFind = -1;
                    ModuleIOtofind = -1;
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

            What = Stype;
            InitThis(Captions, Stype, ExcludeList, editHelper);
        }
        /// <summary>
        /// Programmatic edit initialiser
        /// </summary>
        /// <param name="Captions">The captions.</param>
        /// <param name="Stype">The stype.</param>
        /// <param name="ExcludeList">The exclude list.</param>
        private void InitThisSequence(string[] Captions, FindDupSignal Stype, List<ConfigLoader.Fx_Signal> ExcludeList)
        {
            this.Text = Captions[0];
            label1.Text = Captions[1];
            button_ok.Text = Captions[6];
            button_cancel.Text = Captions[7];
            fxSequenceAddGrid.SetCaptions(Captions);

            fxSequenceAddGrid.ShowFxSequence(SelectedListSequence, Captions);
            _noSignalAvailable = false;
        }

        /// <summary>
        /// Programmatic edit initialiser
        /// </summary>
        /// <param name="Captions">The captions.</param>
        /// <param name="Stype">The stype.</param>
        /// <param name="ExcludeList">The exclude list.</param>
        /// <param name="editHelper">The edit helper.</param>
        private void InitThis(string[] Captions, FindDupSignal Stype, List<ConfigLoader.Fx_Signal> ExcludeList, EditSignalsHelper editHelper)
        {
            // Labels use Captions 0, 1, 6 and 7; the grid receives the whole array for its own
            // texts.
            this.Text = Captions[0];
            label1.Text = Captions[1];
            button_ok.Text = Captions[6];
            button_cancel.Text = Captions[7];
            fxSequenceAddGrid.SetCaptions(Captions);

            // The else branch handles a missing helper, a missing selected signal or a negative
            // Fx_ID, and it still passes editHelper, which may be null, on to the grid.
            if (editHelper != null && editHelper.SelectedSignal != null && editHelper.SelectedSignal.Fx_ID >= 0)
            {
                IFoundSingalsInfo info = _fxSignalUtils.FindPossibleSignals(Stype, ModuleIDtoFind, ModuleIOtofind);

                // The filtered list goes to the grid together with info.InvertAllowed from the
                // same search.
                MakeSelectList(info.Signals, ExcludeList);

                if (SelectList != null && SelectList.Count > 0)
                {
                    fxSequenceAddGrid.ShowFxSignals(SelectList, info.InvertAllowed, editHelper);
                    _noSignalAvailable = false;
                }
                else
                {
                    // Captions[1] and [2] make up the message shown when no candidate is left
                    // after exclusion.
                    MessageBox.Show(Owner, Captions[1] + Environment.NewLine + Captions[2], this.Text, MessageBoxButtons.OK);
                    _noSignalAvailable = true;
                }
            }
            else
            {
                IFoundSingalsInfo info = _fxSignalUtils.FindPossibleSignals(Stype, ModuleIDtoFind, ModuleIOtofind);

                MakeSelectList(info.Signals, ExcludeList);

                if (SelectList != null && SelectList.Count > 0)
                {
                    fxSequenceAddGrid.ShowFxSignals(SelectList, info.InvertAllowed, editHelper);
                    _noSignalAvailable = false;
                }
                else
                {
                    MessageBox.Show(Owner, Captions[1] + Environment.NewLine + Captions[2], this.Text, MessageBoxButtons.OK);
                    _noSignalAvailable = true;
                }
            }
        }

        /// <summary>
        /// Resets the cancel flag when the signal selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbo_SignalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            cancel = false;
            cancel = true;
        }

        /// <summary>
        /// Saves grid and window settings whenever the dialog closes, whether by button, key or
        /// system menu, before the base raises Closing; the Hide in OnShown does not pass through
        /// here.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            fxSequenceAddGrid.StoreSettings();
            StorePSettings();
            base.OnClosing(e);
        }

        /// <summary>
        /// When nothing was found, base.OnShown is skipped, so the Shown handler that loads grid
        /// settings never runs. Setting DialogResult on a modal dialog ends it, so the caller
        /// receives Cancel.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (_noSignalAvailable)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Hide();
            }
            else
            {
                // Restored before base.OnShown, so the stored placement replaces the CenterParent
                // position before any Shown handler runs.
                LoadPSettings();
                base.OnShown(e);
            }
        }



        /// <summary>
        /// Makes the list of selected Fx_signals.
        /// </summary>
        /// <param name="possibleSignals">The possible signals.</param>
        /// <param name="toExclude">To exclude.</param>
        private void MakeSelectList(IList<Fx_Signal> possibleSignals, IList<Fx_Signal> toExclude)
        {
            // With no exclude list, every candidate is taken; inserting at index 0 into the empty
            // list keeps their order.
            if (toExclude == null)
            {
                SelectList.InsertRange(0, possibleSignals);
                return;
            }

            // A candidate is dropped when any exclude entry has the same Fx_ID, Signal_Origin and
            // FxSubSignal; null entries and entries with an Fx_ID below 0 exclude nothing. For
            // example, candidates (3,o,0) and (4,o,0) with excludes (3,o,0) and (-1,o,0) leave
            // only (4,o,0).
            foreach (Fx_Signal item in possibleSignals)
            {
                bool tmp = true;

                foreach (Fx_Signal toe in toExclude)
                {
                    if (toe != null && toe.Fx_ID >= 0)
                    {
                        if (item.Fx_ID == toe.Fx_ID &&
                            item.Signal_Origin == toe.Signal_Origin &&
                            item.FxSubSignal == toe.FxSubSignal)
                        {
                            tmp = false;
                        }
                    }
                }

                if (tmp)
                    SelectList.Add(item);
            }
        }

        /// <summary>
        /// Signals the selector_ preview key down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PreviewKeyDownEventArgs"/> instance containing the event data.</param>
        private void SignalSelector_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler; setting Cancel on a modal dialog
            // is enough to close it.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// HAND: KeyDown-EVENT
        /// Gets called if a keyboard key has been pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Num_DesarmTime_KeyDown(object sender, KeyEventArgs e)
        {
            // close the selection window with return key
            if (e.KeyCode == Keys.Return)
            {
                cancel = false;
                base.Close();
            }
        }

        /// <summary>
        /// HAND: KeyDown-EVENT
        /// Gets called if a keyboard key has been pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_PirPulses_KeyDown(object sender, KeyEventArgs e)
        {
            // close the selection window with return key
            if (e.KeyCode == Keys.Return)
            {
                cancel = false;
                base.Close();
            }
        }

        /// <summary>
        /// OK - Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            cancel = false;
            // Close runs OnClosing, which stores the grid and window settings.
            this.Close();
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel - Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Takes the same closing path as OK but reports Cancel; the designer hides this
            // button, so it is reached only if something makes it visible.
            this.Close();
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// HAND: KeyDown-EVENT
        /// Gets called if a keyboard key has been pressed; closes the window with OK on return
        /// and closes it on escape.
        /// </summary>
        /// <param name="sender">button sender</param>
        /// <param name="e">argument, not required</param>
        private void cbo_SignalList_KeyDown(object sender, KeyEventArgs e)
        {
            // Wired to the form's KeyDown and to both buttons, so Return anywhere closes the
            // dialog with OK and Escape closes it.
            if (e.KeyCode == Keys.Return)
            {
                cancel = false;
                // Grid settings are stored here and again in OnClosing.
                fxSequenceAddGrid.StoreSettings();
                this.Close();
                base.DialogResult = DialogResult.OK;
            }

            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void SignalSequence_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void PopUp_FxSignalSequenceAdd_Shown(object sender, EventArgs e)
        {
            // Runs only when OnShown calls base.OnShown, that is, when signals or sequences were
            // found; the grid loads its general settings before its selection settings.
            this.cancel = true;
            fxSequenceAddGrid.LoadSettings();
            fxSequenceAddGrid.SelectedLoadSettings();
        }

        /// <summary>
        /// Raised on each Add click while the dialog stays open, so a caller can collect several
        /// sequences in one session.
        /// </summary>
        public event EventHandler<SequenceAddEventArgs> UserSequenceChanged;

        protected void OnUserSequenceChanged(Sequence sequence)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (UserSequenceChanged != null)
                UserSequenceChanged(this, new SequenceAddEventArgs(sequence));
        }
        private void PopUp_FxSignalSequenceAdd_Resize(object sender, EventArgs e)
        {
        }

        private void btnAddFunction_Click(object sender, EventArgs e)
        {
            // The grid supplies the selected sequence; Add is enabled only while the grid reports
            // a selection.
            Sequence sequenceToAdd = fxSequenceAddGrid.getSelectedSequenceToAdd();
            OnUserSequenceChanged(sequenceToAdd);
            LblAdded.ForeColor = Color.Red;
            LblAdded.Text = labelTempOnAdd.ToUpper();
            LblAdded.Visible = true;
            // timer1 ticks every 1000 ms, and its tick hides the label again.
            timer1.Start();
        }

        private void fxSequenceAddGrid_UserSelectionChanged(object sender, UserSelectedEventArgs e)
        {
            // Add starts disabled in the designer and then follows each selection change the grid
            // reports.
            btnAddFunction.Enabled = e.IsSelected;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Hides the confirmation shown by btnAddFunction_Click; the timer is not stopped here,
            // so it keeps ticking every second and each tick hides the label again.
            LblAdded.ForeColor = Color.Red;
            LblAdded.Visible = false;
        }
    }
}
