/*
 * A stretched picture box that mirrors a StateObject's digital state with one of three bitmaps and
 * drives a second StateObject while pressed. The constructor loads the plain, off and on bitmaps
 * from whichever files exist and shows the off picture first. It then subscribes to the source
 * signal and replays its current state, so the picture matches before any change arrives. State
 * changes reach the screen through ShowNewPicInBox, which moves the work to the UI thread.
 * Pressing sets the target ON and nudges the control one pixel down and right, releasing sets it
 * OFF and moves it back, and Dispose unsubscribes and frees the bitmaps.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Util;
using ZalleRix;

namespace TPControls
{
    public class TPActiveImage : PictureBox
    {
        public delegate void NewImageInPictureBox(Image NewImage);
        /// <summary>
        /// Points at ShowNewPicInBox once the constructor finishes; it stays null if an exception
        /// skips that step.
        /// </summary>
        public NewImageInPictureBox NewPicInBoxDelegate;
        #region PrivateFields
        /// <summary>
        /// File paths for the UNKNOWN, ON and OFF pictures; a path whose file does not exist leaves
        /// the matching bitmap null.
        /// </summary>
        private string m_imagePath = null;
        private string m_imageOn = null;
        private string m_imageOff = null;
        private StateObject m_sourceSignal = null;
        private StateObject m_targetSignal = null;
        /// <summary>
        /// Shown when the source state is StateDigital.UNKNOWN.
        /// </summary>
        private Bitmap m_bitmapImage = null;
        private Bitmap m_bitmapOn = null;
        private Bitmap m_bitmapOff = null;
        enum ImageState {NONE, ON, OFF};
        private readonly Log m_log;

        #endregion PrivateFields

        #region Constructor
        public TPActiveImage(string imagePath, string imageOn, string imageOff, StateObject sourceSignal, StateObject targetSignal, int width, int height, int positionX, int positionY)
        {
            m_log = LogManager.GetLogger(GetType());
            // Any exception here is logged and swallowed, so the control can exist with only part
            // of this setup done, for example without its source subscription.
            try
            {
                m_imagePath = imagePath;
                m_imageOn = imageOn;
                m_imageOff = imageOff;
                m_sourceSignal = sourceSignal;
                m_targetSignal = targetSignal;

                Height = height;
                Width = width;
                Location = new Point(positionX, positionY);

                m_bitmapImage = null;
                m_bitmapOff = null;
                m_bitmapOn = null;

                SizeMode = PictureBoxSizeMode.StretchImage;

                // A missing file leaves m_bitmapImage null, so the UNKNOWN state then keeps
                // whatever picture is current.
                if (File.Exists(m_imagePath))
                {
                    // The whole file is read into memory before the bitmap is built, so the image
                    // file is closed again once this block ends; it is opened for reading only.
                    using (FileStream fs = new FileStream(m_imagePath, FileMode.Open, FileAccess.Read))
                    {
                        byte[] binImage = new byte[fs.Length];
                        fs.Read(binImage, 0, (int)fs.Length);
                        // Bitmap(Stream) needs its stream for the bitmap's lifetime, so the
                        // memory stream is left open.
                        m_bitmapImage = new Bitmap(new MemoryStream(binImage));
                        fs.Close();
                    }
                }
                if (File.Exists(m_imageOff))
                {
                    using (FileStream fs = new FileStream(m_imageOff, FileMode.Open, FileAccess.Read))
                    {
                        byte[] binImage = new byte[fs.Length];
                        fs.Read(binImage, 0, (int)fs.Length);
                        // Bitmap(Stream) needs its stream for the bitmap's lifetime, so the
                        // memory stream is left open.
                        m_bitmapOff = new Bitmap(new MemoryStream(binImage));
                        fs.Close();
                        // The off picture becomes the first one shown; the state replay further
                        // down may replace it.
                        Image = m_bitmapOff;
                    }
                }
                if (File.Exists(m_imageOn))
                {
                    using (FileStream fs = new FileStream(m_imageOn, FileMode.Open, FileAccess.Read))
                    {
                        byte[] binImage = new byte[fs.Length];
                        fs.Read(binImage, 0, (int)fs.Length);
                        // Bitmap(Stream) needs its stream for the bitmap's lifetime, so the
                        // memory stream is left open.
                        m_bitmapOn = new Bitmap(new MemoryStream(binImage));
                        fs.Close();
                    }
                }
                // With no source signal, the picture never changes after construction.
                if (m_sourceSignal != null)
                {
                    m_sourceSignal.stateChanged += new StateObject.ChangeStateEventHandler(SourceSignal_stateChanged);
                    // Replays the current state once, so the picture matches it without waiting
                    // for the first change.
                    SourceSignal_stateChanged(m_sourceSignal.Signal, m_sourceSignal.ParNumber, m_sourceSignal.DigitalState, m_sourceSignal.AnalinkValue, m_sourceSignal.CarHeatingParameters);
                }
                NewPicInBoxDelegate = new NewImageInPictureBox(ShowNewPicInBox);
                Invalidate();
            }
            catch (Exception e)
            {
                m_log.Catastrophic( "TPActiveImage", e.ToString());
            }
        }
        #endregion Constructor
        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has set the image.
        /// </summary>
        public void ShowNewPicInBox(Image NewImage)
        {
            // Before the control has a handle there is no UI thread to invoke on, and the image
            // is set directly.
            if (InvokeRequired)
            {
                Invoke(new NewImageInPictureBox(ShowNewPicInBox), NewImage);
            }
            else
            {
                Image = NewImage;
            }
        }

        /// <summary>
        /// This can run on the thread that raises stateChanged, so ShowNewPicInBox sets the new
        /// image on the UI thread. A state whose bitmap is null leaves the current picture as it
        /// is.
        /// </summary>
        private void SourceSignal_stateChanged(string signal, string parNum, StateDigital digitalState, double analinkValue, string carHeatingParameters)
        {
            try
            {
                // Only digitalState is read. Example: ON with no on bitmap falls through every
                // branch and the picture stays as it was.
                if ((digitalState == StateDigital.ON) && (m_bitmapOn != null))
                {
                    ShowNewPicInBox(m_bitmapOn);
                }
                else if ((digitalState == StateDigital.OFF) && (m_bitmapOff != null))
                {
                    ShowNewPicInBox(m_bitmapOff);
                }
                else if ((digitalState == StateDigital.UNKNOWN) && (m_bitmapImage != null))
                {
                    ShowNewPicInBox(m_bitmapImage);
                }
            }
            catch (Exception e)
            {
                m_log.Catastrophic( "SourceSignal_stateChanged", e.ToString());
            }
        }

        /// <summary>
        /// Shifts the control one pixel right and down as pressed feedback, then sets the target
        /// ON; OnMouseUp undoes both.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Location = new Point(Left + 1, Top + 1);
            Invalidate();
            try
            {
                if (m_targetSignal != null)
                {
                    m_targetSignal.DigitalState = StateDigital.ON;
                }
                
            }
            catch(Exception ex)
            {
                m_log.Catastrophic("OnMouseDown", ex.ToString());
            }
        }

        /// <summary>
        /// Moves back by the same pixel and sets the target OFF, so the target is ON only while the
        /// button is held.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Location = new Point(Left - 1, Top - 1);
            Invalidate();
            try
            {
                if (m_targetSignal != null)
                {
                    m_targetSignal.DigitalState = StateDigital.OFF;
                }
            }
            catch(Exception ex)
            {
                m_log.Catastrophic("OnMouseUp", ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (m_sourceSignal != null)
                {
                    // Removing a freshly built delegate works because delegates compare equal by
                    // method and target.
                    m_sourceSignal.stateChanged -= new StateObject.ChangeStateEventHandler(SourceSignal_stateChanged);
                }
                base.Dispose(disposing);
                // The three state pictures belong to this control alone.
                if (disposing)
                {
                    if (m_bitmapImage != null) m_bitmapImage.Dispose();
                    if (m_bitmapOn != null) m_bitmapOn.Dispose();
                    if (m_bitmapOff != null) m_bitmapOff.Dispose();
                }
            }
            catch (Exception e)
            {
                m_log.Catastrophic("Dispose", e.ToString());
            }
        }
    }
}
