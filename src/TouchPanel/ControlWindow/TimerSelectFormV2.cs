/*
 * Dialog for editing a time value in the embedded timer selector; after it closes, the caller
 * reads toChange and newValue, which only OK sets.
 */
using System;
using System.Windows.Forms;


namespace TouchPanel.ControlWindow
{
    public partial class TimerSelectFormV2 : Form
    {
        public double newValue;
        public bool toChange;

        public TimerSelectFormV2(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue, string MenuText)
        {
            InitializeComponent();
            // The window title comes from MenuText.
            Text = MenuText;
            userControlTimerSelect1.Decimal = numberOfDecimals;
            userControlTimerSelect1.valore = initialValue;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves toChange false and newValue 0, their defaults.
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The flag is set before the value is copied, and both are set before Close.
            toChange = true;
            newValue = userControlTimerSelect1.valore;
            Close();
        }
        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	#endregion
    }
}
