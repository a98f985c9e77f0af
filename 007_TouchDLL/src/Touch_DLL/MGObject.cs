/*
 * Holds the settings of one object as plain mutable fields. Each field is exposed through a
 * property whose getter and setter read and write it directly, with no checks or side effects. The
 * constructor gives every field a known starting value, so a new instance can be read before any
 * property is set. No field is derived from another, and properties can be assigned in any order.
 */
using System;

namespace Touch_DLL
{
    public class MGObject
    {
        //object attributes
        private String m_objectType;
        private Int32 m_objectId;
        private Int32 m_positionX;
        private Int32 m_positionY;
        private Int32 m_sizeX;
        private Int32 m_sizeY;
        private Int32 m_foreColor;
        private Int32 m_backColor;
        private Int32 m_flashColor;
        private String m_font;
        private String m_text;
        private String m_targetSigal;
        private Int32 m_targetPage;
        private String m_sourceSignal;
        private String m_onText;
        private String m_offText;
        private Boolean m_flashOn;
        private Boolean m_flashOff;
        private String m_signalData;
        private String m_imagePath;
        private String m_imageOn;
        private String m_imageOff;

        /// <summary>
        /// Every string field starts as an empty string rather than null, so a fresh object can be
        /// read without null checks.
        /// </summary>
        public MGObject()
        {
            m_objectType = "";
            // Starting at -1 rather than 0 lets a caller tell an id that was never assigned apart
            // from one set to 0.
            m_objectId = -1;
            m_positionX = 0;
            m_positionY = 0;
            m_sizeX = 0;
            m_sizeY = 0;
            // The three colours start at 0 and are kept as plain Int32 values, with no packing or
            // range check here.
            m_foreColor = 0;
            m_backColor = 0;
            m_flashColor = 0;
            m_font = "";
            m_text = "";
            m_targetSigal = "";
            // TargetPage uses the same -1 starting value as ObjectId, so a page that was never set
            // is distinguishable from page 0.
            m_targetPage = -1;
            m_sourceSignal = "";
            m_onText = "";
            m_offText = "";
            // The two flash flags are separate fields, so both can be true, or both false, at the
            // same time.
            m_flashOn = false;
            m_flashOff = false;
            m_signalData = "";
            m_imagePath = "";
            m_imageOn = "";
            m_imageOff = "";
        }

        // public properties
        public String ObjectType
        {
            get { return m_objectType; }
            // The value is stored as given, so assigning null here replaces the empty-string
            // default and later readers will see null.
            set { m_objectType = value; }
        }

        public Int32 ObjectId
        {
            get { return m_objectId; }
            // There is no range check, so any Int32, including negative values other than -1, is
            // stored unchanged.
            set { m_objectId = value; }
        }

        public Int32 PositionX
        {
            get { return m_positionX; }
            set { m_positionX = value; }
        }

        public Int32 PositionY
        {
            get { return m_positionY; }
            set { m_positionY = value; }
        }

        public Int32 SizeX
        {
            get { return m_sizeX; }
            set { m_sizeX = value; }
        }

        public Int32 SizeY
        {
            get { return m_sizeY; }
            set { m_sizeY = value; }
        }

        public Int32 ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        public Int32 BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public Int32 FlashColor
        {
            get { return m_flashColor; }
            set { m_flashColor = value; }
        }

        public String Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public String Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public String TargetSigal
        {
            get { return m_targetSigal; }
            set { m_targetSigal = value; }
        }

        public Int32 TargetPage
        {
            get { return m_targetPage; }
            set { m_targetPage = value; }
        }

        public String SourceSignal
        {
            get { return m_sourceSignal; }
            set { m_sourceSignal = value; }
        }

        public String OnText
        {
            get { return m_onText; }
            set { m_onText = value; }
        }

        public String OffText
        {
            get { return m_offText; }
            set { m_offText = value; }
        }

        public Boolean FlashOn
        {
            get { return m_flashOn; }
            set { m_flashOn = value; }
        }

        public Boolean FlashOff
        {
            get { return m_flashOff; }
            set { m_flashOff = value; }
        }

        public String SignalData
        {
            get { return m_signalData; }
            set { m_signalData = value; }
        }

        public String ImagePath
        {
            get { return m_imagePath; }
            // ImagePath, ImageOn and ImageOff are stored independently, and nothing here combines
            // the path with the two image names.
            set { m_imagePath = value; }
        }

        public String ImageOn
        {
            get { return m_imageOn; }
            set { m_imageOn = value; }
        }

        public String ImageOff
        {
            get { return m_imageOff; }
            set { m_imageOff = value; }
        }
    }
}
