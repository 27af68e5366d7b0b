/*
 * Provides two shared generic sans-serif fonts for buttons, 8-point regular for shortcuts and
 * 9-point bold for captions, created once. Callers get the same instances and must not dispose
 * them.
 */
using System.Drawing;

namespace TPControls
{
    public sealed class Fonts
    {
        private static Font m_buttonShortcut;
        private static Font m_buttonText;

        static Fonts()
        {
            m_buttonShortcut = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
            m_buttonText = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
        }

        private Fonts() {}

        public static Font ButtonShortcut 
        {
            get { return m_buttonShortcut; }
        }

        public static Font ButtonText 
        {
            get { return m_buttonText; }
        }
    }
}
