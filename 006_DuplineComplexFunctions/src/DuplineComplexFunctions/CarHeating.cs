/*
 * Drives one or more Dupline output channels as a calendar-gated heating thermostat with
 * pre-heating: an analink temperature reading, the calendar entries and two setpoints decide on
 * each run whether the outputs are on. Bus events (analink updates, start/stop push inputs, flags
 * of other functions) only change fields and set m_InputsChanged; the decision itself is made in
 * FunctionMain, which UpdateFunctionsEvent calls at most once per scan until
 * ClearFunctionRunThisScan resets the run flag. Manual forcing (m_Force together with the ON/OFF
 * flags) overrides the thermostat, and per-second timeout counters kept in UpdateFunctionsEvent
 * clear it again. An exception in FunctionMain, SetOutputState or GetFunctionConfig latches
 * m_IsThisFunctionInErrorState, and from then on UpdateFunctionsEvent no longer calls
 * FunctionMain. Parameter getters and setters expose setpoints, anticipation times and calendars
 * as packed integers or strings, and the setters queue changes to ToolConfigChanger.
 */
using System;
using System.Collections.Generic;
using DuplineInterfacesAndUtils;
using SystemTimerEvents;
using DuplineChannels;
using SystemRealTimeSupport;

namespace DuplineComplexFunctions
{
    /// <summary>
    /// Implementing IFunctionEventInterface lets other functions subscribe to m_FxChangedEvent and
    /// receive this function's output state as sub-signal 0.
    /// </summary>
    public class CarHeating : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        private const string m_FunctionName = "Basic CarHeating Function";
        
        private uint m_FunctionID = 0;
        /// <summary>
        /// Set by FunctionMain and reset only by ClearFunctionRunThisScan, so FunctionMain runs at
        /// most once between two clears however many times UpdateFunctionsEvent is called.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Starts true so the very first UpdateFunctionsEvent runs FunctionMain; afterwards it is
        /// set by AnalinkInputEvent and by the one-second event.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// Forces the first FunctionMain run to raise m_FxChangedEvent even when the computed state
        /// equals m_LastOutputState, so subscribers always get an initial value.
        /// </summary>
        private bool m_FirstScan = true;
        /// <summary>
        /// Starts true, so until the first analink event reports the sensor as present FunctionMain
        /// skips the thermostat and calendar logic and the output stays off unless forced.
        /// </summary>
        private bool m_SensorLost = true;

        // temperatura, set 1 (A), set 2 (B) funzione
        private uint m_AnalinkInputChannel = 0;
        /// <summary>
        /// Whole degrees computed from the raw reading by AnalinkInputEvent; FunctionMain copies it
        /// into Temperatura at the start of each run.
        /// </summary>
        private short m_CurrAnalinkVal = 0;
        private string m_CurrAnalinkString = "";
        private DuplineBusHandling.DuplineBusHandler m_TheBusHandler;


        //calendario, graduazioni, anticipo
        private List<CalendarEntry> CalendarList = new List<CalendarEntry>();

        //Date
        private DateTime NewStartDateTime;


        //live params
        private double SetPoint1 = 0;
        /// <summary>
        /// Setpoints are held in degrees (configured in tenths). FunctionMain switches off above
        /// SetPoint2, on at or below SetPoint1, and pre-heats by time in between.
        /// </summary>
        private double SetPoint2 = 0;
        /// <summary>
        /// Anticipation times in minutes: Anticipo1 applies at SetPoint1 and Anticipo2 at
        /// SetPoint2, and CalcolaTempoAnticipo interpolates between them. Anticipo1 is also passed
        /// to every calendar's CheckTime.
        /// </summary>
        private double Anticipo1 = 0;
        private double Anticipo2 = 0;
        private double Temperatura = 0;
        /// <summary>
        /// Counts second ticks of the forced-on state; compared against TimeoutAttivazione in
        /// UpdateFunctionsEvent.
        /// </summary>
        private short CounterTimeoutAttivazione = 0;
        private double TimeoutAttivazione = 0;
        /// <summary>
        /// Counts second ticks of the forced-off state; compared against TimeoutStop.
        /// </summary>
        private short CounterTimeoutStop = 0;
        private double TimeoutStop = 0;
        // booleans di attivazione per i timeout
        private bool TimerTimeoutAttivazioneEnable = false;
        /// <summary>
        /// The timeout counters only advance while their enable flag is true, and the flags are set
        /// only when the matching timeout is greater than zero.
        /// </summary>
        private bool TimerTimeoutStopEnable = false;

        // costante per attendere 1 sec, prese dal file di configurazione
        uint m_1Sec = (uint)SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond();
        /// <summary>
        /// TimerX counts calls of UpdateFunctionsEvent; m_1Sec, read from the global configuration
        /// when the object is built, is the number of scans treated as one second.
        /// </summary>
        uint TimerX = 0;
        /// <summary>
        /// Raw analink value before conversion, kept for GetParameterValue case 7 and
        /// GetFunctionValues.
        /// </summary>
        short m_analinkTemperature = 0;

        // ingressi start/stop e stato delle forzature
        private Dictionary<uint, GenericDupInChannel> m_BasicStartInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// Start flags coming from other functions, keyed by the source function ID; each source
        /// contributes one sub-signal.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_BasicStartFxInputs = new Dictionary<uint, GenericFxSignal>();
        /// <summary>
        /// m_Force gates the two flags below: FunctionMain applies them only while m_Force is true,
        /// and if both are true OFF wins because it is checked second.
        /// </summary>
        private bool m_Force = false;
        private bool m_Force_Function_ON = false;
        private bool m_Force_Function_OFF = false;
        /// <summary>
        /// Stop push inputs keyed by Dupline channel number, holding the long-press and invert
        /// options.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_BasicStopInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_BasicStopFxInputs = new Dictionary<uint, GenericFxSignal>();

        // uscite e stato funzione
        private List<DuplineChannels.DuplineOutputChannel> m_OutputAddressList = null;
        /// <summary>
        /// State computed by the last FunctionMain run and sent to every output; also reported by
        /// the status string and virtual output 0.
        /// </summary>
        private bool m_CurrentOutputState = false;
        /// <summary>
        /// Last state announced through m_FxChangedEvent, used to raise the event only on changes.
        /// </summary>
        private bool m_LastOutputState = false;
        /// <summary>
        /// Once true it stays true: FunctionMain is no longer called, GetFunctionVirtualOutput
        /// returns false and GetFunctionConfig reports Error/Disabled.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;
               
        /// <summary>
        /// A null bus handler is accepted; in that case only the registration with the bus handler
        /// is skipped in the subscribe and unsubscribe methods.
        /// </summary>
        public CarHeating(ref DuplineBusHandling.DuplineBusHandler TheBusHandler)
        {

            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;

            }

            // The one-second tick makes the function re-evaluate every second even when no input
            // changes, which calendar times and expired timeouts rely on.
            SmartHouseController.GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += new SystemTimerEvents.OneSecondPastHandler(OneSecondPassedEvent);
        }

        #region FUNCTION PROPERTIES

        //Setfunziositorio
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        //ANTICIPAZIONE
        public void SetAnticipation1(short Time)
        {
            // Minutes, stored as given; only SetParameterValue clamps anticipations to 0..480.
            Anticipo1 = Time;
        }

        public void SetAnticipation2(short Time)
        {
            Anticipo2 = Time;
        }


        //TIMEOUT
        public void SetTimeoutAttivation(short TimeOutAtt)
        {
            // Stored as TimeOutAtt * 55 second ticks, e.g. 10 gives 550. A value of 0 or less
            // leaves the activation timer disabled, because enabling requires TimeoutAttivazione >
            // 0.
            TimeoutAttivazione = (TimeOutAtt * 60) - (TimeOutAtt * 5);
        }

        public void SetTimeoutStop(short TimeOutStop)
        {
            // Same conversion as the activation timeout: 4 gives 220 ticks, and 0 or less disables
            // the stop timer.
            TimeoutStop = (TimeOutStop * 60) - (TimeOutStop * 5);
        }

        //SETPOINTS

        public void SetSetPoint1(short SetPoint)
        {

            // The argument is in tenths of a degree: 215 gives 21.5. No clamping happens here,
            // unlike in SetParameterValue.
            SetPoint1 = (double)(SetPoint / 10.0);

        }

        public void SetSetPoint2(short SetPoint)
        {
            SetPoint2 = (double)(SetPoint / 10.0);

        }

        //CALENDARIO

        public void AddRTCData(string RTCData)
        {
            // The string is parsed as given by CalendarEntry; SetParameterString instead prefixes
            // "VAL=" before parsing. List order decides the indices used by the calendar parameter
            // getters and setters.
            CalendarEntry NewCalendarEntry = new CalendarEntry(RTCData);
            CalendarList.Add(NewCalendarEntry);
        }

        #endregion
        
        
        #region Dupline Events
        //ASSEGNAZIONE INGRESSO FORCE START
        public void AddInputStartChannel(ref DuplineChannels.DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                // A channel number already registered is ignored entirely, so the first
                // registration's long-press and invert options stay in force and no second handler
                // is attached.
                if (!m_BasicStartInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewChannelEntry = new GenericDupInChannel();
                    NewChannelEntry.LongPressEnabled = LongPressEnabled;
                    NewChannelEntry.InvertEnabled = InputInverted;

                    // Long-press inputs react only to the long-press event and the rest only to
                    // short presses; both routes end in the same toggle handler.
                    if (NewChannelEntry.LongPressEnabled == true)
                    {
                        NewInput.m_LongPressEvent += new DuplineChannels.LongPressHandler(BasicChannelStartInputEvent);

                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new DuplineChannels.ShortPressHandler(BasicChannelStartInputEvent);

                    }

                    // The handler looks the channel up in m_BasicStartInputs by number, so the
                    // entry has to exist for every channel whose event is subscribed.
                    m_BasicStartInputs.Add(NewInput.GetChannelAsNumber(), NewChannelEntry);
                    NewInput.SubscribeToChannelDataEvent();
                    // Switches the channel to digital reading and data events so the press events
                    // above are produced.
                    NewInput.UseChannelAsDigital(); // viene definito a livello generale il fatto che l'ingresso viene letto come digitale
                }
            }
        }


        //ASSEGNAZIONE INGRESSO FORCE STOP
        public void AddInputStopChannel(ref DuplineChannels.DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                // Same registration as for start inputs, but the handler toggles the forced-off
                // state; a duplicate channel number is ignored.
                if (!m_BasicStopInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewChannelEntry = new GenericDupInChannel();
                    NewChannelEntry.LongPressEnabled = LongPressEnabled;
                    NewChannelEntry.InvertEnabled = InputInverted;

                    if (NewChannelEntry.LongPressEnabled == true)
                    {
                        NewInput.m_LongPressEvent += new DuplineChannels.LongPressHandler(BasicChannelStopInputEvent);

                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new DuplineChannels.ShortPressHandler(BasicChannelStopInputEvent);

                    }

                    m_BasicStopInputs.Add(NewInput.GetChannelAsNumber(), NewChannelEntry);
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                }
            }
        }


        //ASSEGNAZIONE INPUT FUNZIOSITORIO START
        public void AddFxAndOtherStartInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {

            //aggiunge un ingresso START da funziositorio

            try
            {
                // Only records the source; the handler is attached later by
                // SubscribeToFxFlagEvents, so sources must be added before that call. A duplicate
                // source ID keeps its first sub-signal and invert setting.
                if (!m_BasicStartFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal NewFxEntry = new GenericFxSignal();
                    NewFxEntry.SubOutput = SubSignal;
                    NewFxEntry.Inverted = Inverted;
                    m_BasicStartFxInputs.Add(FxAndOtherID, NewFxEntry);

                }
            }
            catch
            {

            }
        }

        //ASSEGNAZIONE INPUT FUNZIOSITORIO STOP
        public void AddFxAndOtherStopInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            //aggiunge un ingresso STOP da funziositorio

            try
            {
                // Mirrors AddFxAndOtherStartInput for the forced-off flag; a duplicate source ID
                // is ignored.
                if (!m_BasicStopFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal NewFxEntry = new GenericFxSignal();
                    NewFxEntry.SubOutput = SubSignal;
                    NewFxEntry.Inverted = Inverted;
                    m_BasicStopFxInputs.Add(FxAndOtherID, NewFxEntry);

                }
            }
            catch
            {

            }
        }


        //ASSEGNAZIONE INGRESSO ANALINK
        public void SetAnalinkInChannel(ref DuplineChannels.DuplineInputChannel AnalinkTempChannelIn)
        {
            if (AnalinkTempChannelIn != null)
            {
                // The last call decides the stored channel number; each call attaches
                // AnalinkInputEvent to the channel passed in.
                m_AnalinkInputChannel = AnalinkTempChannelIn.GetChannelAsNumber();
                AnalinkTempChannelIn.m_AnalinkEvent += new AnalinkHandler(AnalinkInputEvent);
                AnalinkTempChannelIn.SubscribeToChannelDataEvent();
                AnalinkTempChannelIn.UseChannelAsAnalink();
            }
        }

        //ASSEGNAZIONE USCITA
        public void AddOutputChannel(ref DuplineChannels.DuplineOutputChannel NewOutput)
        {
            if (NewOutput != null)
            {
                // The list is created on the first output, so with no outputs SetOutputState and
                // GetFunctionConfig see null and skip their loops.
                if (m_OutputAddressList == null)
                {
                    m_OutputAddressList = new List<DuplineChannels.DuplineOutputChannel>();
                }

                m_OutputAddressList.Add(NewOutput);

                // Seeds the initial state from a non-inverted channel that already reads on; the
                // first FunctionMain run overwrites it.
                if (NewOutput.GetStateOfOutput() == true && NewOutput.InvertEnable == false)
                {
                    m_CurrentOutputState = true;
                }
            }
        }

        //ogni secondo forza la rielaborazione della funzione
        private void OneSecondPassedEvent()
        {
            // Setting the flag, rather than calling FunctionMain directly, keeps evaluation inside
            // the scan and subject to the once-per-scan rule.
            m_InputsChanged = true;
        }


        #endregion

        #region Update events

        //ESECUZIONE FUNZIONE
        public void UpdateFunctionsEvent()
        {
            // FunctionMain runs only if it has not run since the last ClearFunctionRunThisScan,
            // the function is not in error, and something changed or a second passed.
            if ((m_HaveIRunThisScan == false) && (m_IsThisFunctionInErrorState == false) && (m_InputsChanged == true))
            {
                FunctionMain();
            }

            // The comparison uses the value before the increment: with m_1Sec = 10 the block runs
            // on the 11th call and TimerX restarts at 0, so one tick every m_1Sec + 1 scans.
            if (TimerX++ >= m_1Sec)
            {
                TimerX = 0;
                #region TIMEOUT CALCOLI
                //CALCOLA OGNI SECONDO LO STATO DI ATTIVAZIONE E RILEVA LO SCADERE DEL TIMEOUT

                if ((m_Force == true) && (m_Force_Function_ON == true))
                {
                    //Attivazione abilitata
                    if (TimerTimeoutAttivazioneEnable == true)
                    {
                        // The counter is compared before it increments, so with TimeoutAttivazione
                        // = 550 forcing is cleared on the 551st tick. Clearing all forcing hands
                        // the output back to the thermostat on the next FunctionMain run.
                        if(CounterTimeoutAttivazione++ >= TimeoutAttivazione)
                        {
                            //raggiunto timeout
                            CounterTimeoutAttivazione = 0;
                            CounterTimeoutStop = 0;
                            TimerTimeoutAttivazioneEnable = false;
                            TimerTimeoutStopEnable = false;
                            //reset parametri speciali
                            m_Force_Function_ON = false;
                            m_Force_Function_OFF = false;
                            m_Force = false;
                        }                        
                    }
                }
                else
                {
                    //Attivazioni non abilitata
                    CounterTimeoutAttivazione = 0;
                }

                // Same expiry rule for the forced-off state; when forcing is not in this direction
                // the counter is held at zero.
                if ((m_Force == true) && (m_Force_Function_OFF == true))
                {
                    //Disattivazione abilitata
                    if (TimerTimeoutStopEnable == true)
                    {
                        if (CounterTimeoutStop++ >= TimeoutStop)
                        {
                            //raggiunto timeout
                            CounterTimeoutAttivazione = 0;
                            CounterTimeoutStop = 0;
                            TimerTimeoutAttivazioneEnable = false;
                            TimerTimeoutStopEnable = false;
                            //reset parametri speciali
                            m_Force_Function_ON = false;
                            m_Force_Function_OFF = false;
                            m_Force = false;
                        }
                    }
                }
                else
                {
                    //Attivazioni non abilitata
                    CounterTimeoutStop = 0;
                }

                #endregion
            }
            
        }
        #endregion

        #region FX event


        private Function_SignalChangedEventHandler m_BasicFunctionEvent;

        /// <summary>
        /// Attaches this function to its sources' flag events first, then registers with the bus
        /// handler, when one was given, for fx updates.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            //dupline bus handling fx event (per quando io stesso ho un ingresso BASIC che puo puo dover modificare un funziositorio)
            SubscribeToFxFlagEvents();

            //dupline bus handling fx event (per quando io stesso ho un funziositorio come sorgente dati)
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Undoes both registrations; removing a newly built delegate works because C# delegates
        /// compare equal by target and method.
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            UnsubscribeFromFxFlagEvents();

            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Source IDs missing from the global function dictionary, or whose function does not
        /// implement IFunctionEventInterface, are skipped silently, so sources must be registered
        /// globally before this call. Each call adds the handlers again, so calling it twice
        /// delivers every event twice.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {

            //iscrizione per eventi di attivazione remota

            foreach (KeyValuePair<uint, GenericFxSignal> MyInputFx_Pair in m_BasicStartFxInputs)
            {
                KeyValuePair<uint, GenericFxSignal> MyFx = MyInputFx_Pair;

                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(MyFx.Key) == true)
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key];
                        FxFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(BasicFxInputStartEvent);
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> MyInputFx_Pair in m_BasicStopFxInputs)
            {
                KeyValuePair<uint, GenericFxSignal> MyFx = MyInputFx_Pair;

                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(MyFx.Key) == true)
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key];
                        FxFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(BasicFxInputStopEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the sources up the same way as the subscribe method, so a source removed from the
        /// global dictionary in between keeps its handler.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> MyInputFx_Pair in m_BasicStartFxInputs)
            {
                KeyValuePair<uint, GenericFxSignal> MyFx = MyInputFx_Pair;

                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(MyFx.Key) == true)
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key];
                        FxFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(BasicFxInputStartEvent);
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> MyInputFx_Pair in m_BasicStopFxInputs)
            {
                KeyValuePair<uint, GenericFxSignal> MyFx = MyInputFx_Pair;

                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(MyFx.Key) == true)
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[MyFx.Key];
                        FxFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(BasicFxInputStopEvent);
                    }
                }


            }
        }

        /// <summary>
        /// Raised by FunctionMain with sub-signal 0 and the output state whenever that state
        /// changes, and once on the first run.
        /// </summary>
        public event FunctionFlagChangedHandler m_FxChangedEvent;
        /// <summary>
        /// A single args object is reused for every raise, so a subscriber that keeps the reference
        /// sees it overwritten by the next event.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        /// <summary>
        /// Fills the shared args with this function's ID, the sub-signal and the state, and invokes
        /// the event only when someone is subscribed.
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {

                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent(m_FxSignalArgs);
            }
        }
        #endregion

        #region Function

        /// <summary>
        /// Computes the output in priority order: forcing, then sensor presence, then calendar,
        /// then temperature band. It writes the result to every output and announces changes.
        /// </summary>
        public void FunctionMain()
        {
            bool CheckFlag = false;

            try
            {

                // Both flags are set before any work, so a run that throws still counts as run for
                // this scan and is not retried until an input or second changes it.
                m_HaveIRunThisScan = true;
                m_InputsChanged = false;

                // Temperatura gets whole degrees, because the analink conversion uses integer
                // division.
                Temperatura = m_CurrAnalinkVal;
                

                    // Off is the default: a lost sensor, or no valid calendar without forcing,
                    // leaves the outputs off.
                    m_CurrentOutputState = false;

                


                #region effettua un controllo se indipendentemente da qualsiasi ingresso
                // Forcing applies only while m_Force is true; CheckFlag then bypasses the
                // thermostat, and with both flags set the OFF assignment runs last and wins.
                if (m_Force)
                {
                    if (m_Force_Function_ON == true)
                    {
                        m_CurrentOutputState = true;
                        CheckFlag = true;

                    }
                    if (m_Force_Function_OFF == true)
                    {
                        m_CurrentOutputState = false;
                        CheckFlag = true;

                    }
                }

                #endregion
                #region Se il sensore non è lost
                // Thermostat logic runs only with a present sensor and no active forcing.
                if ((!m_SensorLost) && (!CheckFlag))
                {
                    // Besides deciding validity, CheckAllCalendars refreshes NewStartDateTime,
                    // which the pre-heat branch below reads.
                    Boolean CalendarValidTime = CheckAllCalendars();
                    #region check orario valido?
                    if (CalendarValidTime)
                    {

                        #region TEMPERATURA MAGGIORE DI 2o GRADUAZIONE
                        // Above SetPoint2 the output is off whatever the time.
                        if (Temperatura > SetPoint2)
                        {
                            LocalDebug("------------------------------------------------------");
                            LocalDebug("Temperatura corrente:  " + Temperatura.ToString());
                            LocalDebug("Temperatura SetPoint2: " + SetPoint2.ToString());
                            LocalDebug("Uscita spenta");
                            LocalDebug("------------------------------------------------------");
                            //spegnimento uscita
                            m_CurrentOutputState = false;

                        }
                        #endregion

                        #region TEMPERATURA MINORE O UGUALE 1A GRADUAZIONE
                        else if (Temperatura <= SetPoint1)
                        {
                            // At or below SetPoint1 the output is on whatever the time.
                            LocalDebug("------------------------------------------------------");
                            LocalDebug("Temperatura corrente:  " + Temperatura.ToString());
                            LocalDebug("Temperatura SetPoint1: " + SetPoint1.ToString());
                            LocalDebug("Uscita accesa");
                            LocalDebug("------------------------------------------------------");
                            //accensione uscita
                            m_CurrentOutputState = true;
                        }
                        #endregion

                        #region TEMPERATURA MINORE DI 2o GRADUAZIONE E MAGGIORE DI 1o GRADUAZIONE
                        else
                        {
                            // Reached only when SetPoint1 < Temperatura <= SetPoint2, which
                            // implies SetPoint2 > SetPoint1, so CalcolaTempoAnticipo never divides
                            // by zero here.
                            SYSTEMTIME ora_ril = SystemRealTime.GetCurrentSystemTime();

                           
                            // The interpolated minutes become a TimeSpan of 0 hours and
                            // anticip_calc minutes.
                            short anticip_calc = CalcolaTempoAnticipo(SetPoint1, SetPoint2, Anticipo1, Anticipo2);
                            TimeSpan anticipazione = new TimeSpan(0, anticip_calc, 0);
                            DateTime ora_attiv = new DateTime((int)ora_ril.Year, (int)ora_ril.Month, (int)ora_ril.Day, (int)ora_ril.Hour, (int)ora_ril.Minute, (int)ora_ril.Second);
                            
                            LocalDebug("------------------------------------------------------");
                            LocalDebug("Orario corrente     : " + ora_attiv.ToString());
                            LocalDebug("Orario Risc. finale : " + NewStartDateTime.ToString());
                            LocalDebug("Tempo anticipo calc.: " + anticipazione.ToString());
                            LocalDebug("Orario attivazione  : " + (NewStartDateTime - anticipazione).ToString());
                            LocalDebug("Temperatura corrente: " + Temperatura.ToString());

                            // Pre-heating window: with NewStartDateTime at 07:00 and a 60-minute
                            // anticipation, the output stays off before 06:00 and is on from
                            // 06:00.
                            if (ora_attiv < (NewStartDateTime.Subtract(anticipazione)))
                            {
                                m_CurrentOutputState = false;
                                LocalDebug("Stato Uscita        : OFF");
                            }
                            else
                            {
                                m_CurrentOutputState = true;
                                LocalDebug("Stato Uscita        : ON");
                            }

                            LocalDebug("------------------------------------------------------");
                            #endregion

                        }

                    } //chiusura if orario valido
                    #endregion
                } //chiusura if sensore lost
                #endregion

                #region setto il valore dell'uscita

                // The outputs are written on every run, not only when the state changes.
                SetOutputState(m_CurrentOutputState);

                #endregion

                #region aggiorna lo stato degli eventi Fx del programma


                // Only the event depends on a change; m_LastOutputState is updated first, so a
                // subscriber reacting to the event sees the new state as already announced.
                if ((m_CurrentOutputState != m_LastOutputState) || (m_FirstScan == true))
                {
                    //#Cambiamento di stato

                    //store and raise event
                    m_LastOutputState = m_CurrentOutputState;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }


                #endregion
            }
            catch
            {
                // Any exception in the run latches the error state, which stops further runs in
                // UpdateFunctionsEvent.
                m_IsThisFunctionInErrorState = true;
            }

        }

        //effettua la discriminazione della data/ora e ritorna true se almeno un calendario è attivo
        private Boolean CheckAllCalendars()
        {
            // Returns true when at least one calendar is valid now, and in that case sets
            // NewStartDateTime to the earliest start among the valid calendars.
            bool DateFlag = false;
            bool FirstDateFlag = false;
            // TempStart starts at 23:59 today and is replaced by the first valid calendar's start.
            SYSTEMTIME ora_ril = SystemRealTime.GetCurrentSystemTime();
            //DateTime i NewStart deve avere la dat attuale
            DateTime TempStart = new DateTime((int)ora_ril.Year, (int)ora_ril.Month, (int)ora_ril.Day, 23, 59, 00);

            //effettua lo stesso calcolo del controller per tutti i calendari attivi nella lista
            for (int i = 0; i < CalendarList.Count; i++)
            {
                // The |= operator does not short-circuit, so CheckTime runs on every entry and
                // each entry's CalendarValid and CalendarStartTime are refreshed on every call.
                DateFlag |= CalendarList[i].CheckTime(Anticipo1);
            }

            //cerca l'ora minima di attivazione dei calendari attivi
            if (DateFlag == true)
            {
                // Second pass over the entries, looking only at those marked valid by CheckTime.
                for (int i = 0; i < CalendarList.Count; i++)
                {
                    if (CalendarList[i].CalendarValid == true)
                    {

                        TimeSpan TempSpan = new TimeSpan(CalendarList[i].CalendarStartTime.Hour, CalendarList[i].CalendarStartTime.Minute, CalendarList[i].CalendarStartTime.Second);
                        
                        // The first valid entry is always taken because FirstDateFlag is still
                        // false; later ones replace it only when their full CalendarStartTime is
                        // earlier than TempStart.
                        if ((CalendarList[i].CalendarStartTime < (TempStart)) || (FirstDateFlag == false))
                        {
                            FirstDateFlag = true;
                            // The result takes the entry's year, today's month and day, and the
                            // entry's hour and minute with zero seconds. For example, valid starts
                            // at 06:30 and 07:15 give 06:30 today.
                            TempStart = new DateTime(CalendarList[i].CalendarStartTime.Year, (int)ora_ril.Month, (int)ora_ril.Day, CalendarList[i].CalendarStartTime.Hour, CalendarList[i].CalendarStartTime.Minute, 0);

                        }
                    }
                }

                // Assigned only when some calendar is valid; otherwise NewStartDateTime keeps its
                // previous value, and FunctionMain reads it only after a true result.
                NewStartDateTime = TempStart;

            }
           

            return DateFlag;
        }

        /// <summary>
        /// Linear interpolation of the anticipation in minutes: it yields Time2 at Set2 and Time1
        /// at Set1. With Set1 = -10, Set2 = 5, Time1 = 120, Time2 = 30 and a temperature of 0, (5 -
        /// 0) * 90 / 15 + 30 = 60, truncated to short.
        /// </summary>
        private  short CalcolaTempoAnticipo(double Set1, double Set2, double Time1, double Time2)
        {
            double TemperaturaCorr = Temperatura;
            short tempomin = (short)((((Set2 - TemperaturaCorr) * (Time1 - Time2)) / (Set2 - Set1)) + Time2);


            return tempomin;                // Tempo di anticipazione in minuti
        }


        public void RunFunctionIfNotRunThisScan()
        {
        }

        /// <summary>
        /// Opens the next scan: after this call UpdateFunctionsEvent may run FunctionMain once
        /// more.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        #endregion

        #region Function inputs from Dupline bus

        //receive an update from Dupline bus and update the inputs var


        
        private void AnalinkInputEvent(AnalinkEventArgs Args)
        {
            // The lost flag from every event decides whether FunctionMain applies the thermostat
            // at all.
            m_SensorLost = Args.m_SensorLost;
            m_CurrAnalinkString = Args.m_AnalinkAsString;
            short TempVar = (short)(Args.m_AnalinkValue);
            m_analinkTemperature = TempVar;
            // Integer scaling from raw to degrees: raw 0 gives -30, raw 255 gives 60, and raw 128
            // gives 11520 / 255 = 45, so 15.
            m_CurrAnalinkVal = (short)(((TempVar * 90) / 255) - 30);
            // Marks the inputs changed so the next scan re-evaluates with the new temperature.
            m_InputsChanged = true;
        }


        /// <summary>
        /// Toggles the forced-on state: the first press forces the output on, and the next press
        /// clears all forcing and both timers.
        /// </summary>
        private void BasicChannelStartInputEvent(DigitalEventArgs Args)
        {
            // Indexes the dictionary directly, so it relies on the channel having been registered
            // in AddInputStartChannel.
            if (m_BasicStartInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                // An inverted input acts on a false channel state; in both modes a refused event
                // also counts as a press.
                if ((Args.m_ChannelState == false) || (Args.m_IsRefused == true))
                {
                    if (m_Force_Function_ON) //stato di accensione 2
                    {
                        m_Force_Function_ON = false;
                        m_Force_Function_OFF = false;
                        m_Force = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                    }
                    else //stato di accensione 1
                    {
                        // Entering forced-on drops any forced-off state, resets both counters and
                        // starts the activation timer only when a timeout is configured.
                        m_Force_Function_ON = true;
                        m_Force_Function_OFF = false;
                        m_Force = true;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        if (TimeoutAttivazione > 0)
                        {
                            TimerTimeoutAttivazioneEnable = true;
                        }
                    }
                }
            }
            else
            {
                // A non-inverted input acts on a true channel state or a refused event; the toggle
                // below is the same as in the inverted branch.
                if ((Args.m_ChannelState == true) || (Args.m_IsRefused == true))
                {
                    if (m_Force_Function_ON) //stato di accensione 2
                    {
                        m_Force_Function_ON = false;
                        m_Force_Function_OFF = false;
                        m_Force = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                    }
                    else //stato di accensione 1
                    {
                        m_Force_Function_ON = true;
                        m_Force_Function_OFF = false;
                        m_Force = true;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        if (TimeoutAttivazione > 0)
                        {
                            TimerTimeoutAttivazioneEnable = true;
                        }
                    }
                }
            }

        }



        /// <summary>
        /// Toggles the forced-off state the same way the start handler toggles forced-on: first
        /// press forces off, next press clears all forcing.
        /// </summary>
        private void BasicChannelStopInputEvent(DigitalEventArgs Args)
        {
            if (m_BasicStopInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                if ((Args.m_ChannelState == false) || (Args.m_IsRefused == true))
                {
                    if (m_Force_Function_OFF) //stato di accensione 2
                    {
                        m_Force_Function_ON = false;
                        m_Force_Function_OFF = false;
                        m_Force = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                    }
                    else //stato di accensione 1
                    {
                        // Entering forced-off clears the forced-on flag and arms only the stop
                        // timer, when TimeoutStop is greater than zero.
                        m_Force_Function_OFF = true;
                        m_Force_Function_ON = false;
                        m_Force = true;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        if (TimeoutStop > 0)
                        {
                            TimerTimeoutStopEnable = true;
                        }
                    }
                }
            }
            else
            {
                // A non-inverted stop input acts on a true channel state or a refused event, with
                // the same toggle as the inverted branch.
                if ((Args.m_ChannelState == true) || (Args.m_IsRefused == true))
                {
                    if (m_Force_Function_OFF) //stato di accensione 2
                    {
                        m_Force_Function_ON = false;
                        m_Force_Function_OFF = false;
                        m_Force = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                    }
                    else //stato di accensione 1
                    {
                        m_Force_Function_OFF = true;
                        m_Force_Function_ON = false;
                        m_Force = true;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        if (TimeoutStop > 0)
                        {
                            TimerTimeoutStopEnable = true;
                        }
                    }
                }
            }

        }



        /// <summary>
        /// Copies a source function's flag into m_Force_Function_ON without touching m_Force, the
        /// timers or m_InputsChanged. It therefore takes effect only while m_Force is true, on the
        /// next FunctionMain run, which the one-second event triggers.
        /// </summary>
        private void BasicFxInputStartEvent(FxFlagEventArgs Args)
        {
            // Only the configured sub-signal of the source counts; other sub-signals from the same
            // source are ignored.
            if (m_BasicStartFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicStartFxInputs[Args.FxId].Inverted == true)
                {
                    m_Force_Function_ON = !Args.SignalState;
                }
                else
                {
                    m_Force_Function_ON = Args.SignalState;
                }
            }
        }

        /// <summary>
        /// Mirrors the start handler for m_Force_Function_OFF, with the same reliance on m_Force
        /// and the next run.
        /// </summary>
        private void BasicFxInputStopEvent(FxFlagEventArgs Args)
        {
            if (m_BasicStopFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicStopFxInputs[Args.FxId].Inverted == true)
                {
                    m_Force_Function_OFF = !Args.SignalState;
                }
                else
                {
                    m_Force_Function_OFF = Args.SignalState;
                }
            }
        }



        #endregion
        
        #region Function output to Dupline channels

        /// <summary>
        /// Sends the same state to every registered output; an exception on one output stops the
        /// loop for the rest and latches the error state.
        /// </summary>
        public void SetOutputState(bool ChannelState)
        {
           
            //all ON function is supposed to(if configured) drive many output to the same state
            try
            {
                if (m_OutputAddressList != null)
                {
                    foreach (DuplineChannels.DuplineOutputChannel temp in m_OutputAddressList)
                    {
                        temp.SetNewChannelState(ChannelState);

                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }





        #endregion

        #region IDuplineExtendFunction more interfaces
        //this will let me use Casting so I can differentiate funcitons without reflection.


        public string GetNewAnalinkChannelValueString()
        {
            string ReceivedData = "";

            

            return ReceivedData;
        }

        #endregion

        #region IDuplineFunction interface member


        /// <summary>
        /// With ID 7 it returns "ID: 7 :: Function Type: Basic CarHeating Function" followed by
        /// CRLF.
        /// </summary>
        public string GetFunctionName()
        {

            return (string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
        }

        /// <summary>
        /// Name line plus either the Error/Disabled line or one "Output:" line per channel; an
        /// exception during the build also latches the error state and falls back to the
        /// Error/Disabled text.
        /// </summary>
        public string GetFunctionConfig()
        {
            string Config = "";
            try
            {
                Config = GetFunctionName();

                if (m_IsThisFunctionInErrorState == true)
                {
                    Config += "Function State: Error/Disabled \r\n";
                }
                else if (m_OutputAddressList != null)
                {
                    foreach (DuplineChannels.DuplineOutputChannel MyOutputChannel in m_OutputAddressList)
                    {
                        Config = Config + "Output: " + MyOutputChannel.GetChannelAddressAsString() + "\r\n";
                    }
                }

            }
            catch
            {
                m_IsThisFunctionInErrorState = true;

                Config = GetFunctionName();

                Config += "Function State: Error/Disabled \r\n";
            }

            return Config;
        }

        /// <summary>
        /// Compact status "ID,0,0,state;", e.g. "7,0,0,1;" for function 7 with the output on.
        /// </summary>
        public string GetFunctionStatusString()
        {

            
            string status = "";
            

            

            status += m_FunctionID.ToString();
            status += ",0,0,";
            if (m_CurrentOutputState == true)
            {
                status += "1;";

            }
            else
            {
                status += "0;";
            }
            return status;
        }

        #region Set & Send Local Debug


        private void LocalDebug(string str)
        {
        }


        #endregion

        #endregion
        #region newparams


        /// <summary>
        /// Returns a packed integer per parameter number; unknown numbers, and calendar indices at
        /// or beyond the count, give 0.
        /// </summary>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            
            int myReturnValue = 0;
           

            switch (ParamNr)
            {
                case 0:
                    // Setpoints go back to tenths: 21.5 gives 215.
                    myReturnValue = (int)(SetPoint1 * 10);
                    break;
                case 1:
                    myReturnValue = (int)(SetPoint2 * 10);
                    break;
                case 2:
                    myReturnValue = (int)Anticipo1;
                    break;
                case 3:
                    myReturnValue = (int)Anticipo2;
                    break;
                case 4:
                    myReturnValue = CalendarList.Count;
                    break;
                case 5:
                    if (ParamIndex < CalendarList.Count)
                    {
                        // Start day/month in the high 16 bits and stop day/month in the low 16
                        // bits.
                        ushort datestart = CalendarList[ParamIndex].CalendarStart_DM;
                        ushort datestop = CalendarList[ParamIndex].CalendarStop_DM;
                        myReturnValue = (datestart << 16) | datestop;
                    }
                    break;
                case 6:
                    if (ParamIndex < CalendarList.Count)
                    {
                        // Start time information in the high 16 bits and day information in the
                        // low 16 bits.
                        ushort oraprogr = CalendarList[ParamIndex].CalendarStartTimeInfo;
                        ushort giorniprgr = CalendarList[ParamIndex].CalendarStartDaysInfo;
                        myReturnValue = (oraprogr << 16) | giorniprgr;
                    }
                    break;
                case 7://valore flag booleane

                    // Bit field: 0x1 output on, 0x2 forced on, 0x4 forced off, 0x8 sensor lost.
                    int tempField = 0;

                    //perchè var bool corrono il rschido del bitshift!
                    if (m_CurrentOutputState) tempField |= 0x0001; //if current output a on
                    if (m_Force_Function_ON) tempField |= 0x0002;//if force forzatura accensione
                    if (m_Force_Function_OFF) tempField |= 0x0004;//if force forzatura spegnimento
                    if (m_SensorLost) tempField |= 0x0008;//Sensor performance not good

                    //assegna i 16 bit piu alti
                    short tempShort = m_analinkTemperature;
                    // The raw analink value fills the high 16 bits: output on with sensor lost and
                    // raw 100 gives 0x00640009.
                    tempField |= (tempShort << 16);

                    myReturnValue = tempField;
                    break;
                default:
                    myReturnValue = 0;
                    break;
            }
            return myReturnValue;
        }

        /// <summary>
        /// ParamNr 0-3 set setpoints and anticipations; 4-7 edit one calendar at ParamIndex and
        /// queue the whole calendar string. The setpoint check and the clamping after the switch
        /// run for every parameter number.
        /// </summary>
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {

            bool myReturnValue = false;

            //ParamIndex non è usato direttamente per scegliere l'entry da parametrizzare, perchè la nuova accoppia
            //di parametri con lo stesso indice crea confusione
            switch (ParamNr)
            {
                //set point 1 e 2
                case 0://Setpoint 1
                    // NewValue is in tenths: 215 sets 21.5. The queued value is SetPoint1 cast to
                    // Int32, taken before the clamping below.
                    SetPoint1 = (double)(NewValue / 10.0);
                    ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, (uint)ParamNr, 0, (Int32)SetPoint1, "");
                    myReturnValue = true;
                    break;
                case 1://Setpoint 2
                    SetPoint2 = (double)(NewValue / 10.0);
                    ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, (uint)ParamNr, 0, (Int32)SetPoint2, "");
                    myReturnValue = true;
                    break;

                //tempi di anticipazione
                case 2: //anticipazione1
                    // Minutes, queued as given; the clamp to 0..480 is applied after the queueing.
                    Anticipo1 = NewValue;
                    ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, (uint)ParamNr, 0, (Int32)Anticipo1, "");
                    myReturnValue = true;
                    break;
                case 3://anticipazione2
                    Anticipo2 = NewValue;
                    ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, (uint)ParamNr, 0, (Int32)Anticipo2, "");
                    myReturnValue = true;
                    break;

                //parametri calendario, scritti secondo la notazione definita sul file di configurazione .scc

                //"data start", solo giorni e mesi per i calendari ad ora fissa. gg/mm
                //"data stop", gg/mm
                //"orario progr", hh/mm
                //"giorni progr", packed hex

                case 4:
                    // Accepts only an index below the calendar count; otherwise the result stays
                    // false.
                    if ((CalendarList.Count) >= (ParamIndex + 1))
                    {
                        //recupera tutti dati attuali e sovrascrive solo il richiesto, "splittando" la u16 ricevuta su paramnew, in due u8 su vec
                        CalendarEntry myNewCalendar = CalendarList[ParamIndex];
                        DateTime datestart = myNewCalendar.DateON;
                        DateTime datestop = myNewCalendar.DateOFF;
                        Int32 daysflag = myNewCalendar.CalendarStartDaysInfo;

                        // The high byte carries the day and the low byte the month: 0x140B gives
                        // day 20, month 11.
                        int tempday = ((NewValue >> 8) & 0xFF);
                        int tempmonth = (NewValue & 0xFF);
                        // A day and month that do not form a valid date make the DateTime
                        // constructor throw before DateON changes; the start keeps its year and
                        // gets 00:00:01.
                        DateTime NewDate = new DateTime(datestart.Year, tempmonth, tempday, 0, 0, 1);
                        myNewCalendar.DateON = NewDate;

                        //rebuild field
                        //preparo la forzatura del parametro 4 di tipo StringField
                        //"data start" > ", dummy CalendarDataStart=""20/11"")
                        string tempParamLine = "";
                        // Rebuilds this calendar's line as "day/month,day/month,days,hour,minute",
                        // e.g. "20/11,31/3,days,7,0".
                        tempParamLine += tempday.ToString() + "/" + tempmonth.ToString() + ",";
                        tempParamLine += myNewCalendar.DateOFF.Day.ToString() + "/" + myNewCalendar.DateOFF.Month.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartDaysInfo.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartTimeForSettings_Hour.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartTimeForSettings_Minute.ToString();
                        myNewCalendar.CalendarString = tempParamLine;
                        string appoByte = "";
                        // Joins every calendar line, each followed by '|', using the new line at
                        // ParamIndex, and queues the result as string parameter 10.
                        for (int i = 0; i <= (CalendarList.Count - 1); i++)
                        {
                            if (i == ParamIndex)
                                appoByte += tempParamLine + "|";
                            else
                                appoByte += CalendarList[i].CalendarString + "|";
                        }

                       
                        ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 10, 0, 0, appoByte);
                        myReturnValue = true;
                    }
                    break;
                case 5:
                    if ((CalendarList.Count) >= (ParamIndex + 1))
                    {
                        //recupera tutti dati attuali e sovrascrive solo il richiesto, "splittando" la u16 ricevuta su paramnew, in due u8 su vec
                        CalendarEntry myNewCalendar = CalendarList[ParamIndex];
                        DateTime datestop = myNewCalendar.DateOFF;

                        int tempday = ((NewValue >> 8) & 0xFF);
                        int tempmonth = (NewValue & 0xFF);
                        // The stop date keeps its year and gets the time 23:59:00, so the stop day
                        // is included.
                        DateTime NewDate = new DateTime(datestop.Year, tempmonth, tempday, 23, 59, 0);
                        myNewCalendar.DateOFF = NewDate;

                        //rebuild field
                        //preparo la forzatura del parametro 4 di tipo StringField
                        //"data start" > ", dummy CalendarDataStart=""20/11"")
                        string tempParamLine = "";
                        tempParamLine += myNewCalendar.DateON.Day.ToString() + "/" + myNewCalendar.DateON.Month.ToString() + ",";
                        tempParamLine += tempday.ToString() + "/" + tempmonth.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartDaysInfo.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartTimeForSettings_Hour.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartTimeForSettings_Minute.ToString();
                        myNewCalendar.CalendarString = tempParamLine;
                        string appoByte = "";
                        for (int i = 0; i <= (CalendarList.Count - 1); i++)
                        {
                            if (i == ParamIndex)
                                appoByte += tempParamLine + "|";
                            else
                                appoByte += CalendarList[i].CalendarString + "|";
                        }

                        ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 10, 0, 0, appoByte);
                        myReturnValue = true;
                    }
                    break;
                case 6://"orario progr, hh/mm

                    if ((CalendarList.Count) >= (ParamIndex + 1))
                    {
                        //recupera tutti dati attuali e sovrascrive solo il richiesto, "splittando" la u16 ricevuta su paramnew, in due u8 su vec
                        CalendarEntry myNewCalendar = CalendarList[ParamIndex];
                        SYSTEMTIME ora_ril = SystemRealTime.GetCurrentSystemTime();

                        // The high byte carries the hour and the low byte the minute: 0x0715 gives
                        // 07:21 on today's date; an invalid hour or minute throws in the
                        // constructor.
                        int temphour = ((NewValue >> 8) & 0xFF);
                        int tempmin = (NewValue & 0xFF);
                        DateTime NewDate = new DateTime((int)ora_ril.Year, (int)ora_ril.Month, (int)ora_ril.Day, temphour, tempmin, 0);
                        myNewCalendar.TimeFunction = NewDate;

                        //rebuild field
                        //preparo la forzatura del parametro 4 di tipo StringField
                        //"data start" > ", dummy CalendarDataStart=""20/11"")
                        string tempParamLine = "";
                        tempParamLine += myNewCalendar.DateON.Day.ToString() + "/" + myNewCalendar.DateON.Month.ToString() + ",";
                        tempParamLine += myNewCalendar.DateOFF.Day.ToString() + "/" + myNewCalendar.DateOFF.Month.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartDaysInfo.ToString() + ",";
                        tempParamLine += temphour.ToString() + ",";
                        tempParamLine += tempmin.ToString();
                        myNewCalendar.CalendarString = tempParamLine;
                        string appoByte = "";
                        for (int i = 0; i <= (CalendarList.Count - 1); i++)
                        {
                            if (i == ParamIndex)
                                appoByte += tempParamLine + "|";
                            else
                                appoByte += CalendarList[i].CalendarString + "|";
                        }

                        ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 10, 0, 0, appoByte);
                        myReturnValue = true;
                    }
                    break;

                case 7://"giorni progr, packed hex
                    if ((CalendarList.Count) >= (ParamIndex + 1))
                    {
                        //recupera tutti dati attuali e sovrascrive solo il richiesto, "splittando" la u16 ricevuta su paramnew, in due u8 su vec
                        CalendarEntry myNewCalendar = CalendarList[ParamIndex];
                        // The cast keeps only the low 8 bits in NewDayList, while the rebuilt
                        // string below uses the full NewValue.
                        myNewCalendar.NewDayList = (byte)NewValue;
                        myReturnValue = true;


                        //rebuild field
                        //preparo la forzatura del parametro 4 di tipo StringField
                        //"data start" > ", dummy CalendarDataStart=""20/11"")
                        string tempParamLine = "";
                        tempParamLine += myNewCalendar.DateON.Day.ToString() + "/" + myNewCalendar.DateON.Month.ToString() + ",";
                        tempParamLine += myNewCalendar.DateOFF.Day.ToString() + "/" + myNewCalendar.DateOFF.Month.ToString() + ",";
                        tempParamLine += NewValue.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartTimeForSettings_Hour.ToString() + ",";
                        tempParamLine += myNewCalendar.CalendarStartTimeForSettings_Minute.ToString();
                        myNewCalendar.CalendarString = tempParamLine;
                        string appoByte = "";
                        for (int i = 0; i <= (CalendarList.Count - 1); i++)
                        {
                            if (i == ParamIndex)
                                appoByte += tempParamLine + "|";
                            else
                                appoByte += CalendarList[i].CalendarString + "|";
                        }


                        ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 10, 0, 0, appoByte);
                        myReturnValue = true;
                    }
                    break;

                default:
                    myReturnValue = false; 
                    break;
            }


            //setpoint troppo alti o calcoli errati
            if (SetPoint1 > SetPoint2) myReturnValue = false;

            // The SetPoint1 > SetPoint2 check above runs on the unclamped values, and any change
            // queued earlier is the unclamped value. Setpoints are then held within -30..10
            // degrees.
            if (SetPoint1 > 10) SetPoint1 = 10;
            if (SetPoint2 > 10) SetPoint2 = 10;
            if (SetPoint1 < -30) SetPoint1 = -30;
            if (SetPoint2 < -30) SetPoint2 = -30;

            //anticipazioni troppo alte

            if (Anticipo1 >= (8 * 60)) Anticipo1 = (8 * 60);
            // Anticipations are held within 0..480 minutes: 600 becomes 480 and -5 becomes 0.
            if (Anticipo2 >= (8 * 60)) Anticipo2 = (8 * 60);
            if (Anticipo1 < 0) Anticipo1 = 0;
            if (Anticipo2 < 0) Anticipo2 = 0;

            
            return myReturnValue;

        }
        /// <summary>
        /// Inputs 0-1 set the raw flags, 2 arms or disarms forcing, 3-5 force on, force off or
        /// clear; anything else returns false.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            bool myReturnValue = false;

            switch (InputNr)
            {
                // Cases 0 and 1 change only the flag: no m_Force, no timers, so they act once
                // input 2 sets m_Force.
                case 0://forza attivazione 2
                    m_Force_Function_ON = NewState;
                    myReturnValue = true;
                    break;
                case 1://forza disattivazione
                    m_Force_Function_OFF = NewState;
                    myReturnValue = true;
                    break;
                // Arming starts the timer matching the set flag. If both flags are set the OFF
                // block runs last, so only the stop timer ends up enabled.
                case 2://activate the flagged inputs
                    m_Force = NewState;
                    if (m_Force == true)
                    {
                        if (m_Force_Function_ON)//attivazione di stato attivo
                        {
                            TimerTimeoutAttivazioneEnable = false;
                            TimerTimeoutStopEnable = false;
                            CounterTimeoutAttivazione = 0;
                            CounterTimeoutStop = 0;
                            if (TimeoutAttivazione > 0)
                            {
                                TimerTimeoutAttivazioneEnable = true;
                            }
                        }
                        if (m_Force_Function_OFF)//attivazione di stato non attivo
                        {
                            TimerTimeoutAttivazioneEnable = false;
                            TimerTimeoutStopEnable = false;
                            CounterTimeoutAttivazione = 0;
                            CounterTimeoutStop = 0;
                            if (TimeoutStop > 0)
                            {
                                TimerTimeoutStopEnable = true;
                            }
                        }
                    }
                    else
                    {
                        CounterTimeoutAttivazione = 0;
                        CounterTimeoutStop = 0;
                        TimerTimeoutAttivazioneEnable = false;
                        TimerTimeoutStopEnable = false;
                    }
                    myReturnValue = true;
                    break;
                // Full forced-on in one call, the same as the first press of a start input, but
                // without toggling.
                case 3://force start 2!
                    m_Force_Function_ON = true;
                    m_Force_Function_OFF = false;
                    m_Force = true;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    if (TimeoutAttivazione > 0) TimerTimeoutAttivazioneEnable = true;
                    myReturnValue = true;
                    break;
                // Full forced-off in one call, arming the stop timer when TimeoutStop is greater
                // than zero.
                case 4:
                    m_Force_Function_ON = false;
                    m_Force_Function_OFF = true;
                    m_Force = true;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    if (TimeoutStop > 0) TimerTimeoutStopEnable = true;
                    myReturnValue = true;
                    break;
                // Clears all forcing and timers, handing the output back to the thermostat on the
                // next run.
                case 5:
                    m_Force_Function_ON = false;
                    m_Force_Function_OFF = false;
                    m_Force = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                    myReturnValue = true;
                    break;
                default:
                    myReturnValue = false; //out of range
                    break;
            }
            return myReturnValue;

        }


        /// <summary>
        /// Virtual output 0 is the computed output and 1 is whether forcing is armed; in error
        /// state every output reads false.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool myReturnValue = false;

            //fieldtype che restituisce attivazione uscita e thermoregolazione
            if (m_IsThisFunctionInErrorState == false)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        myReturnValue = m_CurrentOutputState;
                        break;
                    case 1:
                        if (m_Force == true)
                            myReturnValue = true;
                        break;
                    default:
                        myReturnValue = false;
                        break;
                }
            }
            return myReturnValue;
        }



        /// <summary>
        /// Ignores FunctionValue and returns the raw analink value minus one when positive: raw 100
        /// gives 99, raw 0 gives 0.
        /// </summary>
        public int GetFunctionValues(uint FunctionValue)
        {
            // recupera la temperatura grezza dell'analink
            short OldRetVal = m_analinkTemperature;
            if (OldRetVal > 0) OldRetVal--;
            return OldRetVal;
        }


        /// <summary>
        /// ParamNr 0 clears the calendar list first, so a configuration load that sends calendar 0
        /// first rebuilds the list; a non-empty string is then prefixed with "VAL=" and appended.
        /// ParamIndex is not used and the result is always true.
        /// </summary>
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            if (ParamNr == 0) CalendarList.Clear();

            if (NewValue != "")
            {
                NewValue = "VAL=" + NewValue;
                CalendarEntry NewCalendarEntry = new CalendarEntry(NewValue);
                CalendarList.Add(NewCalendarEntry);
            }

            return true;
        }


        /// <summary>
        /// ParamNr 0-4 return that calendar's string, or empty when the calendar does not exist; 5
        /// returns a combined summary.
        /// </summary>
        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            string myReturnValue = "";

            switch (ParamNr)
            {
                case 0:

                    if (!(CalendarList.Count < 1))
                        myReturnValue = CalendarList[0].CalendarString;
                    

                    break;

                case 1:
                    if (!(CalendarList.Count < 2))
                        myReturnValue = CalendarList[1].CalendarString;
                    
                    break;
                case 2:
                    if (!(CalendarList.Count < 3))
                        myReturnValue = CalendarList[2].CalendarString;
                    
                    break;
                case 3:
                    if (!(CalendarList.Count < 4))
                        myReturnValue = CalendarList[3].CalendarString;
                    
                    break;
                case 4:
                    if (!(CalendarList.Count < 5))
                        myReturnValue = CalendarList[4].CalendarString;

                    break;

                case 5:

                     myReturnValue = "";
                    // Summary layout "A1|A2|S1|S2|c0|c1|c2|c3|c4", with empty fields for missing
                    // calendars: Anticipo1 60, Anticipo2 30, setpoints -5 and 5, and one calendar
                    // "1/11,31/3,d,7,0" give "60|30|-5|5|1$11%31$3%d%7%0||||".
                    myReturnValue += Anticipo1 + "|";  //tempo anticipazione in minuti per 1o graduazione
                    myReturnValue += Anticipo2 + "|";  //tempo anticipazione in minuti per 2a graduazione
                    myReturnValue += SetPoint1 + "|";  //Valore della prima graduazione
                    myReturnValue += SetPoint2 + "|";  //Valore della seconda gradiuazione

                    for (int i = 0; i < 5; i++)
                    {
                        if (i < CalendarList.Count)
                        {
                            myReturnValue += CalendarList[i].CalendarString + "|";
                        }

                        else
                        {
                            myReturnValue += "|";
                        }
                    }
                    
                    // Every field adds a trailing '|', so the last one is removed to keep exactly
                    // nine fields.
                    myReturnValue = myReturnValue.Remove(myReturnValue.Length - 1, 1);//rimuove l'ultimo |
                    // '/' and ',' are swapped for '$' and '%' so that the summary contains no
                    // separators used by other parameters.
                    myReturnValue = myReturnValue.Replace('/', '$');//mentre '/' è separatore per gli altri params!
                    myReturnValue = myReturnValue.Replace(',', '%');//mentre ',' è separatore per gli altri params!
                    break;
                default:
                    myReturnValue = "";
                    break;
            }

            return myReturnValue;

        }


        #endregion
        #region Forcings
        // questo effetto master override è prioritariop a tutti gli altri
        public void EnableMasterOverride()
        {
            //not currently implemented
        }
        /// <summary>
        /// MasterState 0 toggles forced-on and 1 toggles forced-off, exactly like a press on a
        /// start or stop input; any other value changes nothing.
        /// </summary>
        public void RunMasterOverrideFunction(uint MasterState)
        {

            if (MasterState == 0)
            {
                if (m_Force_Function_ON)//stato di accensione 2
                {
                    m_Force_Function_ON = false;
                    m_Force_Function_OFF = false;
                    m_Force = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                }
                else //stato di accensione 1
                {
                    m_Force_Function_ON = true;
                    m_Force_Function_OFF = false;
                    m_Force = true;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    if (TimeoutAttivazione > 0)
                    {
                        TimerTimeoutAttivazioneEnable = true;
                    }
                }
            }
            else if (MasterState == 1)
            {
                // A second forced-off request clears all forcing; otherwise forced-off is entered
                // and the stop timer armed when configured.
                if (m_Force_Function_OFF)//stato di accensione 2
                {
                    m_Force_Function_ON = false;
                    m_Force_Function_OFF = false;
                    m_Force = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                }
                else //stato di accensione 1
                {
                    m_Force_Function_OFF = true;
                    m_Force_Function_ON = false;
                    m_Force = true;
                    TimerTimeoutAttivazioneEnable = false;
                    TimerTimeoutStopEnable = false;
                    CounterTimeoutAttivazione = 0;
                    CounterTimeoutStop = 0;
                    if (TimeoutStop > 0)
                    {
                        TimerTimeoutStopEnable = true;
                    }
                }
            }
        }
        public void DisableMasterOverride()
        {
            //not currently implemented
        }
        #endregion
    }
}
