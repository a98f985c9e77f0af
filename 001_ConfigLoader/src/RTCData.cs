/*
 * Stores one real-time clock schedule entry: hour, minute, a day-of-week bit mask, and a begin and
 * end day/month. The constructor sets every field to -1 except the day mask, which starts at 0 so
 * that no day is selected. ToString builds a localized display line from LanguageLoader texts and
 * calcDayString. calculateRealRTC and calculateRTCAnticipation format the RTCData passed to them
 * rather than this instance. The second of these first moves the time earlier by a number of
 * minutes.
 */
using System;
using LanguageDataLoader;

namespace ConfigLoader
{
	public class RTCData
	{
		#region Local Variables
		/// <summary>
		/// Plain integers with no range checks. The constructor sets every field to -1 except
		/// m_DayOfWeek.
		/// </summary>
		protected int m_Hour;
		protected int m_Minute;
		protected int m_DayOfWeek;
		protected int m_BeginDate;
		protected int m_BeginMonth;
		protected int m_EndDate;
		protected int m_EndMonth;
		#endregion

		#region Properties
		public int Hour
		{
			get { return m_Hour; }
			set { m_Hour = value; }
		}
		public int Minute
		{
			get { return m_Minute; }
			set { m_Minute = value; }
		}
		public int DayOfWeek
		{
			get { return m_DayOfWeek; }
			set { m_DayOfWeek = value; }
		}
		public int BeginDate
		{
			get { return m_BeginDate; }
			set { m_BeginDate = value; }
		}
		public int beginMonth
		{
			get { return m_BeginMonth; }
			set { m_BeginMonth = value; }
		}
		public int EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}
		public int EndMonth
		{
			get { return m_EndMonth; }
			set { m_EndMonth = value; }
		}
		#endregion

		#region Constructor
		public RTCData()
		{
			m_Hour		= -1;
			m_Minute	= -1;
			m_DayOfWeek = 0;
			m_BeginDate = -1;
			m_BeginMonth= -1;
			m_EndDate	= -1;
			m_EndMonth	= -1;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Example: begin 1/4, end 30/9, mask 31, 7:05 gives "From:01/04  To:30/09  [M T W T F - -]
		/// Time:07:05" when GetText returns its second argument. An unset -1 pads to "-1".
		/// </summary>
		public override string ToString()
		{
			LanguageLoader lang = LanguageLoader.GetInstance();
			string Buffer = lang.GetText("s_From","From") + ":" ;
			Buffer += this.m_BeginDate.ToString().PadLeft(2,'0') + "/";
			Buffer += this.m_BeginMonth.ToString().PadLeft(2,'0') + "  ";
			Buffer += lang.GetText("s_To","To") + ":";
			Buffer += this.m_EndDate.ToString().PadLeft(2,'0') + "/";
			Buffer += this.m_EndMonth.ToString().PadLeft(2,'0') + "  [";
			Buffer += calcDayString() + "]  ";
			Buffer += lang.GetText("s_Time","Time") + ":";
			Buffer += this.m_Hour.ToString().PadLeft(2,'0') + ":";
			Buffer += this.m_Minute.ToString().PadLeft(2,'0');
			return Buffer;
		}

		/// <summary>
		/// Bit 1 is Monday through bit 64 Sunday, matching days[0] to days[6]. Each cleared bit
		/// prints a dash, so the output always has seven positions.
		/// </summary>
		private string calcDayString()
		{
			string Buffer = "";
			string[] days = new string[10];
			LanguageLoader lang = LanguageLoader.GetInstance();
			days[0] = lang.GetText("monday","M");
			days[1] = lang.GetText("tuesday","T");
			days[2] = lang.GetText("wendsday","W");
			days[3] = lang.GetText("thursday","T");
			days[4] = lang.GetText("friday","F");
			days[5] = lang.GetText("saturday","S");
			days[6] = lang.GetText("sunday","S");

			if ((this.m_DayOfWeek & 1) == 1)
			{			Buffer += days[0] + " "; }
			else
			{			Buffer += "- "; }
			if ((this.m_DayOfWeek & 2) == 2)
			{			Buffer += days[1] + " "; }
			else
			{			Buffer += "- "; }
			if ((this.m_DayOfWeek & 4) == 4)
			{			Buffer += days[2] + " "; }
			else
			{			Buffer += "- "; }
			if ((this.m_DayOfWeek & 8) == 8)
			{			Buffer += days[3] + " "; }
			else
			{			Buffer += "- "; }
			if ((this.m_DayOfWeek & 16) == 16)
			{			Buffer += days[4] + " "; }
			else
			{			Buffer += "- "; }
			if ((this.m_DayOfWeek & 32) == 32)
			{			Buffer += days[5] + " "; }
			else
			{			Buffer += "- "; }
			if ((this.m_DayOfWeek & 64) == 64)
			{			Buffer += days[6] + ""; }
			else
			{			Buffer += "-"; }
			return Buffer;
		}


		/// <summary>
		/// Example: 1/4 to 30/9, mask 31, 7:30 gives "1/4,30/9,31,7,30"; the numbers are not
		/// padded.
		/// </summary>
		public string calculateRealRTC(RTCData trc)
		{
			string Buffer = "";
			Buffer = Buffer + trc.BeginDate + "/" + trc.beginMonth + "," + trc.EndDate + "/" + trc.EndMonth + "," + trc.DayOfWeek + "," + trc.Hour + "," + trc.Minute;
			return Buffer;
		}

		public string calculateRTCAnticipation(RTCData trc, int anticipationMax)
		{
			string Buffer = "";

			// Time as minutes since midnight; for example, 07:30 gives 450.
			int timeMod = trc.Hour*60 + trc.Minute;
			// When subtracting the anticipation crosses midnight, 1440 is added. For example,
			// 00:10 with 30 minutes gives -20, then 1420, which is 23:40. The begin and end dates
			// are written unchanged.
			if ((timeMod - anticipationMax) < 0)
			{	//anticipation changes all values
				int _timeMod = (24 * 60) + (timeMod - anticipationMax);

				int _hours = _timeMod / 60;
				int _min = _timeMod - (_hours * 60);

				// anticipates all days to go beginning from monday if it goes before time
				// if the day of week is before monday it follows to the end
				int _days = trc.DayOfWeek / 2;
				if ((trc.DayOfWeek & 1) == 1)
				{ _days = _days + 64; }
				Buffer += trc.BeginDate + "/" + trc.beginMonth + "," + trc.EndDate + "/" + trc.EndMonth + "," + (_days) + "," + (_hours) + "," + (_min);
			}
			else
			{	//normal times
				// Same day: 07:30 with 15 minutes gives 435, written as hour 7 and minute 15.
				int _timeMod = timeMod - anticipationMax;
				Buffer += trc.BeginDate + "/" + trc.beginMonth + "," + trc.EndDate + "/" + trc.EndMonth + "," + trc.DayOfWeek + "," + (_timeMod / 60) + "," + (_timeMod % 60);
			}
			
			return Buffer;
		}

		#endregion
	}
}
