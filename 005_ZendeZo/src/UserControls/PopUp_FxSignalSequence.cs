/*
 * Shows a modal dialog whose embedded grid lists either a given set of sequences or candidate
 * signals, and returns what the user picked. The sequence constructor passes its list straight to
 * the grid. The signal constructor asks FxSignalsFinder for candidates, removes the excluded ones
 * in MakeSelectList, and shows the rest. If nothing remains, it shows a message box and flags the
 * form so that OnShown cancels and hides it. Closing stores the grid settings and the window
 * bounds in one static PopUpSettings object shared by every instance of this form, so the next
 * dialog opens where the last one closed.
 */
using ConfigLoader;
using LanguageDataLoader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ZendeZo.UserControls
{
    public partial class PopUp_FxSignalSequence : System.Windows.Forms.Form
    {

		#region popup position settings

		/// <summary>
		/// The static constructor creates the single shared instance, and HasValue stays false
		/// until a form first closes, so on the first showing LoadPSettings leaves the designer's
		/// CenterParent placement in effect.
		/// </summary>
		private class PopUpSettings
		{
			private static PopUpSettings _popSettings;

			public bool HasValue { get; set; }

			public PopUpSettings()
			{
				HasValue = false;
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

			public FormStartPosition StartPosition { get; set; }

			public Rectangle Bounds { get; set; }
		}

		private PopUpSettings PSettgins
		{
			get
			{
				return PopUpSettings.GetInstance();
			}
		}

		private void LoadPSettings()
		{
			if (PSettgins.HasValue)
			{
				this.Location = PSettgins.Location;
				// Bounds also carries a location, so the stored bounds decide the final position
				// and the line before only matters if they differ.
				this.Bounds = PSettgins.Bounds;
			}
		}

		/// <summary>
		/// This runs from OnClosing on every close, OK or cancel, so the last window position is
		/// always the one remembered.
		/// </summary>
		private void StorePSettings()
		{
			PSettgins.Location = this.Location;
			PSettgins.Bounds = this.Bounds;
			PSettgins.HasValue = true;
		}

		#endregion
		public bool AllowMultipleSelection
		{
			get
			{
				return this.fxSequenceGrid.AllowMultipleSelection;
			}
			set
			{
				this.fxSequenceGrid.AllowMultipleSelection = value;
			}
		}

		private FunctionConfig myFunctions = FunctionConfig.GetInstance();
		private ConfigLoader.FindDupSignal What;
		private Fx_Signal _fxSignalToEdit = new Fx_Signal();
		private ZendeZo.Helpers.FxSignalsFinder _fxSignalUtils = ZendeZo.Helpers.FxSignalsFinder.GetInstance();
		List<Fx_Signal> SelectList = new List<Fx_Signal>();
		/// <summary>
		/// These are handed to FindPossibleSignals; they stay at -1 for the sequence constructor
		/// and for an intruder helper.
		/// </summary>
		int ModuleIDtoFind = -1;
		int ModuleIOtofind = -1;
		bool cancel;
		/// <summary>
		/// Starts true and only the Init methods clear it, so a form not initialised through them
		/// is cancelled and hidden when shown.
		/// </summary>
		bool _noSignalAvailable = true;

		public PopUp_FxSignalSequence() : base()
		{
		}

		/// <summary>
		/// public constructor for sequence builder
		/// </summary>
		public PopUp_FxSignalSequence(string[] Captions, ConfigLoader.FindDupSignal Stype, List<Fx_Signal> ExcludeList, List<ConfigLoader.Sequence> editHelper) : this()
		{
			this.InitializeComponent();
			this.ModuleIDtoFind = -1;
			this.ModuleIOtofind = -1;
			this.What = Stype;
			InitThisSequence(Captions, Stype, ExcludeList, editHelper);
		}

		/// <summary>
		/// public constructor for signal selector
		/// </summary>
		public PopUp_FxSignalSequence(string[] Captions, ConfigLoader.FindDupSignal Stype, List<Fx_Signal> ExcludeList, ZendeZo.UserControls.Base.EditSignalsHelper editHelper, int ModuleId, int IoNumber) : this()
		{
			this.InitializeComponent();
			this.AllowMultipleSelection = true;
			//InitializeComponent will overwrite allow multiple selection, so it must be after
			if (editHelper != null)
			{
				// An intruder helper drops the module and IO filter, while any other helper, or
				// none, searches with the given ModuleId and IoNumber.
				if (editHelper.IsIntruder)
				{
					this.ModuleIDtoFind = -1;
					this.ModuleIOtofind = -1;

				}
				else
				{
					this.ModuleIDtoFind = ModuleId;
					this.ModuleIOtofind = IoNumber;
				}
			}
			else {
					this.ModuleIDtoFind = ModuleId;
					this.ModuleIOtofind = IoNumber;
			}
			this.What = Stype;
			InitThis(Captions, Stype, ExcludeList, editHelper);
		}

		/// <summary>
		/// Captions must have at least eight entries, since indexes 0, 1, 6 and 7 are read here and
		/// the whole array goes to the grid. The flag is cleared even for an empty list, so a
		/// sequence dialog always opens.
		/// </summary>
		private void InitThisSequence(string[] Captions, FindDupSignal Stype, List<Fx_Signal> ExcludeList, List<Sequence> sequenceList)
		{
			Text = Captions[0];
			label1.Text = Captions[1];
			button_ok.Text = Captions[6];
			button_cancel.Text = Captions[7];

			this.fxSequenceGrid.SetCaptions(Captions);

			var lenList = sequenceList.Count;
			this.fxSequenceGrid.ShowFxSequence(sequenceList, Captions);
			this._noSignalAvailable = false;
		}

		private void InitThis(string[] Captions, FindDupSignal Stype, List<Fx_Signal> ExcludeList, ZendeZo.UserControls.Base.EditSignalsHelper editHelper)
		{
			Text = Captions[0];
			label1.Text = Captions[1];
			button_ok.Text = Captions[6];
			button_cancel.Text = Captions[7];

			this.fxSequenceGrid.SetCaptions(Captions);

			// In either branch, an empty candidate list shows Captions[1] and Captions[2] in a
			// message box and leaves the form marked for automatic cancel.
			if (editHelper != null && editHelper.SelectedSignal != null && editHelper.SelectedSignal.Fx_ID >= 0)
			{
				var _foundSignals = _fxSignalUtils.FindPossibleSignals(Stype, ModuleIDtoFind, this.ModuleIOtofind);
				MakeSelectList(_foundSignals.Signals, ExcludeList);

				if (SelectList != null && SelectList.Count > 0)
				{
					this.fxSequenceGrid.ShowFxSignals(SelectList, _foundSignals.InvertAllowed, editHelper);
					_noSignalAvailable = false;
				}
				else
				{
					MessageBox.Show(Owner, Captions[1] + Environment.NewLine + Captions[2], Text, MessageBoxButtons.OK);
					_noSignalAvailable = true;
				}
			}
			else
			{
				var _foundSignals = _fxSignalUtils.FindPossibleSignals(Stype, ModuleIDtoFind, this.ModuleIOtofind);
				MakeSelectList(_foundSignals.Signals, ExcludeList);
				if (SelectList != null && SelectList.Count > 0)
				{
					this.fxSequenceGrid.ShowFxSignals(SelectList, _foundSignals.InvertAllowed, editHelper);
					_noSignalAvailable = false;
				}
				else
				{
					MessageBox.Show(Owner, Captions[1] + Environment.NewLine + Captions[2], Text, MessageBoxButtons.OK);
					_noSignalAvailable = true;
				}	
			}
		}

		private void cbo_SignalList_SelectedIndexChanged(Object sender, EventArgs e)
		{
			cancel = false;
			cancel = true;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			this.fxSequenceGrid.StoreSettings();

			StorePSettings();
			base.OnClosing(e);
		}

		/// <summary>
		/// Returning before base.OnShown means the Shown event is not raised, so the grid's saved
		/// settings are not loaded for a form with nothing to show.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			if (_noSignalAvailable)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Hide();
				return;
			}
			else
			{
				this.LoadPSettings();
				base.OnShown(e);
			}
		}

		/// <summary>
		/// makes sure that the signals to exclude
		/// are left out of SelectList
		/// </summary>
		/// <param name="possibleSignals">list of all possble 
		/// signals for component</param>
		/// <param name="toExclude">list of the selected active 
		/// signals which are excluded from the selection</param>
		private void MakeSelectList(IList<Fx_Signal> possibleSignals,
								IList<Fx_Signal> toExclude)
		{

			// SelectList is appended to, not cleared, so it holds this call's result only because
			// each form fills it once. For example, candidate Fx_ID 3 with the same origin and sub
			// signal as an exclude entry is dropped, but is kept if that entry has Fx_ID -1 or is
			// null.
			if (toExclude == null)
			{
				SelectList.InsertRange(0, possibleSignals);
			}
			else
			{
				bool include;
				foreach (var signal in possibleSignals)
				{
					include = true;
					foreach (Fx_Signal f in toExclude)
					{
						//1. check signal validity indirect
						if (f != null && f.Fx_ID >= 0 &&
						//2. check same function, component and position
							signal.Fx_ID == f.Fx_ID &&
							signal.Signal_Origin == f.Signal_Origin &&
							signal.FxSubSignal == f.FxSubSignal
							)
						{
							include = false;
						}
					}
					if (include)
					{
						SelectList.Add(signal);
					}
				}
			}
		}


		/// <summary>
		/// For a modal form, setting DialogResult ends the dialog, so Escape cancels even when a
		/// control has focus.
		/// </summary>
		private void SignalSelector_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			//Es wird gepürft ob die Taste Escape gedrückt wurde
			if (e.KeyCode == Keys.Escape)
			{
				//Das Propert DiaLogResult wird auf das Ergebnis Cancel gesetzt.
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void Num_DesarmTime_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cancel = false;
				Close();
			}
		}

		private void num_PirPulses_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cancel = false;
				Close();
			}
		}

		/// <summary>
		/// Clears the cancel flag and leaves OK as the dialog result, which is set after Close is
		/// called.
		/// </summary>
		private void button_ok_Click(object sender, EventArgs e)
		{
			cancel = false;
			Close();
			DialogResult = DialogResult.OK;
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			Close();
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Wired to the form and both buttons, and KeyPreview lets the form see keys first. Enter
		/// saves the grid settings before closing, and OnClosing saves them again.
		/// </summary>
		private void cbo_SignalList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				cancel = false;
				this.fxSequenceGrid.StoreSettings();
				Close();
				DialogResult = DialogResult.OK;
			}
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void SignalSequence_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Marks the dialog as cancelled until an OK path clears the flag, then restores the grid's
		/// general settings before its selection settings.
		/// </summary>
		private void PopUp_FxSignalSequence_Shown(object sender, EventArgs e)
		{
			cancel = true;

			this.fxSequenceGrid.LoadSettings();
			this.fxSequenceGrid.SelectedLoadSettings();

			
		}

		/// <summary>
		/// Read these results after the dialog closes, since both only forward to the grid's
		/// current selection.
		/// </summary>
		public IList<Sequence> GetSelectedSequence()
		{
			return this.fxSequenceGrid.GetSelectedSequence();
		}

		public IList<Fx_Signal> GetSelectedSignals() { 
			return this.fxSequenceGrid.GetSelectedSignals();
		}

		private void PopUp_FxSignalSequence_Resize(object sender, EventArgs e)
		{
			
		}

	}
}
