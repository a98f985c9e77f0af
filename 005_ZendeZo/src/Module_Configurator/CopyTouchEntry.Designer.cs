namespace ZendeZo.Module_Configurator
{
    partial class CopyTouchEntry
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxTouchList = new System.Windows.Forms.ComboBox();
            this.labelTouch = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(12, 81);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(195, 81);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // comboBoxTouchList
            // 
            this.comboBoxTouchList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTouchList.FormattingEnabled = true;
            this.comboBoxTouchList.Location = new System.Drawing.Point(20, 29);
            this.comboBoxTouchList.Name = "comboBoxTouchList";
            this.comboBoxTouchList.Size = new System.Drawing.Size(240, 21);
            this.comboBoxTouchList.TabIndex = 2;
            this.comboBoxTouchList.SelectedIndexChanged += new System.EventHandler(this.comboBoxTouchList_SelectedIndexChanged);
            // 
            // labelTouch
            // 
            this.labelTouch.AutoSize = true;
            this.labelTouch.Location = new System.Drawing.Point(20, 10);
            this.labelTouch.Name = "labelTouch";
            this.labelTouch.Size = new System.Drawing.Size(123, 13);
            this.labelTouch.TabIndex = 3;
            this.labelTouch.Text = "Select the touch to copy";
            // 
            // CopyTouchEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.ClientSize = new System.Drawing.Size(282, 119);
            this.Controls.Add(this.labelTouch);
            this.Controls.Add(this.comboBoxTouchList);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CopyTouchEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CopyTouchEntry";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxTouchList;
        private System.Windows.Forms.Label labelTouch;
    }
}
