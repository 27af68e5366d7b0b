/*
 * Dialog that shows a UserControlCalendarSelect seeded with an initial value; OK copies the
 * control's value into newValue and sets toChange, while Cancel closes and leaves toChange false.
 */
using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class CalendarSelectFormV2 : Form
    {
        public double newValue;
        public bool toChange = false;

        public CalendarSelectFormV2(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue, string MenuText)
        {
            InitializeComponent();

            this.Text = MenuText;
            userControlCalendarSelect1.valore = initialValue;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Callers should read newValue only when toChange is true.
            toChange = true;
            newValue = userControlCalendarSelect1.valore;
            Close();
        }
    }
}
