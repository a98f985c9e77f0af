/*
 * Edits the properties of one selected touch-screen object in a side panel. SetConfig reads the
 * object into OrgData, shows only the controls that suit its type, fills the signal and parameter
 * lists, and then sets NewObjData from OrgData.DoCopy. Each control handler writes its change into
 * NewObjData and calls sendChanges, which raises ChangedObjectData when isDifrent reports a
 * difference from OrgData and then makes OrgData a copy of what was sent. Until a SetConfig case
 * sets NewObjData, its TpType is Nothing, and that keeps the handlers that fire while controls are
 * being filled from sending. Source and target lists come from the FunctionConfig singleton,
 * sorted by name with a "----" entry, and a selection is matched back to its Fx_Signal by name
 * before SetSignalUsed marks it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Touch_DLL.Touch_Data;
using Touch_DLL.Touch_Objects;
using Touch_DLL.Touch_Objects.Utilities;
using ConfigLoader;
using LanguageDataLoader;
using Common;
using ZendeZo.Properties;
using System.Drawing.Imaging;

namespace ZendeZo.TouchScreen
{
    /// <summary>
    /// This Control manages the list of properties of each selected object on Touch screen
    /// </summary>
    public partial class UC_ObjectProperties : UserControl
    {
        /// <summary>
        /// The three configuration and language objects come from GetInstance, so every instance of
        /// this panel reads the same signal, function and caption data.
        /// </summary>
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        /// <summary>
        /// One pen is shared by the three colour-swatch painters; each sets its own colour and a
        /// width of 6 before drawing, so none depends on what another left in it.
        /// </summary>
        private Pen myPen = new Pen(Color.Black);
        /// <summary>
        /// SetConfig copies one of these two folder settings into sRootFolder: the symbols folder
        /// for Touch_Image and the buttons folder for Touch_SignalImage.
        /// </summary>
        private string sRootFolderSymbols = "";
        private string sRootFolderButtons = "";
        private string sRootFolder = "";
        /// <summary>All textset are defined here.
        /// The strings are read from the language data.</summary>
        private static string s_prop = "";
        /// <summary>
        /// These static caption fields are shared by all instances, and each constructor writes
        /// them again through ReadCaptions; s_SignalTarget labels the target list and also Lbl_set.
        /// </summary>
        private static string s_SignalTarget = ""; //OnOffLabel and OnOffImage
        private static string s_TargetPage = "";
        /// <summary>
        /// ReadCaptions fills the five slots with FontStyle names spelled as FontStyle.ToString()
        /// returns them, which lets setStyleAndSize find a font's style by plain string comparison.
        /// </summary>
        private string[] myStyles = new string[5];
        private string s_GotoUrl = "";
        private string s_Text = "";
        private string s_OffText = "";
        private string s_SelectFunction = "";
        private string s_SelectParameter = "";
        private string s_Onlevel = "";
        private string s_Offlevel = "";
        private string s_SecondOnLevel = "";
        private string s_SecondOffLevel = "";
        private string s_Down = "";
        private string s_Up = "";
        private string s_NormalOnTimes = "";
        private string s_NormalOffTimes = "";
        private string s_CalendOnTimes = "";
        private string s_CalendOffTimes = "";
        private string s_SetValue = "";
        private string s_OnDelay = "";
        private string s_OffDelay = "";
        private string s_setPoint1 = "";
        private string s_setPoint2 = "";
        private string s_Anticipation1 = "";
        private string s_Anticipation2 = "";
        private string s_RTC = "";
        private string s_setConfigurationParameter = "";
        private string s_forcedStatusON = "";
        private string s_forcedStatusOFF = "";
        private string s_functionStatus = "";
        private string s_HeatSetpoint = "";
        private string s_CoolSetpoint = "";
        private string ts_HeatES = "";
        private string ts_CoolES = "";

        /// <summary>
        /// The filter has two description|pattern pairs: the first limits the dialog to four image
        /// extensions, the second shows every file.
        /// </summary>
        private const string ImageFilefilter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG|All files (*.*)|*.*";
        /// <summary>
        /// These lists hold the Fx_Signal objects behind the source and target combo boxes. The
        /// combos show sorted names, so item positions do not match list positions, and the
        /// handlers find the chosen signal by comparing SignalName instead of using SelectedIndex.
        /// </summary>
        private List<Fx_Signal> SourceSignals = null;
        private List<Fx_Signal> TargetSignals = null;
        private Bitmap DrawingArea;

        private TouchUtils TpUtils = new TouchUtils();
        /// <summary>
        /// Filled for navigate buttons with each page's number at the same index as that page's
        /// name in the target list.
        /// </summary>
        private int[] TargetPageNumbers = null;
        /// <summary>
        /// Sixteen custom-colour slots in the int form that ColorDialog.CustomColors takes; the
        /// constructor loads them from s_UserColors and SetColor stores the dialog's slots back
        /// after each accepted pick.
        /// </summary>
        private int[] m_UserColors = new int[16];
        /// <summary>
        /// Back colour kept for restoring: chk_NoFill puts it back when unchecked, and SetColor
        /// uses it when the dialog returns Transparent.
        /// </summary>
        private Color OldColor = Color.Black;
        /// <summary>
        /// Type name from getTouchObjectType; the selection handlers branch on this string, and for
        /// signal buttons it keeps the ON and OFF variant names even though all three map to
        /// TpObjType.Touch_SignalButton.
        /// </summary>
        private string ObjectType = "";
        /// <summary>
        /// NewObjData holds the edits in progress; OrgData is the comparison baseline, set by
        /// SetConfig and replaced by a copy of NewObjData after each send, so an edit that restores
        /// the last sent value raises no event.
        /// </summary>
        private TpObject NewObjData = new TpObject();
        private TpObject OrgData = new TpObject();
        /// <summary>
        /// This is the settings collection itself, so SetColor writes into it directly before
        /// calling Settings.Default.Save.
        /// </summary>
        private StringCollection setColors = Settings.Default.s_UserColors;

        /// <summary>Event for callings from outside </summary>
        public delegate void ObjProperties(TpObject ModifyedData);
        /// <summary>Event for callings from outside to pass the new properties</summary>
        public event ObjProperties ChangedObjectData;

        /// <summary>First this setting item is loaded</summary>
        public UC_ObjectProperties()
        {
            // The designer controls must exist before ReadCaptions writes captions and style items
            // into them.
            InitializeComponent();

            ReadCaptions();

            sRootFolderSymbols = Settings.Default.s_TouchSymbols;
            sRootFolderButtons = Settings.Default.s_TouchButtons;
            // Each stored entry must be a decimal integer string for Convert.ToInt32; the loop
            // copies as many entries as the collection holds into the 16-slot array.
            if (setColors != null)
            {
                int count = setColors.Count;
                for (int idx = 0; idx < count; idx++)
                {
                    m_UserColors[idx] = Convert.ToInt32(setColors[idx]);
                }
                // Slot 15 gets a fixed default when it loaded as zero or when there is no stored
                // collection; SetColor writes only slots 0 to 14 back to the settings.
                if (m_UserColors[15] == 0) m_UserColors[15] = 0x685239;
            }
            else
            {
                m_UserColors[15] = 0x685239;
            }
        }

        private void UC_ObjectProperties_Load(object sender, EventArgs e)
        {
            // The host hides the panel before it is first shown and shows it with Visible, which
            // is when this runs. The load size of 225 by 500 replaces the designer's 225 by 565.
            this.Width = 225;
            this.Height = 500;
        }

        /// <summary>
        /// Entry point with data form the selected object
        /// object ObjToEdit is casted to the given Object type</summary>
        /// <param name="ObjToEdit">the object to modify</param>
        public void SetConfig(object ObjToEdit, Touch_Module CurrentModule)
        {
            // Both list handlers are detached so that filling and preselecting the combos below
            // does not release or mark signals; they are attached again at the end of this method.
            cbo_SourceSignal.SelectedIndexChanged -= cbo_SourceSignal_SelectedIndexChanged;
            cbo_TargetSignal.SelectedIndexChanged -= cbo_TargetSignal_SelectedIndexChanged;

            // Every control is hidden first and each case then shows only what its type uses, so a
            // control left hidden by a case shows nothing from the previously edited object.
            HideAllElements();
            // Marking NewObjData as Nothing makes sendChanges and the list handlers do nothing
            // until the case below sets NewObjData from OrgData, so text, size, colour and check
            // changes made while filling are not sent.
            NewObjData.TpType = TpObjType.Nothing;
            // Only these five OrgData fields are cleared up front; other fields keep the previous
            // object's values unless the matching case sets them.
            OrgData.ImageOff = null;
            OrgData.ImageOn = null;
            OrgData.SignalTarget = string.Empty;
            OrgData.SignalSource = string.Empty;
            OrgData.SetFxType = string.Empty;

            // A type name that matches no case leaves all controls hidden and NewObjData marked
            // Nothing, so no edit is sent until the next SetConfig.
            ObjectType = TpUtils.getTouchObjectType(ObjToEdit);
            switch (ObjectType)
            {

                case "Touch_Label":
                    {//changeable_______________________________
                        Touch_Label lbl = (Touch_Label)ObjToEdit;
                        OrgData.BackColor = lbl.BackColor;
                        OrgData.ForeColor = lbl.ForeColor;
                        // Setting txt_Off.Text can raise txt_Off_TextChanged, which writes into
                        // the current NewObjData but sends nothing because it is still marked
                        // Nothing; NewObjData is set from OrgData a few lines later.
                        txt_Off.Text = OrgData.TextOff = lbl.Text;
                        OrgData.ObjFont = lbl.Font;

                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);

                        OrgData.TpType = TpObjType.Touch_Label;
                        // From here on sendChanges compares NewObjData against OrgData, so this
                        // must come after every OrgData field for this type has been read.
                        NewObjData = OrgData.DoCopy(OrgData);

                        lbl_OffText.Text = s_Text;
                        //enable lables
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = chk_NoFill.Visible = btn_FillColor.Visible = true;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        lbl_OffText.Visible = txt_Off.Visible = true;
                        break;
                    }
                case "Touch_Image":
                    {//changeable_______________________________
                        Touch_Image pic = (Touch_Image)ObjToEdit;
                        // An image object keeps its path in ImageOff and its size in ImgHeight and
                        // ImgWidth; the preview on btn_Image is the picture resized to the
                        // button's height and width.
                        sRootFolder = sRootFolderSymbols;
                        OrgData.ImageOff = pic.ImagePath;
                        OrgData.ImgHeight = pic.Height;
                        OrgData.ImgWidth = pic.Width;
                        if (pic.Image != null)
                        {
                            btn_Image.BackgroundImageLayout = ImageLayout.Center;
                            btn_Image.BackgroundImage = TpUtils.ResizeBitmap(pic.Image, btn_Image.Height, btn_Image.Width);
                        }
                        
                        OrgData.TpType = TpObjType.Touch_Image;
                        NewObjData =  OrgData.DoCopy(OrgData);

                        //enable double images
                        btn_Image.Visible = lbl_OffImage.Visible = true;
                    }
                    break;
                case "Touch_NavigateButton":
                    { //changeable_______________________________
                        Touch_NavigateButton NavB = (Touch_NavigateButton)ObjToEdit;
                        cbo_TargetSignal.Items.Clear();
                        string usedPage = "";
                        // Page names go into the target list in the order of Panel_Pages, and
                        // usedPage is the name equal to the button's GotoPageName; with no pages
                        // the list stays empty and no name is preselected.
                        if (CurrentModule.Panel_Pages.Count > 0)
                        {
                            int Pagecount = 0;
                            string[] PageNames = new string[CurrentModule.Panel_Pages.Count];
                            TargetPageNumbers = new int[CurrentModule.Panel_Pages.Count];
                            foreach (Touch_Page p in CurrentModule.Panel_Pages)
                            {
                                PageNames[Pagecount] = p.PageData.PageName;
                                TargetPageNumbers[Pagecount] = p.PageData.PageNumber;
                                if (PageNames[Pagecount] == NavB.GotoPageName)
                                {
                                    usedPage = PageNames[Pagecount];
                                }
                                Pagecount++;
                            }
                            cbo_TargetSignal.Items.AddRange(PageNames);
                        }
                        if (usedPage != "")
                        {
                            cbo_TargetSignal.Text = usedPage;
                        }
                        OrgData.ForeColor = NavB.ForeColor;
                        OrgData.BackColor = NavB.BackColor;
                        OrgData.PageTarget = NavB.NavigateTo;
                        OrgData.PageTargetName = NavB.GotoPageName;
                        cbo_TargetSignal.Text = OrgData.SignalTarget = NavB.NavigateTo.ToString();
                        txt_Off.Text = OrgData.TextOff = NavB.Text;
                        OrgData.ObjFont = NavB.Font;
                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);

                        OrgData.TpType = TpObjType.Touch_NavigateButton;
                        NewObjData = OrgData.DoCopy(OrgData);

                        lbl_OffText.Text = s_Text;
                        lbl_TargetSignal.Text = s_TargetPage;

                        //enable labels
                        txt_Off.Visible = lbl_OffText.Visible = true;
                        lbl_TargetSignal.Visible = cbo_TargetSignal.Visible = true;
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = btn_FillColor.Visible = true; chk_NoFill.Visible = false;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        break;
                    }
                case "Touch_URLButton":
                    {
                        Touch_URLButton UrlB = (Touch_URLButton)ObjToEdit;
                        // OrgData is replaced by a new TpObject here, so apart from the fields set
                        // below it starts from TpObject defaults rather than from the previous
                        // object.
                        OrgData = new TpObject();
                        OrgData.ForeColor = UrlB.ForeColor;
                        OrgData.BackColor = UrlB.BackColor;
                        // For URL buttons TextOff holds the target URL and TextOn the visible
                        // caption: txt_Off edits the URL under the s_GotoUrl label and txt_On
                        // edits the caption under s_Text.
                        OrgData.TextOff = UrlB.TargetUrl;
                        OrgData.ObjFont = UrlB.Font;
                        txt_On.Text = OrgData.TextOn = UrlB.Text;
                        txt_Off.Text = OrgData.TextOff;
                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);

                        OrgData.TpType = TpObjType.Touch_UrlButton;
                        NewObjData = OrgData.DoCopy(OrgData);

                        lbl_OnText.Text = s_Text;
                        lbl_OffText.Text = s_GotoUrl;
                        lbl_TargetSignal.Text = s_SignalTarget;

                        //enable labels
                        txt_Off.Visible = lbl_OffText.Visible = true;
                        txt_On.Visible = lbl_OnText.Visible = true;
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = btn_FillColor.Visible = true; chk_NoFill.Visible = false;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        break;
                    }
                case "Touch_SignalLabel":
                    {
                        Touch_SignalLabel stl = (Touch_SignalLabel)ObjToEdit;
                        OrgData.BackColor = stl.BackColor;
                        OrgData.ForeColor = stl.TextColor;
                        OrgData.FlashColor = stl.FlashColor;
                        OrgData.SignalSource = stl.SignalSource;
                        OrgData.SetFxType = stl.SetFxType;
                        txt_On.Text = OrgData.TextOn = stl.OnText;
                        txt_Off.Text = OrgData.TextOff = stl.OffText;
                        OrgData.ObjFont = stl.Font;
                        OrgData.TargetPropertyNumber = stl.TargetPropertyNumber;
                        // Checking these boxes raises rb_FlashOn and rb_FlashOff CheckedChanged,
                        // which set the blink flags on the old NewObjData without sending.
                        rb_FlashOn.Checked = OrgData.BlinkOn = stl.FlashWhenOn;
                        rb_FlashOff.Checked = OrgData.BlinkOff = stl.FlashWhenOff;

                        // The "OnOffLabel" key lists status functions; setSourceSignal detaches
                        // and attaches the source handler itself, and its preselection shows or
                        // hides the target list depending on whether the source is a Fx_CarHeating
                        // function.
                        setSourceSignal(stl.SignalSource, "OnOffLabel");
                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);
                        setButtonFlashColor(OrgData.FlashColor);

                        OrgData.TpType = TpObjType.Touch_SignalLabel;
                        NewObjData = OrgData.DoCopy(OrgData);
                        //enable labels
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = chk_NoFill.Visible = btn_FillColor.Visible = true;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        lbl_FlashColor.Visible = btn_FlashColor.Visible = true;
                        lbl_OnText.Visible = txt_On.Visible = rb_FlashOn.Visible = true;
                        lbl_OffText.Visible = txt_Off.Visible = rb_FlashOff.Visible = true;
                        lbl_SourceSignal.Visible = cbo_SourceSignal.Visible = true;
                        if (!string.IsNullOrEmpty(OrgData.SetFxType))
                        {
                            lbl_TargetSignal.Visible = false;
                            cbo_TargetSignal.Visible = false;
                        }
                        else
                        {
                            lbl_TargetSignal.Visible = false;
                            cbo_TargetSignal.Visible = false;
                        }
                        break;
                    }
                case "Touch_ValueLabel":
                    {
                        Touch_ValueLabel vlb = (Touch_ValueLabel)ObjToEdit;
                        OrgData.BackColor = vlb.BackColor;
                        OrgData.ForeColor = vlb.ForeColor;
                        OrgData.MinRange = vlb.RangeMin;
                        OrgData.MaxRange = vlb.RangeMax;
                        OrgData.Scalef = vlb.ScaleFactor;
                        OrgData.EngUnit = vlb.MeasuringUnit;
                        OrgData.SignalSource = vlb.SignalSource;
                        // Value labels choose from input functions; the range label below is built
                        // only when the parsed source has Signal_Origin 0 and a bus signal name is
                        // found for its bus, group and channel.
                        setSourceSignal(vlb.SignalSource, "Touch_ValueLabel");
                        OrgData.ObjFont = vlb.Font;
                        
                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);
                        //paint signal source
                        Fx_Signal thisSignal = new Fx_Signal();
                        thisSignal = thisSignal.ParseXferString(vlb.SignalSource);
                        if (thisSignal != null && thisSignal.Signal_Origin == 0)
                        {
                            string currSignal = mySignals.Search_DuplineSignalName(thisSignal.BusNumber, thisSignal.ChannelGroup, thisSignal.Channel);
                            if (currSignal != null)
                            {
                                cbo_SourceSignal.Text = currSignal;
                                // With MinRange 0, MaxRange 100 and EngUnit "%", the label reads
                                // "Range:0 - 100 %"; the target label is reused here as a
                                // read-only range display.
                                lbl_TargetSignal.Text = "Range:" + OrgData.MinRange.ToString() +" - " + OrgData.MaxRange.ToString() + " " + OrgData.EngUnit;
                                lbl_TargetSignal.Visible = true;
                            }
                        }

                        OrgData.TpType = TpObjType.Touch_ValueLabel;
                        NewObjData = OrgData.DoCopy(OrgData);

                        //enable labels
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = chk_NoFill.Visible = btn_FillColor.Visible = true;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        lbl_SourceSignal.Visible = cbo_SourceSignal.Visible = true;
                        break;
                    }
                // The three type names share one case and one cast, and all are stored as
                // TpObjType.Touch_SignalButton.
                case "Touch_SignalButton":
                case "Touch_SignalButtonON":
                case "Touch_SignalButtonOFF":
                    {
                        Touch_SignalButton ton = (Touch_SignalButton)ObjToEdit;
                        OrgData.ForeColor = ton.ForeColor;
                        OrgData.BackColor = ton.BackColor;
                        OrgData.SignalTarget = ton.TargetSignal;
                        OrgData.ObjFont = ton.Font;
                        OrgData.TextOff = ton.Text;
                        OrgData.SetFxType = ton.FunctionType;

                        if (OrgData.SetFxType.Equals("Fx_CarHeating"))
                        {
                            // For a Fx_CarHeating button, TargetSignalValue is kept as
                            // TargetPropertyNumber and preselects the forced-status entry in
                            // cbo_Set: 0 selects forced ON, 1 forced OFF, and any other value
                            // leaves nothing selected.
                            OrgData.TargetPropertyNumber = ton.TargetSignalValue;
                            cbo_Set.Visible = Lbl_set.Visible = true;
                            cbo_Set.DropDownStyle = ComboBoxStyle.DropDownList;
                            setSetting_CarHeatingToWriteStatus(OrgData.TargetPropertyNumber);
                        }

                        // Signal buttons choose their target from status functions; the current
                        // target is preselected by name through setTargetSignal.
                        setTargetSignal(OrgData.SignalTarget, "SignalButton");

                        txt_Off.Text = OrgData.TextOff;
                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);

                        OrgData.TpType = TpObjType.Touch_SignalButton;
                        NewObjData = OrgData.DoCopy(OrgData);

                        cbo_TargetSignal.Visible = true;
                        lbl_OffText.Text = s_Text;
                        lbl_TargetSignal.Text = s_SelectFunction;
                        Lbl_set.Text = s_SignalTarget;

                        //enable labels
                        txt_Off.Visible = lbl_OffText.Visible = true;
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = btn_FillColor.Visible = true; chk_NoFill.Visible = false;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        lbl_TargetSignal.Visible = true;
                        break;
                    }
                case "Touch_SignalImage":
                    {// OFF image   _______ON image
                        //source & target are switched because of the handling of
                        //multistate images as outputs
                        Touch_SignalImage sti = (Touch_SignalImage)ObjToEdit;
                        // Image previews use the buttons folder; the on and off pictures are each
                        // copied into a new Bitmap for OrgData, and a missing picture leaves that
                        // bitmap null and its preview empty.
                        sRootFolder = sRootFolderButtons;
                        OrgData.ImageOff = sti.ImageOff;
                        OrgData.ImageOn = sti.ImageOn;
                        OrgData.ImgHeight = sti.Height;
                        OrgData.ImgWidth = sti.Width;
                        OrgData.SignalTarget = sti.SignalTarget;
                        OrgData.SignalSource = sti.SignalSource;
                        btn_Image.BackgroundImage = null;
                        btn_Image.Refresh();
                        
                        if (sti.PictureOff != null && sti.PictureOff.Image != null)
                        {
                            btn_Image.BackgroundImageLayout = ImageLayout.Center;
                            OrgData.BitmapOff = new Bitmap(sti.PictureOff.Image);
                            btn_Image.BackgroundImage = TpUtils.ResizeBitmap(sti.PictureOff.Image, btn_Image.Height, btn_Image.Width); 
                        }
                        else
                        {
                            OrgData.BitmapOff = null;
                            btn_Image.BackgroundImage =null ;
                        }
                        if (sti.PictureOn != null && sti.PictureOn.Image != null)
                        {
                            OrgData.BitmapOn = new Bitmap(sti.PictureOn.Image);
                            btn_ImageOn.BackgroundImage = TpUtils.ResizeBitmap(sti.PictureOn.Image, btn_Image.Height, btn_Image.Width);
                            btn_ImageOn.BackgroundImageLayout = ImageLayout.Center;
                        }
                        else
                        {
                            OrgData.BitmapOn = null;
                            btn_ImageOn.BackgroundImage = null;
                        }

                        // Both lists of a signal image are filled with status outputs, so the same
                        // function can appear as source and as target.
                        setSourceSignal(OrgData.SignalSource, "Touch_SignalImage");
                        setTargetSignal(OrgData.SignalTarget, "Touch_SignalImage");
                        
                        OrgData.TpType = TpObjType.Touch_SignalImage;
                        NewObjData = OrgData.DoCopy(OrgData);

                        //enable double images
                        lbl_TargetSignal.Text = s_SignalTarget;
                        btn_Image.Visible = btn_ImageOn.Visible = true;
                        lbl_OnImage.Visible = lbl_OffImage.Visible = true;
                        lbl_SourceSignal.Visible = cbo_SourceSignal.Visible = true;
                        lbl_TargetSignal.Visible = cbo_TargetSignal.Visible = true;
                        break;
                    }
                case "Touch_ValueSet":
                    {
                        Touch_ValueSet vs = (Touch_ValueSet)ObjToEdit;
                        OrgData.ForeColor = vs.ForeColor;
                        OrgData.BackColor = vs.BackColor;
                        txt_Off.Text = OrgData.TextOff = vs.Text;
                        OrgData.ObjFont = vs.Font;
                        OrgData.SignalSource = "";
                        OrgData.SignalTarget = "";
                        // TargetFxId is the index of the linked function; the setting fields below
                        // are read only when it is zero or more.
                        OrgData.TargetFxId = vs.TargetFxId;
                        // A negative TargetFxId means no function is linked. The type is then
                        // reset to NotSet on the screen object itself as well as in OrgData, and
                        // its range and property fields are not read.
                        if (OrgData.TargetFxId >= 0)
                        {
                        	OrgData.SettingType = vs.SettingType;
                        	OrgData.TargetPropertyNumber = vs.TargetPropertyNumber;
                        	OrgData.TargetPropertyIndex = vs.TargetPropertyIndex;
                        	OrgData.MinRange = vs.AnalinkRangeMin;
                        	OrgData.MaxRange = vs.AnaLinkRangeMax;
                        	OrgData.Scalef = vs.AnaLinkScaleFactor;
                        	OrgData.EngUnit = vs.EngUnit;
                        }
                        else
                        {
                        	OrgData.SettingType = vs.SettingType = Touch_ValueSet.SetTypes.NotSet;
                        }
                        setStyleAndSize(OrgData.ObjFont);
                        setButtonForeColor(OrgData.ForeColor);
                        SetButtonBackColor(OrgData.BackColor);
                        lbl_SourceSignal.Text = s_SelectFunction;
                        lbl_TargetSignal.Text = s_SelectParameter;
                        // SourceId rebuilds a transfer string from the function index so
                        // setSourceSignal can preselect that function: with TargetFxId 7 it is
                        // "1,7,0".
                        String SourceId = "1," + OrgData.TargetFxId + ",0";
                        // This switches on vs.SettingType, which the branch above may have just
                        // set to NotSet. The setSetting_ calls run while NewObjData is still
                        // marked Nothing, so their preselections report nothing.
                        switch (vs.SettingType)
                        {
                            case Touch_ValueSet.SetTypes.NotSet:
                                setSourceSignal("", "ValueSet");
                                break;
                            case Touch_ValueSet.SetTypes.AnaLinkLevel:
                                setSourceSignal(SourceId, "ValueSet");
                                setSetting_AnaLink(OrgData.TargetPropertyNumber);
                                break;
                            case Touch_ValueSet.SetTypes.TempControl:
                                setSourceSignal(SourceId, "ValueSet");
                                setSetting_TempControl(OrgData.TargetPropertyNumber);
                                break;
                            case Touch_ValueSet.SetTypes.TimeDelay:
                                setSourceSignal(SourceId, "ValueSet");
                                setSetting_Timedelay(OrgData.TargetPropertyNumber);
                                break;
                            case Touch_ValueSet.SetTypes.Realtime:
                            	cbo_Set.Visible = true;
                            	Lbl_set.Visible = true;
                            	setSourceSignal(SourceId, "ValueSet");
                            	// A real-time setting restores two selections:
                            	// TargetPropertyNumber picks one of the four time lists and
                            	// TargetPropertyIndex picks the value within it in cbo_Set.
                            	setSetting_Realtime(OrgData.TargetFxId, OrgData.TargetPropertyNumber, OrgData.TargetPropertyIndex);
                            	break;
                        	case Touch_ValueSet.SetTypes.CarHeating:
                            	setSourceSignal(SourceId, "ValueSet");
                            	setSetting_CarHeating(OrgData.TargetPropertyNumber);
                            	break;
                            case Touch_ValueSet.SetTypes.Calendar:
                            	setSourceSignal(SourceId, "ValueSet");
                            	// Calendar settings are chosen by TargetPropertyIndex within the
                            	// list the function itself returns, not by TargetPropertyNumber.
                            	setSetting_Calendar(OrgData.TargetFxId, OrgData.TargetPropertyIndex);
                            	break;
                            // Any other setting type hides the value selector and leaves the
                            // parameter list empty.
                            default:
                        		cbo_Set.Visible = false;
                        		Lbl_set.Visible = false;
                        		cbo_TargetSignal.Items.Clear();
                        		break;
                        }

                        OrgData.TpType = TpObjType.Touch_ValueSet;
                        NewObjData = OrgData.DoCopy(OrgData);

                        //enable labels
                        lbl_OffText.Text = s_Text;
                        lbl_OffText.Visible = true;
                        txt_Off.Visible = true;
                        cbo_SourceSignal.Visible = true;
                        lbl_ForColor.Visible = btn_Forecolor.Visible = true;
                        lbl_fill.Visible = btn_FillColor.Visible = true; chk_NoFill.Visible = false;
                        lbl_TextSize.Visible = num_TextSize.Visible = true;
                        lbl_TxtStyle.Visible = lb_TextStyles.Visible = true;
                        break;
                    }
            } // switch
            
            // Update repaints the panel at once so the newly shown controls and swatches appear
            // before the handlers are attached again.
            this.Update();
            
            cbo_SourceSignal.SelectedIndexChanged += cbo_SourceSignal_SelectedIndexChanged;
            cbo_TargetSignal.SelectedIndexChanged += cbo_TargetSignal_SelectedIndexChanged;
        
        }

        /// <summary>Subroutine to fill the source signal checkbox</summary>
        /// <param name="Ssignal"></param>
        private void setSourceSignal(String Ssignal, String ObjectType)
        {
            // The handler is detached while the list is rebuilt and preselected, so filling the
            // list does not count as a user choice; it is attached again at the end of this
            // method.
            cbo_SourceSignal.SelectedIndexChanged -= cbo_SourceSignal_SelectedIndexChanged;
            
            cbo_SourceSignal.Items.Clear();
            SourceSignals = null;
            // AllowCancKey is the editor's static flag that the text boxes clear on Enter;
            // rebuilding the list sets it again.
            TouchSc_Editor.AllowCancKey = true;
            // The ObjectType argument is a list key, not always the object's type name:
            // "OnOffLabel" gives status functions, "Touch_ValueLabel" inputs, "Touch_SignalImage"
            // status outputs, and "ValueSet" four function groups.
            switch (ObjectType)
            {
                case "OnOffLabel":
                    SourceSignals = myFunctions.GetFunctionsByType(FunctionTypes.StatusFunction);
                    break;
                case "Touch_ValueLabel":
                    SourceSignals = myFunctions.GetFunctionsByType(FunctionTypes.Input);
                    break;
                case "Touch_SignalImage":
                    SourceSignals = myFunctions.GetFunctionsByType(FunctionTypes.StatusOutput);
                    break;
                case "ValueSet":
                    // Each InsertRange at index 0 puts its group before the earlier ones, so the
                    // list ends up as Timer, Watch, Calendar, then AnaLinkOut functions; the names
                    // are sorted for display, so this order matters only in the handler's name
                    // lookup, where the first match wins.
                    SourceSignals = new List<Fx_Signal>();
                    SourceSignals.InsertRange(0, myFunctions.GetFunctionsByType(FunctionTypes.AnaLinkOut));
                    SourceSignals.InsertRange(0, myFunctions.GetFunctionsByType(FunctionTypes.Fx_Calendar));
                    SourceSignals.InsertRange(0,myFunctions.GetFunctionsByType(FunctionTypes.Fx_Watch));
                    SourceSignals.InsertRange(0,myFunctions.GetFunctionsByType(FunctionTypes.Fx_Timer));
                    break;
            }

            // The "----" entry is a real list member, so choosing it in the combo is matched by
            // name like any signal and its encoded form is stored as the source.
            Fx_Signal blankSource = new Fx_Signal();
            blankSource.SignalName = "----";
            SourceSignals.Insert(0, blankSource);

            List<string> signalNames = new List<string>();
            int size = SourceSignals.Count;
            foreach (Fx_Signal sig in SourceSignals)
            {
                signalNames.Add(sig.SignalName);
            }

            // The names are copied into an array and sorted before display, so the combo order
            // depends on the names alone and not on the order the functions were returned.
            string[] names = new string[size];
            signalNames.CopyTo(names);
            Array.Sort(names);
            cbo_SourceSignal.Items.AddRange(names);

            // Prepare Source Data
            if (Ssignal != null && Ssignal != "")
            {
                Fx_Signal findFx = new Fx_Signal();
                // ParseXferString returns null when the string cannot be parsed; in that case both
                // the combo text and OrgData.SignalSource are cleared.
                findFx = findFx.ParseXferString(Ssignal);
                if (findFx != null)
                {
                    cbo_SourceSignal.Text = findFx.GetName(findFx);

                    // Only a Fx_CarHeating source shows the target list with the parameter
                    // caption; any other parsed source hides it.
                    Type calledFxType = myFunctions.GetFunctionType(findFx.Fx_ID);
                    if (calledFxType != null && calledFxType.Name == "Fx_CarHeating")
                    {
                        lbl_TargetSignal.Text = LanguageHolder.GetText("s_SelectParam", "Select parameter");
                        lbl_TargetSignal.Visible = true; cbo_TargetSignal.Visible = true;
                    }
                    else
                    {
                        cbo_TargetSignal.Visible = false;
                        lbl_TargetSignal.Visible = false;
                    }
                }
                else
                {
                    cbo_SourceSignal.Text = OrgData.SignalSource = "";
                }
            }

            cbo_SourceSignal.SelectedIndexChanged += cbo_SourceSignal_SelectedIndexChanged;
        }

        /// <summary>select a another signal source</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbo_SourceSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous source is parsed from NewObjData before it is overwritten, so it can be
            // released; oldSignalSource serves only as the object the SetSignalUsed calls are made
            // on.
            Fx_Signal oldSignalSource = new Fx_Signal();
            Fx_Signal oldSignalTarget = new Fx_Signal();
            oldSignalTarget = oldSignalSource.ParseXferString(NewObjData.SignalSource);
            // Selections while NewObjData is marked Nothing, or with no item selected, change
            // nothing.
            if (NewObjData.TpType != TpObjType.Nothing && cbo_SourceSignal.SelectedIndex >= 0)
            {
                //Prepare Source Data
                string Name = cbo_SourceSignal.Text;
                Fx_Signal SelectSignal = new Fx_Signal();
                if (Name != "")
                {
                    // The previous source is released only when the chosen name is found in
                    // SourceSignals; if no name matches, SelectSignal stays a new Fx_Signal and
                    // that is what gets encoded.
                    foreach (Fx_Signal x in SourceSignals)
                    {
                        if (x.SignalName == Name)
                        {
                            oldSignalSource.SetSignalUsed(oldSignalTarget, false, -1);
                            SelectSignal = x.GetCopy(x);
                            break;
                        }
                    }
                }

                // getTouchTargetSignal turns the chosen signal into the string form stored on the
                // object, the same form setSourceSignal parses when the object is edited again.
                NewObjData.SignalSource = SelectSignal.getTouchTargetSignal(SelectSignal);

                // In each branch the change is sent first and the new signal is marked used
                // afterwards with the same -1 argument used for sources.
                if (ObjectType == "Touch_SignalImage")
                {
                    sendChanges();
                    oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                }
                else if (ObjectType == "Touch_SignalLabel")
                {
                	lbl_TargetSignal.Visible = false;
                    cbo_TargetSignal.Visible = false;
                    // For a signal label, only a Fx_CarHeating function changes SetFxType;
                    // choosing any other function leaves SetFxType as it was.
                    int calIdx = SelectSignal.Fx_ID;
                    if (calIdx >= 0)
                    {
                        Type calledFxType = myFunctions.GetFunctionType(calIdx);
                        if (calledFxType != null)
                        {
                            if (calledFxType.Name == "Fx_CarHeating")
                            {
                                NewObjData.SetFxType = "Fx_CarHeating";
                            }
                        }
                    }
                    sendChanges();
                    oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                }
                else if (ObjectType == "Touch_ValueLabel")
                {
                    //Get signal details
                    int Min = 0, Max = 0, Factor = 0;
                    string Unit = "";
                    // A value label takes its range from the signal linked to the chosen function:
                    // if Get_SignalParams gives Min 0, Max 50 and Unit "C", the label reads
                    // "Range:0 - 50 C" and those four values are stored.
                    int AnaLinkID = myFunctions.GetAnaLinkSignalId(SelectSignal.Fx_ID);
                    mySignals.Get_SignalParams(AnaLinkID, ref Min, ref Max, ref Factor, ref Unit);
                    NewObjData.MinRange = Min;
                    NewObjData.MaxRange = Max;
                    NewObjData.Scalef = Factor;
                    NewObjData.EngUnit = Unit;
                    lbl_TargetSignal.Text = "Range:" + NewObjData.MinRange.ToString() + " - " + NewObjData.MaxRange.ToString() + " " + NewObjData.EngUnit;
                    lbl_TargetSignal.Visible = true;
                    sendChanges();
                    oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                
                }
                else if ( ObjectType =="Touch_ValueSet")
                {
                	// Any earlier value selector is hidden first; of the branches below only the
                	// real-time one can show it again once a parameter is chosen.
                	cbo_Set.Visible = false;
                    Lbl_set.Visible = false;
                    int CalIdx = SelectSignal.Fx_ID;
                    if (CalIdx >= 0)
                    {
                        Type calledFxType = myFunctions.GetFunctionType(CalIdx);
                        if (calledFxType != null)
                        {
                            // These are separate if statements, but a Type has one Name, so at
                            // most one branch runs for a given function.
                            if (calledFxType.Name == "Fx_AnaLink")
                            {
                                // The parameter list is filled with no selection (-1), so the user
                                // must pick a level; SettingType is set right after so that pick
                                // is stored by the target handler.
                                setSetting_AnaLink(-1);
                                NewObjData.SettingType = Touch_ValueSet.SetTypes.AnaLinkLevel;
                                NewObjData.TargetFxId = SelectSignal.Fx_ID;
                                int AnaLinkID = myFunctions.GetAnaLinkSignalId(CalIdx);
                            	// When no linked signal is found, the range values already in
                            	// NewObjData are kept.
                            	if (AnaLinkID >= 0)
                            	{
                            		int Min = 0, Max = 0, Factor = 0;
                            		string Unit = "";
                            		mySignals.Get_SignalParams(AnaLinkID, ref Min, ref Max, ref Factor, ref Unit);
                            		NewObjData.MinRange = Min;
                            		NewObjData.MaxRange = Max;
                            		NewObjData.Scalef = Factor;
                            		NewObjData.EngUnit = Unit;
                            	}
                                sendChanges();
                                oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                            }
                            if (calledFxType.Name == "Fx_Calendar")
                            {
                                setSetting_Calendar(SelectSignal.Fx_ID, -1);
                                NewObjData.SettingType = Touch_ValueSet.SetTypes.Calendar;
                                NewObjData.TargetFxId = SelectSignal.Fx_ID;
                                // Calendar selections are stored in TargetPropertyIndex by the
                                // target handler, so the property number is reset to 0 here.
                                NewObjData.TargetPropertyNumber = 0;
                                sendChanges();
                                oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                            }
                            if (calledFxType.Name == "Fx_Watch")
                            {
                                setSetting_Realtime(SelectSignal.Fx_ID, -1, -1);
                                NewObjData.SettingType = Touch_ValueSet.SetTypes.Realtime;
                                NewObjData.TargetFxId = SelectSignal.Fx_ID;
                                sendChanges();
                                oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                            }
                            if (calledFxType.Name == "Fx_CarHeating")
                            {
                                setSetting_CarHeating(-1);
                                NewObjData.SettingType = Touch_ValueSet.SetTypes.CarHeating;
                                NewObjData.TargetFxId = SelectSignal.Fx_ID;
                                int AnaLinkID = myFunctions.GetAnaLinkSignalId(CalIdx);
                            	if (AnaLinkID >= 0)
                            	{
                            		int Min = 0, Max = 0, Factor = 0;
                            		string Unit = "";
                            		mySignals.Get_SignalParams(AnaLinkID, ref Min, ref Max, ref Factor, ref Unit);
                            		NewObjData.MinRange = Min;
                            		NewObjData.MaxRange = Max;
                            		NewObjData.Scalef = Factor;
                            		NewObjData.EngUnit = Unit;
                            		// Car heating and temperature control also set a write range
                            		// of 0 to 255, but only when a linked signal is found.
                            		NewObjData.SetRangeMin = 0;
                            		NewObjData.SetRangeMax = 255;
                            	}
                                sendChanges();
                                oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                            }
                            if (calledFxType.Name == "Fx_TempControl")
                            {
                            	setSetting_TempControl(-1);
                                NewObjData.SettingType = Touch_ValueSet.SetTypes.TempControl;
                                NewObjData.TargetFxId = SelectSignal.Fx_ID;
                                int AnaLinkID = myFunctions.GetAnaLinkSignalId(CalIdx);
                                if (AnaLinkID >= 0)
                                {
                            		int Min = 0, Max = 0, Factor = 0;
                            		string Unit = "";
                            		mySignals.Get_SignalParams(AnaLinkID, ref Min, ref Max, ref Factor, ref Unit);
                            		NewObjData.MinRange = Min;
                            		NewObjData.MaxRange = Max;
                            		NewObjData.Scalef = Factor;
                            		NewObjData.EngUnit = Unit;
                            		NewObjData.SetRangeMin = 0;
                            		NewObjData.SetRangeMax = 255;
                            	}
                                sendChanges();
                                oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                            }
                            if (calledFxType.Name == "Fx_Timer")
                            {
                                setSetting_Timedelay(-1);
                                NewObjData.SettingType = Touch_ValueSet.SetTypes.TimeDelay;
                                NewObjData.TargetFxId = SelectSignal.Fx_ID;
                                sendChanges();
                                oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                            }
                        }
                    }
                    else
                    {
                        // A negative function index stores TargetFxId -1 and empties the parameter
                        // list, the same state SetConfig treats as no linked function.
                        oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                        NewObjData.TargetFxId = -1;
                        cbo_TargetSignal.Items.Clear();
                        sendChanges();
                    }
                }
            }
        }

        private void setTargetSignal(String Tsignal, String ObjectType)
        {
            // Only "SignalButton" (status functions) and "Touch_SignalImage" (status outputs) are
            // handled as list keys.
            cbo_TargetSignal.Items.Clear();
            TargetSignals = null;

            switch (ObjectType)
            {
                case "SignalButton":
                    TargetSignals = myFunctions.GetFunctionsByType(FunctionTypes.StatusFunction);
                    break;
                case "Touch_SignalImage":
                    TargetSignals = myFunctions.GetFunctionsByType(FunctionTypes.StatusOutput);
                    break;
            }

            // The "----" entry is added and the names sorted in the same way as in
            // setSourceSignal.
            Fx_Signal blankSource = new Fx_Signal();
            blankSource.SignalName = "----";
            TargetSignals.Insert(0, blankSource);

            List<string> signalNames = new List<string>();
            int size = TargetSignals.Count;
            foreach (Fx_Signal sig in TargetSignals)
            {
                signalNames.Add(sig.SignalName);
            }
            string[] names = new string[size];
            signalNames.CopyTo(names);
            Array.Sort(names);
            cbo_TargetSignal.Items.AddRange(names);  

            //Prepare Target Data
            if (Tsignal != null && Tsignal != "")
            {
                Fx_Signal findFx = new Fx_Signal();
                // ParseConfig reports success as a bool and fills findFx through the ref argument;
                // on failure the combo and OrgData.SignalTarget are cleared.
                if (findFx.ParseConfig(Tsignal, ref findFx))
                {
                    string usedName = findFx.GetName(findFx);
                    if (ObjectType == "Touch_SignalImage")
                    {
                        // The target string is comma separated with the function index in its
                        // second field: for "1,5,1" index 5 is looked up, and if it is a
                        // Fx_Rollerblind the last field 1 selects Down in cbo_Set.
                        string[] tsignal = Tsignal.Split(',');
                        if (tsignal.Length > 1)
                        {
                            int calIdx = Convert.ToInt16(tsignal[1], 10);
                            if (calIdx > -1)
                            {
                                Type calledFxType = myFunctions.GetFunctionType(calIdx);
                                if (calledFxType != null)
                                {
                                    if (calledFxType.Name == "Fx_Rollerblind")
                                    {
                                        setSetting_Rollerblind(Convert.ToInt16(tsignal[tsignal.Length - 1], 10));
                                        // A third field of "1" also drops the first four
                                        // characters of the display name before it is matched in
                                        // the list; Convert.ToInt16 throws FormatException if a
                                        // field is not a number.
                                        if (tsignal[2] =="1") usedName = usedName.Substring(4, usedName.Length - 4);
                                    }
                                }
                            }
                        }
                    }
                    // Returning here skips the else branch that clears the target.
                    cbo_TargetSignal.Text = usedName;
                    return;
                }
                else
                {
                    cbo_TargetSignal.Text = OrgData.SignalTarget = "";
                }
            }
        }

        /// <summary>select a another signal target</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbo_TargetSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fx_Signal oldSignalSource = new Fx_Signal();
            Fx_Signal oldSignalTarget = new Fx_Signal();
            oldSignalTarget = oldSignalSource.ParseXferString(NewObjData.SignalTarget);
            // The previous target is released with the -2 argument before any check, so this
            // release also happens when the selection is cleared or NewObjData is marked Nothing.
            oldSignalSource.SetSignalUsed(oldSignalTarget, false, -2);

            // From here the selection is interpreted by object type: a signal for images and
            // buttons, a page name for navigate buttons, and a property number or index for value
            // setters.
            if (NewObjData.TpType != TpObjType.Nothing && cbo_TargetSignal.SelectedIndex >= 0)
            {
                //Prepare Target Data
                if (ObjectType == "Touch_SignalImage")
                {
                    string Name = cbo_TargetSignal.Text;
                    Fx_Signal SelectSignal = new Fx_Signal();
                    if (Name != "")
                    {
                        foreach (Fx_Signal x in TargetSignals)
                        {
                            if (x.SignalName == Name)
                            {
                                SelectSignal = x.GetCopy(x);
                                // Only the first signal with the chosen name is used; if its
                                // function type is unknown the loop stops and the copied signal is
                                // still stored below.
                                int calIdx = SelectSignal.Fx_ID;
                                Type calledFxType = myFunctions.GetFunctionType(calIdx);
                                if (calledFxType == null) break;
                                if (calledFxType.Name == "Fx_Rollerblind")
                                {
                                    // SignalTarget is set before setSetting_Rollerblind(0) because
                                    // selecting Up raises cbo_Set_SelectedIndexChanged, which
                                    // reads NewObjData.SignalTarget to rewrite its third field.
                                    NewObjData.SignalTarget = SelectSignal.getTouchTargetSignal(SelectSignal);
                                    setSetting_Rollerblind(0);
                                    break;
                                }
                                else
                                {
                                    cbo_Set.Visible = false;
                                    Lbl_set.Visible = false;
                                }
                                break;
                            }
                        }
                    }
                    // The chosen signal is encoded into SignalTarget again here, after the
                    // rollerblind handling above.
                    NewObjData.SignalTarget = SelectSignal.getTouchTargetSignal(SelectSignal);
                    sendChanges();
                    oldSignalSource.SetSignalUsed(SelectSignal, true, -1);
                }
                else if (ObjectType == "Touch_SignalButton" || ObjectType == "Touch_SignalButtonON" || ObjectType == "Touch_SignalButtonOFF")
                {
                    string Name = cbo_TargetSignal.Text;
                    Fx_Signal SelectSignal = new Fx_Signal();
                    if (Name != "")
                    {
                        foreach (Fx_Signal x in TargetSignals)
                        {
                            if (x.SignalName == Name)
                            {
                                SelectSignal = x.GetCopy(x);
                                break;
                            }
                        }
                    }
                    NewObjData.SignalTarget = SelectSignal.getTouchTargetSignal(SelectSignal);
                    
                    // A Fx_CarHeating target turns cbo_Set into a fixed list of forced ON and OFF
                    // with nothing selected; any other known function clears SetFxType and hides
                    // it, and an unknown type leaves both as they were.
                    Type calledFxType = myFunctions.GetFunctionType(SelectSignal.Fx_ID);
                    if (calledFxType != null)
                    {
                        if (calledFxType.Name.Equals("Fx_CarHeating"))
                        {
                            NewObjData.SetFxType = "Fx_CarHeating";
                            Lbl_set.Visible = cbo_Set.Visible = true;
                            cbo_Set.DropDownStyle = ComboBoxStyle.DropDownList;
                            setSetting_CarHeatingToWriteStatus(-1);
                        }
                        else
                        {
                            Lbl_set.Visible = cbo_Set.Visible = false;
                            NewObjData.SetFxType = "";
                            cbo_Set.DropDownStyle = ComboBoxStyle.DropDown;
                        }
                    }
                    sendChanges();
                    oldSignalSource.SetSignalUsed(SelectSignal, true, -1);

                }
                else if (ObjectType == "Touch_NavigateButton" )
                {
                    // A navigate button stores only the chosen page name; PageTarget keeps its
                    // value from SetConfig.
                    NewObjData.PageTargetName = cbo_TargetSignal.Text;
                    sendChanges();
                    oldSignalSource.SetSignalUsed(oldSignalSource, true, -1);
                    
                }
                else if (ObjectType == "Touch_SignalLabel" && NewObjData.SettingType.ToString().Equals("CarHeating"))
                {
                	NewObjData.TargetPropertyNumber = cbo_TargetSignal.SelectedIndex;
                	sendChanges();
                }
            
                else if (ObjectType == "Touch_ValueSet")
                {
                	// For value setters the selected index is stored by setting type: in
                	// TargetPropertyIndex for calendars and in TargetPropertyNumber for the
                	// others, with car heating fixed at 0.
                	if (NewObjData.SettingType == Touch_ValueSet.SetTypes.Calendar)
                	{
                    	NewObjData.TargetPropertyIndex = cbo_TargetSignal.SelectedIndex;
                	}
                	else if (NewObjData.SettingType == Touch_ValueSet.SetTypes.Realtime)
                	{
                    	// Picking a real-time list stores its index and loads that list's values
                    	// into cbo_Set; with no values, Lbl_set shows "No Settings" in red and
                    	// cbo_Set keeps its previous items.
                    	NewObjData.TargetPropertyNumber = cbo_TargetSignal.SelectedIndex;
                    	string[] settings = myFunctions.GetRealTimeSetting(NewObjData.TargetFxId, cbo_TargetSignal.SelectedIndex);
                    	if(settings !=null && settings.Length > 0)
                    	{
                    		cbo_Set.Items.Clear();
                    		cbo_Set.Items.AddRange(settings);
                    		// Selecting the first value raises cbo_Set_SelectedIndexChanged, which
                    		// stores TargetPropertyIndex 0 and sends the change, so the
                    		// sendChanges below usually finds nothing new.
                    		cbo_Set.SelectedIndex = 0;
                    		Lbl_set.Text = s_SignalTarget;
                    		Lbl_set.ForeColor = Color.Black;
                    		cbo_Set.Visible = true;
                    		Lbl_set.Visible = true;
                    	}
                    	else
                    	{
                    		Lbl_set.ForeColor = Color.Red;
                    		Lbl_set.Text ="No Settings";
                    		Lbl_set.Visible = true;
                    	}
                	}
                	else if (NewObjData.SettingType == Touch_ValueSet.SetTypes.CarHeating)
                	{
                    	// The car heating list has a single "Setup" entry, so its property number
                    	// is 0.
                    	NewObjData.TargetPropertyNumber = 0;
                	}
                	else
                	{
                    	// For analog link, temperature control and time delay the index equals the
                    	// number prefixed to the item: choosing "2: Secondary On level" stores 2.
                    	NewObjData.TargetPropertyNumber = cbo_TargetSignal.SelectedIndex;
                   	}
                    
                    sendChanges();
                    oldSignalSource.SetSignalUsed(oldSignalSource, true, -1);
                }
            }
        }

        /// <summary>Turns OFF all controls used in this dialog</summary>
        private void HideAllElements()
        {
            // The property-number combo cbo_ParamNo is hidden here and no case in SetConfig shows
            // it.
            lbl_fill.Visible = btn_FillColor.Visible = chk_NoFill.Visible = false;
            lbl_ForColor.Visible = btn_Forecolor.Visible = false;
            lbl_FlashColor.Visible = btn_FlashColor.Visible = false;
            lbl_TextSize.Visible = num_TextSize.Visible = false;
            lbl_TxtStyle.Visible = lb_TextStyles.Visible = false;
            lbl_OnText.Visible = txt_On.Visible = rb_FlashOn.Visible = false;
            lbl_OffText.Visible = txt_Off.Visible = rb_FlashOff.Visible = false;
            lbl_SourceSignal.Visible = cbo_SourceSignal.Visible = false;
            lbl_TargetSignal.Visible = cbo_TargetSignal.Visible = false;
            lbl_OnImage.Visible = lbl_OffImage.Visible = false;
            btn_Image.Visible = btn_ImageOn.Visible = false;
            cbo_Set.Visible = false;
            Lbl_set.Visible = false;
            cbo_ParamNo.Visible = false;
        }

        /// <summary>open a colordialog. After successful color choice the changes are sent to the caller</summary>
        private bool SetColor(ref Color col)
        {
            // OldColor is taken from the back colour even when the fore or flash colour is being
            // picked.
            OldColor = NewObjData.BackColor;
            Color newColor = new Color();
            colorDialog1.SolidColorOnly = true;
            colorDialog1.FullOpen = true;
            colorDialog1.Color = col;
            colorDialog1.CustomColors = m_UserColors;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // A transparent result is replaced by OldColor, so the fill is made transparent
                // only through chk_NoFill.
                if (isTransParent(colorDialog1.Color)) newColor = OldColor;
                else newColor = colorDialog1.Color;
                // If the box was checked, unchecking it raises chk_NoFill_CheckedChanged, which
                // writes OldColor into NewObjData.BackColor and sends before the caller stores its
                // own colour.
                chk_NoFill.Checked = false;
                col = newColor;
                // The custom colours edited in the dialog become the new slots; the first 15 are
                // written to settings as decimal strings and saved.
                m_UserColors = colorDialog1.CustomColors;
                for (int idx = 0; idx < 15; idx++)
                {
                    setColors[idx] = m_UserColors[idx].ToString();
                }
                Settings.Default.Save();
                return true;
            }
            // On cancel nothing is returned through col, and the callers change nothing.
            return false;
        }

        /// <summary>open color dialog</summary>
        private void btn_BackColor_Click(object sender, EventArgs e)
        {
            // The picked colour is stored in NewObjData, shown on the swatch and sent; a cancelled
            // dialog leaves all three untouched.
            Color backGroundColor = NewObjData.BackColor;

            if(SetColor(ref backGroundColor))
            {
                NewObjData.BackColor = backGroundColor;
                SetButtonBackColor(backGroundColor);
                sendChanges();
            }
        }

        private void SetButtonBackColor(Color backGroundColor)
        {
            // The solid-colour panel keeps the chosen colour; the fill button shows that panel's
            // background image with a 6-pixel line drawn across it at y 28 in the new colour.
            pan_solidColor.BackColor = backGroundColor;
            if (backGroundColor != Color.Transparent)
            {
                // The button's image is the panel's background image itself, so drawing on it
                // changes the picture of both, and each call draws over the previous line.
                btn_FillColor.Image = pan_solidColor.BackgroundImage;
                myPen.Color = backGroundColor;

                DrawingArea = new Bitmap(32, 32, PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(btn_FillColor.Image);
                myPen.Width = 6;
                g.DrawLine(myPen, 1, 28, 31, 28);
                g.Dispose();
                btn_FillColor.Invalidate();
                
                chk_NoFill.Checked = false;
                return;
            }
            else
            {
                // Transparent shows the transparent pattern and checks chk_NoFill, whose handler
                // then stores Transparent and OldColor, sending only when NewObjData is not marked
                // Nothing.
                btn_FillColor.Image = pan_transp.BackgroundImage;
                chk_NoFill.Checked = true;
            }
        }

        /// <summary>open color dialog</summary>
        private void btn_Forecolor_Click(object sender, EventArgs e)
        {
            Color foreGroundColor = NewObjData.ForeColor;

            if (SetColor(ref foreGroundColor))
            {
                NewObjData.ForeColor = foreGroundColor;
                setButtonForeColor(foreGroundColor);
                sendChanges();
            }
        }

        private void setButtonForeColor(Color ForCol) 
        {
            // The line is drawn straight onto the button's designer background image, so each new
            // colour covers the previous line in place.
            myPen.Color = ForCol;
            DrawingArea = new Bitmap(32, 32, PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(btn_Forecolor.BackgroundImage);
            myPen.Width = 6;
            g.DrawLine(myPen, 1, 28, 31, 28);
            g.Dispose();
            btn_Forecolor.Invalidate();
        }

        /// <summary>open color dialog</summary>
        private void btn_FlashColor_Click(object sender, EventArgs e)
        {
            Color flashColor = NewObjData.FlashColor;
            
            if(SetColor(ref flashColor))
            {
                NewObjData.FlashColor = flashColor;
                setButtonFlashColor(flashColor);
                sendChanges();
            }
        }
       
        private void setButtonFlashColor(Color FlashCol) 
        {
            myPen.Color = FlashCol;

            DrawingArea = new Bitmap(32, 32, PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(btn_FlashColor.BackgroundImage);
            myPen.Width = 6;
            g.DrawLine(myPen, 1, 28, 31, 28);
            g.Dispose();
            btn_FlashColor.Invalidate();
        }

        /// <summary>switch for transparent use</summary>
        private void chk_NoFill_CheckedChanged(object sender, EventArgs e)
        {
            // Checking saves the current back colour in OldColor and stores Transparent;
            // unchecking restores OldColor, so the colour from before the box was checked comes
            // back.
            if (chk_NoFill.Checked)
            {
                OldColor = NewObjData.BackColor; //save current color
                NewObjData.BackColor = Color.Transparent;
                btn_FillColor.Image = pan_transp.BackgroundImage;
                sendChanges();
            }
            else
            {
                btn_FillColor.Image = pan_solidColor.BackgroundImage;
                NewObjData.BackColor = OldColor;  //set to previous color
                sendChanges();
            }
        }
        
        /// <summary>Test color succession</summary>
        private bool isTransParent(Color a)
        {
            return a.Equals(Color.Transparent);
        }


       /// <summary>image1 load</summary>
        private void btn_Image_Click(object sender, EventArgs e)
        {
            // Only the file name part of the current off image is offered as the default name:
            // "C:\symbols\lamp.png" gives "lamp.png", and a null ImageOff gives an empty name.
            string[] toks = null;
            if (OrgData.ImageOff != null)  toks = OrgData.ImageOff.Split('\\');
            string curFile = toks != null ? toks[toks.Length - 1] : "";
            openFileDialog1.InitialDirectory = Settings.Default.s_TouchSymbols;
            openFileDialog1.FileName = curFile;
            openFileDialog1.Filter = ImageFilefilter;
            openFileDialog1.Title = "Image";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder is stored in the editor's static TouchButtonPathOFF, and the
                // full chosen path is written to s_TouchSymbols, which is the dialog's start
                // folder on the next pick.
                TouchSc_Editor.TouchButtonPathOFF = Path.GetDirectoryName(openFileDialog1.FileName);
                string file = openFileDialog1.FileName;
                Settings.Default.s_TouchSymbols =  file;
                setOffImage(file);
                sendChanges();
            }
        }

       /// <summary>image2 load</summary>
        private void btn_ImageOn_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Settings.Default.s_TouchSymbols;
            openFileDialog1.FileName = OrgData.ImageOn;
            openFileDialog1.Filter = ImageFilefilter;
            openFileDialog1.Title = "Image ON";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                TouchSc_Editor.TouchButtonPathON = Path.GetDirectoryName(openFileDialog1.FileName);
                string file = openFileDialog1.FileName;
                Settings.Default.s_TouchSymbols =  file;
                setOnImage(file);
                sendChanges();
            }
        }

       /// <summary>load image1</summary>
        private void setOffImage(string FileName)
        {
            // Loading replaces both the bitmap and the stored name; an empty name shows the
            // no-image placeholder and clears both.
            if (FileName != "")
            {
                try
                {
                    btn_Image.BackgroundImageLayout = ImageLayout.Center;
                    btn_ImageOn.BackgroundImageLayout = ImageLayout.Center;
                    // The bitmap is drawn from the file, but only its file name is kept in
                    // ImageOff, not its folder.
                    NewObjData.BitmapOff = new Bitmap(Utils.GetImageFromFile(FileName));
                    NewObjData.ImageOff = BitMapFileName(FileName);
                    btn_Image.BackgroundImage = TpUtils.ResizeBitmap(NewObjData.BitmapOff, btn_Image.Height, btn_Image.Width);
                }
                catch
                {
                    // Any exception while loading or resizing shows the placeholder and clears the
                    // name and bitmap, so a bad file leaves no image rather than an error.
                    btn_Image.BackgroundImageLayout = ImageLayout.Center;
                    btn_Image.BackgroundImage = pan_NoImage.BackgroundImage;
                    NewObjData.ImageOff = "";
                    NewObjData.BitmapOff = null;
                }
            }
            else
            {
                // The on image is loaded, stored and shown on btn_ImageOn in the same way, sized
                // to btn_Image's height and width.
                btn_Image.BackgroundImageLayout = ImageLayout.Center;
                btn_Image.BackgroundImage = pan_NoImage.BackgroundImage;
                NewObjData.ImageOff = "";
                NewObjData.BitmapOff = null;
            }
        }

       /// <summary>load image2</summary>
        private void setOnImage(string FileName)
        {
            if (FileName != "")
            {
                try
                {
                    NewObjData.BitmapOn = new Bitmap(Utils.GetImageFromFile(FileName));
                    NewObjData.ImageOn = BitMapFileName(FileName);
                    btn_ImageOn.BackgroundImage = TpUtils.ResizeBitmap(NewObjData.BitmapOn, btn_Image.Height, btn_Image.Width);
                }
                catch
                {
                    btn_ImageOn.BackgroundImageLayout = ImageLayout.Center;
                    btn_ImageOn.BackgroundImage = pan_NoImage.BackgroundImage;
                    NewObjData.ImageOn = "";
                    NewObjData.BitmapOn = null;
                }
            }
            else
            {
                btn_ImageOn.BackgroundImageLayout = ImageLayout.Center;
                btn_ImageOn.BackgroundImage = pan_NoImage.BackgroundImage;
                NewObjData.ImageOn = "";
                NewObjData.BitmapOn = null;
            }
        }

        private string BitMapFileName(string ToFormat)
        {
            string BitmapPath = ToFormat;
            // Both separators are accepted: "C:\a\b.png" and "a/b.png" each give "b.png", and a
            // name without separators is returned as it is.
            string[] toks = BitmapPath.Split('\\', '/');
            int StrLen = toks.Length - 1;
            return toks[StrLen];
        }
        
        /// <summary>Show font style</summary>
        private void setStyleAndSize(Font f)
        {
            // The size box accepts 6 up to its default maximum of 100; a font size outside that
            // range makes the Value setter throw ArgumentOutOfRangeException.
            num_TextSize.Value = Convert.ToDecimal(f.Size);
            // A single style such as "Bold" selects that list item and raises its handler; a
            // combined style such as "Bold, Italic" matches none, so the list keeps its previous
            // selection.
            string fStyle = f.Style.ToString();
            foreach (string style in myStyles)
            {
                if (style == fStyle)
                {
                    lb_TextStyles.Text = style;
                    break;
                }
            }
        }

        /// <summary>Entered off text for non signal labels</summary>
        private void txt_Off_TextChanged(object sender, EventArgs e)
        {
            NewObjData.TextOff = txt_Off.Text;
            sendChanges();
            
        }

        /// <summary>Entered on text for non signal labels</summary>
        private void txt_On_TextChanged(object sender, EventArgs e)
        {
            NewObjData.TextOn = txt_On.Text;
            sendChanges();
        }

        /// <summary>set blink flag when on</summary>
        private void rb_FlashOn_CheckedChanged(object sender, EventArgs e)
        {
            NewObjData.BlinkOn = rb_FlashOn.Checked;
            sendChanges();
        }

        /// <summary>set blink flag when off</summary>
        private void rb_FlashOff_CheckedChanged(object sender, EventArgs e)
        {
            NewObjData.BlinkOff = rb_FlashOff.Checked;
            sendChanges();
        }
        
        /// <summary>set new text size</summary>
       private void num_TextSize_ValueChanged(object sender, EventArgs e)
        {
            // The new font is built from OrgData's font, the last one sent, so a size change keeps
            // that font's name and style and replaces only its size.
            float Size = (float)num_TextSize.Value;
            NewObjData.ObjFont = ChangeFontSize(OrgData.ObjFont, Size);
            sendChanges();
        }

        /// <summary>set new text size if older is different</summary>
        public static System.Drawing.Font ChangeFontSize(System.Drawing.Font font, float fontSize)
        {
            // A null font comes back as null, and an unchanged size returns the same font object;
            // otherwise a new font keeps name, style, unit, character set and vertical flag with
            // the new size.
            if (font != null)
            {
                float oldSize = font.Size;
                if (oldSize != fontSize)
                {
                    font = new System.Drawing.Font(
                       font.Name, fontSize, font.Style,
                        font.Unit, font.GdiCharSet,
                        font.GdiVerticalFont);
                }
            }
            return font;
        }

        /// <summary>set new text style</summary>
        private void lb_TextStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each list entry maps to one FontStyle, so only single styles can be chosen here; any
            // other text falls back to Regular.
            FontStyle Fs;
            switch (lb_TextStyles.Text)
            {
                case "Bold":
                    Fs = FontStyle.Bold;
                    break;
                case "Italic":
                    Fs = FontStyle.Italic;
                    break;
                case "Regular":
                    Fs = FontStyle.Regular;
                    break;
                case "Strikeout":
                    Fs = FontStyle.Strikeout;
                    break;
                case "Underline":
                    Fs = FontStyle.Underline;
                    break;
                default: Fs = FontStyle.Regular;
                    break;
            }
            // As with size, the style is applied to OrgData's font, replacing its whole style with
            // the one chosen.
            NewObjData.ObjFont = ChangeStyle(OrgData.ObjFont, Fs);
            sendChanges();
        }

        /// <summary>set new font style if older is different</summary>
        public static System.Drawing.Font ChangeStyle(System.Drawing.Font font, System.Drawing.FontStyle Fs)
        {
            // The new font keeps name, size, unit, character set and vertical flag and changes
            // only the style; a null font or the same style returns the font passed in.
            if (font != null)
            {
                System.Drawing.FontStyle oldStyle = font.Style;
                if (oldStyle != Fs)
                {
                    font = new System.Drawing.Font(
                       font.Name, font.Size, Fs,
                        font.Unit, font.GdiCharSet,
                        font.GdiVerticalFont);
                }
            }
            return font;
        }

        private void setSetting_AnaLink(int selected)
        {
        	// Each item is prefixed with its own index, so the number shown is the property number
        	// stored when it is chosen; only 0 to 3 can be preselected.
        	cbo_TargetSignal.Items.Clear();
        	cbo_TargetSignal.Items.Add("0: " + s_Onlevel);
            cbo_TargetSignal.Items.Add("1: " + s_Offlevel);
            cbo_TargetSignal.Items.Add("2: " + s_SecondOnLevel);
            cbo_TargetSignal.Items.Add("3: " + s_SecondOffLevel);
            cbo_TargetSignal.Visible = true;
        	if(selected >= 0 && selected <= 3)
        	{
        		cbo_TargetSignal.SelectedIndex = selected;
        	}
        }
        
        private void setSetting_Rollerblind(int selected)
        {
            // Up is inserted at index 0 and Down at index 1, matching the third field of a
            // rollerblind target string; only 0 or 1 is preselected.
            cbo_Set.Items.Clear();
            Lbl_set.Text = s_SelectParameter;
            cbo_Set.Items.Insert(0, s_Up);
            cbo_Set.Items.Insert(1, s_Down);
            cbo_Set.Visible = true;
            if (selected == 0 || selected == 1)
            {
                cbo_Set.SelectedIndex = selected;
            }
        }
        
        private void setSetting_Calendar(int Fxid, int selected)
        {
        	// The calendar function supplies its own list; if it returns null the previous list is
        	// left in place, and a selection is made only within the returned length.
        	string[] settings = myFunctions.GetCalendarSettings(Fxid);
        	if(settings != null)
        	{
        		cbo_TargetSignal.Items.Clear();
        		cbo_TargetSignal.Items.AddRange(settings);
        		cbo_TargetSignal.Visible = true;
        		if(selected >= 0 && selected < settings.Length)
        		{
        			cbo_TargetSignal.SelectedIndex = selected;
        		}
        	}
        }

        private void setSetting_Realtime(int FxId, int selected, int SetIndex)
        {
            // The four time lists are numbered 0 to 3; outside that range nothing is selected and
            // the value selector is hidden.
            cbo_TargetSignal.Items.Clear();
            cbo_TargetSignal.Items.Add("0: " + s_NormalOnTimes);
            cbo_TargetSignal.Items.Add("1: " + s_NormalOffTimes);
            cbo_TargetSignal.Items.Add("2: " + s_CalendOnTimes);
            cbo_TargetSignal.Items.Add("3: " + s_CalendOffTimes);
            cbo_TargetSignal.Visible = true;
            // Setting the list index raises cbo_TargetSignal_SelectedIndexChanged when that
            // handler is attached, which loads the same values into cbo_Set again.
            if (selected >= 0 && selected <= 3)
            {
            	cbo_TargetSignal.SelectedIndex = selected;
            	cbo_Set.Items.Clear();
            	string[] settings = myFunctions.GetRealTimeSetting(FxId, selected);
                if (settings != null)
                {
                    cbo_Set.Items.AddRange(settings);
                    cbo_Set.Visible = true;
                    lbl_SourceSignal.Text = s_SelectFunction;
                    lbl_TargetSignal.Text = s_SelectParameter;
                    lbl_SourceSignal.Visible = true;
                    lbl_TargetSignal.Visible = true;
                    Lbl_set.Text = s_SetValue; 
                    Lbl_set.Visible = true;
                    // A stored value index is restored only when it lies within the returned
                    // values.
                    if(SetIndex >= 0 && SetIndex < settings.Length)
                    {
                        cbo_Set.SelectedIndex = SetIndex;
                    }
                    Lbl_set.Text = s_SignalTarget;
                    Lbl_set.ForeColor = Color.Black;
                }
                else
                {
                    Lbl_set.ForeColor = Color.Red;
                    Lbl_set.Text = "No Settings";
                    Lbl_set.Visible = true;

                    cbo_Set.Visible = false;
                }
            }
            else
            {
                cbo_Set.Visible = false;
                Lbl_set.Visible = false;
            }
        }
        
        private void setSetting_TempControl(int selected)
        {
            // Heat setpoint, heat energy save, cool setpoint and cool energy save are numbered 0
            // to 3 in that order; only those four can be preselected.
            cbo_TargetSignal.Items.Clear();
            cbo_TargetSignal.Items.Add("0: " + s_HeatSetpoint);
            cbo_TargetSignal.Items.Add("1: " + ts_HeatES);
            cbo_TargetSignal.Items.Add("2: " + s_CoolSetpoint);
            cbo_TargetSignal.Items.Add("3: " + ts_CoolES);
            cbo_TargetSignal.Visible = true;

            if (selected > -1 && selected < 4)
            {
                cbo_TargetSignal.SelectedIndex = selected;
            }
        }
        
        private void setSetting_CarHeating(int selected) 
        {
            // Car heating has a single setup entry, so only index 0 can be preselected.
            cbo_TargetSignal.Items.Clear();
            cbo_TargetSignal.Items.Add("0: " + s_setConfigurationParameter);
            lbl_TargetSignal.Visible = true; cbo_TargetSignal.Visible = true;
            
            if (selected > -1 && selected < 1)
            {
                cbo_TargetSignal.SelectedIndex = selected;
            }
        }
        
         private void setSetting_CarHeatingToShowStatus(int selected)
        {
            // A status list with three entries, 0 for function status, 1 forced ON and 2 forced
            // OFF; only 0 to 2 can be preselected.
            cbo_TargetSignal.Items.Clear();
            cbo_TargetSignal.Items.Add("0: " + s_functionStatus);
            cbo_TargetSignal.Items.Add("1: " + s_forcedStatusON);
            cbo_TargetSignal.Items.Add("2: " + s_forcedStatusOFF);
            lbl_TargetSignal.Visible = true; cbo_TargetSignal.Visible = true;

            if (selected > -1 && selected < 3)
            {
                cbo_TargetSignal.SelectedIndex = selected;
            }
            
        }
        
        private void setSetting_CarHeatingToWriteStatus(int selected)
        {
            // Two entries, 0 forced ON and 1 forced OFF; the selected index becomes a signal
            // button's TargetPropertyNumber through cbo_Set_SelectedIndexChanged.
            cbo_Set.Items.Clear();
            cbo_Set.Items.Add("0: " + s_forcedStatusON );
            cbo_Set.Items.Add("1: " + s_forcedStatusOFF);
            cbo_Set.Visible = true; 
            if (selected > -1 && selected < 2)
            {
                cbo_Set.SelectedIndex = selected;
            }
         }

        private void setSetting_Timedelay(int selected)
        {
            // On delay is 0 and off delay 1; any other value leaves nothing selected.
            cbo_TargetSignal.Items.Clear();
            cbo_TargetSignal.Items.Add("0:  " + s_OnDelay);
            cbo_TargetSignal.Items.Add("1:  " + s_OffDelay);
            cbo_TargetSignal.Visible = true;
            if (selected > -1 && selected < 2)
            {
                cbo_TargetSignal.SelectedIndex = selected;
            }
        }

        private void cbo_Set_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Ignored while NewObjData is marked Nothing; the real-time check comes first, so a
            // real-time setter stores the index as TargetPropertyIndex and skips the rollerblind
            // branch.
            if (NewObjData.TpType != TpObjType.Nothing)
            {
                if (NewObjData.SettingType == Touch_ValueSet.SetTypes.Realtime)
                {
                    NewObjData.TargetPropertyIndex = cbo_Set.SelectedIndex;
                    sendChanges();
                }
                else if (NewObjData.TpType == TpObjType.Touch_SignalImage)
                {
                    // The second comma field of a signal image's target names the function; the
                    // index is used only if that function is a Fx_Rollerblind.
                    string calledFx = NewObjData.SignalTarget;
                    string[] tsignal = calledFx.Split(',');
                    int calIdx = -1;
                    if (tsignal.Length > 0)
                    {
                        calIdx = Convert.ToInt16(tsignal[1], 10);
                    }
                    if (calIdx > -1)
                    {
                        Type calledFxType = myFunctions.GetFunctionType(calIdx);
                        if (calledFxType.Name == "Fx_Rollerblind")
                        {
                        	int selected_index = cbo_Set.SelectedIndex;
                            // Only the third field is replaced: with target "1,5,0", choosing Down
                            // (index 1) stores "1,5,1"; any fields after the third are dropped.
                            tsignal[2] = selected_index.ToString();
                            NewObjData.SignalTarget = tsignal[0] + "," + tsignal[1] + "," + tsignal[2];
                            sendChanges();
                        }
                    }
                }

                // This check runs after the branches above, so a Fx_CarHeating signal button
                // stores the chosen forced status as its TargetPropertyNumber and sends.
                if (NewObjData.SetFxType.Equals("Fx_CarHeating") && NewObjData.TpType == TpObjType.Touch_SignalButton)
                {
                	int selected_index = cbo_Set.SelectedIndex;
                    NewObjData.TargetPropertyNumber = selected_index;
                    sendChanges();
                }
            }
        }

        /// <summary>Handle new dialog</summary>
        private void ObjectChanged(TpObject NewObjData)
        {
            // The event is raised only when something has subscribed.
            if (ChangedObjectData != null)
            {
                ChangedObjectData(NewObjData);
            }
        }

        /// <summary>depending of selected actuator or sensor the data are filled in different positions</summary>
        private void sendChanges()
        {
            // Nothing is sent while NewObjData is marked Nothing; otherwise the change is sent
            // only when isDifrent reports a difference from OrgData.
            if (NewObjData.TpType != TpObjType.Nothing)
            {
                // After sending, OrgData becomes a copy of what was sent, so a later edit is
                // compared with the last sent state and not with the object as first loaded.
                if (NewObjData.isDifrent(NewObjData, OrgData))
                {
                    ChangedObjectData(NewObjData);
                    OrgData = NewObjData.DoCopy(NewObjData);
                }
            }
        }

        /// <summary>set all local captions</summary>
        private void ReadCaptions()
        {
            // Each caption is looked up by key with the second argument as fallback text; some
            // results are also kept in s_ fields because SetConfig swaps them onto shared labels
            // per object type.
            group_Properties.Text= s_prop = LanguageHolder.GetText("ts_ObjProperties", "Objekt properties");
            lbl_fill.Text = LanguageHolder.GetText("ts_BackColor", "back color");
            lbl_ForColor.Text = LanguageHolder.GetText("ts_TextColor", "Text color");
            lbl_FlashColor.Text = LanguageHolder.GetText("ts_FlashColor", "Flash color");
            chk_NoFill.Text = LanguageHolder.GetText("ts_Transparant", "Transparent");
            lbl_TxtStyle.Text = LanguageHolder.GetText("s_TextStyle", "Text style");
            lbl_TextSize.Text = LanguageHolder.GetText("s_TextSize", "Text size");
            lbl_OnText.Text = LanguageHolder.GetText("ts_TextWhenOn", "Text when On");
            lbl_OffText.Text = s_OffText = LanguageHolder.GetText("ts_TextWhenOff", "Text when Off");
            rb_FlashOn.Text = LanguageHolder.GetText("ts_FlashWhenOn", "Flash when On");
            rb_FlashOff.Text = LanguageHolder.GetText("ts_FlashWhenOff", "Flash when Off");
            lbl_SourceSignal.Text = LanguageHolder.GetText("ts_SignalSource", "Signal source");
            lbl_TargetSignal.Text = s_SignalTarget = LanguageHolder.GetText("ts_SignalTarget", "Signal target");
            s_TargetPage = LanguageHolder.GetText("ts_GotoPage", "Goto page");
            s_Text = LanguageHolder.GetText("s_Text", "Text");
            s_GotoUrl = LanguageHolder.GetText("s_Url", "Internet Url");
            lbl_OffImage.Text  = LanguageHolder.GetText("ts_ImageOff", "Image (off)");
            lbl_OnImage.Text = LanguageHolder.GetText("ts_ImageOn", "Image (on)");
            s_Down = LanguageHolder.GetText("s_Down", "Down");
            s_Up = LanguageHolder.GetText("s_Up", "Up");
            s_Onlevel = LanguageHolder.GetText("s_Onlevel", "On level");
            s_Offlevel = LanguageHolder.GetText("s_Offlevel", "Off level");
            s_SecondOnLevel = LanguageHolder.GetText("s_SecondOnLevel", "Secondary On level");
            s_SecondOffLevel = LanguageHolder.GetText("s_SecondOffLevel", "Secondary Off level");
            s_NormalOnTimes = LanguageHolder.GetText("s_NormalOnTimes", "Normal on times");
            s_NormalOffTimes = LanguageHolder.GetText("s_NormalOffTimes", "Normal off times");
            s_CalendOnTimes = LanguageHolder.GetText("s_CalendOnTimes", "Calendar on times");
            s_CalendOffTimes = LanguageHolder.GetText("s_CalendOffTimes", "Calendar off times");
            s_HeatSetpoint = LanguageHolder.GetText("s_HeatSetpoint", "Heat setpoint");
            s_CoolSetpoint = LanguageHolder.GetText("s_CoolSetpoint", "Cool setpoint");
            ts_HeatES = LanguageHolder.GetText("ts_HeatES", "Heat energy save setpoint");
            ts_CoolES = LanguageHolder.GetText("ts_CoolES", "Cool energy save setpoint");
            s_OnDelay = LanguageHolder.GetText("s_OnDelay", "On delay");
            s_OffDelay = LanguageHolder.GetText("s_OffDelay", "Off delay");
            s_SelectFunction = LanguageHolder.GetText("s_SelectFunction", "Select function");
            s_SelectParameter = LanguageHolder.GetText("s_SelectParam", "Select parameter");
            s_SetValue = LanguageHolder.GetText("s_SetValue", "Value to adjust");
            s_setConfigurationParameter = LanguageHolder.GetText("s_Setup", "Setup");
            // Both setpoint and both anticipation captions come from one key each, told apart by
            // the " 1" and " 2" added to the text.
            s_setPoint1 = LanguageHolder.GetText("s_Setpoint", "Setpoint") + " 1";
            s_setPoint2 = LanguageHolder.GetText("s_Setpoint", "Setpoint") + " 2";
            s_Anticipation1 = LanguageHolder.GetText("s_Anticipation", "Anticipation") + " 1";
            s_Anticipation2 = LanguageHolder.GetText("s_Anticipation", "Anticipation") + " 2";
            // This caption is a fixed string and is not looked up in the language data.
            s_RTC = "RTC";
            s_forcedStatusON = LanguageHolder.GetText("s_forcedStatusON", "Forced status ON");
            s_forcedStatusOFF = LanguageHolder.GetText("s_forcedStatusOFF", "Forced status OFF");
            s_functionStatus = LanguageHolder.GetText("s_functionStatus", "Status");
            
            // These five names match FontStyle member names, which setStyleAndSize compares
            // against and lb_TextStyles_SelectedIndexChanged maps back to FontStyle values.
            myStyles[0] = "Bold";
            myStyles[1] = "Italic";
            myStyles[2] = "Regular";
            myStyles[3] = "Strikeout";
            myStyles[4] = "Underline";
            lb_TextStyles.Items.Clear();
            lb_TextStyles.Items.AddRange(myStyles);
        }

        /// <summary>If a text edit entry is activ the secondary key function is disabled</summary>
        private void txt_Off_Enter(object sender, EventArgs e)
        {
            // Entering either text box clears the editor's static AllowCancKey flag, and leaving
            // it sets the flag again.
            TouchSc_Editor.AllowCancKey = false;
        }
        /// <summary>If a text edit entry is activ the secondary key function is disabled</summary>
        private void txt_On_Enter(object sender, EventArgs e)
        {
            TouchSc_Editor.AllowCancKey = false;
        }
        /// <summary>If a text edit entry is activ the secondary key function is disabled</summary>
        private void txt_On_Leave(object sender, EventArgs e)
        {
            TouchSc_Editor.AllowCancKey = true;
        }
        /// <summary>If a text edit entry is activ the secondary key function is disabled</summary>
        private void txt_Off_Leave(object sender, EventArgs e)
        {
            TouchSc_Editor.AllowCancKey = true;
        }
    } // class UC_ObjectProperties
}
