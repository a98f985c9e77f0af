/*
 * Shows a small dialog for editing one OnOfTime: an hour, a minute and a weekday bitmask where
 * Monday is 1 and each later day doubles, up to Sunday at 64. The constructor fills the captions
 * and decodes the passed object into the numeric boxes and check boxes. OK encodes them back into
 * that same object and closes. Escape, Cancel and FormClosing only decide whether svar still
 * points at the object or becomes null, which is what the caller reads after the dialog closes.
 */
using ConfigLoader;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ZendeZo.UserControls
{
    /// <summary>
    /// The edited OnOfTime is changed in place, so the caller's instance changes as well as svar.
    /// </summary>
    public class RtEntryBox : Form
    {
        /// <summary>
        /// Declerations of form controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NumericUpDown numM;
        private NumericUpDown numH;
        private Label L_Hour;
        private Label L_Minute;
        private Button button_ok;
        private Button button_cancel;
        private CheckBox chk_monday;
        private CheckBox chk_Tuesday;
        private CheckBox chk_Wendsday;
        private CheckBox chk_thursday;
        private CheckBox chk_friday;
        private CheckBox chk_saturday;
        private CheckBox chk_sunday;
        private Label L_DW0;
        private Label L_DW1;
        private Label L_DW2;
        private Label L_DW3;
        private Label L_DW4;
        private Label L_DW5;
        private Label L_DW6;
        /// <summary>
        /// The constructor replaces this default with the passed object, which may be null.
        /// </summary>
        private OnOfTime OnOffToEdit = new OnOfTime();
        private UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// DayAll and DayNone are the two captions of button_all, and button_all_Click compares
        /// against DayAll to choose a mode, so the two texts must differ for the toggle to work.
        /// </summary>
        private string DayAll = "";
        private string DayNone = "";
        private Button button_all;
        /// <summary>
        /// returns contens of OnoffData generated 
        /// </summary>
        public OnOfTime svar
        {
            get { return OnOffToEdit; }

            set
            {
                // Setting null here also makes FormClosing return null, because it checks this
                // same field.
                OnOffToEdit = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Constructor of the time entry box, called with the time being edited.
        /// Cap holds the caption, the hour and minute labels and the ok and cancel texts.
        /// WeekDays holds the seven weekday labels followed by the texts for "all" and "none".
        /// </summary>
        /// <param name="SetupData"></param>
        /// <param name="Cap"></param>
        /// <param name="WeekDays"></param>
        public RtEntryBox(OnOfTime SetupData, string[] Cap, string[] WeekDays)
        {
            OnOffToEdit = SetupData;
            // Must run before the caption lines below, because the controls are created inside it.
            InitializeComponent();
            // Cap needs at least five entries and WeekDays at least nine, or an
            // IndexOutOfRangeException is thrown.
            this.Text = Cap[0];
            L_Hour.Text = Cap[1];
            L_Minute.Text = Cap[2];
            button_ok.Text = Cap[3];
            button_cancel.Text = Cap[4];
            L_DW0.Text = WeekDays[0];
            L_DW1.Text = WeekDays[1];
            L_DW2.Text = WeekDays[2];
            L_DW3.Text = WeekDays[3];
            L_DW4.Text = WeekDays[4];
            L_DW5.Text = WeekDays[5];
            L_DW6.Text = WeekDays[6];
            DayAll = WeekDays[7];
            DayNone = WeekDays[8];
            int dw = 0;
            // A negative hour marks a time that has not been set: the boxes show 00:00 and OK
            // stays disabled until a weekday is checked.
            if (SetupData != null && SetupData.Hour >= 0)
            {
                utils.SetValue(SetupData.Hour, ref numH);
                utils.SetValue(SetupData.Minute, ref numM);
                button_ok.Enabled = true;
            }
            else
            {
                utils.SetValue(0, ref numH);
                utils.SetValue(0, ref numM);
                button_ok.Enabled = false;
            }


            // A null object is treated as having no weekdays selected.
            dw = (SetupData != null) ? SetupData.DayOfWeek : 0;
            if (dw > 0)
            {
                button_all.Text = DayNone;
            }
            else
            {
                button_all.Text = DayAll;
            };
            // Each Checked change fires chk_monday_CheckedChanged, which recomputes OK and the
            // button_all text. For dw = 5, Monday and Wednesday are checked, OK becomes enabled
            // and the button text is reset to DayAll, because not all seven days are checked. For
            // dw = 0 no box changes, so the OK state from above is kept.
            chk_monday.Checked = ((dw & 1) == 1);
            chk_Tuesday.Checked = ((dw & 2) == 2);
            chk_Wendsday.Checked = ((dw & 4) == 4);
            chk_thursday.Checked = ((dw & 8) == 8);
            chk_friday.Checked = ((dw & 16) == 16);
            chk_saturday.Checked = ((dw & 32) == 32);
            chk_sunday.Checked = ((dw & 64) == 64);
            // Selects the whole text so the first typed digits replace the shown hour.
            numH.Select(0, 4);
        }


        private void RtEntryBox_Load(object sender, EventArgs e)
        {

        }


        #region Event Handling 

        /// <summary>
        /// stores the checked weekdays, hour and minute in the edited time and closes the box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // Sums the bit of each checked day, e.g. Monday plus Friday gives 1 + 16 = 17.
            int dw=0;
            if (chk_monday.Checked) dw += 1;
            if (chk_Tuesday.Checked) dw += 2;
            if (chk_Wendsday.Checked) dw += 4;
            if (chk_thursday.Checked) dw += 8;
            if (chk_friday.Checked) dw += 16;
            if (chk_saturday.Checked) dw += 32;
            if (chk_sunday.Checked) dw += 64;
            OnOffToEdit.DayOfWeek = (int)dw;
            OnOffToEdit.Hour = (int)numH.Value;
            OnOffToEdit.Minute = (int)numM.Value;
            // FormClosing then keeps svar on the object, since numH cannot hold a negative hour.
            this.Close();
        }
        /// <summary>
        /// called when xancel button is pressed
        /// valid inputs transformed to output 
        /// while not valid input is discharged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Cancel writes no values, so a time that was already set comes back unchanged.
            if (OnOffToEdit.Hour >= 0)
            {
                svar = OnOffToEdit;
            }
            else
            {
                svar = null;
            }
            this.Close();
        }

        private void numH_KeyDown(object sender, KeyEventArgs e)
        {
            // Return walks focus from hours to minutes to the weekday boxes.
            if (e.KeyCode == Keys.Return)
            {
                this.numM.Select();
            }
            if (e.KeyCode == Keys.Escape)
            {

                svar = null;
                this.Close();
            }
        }

        private void numM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.chk_monday.Select();
            }
            if (e.KeyCode == Keys.Escape)
            {

                svar = null;
                this.Close();
            }
        }

        private void numH_Enter(object sender, EventArgs e)
        {
            this.numH.Select(0, 4);
        }

        private void numM_Enter(object sender, EventArgs e)
        {
            this.numM.Select(0, 4);
        }

        /// <summary>
        /// Shared by all seven weekday boxes: a black background marks the focused box, and this
        /// handler restores the form colour when focus leaves.
        /// </summary>
        private void chk_monday_Leave(object sender, EventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            cbx.BackColor = Color.PapayaWhip;
            if (cbx.Checked) this.button_ok.Enabled = true;
        }

        private void chk_monday_Enter(object sender, EventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            cbx.BackColor = Color.Black;
        }

        private void chk_monday_KeyDown(object sender, KeyEventArgs e)
        {
            CheckBox cbx = (CheckBox)sender;
            if (e.KeyCode == Keys.Escape)
            {
                svar = null;
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Return moves focus to the next day by control name, so renaming a check box
                // breaks this chain.
                if (cbx.Name == "chk_monday") this.chk_Tuesday.Select();
                if (cbx.Name == "chk_Tuesday") this.chk_Wendsday.Select();
                if (cbx.Name == "chk_Wendsday") this.chk_thursday.Select();
                if (cbx.Name == "chk_thursday") this.chk_friday.Select();
                if (cbx.Name == "chk_friday") this.chk_saturday.Select();
                if (cbx.Name == "chk_saturday") this.chk_sunday.Select();
                if (cbx.Name == "chk_sunday")
                {
                    // From Sunday, focus goes to OK only when it is usable; otherwise it returns
                    // to the hour box.
                    if (this.button_ok.Enabled) this.button_ok.Select();
                    else this.numH.Select();
                }
                if (cbx.Checked) this.button_ok.Enabled = true ;
            }
        }

        /// <summary>
        /// Shared by all seven boxes: OK is enabled only while at least one day is checked, and the
        /// button offers DayNone only when all seven are checked.
        /// </summary>
        private void chk_monday_CheckedChanged(object sender, EventArgs e)
        {
            bool d = chk_monday.Checked || chk_Tuesday.Checked || chk_Wendsday.Checked ||
                     chk_thursday.Checked || chk_friday.Checked || chk_saturday.Checked || chk_sunday.Checked;

            button_ok.Enabled = d;
            if (chk_monday.Checked && chk_Tuesday.Checked && chk_Wendsday.Checked && chk_thursday.Checked &&
                chk_friday.Checked && chk_saturday.Checked && chk_sunday.Checked)
            {
                button_all.Text = DayNone;
            }
            else
            { 
                button_all.Text = DayAll;
            }
        }

        private void button_all_Click(object sender, EventArgs e)
        {

            // The button's current caption is the only record of which mode it is in.
            if (button_all.Text==DayAll)
            {
                // The chained assignment sets every box to true and enables OK; each box that
                // changes also fires the shared CheckedChanged handler.
                button_ok.Enabled= chk_monday.Checked = chk_Tuesday.Checked = chk_Wendsday.Checked 
                    = chk_thursday.Checked = chk_friday.Checked = chk_saturday.Checked = chk_sunday.Checked=true;
                button_all.Text = DayNone;
            }
            else
            {
                button_ok.Enabled = chk_monday.Checked = chk_Tuesday.Checked = chk_Wendsday.Checked
                    = chk_thursday.Checked = chk_friday.Checked = chk_saturday.Checked = chk_sunday.Checked = false;
                button_all.Text = DayAll;
            }

        }

        /// <summary>
        /// Wired to the preview key event of both numeric boxes and all seven check boxes, so
        /// Escape discards the edit from any of them.
        /// </summary>
        private void numH_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                svar = null;
                this.Close();
            }
        }

        /// <summary>
        /// Runs on every close path and has the final say: a missing object or a negative hour
        /// yields null, otherwise svar keeps the edited object.
        /// </summary>
        private void RtEntryBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (OnOffToEdit != null)
            {
                if (OnOffToEdit.Hour >= 0)
                {
                    svar = OnOffToEdit;
                }
                else
                {
                    svar = null;
                }

            }
            else
            {
                svar = null;
            }

        }
        #endregion


        #region InitializeComponent

        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The hour box is capped at 23 and the minute box at 59, which keeps OK from writing an
        /// out-of-range time.
        /// </summary>
        private void InitializeComponent()
        {
            this.numM = new System.Windows.Forms.NumericUpDown();
            this.numH = new System.Windows.Forms.NumericUpDown();
            this.L_Hour = new System.Windows.Forms.Label();
            this.L_Minute = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.chk_monday = new System.Windows.Forms.CheckBox();
            this.chk_Tuesday = new System.Windows.Forms.CheckBox();
            this.chk_Wendsday = new System.Windows.Forms.CheckBox();
            this.chk_thursday = new System.Windows.Forms.CheckBox();
            this.chk_friday = new System.Windows.Forms.CheckBox();
            this.chk_saturday = new System.Windows.Forms.CheckBox();
            this.chk_sunday = new System.Windows.Forms.CheckBox();
            this.L_DW0 = new System.Windows.Forms.Label();
            this.L_DW1 = new System.Windows.Forms.Label();
            this.L_DW2 = new System.Windows.Forms.Label();
            this.L_DW3 = new System.Windows.Forms.Label();
            this.L_DW4 = new System.Windows.Forms.Label();
            this.L_DW5 = new System.Windows.Forms.Label();
            this.L_DW6 = new System.Windows.Forms.Label();
            this.button_all = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).BeginInit();
            this.SuspendLayout();
            // 
            // numM
            // 
            this.numM.Location = new System.Drawing.Point(62, 25);
            this.numM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numM.Name = "numM";
            this.numM.Size = new System.Drawing.Size(42, 20);
            this.numM.TabIndex = 88;
            this.numM.Click += new System.EventHandler(this.numM_Enter);
            this.numM.Enter += new System.EventHandler(this.numM_Enter);
            this.numM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numM_KeyDown);
            this.numM.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // numH
            // 
            this.numH.Location = new System.Drawing.Point(12, 25);
            this.numH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numH.Name = "numH";
            this.numH.Size = new System.Drawing.Size(42, 20);
            this.numH.TabIndex = 87;
            this.numH.Click += new System.EventHandler(this.numH_Enter);
            this.numH.Enter += new System.EventHandler(this.numH_Enter);
            this.numH.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numH_KeyDown);
            this.numH.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // L_Hour
            // 
            this.L_Hour.AutoSize = true;
            this.L_Hour.Location = new System.Drawing.Point(9, 9);
            this.L_Hour.Name = "L_Hour";
            this.L_Hour.Size = new System.Drawing.Size(30, 13);
            this.L_Hour.TabIndex = 97;
            this.L_Hour.Text = "Hour";
            // 
            // L_Minute
            // 
            this.L_Minute.AutoSize = true;
            this.L_Minute.Location = new System.Drawing.Point(59, 9);
            this.L_Minute.Name = "L_Minute";
            this.L_Minute.Size = new System.Drawing.Size(39, 13);
            this.L_Minute.TabIndex = 98;
            this.L_Minute.Text = "Minute";
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(8, 90);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 100;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(142, 90);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 99;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // chk_monday
            // 
            this.chk_monday.AutoSize = true;
            this.chk_monday.BackColor = System.Drawing.Color.PapayaWhip;
            this.chk_monday.Location = new System.Drawing.Point(12, 64);
            this.chk_monday.Name = "chk_monday";
            this.chk_monday.Size = new System.Drawing.Size(15, 14);
            this.chk_monday.TabIndex = 89;
            this.chk_monday.UseVisualStyleBackColor = false;
            this.chk_monday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_monday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_monday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_monday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_monday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_Tuesday
            // 
            this.chk_Tuesday.AutoSize = true;
            this.chk_Tuesday.Location = new System.Drawing.Point(34, 64);
            this.chk_Tuesday.Name = "chk_Tuesday";
            this.chk_Tuesday.Size = new System.Drawing.Size(15, 14);
            this.chk_Tuesday.TabIndex = 90;
            this.chk_Tuesday.UseVisualStyleBackColor = true;
            this.chk_Tuesday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_Tuesday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_Tuesday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_Tuesday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_Tuesday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_Wendsday
            // 
            this.chk_Wendsday.AutoSize = true;
            this.chk_Wendsday.Location = new System.Drawing.Point(56, 64);
            this.chk_Wendsday.Name = "chk_Wendsday";
            this.chk_Wendsday.Size = new System.Drawing.Size(15, 14);
            this.chk_Wendsday.TabIndex = 91;
            this.chk_Wendsday.UseVisualStyleBackColor = true;
            this.chk_Wendsday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_Wendsday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_Wendsday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_Wendsday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_Wendsday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_thursday
            // 
            this.chk_thursday.AutoSize = true;
            this.chk_thursday.Location = new System.Drawing.Point(78, 64);
            this.chk_thursday.Name = "chk_thursday";
            this.chk_thursday.Size = new System.Drawing.Size(15, 14);
            this.chk_thursday.TabIndex = 92;
            this.chk_thursday.UseVisualStyleBackColor = true;
            this.chk_thursday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_thursday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_thursday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_thursday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_thursday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_friday
            // 
            this.chk_friday.AutoSize = true;
            this.chk_friday.Location = new System.Drawing.Point(100, 64);
            this.chk_friday.Name = "chk_friday";
            this.chk_friday.Size = new System.Drawing.Size(15, 14);
            this.chk_friday.TabIndex = 93;
            this.chk_friday.UseVisualStyleBackColor = true;
            this.chk_friday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_friday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_friday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_friday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_friday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_saturday
            // 
            this.chk_saturday.AutoSize = true;
            this.chk_saturday.Location = new System.Drawing.Point(122, 64);
            this.chk_saturday.Name = "chk_saturday";
            this.chk_saturday.Size = new System.Drawing.Size(15, 14);
            this.chk_saturday.TabIndex = 94;
            this.chk_saturday.UseVisualStyleBackColor = true;
            this.chk_saturday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_saturday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_saturday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_saturday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_saturday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_sunday
            // 
            this.chk_sunday.AutoSize = true;
            this.chk_sunday.Location = new System.Drawing.Point(144, 64);
            this.chk_sunday.Name = "chk_sunday";
            this.chk_sunday.Size = new System.Drawing.Size(15, 14);
            this.chk_sunday.TabIndex = 95;
            this.chk_sunday.UseVisualStyleBackColor = true;
            this.chk_sunday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_sunday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_sunday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_sunday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_sunday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // L_DW0
            // 
            this.L_DW0.AutoSize = true;
            this.L_DW0.Location = new System.Drawing.Point(9, 48);
            this.L_DW0.Name = "L_DW0";
            this.L_DW0.Size = new System.Drawing.Size(16, 13);
            this.L_DW0.TabIndex = 96;
            this.L_DW0.Text = "M";
            // 
            // L_DW1
            // 
            this.L_DW1.AutoSize = true;
            this.L_DW1.Location = new System.Drawing.Point(33, 48);
            this.L_DW1.Name = "L_DW1";
            this.L_DW1.Size = new System.Drawing.Size(16, 13);
            this.L_DW1.TabIndex = 101;
            this.L_DW1.Text = "M";
            // 
            // L_DW2
            // 
            this.L_DW2.AutoSize = true;
            this.L_DW2.Location = new System.Drawing.Point(55, 48);
            this.L_DW2.Name = "L_DW2";
            this.L_DW2.Size = new System.Drawing.Size(16, 13);
            this.L_DW2.TabIndex = 102;
            this.L_DW2.Text = "M";
            // 
            // L_DW3
            // 
            this.L_DW3.AutoSize = true;
            this.L_DW3.Location = new System.Drawing.Point(78, 48);
            this.L_DW3.Name = "L_DW3";
            this.L_DW3.Size = new System.Drawing.Size(16, 13);
            this.L_DW3.TabIndex = 103;
            this.L_DW3.Text = "M";
            // 
            // L_DW4
            // 
            this.L_DW4.AutoSize = true;
            this.L_DW4.Location = new System.Drawing.Point(100, 48);
            this.L_DW4.Name = "L_DW4";
            this.L_DW4.Size = new System.Drawing.Size(16, 13);
            this.L_DW4.TabIndex = 104;
            this.L_DW4.Text = "M";
            // 
            // L_DW5
            // 
            this.L_DW5.AutoSize = true;
            this.L_DW5.Location = new System.Drawing.Point(122, 48);
            this.L_DW5.Name = "L_DW5";
            this.L_DW5.Size = new System.Drawing.Size(16, 13);
            this.L_DW5.TabIndex = 105;
            this.L_DW5.Text = "M";
            // 
            // L_DW6
            // 
            this.L_DW6.AutoSize = true;
            this.L_DW6.Location = new System.Drawing.Point(144, 48);
            this.L_DW6.Name = "L_DW6";
            this.L_DW6.Size = new System.Drawing.Size(16, 13);
            this.L_DW6.TabIndex = 106;
            this.L_DW6.Text = "M";
            // 
            // button_all
            // 
            this.button_all.Location = new System.Drawing.Point(166, 59);
            this.button_all.Name = "button_all";
            this.button_all.Size = new System.Drawing.Size(57, 22);
            this.button_all.TabIndex = 107;
            this.button_all.Text = "All";
            this.button_all.UseVisualStyleBackColor = true;
            this.button_all.Click += new System.EventHandler(this.button_all_Click);
            // 
            // RtEntryBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.ClientSize = new System.Drawing.Size(234, 121);
            this.Controls.Add(this.button_all);
            this.Controls.Add(this.L_DW6);
            this.Controls.Add(this.L_DW5);
            this.Controls.Add(this.L_DW4);
            this.Controls.Add(this.L_DW3);
            this.Controls.Add(this.L_DW2);
            this.Controls.Add(this.L_DW1);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.L_Minute);
            this.Controls.Add(this.L_Hour);
            this.Controls.Add(this.L_DW0);
            this.Controls.Add(this.chk_sunday);
            this.Controls.Add(this.chk_saturday);
            this.Controls.Add(this.chk_friday);
            this.Controls.Add(this.chk_thursday);
            this.Controls.Add(this.chk_Wendsday);
            this.Controls.Add(this.chk_Tuesday);
            this.Controls.Add(this.chk_monday);
            this.Controls.Add(this.numM);
            this.Controls.Add(this.numH);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(240, 145);
            this.Name = "RtEntryBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RtEntryBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RtEntryBox_FormClosing);
            this.Load += new System.EventHandler(this.RtEntryBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }




        #endregion

    }
}
