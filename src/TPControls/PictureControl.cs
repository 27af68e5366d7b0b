using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace TPControls
{
	/// <summary>
	/// Summary description for PictureControl
	/// </summary>
	public class PictureControl:System.Windows.Forms.Control
	{
		private Images m_image;
		private Bitmap m_bmpOffscreen;
		private Color m_transparentColor;
	
		private IContainer components;
																																												
		/// <summary>
		/// Creates an instance of the PictureControl class.
		/// </summary>
		public PictureControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_image = Images.None;
			m_transparentColor = Color.Transparent;
		}

		/// <summary>
		/// Gets or sets the image of this control. All image values are defined in the TP+ Controls Library Images
		/// enumeration.
		/// </summary>
		/// <returns>Images enumeration value representing the display image.</returns>
		public Images Image {
			get { return m_image; }
			set { 
				m_image = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the transparent color of this control.
		/// </summary>
		/// <returns>The color that is to be transparent.</returns>
		public Color TransparentColor {
			get { return m_transparentColor; }
			set { m_transparentColor = value; }
		}

		/// <summary>
		/// Override of the OnPaint method.  Draws the image into an off-screen bitmap and copies it to the screen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe) {
			if(m_bmpOffscreen == null || m_bmpOffscreen.Size != this.ClientSize) {
				// Made at the client size, and made again at the first paint after a resize.
				if(m_bmpOffscreen != null) {
					m_bmpOffscreen.Dispose();
				}
				m_bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			}
			Graphics graph = Graphics.FromImage(m_bmpOffscreen);
			graph.Clear(BackColor);

			//Draw background
			Rectangle rect;
			// Filling with the parent's color makes the control blend into its container.
			Brush backColorBrush = new SolidBrush(Parent.BackColor);
			graph.FillRectangle(backColorBrush, this.ClientRectangle);
			backColorBrush.Dispose();
			
			//Draw image
			Bitmap drawImage = ImageManager.GetInstance().GetImage(m_image);
			if(drawImage != null) {
				// Centered in the control; an image larger than the control gets negative offsets
				// and is cropped on both sides.
				int x = (this.Width - drawImage.Width) / 2;
				int y = (this.Height - drawImage.Height) / 2;
				rect = new Rectangle(x, y, drawImage.Width, drawImage.Height);
				ImageAttributes imageAttributes = new ImageAttributes();
				// Pixels of the transparent color are skipped, so the parent color shows through.
				imageAttributes.SetColorKey(m_transparentColor, m_transparentColor);
				graph.DrawImage(drawImage, rect, 0 ,0, drawImage.Width, drawImage.Height, GraphicsUnit.Pixel, imageAttributes);
				imageAttributes.Dispose();
			}
			//Copy off-screen bitmap to the screen
			pe.Graphics.DrawImage(m_bmpOffscreen,0,0);
			graph.Dispose();
			base.OnPaint(pe);
		}

		/// <summary>
		/// Override of the OnPaintBackground method.  Does nothing to eliminate the screen flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			if(disposing && m_bmpOffscreen != null) {
				m_bmpOffscreen.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer Build Code 
        private void InitializeComponent() {
			this.SuspendLayout();			
			this.Size = new System.Drawing.Size(64, 64);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
