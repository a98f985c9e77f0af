using System;
using System.Windows.Forms;
using LanguageDataLoader;
using Touch_DLL.Touch_Data;

namespace ZendeZo.TouchScreen
{
    public partial class UC_TouchPanelConfig : UserControl
    {
        #region Properties and variables

        public event changeHandler TouchConfigChanged = null;
        public enum PanelEvents
        {
            PanelHeight,
            PanelWidth,
            PanelTabbed
        }

        public class ChangeInfo : EventArgs
        {
            public readonly PanelEvents PCause;
            public readonly Paneldata PDat;

            public ChangeInfo(Paneldata pdat, PanelEvents cause)
            {
                this.PCause = cause;
                this.PDat = pdat;
            }
        }

        public delegate void changeHandler(object a, ChangeInfo info);

        public void OnModuleChange(object a, ChangeInfo EventArg)
        {
            // There may be no subscribers, in which case nothing is raised.
            if (TouchConfigChanged != null)
                TouchConfigChanged(a, EventArg);
        }

        private Paneldata ToEdit = new Paneldata();

        private Paneldata ToCompare = new Paneldata();

        /// <summary>
        /// Sizes are clamped to 320–1920 wide and 240–1080 high.
        /// </summary>
        private const int ScreenMinWidth = 320;
        private const int ScreenMaxWidth = 1920;
        private const int ScreenMinHeight = 240;
        private const int ScreenMaxHeight = 1080;

        #endregion

        #region Construction & set data

        /// <summary>
        /// Control to allow users to adjust settings for the WAG50 touchscreen panel or adjust for different monitor sizes
        /// </summary>
        public UC_TouchPanelConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Populate the control with the panel config data
        /// </summary>
        /// <param name="pDat"></param>
        public void setConfig(Paneldata pDat)
        {
            // Both copies start from the same data, so later edits are measured against what was
            // loaded.
            ToEdit = ToEdit.DoCopy(pDat);
            ToCompare = ToEdit.DoCopy(pDat);

            // Setting Checked can fire chk_TabbedPages_CheckedChanged. The copies above must
            // already be in place when it runs.
            chk_TabbedPages.Checked = pDat.PanelTabbedPages;

            mtxt_Height.Text = pDat.PanelPixelHeight.ToString();
            mtxt_Width.Text = pDat.PanelPixelWith.ToString();

            // Unchecking here fires chk_OtherPanelSize_CheckedChanged if the box was checked,
            // which raises an event.
            mtxt_Width.Enabled = mtxt_Height.Enabled = chk_OtherPanelSize.Checked = false;
        }

        /// <summary>
        /// Populate captions from external source, perhaps a language file or derived from master control
        /// </summary>
        /// <param name="Head"></param>
        /// <param name="PanelName"></param>
        /// <param name="OtherSize"></param>
        /// <param name="Height"></param>
        /// <param name="Width"></param>
        /// <param name="Tabbed"></param>
        /// <param name="pix"></param>
        /// <param name="Pinfo"></param>
        /// <param name="Padd"></param>
        /// <param name="Premove"></param>
        public void setCaptions(string Head, string PanelName, string OtherSize, string Height, string Width,
            string Tabbed, string pix, string Pinfo, string Padd, string Premove)
        {  
            groupBox1.Text = Head;
            lbl_Height.Text = Height;
            lbl_Width.Text = Width;
            chk_OtherPanelSize.Text = OtherSize;
            chk_TabbedPages.Text = Tabbed;
            lbl_pixels.Text = pix;
            lbl_info.Text = Pinfo;
        }

        #endregion
        
        #region external events
        // Allows pressing of enter key to switch to next control in tab order
        private void Commom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moving focus fires Leave on a size box, which applies the typed value.
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Change the pixel resolution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_OtherPanelSize_CheckedChanged(object sender, EventArgs e)
        {
            // This only enables the size boxes and does not change ToEdit.
            mtxt_Width.Enabled = mtxt_Height.Enabled = chk_OtherPanelSize.Checked;
            RaiseEventEmpty(PanelEvents.PanelHeight);
        }

        /// <summary>
        /// Change tabbed page status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TabbedPages_CheckedChanged(object sender, EventArgs e)
        {
            ToEdit.PanelTabbedPages = chk_TabbedPages.Checked;
            RaiseEvent(PanelEvents.PanelTabbed);
        }

        /// <summary>
        /// Check if the user exits the width control that the string has a valid number and is within min/max values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtxt_Width_Leave(object sender, EventArgs e)
        {
            ChangeWidth();
            // The host gets this event on every leave, even when ChangeWidth has already raised
            // one or the text did not parse.
            RaiseEventEmpty(PanelEvents.PanelWidth);
        }

        /// <summary>
        /// Check if the user exits the height control that the string has a valid number and is within min/max values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtxt_Height_Leave(object sender, EventArgs e)
        {
            ChangeHeight();
            RaiseEventEmpty(PanelEvents.PanelHeight);
        }

        /// <summary>
        /// Set Panel width in pixels for master conrol to process
        /// </summary>
        private void ChangeWidth()
        {
            int PixWith = 0;

            try
            {
                // Empty or non-numeric text makes Convert.ToInt32 throw. The empty catch then
                // leaves the width unchanged and raises nothing. The "0000" mask limits entry to
                // four digits.
                PixWith = Convert.ToInt32(mtxt_Width.Text);
                if (PixWith >= ScreenMinWidth && PixWith <= ScreenMaxWidth)
                {
                    ToEdit.PanelPixelWith = PixWith;
                }
                else if (PixWith > ScreenMaxWidth)
                {
                    mtxt_Width.Text = ScreenMaxWidth.ToString();
                    ToEdit.PanelPixelWith = ScreenMaxWidth;
                }
                else if (PixWith < ScreenMinWidth)
                {
                    mtxt_Width.Text = ScreenMinWidth.ToString();
                    ToEdit.PanelPixelWith = ScreenMinWidth;
                }
                RaiseEvent(PanelEvents.PanelWidth);
            }
            catch { }
        }

        /// <summary>
        /// Set Panel Height in pixels for master conrol to process
        /// </summary>
        private void ChangeHeight()
        {
            int PixHeight = 0;

            try
            {
                // Same parse and clamp as width, e.g. 1200 becomes 1080 and 200 becomes 240.
                PixHeight = Convert.ToInt32(mtxt_Height.Text);
                if (PixHeight >= ScreenMinHeight && PixHeight <= ScreenMaxHeight)
                {
                    ToEdit.PanelPixelHeight = PixHeight;
                }
                else if (PixHeight > ScreenMaxHeight)
                {
                    mtxt_Height.Text = ScreenMaxHeight.ToString();
                    ToEdit.PanelPixelHeight = ScreenMaxHeight;
                }
                else if (PixHeight < ScreenMinHeight)
                {
                    mtxt_Height.Text = ScreenMinHeight.ToString();
                    ToEdit.PanelPixelHeight = ScreenMinHeight;
                }
                RaiseEvent(PanelEvents.PanelHeight);
            }
            catch { }
        }
        #endregion

        #region UI Events

        public void RaiseEvent(PanelEvents cause)
        {
            // ToCompare holds the data as last passed to the host and is refreshed only after an
            // event is raised, so each comparison is against that last reported state.
            if (ToEdit.DoCompare(ToEdit, ToCompare))
            {
                // The event carries ToEdit itself rather than a copy, so later edits in this
                // control are visible through the PDat the host already holds.
                ChangeInfo x = new ChangeInfo(ToEdit, cause);
                this.OnModuleChange(this, x);
                ToCompare = ToCompare.DoCopy(ToEdit);
            }
        }

        public void RaiseEventEmpty(PanelEvents cause)
        {
            // Raised every time, whether or not the data differs from what was last reported.
            ChangeInfo x = new ChangeInfo(ToEdit, cause);
            this.OnModuleChange(this, x);
        }
        
        #endregion

        /// <summary>
        /// Set the size of this control when it is loaded, which is when the host first shows it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_TouchPanelConfig_Load(object sender, EventArgs e)
        {
            this.Width = 225;
            this.Height = 200;
        }

        /// <summary>
        /// Both size boxes are wired here, so focus advances whenever either box moves.
        /// </summary>
        private void mtxt_Height_LocationChanged(object sender, EventArgs e)
        {
            this.SelectNextControl(this.ActiveControl, true, true, true, true);
        }
    }
}
