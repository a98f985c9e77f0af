/*
 * Turns clicks on the palette buttons into a single PageObjectAdded event that tells a subscriber
 * which kind of page object to add. Every button built in InitializeComponent sends its Click to
 * Common_Click, which reads the button's Tag string and maps it to an AddEvents value. RaiseEvent
 * wraps that value in a ChangeInfo and passes it to AddPageObject, which invokes the event with
 * this control as sender. The setCaptions overloads replace the group, label and tooltip texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendeZo.TouchScreen
{
    public partial class UC_Touch_Objects : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UC_Touch_Objects()
        {
            InitializeComponent();
        }

        private void UC_Touch_Objects_Load(object sender, EventArgs e)
        {
            // This runs when the host first sets Visible to show it. The size set here replaces
            // the designer's 227 x 407.
            // fixed Width 
            this.Width = 225;
            this.Height = 400;
        }


        /// <summary>
        /// Each name's position is the index into the array given to setCaptions, so captions must
        /// be supplied in this order.
        /// </summary>
        private enum CaptionIndex           // Caption text elements
        {
            GroupAddObject,
            lbl_Buttons,
            lbl_Labels,
            lbl_Images,
            lbl_setValue,
            lbl_SettingVal,
            tt_Goto,
            tt_Signal,
            tt_SetValue,
            tt_TextLabel,
            tt_OnOffLabel,
            tt_ValueLabel,
            tt_PassiveImage,
            tt_ActiveImage,
            tt_UrlButton
        }
        /// <summary>
        /// The array needs at least 15 entries, because the highest index read is tt_UrlButton at
        /// 14; a shorter array throws IndexOutOfRangeException and a null array throws
        /// NullReferenceException.
        /// </summary>
        public void setCaptions(string[] captions)
        {
            GroupAddObject.Text = captions[(int)CaptionIndex.GroupAddObject];
            lbl_Buttons.Text = captions[(int)CaptionIndex.lbl_Buttons];
            lbl_Labels.Text = captions[(int)CaptionIndex.lbl_Labels];
            lbl_Images.Text = captions[(int)CaptionIndex.lbl_Images];
            toolTip1.SetToolTip(btn_Goto, captions[(int)CaptionIndex.tt_Goto]);     // "Page"
            toolTip1.SetToolTip(btn_Signal, captions[(int)CaptionIndex.tt_Signal]);
            toolTip1.SetToolTip(btn_SetValue, captions[(int)CaptionIndex.tt_SetValue]);     // "Value"
            toolTip1.SetToolTip(btn_TextLabel, captions[(int)CaptionIndex.tt_TextLabel]);    // "Text"
            toolTip1.SetToolTip(btn_OnOffLabel, captions[(int)CaptionIndex.tt_OnOffLabel]);  // "OnOff"
            toolTip1.SetToolTip(btn_ValueLabel, captions[(int)CaptionIndex.tt_ValueLabel]);  // "Value"
            toolTip1.SetToolTip(btn_PassiveImage, captions[(int)CaptionIndex.tt_PassiveImage]);    // "Image"
            toolTip1.SetToolTip(btn_ActiveImage, captions[(int)CaptionIndex.tt_ActiveImage]); // "Active image"
            toolTip1.SetToolTip(btn_InternetUrl, captions[(int)CaptionIndex.tt_UrlButton]); // "Goto Url"

        }

        /// <summary>
        /// Sets only the headline and the three section labels; the tooltips keep whatever text
        /// they already have.
        /// </summary>
        public void setCaptions(string sO_HeadLine, string sO_Buttons, string sO_Labels, string sO_Images, string sO_ValueSetting, string so_ValObjText)
        {
            GroupAddObject.Text = sO_HeadLine;
            lbl_Buttons.Text = sO_Buttons;
            lbl_Labels.Text = sO_Labels;
            lbl_Images.Text = sO_Images;
        }

        /// <summary>
        /// Label is 0 and each later member counts up by one, so ValueAdjust is 8.
        /// </summary>
        public enum AddEvents
        {
            Label = 0,
            OnOffLabel,
            ValueLabel,
            GotoButton,
            SignalButton,
            UrlButton,
            StaticImage,
            SignalImage,
            ValueAdjust
        }

        // Triggered by click on pageObject button
        private void Common_Click(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the sender is not a Button.
            Button btn= (Button)sender;
            string btnType = (string)btn.Tag;

            // Each case string must match a designer Tag exactly, including "SignaButton" as it is
            // spelled there. A tag that matches no case, including a null tag, falls through
            // without raising any event.
            switch (btnType)
            {
                case "Label":
                    RaiseEvent(AddEvents.Label);
                    break;
                case "OnOffLabel":
                    RaiseEvent(AddEvents.OnOffLabel);
                    break;
                case "ValueLabel":
                    RaiseEvent(AddEvents.ValueLabel);
                    break;
                case "GotoButton":
                    RaiseEvent(AddEvents.GotoButton);
                    break;
                case "SignaButton":
                    RaiseEvent(AddEvents.SignalButton);
                    break;
                case "ButtonInternetUrl":
                    RaiseEvent(AddEvents.UrlButton);
                    break;
                case "ButtonSetting":
                    RaiseEvent(AddEvents.ValueAdjust);
                    break;
                case "StaticImage":
                    RaiseEvent(AddEvents.StaticImage);
                    break;
                case "SignalImage":
                    RaiseEvent(AddEvents.SignalImage);
                    break;
        }
        }

        /// <summary>
        /// Raises the same ValueAdjust cause as the btn_SetValue button.
        /// </summary>
        private void Touch_ValSet_Click(object sender, EventArgs e)
        {
            RaiseEvent(AddEvents.ValueAdjust);
        }

        public event changeHandler PageObjectAdded; // Encustulated. May only hanlde or raise event
        public delegate void changeHandler(object a, ChangeInfo info);

        /// <summary>
        /// PCause is readonly, so a handler cannot change the cause it receives.
        /// </summary>
        public class ChangeInfo : EventArgs
        {
            public readonly AddEvents PCause;
            public ChangeInfo(AddEvents cause)
            {
                PCause = cause;
            }
        }

        public void AddPageObject(object a, ChangeInfo EventArg)    // Called when a signal of new TouchObject pushed is received
        {
            // If nothing has subscribed to PageObjectAdded, the call does nothing.
            if (PageObjectAdded != null)
            {
                PageObjectAdded.Invoke(a, EventArg);
            }
        }

        /// <summary>
        /// The sender passed on is always this control, whichever button was clicked.
        /// </summary>
        public void RaiseEvent(AddEvents cause)
        {
            ChangeInfo eventargs = new ChangeInfo(cause);
            AddPageObject(this, eventargs);
        }
    }
}
