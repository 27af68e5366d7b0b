using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class CarHeatingSelectFormV2 : Form
    {
        /// <summary>
        /// Set only by OK; callers should read newValue only when this is true, since Cancel leaves
        /// it empty.
        /// </summary>
        public bool toChange = false;
        public string newValue = "" ;

        public CarHeatingSelectFormV2(string carHeatingParameters, string MenuText)
        {
            InitializeComponent();
            this.Text = MenuText;
            userControlCarHeatingSelect1.valore = carHeatingParameters;
            // who care if a checkbox event is raised  to give back control first day button and power car button
            userControlCarHeatingSelect1.CheckButtonEvent += new UserControlCarHeatingSelect.DaysCarChangedDelegate(ButtonEvent);
        }

        /// <summary>
        /// OK stays enabled only while some checkbox is ticked, so an empty selection cannot be
        /// confirmed.
        /// </summary>
        private void ButtonEvent(DaysCarStatusChangedArgs Args)
        {
            buttonOk.Enabled = Args.SomeCheckBoxChecked;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            toChange = true;
            newValue = userControlCarHeatingSelect1.valore;
            Close();
        }
    }
}
