/*
 * Holds the settings for one touch-panel object: colours, on/off images and texts, font, blink
 * flags, signal names, image size, page target, value range and scaling, bitmaps, and
 * target/source ids. Every property is a plain get/set over a private field, with no checks. The
 * constructor gives each field a default. isDifrent compares two instances field by field, and
 * DoCopy builds a new instance from an existing one. Both methods read only their arguments and
 * never `this`. The copy is shallow, so Font and Bitmap objects end up shared between the original
 * and the copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using LanguageDataLoader;
using ProductDataLoader;

namespace ZendeZo.TouchScreen
{
    /// <summary>
    /// A plain data holder: nothing here draws, validates or raises events, so any rules about
    /// ranges or ids are left to the callers that read these values.
    /// </summary>
    public class TpObject
    {
        //TpObject í liggur á triggers á hinum og þessum TP síðum
        //Mismunandi aðgerðir í sambandi við hina og þessa ættu
        //af þeim sökum að vera í þessum klasa
        private TpObjType m_TpType = TpObjType.Nothing;
        /// <summary>
        /// These four values are set only by the constructor (180, 60, -30 and -10 in that order)
        /// and by the properties below, which store whatever they are given.
        /// </summary>
        private int m_Anticipation1;
        private int m_Anticipation2;
        private int m_setPoint1;
        private int m_setPoint2;
        /// <summary>
        /// Despite the "Set" prefix, this is an ordinary read/write property; reading it returns
        /// the stored value unchanged.
        /// </summary>
        public int SetAnticipation1
        {
            get
            {
                return m_Anticipation1;
            }
            set
            {
                m_Anticipation1 = value;
            }
        }
        /// <summary>
        /// Starts as "" from the constructor; isDifrent and DoCopy read this field directly rather
        /// than through SetFxType.
        /// </summary>
        string m_fxType;
        public string SetFxType
        {
            get
            {
                return m_fxType;
            }
            set
            {
                m_fxType = value;
            }
        }
        public int SetAnticipation2
        {
            get
            {
                return m_Anticipation2;
            }
            set
            {
                m_Anticipation2 = value;
            }
        }
        public int SetSetpoint1
        {
            get
            {
                return m_setPoint1;
            }
            set
            {
                m_setPoint1 = value;
            }
        }
        public int SetSetpoint2
        {
            get
            {
                return m_setPoint2;
            }
            set
            {
                m_setPoint2 = value;
            }
        }
        /// <summary>
        /// The constructor never assigns these, so they start at the int default of 0, unlike
        /// MinRange/MaxRange, which start at 0 and 100; the two pairs are stored and copied
        /// independently.
        /// </summary>
        int m_SetRangeMin;
        int m_SetRangeMax;
        public int SetRangeMin
        {
            get { return m_SetRangeMin; }
            set { m_SetRangeMin = value; }
        }

        public int SetRangeMax
        {
            get { return m_SetRangeMax; }
            set { m_SetRangeMax = value; }
        }
        /// <summary>
        /// BackColor is stored in m_FillColor; the field name differs from the property name, so
        /// search for m_FillColor when tracing it.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return m_FillColor;
            }
            set
            {
                m_FillColor = value;
            }
        }
        public Color ForeColor
        {
            get
            {
                return m_ForeColor;
            }
            set
            {
                m_ForeColor = value;
            }
        }
        public Color FlashColor
        {
            get
            {
                return m_FlashColor;
            }
            set
            {
                m_FlashColor = value;
            }
        }
        /// <summary>
        /// Starts as the enum's zero value, because the constructor assigns the literal 0.
        /// </summary>
        public Touch_ValueSet.SetTypes SettingType
        {
            get
            {
                return m_SettingType;
            }
            set
            {
                m_SettingType = value;
            }
        }
        /// <summary>
        /// The constructor sets TargetFxId, TargetPropertyNumber and SourceFxId to -1, but
        /// TargetPropertyIndex, SourcePropertyNumber and SourcePropertyIndex to 0, so the defaults
        /// are not uniform across target and source.
        /// </summary>
        public int TargetFxId
        {
            get
            {
                return m_TargetFxId;
            }
            set
            {
                m_TargetFxId = value;
            }
        }
        public int TargetPropertyNumber
        {
            get
            {
                return m_TargetPropertyNumber;
            }
            set
            {
                m_TargetPropertyNumber = value;
            }
        }
        public int TargetPropertyIndex
        {
            get
            {
                return m_TargetPropertyIndex;
            }
            set
            {
                m_TargetPropertyIndex = value;
            }
        }
        public int SourceFxId
        {
            get
            {
                return m_SourceFxId;
            }
            set
            {
                m_SourceFxId = value;
            }
        }

        public int SourcePropertyNumber
        {
            get
            {
                return m_SourcePropertyNumber;
            }
            set
            {
                m_SourcePropertyNumber = value;
            }
        }
        public int SourcePropertyIndex
        {
            get
            {
                return m_SourcePropertyIndex;
            }
            set
            {
                m_SourcePropertyIndex = value;
            }
        }
        public string ImageOff
        {
            get
            {
                return m_ImageOff;
            }
            set
            {
                m_ImageOff = value;
            }
        }
        public string ImageOn
        {
            get
            {
                return m_ImageOn;
            }
            set
            {
                m_ImageOn = value;
            }
        }
        public string TextOn
        {
            get
            {
                return m_TextOn;
            }
            set
            {
                m_TextOn = value;
            }
        }
        public string TextOff
        {
            get
            {
                return m_TextOff;
            }
            set
            {
                m_TextOff = value;
            }
        }
        /// <summary>
        /// The setter stores the given Font reference as it is; no copy is made and the old font is
        /// not disposed.
        /// </summary>
        public Font ObjFont
        {
            get
            {
                return m_ObjFont;
            }
            set
            {
                m_ObjFont = value;
            }
        }
        public bool BlinkOn
        {
            get
            {
                return m_BlinkOn;
            }
            set
            {
                m_BlinkOn = value;
            }
        }
        public bool BlinkOff
        {
            get
            {
                return m_BlinkOff;
            }
            set
            {
                m_BlinkOff = value;
            }
        }
        public string SignalSource
        {
            get
            {
                return m_SignalSource;
            }
            set
            {
                m_SignalSource = value;
            }
        }
        public string SignalTarget
        {
            get
            {
                return m_SignalTarget;
            }
            set
            {
                m_SignalTarget = value;
            }
        }
        public int ImgHeight
        {
            get
            {
                return m_ImgHeight;
            }
            set
            {
                m_ImgHeight = value;
            }
        }
        public int ImgWidth
        {
            get
            {
                return m_ImgWidth;
            }
            set
            {
                m_ImgWidth = value;
            }
        }
        /// <summary>
        /// Defaults to -1 while PageTargetName defaults to ""; the two are stored separately and
        /// nothing keeps them in step.
        /// </summary>
        public int PageTarget
        {
            get
            {
                return m_PageTarget;
            }
            set
            {
                m_PageTarget = value;
            }
        }
        public string PageTargetName
        {
            get
            {
                return m_PageTargetName;
            }
            set
            {
                m_PageTargetName = value;
            }
        }
        /// <summary>
        /// Defaults are 0 and 100; nothing checks that MinRange stays at or below MaxRange.
        /// </summary>
        public int MinRange
        {
            get
            {
                return m_MinRange;
            }
            set
            {
                m_MinRange = value;
            }
        }
        public int MaxRange
        {
            get
            {
                return m_MaxRange;
            }
            set
            {
                m_MaxRange = value;
            }
        }
        public int Scalef
        {
            get
            {
                return m_Scalef;
            }
            set
            {
                m_Scalef = value;
            }
        }
        public string EngUnit
        {
            get
            {
                return m_EngUnit;
            }
            set
            {
                m_EngUnit = value;
            }
        }
        /// <summary>
        /// Both bitmaps start as null, and nothing in this class loads them from the
        /// ImageOff/ImageOn strings.
        /// </summary>
        public Bitmap BitmapOff
        {
            get
            {
                return m_BitmapOff;
            }
            set
            {
                m_BitmapOff = value;
            }
        }
        public Bitmap BitmapOn
        {
            get
            {
                return m_BitmapOn;
            }
            set
            {
                m_BitmapOn = value;
            }
        }
        public TpObjType TpType
        {
            get
            {
                return m_TpType;
            }
            set
            {
                m_TpType = value;
            }
        }
        //---------------
        public TpObject()
        {
            // Each field is assigned explicitly, except SetRangeMin and SetRangeMax, which keep
            // the int default of 0.
            m_TpType = TpObjType.Nothing;
            // `new Color()` is the default Color struct, which equals Color.Empty, so all three
            // colours start empty.
            m_FillColor = new System.Drawing.Color();
            m_ForeColor = new System.Drawing.Color();
            m_FlashColor = new System.Drawing.Color();
            m_ImageOff = "";
            m_ImageOn = "";
            m_TextOn = "";
            m_TextOff = "";
            // Every new instance creates its own Tahoma 8 regular Font, so two separately
            // constructed objects hold different Font references.
            m_ObjFont = new Font("Tahoma", 8, FontStyle.Regular);
            m_BlinkOn = false;
            m_BlinkOff = false;
            m_SignalSource = "";
            m_SignalTarget = "";
            // Image size defaults to 10 by 10.
            m_ImgHeight = 10;
            m_ImgWidth = 10;
            m_PageTarget = -1;
            m_PageTargetName = "";
            m_MinRange = 0;
            m_MaxRange = 100;
            m_Scalef = 0;
            m_EngUnit = "";
            m_BitmapOff = null;
            m_BitmapOn = null;
            m_Anticipation1 = 180;
            m_Anticipation2 = 60;
            m_setPoint1 = -30;
            m_setPoint2 = -10;
            m_fxType = "";
            m_SettingType = 0;
            m_TargetFxId = -1;
            m_TargetPropertyNumber = -1;
            m_TargetPropertyIndex = 0;
            m_SourceFxId = -1;
            m_SourcePropertyNumber = 0;
            m_SourcePropertyIndex = 0;
        }
        //---------------
        public bool isDifrent(TpObject a, TpObject b)
        {
            // Returns true as soon as any listed member differs and false only when all of them
            // match. Strings and ints compare by value. Color uses the struct's own equality. Font
            // and Bitmap do not overload ==, so they compare by reference. Example: for x and
            // DoCopy(x), every field matches, including the shared Font and bitmaps, so the result
            // is false. Changing only x.TextOn from "" to "A" makes it true. A null argument
            // throws a NullReferenceException.
            bool ret;
            if ((
                 (a.m_TpType != b.m_TpType) || (a.BackColor != b.BackColor) || (a.ForeColor != b.ForeColor) || (a.FlashColor != b.FlashColor) || (a.ImageOff != b.ImageOff) || (a.ImageOn != b.ImageOn) || (a.TextOn != b.TextOn) || (a.TextOff != b.TextOff) || (a.ObjFont != b.ObjFont) || (a.BlinkOn != b.BlinkOn) || (a.BlinkOff != b.BlinkOff) || (a.SignalSource != b.SignalSource) || (a.SignalTarget != b.SignalTarget) || (a.ImgHeight != b.ImgHeight) || (a.ImgWidth != b.ImgWidth) || (a.PageTarget != b.PageTarget) || (a.m_PageTargetName != b.m_PageTargetName)
                 || (a.MinRange != b.MinRange) || (a.MaxRange != b.MaxRange) || (a.Scalef != b.Scalef) || (a.EngUnit != b.EngUnit) || (a.BitmapOff != b.BitmapOff) || (a.BitmapOn != b.BitmapOn) || (a.SettingType != b.SettingType)
                 || (a.TargetFxId != b.TargetFxId) || (a.TargetPropertyNumber != b.TargetPropertyNumber)
                 || (a.m_fxType != b.m_fxType)
                 || (a.TargetPropertyIndex != b.TargetPropertyIndex)
                 || (a.SourceFxId != b.SourceFxId) || (a.SourcePropertyNumber != b.SourcePropertyNumber)
                 || (a.SourcePropertyIndex != b.SourcePropertyIndex) || (a.SetAnticipation1 != b.SetAnticipation1) || (a.SetAnticipation2 != b.SetAnticipation2) || (a.SetSetpoint1 != b.SetSetpoint1) || (a.SetSetpoint2 != b.SetSetpoint2)
                 || (a.SetRangeMin != b.SetRangeMin) || (a.SetRangeMax != b.SetRangeMax)
                 ))
            {
                // Reached as soon as one comparison differs; `||` stops evaluating the remaining
                // terms at that point.
                ret = true;
            }
            else
                ret = false;
            // Callers get a plain bool; the method changes neither argument.
            return ret;
        }

        public TpObject DoCopy(TpObject b)
        {
            // The instance starts with constructor defaults, and every field is then overwritten
            // from b, so none of those defaults survive. This includes the Font the constructor
            // just created, which is replaced at the ObjFont assignment. A null b throws on the
            // first field read.
            TpObject a = new TpObject();
            // The private field is read directly; TpType would give the same value.
            a.m_TpType = b.m_TpType;
            a.BackColor = b.BackColor;
            a.ForeColor = b.ForeColor;
            a.FlashColor = b.FlashColor;
            a.ImageOff = b.ImageOff;
            a.ImageOn = b.ImageOn;
            a.TextOn = b.TextOn;
            a.TextOff = b.TextOff;
            // Only the Font reference is copied, so changing or disposing it through one object
            // affects the other.
            a.ObjFont = b.ObjFont;
            a.BlinkOn = b.BlinkOn;
            a.BlinkOff = b.BlinkOff;
            a.SignalSource = b.SignalSource;
            a.SignalTarget = b.SignalTarget;
            a.ImgHeight = b.ImgHeight;
            a.ImgWidth = b.ImgWidth;
            a.PageTarget = b.PageTarget;
            // The field is copied directly; copying through PageTargetName would give the same
            // result.
            a.m_PageTargetName = b.m_PageTargetName;
            a.MinRange = b.MinRange;
            a.MaxRange = b.MaxRange;
            a.Scalef = b.Scalef;
            a.EngUnit = b.EngUnit;
            // As with the font, the Bitmap references are shared rather than cloned, and null
            // stays null.
            a.BitmapOff = b.BitmapOff;
            a.BitmapOn = b.BitmapOn;
            a.SettingType = b.SettingType;
            a.TargetFxId = b.TargetFxId;
            a.TargetPropertyNumber = b.TargetPropertyNumber;
            a.TargetPropertyIndex = b.TargetPropertyIndex;
            a.SourceFxId = b.SourceFxId;
            a.SourcePropertyNumber = b.SourcePropertyNumber;
            a.SourcePropertyIndex = b.SourcePropertyIndex;
            a.SetAnticipation1 = b.SetAnticipation1;
            a.SetAnticipation2 = b.SetAnticipation2;
            a.SetSetpoint1 = b.SetSetpoint1;
            a.SetSetpoint2 = b.SetSetpoint2;
            // Assigned late in the list, but the order does not matter, because each assignment
            // writes only its own field.
            a.m_fxType = b.m_fxType;
            // These two fields are copied even though the constructor never assigns them, so a
            // copy keeps the source's values instead of 0.
            a.SetRangeMin = b.SetRangeMin;
            a.SetRangeMax = b.SetRangeMax;
            // The result is a new TpObject that isDifrent reports as equal to b, as long as
            // neither object changes afterwards.
            return a;
        }

        //---------------------
        //Litaval
        private Color m_FillColor;
        /// <summary>
        /// Together with m_FillColor, these are returned unchanged by ForeColor and FlashColor.
        /// </summary>
        private Color m_ForeColor;
        private Color m_FlashColor;

        //Smámynd
        private string m_ImageOff;
        /// <summary>
        /// Image names are only stored as strings; no file or resource is read here.
        /// </summary>
        private string m_ImageOn;

        //Texti
        private string m_TextOn;
        /// <summary>
        /// Both texts default to ""; the Font field below applies to both.
        /// </summary>
        private string m_TextOff;
        private Font m_ObjFont;

        //Val
        private bool m_BlinkOn;
        /// <summary>
        /// Two separate flags, both false by default; nothing here stops both from being true at
        /// once.
        /// </summary>
        private bool m_BlinkOff;
        private string m_SignalSource;
        private string m_SignalTarget;

        //Stærðir
        private int m_ImgHeight;
        /// <summary>
        /// Image width, default 10.
        /// </summary>
        private int m_ImgWidth;

        //Síðuval
        private int m_PageTarget;
        /// <summary>
        /// Read directly by isDifrent and DoCopy and exposed through PageTargetName.
        /// </summary>
        private string m_PageTargetName;

        //Value
        private int m_MinRange;
        /// <summary>
        /// m_MinRange pairs with this field (0 and 100 by default). m_Scalef defaults to 0 and
        /// m_EngUnit to "".
        /// </summary>
        private int m_MaxRange;
        private int m_Scalef;
        private string m_EngUnit;
        /// <summary>
        /// Loaded images, null until a caller sets them; they are separate from the image-name
        /// strings.
        /// </summary>
        private Bitmap m_BitmapOff;
        private Bitmap m_BitmapOn;

        // Hvaða stillingu á að stilla
        private Touch_ValueSet.SetTypes m_SettingType;

        // Hvaða eindir á að stilla
        private int m_TargetFxId;
        /// <summary>
        /// Defaults to -1, while the source-side property number defaults to 0.
        /// </summary>
        private int m_TargetPropertyNumber; // Property Number
        private int m_TargetPropertyIndex; // Property Index

        // Hvaða eind á að sjá um stillingu
        private int m_SourceFxId;
        /// <summary>
        /// Defaults to 0; m_SourceFxId above defaults to -1.
        /// </summary>
        private int m_SourcePropertyNumber; // Property Number
        private int m_SourcePropertyIndex; // Property Index
    }
}
