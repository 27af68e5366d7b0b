/*
 * A flat popup button that opens a fixed address in Internet Explorer on each click and shows a
 * warning box when that fails. The address is set once in the constructor and is separate from the
 * caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Util;

namespace TPControls
{
	/// <summary>
	/// Custom button, apre la pagina al TargetUrl
	/// </summary>
    public class TPURLButton : Button
    {
        #region PrivateFields

        /// <summary>
        /// Passed unchanged as the command-line argument to IExplore.exe.
        /// </summary>
        string m_TargetUrl;

        readonly Log m_log;

        #endregion PrivateFields

        #region Constructor

        public TPURLButton(string TargetUrl, string text, int foreColor, int backColor, int width, int height, int positionX, int positionY, TPFont font)
        {
            m_log = LogManager.GetLogger(GetType());
            // A failure is logged, and the button keeps whatever properties were set before it.
            try
            {
                m_TargetUrl = TargetUrl;
                Text = text;

                ForeColor = Color.FromArgb(foreColor);
                BackColor = Color.FromArgb(backColor);

                Size = new Size(width, height);
                Location = new Point(positionX, positionY);
                Font = font.Font;
                FlatStyle = FlatStyle.Popup;
                FlatAppearance.BorderSize = 1;

                // The click handler is attached last, so it is missing if any earlier step threw.
                Click += new EventHandler(TPURLButton_Click);
            }
            catch (Exception e)
            {
                m_log.Catastrophic( "TPURLButton", e.ToString());
            }
        }

        #endregion Constructor

        #region EventsHandler

        /// <summary>
        /// Attiva una finestra con la TargetUrl specificata se i.e.. e' installato
        /// </summary>
        private void TPURLButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disposing the returned Process only frees its handle, and the browser keeps
                // running.
                using (System.Diagnostics.Process.Start("IExplore.exe", m_TargetUrl)) { }
            }
            catch
            {
                // Every exception from the start attempt leads to this same message.
                MessageBox.Show("Internet Explorer not found", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
    }
}
