/*
 * Holds the settings of one page object as plain properties with no logic. Each property reads and
 * writes its own private field, and nothing checks, converts or links the values. A key never
 * assigned keeps the default set here: empty text for strings, 0 for numbers and false for flags.
 */
namespace MGConfig
{
    using System;
    /// <summary>
    /// One object of a page, as ConfigParser reads it from an [OBJECT] section. The string
    /// values start as String.Empty, so a key missing from the file compares equal to it.
    /// </summary>
    public class MGObject
    {
        /// <summary>
        /// Assigning null through a setter replaces the empty default, and a comparison with
        /// String.Empty then no longer matches; the class itself never assigns null.
        /// </summary>
        private string m_objectType = String.Empty;
        /// <summary>
        /// Position and size are stored exactly as given, so zero or negative values pass through
        /// unchanged; an unset one reads as 0.
        /// </summary>
        private int m_positionX;
        private int m_positionY;
        private int m_sizeX;
        private int m_sizeY;
        /// <summary>
        /// Colours are kept as raw integers, and nothing here turns them into a colour type; an
        /// unset colour reads as 0.
        /// </summary>
        private int m_foreColor;
        private int m_backColor;
        private int m_flashColor;
        private string m_font = String.Empty;
        private string m_text = String.Empty;
        private string m_targetSignal = String.Empty;
        /// <summary>
        /// An unset page number reads as 0, the same as an explicit 0, so the two cannot be told
        /// apart from this object.
        /// </summary>
        private int m_targetPage;
        private string m_sourceSignal = String.Empty;
        private string m_onText = String.Empty;
        private string m_offText = String.Empty;
        /// <summary>
        /// The two flags are independent: both, either or neither may be true, and both start
        /// false.
        /// </summary>
        private bool m_flashOn;
        private bool m_flashOff;
        private string m_signalData = String.Empty;
        private string m_imagePath = String.Empty;
        private string m_imageOn = String.Empty;
        private string m_imageOff = String.Empty;
        /// <summary>
        /// This one is an int while the adjust target and range beside it are strings; the range is
        /// kept as one unparsed string, and nothing here checks or splits it.
        /// </summary>
        private int m_adjustType;
        private string m_fx_Type = String.Empty;
        private string m_adjustTarget = String.Empty;
        private string m_adjustRange = String.Empty;
        /// <summary>
        /// Kept as plain text; nothing here checks its form.
        /// </summary>
        private string m_targetURL = String.Empty;
        private string m_statusType = String.Empty;

        /// <summary>
        /// Each property below passes straight through to its field, so reading it back returns
        /// exactly the last value set.
        /// </summary>
        public string ObjectType
        {
            get { return m_objectType; }
            set { m_objectType = value; }
        }

        public int PositionX
        {
            get { return m_positionX; }
            set { m_positionX = value; }
        }

        public int PositionY
        {
            get { return m_positionY; }
            set { m_positionY = value; }
        }

        public int SizeX
        {
            get { return m_sizeX; }
            set { m_sizeX = value; }
        }

        public int SizeY
        {
            get { return m_sizeY; }
            set { m_sizeY = value; }
        }

        public int ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; }
        }

        public int BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public int FlashColor
        {
            get { return m_flashColor; }
            set { m_flashColor = value; }
        }

        public string Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public string TargetSignal
        {
            get { return m_targetSignal; }
            set { m_targetSignal = value; }
        }

        public int TargetPage
        {
            get { return m_targetPage; }
            set { m_targetPage = value; }
        }

        public string SourceSignal
        {
            get { return m_sourceSignal; }
            set { m_sourceSignal = value; }
        }

        public string OnText
        {
            get { return m_onText; }
            set { m_onText = value; }
        }

        public string OffText
        {
            get { return m_offText; }
            set { m_offText = value; }
        }

        public bool FlashOn
        {
            get { return m_flashOn; }
            set { m_flashOn = value; }
        }

        public bool FlashOff
        {
            get { return m_flashOff; }
            set { m_flashOff = value; }
        }

        public string SignalData
        {
            get { return m_signalData; }
            set { m_signalData = value; }
        }

        public string ImagePath
        {
            get { return m_imagePath; }
            set { m_imagePath = value; }
        }

        public string ImageOn
        {
            get { return m_imageOn; }
            set { m_imageOn = value; }
        }

        public string ImageOff
        {
            get { return m_imageOff; }
            set { m_imageOff = value; }
        }

        public int AdjustType
        {
            get { return m_adjustType; }
            set { m_adjustType = value; }
        }

        public string Fx_Type
        {
            get { return m_fx_Type; }
            set { m_fx_Type = value; }
        }

        public string AdjustTarget
        {
            get { return m_adjustTarget; }
            set { m_adjustTarget = value; }
        }

        public string AdjustRange
        {
            get { return m_adjustRange; }
            set { m_adjustRange = value; }
        }

        public string TargetURL
        {
            get { return m_targetURL; }
            set { m_targetURL = value; }
        }

        public string StatusType
        {
            get { return m_statusType; }
            set { m_statusType = value; }
        }
    }
}
