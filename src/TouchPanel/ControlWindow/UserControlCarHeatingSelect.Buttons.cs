/*
 * Handles press-and-hold buttons and date-range checking for the car heating selection control.
 * Each MouseDown handler makes one change to an indexed value through IncreaseValue or
 * DecreaseValue. It then arms timer1 at 500 ms and records the held button in shared fields: the
 * direction flag, a reset AutoIncStep and the index in continuousAction. setButtonOkEvent checks
 * each from/to month-and-day pair, shows or hides six warning labels together and stores the
 * outcome in buttonIsEnable. RaiseButtonEnableEvent then passes that outcome to CheckButtonEvent
 * subscribers. Dispose releases the designer component container before the base control.
 */
using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class UserControlCarHeatingSelect :UserControl 
    {
        
        #region CTRL+button

        /// <summary>
        /// Increase handlers in this region differ only in the index they pass, 19 for this button
        /// up to 33 for button48. The same number goes to IncreaseValue and to continuousAction, so
        /// the two must stay equal when adding or renumbering a button.
        /// </summary>
        private void button30_MouseDown(object sender, MouseEventArgs e)
        {
            // The first change is made here, on the press itself, rather than waiting for the
            // timer.
            IncreaseValue(19);
            
            // Interval is reset to 500 ms on every press, so each hold starts with the same delay
            // before the timer's first tick.
            timer1.Interval = 500;
            
            timer1.Enabled = true;

            // AutoInc marks the held direction as increasing.
            AutoInc = true;

            // AutoIncStep is reset to 0 on every press, so no value left from a previous hold
            // carries into this one.
            AutoIncStep = 0;

            // continuousAction records which indexed value is being held, using the same index
            // just passed to IncreaseValue.
            continuousAction = 19;
        }


        private void button26_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(20);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 20;
        }

        private void button24_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(21);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 21;
        }

        private void button43_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(22);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 22;
        }


        private void button45_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(23);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 23;
        }

        private void button39_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(24);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 24;
        }

        private void button42_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(25);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 25;
        }

        private void button38_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(26);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 26;
        }

        private void button36_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(27);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 27;
        }


        /// <summary>
        /// From button55 onward the increase indices continue at 28 through 33, so fifteen handlers
        /// cover 19 to 33 with no gaps.
        /// </summary>
        private void button55_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(28);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 28;

        }

        private void button57_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(29);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 29;
        }

        private void button51_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(30);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 30;
        }

        private void button54_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(31);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 31;
        }

        private void button50_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(32);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 32;
        }

        private void button48_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(33);

            timer1.Interval = 500;

            timer1.Enabled = true;

            AutoInc = true;

            AutoIncStep = 0;

            continuousAction = 33;
        }

        /// <summary>
        /// Decrease handlers follow the same sequence as the increase ones but cover indices 10 to
        /// 33, a wider range than 19 to 33. Indices 10 to 18 therefore have only a decrease button
        /// in this region.
        /// </summary>
        private void button20_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(10);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            // AutoDec marks the held direction as decreasing.
            AutoDec = true;

            // The decrease handlers reset the same AutoIncStep field as the increase handlers, so
            // both directions share one counter.
            AutoIncStep = 0;

            continuousAction = 10;
        }


        private void button22_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(11);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 11;
        }

        private void button16_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(12);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 12;
        }

        private void button17_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(13);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 13;
        }

        private void button13_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(14);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 14;
        }

        private void button11_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(15);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 15;
        }

        private void button32_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(16);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 16;
        }

        private void button34_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(17);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 17;
        }

        private void button28_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(18);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 18;
        }

        /// <summary>
        /// From button29 onward the decrease indices overlap the increase ones: each index from 19
        /// to 33 has one button for each direction.
        /// </summary>
        private void button29_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(19);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 19;
        }

        private void button25_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(20);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 20;
        }

        private void button23_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(21);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 21;
        }

        private void button44_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(22);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 22;
        }

        private void button46_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(23);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 23;
        }

        private void button40_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(24);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 24;
        }

        private void button41_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(25);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 25;
        }

        private void button37_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(26);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 26;
        }

        private void button35_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(27);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 27;
        }


        private void button56_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(28);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 28;
        }

        private void button58_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(29);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 29;
        }

        private void button52_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(30);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 30;
        }

        private void button53_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(31);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 31;
        }

        private void button49_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(32);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 32;
        }

        /// <summary>
        /// button47 closes the decrease range at 33, the same upper index as button48 on the
        /// increase side.
        /// </summary>
        private void button47_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(33);

            timer1.Interval = 500;

            timer1.Enabled = true;
            
            AutoDec = true;

            AutoIncStep = 0;

            continuousAction = 33;
        }

        #endregion


        /// <summary>
        /// Ranges are compared by month first and by day only when the months match. So from month
        /// 2 day 28 to month 3 day 1 passes, while month 3 day 15 to month 3 day 10 fails. Any
        /// single bad pair disables the button and shows all six warnings; there is no per-row
        /// warning. toMonth, FromDay and ToDay must hold at least as many entries as FromMonth, or
        /// indexing fails.
        /// </summary>
        private void setButtonOkEvent(object sender, EventArgs e)
        {
           // Warnings are hidden first, so labels from an earlier failed check clear once the
           // ranges are corrected. They reappear below only if some pair is still invalid.
           labelWarning1.Visible = labelWarning2.Visible = labelWarning3.Visible = labelWarning4.Visible = labelWarning5.Visible = labelWarning6.Visible = false;

            // buttonIsEnable is reset to true before each check, so an earlier failure does not
            // stick after the ranges are fixed.
            buttonIsEnable = true;

            // With an empty FromMonth the loop does not run and buttonIsEnable stays true. The
            // loop does not stop at the first invalid pair, but nothing inside it sets the result
            // back to true.
            for (int i = 0; i < FromMonth.Length; i++)
            {                
                // A start month later than the end month is invalid whatever the days are, for
                // example month 5 to month 2.
                if (FromMonth[i] > toMonth[i])
                {
                    labelWarning1.Visible = labelWarning2.Visible = labelWarning3.Visible = labelWarning4.Visible = labelWarning5.Visible = labelWarning6.Visible = true;

                    buttonIsEnable = false;
                }

                // The buttonIsEnable guard skips the day comparison once any pair has failed,
                // since the outcome is already false. Days matter only when both months are equal:
                // month 4 day 20 to month 4 day 12 fails.
                if (buttonIsEnable && FromMonth[i] == toMonth[i] && FromDay[i] > ToDay[i])
                {
                    labelWarning1.Visible = labelWarning2.Visible = labelWarning3.Visible = labelWarning4.Visible = labelWarning5.Visible = labelWarning6.Visible = true;

                    buttonIsEnable = false;
                }
            }

            // Subscribers are notified on every check, even when the result matches the previous
            // one.
            RaiseButtonEnableEvent();
        }

        /// <summary>
        /// Subscriptions are kept in m_CheckButtonHandlers, the field that RaiseButtonEnableEvent invokes.
        /// </summary>
        public event DaysCarChangedDelegate CheckButtonEvent
        {
            // These are += and -= on a delegate field. Adding the same handler twice makes it run
            // twice, and each remove takes out one occurrence.
            add { m_CheckButtonHandlers += value; }
            remove { m_CheckButtonHandlers -= value; }
        }

        /// <summary>
        /// Sends the current buttonIsEnable without recomputing it, so a call before
        /// setButtonOkEvent reports whatever the field already holds. With no subscribers it
        /// returns without touching m_CheckButtonArgs.
        /// </summary>
        public void RaiseButtonEnableEvent()
        {
            if (m_CheckButtonHandlers != null)
            {
                m_CheckButtonArgs.SomeCheckBoxChecked = buttonIsEnable;
                // Every subscriber is handed m_CheckButtonArgs, whose SomeCheckBoxChecked here
                // carries the range result from buttonIsEnable. If one handler throws, the
                // handlers after it in the invocation list do not run.
                m_CheckButtonHandlers(m_CheckButtonArgs);
            }
        }

        /// <summary>
        /// The designer's components container is released only when disposing is true, not on the
        /// finalizer path. base.Dispose runs in both cases, so the control's own cleanup always
        /// happens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
