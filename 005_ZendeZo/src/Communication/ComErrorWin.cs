/*
 * Shows a small always-on-top error dialog with a caption and a bold message, owned by the first
 * top-level open form. Show finds that form and fills a new dialog. It opens the dialog modally at
 * once, or, when called from another thread, queues SyncShow through BeginInvoke so the dialog
 * opens on the form's UI thread. If no top-level form is open, nothing is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendeZo.Communication
{
  public class ComErrorWin : Form
  {
    private IContainer components;
    private Button btnOk;
    private Label lbnForm;

    public ComErrorWin()
    {
      InitializeComponent();
    }

    public static void Show(string caption, string message)
    {
      int count = Application.OpenForms.Count;
      // Stays -1 when no open form is top-level, which skips the dialog entirely.
      int iMainId = -1;
      for (int i = 0; i < count; ++i)
        if (Application.OpenForms[i].TopLevel)
        {
          iMainId = i;
          break;
        }

      if (iMainId != -1)
      {
        ComErrorWin id = new ComErrorWin();
        id.Caption = caption;
        id.Message = message;
        Form openForm = Application.OpenForms[iMainId];
        // BeginInvoke returns without waiting, so a caller on another thread is not blocked while
        // the dialog is open.
        if (openForm.InvokeRequired)
          openForm.BeginInvoke((Delegate) new ComErrorWin.InvokeDelegate(ComErrorWin.SyncShow), (object) openForm, (object) id);
        else
          id.ShowDialog((IWin32Window) openForm);
      }
    }

    public static void SyncShow(Form dialogParent, ComErrorWin er)
    {
      er.ShowDialog((IWin32Window) dialogParent);
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      Close();
    }

    public string Message
    {
      get { return lbnForm.Text; }
      set { lbnForm.Text = value; }
    }

    public string Caption
    {
      get { return Text; }
      set { Text = value; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      btnOk = new System.Windows.Forms.Button();
      lbnForm = new System.Windows.Forms.Label();
      SuspendLayout();
      // 
      // btnOk
      // 
      btnOk.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      btnOk.Location = new System.Drawing.Point(215, 74);
      btnOk.Name = "btnOk";
      btnOk.Size = new System.Drawing.Size(75, 23);
      btnOk.TabIndex = 0;
      btnOk.Text = "OK";
      btnOk.UseVisualStyleBackColor = true;
      btnOk.Click += new System.EventHandler(btnOk_Click);
      // 
      // lbnForm
      // 
      lbnForm.AutoSize = true;
      lbnForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbnForm.Location = new System.Drawing.Point(12, 19);
      lbnForm.Name = "lbnForm";
      lbnForm.Size = new System.Drawing.Size(0, 15);
      lbnForm.TabIndex = 1;
      // 
      // ComErrorWin
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = System.Drawing.Color.PapayaWhip;
      ClientSize = new System.Drawing.Size(296, 100);
      Controls.Add(lbnForm);
      Controls.Add(btnOk);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      Name = "ComErrorWin";
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = "ComErrorWin";
      TopMost = true;
      ResumeLayout(false);
      PerformLayout();

    }

    /// <summary>
    /// Matches SyncShow's signature, so BeginInvoke can pass it the owner form and the dialog.
    /// </summary>
    public delegate void InvokeDelegate(Form dialogParent, ComErrorWin er);
  }
}
