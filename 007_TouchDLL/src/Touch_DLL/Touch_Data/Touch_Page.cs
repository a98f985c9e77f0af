/*
 * Builds one touch page from its configuration text and writes it back out. ParseConfig is fed the
 * file one line at a time. Page keys fill PageData, an ObjectType line creates the control being
 * built, later key lines go to that control's own ParseConfig, and the end tag appends it to
 * ObjectsOnPage. ImageList collects the image names met along the way. GetConfigString walks the
 * objects in list order and emits the page keys followed by one tagged block per object, each body
 * written by the object itself in the form ParseConfig reads.
 */
using System;
using System.Collections.Generic;

using Touch_DLL.Touch_Objects;

namespace Touch_DLL.Touch_Data
{
    public class Touch_Page
    {
        /// <summary>
        /// Page-level settings. The constructor sets PageNumber to -1, and that value stays when no
        /// PageNumber line parses.
        /// </summary>
        private PageData m_PageData;
        /// <summary>
        /// Controls in the order their end tags were read, which is also the order GetConfigString
        /// writes them back.
        /// </summary>
        private List<object> m_ObjectsOnPage;
        /// <summary>
        /// Image names used by the page: the background image value and the image objects' paths as
        /// written in the file, not resolved against the image root.
        /// </summary>
        private List<string> m_ImageList;

        /// <summary>
        /// The object currently being built between an ObjectType line and the end tag;
        /// end-of-object adds whatever this holds, except null left by an unknown type.
        /// </summary>
        private object tmpObject = new object();

        # region init and destroy
        public Touch_Page()
        {
            m_PageData = new PageData();
            m_PageData.PageNumber = -1;
            m_ObjectsOnPage = new List<object>();
            m_ImageList = new List<string>();
        }

        /// <summary>
        /// Add and Remove work directly on ObjectsOnPage, which is what GetConfigString serializes.
        /// Remove drops only the first matching entry and does nothing if the object is absent.
        /// </summary>
        public void Add(object toAdd)
        {
            m_ObjectsOnPage.Add(toAdd);
        }
        public void Remove(object toRemove)
        {
            m_ObjectsOnPage.Remove(toRemove);
        }
        #endregion

        #region config parsing

        /// <summary>
        /// Tells which object type the current property lines belong to. Each value other than
        /// Nothing pairs with the type held in tmpObject, and the default branch of ParseConfig
        /// casts tmpObject by it.
        /// </summary>
        private enum Loading
        {
            Touch_NavigateButton,
            Touch_SignalButton,
            Touch_UrlButton,
            Touch_Image,
            Touch_SignalImage,
            Touch_Label,
            Touch_SignalLabel,
            Touch_ValueLabel,
            Touch_ValueSet,
            Nothing
        }

        /// <summary>
        /// Per page, so the parse state starts fresh on every page; object lines that come
        /// before any ObjectType line are ignored.
        /// </summary>
        private Loading NowParsing = Loading.Nothing;


        /// <summary>
        /// Keys written by GetConfigString; ParseConfig matches the same strings, so changing one
        /// side alone breaks reading a saved page back.
        /// </summary>
        private const string Eq = "=";
        private const string CrLf = "\r\n";
        private const string csPageNumber = "PageNumber";
        private const string csPageName = "PageName";
        private const string csBackColor = "PagebackColor";
        private const string csBackImage = "PageBackImg";
        private const string csObjectType = "ObjectType";
        private const string csObjectId = "ObjectId";

        #region tags
        private const string tag_Object = "[OBJECT]";
        private const string tag_ObjectType = "ObjectType";
        /// <summary>
        /// These type tags must equal the object classes' full type names. GetConfigString picks
        /// the writer by comparing GetType().ToString() against them, and each object writes that
        /// same name as its ObjectType value.
        /// </summary>
        private const string tag_NavigateButton = "Touch_NavigateButton";
        private const string tag_SignalButton = "Touch_SignalButton";
        /// <summary>
        /// The ON and OFF variants are accepted only when reading; they build the same object type
        /// as the plain signal button tag.
        /// </summary>
        private const string tag_SignalButtonON = "Touch_SignalButtonON";
        private const string tag_SignalButtonOFF = "Touch_SignalButtonOFF";
        private const string tag_UrlButton = "Touch_URLButton";
        private const string tag_Image = "Touch_Image";
        private const string tag_ImageSignal = "Touch_SignalImage";
        private const string tag_Label = "Touch_Label";
        private const string tag_LabelSignal = "Touch_SignalLabel";
        private const string tag_LabelValue = "Touch_ValueLabel";
        private const string tag_SetValue = "Touch_ValueSet";
        private const string tag_Object_End = "[END OBJECT]";
        #endregion

        /// <summary>
        /// Returns this page so a caller can feed every line through the same instance. The line is
        /// split on double quote, equals sign and backslash, and the first piece is the key:
        /// 'PageName=Main' gives the pieces 'PageName' and 'Main', while 'PageName=A\B' leaves only
        /// 'A' as the value.
        /// </summary>
        public Touch_Page ParseConfig(string ConfigLine, string ImgRootPath)
        {
            if (!ConfigLine.StartsWith(";"))
            {
                //lines starting with ";" are comments and therefore ignored .....

                string[] tmp = ConfigLine.Split(new char[] { '"', '=' , '\\' });

                switch (tmp[0])
                {
                    // The start tag carries no data; the object is created only by the ObjectType
                    // line that follows it.
                    case tag_Object:
                        break;
                    case csPageNumber:
                        // A value that does not convert leaves the previous PageNumber in place.
                        try
                        {
                            PageData.PageNumber = Convert.ToInt32(tmp[1]);
                        }
                        catch { }
                        break;
                    case csPageName:
                        PageData.PageName = tmp[1];
                        break;
                    case csBackColor:
                        // The color is a decimal ARGB integer, for example -16777216 for opaque
                        // black; an unparsable value gives Transparent.
                        try
                        {
                            PageData.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(tmp[1]));
                        }
                        catch (Exception)
                        {
                            PageData.BackColor = System.Drawing.Color.Transparent;
                        }
                        break;
                    case csBackImage:
                        // Split on '=' alone so the backslashes of a path survive:
                        // 'PageBackImg=img\bg.bmp' keeps 'img\bg.bmp', where the three-way split
                        // would stop at 'img'. This name is added without the duplicate check used
                        // for object images.
                        string[] bgimagepath = ConfigLine.Split(new char[] { '=' });
                        PageData.BackImageName = bgimagepath[1];
                        ImageList.Add(bgimagepath[1]);
                        break;
                    case csObjectType:
                        // An ObjectType line with no value changes nothing, so later property
                        // lines still go to the previous object.
                        if (tmp.Length > 1 && tmp[1] != "")
                        {
                            switch (tmp[1])
                            {
                                case tag_NavigateButton:
                                    tmpObject = new Touch_NavigateButton();
                                    NowParsing = Loading.Touch_NavigateButton;
                                    break;
                                case tag_SignalButton:
                                case tag_SignalButtonOFF:
                                case tag_SignalButtonON:
                                    tmpObject = new Touch_SignalButton();
                                    NowParsing = Loading.Touch_SignalButton;
                                    break;
                                case tag_UrlButton:
                                    tmpObject = new Touch_URLButton();
                                    NowParsing = Loading.Touch_UrlButton;
                                    break;
                                case tag_Image:
                                    tmpObject = new Touch_Image();
                                    NowParsing = Loading.Touch_Image;
                                    break;
                                case tag_ImageSignal:
                                    tmpObject = new Touch_SignalImage();
                                    NowParsing = Loading.Touch_SignalImage;
                                    break;
                                case tag_Label:
                                    tmpObject = new Touch_Label();
                                    NowParsing = Loading.Touch_Label;
                                    break;
                                case tag_LabelSignal:
                                    tmpObject = new Touch_SignalLabel();
                                    NowParsing = Loading.Touch_SignalLabel;
                                    break;
                                case tag_LabelValue:
                                    tmpObject = new Touch_ValueLabel();
                                    NowParsing = Loading.Touch_ValueLabel;
                                    break;
                                // This extra name is read as the same object type as the value-set
                                // tag.
                                case "Touch_ValueSetCarHeating":
                                case tag_SetValue:
                                    tmpObject = new Touch_ValueSet();
                                    NowParsing = Loading.Touch_ValueSet;
                                    break;
                                default:
                                    // An unknown type clears tmpObject so the end tag adds
                                    // nothing, and Nothing makes the property lines in between be
                                    // skipped.
                                    tmpObject = null;
                                    NowParsing = Loading.Nothing;
                                    break;
                            }
                        }
                        break;
                    case tag_Object_End:
                        // NowParsing and tmpObject are not reset here, so key lines after the end
                        // tag and before the next ObjectType line still go to the object just
                        // added.
                        if (tmpObject != null)
                            ObjectsOnPage.Add(tmpObject);
                        break;
                    default:
                        // Any other line is a property of the object under construction, and the
                        // value returned by that object's ParseConfig replaces tmpObject.
                        switch (NowParsing)
                        {
                            case Loading.Touch_NavigateButton:
                                Touch_NavigateButton tmp3 = (Touch_NavigateButton)tmpObject;
                                tmpObject = tmp3.ParseConfig(tmp);
                                break;
                            case Loading.Touch_SignalButton:
                                Touch_SignalButton tmp4 = (Touch_SignalButton)tmpObject;
                                tmpObject = tmp4.ParseConfig(tmp);
                                break;
                            case Loading.Touch_UrlButton:
                                Touch_URLButton tmp5 = (Touch_URLButton)tmpObject;
                                tmpObject = tmp5.ParseConfig(tmp);
                                break;
                            case Loading.Touch_Image:
                                // Image types get the raw line and the image root instead of the
                                // split pieces, so they can read paths containing backslashes. The
                                // resulting ImagePath is then recorded in ImageList once, and only
                                // when not empty.
                                Touch_Image tmp7 = (Touch_Image)tmpObject;
                                tmpObject = tmp7.ParseConfig(ConfigLine, ImgRootPath);
                                if ((tmp7.ImagePath != "" ) && (!ImageList.Contains(tmp7.ImagePath)))
                                {
                                    ImageList.Add(tmp7.ImagePath);
                                }
                                break;
                            case Loading.Touch_SignalImage:
                                Touch_SignalImage tmp8 = (Touch_SignalImage)tmpObject;
                                tmpObject = tmp8.ParseConfig(ConfigLine, ImgRootPath);
                                // Both the off and the on image are recorded, each only when set
                                // and not already listed.
                                if (tmp8.ImageOff != "")
                                {
                                    if (!ImageList.Contains(tmp8.ImageOff))
                                    {
                                        ImageList.Add(tmp8.ImageOff);
                                    }
                                }
                                if (tmp8.ImageOn != "")
                                {
                                    if (!ImageList.Contains(tmp8.ImageOn))
                                    {
                                        ImageList.Add(tmp8.ImageOn);
                                    }
                                }
                                break;
                            case Loading.Touch_Label:
                                Touch_Label tmp9 = (Touch_Label)tmpObject;
                                // Labels also receive the page back color; the value label turns a
                                // back color equal to it into Transparent. A PagebackColor line
                                // placed after the objects would not be seen by them.
                                tmpObject = tmp9.ParseConfig(tmp, PageData.BackColor);
                                break;
                            case Loading.Touch_SignalLabel:
                                Touch_SignalLabel tmp10 = (Touch_SignalLabel)tmpObject;
                                tmpObject = tmp10.ParseConfig(tmp, PageData.BackColor);
                                break;
                            case Loading.Touch_ValueLabel:
                                Touch_ValueLabel tmp11 = (Touch_ValueLabel)tmpObject;
                                tmpObject = tmp11.ParseConfig(tmp, PageData.BackColor);
                                break;
                            case Loading.Touch_ValueSet:
                                Touch_ValueSet tmp12 = (Touch_ValueSet)tmpObject;
                                tmpObject = tmp12.ParseConfig(tmp);
                                break;
                            case Loading.Nothing:
                                break;
                        }
                        break;
                }

            }

            return this;
        }
        #endregion

        #region Properties
        public PageData PageData
        {
            get { return m_PageData; }
            set { m_PageData = value; }
        }
        public List<object> ObjectsOnPage
        {
            get { return m_ObjectsOnPage; }
            set { m_ObjectsOnPage = value; }
        }

        public List<string> ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }
        #endregion

        /// <summary>
        /// Serializes tpc rather than this page. The back color is the decimal ToArgb value, and a
        /// blank line separates the page header from the first object block.
        /// </summary>
        public string GetConfigString(Touch_Page tpc)
        {
            string tmp = "";

            string hexval = tpc.PageData.BackColor.ToArgb().ToString();
            // NoImg is true when the page has no background image object; only then do the label
            // writers substitute the page color for a Transparent back color.
            bool NoImg = tpc.PageData.BackGroundImage == null;
            //write page config:
            tmp += csPageNumber + Eq + tpc.PageData.PageNumber.ToString() + CrLf;
            tmp += csPageName + Eq + tpc.PageData.PageName + CrLf;
            tmp += csBackColor + Eq + hexval + CrLf;
            tmp += csBackImage + Eq + tpc.PageData.BackImageName + CrLf + CrLf;

            if (tpc.ObjectsOnPage != null && tpc.ObjectsOnPage.Count > 0)
            {
                foreach (object o in tpc.ObjectsOnPage)
                {
                    tmp += tag_Object + CrLf;
                    // Dispatch is by the runtime type's full name, namespace included, so an
                    // object matching none of the tags is written as an empty [OBJECT]/[END
                    // OBJECT] pair.
                    string oType = o.GetType().ToString();

                    switch (oType)
                    {
                        case tag_NavigateButton:
                            Touch_NavigateButton tnb = (Touch_NavigateButton)o;
                            tmp += tnb.GetConfigString(tnb);
                            break;
                        case tag_SignalButton:
                            Touch_SignalButton tsb = (Touch_SignalButton)o;
                            tmp += tsb.GetConfigString(tsb);
                            break;
                        case tag_UrlButton:
                            Touch_URLButton turb = (Touch_URLButton)o;
                            tmp += turb.GetConfigString(turb);
                            break;
                        case tag_Image:
                            Touch_Image ti = (Touch_Image)o;
                            tmp += ti.GetConfigString(ti);
                            break;
                        case tag_ImageSignal:
                            Touch_SignalImage si = (Touch_SignalImage)o;
                            tmp += si.GetConfigString(si);
                            break;
                        case tag_Label:
                            Touch_Label tl = (Touch_Label)o;
                            // Labels get the no-image flag and the page color string so a
                            // transparent label can be saved as the page color and read back as
                            // Transparent.
                            tmp += tl.GetConfigString(tl,NoImg, hexval);
                            break;
                        case tag_LabelSignal:
                            Touch_SignalLabel tsl = (Touch_SignalLabel)o;
                            tmp += tsl.GetConfigString(tsl, NoImg, hexval);
                            break;
                        case tag_LabelValue:
                            Touch_ValueLabel tvl = (Touch_ValueLabel)o;
                            tmp += tvl.GetConfigString(tvl, NoImg, hexval);
                            break;
                        case tag_SetValue:
                            Touch_ValueSet tvs = (Touch_ValueSet)o;
                            tmp += tvs.GetConfigString(tvs);
                            break;

                    }
                    tmp += tag_Object_End + CrLf + CrLf;

                }
            }

            return tmp;
        }
    }
}
