/*
 * Provides one shared black pen two units wide, created once; callers share it and must not
 * dispose it.
 */
using System.Drawing;

namespace TPControls
{
    public sealed class Pens
    {
        private static Pen m_penBlack2;

        static Pens()
        {
            m_penBlack2 = new Pen(Color.Black, 2);
        }

        private Pens() { }

        public static Pen Black2 { get { return m_penBlack2; } }
    }
}
