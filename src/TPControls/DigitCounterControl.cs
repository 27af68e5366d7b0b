/*
 * Shows one decimal digit as an image between an up and a down arrow button. Clicks and double
 * clicks on an arrow both run its step handler, which changes m_counterValue and then calls
 * UpdateCounterDigit to pick the matching digit image. In normal mode the digit counts by one and
 * wraps 9 to 0 going up and 0 to 9 going down. In limited-step mode either arrow toggles between 0
 * and 5. The DigitCounterValue setter stores any integer without checking, and the display shows 0
 * for values outside 0 to 9.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Util;

namespace TPControls
{
    public class DigitCounterControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Current digit; the step handlers keep it in 0 to 9, but the property setter can put any
        /// int here until the next click pulls it back.
        /// </summary>
        private int m_counterValue;
        /// <summary>
        /// When true, both arrows toggle between 0 and 5 instead of counting by one.
        /// </summary>
        private bool m_LimitStep;

        private ImageButton ImageButtonUp;
        private ImageButton ImageButtonDown;
        private PictureControl PictureControlCounter;

        /// <summary>
        /// The step mode is fixed here; no member changes it later.
        /// </summary>
        public DigitCounterControl(bool LimitStep)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            PictureControlCounter.Image = Images.Digit0;
            ImageButtonDown.Image = Images.ArrowDown;
            ImageButtonUp.Image = Images.ArrowUp;

            m_counterValue = 0;
            m_LimitStep = LimitStep;
        }

        public int DigitCounterValue
        {
            get { return m_counterValue; }
            set
            {
                m_counterValue = value;
                UpdateCounterDigit();
            }
        }

        private void Up_Click(object sender, System.EventArgs e)
        {
            if (m_LimitStep)
            {
                // Only 0 goes to 5; any other value, including 5 or an out-of-range 7 set through
                // the property, goes to 0.
                if (m_counterValue == 0)
                {
                    m_counterValue = 5;
                }
                else
                {
                    m_counterValue = 0;
                }
            }
            else
            {
                // Out-of-range values restart at 0 just like 9 does, so up from 9, from -3 or from
                // 12 all give 0.
                if (m_counterValue < 0 || m_counterValue >= 9)
                {
                    m_counterValue = 0;
                }
                else
                {
                    m_counterValue++;
                }
            }
            UpdateCounterDigit();
        }

        private void Down_Click(object sender, System.EventArgs e)
        {
            if (m_LimitStep)
            {
                // Down does the same as up here: with only the states 0 and 5, both directions
                // toggle.
                if (m_counterValue == 0)
                {
                    m_counterValue = 5;
                }
                else
                {
                    m_counterValue = 0;
                }
            }
            else
            {
                // Wraps 0 to 9, and any value below 0 or above 9 also restarts at 9, so down from
                // 15 gives 9, not 14.
                if (m_counterValue <= 0 || m_counterValue > 9)
                {
                    m_counterValue = 9;
                }
                else
                {
                    m_counterValue--;
                }
            }
            UpdateCounterDigit();
        }

        private void UpdateCounterDigit()
        {
            // Values 0 to 9 get their own image; any other value shows the 0 image while
            // m_counterValue keeps the real number, so the display and DigitCounterValue can
            // differ.
            switch (m_counterValue)
            {
                case 0:
                    {
                        PictureControlCounter.Image = Images.Digit0;
                        break;
                    }
                case 1:
                    {
                        PictureControlCounter.Image = Images.Digit1;
                        break;
                    }
                case 2:
                    {
                        PictureControlCounter.Image = Images.Digit2;
                        break;
                    }
                case 3:
                    {
                        PictureControlCounter.Image = Images.Digit3;
                        break;
                    }
                case 4:
                    {
                        PictureControlCounter.Image = Images.Digit4;
                        break;
                    }
                case 5:
                    {
                        PictureControlCounter.Image = Images.Digit5;
                        break;
                    }
                case 6:
                    {
                        PictureControlCounter.Image = Images.Digit6;
                        break;
                    }
                case 7:
                    {
                        PictureControlCounter.Image = Images.Digit7;
                        break;
                    }
                case 8:
                    {
                        PictureControlCounter.Image = Images.Digit8;
                        break;
                    }
                case 9:
                    {
                        PictureControlCounter.Image = Images.Digit9;
                        break;
                    }
                default:
                    {
                        PictureControlCounter.Image = Images.Digit0;
                        break;
                    }
            }
            this.Invalidate();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.PictureControlCounter = new PictureControl();
            this.ImageButtonDown = new ImageButton();
            this.ImageButtonUp = new ImageButton();
            this.SuspendLayout();
            // 
            // PictureControlCounter
            // 
            this.PictureControlCounter.Location = new System.Drawing.Point(0, 31);
            this.PictureControlCounter.Name = "PictureControlCounter";
            this.PictureControlCounter.Size = new System.Drawing.Size(30, 36);
            this.PictureControlCounter.TabIndex = 1;
            this.PictureControlCounter.Text = "PictureControlCounter";
            // 
            // ImageButtonDown
            // 
            this.ImageButtonDown.Location = new System.Drawing.Point(0, 68);
            this.ImageButtonDown.Name = "ImageButtonDown";
            this.ImageButtonDown.Size = new System.Drawing.Size(30, 30);
            this.ImageButtonDown.TabIndex = 2;
            this.ImageButtonDown.Text = "ImageButtonDown";
            this.ImageButtonDown.Click += new System.EventHandler(this.Down_Click);
            this.ImageButtonDown.DoubleClick += new System.EventHandler(this.Down_Click);
            // 
            // ImageButtonUp
            // 
            this.ImageButtonUp.Location = new System.Drawing.Point(0, 0);
            this.ImageButtonUp.Name = "ImageButtonUp";
            this.ImageButtonUp.Size = new System.Drawing.Size(30, 30);
            this.ImageButtonUp.TabIndex = 0;
            this.ImageButtonUp.Text = "ImageButtonUp";
            this.ImageButtonUp.Click += new System.EventHandler(this.Up_Click);
            this.ImageButtonUp.DoubleClick += new System.EventHandler(this.Up_Click);
            // 
            // DigitCounterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.PictureControlCounter);
            this.Controls.Add(this.ImageButtonDown);
            this.Controls.Add(this.ImageButtonUp);
            this.Name = "DigitCounterControl";
            this.Size = new System.Drawing.Size(31, 100);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
