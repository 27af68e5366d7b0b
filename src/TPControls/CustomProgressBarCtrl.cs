/*
 * Draws a double-buffered progress bar with two modes. Percent mode fills the bar from the left
 * and centres an N % label. Indicate mode moves a block back and forth one step per
 * IndicateProgress call and shows how many calls were made. Setting Percent switches to percent
 * mode and IndicateProgress switches to indicate mode. Each change calls Invalidate, and OnPaint
 * redraws everything into m_bufferBitmap before copying it to the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TPControls
{
    public class CustomProgressBarCtrl : Control
    {
        private const int LINE_WIDTH = 1;
        private const int POS_STEPS = 10;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Also frees the off-screen bitmap; it is only created in OnPaint, so it may still be null
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_bufferBitmap != null))
            {
                m_bufferBitmap.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        private int m_pos;
        private bool m_posInc;
        private int m_indicateCount;
        private bool m_percentMode;
        private int m_percent;
        public CustomProgressBarCtrl()
        {
           
            InitializeComponent();
            m_pos = 0;
            m_posInc = true;
            m_percentMode = true;
            m_percent = 0;
            m_bufferBitmap = null;
           
         }

        public bool PercentMode
        {
            get
            {
                return m_percentMode;
            }
            set
            {
                // Switching mode in either direction zeroes both the call count and the
                // percentage, so returning to percent mode shows 0 %.
                if (m_percentMode != value)
                {
                    m_indicateCount = 0;
                    m_percent = 0;
                    m_percentMode = value;
                    Invalidate();
                }
            }
        }

        public int Percent
        {
            get
            {
                return m_percent;
            }
            set
            {
                m_pos = 0;
                m_indicateCount = 0;
                // A value outside 0 to 100 is not stored but still forces percent mode and a
                // repaint. For example, Percent = 150 while indicating shows the last valid
                // percentage. The block position and call count are reset on every set, even when
                // nothing is repainted.
                if ((!m_percentMode) || (m_percent != value))
                {
                    m_percentMode = true;
                    if ((value >= 0) && (value <= 100))
                    {
                        m_percent = value;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The block bounces across positions 0 to POS_STEPS. Rising from 0, ten calls reach 10;
        /// the next call turns back to 9 and starts falling, and at 0 the next call turns to 1.
        /// That gives POS_STEPS + 1 positions, which matches the slot count in OnPaint.
        /// </summary>
        public void IndicateProgress()
        {
            m_percentMode = false;
            m_indicateCount++;
            if (m_posInc)
            {
                if (m_pos < POS_STEPS)
                {
                    m_pos++;
                }
                else
                {
                    m_pos = POS_STEPS - 1;
                    m_posInc = false;
                }
            }
            else
            {
                if (m_pos > 0)
                {
                    m_pos--;
                }
                else
                {
                    m_pos = 1;
                    m_posInc = true;
                }
            }
            Invalidate();
        }

 
        /// <summary>
        /// Left empty so the default background erase does not run. OnPaint covers the whole client
        /// area from the buffer, which avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }
        protected override void OnPaint(PaintEventArgs pe)
        {           
           
            // Whole-number scale from the 96 DPI baseline, used as the border width: 96 DPI gives
            // 1, 192 gives 2, and 120 rounds to 1.
            int DpiX = Convert.ToInt32(pe.Graphics.DpiX / 96.0);
            int DpiY = Convert.ToInt32(pe.Graphics.DpiY / 96.0);
            // The buffer is made at the client size and made again when the control is resized.
            if (m_bufferBitmap == null || m_bufferBitmap.Size != ClientSize)
            {
                 if (m_bufferBitmap != null)
                 {
                     m_bufferBitmap.Dispose();
                 }
                 m_bufferBitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
            }
            Graphics gphBuf = Graphics.FromImage(m_bufferBitmap);
            gphBuf.Clear(Color.Black);
            gphBuf.FillRectangle(Brushes.ButtonBackgroundDisabled, DpiX, DpiY, ClientSize.Width - (2 * DpiX), ClientSize.Height - (2 * DpiY));
            const string txt1 = "{0} %";
            string txt;
            SizeF strSize;
            if (m_percentMode)
            {
                if (m_percent > 0)
                {
                    // The fill width is the inner width times percent/100; for example, an inner
                    // width of 198 at 50 % gives 99 pixels.
                    gphBuf.FillRectangle(Brushes.ButtonBackground, DpiX, DpiY, Convert.ToInt32(((ClientSize.Width - (2 * DpiX)) / 100.0f) * m_percent), ClientSize.Height - (2 * DpiY));
                }
                txt = string.Format(txt1, m_percent);
                strSize = gphBuf.MeasureString(txt, Fonts.ButtonShortcut);
                gphBuf.DrawString(txt, Fonts.ButtonShortcut, Brushes.ButtonText, ClientSize.Width / 2 - strSize.Width / 2, ClientSize.Height / 2 - strSize.Height / 2);
            }
            else
            {
                int width = ClientSize.Width - (2 * DpiX);
                // The inner width is cut into POS_STEPS + 1 slots, and mod is the remainder added
                // to the block width. Width 100 gives slots of 9 and mod 1, so the block is 10
                // wide. Rounding up can make mod negative: width 105 gives slots of 10 and mod -5,
                // so the block is 5 wide.
                int posWidth = Convert.ToInt32(width / (POS_STEPS + 1.0f));
                int mod = width - (posWidth*(POS_STEPS+1));
                gphBuf.FillRectangle(Brushes.ButtonBackground, DpiX + (m_pos * posWidth), DpiY, posWidth + mod, ClientSize.Height - (2 * DpiY));
                txt = string.Format("{0}", m_indicateCount);
                strSize = gphBuf.MeasureString(txt, Fonts.ButtonShortcut);
                gphBuf.DrawString(txt, Fonts.ButtonShortcut, Brushes.ButtonText, ClientSize.Width / 2 - strSize.Width / 2, ClientSize.Height / 2 - strSize.Height / 2);
            }
            pe.Graphics.DrawImage(m_bufferBitmap, 0, 0);
            
            // The Graphics made from the bitmap is disposed after each paint, while the bitmap
            // itself is reused until the size changes.
            gphBuf.Dispose();
            base.OnPaint(pe);
                      

        }
        private Bitmap m_bufferBitmap;
    }
}
