/*
 * Holds the settings of a car-heating function: an outdoor temperature signal, manual start and
 * stop signals, a data-link sync signal, a list of controlled outputs, RTC time entries and six
 * integer parameters. Load takes one already split key/value pair per call and fills a target
 * instance. It logs any value it cannot read through ConfigDataLoader.ErrorHandler.ConfigLog. Save
 * writes key=value lines for the config file. Transfer writes tab-indented bracketed sections
 * built from each signal's transfer string. Most methods act on the instance passed as Tmp, not on
 * this.
 */
using System;
using System.Collections.Generic;
using ProductDataLoader;


namespace ConfigLoader{
    public class Fx_CarHeating{
		private const string CrLf = "\r\n";
		private const string tab = "\t";
		private const string slash = "\\";
		private const string eq = "=";

        /// <summary>
        /// Load matches these keys case-sensitively, and Save and Transfer write them out, so
        /// changing a string changes the file format in both directions.
        /// </summary>
        private const string cDLsynch = "DataLS";
		private const string cAnticipation1 = "Anticipation1";
		private const string cAnticipation2 = "Anticipation2";
		private const string cAnticipationTimeout = "AnticipationTimeout";
		private const string cStopTimeout = "StopTimeout";
		private const string csetPoint1 = "Setpoint1";
		private const string csetPoint2 = "Setpoint2";
		private const string cTRCCalculatedAnt1 = "TrcCalculatedAnt1";
		private const string cTRCCalculatedAnt2 = "TrcCalculatedAnt2";
		private const string cTRCReal = "RTCReal";
		private const string cOutdoorTemperatureSensor = "OutdorTemperatureSensor";
		private const string cManualAttivation = "ManualStart";
        private const string cManualStop = "ManualStop";
		private const string c_OutPuts = "Outputs";

		private Fx_Signal m_TemperaturSource;
		private Fx_Signal m_ManualAttivation;
		private Fx_Signal m_DataLinkSynk;
		private List<Fx_Signal> m_controlledOutput;
		private List<RTCData> m_RTCData;
		private int m_Setpoint1;
		private int m_Setpoint2;
		private int m_anticipation1;
		private int m_anticipation2;
		private int m_anticipationTimeout;
		private int m_stopTimeout;
		private Fx_Signal m_ManualStop;

		/// <summary>
		/// Every signal starts as a new Fx_Signal and both lists start empty, so the property
		/// getters return non-null objects unless a setter is given null.
		/// </summary>
		public Fx_CarHeating(){
			m_anticipation1 = 210;
			m_anticipation2 = 30;
			m_Setpoint1 = -270;
			m_Setpoint2 = 50;
			m_anticipationTimeout = 0;
			m_stopTimeout= 0;
			m_ManualStop = new Fx_Signal();
			m_ManualAttivation = new Fx_Signal();
			m_RTCData = new List<RTCData>();
			m_DataLinkSynk = new Fx_Signal();
			m_controlledOutput = new List<Fx_Signal>();
			m_TemperaturSource = new Fx_Signal();
		}

		#region Properties

		public Fx_Signal TemperaturSource{
			get {return this.m_TemperaturSource;}
			set { this.m_TemperaturSource = value;}
		}

		public Fx_Signal DataLinkSynk {
			get {return m_DataLinkSynk;}
			set { this.m_DataLinkSynk = value;}
		}

		public List<Fx_Signal> ControlledOutput {
			get {return m_controlledOutput;}
			set { this.m_controlledOutput = value;}
		}

		public List<RTCData> RTC {
			get {return m_RTCData;}
			set { this.m_RTCData = value;}
		}

		public int Setpoint1 {
			get {return m_Setpoint1;}
			set { this.m_Setpoint1 = value;}
		}

		public int Setpoint2 {
			get {return m_Setpoint2;}
			set { this.m_Setpoint2 = value;}
		}

		public int anticipation1 {
			get {return m_anticipation1;}
			set { this.m_anticipation1 = value;}
		}

		public int anticipation2 {
			get {return m_anticipation2;}
			set { this.m_anticipation2 = value;}
		}

		public int AnticipationTimeout {
			get {return m_anticipationTimeout;}
			set { this.m_anticipationTimeout = value;}
		}

		public int StopTimeout {
			get {return m_stopTimeout;}
			set { this.m_stopTimeout = value;}
		}

		public Fx_Signal ManualAttivation {
			get {return m_ManualAttivation;}
			set { this.m_ManualAttivation = value;}
		}
        
		public Fx_Signal ManualStop {
			get {return m_ManualStop;}
			set { this.m_ManualStop = value;}
		}

		#endregion

		/// <summary>
		/// Takes each signal that Fx_Signal.ParseConfig gives back; every call gives a new Fx_Signal.
		/// </summary>
		private Fx_Signal FxsParse = new Fx_Signal();

		/// <summary>
		/// A signal counts as set when its Fx_ID is zero or more. DataLinkSynk and the six integer
		/// parameters are not checked, so an instance that has only those set returns false. A null
		/// Tmp also returns false.
		/// </summary>
		public bool HoldsConfig(Fx_CarHeating Tmp){
			if(Tmp != null){
				if(Tmp.TemperaturSource.Fx_ID >= 0 || Tmp.ManualAttivation.Fx_ID >= 0 
					|| Tmp.ControlledOutput.Count >0 || Tmp.ManualStop.Fx_ID >= 0
					|| Tmp.RTC.Count >0){

					return(true);
				}
			}
			return(false);
		}
		/// <summary>
		/// Outputs are matched with List.Contains, which uses Fx_Signal's Equals. The other three
		/// signals are matched by CompareTo returning 0. DataLinkSynk is not checked.
		/// </summary>
		public bool HasSignal(Fx_Signal fxs){
			bool HasIt = false;
			if(m_controlledOutput.Contains(fxs) || m_TemperaturSource.CompareTo(fxs) == 0
				|| m_ManualAttivation.CompareTo(fxs) == 0 || m_ManualStop.CompareTo(fxs) == 0 ){

				HasIt = true;
			}
			return(HasIt);
		}

		public void Load(string[] ToParse, Fx_CarHeating Tmp){
			// A pair with anything other than exactly two pieces is ignored without logging. A key
			// that no case below matches is ignored the same way.
			if (ToParse.Length == 2){
				string ConfigItemValue = ToParse[1];

				switch (ToParse[0])
				{
					case cAnticipation1:
						// Convert.ToInt32 throws on text that is not a number or on a value too
						// large for int. The catch logs the key and value, and Tmp keeps its
						// earlier value, which is the constructor default when the key was not
						// seen before.
						try{Tmp.anticipation1 = Convert.ToInt32(ConfigItemValue);}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating",cAnticipation1 , ConfigItemValue );}
						break;
                    
					case cAnticipation2:
						try{Tmp.anticipation2 = Convert.ToInt32(ConfigItemValue);}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cAnticipation2, ConfigItemValue );}
						break;

					case csetPoint1:
						try{Tmp.Setpoint1 = Convert.ToInt32(ConfigItemValue);}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", csetPoint1, ConfigItemValue);}
						break;

					case csetPoint2:
						try{Tmp.Setpoint2 = Convert.ToInt32(ConfigItemValue);}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", csetPoint2, ConfigItemValue);}
						break;
                    
                    case cStopTimeout:
						try{Tmp.StopTimeout = Convert.ToInt32(ConfigItemValue);}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cStopTimeout, ConfigItemValue);}
						break;

                        case cAnticipationTimeout:
						try{Tmp.AnticipationTimeout = Convert.ToInt32(ConfigItemValue);}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cAnticipationTimeout, ConfigItemValue);}
						break;

					case cTRCReal:
						try{
							// Save ends every entry with '|', so the last piece after Split is
							// empty and the loop stops before it. Example: "A|B|" splits into "A",
							// "B" and "", and only A and B are added. A value without '|' is read
							// as a single entry.
							if (ConfigItemValue.Contains("|")){
								string[] tmpStrings = ConfigItemValue.Split('|');
								for (int i = 0; i < tmpStrings.Length-1; i++)
								{
									// When one entry throws, the entries added before it stay in
									// Tmp.RTC, and the whole value is logged once.
									Tmp.RTC.Add(calcolateRTCDataFromSccFile(tmpStrings[i]));
								}
							}
							else{
								Tmp.RTC.Add(calcolateRTCDataFromSccFile(ConfigItemValue));
							}
						}
						catch{ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cTRCReal, ConfigItemValue);}
						break;
                    
					case cOutdoorTemperatureSensor:
						// Only a successful parse stores the signal; on failure Tmp keeps its
						// previous signal and the raw value is logged.
						if(FxsParse.ParseConfig(ConfigItemValue , ref FxsParse)){
							Tmp.m_TemperaturSource =  FxsParse;
							break;
						}
						ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cOutdoorTemperatureSensor, ConfigItemValue);
						break;

					case cManualAttivation:
						if(FxsParse.ParseConfig(ConfigItemValue, ref FxsParse)){
                            Tmp.m_ManualAttivation = FxsParse;
							break;
						}
						ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cManualAttivation, ConfigItemValue );
				        break;

                    case cManualStop:
						if(FxsParse.ParseConfig(ConfigItemValue, ref FxsParse)){
							Tmp.m_ManualStop = FxsParse;
							break;
						}
						ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cManualStop, ConfigItemValue );
						break;

                    case c_OutPuts:
						if(FxsParse.ParseConfig(ConfigItemValue, ref FxsParse)){
							// Each Outputs line appends to the list, so repeated keys add up. The
							// single-signal keys above replace the stored signal instead.
							Tmp.m_controlledOutput.Add(FxsParse);
							break;
						}
						ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", c_OutPuts, ConfigItemValue );
						break;

					case cDLsynch:
						if(FxsParse.ParseConfig(ConfigItemValue, ref FxsParse)){
							Tmp.DataLinkSynk = FxsParse;
							break;
						}
						ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_CarHeating", cDLsynch, ConfigItemValue );
						break;
				}
			}
		}
		/// <summary>
		/// Reads "day/month,day/month,dayOfWeek,hour,minute". Example: "5/3,20/10,1,6,30" gives
		/// BeginDate 5, beginMonth 3, EndDate 20, EndMonth 10, DayOfWeek 1, Hour 6 and Minute 30.
		/// Unlike CalendarDates.Parse, the day comes before the month here. Missing pieces or
		/// non-numbers throw to the caller, which is Load's catch.
		/// </summary>
		private RTCData calcolateRTCDataFromSccFile(string tmp){
			RTCData tmpData = new RTCData();

			string [] tmpStrings = tmp.Split(',');
			string[] tmpData1 = tmpStrings[0].Split('/');
			string[] tmpData2 = tmpStrings[1].Split('/');
			
			tmpData.BeginDate = Convert.ToInt32(tmpData1[0]);
			tmpData.beginMonth = Convert.ToInt32(tmpData1[1]);
			tmpData.EndDate =Convert.ToInt32(tmpData2[0]);
			tmpData.EndMonth =Convert.ToInt32(tmpData2[1]);
			tmpData.DayOfWeek = Convert.ToInt32(tmpStrings[2]);
			tmpData.Hour = Convert.ToInt32(tmpStrings[3]);
			tmpData.Minute = Convert.ToInt32(tmpStrings[4]);
			return(tmpData);
		}

		/// <summary>
		/// A signal line is written only when the signal is non-null and its Fx_ID is zero or more.
		/// A null Tmp gives an empty string.
		/// </summary>
		public string Save(Fx_CarHeating Tmp){
			string ConfigurationString = "";

			if (Tmp != null){
				if(Tmp.TemperaturSource != null && Tmp.TemperaturSource.Fx_ID >= 0){
					ConfigurationString = ConfigurationString + cOutdoorTemperatureSensor + eq + Tmp.TemperaturSource.getCfgString(Tmp.TemperaturSource) + CrLf;
				}
				
				if( Tmp.m_controlledOutput != null && Tmp.ControlledOutput.Count > 0){
					foreach (Fx_Signal obj in Tmp.ControlledOutput)
					{
						ConfigurationString = ConfigurationString + c_OutPuts + eq + obj.getCfgString(obj) + CrLf;
					}

				}

				if(Tmp.ManualAttivation != null && Tmp.ManualAttivation.Fx_ID >= 0){
					ConfigurationString = ConfigurationString + cManualAttivation + eq + Tmp.ManualAttivation.getCfgString(Tmp.ManualAttivation) + CrLf;
				}

				if(Tmp.ManualStop != null && Tmp.ManualStop.Fx_ID >= 0){
					ConfigurationString = ConfigurationString + cManualStop + eq + Tmp.ManualStop.getCfgString(Tmp.ManualStop) + CrLf;
				}

				if(Tmp.RTC != null && Tmp.RTC.Count >0){
					// All RTC entries go on one line. Each entry from calculateRealRTC is followed
					// by '|', for example "RTCReal=A|B|", which is the trailing-separator form
					// that Load's split loop expects.
					ConfigurationString += cTRCReal + eq;
					
					foreach (RTCData tmpData in Tmp.RTC)
					{
						ConfigurationString = ConfigurationString + tmpData.calculateRealRTC(tmpData) +"|";
					}
					ConfigurationString = ConfigurationString + CrLf;
				}

				// The six parameters are written on every call, so a reload restores them even
				// when they hold the constructor defaults.
				ConfigurationString = ConfigurationString + cAnticipation1 + eq + Tmp.anticipation1.ToString() + CrLf;
				ConfigurationString = ConfigurationString + cAnticipation2 + eq + Tmp.anticipation2.ToString() + CrLf;
				ConfigurationString = ConfigurationString + csetPoint1 + eq + Tmp.Setpoint1.ToString() + CrLf;
				ConfigurationString = ConfigurationString + csetPoint2 + eq + Tmp.Setpoint2.ToString() + CrLf;
				ConfigurationString = ConfigurationString + cAnticipationTimeout + eq + Tmp.AnticipationTimeout.ToString() + CrLf;
				ConfigurationString = ConfigurationString + cStopTimeout + eq + Tmp.StopTimeout.ToString() + CrLf;

			}
			return(ConfigurationString);
		}
		

		/// <summary>
		/// Builds the sections in this order: ANALINK IN, OUTPUT, RTC, MANUALACTIVATION,
		/// MANUALSTOP, PARAM. Each section is framed by opening and closing bracket lines with a
		/// leading tab. A null Tmp gives an empty string.
		/// </summary>
		public string Transfer(Fx_CarHeating Tmp){
			string ConfigurationString = "";
			if (Tmp != null){
				SignalConfig SigCfg = SignalConfig.GetInstance();
				int Slot = 0;
				int term = 0;
				int index = 0;
				string Name = "";

				SigCfg.Get_SignalParams(Tmp.TemperaturSource.Fx_ID, ref Slot, ref term, ref index, ref Name);

				AnaLinkLimits Alimits = new AnaLinkLimits();
			
				//OutdoorTemperaturSensor
				if(Tmp.TemperaturSource != null && Tmp.TemperaturSource.Fx_ID >= 0){
					ConfigurationString += tab + "[ANALINK IN]" + CrLf;
					// This code adds no CrLf between the signal's transfer text and the closing
					// tag.
					ConfigurationString = ConfigurationString + tab + Tmp.TemperaturSource.getTransferString(Tmp.TemperaturSource);
					ConfigurationString += tab + "[END ANALINK IN]" + CrLf;
				}
				//ControlledOutput
				if(Tmp.ControlledOutput.Count > 0){
					ConfigurationString += tab + "[OUTPUT]" + CrLf;

					foreach (Fx_Signal obj in Tmp.ControlledOutput)
					{
						// One transfer string is written for each controlled output, in list
						// order, inside a single OUTPUT section.
						ConfigurationString = ConfigurationString + tab + obj.getTransferString(obj);
					}
					ConfigurationString += tab + "[END OUTPUT]" + CrLf;
				}
			

				//RTC
				if(Tmp.RTC.Count >0){
					ConfigurationString += tab + "[RTC]" + CrLf;
					// RTC entries are joined in the same "entry|" form that Save uses.
					ConfigurationString += tab + cTRCReal + eq;
				
					foreach (RTCData tmpData in Tmp.RTC)
					{
						ConfigurationString = ConfigurationString + tmpData.calculateRealRTC(tmpData) +"|";
					}
					ConfigurationString = ConfigurationString + CrLf;
					ConfigurationString += tab + "[END RTC]" + CrLf;
				}
			
				//Manual Attivation
				if(Tmp.ManualAttivation != null && Tmp.ManualAttivation.Fx_ID >= 0){
					ConfigurationString += tab + "[MANUALACTIVATION]" + CrLf;
					ConfigurationString = ConfigurationString + tab + Tmp.ManualAttivation.getTransferString(Tmp.ManualAttivation);
					ConfigurationString += tab + "[END MANUALACTIVATION]" + CrLf;
				}

				//Manual Stop
				if(Tmp.ManualStop != null && Tmp.ManualStop.Fx_ID >= 0){
					ConfigurationString += tab + "[MANUALSTOP]" + CrLf;
					ConfigurationString = ConfigurationString + tab + Tmp.ManualStop.getTransferString(Tmp.ManualStop);
					ConfigurationString += tab + "[END MANUALSTOP]" + CrLf;
				}

				// The PARAM section is always written and carries the same six key=value pairs as
				// Save, each indented with a tab.
				ConfigurationString += tab + "[PARAM]" + CrLf;
				ConfigurationString = ConfigurationString + tab + cAnticipation1 + eq + Tmp.anticipation1.ToString() + CrLf;
				ConfigurationString = ConfigurationString + tab + cAnticipation2 + eq + Tmp.anticipation2.ToString() + CrLf;
				ConfigurationString = ConfigurationString + tab + csetPoint1 + eq + Tmp.Setpoint1.ToString() + CrLf;
				ConfigurationString = ConfigurationString + tab + csetPoint2 + eq + Tmp.Setpoint2.ToString() + CrLf;
				ConfigurationString = ConfigurationString + tab + cAnticipationTimeout + eq + Tmp.AnticipationTimeout.ToString() + CrLf;
				ConfigurationString = ConfigurationString + tab + cStopTimeout + eq + Tmp.StopTimeout.ToString() + CrLf;
				ConfigurationString += tab + "[END PARAM]" + CrLf;
			}
			return(ConfigurationString);
		}
    }
}
