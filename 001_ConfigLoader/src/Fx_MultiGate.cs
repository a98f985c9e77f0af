/*
 * Holds a gate type number and lists of input and output signals, and converts them to and from
 * text. Load takes one split key/value pair at a time and fills the gate passed as Tmp. Save
 * writes Key=Value lines, and Transfer writes tab-indented bracketed sections. All three act on
 * the Tmp argument rather than on this instance.
 */
using System;
using System.Collections.Generic;
namespace ConfigLoader
{
	public class Fx_MultiGate
	{
		private const string CrLf = "\r\n";
		private const string tab = "\t";
		private const string slash = "\\";
		private const string eq = "=";
		private const string sGateType = "GateType";
		private const string sInput = "Input";
		private const string sOutput = "Output";
		protected Int32 m_GateType;
		protected List<Fx_Signal> m_GateInputs;
		protected List<Fx_Signal> m_GateOutputs;
		public Int32 GateType
		{
			get{return m_GateType;}
			set{m_GateType = value;}
		}
		public List<Fx_Signal> GateInputs
		{
			get{return m_GateInputs;}
			set{m_GateInputs = value;}
		}
		public List<Fx_Signal> GateOutputs
		{
			get{return m_GateOutputs;}
			set{m_GateOutputs = value;}
		}
		/// <summary>
		/// A new gate starts with gate type 0, so Save and Transfer still write a gate type entry
		/// for it; only -1 leaves that entry out.
		/// </summary>
		public Fx_MultiGate()
		{
			m_GateType = 0;
			m_GateInputs = new List<Fx_Signal>();
			m_GateOutputs = new List<Fx_Signal>();
		}
		/// <summary>
		/// Returns true only when Tmp has at least one input or output signal; the gate type alone
		/// does not count, and a null Tmp gives false.
		/// </summary>
		public Boolean HoldsConfig(Fx_MultiGate Tmp)
		{
			if(Tmp == null)
				return (false);
			return((Tmp.GateInputs != null &&Tmp.GateInputs.Count>0 ) ||
				(Tmp.GateOutputs != null &&Tmp.GateOutputs.Count >0)); 
			
		}
		
		/// <summary>
		/// True when the signal is found in either list; the inputs are checked first.
		/// </summary>
		public bool	HasSignal(Fx_Signal fxs)
		{
			bool bReturn = GateInputs.Contains(fxs);
			bool bReturn2 = GateOutputs.Contains(fxs);
			if (bReturn == false)
			{
				return bReturn2;
			}
			else
			{
				return bReturn;
			}
		}
		private Fx_Signal FxsParse = new Fx_Signal();
		/// <summary>
		/// Does nothing unless ToParse has exactly two elements, key then value; unrecognised keys
		/// are also ignored.
		/// </summary>
		public void Load(String[] ToParse, Fx_MultiGate Tmp)
		{
			String Id;
			String Data;
			if (ToParse.Length == 2)
			{
				Data = ToParse[1];
				Id = ToParse[0];
				switch(Id)
				{
					case sInput:
						// The value is parsed into the FxsParse field; on failure the key and raw
						// data are logged and nothing is added.
						if(FxsParse.ParseConfig(Data,ref FxsParse))
						{
							Tmp.GateInputs.Add(FxsParse);
						}
						else
						{
							ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Multigate", sInput,Data);
						}
						break;
					case sOutput:
						if(FxsParse.ParseConfig(Data,ref FxsParse))
						{
							Tmp.GateOutputs.Add(FxsParse);
						}
						else
						{
							ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Multigate", sOutput,Data);
						}						
						break;
					case sGateType:
						// A non-numeric or out-of-range value is logged, and GateType keeps its
						// previous value.
						try
						{
							Tmp.GateType = Convert.ToInt32(Data);
						}
						catch
						{
							ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Multigate",sGateType,Data);
						}
						break;
				}
			}
		}

		public String Save(Fx_MultiGate Tmp)
		{
			String sReturn = "";
			// For example, GateType 3 with one input gives "GateType=3" and then "Input=" plus
			// that signal's config string, each line ending in CRLF.
			if (Tmp.GateType != -1)
			{
				sReturn += sGateType + eq + Tmp.GateType.ToString() + CrLf;
			}

			if (Tmp.GateInputs != null && Tmp.GateInputs.Count > 0)
			{
				foreach (Fx_Signal fx in Tmp.GateInputs)
				{
					sReturn += sInput + eq + fx.getCfgString(fx) + CrLf;
				}
			}
			if (Tmp.GateOutputs != null && Tmp.GateOutputs.Count > 0)
			{
				foreach (Fx_Signal fx in Tmp.GateOutputs)
				{
					sReturn += sOutput + eq + fx.getCfgString(fx) + CrLf;
				}
			}
			return (sReturn);
		}
		public String Transfer(Fx_MultiGate Tmp)
		{
			String sReturn = "";
			String Sec, EndSec;
			
			if (Tmp.GateType != -1)
			{
				Sec = tab + "[GATETYPE]\r\n";
				EndSec = tab + "[END GATETYPE]\r\n";
				sReturn += Sec;
				sReturn += tab + Tmp.GateType.ToString() + CrLf;
				
				sReturn += EndSec;
			}
			
			// Neither list is null-checked here, so both must be set before calling.
			if (Tmp.GateInputs.Count > 0 )
			{
				Sec = tab + "[GATE INPUT]\r\n";
				EndSec = tab + "[END GATE INPUT]\r\n";
				sReturn += Sec;
				foreach(Fx_Signal fx in Tmp.GateInputs)
				{
					// Each signal's entry is indented by one tab inside its section.
					sReturn += tab + fx.getTransferString(fx);
				}
				sReturn += EndSec;
			}
			
			if (Tmp.GateOutputs.Count > 0)
			{
				Sec = tab + "[GATE OUTPUT]\r\n";
				EndSec = tab + "[END GATE OUTPUT]\r\n";
				sReturn += Sec;
				foreach(Fx_Signal fx in Tmp.GateOutputs)
				{
					sReturn += tab + fx.getTransferString(fx);
				}
				sReturn += EndSec;
			}
			
			return (sReturn);
		}
	}
}
