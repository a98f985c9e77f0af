/*
 * Holds the settings of one dimmer module and converts them to and from text: its operating mode,
 * automatic scene range, PIR and lux parameters, and the Fx_Signal entries assigned to its
 * control, status, scene, override and sensor roles. Load takes one key/value pair per call and
 * either sets an integer or stores a signal parsed by Fx_Signal.ParseConfig. Save writes the same
 * keys back as key=value lines, so the key constants are what let a saved dimmer be read again.
 * Transfer builds a separate tab-indented format in which each signal group sits between bracketed
 * start and end marker lines. HoldsConfig and HasSignal answer whether a dimmer has any signal
 * configured and whether a given signal is used by it. Most methods act on the dimmer passed as
 * Tmp rather than on this, but HasSignal reads this instance's fields and Load parses through this
 * instance's FxsParse field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
	/// <summary>
	/// Class holds dimmer module details
	/// </summary>
	public class Fx_Dimmer
	{
		#region FIXED_STRINGS

		/// <summary>
		/// Separators used when building Save and Transfer text; every saved entry ends with a
		/// carriage return and line feed.
		/// </summary>
		private const string CrLf = "\r\n";
		private const string tab = "\t";
		private const string slash = @"\";
		private const string eq = "=";

		/// <summary>
		/// Keys shared by Save and Load. A key written by Save is only read back if the same
		/// constant has a case in Load, and matching is exact and case-sensitive, so "PIR IN" with
		/// its space must appear identically on both sides.
		/// </summary>
		private const string c_DimOpMode = "DimOpMode";
		private const string c_DimUpDown = "DimUpDown";
		private const string c_SceneLow = "AutoSceneLow";
		private const string c_SceneHigh = "AutoSceneHigh";
		private const string C_PirSwOn = "PirSwOn";
		private const string c_DimCtrl1 = "DimCtrl1";
		private const string c_DimCtrl2 = "DimCtrl2";
		private const string c_DimOutStatus = "DimOutStatus";
		private const string c_500W_Off = "500WOff";
		private const string c_500W_Soft = "500Wsoft";
		private const string c_500W_Speed = "500Wspeed";
		private const string c_Gsid = "Gsid";
		private const string c_PirIn = "PIR IN";
		private const string c_WatchIn = "WATCH IN";
		private const string c_OnOff = "ONOFF";
		private const string c_OutPuts = "OUTPUTS";
		private const string c_LUXon = "OnLevel";
		private const string c_LUXoff = "OffLevel";
		private const string c_PirDelay = "PIRdelay";
		private const string c_LuxIn = "LUX IN";
		private const string c_LuxScf = "LUXscale";
		private const string c_LuxMinR = "LUXmin";
		private const string c_LuxMaxR = "LUXmax";
		private const string c_ScSel1 = "SelScn1";
		private const string c_ScSel2 = "SelScn2";
		private const string c_ScSel3 = "SelScn3";
		private const string c_ScSel4 = "SelScn4";
		private const string c_OnOffOutstatus = "OnOffStatus";
		private const string c_AutoOverride = "OVERRIDE";
		#endregion
		#region PROTECTED_VARS

		/// <summary>
		/// Integer settings hold plain values; single Fx_Signal fields hold one assigned signal
		/// each, and the List fields collect every signal loaded under the matching key.
		/// </summary>
		protected int m_DimmerMode;

		protected int m_AutoSceneLo;

		protected int m_AutoSceneHi;

		protected int m_PirSwitchOn;

		protected Fx_Signal m_DimmerUpDown;

		protected Fx_Signal m_DimmerCtrl1;

		protected Fx_Signal m_DimmerCtrl2;

		protected Fx_Signal m_DimmerStatusOutput;

		protected Fx_Signal _Dimmer_Off;

		protected Fx_Signal _Dimmer_SoftStart;

		protected Fx_Signal _Dimmer_DimSpeed;

		protected List<Fx_Signal> m_SelectScene1;

		protected List<Fx_Signal> m_SelectScene2;

		protected List<Fx_Signal> m_SelectScene3;

		protected List<Fx_Signal> m_SelectScene4;

		protected List<Fx_Signal> m_OutStatusChannel;

		protected List<Fx_Signal> m_DimOnOffInputs;

		protected List<Fx_Signal> m_PirInputs;

		protected int m_PirOffDelay;

		protected Fx_Signal m_LuxInput;

		protected int m_LuxOnLevel;

		protected int m_LuxOffLevel;

		protected int m_LuxScalefactor;

		protected int m_LuxMinRange;

		protected int m_LuxMaxRange;

		protected List<Fx_Signal> m_RealTimeSignals;

		protected List<Fx_Signal> m_AutoOverride;

		#region PUBLIC_VARS
		/// <summary>
		/// Get and set the property DimmerMode
		/// </summary>
		public int DimmerMode
		{
			get { return m_DimmerMode; }
			set { m_DimmerMode = value; }
		}

		/// <summary>
		/// Get and set the property AutoSceneLow
		/// </summary>
		public int AutoSceneLow
		{
			get { return m_AutoSceneLo; }
			set { m_AutoSceneLo = value; }
		}

		/// <summary>
		/// Get and set the property AutoSceneHigh
		/// </summary>
		public int AutoSceneHigh
		{
			get { return m_AutoSceneHi; }
			set { m_AutoSceneHi = value; }
		}

		/// <summary>
		/// Get and set the property PirSwitchOn
		/// </summary>
		public int PirSwitchOn
		{
			get { return m_PirSwitchOn; }
			set { m_PirSwitchOn = value; }
		}


		/// <summary>
		/// Get and set the property DimmerUpDown
		/// </summary>
		public Fx_Signal DimmerUpDown
		{
			get { return m_DimmerUpDown; }
			set { m_DimmerUpDown = value; }
		}

		/// <summary>
		/// Get and set the property DimmerCtrl1
		/// </summary>
		public Fx_Signal DimmerCtrl1
		{
			get { return m_DimmerCtrl1; }
			set { m_DimmerCtrl1 = value; }
		}

		/// <summary>
		/// Get and set the property DimmerCtrl2
		/// </summary>
		public Fx_Signal DimmerCtrl2
		{
			get { return m_DimmerCtrl2; }
			set { m_DimmerCtrl2 = value; }
		}

		/// <summary>
		/// Get and set the property DimmerStatusOutput
		/// </summary>
		public Fx_Signal DimmerStatusOutput
		{
			get { return m_DimmerStatusOutput; }
			set { m_DimmerStatusOutput = value; }
		}

		/// <summary>
		/// Get and set the property Dimmer_500WOff
		/// </summary>
		public Fx_Signal Dimmer_500WOff
		{
			get { return _Dimmer_Off; }
			set { _Dimmer_Off = value; }
		}

		/// <summary>
		/// Get and set the property Dimmer_500WSoftStart
		/// </summary>
		public Fx_Signal Dimmer_500WSoftStart
		{
			get { return _Dimmer_SoftStart; }
			set { _Dimmer_SoftStart = value; }
		}

		/// <summary>
		/// Get and set the property Dimmer_500WDimSpeed
		/// </summary>
		public Fx_Signal Dimmer_500WDimSpeed
		{
			get { return _Dimmer_DimSpeed; }
			set { _Dimmer_DimSpeed = value; }
		}

		/// <summary>
		/// Get and set the property SelectScene1
		/// </summary>
		public List<Fx_Signal> SelectScene1
		{
			get { return m_SelectScene1; }
			set { m_SelectScene1 = value; }
		}

		/// <summary>
		/// Get and set the property SelectScene2
		/// </summary>
		public List<Fx_Signal> SelectScene2
		{
			get { return m_SelectScene2; }
			set { m_SelectScene2 = value; }
		}

		/// <summary>
		/// Get and set the property SelectScene3
		/// </summary>
		public List<Fx_Signal> SelectScene3
		{
			get { return m_SelectScene3; }
			set { m_SelectScene3 = value; }
		}

		/// <summary>
		/// Get and set the property SelectScene4
		/// </summary>
		public List<Fx_Signal> SelectScene4
		{
			get { return m_SelectScene4; }
			set { m_SelectScene4 = value; }
		}

		/// <summary>
		/// Get and set the property OutStatusChannel
		/// </summary>
		public List<Fx_Signal> OutStatusChannel
		{
			get { return m_OutStatusChannel; }
			set { m_OutStatusChannel = value; }
		}

		/// <summary>
		/// Get and set the property AutoOverride
		/// </summary>
		public List<Fx_Signal> AutoOverride
		{
			get { return m_AutoOverride; }
			set { m_AutoOverride = value; }
		}

		/// <summary>
		/// Get and set the property DimOnOffInputs
		/// </summary>
		public List<Fx_Signal> DimOnOffInputs
		{
			get { return m_DimOnOffInputs; }
			set { m_DimOnOffInputs = value; }
		}

		/// <summary>
		/// Get and set the property PirInputs
		/// </summary>
		public List<Fx_Signal> PirInputs
		{
			get { return m_PirInputs; }
			set { m_PirInputs = value; }
		}

		/// <summary>
		/// Get and set the property RealTimeSignals
		/// </summary>
		public List<Fx_Signal> RealTimeSignals
		{
			get { return m_RealTimeSignals; }
			set { m_RealTimeSignals = value; }
		}
		/// <summary>
		/// Get and set the property LuxInput
		/// </summary>
		public Fx_Signal LuxInput
		{
			get { return m_LuxInput; }
			set { m_LuxInput = value; }
		}
		/// <summary>
		/// Get and set the property LuxOnLevel
		/// </summary>
		public int LuxOnLevel
		{
			get { return m_LuxOnLevel; }
			set { m_LuxOnLevel = value; }
		}
		/// <summary>
		/// Get and set the property LuxOffLevel
		/// </summary>
		public int LuxOffLevel
		{
			get { return m_LuxOffLevel; }
			set { m_LuxOffLevel = value; }
		}
		/// <summary>
		/// Get and set the property PirOffDelay
		/// </summary>
		public int PirOffDelay
		{
			get { return m_PirOffDelay; }
			set { m_PirOffDelay = value; }
		}

		/// <summary>
		/// Get and set the property LuxScalefactor
		/// </summary>
		public int LuxScalefactor
		{
			get { return m_LuxScalefactor; }
			set { m_LuxScalefactor = value; }
		}
		/// <summary>
		/// Get and set the property LuxMinRange
		/// </summary>
		public int LuxMinRange
		{
			get { return m_LuxMinRange; }
			set { m_LuxMinRange = value; }
		}
		/// <summary>
		/// Get and set the property LuxMaxRange
		/// </summary>
		public int LuxMaxRange
		{
			get { return m_LuxMaxRange; }
			set { m_LuxMaxRange = value; }
		}
		#endregion
		#endregion


		
		/// <summary>
		/// Working signal that Load hands to ParseConfig by ref. What ends up assigned or appended
		/// is whatever FxsParse refers to after that call.
		/// </summary>
		Fx_Signal FxsParse = new Fx_Signal();

		#region PUBLIC_METHODS
		/// <summary>
		/// Constructor
		/// </summary>
		public Fx_Dimmer()
		{
			// Defaults that apply until Load overrides them: mode 0, auto scene range 1 to 4, no
			// PIR switch-on and no PIR delay, lux on at 300 and off at 500, lux range 5 to 300000
			// with scale factor 2. Every signal slot and list is created here, so the null checks
			// in Save and Transfer only matter after a property setter has stored null.
			m_DimmerMode = 0;

			m_AutoSceneLo = 1;

			m_AutoSceneHi = 4;

			m_PirSwitchOn = 0;

			m_DimmerUpDown = new Fx_Signal();

			m_DimmerCtrl1 = new Fx_Signal();

			m_DimmerCtrl2 = new Fx_Signal();

			m_DimmerStatusOutput = new Fx_Signal();

			_Dimmer_Off = new Fx_Signal();

			_Dimmer_SoftStart = new Fx_Signal();

			_Dimmer_DimSpeed = new Fx_Signal();

			m_OutStatusChannel = new List<Fx_Signal>();

			m_SelectScene1 = new List<Fx_Signal>();

			m_SelectScene2 = new List<Fx_Signal>();

			m_SelectScene3 = new List<Fx_Signal>();

			m_SelectScene4 = new List<Fx_Signal>();

			m_DimOnOffInputs = new List<Fx_Signal>();

			m_PirInputs = new List<Fx_Signal>();

			m_RealTimeSignals = new List<Fx_Signal>();

			m_LuxInput = new Fx_Signal();

			m_AutoOverride = new List<Fx_Signal>();

			// These lux values are the ones Transfer converts through AnaLinkLimits when a lux
			// input is assigned, so they take effect only alongside a lux signal.
			m_LuxOnLevel = 300;

			m_LuxOffLevel = 500;

			m_PirOffDelay = 0;

			m_LuxMinRange = 5;

			m_LuxMaxRange = 300000;

			m_LuxScalefactor = 2;
		}



		#endregion

		#region FILE_IN/OUT
		/// <summary>
		/// Method checks if the data exists in the given object
		/// </summary>
		public bool HoldsConfig(Fx_Dimmer Tmp)
		{
			// A null dimmer counts as holding no configuration.
			if (Tmp != null)
			{
				// True as soon as any signal list is non-empty or any single signal tested here
				// has a non-negative Fx_ID, which this class treats as the mark of an assigned
				// signal. Integer settings such as the mode, lux levels and PIR delay are not
				// considered, so a dimmer with changed numbers but no signals returns false.
				if ((Tmp.PirInputs.Count > 0) || (Tmp.DimmerUpDown.Fx_ID >= 0) ||
					(Tmp.DimmerCtrl1.Fx_ID >= 0) || (Tmp.DimmerCtrl2.Fx_ID >= 0) ||
					(Tmp.m_OutStatusChannel.Count > 0) || (Tmp.m_SelectScene1.Count > 0) ||
					(Tmp.m_SelectScene2.Count > 0) || (Tmp.m_SelectScene3.Count > 0) || (Tmp.m_SelectScene4.Count > 0) ||
					(Tmp.DimmerStatusOutput.Fx_ID >= 0) || (Tmp.DimOnOffInputs.Count > 0) || (Tmp.PirInputs.Count > 0) || (Tmp.RealTimeSignals.Count > 0) ||
					(Tmp.AutoOverride.Count > 0) ||
					(Tmp.LuxInput.Fx_ID >= 0))
				{
					return true;
				}
			}
			return false;
		}

		public bool HasSignal(Fx_Signal fxs)
		{
			// List roles are checked with List.Contains, which relies on Fx_Signal equality, while
			// single-signal roles are checked with CompareTo returning 0. The method returns true
			// if any of the seventeen roles matches.
			bool onoff = m_DimOnOffInputs.Contains(fxs);
			bool pir = m_PirInputs.Contains(fxs);
			bool watch = m_RealTimeSignals.Contains(fxs);

			bool dimupdown = (m_DimmerUpDown.CompareTo(fxs) == 0);
			bool dimnctrl1 = (m_DimmerCtrl1.CompareTo(fxs) == 0);
			bool dimnctrl2 = (m_DimmerCtrl2.CompareTo(fxs) == 0);
			bool dimnstatus = (m_DimmerStatusOutput.CompareTo(fxs) == 0);
			bool dim500off = (_Dimmer_Off.CompareTo(fxs) == 0);
			bool dim500soft = (_Dimmer_SoftStart.CompareTo(fxs) == 0);
			bool dim500speed = (_Dimmer_DimSpeed.CompareTo(fxs) == 0);
			bool dimluxin = (m_LuxInput.CompareTo(fxs) == 0);
			bool dimauto = m_AutoOverride.Contains(fxs);
			bool sc1 = m_SelectScene1.Contains(fxs); 
			bool sc2 = m_SelectScene2.Contains(fxs);  
			bool sc3 = m_SelectScene3.Contains(fxs); 
			bool sc4 = m_SelectScene4.Contains(fxs); 
			bool os = m_OutStatusChannel.Contains(fxs); 
			if (onoff || pir || watch || dimupdown || dimnctrl1 || dimnctrl2 || dimnstatus || dim500off || dim500soft || dim500speed 
				|| dimluxin || dimauto || sc1	|| sc2 || sc3 || sc4 || os)
			{
				return true;
			} 
			return false;
		}

		/// <summary>
		/// Method save data In/Out Dimmer I/P
		/// </summary>
		public string Save(Fx_Dimmer Tmp)
		{
			// Produces one key=value line per setting. When Tmp is null nothing is appended and
			// the result is empty.
			string strTmp = "";
			if (Tmp != null)
			{
				// The integer settings are always written first, so a saved dimmer always carries
				// its mode, scene range, PIR and lux values even when no signals are assigned.
				strTmp = strTmp + (c_DimOpMode + eq + Tmp.DimmerMode.ToString() + CrLf);

				strTmp = strTmp + (c_SceneLow + eq + Tmp.AutoSceneLow.ToString() + CrLf);

				strTmp = strTmp + (c_SceneHigh + eq + Tmp.AutoSceneHigh.ToString() + CrLf);
				// Any non-zero PirSwitchOn is written as 1. For example, a stored 5 is saved as
				// PirSwOn=1 and reads back as 1 through Load.
				if (Tmp.m_PirSwitchOn != 0)
				{
					strTmp += C_PirSwOn + eq + "1" + CrLf;
				}
				else
				{
					strTmp += C_PirSwOn + eq + "0" + CrLf;
				}

				// This and the following lux lines spell the separator as a literal "=", which is
				// the same text as eq.
				strTmp +=c_PirDelay + "=" + Tmp.PirOffDelay.ToString() + CrLf;

				strTmp +=c_LUXon + "=" + Tmp.LuxOnLevel.ToString() + CrLf;

				strTmp +=c_LUXoff + "=" + Tmp.LuxOffLevel.ToString() + CrLf;

				strTmp += c_LuxMinR + "=" + Tmp.LuxMinRange.ToString() + CrLf;

				strTmp +=c_LuxMaxR + "=" + Tmp.LuxMaxRange.ToString() + CrLf;

				strTmp +=c_LuxScf + "=" + Tmp.LuxScalefactor.ToString() + CrLf;



				// A single signal is written only when its Fx_ID is non-negative, so unassigned
				// slots leave no line and Load keeps its default for them.
				if ((Tmp.LuxInput != null) && (Tmp.LuxInput.Fx_ID >= 0))
				{
					Fx_Signal fs = Tmp.LuxInput;
					strTmp = strTmp + (c_LuxIn + eq + Tmp.LuxInput.getCfgString(Tmp.LuxInput) + CrLf);
				}
				// List roles repeat their key once per signal, for example two on/off inputs give
				// two ONOFF= lines. Load appends one signal per line, which rebuilds the list in
				// the same order.
				if ((Tmp.DimOnOffInputs != null) && (Tmp.DimOnOffInputs.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.DimOnOffInputs)
					{
						strTmp = strTmp + (c_OnOff + eq + fs.getCfgString(fs) + CrLf);
					}
				}

				if ((Tmp.DimmerUpDown != null) && (Tmp.DimmerUpDown.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_DimUpDown + eq + Tmp.DimmerUpDown.getCfgString(Tmp.DimmerUpDown) + CrLf);
				}
				if ((Tmp.DimmerCtrl1 != null) && (Tmp.DimmerCtrl1.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_DimCtrl1 + eq + Tmp.DimmerCtrl1.getCfgString(Tmp.DimmerCtrl1) + CrLf);
				}
				if ((Tmp.DimmerCtrl2 != null) && (Tmp.DimmerCtrl2.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_DimCtrl2 + eq + Tmp.DimmerCtrl2.getCfgString(Tmp.DimmerCtrl2) + CrLf);
				}
				if ((Tmp.DimmerStatusOutput != null) && (Tmp.DimmerStatusOutput.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_DimOutStatus + eq + Tmp.DimmerStatusOutput.getCfgString(Tmp.DimmerStatusOutput) + CrLf);
				}
				if ((Tmp.m_OutStatusChannel != null) && (Tmp.m_OutStatusChannel.Count >= 0))
				{
					// Each out-status channel becomes its own OnOffStatus line; an empty list adds
					// nothing.
					foreach (Fx_Signal fs in Tmp.m_OutStatusChannel)
					{
						strTmp = strTmp + (c_OnOffOutstatus + eq + fs.getCfgString(fs) + CrLf);
					}
				}
				// The three 500W signals are saved in the order off, speed, soft start. Load
				// matches by key, so their order in the file does not matter.
				if ((Tmp.Dimmer_500WOff != null) && (Tmp.Dimmer_500WOff.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_500W_Off + eq + Tmp.Dimmer_500WOff.getCfgString(Tmp.Dimmer_500WOff) + CrLf);
				}
				if ((Tmp.Dimmer_500WDimSpeed != null) && (Tmp.Dimmer_500WDimSpeed.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_500W_Speed + eq + Tmp.Dimmer_500WDimSpeed.getCfgString(Tmp.Dimmer_500WDimSpeed) + CrLf);
				}
				if ((Tmp.Dimmer_500WSoftStart != null) && (Tmp.Dimmer_500WSoftStart.Fx_ID >= 0))
				{
					strTmp = strTmp + (c_500W_Soft + eq + Tmp.Dimmer_500WSoftStart.getCfgString(Tmp.Dimmer_500WSoftStart) + CrLf);
				}
				if ((Tmp.AutoOverride != null) && (Tmp.AutoOverride.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.AutoOverride)
					{
						strTmp = strTmp + (c_AutoOverride + eq + fs.getCfgString(fs) + CrLf);
					}
				}

				if ((Tmp.PirInputs != null) && (Tmp.PirInputs.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.PirInputs)
					{
						strTmp = strTmp + (c_PirIn + eq + fs.getCfgString(fs) + CrLf);
					}
				}
				if ((Tmp.RealTimeSignals != null) && (Tmp.RealTimeSignals.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.RealTimeSignals)
					{
						strTmp = strTmp + (c_WatchIn + eq + fs.getCfgString(fs) + CrLf);
					}
				}
				if ((Tmp.m_SelectScene1 != null) && (Tmp.m_SelectScene1.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.m_SelectScene1)
					{
						strTmp = strTmp + (c_ScSel1 + eq + fs.getCfgString(fs) + CrLf);
					}
				}

				if ((Tmp.m_SelectScene2 != null) && (Tmp.m_SelectScene2.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.m_SelectScene2)
					{
						strTmp =strTmp + (c_ScSel2 + eq + fs.getCfgString(fs) + CrLf);
					}
				}

				if ((Tmp.m_SelectScene3 != null) && (Tmp.m_SelectScene3.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.m_SelectScene3)
					{
						strTmp =strTmp + (c_ScSel3 + eq + fs.getCfgString(fs) + CrLf);
					}
				}

				if ((Tmp.m_SelectScene4 != null) && (Tmp.m_SelectScene4.Count > 0))
				{
					foreach (Fx_Signal fs in Tmp.m_SelectScene4)
					{
						strTmp =strTmp + (c_ScSel4 + eq + fs.getCfgString(fs) + CrLf);
					}
				}
			}
			// Lines come out in a fixed order: integer settings, lux input, on/off inputs, dimmer
			// control and status signals, out-status channels, 500W signals, overrides, PIR, watch
			// and scene selections.
			return strTmp;
		}

		/// <summary>
		/// Method TRansfers the data In/Out Auto
		/// </summary>
		public string Transfer(Fx_Dimmer Tmp)
		{
			// Builds the transfer text, in which every line is prefixed with a tab and each group
			// is framed by a "[NAME]" line and an "[END NAME]" line. A null Tmp gives an empty
			// result.
			string strTmp = "";
			if (Tmp != null)
			{
				// Scene bounds are written only in mode 1, and each is shifted up by 2. With the
				// defaults, low 1 and high 4 are sent as AutoSceneLow=3 and AutoSceneHigh=6; in
				// any other mode both lines are left out.
				if (Tmp.DimmerMode == 1) // Auto
				{
					strTmp = strTmp + (c_SceneLow + eq + (Tmp.AutoSceneLow + 2).ToString() + CrLf);

					strTmp = strTmp + (c_SceneHigh + eq + (Tmp.AutoSceneHigh + 2).ToString() + CrLf);
				}

				if ((Tmp.DimmerUpDown != null) && (Tmp.DimmerUpDown.Fx_ID >= 0))
				{
					strTmp += tab + "[DIMUPDOWN]" + CrLf;
					// The signal's own text comes from getTransferString, and only a tab is added
					// in front of it here.
					strTmp = strTmp + (tab + Tmp.DimmerUpDown.getTransferString(Tmp.DimmerUpDown));
					strTmp += tab + "[END DIMUPDOWN]" + CrLf;
				}
				// A group section is written only when its list has entries, so an empty list
				// leaves out both its start and end markers.
				if (Tmp.DimOnOffInputs.Count > 0)
				{
					strTmp += tab + "[ONOFF]" + CrLf;
					foreach (Fx_Signal fs in Tmp.DimOnOffInputs)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END ONOFF]" + CrLf;
				}
				if ((Tmp.DimmerCtrl1 != null) && (Tmp.DimmerCtrl1.Fx_ID >= 0))
				{
					strTmp += tab + "[DIMCTRL1]" + CrLf;
					strTmp = strTmp + (tab + Tmp.DimmerCtrl1.getTransferString(Tmp.DimmerCtrl1));
					strTmp += tab + "[END DIMCTRL1]" + CrLf;
				}
				if ((Tmp.DimmerCtrl2 != null) && (Tmp.DimmerCtrl2.Fx_ID >= 0))
				{
					strTmp += tab + "[DIMCTRL2]" + CrLf;
					strTmp = strTmp + (tab + Tmp.DimmerCtrl2.getTransferString(Tmp.DimmerCtrl2));
					strTmp += tab + "[END DIMCTRL2]" + CrLf;
				}
				if ((Tmp.DimmerStatusOutput != null) && (Tmp.DimmerStatusOutput.Fx_ID >= 0))
				{
					strTmp += tab + "[DIMOUTSTATUS]" + CrLf;
					strTmp = strTmp + (tab + Tmp.DimmerStatusOutput.getTransferString(Tmp.DimmerStatusOutput));
					strTmp += tab + "[END DIMOUTSTATUS]" + CrLf;
				}
				if ((Tmp.m_OutStatusChannel != null) && (Tmp.m_OutStatusChannel.Count > 0))
				{
					strTmp += tab + "[ONOFFOUTPUT]" + CrLf;
					foreach (Fx_Signal fs in Tmp.m_OutStatusChannel)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END ONOFFOUTPUT]" + CrLf;
				}
				//TRansfer Auto Override
				if (Tmp.AutoOverride.Count > 0)
				{
					// Every override signal is written inside one OVERRIDE block, each on a
					// tab-prefixed line.
					strTmp += tab + "[OVERRIDE]" + CrLf;
					foreach (Fx_Signal fs in Tmp.AutoOverride)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END OVERRIDE]" + CrLf;
				}

				// The lux block is written only when a lux signal is assigned. The on and off
				// levels are converted by AnaLinkLimits using the scale factor and the min and max
				// range, so a change to any of those three alters both values sent.
				if (Tmp.LuxInput.Fx_ID >= 0)
				{
					AnaLinkLimits analimit = new AnaLinkLimits();
					int aOnLevel = analimit.ConvertLimitToAnalinkValue(Tmp.LuxScalefactor,
						Tmp.LuxMinRange,
						Tmp.LuxMaxRange,
						Tmp.LuxOnLevel);
					int aOffLevel = analimit.ConvertLimitToAnalinkValue(Tmp.LuxScalefactor,
						Tmp.LuxMinRange,
						Tmp.LuxMaxRange,
						Tmp.LuxOffLevel);


					// Inside the block the converted OnLevel and OffLevel come before the lux
					// signal itself.
					strTmp += tab + "[LUX IN]" + CrLf;
					strTmp = strTmp + (tab + "OnLevel=" + aOnLevel.ToString() + CrLf);
					strTmp = strTmp + (tab + "OffLevel=" + aOffLevel.ToString() + CrLf);
					strTmp = strTmp + (tab + Tmp.LuxInput.getTransferString(Tmp.LuxInput));
					strTmp += tab + "[END LUX IN]" + CrLf;
				}

				if (Tmp.PirInputs.Count > 0)
				{
					// PIR timing is sent only when at least one PIR input exists, so without PIR
					// inputs the delay and switch-on values are not transferred at all.
					strTmp += tab + "[PIR IN]" + CrLf;
					strTmp = strTmp + (tab + "PIRdelay=" + Tmp.PirOffDelay.ToString() + CrLf);
					// Here the raw PirSwitchOn integer is written as stored, while Save writes it
					// as 0 or 1.
					strTmp = strTmp + (tab + "PirSwOn=" + Tmp.m_PirSwitchOn.ToString() + CrLf);
					foreach (Fx_Signal fs in Tmp.PirInputs)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END PIR IN]" + CrLf;
				}
				if (Tmp.RealTimeSignals.Count > 0)
				{
					// Signals loaded under the WATCH IN key are sent inside a block named WATCH.
					strTmp += tab + "[WATCH]" + CrLf;
					foreach (Fx_Signal fs in Tmp.RealTimeSignals)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END WATCH]" + CrLf;
				}
				//Transfer for 500W
				if ((Tmp.Dimmer_500WOff != null) && (Tmp.Dimmer_500WOff.Fx_ID >= 0))
				{
					// Of the three 500W signals, only the off signal has a section in the transfer
					// text.
					strTmp += tab + "[DIM500WOFF]" + CrLf;
					strTmp = strTmp + (tab + Tmp.Dimmer_500WOff.getTransferString(Tmp.Dimmer_500WOff));
					strTmp += tab + "[END DIM500WOFF]" + CrLf;
				}

				//transfer for Select Scene - 1

				if ((Tmp.m_SelectScene1 != null) && (Tmp.m_SelectScene1.Count > 0))
				{
					// The four scene-selection lists each get their own numbered block, written in
					// order 1 to 4 and only when the list is non-empty.
					strTmp += tab + "[SCNSELECT1]" + CrLf;
					foreach (Fx_Signal fs in Tmp.m_SelectScene1)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END SCNSELECT1]" + CrLf;
				}

				//transfer for Select Scene - 2
				if ((Tmp.m_SelectScene2 != null) && (Tmp.m_SelectScene2.Count > 0))
				{
					strTmp += tab + "[SCNSELECT2]" + CrLf;
					foreach (Fx_Signal fs in Tmp.m_SelectScene2)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END SCNSELECT2]" + CrLf;
				}

				//transfer for Select Scene - 3
				if ((Tmp.m_SelectScene3 != null) && (Tmp.m_SelectScene3.Count > 0))
				{
					strTmp += tab + "[SCNSELECT3]" + CrLf;
					foreach (Fx_Signal fs in Tmp.m_SelectScene3)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END SCNSELECT3]" + CrLf;
				}

				//transfer for Select Scene - 4
				if ((Tmp.m_SelectScene4 != null) && (Tmp.m_SelectScene4.Count > 0))
				{
					strTmp += tab + "[SCNSELECT4]" + CrLf;
					foreach (Fx_Signal fs in Tmp.m_SelectScene4)
					{
						strTmp = strTmp + (tab + fs.getTransferString(fs));
					}
					strTmp += tab + "[END SCNSELECT4]" + CrLf;
				}
			}
			return strTmp;
		}

		/// <summary>
		/// Method Loads the data In/Out Dimmer
		/// </summary>
		public void Load(string[] ToParse, Fx_Dimmer Tmp)
		{
			// Expects exactly a key and a value; an array of any other length is ignored without
			// logging, and so is an unknown key through the default case.
			if (ToParse.Length == 2)
			{
				string strTrimmed = ToParse[1];
				// The switch matches the key exactly and is case-sensitive, so "dimopmode" or a
				// key with extra spaces falls through to default and is dropped without a message.
				switch (ToParse[0])
				{
					#region LOAD_EXISTING
					case c_DimOpMode:
						// Convert.ToInt32 throws on text that is not an integer or is out of the
						// Int32 range. The catch logs the class name, key and raw value, and the
						// property keeps its previous value.
						try { Tmp.DimmerMode = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_DimOpMode, strTrimmed);
						} break;

					case c_SceneLow:
						try { Tmp.AutoSceneLow = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_SceneLow, strTrimmed);
						} break;

					case c_SceneHigh:
						try { Tmp.AutoSceneHigh = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_SceneHigh, strTrimmed);
						} break;

					case C_PirSwOn:
						try { Tmp.m_PirSwitchOn = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", C_PirSwOn, strTrimmed);
						} break;

					case c_LuxIn:
						// ParseConfig decides whether the value is a valid signal. On success the
						// result replaces the lux input; on failure the text is logged and the
						// existing lux input stays.
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.LuxInput = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_LuxIn, strTrimmed);
						break;


					case c_OnOff:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							// List keys append instead of replace, so loading into a dimmer that
							// already has entries adds to them. Two ONOFF lines yield two entries.
							Tmp.DimOnOffInputs.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_OnOff, strTrimmed); break;
					case c_AutoOverride:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.AutoOverride.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_AutoOverride, strTrimmed); break;
					case c_DimUpDown:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							// Single-signal keys overwrite, so if a key appears twice the last
							// valid line wins.
							Tmp.DimmerUpDown = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_DimUpDown, strTrimmed); break;
					case c_DimCtrl1:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.DimmerCtrl1 = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_DimCtrl1, strTrimmed); break;
					case c_DimCtrl2:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.DimmerCtrl2 = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_DimCtrl2, strTrimmed); break;
					case c_DimOutStatus:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.DimmerStatusOutput = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_DimOutStatus, strTrimmed); break;
					case c_500W_Off:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.Dimmer_500WOff = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_500W_Off, strTrimmed); break;
					case c_500W_Soft:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.Dimmer_500WSoftStart = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_500W_Soft, strTrimmed); break;
					case c_500W_Speed:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.Dimmer_500WDimSpeed = FxsParse;
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_500W_Speed, strTrimmed); break;
					case c_OnOffOutstatus:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.OutStatusChannel.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_OnOffOutstatus, strTrimmed); break;
					case c_ScSel1:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.SelectScene1.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_ScSel1, strTrimmed); break;
					case c_ScSel2:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.SelectScene2.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_ScSel2, strTrimmed); break;
					case c_ScSel3:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.SelectScene3.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_ScSel3, strTrimmed); break;
					case c_ScSel4:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.SelectScene4.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_ScSel4, strTrimmed); break;
					case c_PirIn:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.PirInputs.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_PirIn, strTrimmed); break;
					case c_WatchIn:
						if (FxsParse.ParseConfig(strTrimmed, ref FxsParse))
						{
							Tmp.RealTimeSignals.Add(FxsParse);
						}
						else ConfigLog.LogThis("Fx_Dimmer", c_WatchIn, strTrimmed); break;
					#endregion
					case c_LUXon:
						// The lux settings are stored as given, with no check of their range or of
						// the order of on, off, min and max values. Transfer later passes them to
						// AnaLinkLimits as they are.
						try { Tmp.LuxOnLevel = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_LUXon, strTrimmed);
						} break;

					case c_LUXoff:
						try { Tmp.LuxOffLevel = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_LUXoff, strTrimmed);
						} break;

					case c_LuxScf:
						try { Tmp.LuxScalefactor = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_LuxScf, strTrimmed);
						} break;

					case c_LuxMinR:
						try { Tmp.LuxMinRange = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_LuxMinR, strTrimmed);
						} break;

					case c_LuxMaxR:
						try { Tmp.LuxMaxRange = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_LuxMaxR, strTrimmed);
						} break;

					case c_PirDelay:
						// The PIR delay only reaches Transfer output when PIR inputs are present,
						// though Save always writes it.
						try { Tmp.PirOffDelay = Convert.ToInt32(strTrimmed); }
						catch
						{
							ConfigLog.LogThis("Fx_Dimmer", c_PirDelay, strTrimmed);
						} break;

					// Keys not listed here, including the unused OUTPUTS constant, are skipped
					// silently.
					default:
						break;
				}	
			}
		
		}
		#endregion
	}
}
