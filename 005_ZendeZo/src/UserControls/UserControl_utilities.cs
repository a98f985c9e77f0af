/*
 * Shared helpers for the function-editing controls. They fill list boxes with signal names and run
 * the signal-selection popups that add, edit and remove signals or timed sequences. They also set
 * and format numeric and time values, and build HTML table rows for a summary. Around each popup
 * they keep the signals' used flags in step with the lists: the flags of signals being replaced
 * are cleared first, the chosen signals are marked used with the owning function id, and several
 * paths mark the old signals used again on cancel. The edit methods raise FunctionConfig's
 * data-changed event when their dialog returns OK. The HTML helpers each return five-cell table
 * rows for the table opened by GetHtmlTable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;
using ZendeZo.UserControls.Base;
using ConfigLoader;
using Common;
using ConfigLoader;
using ConfigLoader;
using Common;
using Common;
using ConfigLoader;
using S=ConfigLoader.SignalConfig;
using System.Runtime.CompilerServices;




namespace ZendeZo.UserControls
{
       /// <summary>
       /// Holds no state apart from the sequence fields at the end. Each AddSequenceList call
       /// overwrites Cap, the target list box and the result list, so one instance can serve many
       /// controls as long as sequence sessions do not overlap.
       /// </summary>
       public class UserControl_utilities
	{
		#region GUI-controls
		//
		// ---- Common Text variables in HTML Format
		private const string CrLf = "\r\n";
		private const string HtmlLine = "<HR WIDTH=\"100%\" SIZE=\"1\">";
        /// <summary>
        /// Closes the table opened by GetHtmlTable, together with the body and html elements.
        /// </summary>
        private const string HtmlTableEnd = "</table></body></html>";
		//
		#endregion
        //




		#region listbox stuff

        public bool RemoveSignal(string title, string Info)
        {
            // MessageBox.Show takes the text first, so title becomes the message body and Info
            // plus " ? " becomes the caption. Only OK returns true; Cancel or closing the box
            // returns false.
            var icon = MessageBoxIcon.Question;
            var buttons = MessageBoxButtons.OKCancel;
            var result = MessageBox.Show(title, Info + " ? ", buttons, icon);

            if (result == DialogResult.OK)
            {
                return true; 
            }

            return false;
        }


        /// <summary>
        /// Rebuilds the box from signals, skipping null entries, negative Fx_ID values and empty
        /// names. If anything is skipped, box positions no longer match list positions. The box is
        /// cleared even when false is returned for a null or empty list.
        /// </summary>
        public bool Fill_Listbox_with_signals(ref ListBox listbox, List<Fx_Signal> signals)
        {
            listbox.Items.Clear(); // clear the list first

            if (signals != null && signals.Count > 0)
            {
                foreach (Fx_Signal fx in signals)
                {
                    if (fx != null && fx.Fx_ID >= 0)
                    {
                        string Signalname = fx.GetName(fx);
                        if (Signalname != null && Signalname != "")
                        {
                            listbox.Items.Add(Signalname);
                        }
                    }
                }

                return true; 
            }
            return false;
        }

        /// <summary>
        /// Shows exactly one signal. Unlike the list overload, the name is added even if it is
        /// empty. A null signal or a negative Fx_ID leaves the box empty and returns false.
        /// </summary>
        public bool Fill_Listbox_with_signals(ref ListBox listbox, Fx_Signal signal)
        {
            listbox.Items.Clear(); // clear the list first

            if (signal != null && signal.Fx_ID >= 0)
            {
                string Signalname = signal.GetName( signal);

                listbox.Items.Add(Signalname);

                return true;
            }
            return false;
        }



        /// <summary>
        /// Removes the selected entry after confirmation, using the box index as the index into
        /// signallist. Both must therefore hold the same items in the same order. The signal is
        /// marked unused for ThisFxId before it leaves both collections.
        /// </summary>
        public bool RemoveListItem(ref ListBox listbox, List<Fx_Signal> signallist, string Msg_Remove, int ThisFxId)
        {
            Fx_Signal fx = new Fx_Signal();

            // Short-circuit order matters: with no selection the confirmation box is never shown.
            if (listbox.SelectedIndex >= 0 && RemoveSignal(listbox.Text, Msg_Remove))
            {
                int index = listbox.SelectedIndex;

                fx = signallist[index];
                fx.SetSignalUsed(fx, false, ThisFxId);
                signallist.RemoveAt(index);
                listbox.Items.RemoveAt(index);
                return true;
            }
 
            return false; 
        }


        /// <summary>
        /// Confirms, then marks the passed signal unused and empties the box. signal is not passed
        /// by ref, so the caller's own variable still references the signal afterwards.
        /// </summary>
        public bool RemoveListItem(ref ListBox listbox, Fx_Signal signal, string Msg_Remove, int ThisFxId)
        {
            Fx_Signal fx = new Fx_Signal();

            if (listbox.SelectedIndex >= 0 && RemoveSignal(listbox.Text, Msg_Remove))
            {
                fx.SetSignalUsed(signal, false, ThisFxId);
                listbox.Items.Clear();
                return true;
                
            }

            return false;
        }



		//
		// popup dialog to select a new item
		public bool AddListItem(ref ListBox listbox,
			ref List<Fx_Signal> signals,
			List<Fx_Signal> FilterList, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId)
		{
			//
			// change the cursor
			Application.UseWaitCursor = true;
			// DoEvents pumps pending window messages so the wait cursor appears before the popup
			// is built.
			Application.DoEvents();
			//
			// Clear the signals and reset the "used" flag
			if (signals.Count > 0)
			{
				// Each currently chosen signal that also appears in FilterList is marked unused,
				// using the signal's own Fx_ID rather than ThisFxId, and is taken out of
				// FilterList before FilterList is handed to the popup.
				foreach (Fx_Signal fx in signals)
				{
					if (FilterList.Contains(fx))
					{
						fx.SetSignalUsed(fx, false, fx.Fx_ID);
						FilterList.Remove(fx);
					}
				}
				//
				signals.Clear();
				// Existing picks are discarded, so the popup result replaces the whole selection
				// instead of appending to it.
				listbox.Items.Clear();
			}
			//
			PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext, allowedsignaltype, FilterList, null);
            // Becomes true once at least one valid signal (non-null, Fx_ID >= 0) has been added,
            // on either the OK or the cancel path.
            bool Found = false;
			//
			// set back to normal
			Application.UseWaitCursor = false;
			Application.DoEvents();
			//
			if (SignalPopUp.ShowDialog() == DialogResult.OK)
			{
				// Each valid pick is marked used for ThisFxId and appended to both signals and the
				// box, which keeps their indexes aligned for RemoveListItem.
				foreach (Fx_Signal fx in SignalPopUp.GetSelectedSignals())
				{
					if (fx != null && fx.Fx_ID >= 0)
					{
						Found = true; 
						fx.SetSignalUsed(fx, true, ThisFxId);
						//
						signals.Add(fx);
						listbox.Items.Add(fx.GetName(fx));
					}
				}
				//
			}
			else
			{
				// Try to add a paused signal on cancel the dialog.
				// If it is not possible to handle this signal 
				// it is removed from the lists
				foreach (Fx_Signal fx in StartForm.SignalTocheckCancelAdded)
				{
					// On cancel, the signals in StartForm.SignalTocheckCancelAdded are added
					// instead and marked used the same way. If that collection is empty, the
					// earlier selection stays cleared and false is returned.
					if (fx != null && fx.Fx_ID >= 0)
					{
						Found = true;
						fx.SetSignalUsed(fx, true, ThisFxId);
						//
						signals.Add(fx);
						listbox.Items.Add(fx.GetName(fx));
						//
					}
				}
			}
			return Found;
		}


        /// <summary>
        /// Replaces a single signal through a single-selection popup. Because signal is ref, the
        /// caller's variable receives the chosen signal. Returns true only when a valid signal came
        /// from the OK selection or from StartForm.SignalTocheckCancelAdded on cancel.
        /// </summary>
        public bool AddListItem(ref ListBox listbox,
			ref Fx_Signal signal,
			List<Fx_Signal> FilterList, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId)
		{
			//
			// change the cursor
			Application.UseWaitCursor = true;
			Application.DoEvents();
			//
			// Clear the signals and reset the "used" flag
			if(signal != null && signal.Fx_ID >= 0)
			{
				// The current signal is released before the popup opens: it is marked unused here,
				// then dropped from FilterList, and the box is emptied.
				signal.SetSignalUsed(signal, false, ThisFxId);
			}
			
			// Removal from FilterList does not depend on Fx_ID; only a null signal skips it.
			if (signal != null && FilterList.Contains(signal))
			{
					FilterList.Remove(signal);
			}
			listbox.Items.Clear();
			//
			PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext,
			                                                          allowedsignaltype,
			                                                          FilterList,
			                                                          EditSignalsHelper.GetDummy(signal));
			SignalPopUp.AllowMultipleSelection = false;
            bool Found = false;
			//
			// set back to normal
			Application.UseWaitCursor = false;
			Application.DoEvents();
			//
			if (SignalPopUp.ShowDialog() == DialogResult.OK)
			{
				listbox.Items.Clear();
				// If the popup returns several signals, every valid one is added to the box and
				// marked used, but signal ends up as the last one.
				foreach (Fx_Signal fx in SignalPopUp.GetSelectedSignals())
				{
					if (fx != null && fx.Fx_ID >= 0)
					{
                        Found = true; 
						listbox.Items.Add(fx.GetName(fx));
						// Assigning Text on a ListBox selects the item with that text, so the
						// added name becomes the selection.
						listbox.Text = fx.GetName(fx);
						fx.SetSignalUsed(fx, true, ThisFxId);
						//

						signal = fx;
					}
				}
				//
			}
			else
			{
				// Try to add a paused signal on cancel the dialog.
				// If it is not possible to handle this signal 
				// it is removed from the lists
				foreach (Fx_Signal fx in StartForm.SignalTocheckCancelAdded)
				{
					// On cancel, any valid signals in StartForm.SignalTocheckCancelAdded are
					// taken, and the last one becomes signal.
					if (fx != null && fx.Fx_ID >= 0)
					{
                        Found = true; 
						fx.SetSignalUsed(fx, true, ThisFxId);

						signal = fx;
						//
						listbox.Items.Add(fx.GetName(fx));
						//
					}
				}				
			}
			return Found;
		}
        /// <summary>
        /// Module-bound variant. The popup receives ModuleId and ModuleIOnumber and no edit helper.
        /// On cancel the box keeps its old entries, because it is only cleared on OK.
        /// </summary>
        public bool AddListItem(ref ListBox listbox,
            ref Fx_Signal signal,
            List<Fx_Signal> FilterList, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId, int ModuleId, int ModuleIOnumber)
        {
            //
            // change the cursor
            Application.UseWaitCursor = true;
            Application.DoEvents();
            //
            // Clear the signals and reset the "used" flag
            if (signal != null && signal.Fx_ID >= 0)
            {
                signal.SetSignalUsed(signal, false, ThisFxId);
            }



            // Unlike the overload above, the signal is not removed from FilterList; when nothing
            // valid is chosen it is marked used again below.
            PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext,
                                                                      allowedsignaltype,
                                                                      FilterList,
                                                                      null, ModuleId, ModuleIOnumber);
            SignalPopUp.AllowMultipleSelection = false;
            bool Found = false;
            //
            // set back to normal
            Application.UseWaitCursor = false;
            Application.DoEvents();
            //
            if (SignalPopUp.ShowDialog() == DialogResult.OK)
            {
                listbox.Items.Clear();
                foreach (Fx_Signal fx in SignalPopUp.GetSelectedSignals())
                {
                    if (fx != null && fx.Fx_ID >= 0)
                    {
                        Found = true;
                        listbox.Items.Add(fx.GetName(fx));
                        listbox.Text = fx.GetName(fx);
                        //
                        signal = fx;
                        fx.SetSignalUsed(fx, true, ThisFxId);


                    }
                }
                //
            }
            // Covers both a cancel and an OK with no valid pick. For example, the user cancels, so
            // Found stays false, and the previous signal, still held in signal, is marked used
            // again for ThisFxId before false is returned.
            if (!Found && signal != null && signal.Fx_ID >= 0)
            {
                signal.SetSignalUsed(signal, true, ThisFxId);
            }

            return Found;
        }


		#endregion



		#region public events

		//
		// ---- Methods
		public void EditSignal(ref ListBox listbox, ref List<Fx_Signal> signallist, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId)
		{
			// Works only while an entry is selected. Every flag in signallist is cleared, and the
			// popup edits through an EditSignalsHelper built from the list and the selected
			// signal. On OK, both the list and the box are rebuilt from the popup result.
			Application.UseWaitCursor = true;
			Application.DoEvents();
			if (listbox.SelectedIndex >= 0)
			{
				// clear all used signals, will be reset on cancel
				foreach (Fx_Signal s in signallist)
				{
					// The flags are set again later: on OK for the new picks, or on Cancel for the
					// unchanged list.
					s.SetSignalUsed(s, false, ThisFxId);
				}				
				//
				int SelectedIndex = listbox.SelectedIndex;
				if (SelectedIndex == -1)
					SelectedIndex = 0;
				//
				Fx_Signal DummyEntry = signallist[SelectedIndex];
				// signallist[SelectedIndex] relies on the box and the list sharing indexes.
				EditSignalsHelper Edit = new EditSignalsHelper(signallist, DummyEntry);
				PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext, allowedsignaltype, null, Edit);
				//
				// set back to normal
				Application.UseWaitCursor = false;
				Application.DoEvents();
				//
				if (SignalPopUp.ShowDialog() == DialogResult.OK)
				{
					//
                    FunctionConfig fns = FunctionConfig.GetInstance(); 
					// The whole list is replaced, not just the edited entry, so only signals in
					// the popup result remain afterwards.
					listbox.Items.Clear();
					signallist.Clear();
					foreach (Fx_Signal fx in SignalPopUp.GetSelectedSignals())
					{
						if (fx != null && fx.Fx_ID >= 0)
						{

							listbox.Items.Add(fx.GetName(fx));
							listbox.Text = fx.GetName(fx);
							fx.SetSignalUsed(fx, true, ThisFxId);
							//
							signallist.Add(fx);
						}

                      
					}
					// Raised once for ThisFxId after the rebuild, even when the popup returned no
					// signals.
					fns.RaiseEventFxDataChanged(ThisFxId);
					//

				}
				// Checked separately from the OK branch. On Cancel, signallist is still the
				// original list, so its signals get their used flags back.
				if (SignalPopUp.DialogResult == DialogResult.Cancel)
				{
				    // restore used status
					foreach (Fx_Signal s in signallist)
					{
						s.SetSignalUsed(s, true, ThisFxId);
					}
				}
				//

			}
		}

		/// <summary>
		/// Single-signal edit. Signal is ref and becomes the chosen signal, or null when the popup
		/// returns an empty selection on OK.
		/// </summary>
		public void EditSignal(ref ListBox listbox,
		                       ref Fx_Signal Signal, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId)
		{
			Application.UseWaitCursor = true;
			Application.DoEvents();

			if (listbox.SelectedIndex >= 0)
			{
				int SelectedIndex = listbox.SelectedIndex;
				//
				Fx_Signal DummyEntry = Signal;


                EditSignalsHelper Edit = new EditSignalsHelper();
                // Only SelectedSignal is set on the helper, whereas the list overload also hands
                // over the list.
                Edit.SelectedSignal = DummyEntry;

				
				PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext, allowedsignaltype, null, Edit);
                // The current signal is released after the popup is constructed but before it is
                // shown.
                DummyEntry.SetSignalUsed(DummyEntry, false, ThisFxId);

                SignalPopUp.AllowMultipleSelection = false;
				//
				// set back to normal
				Application.UseWaitCursor = false;
				Application.DoEvents();
				//
				if (SignalPopUp.ShowDialog() == DialogResult.OK)
				{
					FunctionConfig fns = FunctionConfig.GetInstance(); 
					//
					listbox.Items.Clear();
					IList<Fx_Signal> Selected = SignalPopUp.GetSelectedSignals();
					//

					if (Selected.Count == 0)
					{
						// With an empty OK result, the caller's signal is cleared and the box
						// stays empty.
						Signal = null;
					}
					//
					foreach (Fx_Signal fx in Selected)
					{
						if (fx != null && fx.Fx_ID >= 0)
						{


							Signal = fx;
							//
							listbox.Items.Add(fx.GetName(fx));
							listbox.Text = fx.GetName(fx);
							fx.SetSignalUsed(fx, true, ThisFxId);
							//
						}
					}
					fns.RaiseEventFxDataChanged(ThisFxId);
					//
				}
				// On Cancel, Signal still holds the original object, which is marked used again.
				if (SignalPopUp.DialogResult == DialogResult.Cancel)
				{
					Signal.SetSignalUsed(Signal, true, ThisFxId);
				}

			}
			
		}
		#endregion
		//
		#region specific events
			//
			public List<Sequence> AddSequenceList(ref List<Sequence> ListSequence,
			                                      List<Fx_Signal> ListSignal,
			                                      string[] PUtext, 
			                                      FindDupSignal allowedsignaltype, ListBox lstSequenze)
			{
			    // Prepares one popup session. Cap keeps PUtext for GetSequenceAction, and
			    // sequenceToAdd is emptied so that only this session's sequences are returned.
			    sequenceToAdd.Clear();
				Cap = PUtext;
				Application.UseWaitCursor = true;
				Application.DoEvents();
				PopUp_FxSignalSequenceAdd SignalAddPopUp = new PopUp_FxSignalSequenceAdd(PUtext, allowedsignaltype, null);
				//
				// set back to normal
				Application.UseWaitCursor = false;
				Application.DoEvents();
				_rifListBoxSequenze = lstSequenze;
				// The handler is attached only while the modal dialog runs. Removing it with a new
				// delegate works because delegates to the same method on the same instance compare
				// equal.
				SignalAddPopUp.UserSequenceChanged += new EventHandler<SequenceAddEventArgs>(sv_UserSequenceChanged);
				SignalAddPopUp.ShowDialog();
				SignalAddPopUp.UserSequenceChanged -= new EventHandler<SequenceAddEventArgs>(sv_UserSequenceChanged);
				// Cleared so the field holds no reference to the caller's box between calls. The
				// list returned next is the sequenceToAdd field itself, so the next call empties
				// what an earlier caller received unless that caller copied it.
				_rifListBoxSequenze = null;
				//
				return sequenceToAdd;
			}
		
			/// <summary>
			/// Runs for each sequence the popup reports. It stores the sequence, marks its signal
			/// used with the signal's own Fx_ID, and appends a formatted row to the box set by
			/// AddSequenceList.
			/// </summary>
			private void sv_UserSequenceChanged(object sender, SequenceAddEventArgs e)
			{
				Sequence newSequence = (Sequence)e.Sequence;
				sequenceToAdd.Add(newSequence);
				newSequence.Signal.SetSignalUsed(newSequence.Signal, true, newSequence.Signal.Fx_ID);
				string s = FormatSequence(newSequence);
				_rifListBoxSequenze.Items.Add(s);
			}
		//
		private string FormatSequence(Sequence Sq)
		{
			// Builds one fixed-width row: the name cut or padded to 35 characters, three spaces,
			// the action padded to 16, the delay padded to 15, then a dot. For example, a
			// five-character name gets 30 trailing spaces before the action. A sequence with no
			// signal gives an empty string.
			string SingleString = "";
			string signalname = "";
			string signalAction = "";
			string Delay= "";
			string signalActionTmp ="";
			string signalNameTmp="";
			//
			
			if (Sq.Signal != null)
			{
				signalname = Sq.Signal.GetName(Sq.Signal);
				if (signalname.Length >= 35)
				{
					signalNameTmp = signalname.Substring(0, 35);
				}
				else
				{
					signalNameTmp = signalname.PadRight(35);
				}

				if (signalname != null)
				{
					signalAction = GetSequenceAction(Sq);
					signalActionTmp = signalAction.PadRight(16);
					Delay = GetSequenceDelay(Sq).PadRight(15);
					//
					SingleString = SingleString + signalNameTmp + "   " + signalActionTmp + Delay + ".";
				}
			}
			//
			return SingleString;
		}
        //
        private string GetSequenceDelay(Sequence Sq)
        {
            // Pause is split into minutes and remaining seconds and shown as MM:SS. For example,
            // 125 gives 2 and 5, formatted "02:05"; minutes above 99 simply widen the first field.
            int Minute = Sq.Pause / 60;
            int Sekunde = Sq.Pause - (Minute * 60);
            //
            return Minute.ToString("00") + ":" + Sekunde.ToString("00");
        }
        //
        private string GetSequenceAction(Sequence Sq)
        {
            // Picks a caption from Cap, the PUtext array kept by AddSequenceList, by signal-type
            // string and Action, so Cap needs at least 36 entries. For example, "Fx_Alarm" with
            // Action 1 yields Cap[27]. An unlisted Action falls to that type's default. Unknown
            // types give Cap[20] for Action 0 and Cap[19] otherwise.
            switch (Sq.SignalArt)
            {

                case "Fx_Dimmer":
                    int verz = Sq.Action;

                    switch (verz)
                    {
                        case 0:
                            return Cap[20];

                        case 1:
                            return Cap[21];
                        case 2:
                            return Cap[22];

                        case 3:
                            return Cap[23];
                        case 4:
                            return Cap[24];

                        default:
                            return Cap[25];

                    }
                case "Fx_Alarm":

                    int ver = Sq.Action;
                    switch (ver)
                    {
                        case 0:
                            return Cap[26];

                        case 1:
                            return Cap[27];
                        case 2:
                            return Cap[28];
                        default:
                            return Cap[29];
                    }

                // Both types share two captions: Action 0 gives Cap[30], and any other value gives
                // Cap[31].
                case "Fx_Rollerblind":
                case "Fx_Window":
                    int verz2 = Sq.Action;

                    switch (verz2)
                    {
                        case 0:
                            return Cap[30];

                        default:
                            return Cap[31];
                    }
                case "Fx_TempReg":

                    switch (Sq.Action)
                    {
                        case 0:
                            return Cap[32];
                        case 1:
                            return Cap[33];
                        case 2:
                            return Cap[34];
                        default:
                            return Cap[35];
                    }

                default:
                    if (Sq.Action == 0)
                    {
                        return Cap[20];
                    }
                    else
                    {
                        return Cap[19];
                    }

            }
        }
        /// <summary>
        /// Here listbox is the sequence list itself. On OK, the caller's list object is emptied and
        /// refilled in place from the popup's result; otherwise it is left unchanged.
        /// </summary>
        public void EditSequenceSignal(ref List<Sequence> listbox,
			                               ref List<Fx_Signal> signallist,
			                               string[] PUtext, 
			                               FindDupSignal allowedsignaltype, int ThisFxId)
			{
				Application.UseWaitCursor = true;
				Application.DoEvents();
				if (listbox.Count >= 0)
				{
					Fx_Signal DummyEntry = null;
					EditSignalsHelper Edit = new EditSignalsHelper(signallist, DummyEntry);
					// now restructure the sequences
					PopUp_FxSignalSequence Popup = new PopUp_FxSignalSequence(PUtext, allowedsignaltype, null, listbox);
					// set back to normal
					Application.UseWaitCursor = false;
					Application.DoEvents();

					//
					if (Popup.ShowDialog() == DialogResult.OK)
					{
					    // 1st clear all to restore read only signals
					    foreach (Sequence sq in listbox)
                        {
                         // Old signals are released with their own Fx_ID before the list is
                         // cleared. Signals dropped in the popup therefore stay unused, while kept
                         // ones are marked again below.
                         sq.Signal.SetSignalUsed(sq.Signal, false, sq.Signal.Fx_ID);
                         }	
						FunctionConfig fns = FunctionConfig.GetInstance();
						//

						listbox.Clear();

						IList<Sequence> Selected = Popup.GetSelectedSequence();
						foreach (Sequence sq in Selected)
						{
							listbox.Add(sq);
							sq.Signal.SetSignalUsed(sq.Signal, true, sq.Signal.Fx_ID);
							// The change event is raised once per sequence, for that sequence's
							// signal. A signal used in several sequences therefore raises it
							// several times.
							fns.RaiseEventFxDataChanged(sq.Signal.Fx_ID);
                            //
						}
					}
				}
			}
		//
		public bool Fill_Listbox_with_signals(ref ListBox listbox, List<Fx_Signal> signals, bool Intruder)
		{
			// Differs from the first list overload only in adding names without checking for null
			// or empty.
			listbox.Items.Clear(); // clear the list first
			//
			if (signals != null && signals.Count > 0)
			{
				foreach (Fx_Signal fx in signals)
				{
					if (fx != null && fx.Fx_ID >= 0)
					{
						listbox.Items.Add(fx.GetName(fx));
					}
				}
				//
				return true;

			}
			return false;

		}
		/// <summary>
		/// Intruder variant. Existing entries are kept and new picks are appended to both signals
		/// and the box. Nothing is unmarked first, no wait cursor is shown, and Cancel adds
		/// nothing.
		/// </summary>
		public bool AddListItem(ref ListBox listbox,
			ref List<Fx_Signal> signals,
			List<Fx_Signal> FilterList, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId,  bool Intruder)
		{
            // The Intruder flag reaches the popup only through this helper.
            EditSignalsHelper Edit = EditSignalsHelper.GetDummy(Intruder);
			PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext, allowedsignaltype, FilterList, Edit);
            bool Found = false;

			if (SignalPopUp.ShowDialog() == DialogResult.OK)
			{
				foreach (Fx_Signal fx in SignalPopUp.GetSelectedSignals())
				{
					if (fx != null && fx.Fx_ID >= 0)
					{
                        Found = true;
                        fx.SetSignalUsed(fx, true, ThisFxId);
						//
						signals.Add(fx);
						//
						listbox.Items.Add(fx.GetName(fx));
					}
				}
				//

			}
			return Found;
		}
		/// <summary>
		/// Intruder variant of the list edit. The helper carries the selected signal, the full list
		/// and IsIntruder, and the wait cursor is not used.
		/// </summary>
		public void EditSignal(ref ListBox listbox, ref List<Fx_Signal> signallist, string[] PUtext, FindDupSignal allowedsignaltype, int ThisFxId, bool Intruder)
		{
			if (listbox.SelectedIndex >= 0)
			{
				int SelectedIndex = listbox.SelectedIndex;
				//
				Fx_Signal DummyEntry = signallist[SelectedIndex];
				//
				EditSignalsHelper Edit = new EditSignalsHelper();
				Edit.SelectedSignal = signallist[SelectedIndex];
				Edit.CurrentSignals = signallist;
				Edit.IsIntruder = Intruder;

                // clear all used signals, will be reset on cancel
                foreach (Fx_Signal s in signallist)
                {
                    s.SetSignalUsed(s, false, ThisFxId);
                }
				//
				PopUp_FxSignalEntry SignalPopUp = new PopUp_FxSignalEntry(PUtext, allowedsignaltype, null, Edit);
				//
				if (SignalPopUp.ShowDialog() == DialogResult.OK)
				{
					FunctionConfig fns = FunctionConfig.GetInstance(); 
					listbox.Items.Clear();
					signallist.Clear();
					foreach (Fx_Signal fx in SignalPopUp.GetSelectedSignals())
					{
						if (fx != null && fx.Fx_ID >= 0)
						{
							//
							listbox.Items.Add(fx.GetName(fx));
							listbox.Text = fx.GetName(fx);
							//
							signallist.Add(fx);
							fx.SetSignalUsed(fx, true, ThisFxId);
						}
					}
					fns.RaiseEventFxDataChanged(ThisFxId);
					//
				}
				//
				if (SignalPopUp.DialogResult == DialogResult.Cancel)
				{
					// restore usage status	
					foreach (Fx_Signal s in signallist)
                    {
                        // Cancel restores the flags on the unchanged list, as the non-intruder
                        // overload does.
                        s.SetSignalUsed(s, true, ThisFxId);
                    }				
				}
			}
		}
		//
		//
		// ------------------------------------------------
		// ---- Set numeric values the range of the input 
		//
		public void SetNumControl(ref NumericUpDown nud, int minv, int maxv, int setvalue, bool Valid)
		{
			// Set miniumum and maximum values
			nud.Minimum = minv;
			// The range is set before the value, so the checks below compare against the new
			// limits. If Valid is false, the text is turned red at the end, even for an in-range
			// value.
			nud.Maximum = maxv;
			//
			// if input is a time
			if (nud.DecimalPlaces == 1)
			{
				// Extra Check for maximum exceed
				//-----------------------------------
				decimal value = (decimal)(setvalue / 10 + 0.1 * (setvalue % 10));
				// Extra Check for maximum exceed
				//-----------------------------------
				if (value >= nud.Minimum && value <= nud.Maximum)
				{
					// With one decimal place, setvalue is read as tenths: 125 becomes 12 + 0.1 * 5
					// = 12.5. An in-range value shows in black; otherwise the control falls back
					// to Minimum and turns red.
					nud.Value = value;
					nud.ForeColor = Color.Black;
				}
				else
				{
					nud.Value = nud.Minimum;
					nud.ForeColor = Color.Red;
				}
				//
			}
			else
			{
				// Whole-number controls take setvalue unchanged, with the same black-or-red range
				// rule.
				if (setvalue >= nud.Minimum && setvalue <= nud.Maximum)
				{
					nud.Value = setvalue;
					nud.ForeColor = Color.Black;
				}
				else
				{
					nud.Value = nud.Minimum;
					nud.ForeColor = Color.Red;
				}
			}
			//
			if (Valid == false)
				nud.ForeColor = Color.Red;

		}
		//
		// ------------------------------------------------
		// ---- Set numeric values the range of the input 
		//
		//
		public void SetValue(int setvalue, ref NumericUpDown nud)
		{
			// if input is a time
			if (nud.DecimalPlaces == 1)
			{
				// Extra Check for maximum exceed
				//-----------------------------------
				decimal value = (decimal)(setvalue / 10 + 0.1 * (setvalue % 10));
				//
				if (value >= nud.Minimum && value <= nud.Maximum)
				{
					// Uses the same tenths conversion and black-or-red rule as SetNumControl, but
					// keeps the range the control already has.
					nud.Value = value;
					nud.ForeColor = Color.Black;
				}
				else
				{
					nud.Value = nud.Minimum;
					nud.ForeColor = Color.Red;
				}
				//
			}
			else
			{
				if (setvalue >= nud.Minimum && setvalue <= nud.Maximum)
				{
					nud.Value = setvalue;
					nud.ForeColor = Color.Black;
				}
				else
				{
					nud.Value = nud.Minimum;
					nud.ForeColor = Color.Red;
				}
			}
		}
		//
		// ------------------------------------------------
		// ---- Set numeric values the range of the input 
		//
		//
		public void SetValue(int setvalue, ref NumericUpDown nud, bool SetMin)
		{
			// if input is a time
			if (nud.DecimalPlaces == 1)
			{
				// Extra Check for maximum exceed
				//-----------------------------------
				decimal value = (decimal)(setvalue / 10 + 0.1 * (setvalue % 10));
				//
				if (value >= nud.Minimum && value <= nud.Maximum)
				{
					// Same tenths conversion, but out-of-range input is clamped, and the text
					// stays black. SetMin chooses the bound regardless of which side was exceeded:
					// with range 0..59 and SetMin true, 75 becomes 0.
					nud.Value = value;
					nud.ForeColor = Color.Black;
				}
				else
				{
					if (SetMin)
					{
						nud.Value = nud.Minimum;
						nud.ForeColor = Color.Black;
					}
					else
					{
						nud.Value = nud.Maximum;
						nud.ForeColor = Color.Black;
					}
				}
				//
			}
			else
			{
				if (setvalue >= nud.Minimum && setvalue <= nud.Maximum)
				{
					nud.Value = setvalue;
					nud.ForeColor = Color.Black;
				}
				else
				{
					if (SetMin)
					{
						nud.Value = nud.Minimum;
						nud.ForeColor = Color.Black;
					}
					else
					{
						nud.Value = nud.Maximum;
						nud.ForeColor = Color.Black;
					}
				}
			}
		}
		//
		// ------------------------------------------------
		// ---- Set numeric values the range of the input 
		//
		public void SetToMin(ref NumericUpDown nud)
		{
			nud.Value = nud.Minimum;
		}
		//
		public void SetToMax(ref NumericUpDown nud)
		{
			nud.Value = nud.Maximum;
		}
		//
		public void SetDelayValue(int TimeDelay,
			ref NumericUpDown Hour,
			ref NumericUpDown Min,
			ref NumericUpDown Sek)
		{
			//
			int StdIn = 0;
			int MinIn = 0;
			int SekIn = 0;
			//
			if (TimeDelay >= 0)
			{
				// TimeDelay is split into hours, minutes and seconds, so 3725 gives 1, 2 and 5,
				// and a negative delay leaves all three at 0. Each part goes through SetValue, so
				// an out-of-range part shows Minimum in red.
				StdIn = (int)(TimeDelay / 3600);
				MinIn = (int)((TimeDelay - (StdIn * 3600)) / 60);
				SekIn = (int)(TimeDelay - (MinIn * 60) - (StdIn * 3600));
			}
			//
			SetValue(StdIn, ref Hour);
			SetValue(MinIn, ref Min);
			SetValue(SekIn, ref Sek);
		}
		//
		public string FormatDelayValue(int TimeDelay)
		{
				//
			int StdIn = 0;
			int MinIn = 0;
			int SekIn = 0;
			//
			if (TimeDelay >= 0)
			{
				// Same split as SetDelayValue, returned as HH:MM:SS. For example, 3725 gives
				// "01:02:05", a negative delay gives "00:00:00", and hours above 99 widen the
				// first field.
				StdIn = (int)(TimeDelay / 3600);
				MinIn = (int)((TimeDelay - (StdIn * 3600)) / 60);
				SekIn = (int)(TimeDelay - (MinIn * 60) - (StdIn * 3600));
			}
			//
			return StdIn.ToString("00") + ":" + MinIn.ToString("00") + ":" + SekIn.ToString("00");
		}
		//
		public string FormatDelayValue(int TimeDelay, int n)
		{
			//
			int StdIn = 0;
			int MinIn = 0;
			int SekIn = 0;
			//
			if (TimeDelay >= 0)
			{
				StdIn = (int)(TimeDelay / 3600);
				MinIn = (int)((TimeDelay - (StdIn * 3600)) / 60);
				SekIn = (int)(TimeDelay - (MinIn * 60) - (StdIn * 3600));
			}
			//
			// Format the string according to number of digits selected
			switch (n)
			{
			    // normal value 3-digits
				case 3:
					// n chooses how many fields are printed. The shorter forms drop the higher
					// fields rather than folding them in, so 3725 gives "02:05" with n = 2 and
					// "05" with n = 1.
					return StdIn.ToString("00") + ":" + MinIn.ToString("00") + ":" + SekIn.ToString("00");

				// remove the hour digits
				case 2:
					return MinIn.ToString("00") + ":" + SekIn.ToString("00");
				    

				// remove min and hour set only seconds
				case 1:
					return SekIn.ToString("00");
				// invalid input
				default:
					return "---";
			}
			//
		}
		//
		public void SetMinSek(int minsek,
			ref NumericUpDown Min,
			ref NumericUpDown Sek)
		{
			//
			int MinIn = minsek / 60;
			// minsek is split into minutes and seconds (125 gives 2 and 5), and each part goes
			// through SetValue. There is no negative check, so -5 gives 0 minutes and -5 seconds.
			int SekIn = minsek - (MinIn * 60);

			//
			SetValue(MinIn, ref Min);
			SetValue(SekIn, ref Sek);
		}
		#endregion

		#region Html event functions
		//
		public string GetHtmlTable()
		{
			// Opens the report table; each row builder below emits five cells to fit it.
			return "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">";
		}

		public string GetHtmlData(string Data, string config, string Info)
		{
			string line = "";

			// The cell order differs from the parameter order: config goes in the second cell,
			// Info in the third and Data in the fourth, with the first and fifth cells empty.
			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td>" + config +"</td>";
			line = line + "<td>" + Info +  "</td>";
			line = line + "<td>" + Data + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
            //
			//
			return line;
		}



        /// <summary>
        /// Fills all five cells in argument order.
        /// </summary>
        public string GetHtmlData(string R1 , string R2, string R3, string R4, string R5)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td>" + R1 + "</td>";
            line = line + "<td>" + R2 + "</td>";
			line = line + "<td>" + R3 + "</td>";
            line = line + "<td>" + R4 + "</td>";
            line = line + "<td>" + R5 + "</td>";
            line = line + "</tr>" + CrLf;
			//
			//
			return line;
		}

        /// <summary>
        /// Same as the five-argument form, with the first cell left empty.
        /// </summary>
        public string GetHtmlData(string R2, string R3, string R4, string R5)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td>" + R2 + "</td>";
			line = line + "<td>" + R3 + "</td>";
            line = line + "<td>" + R4 + "</td>";
            line = line + "<td>" + R5 + "</td>";
			line = line + "</tr>" + CrLf;
			//
			//
			return line;
		}
		//
		public string GetHtmlSignal(Fx_Signal fx, string config, string Info, ref bool hasdata)
		{
			string line = "";

			// A null signal gives an empty string and hasdata false. Any other signal, even one
			// with a negative Fx_ID, gives a row with its name and bus channel in the last two
			// cells.
			hasdata = false;
			//
			if (fx != null)
			{
				hasdata = true;
				//
				line = line + "<tr>";
				line = line + "<td></td>";
				line = line + "<td>" + config + "</td>";
				line = line + "<td>" + Info + "</td>";
				line = line + "<td>" + fx.GetName(fx) + "</td>";
                line = line + "<td>" + fx.ToBusChannel(fx) + "</td>";
                line = line + "</tr>" + CrLf;
				//
			}
			//
			return line;
		}

  		public string GetHtmlSignal(Fx_Signal fx, string Info, ref bool hasdata)
		{
			string line = "";

			// Unlike the overload with config, a negative Fx_ID also gives no row, and the second
			// cell stays empty.
			hasdata = false;
			//
			if (fx != null && fx.Fx_ID >= 0)
			{
				hasdata = true;
				//
				line = line + "<tr>";
				line = line + "<td></td>";
				line = line + "<td></td>";
				line = line + "<td>" + Info + "</td>";
				line = line + "<td>" + fx.GetName(fx) + "</td>";
                line = line + "<td>" + fx.ToBusChannel(fx) + "</td>";
                line = line + "</tr>" + CrLf;
				//
			}
			//
			return line;
		}

		public string GetHtmlTime(int time, string config, string Info, string timelabel)
		{
			string line = "";

				line = line + "<tr>";
				line = line + "<td></td>";
				line = line + "<td>" + config + "</td>";
				line = line + "<td>" + Info + "</td>";
				// The number is printed as is, followed by two spaces and the label: time 30 with
				// label "min" prints "30  min".
				line = line + "<td>" + time.ToString() + "  " + timelabel + "</td>";
				line = line + "<td></td>";
				line = line + "</tr>" + CrLf;
				//

			//
			return line;
		}
		public string GetHtmlTime(int time, string Info, string timelabel)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td></td>";
			line = line + "<td>" + Info + "</td>";
			line = line + "<td>" + time.ToString() + "  " + timelabel + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
			//

			//
			return line;
		}
		/// <summary>
		/// Variant without a number: timelabel alone fills the value cell.
		/// </summary>
		public string GetHtmlTime(string Info, string timelabel)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td></td>";
			line = line + "<td>" + Info + "</td>";
			line = line + "<td>" + timelabel + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
			//

			//
			return line;
		}
		//
		//


		public string GetHtmlSignalList(List<Fx_Signal> lfx, string Info, ref bool hasdata)
		{
			// Info appears only in the first row; the following rows leave that cell empty, so the
			// list reads as one labelled group. An empty list returns an empty string with hasdata
			// false. Entries are not filtered by Fx_ID.
			bool First = true;
			string line = "";

			hasdata = false;
			//
			if (lfx.Count > 0)
			{
				hasdata = true;
				//
				foreach (Fx_Signal fx in lfx)
				{
					if (First)
					{
						//
						line = line + "<tr>";
						line = line + "<td></td>";
						line = line + "<td></td>";
						line = line + "<td>" + Info + "</td>";
						line = line + "<td>" + fx.GetName(fx) + "</td>";
                        line = line + "<td>" + fx.ToBusChannel(fx) + "</td>";
						line = line + "</tr>" + CrLf;
						//
						First = false;
						//
					}
					else
					{
						//
						line = line + "<tr>";
						line = line + "<td></td>";
						line = line + "<td></td>";
						line = line + "<td></td>";
						line = line + "<td>" + fx.GetName(fx) + "</td>";
                        line = line + "<td>" + fx.ToBusChannel(fx) + "</td>";
                        line = line + "</tr>" + CrLf;
						//
					}
				}
				//
			}
			//
			return line;
		}

        
		//
		private string ChekForSignalClones(Fx_Signal fx)
		{
            // Builds one row per clone that SignalConfig.Search_SignalClones returns for fx, each
            // flagged with a bold "!" in the first cell. No clones gives an empty string.
            string line = "";

            SignalConfig sign = SignalConfig.GetInstance();

            List<Fx_Signal> Clones = sign.Search_SignalClones(fx);


            if(Clones.Count >0)
            {
                foreach(Fx_Signal f in Clones)
                {

				line = line + "<tr>";
				line = line + "<td><b>!</b></td>";
				line = line + "<td></td>";
                line = line + "<td></td>";
                line = line + "<td>" + f.GetName(f) + "</td>";
                line = line + "<td>" + f.ToBusChannel(f) + "</td>";
				line = line + "</tr>" + CrLf;
                }

            }

            return line;
		}
		//
		public string GetHtmlSignalList(List<Fx_Signal> lfx, string Info, string Desarm, string PirPulses, ref bool hasdata)
		{
			// Same grouping as the other GetHtmlSignalList. In the name cell, each name is
			// followed by the Desarm label and SignalDesarmTime, then the PirPulses label and
			// PirPulseCount, all separated by spaces.
			bool First = true;
			string line = "";
			hasdata = false;
			if (lfx.Count > 0)
			{
				hasdata = true;
				//
				foreach (Fx_Signal fx in lfx)
				{
					if (First)
					{
						//
						line = line + "<tr>";
						line = line + "<td></td>";
						line = line + "<td></td>";
						line = line + "<td>" + Info + "</td>";
						line = line + "<td>" + fx.GetName(fx) + " " + Desarm +  " " + fx.SignalDesarmTime.ToString() + " " + PirPulses +" " + fx.PirPulseCount.ToString() + "</td>";
                        line = line + "<td>" + fx.ToBusChannel(fx) + "</td>";
                        line = line + "</tr>" + CrLf;
						//
						First = false;
						//
					}
					else
					{
						//
						line = line + "<tr>";
						line = line + "<td></td>";
						line = line + "<td></td>";
						line = line + "<td></td>";
						line = line + "<td>" + fx.GetName(fx) + " " + Desarm + " " + fx.SignalDesarmTime.ToString() + " " + PirPulses + " " + fx.PirPulseCount.ToString() + "</td>";
                        line = line + "<td>" + fx.ToBusChannel(fx) + "</td>";
                        line = line + "</tr>" + CrLf;
                        //

					}
				}
				//
			}
			//
			return line;
		}

		// ----- always with HH:MM:SS

		public string GetHtmlDelayTime(int Delay, string config, string Info)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td>" + config + "</td>";
			line = line + "<td>" + Info + "</td>";
			// A negative delay shows as 00:00:00 through FormatDelayValue; config fills the second
			// cell.
			line = line + "<td>" + FormatDelayValue(Delay) + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
            //
			//
			return line;
		}

		public string GetHtmlDelayTime(int Delay, string Info)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td></td>";
			line = line + "<td>" + Info + "</td>";
			line = line + "<td>" + FormatDelayValue(Delay) + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
            //

			//
			return line;
		}

		// select how many digits to show
		// to remove display option (leading 00:MM:Ss  (np=2 , .. 00:00:SS np=1)
		public string GetHtmlDelayTime(int Delay, int nodigits, string Info)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td></td>";
			line = line + "<td>" + Info + "</td>";
			// nodigits is passed to FormatDelayValue as n, so any value other than 1, 2 or 3
			// prints "---".
			line = line + "<td>" + FormatDelayValue(Delay, nodigits) + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
            //
			//
			return line;
		}
		//
		public string GetHtmlValue(int Value, string config, string Info)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td>" + config + "</td>";
			line = line + "<td>" + Info + "</td>";
			// The integer is printed without a unit; the overload without config leaves the second
			// cell empty.
			line = line + "<td>" + Value.ToString() + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
            //
			//
			return line;
		}

		public string GetHtmlValue(int Value, string Info)
		{
			string line = "";

			line = line + "<tr>";
			line = line + "<td></td>";
			line = line + "<td></td>";
			line = line + "<td>" + Info + "</td>";
			line = line + "<td>" + Value.ToString() + "</td>";
			line = line + "<td></td>";
			line = line + "</tr>" + CrLf;
            //

			//
			return line;
		}

        #endregion
		//
		#region private data
		string[] Cap;
		//
		ListBox _rifListBoxSequenze;
		//
		List<Sequence> sequenceToAdd = new List<Sequence>();
		//
		#endregion
	}
}
