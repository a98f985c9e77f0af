/*
 * Shows a modal dialog for editing a page's name, background color and background image, with a
 * live preview panel. The constructor takes its captions from an array ordered by CaptionIndex. It
 * edits the object returned by ToEdit.DoCopy(Pdat), and only then wires the change handlers, so
 * that the initial check box and text values do not trigger them. Name, color and image edits go
 * straight into ToEdit, while the two check boxes only change the preview until OK applies them.
 * Any close other than through OK sets ToEdit to null, so a caller reading GetResult after the
 * dialog closes gets either the edited page or null.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Touch_DLL.Touch_Data;

namespace ZendeZo
{
    public class PU_PageName : Form
    {
        /// <summary>
        /// Each value is an index into the constructor's captions array, so that array needs at
        /// least 11 entries in this order.
        /// </summary>
        private enum CaptionIndex: int
        {
            _thisTitle = 0,
            _btn_Image,
            _btn_Color,
            _btn_ok,
            _btn_Cancel,
            _chk_NoColor,
            _chk_NoImage,
            _lbl_Pagename,
            _lbl_preview,
            _FileDialog,
            _NewPage
        };
        private const int previewWidth = 150;
        private const int previewHeight = 100;
        private PageData ToEdit = new PageData();
        private Size Psize = new Size();
        /// <summary>
        /// Custom colors for the color dialog, stored as strings of int values; it may be null, and
        /// both the load and the save in btn_Color_Click check for that.
        /// </summary>
        StringCollection setColors = ZendeZo.Properties.Settings.Default.s_UserColors;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txt_PageName;
        private System.Windows.Forms.Label lbl_Pagename;
        private System.Windows.Forms.Button btn_Color;
        private System.Windows.Forms.Button btn_Image;
        private System.Windows.Forms.CheckBox chk_NoColor;
        private System.Windows.Forms.Label lbl_preview;
        private System.Windows.Forms.CheckBox chk_NoImage;
        private System.Windows.Forms.Panel pan_Preview;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lbl_ImgName;

        public PU_PageName(string[] captions, PageData Pdat, Size size, bool NewPage)
        {
            InitializeComponent();

            if (NewPage)
            {
                this.Text = captions[(int)CaptionIndex._thisTitle]
                          + " "
                          + captions[(int)CaptionIndex._NewPage];

                // A new page cannot be confirmed until txt_PageName_TextChanged sees a non-empty
                // name.
                button_ok.Enabled = false;
            }
            else
            {
                this.Text = captions[(int)CaptionIndex._thisTitle];
            }

            btn_Color.Text        = captions[(int)CaptionIndex._btn_Color];
            btn_Image.Text        = captions[(int)CaptionIndex._btn_Image];
            button_ok.Text        = captions[(int)CaptionIndex._btn_ok];
            button_cancel.Text    = captions[(int)CaptionIndex._btn_Cancel];
            chk_NoColor.Text      = captions[(int)CaptionIndex._chk_NoColor];
            chk_NoImage.Text      = captions[(int)CaptionIndex._chk_NoImage];
            lbl_Pagename.Text     = captions[(int)CaptionIndex._lbl_Pagename];
            lbl_preview.Text      = captions[(int)CaptionIndex._lbl_preview];
            openFileDialog1.Title = captions[(int)CaptionIndex._FileDialog];

            ToEdit = ToEdit.DoCopy(Pdat);
            Psize = size;
            txt_PageName.Text   = ToEdit.PageName;
            // Both the RGB match and Transparent's alpha are required, so an opaque color with the
            // same RGB (such as white) is not shown as transparent.
            chk_NoColor.Checked = isTransParent(ToEdit.BackColor) && ToEdit.BackColor.A == Color.Transparent.A;
            Color C             = ToEdit.BackColor;
            pan_Preview.BackColor = ToEdit.BackColor;

            // With no image, No Image is checked here, before its handler is wired, so the preview
            // is left untouched.
            if (ToEdit.BackGroundImage == null)
            {
                lbl_ImgName.Text    = "";
                chk_NoImage.Checked = true;
            }
            else
            {
                pan_Preview.BackgroundImageLayout = ImageLayout.Stretch;
                pan_Preview.BackgroundImage = (Image)ToEdit.BackGroundImage;
                lbl_ImgName.Text = ToEdit.BackImageName;
            }

            // Wired last on purpose: the Text and Checked values set above would otherwise run
            // these handlers during setup.
            this.chk_NoImage.CheckedChanged += new System.EventHandler(this.chk_NoImage_CheckedChanged);
            this.chk_NoColor.CheckedChanged += new System.EventHandler(this.chk_NoColor_CheckedChanged);
            this.btn_Image.Click            += new System.EventHandler(this.btn_Image_Click);
            this.btn_Color.Click            += new System.EventHandler(this.btn_Color_Click);
            this.txt_PageName.TextChanged   += new System.EventHandler(this.txt_PageName_TextChanged);
        }

        #region Gets
        /// <summary>
        /// Returns the working copy; it is null once the form has closed without OK, and it is
        /// still the in-progress copy if read before closing.
        /// </summary>
        public PageData GetResult()
        {
            return ToEdit;
        }
        #endregion


        /// <summary>
        /// Keeps PageName in step with every keystroke; this only ever enables OK and never
        /// disables it.
        /// </summary>
        private void txt_PageName_TextChanged(object sender, EventArgs e)
        {
            ToEdit.PageName = txt_PageName.Text;
            if (ToEdit.PageName != "") button_ok.Enabled = true;
        }

        private void btn_Color_Click(object sender, EventArgs e)
        {
            colorDialog1.SolidColorOnly = true;
            colorDialog1.FullOpen = true;
            colorDialog1.Color = ToEdit.BackColor;
            // The dialog takes 16 custom color ints; slot 15 falls back to a fixed value when the
            // settings are null or leave it at zero.
            int[] Cust = new int[16];
            if (setColors != null)
            {
                int count = setColors.Count;
                for (int i = 0; i < count; i++)
                {
                    Cust[i] = Convert.ToInt32(setColors[i]);
                }
                if (Cust[15] == 0)
                {
                    Cust[15] = 6836793;
                }
            }
            else
            {
                Cust[15] = 6836793;
            }
            colorDialog1.CustomColors = Cust;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // Example: picking pure white (R=G=B=255) matches Transparent's RGB, so
                // Color.White is stored.
                if (isTransParent(colorDialog1.Color))
                {
                    ToEdit.BackColor = Color.White;
                }
                else
                {
                    ToEdit.BackColor = colorDialog1.Color;
                }
                chk_NoColor.Checked = false;
                pan_Preview.BackColor = ToEdit.BackColor;

                // Only slots 0 to 14 are written back, which assumes setColors holds at least 15
                // entries; Save runs even when setColors is null.
                Cust = colorDialog1.CustomColors;
                if (setColors != null)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        setColors[i] = Cust[i].ToString();
                    }
                }
                ZendeZo.Properties.Settings.Default.Save();

            }
        }

        /// <summary>
        /// Compares only R, G and B and ignores alpha.
        /// </summary>
        private bool isTransParent(Color a)
        {
            return (a.R == Color.Transparent.R &&
                    a.G == Color.Transparent.G &&
                    a.B == Color.Transparent.B);
        }

        /// <summary>
        /// Opens in the background folder taken from settings; a chosen file is loaded through
        /// getBackGroundImage, and then the No Color box is cleared.
        /// </summary>
        private void btn_Image_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            openFileDialog1.InitialDirectory = ZendeZo.Properties.Settings.Default.s_TouchBackGrounds;
            openFileDialog1.Filter =
                "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG|" +
                "All files (*.*)|*.*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string FileName = openFileDialog1.FileName;
                getBackGroundImage(FileName);
                chk_NoColor.Checked = false;
            }
        }

        /// <summary>
        /// Changes only the preview; the No Color choice reaches ToEdit.BackColor in
        /// button_ok_Click.
        /// </summary>
        private void chk_NoColor_CheckedChanged(object sender, EventArgs e)
        {

            if (chk_NoColor.Checked)
            {
                pan_Preview.BackColor = Color.Transparent;
                return;
            }

            pan_Preview.BackColor = ToEdit.BackColor;
        }

        /// <summary>
        /// The image stays in ToEdit while this box is checked, so unchecking it restores the
        /// preview.
        /// </summary>
        private void chk_NoImage_CheckedChanged(object sender, EventArgs e)
        {

            if (chk_NoImage.Checked)
            {
                pan_Preview.BackgroundImage = null;
                return;
            }
            pan_Preview.BackgroundImage = (Image)ToEdit.BackGroundImage;
        }

        /// <summary>
        /// The check boxes are applied to ToEdit here, and OkPressed is set before Close so that
        /// PU_PageName_FormClosed keeps the result.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            //remove image and/or color
            if (chk_NoImage.Checked)
            {
                ToEdit.BackGroundImage = null;
                ToEdit.BackImageName = "";
            }
            if (chk_NoColor.Checked)
            {
                ToEdit.BackColor = Color.Transparent;
            }

            OkPressed = true;
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool OkPressed = false;

        /// <summary>
        /// Runs on every close path (OK, Cancel or the window's close box), and discards the edits
        /// unless OK was pressed.
        /// </summary>
        private void PU_PageName_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!OkPressed) ToEdit = null;

        }

        /// <summary>
        /// An empty name clears the image; a load failure clears the image and name, turns the
        /// preview grey and shows ".?." as the name.
        /// </summary>
        private void getBackGroundImage(string FileName)
        {
            if (FileName != "")
            {
                // Unchecking fires chk_NoImage_CheckedChanged, which briefly shows ToEdit's
                // previous image until the new one is set below.
                chk_NoImage.Checked = false;
                try
                {
                    // A new Bitmap is built from the loaded image; any exception from loading or
                    // conversion goes to the catch block.
                    ToEdit.BackGroundImage = new Bitmap(Common.Utils.GetImageFromFile(FileName));
                    pan_Preview.BackgroundImage = (Image)ToEdit.BackGroundImage;
                    pan_Preview.BackgroundImageLayout = ImageLayout.Stretch;

                    ToEdit.BackImageName = lbl_ImgName.Text = BitMapFileName(FileName);
                }
                catch
                {
                    pan_Preview.BackgroundImage = null;
                    pan_Preview.BackColor = Color.LightGray;
                    ToEdit.BackGroundImage = null;
                    ToEdit.BackImageName = "";
                    lbl_ImgName.Text = ".?.";
                }
            }
            else
            {
                ToEdit.BackGroundImage = null;
                chk_NoImage.Checked = true;
                lbl_ImgName.Text = "";
            }
        }
        
        /// <summary>
        /// A null path gives an empty string, and a path with no separator comes back unchanged.
        /// </summary>
        private string BitMapFileName(string ToFormat)
        {
            if (ToFormat != null)
            {
                // "C:\img\a.png" gives "a.png", and so does "/img/a.png".
                string[] s = ToFormat.Split('\\', '/'); //only the filename
                int Imax = s.Length - 1;
                return s[Imax];
            }
            return "";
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
        /// Builds the layout and wires only OK, Cancel and FormClosed; the constructor wires the
        /// remaining handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_PageName = new System.Windows.Forms.TextBox();
            this.lbl_Pagename = new System.Windows.Forms.Label();
            this.btn_Color = new System.Windows.Forms.Button();
            this.btn_Image = new System.Windows.Forms.Button();
            this.chk_NoColor = new System.Windows.Forms.CheckBox();
            this.lbl_preview = new System.Windows.Forms.Label();
            this.chk_NoImage = new System.Windows.Forms.CheckBox();
            this.pan_Preview = new System.Windows.Forms.Panel();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_ImgName = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_PageName
            // 
            this.txt_PageName.Location = new System.Drawing.Point(12, 43);
            this.txt_PageName.Name = "txt_PageName";
            this.txt_PageName.Size = new System.Drawing.Size(212, 20);
            this.txt_PageName.TabIndex = 6;
            // 
            // lbl_Pagename
            // 
            this.lbl_Pagename.AutoSize = true;
            this.lbl_Pagename.Location = new System.Drawing.Point(12, 27);
            this.lbl_Pagename.Name = "lbl_Pagename";
            this.lbl_Pagename.Size = new System.Drawing.Size(61, 13);
            this.lbl_Pagename.TabIndex = 7;
            this.lbl_Pagename.Text = "Page name";
            // 
            // btn_Color
            // 
            this.btn_Color.BackColor = System.Drawing.Color.Transparent;
            this.btn_Color.Location = new System.Drawing.Point(12, 122);
            this.btn_Color.Name = "btn_Color";
            this.btn_Color.Size = new System.Drawing.Size(80, 29);
            this.btn_Color.TabIndex = 14;
            this.btn_Color.Text = "Set Color";
            this.btn_Color.UseVisualStyleBackColor = false;
            // 
            // btn_Image
            // 
            this.btn_Image.BackColor = System.Drawing.Color.Transparent;
            this.btn_Image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Image.Location = new System.Drawing.Point(12, 79);
            this.btn_Image.Name = "btn_Image";
            this.btn_Image.Padding = new System.Windows.Forms.Padding(1);
            this.btn_Image.Size = new System.Drawing.Size(80, 29);
            this.btn_Image.TabIndex = 9;
            this.btn_Image.Text = "Set Image";
            this.btn_Image.UseVisualStyleBackColor = false;
            // 
            // chk_NoColor
            // 
            this.chk_NoColor.AutoSize = true;
            this.chk_NoColor.BackColor = System.Drawing.Color.Transparent;
            this.chk_NoColor.Location = new System.Drawing.Point(113, 134);
            this.chk_NoColor.Name = "chk_NoColor";
            this.chk_NoColor.Size = new System.Drawing.Size(83, 17);
            this.chk_NoColor.TabIndex = 12;
            this.chk_NoColor.Text = "Transparent";
            this.chk_NoColor.UseVisualStyleBackColor = false;
            // 
            // lbl_preview
            // 
            this.lbl_preview.Location = new System.Drawing.Point(257, 20);
            this.lbl_preview.Name = "lbl_preview";
            this.lbl_preview.Size = new System.Drawing.Size(118, 20);
            this.lbl_preview.TabIndex = 13;
            this.lbl_preview.Text = "Page previev";
            // 
            // chk_NoImage
            // 
            this.chk_NoImage.AutoSize = true;
            this.chk_NoImage.Location = new System.Drawing.Point(113, 91);
            this.chk_NoImage.Name = "chk_NoImage";
            this.chk_NoImage.Size = new System.Drawing.Size(72, 17);
            this.chk_NoImage.TabIndex = 8;
            this.chk_NoImage.Text = "No Image";
            this.chk_NoImage.UseVisualStyleBackColor = true;
            // 
            // pan_Preview
            // 
            this.pan_Preview.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pan_Preview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pan_Preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_Preview.Location = new System.Drawing.Point(260, 43);
            this.pan_Preview.Name = "pan_Preview";
            this.pan_Preview.Size = new System.Drawing.Size(150, 108);
            this.pan_Preview.TabIndex = 17;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(194, 195);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 18;
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(328, 195);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 19;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.PapayaWhip;
            this.panel2.Controls.Add(this.lbl_ImgName);
            this.panel2.Controls.Add(this.pan_Preview);
            this.panel2.Controls.Add(this.lbl_Pagename);
            this.panel2.Controls.Add(this.txt_PageName);
            this.panel2.Controls.Add(this.chk_NoImage);
            this.panel2.Controls.Add(this.btn_Color);
            this.panel2.Controls.Add(this.lbl_preview);
            this.panel2.Controls.Add(this.btn_Image);
            this.panel2.Controls.Add(this.chk_NoColor);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 186);
            this.panel2.TabIndex = 20;
            // 
            // lbl_ImgName
            // 
            this.lbl_ImgName.AutoSize = true;
            this.lbl_ImgName.Location = new System.Drawing.Point(18, 166);
            this.lbl_ImgName.Name = "lbl_ImgName";
            this.lbl_ImgName.Size = new System.Drawing.Size(10, 13);
            this.lbl_ImgName.TabIndex = 18;
            this.lbl_ImgName.Text = "-";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // PU_PageName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(420, 229);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PU_PageName";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PU_PageName";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PU_PageName_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
