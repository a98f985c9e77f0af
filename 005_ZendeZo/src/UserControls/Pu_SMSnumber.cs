/*
 * Shows a fixed dialog that takes a country code and a phone number, and on OK joins and checks
 * them through MakeNumber. Key filtering limits typing in both boxes; MakeNumber still checks the
 * whole result. An invalid result shows the warning text and keeps the dialog open. Only a valid
 * result sets svar and DialogResult OK; Cancel, Escape or closing otherwise leave svar null.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZendeZo.UserControls
{
    /// <summary>
    /// Enters or edits one SMS phone number. Every number must hold its country code: either the
    /// number starts with + or a country code is typed in its own box and put in front of it. svar
    /// is the number in the form +digits after OK, and null after any other close.
    /// </summary>
    public class Pu_SMSnumber : Form
    {
        /// <summary>
        /// Positions in the captions array: 0 title, 1 info text, 2 country code label, 3 Ok, 4
        /// Cancel.
        /// </summary>
        private enum CaptionIndex : int
        {
            _thisTitle = 0,
            _lbl_Info,
            _lbl_CountryCode,
            _btn_ok,
            _btn_Cancel
        };

        private string m_InvalidNumber;
        private string m_Number = null;

        private System.ComponentModel.IContainer components = null;
        private Label lbl_Info;
        private Label lbl_CountryCode;
        private TextBox txt_CountryCode;
        private TextBox txt_Number;
        private Button button_ok;
        private Button button_cancel;

        /// <summary>
        /// Captions needs at least five entries in CaptionIndex order, or the indexing throws.
        /// </summary>
        public Pu_SMSnumber(string Number, string[] Captions, string InvalidNumber)
        {
            InitializeComponent();
            this.Text = Captions[(int)CaptionIndex._thisTitle];
            lbl_Info.Text = Captions[(int)CaptionIndex._lbl_Info];
            lbl_CountryCode.Text = Captions[(int)CaptionIndex._lbl_CountryCode];
            button_ok.Text = Captions[(int)CaptionIndex._btn_ok];
            button_cancel.Text = Captions[(int)CaptionIndex._btn_Cancel];
            m_InvalidNumber = InvalidNumber;
            // An existing number already holds its country code, so it is edited as a whole.
            if (Number != null) txt_Number.Text = Number;
        }

        /// <summary>
        /// The entered number, or null when the dialog was not closed with OK.
        /// </summary>
        public string svar
        {
            get { return m_Number; }
        }

        /// <summary>
        /// Joins country code and number, drops blanks, dashes and brackets, and turns a leading 00
        /// into +. Returns null unless the result is + and 7 to 15 digits.
        /// </summary>
        private static string MakeNumber(string CountryCode, string Number)
        {
            // Example: country code "0044" and number "7 911-123456" give cc "+44" and nr
            // "7911123456", so full is "+447911123456", which has 12 digits after + and passes.
            string cc = Regex.Replace(CountryCode, @"[\s\-()]", "");
            string nr = Regex.Replace(Number, @"[\s\-()]", "");
            if (cc.StartsWith("00")) cc = "+" + cc.Substring(2);
            if (nr.StartsWith("00")) nr = "+" + nr.Substring(2);
            string full;
            // With no country code the number must carry its own +, else the pattern below rejects
            // it; "0612345678" alone returns null.
            if (cc == "") full = nr;
            else if (nr.StartsWith("+")) return null;       // two country codes
            else full = (cc.StartsWith("+") ? cc : "+" + cc) + nr;
            // Only the digits after the single leading + count: 7 to 15 of them.
            if (Regex.IsMatch(full, @"^\+[0-9]{7,15}$")) return full;
            return null;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            string nr = MakeNumber(txt_CountryCode.Text, txt_Number.Text);
            if (nr == null)
            {
                MessageBox.Show(this, m_InvalidNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_Number.Select();
                return;
            }
            m_Number = nr;
            // OK lets the caller of ShowDialog know svar holds a number.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult Cancel.
            m_Number = null;
            this.Close();
        }

        /// <summary>
        /// Both boxes share this filter; control characters pass so Backspace and clipboard keys
        /// still work.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only characters a phone number can hold are typed in.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "+ -()".IndexOf(e.KeyChar) < 0)
                e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton sends Enter to button_ok_Click and CancelButton sends Escape to the cancel
        /// button; MaxLength caps the boxes at 6 and 24 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Info = new System.Windows.Forms.Label();
            this.lbl_CountryCode = new System.Windows.Forms.Label();
            this.txt_CountryCode = new System.Windows.Forms.TextBox();
            this.txt_Number = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Info
            // 
            this.lbl_Info.Location = new System.Drawing.Point(12, 9);
            this.lbl_Info.Name = "lbl_Info";
            this.lbl_Info.Size = new System.Drawing.Size(290, 30);
            this.lbl_Info.TabIndex = 0;
            this.lbl_Info.Text = "All numbers must contain the countrycode";
            // 
            // lbl_CountryCode
            // 
            this.lbl_CountryCode.AutoSize = true;
            this.lbl_CountryCode.Location = new System.Drawing.Point(12, 45);
            this.lbl_CountryCode.Name = "lbl_CountryCode";
            this.lbl_CountryCode.Size = new System.Drawing.Size(70, 13);
            this.lbl_CountryCode.TabIndex = 1;
            this.lbl_CountryCode.Text = "Country code";
            // 
            // txt_CountryCode
            // 
            this.txt_CountryCode.Location = new System.Drawing.Point(12, 62);
            this.txt_CountryCode.MaxLength = 6;
            this.txt_CountryCode.Name = "txt_CountryCode";
            this.txt_CountryCode.Size = new System.Drawing.Size(70, 20);
            this.txt_CountryCode.TabIndex = 2;
            this.txt_CountryCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // txt_Number
            // 
            this.txt_Number.Location = new System.Drawing.Point(92, 62);
            this.txt_Number.MaxLength = 24;
            this.txt_Number.Name = "txt_Number";
            this.txt_Number.Size = new System.Drawing.Size(210, 20);
            this.txt_Number.TabIndex = 3;
            this.txt_Number.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(12, 98);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(221, 98);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 5;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Pu_SMSnumber
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(314, 133);
            this.Controls.Add(this.lbl_Info);
            this.Controls.Add(this.lbl_CountryCode);
            this.Controls.Add(this.txt_CountryCode);
            this.Controls.Add(this.txt_Number);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Pu_SMSnumber";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Phone number";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
