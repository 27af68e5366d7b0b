/*
 * Shows a live analog reading from a StateObject as text in engineering units, scaled according to
 * a comma-separated signal description. The constructor parses that description and sets the first
 * text. When the back colour is white and a page image exists, it also builds a PictureBox whose
 * bitmap is the piece of page background under the label with the text drawn on it.
 * AddValueLabelToParent must be called once the label has a parent, so that this picture box can
 * be placed. Each stateChanged event is turned into formatted text and passed through Invoke to
 * NewValueInLabel, which updates the label and redraws the bitmap on the UI thread. A one-shot
 * timer brings the picture box to the front shortly after construction, and Dispose unsubscribes
 * from the signal.
 */
namespace TPControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using ZalleRix;
    using Util;

    /// <summary>
    /// Defines the <see cref="TPValueLabel" />.
    /// </summary>
    public class TPValueLabel : Label
    {
        /// <summary>
        /// Defines the NewValueTxt - delegate for writing text in the label
        /// </summary>
        /// <param name="NewValueTxt">.</param>
        public delegate void NewValueTxtInLabel(string NewValueTxt);
        
        /// <summary>
        /// Defines the NewValueTxtInLabelDelegate.
        /// </summary>
        public NewValueTxtInLabel NewValueTxtInLabelDelegate;
        
        /// <summary>
        /// Defines the m_sourceSignal.
        /// </summary>
        private StateObject m_sourceSignal;
        
        /// <summary>
        /// Defines the m_signalData.
        /// </summary>
        private string m_signalData;

        /// <summary>
        /// Defines the m_EngUnit.
        /// </summary>
        private string m_EngUnit = "";
        
        /// <summary>
        /// Defines the m_log.
        /// </summary>
        private readonly Log m_log;
        
        /// <summary>
        /// Defines the m_rMin.
        /// </summary>
        private double m_rMin;
        
        /// <summary>
        /// Defines the m_rMax.
        /// </summary>
        private double m_rMax;
        
        /// <summary>
        /// Defines the m_Range.
        /// </summary>
        private double m_Range;
        
        /// <summary>
        /// Defines the m_ScaleFactor.
        /// </summary>
        private string m_ScaleFactor;
        
        /// <summary>
        /// Defines the m_BgParent.
        /// </summary>
        private PictureBox m_BgParent;
        
        /// <summary>
        /// Defines the m_BmpBackGround.
        /// </summary>
        private Bitmap m_BmpBackGround;
        
        /// <summary>
        /// Defines the m_BmpText.
        /// </summary>
        private Bitmap m_BmpText;
        
        /// <summary>
        /// Defines the m_ValueDrawTimer.
        /// </summary>
        private System.Windows.Forms.Timer m_ValueDrawTimer;

        /// <summary>
        /// Defines the m_TemperatureTable.
        /// </summary>
        private string[] m_TemperatureTable =
        {
            "-30,0", "-30,0", "-29,6", "-29,5", "-28,9", "-28,5", "-28,2", "-27,5", "-27,1", "-26,8", "-26,4", "-26,1", "-25,7", "-25,4", "-25,0", "-24,7",
            "-24,3", "-23,9", "-23,6", "-23,2", "-22,9", "-22,5", "-22,2", "-21,8", "-21,5", "-21,1", "-20,8", "-20,4", "-20,1", "-19,7", "-19,4", "-19,0",
            "-18,7", "-18,3", "-17,9", "-17,6", "-17,2", "-16,9", "-16,5", "-16,2", "-15,8", "-15,5", "-15,1", "-14,8", "-14,4", "-14,1", "-13,7", "-13,4",
            "-13,0", "-12,7", "-12,3", "-11,9", "-11,6", "-11,2", "-10,9", "-10,5", "-10,2", "-9,8", "-9,5", "-9,1", "-8,8", "-8,4", "-8,1", "-7,7",
            "-7,4", "-7,0", "-6,7", "-6,3", "-5,9", "-5,6", "-5,2", "-4,9", "-4,5", "-4,2", "-3,8", "-3,5", "-3,1", "-2,8", "-2,4", "-2,1",
            "-1,7", "-1,4", "-1,0", "-0,7", "-0,3", "0,0", "0,3", "0,7", "1,0", "1,4", "1,7", "2,1", "2,4", "2,8", "3,1", "3,5",
            "3,8", "4,2", "4,5", "4,9", "5,2", "5,6", "6,0", "6,3", "6,7", "7,0", "7,4", "7,7", "8,1", "8,4", "8,8", "9,1",
            "9,5", "9,8", "10,2", "10,5", "10,9", "11,3", "11,6", "12,0", "12,3", "12,7", "13,0", "13,4", "13,7", "14,1", "14,4", "14,8", "15,1",
            "15,5", "15,8", "16,2", "16,5", "16,9", "17,3", "17,6", "18,0", "18,3", "18,7", "19,0", "19,4", "19,7", "20,1", "20,4", "20,8", "21,1",
            "21,5", "21,8", "22,2", "22,5", "22,9", "23,3", "23,6", "24,0", "24,3", "24,7", "24,7", "25,4", "25,7", "26,1", "26,4", "26,8", "27,1",
            "27,5", "27,8", "28,2", "28,2", "28,5", "29,3", "29,6", "30,0", "30,3", "30,3", "30,7", "31,0", "31,4", "32,1", "32,4", "32,8", "33,1",
            "33,5", "33,8", "34,1", "34,2", "34,5", "35,3", "35,6", "36,0", "36,3", "36,7", "37,4", "37,4", "37,7", "38,1", "38,4", "38,8", "38,8",
            "39,1", "39,8", "40,2", "40,6", "40,9", "40,9", "41,3", "42,0", "42,3", "42,7", "43,0", "43,4", "43,7", "44,1", "44,4", "44,4", "45,1",
            "45,5", "45,8", "46,2", "46,6", "46,9", "47,3", "47,6", "48,0", "48,3", "48,3", "48,7", "49,4", "49,7", "50,1", "50,4", "50,8", "51,1",
            "51,5", "51,8", "52,2", "52,6", "52,9", "53,3", "53,6", "53,6", "54,3", "54,7", "55,0", "55,4", "55,7", "56,1", "56,4", "56,8", "57,1",
            "57,5", "57,8", "58,2", "58,6", "58,9", "59,3", "59,6", "60,0"
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="TPValueLabel"/> class.
        /// </summary>
        /// <param name="PageBackImage">The PageBackImage<see cref="string"/>.</param>
        /// <param name="text">The text<see cref="string"/>.</param>
        /// <param name="sourceSignal">The sourceSignal<see cref="StateObject"/>.</param>
        /// <param name="signalData">The signalData<see cref="string"/>.</param>
        /// <param name="foreColor">The foreColor<see cref="int"/>.</param>
        /// <param name="backColor">The backColor<see cref="int"/>.</param>
        /// <param name="width">The width<see cref="int"/>.</param>
        /// <param name="height">The height<see cref="int"/>.</param>
        /// <param name="positionX">The positionX<see cref="int"/>.</param>
        /// <param name="positionY">The positionY<see cref="int"/>.</param>
        /// <param name="font">The font<see cref="TPFont"/>.</param>
        public TPValueLabel(string PageBackImage, string text, StateObject sourceSignal, string signalData, int foreColor, int backColor, int width, int height, int positionX, int positionY, TPFont font)
        {
            // The logger is created before the try block, so every catch below, including the
            // outer one, can use it.
            m_log = LogManager.GetLogger(GetType());

            try
            {
                m_sourceSignal = sourceSignal;
                m_signalData = signalData;

                // This must run before Text is set, because the empty-text placeholder uses the
                // m_EngUnit parsed here.
                CalculateScalingFactors(signalData);

            // An empty text gives the placeholder " --- " plus the unit, for example " --- °C".
            // SourceSignalStateChanged writes the same form when there is no valid reading.
            if (text != "")
            {
                Text = text;  
            }
            else
            {
                Text = " --- " + m_EngUnit;  
            }
                

                // The integers are packed ARGB values, with alpha in the top byte, as
                // Color.FromArgb(int) expects.
                ForeColor = Color.FromArgb(foreColor);
                BackColor = Color.FromArgb(backColor);
                Location = new Point(positionX, positionY);
                Size = new Size(width, height);
                Font = font.Font;
                Image bmpBackground;
                Graphics gr;
                // The background bitmap is only built when the back colour is white, opaque
                // ("ffffffff") or with alpha 0 ("ffffff"), because the name of a colour built from
                // ARGB is its hex value. For any other colour m_BgParent and both bitmaps stay null,
                // and the label draws itself normally.
                if (this.BackColor.Name == "ffffff" || this.BackColor.Name == "ffffffff")
                {
                    // This inner try keeps a failure while building the bitmaps from skipping the
                    // signal subscription and the timer setup below.
                    try
                    {
                        // An empty or missing path leaves m_BgParent null, so the label still
                        // works, only without the picture box.
                        if (PageBackImage != string.Empty && System.IO.File.Exists(PageBackImage))
                        {
                            // The whole page image is loaded only to copy the part under the
                            // label, and it is disposed again below.
                            bmpBackground = new Bitmap(PageBackImage);
                            m_BgParent = new PictureBox();
                            m_BgParent.Location = Location;
                            m_BgParent.Size = Size;
                            m_BgParent.SizeMode = PictureBoxSizeMode.Normal;
                            m_BgParent.Dock = DockStyle.None;
                            // m_BmpText holds the background with the text on it. m_BmpBackGround
                            // holds only the cropped background and is kept for every later redraw
                            // in NewValueInLabel.
                            m_BmpText = new Bitmap(Size.Width, Size.Height);
                            m_BmpBackGround = new Bitmap(Size.Width, Size.Height);
                            gr = Graphics.FromImage(m_BmpBackGround);
                            // The source rectangle sits at the label's Location in the page image.
                            // For example, a label at (100,40) sized 80x20 copies pixels 100–179
                            // across and 40–59 down.
                            gr.DrawImage(bmpBackground, new Rectangle(0, 0, Size.Width, Size.Height), new Rectangle(Location.X, Location.Y, Size.Width, Size.Height), GraphicsUnit.Pixel);
                            gr.Dispose();
                            m_BgParent.Image = new Bitmap(Size.Width, Size.Height);
                            gr = Graphics.FromImage(m_BmpText);
                            gr.DrawImage(m_BmpBackGround, new Rectangle(0, 0, Size.Width, Size.Height), new Rectangle(0, 0, Size.Width, Size.Height), GraphicsUnit.Pixel);
                            // DrawString with a layout rectangle wraps and clips the text to the
                            // label's size.
                            using (SolidBrush textBrush = new SolidBrush(ForeColor)) gr.DrawString(Text, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                            gr.Dispose();
                            bmpBackground.Dispose();
                            // The temporary blank image is released before the picture box takes
                            // m_BmpText. m_BmpText stays alive, because it is redrawn in place on
                            // every new value.
                            m_BgParent.Image.Dispose();
                            m_BgParent.Image = m_BmpText;
                        }
                    }
                    catch(Exception excep)
                    {
                        m_log.Catastrophic("TPValueLabel", excep.ToString());
                    }
                }

                // Invoke in SourceSignalStateChanged calls this delegate, which runs
                // NewValueInLabel on the thread that owns the label's handle.
                NewValueTxtInLabelDelegate = new NewValueTxtInLabel(NewValueInLabel);

                // Dispose removes this subscription.
                m_sourceSignal.stateChanged += SourceSignalStateChanged;
                // The timer fires once, about 200 ms after construction; its tick handler disables
                // and disposes it.
                m_ValueDrawTimer = new System.Windows.Forms.Timer();
                m_ValueDrawTimer.Interval = 200;
                m_ValueDrawTimer.Enabled = true;
                m_ValueDrawTimer.Tick += m_ValueDrawTimerTick;
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("TPValueLabel", ex.ToString());
            }
        }

        /// <summary>
        /// The AddValueLabelToParent.
        /// </summary>
        public void AddValueLabelToParent()
        {
            try
            {
                // Nothing needs placing when no background was built.
                if (m_BgParent != null)
                {
                    // The Contains check means repeated calls add the picture box only once. If
                    // Parent is still null, the exception is swallowed by the empty catch and
                    // nothing changes.
                    if (this.Parent.Controls.Contains(m_BgParent) == false)
                    {
                        this.Parent.Controls.Add(m_BgParent);
                        // The picture box is sent behind the other controls here; the timer tick
                        // later brings it to the front.
                        m_BgParent.SendToBack();
                    }
                    m_BgParent.Image = m_BmpText;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The CalculateScalingFactors.
        /// </summary>
        /// <param name="SignalData">The SignalData<see cref="string"/>.</param>
        private void CalculateScalingFactors(string SignalData)
        {
            //Sets default values for return details of Signal Scaling
            m_rMin = 0;
            // These defaults remain when parsing fails early. For example, "abc" leaves min 0 and
            // max 100, so the range is 100.
            m_rMax = 100;
            m_ScaleFactor = "0";
            m_EngUnit = "";

            // The expected form is "min,max,scale,unit". For example, "-30,60,0,°C" gives min -30,
            // max 60, range 90, scale "0" and unit "°C". Because min and max go through ToInt32,
            // they must be whole numbers.
            string[] values = SignalData.Split(',');

            try
            {
                // The fields are set one at a time, so a failure keeps those already parsed. For
                // example, "0,50" sets min 0 and max 50, keeps scale "0", and then the missing
                // third part sets the unit to "-Err-".
                m_rMin = Convert.ToInt32(values[0]);
                m_rMax = Convert.ToInt32(values[1]);
                m_ScaleFactor = values[2];
                m_EngUnit = values[3];
            }
            catch
            {
                m_EngUnit = "-Err-";
            }
            // The range is computed after the catch, so it always matches whatever min and max
            // ended up as.
            m_Range = m_rMax - m_rMin;
        }

        /// <summary>
        /// The NewValueInLabel.
        /// </summary>
        /// <param name="TextValue">The TextValue<see cref="string"/>.</param>
        public void NewValueInLabel(string TextValue)
        {
            // Text is always updated. Without a picture box, this is the whole update.
            Text = TextValue;
            if (m_BmpBackGround != null)
            {
                m_BgParent.Image = m_BmpBackGround;
                Graphics gr = Graphics.FromImage(m_BmpText);
                // The bitmap is cleared to white first, so no trace of the previous text is left
                // where the background copy is not opaque.
                gr.Clear(Color.White);
                gr.DrawImage(m_BmpBackGround, new Rectangle(0, 0, Size.Width, Size.Height), new Rectangle(0, 0, Size.Width, Size.Height), GraphicsUnit.Pixel);
                using (SolidBrush textBrush = new SolidBrush(ForeColor)) gr.DrawString(Text, Font, textBrush, new Rectangle(0, 0, Size.Width, Size.Height));
                gr.Dispose();
                // The picture box is pointed back at the freshly redrawn m_BmpText after showing
                // the bare background during the redraw.
                m_BgParent.Image = m_BmpText;
            }
        }

        /// <summary>
        /// The SourceSignalStateChanged.
        /// </summary>
        /// <param name="signal">The signal<see cref="string"/>.</param>
        /// <param name="parNum">The parNum<see cref="string"/>.</param>
        /// <param name="digitalState">The digitalState<see cref="StateDigital"/>.</param>
        /// <param name="analinkValue">The analinkValue<see cref="double"/>.</param>
        /// <param name="carHeatingParameters">The carHeatingParameters<see cref="string"/>.</param>
        private void SourceSignalStateChanged(string signal, string parNum, StateDigital digitalState, double analinkValue, string carHeatingParameters)
        {
            string FormatedValue = "";
            double analogValue = 0;

            try
            {
                // Readings below 1 count as having no value and fall through to the two branches
                // at the end.
                if (analinkValue >= 1)
                {
                    // The offset is removed as follows: 1 becomes 0, 2 becomes 0, 130 becomes 128,
                    // and 1.5 is left at 1.5.
                    if (analinkValue >= 2)
                        analinkValue = analinkValue - 2;
                    else if (analinkValue == 1)
                        analinkValue = analinkValue - 1;

                    // Scale "2" and "3" are logarithmic. Any other scale, including the default
                    // "0", is either the table lookup or linear.
                    switch (m_ScaleFactor)
                    {
                        case "2":
                            if (m_rMin != 1)
                            {
                                // For example, with min 10, a reading of 255 gives 10^2 × 10 =
                                // 1000, and a reading of 0 gives 10.
                                double exp1 = (2 * analinkValue) / 255;
                                analogValue = System.Math.Pow(10, exp1) * m_rMin;
                            }
                            else
                            {
                                // With min exactly 1, a reading of 127 gives an exponent of 3 and
                                // so 100; a reading of 0 gives about 0.11.
                                double exp2 = (3 * (analinkValue + 1)) / 128;
                                analogValue = System.Math.Pow(10, exp2) * 0.1;
                            }
                            break;
                        case "3":
                            // A reading of 255 gives 1000 × min; a reading of 0 gives min.
                            double exp = (3 * analinkValue) / 255;
                            analogValue = System.Math.Pow(10, exp) * m_rMin;
                            break;
                        default:
                        {
                            // Only a description with min -30 and max 60 uses the table. The
                            // integer part of the reading is the index, so a reading of 0 gives
                            // the first entry.
                            if (m_Range == 90 && m_rMin == -30)
                            {
                                CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                                string temperatureValue = "";
                                if (ci.NumberFormat.NumberDecimalSeparator.Equals(","))
                                {
                                    temperatureValue = m_TemperatureTable[(int)analinkValue]; //dok. V60A = 57 str. strujnog kola RS3
                                }
                                else
                                {
                                    temperatureValue = m_TemperatureTable[(int)analinkValue]; //dok. V60A = 57 str. strujnog kola RS3
                                    temperatureValue = temperatureValue.Replace(',', '.');
                                }
                                analogValue = Convert.ToDouble(temperatureValue);
                            }
                            else
                            {
                                // With a range of 50, readings below 255 are raised by one. For
                                // example, with min 0 and max 50, a reading of 50 becomes 51 and
                                // gives 10.0, while 255 stays as is and gives 50.0.
                                if (analinkValue < 255 && m_Range == 50)
                                {
                                    analinkValue++;
                                }
                                // This is linear scaling. For example, with min 0 and max 100, a
                                // reading of 51 gives 51 × 100 / 255 = 20.0.
                                analogValue = ((analinkValue * m_Range) / 255) + m_rMin;
                            }
                            break;
                        }
                    }

                    // "Lux" values are shown as whole numbers. All other units get at least two
                    // integer digits and one decimal, for example 5.2 becomes "05.2", using the
                    // current culture's separator.
                    if (m_EngUnit == "Lux")
                    {
                        FormatedValue = analogValue.ToString("0");
                    }
                    else
                    {
                        FormatedValue = analogValue.ToString("00.0");
                    }

                    FormatedValue += " ";
                    FormatedValue += m_EngUnit;
                    if (FormatedValue.StartsWith("0") && !FormatedValue.StartsWith("0,") && !FormatedValue.StartsWith("0 "))
                    {
                        // "05.0 °C" becomes "  5.0 °C". The "0," check only keeps values below one
                        // as they are when the culture uses a comma as the decimal separator, and
                        // the "0 " check keeps a lone zero such as "0 Lux".
                        FormatedValue = "  " + FormatedValue.Remove(0, 1);
                    }
                    // For example, "-05.0 °C" loses the zero at index 1 to become "-5.0 °C", and
                    // then " -5.0 °C". Values starting with "-0," keep their zero.
                    if (FormatedValue.StartsWith("-0") && !FormatedValue.StartsWith("-0,"))
                    {
                        FormatedValue = " " + FormatedValue.Remove(1, 1);
                    }
                    // Invoke runs NewValueInLabel on the label's UI thread and waits for it to
                    // finish. If the label has no handle yet, Invoke throws, and the catch below
                    // logs the exception.
                    Invoke(NewValueTxtInLabelDelegate, new object[] { FormatedValue });
                }
                else if (m_EngUnit == "m/s")
                {
                    // A reading below 1 with the unit "m/s" shows zero, for example "0.0 m/s",
                    // instead of the dashes.
                    analogValue = 0;
                    FormatedValue = analogValue.ToString("0.0");
                    FormatedValue = FormatedValue + " " + m_EngUnit;
                    Invoke(NewValueTxtInLabelDelegate, new object[] { FormatedValue });
                }
                else
                {
                    // All other units get the same " --- " placeholder that the constructor uses.
                    FormatedValue += " --- ";
                    FormatedValue += m_EngUnit;
                    Invoke(NewValueTxtInLabelDelegate, new object[] { FormatedValue });
                }
            }
            catch(Exception ex)
            {
                m_log.Catastrophic("SourceSignalStateChanged", ex.ToString());
            }
        }

        /// <summary>
        /// The m_ValueDrawTimerTick.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void m_ValueDrawTimerTick(object sender, EventArgs e)
        {
            try
            {
                // m_BmpText is null when no background was built, and m_BgParent is null then as
                // well.
                if (m_BmpText != null)
                {
                    m_BgParent.Image = m_BmpText;
                    // The picture box, whose bitmap already contains the text, is brought in front
                    // of the other controls so that it covers the label.
                    m_BgParent.BringToFront();
                }
                // Disabling and disposing the timer on its first tick makes this handler run only
                // once.
                m_ValueDrawTimer.Enabled = false;
                m_ValueDrawTimer.Dispose();
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("m_LabelDrawTimerTick", ex.ToString());
            }
        }

        /// <summary>
        /// The signal outlives the label's page, so the label leaves it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the handler stops later stateChanged events from calling Invoke on a
            // disposed label.
            if (disposing && m_sourceSignal != null)
            {
                m_sourceSignal.stateChanged -= SourceSignalStateChanged;
            }
            base.Dispose(disposing);
        }
    }
}
