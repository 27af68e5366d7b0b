/*
 * Shows a digital signal as one of two texts, optionally flashing, on a label covered by a
 * PictureBox of the same bounds. The constructor picks the text from the signal's current state
 * and pre-renders on and off bitmaps, plus flash versions when asked. It draws them on a patch cut
 * from the page's background image when the back colour is white, or on the solid back colour
 * otherwise. Signal changes are passed with Invoke to ShowTextNewInLabel, which adds the
 * PictureBox to the label's parent on first use and swaps its image. A 500 ms timer swaps between
 * normal and flash bitmaps while the signal is in a flashing state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ZalleRix;
using Util;

namespace TPControls
{
    public class TPOnOffLabel : System.Windows.Forms.Label
    {
        // Delegates
        public delegate void NewTextInStateLabel(string NewText);
        /// <summary>
        /// Points to ShowTextNewInLabel, set near the end of the constructor. The signal handler
        /// invokes it on the label's thread.
        /// </summary>
        public NewTextInStateLabel NewTextInLabelDelegate;

        // Variables
        private string m_onText, m_offText;
        /// <summary>
        /// Covers the label with the pre-rendered text images. It is added to the label's parent on
        /// the first call to ShowTextNewInLabel. It stays null when the white-background branch
        /// finds no image file.
        /// </summary>
        private PictureBox m_BgParent;
        /// <summary>
        /// The label-sized on and off images. The flash pair below exists only when the matching
        /// flash flag was set.
        /// </summary>
        private Bitmap m_BmpOnText;
        private Bitmap m_BmpOffText;
        private Bitmap m_BmpFlashOnText;
        private Bitmap m_BmpFlashOffText;
        private StateObject m_sourceSignal;
        private bool m_flashWhenSignalOn;
        private bool m_flashWhenSignalOff;
        private Timer m_timer;
        /// <summary>
        /// Flips on each timer tick while either flash flag is set; true selects the flash bitmap.
        /// </summary>
        private bool m_flashState;
        private System.Drawing.Color m_flashColor;
        /// <summary>
        /// The fore colour given at construction, written back on each tick when flashing is off.
        /// </summary>
        private System.Drawing.Color m_foreColor;
        private readonly Log m_log;

        //------------------------------------------------------------------------------------------------

        // Konstruktor
        public TPOnOffLabel(string PageBackImage, string onText, string offText, StateObject sourceSignal, int foreColor, int backColor, int foreColorFlash, int width, int height, int positionX, int positionY, TPFont font, bool flashOn, bool flashOff)
        {
            m_log = LogManager.GetLogger(GetType());
            try
            {
                m_onText = onText;
                m_offText = offText;
                m_sourceSignal = sourceSignal;
                // Both colours are packed ARGB integers, so a top byte of zero makes the colour
                // fully transparent.
                ForeColor = Color.FromArgb(foreColor);
                BackColor = Color.FromArgb(backColor);
                m_foreColor = ForeColor;
                m_flashColor = System.Drawing.Color.FromArgb(foreColorFlash);
                Location = new Point(positionX, positionY);
                Size = new Size(width, height);
                // From here on, any exception, such as one from a null font or a null signal, is
                // logged by the outer catch. The label is then left without a timer or a signal
                // subscription.
                Font = font.Font;
                m_flashWhenSignalOff = flashOff;
                m_flashWhenSignalOn = flashOn;

                // Any state other than ON, including UNKNOWN, shows the off text.
                if (sourceSignal.DigitalState == StateDigital.ON)
                {
                    Text = m_onText;
                }
                else
                {
                    Text = m_offText;
                }

                // Color.Name of a colour built by FromArgb is its hex ARGB value without leading
                // zeros, so white is "ffffffff" when opaque and "ffffff" with alpha 0. Any other
                // value takes the plain-colour branch.
                if (BackColor.Name == "ffffff" || BackColor.Name == "ffffffff")
                {
                    try
                    {
                        // Without an existing image file nothing is rendered and m_BgParent stays
                        // null, so the label shows its plain text.
                        if (PageBackImage != string.Empty && File.Exists(PageBackImage) == true)
                        {
                            //Bild einlesen
                            Bitmap bmpPage = new Bitmap(PageBackImage);

                            //neue Bitmaps generieren
                            m_BgParent = new PictureBox();
                            // The PictureBox copies the label's position and size, so it must
                            // share the label's parent to cover it exactly.
                            m_BgParent.Location = Location;
                            m_BgParent.Size = Size;
                            m_BgParent.SizeMode = PictureBoxSizeMode.Normal;
                            m_BgParent.Dock = DockStyle.None;

                            // Each bitmap copies the page-image rectangle lying under the label to
                            // its own origin and then draws the text on it. Example: a 100x30
                            // label at (40, 200) copies source pixels 40 to 139 across and 200 to
                            // 229 down.
                            m_BmpOnText = new Bitmap(Size.Width, Size.Height);
                            m_BmpOffText = new Bitmap(Size.Width, Size.Height);

                            // This blank image is replaced by the off bitmap at the end of the
                            // branch.
                            m_BgParent.Image = new Bitmap(Size.Width, Size.Height);

                            //Grafik von m_BmpOnText erstellen
                            Graphics g = Graphics.FromImage(m_BmpOnText);
                            //Bitmap einkopieren
                            g.DrawImage(bmpPage, new Rectangle(0, 0, Size.Width, Size.Height),
                                new Rectangle(Location.X, Location.Y, Size.Width, Size.Height), GraphicsUnit.Pixel);
                            //Text drüberkopieren
                            using (SolidBrush textBrush = new SolidBrush(ForeColor)) g.DrawString(m_onText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                            //Grafik-Objekt wieder freigeben
                            g.Dispose();

                            //Grafik von m_BmpOffText erstellen
                            g = Graphics.FromImage(m_BmpOffText);
                            //Bitmap einkopieren
                            g.DrawImage(bmpPage, new Rectangle(0, 0, Size.Width, Size.Height),
                                new Rectangle(Location.X, Location.Y, Size.Width, Size.Height), GraphicsUnit.Pixel);
                            //Text drüberkopieren
                            using (SolidBrush textBrush = new SolidBrush(ForeColor)) g.DrawString(m_offText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                            //Grafik-Objekt wieder freigeben
                            g.Dispose();

                            // The flash versions repeat the same patch, with the text in the flash
                            // colour.
                            if (flashOn == true)
                            {
                                m_BmpFlashOnText = new Bitmap(Size.Width, Size.Height);

                                g = Graphics.FromImage(m_BmpFlashOnText);
                                //Bitmap einkopieren
                                g.DrawImage(bmpPage, new Rectangle(0, 0, Size.Width, Size.Height),
                                    new Rectangle(Location.X, Location.Y, Size.Width, Size.Height), GraphicsUnit.Pixel);
                                //Text drüberkopieren
                                using (SolidBrush textBrush = new SolidBrush(m_flashColor)) g.DrawString(m_onText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                                //Grafik-Objekt wieder freigeben
                                g.Dispose();
                            }

                            if (flashOff == true)
                            {
                                m_BmpFlashOffText = new Bitmap(Size.Width, Size.Height);

                                g = Graphics.FromImage(m_BmpFlashOffText);
                                //Bitmap einkopieren
                                g.DrawImage(bmpPage, new Rectangle(0, 0, Size.Width, Size.Height),
                                    new Rectangle(Location.X, Location.Y, Size.Width, Size.Height), GraphicsUnit.Pixel);
                                //Text drüberkopieren
                                using (SolidBrush textBrush = new SolidBrush(m_flashColor)) g.DrawString(m_offText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                                //Grafik-Objekt wieder freigeben
                                g.Dispose();
                            }

                            // The page image is needed only while the bitmaps are rendered.
                            bmpPage.Dispose();

                            // Starts on the off image. The PictureBox is not shown until
                            // ShowTextNewInLabel adds it, and that call also picks the image that
                            // matches the text.
                            m_BgParent.Image = m_BmpOffText;
                        }
                    }

                    catch (Exception e)
                    {
                        // Image errors are logged, and the label goes on without a background
                        // PictureBox.
                        m_log.Catastrophic("TPOnOffLabel", e.ToString());
                    }
                }
                else
                {
                    // For any other back colour, the bitmaps are filled with that colour and the
                    // PictureBox uses it as its own back colour.
                    m_BgParent = new PictureBox();
                    m_BgParent.Location = Location;
                    m_BgParent.Size = Size;
                    m_BgParent.SizeMode = PictureBoxSizeMode.Normal;
                    m_BgParent.Dock = DockStyle.None;
                    m_BgParent.BackColor = BackColor;

                    m_BmpOnText = new Bitmap(Size.Width, Size.Height);
                    m_BmpOffText = new Bitmap(Size.Width, Size.Height);

                    Graphics g = Graphics.FromImage(m_BmpOnText);
                    System.Drawing.SolidBrush br = new SolidBrush(BackColor);
                    g.FillRectangle(br, new Rectangle(0, 0, Size.Width, Size.Height));
                    br.Dispose();
                    using (SolidBrush textBrush = new SolidBrush(ForeColor)) g.DrawString(m_onText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                    g.Dispose();

                    g = Graphics.FromImage(m_BmpOffText);
                    br = new SolidBrush(BackColor);
                    g.FillRectangle(br, new Rectangle(0, 0, Size.Width, Size.Height));
                    br.Dispose();
                    using (SolidBrush textBrush = new SolidBrush(ForeColor)) g.DrawString(m_offText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                    g.Dispose();

                    // These flash bitmaps get only the text, in the flash colour, with no
                    // back-colour fill.
                    if (flashOn == true)
                    {
                        m_BmpFlashOnText = new Bitmap(Size.Width, Size.Height);

                        g = Graphics.FromImage(m_BmpFlashOnText);
                        using (SolidBrush textBrush = new SolidBrush(m_flashColor)) g.DrawString(m_onText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                        g.Dispose();
                    }
                    if (flashOff == true)
                    {
                        m_BmpFlashOffText = new Bitmap(Size.Width, Size.Height);

                        g = Graphics.FromImage(m_BmpFlashOffText);
                        using (SolidBrush textBrush = new SolidBrush(m_flashColor)) g.DrawString(m_offText, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                        g.Dispose();
                    }
                }

                m_flashState = false;
                // A Windows Forms timer, so its ticks run on the UI thread and can set the
                // PictureBox image directly. It starts at once, every 500 ms.
                m_timer = new Timer();
                m_timer.Interval = 500;
                m_timer.Enabled = true;
                m_timer.Tick += new EventHandler(m_timerTick);

                // Created before the subscription below, so any state change finds the delegate
                // already set.
                NewTextInLabelDelegate = new NewTextInStateLabel(ShowTextNewInLabel);

                // Subscribed last; Dispose removes this handler.
                m_sourceSignal.stateChanged += new StateObject.ChangeStateEventHandler(SourceSignal_stateChanged);
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPOnOffLabel", ex.ToString());
            }
        }

        // Methoden
        public void ShowTextNewInLabel(string Text)
        {
            // The first call adds the PictureBox to Parent, which must be set by then. Otherwise
            // the exception goes back to the caller, which is the signal handler's catch when the
            // call comes through Invoke.
            if (m_BgParent != null)
            {
                if (this.Parent.Controls.Contains(m_BgParent) == false)
                {
                    this.Parent.Controls.Add(m_BgParent);
                    // Brought to the front so the pre-rendered image hides the label underneath.
                    m_BgParent.BringToFront();
                }

                this.Text = Text;
                // Any text other than the on text selects the off image. When both texts are
                // equal, the on image is chosen.
                if (Text == m_onText)
                {
                    m_BgParent.Image = m_BmpOnText;
                }
                else
                {
                    m_BgParent.Image = m_BmpOffText;
                }
            }
            else
            {
                // Without a PictureBox the label shows the text itself.
                this.Text = Text;
            }
        }

        /// <summary>
        /// Reads the state from the signal itself, not from the digitalState argument; UNKNOWN
        /// counts as off, as in the constructor. Invoke runs ShowTextNewInLabel on the label's
        /// thread and waits for it to finish. Its exceptions are logged here.
        /// </summary>
        private void SourceSignal_stateChanged(string signal, string parNum, StateDigital digitalState, double analinkValue, string carHeatingParameters)
        {
            try
            {
                if (m_sourceSignal.DigitalState == StateDigital.ON)
                {
                    Invoke(NewTextInLabelDelegate, new object[] { m_onText });
                }
               else
                {
                    Invoke(NewTextInLabelDelegate, new object[] { m_offText });
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("SourceSignal_stateChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Example with m_flashWhenSignalOn set and the signal ON: m_flashState alternates true,
        /// false, true, so the image swaps between m_BmpFlashOnText and m_BmpOnText every 500 ms,
        /// one blink per second. With the signal OFF and only the on flag set, the state still
        /// flips but the image is left alone.
        /// </summary>
        private void m_timerTick(object sender, EventArgs e)
        {
            try
            {
                if (m_flashWhenSignalOff == false && m_flashWhenSignalOn == false)
                {
                    ForeColor = m_foreColor;
                }
                else
                {
                    if (m_flashState == true)
                    {
                        m_flashState = false;
                    }
                    else
                    {
                        m_flashState = true;
                    }
                }

                if (m_flashWhenSignalOn == true && m_sourceSignal.DigitalState == StateDigital.ON)
                {
                    if (m_flashState == true)
                    {
                        // m_BgParent is always created before any bitmap, so the null checks also
                        // keep a null m_BgParent from being touched.
                        if (m_BmpFlashOnText != null)
                        {
                            m_BgParent.Image = m_BmpFlashOnText;
                        }
                    }
                    else
                    {
                        if (m_BmpOnText != null)
                        {
                            m_BgParent.Image = m_BmpOnText;
                        }
                    }
                }

                if (m_flashWhenSignalOff == true && m_sourceSignal.DigitalState == StateDigital.OFF)
                {
                    if (m_flashState == true)
                    {
                        if (m_BmpFlashOffText != null)
                        {
                            m_BgParent.Image = m_BmpFlashOffText;
                        }
                    }
                    else
                    {
                        if (m_BmpOffText != null)
                        {
                            m_BgParent.Image = m_BmpOffText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("m_timerTick", ex.ToString());
            }
        }

        /// <summary>
        /// The signal outlives the label's page, so the label leaves it and stops its timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_sourceSignal != null)
                {
                    // A new delegate for the same method and target matches the one added in the
                    // constructor, so this removes it.
                    m_sourceSignal.stateChanged -= new StateObject.ChangeStateEventHandler(SourceSignal_stateChanged);
                }
                if (m_timer != null)
                {
                    m_timer.Dispose();
                }
            }
            // Runs whether disposing is true or false, so the base label is always released.
            base.Dispose(disposing);
        }

    }
}
