/*
 * Describes one logging entry: the signal to log, its type, event kind, delta, interval and time
 * of day. It converts the entry to and from the backslash-separated key=value text of the config.
 * parse reads alternating key and value tokens into a new object and hands it out only when every
 * recognised key parses. save writes every field, while Transfer writes only the keys its event
 * type uses. Parse failures go to ConfigLog.LogThis with the key and the offending value.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
	public enum DataLogType
	{
		Digital,
		AnaLog,
		Counter
	}
	
	public class LogInformation : IComparable
	{
		/// <summary>
		/// Key names shared by save and parse, so written text parses back under the same keys.
		/// </summary>
		private const string cs_Log = "Log";
		private const string cs_Type = "Type";
		private const string cs_Event = "Event";
		private const string cs_Delta = "Delta";
		private const string cs_Interval = "Interval";
		private const string cs_Time = "Time";
		private const string cs_Name = "Name";

		Fx_Signal m_ToLog;
		int m_EventType;
		int m_DeltaValue;
		int m_LogInterval;
		int m_MinuteOfDay;
		DataLogType m_SignalType;

		/// <summary>
		/// Compares only the logged signal, through Fx_Signal.CompareTo. Two entries for the same
		/// signal with different settings are therefore equal, unlike under CompareTo.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is LogInformation)
			{
				LogInformation Item = (LogInformation)obj;
				if (this.ToLog.CompareTo(Item.m_ToLog) == 0)
				{ return true; }

				return false;
			}
			
			return false;
		}

		/// <summary>
		/// Returns 0 only when every field matches, with the signal compared by == rather than
		/// CompareTo. Any other LogInformation gives 1 and any other object -1, so this tests match
		/// only and gives no ordering.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is LogInformation)
			{
				LogInformation Item = (LogInformation)obj;
				if (((this.m_ToLog == Item.m_ToLog) && (m_EventType == Item.m_EventType)) && (m_DeltaValue == Item.m_DeltaValue) && (m_LogInterval == Item.m_LogInterval) && (m_MinuteOfDay == Item.m_MinuteOfDay) && (m_SignalType == Item.m_SignalType))
				{
					return 0;
				}
				return 1;
			}
			return -1;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Makes a separate copy by serializing into a memory stream and reading it back. The Seek
		/// rewinds the stream, because reading starts from the current position, which is the end
		/// after writing.
		/// </summary>
		public LogInformation Clone()
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(LogInformation));
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, this);
				stream.Seek(0, SeekOrigin.Begin);
				LogInformation that = (LogInformation)serializer.ReadObject(stream);
				return that;
			}
		}

		public LogInformation ShallowClone()
		{
			// MemberwiseClone copies field values, so the copy refers to the same Fx_Signal object
			// as this one.
			return (LogInformation)this.MemberwiseClone();
		}

		public static LogInformation Clone(LogInformation LogInfo)
		{
			return LogInfo.Clone();
		}

		public Fx_Signal ToLog
		{
			get
			{ return m_ToLog; }
			set
			{ m_ToLog = value; }
		}

		public int EventType
		{
			get
			{ return m_EventType; }
			set
			{ m_EventType = value; }
		}

		public int DeltaValue
		{
			get
			{ return m_DeltaValue; }
			set
			{ m_DeltaValue = value; }
		}

		public int LogInterval
		{
			get
			{ return m_LogInterval; }
			set
			{ m_LogInterval = value; }
		}

		public int MinuteOfDay
		{
			get
			{ return m_MinuteOfDay; }
			set
			{ m_MinuteOfDay = value; }
		}

		public DataLogType SignalType
		{
			get
			{ return m_SignalType; }
			set
			{ m_SignalType = value; }
		}

		public LogInformation()
		{
			m_ToLog = new Fx_Signal();
			m_SignalType = DataLogType.Digital;
			m_EventType = 0;
			// Defaults are a new empty signal, Digital type, event 0, delta 1, interval 0 and time
			// 0.
			m_DeltaValue = 1;
			m_LogInterval = 0;
			m_MinuteOfDay = 0;
		}

		public string save(LogInformation Tmp)
		{
			// Produces
			// Log=<signal>\Type=Digital\Event=..\Delta=..\Interval=..\Time=..\Name=<name>, with
			// Name always last.
			return cs_Log + "=" + Tmp.ToLog.getCfgString(Tmp.ToLog) + "\\" + cs_Type + "=" + Tmp.SignalType.ToString()
						+ "\\" + cs_Event + "=" + Tmp.EventType.ToString() + "\\" + cs_Delta + "=" + Tmp.DeltaValue.ToString()
						+ "\\" + cs_Interval + "=" + Tmp.LogInterval.ToString() + "\\" + cs_Time + "=" + Tmp.MinuteOfDay.ToString()
						+ "\\" + cs_Name + "=" + Tmp.ToLog.SignalName;
		}

		public string Transfer(LogInformation Tmp)
		{
			// Events 1–3 write no Type or Delta; event 4 adds Delta, and any other event gives an
			// empty string. Time is added only when the interval is at least 60*24 = 1440.
			// Example: interval 60 gives no Time key.
			switch (Tmp.EventType)
			{
				case 1:
				case 2:
				case 3:
					if (Tmp.LogInterval >= (60 * 24))
					{
						return cs_Log + "=" + Tmp.ToLog.getCfgString(Tmp.ToLog) + "\\Event=" + Tmp.EventType.ToString()
								 + "\\Interval=" + Tmp.LogInterval.ToString() + "\\Time=" + Tmp.MinuteOfDay.ToString()
								 + "\\Name=" + Tmp.ToLog.SignalName;
					}
					else
					{
						return cs_Log + "=" + Tmp.ToLog.getCfgString(Tmp.ToLog) + "\\Event=" + Tmp.EventType.ToString()
								 + "\\Interval=" + Tmp.LogInterval.ToString() + "\\Name=" + Tmp.ToLog.SignalName;
					}
				case 4:
					if (Tmp.LogInterval >= (60 * 24))
					{
						return cs_Log + "=" + Tmp.ToLog.getCfgString(Tmp.ToLog) + "\\Event=" + Tmp.EventType.ToString()
								 + "\\Delta=" + Tmp.DeltaValue.ToString() + "\\Interval=" + Tmp.LogInterval.ToString()
								 + "\\Time=" + Tmp.MinuteOfDay.ToString() + "\\Name=" + Tmp.ToLog.SignalName;
					}
					else
					{
						return cs_Log + "=" + Tmp.ToLog.getCfgString(Tmp.ToLog) + "\\Event=" + Tmp.EventType.ToString()
								 + "\\Delta=" + Tmp.DeltaValue.ToString() + "\\Interval=" + Tmp.LogInterval.ToString()
								 + "\\Name=" + Tmp.ToLog.SignalName;
					}
				default:
					return "";
			}
		}

		public bool parse(string[] Split, ref LogInformation Result)
		{
			LogInformation Tmp = new LogInformation();
			// Split alternates keys and values, e.g. "Log", value, "Type", value, and needs at
			// least 4 tokens. Unknown keys are skipped. An odd count makes Split[i+1] throw on the
			// last key, which the outer catch logs as "Error". Name sets the name on the current
			// ToLog, so a Name placed before Log is lost when Log replaces ToLog.
			if (Split.Length >= 4)
			{
				try
				{
					for (int i = 0; i < Split.Length; i+=2)
					{
						switch (Split[i])
						{
							case cs_Log:

								Fx_Signal Sig = new Fx_Signal();
								// ParseConfig fills Sig through its ref parameter.
								if (Sig.ParseConfig(Split[i + 1], ref Sig))
								{
									Tmp.ToLog = Sig;
								}
								else
								{
									ConfigLog.LogThis("LogInformation", cs_Log, Split[i + 1]);
									return false;
								}
			
								break;
							
							case cs_Type:
								// Matching is case-sensitive against the enum names that save
								// writes with ToString.
								if (Split[i + 1] == "Digital")
								{
									Tmp.SignalType = DataLogType.Digital;
								}
								else if(Split[i + 1] == "AnaLog")
								{
									Tmp.SignalType = DataLogType.AnaLog;
								}
								else if(Split[i + 1] == "Counter")
								{
									Tmp.SignalType = DataLogType.Counter;
								}
								else
								{
									ConfigLog.LogThis("LogInformation", cs_Type, Split[i + 1]);
									return false;
								}

								break;
							
							case cs_Delta:
								try
								{
									Tmp.DeltaValue = Convert.ToInt32(Split[i + 1]);
								}
								catch
								{
									ConfigLog.LogThis("LogInformation", cs_Delta, Split[i + 1]);
									return false;
								}
								
								break;
							
							case cs_Event:
								try
								{
									Tmp.EventType = Convert.ToInt32(Split[i + 1]);
								}
								catch
								{
									ConfigLog.LogThis("LogInformation", cs_Event, Split[i + 1]);
									return false;
								}
								
								break;
							
							case cs_Interval:
								try
								{
									Tmp.LogInterval = Convert.ToInt32(Split[i + 1]);
								}
								catch
								{
									ConfigLog.LogThis("LogInformation", cs_Interval, Split[i + 1]);
									return false;
								}
								
								break;
							
							case cs_Time:
								try
								{
									Tmp.MinuteOfDay = Convert.ToInt32(Split[i + 1]);
								}
								catch
								{
									ConfigLog.LogThis("LogInformation", cs_Time, Split[i + 1]);
									return false;
								}
								
								break;
							
							case cs_Name:
								Tmp.ToLog.SignalName = Split[i + 1];
								
								break;
							
							default:
								break;
						}
					}

					Result = Tmp;
					return true;
				}
				catch (Exception ex)
				{
					ConfigLog.LogThis("LogInformation", "Error", ex.Message);
					return false;
				}
			}
			else
			{
				return false;
			}
		}


	}
}
