/*
 * Provides a modal dialog that builds or edits one SmsCommand, either for a received SMS or for an
 * outgoing one, as chosen by the SMSOUT flag. The constructor fills the captions, the phone number
 * list, the signal list and the event list from the GsmConfig, FunctionConfig and SignalConfig
 * singletons, and loads any command passed in, while UpdateInProgress keeps the change handlers
 * inert. After loading, each handler writes its control's value into currentCmd and calls
 * ChekIfSmsIsValid to enable or disable OK. UpdateDataONFxChoose maps the chosen function to an
 * event list and a sceltaFx code, which updateGSMData turns into a function type, a range and a
 * message text when OK is pressed. The caller reads the result through svar, which is null after
 * Cancel or after any close without OK.
 */
using System;
using ConfigLoader;
using LanguageDataLoader;
using System.Collections.Generic;

namespace ZendeZo.UserControls
{
    using System.Windows.Forms;

    /// <summary>
    /// Class PU_SMS In e OUT, permette di configurare in sia in ricezione che in risposta.
    /// </summary>
    public class PU_SMSInOut : Form
    {
        /// <summary>
        /// True from the start of the constructor until its last step. Every change handler checks
        /// it, so setting the combos while loading neither writes into currentCmd nor toggles the
        /// OK button.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// Set only by the OK handler, just before Close; PU_SMSInOut_FormClosing reads it to
        /// decide whether currentCmd survives.
        /// </summary>
        private bool OkButtonIsPressed;
        /// <summary>
        /// The inverse of SMSOUT. In the signal handler it decides whether a read-only function
        /// cuts the event list down to the single status entry.
        /// </summary>
        private bool ConfigureReceiveSms;
        /// <summary>
        /// When true, the event handler ignores the combo index and stores Event 2. The signal
        /// handler resets it to false on every change before testing the function again.
        /// </summary>
        private bool ReducedEventToAskStatus;
        /// <summary>
        /// Event index that updateGSMData uses to choose the message text: 3 picks the
        /// measured-value text, and for alarms 2 picks the status text. The event handler and the
        /// OK handler both write it.
        /// </summary>
        private int commandIndex;
        /// <summary>
        /// Holds the same array as ListOfscaptions, since the constructor assigns captions to both;
        /// only UpdateDataONFxChoose reads it.
        /// </summary>
        private string[] captionsAdapted;
        /// <summary>
        /// Code written by UpdateDataONFxChoose (1 to 11, or 20 for other types) and read by the
        /// switch in updateGSMData. It stays 0 until a function name matches, and 0 takes the same
        /// light settings as the default branch.
        /// </summary>
        private int sceltaFx;
        /// <summary>
        /// When true, UpdateDataONFxChoose does nothing, so the event list keeps the three entries
        /// the constructor adds.
        /// </summary>
        private bool SMSOUTGlobal;

        /// <summary>
        /// SmsEngine configurator
        /// </summary>
        private GsmConfig myGsmSettings = GsmConfig.GetInstance();
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label L_smsToFrom;
        /// <summary>
        /// Entry 0 is the captions[10] placeholder, and the configured phone numbers follow it.
        /// </summary>
        private ComboBox cbo_Number;
        private Label L_smsText;
        private TextBox txt_smsTxt;
        private Label L_Signal;
        private ComboBox cbo_Signal;
        private Label L_EventAction;
        private ComboBox cbo_EventAction;
        private Button button_ok;
        private Button button_cancel;
        private GroupBox groupBox1;
        /// <summary>
        /// (Stringhe di lingua adattate in base alla logica)
        /// </summary>
        private string[] ListOfscaptions = new string[20];
        /// <summary>
        /// Il corrente comando che gestisce gli SMSs
        /// </summary>
        private SmsCommand currentCmd = new SmsCommand();

        /// <summary>
        /// Lista di tutte le funzioni disponibili nel progetto
        /// </summary>
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();

        /// <summary>
        /// I segnali disponibili nel progetto
        /// </summary>
        private SignalConfig mySignals = SignalConfig.GetInstance();

        /// <summary>
        /// La lista aggreggata di tutti i segnali disponibili, funzioni disponibili e sensori configurati nel touchscrren
        /// </summary>
        private List<Fx_Signal> SelectList = new List<Fx_Signal>();
        /// <summary>
        /// Four large markers, "1" to "4", placed to the left of the four inputs.
        /// </summary>
        private Label label4;
        private Label label3;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Initializes a new instance of the PU_SMSInOut class
        /// </summary>
        /// <param name="captions">string of captions</param>
        /// <param name="ToEdit">SMSCommand to edit</param>
        public PU_SMSInOut(string[] captions, SmsCommand ToEdit, bool SMSOUT)
        {
            // Must run first, because the caption assignments below write into the controls it
            // creates.
            this.InitializeComponent();
            this.SMSOUTGlobal = SMSOUT;
            this.UpdateInProgress = true;
            this.captionsAdapted = captions;
            // captions needs at least twelve entries, indices 0 to 11; a shorter array throws
            // IndexOutOfRangeException here or further down.
            this.groupBox1.Text = captions[0];
            this.L_smsToFrom.Text = captions[1];
            this.L_smsText.Text = captions[2];
            this.L_Signal.Text = captions[3];
            this.L_EventAction.Text = captions[4];
            this.button_ok.Text = captions[5];
            this.button_cancel.Text = captions[6];
            // captions[11] is the window title. captions[10] is the placeholder entry in the
            // number list.
            this.Text = captions[11];
            this.cbo_EventAction.Items.Clear();
            // Entries 7, 8 and 9 form the base event list. Its index 2, captions[9], is the status
            // entry that the read-only logic falls back to.
            this.cbo_EventAction.Items.Add(captions[7]);
            this.cbo_EventAction.Items.Add(captions[8]);
            this.cbo_EventAction.Items.Add(captions[9]);
            if (!SMSOUT)
            {
                // Receive dialogs get a fourth entry at index 3, which matches the commandIndex ==
                // 3 checks in updateGSMData. Its text is a literal and does not come from
                // captions.
                this.cbo_EventAction.Items.Add("Get Temperature");
            }

            this.ConfigureReceiveSms = !SMSOUT;
            // Replaces the twenty-slot array from the field initializer with the caller's array.
            this.ListOfscaptions = captions;
            #region smshistory

            this.cbo_Number.Items.Clear();
            // The placeholder comes first, so the real numbers start at combo index 1.
            this.cbo_Number.Items.Add(captions[10]);

            /// <summary>
            /// Questo for aggiunge tutti i numeri disponibili alla ComboBox
            /// </summary>
            foreach (SmsNumber num in this.myGsmSettings.SMSsettings.PhoneNumners)
            {
                // Null and empty numbers are skipped, so a combo position need not match a
                // position in PhoneNumners. For that reason the number handler looks the index up
                // by text.
                if (num.Number != null && num.Number != string.Empty)
                {
                    this.cbo_Number.Items.Add(num.Number);
                }
            }

            /// <summary>
            /// Entro in questa if se questo è un precedente SmsCommand da rimodificare
            /// </summary>
            if (ToEdit != null)
            {
                // Keeps the caller's object itself, so every edit made in the dialog is written
                // straight into it.
                this.currentCmd = ToEdit;
                // A negative NumberImdex shows the placeholder. ChekIfSmsIsValid accepts -1 as a
                // number index.
                if (this.currentCmd.NumberImdex >= 0)
                {
                    this.cbo_Number.Text = this.myGsmSettings.GetPhoneNo(this.currentCmd.NumberImdex);
                }
                else
                {
                    this.cbo_Number.Text = captions[10];
                }

                // Event is used directly as an index into the current list (three entries when
                // sending, four when receiving), so it must be below that count here. The
                // selection is set again further down, after the list may have been rebuilt.
                this.cbo_EventAction.SelectedIndex = this.currentCmd.Event;
                this.txt_smsTxt.Text = this.currentCmd.Text;
                int findex = this.currentCmd.Signal.Fx_ID;
                // An existing command starts with OK enabled, without running ChekIfSmsIsValid.
                this.button_ok.Enabled = true;
            }
            else
            {
                this.cbo_Number.Text = captions[10];
                // A new command keeps OK disabled until the handlers see a valid combination.
                this.button_ok.Enabled = false;
            }

            /// <summary>
            /// Una volta configurato il numero di telefono, andiamo ad occuparci del segnale da ricevere.
            /// Prendiamo quindi le funzioni con il codice 30, SM-IN/SM-OUT
            /// </summary>
            this.SelectList = this.myFunctions.GetFunctionsByType(FunctionTypes.Fx_ToSMS);

            if (SMSOUT == true)
            {
                // Outgoing messages also offer the dupline signals found for SMS, placed ahead of
                // the Fx_ToSMS functions. The display is sorted afterwards, so this order only
                // matters in cbo_Signal_SelectedIndexChanged, where the first entry with a given
                // name is taken.
                this.SelectList.InsertRange(0, this.mySignals.Search_DuplineSignals(FindDupSignal.Find_for_Sms));
            }

            this.cbo_Signal.Items.Clear();

            /// <summary>
            /// In questa lista salviamo i nomi delle funzioni.  
            /// </summary>
            List<string> templist = new List<string>();

            // Sizes the array below; CopyTo needs a destination at least as long as the list.
            int insertCount = this.SelectList.Count;

            foreach (Fx_Signal fx_sig in this.SelectList)
            {
                templist.Add(fx_sig.SignalName);
            }

            // Only the display names are sorted. SelectList keeps its own order, so a combo index
            // cannot locate an Fx_Signal, and the signal handler matches by name instead.
            string[] temparray = new string[insertCount];
            templist.CopyTo(temparray);
            Array.Sort(temparray);
            this.cbo_Signal.Items.AddRange(temparray);

            // Restores the stored signal by name and stops at the first match. If no name matches,
            // the signal combo stays unselected.
            foreach (string s in temparray)
            {
                if (s == this.currentCmd.Signal.SignalName)
                {
                    this.cbo_Signal.Text = s;
                    break;
                }
            }

            // For receive dialogs this rebuilds the event list from the restored signal and sets
            // sceltaFx. The list can then hold one, three or four entries, which is why the event
            // selection below is worked out again.
            this.UpdateDataONFxChoose();

            int switchEvent = this.currentCmd.Event;

            /// <summary>
            /// Gestiamo qui i casi di funzioni particolari come le PULSE FUNCTION
            /// </summary>

            /// Per le funzioni PULSE, non esiste Toggle o status.
            if (this.currentCmd.FunctionType.Equals("Fx_Water") || this.currentCmd.FunctionType.Equals("Fx_Smoke"))
            {
                // Water and smoke lists hold only the status entry, so index 0 is the only valid
                // choice.
                this.cbo_EventAction.SelectedIndex = 0;
            }
            else if (this.currentCmd.FunctionType.Equals("Fx_Alarm") && this.currentCmd.Event == 3)
            {
                // An alarm stored with Event 3 maps to index 2, the status entry, because the
                // alarm list has only three entries (0, 1, 2).
                this.cbo_EventAction.SelectedIndex = 2;
            }
            else if (this.cbo_EventAction.Items.Count <= this.currentCmd.Event)
            {
                /// Adatta l'indice per le funzioni PULSE
                this.cbo_EventAction.SelectedIndex = this.cbo_EventAction.Items.Count - 1;
            }
            else
            {
                // Reached when Event is below the item count. An equal or larger Event, for
                // example 5 with four items, was clamped above to the last index, 3.
                this.cbo_EventAction.SelectedIndex = this.currentCmd.Event;
            }

            /// <summary>
            /// Il caricamento è stato completato, attiviamo quindi i trigger di cambiamento valore
            /// </summary>
            this.UpdateInProgress = false;
            #endregion
        }

        #region _event_handlers_

        /// <summary>
        /// Questo metodo controlla se è stato scelto un numero di telefono, se si lo configura
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void cbo_Number_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the writes made while the constructor is loading.
            if (!this.UpdateInProgress)
            {
                // SelectedIndex is -1 when nothing is selected; nothing is stored then.
                if (this.cbo_Number.SelectedIndex >= 0)
                {
                    // Stores the number as its index in the GSM settings, found by its text,
                    // because combo positions are shifted by the placeholder and by skipped empty
                    // numbers.
                    this.currentCmd.NumberImdex = this.myGsmSettings.GetPhoneNoIndex(this.cbo_Number.Text);
                    this.ChekIfSmsIsValid();
                }
            }
        }

        /// <summary>
        /// Il testo scritto dall utente è l'sms che verrà inviato
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void txt_smsTxt_TextChanged(object sender, EventArgs e)
        {
            if (!this.UpdateInProgress)
            {
                // Copied on every keystroke. The designer limits the box to 32 characters, and
                // empty text disables OK.
                this.currentCmd.Text = this.txt_smsTxt.Text;
                this.ChekIfSmsIsValid();
            }
        }

        /// <summary>
        /// Questo metodo controlla se cambia l'evento (Set, Reset, toggle, status).
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void cbo_EventAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.UpdateInProgress)
            {
                /// Evento forzato per il caso di Sensori/funzioni solo in lettura.
                if (this.ReducedEventToAskStatus)
                {
                    // In reduced mode the list holds one entry, so its index would be 0. Forcing 2
                    // keeps Event at the position the same status caption has in the full list.
                    this.currentCmd.Event = 2;  //Forzato a lettura evento di richiesta stato.
                }
                else
                {
                    this.currentCmd.Event = this.cbo_EventAction.SelectedIndex;

                    // Keeps commandIndex in step for updateGSMData's choice of message text; in
                    // reduced mode it is left unchanged.
                    this.commandIndex = this.currentCmd.Event;
                }

                this.ChekIfSmsIsValid();
            }
        }

        /// <summary>
        /// Questo metodo viene chiamato quando cambia il segnale da ricevere per ricevere SMS
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void cbo_Signal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.UpdateInProgress)
            {
                Fx_Signal fx_sgl = new Fx_Signal();
                string selString = this.cbo_Signal.Text;

                // Empty text means no selection, so currentCmd.Signal keeps its previous value.
                if (selString != string.Empty)
                {
                    // When two entries share a name, the earlier one in SelectList is taken.
                    foreach (Fx_Signal sgl in this.SelectList)
                    {
                        if (sgl.SignalName == selString)
                        {
                            // The command stores whatever GetCopy returns for the matched entry.
                            this.currentCmd.Signal = sgl.GetCopy(sgl);
                            break;
                        }
                    }
                    // Only receive dialogs rebuild the event list for the new function; outgoing
                    // dialogs keep the base list.
                    if (!SMSOUTGlobal)
                    {
                        this.UpdateDataONFxChoose();
                    }
                }

                // Cleared first so that a read-only state from the previous signal does not carry
                // over.
                this.ReducedEventToAskStatus = false;

                /// <summary>
                /// Cambio le stringhe degli eventi in base a se il segnale selezionato è READ only.
                /// </summary>
                FunctionData tempfx = this.myFunctions.GetFunctionData(this.currentCmd.Signal.Fx_ID);
                // These five types can only be read, so a received SMS can only ask for their
                // status.
                if ((tempfx.FxType == FunctionTypes.READONLY) ||
                    (tempfx.FxType == FunctionTypes.READ_THERMOSTAT) ||
                    (tempfx.FxType == FunctionTypes.READ_MSG) ||
                    (tempfx.FxType == FunctionTypes.READ_TEMPERATURE_CONTROL) ||
                    (tempfx.FxType == FunctionTypes.READONLY_NO_BOUND))
                {
                    if (this.ConfigureReceiveSms)
                    {
                        // Set before the list changes, because Clear and the new selection raise
                        // SelectedIndexChanged, and the event handler must already see the reduced
                        // mode and store Event 2.
                        this.ReducedEventToAskStatus = true;
                        this.cbo_EventAction.Items.Clear();
                        this.cbo_EventAction.Items.Add(this.ListOfscaptions[9]);
                        this.cbo_EventAction.SelectedIndex = this.cbo_EventAction.Items.Count - 1;
                    }
                    else
                    {
                        // Fewer than two entries means a one-entry list is showing, so the three
                        // base entries are put back before selecting the first.
                        if (this.cbo_EventAction.Items.Count < 2)
                        {
                            this.cbo_EventAction.Items.Clear();
                            this.cbo_EventAction.Items.Add(this.ListOfscaptions[7]);
                            this.cbo_EventAction.Items.Add(this.ListOfscaptions[8]);
                            this.cbo_EventAction.Items.Add(this.ListOfscaptions[9]);
                            this.cbo_EventAction.SelectedIndex = 0;
                        }
                        else
                        {
                            // Setting the same index again raises no SelectedIndexChanged, so
                            // Event stays as it was when index 0 was already selected.
                            this.cbo_EventAction.SelectedIndex = 0;
                        }
                    }
                    // Runs after the event change so that OK reflects the new signal and event.
                    this.ChekIfSmsIsValid();
                }
                else
                {
                    // This also replaces any one-entry list, including one that
                    // UpdateDataONFxChoose has just built for the new function.
                    if (this.cbo_EventAction.Items.Count < 2)
                    {
                        this.cbo_EventAction.Items.Clear();
                        this.cbo_EventAction.Items.Add(this.ListOfscaptions[7]);
                        this.cbo_EventAction.Items.Add(this.ListOfscaptions[8]);
                        this.cbo_EventAction.Items.Add(this.ListOfscaptions[9]);
                        this.cbo_EventAction.SelectedIndex = 0;
                    }
                    else
                    {
                        // Selects the first event of the list that is kept.
                        this.cbo_EventAction.SelectedIndex = 0;
                    }

                    // Revalidates with the signal that was just stored.
                    this.ChekIfSmsIsValid();
                }
            }
        }

        /// <summary>
        /// Click handler ok, conferma il comando SMS configurato
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // Taken from the combo at confirm time and overrides the handler's value; in reduced
            // mode this gives 0 while Event stays 2.
            this.commandIndex = this.cbo_EventAction.SelectedIndex;
            // Fills FunctionType, the range and the message text before the dialog closes.
            this.updateGSMData();
            // Must be set before Close, because Close runs PU_SMSInOut_FormClosing, which clears
            // currentCmd when this flag is false.
            this.OkButtonIsPressed = true;
            this.Close();
        }

        /// <summary>
        /// The update gsm data.
        /// </summary>
        public void updateGSMData()
        {
            /// <summary>
            /// This case should never appen, se ricevo SMS questo controllo è già stato fatto
            /// </summary>
            if (this.currentCmd.Signal.Fx_ID >= 0)
            {
                /// Prendiamo i dati prima di modificare la funzionalità
                int FxptrIndex = 0;
                // Recomputes sceltaFx from the current signal name. For outgoing dialogs it does
                // nothing, so sceltaFx keeps its value, 0 unless it was set before, and case 0
                // gives Fx_Light.
                this.UpdateDataONFxChoose();

                // Finds the function whose id matches the signal; the last match wins. If none
                // matches, FxptrIndex stays 0 and the first function in the list is used.
                FunctionConfig myfx = FunctionConfig.GetInstance();
                for (int i = 0; i < myfx.ListOfFuntions.Count; i++)
                {
                    if (myfx.ListOfFuntions[i].FunctionId == this.currentCmd.Signal.Fx_ID)
                    {
                        FxptrIndex = i;
                    }
                }

                // Codes 10 (timer and watch) and 20 (other types) have no case of their own and
                // take the default branch.
                switch (this.sceltaFx)
                {
                    case 0:
                        // Plain on/off functions: the range is zeroed and the message is the
                        // on/off state text.
                        this.currentCmd.FunctionType = "Fx_Light";
                        this.currentCmd.RangeMin = 0;
                        this.currentCmd.RangeMax = 0;
                        this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        break;
                    case 1:
                        // Cases 1 to 4 copy the range from the Fx_AnaLink object. If the object is
                        // not an Fx_AnaLink, the cast gives null and the command keeps its earlier
                        // type, range and message.
                        Fx_AnaLink humidprt = myfx.ListOfFuntions[FxptrIndex].FunctionObject as Fx_AnaLink;
                        if (humidprt != null)
                        {
                            this.currentCmd.RangeMin = humidprt.MinRange;
                            this.currentCmd.RangeMax = humidprt.MaxRange;
                            this.currentCmd.FunctionType = "Fx_AnaLink_Humid";
                            // Index 3 is the fourth, "Get ..." entry that UpdateDataONFxChoose
                            // adds, so it gets the value label; the other events get the on/off
                            // text.
                            if (this.commandIndex == 3)
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_AnaLink_HumidValue", "Humidity: ");
                            }
                            else
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                            }
                        }

                        break;
                    case 2:
                        // Same pattern as humidity, with the temperature label.
                        Fx_AnaLink tempr = myfx.ListOfFuntions[FxptrIndex].FunctionObject as Fx_AnaLink;
                        if (tempr != null)
                        {
                            this.currentCmd.RangeMin = tempr.MinRange;
                            this.currentCmd.RangeMax = tempr.MaxRange;
                            this.currentCmd.FunctionType = "Fx_AnaLink";
                            if (this.commandIndex == 3)
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_AnaLink", "Temperature: ");
                            }
                            else
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                            }
                        }

                        break;
                    case 3:
                        // Same pattern, with the wind speed label.
                        Fx_AnaLink windspeed = myfx.ListOfFuntions[FxptrIndex].FunctionObject as Fx_AnaLink;
                        if (windspeed != null)
                        {
                            this.currentCmd.RangeMin = windspeed.MinRange;
                            this.currentCmd.RangeMax = windspeed.MaxRange;
                            this.currentCmd.FunctionType = "Fx_AnaLink_Wind";
                            if (this.commandIndex == 3)
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("FxAnaLink_Wind", "Wind Speed: ");
                            }
                            else
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                            }
                        }

                        break;
                    case 4:
                        // Same pattern, with the luminosity label.
                        Fx_AnaLink luminosity = myfx.ListOfFuntions[FxptrIndex].FunctionObject as Fx_AnaLink;
                        if (luminosity != null)
                        {
                            this.currentCmd.RangeMin = luminosity.MinRange;
                            this.currentCmd.RangeMax = luminosity.MaxRange;
                            this.currentCmd.FunctionType = "Fx_AnaLink_Lux";
                            if (this.commandIndex == 3)
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_AnaLink_Lux", "Luminosity: ");
                            }
                            else
                            {
                                this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                            }
                        }
                        break;
                    case 5:
                        Fx_TempControl tempControl = myfx.ListOfFuntions[FxptrIndex].FunctionObject as Fx_TempControl;
                        // The range comes from the sensor type: SensorType 2 gives 10 to 35, and
                        // any other value gives 0 to 50.
                        if (tempControl.SensorType == 2)
                        {
                            this.currentCmd.RangeMin = 10;
                            this.currentCmd.RangeMax = 35;
                        }
                        else
                        {
                            this.currentCmd.RangeMin = 0;
                            this.currentCmd.RangeMax = 50;
                        }

                        this.currentCmd.FunctionType = "Fx_TempReg";
                        if (this.commandIndex == 3)
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_AnaLink", "Temperature: ");
                        }
                        else
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        }
                        break;
                    case 6:
                        // The thermostat branch leaves RangeMin and RangeMax as they were.
                        this.currentCmd.FunctionType = "Fx_ThermoStat";
                        if (this.commandIndex == 3)
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_AnaLink", "Temperature: ");
                        }
                        else
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        }

                        break;
                    case 7:
                        this.currentCmd.RangeMin = 0;
                        this.currentCmd.RangeMax = 0;
                        this.currentCmd.FunctionType = "Fx_Alarm";
                        // The alarm list has three entries, so its status entry is index 2, not 3
                        // as for the analog types.
                        if (this.commandIndex == 2)
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_AlarmStatus", "Intruder Alarm Status: Siren: Arming: Buzzer: Zone: OFF ON ");
                        }
                        else
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        }

                        break;
                    case 8:
                        this.currentCmd.RangeMin = 0;
                        this.currentCmd.RangeMax = 0;
                        this.currentCmd.FunctionType = "Fx_Smoke";
                        // Forced to 3 because the smoke list holds only the status entry, so the
                        // status text is always chosen. The new commandIndex value remains in
                        // place afterwards.
                        this.commandIndex = 3;
                        if (this.commandIndex == 3)
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_SmokeStatus", "Smoke Alarm Status: Siren: OFF ON ");
                        }
                        else
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        }

                        break;
                    case 9:
                        this.currentCmd.RangeMin = 0;
                        this.currentCmd.RangeMax = 0;
                        this.currentCmd.FunctionType = "Fx_Water";
                        // Same as smoke: the water list holds only the status entry.
                        this.commandIndex = 3;
                        if (this.commandIndex == 3)
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("Fx_WaterStatus", "Water Alarm Status: Siren: OFF ON ");
                        }
                        else
                        {
                            this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        }

                        break;
                    case 11:
                        this.currentCmd.RangeMin = 0;
                        this.currentCmd.RangeMax = 0;
                        // Zero range and on/off text, whichever event was chosen.
                        this.currentCmd.FunctionType = "Fx_CarHeating";
                        this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        break;
                    default:
                        // The same settings as case 0; codes 10 and 20 end up here.
                        this.currentCmd.FunctionType = "Fx_Light";
                        this.currentCmd.RangeMin = 0;
                        this.currentCmd.RangeMax = 0;
                        this.currentCmd.lMessage = LanguageLoader.GetInstance().GetText("fxlightstate", "State:OFF State:ON");
                        break;
                }
            }
        }


        /// <summary>
        /// Questo metodo viene chiamato alla pressione del tasto Cancel
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Clears the result before closing; FormClosing clears it as well, since
            // OkButtonIsPressed is still false.
            this.currentCmd = null;
            this.Close();
        }

        /// <summary>
        /// Questo evento viene lanciato alla chiusura del form,
        /// </summary>
        /// <param name="sender">Sender oject</param>
        /// <param name="e">EventArgs</param>
        private void PU_SMSInOut_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without OK, such as the title bar button, leaves svar returning null.
            if (!this.OkButtonIsPressed)
            {
                this.currentCmd = null;
            }
        }

        /// <summary>
        /// This Event handler is used to change focus to next control
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">Event args</param>
        private void cbo_Number_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Both PreviewKeyDown and KeyDown are wired to this name through two overloads; each
            // moves focus to the text box on Return.
            if (e.KeyCode == Keys.Return)
            {
                this.txt_smsTxt.Select();
            }
        }

        /// <summary>
        /// This Event handler is used to change focus to next control
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">Event args</param>
        private void cbo_Number_KeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus along the chain number, text, signal, event, OK.
            if (e.KeyCode == Keys.Return)
            {
                this.txt_smsTxt.Select();
            }
        }

        /// <summary>
        /// This Event handler is used to change focus to next control
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">Event args</param>
        private void txt_smsTxt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Next step in the Return chain: from the text box to the signal list.
                this.cbo_Signal.Select();
            }
        }

        /// <summary>
        /// This Event handler is used to change focus to next control
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">Event args</param>
        private void cbo_Signal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // From the signal list to the event list.
                this.cbo_EventAction.Select();
            }
        }

        /// <summary>
        /// This Event handler is used to change focus to next control
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e">Event args</param>
        private void cbo_EventAction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Last step: from the event list to the OK button.
                this.button_ok.Select();
            }
        }

        /// <summary>
        /// SmsEngine Event Handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void txt_smsTxt_Enter(object sender, EventArgs e)
        {
            // Selects the existing text on entry, so typing replaces it.
            this.txt_smsTxt.SelectAll();
        }
        #endregion
        
        #region _system_logic_

        /// <summary>
        /// Controlla se l'SMS è valido e lo segnala all'utente 
        /// </summary>
        private void ChekIfSmsIsValid()
        {
            // OK needs a signal id of 0 or more, an event of 0 or more, a number index of -1 or
            // more, and non-empty text. For example Fx_ID 4, Event 2, NumberImdex -1 and Text "ON"
            // enable OK, while NumberImdex -2 disables it.
            this.button_ok.Enabled = ((this.currentCmd.Signal.Fx_ID >= 0)
                 && (this.currentCmd.Event >= 0)
                 && (this.currentCmd.NumberImdex >= -1)
                 && (this.currentCmd.Text != string.Empty));
        }

        /// <summary>
        /// Receive dialogs only. Finds the function whose name equals the signal text minus its
        /// first five characters, rebuilds the event list for its type and sets sceltaFx for
        /// updateGSMData.
        /// </summary>
        public void UpdateDataONFxChoose()
        {
            if (!this.SMSOUTGlobal)
            {
                FunctionConfig FuncData = FunctionConfig.GetInstance();
                for (int i = 0; i < FuncData.ListOfFuntions.Count; i++)
                {
                    // Empty text stops the test before Remove, so with no selection the items and
                    // sceltaFx stay as they are. Remove(0, 5) needs text of at least five
                    // characters.
                    if ((!string.IsNullOrEmpty(this.cbo_Signal.Text)) &&
                        (FuncData.ListOfFuntions[i].FunctionName == this.cbo_Signal.Text.Remove(0, 5)))
                    {
                        // Matches the FxType enum member name as a string, so the cases below
                        // depend on those names.
                        string selectedFunction = FuncData.ListOfFuntions[i].FxType.ToString();

                        // Cleared only when a name matches, which also drops the selection to -1.
                        // If several functions match, the last one decides the list.
                        this.cbo_EventAction.Items.Clear();

                        switch (selectedFunction)
                        {
                            // Analog types get four entries: the three base events plus a "Get
                            // ..." entry at index 3.
                            case "Fx_AnaLink_Humid":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("getHumidity", "Get Humidity"));
                                this.sceltaFx = 1;
                                break;
                            case "Fx_AnaLink":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("getTemperature", "Get Temperature"));
                                this.sceltaFx = 2;
                                break;
                            case "Fx_AnaLink_Wind":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("getWinSpeed", "Get wind speed"));
                                this.sceltaFx = 3;
                                break;
                            case "Fx_AnaLink_Lux":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("getLuminosity", "Get luminosity"));
                                this.sceltaFx = 4;
                                break;
                            case "Fx_TempReg":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("getTemperature", "Get Temperature"));
                                this.sceltaFx = 5;
                                break;
                            case "Fx_ThermoStat":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("getTemperature", "Get Temperature"));
                                this.sceltaFx = 6;
                                break;
                            // Alarms keep the three base entries, so their status entry is index
                            // 2.
                            case "Fx_Alarm":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.sceltaFx = 7;
                                break;
                            // Only the status entry, at index 0; the constructor and updateGSMData
                            // handle this one-entry list.
                            case "Fx_Smoke":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.sceltaFx = 8;
                                break;
                            case "Fx_Water":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.sceltaFx = 9;
                                break;
                            // Timer and watch share code 10 and also get only the status entry.
                            case "Fx_Timer":
                            case "Fx_Watch":
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.sceltaFx = 10;
                                break;
                            case "Fx_CarHeating":
                                // The two forced-state entries take the places of captions 7 and
                                // 8, and status stays at index 2.
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("s_forcedStatusON", "Force status ON"));
                                this.cbo_EventAction.Items.Add(LanguageLoader.GetInstance().GetText("s_forcedStatusOFF", "Force status OFF"));
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.sceltaFx = 11;
                                break;
                            // Any other type gets the three base entries and code 20.
                            default:
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[7]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[8]);
                                this.cbo_EventAction.Items.Add(this.captionsAdapted[9]);
                                this.sceltaFx = 20;
                                break;
                        }
                    }
                }
            }
        }

       /// <summary>
        /// Gets the current GSM SMS Command  
        /// </summary>
        public SmsCommand svar
        {
            // Null after Cancel or after a close without OK; otherwise the command edited here,
            // which is the caller's own object when one was passed in.
            get { return this.currentCmd; }
        }
        #endregion

        #region _Form_components_

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the controls are disposed
            // by the base class.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Always called, whether or not managed resources are being disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.L_smsToFrom = new System.Windows.Forms.Label();
            this.cbo_Number = new System.Windows.Forms.ComboBox();
            this.L_smsText = new System.Windows.Forms.Label();
            this.txt_smsTxt = new System.Windows.Forms.TextBox();
            this.L_Signal = new System.Windows.Forms.Label();
            this.cbo_Signal = new System.Windows.Forms.ComboBox();
            this.L_EventAction = new System.Windows.Forms.Label();
            this.cbo_EventAction = new System.Windows.Forms.ComboBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // L_smsToFrom
            // 
            this.L_smsToFrom.AutoSize = true;
            this.L_smsToFrom.Location = new System.Drawing.Point(50, 23);
            this.L_smsToFrom.Name = "L_smsToFrom";
            this.L_smsToFrom.Size = new System.Drawing.Size(73, 13);
            this.L_smsToFrom.TabIndex = 0;
            this.L_smsToFrom.Text = "L_smsToFrom";
            // 
            // cbo_Number
            // 
            this.cbo_Number.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Number.FormattingEnabled = true;
            this.cbo_Number.Location = new System.Drawing.Point(50, 40);
            this.cbo_Number.Name = "cbo_Number";
            this.cbo_Number.Size = new System.Drawing.Size(347, 21);
            this.cbo_Number.TabIndex = 1;
            this.cbo_Number.SelectedIndexChanged += new System.EventHandler(this.cbo_Number_SelectedIndexChanged);
            this.cbo_Number.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cbo_Number_KeyDown);
            this.cbo_Number.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_Number_KeyDown);
            // 
            // L_smsText
            // 
            this.L_smsText.AutoSize = true;
            this.L_smsText.Location = new System.Drawing.Point(50, 72);
            this.L_smsText.Name = "L_smsText";
            this.L_smsText.Size = new System.Drawing.Size(58, 13);
            this.L_smsText.TabIndex = 2;
            this.L_smsText.Text = "L_smsText";
            // 
            // txt_smsTxt
            // 
            this.txt_smsTxt.Location = new System.Drawing.Point(50, 89);
            this.txt_smsTxt.MaxLength = 32;
            this.txt_smsTxt.Name = "txt_smsTxt";
            this.txt_smsTxt.Size = new System.Drawing.Size(347, 20);
            this.txt_smsTxt.TabIndex = 3;
            this.txt_smsTxt.TextChanged += new System.EventHandler(this.txt_smsTxt_TextChanged);
            this.txt_smsTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_smsTxt_KeyDown);
            this.txt_smsTxt.Enter += new System.EventHandler(this.txt_smsTxt_Enter);
            // 
            // L_Signal
            // 
            this.L_Signal.AutoSize = true;
            this.L_Signal.Location = new System.Drawing.Point(50, 121);
            this.L_Signal.Name = "L_Signal";
            this.L_Signal.Size = new System.Drawing.Size(48, 13);
            this.L_Signal.TabIndex = 4;
            this.L_Signal.Text = "L_Signal";
            // 
            // cbo_Signal
            // 
            this.cbo_Signal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Signal.FormattingEnabled = true;
            this.cbo_Signal.Location = new System.Drawing.Point(50, 138);
            this.cbo_Signal.Name = "cbo_Signal";
            this.cbo_Signal.Size = new System.Drawing.Size(347, 21);
            this.cbo_Signal.TabIndex = 5;
            this.cbo_Signal.SelectedIndexChanged += new System.EventHandler(this.cbo_Signal_SelectedIndexChanged);
            this.cbo_Signal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_Signal_KeyDown);
            // 
            // L_EventAction
            // 
            this.L_EventAction.AutoSize = true;
            this.L_EventAction.Location = new System.Drawing.Point(50, 170);
            this.L_EventAction.Name = "L_EventAction";
            this.L_EventAction.Size = new System.Drawing.Size(77, 13);
            this.L_EventAction.TabIndex = 6;
            this.L_EventAction.Text = "L_EventAction";
            // 
            // cbo_EventAction
            // 
            this.cbo_EventAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_EventAction.FormattingEnabled = true;
            this.cbo_EventAction.Location = new System.Drawing.Point(50, 187);
            this.cbo_EventAction.Name = "cbo_EventAction";
            this.cbo_EventAction.Size = new System.Drawing.Size(175, 21);
            this.cbo_EventAction.TabIndex = 7;
            this.cbo_EventAction.SelectedIndexChanged += new System.EventHandler(this.cbo_EventAction_SelectedIndexChanged);
            this.cbo_EventAction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_EventAction_KeyDown);
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(182, 252);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 8;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(330, 252);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 9;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.PapayaWhip;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.L_smsToFrom);
            this.groupBox1.Controls.Add(this.cbo_Number);
            this.groupBox1.Controls.Add(this.L_smsText);
            this.groupBox1.Controls.Add(this.cbo_EventAction);
            this.groupBox1.Controls.Add(this.txt_smsTxt);
            this.groupBox1.Controls.Add(this.L_EventAction);
            this.groupBox1.Controls.Add(this.L_Signal);
            this.groupBox1.Controls.Add(this.cbo_Signal);
            this.groupBox1.Location = new System.Drawing.Point(8, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(403, 226);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.label4.Location = new System.Drawing.Point(11, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 31);
            this.label4.TabIndex = 24;
            this.label4.Text = "4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.label3.Location = new System.Drawing.Point(11, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 31);
            this.label3.TabIndex = 23;
            this.label3.Text = "3";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.label1.Location = new System.Drawing.Point(11, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 31);
            this.label1.TabIndex = 22;
            this.label1.Text = "2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.label2.Location = new System.Drawing.Point(11, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 31);
            this.label2.TabIndex = 21;
            this.label2.Text = "1";
            // 
            // PU_SMSInOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(423, 287);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PU_SMSInOut";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PU_SMSInOut";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PU_SMSInOut_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
