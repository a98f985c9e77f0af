/****************************************************
 *
 * Control Module
 * 
 * Handles the Const Ligth File Parameters
 * 
 * 
 * *************************************************/
using System;
using System.Collections.Generic;
using ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
	#region FX_CONSTLIGHT
	/// <summary>
	/// Holds the signal bindings and the numeric lux and PIR settings of one const-light function.
	/// It reads them from key/value pairs in Load, writes them as key=value lines in Save, and
	/// writes them as bracketed sections in Transfer. Load, Save, Transfer and HoldsConfig act on
	/// the instance passed as Tmp. Load also uses this instance's FxsParse, and HasSignal reads
	/// this instance's own slots.
	/// </summary>
	public class Fx_ConstLight 
	{
		#region Local Variables
		/// <summary>
		/// Line terminator appended to every line written by Save and by Transfer's section
		/// markers.
		/// </summary>
		private const string CrLf = "\r\n";
		private const string tab = "\t";
		private const string slash = "\\";
		private const string eq = "=";

		// Key Words
		private const string c_OnOff = "ONOFF";
		/// <summary>
		/// Load's switch matches each key exactly and case-sensitively, and Save writes the same
		/// text, so renaming a key changes the file format in both directions.
		/// </summary>
		private const string c_DimmerIn = "DimInput";
		private const string c_ConstLuxIn = "CONST LUX IN";
		private const string c_ConstLuxOut = "CONST LUX OUT";
		private const string c_LuxIn = "LUX IN";
		private const string c_LuxScf = "LUXscale";
		private const string c_LuxMinR = "LUXmin";
		private const string c_LuxMaxR = "LUXmax";
		private const string c_LUXon= "OnLevel";
		private const string c_LUXoff = "OffLevel";
		private const string c_AutoOverride = "OVERRIDE";
		private const string c_PirIn = "PIR IN";
		private const string c_PirDelay = "PIRdelay";
		private const string c_WatchIn = "WATCH IN";		// or RT
		private const string c_DimOutStatus = "DimOutStatus";
		private const string c_PirSwOn = "PirSwOn";
		
		// Sub Signals
		protected Fx_Signal m_DimmerInput;
		/// <summary>
		/// Single-signal slots: Load replaces a slot on each matching key, and Save, Transfer and
		/// HoldsConfig treat a slot as set only when its Fx_ID is 0 or more.
		/// </summary>
		protected Fx_Signal m_DimmerStatusOutput;
		protected Fx_Signal m_ConstLuxIn;
		protected Fx_Signal m_ConstLuxOut;
		
		// Multipus
		protected List<Fx_Signal> m_DimOnOffInputs;
		/// <summary>
		/// Multi-signal lists: each matching key in Load appends one entry, so repeated ONOFF or
		/// OVERRIDE lines accumulate, and Save writes one line per entry.
		/// </summary>
		protected List<Fx_Signal> m_AutoOverride;

		// Lux in
		protected Fx_Signal m_LuxInput;
		/// <summary>
		/// Raw lux settings as read from the config. Transfer converts only the on and off levels
		/// through AnaLinkLimits, using the scale factor and the min/max range.
		/// </summary>
		protected int m_LuxOnLevel;
		protected int m_LuxOffLevel;
		protected int m_LuxScalefactor;
		protected int m_LuxMinRange;
		protected int m_LuxMaxRange;

		// PIR
		protected List<Fx_Signal> m_PirInputs;
		/// <summary>
		/// Transfer writes these PIR values only inside the PIR section, so they are left out of
		/// the transfer when no PIR input is bound.
		/// </summary>
		protected int m_PirOffDelay;
		protected int m_PirSwitchOn;

		//Realtime Clock input
		protected List<Fx_Signal> m_RealTimeSignals;
		// loading
		private Fx_Signal FxsParse = new Fx_Signal();
		#endregion
		#region Properties

		/// <summary>
		/// The setters accept null. Save and Transfer test most slots for null, but HoldsConfig and
		/// HasSignal dereference them directly, so they depend on the non-null objects the
		/// constructor creates.
		/// </summary>
		public List<Fx_Signal> DimOnOffInputs
		{
			get { return m_DimOnOffInputs; }
			set { m_DimOnOffInputs = value; }
		}
		public Fx_Signal DimmerInput
		{
			get { return m_DimmerInput; }
			set { m_DimmerInput = value; }
		}
		public Fx_Signal DimmerStatusOutput
		{
			get { return m_DimmerStatusOutput; }
			set { m_DimmerStatusOutput = value; }
		}
		public List<Fx_Signal> AutoOverride
		{
			get { return m_AutoOverride; }
			set { m_AutoOverride = value; }
		}
		public Fx_Signal ConstLuxIn
		{
			get { return m_ConstLuxIn; }
			set { m_ConstLuxIn = value; }
		}
		public Fx_Signal ConstLuxOut
		{
			get { return m_ConstLuxOut; }
			set { m_ConstLuxOut = value; }
		}
		
	
		public Fx_Signal LuxInput
		{
			get { return m_LuxInput; }
			set { m_LuxInput = value; }
		}
		public int LuxScalefactor
		{
			get { return m_LuxScalefactor; }
			set { m_LuxScalefactor = value; }
		}
		public int LuxMinRange
		{
			get { return m_LuxMinRange; }
			set { m_LuxMinRange = value; }
		}
		public int LuxMaxRange
		{
			get { return m_LuxMaxRange; }
			set { m_LuxMaxRange = value; }
		}
		public int LuxOnLevel
		{
			get { return m_LuxOnLevel; }
			set { m_LuxOnLevel = value; }
		}
		public int LuxOffLevel
		{
			get { return m_LuxOffLevel; }
			set { m_LuxOffLevel = value; }
		}
		public List<Fx_Signal> PirInputs
		{
			get { return m_PirInputs; }
			set { m_PirInputs = value; }
		}
		public int PirOffDelay
		{
			get { return m_PirOffDelay; }
			set { m_PirOffDelay = value; }
		}
		public int PirSwitchOn
		{
			get { return m_PirSwitchOn; }
			set { m_PirSwitchOn = value; }
		}
		public List<Fx_Signal> RealTimeSignals
		{
			get { return m_RealTimeSignals; }
			set { m_RealTimeSignals = value; }
		}


		#endregion
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public Fx_ConstLight()
		{
			// Initalize stuff
			m_DimOnOffInputs	= new List<Fx_Signal>();		
			// Every list and signal slot starts as a new object, never null. The numbers below are
			// the values kept when a loaded config lacks the matching key, and Save always writes
			// them.
			m_DimmerStatusOutput= new Fx_Signal();
			m_DimmerInput		= new Fx_Signal();
			m_AutoOverride		= new List<Fx_Signal>();
			m_ConstLuxIn		= new Fx_Signal();
			m_ConstLuxOut		= new Fx_Signal();
			m_LuxInput			= new Fx_Signal();
			// Defaults: range 5 to 300000, scale factor 2, on level 300, off level 500. These are
			// what Transfer converts when the config gives no lux values.
			m_LuxMinRange		= 5;
			m_LuxMaxRange		= 300000;
			m_LuxScalefactor	= 2;
			m_LuxOnLevel		= 300;
			m_LuxOffLevel		= 500;
			m_PirSwitchOn		= 0;
			m_PirInputs			= new List<Fx_Signal>();
			m_PirOffDelay		= 0;
			m_RealTimeSignals	= new List<Fx_Signal>();
		}

		/// <summary>
		/// checks whether a config does contain a local config data
		/// </summary>
		/// <param name="Tmp"></param>
		/// <returns></returns>
		public	bool HoldsConfig(Fx_ConstLight Tmp)
		{
			// Returns true when Tmp binds any signal, meaning a non-empty list or a single slot
			// with Fx_ID of 0 or more. The numeric lux and PIR settings are not considered, so an
			// instance that differs from the defaults only in those values still returns false. A
			// null Tmp returns false.
			bool bRetVal = false;

			if (Tmp != null)
			{
				if (	Tmp.DimOnOffInputs.Count	> 0
					||	Tmp.DimmerStatusOutput.Fx_ID	>= 0
					||	Tmp.ConstLuxIn.Fx_ID			>= 0
					||	Tmp.ConstLuxOut.Fx_ID			>= 0
					||	Tmp.DimmerInput.Fx_ID		>= 0
					||	Tmp.LuxInput.Fx_ID			>= 0
					||	Tmp.PirInputs.Count			> 0
					||	Tmp.AutoOverride.Count		> 0
					||	Tmp.RealTimeSignals.Count	> 0
					)
				{
					bRetVal = true;
				}
			}
			return bRetVal;
		}
		#endregion

		#region
		/// <summary>
		/// Searches this instance, not a Tmp. Lists use List.Contains, which goes through
		/// Fx_Signal's Equals, while single slots are matched by CompareTo returning 0, so the two
		/// kinds of slot may judge a match differently.
		/// </summary>
		public bool HasSignal(Fx_Signal fxs)
		{
			return (
				m_DimOnOffInputs.Contains(fxs) ||
				m_PirInputs.Contains(fxs) ||
				m_RealTimeSignals.Contains(fxs) ||
				m_LuxInput.CompareTo(fxs) == 0 ||
				m_ConstLuxIn.CompareTo(fxs) == 0 ||
				m_ConstLuxOut.CompareTo(fxs) == 0 ||
				m_DimmerInput.CompareTo(fxs) == 0 ||
				m_DimmerStatusOutput.CompareTo(fxs) == 0 ||
				m_AutoOverride.Contains(fxs)
				);
		}
		#endregion
		#region
		/// <summary>
		/// Loads the config string
		/// </summary>
		/// <param name="ToParse"></param>
		/// <param name="Tmp"></param>
		public void Load(string[] ToParse, Fx_ConstLight Tmp)
		{
			// ToParse must be exactly [key, value]. Any other length, and any key that no case
			// below matches, is ignored without logging.
			if (ToParse.Length == 2)
			{
				string Value = ToParse[1];

				switch (ToParse[0])
				{
					// ONOFF = CC 1 1 42
				case c_OnOff:
					// FxsParse is passed by ref, so the object stored is whatever the field refers
					// to after ParseConfig returns. On failure nothing is stored and the raw value
					// is logged.
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.DimOnOffInputs.Add(FxsParse);
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_OnOff, Value); }
					break;

					// OVERRIDE = CC 1 1 42
				case c_AutoOverride:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.AutoOverride.Add(FxsParse);
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_AutoOverride, Value); }
					break;

					// LUX IN
				case c_LuxIn:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						// Single-slot keys overwrite, so if LUX IN appears twice, the last value
						// that parses wins.
						Tmp.LuxInput = FxsParse;
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_LuxIn, Value); }
					break;

					// Load OnLevel
				case c_LUXon:
					// Numeric keys go through Convert.ToInt32. A format or overflow error is
					// caught and logged, and the previous value stays; for example, OnLevel=abc
					// keeps 300 on a fresh instance.
					try
					{
						Tmp.LuxOnLevel = Convert.ToInt32(Value);
					}
					catch
					{ ConfigLog.LogThis("Fx_ConstLight", c_LUXon, Value); }
					break;

					// Load OffLevel
				case c_LUXoff:
					try
					{
						Tmp.LuxOffLevel = Convert.ToInt32(Value);
					}
					catch
					{ ConfigLog.LogThis("Fx_ConstLight", c_LUXoff, Value); }						
					break;

					// Load Scalefactor
				case c_LuxScf:
					try
					{
						Tmp.LuxScalefactor = Convert.ToInt32(Value);
					}
					catch
					{ ConfigLog.LogThis("Fx_ConstLight", c_LuxScf, Value); }
					break;

					// Load Min Value
				case c_LuxMinR:
					try
					{
						Tmp.LuxMinRange = Convert.ToInt32(Value);
					}
					catch
					{ ConfigLog.LogThis("Fx_ConstLight", c_LuxMinR, Value); }
					break;

					// Load Max Value
				case c_LuxMaxR:
					try
					{
						Tmp.LuxMaxRange = Convert.ToInt32(Value);
					}
					catch
					{ ConfigLog.LogThis("Fx_ConstLight", c_LuxMaxR, Value); }
					break;

					// PIRdelay
				case c_PirDelay:
					try
					{
						Tmp.PirOffDelay = Convert.ToInt32(Value);
					}
					catch 
					{ ConfigLog.LogThis("Fx_ConstLight", c_PirDelay, Value); }
					break;

					// PIR Input
				case c_PirIn:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.PirInputs.Add(FxsParse);
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_PirIn, Value); }
					break;

				case c_PirSwOn:
					try
					{
						// Stores the parsed number as given, so 5 stays 5 here; only Save reduces
						// it to 0 or 1.
						Tmp.m_PirSwitchOn = Convert.ToInt32(Value);
					}
					catch
					{ ConfigLog.LogThis("Fx_Dimmer", c_PirSwOn, Value); }
					break;

					// WATCH IN
				case c_WatchIn:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.RealTimeSignals.Add(FxsParse);
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_WatchIn, Value); }
					break;

					// Dim Control Output
				case c_DimOutStatus:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.DimmerStatusOutput = FxsParse;
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_DimOutStatus, Value); }
					break;

					// Dim Input
				case c_DimmerIn:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.DimmerInput = FxsParse;
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_DimmerIn, Value); }
					break;

					// Const Lux In
				case c_ConstLuxIn:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.ConstLuxIn = FxsParse;
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_ConstLuxIn, Value); }
					break;

					// Const Lux Out
				case c_ConstLuxOut:
					if (FxsParse.ParseConfig(Value, ref FxsParse) == true)
					{
						Tmp.ConstLuxOut = FxsParse;
					}
					else
					{ ConfigLog.LogThis("Fx_ConstLight", c_ConstLuxOut, Value); }
					break;
				}
			}
		}
		#endregion
		#region
		/// <summary>
		/// Save the current instance content to a string
		/// </summary>
		/// <param name="Tmp"></param>
		/// <returns></returns>
		public string Save(Fx_ConstLight Tmp)
		{

			// Writes the numeric settings first, then the signals, one key=value line each; a null
			// Tmp yields an empty string. Each key is the constant Load switches on, so the lines
			// can be fed back through Load once split into key and value.
			string Buffer = "";

			if (Tmp != null)
			{
				Buffer += c_PirDelay + eq + Tmp.PirOffDelay.ToString() + CrLf;
				Buffer += c_LUXon + eq + Tmp.LuxOnLevel.ToString() + CrLf;
				Buffer += c_LUXoff + eq + Tmp.LuxOffLevel.ToString() + CrLf;
				Buffer += c_LuxMinR + eq + Tmp.LuxMinRange.ToString() + CrLf;
				Buffer += c_LuxMaxR + eq + Tmp.LuxMaxRange.ToString() + CrLf;
				Buffer += c_LuxScf + eq + Tmp.LuxScalefactor.ToString() + CrLf;

				// Any non-zero value is written as 1, so a loaded PirSwOn=5 comes back as
				// PirSwOn=1.
				if (Tmp.m_PirSwitchOn != 0)
				{ Buffer += c_PirSwOn + eq + "1" + CrLf; }
				else
				{ Buffer += c_PirSwOn + eq + "0" + CrLf; }

				// Onoff
				if (Tmp.DimOnOffInputs != null && Tmp.DimOnOffInputs.Count > 0)
				{
					// List entries become repeated lines with the same key, and Load's Add
					// branches rebuild the list from them.
					foreach (Fx_Signal f in Tmp.DimOnOffInputs)
					{
						Buffer += c_OnOff + eq + f.getCfgString(f) + CrLf;
					}
				}

				// Dim Outout
				if (Tmp.DimmerStatusOutput != null && Tmp.DimmerStatusOutput.Fx_ID >= 0)
				{
					// A single slot is written only if its Fx_ID is 0 or more, so an unset slot is
					// simply absent from the output.
					Buffer += c_DimOutStatus + eq + Tmp.DimmerStatusOutput.getCfgString(Tmp.DimmerStatusOutput) + CrLf;
				}

				// Dim Input
				if (Tmp.DimmerInput != null && Tmp.DimmerInput.Fx_ID >= 0)
				{
					Buffer += c_DimmerIn + eq + Tmp.DimmerInput.getCfgString(Tmp.DimmerInput) + CrLf;
				}

				// Const Lux In
				if (Tmp.ConstLuxIn != null && Tmp.ConstLuxIn.Fx_ID >= 0)
				{
					Buffer += c_ConstLuxIn + eq + Tmp.ConstLuxIn.getCfgString(Tmp.ConstLuxIn) + CrLf;
				}
				
				// Const Lux Out
				if (Tmp.ConstLuxOut != null && Tmp.ConstLuxOut.Fx_ID >= 0)
				{
					Buffer += c_ConstLuxOut + eq + Tmp.ConstLuxOut.getCfgString(Tmp.ConstLuxOut) + CrLf;
				}

				// AutoOverrides
				if (Tmp.AutoOverride != null && Tmp.AutoOverride.Count > 0)
				{
					foreach (Fx_Signal f in Tmp.AutoOverride)
					{
						Buffer += c_AutoOverride + eq + f.getCfgString(f) + CrLf;
					}
				}

				// Lux In
				if (Tmp.LuxInput != null && Tmp.LuxInput.Fx_ID >= 0)
				{
					Buffer += c_LuxIn + eq + Tmp.LuxInput.getCfgString(Tmp.LuxInput) + CrLf;
				}

				// PIR In
				// PIR can be more than one
				if (Tmp.PirInputs != null && Tmp.PirInputs.Count > 0)
				{
					foreach (Fx_Signal f in Tmp.PirInputs)
					{
						Buffer += c_PirIn + eq + f.getCfgString(f) + CrLf;
					}
				}

				// WATCH IN (or RT)
				if (Tmp.RealTimeSignals != null && Tmp.RealTimeSignals.Count > 0)
				{
					foreach(Fx_Signal f in Tmp.RealTimeSignals)
					{
						Buffer += c_WatchIn + eq + f.getCfgString(f) + CrLf;
					}
				}
			}
			return Buffer;
		}
		#endregion
		#region
		/// <summary>
		/// Builds tab-indented sections opened by [NAME] and closed by [END NAME], skipping any
		/// section that is empty or unset. Section names differ from the Save keys: DimmerInput
		/// goes to [DIMCONTROL] and RealTimeSignals to [WATCH].
		/// </summary>
		public string Transfer(Fx_ConstLight Tmp)
		{

			string Buffer = "";

			if (Tmp != null)
			{
				// OnOffs
				if (Tmp.DimOnOffInputs != null && Tmp.DimOnOffInputs.Count > 0)
				{
					Buffer += tab + "[ONOFF]" + CrLf;
					foreach (Fx_Signal f in Tmp.DimOnOffInputs)
					{
						// No CrLf follows getTransferString, so any line ending an entry needs
						// must come from that string itself.
						Buffer += tab + f.getTransferString(f);
					}
					Buffer += tab + "[END ONOFF]" + CrLf;
				}

				// DimOutput
				if (Tmp.DimmerStatusOutput != null && Tmp.DimmerStatusOutput.Fx_ID >= 0)
				{
					Buffer += tab + "[DIMOUTSTATUS]" + CrLf;
					Buffer += tab + Tmp.DimmerStatusOutput.getTransferString(Tmp.DimmerStatusOutput);
					Buffer += tab + "[END DIMOUTSTATUS]" + CrLf;
				}

				// DimInput
				if (Tmp.DimmerInput != null && Tmp.DimmerInput.Fx_ID >= 0)
				{
					Buffer += tab + "[DIMCONTROL]" + CrLf;
					Buffer += tab + Tmp.DimmerInput.getTransferString(Tmp.DimmerInput);
					Buffer += tab + "[END DIMCONTROL]" + CrLf;
				}

				// Auto Override transfer
				if (Tmp.AutoOverride.Count > 0)
				{
					Buffer += tab + "[OVERRIDE]" + CrLf;
					foreach (Fx_Signal f in Tmp.AutoOverride)
					{
						Buffer += tab + f.getTransferString(f);
					}
					Buffer += tab + "[END OVERRIDE]" + CrLf;
				}

				// Lux analog transfer
				// must be converted from sensor lux value to Analink value !!!
				if (Tmp.LuxInput != null && Tmp.LuxInput.Fx_ID >= 0)
				{
					// The on and off levels are converted from the scale factor and range before
					// writing, while the properties keep raw lux. With the defaults the inputs are
					// scale 2, range 5 to 300000, and levels 300 and 500.
					AnaLinkLimits analLim = new AnaLinkLimits();
					int valOn = analLim.ConvertLimitToAnalinkValue(Tmp.LuxScalefactor, Tmp.LuxMinRange, Tmp.LuxMaxRange, Tmp.LuxOnLevel);
					int valOff = analLim.ConvertLimitToAnalinkValue(Tmp.LuxScalefactor, Tmp.LuxMinRange, Tmp.LuxMaxRange, Tmp.LuxOffLevel);

					Buffer += tab + "[LUX IN]" + CrLf;
					Buffer += tab + c_LUXon + eq + valOn.ToString() + CrLf;
					Buffer += tab + c_LUXoff + eq + valOff.ToString() + CrLf;
					Buffer += tab + Tmp.LuxInput.getTransferString(Tmp.LuxInput);
					Buffer += tab + "[END LUX IN]" + CrLf;
				}

				// PIR transfer
				// PIR can be more than one
				if (Tmp.PirInputs != null && Tmp.PirInputs.Count > 0)
				{
					// Unlike Save, which writes only 0 or 1, PirSwitchOn goes out as its raw value
					// here.
					Buffer += tab + "[PIR IN]" + CrLf;
					Buffer += tab + c_PirDelay + eq + Tmp.PirOffDelay.ToString() + CrLf;
					Buffer += tab + c_PirSwOn + eq + Tmp.PirSwitchOn.ToString() + CrLf;

					foreach (Fx_Signal f in Tmp.PirInputs)
					{
						Buffer += tab + f.getTransferString(f);
					}
					Buffer += tab + "[END PIR IN]" + CrLf;
				}

				// Watch signals / RT transfer
				if (Tmp.RealTimeSignals != null && Tmp.RealTimeSignals.Count > 0)
				{
					Buffer += tab + "[WATCH]" + CrLf;
					foreach (Fx_Signal f in Tmp.RealTimeSignals)
					{
						Buffer += tab + f.getTransferString(f);
					}
					Buffer += tab + "[END WATCH]" + CrLf;
				}

				// Const Lux In transfer
				if (Tmp.ConstLuxIn != null && Tmp.ConstLuxIn.Fx_ID >= 0)
				{
					// The const lux sections come last here, while Save writes them right after
					// the dimmer slots, so the two outputs order their entries differently.
					Buffer += tab + "[CONST LUX IN]" + CrLf;
					Buffer += tab + Tmp.ConstLuxIn.getTransferString(Tmp.ConstLuxIn);
					Buffer += tab + "[END CONST LUX IN]" + CrLf;
				}
				
				// Const Lux Out transfer
				if (Tmp.ConstLuxOut != null && Tmp.ConstLuxOut.Fx_ID >= 0)
				{
					Buffer += tab + "[CONST LUX OUT]" + CrLf;
					Buffer += tab + Tmp.ConstLuxOut.getTransferString(Tmp.ConstLuxOut);
					Buffer += tab + "[END CONST LUX OUT]" + CrLf;
				}
			}
			return Buffer;
		}
		#endregion
	}
	#endregion
}
