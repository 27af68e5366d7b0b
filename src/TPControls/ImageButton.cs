/*
 * Draws a flat button whose picture comes from ImageManager by an Images key, with a pressed look
 * while the mouse is held down. Mouse down and up set the pushed flag and invalidate. OnPaint then
 * draws the whole face into an offscreen bitmap and copies it to the screen in one call. When
 * pushed, the background turns to the system control colour, the image shifts one pixel right and
 * down, and a black border is added. Pixels of TransparentColor are left out when the image is
 * drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace TPControls
{
    public class ImageButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// Key looked up in ImageManager on each paint; if the lookup returns null, no picture is
        /// drawn.
        /// </summary>
        private Images m_image;
        /// <summary>
        /// True between MouseDown and MouseUp; OnPaint uses it for the pressed look.
        /// </summary>
        private bool m_buttonPushed;
        /// <summary>
        /// Offscreen buffer at the client size; a paint after a size change makes it again.
        /// </summary>
        private Bitmap m_bmpOffscreen;
        /// <summary>
        /// Colour keyed out when the image is drawn; it defaults to Color.Transparent.
        /// </summary>
        private Color m_transparentColor;

        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The offscreen bitmap is created in OnPaint and is not held in components, so it is
            // disposed here on its own.
            if (disposing && m_bmpOffscreen != null)
            {
                m_bmpOffscreen.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.Size = new System.Drawing.Size(64, 64);
            this.ResumeLayout(false);

        }
        #endregion
        public ImageButton()
        {
            InitializeComponent();

            m_buttonPushed = false;
            m_image = Images.None;
            m_transparentColor = Color.Transparent;
        }

        public Images Image
        {
            get { return m_image; }
            // Invalidates so the new picture shows at once; the TransparentColor setter does not,
            // so a new colour shows on the next paint.
            set { m_image = value; Invalidate(); }
        }

        public Color TransparentColor
        {
            get { return m_transparentColor; }
            set { m_transparentColor = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Makes the buffer on the first paint or after ClientSize changes, such as a resize
            // from 64x64 to 30x30.
            if (m_bmpOffscreen == null || m_bmpOffscreen.Size != ClientSize)
            {
                if (m_bmpOffscreen != null)
                {
                    m_bmpOffscreen.Dispose();
                }
                m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }

            Graphics dc = Graphics.FromImage(m_bmpOffscreen);

            //fill the background
            dc.Clear(BackColor);
            Rectangle rectToDraw;
            Brush background;
            if (!m_buttonPushed)
            {
                // Unpushed, the face takes the parent's colour so it blends in; this fill covers
                // the whole client area after the Clear.
                background = new SolidBrush(Parent.BackColor);
            }
            else
            {
                background = new SolidBrush(SystemColors.Control);
            }
            dc.FillRectangle(background, ClientRectangle);
            background.Dispose();

            //draw the image
            Bitmap currentImageToDraw = ImageManager.GetInstance().GetImage(Image);
            if (currentImageToDraw != null)
            {
                // Centres the image: a 24x24 image in a 30x30 button starts at (3,3), or at (4,4)
                // when pushed.
                int x = (Width - currentImageToDraw.Width) / 2;
                int y = (Height - currentImageToDraw.Height) / 2;
                if (!m_buttonPushed)
                {
                    rectToDraw = new Rectangle(x, y, currentImageToDraw.Width, currentImageToDraw.Height);
                }
                else
                {
                    rectToDraw = new Rectangle(x + 1, y + 1, currentImageToDraw.Width, currentImageToDraw.Height);
                }

                ImageAttributes imageAttributes = new ImageAttributes();
                // The same low and high key makes only that exact colour transparent.
                imageAttributes.SetColorKey(m_transparentColor, m_transparentColor);

                dc.DrawImage(currentImageToDraw, rectToDraw, 0, 0, currentImageToDraw.Width, currentImageToDraw.Height, GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.Dispose();
            }

            //draw a bounding rectangle if the button is pushed
            if (m_buttonPushed)
            {
                // A one-pixel DrawRectangle covers width+1 by height+1 pixels, so shrinking by one
                // keeps the border inside: in a 30x30 button it spans pixels 0 to 29.
                Rectangle rect = ClientRectangle;
                rect.Width -= 1;
                rect.Height -= 1;
                Pen border = new Pen(Color.Black);
                dc.DrawRectangle(border, rect);
                border.Dispose();
            }

            pe.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
            dc.Dispose();

            // Raises the Paint event for subscribers after the face has been drawn.
            base.OnPaint(pe);

        }

        /// <summary>
        /// Left empty so the background is not erased before the buffered copy covers the whole
        /// control, which avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Both mouse handlers call the base method, so MouseDown and MouseUp reach their
        /// subscribers.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_buttonPushed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_buttonPushed = false;
            Invalidate();
            base.OnMouseUp(e);
        }
    }
}
