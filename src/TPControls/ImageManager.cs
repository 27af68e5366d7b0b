/*
 * Keeps one shared table of button and digit bitmaps, read from resources embedded in the
 * executing assembly and sized for the screen's dpi. The constructor loads the table at 96 dpi,
 * and InitializeImageManager sets the real screen dpi and loads it all again. The dpi picks one of
 * two resource sets by a file-name suffix. Any other dpi uses the 192 dpi set, resized by dpi/192.
 * GetImage only reads the table and returns null for a key that never loaded.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using Util;

namespace TPControls
{
    /// <summary>
    /// Provides various images (resolution dependent).
    /// </summary>
    public sealed class ImageManager
    {
        #region Constants

        /// <summary>
        /// These two dpi values have their own drawn image sets; every other dpi is served by
        /// resizing the 192 set.
        /// </summary>
        private const int DPI96 = 96;
        private const int DPI192 = 192;

        /// <summary>
        /// Put between the base name and ".png", so "ArrowUp" at 96 dpi becomes "ArrowUp96dpi.png".
        /// </summary>
        private const string DPI96PREFIX = "96dpi";
        private const string DPI192PREFIX = "192dpi";

        #endregion


        #region Fields

        /// <summary>
        /// Created on the first GetInstance call and handed out from then on.
        /// </summary>
        private static ImageManager m_instance;
        /// <summary>
        /// Filled by LoadImages, which clears it first, so each Images key holds at most one
        /// bitmap.
        /// </summary>
        private readonly Dictionary<Images, Bitmap> m_Images = new Dictionary<Images, Bitmap>();
        /// <summary>
        /// Starting at 96 makes the constructor's first load pick the 96dpi set with no resizing.
        /// </summary>
        private float m_currentDpiX = DPI96, m_currentDpiY = DPI96;
        /// <summary>
        /// Written by LoadImages before its LoadImage calls and read by each LoadImage, together
        /// with the two scale factors.
        /// </summary>
        private bool m_scale = false;
        private float m_scaleFactorX = 1, m_scaleFactorY = 1;
        readonly Log m_log;

        #endregion


        #region Constructor

        /// <summary>
        /// The logger is set before LoadImages because LoadImage logs each image that fails to
        /// load.
        /// </summary>
        private ImageManager()
        {
            m_log = LogManager.GetLogger(GetType());
            LoadImages();
        }

        /// <summary>
        /// Gets the ImageManager instance.
        /// </summary>
        /// <returns></returns>
        public static ImageManager GetInstance()
        {
            // Locking on the type object means two threads calling at the same moment still create
            // only one instance.
            lock (typeof(ImageManager))
            {
                if (m_instance == null)
                {
                    m_instance = new ImageManager();
                }
            }
            return m_instance;
        }

        #endregion


        #region Functions

        /// <summary>
        /// Takes the screen dpi, for example from Graphics.DpiX and DpiY, and rebuilds the whole
        /// table; bitmaps that callers got earlier are not the objects in the new table.
        /// </summary>
        public void InitializeImageManager(SizeF dpiCurrentScreen)
        {
            m_currentDpiX = dpiCurrentScreen.Width;
            m_currentDpiY = dpiCurrentScreen.Height;

            LoadImages();
        }
        /// <summary>
        /// Gets a specified image.
        /// </summary>
        /// <param name="image">Image to get.</param>
        /// <returns>A Bitmap object.</returns>
        public Bitmap GetImage(Images image)
        {
            // A key whose resource failed to load is absent, so callers get null and must check
            // for it.
            if (m_Images.ContainsKey(image))
            {
                return m_Images[image];
            }
            return null;
        }

        #endregion


        #region LoadImages

        private void LoadImage(Images image, string fileName)
        {
            try
            {
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string fullName = executingAssembly.FullName;
                string assemblyName = fullName.Split(',')[0];

                string manifestName = string.Format("{0}.Resources.{1}", assemblyName, fileName);
                // If no resource has this name, GetManifestResourceStream returns null and
                // creating the Bitmap fails; the catch below logs it and the key stays absent.
                Bitmap temp = new Bitmap(executingAssembly.GetManifestResourceStream(manifestName));

                if (m_scale)
                {
                    // At 144 dpi the factor is 144/192 = 0.75, so a 40-pixel-wide image becomes 30
                    // pixels wide.
                    int newWidth = Convert.ToInt32(temp.Width * m_scaleFactorX);
                    int newHeight = Convert.ToInt32(temp.Height * m_scaleFactorY);

                    Bitmap temp1 = new Bitmap(newWidth, newHeight);
                    Graphics gfx = Graphics.FromImage(temp1);

                    // Stretches the whole source rectangle onto the whole target rectangle, which
                    // resizes the image.
                    gfx.DrawImage(temp,
                        new Rectangle(0, 0, newWidth, newHeight), new Rectangle(0, 0, temp.Width, temp.Height),
                        GraphicsUnit.Pixel);
                    gfx.Dispose();

                    // The full-size original is no longer needed; the resized copy is what goes
                    // into the table.
                    temp.Dispose();
                    temp = temp1;
                }

                m_Images.Add(image, temp);
            }
            catch (Exception e)
            {
                // The failure is only logged, so the remaining images still load.
                m_log.Error("LoadImage", "Failed to load image '" + fileName + "': " + e.Message);
            }
        }

        private void LoadImages()
        {
            m_Images.Clear();

            int intDpix = DPI96;
            int intDpiY = DPI96;

            try
            {
                // Convert.ToInt32 rounds to the nearest whole number, so 96.4 becomes 96 and uses
                // the 96 set unscaled. A value it cannot convert falls back to 96 below.
                intDpix = Convert.ToInt32(m_currentDpiX);
                intDpiY = Convert.ToInt32(m_currentDpiY);
            }
            catch (Exception e)
            {
                m_log.Error("LoadImages", "Failed to convert to int: " + e.Message);
                intDpix = DPI96;
                intDpiY = DPI96;
            }

            string filenamePrefix = string.Empty;
            // Only a non-standard dpi scales; it is switched on again below for each such load.
            m_scale = false;

            // Both axes must match. For example, 96 by 192 falls through to the scaled branch.
            if ((intDpix == DPI96) && (intDpiY == DPI96))
            {
                filenamePrefix = DPI96PREFIX;
            }
            else if ((intDpix == DPI192) && (intDpiY == DPI192))
            {
                filenamePrefix = DPI192PREFIX;
            }
            else
            {
                // At 120 dpi both factors are 0.625, so a 64-pixel image from the 192 set is drawn
                // 40 pixels wide.
                filenamePrefix = DPI192PREFIX;
                m_scale = true;

                try
                {
                    m_scaleFactorX = intDpix / (float)DPI192;
                    m_scaleFactorY = intDpiY / (float)DPI192;
                }
                catch (Exception e)
                {
                    m_log.Error("LoadImages", "Division error: " + e.Message);
                    m_scaleFactorX = 1;
                    m_scaleFactorY = 1;
                }
            }

            try
            {
                // LoadImage catches its own errors, so one missing file does not stop the files
                // after it.
                LoadImage(Images.ArrowDown, string.Format("ArrowDown{0}.png", filenamePrefix));
                LoadImage(Images.ArrowUp, string.Format("ArrowUp{0}.png", filenamePrefix));
                LoadImage(Images.PlusMinus, string.Format("PlusMinus{0}.png", filenamePrefix));
                LoadImage(Images.PlusDigit, string.Format("PlusDigit{0}.png", filenamePrefix));
                LoadImage(Images.MinusDigit, string.Format("MinusDigit{0}.png", filenamePrefix));
                LoadImage(Images.Digit0, string.Format("0Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit1, string.Format("1Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit2, string.Format("2Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit3, string.Format("3Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit4, string.Format("4Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit5, string.Format("5Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit6, string.Format("6Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit7, string.Format("7Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit8, string.Format("8Digit{0}.png", filenamePrefix));
                LoadImage(Images.Digit9, string.Format("9Digit{0}.png", filenamePrefix));
                LoadImage(Images.DecimalPoint, string.Format("DecimalPoint{0}.png", filenamePrefix));
            }
            catch (Exception e)
            {
                m_log.Catastrophic("LoadImages", e.ToString());
            }
        }

        #endregion
    }
}
