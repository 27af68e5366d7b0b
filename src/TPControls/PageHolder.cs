/*
 * Implements one touch panel page as a Panel that owns its controls and an optional background
 * image. The constructor sizes and colours the page and, when the image file exists, loads it into
 * a docked PictureBox kept at the back. AddControl records each control, places it on the panel by
 * its exact type and subscribes to navigate buttons; their page requests are raised again through
 * the page's own changed event. FinalizePanel orders the stacking once all controls are in.
 * Failures in the constructor and in each method are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Util;

namespace TPControls
{
    /// <summary>
    /// Carries the number of the page to switch to; navigate buttons and the page holder both raise
    /// events of this type.
    /// </summary>
    public delegate void ChangePageEventHandler(int pageNo);
    //Zusammenfassung der m_touchPanelControls
    public class PageHolder : Panel  
    {
        /// <summary>
        /// Raised with the page number requested by one of this page's navigate buttons.
        /// </summary>
        public event ChangePageEventHandler changed;

        //Variablen
        private string m_name;
        private int m_pageNo;
        private string m_backImage;
        /// <summary>
        /// Every object passed to AddControl, in order, including objects whose type
        /// AddControlToPanel does not place on the panel.
        /// </summary>
        private List<object> m_touchPanelControls;
        private readonly Log m_log;

        //------------------------------------------------------------------------------------------------
        //Konstruktor
        public PageHolder(
            Point size, 
            string name, 
            int pageNo, 
            int backColor, 
            string backImage)
        {
            // Set before the try block so that every catch below can log.
            m_log = LogManager.GetLogger(GetType());

            try
            {
                // The Point parameter carries the width in X and the height in Y.
                Size = new Size(size.X, size.Y);

                m_name = name;
                m_pageNo = pageNo;

                // backColor is a packed ARGB integer, so a value whose top byte is zero gives a
                // fully transparent colour.
                BackColor = Color.FromArgb(backColor);

                m_backImage = backImage;

                m_touchPanelControls = new List<object>();

                Location = new Point(0, 0);

                //Panel leeren
                this.Controls.Clear();

                // With an empty path or a missing file no image is loaded and the double-click
                // handler goes on the panel itself. With an image, the PictureBox fills the panel
                // and takes the double-click instead.
                if (m_backImage != "" && File.Exists(m_backImage) == true)
                {
                    //Hintergrundbild erstellen
                    try
                    {
                        using (FileStream fileStream = new FileStream(m_backImage, FileMode.Open, FileAccess.Read))
                        {
                            // The file is read into a byte array so the bitmap is built from the
                            // memory copy and not from the file stream.
                            byte[] bytes = new byte[fileStream.Length];
                            fileStream.Read(bytes, 0, (int) fileStream.Length);
                            PictureBox pb = new PictureBox();
                            pb.Dock = DockStyle.Fill;
                            pb.SizeMode = PictureBoxSizeMode.Normal;
                            pb.Size = Size;
                            // Bitmap(Stream) expects its stream to stay open while the image is
                            // in use, so the memory stream is left open.
                            pb.Image = new Bitmap(new MemoryStream(bytes));
                            this.Controls.Add(pb);
                            pb.DoubleClick += new EventHandler(PageHolder_DoubleClick);
                            // Sent to the back so that controls added later are drawn over the
                            // image.
                            pb.SendToBack();
                            fileStream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed image load leaves the page without a background picture, and
                        // the constructor still completes.
                        m_log.Catastrophic("PageHolder", ex.ToString());
                    }
                }
                else
                {
                    DoubleClick += new EventHandler(PageHolder_DoubleClick);
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("PageHolder", ex.ToString());
            }
        }

        private void PageHolder_DoubleClick(object sender, EventArgs e)
        {
            Util.CoreDLL.GetLastWindowsTaskBarSetting();
        }

        #region Methoden
        //Methoden
        public void FinalizePanel()
        {
            // First pushes every PictureBox behind the other controls, the background one
            // included.
            foreach (object o in this.Controls)
            {
                if (o.GetType() == typeof(PictureBox))
                {
                    ((PictureBox)o).SendToBack();
                }
            }

            // Then raises edit, signal, URL and navigate buttons, active images and static labels,
            // in collection order. Matching is by exact type, so subclasses stay where they are.
            // On/off labels, value labels and static images are not raised.
            foreach (object o in this.Controls)
            {
                if (o.GetType() == typeof(TPEditButton))
                {
                    ((TPEditButton)o).BringToFront();
                }

                if (o.GetType() == typeof(TPSignalButton))
                {
                    ((TPSignalButton)o).BringToFront();
                }

                if (o.GetType() == typeof(TPURLButton))
                {
                    ((TPURLButton)o).BringToFront();
                }
                    
                if (o.GetType() == typeof(TPNavigateButton))
                {
                    ((TPNavigateButton)o).BringToFront();
                }
                if (o.GetType() == typeof(TPActiveImage))
                {
                    ((TPActiveImage)o).BringToFront();
                }
                if (o.GetType() == typeof(TPStaticLabel))
                {
                    ((TPStaticLabel)o).BringToFront();
                }
            }
        }

        /// <summary>
        /// Records the control before placing it. A null control stays in the list; its
        /// NullReferenceException from AddControlToPanel is logged here under AddControl.
        /// </summary>
        public void AddControl(object control)
        {
            try
            {
                m_touchPanelControls.Add(control);
                AddControlToPanel(control);

                // Only navigate buttons are wired up. Each call adds another subscription, so
                // adding the same button twice forwards each of its requests twice.
                if (control.GetType() == typeof(TPNavigateButton))
                {
                    ((TPNavigateButton) control).changed += new ChangePageEventHandler(ChangePage);
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("AddControl", ex.ToString());
            }
        }

        private void ChangePage(int pageNo)
        {
            try
            {
                // With no subscriber the request is dropped.
                if (changed != null)
                {
                    changed(pageNo);
                }
            }

            catch (Exception ex)
            {
                m_log.Catastrophic("ChangePage", ex.ToString());
            }
        }

        private void AddControlToPanel(object o)
        {
            // Runs outside the try block, so a null argument throws to the caller.
            Console.WriteLine("Add control to panel: " + o.GetType().ToString());

            try
            {
                // Each known type is matched exactly and added to Controls. An object of any other
                // type is only kept in the list by AddControl.
                if (o.GetType() == typeof(TPActiveImage))
                {
                    TPActiveImage tpActiveImage = o as TPActiveImage;
                    this.Controls.Add(tpActiveImage);
                }

                if (o.GetType() == typeof(TPNavigateButton))
                {
                    TPNavigateButton tpNavigateButton = o as TPNavigateButton;
                    this.Controls.Add(tpNavigateButton);
                }

                if (o.GetType() == typeof(TPURLButton))
                {
                    TPURLButton tpURLButton = o as TPURLButton;
                    this.Controls.Add(tpURLButton);
                }

                if (o.GetType() == typeof(TPOnOffLabel))
                {
                    TPOnOffLabel tpOnOffLabel = o as TPOnOffLabel;
                    this.Controls.Add(tpOnOffLabel);
                }

                if (o.GetType() == typeof(TPSignalButton))
                {
                    TPSignalButton tpSignalButton = o as TPSignalButton;
                    this.Controls.Add(tpSignalButton);
                }

                if (o.GetType() == typeof(TPStaticImage))
                {
                    TPStaticImage tpStaticImage = o as TPStaticImage;
                    this.Controls.Add(tpStaticImage);
                }

                if (o.GetType() == typeof(TPStaticLabel))
                {
                    TPStaticLabel tpStaticLabel = o as TPStaticLabel;
                    this.Controls.Add(tpStaticLabel);
                    // Called after Controls.Add, once the label has this panel as its parent.
                    tpStaticLabel.AddStaticLabelToParent();
                }

                if (o.GetType() == typeof(TPValueLabel))
                {
                    TPValueLabel tpValueLabel = o as TPValueLabel;
                    this.Controls.Add(tpValueLabel);
                    // Same order as for static labels: the parent is set first.
                    tpValueLabel.AddValueLabelToParent();
                }

                if (o.GetType() == typeof(TPEditButton))
                {
                    TPEditButton tpEditButton = o as TPEditButton;
                    this.Controls.Add(tpEditButton);
                }
                
                // Repeated after every addition so the background stays under the newly added
                // control.
                foreach (object ob in this.Controls)
                {
                    if (ob.GetType() == typeof(PictureBox))
                    {
                        ((PictureBox) ob).SendToBack();
                    }
                }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("AddControlToPanel", ex.ToString());
            }
        }

        #endregion

        #region Properties

        //Properties
        public string NamePageHolder
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public int PageNo
        {
            get { return m_pageNo; }
            set { m_pageNo = value; }
        }

        /// <summary>
        /// The setter swaps the list that AddControl appends to; controls already on the panel are
        /// not affected.
        /// </summary>
        public List<object> TouchPanelControls
        {
            get { return m_touchPanelControls; }
            set { m_touchPanelControls = value; }
        }

        #endregion
    }
}
