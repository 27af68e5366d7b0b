using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRix;
using Util;

namespace TPControls
{
    /// <summary>
    /// This class implements a button that acts like a toggle button, when pressed it toggles on/off an FENTEDOR signal
    /// </summary>
    public class TPSignalButton:Button
    {
        #region PrivateFields
        
        StateObject m_targetSignal;
        readonly Log m_log;
        #endregion PrivateFields

        #region Constructor

        public TPSignalButton(string text, int foreColor, int backColor, StateObject targetSignal, int width, int height, int positionX, int positionY, TPFont font)
        {
            m_log = LogManager.GetLogger(GetType());
            try
            {
                // Color.FromArgb(int) takes alpha from the top byte, so a value such as 0x00FF0000
                // gives a fully transparent red; callers need to include alpha FF for an opaque
                // color.
                ForeColor = Color.FromArgb(foreColor);
                BackColor = Color.FromArgb(backColor);
                Location = new Point(positionX, positionY);
                Size = new Size(width, height);
                Font = font.Font;
                Text = text;
                FlatStyle = FlatStyle.Popup;
                FlatAppearance.BorderSize = 1;
                m_targetSignal = targetSignal;

                // The handler is attached only after every property above has been set; an
                // exception earlier leaves the button with no click behaviour.
                this.Click += new EventHandler(TPSignalButton_Click);
            }
            catch (Exception e)
            {
                m_log.Catastrophic( "TPSignalButton", e.ToString());
            }
        }
        #endregion Constructor

        #region EventsHandler

        private void TPSignalButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (Text.ToLower().StartsWith("www."))
                {
                    // The using disposes the Process handle at once without waiting for the
                    // browser.
                    using (System.Diagnostics.Process.Start("IExplore.exe", Text)) { }
                }
                else
                {
                    // Any state other than ON, including UNKNOWN, becomes ON; only ON becomes OFF.
                    // A null target throws here, and the exception is logged.
                    if (m_targetSignal.DigitalState != StateDigital.ON)
                        m_targetSignal.DigitalState = StateDigital.ON;
                    else
                        m_targetSignal.DigitalState = StateDigital.OFF;
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPSignalButton_Click", ex.ToString());
            }
        }

        #endregion
    }
}
