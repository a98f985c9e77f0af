/*
 * Holds a minimum and maximum temperature, defaulting to 200 and 300. The pair is parsed from
 * "min,max" text and written back in that form with CRLF. Save and Transfer produce identical
 * text.
 */
using System;

namespace ConfigLoader
{
	public class TmpRange
	{
		private const string CrLf = "\r\n";

		int m_MinTemp;
		int m_MaxTemp;
		bool m_valid;

		public int MinTemp
		{
			get
			{ return m_MinTemp; }
			set
			{ m_MinTemp = value; }
		}

		public int MaxTemp
		{
			get
			{ return m_MaxTemp; }
			set
			{ m_MaxTemp = value; }
		}

		public bool valid
		{
			get { return m_valid; }
			set { m_valid = value; }
		}

		public TmpRange()
		{
			m_MinTemp = 200;
			m_MaxTemp = 300;

			m_valid = false;
		}

		/// <summary>
		/// Reads ToParse[1] as "min,max" and returns true once both fields parse, even when min
		/// exceeds max; that case only leaves valid false. Example: "250,220" returns true with
		/// valid false. Failures return false and leave Result unchanged.
		/// </summary>
		public bool Parse(string[] ToParse, ref TmpRange Result)
		{
			TmpRange Tmp = new TmpRange();
			string[] Split;
			if (ToParse.Length >= 2)
			{
				Split = ToParse[1].Split(',');
				try
				{
					Tmp.MinTemp = Convert.ToInt32(Split[0]);
					Tmp.MaxTemp = Convert.ToInt32(Split[1]);

					Tmp.valid = (Tmp.MinTemp <= Tmp.MaxTemp);

					Result = Tmp;
					return true;
				}
				catch
				{ return false; }
			}
			else
			{ return false; }
		}

		public string Save(TmpRange TempR)
		{
			return TempR.MinTemp.ToString() + "," + TempR.MaxTemp.ToString() + CrLf;
		}

		public string Transfer(TmpRange TempR)
		{
			return TempR.MinTemp.ToString() + "," + TempR.MaxTemp.ToString() + CrLf;
		}
	}
}
