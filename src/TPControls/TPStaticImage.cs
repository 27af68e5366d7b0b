using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Util;
namespace TPControls
{
    /// <summary>
    /// Picture stretched to the given size, loaded from a file.
    /// </summary>
    public class TPStaticImage : PictureBox
    {
        private readonly Log m_log;
        public TPStaticImage(string imagePath, int width, int height, int positionX, int positionY)
        {
            m_log = LogManager.GetLogger(this.GetType());

            try
            {
                this.Width = width;
                this.Height = height;
                this.Location = new Point(positionX, positionY);
                this.SizeMode = PictureBoxSizeMode.StretchImage;
                // A missing file leaves Image empty and logs nothing.
                if (File.Exists(imagePath))
                {
                    // The file is read fully into memory, so it is closed when this block ends; it is
                    // opened for reading only.
                    using (FileStream fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
                    {
                        byte[] imageBytes = new byte[fs.Length];
                        fs.Read(imageBytes, 0, (int)fs.Length);
                        // Bitmap(Stream) needs its stream for the bitmap's lifetime, so the memory
                        // stream is left open.
                        this.Image = new Bitmap(new MemoryStream(imageBytes));
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPStaticImage", ex.ToString());
            }
        }
    }
}
