using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class UserControlAnalinkSelect : UserControl
    {
        public double m_value;
        public double m_minVal;
        public double m_maxVal;

        public int m_Decimal;

        private bool AutoInc;
        private bool AutoDec;
        private int AutoIncStep;

        public UserControlAnalinkSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value shown, with Decimal decimals. Setting it does not check the limits; only the
        /// buttons keep the value within MinValue..MaxValue.
        /// </summary>
        public double valore
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
                labelValue.Text = m_value.ToString("F" + m_Decimal.ToString());
            }
        }

        public int Decimal
        {
            set
            {
                m_Decimal = value;
                valore = m_value;
            }
        }

        public string unit
        {
            set
            {
                labelUnit.Text = value;
            }
        }

        public double MinValue
        {
            set
            {
                m_minVal = value;
            }
        }

        public double MaxValue
        {
            set
            {
                m_maxVal = value;
            }
        }

        /// <summary>
        /// TPEditButton rounds the values it shows to halves, so a value with decimals moves in
        /// steps of 0.5; a value shown without decimals moves in whole steps.
        /// </summary>
        private double Step
        {
            get
            {
                if (m_Decimal > 0)
                    return 0.5;
                return 1;
            }
        }

        private void IncreaseValue()
        {
            if (m_value < m_maxVal)
                this.valore = Math.Min(m_value + Step, m_maxVal);
        }

        private void DecreaseValue()
        {
            if (m_value > m_minVal)
                this.valore = Math.Max(m_value - Step, m_minVal);
        }

        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            // One step right away; repeating starts only after 500 ms of holding.
            IncreaseValue();

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue();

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
                IncreaseValue();
            }

            if (AutoDec == true)
            {
                DecreaseValue();
            }
        }
    }
}
