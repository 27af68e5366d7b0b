/*
 * Label that, when its background is white, also builds an image of the page background behind it
 * with its text painted on top, shown in a separate PictureBox. The constructor crops the matching
 * region of the page image into m_BmpText and draws the text onto it. AddStaticLabelToParent has
 * to run once the label has a parent, to place that PictureBox in the same container behind the
 * other controls. A one-second timer, started in the constructor, reapplies the image once and
 * brings it to the front, then disables and disposes itself.
 */
namespace TPControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using Util;
    public class TPStaticLabel : Label
    {
        private readonly Log m_log;
        /// <summary>
        /// Stays null unless the background is white and the page image exists and loads. Every
        /// later use checks it first.
        /// </summary>
        private PictureBox m_StaticLabelBgParent = null;
        /// <summary>
        /// The composed crop plus text. The PictureBox shows this same bitmap object, so it must
        /// stay undisposed while shown.
        /// </summary>
        private Bitmap m_BmpText;
        private Timer m_LabelDrawTimer;

        public TPStaticLabel(string PageBackImage, string text, int foreColor, int backColor, int width, int height,
            int positionX, int positionY, TPFont font)
        {
            m_log = LogManager.GetLogger(this.GetType());

            try
            {
                this.BackColor = Color.FromArgb(backColor);
                this.ForeColor = Color.FromArgb(foreColor);
                this.Text = text;

                this.Height = height;
                this.Width = width;
                this.Location = new Point(positionX, positionY);
                this.Font = font.Font;
                // For a color built from an int, Name is the hex of its ARGB value, so only white,
                // opaque (0xFFFFFFFF) or with zero alpha (0x00FFFFFF), takes this path.
                if (this.BackColor.Name == "ffffff" || this.BackColor.Name == "ffffffff")
                {
                    try
                    {
                        // An empty or missing path skips the picture, but the timer below is still
                        // created.
                        if ((PageBackImage != String.Empty) && (File.Exists(PageBackImage)))
                        {
                            Bitmap baseImage = new Bitmap(PageBackImage);
                            m_StaticLabelBgParent = new PictureBox();
                            m_StaticLabelBgParent.Location = this.Location;
                            m_StaticLabelBgParent.Size = this.Size;
                            m_StaticLabelBgParent.SizeMode = PictureBoxSizeMode.Normal;
                            m_StaticLabelBgParent.Dock = DockStyle.None;
                            m_BmpText = new Bitmap(this.Size.Width, this.Size.Height);
                            m_StaticLabelBgParent.Image = new Bitmap(this.Size.Width, this.Size.Height);
                            Graphics g = Graphics.FromImage(m_BmpText);

                            // The source rectangle is the label's own Location and Size in
                            // page-image pixels. A label at (40, 60) sized 100×20 copies x 40–139,
                            // y 60–79 into the bitmap's top-left corner.
                            g.DrawImage(baseImage, new Rectangle(0, 0, this.Size.Width, this.Size.Height), new Rectangle(this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height), GraphicsUnit.Pixel);
                            // The text wraps within the full label rectangle from its top-left
                            // corner, using the label's font and fore color.
                            using (SolidBrush textBrush = new SolidBrush(this.ForeColor)) g.DrawString(this.Text, this.Font, textBrush, new Rectangle(0, 0, this.Size.Width, this.Size.Height));
                            g.Dispose();
                            baseImage.Dispose();
                            // Disposes the blank placeholder bitmap created above before m_BmpText
                            // replaces it.
                            m_StaticLabelBgParent.Image.Dispose();
                            m_StaticLabelBgParent.Image = m_BmpText;
                        }
                    }
                    catch(Exception ex)
                    {
                        m_log.Catastrophic("TPStaticLabel", ex.ToString());
                    }
                    // This is a Windows Forms timer, so its Tick runs on the UI thread.
                    m_LabelDrawTimer = new Timer();
                    m_LabelDrawTimer.Interval = 1000;
                    m_LabelDrawTimer.Enabled = true;
                    m_LabelDrawTimer.Tick += new EventHandler(m_LabelDrawTimerTick);
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPStaticLabel", ex.ToString());
            }
        }

        /// <summary>
        /// Needs Parent set. With no parent, the resulting exception is swallowed by the empty
        /// catch. The Contains check keeps repeat calls from adding the PictureBox twice, and
        /// SendToBack puts it beneath its siblings.
        /// </summary>
        public void AddStaticLabelToParent()
        {
            try
            {
                if (m_StaticLabelBgParent != null)
                {
                    if (!this.Parent.Controls.Contains(m_StaticLabelBgParent))
                    {
                        this.Parent.Controls.Add(m_StaticLabelBgParent);
                        m_StaticLabelBgParent.SendToBack();
                    }
                    m_StaticLabelBgParent.Image = m_BmpText;
                }
            }
            catch (Exception)
            {
                //The Label is not added to the Panel, Parent is disposed--
            }
            
        }
      

        /// <summary>
        /// Runs once, about a second after construction. It moves the picture to the front of its
        /// container's z-order if one was built, then disables and disposes the timer so it does
        /// not tick again.
        /// </summary>
        private void m_LabelDrawTimerTick(object sender, EventArgs e)
        {
            try
            {
                if (m_StaticLabelBgParent != null)
                {
                    m_StaticLabelBgParent.Image = m_BmpText;
                    m_StaticLabelBgParent.BringToFront();
                }
                m_LabelDrawTimer.Enabled = false;
                m_LabelDrawTimer.Dispose();
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("m_LabelDrawTimerTick", ex.ToString());
            }
        }
    }
}
