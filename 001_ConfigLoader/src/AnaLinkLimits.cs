/*
 * Holds a low and high limit with a switch flag. It reads them from a comma-separated config value
 * and writes them back as text. For transfer, it first turns each limit into a 0–255 device value
 * through ConvertLimitToAnalinkValue. Parse builds a fresh object and hands it out through its ref
 * parameter only on success.
 */
using System;

namespace ConfigLoader
{
	public class AnaLinkLimits
	{
		int m_LowLimit;
		int m_HighLimit;
		bool m_SwitchLimits;
		bool m_Valid;

		public int LowLimit
		{
			get
			{ return m_LowLimit; }
			set
			{ m_LowLimit = value; }
		}

		public int HighLimit
		{
			get
			{ return m_HighLimit; }
			set
			{ m_HighLimit = value; }
		}

		public bool SwitchLimits
		{
			get { return m_SwitchLimits; }
			set { m_SwitchLimits = value; }
		}

		public bool Valid
		{
			get { return m_Valid; }
			set { m_Valid = value; }
		}

		public AnaLinkLimits()
		{
			m_LowLimit = 0;
			m_HighLimit = 0;
			m_SwitchLimits = false;

			m_Valid = false;
		}

		/// <summary>
		/// Reads ToParse[1] as "low,high,switch", e.g. "10,40,1" gives 10, 40 and true. The switch
		/// is set only when the third field is exactly "1". A missing field or a non-numeric value
		/// throws inside the try, which returns false and leaves Result unchanged.
		/// </summary>
		public bool Parse(string[] ToParse, ref AnaLinkLimits Result)
		{
			AnaLinkLimits Tmp = new AnaLinkLimits();
			string[] Split;
			if (ToParse.Length >= 2)
			{
				Split = ToParse[1].Split(',');
				try
				{
					Tmp.LowLimit = Convert.ToInt32(Split[0]);
					Tmp.HighLimit = Convert.ToInt32(Split[1]);
					Tmp.SwitchLimits = ((Split[2]) == "1");

					Tmp.Valid = true;

					Result = Tmp;
					return true;
				}
				catch
				{ return false; }
			}
			else
			{ return false; }
		}

		/// <summary>
		/// Writes the text Parse reads back, ending in CRLF. The off case writes " 0", which Parse
		/// still reads as false because only "1" counts.
		/// </summary>
		public string Save(AnaLinkLimits Lim)
		{
			if (Lim.SwitchLimits)
			{
				return Lim.LowLimit.ToString() + "," + Lim.HighLimit.ToString() + ",1\r\n";
			}
			else
			{
				return Lim.LowLimit.ToString() + "," + Lim.HighLimit.ToString() + ", 0\r\n";
			}
		}

		/// <summary>
		/// Both limits go through the range and scale first, so this text carries 0–255 device
		/// values rather than the stored limits.
		/// </summary>
		public string Transfer(AnaLinkLimits Lim, int MinR, int MaxR, int ScaleF)
		{
			int unLowLimit = ConvertLimitToAnalinkValue(ScaleF, MinR, MaxR, Lim.LowLimit);
			int unHighLimit = ConvertLimitToAnalinkValue(ScaleF, MinR, MaxR, Lim.HighLimit);

			if (Lim.SwitchLimits)
			{
				return unLowLimit.ToString() + "," + unHighLimit.ToString() + ",1\r\n";
			}
			else
			{
				return unLowLimit.ToString() + "," + unHighLimit.ToString() + ",0\r\n";
			}
		}

		/// <summary>
		/// With scaleF of 1 or more the scale is logarithmic from MinR, otherwise linear over
		/// MaxR-MinR in tenths; results are clamped to 0 to 255.
		/// </summary>
		public int ConvertLimitToAnalinkValue(int scaleF, int MinR, int MaxR, int LimitInHumanValue)
		{
			int Value = 0;
			decimal minRange = Convert.ToDecimal(MinR);
			decimal maxRange = Convert.ToDecimal(MaxR);
			decimal Limit = Convert.ToDecimal(LimitInHumanValue);

			if (scaleF >= 1)
			{
				if (MinR >= 5)
				{
					decimal oDeltaRange = Limit / minRange;
					double oDeltaDouble = Convert.ToDouble(oDeltaRange);

					// 255/scaleF is integer division before it becomes a double. Example: scaleF
					// 3, MinR 10, limit 100 gives scale 85, ratio 10, log10 1, value 85.
					double scale = 255/scaleF;
					Value = (int)(scale * Math.Log10(oDeltaDouble));
				}
				else
				{
					// A range from 0 counts as from 1: the low-range scale is based at 0.1 either way.
					decimal oDeltaRange = Limit / Math.Max(minRange, 1);
					// The ratio is multiplied by 10 before the log. Example: MinR 0, limit 50
					// gives 500, log10 ≈ 2.699, times 42 ≈ 113.
					double oDeltaDouble = Convert.ToDouble(oDeltaRange *10);
					double scale = 42;//255/min 5 = 42.5 for 0-10 which is a special case

					Value = (int)(scale * Math.Log10(oDeltaDouble));
				}
			}
			else
			{
				// Linear case works in tenths. Example: MinR 0, MaxR 10, limit 50 gives deltaRange
				// 100 and (50·255)/100 = 127 after integer division.
				int deltaRange = (MaxR - MinR) * 10;
				Value = ((LimitInHumanValue - (MinR * 10)) * 255) / deltaRange;
			}


			// Clamps any result outside 0–255 to the nearer end.
			if (Value > 255)
			{ Value = 255; }
			else if (Value < 0)
			{ Value = 0; }

			return Value;
		}
	}
}
