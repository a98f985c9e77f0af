/*
 * Holds a list of signals, one selected signal and an intruder flag for signal editing. GetDummy
 * builds an instance that sets only the selected signal or only the flag, and ContainsSignal
 * checks whether a signal is in the list.
 */
using System;
using System.Collections.Generic;
using ConfigLoader;

namespace ZendeZo.UserControls.Base
    {
    public class EditSignalsHelper
        {
        #region construct
        public EditSignalsHelper()
            {
            CurrentSignals = new List<Fx_Signal>();
            SelectedSignal = null;
            IsIntruder = false;
            }

        /// <summary>
        /// Keeps the passed list reference rather than a copy, so later changes made by the caller
        /// show up here; a null list is accepted.
        /// </summary>
        public EditSignalsHelper(List<Fx_Signal> signals, Fx_Signal selected)
            {
            CurrentSignals = signals;
            SelectedSignal = selected;
            IsIntruder = false;
            }
        #endregion

        #region prop
        public bool IsIntruder { get; set; }
        public List<Fx_Signal> CurrentSignals { get; set; }
        public Fx_Signal SelectedSignal { get; set; }
        #endregion

        #region Methods
        public static EditSignalsHelper GetDummy(Fx_Signal signal)
            {
            EditSignalsHelper ret = new EditSignalsHelper();
            ret.SelectedSignal = signal;
            return ret;
            }

        public static EditSignalsHelper GetDummy(bool isIntruder)
            {
            EditSignalsHelper ret = new EditSignalsHelper();
            ret.IsIntruder = isIntruder;
            return ret;
            }

        /// <summary>
        /// Returns false when the list is null or empty; otherwise IndexOf compares with the
        /// element type's default equality, so a null signal matches a null entry.
        /// </summary>
        public bool ContainsSignal(Fx_Signal signal)
            {
            bool ret = false;
            if (CurrentSignals != null)
                {
                if (CurrentSignals.Count > 0)
                    ret = (CurrentSignals.IndexOf(signal) != -1);
                }
            return ret;
            }
        #endregion
        }
    }
