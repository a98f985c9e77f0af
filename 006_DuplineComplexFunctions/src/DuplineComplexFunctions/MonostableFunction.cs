using System;
using System.Collections.Generic;

using DuplineBusHandling;
using DuplineInterfacesAndUtils;
using DuplineChannels;
using SmartHouseController;

namespace DuplineComplexFunctions
{
    /// <summary>
    /// Funzione Basic Monostabile
    /// </summary>
    public class MonostableFunction : IDuplineFunction, IFunctionEventInterface
    {
        private const string m_FunctionName = "Basic Monostable Function";
        private DuplineBusHandler m_TheBusHandler = null;
        public event FunctionFlagChangedHandler m_FxChangedEvent;

        //Generici
        private uint m_FunctionID = 0;
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// This starts true so the first run processes the input state and writes the outputs.
        /// </summary>
        private bool m_InputsChanged = true;
        private bool m_FirstScan = true;

        //Configurazione
        private bool m_SubscribingTimerEvents = false;
        private uint m_DelayTimeValue = 0;
        private uint m_TriggerNewState = 0;
        //Logica funzione
        private uint m_TimerOutputValue = 0;
        private bool m_TimerXEnabled = false;

        /// <summary>
        /// This is read once when the object is created, so a later change of the scan rate is not
        /// picked up.
        /// </summary>
        private uint m_1Sec = (uint)SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond();
        private uint TimerX = 0;

        //input e gestione input
        private bool m_BasicInputState = false;
        private Dictionary<uint, GenericDupInChannel> m_BasicInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();
        private List<DuplineOutputChannel> m_OutputAddressList = null;

        private bool m_CurrentOutputState = false;

        private bool m_IsThisFunctionInErrorState = false;
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        /// <summary>
        /// Costruttore funzione, carica l'handler del bus
        /// </summary>
        public MonostableFunction(ref DuplineBusHandler TheBusHandler)
        {
            // A null handler is ignored, and the bus subscription methods then skip registration.
            if (TheBusHandler != null)
            {
                this.m_TheBusHandler = TheBusHandler;
            }
        }

        /// <summary>
        /// Imposta l'ID della funzione
        /// </summary>
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// Attiva il conteggio del timer
        /// </summary>
        private void CreateTimerHandler()
        {
            if (!m_SubscribingTimerEvents)
            {
                LocalDebug( "->MonostableFx: Aggiunto evento timer su funzione: " + m_FunctionID.ToString());
                m_SubscribingTimerEvents = true;
                m_TimerXEnabled = true;
                TimerX = 0;
            }
        }

        /// <summary>
        /// Disattiva il conteggio del timer
        /// </summary>
        private void RemoveTimerHandler()
        {
            if (m_SubscribingTimerEvents)
            {
                LocalDebug("->MonostableFx: Rimosso evento timer su funzione: " + m_FunctionID.ToString());
                m_SubscribingTimerEvents = false;
                m_TimerXEnabled = false;
                TimerX = 0;
            }
        }

        /// <summary>
        /// Imposta tempo di comando uscita in secondi
        /// </summary>
        public void SetDelayTimeValue(uint DelayTimeValue)
        {
            //calcola tempo
            m_DelayTimeValue = DelayTimeValue;
        }

        /// <summary>
        /// Imposta 0 per nessun effetto, 1 ritrigger del timer
        /// </summary>
        public void SetTriggerNewState(uint TriggerNewState)
        {
            m_TriggerNewState = TriggerNewState;
        }

        /// <summary>
        /// Aggiunge un input dall'elenco di quelli che possono aggiornare la funzione
        /// lo stato del canale viene considerato sempre in rispetto dello stato di invertizione I
        /// </summary>
        public void AddInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {   //Attenzione il segnale provieene dal canale dove è connesso
            if (NewInput != null)
            {
                // Inputs are keyed by channel number, so a channel added twice is ignored and its
                // event is not subscribed twice. Only one of the long press or short press events
                // is subscribed.
                if (!m_BasicInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel TempInput = new GenericDupInChannel();
                    TempInput.LongPressEnabled = LongPressEnabled;
                    TempInput.InvertEnabled = InputInverted;
                    //(Re) Imposta la short press
                    if (TempInput.LongPressEnabled)
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler(BasicChannelInputEvent);
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler(BasicChannelInputEvent);
                    }

                    //Aggiungi ingresso alla linea
                    m_BasicInputs.Add(NewInput.GetChannelAsNumber(), TempInput);

                    //Configura e imposta canale in input Digitale
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Aggiunge un ingresso FX o other all'elenco degli ingressi
        /// </summary>
        public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                // Each source function has one sub-signal, and a second call with the same ID is
                // ignored.
                if (!m_BasicFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal TempFxInput = new GenericFxSignal();
                    TempFxInput.SubOutput = SubSignal;
                    TempFxInput.Inverted = Inverted;
                    m_BasicFxInputs.Add(FxAndOtherID, TempFxInput);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Aggiunge un indirizzo di uscita alla funzione
        /// </summary>
        public void AddOutputChannel(ref DuplineOutputChannel NewOutput)
        {
            if (NewOutput != null)
            {
                if (m_OutputAddressList == null)
                {
                    m_OutputAddressList = new List<DuplineOutputChannel>();
                }

                //Aggiungi indirizzo all'elenco
                m_OutputAddressList.Add(NewOutput);

                // The start state is taken from the channels. Any non-inverted output that is
                // already on makes the function start ON. Inverted outputs never set it, and
                // nothing here sets it back to false.
                if (NewOutput.GetStateOfOutput() && !NewOutput.InvertEnable)
                {
                    m_CurrentOutputState = true;
                }
            }
        }

        //---------------------------------------------------
        //Funzioni di Aggiornameto parametri
        //--------------------------------------------------
        /// <summary>
        /// Setta il nuovo valore del tempo e notifica la modifica
        /// </summary>
        public void SetNewDelayTimeValue(uint NewValue)
        {
            // The value is stored without scaling by scans per second. It is queued as parameter
            // 0, and the cast to int wraps values above int.MaxValue.
            m_DelayTimeValue = NewValue;
            //Notifica della variazione di stato continua, tanto visto che il parametro viene cambiato ogni tanto ho
            //spazio sufficiente per mandare la modifica subito
            ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue
                (m_FunctionID, 0, 0, (int)NewValue, "");
        }

        /// <summary>
        /// Setta il nuovo comportamento di retriggher del timer
        /// </summary>
        public void SetNewTriggerNewState(uint NewValue)
        {
            // The value is queued as parameter 1, and any value other than 1 disables
            // retriggering.
            m_TriggerNewState = NewValue;
            //Notifica della variazione di stato continua, tanto visto che il parametro viene cambiato ogni tanto ho
            //spazio sufficiente per mandare la modifica subito
            ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue
                (m_FunctionID, 1, 0, (int)NewValue, "");
        }

        //---------------------------------------------------
        //Funzioni read
        //--------------------------------------------------
        public uint GetDelayTimeValue()
        {
            return m_DelayTimeValue;
        }

        public uint GetTriggerNewState()
        {
            return m_TriggerNewState;
        }

        //----------------------------------------------
        //Funzioni Principali
        //----------------------------------------------
        public void UpdateFunctionsEvent()
        {
            // Once an exception sets the error state, FunctionMain is skipped for good. The timer
            // block below still runs, so a running timer can still switch the state off and raise
            // the event.
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState)
            {
                FunctionMain();
            }

            // TimerX is post-incremented, so its old value is compared. With m_1Sec = 10 this
            // block runs on every 11th call. TimerX counts even while the timer is disabled, and
            // CreateTimerHandler zeroes it when the timer starts.
            if ((TimerX++) >= m_1Sec)
            {
                if (m_TimerXEnabled)
                {
                    m_TimerOutputValue++;
                    LocalDebug("->MonostableFx: Timer spegnimento = : " + m_TimerOutputValue.ToString());
                    // m_TimerOutputValue advances once per timer tick and is compared directly
                    // with m_DelayTimeValue. SetDelayTimeValue and SetNewDelayTimeValue both
                    // store the value in seconds as given.
                    if (m_TimerOutputValue >= m_DelayTimeValue)
                    {
                        m_CurrentOutputState = false;
                        // Only the state and the event change here. The outputs are written by
                        // SetNewChannelState the next time FunctionMain runs.
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                        LocalDebug("->MonostableFx: Timer spegnimento raggiunto, spegnimento uscita");
                        RemoveTimerHandler();
                    }
                }
                TimerX = 0;
            }
        }

        /// <summary>
        /// Deve essere chiamata solo quando la funzione viene caricata da cero, 
        /// in pratica se viene cambiato il parametro di una funzione e si ricarica il
        /// file di configurazione allora c'è bisogno di chiamarla 
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            SubscribeToFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        public void UnsubscribeUpdateFxEvent()
        {
            UnsubscribeFromFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Sottoscrive l'evento me stesso per vedere se ci sono trigger in ingresso
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            IFunctionEventInterface TempFx;

            foreach (KeyValuePair<uint, GenericFxSignal> TempInput in m_BasicFxInputs)
            {
                // A source function not yet in the global dictionary is skipped and not subscribed
                // later, so this must run after all functions are registered.
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(TempInput.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempInput.Key] is IFunctionEventInterface)
                    {
                        TempFx = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempInput.Key];
                        TempFx.m_FxChangedEvent += new FunctionFlagChangedHandler(BasicFxInputEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Rimuove la sottoscrizione agli eventi degli ingressi FX
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            IFunctionEventInterface TempFx;

            foreach (KeyValuePair<uint, GenericFxSignal> TempInput in m_BasicFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(TempInput.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempInput.Key] is IFunctionEventInterface)
                    {
                        TempFx = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempInput.Key];
                        // Removal works with a new delegate because delegates with the same target
                        // and method compare equal.
                        TempFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(BasicFxInputEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Genera l'evento di cambiamento di stato
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = this.m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                // The same args object is reused for every raise, so a handler that keeps it will
                // see later values. Read it during the call.
                m_FxChangedEvent(m_FxSignalArgs);
            }
        }

        /// <summary>
        /// Funzione da chiamare per calcolare lo stato attuale della funx
        /// i blocchi funzione sono eseguiti solo QUANDO il loro stato di linea cambia
        /// </summary>
        public void FunctionMain()
        {
            // The flag is set before the work, so a failing run is not repeated in the same scan.
            // ClearFunctionRunThisScan clears it.
            m_HaveIRunThisScan = true;

            try
            {
                if (m_InputsChanged)
                {
                    m_InputsChanged = false;

                    //Se il tempo è a 0, disattiva il controllo del timer
                    if (m_DelayTimeValue == 0)
                    {
                        LocalDebug("->MonostableFx: Tempo impostato a 0, seugimento input");
                        RemoveTimerHandler();
                        // RemoveTimerHandler resets only when its flag is set, so these lines
                        // reset the timer unconditionally.
                        m_SubscribingTimerEvents = false;
                        m_TimerXEnabled = false;
                        TimerX = 0;
                        //Se per qualche motivo il tempo viene messo a 0 (forse per poter mettere da server ON o OFF) allora
                        //l'output deve passare allo stato che gli viene inviato, su tempo zero non ci sono comportamenti
                        //tragici e ci segue l'ingresso
                        if (m_BasicInputState)
                        {
                            m_CurrentOutputState = true;
                            m_BasicInputState = false;
                            m_TimerOutputValue = 0;
                            LocalDebug("->MonostableFx: Tempo impostato a 0, uscita = ON");
                        }
                        else
                        {
                            m_CurrentOutputState = false;
                            m_BasicInputState = false;
                            m_TimerOutputValue = 0;
                            LocalDebug("->MonostableFx: Tempo impostato a 0, uscita = OFF");
                        }

                        // With zero delay the new state is raised, ON or OFF.
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                    else
                    {
                        //Rimango in ascolto e accetto qualsiasi cambiamento di stato
                        if (m_BasicInputState)
                        {   //Reinizializzazione monostabile
                            // The trigger is consumed here, so a true input acts once. A later
                            // false input does not switch the output off while the delay is
                            // non-zero.
                            m_BasicInputState = false;
                            if (m_CurrentOutputState)
                            {
                                // Only the value 1 retriggers. Any other value leaves a running
                                // timer untouched.
                                if (m_TriggerNewState == 1)
                                {   //Il monostabile riparte da zero, ma resta comunque in ON!
                                    LocalDebug("->MonostableFx: Re-triggher input, timer resettato!");
                                    // This restarts only the seconds count. The output stays on
                                    // and no OFF is sent.
                                    m_TimerOutputValue = 0;
                                }
                                //Altrimenti l'input viene ignorato e non succede nulla!
                            }
                            else
                            {
                                m_CurrentOutputState = true;
                                m_BasicInputState = false;
                                m_TimerOutputValue = 0;
                            }
                        }

                        // ON is raised again on every processed input change while the output is
                        // on, including ignored triggers and falling edges. OFF is raised only
                        // when the timer expires and on the first scan.
                        if (m_CurrentOutputState)
                        {
                            RaiseFxChangedEvent(0, m_CurrentOutputState);
                        }
                    }//Tempo 0?
                }

                // CreateTimerHandler does nothing while the timer already runs, so calling it on
                // every run keeps the count. Only a retrigger resets m_TimerOutputValue, and
                // TimerX is left as it is.
                if (m_CurrentOutputState && m_DelayTimeValue != 0)
                {
                    //Il timer deve essere riattivato finché l'uscita è ON
                    CreateTimerHandler();
                }

            	//Setta lo stato del canale
                SetNewChannelState(m_CurrentOutputState);
            	
                // The first run always reports the current state, OFF included, so dependent
                // functions start from a known value.
                if (m_FirstScan)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        private void OneSecondPassedEvent()
        {
            m_TimerOutputValue++;
        }

        public void RunFunctionIfNotRunThisScan()
        {
        }

        /// <summary>
        /// Azzera il flag di esecuzione della scansione
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
        }

        public void RunMasterOverrideFunction(uint MasterState)
        {
        }

        public void DisableMasterOverride()
        {
        }

        /// <summary>
        /// Legge l'intera linea di funzionamento della funzione
        /// NON usare per protocolli di condivisione si svl
        /// </summary>
        public string GetFunctionName()
        {
            return String.Format("ID: {0} :: Function Type: {1}\r\n"
                , this.m_FunctionID, m_FunctionName);
        }

        /// <summary>
        /// Legge l'intera linea di configurazione della funzione
        /// NON usare per protocolli di condivisione si svl
        /// </summary>
        public string GetFunctionConfig()
        {
            string TempString = "";

            try
            {
                //ID e tipo
                TempString = GetFunctionName();

                if (m_IsThisFunctionInErrorState)
                {
                    TempString += "Function State: Error/Disabled \r\n";
                }
                else if (m_OutputAddressList != null)
                {
                    //uscite
                    foreach (DuplineOutputChannel TempInput in m_OutputAddressList)
                    {
                        TempString += "Output: " + TempInput.GetChannelAddressAsString() + "\r\n";
                    }
                }
            }
            catch
            {
                // A failure while building the text also sets the error state, which stops
                // FunctionMain from running.
                m_IsThisFunctionInErrorState = true;
                TempString = GetFunctionName();
                TempString += "Function State: Error/Disabled \r\n";
            }
            return TempString;
        }

        /// <summary>
        /// GetFunctionStatusString, usa la notazione ID,0,0,Stato;
        /// </summary>
        public string GetFunctionStatusString()
        {
            string TempString = "";
            TempString += m_FunctionID.ToString();
            // For example, ID 12 with the output on gives "12,0,0,1;".
            TempString += ",0,0,";
            if (m_CurrentOutputState)
            {
                TempString += "1";
                TempString += ";";
            }
            else
            {
                TempString += "0";
                TempString += ";";
            }

            return TempString;
        }

        //------------------------------------------------------
        //Funzioni Parametriche
        //------------------------------------------------------
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }

        /// <summary>
        /// L'uscita virtuale 0 è lo stato dell'uscita, le altre sono sempre false
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool ReturnValue = false;

            // In error state every virtual output reads false.
            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        ReturnValue = m_CurrentOutputState;
                        break;

                    default:
                        break;
                }
            }
            return ReturnValue;
        }

        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // Only input 0 is accepted. Other numbers return false and change nothing.
            if (InputNr == 0)
            {   //Touchscreen
                m_InputsChanged = true;
                LocalDebug("Comando da Touch");
                if (NewState)
                {
                    LocalDebug("Impostato a 1");
                    m_BasicInputState = true;
                }
                else
                {
                    LocalDebug("Impostato a 0");
                    m_BasicInputState = false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Feedback funzioni
        /// </summary>
        public int GetFunctionValues(uint FunctionValue)
        {
            return 0;
        }

        //-----------------------------------------------------
        //Funzioni Private
        //-----------------------------------------------------
        private void BasicChannelInputEvent(DigitalEventArgs Args)
        {
            m_InputsChanged = true;
            
            // The channel number from the event must be a key added in AddInputChannel.
            if (m_BasicInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (!Args.m_ChannelState)
                {
                    m_BasicInputState = true;
                }
                else
                {
                    m_BasicInputState = false;
                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    m_BasicInputState = true;
                }
                else
                {
                    m_BasicInputState = false;
                }
            }
        }

        private void BasicFxInputEvent(FxFlagEventArgs Args)
        {   //Input su evento esterno
            // The change flag is set even when the sub-signal does not match, so FunctionMain
            // reprocesses with the last stored input state.
            m_InputsChanged = true;

            // Only the sub-signal registered in AddFxAndOtherInput is used. Other sub-signals
            // leave m_BasicInputState unchanged.
            if ( m_BasicFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicFxInputs[Args.FxId].Inverted)
                {
                    if (!Args.SignalState)
                    {
                        m_BasicInputState = true;
                    }
                    else
                    {
                        m_BasicInputState = false;
                    }
                }
                else
                {
                    if (Args.SignalState)
                    {
                        m_BasicInputState = true;
                    }
                    else
                    {
                        m_BasicInputState = false;
                    }
                }
            }
        }

        /// <summary>
        /// Imposta un nuovo stato per tutti i canali di questa funzione
        /// </summary>
        public void SetNewChannelState(bool ChannelState)
        {
            try
            {
                if (m_OutputAddressList != null)
                {
                    foreach (DuplineOutputChannel TempOutput in m_OutputAddressList)
                    {
                        TempOutput.SetNewChannelState(ChannelState);
                    }
                }
            }
            catch
            {   //La funzione è stata disabilitata
                // Outputs earlier in the list have already been written when a later one throws.
                m_IsThisFunctionInErrorState = true;
            }
        }

        //-----------------------------------------------
        //Backward copatibility with Function Config 2.x
        //-----------------------------------------------
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        private void LocalDebug( string str )
        {
        }
    }
}
