/*
 * Lets the user pick a begin and an end point in the year, each a month plus a day, and returns
 * the choice through svar as a CalendarDates, or null when the dialog is abandoned. The
 * constructor sets the captions, fills both month lists and preselects an existing range. Picking
 * a month rebuilds that side's day list. Every change of selection reruns
 * checkForEnableTheButtonOk, which keeps Ok disabled until the range is complete and in order. Ok
 * writes the 1-based choices into CurrentSetup, and FormClosing then settles the final svar value
 * from CurrentSetup and the cancel flag.
 */
using System;
using System.Windows.Forms;
using ConfigLoader;

namespace ZendeZo.UserControls
{
  public partial class CalendarEntry : Form
  {
      /// <summary>
      /// svar reads and writes this same field, so setting svar to null also clears the range that
      /// FormClosing inspects.
      /// </summary>
      CalendarDates CurrentSetup=new CalendarDates();


      public CalendarDates svar
      {
          get { return CurrentSetup; }
          set
          {
              CurrentSetup = value;
              Invalidate();
          }
      }

      //constructer

      public CalendarEntry(CalendarDates ToEdit, String[] Captions, String[] Months)
      {
          CurrentSetup = ToEdit;
          InitializeComponent();

          // Captions are taken by position: month, date, from, to, window title, Ok, Cancel and
          // warning text.
          if (Captions.Length > 3)
          {
              L_Month.Text = Captions[0];
              L_Date.Text = Captions[1];
              L_From.Text = Captions[2];
              L_To.Text = Captions[3];
              this.Text = Captions[4];
              button_ok.Text = Captions[5];
              button_cancel.Text = Captions[6];
              labelWarning.Text = Captions[7];
          }

          cbo_BgnMonth.Items.Clear();
          cbo_EndMonth.Items.Clear();

          // Months is read from index 1 to 12, so entry 0 is never shown; combo index 0 holds the
          // text of Months[1].
          for (int a = 1; a < 13; a++)
          {
              cbo_BgnMonth.Items.Add(Months[a]);
              cbo_EndMonth.Items.Add(Months[a]);
          }

          // Months are selected before days because each month selection fires its
          // SelectedIndexChanged handler, which rebuilds that side's day list; a stored month 3
          // becomes index 2.
          if (ToEdit != null)
          {
              cbo_EndMonth.SelectedIndex = ToEdit.EndMonth - 1;
              cbo_BgnMonth.SelectedIndex = ToEdit.beginMonth - 1;
              cbo_EndDate.SelectedIndex = ToEdit.EndDate - 1;
              cbo_BgnDate.SelectedIndex = ToEdit.BeginDate - 1;
          }
          checkForEnableTheButtonOk();
      }

      /// <summary>
      /// Wired to every control and to the form, so Escape anywhere clears svar; FormClosing then
      /// finds CurrentSetup null and leaves the result null.
      /// </summary>
      private void CommonControls_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
          if (e.KeyCode == Keys.Escape)
          {
              svar = null;
              this.Close();
          }
      }


      private void cbo_BgnMonth_SelectedIndexChanged(object sender, EventArgs e)
      {
          cbo_BgnDate.Items.Clear();
          for (int a = 1; a <= DaysInMonth(cbo_BgnMonth.SelectedIndex + 1); a++)
          {
              cbo_BgnDate.Items.Add(a.ToString());
          }
          checkForEnableTheButtonOk();
      }
      /// <summary>
      /// Ok is enabled only when all four combos have a selection and the begin point is not after
      /// the end point. For example, begin March 10 and end March 5 give equal month indices and
      /// day index 4 &lt; 9, so Ok is disabled. Begin December and end January is also rejected, so
      /// a range cannot wrap past the year end. The warning label is updated only when all four
      /// combos are set; otherwise it keeps its last visibility.
      /// </summary>
      private void checkForEnableTheButtonOk()
      {
          bool b = false;

          b = (cbo_BgnMonth.SelectedIndex == -1 || cbo_EndMonth.SelectedIndex == -1 || cbo_BgnDate.SelectedIndex == -1 || cbo_EndDate.SelectedIndex == -1)
              ? false : true;

          if (b)
          {
              if (cbo_BgnMonth.SelectedIndex > cbo_EndMonth.SelectedIndex)
              {
                  b = false;
              }
              if (cbo_BgnMonth.SelectedIndex == cbo_EndMonth.SelectedIndex && cbo_EndDate.SelectedIndex < cbo_BgnDate.SelectedIndex)
              {
                  b = false;
              }
              labelWarning.Visible = !b;
          }
          button_ok.Enabled = b;
      }
      private void cbo_BgnMonth_KeyDown(object sender, KeyEventArgs e)
      {
          if (e.KeyCode == Keys.Return)
          {
              cbo_BgnDate.Select();
          }
      }
      /// <summary>
      /// When the end month is still empty, it takes the begin month, which fires its handler and
      /// fills the end day list.
      /// </summary>
      private void cbo_BgnMonth_Leave(object sender, EventArgs e)
      {
          if (cbo_EndMonth.SelectedIndex < 0)
          {
              cbo_EndMonth.SelectedIndex = cbo_BgnMonth.SelectedIndex;
          }
      }
      /// <summary>
      /// Also handles cbo_EndDate's changes; both day combos only need validation rerun.
      /// </summary>
      private void cbo_BgnDate_SelectedIndexChanged(object sender, EventArgs e)
      {
          checkForEnableTheButtonOk();
      }
      /// <summary>
      /// Return moves focus in a loop: begin month, begin day, end month, end day, then back to
      /// begin month.
      /// </summary>
      private void cbo_BgnDate_KeyDown(object sender, KeyEventArgs e)
      {
          if (e.KeyCode == Keys.Return)
          {
              cbo_EndMonth.Select();
          }
      }
      private void cbo_BgnDate_Leave(object sender, EventArgs e)
      {
          if (cbo_EndDate.SelectedIndex < 0)
          {
              cbo_EndDate.SelectedIndex = cbo_BgnDate.SelectedIndex;
          }
      }
      private void cbo_EndMonth_SelectedIndexChanged(object sender, EventArgs e)
      {
          cbo_EndDate.Items.Clear();
          for (int a = 1; a <= DaysInMonth(cbo_EndMonth.SelectedIndex + 1); a++)
          {
              cbo_EndDate.Items.Add(a.ToString());
          }
          checkForEnableTheButtonOk();
      }
      private void cbo_EndMonth_KeyDown(object sender, KeyEventArgs e)
      {
          if (e.KeyCode == Keys.Return)
          {
              cbo_EndDate.Select();
          }
      }
      private void cbo_EndDate_KeyDown(object sender, KeyEventArgs e)
      {
          if (e.KeyCode == Keys.Return)
          {
              cbo_BgnMonth.Select();
          }
      }

      /// <summary>
      /// A month of 2 gives 29 when the next February to come falls in a leap year: the current
      /// year while it is January or February, otherwise the next year. 4, 6, 9, 11 and any other
      /// value, including 0, give 30.
      /// </summary>
      private int DaysInMonth(int Month)
      {
          int num2 = 0;
          switch (Month)
          {
              case 1:
              case 3:
              case 5:
              case 7:
              case 8:
              case 10:
              case 12:
                  num2 = 0x1f;
                  break;

              case 2:
                  num2 = 0x1c;
                  var dateTimenow = DateTime.Now;
                  int nowYear = dateTimenow.Year;
                  int nowMonth = dateTimenow.Month;
                  if (nowMonth <= 2)
                  {
                      if (DateTime.IsLeapYear(nowYear)) //In case of a leap year
                      {
                          num2 = 29;
                      }
                  }
                  else
                  {
                      if (DateTime.IsLeapYear(nowYear + 1)) //In case of a leap year
                      {
                          num2 = 29;
                      }
                  }
                  break;

              default:
                  num2 = 30;
                  break;
          }
          return num2;
      }

      /// <summary>
      /// Combo indices are 0-based, so index 0 is stored as day or month 1. An end side with no
      /// selection copies the begin values, giving a one-day range.
      /// </summary>
      private void button_ok_Click(object sender, EventArgs e)
      {
          if (CurrentSetup != null)
          {
              this.svar = CurrentSetup;
          }
          else
          {
              this.svar = new CalendarDates();
          }
          this.svar.BeginDate = this.cbo_BgnDate.SelectedIndex + 1;
          this.svar.beginMonth = this.cbo_BgnMonth.SelectedIndex + 1;

          if (cbo_EndDate.SelectedIndex < 0 || cbo_EndMonth.SelectedIndex < 0)
          {
              this.svar.EndDate = this.svar.BeginDate;
              this.svar.EndMonth = this.svar.beginMonth;
          }
          else
          {
              this.svar.EndDate = this.cbo_EndDate.SelectedIndex + 1;
              this.svar.EndMonth = this.cbo_EndMonth.SelectedIndex + 1;
          }

          this.Close();

      }

      private void button_cancel_Click(object sender, EventArgs e)
      {
          cancel = true;
          Close();
      }
        /// <summary>
        /// Set only by Cancel; FormClosing reads it to return null even when a range exists.
        /// </summary>
        private bool cancel;

      private void EnableOkButon()
      {
          if (cbo_BgnDate.SelectedIndex >= 0 && cbo_BgnMonth.SelectedIndex >= 0)
          {
              button_ok.Enabled = true;
          }
      }

      /// <summary>
      /// Closing through the title bar keeps CurrentSetup as it stood, so svar is not null unless
      /// there was no range or the dialog was cancelled.
      /// </summary>
      private void CalendarEntry_FormClosing(object sender, FormClosingEventArgs e)
      {
          if (CurrentSetup != null && !cancel)
          {
              svar = CurrentSetup;
          }
          else
          {
              svar = null;
          }
      }

  }
}
