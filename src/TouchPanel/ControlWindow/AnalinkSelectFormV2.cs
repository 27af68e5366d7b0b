/*
 * Dialog that presets the embedded UserControlAnalinkSelect with the initial value, decimal count,
 * unit and limits. On OK it copies the control's value into newValue and sets toChange before
 * closing. Cancel only closes, leaving toChange false, so callers should read newValue only when
 * toChange is true.
 */
namespace TouchPanel.ControlWindow
{
    using System;
    using System.Windows.Forms;
    
    public partial class AnalinkSelectFormV2 : Form
    {
        public AnalinkSelectFormV2(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue, string MenuText, string EngUnit, double maxValue, double minValue)
        {
            InitializeComponent();
            this.Text = MenuText;
            userControlAnalinkSelect1.Decimal = numberOfDecimals;
            userControlAnalinkSelect1.valore = initialValue;
            userControlAnalinkSelect1.unit = EngUnit;
            userControlAnalinkSelect1.MinValue = minValue;
            userControlAnalinkSelect1.MaxValue = maxValue;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            toChange = true;
            newValue = userControlAnalinkSelect1.valore;
            this.Close();
           
        }
        /// <summary>
        /// Public fields the caller reads after the form closes. newValue stays 0 unless OK was
        /// pressed.
        /// </summary>
        public double newValue;
        public bool toChange;
        private void userControlAnalinkSelect1_Load(object sender, EventArgs e)
        {

        }
    }
}
