/*
 * A user control showing a plus or minus digit image that flips each time its toggle button is
 * pressed. The designer routes both Click and DoubleClick of that button to the same handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TPControls
{
    public partial class SignControl : UserControl
    {


        private bool m_signPositive;

        public SignControl()
        {
            InitializeComponent();

            ImageButtonSignToggle.Image = Images.PlusMinus;
            PictureControlToggle.Image = Images.PlusDigit;
            m_signPositive = true;
        }

        /// <summary>
        /// Setting the sign also refreshes the image, so the picture follows the stored flag
        /// whether it is changed in code or by the button.
        /// </summary>
        public bool SignPositive
        {
            get
            {
                return m_signPositive;
            }
            set
            {
                m_signPositive = value;
                UpdateSign();
            }
        }

        private void ButtonSignToggle_Click(object sender, EventArgs e)
        {
            if (m_signPositive)
            {
                m_signPositive = false;
            }
            else
            {
                m_signPositive = true;
            }

            UpdateSign();
        }

        /// <summary>
        /// Picks PlusDigit or MinusDigit from the current flag.
        /// </summary>
        private void UpdateSign()
        {
            if(m_signPositive)
            {
                PictureControlToggle.Image = Images.PlusDigit;
            }
            else
            {
                PictureControlToggle.Image = Images.MinusDigit;
            }
        }
    }
}
