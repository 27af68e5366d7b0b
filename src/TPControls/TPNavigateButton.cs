namespace TPControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Util;

    /// <summary>
    /// Defines the <see cref="TPNavigateButton" />.
    /// </summary>
    public class TPNavigateButton : Button
    {
        /// <summary>
        /// Defines the m_targetPage.
        /// </summary>
        private int m_targetPage;

        /// <summary>
        /// Defines the m_log.
        /// </summary>
        private readonly Log m_log;
        
        /// <summary>
        /// Raised with the target page number when the button is clicked.
        /// </summary>
        public event ChangePageEventHandler changed;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TPNavigateButton"/> class.
        /// </summary>
        /// <param name="gotoPageNo">The gotoPageNo<see cref="int"/>.</param>
        /// <param name="text">The text<see cref="string"/>.</param>
        /// <param name="foreColor">The foreColor<see cref="int"/>.</param>
        /// <param name="backColor">The backColor<see cref="int"/>.</param>
        /// <param name="width">The width<see cref="int"/>.</param>
        /// <param name="height">The height<see cref="int"/>.</param>
        /// <param name="positionX">The positionX<see cref="int"/>.</param>
        /// <param name="positionY">The positionY<see cref="int"/>.</param>
        /// <param name="font">The font<see cref="TPFont"/>.</param>
        public TPNavigateButton(int gotoPageNo, string text, int foreColor, int backColor, int width, int height, int positionX, int positionY, TPFont font)
        {
            m_log = LogManager.GetLogger(GetType());

            try
            {
                // The page number is stored as given. Checking whether it is a valid page is left
                // to whoever handles the changed event.
                m_targetPage = gotoPageNo;

                Text = text;
                ForeColor = Color.FromArgb(foreColor);
                BackColor = Color.FromArgb(backColor);

                Size = new Size(width, height);
                Location = new Point(positionX, positionY);
                Font = font.Font;

                // Popup style with a 1-pixel border draws a flat button that only shows a raised
                // look while the pointer is over it.
                FlatStyle = FlatStyle.Popup;
                FlatAppearance.BorderSize = 1;
                Click += TPNavigateButton_Click;
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPNavigateButton", ex.ToString());
            }
        }

        /// <summary>
        /// The TPNavigateButton_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void TPNavigateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The null check avoids a NullReferenceException when no page handler is
                // subscribed. In that case a click does nothing.
                if(changed != null)
                    changed(m_targetPage);
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPNavigateButton_Click", ex.ToString());
            }
        }
    }
}
