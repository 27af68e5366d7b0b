/*
 * Defines three fixed colours as opaque RGB values, set once by the static constructor and read
 * through read-only properties. Brushes builds its normal and pressed button backgrounds from the
 * cyan and blue ones.
 */
using System.Drawing;

namespace TPControls
{
    public static class Colors
    {
        private static Color m_jcBlue;
        private static Color m_jcCyan;
        private static Color m_jcGreen;

        static Colors()
        {
            m_jcBlue = Color.FromArgb(8, 51, 143);
            m_jcCyan = Color.FromArgb(0, 184, 224);
            m_jcGreen = Color.FromArgb(125, 186, 0);
        }

        public static Color JCBlue
        {
            get { return m_jcBlue; }
        }

        public static Color JCCyan
        {
            get { return m_jcCyan; }
        }

        public static Color JCGreen
        {
            get { return m_jcGreen; }
        }
    }
}
