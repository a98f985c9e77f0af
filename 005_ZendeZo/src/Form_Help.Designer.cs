namespace ZendeZo
{
    partial class Form_Help
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pan_Page = new System.Windows.Forms.Panel();
            this.txt_Page = new System.Windows.Forms.TextBox();
            this.pan_Buttons = new System.Windows.Forms.Panel();
            this.btn_Print = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.timer_Close = new System.Windows.Forms.Timer(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pan_Page.SuspendLayout();
            this.pan_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan_Page
            // 
            this.pan_Page.Controls.Add(this.txt_Page);
            this.pan_Page.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_Page.Location = new System.Drawing.Point(0, 0);
            this.pan_Page.Name = "pan_Page";
            this.pan_Page.Size = new System.Drawing.Size(784, 521);
            this.pan_Page.TabIndex = 0;
            // 
            // txt_Page
            // 
            this.txt_Page.BackColor = System.Drawing.Color.White;
            this.txt_Page.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Page.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.txt_Page.Location = new System.Drawing.Point(0, 0);
            this.txt_Page.Multiline = true;
            this.txt_Page.Name = "txt_Page";
            this.txt_Page.ReadOnly = true;
            this.txt_Page.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_Page.Size = new System.Drawing.Size(784, 521);
            this.txt_Page.TabIndex = 0;
            this.txt_Page.WordWrap = false;
            // 
            // pan_Buttons
            // 
            this.pan_Buttons.Controls.Add(this.btn_Print);
            this.pan_Buttons.Controls.Add(this.btn_Close);
            this.pan_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pan_Buttons.Location = new System.Drawing.Point(0, 521);
            this.pan_Buttons.Name = "pan_Buttons";
            this.pan_Buttons.Size = new System.Drawing.Size(784, 40);
            this.pan_Buttons.TabIndex = 1;
            // 
            // btn_Print
            // 
            this.btn_Print.Location = new System.Drawing.Point(12, 8);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(81, 23);
            this.btn_Print.TabIndex = 1;
            this.btn_Print.Text = "Print";
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(691, 8);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(81, 23);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // timer_Close
            // 
            this.timer_Close.Tick += new System.EventHandler(this.timer_Close_Tick);
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // Form_Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.pan_Page);
            this.Controls.Add(this.pan_Buttons);
            this.MinimizeBox = false;
            this.Name = "Form_Help";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_Help";
            this.pan_Page.ResumeLayout(false);
            this.pan_Page.PerformLayout();
            this.pan_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pan_Page;
        private System.Windows.Forms.TextBox txt_Page;
        private System.Windows.Forms.Panel pan_Buttons;
        private System.Windows.Forms.Button btn_Print;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Timer timer_Close;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
    }
}
