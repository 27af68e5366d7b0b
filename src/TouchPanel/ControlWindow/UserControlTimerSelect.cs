/*
 * Hours/minutes/seconds spinner whose value lives only in the texts of labelHours, labelMinutes
 * and labelSeconds; valore converts between those texts and a total in seconds. Each up/down
 * button steps its field once on mouse down, records the field in continuousAction and starts
 * timer1. Its ticks repeat that step faster and faster until mouse up stops the timer and clears
 * the state. IncreaseValue and DecreaseValue read and write through valore, so every step reparses
 * and reformats the labels.
 */
using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class UserControlTimerSelect : UserControl
    {
        public double m_value;
        public double m_minVal;

        public int m_Decimal;

        private bool AutoInc;
        private bool AutoDec;
        private int AutoIncStep;
        /// <summary>
        /// Field being repeated by timer1: 0 is seconds, 1 minutes, 2 hours; -1 means no button is
        /// held and matches no case in IncreaseValue or DecreaseValue.
        /// </summary>
        public int continuousAction=-1;

        public UserControlTimerSelect()
        {
            InitializeComponent();
        }

        public double valore
        {
            get
            {
                // Parses the label texts, so they must hold integers; for example "01", "02", "03"
                // give 1 h 2 min 3 s, returned as 3723.
                TimeSpan tsSelectedTime = new TimeSpan(Convert.ToInt32(labelHours.Text), Convert.ToInt32(labelMinutes.Text), Convert.ToInt32(labelSeconds.Text));

                return tsSelectedTime.TotalSeconds;
            }
            set
            {
                // The cast drops any fraction and TimeSpan splits the seconds into fields; Hours
                // is only the hours component, so whole days are not shown: 90000 gives 01:00:00.
                TimeSpan tsSelectedTime = new TimeSpan(0, 0, (int)value);

                labelHours.Text = tsSelectedTime.Hours.ToString(".").PadLeft(2, '0');
                labelMinutes.Text = tsSelectedTime.Minutes.ToString(".").PadLeft(2, '0');
                labelSeconds.Text = tsSelectedTime.Seconds.ToString(".").PadLeft(2, '0');
            }
        }

        public int Decimal
        {
            set
            {
                m_Decimal = value;
            }
        }

        /// <summary>
        /// Adds one unit to the chosen field only if the field stays in range (seconds and minutes
        /// up to 59, hours up to 11); there is no carry, so at 00:59:30 a minute step leaves the
        /// value unchanged.
        /// </summary>
        private void IncreaseValue(int type)
        {
            switch (type)
            {
                case 0: //seconds
                    TimeSpan tsIncreaseSeconds = new TimeSpan(0, 0, (int)this.valore);
                    if (tsIncreaseSeconds.Seconds + 1 <= 59)
                        this.valore = this.valore + 1;
                    break;

                case 1: //minutes
                    TimeSpan tsIncreaseMinutes = new TimeSpan(0, 0, (int)this.valore);
                    if (tsIncreaseMinutes.Minutes + 1 <= 59)
                        this.valore = this.valore + 60;
                    break;

                case 2: //hours
                    TimeSpan tsIncreaseHours = new TimeSpan(0, 0, (int)this.valore);
                    if (tsIncreaseHours.Hours + 1 <= 11)
                        this.valore = this.valore + 3600;
                    break;
            }
        }

        /// <summary>
        /// Removes one unit only if that field is at least 1, with no borrow: at 01:00:30 a minute
        /// step does nothing even though the total exceeds 60 seconds.
        /// </summary>
        private void DecreaseValue(int type)
        {
            switch (type)
            {
                case 0: //seconds
                    TimeSpan tsDecreaseSeconds = new TimeSpan(0, 0, (int)this.valore);
                    if (tsDecreaseSeconds.Seconds - 1 >= 0)
                        this.valore = this.valore - 1;
                    break;

                case 1: //minutes
                    TimeSpan tsDecreaseMinutes = new TimeSpan(0, 0, (int)this.valore);
                    if (tsDecreaseMinutes.Minutes - 1 >= 0)
                        this.valore = this.valore - 60;
                    break;

                case 2: //hours
                    TimeSpan tsDecreaseHours = new TimeSpan(0, 0, (int)this.valore);
                    if (tsDecreaseHours.Hours - 1 >= 0)
                        this.valore = this.valore - 3600;
                    break;
            }
        }

        /// <summary>
        /// The first step happens at once on press; timer1 then repeats it every 500 ms to start
        /// with, and AutoIncStep is reset so the speed-up starts over.
        /// </summary>
        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(2);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 2;
        }

        /// <summary>
        /// Every MouseUp handler does this same reset, clearing both directions so no further ticks
        /// step the value.
        /// </summary>
        private void buttonUp_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(2);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 2;
        }

        private void buttonDown_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }

        /// <summary>
        /// Counts ticks to speed up the repeat: 500 ms at first, 200 ms from the third tick, 70 ms
        /// from the tenth and 30 ms from the twentieth; resetting the count to 19 makes it reach 20
        /// on each later tick, holding 30 ms.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            AutoIncStep += 1;

            if (AutoIncStep == 3 )
                timer1.Interval = 200;

            if (AutoIncStep == 10)
                timer1.Interval = 70;

            if (AutoIncStep == 20)
            {
                AutoIncStep = 19;
                timer1.Interval = 30;
            }

            // A MouseDown handler sets only one of AutoInc and AutoDec, so each tick steps in one
            // direction.
            if (AutoInc == true)
            {
                IncreaseValue(continuousAction);
            }

            if (AutoDec == true)
            {
                DecreaseValue(continuousAction);
            }
        }

        /// <summary>
        /// Same pattern as buttonUp_MouseDown, applied to minutes; the other minute and second
        /// MouseDown handlers differ only in direction and field.
        /// </summary>
        private void buttonUpMinutes_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(1);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 1;
        }

        private void buttonUpSeconds_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(0);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 0;
        }

        private void buttonDownMinutes_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(1);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 1;
        }

        private void buttonDownSeconds_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(0);

            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 0;
        }

        private void buttonUpSeconds_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }

        private void buttonUpMinutes_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }

        private void buttonDownSeconds_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }

        private void buttonDownMinutes_MouseUp(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            AutoIncStep = 0;
            continuousAction = -1;
        }
    }
}
