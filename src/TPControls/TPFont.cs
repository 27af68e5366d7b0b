/*
 * Wraps a Font built either from a "name;size;style" string or from separate name, size and style
 * values. Both constructors map the style to a single FontStyle, default to Regular for names they
 * do not know, and log any failure. When construction fails, Font returns null.
 */
using System;
using System.Drawing;
using Util;

namespace TPControls
{
    public class TPFont
    {
        private Font m_font;

        private readonly Log m_log;

        // Konstruktor für das TP-PC

        public TPFont(string font)
        {
            m_log = LogManager.GetLogger(GetType());
            
            try
            {
                // Example: "Arial;12;Bold" splits into three parts and gives 12-point bold Arial.
                // Any other number of parts, such as "Arial;12", falls back to 9-point regular
                // Tahoma. A null string throws here, is logged, and leaves Font null.
                string[] fontArray = font.Split(';');

                if (fontArray.Length == 3)
                {
                    string fontType = fontArray[0];
                    // Parsed with the current culture, so the decimal separator must match it. An
                    // unparseable size is logged and leaves Font null.
                    double fontSize = Convert.ToDouble(fontArray[1]);
                    string strFontStyle = fontArray[2];

                    FontStyle fontStyle = FontStyle.Regular;

                    // Names are case-sensitive, so "bold" keeps Regular. Only one style can be
                    // chosen, never a combination.
                    switch (strFontStyle)
                    {
                        case "Bold": fontStyle = FontStyle.Bold;
                            break;
                        case "Italic": fontStyle = FontStyle.Italic;
                            break;
                        case "Regular": fontStyle = FontStyle.Regular;
                            break;
                        case "Strikeout": fontStyle = FontStyle.Strikeout;
                            break;
                        case "Underline": fontStyle = FontStyle.Underline;
                            break;
                    }

                    m_font = new Font(fontType, Convert.ToSingle(fontSize), fontStyle);
                }
                else
                {
                    m_font = new Font("Tahoma", 9, FontStyle.Regular);
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPFont", ex.ToString());
            }
        }


        /// <summary>
        /// Takes the style as an enum and maps it one to one. Exceptions from the Font constructor,
        /// such as a size of zero or less, are logged and leave Font null.
        /// </summary>
        public TPFont(string fontName, float fontSize, TPFontStyle fontStyle)
        {
            m_log = LogManager.GetLogger(GetType());

            try
            {
                FontStyle fs = FontStyle.Regular;

                switch (fontStyle)
                {
                    case TPFontStyle.Bold: fs = FontStyle.Bold;
                        break;
                    case TPFontStyle.Italic: fs = FontStyle.Italic;
                        break;
                    case TPFontStyle.Regular: fs = FontStyle.Regular;
                        break;
                    case TPFontStyle.Strikeout: fs = FontStyle.Strikeout;
                        break;
                    case TPFontStyle.Underline: fs = FontStyle.Underline;
                        break;
                    default: break;
                }

                m_font = new Font(fontName, fontSize, fs);
                
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPFont", ex.ToString());
            }
        }
            
        /// <summary>
        /// Null when either constructor failed.
        /// </summary>
        public Font Font
        {
            get
            {
                return m_font;
            }
        }
    }

    /// <summary>
    /// The single styles the second constructor accepts; each maps to the FontStyle of the same
    /// name.
    /// </summary>
    public enum TPFontStyle
    {
        Bold,
        Italic,
        Regular,
        Strikeout,
        Underline
    }
}
