/*
 * Holds a begin day and month and an end day and month, each -1 until set. Parse reads a
 * comma-separated "month,day,month,day" string into a new instance and hands it back by ref. Save
 * and Transfer write the same four fields in the same order, so their output parses back.
 * FormatDateInterval builds a padded text form for display.
 */
using System;

namespace ConfigLoader
{
	public class CalendarDates
	{
	
		protected int m_BeginDate;
		protected int m_BeginMonth;
		protected int m_EndDate;
		protected int m_EndMonth;
		
		#region Properties
		public int BeginDate {
			get {return m_BeginDate;}
			set { m_BeginDate = value;}
		}

		public int beginMonth {
			get {return m_BeginMonth;}
			set { m_BeginMonth = value;}
		}
		
		public int EndDate {
			get {return m_EndDate;}
			set { m_EndDate = value;}
		}
		
		public int EndMonth {
			get {return m_EndMonth;}
			set { m_EndMonth = value;}
		}

		#endregion
		
		public CalendarDates()
		{
			// A day that is not above zero, including this -1, makes FormatDateInterval print four
			// spaces in place of the day.
			m_BeginDate = -1;
			m_BeginMonth = -1;
			m_EndDate = -1;
			m_EndMonth = -1;
		}

		public string FormatDateInterval(CalendarDates CD){
			string DateInterval = "";
			string start = "";
			string end = "";
			
			//Begin
			if(CD.BeginDate > 0){
				// Example: day 5 and month 3 give "05. 03", while day 0 gives four spaces followed
				// by "03".
				start = CD.BeginDate.ToString("00")+". "+CD.beginMonth.ToString("00");
			}
			else{
				start = "    "+CD.beginMonth.ToString("00");
			}


			//End
			if(CD.EndDate > 0){
				end = CD.EndDate.ToString("00")+". "+ CD.EndMonth.ToString("00");
			}
			else{
				end = "    "+ CD.EndMonth.ToString("00");
			}

			DateInterval = "mmdd :"+start +" - "+ end;

			return(DateInterval);
		}

		public bool Parse(string ToParse, ref CalendarDates Result){
			CalendarDates tmp = new CalendarDates();
			string[] TmpData;
			bool Success;
			if(ToParse != null && ToParse != ""){
				// The month comes first, so "3,5,10,20" gives beginMonth 3, BeginDate 5, EndMonth
				// 10 and EndDate 20. Fewer than four pieces, or a non-number, throws and is caught
				// below, and pieces after the fourth are ignored.
				TmpData = ToParse.Split(',');

				try{
					tmp.beginMonth = Convert.ToInt32(TmpData[0]);
					tmp.BeginDate = Convert.ToInt32(TmpData[1]);
					tmp.EndMonth = Convert.ToInt32(TmpData[2]);
					tmp.EndDate = Convert.ToInt32(TmpData[3]);
					// Result is replaced only after all four fields convert, so on failure the
					// caller's object is left as it was.
					Result = tmp;
					Success = true;
				}
				catch{
					Success = false;
				}
			}
			else{
				return(false);
			}
			return(Success);
		}

		public string Save(CalendarDates CD){
			string tmp = "";
			// The four fields are written month-first, the same order Parse reads.
			tmp = CD.beginMonth.ToString() + "," + CD.BeginDate.ToString() + "," + CD.EndMonth.ToString() +
				","+ CD.EndDate.ToString();
			return(tmp);
		}

		public string Transfer(CalendarDates CD){
			string tmp = "";
			tmp = CD.beginMonth.ToString() + "," + CD.BeginDate.ToString() + "," + CD.EndMonth.ToString() +
				","+ CD.EndDate.ToString();
			return(tmp);
		}
	}
}
