/*
 * Dialog that shows the caller's web style in an editable combo box, with a list of numbered names
 * to pick from. The constructor stores the starting value in m_Style and translates the captions.
 * button_ok_Click replaces m_Style only with an entry it accepts. Callers then read newStyle.
 */
using System;
using System.Windows.Forms;

namespace ZendeZo.ProgramSettings
{
    /// <summary>
    /// Picks the web server style of the project. The style name is the suffix of the style
    /// sheet the controller's web pages use (Style0, Style1, ...). newStyle holds the chosen
    /// name after OK and the name the dialog was opened with after any other close.
    /// </summary>
    public class WebStyleEntry : Form
    {
        /// <summary>
        /// Number of list entries; at 10 the list runs from Style0 to Style9.
        /// </summary>
        private const int ci_NoOfStyles = 10;
        LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        /// <summary>
        /// Set in the constructor and changed only by an accepted entry on OK.
        /// </summary>
        private string m_Style;

        private System.ComponentModel.IContainer components = null;
        private Label lbl_Style;
        private ComboBox cbo_Style;
        private Button button_ok;
        private Button button_cancel;

        public WebStyleEntry(string StyleCodes)
        {
            InitializeComponent();
            m_Style = StyleCodes;
            // Each lookup passes an English default as the second argument.
            this.Text = LanguageHolder.GetText("labelWebStyle", "Web Style");
            lbl_Style.Text = LanguageHolder.GetText("labelWebStyle", "Web Style");
            button_ok.Text = LanguageHolder.GetText("s_Ok", "Ok");
            button_cancel.Text = LanguageHolder.GetText("s_Cancel", "Cancel");
            for (int i = 0; i < ci_NoOfStyles; i++) cbo_Style.Items.Add("Style" + i.ToString());
            // A style not in the list (for example a lower-case "style0" from an old file) is
            // still shown and kept as typed.
            cbo_Style.Text = StyleCodes;
        }

        public string newStyle
        {
            get { return m_Style; }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Trimming turns "  Style3 " into "Style3"; a blank or all-space entry keeps the
            // previous m_Style.
            string s = cbo_Style.Text.Trim();
            // The name goes into a file name on the controller and into the .scc as Key=value.
            if (s != "" && s.IndexOfAny(new char[] { ' ', '=', '<', '>', '\\', '/' }) < 0)
            {
                m_Style = s;
            }
            // The dialog closes whether or not the entry was accepted.
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_Style = new System.Windows.Forms.Label();
            this.cbo_Style = new System.Windows.Forms.ComboBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Style
            // 
            this.lbl_Style.AutoSize = true;
            this.lbl_Style.Location = new System.Drawing.Point(12, 15);
            this.lbl_Style.Name = "lbl_Style";
            this.lbl_Style.Size = new System.Drawing.Size(56, 13);
            this.lbl_Style.TabIndex = 0;
            this.lbl_Style.Text = "Web Style";
            // 
            // cbo_Style
            // 
            this.cbo_Style.Location = new System.Drawing.Point(100, 12);
            this.cbo_Style.MaxLength = 20;
            this.cbo_Style.Name = "cbo_Style";
            this.cbo_Style.Size = new System.Drawing.Size(120, 21);
            this.cbo_Style.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(12, 48);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(139, 48);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // WebStyleEntry
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(234, 83);
            this.Controls.Add(this.lbl_Style);
            this.Controls.Add(this.cbo_Style);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebStyleEntry";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web Style";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
