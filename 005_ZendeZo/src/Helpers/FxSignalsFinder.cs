/*
 * Builds the list of signals and functions a user may pick for a given FindDupSignal kind, using
 * the FunctionConfig and SignalConfig instances taken when the finder is constructed. GetInstance
 * hands out one lazily created shared finder. FindPossibleSignals maps the requested kind to one
 * or more lookups, joins their results in a fixed order, and decides whether inverting the chosen
 * signal is allowed. The result is returned as a private FoundSingals object seen only through
 * IFoundSingalsInfo. Get_IoArt just forwards to the signal configuration.
 */
using System;
using System.Collections.Generic;
using ConfigLoader;

namespace ZendeZo.Helpers
{
    public class FxSignalsFinder
    {
        /// <summary>
        /// Lock object that guards creation of the shared finder in GetInstance.
        /// </summary>
        private static object syncLock = new object();
        private static FxSignalsFinder _uFxSignals = null;


        private FunctionConfig _functions;
        private SignalConfig _signals;

        #region All of the constructors and part of the signleton
        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each building a finder.
        /// </summary>
        public static FxSignalsFinder GetInstance()
        {
            if (_uFxSignals == null)
            {
                lock (syncLock)
                {
                    if (_uFxSignals == null)
                    {
                        _uFxSignals = new FxSignalsFinder();
                    }

                }
            }
            return _uFxSignals;
        }


        /// <summary>
        /// Captures the two configuration singletons once; every later lookup in this finder goes
        /// through these references.
        /// </summary>
        public FxSignalsFinder()
        {
            _functions = FunctionConfig.GetInstance();
            _signals = SignalConfig.GetInstance();
        }

        #endregion

        /// <summary>
        /// Result holder whose setters are private, so the flag and list are fixed when it is
        /// built.
        /// </summary>
        private class FoundSingals : IFoundSingalsInfo
        {

            public FoundSingals(bool invertAllowed, IList<Fx_Signal> signals)
            {
                this.InvertAllowed = invertAllowed;
                this.Signals = signals;
            }

            #region IFoundSingalsInfo Members

            public bool InvertAllowed
            {
                get;
                private set;
            }

            public IList<Fx_Signal> Signals
            {
                get;
                private set;
            }

            #endregion
        }

        #region IFxSignalsFinder Members

        /// <summary>
        /// Each case fills possibleSig from function lookups, signal searches, or both, and sets
        /// invertAllowed. invertAllowed stays false unless a case sets it. moduleIDtoFind and
        /// moduleIOtofind are read only by the three dimmer kinds. Kinds with no case of their own
        /// fall to default, which searches signals of that kind with inversion allowed.
        /// </summary>
        public IFoundSingalsInfo FindPossibleSignals(FindDupSignal typeOfSignals, int moduleIDtoFind, int moduleIOtofind)
        {
            // Starts empty; most cases replace it outright, but GetOutputs inserts into this empty
            // list.
            List<Fx_Signal> possibleSig = new List<Fx_Signal>();
            bool invertAllowed = false;


            switch (typeOfSignals)
            {

                case FindDupSignal.ChooseOutputs:
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.UpDown);
                    break;

                case FindDupSignal.ChooseInputs_NoConstant:
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.UnAssigned);
                    // AddRange appends, so UnAssigned functions come first and the matching
                    // signals follow.
                    possibleSig.AddRange(_signals.Search_DuplineSignals(typeOfSignals));
                        
                    break;

                case FindDupSignal.FxToStartRecord:                         //Playback start: bus inputs and functions
                    invertAllowed = true;
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.All);
                    // InsertRange at index 0 prepends, putting the All_in bus signals ahead of all
                    // functions.
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.All_in));
                    break;

                case FindDupSignal.FxToRecord:                              //Recorded: light, toggle, monostable, dimmer, roller blind functions
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.Fx_ToRecord);
                    break;

                case FindDupSignal.ChooseTimerTargets:                      //Drop down all views
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.ChangeView);
                    break;

                case FindDupSignal.GetOutputs:                                 //Output menu
                    // Each insert goes to the front, so the later call ends up first: with
                    // GetOutputs signals [o1, o2] and input signals [i1], the result is [i1, o1,
                    // o2].
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.GetOutputs));
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.ChooseInputs_NoConstant));
                    break;

                case FindDupSignal.GetInputs:                                  //Input -> constant
                    invertAllowed = true;
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.DigitalInput);
                    break;

                case FindDupSignal.MirroredInput:
                    invertAllowed = true;
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.UnAssigned);
                    break;

                case FindDupSignal.Analog_GetDups:                             //For analog  -> returns signals from Dup and Virtual modules 
                    invertAllowed = true;
                    possibleSig = _signals.Search_DuplineSignals(FindDupSignal.ChooseInputs_NoConstant);
                    // Input_NotSet signals are prepended, so they precede the
                    // ChooseInputs_NoConstant signals.
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.Input_NotSet));
                    break;

                
                case FindDupSignal.NumberAccepted:                             //Digital input constant (Number_Acc) 
                case FindDupSignal.Analog_NumbrHold:                           //Analog statistic hold
                case FindDupSignal.ChooseDup_Number_NumberAcc:                 //Dup numbers
                    invertAllowed = true;
                    possibleSig = _signals.Search_DuplineSignals(typeOfSignals);
                    break;
                
                case FindDupSignal.Debounce_Filter_NotSet_Number_NumberAcc_timer:   //Debounce filter
                    invertAllowed = true;
                    possibleSig = _signals.Search_DuplineSignals(FindDupSignal.ChooseInputs_NoConstant);
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(typeOfSignals));
                    // Final order: UnAssigned functions (none; GetFunctionsByType has no case for it),
                    // then signals of the requested kind, then ChooseInputs_NoConstant signals.
                    possibleSig.InsertRange(0, _functions.GetFunctionsByType(FunctionTypes.UnAssigned));
                    break;

                case FindDupSignal.BitFilter:
                    possibleSig = _signals.Search_DuplineSignals(FindDupSignal.Amplifier);
                    // The result lists LoadShedding signals before Amplifier signals.
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.LoadShedding));
                    break;


                case FindDupSignal.Analog_DupValues:
                case FindDupSignal.MinusTime:
                case FindDupSignal.PlusTime:
                case FindDupSignal.PWM1_Active_Period:
                case FindDupSignal.PWM1_Fade_Time:
                case FindDupSignal.PWM1_Period_Time:
                case FindDupSignal.PWM2_Active_Period:
                case FindDupSignal.Input_NotSet:
                case FindDupSignal.Amplifier:
                case FindDupSignal.PWM2_Fade_Time:
                case FindDupSignal.LoadShedding:
                case FindDupSignal.PWM2_Period_Time:
                case FindDupSignal.PWM3_Active_Period:
                case FindDupSignal.PWM3_Fade_Time:
                case FindDupSignal.PWM3_Period_Time:
                case FindDupSignal.PWM4_Active_Period:
                case FindDupSignal.PWM4_Fade_Time:
                case FindDupSignal.PWM4_Period_Time:
                    possibleSig = _signals.Search_DuplineSignals(typeOfSignals);
                    break;

                    //Dimmers
                case FindDupSignal.On_ResetConstant:
                case FindDupSignal.Time_TimeConstant:
                case FindDupSignal.Value_TimeConstant:
                    // A non-negative module ID narrows the search to that module's dimmer controls
                    // at the given IO. A negative one, such as -1, searches by kind alone and
                    // ignores moduleIOtofind.
                    if (moduleIDtoFind >= 0)
                        possibleSig = _signals.Search_DimmerControls(typeOfSignals, moduleIDtoFind, moduleIOtofind);
                    else
                        possibleSig = _signals.Search_DuplineSignals(typeOfSignals);

                    break;


                case FindDupSignal.ChooseInputs_Dimmer_NumberAcc:
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.UnAssigned);
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.Input_NotSet));
                    // Final order: signals of the requested kind, then Input_NotSet signals, then
                    // UnAssigned functions (none).
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(typeOfSignals));
                    break;


                case FindDupSignal.ChooseInputs_NumberAcc:
                    invertAllowed = true;
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.UnAssigned);
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.Input_NotSet));
                    // The order matches ChooseInputs_Dimmer_NumberAcc: requested kind, then
                    // Input_NotSet signals, then UnAssigned functions. Unlike that case, inversion
                    // is allowed here.
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(typeOfSignals));
                    break;

                case FindDupSignal.ChooseAllInputs:                 //Drop down all inputs
                    invertAllowed = true;
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.DirectLinks);
                    // ChooseInputs_NoConstant signals are placed ahead of the direct-link
                    // functions.
                    possibleSig.InsertRange(0, _signals.Search_DuplineSignals(FindDupSignal.ChooseInputs_NoConstant));

                    break;


                case FindDupSignal.MethodDup4_Inputs:
                    invertAllowed = true;
                    
                    //Choose inputs (LD modules)  dup inputs and numberAccepted
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.UnAssigned);
                    // Unlike the other cases, this one appends. The order is UnAssigned functions
                    // first, then each search's results in call order, with any signal already in
                    // the list skipped.
                    AddToPossibleSignalsWithoutDuplicate(possibleSig, _signals.Search_DuplineSignals(FindDupSignal.Input_NotSet));
                    AddToPossibleSignalsWithoutDuplicate(possibleSig, _signals.Search_DuplineSignals(FindDupSignal.Input_NotSet));
                    AddToPossibleSignalsWithoutDuplicate(possibleSig, _signals.Search_DuplineSignals(FindDupSignal.ChooseInputs_NumberAcc));
                    AddToPossibleSignalsWithoutDuplicate(possibleSig, _signals.Search_DuplineSignals(FindDupSignal.NumberAccepted));
                    AddToPossibleSignalsWithoutDuplicate(possibleSig, _signals.Search_DuplineSignals(FindDupSignal.Debounce_Filter_NotSet_Number_NumberAcc_timer));
                    break;

                case FindDupSignal.FxRealTime:                                 //Watch functions (light editors, thermostat)
                case FindDupSignal.ThermostatTimeOut:
                    // Real-time and thermostat timeout kinds both offer watch functions, and
                    // inversion is left disallowed.
                    possibleSig = _functions.GetFunctionsByType(FunctionTypes.Fx_Watch);
                    break;

                default:
                    // Catches every kind not listed above.
                    invertAllowed = true;
                    possibleSig = _signals.Search_DuplineSignals(typeOfSignals);
                    break;
            }

            return new FoundSingals(invertAllowed, possibleSig);
        }



        /// <summary>
        /// Changes possibleSig in place and leaves candidates untouched. The duplicate check uses
        /// List.Contains, which relies on Fx_Signal's equality. A signal repeated within candidates
        /// is added only once, because its first copy is already present when the second is
        /// checked. Each check scans the whole list, so the cost grows with the product of both
        /// sizes.
        /// </summary>
        private void AddToPossibleSignalsWithoutDuplicate(IList<Fx_Signal> possibleSig, IList<Fx_Signal> candidates)
        {

            foreach (Fx_Signal sig in candidates)
            {
                if (!possibleSig.Contains(sig))             //make sure not duplicated signals are put in list
                {
                    possibleSig.Add(sig);
                }
            }
        }

        /// <summary>
        /// Gives no result of its own; it returns whatever SignalConfig.Get_IoArt reports for the
        /// signal.
        /// </summary>
        public string Get_IoArt(Fx_Signal signal)
        {
            return _signals.Get_IoArt(signal);
        }

        #endregion
    }
}
