/*
 * Edits the heating control's values with press-and-hold buttons, and loads five date/time
 * schedule slots from a split settings string into fields and labels. Each MouseDown handler
 * applies one step at once through IncreaseValue or DecreaseValue, stores its action code in
 * continuousAction and starts timer1 at 500 ms. timer1_Tick then repeats that code at a shrinking
 * interval until MouseUpStopAll clears the flags and stops the timer. Codes 0 to 3 select
 * setpoint1, setpoint2, time1 and time2, and codes 4 to 33 pick a slot and a field in runs of six.
 * setRTCData parses each slot record and hands its day bits to setDays1 to setDays5.
 */
using System;
using System.Windows.Forms;

namespace TouchPanel.ControlWindow
{
    public partial class UserControlCarHeatingSelect : UserControl
    {
        #region Private behaviour
        /// <summary>
        /// Lowers the one value chosen by type by a single step, holds it at its lower bound and
        /// redraws the affected labels. A type with no case changes nothing; this includes the -1
        /// that MouseUpStopAll leaves in continuousAction. For codes 4 to 33 the slot is (type - 4)
        /// / 6 and the field is (type - 4) % 6, in the order from-month, from-day, to-month,
        /// to-day, hours, minutes. For example, type 23 gives slot 3 (the labels ending in 4) and
        /// field 1, the from-day.
        /// </summary>
        private void DecreaseValue(int type)
        {
            switch (type)
            {
                case 0:
                    // The step is skipped, not clamped, when it would go below -30: at -29.5 the
                    // value goes to -30.0, and at -30.0 the test fails and the value stays.
                    if ((setpoint1 - 0.5) >= -30)
                        setpoint1 -= 0.5;
                    // Both setpoint labels are rewritten even though only setpoint1 can change
                    // here, which matches case 1, where both values may move.
                    labelSetPoint1.Text = setpoint1.ToString("0.0");
                    labelSetPoint2.Text = setpoint2.ToString("0.0");
                    break;
                case 1:
                    if ((setpoint2 - 0.5) >= -30)
                        setpoint2 -= 0.5;
                    // Lowering setpoint2 below setpoint1 pulls setpoint1 down with it, so
                    // setpoint1 never ends above setpoint2 after this case; for example, 20.0/20.0
                    // becomes 19.5/19.5.
                    if (setpoint2 < setpoint1)
                        setpoint1 = setpoint2;
                    labelSetPoint1.Text = setpoint1.ToString("0.0");
                    labelSetPoint2.Text = setpoint2.ToString("0.0");
                    break;
                case 2:
                    // time1 moves in whole steps of 1 and stops at 0.
                    if ((time1 - 1) >= 0)
                        time1--;
                    // Here the coupling runs the other way from the setpoints: time2 is held at or
                    // below time1. With time1 = 5 and time2 = 5, one press gives 4 and 4.
                    if (time1 < time2)
                        time2 = time1;
                    labelTime1.Text = time1.ToString("0.");
                    labelTime2.Text = time2.ToString("0.");
                    break;
                // Only time2 is lowered; time1 is not touched, because time2 going down can never
                // break time2 <= time1.
                case 3:
                    if ((time2 - 1) >= 0)
                        time2--;
                    labelTime1.Text = time1.ToString("0.");
                    labelTime2.Text = time2.ToString("0.");
                    break;
                case 4:
                    // Months stop at 1 with no wrap to 12. When the month does move, the from-day
                    // resets to 1 so it cannot be left past the end of the new month, and both
                    // labels are redrawn; when the month is already 1, no value or label changes.
                    if ((FromMonth[0] - 1) >= 1)
                    {
                        FromMonth[0] = FromMonth[0] - 1;
                        FromDay[0] = 1;
                        labelFromMonth1.Text = FromMonth[0].ToString(".");
                        labelFromDay1.Text = FromDay[0].ToString(".");
                    }
                    break;
                // Codes 10, 16, 22 and 28 repeat case 4 for slots 1 to 4, each six codes after the
                // one before.
                case 10:
                    if ((FromMonth[1] - 1) >= 1)
                    {
                        FromMonth[1] = FromMonth[1] - 1;
                        FromDay[1] = 1;
                        labelFromMonth2.Text = FromMonth[1].ToString(".");
                        labelFromDay2.Text = FromDay[1].ToString(".");
                    }
                    break;
                case 16:
                    if ((FromMonth[2] - 1) >= 1)
                    {
                        FromMonth[2] = FromMonth[2] - 1;
                        FromDay[2] = 1;
                        labelFromMonth3.Text = FromMonth[2].ToString(".");
                        labelFromDay3.Text = FromDay[2].ToString(".");
                    }
                    break;
                case 22:
                    if ((FromMonth[3] - 1) >= 1)
                    {
                        FromMonth[3] = FromMonth[3] - 1;
                        FromDay[3] = 1;
                        labelFromMonth4.Text = FromMonth[3].ToString(".");
                        labelFromDay4.Text = FromDay[3].ToString(".");
                    }
                    break;
                case 28:
                    if ((FromMonth[4] - 1) >= 1)
                    {
                        FromMonth[4] = FromMonth[4] - 1;
                        FromDay[4] = 1;
                        labelFromMonth5.Text = FromMonth[4].ToString(".");
                        labelFromDay5.Text = FromDay[4].ToString(".");
                    }
                    break;
                // The day stops at 1 without borrowing from the month, so day 1 of month 3 stays
                // as it is rather than becoming the last day of month 2.
                case 5:
                    if ((FromDay[0] - 1) >= 1)
                    {
                        FromDay[0] = FromDay[0] - 1;
                        labelFromDay1.Text = FromDay[0].ToString(".");
                    }
                    break;
                case 11:
                    if ((FromDay[1] - 1) >= 1)
                    {
                        FromDay[1] = FromDay[1] - 1;
                        labelFromDay2.Text = FromDay[1].ToString(".");
                    }
                    break;
                case 17:
                    if ((FromDay[2] - 1) >= 1)
                    {
                        FromDay[2] = FromDay[2] - 1;
                        labelFromDay3.Text = FromDay[2].ToString(".");
                    }
                    break;
                case 23:
                    if ((FromDay[3] - 1) >= 1)
                    {
                        FromDay[3] = FromDay[3] - 1;
                        labelFromDay4.Text = FromDay[3].ToString(".");
                    }
                    break;
                case 29:

                    if ((FromDay[4] - 1) >= 1)
                    {
                        FromDay[4] = FromDay[4] - 1;
                        labelFromDay5.Text = FromDay[4].ToString(".");
                    }

                    break;
                // To-month cases mirror the from-month ones: the matching to-day resets to 1 on
                // every step that moves the month.
                case 6:
                    if ((toMonth[0] - 1) >= 1)
                    {
                        toMonth[0] = toMonth[0] - 1;
                        ToDay[0] = 1;
                        labelToMonth1.Text = toMonth[0].ToString(".");
                        labelToDay1.Text = ToDay[0].ToString(".");

                    }
                    break;
                case 12:
                    if ((toMonth[1] - 1) >= 1)
                    {
                        toMonth[1] = toMonth[1] - 1;
                        ToDay[1] = 1;
                        labelToMonth2.Text = toMonth[1].ToString(".");
                        labelToDay2.Text = ToDay[1].ToString(".");

                    }
                    break;
                case 18:
                    if ((toMonth[2] - 1) >= 1)
                    {
                        toMonth[2] = toMonth[2] - 1;
                        ToDay[2] = 1;
                        labelToMonth3.Text = toMonth[2].ToString(".");
                        labelToDay3.Text = ToDay[2].ToString(".");

                    }
                    break;
                case 24:
                    if ((toMonth[3] - 1) >= 1)
                    {
                        toMonth[3] = toMonth[3] - 1;
                        ToDay[3] = 1;
                        labelToMonth4.Text = toMonth[3].ToString(".");
                        labelToDay4.Text = ToDay[3].ToString(".");

                    }
                    break;
                case 30:

                    if ((toMonth[4] - 1) >= 1)
                    {
                        toMonth[4] = toMonth[4] - 1;
                        ToDay[4] = 1;
                        labelToMonth5.Text = toMonth[4].ToString(".");
                        labelToDay5.Text = ToDay[4].ToString(".");

                    }
                    break;
                // To-day cases stop at 1 like the from-day ones and never change the to-month.
                case 7:
                    if ((ToDay[0] - 1) >= 1)
                    {
                        ToDay[0] = ToDay[0] - 1;
                        labelToDay1.Text = ToDay[0].ToString(".");

                    }
                    break;
                case 13:
                    if ((ToDay[1] - 1) >= 1)
                    {
                        ToDay[1] = ToDay[1] - 1;
                        labelToDay2.Text = ToDay[1].ToString(".");

                    }
                    break;
                case 19:
                    if ((ToDay[2] - 1) >= 1)
                    {
                        ToDay[2] = ToDay[2] - 1;
                        labelToDay3.Text = ToDay[2].ToString(".");

                    }
                    break;
                case 25:
                    if ((ToDay[3] - 1) >= 1)
                    {
                        ToDay[3] = ToDay[3] - 1;
                        labelToDay4.Text = ToDay[3].ToString(".");

                    }
                    break;
                case 31:
                    if ((ToDay[4] - 1) >= 1)
                    {
                        ToDay[4] = ToDay[4] - 1;
                        labelToDay5.Text = ToDay[4].ToString(".");

                    }
                    break;
                // Hours and minutes stop at 0 instead of 1 and do not wrap; PadLeft widens a
                // one-character result to two, so 7 shows as 07.
                case 8:
                    if ((hours[0] - 1) >= 0)
                    {
                        hours[0] = hours[0] - 1;
                        labelHours1.Text = hours[0].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 14:
                    if ((hours[1] - 1) >= 0)
                    {
                        hours[1] = hours[1] - 1;
                        labelHours2.Text = hours[1].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 20:
                    if ((hours[2] - 1) >= 0)
                    {
                        hours[2] = hours[2] - 1;
                        labelHours3.Text = hours[2].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 26:
                    if ((hours[3] - 1) >= 0)
                    {
                        hours[3] = hours[3] - 1;
                        labelHours4.Text = hours[3].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 32:
                    if ((hours[4] - 1) >= 0)
                    {
                        hours[4] = hours[4] - 1;
                        labelHours5.Text = hours[4].ToString(".").PadLeft(2, '0');
                    }
                    break;
                // Minutes never borrow from hours: at 0 minutes a down step does nothing, even
                // when hours is above zero.
                case 9:
                    if ((minute[0] - 1) >= 0)
                    {
                        minute[0] = minute[0] - 1;
                        labelMinutes1.Text = minute[0].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 15:
                    if ((minute[1] - 1) >= 0)
                    {
                        minute[1] = minute[1] - 1;
                        labelMinutes2.Text = minute[1].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 21:
                    if ((minute[2] - 1) >= 0)
                    {
                        minute[2] = minute[2] - 1;
                        labelMinutes3.Text = minute[2].ToString(".").PadLeft(2, '0');
                    }
                    break;
                case 27:
                    if ((minute[3] - 1) >= 0)
                    {
                        minute[3] = minute[3] - 1;
                        labelMinutes4.Text = minute[3].ToString(".").PadLeft(2, '0');
                    }
                    break;
                // Code 33 = 4 + 6*4 + 5 is the minutes field of slot 4, the last handled code; any
                // higher code falls through the switch unchanged.
                case 33:
                    if ((minute[4] - 1) >= 0)
                    {
                        minute[4] = minute[4] - 1;
                        labelMinutes5.Text = minute[4].ToString(".").PadLeft(2, '0');
                    }
                    break;
            }
        }

        /// <summary>
        /// Ends any hold started by a MouseDown handler. It stops timer1, clears both repeat flags
        /// and resets the acceleration count, so even a tick already queued finds neither flag set
        /// and does nothing.
        /// </summary>
        private void MouseUpStopAll(object sender, MouseEventArgs e)
        {
            timer1.Enabled = false;
            AutoInc = false;
            AutoDec = false;
            // AutoIncStep is reset here as well as in each MouseDown handler, so the next hold
            // starts again from the slow rate.
            AutoIncStep = 0;
            continuousAction = -1;

        }

        /// <summary>
        /// Drives the auto-repeat while a button is held, speeding up over time. After a press,
        /// ticks 1 to 3 come 500 ms apart, and tick 3 switches to 200 ms. Ticks 4 to 10 come 200 ms
        /// apart and tick 10 switches to 70 ms. Ticks 11 to 20 come 70 ms apart, and tick 20
        /// switches to 30 ms for every later tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The count goes up before the switch, so the first tick sees 1 and the new interval
            // applies from the tick after.
            AutoIncStep++;
            switch (AutoIncStep)
            {
                case 3:
                    timer1.Interval = 200;
                    break;
                case 10:
                    timer1.Interval = 70;
                    break;
                case 20:
                    // Setting the count back to 19 makes it cycle 19, 20 from here on. It never
                    // again reaches 3 or 10, so the 30 ms rate holds for the rest of the press and
                    // the counter stays bounded.
                    AutoIncStep = 19;
                    timer1.Interval = 30;
                    break;
            }
            // The two flags are checked separately; if both were set, one tick would apply an
            // increase and then a decrease with the same code.
            if (AutoInc)
            {
                IncreaseValue(continuousAction);
            }
            if (AutoDec)
            {
                DecreaseValue(continuousAction);
            }

        }
        #endregion






        /// <summary>
        /// Each button handler follows the same order. One immediate step means a short tap still
        /// changes the value, then timer1's Interval is set to 500 ms before it is enabled, so the
        /// first repeat waits the slow interval. Last come the flag and the code that timer1_Tick
        /// reads.
        /// </summary>
        private void buttonUpSetpoint1_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(0);
            timer1.Interval = 500;
            timer1.Enabled = true;
            // AutoDec is not touched here; only MouseUpStopAll clears it.
            AutoInc = true;
            AutoIncStep = 0;
            // continuousAction must equal the code passed to IncreaseValue above, so that repeats
            // keep changing the same value.
            continuousAction = 0;
        }

        /// <summary>
        /// Same pattern with code 1, which in DecreaseValue's numbering is setpoint2.
        /// </summary>
        private void buttonUpSetpoint2_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(1);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 1;
        }

        private void buttonUpTime1_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(2);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 2;
        }

        private void buttonUpTime2_MouseDown(object sender, MouseEventArgs e)
        {
            IncreaseValue(3);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 3;
        }

        /// <summary>
        /// Down buttons mirror the up buttons but set AutoDec, so timer1_Tick calls DecreaseValue
        /// with the stored code. Holding at the -30 floor keeps the timer ticking without changing
        /// the value.
        /// </summary>
        private void buttonDownSetpoint1_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(0);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 0;
        }

        private void buttonDownSetpoint2_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(1);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 1;
        }

        /// <summary>
        /// Code 2 lowers time1, and each repeat can pull time2 down with it.
        /// </summary>
        private void buttonDownTime1_MouseDown(object sender, MouseEventArgs e)
        {
            DecreaseValue(2);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 2;
        }

        private void buttonDownTime2_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 3 lowers only time2 on the first step and on every repeat.
            DecreaseValue(3);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 3;
        }





        /// <summary>
        /// Sets the seven checkboxes of slot 0 from the low seven bits of DOW, from bit 0x01 to
        /// m_CB_Man1 up to bit 0x40 to m_CB_Sondag1; bit 0x80 is ignored. Each box is set both
        /// ways, so a box checked before is cleared when its bit is 0. Example: DOW = 0x15 (21)
        /// checks Man1, Ons1 and Fre1 and clears the other four.
        /// </summary>
        private void setDays1(byte DOW)
        {
            // Any exception from a checkbox assignment is swallowed, which leaves the boxes before
            // it updated and the later ones unchanged.
            try
            {
                #region Timer 1
                if ((DOW & 0x01) == 0x01) { m_CB_Man1.Checked = true; }
                else { m_CB_Man1.Checked = false; }

                if ((DOW & 0x02) == 0x02) { m_CB_Tirs1.Checked = true; }
                else { m_CB_Tirs1.Checked = false; }

                if ((DOW & 0x04) == 0x04) { m_CB_Ons1.Checked = true; }
                else { m_CB_Ons1.Checked = false; }

                if ((DOW & 0x08) == 0x08) { m_CB_Tors1.Checked = true; }
                else { m_CB_Tors1.Checked = false; }

                if ((DOW & 0x10) == 0x10) { m_CB_Fre1.Checked = true; }
                else { m_CB_Fre1.Checked = false; }

                if ((DOW & 0x20) == 0x20) { m_CB_Lordag1.Checked = true; }
                else { m_CB_Lordag1.Checked = false; }

                if ((DOW & 0x40) == 0x40) { m_CB_Sondag1.Checked = true; }
                else { m_CB_Sondag1.Checked = false; }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// Same bit layout as setDays1, applied to the slot 1 boxes ending in 2.
        /// </summary>
        private void setDays2(byte DOW)
        {
            try
            {
                #region Timer 2
                if ((DOW & 0x01) == 0x01) { m_CB_Man2.Checked = true; }
                else { m_CB_Man2.Checked = false; }

                if ((DOW & 0x02) == 0x02) { m_CB_Tirs2.Checked = true; }
                else { m_CB_Tirs2.Checked = false; }

                if ((DOW & 0x04) == 0x04) { m_CB_Ons2.Checked = true; }
                else { m_CB_Ons2.Checked = false; }

                if ((DOW & 0x08) == 0x08) { m_CB_Tors2.Checked = true; }
                else { m_CB_Tors2.Checked = false; }

                if ((DOW & 0x10) == 0x10) { m_CB_Fre2.Checked = true; }
                else { m_CB_Fre2.Checked = false; }

                if ((DOW & 0x20) == 0x20) { m_CB_Lordag2.Checked = true; }
                else { m_CB_Lordag2.Checked = false; }

                if ((DOW & 0x40) == 0x40) { m_CB_Sondag2.Checked = true; }
                else { m_CB_Sondag2.Checked = false; }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// Same mapping for the slot 2 boxes ending in 3, called from the Timer 3 block of
        /// setRTCData.
        /// </summary>
        private void setDays3(byte DOW)
        {
            try
            {
                #region Timer 3
                if ((DOW & 0x01) == 0x01) { m_CB_Man3.Checked = true; }
                else { m_CB_Man3.Checked = false; }

                if ((DOW & 0x02) == 0x02) { m_CB_Tirs3.Checked = true; }
                else { m_CB_Tirs3.Checked = false; }

                if ((DOW & 0x04) == 0x04) { m_CB_Ons3.Checked = true; }
                else { m_CB_Ons3.Checked = false; }

                if ((DOW & 0x08) == 0x08) { m_CB_Tors3.Checked = true; }
                else { m_CB_Tors3.Checked = false; }

                if ((DOW & 0x10) == 0x10) { m_CB_Fre3.Checked = true; }
                else { m_CB_Fre3.Checked = false; }

                if ((DOW & 0x20) == 0x20) { m_CB_Lordag3.Checked = true; }
                else { m_CB_Lordag3.Checked = false; }

                if ((DOW & 0x40) == 0x40) { m_CB_Sondag3.Checked = true; }
                else { m_CB_Sondag3.Checked = false; }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// Same mapping for the slot 3 boxes ending in 4.
        /// </summary>
        private void setDays4(byte DOW)
        {
            try
            {
                #region Timer 4
                if ((DOW & 0x01) == 0x01) { m_CB_Man4.Checked = true; }
                else { m_CB_Man4.Checked = false; }

                if ((DOW & 0x02) == 0x02) { m_CB_Tirs4.Checked = true; }
                else { m_CB_Tirs4.Checked = false; }

                if ((DOW & 0x04) == 0x04) { m_CB_Ons4.Checked = true; }
                else { m_CB_Ons4.Checked = false; }

                if ((DOW & 0x08) == 0x08) { m_CB_Tors4.Checked = true; }
                else { m_CB_Tors4.Checked = false; }

                if ((DOW & 0x10) == 0x10) { m_CB_Fre4.Checked = true; }
                else { m_CB_Fre4.Checked = false; }

                if ((DOW & 0x20) == 0x20) { m_CB_Lordag4.Checked = true; }
                else { m_CB_Lordag4.Checked = false; }

                if ((DOW & 0x40) == 0x40) { m_CB_Sondag4.Checked = true; }
                else { m_CB_Sondag4.Checked = false; }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// Same mapping for the slot 4 boxes ending in 5.
        /// </summary>
        private void setDays5(byte DOW)
        {
            try
            {
                #region Timer 5
                if ((DOW & 0x01) == 0x01) { m_CB_Man5.Checked = true; }
                else { m_CB_Man5.Checked = false; }

                if ((DOW & 0x02) == 0x02) { m_CB_Tirs5.Checked = true; }
                else { m_CB_Tirs5.Checked = false; }

                if ((DOW & 0x04) == 0x04) { m_CB_Ons5.Checked = true; }
                else { m_CB_Ons5.Checked = false; }

                if ((DOW & 0x08) == 0x08) { m_CB_Tors5.Checked = true; }
                else { m_CB_Tors5.Checked = false; }

                if ((DOW & 0x10) == 0x10) { m_CB_Fre5.Checked = true; }
                else { m_CB_Fre5.Checked = false; }

                if ((DOW & 0x20) == 0x20) { m_CB_Lordag5.Checked = true; }
                else { m_CB_Lordag5.Checked = false; }

                if ((DOW & 0x40) == 0x40) { m_CB_Sondag5.Checked = true; }
                else { m_CB_Sondag5.Checked = false; }
                #endregion
            }
            catch { }
        }
        /// <summary>
        /// Returns the length of a month number: 31 for 1, 3, 5, 7, 8, 10 and 12, 28 or 29 for 2,
        /// and 30 for every other value.
        /// </summary>
        private int  DaysInMonth(int Month)
    {
        int Days = 0;
        
        switch(Month)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 8:
            case 10:
            case 12:
                Days = 31;
                break;
            case 2:
                Days = 28;
                // February's length depends on the system clock, not on any year argument, so the
                // same call can return 28 at one time and 29 at another.
                DateTime tmot     = DateTime.Now;
                int loop_year     = tmot.Year;
                int todays_month  = tmot.Month;
                // Hvis vi er i januar-februar sjekkes om inneværende år er skuddår
                // ellers sjekkes neste år (mars-desember)
                if(todays_month <=2)
                {
                    if(DateTime.IsLeapYear(loop_year) == true)
                    { Days = 29; }
                }
                else
                {
                    // From March on, the next February falls in the following year, hence Year +
                    // 1.
                    if(DateTime.IsLeapYear((loop_year+1)) == true)
                    { Days = 29; }
                }
                break;
           // default covers 4, 6, 9 and 11, and also invalid numbers such as 0 or 13, which get 30
           // rather than an error.
           default:
                Days = 30;
                break;
        }
        return Days;
    }

        /// <summary>
        /// Loads the five schedule slots from entries 4 to 8 of tmpSplit, one entry per slot, so
        /// the array needs at least nine elements. A non-empty entry is a comma list: from
        /// day/month, to day/month, an integer day mask, hours and minutes. For example,
        /// "1/3,15/10,21,6,5" gives from day 1 of month 3, to day 15 of month 10, setDays1(21), and
        /// a time shown as 06 and 05.
        /// </summary>
        private void setRTCData(string[] tmpSplit)
        {
            #region Timer 1
            // Nothing here catches parse errors: a missing field or a value that Convert cannot
            // read throws out of this method, and any earlier slots and labels keep their new
            // values.
            if (tmpSplit[4] != "")
            {
                string[] arg = tmpSplit[4].Split(',');
                hours[0] = Convert.ToDouble(arg[3]);
                minute[0] = Convert.ToDouble(arg[4]);
                // Labels take the raw text padded to two characters rather than reformatting the
                // parsed number, so "6" and "06" both show as 06.
                labelHours1.Text = arg[3].PadLeft(2, '0');
                labelMinutes1.Text = arg[4].PadLeft(2, '0');
                // Each date is written day first and month second, separated by '/', so index 0 is
                // the day and index 1 the month.
                string[] tmpOnOff1 = arg[0].Split('/');
                string[] tmpOnOff2 = arg[1].Split('/');
                labelFromMonth1.Text = tmpOnOff1[1];
                labelFromDay1.Text = tmpOnOff1[0];
                FromDay[0] = Convert.ToDouble(tmpOnOff1[0]);
                FromMonth[0] = Convert.ToDouble(tmpOnOff1[1]);
                labelToDay1.Text = tmpOnOff2[0];
                labelToMonth1.Text = tmpOnOff2[1];
                ToDay[0] = Convert.ToDouble(tmpOnOff2[0]);
                toMonth[0] = Convert.ToDouble(tmpOnOff2[1]);
                // The mask is read as a whole number and narrowed to byte for setDays1, which
                // looks only at bits 0x01 to 0x40.
                int tmpint = Convert.ToInt32(arg[2]);
                setDays1((byte)tmpint);
            }
            else
            {
                // With no record, both dates become day 1 of month 1 and the time becomes 00:00.
                // The slot's checkboxes are not touched, so they keep what they showed before.
                labelToMonth1.Text =  labelToDay1.Text = labelFromMonth1.Text = labelFromDay1.Text = "1";
                toMonth[0] = ToDay[0] = FromDay[0] = FromMonth[0] = 1.0;
                hours[0] = minute[0] = 0;
                labelHours1.Text = labelMinutes1.Text = "00";
            }
            #endregion
            #region Timer 2
            // Timer 2 to Timer 5 repeat the same parse for tmpSplit[5] to tmpSplit[8], writing
            // array index 1 to 4 and the labels ending in 2 to 5.
            if (tmpSplit[5] != "")
            {
                string[] arg = tmpSplit[5].Split(',');
                hours[1]            =  Convert.ToDouble(arg[3]);
                minute[1]           =  Convert.ToDouble(arg[4]);
                labelHours2.Text    = arg[3].PadLeft(2, '0');
                labelMinutes2.Text  = arg[4].PadLeft(2, '0');
                string[] tmpOnOff1  = arg[0].Split('/');
                string[] tmpOnOff2  = arg[1].Split('/');
                labelFromMonth2.Text = tmpOnOff1[1];
                labelFromDay2.Text = tmpOnOff1[0];
                FromDay[1]          = Convert.ToDouble(tmpOnOff1[0]);
                FromMonth[1]        = Convert.ToDouble(tmpOnOff1[1]);
                labelToDay2.Text    = tmpOnOff2[0];
                labelToMonth2.Text  = tmpOnOff2[1];
                ToDay[1]            = Convert.ToDouble(tmpOnOff2[0]);
                toMonth[1]          = Convert.ToDouble(tmpOnOff2[1]);
                int tmpint          = Convert.ToInt32(arg[2]);
                setDays2((byte)tmpint);
            }
            else
            {
                labelToMonth2.Text = labelToDay2.Text = labelFromMonth2.Text = labelFromDay2.Text = "1";
                toMonth[1] = ToDay[1] = FromDay[1] = FromMonth[1] = 1.0;
                hours[1] = minute[1] = 0;
                labelHours2.Text = labelMinutes2.Text = "00";
            }
            #endregion
            #region Timer 3
            if (tmpSplit[6] != "")
            {
                string[] arg = tmpSplit[6].Split(',');
                hours[2] = Convert.ToDouble(arg[3]);
                minute[2] = Convert.ToDouble(arg[4]);
                labelHours3.Text = arg[3].PadLeft(2, '0');
                labelMinutes3.Text = arg[4].PadLeft(2, '0');
                string[] tmpOnOff1 = arg[0].Split('/');
                string[] tmpOnOff2 = arg[1].Split('/');
                labelFromMonth3.Text = tmpOnOff1[1];
                labelFromDay3.Text = tmpOnOff1[0];
                FromDay[2] = Convert.ToDouble(tmpOnOff1[0]);
                FromMonth[2] = Convert.ToDouble(tmpOnOff1[1]);
                labelToDay3.Text = tmpOnOff2[0];
                labelToMonth3.Text = tmpOnOff2[1];
                ToDay[2] = Convert.ToDouble(tmpOnOff2[0]);
                toMonth[2] = Convert.ToDouble(tmpOnOff2[1]);
                int tmpint = Convert.ToInt32(arg[2]);
                setDays3((byte)tmpint);
            }
            else
            {
                labelToMonth3.Text = labelToDay3.Text = labelFromMonth3.Text = labelFromDay3.Text = "1";
                toMonth[2] = ToDay[2] = FromDay[2] = FromMonth[2] = 1.0;
                hours[2] = minute[2] = 0;
                labelHours3.Text = labelMinutes3.Text = "00";
            }
            #endregion
            #region Timer 4
            if (tmpSplit[7] != "")
            {
                string[] arg = tmpSplit[7].Split(',');
                hours[3] = Convert.ToDouble(arg[3]);
                minute[3] = Convert.ToDouble(arg[4]);
                labelHours4.Text = arg[3].PadLeft(2, '0');
                labelMinutes4.Text = arg[4].PadLeft(2, '0');
                string[] tmpOnOff1 = arg[0].Split('/');
                string[] tmpOnOff2 = arg[1].Split('/');
                labelFromMonth4.Text = tmpOnOff1[1];
                labelFromDay4.Text = tmpOnOff1[0];
                FromDay[3] = Convert.ToDouble(tmpOnOff1[0]);
                FromMonth[3] = Convert.ToDouble(tmpOnOff1[1]);
                labelToDay4.Text = tmpOnOff2[0];
                labelToMonth4.Text = tmpOnOff2[1];
                ToDay[3] = Convert.ToDouble(tmpOnOff2[0]);
                toMonth[3] = Convert.ToDouble(tmpOnOff2[1]);
                int tmpint = Convert.ToInt32(arg[2]);
                setDays4((byte)tmpint);
            }
            else
            {
                labelToMonth4.Text = labelToDay4.Text = labelFromMonth4.Text = labelFromDay4.Text = "1";
                toMonth[3] = ToDay[3] = FromDay[3] = FromMonth[3] = 1.0;
                hours[3] = minute[3] = 0;
                labelHours4.Text = labelMinutes4.Text = "00";
            }
            #endregion
            #region Timer 5
            if (tmpSplit[8] != "")
            {
                string[] arg = tmpSplit[8].Split(',');
                hours[4] = Convert.ToDouble(arg[3]);
                minute[4] = Convert.ToDouble(arg[4]);
                labelHours5.Text = arg[3].PadLeft(2, '0');
                labelMinutes5.Text = arg[4].PadLeft(2, '0');
                string[] tmpOnOff1 = arg[0].Split('/');
                string[] tmpOnOff2 = arg[1].Split('/');
                labelFromMonth5.Text = tmpOnOff1[1];
                labelFromDay5.Text = tmpOnOff1[0];
                FromDay[4] = Convert.ToDouble(tmpOnOff1[0]);
                FromMonth[4] = Convert.ToDouble(tmpOnOff1[1]);
                labelToDay5.Text = tmpOnOff2[0];
                labelToMonth5.Text = tmpOnOff2[1];
                ToDay[4] = Convert.ToDouble(tmpOnOff2[0]);
                toMonth[4] = Convert.ToDouble(tmpOnOff2[1]);
                int tmpint = Convert.ToInt32(arg[2]);
                setDays5((byte)tmpint);
            }
            else
            {
                labelToMonth5.Text = labelToDay5.Text = labelFromMonth5.Text = labelFromDay5.Text = "1";
                toMonth[4] = ToDay[4] = FromDay[4] = FromMonth[4] = 1.0;
                hours[4] = minute[4] = 0;
                labelHours5.Text = labelMinutes5.Text = "00";
            }
            #endregion
        }

        private void buttonUpFromMonth_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 4 is slot 0's from-month in DecreaseValue's numbering;
            // buttonDownFromMonth_MouseDown is the matching down button.
            IncreaseValue(4);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 4;
        }

        private void buttonUpFromDay_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 5 is slot 0's from-day; buttonDownFromDay_MouseDown steps it down.
            IncreaseValue(5);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 5;
        }

        private void buttonUpToMonth_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 6 is slot 0's to-month.
            IncreaseValue(6);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 6;
        }

        private void buttonUpToDay_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 7 is slot 0's to-day.
            IncreaseValue(7);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 7;
        }

        // Opp timer til setpunkt varmekjøring (day 1)
        private void button10_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 8 is slot 0's hours field, shared with button9_MouseDown as the down button, so
            // both store the same code for the repeat.
            IncreaseValue(8);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 8;

        }
        // Opp minutt til setpunkt varmekjøring (day 1)
        private void button8_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 9 is slot 0's minutes field, paired with button7_MouseDown.
            IncreaseValue(9);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 9;
        }


        // Ned timer til setpunkt varmekjøring (day 1)
        private void button9_MouseDown(object sender, MouseEventArgs e)
        {
            // Repeats keep lowering the hour until it reaches 0, then the ticks change nothing.
            DecreaseValue(8);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 8;
        }
        // Ned minutter til setpunkt varmekjøring (day 1)
        private void button7_MouseDown(object sender, MouseEventArgs e)
        {
            // Minutes stop at 0 and do not borrow from the hour while held.
            DecreaseValue(9);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 9;
        }

        private void buttonDownFromMonth_MouseDown(object sender, MouseEventArgs e)
        {
            // Each step that moves the month also resets slot 0's from-day to 1, including every
            // auto-repeat step.
            DecreaseValue(4);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 4;
        }

        private void buttonDownFromDay_MouseDown(object sender, MouseEventArgs e)
        {
            // Stops at day 1 however long the button is held.
            DecreaseValue(5);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 5;
        }

        private void buttonDownToMonth_MouseDown(object sender, MouseEventArgs e)
        {
            // Like the from-month case, each step that moves the month resets slot 0's to-day to
            // 1.
            DecreaseValue(6);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 6;
        }

        private void buttonDownToDay_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 7 lowers slot 0's to-day and stops at 1.
            DecreaseValue(7);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoDec = true;
            AutoIncStep = 0;
            continuousAction = 7;
        }

        private void button19_MouseDown(object sender, MouseEventArgs e)
        {
            // Codes 10 to 15 address slot 1 (the labels ending in 2) in the order from-month,
            // from-day, to-month, to-day, hours, minutes; this handler starts that run with the
            // from-month.
            IncreaseValue(10);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 10;
        }

        private void button21_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 11 is slot 1's from-day.
            IncreaseValue(11);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 11;
        }

        private void button15_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 12 is slot 1's to-month.
            IncreaseValue(12);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 12;
        }

        private void button18_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 13 is slot 1's to-day.
            IncreaseValue(13);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 13;
        }

        private void button14_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 14 is slot 1's hours.
            IncreaseValue(14);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 14;
        }

        private void button12_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 15 is slot 1's minutes, the last field of that slot.
            IncreaseValue(15);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 15;
        }

        private void button31_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 16 = 4 + 6*2 begins slot 2 (the labels ending in 3) with its from-month.
            IncreaseValue(16);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 16;
        }

        private void button33_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 17 is slot 2's from-day.
            IncreaseValue(17);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 17;
        }

        private void button27_MouseDown(object sender, MouseEventArgs e)
        {
            // Code 18 is slot 2's to-month.
            IncreaseValue(18);
            timer1.Interval = 500;
            timer1.Enabled = true;
            AutoInc = true;
            AutoIncStep = 0;
            continuousAction = 18;
        }
    }
}
