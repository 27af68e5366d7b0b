using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class UserControlCalendarSelect : UserControl
    {
        /// <summary>
        /// Start month, start day, end month and end day, in the order CalendarSelectForm packs
        /// them from the highest byte down.
        /// </summary>
        private int[] m_fields = new int[4];
        private static readonly int[] m_minField = new int[] { 1, 1, 1, 1 };
        private static readonly int[] m_maxField = new int[] { 12, 31, 12, 31 };
        private Label[] m_labels;

        private bool AutoInc;
        private bool AutoDec;
        private int AutoIncStep;
        public int continuousAction = -1;

        public UserControlCalendarSelect()
        {
            InitializeComponent();
            m_labels = new Label[] { labelStartMonth, labelStartDay, labelEndMonth, labelEndDay };
            ShowFields();
        }

        /// <summary>
        /// Packed as CalendarSelectForm does: start month in bits 24-31, start day 16-23, end
        /// month 8-15 and end day 0-7. The bytes are kept as read, so a value comes back unchanged
        /// when no button is pressed.
        /// </summary>
        public double valore
        {
            get
            {
                int iReturn = (byte)m_fields[0];
                iReturn <<= 8;
                iReturn += (byte)m_fields[1];
                iReturn <<= 8;
                iReturn += (byte)m_fields[2];
                iReturn <<= 8;
                iReturn += (byte)m_fields[3];
                return iReturn;
            }
            set
            {
                int intInitial = (int)value;
                m_fields[0] = (int)((intInitial & 0xFF000000) >> 24);
                m_fields[1] = (intInitial & 0x00FF0000) >> 16;
                m_fields[2] = (intInitial & 0x0000FF00) >> 8;
                m_fields[3] = (intInitial & 0x000000FF);
                ShowFields();
            }
        }

        private void ShowFields()
        {
            for (int i = 0; i < m_fields.Length; i++)
            {
                m_labels[i].Text = m_fields[i].ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Months stay within 1..12 and days within 1..31; a field read outside them moves to
        /// the nearest limit on the first press.
        /// </summary>
        private void IncreaseValue(int field)
        {
            if (field < 0)
                return;
            m_fields[field] = Math.Max(m_minField[field], Math.Min(m_fields[field] + 1, m_maxField[field]));
            ShowFields();
        }

        private void DecreaseValue(int field)
        {
            if (field < 0)
                return;
            m_fields[field] = Math.Min(m_maxField[field], Math.Max(m_fields[field] - 1, m_minField[field]));
            ShowFields();
        }

        /// <summary>
        /// Each button's Tag holds the field it changes.
        /// </summary>
        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            continuousAction = (int)((Control)sender).Tag;
            IncreaseValue(continuousAction);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            continuousAction = (int)((Control)sender).Tag;
            DecreaseValue(continuousAction);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
        }

        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }

        /// <summary>
        /// Repeat speeds up while held, as in UserControlTimerSelect.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            AutoIncStep += 1;

            if (AutoIncStep == 3)
                timer1.Interval = 200;

            if (AutoIncStep == 10)
                timer1.Interval = 70;

            if (AutoIncStep == 20)
            {
                AutoIncStep = 19;
                timer1.Interval = 30;
            }

            if (AutoInc == true)
            {
                IncreaseValue(continuousAction);
            }

            if (AutoDec == true)
            {
                DecreaseValue(continuousAction);
            }
        }
    }
}
