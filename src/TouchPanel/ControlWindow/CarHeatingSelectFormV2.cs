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
            // who care if a checkbox event is raised  to give back control first day button and power car button
            // Subscribed before the value is loaded, so the loaded schedules are checked too.
            userControlCarHeatingSelect1.CheckButtonEvent += new UserControlCarHeatingSelect.DaysCarChangedDelegate(ButtonEvent);
            userControlCarHeatingSelect1.valore = carHeatingParameters;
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
