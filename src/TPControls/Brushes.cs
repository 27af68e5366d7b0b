/*
 * Holds six shared solid brushes for drawing buttons, a background and a text brush for each of
 * the normal, pressed and disabled states. The static constructor builds them once, taking the
 * cyan and blue from Colors. Every property returns that same instance, so callers share it and
 * must not dispose it.
 */
using System.Drawing;

namespace TPControls
{
    public sealed class Brushes
    {
        private static Brush m_buttonBackground;
        private static Brush m_buttonBackgroundPressed;
        private static Brush m_buttonBackgroundDisabled;
        private static Brush m_buttonText;
        private static Brush m_buttonTextPressed;
        private static Brush m_buttonTextDisabled;

        static Brushes()
        {
            m_buttonBackground = new SolidBrush(Colors.JCCyan);
            m_buttonBackgroundPressed = new SolidBrush(Colors.JCBlue);
            m_buttonBackgroundDisabled = new SolidBrush(Color.LightGray);
            m_buttonText = new SolidBrush(Color.White);
            m_buttonTextPressed = new SolidBrush(Color.White);
            // Disabled text follows the system grey-text colour, not a fixed value.
            m_buttonTextDisabled = new SolidBrush(SystemColors.GrayText);
        }

        /// <summary>
        /// The private constructor blocks instances, so the class is used only through its static
        /// properties.
        /// </summary>
        private Brushes() { }

        public static Brush ButtonBackground
        {
            get { return m_buttonBackground; }
        }

        public static Brush ButtonBackgroundPressed
        {
            get { return m_buttonBackgroundPressed; }
        }

        public static Brush ButtonBackgroundDisabled
        {
            get { return m_buttonBackgroundDisabled; }
        }

        public static Brush ButtonText
        {
            get { return m_buttonText; }
        }

        public static Brush ButtonTextPressed
        {
            get { return m_buttonTextPressed; }
        }

        public static Brush ButtonTextDisabled
        {
            get { return m_buttonTextDisabled; }
        }
    }
}
