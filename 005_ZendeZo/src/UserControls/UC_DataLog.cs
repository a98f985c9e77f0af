/*
 * Shows the signals configured for data logging as a scrolling stack of CounterAnalogLog rows, one
 * per LogInformation in the shared Fx_DataLog list, and lets the user add or remove entries from
 * the panel's context menu. That list is the single source of truth, and UpdateFormData rebuilds
 * every row from it when the control becomes visible or the signal configuration changes. Each add
 * or remove announces itself through FunctionConfig with this control's fixed function id. Caption
 * strings are cached by ReadCaptions, both at construction and on each language change, and
 * GetHtmlConfig uses them to render the same list as an HTML table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZendeZo.UserControls.LogControls;

namespace ZendeZo.UserControls
{
	public partial class UC_DataLog : UserControl
	{
		#region Event and Delegate
		/// <summary>
		/// Raised by the help button with cThisFormName as the argument, so a listener can tell
		/// which help page to open.
		/// </summary>
		public delegate void HelpReguest(string HelpWhat);
		public event HelpReguest helprequired = null;
		#endregion
		
		#region private vars
		ProgramUserSettings myInf = StartForm.myProgramUserSettings;
      LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
      ConfigLoader.SignalConfig mySignals = ConfigLoader.SignalConfig.GetInstance();
      ConfigLoader.FunctionConfig myFunctions = ConfigLoader.FunctionConfig.GetInstance();
      UserControl_utilities utils = new UserControl_utilities();
      ConfigLoader.Fx_DataLog myLogData = ConfigLoader.Fx_DataLog.GetConfig();
      /// <summary>
      /// Identifies this control when LockThisFx reports that its function data changed.
      /// </summary>
      private const int ci_ThisFxId = 9999997;
		private const string cThisFormName = "Fx_DataLog";
		/// <summary>
		/// Top offset for the next row: reset to 0 on rebuild and advanced by each row's height.
		/// With rows 25 high, tops are 0, 25 and 50, leaving 75 for a row appended later by
		/// dlg_SelectedSignal.
		/// </summary>
		private int m_ypos = 0;
      /// <summary>
      /// Entry last reported by a row through LogNoChanged; m_Remove_Click acts on it.
      /// </summary>
      private ConfigLoader.LogInformation m_selectedLog = null;

      /// <summary>
      /// Localized captions filled by ReadCaptions; GetHtmlConfig reads them, so they hold empty
      /// text until ReadCaptions has run.
      /// </summary>
      private string s_Digital = "";
      private string s_Analog = "";
      private string s_Value = "";

      private string s_LogType = "";
      private string s_LogUndefined = "";
      private string s_LogChOn = "";
      private string s_LogChoff = "";
      private string s_LogChange = "";
      private string s_LogEventDelta = "";
      private string s_LogChangeVal = "";
      private string s_LogInterval = "";
      private string s_SignalName = "";
      private string s_LogUpon = "";
      private string s_LogTime = "";
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public UC_DataLog()
      {
         // Must run first, because the handlers wired below and UpdateFormData use the
         // designer-created controls.
         InitializeComponent();
         mySignals.SignalChanged += new ConfigLoader.SignalConfig.changeHandler(mySignals_SignalChanged);
         myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(myInf_UserSetNewLanguage);
         this.VisibleChanged += new EventHandler(UC_DataLog_VisibleChanged);
         button_help.Click += new EventHandler(button_help_Click);
         UpdateFormData();
         ReadCaptions();
		}
		//------------------------------------
		#region Local routines
		void UpdateFormData()
      {
         m_ypos = 0;
         // Disposing a child removes it from its parent's Controls collection, so the loop runs
         // from the end to keep the remaining indices valid.
         for (int i = pan_Logs.Controls.Count - 1; i >= 0; i--)
            pan_Logs.Controls[i].Dispose();
         pan_Logs.Controls.Clear();
         // The rows that could report a selection are gone, so Remove stays hidden until a new row
         // reports one.
         m_Remove.Visible = false;

         List<ConfigLoader.LogInformation> CurrentLogInfomation = myLogData.DataToLog;
         foreach (ConfigLoader.LogInformation line in CurrentLogInfomation)
         {
            // Each entry's signal is replaced by what UpdateSignal returns for it, so rebuilt rows
            // reflect the current signal configuration.
            line.ToLog = line.ToLog.UpdateSignal(line.ToLog);
            CounterAnalogLog cal = new CounterAnalogLog();
            cal.LogData = line;
            cal.Top = m_ypos;
            m_ypos += cal.Height;
            pan_Logs.Controls.Add(cal);
            // Every row, whether built here or in dlg_SelectedSignal, gets the same three
            // handlers.
            cal.LogNoChanged += new SelectedLog(cal_LogNoChanged);
            cal.GotoNext += new SelectNext(cal_GotoNext);
            cal.GotoPrevious += new SelectPrevious(cal_GotoPrevious);
         }
      }

      void cal_GotoNext(object me)
      {
         CounterAnalogLog li = (CounterAnalogLog)me;
         // Moves focus to the next control after this row, wrapping from the last row to the
         // first. Arrow-style navigation between rows relies on this.
         SelectNextControl(li, true, false, true, true);
      }

      void cal_GotoPrevious(object me)
      {
         CounterAnalogLog li = (CounterAnalogLog)me;
         SelectNextControl(li, false, false, true, true);
      }

      /// <summary>
      /// Records the row's entry and reveals Remove; selection is the only way m_Remove_Click gets
      /// something to act on.
      /// </summary>
      void cal_LogNoChanged(ConfigLoader.LogInformation selected)
      {
         m_selectedLog = selected;
         m_Remove.Visible = true;
      }

      void myInf_UserSetNewLanguage(object sender, ProgramUserSettings.LanguageChanged e)
      {
         ReadCaptions();
      }

      void mySignals_SignalChanged(object sender, ConfigLoader.SignalConfig.ChangeInfo ReasonSignalId)
      {
         // Any added, changed, removed or in-use signal forces a full rebuild; other reasons are
         // ignored.
         switch (ReasonSignalId.IrqReason)
         {
            case ConfigLoader.SignalConfig.EventReason.Signal_Added:
            case ConfigLoader.SignalConfig.EventReason.Signal_Changed:
            case ConfigLoader.SignalConfig.EventReason.Signal_Removed:
            case ConfigLoader.SignalConfig.EventReason.Signal_UsedByFunction:
                  UpdateFormData();
               break;
            default:
               break;
         }

      }


      void UC_DataLog_VisibleChanged(object sender, EventArgs e)
      {
         // Only becoming visible rebuilds, picking up edits made to the shared list while hidden.
         if (Visible)
         {
            UpdateFormData();
         }
      }

      void button_help_Click(object sender, EventArgs e)
      {
         // With no subscriber the click does nothing.
         if (helprequired != null)
            helprequired(cThisFormName);
      }

		#endregion

      #region Standard methods for config

      private void m_AddSignal_Click(object sender, EventArgs e)
      {
         // ShowDialog blocks until the form closes, so the handler is attached only while the
         // dialog is open and may fire during it.
         LogSignalAddForm addform = new LogSignalAddForm(myLogData.DataToLog);
         addform.SelectedSignal += new LogSignalAddForm.SignalToAdd(dlg_SelectedSignal);
         addform.ShowDialog();
         addform.SelectedSignal -= new LogSignalAddForm.SignalToAdd(dlg_SelectedSignal);
      }

      void dlg_SelectedSignal(object sender, LogSignalAddForm.NewFxToAdd SigToAdd)
      {
         ConfigLoader.LogInformation li = SigToAdd.SignalToAdd;
         // The entry is appended to the shared list and a single row is added below the last one,
         // without a full rebuild.
         myLogData.DataToLog.Add(li);

         LockThisFx();

         CounterAnalogLog cal = new CounterAnalogLog();
         cal.LogData = li;
         cal.Top = m_ypos;
         m_ypos += cal.Height;
         pan_Logs.Controls.Add(cal);
         cal.LogNoChanged += new SelectedLog(cal_LogNoChanged);
         cal.GotoNext += new SelectNext(cal_GotoNext);
         cal.GotoPrevious += new SelectPrevious(cal_GotoPrevious);
      }

      private void m_Remove_Click(object sender, EventArgs e)
      {
         if (m_selectedLog != null)
         {
            // An entry is removed only when one is selected and its signal's Fx_ID is 0 or more;
            // otherwise the click has no effect.
            if (m_selectedLog.ToLog.Fx_ID >= 0)
            {
               myLogData.DataToLog.Remove(m_selectedLog);
               // Rebuilding restacks the remaining rows from 0, closing the gap left by the
               // removed one.
               UpdateFormData();
               LockThisFx();
               m_Remove.Visible = false;
            }
         }
      }

      private void LockThisFx()
      {
         myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
      }

      #endregion

      /// <summary>
      /// Get configuration html for this user control
      /// </summary>
      /// <returns></returns>
      public string GetHtmlConfig()
      {
         // A header row is written only when there are entries, then one row per entry.
         String returnValue = utils.GetHtmlTable();
         if (myLogData.DataToLog.Count > 0)
         {
            returnValue += utils.GetHtmlData( "<b>" +s_SignalName + "</b>", "Type", s_LogUpon , s_LogInterval, s_LogTime);
            //loop through collection 
            foreach(ConfigLoader.LogInformation li in myLogData.DataToLog)
            {
               string sig = li.ToLog.GetName(li.ToLog);
               string log = "";
               // Digital entries show the Digital caption; every other type shows Value.
               if (li.SignalType == ConfigLoader.DataLogType.Digital)
               {
                  log = s_Digital;
               }
               else
               {
                  log = s_Value;
               }
               string eventdesc = "";
               string loginterval = "";
               String logtimeStr = "";
               // Event types 0 to 3 map to fixed captions; 4 is a percentage delta with an
               // interval; any other value leaves the event, interval and time cells empty.
               switch (li.EventType)
               {
                  case 0: 
                     eventdesc = s_LogUndefined;
                     break;
                  case 1:
                     eventdesc = s_LogChOn;
                     break;
                  case 2:
                     eventdesc = s_LogChoff;
                     break;
                  case 3:
                     eventdesc = s_LogChange;
                     break;
                  case 4:
                     eventdesc = "Δ " + li.DeltaValue.ToString() + " %";
                     // Time of day is filled in only when the interval is a whole day or more.
                     // MinuteOfDay 605 gives h 10 and m 5, shown as "10:05".
                     if (formatInterval(li.LogInterval, ref loginterval))
                     {
                        int mtd = li.MinuteOfDay;
                        int h = mtd / 60;
                        int m = mtd - (h * 60);
                        logtimeStr = h.ToString("00") + ":" + m.ToString("00");
                     }
                     break;
                  default:
                     break;
               }
               returnValue += utils.GetHtmlData(sig, log, eventdesc, loginterval , logtimeStr);
            }
         }
         return returnValue;
      }

      //false if result is hours or minutes
      private bool formatInterval(int i, ref string result)
      {
         bool returnvalue = false;
         int val = i / 1440;
         if (val > 0)
         {
            result = val.ToString() + " day(s)";
            returnvalue = true;
         }
         else
         {
            val = i / 60;
            if (val > 0)
            {
               result = val.ToString() + " hour(s)";
            }
            else
            {
               result = i.ToString() + " min";
            }
         }
         return returnvalue;
      }

      private void ReadCaptions()
      {
         // Each call passes a key and the text used as fallback. lbl_Loginterval reads the key
         // s_LogInterval again with a different fallback, so the two texts can differ when the
         // language data lacks that key.
         G_DataLog.Text = LanguageHolder.GetText("s_LogSetup", "Log Setup");
         L_InfoDataLog.Text = LanguageHolder.GetText("L_InfoDataLog", "Setup signals for datalogging");
         s_Digital = LanguageHolder.GetText("s_Digital", "Digital");
         s_Analog = LanguageHolder.GetText("s_Analog", "Analog");
         s_Value = LanguageHolder.GetText("s_Value", "Value");
         s_LogType = LanguageHolder.GetText("s_LogType", "Log type");
         s_LogUndefined = LanguageHolder.GetText("s_LogUndefined", "Not defined");
         s_LogChOn = LanguageHolder.GetText("s_LogChOn", "On");
         s_LogChoff = LanguageHolder.GetText("s_LogChoff", "Off");
         s_LogChange = LanguageHolder.GetText("s_LogChange", "Value Change");
         s_LogInterval = LanguageHolder.GetText("s_LogInterval", "Log Interval");
         s_LogTime = LanguageHolder.GetText("s_LogTime", "Log time of day");
         s_LogEventDelta = LanguageHolder.GetText("s_LogEventDelta", "Event delta Value");
         s_LogChangeVal = LanguageHolder.GetText("s_LogChangeVal", "Change of");
         s_SignalName = LanguageHolder.GetText("s_SignalName", "Signal name");
         s_LogUpon = LanguageHolder.GetText("s_LogUpon", "Log Upon");

         lbl_Delta.Text = LanguageHolder.GetText("s_LogDelta", "Delta");
         lbl_Event.Text = LanguageHolder.GetText("s_LogEvent", "Event");
         lbl_Loginterval.Text = LanguageHolder.GetText("s_LogInterval", "Interval");
         lbl_LogTime.Text = LanguageHolder.GetText("s_LogTime", "Time");
         lbl_SignalName.Text = LanguageHolder.GetText("s_SignalName", "Signal name");
         toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
      }
   }
}
