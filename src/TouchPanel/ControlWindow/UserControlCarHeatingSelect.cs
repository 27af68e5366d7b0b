/*
 * Holds a heating setup made of two whole-number times, two setpoints in half steps and up to five
 * dated weekly schedules, edited on a touch-panel user control and exchanged as one '|'-separated
 * string. Assigning valore parses that string into the fields and labels and hands the split parts
 * to setRTCData. Reading valore rebuilds the string from the fields and from the check boxes,
 * through getStringOfAllData and getDays0 to getDays4. IncreaseValue raises one field, chosen by a
 * numeric code, keeps it inside its range and refreshes its label. The five-slot arrays share one
 * index per schedule: slot i pairs with getDays i and with the controls numbered i+1.
 */
#region Using
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Globalization;
#endregion

namespace TouchPanel.ControlWindow
{
	public partial class UserControlCarHeatingSelect : System.Windows.Forms.UserControl
	{
		public int continuousAction = -1;
        private bool buttonIsEnable = true;
		public double m_value = 0;
		public double m_minVal = 0;
		public int m_Decimal = 0;

		// Continuous Button Options
		private bool AutoInc = false;
		private bool AutoDec = false;
		private int AutoIncStep = 0;

        /// <summary>
        /// Raw text from the last valore assignment. The valore getter never returns it; it
        /// rebuilds the string from the fields below.
        /// </summary>
        private string m_AllFormSettingsForCarHeating = "";
        /// <summary>
        /// Whole-number counters. IncreaseValue caps each at 480, and stepping time2 pulls it back
        /// so it never ends up above time1.
        /// </summary>
        private double time1 = 0d;
        private double time2 = 0d;
        /// <summary>
        /// Setpoints change in 0.5 steps up to 10.0 in IncreaseValue. Raising setpoint1 past
        /// setpoint2 drags setpoint2 along, so after any IncreaseValue call setpoint2 is at least
        /// setpoint1.
        /// </summary>
        private double setpoint1 = 0d;
        private double setpoint2 = 0d;
        /// <summary>
        /// One slot per schedule: index 0 to 4 matches getDays0 to getDays4 and the check boxes and
        /// labels suffixed 1 to 5. IncreaseValue caps hours at 23 and minutes at 59, months at 12,
        /// and days at DaysInMonth of the slot's month.
        /// </summary>
        private double[] minute = new double[5];
        private double[] hours = new double[5];
        private double[] FromDay = new double[5];
        private double[] FromMonth = new double[5];
        private double[] ToDay = new double[5];
        private double[] toMonth = new double[5];
        public DaysCarStatusChangedArgs m_CheckButtonArgs = new DaysCarStatusChangedArgs();
        private DaysCarChangedDelegate m_CheckButtonHandlers;

        /// <summary>
        /// InitializeComponent creates the labels and check boxes that valore, IncreaseValue and
        /// getDays0 to getDays4 read and write. It has to run before any of them is used, or those
        /// control fields are still null.
        /// </summary>
        public UserControlCarHeatingSelect() {
            InitializeComponent();
        }

        /// <summary>
        /// Write-side parser and read-side serializer for the whole control. The set and get paths
        /// are not symmetric: the getter rebuilds text from current state rather than echoing the
        /// stored string.
        /// </summary>
        public string valore {
            set {
                this.m_AllFormSettingsForCarHeating = value;
                // A null or empty value is stored but leaves every field, label and schedule
                // untouched, and setRTCData is not called.
                if (!string.IsNullOrEmpty(this.m_AllFormSettingsForCarHeating)) {
                    string[] strArray ;
                    strArray = this.m_AllFormSettingsForCarHeating.Split(new char[] { '|' });
                    // The four general values are parsed only when the text splits into exactly
                    // nine parts. Any other count skips them, but the parts still go on to
                    // setRTCData below.
                    if (strArray.Length == 9) {
                        CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
                        this.time1 = Convert.ToDouble(strArray[0]);
                        this.time2 = Convert.ToDouble(strArray[1]);
                        this.setpoint1 = Convert.ToDouble(strArray[2].Replace(".", currentCulture.NumberFormat.NumberDecimalSeparator));
                        this.setpoint2 = Convert.ToDouble(strArray[3].Replace(".", currentCulture.NumberFormat.NumberDecimalSeparator));
                        // Setpoints show one decimal (4.5 gives "4.5", 5 gives "5.0"); times are
                        // rounded to whole numbers by the "0." format.
                        this.labelSetPoint1.Text = this.setpoint1.ToString("0.0");
                        this.labelSetPoint2.Text = this.setpoint2.ToString("0.0");
                        this.labelTime1.Text = this.time1.ToString("0.");
                        this.labelTime2.Text = this.time2.ToString("0.");
                    }
                    // Runs for any non-empty value, whether or not the nine-part check above
                    // passed, and receives the same split array.
                    this.setRTCData(strArray);
                }
            }
            // Reflects the current fields and check-box states at the moment of reading, including
            // edits made through IncreaseValue since the last assignment.
            get {
                return this.getStringOfAllData();
            }
        }

        /// <summary>
        /// Builds the four settings values, then up to five schedule records, each followed by '|'.
        /// Active schedules are packed to the front in slot order, and one extra '|' is appended
        /// per inactive one, so the separator count is the same however many are active. With only
        /// slot 2 active, its record lands in the first schedule position.
        /// </summary>
        private string getStringOfAllData() {
            string result = "";
            string settings = "";
            string schedule1 = "";
            string schedule2 = "";
            string schedule3 = "";
            string schedule4 = "";
            string schedule5 = "";
            int emptySchedules = 0;
            // Setpoints are written times ten as whole numbers. For example, setpoint1 4.5 and
            // setpoint2 6.0 give "45" and "60", so settings with times 30 and 15 could read
            // "30|15|45|60".
            settings = this.time1.ToString(".") + "|" + this.time2.ToString(".") + "|" + (this.setpoint1 * 10.0).ToString("0.") + "|" + (this.setpoint2 * 10.0).ToString("0.");
            // A schedule counts as active only when at least one weekday box is ticked. With none
            // ticked, its dates and start time are dropped and it is only counted in emptySchedules for the
            // trailing separators.
            if (this.getDays0() != "0") {
                // Record layout is fromDay/fromMonth,toDay/toMonth,dayMask,hours,minutes, using
                // default number-to-text conversion. For example, 1/3 to 31/10, mask 31, at 6:30
                // gives "1/3,31/10,31,6,30".
                schedule1 = this.FromDay[0] + "/" + this.FromMonth[0] + "," + this.ToDay[0] + "/" + this.toMonth[0] + "," + this.getDays0() + "," + this.hours[0] + "," + this.minute[0];
            } else {
                schedule1 = "";
                emptySchedules++;
            }
            if (this.getDays1() != "0") {
                schedule2 = this.FromDay[1] + "/" + this.FromMonth[1] + "," + this.ToDay[1] + "/" + this.toMonth[1] + "," + this.getDays1() + "," + this.hours[1] + "," + this.minute[1];
            } else {
                schedule2 = "";
                emptySchedules++;
            }
            if (this.getDays2() != "0") {
                schedule3 = this.FromDay[2] + "/" + this.FromMonth[2] + "," + this.ToDay[2] + "/" + this.toMonth[2] + "," + this.getDays2() + "," + this.hours[2] + "," + this.minute[2];
            } else {
                schedule3 = "";
                emptySchedules++;
            }
            if (this.getDays3() != "0") {
                schedule4 = this.FromDay[3] + "/" + this.FromMonth[3] + "," + this.ToDay[3] + "/" + this.toMonth[3] + "," + this.getDays3() + "," + this.hours[3] + "," + this.minute[3];
            } else {
                schedule4 = "";
                emptySchedules++;
            }
            if (this.getDays4() != "0") {
                schedule5 = this.FromDay[4] + "/" + this.FromMonth[4] + "," + this.ToDay[4] + "/" + this.toMonth[4] + "," + this.getDays4() + "," + this.hours[4] + "," + this.minute[4];
            } else {
                schedule5 = "";
                emptySchedules++;
            }
            // The settings part always ends with '|', even when all five schedules are empty.
            result = settings + "|";
            if (schedule1 != "") {
                result = result + schedule1 + "|";
            }
            if (schedule2 != "") {
                result = result + schedule2 + "|";
            }
            if (schedule3 != "") {
                result = result + schedule3 + "|";
            }
            if (schedule4 != "") {
                result = result + schedule4 + "|";
            }
            if (schedule5 != "") {
                result = result + schedule5 + "|";
            }
            // Pads for the schedules dropped above. For example, one active schedule yields
            // "30|15|45|60|1/3,31/10,31,6,30|||||": the record's own '|' plus four more.
            for (int i = 0; i < emptySchedules; i++) {
                result = result + "|";
            }
            return result;
        }

        /// <summary>
        /// Packs the seven check boxes of schedule 1 into one byte, one bit each, with m_CB_Man1 as
        /// bit 0 (1) up to m_CB_Sondag1 as bit 6 (64). For example, Man1 and Fre1 ticked give 1 |
        /// 16 = 17, so "17"; all seven give "127"; none gives "0", which getStringOfAllData treats
        /// as an inactive schedule.
        /// </summary>
        public string getDays0() {
            byte days = 0;
            if (this.m_CB_Man1.Checked) {
                days |= 1;
            }
            if (this.m_CB_Tirs1.Checked) {
                days |= 2;
            }
            if (this.m_CB_Ons1.Checked) {
                days |= 4;
            }
            if (this.m_CB_Tors1.Checked) {
                days |= 8;
            }
            if (this.m_CB_Fre1.Checked) {
                days |= 0x10;
            }
            if (this.m_CB_Lordag1.Checked) {
                days |= 0x20;
            }
            if (this.m_CB_Sondag1.Checked) {
                days |= 0x40;
            }
            return days.ToString();
        }

        /// <summary>
        /// Same bit layout as getDays0, read from the check boxes suffixed 2; feeds schedule slot
        /// 1.
        /// </summary>
        public string getDays1() {
            byte days = 0;
            if (this.m_CB_Man2.Checked) {
                days |= 1;
            }
            if (this.m_CB_Tirs2.Checked) {
                days |= 2;
            }
            if (this.m_CB_Ons2.Checked) {
                days |= 4;
            }
            if (this.m_CB_Tors2.Checked) {
                days |= 8;
            }
            if (this.m_CB_Fre2.Checked) {
                days |= 0x10;
            }
            if (this.m_CB_Lordag2.Checked) {
                days |= 0x20;
            }
            if (this.m_CB_Sondag2.Checked) {
                days |= 0x40;
            }
            return days.ToString();
        }

        /// <summary>
        /// Same bit layout as getDays0, read from the check boxes suffixed 3; feeds schedule slot
        /// 2.
        /// </summary>
        public string getDays2() {
            byte days = 0;
            if (this.m_CB_Man3.Checked) {
                days |= 1;
            }
            if (this.m_CB_Tirs3.Checked) {
                days |= 2;
            }
            if (this.m_CB_Ons3.Checked) {
                days |= 4;
            }
            if (this.m_CB_Tors3.Checked) {
                days |= 8;
            }
            if (this.m_CB_Fre3.Checked) {
                days |= 0x10;
            }
            if (this.m_CB_Lordag3.Checked) {
                days |= 0x20;
            }
            if (this.m_CB_Sondag3.Checked) {
                days |= 0x40;
            }
            return days.ToString();
        }

        /// <summary>
        /// Same bit layout as getDays0, read from the check boxes suffixed 4; feeds schedule slot
        /// 3.
        /// </summary>
        public string getDays3() {
            byte days = 0;
            if (this.m_CB_Man4.Checked) {
                days |= 1;
            }
            if (this.m_CB_Tirs4.Checked) {
                days |= 2;
            }
            if (this.m_CB_Ons4.Checked) {
                days |= 4;
            }
            if (this.m_CB_Tors4.Checked) {
                days |= 8;
            }
            if (this.m_CB_Fre4.Checked) {
                days |= 0x10;
            }
            if (this.m_CB_Lordag4.Checked) {
                days |= 0x20;
            }
            if (this.m_CB_Sondag4.Checked) {
                days |= 0x40;
            }
            return days.ToString();
        }

        /// <summary>
        /// Same bit layout as getDays0, read from the check boxes suffixed 5; feeds schedule slot
        /// 4.
        /// </summary>
        public string getDays4() {
            byte days = 0;
            if (this.m_CB_Man5.Checked) {
                days |= 1;
            }
            if (this.m_CB_Tirs5.Checked) {
                days |= 2;
            }
            if (this.m_CB_Ons5.Checked) {
                days |= 4;
            }
            if (this.m_CB_Tors5.Checked) {
                days |= 8;
            }
            if (this.m_CB_Fre5.Checked) {
                days |= 0x10;
            }
            if (this.m_CB_Lordag5.Checked) {
                days |= 0x20;
            }
            if (this.m_CB_Sondag5.Checked) {
                days |= 0x40;
            }
            return days.ToString();
        }

        /// <summary>
        /// Codes 0 to 3 step setpoint1, setpoint2, time1 and time2. Codes 4 to 33 come in blocks of
        /// six per schedule: slot = (type - 4) / 6, and the remainder picks fromMonth, fromDay,
        /// toMonth, toDay, hours or minutes. For example, type 17 gives 13: slot 2, remainder 1,
        /// which is FromDay[2].
        /// </summary>
        private void IncreaseValue(int type) {
            // There is no default branch, so a code outside 0 to 33 changes nothing.
            switch (type) {
                case 0:
                    // The bound test comes before adding, so a value at 10.0 stays put instead of
                    // reaching 10.5.
                    if ((this.setpoint1 + 0.5) <= 10.0) {
                        this.setpoint1 += 0.5;
                    }
                    // Keeps setpoint2 from falling below setpoint1. For example, both at 4.5:
                    // setpoint1 becomes 5.0 and setpoint2 follows to 5.0, so both labels are
                    // refreshed.
                    if (this.setpoint1 > this.setpoint2) {
                        this.setpoint2 = this.setpoint1;
                    }
                    this.labelSetPoint1.Text = this.setpoint1.ToString("0.0");
                    this.labelSetPoint2.Text = this.setpoint2.ToString("0.0");
                    return;

                case 1:
                    // Raising setpoint2 never touches setpoint1, since moving up can only widen
                    // the gap above it.
                    if ((this.setpoint2 + 0.5) <= 10.0) {
                        this.setpoint2 += 0.5;
                    }
                    this.labelSetPoint2.Text = this.setpoint2.ToString("0.0");
                    return;

                case 2:
                    if ((this.time1 + 1.0) <= 480.0) {
                        this.time1++;
                    }
                    // Both time labels are rewritten although only time1 changed; unlike the date
                    // cases, these labels refresh even when the cap blocks the step.
                    this.labelTime1.Text = this.time1.ToString("0.");
                    this.labelTime2.Text = this.time2.ToString("0.");
                    return;

                case 3:
                    if ((this.time2 + 1.0) <= 480.0) {
                        this.time2++;
                    }
                    // Clamps time2 back to time1 after the step. For example, time1 20 and time2
                    // 20: time2 becomes 21, then returns to 20, so the press has no visible
                    // effect.
                    if (this.time2 > this.time1) {
                        this.time2 = this.time1;
                    }
                    this.labelTime1.Text = this.time1.ToString("0.");
                    this.labelTime2.Text = this.time2.ToString("0.");
                    return;

                // Changing the month resets the day to 1, so a day chosen against the old month's
                // DaysInMonth limit is not carried into a month with a different limit. Labels
                // update only when the step happens.
                case 4:
                    if ((this.FromMonth[0] + 1.0) <= 12.0) {
                        this.FromMonth[0]++;
                        this.FromDay[0] = 1.0;
                        this.labelFromMonth1.Text = this.FromMonth[0].ToString(".");
                        this.labelFromDay1.Text = this.FromDay[0].ToString(".");
                    }
                    return;

                case 5:
                    // The day limit comes from DaysInMonth of the slot's current month, taken as
                    // an int; the month is held at most 12 by the cases that raise it.
                    if ((this.FromDay[0] + 1.0) <= this.DaysInMonth((int)this.FromMonth[0])) {
                        this.FromDay[0]++;
                        this.labelFromDay1.Text = this.FromDay[0].ToString(".");
                    }
                    return;

                case 6:
                    if ((this.toMonth[0] + 1.0) <= 12.0) {
                        this.toMonth[0]++;
                        this.ToDay[0] = 1.0;
                        this.labelToMonth1.Text = this.toMonth[0].ToString(".");
                        this.labelToDay1.Text = this.ToDay[0].ToString(".");
                    }
                    return;

                case 7:
                    if ((this.ToDay[0] + 1.0) <= this.DaysInMonth((int)this.toMonth[0])) {
                        this.ToDay[0]++;
                        this.labelToDay1.Text = this.ToDay[0].ToString(".");
                    }
                    return;

                // Hours stop at 23. The label is left-padded to two characters, so 5 shows as
                // "05".
                case 8:
                    if ((this.hours[0] + 1.0) <= 23.0) {
                        this.hours[0]++;
                        this.labelHours1.Text = this.hours[0].ToString(".").PadLeft(2, '0');
                    }
                    return;

                case 9:
                    // Minutes stop at 59 and are padded the same way as hours, so 7 shows as "07".
                    if ((this.minute[0] + 1.0) <= 59.0) {
                        this.minute[0]++;
                        this.labelMinutes1.Text = this.minute[0].ToString(".").PadLeft(2, '0');
                    }
                    return;

                // Codes 10 to 15 repeat the six steps of codes 4 to 9 for slot 1, writing the
                // labels suffixed 2.
                case 10:
                    if ((this.FromMonth[1] + 1.0) <= 12.0) {
                        this.FromMonth[1]++;
                        this.FromDay[1] = 1.0;
                        this.labelFromMonth2.Text = this.FromMonth[1].ToString(".");
                        this.labelFromDay2.Text = this.FromDay[1].ToString(".");
                    }
                    return;

                case 11:
                    if ((this.FromDay[1] + 1.0) <= this.DaysInMonth((int)this.FromMonth[1])) {
                        this.FromDay[1]++;
                        this.labelFromDay2.Text = this.FromDay[1].ToString(".");
                    }
                    return;

                case 12:
                    if ((this.toMonth[1] + 1.0) <= 12.0) {
                        this.toMonth[1]++;
                        this.ToDay[1] = 1.0;
                        this.labelToMonth2.Text = this.toMonth[1].ToString(".");
                        this.labelToDay2.Text = this.ToDay[1].ToString(".");
                    }
                    return;

                case 13:
                    if ((this.ToDay[1] + 1.0) <= this.DaysInMonth((int)this.toMonth[1])) {
                        this.ToDay[1]++;
                        this.labelToDay2.Text = this.ToDay[1].ToString(".");
                    }
                    return;

                case 14:
                    if ((this.hours[1] + 1.0) <= 23.0) {
                        this.hours[1]++;
                        this.labelHours2.Text = this.hours[1].ToString(".").PadLeft(2, '0');
                    }
                    return;

                case 15:
                    if ((this.minute[1] + 1.0) <= 59.0) {
                        this.minute[1]++;
                        this.labelMinutes2.Text = this.minute[1].ToString(".").PadLeft(2, '0');
                    }
                    return;

                // Codes 16 to 21 cover slot 2, writing the labels suffixed 3.
                case 16:
                    if ((this.FromMonth[2] + 1.0) <= 12.0) {
                        this.FromMonth[2]++;
                        this.FromDay[2] = 1.0;
                        this.labelFromMonth3.Text = this.FromMonth[2].ToString(".");
                        this.labelFromDay3.Text = this.FromDay[2].ToString(".");
                    }
                    return;

                case 17:
                    if ((this.FromDay[2] + 1.0) <= this.DaysInMonth((int)this.FromMonth[2])) {
                        this.FromDay[2]++;
                        this.labelFromDay3.Text = this.FromDay[2].ToString(".");
                    }
                    return;

                case 18:
                    if ((this.toMonth[2] + 1.0) <= 12.0) {
                        this.toMonth[2]++;
                        this.ToDay[2] = 1.0;
                        this.labelToMonth3.Text = this.toMonth[2].ToString(".");
                        this.labelToDay3.Text = this.ToDay[2].ToString(".");
                    }
                    return;

                case 19:
                    if ((this.ToDay[2] + 1.0) <= this.DaysInMonth((int)this.toMonth[2])) {
                        this.ToDay[2]++;
                        this.labelToDay3.Text = this.ToDay[2].ToString(".");
                    }
                    return;

                case 20:
                    if ((this.hours[2] + 1.0) <= 23.0) {
                        this.hours[2]++;
                        this.labelHours3.Text = this.hours[2].ToString(".").PadLeft(2, '0');
                    }
                    return;

                case 21:
                    if ((this.minute[2] + 1.0) <= 59.0) {
                        this.minute[2]++;
                        this.labelMinutes3.Text = this.minute[2].ToString(".").PadLeft(2, '0');
                    }
                    return;

                // Codes 22 to 27 cover slot 3, writing the labels suffixed 4.
                case 22:
                    if ((this.FromMonth[3] + 1.0) <= 12.0) {
                        this.FromMonth[3]++;
                        this.FromDay[3] = 1.0;
                        this.labelFromMonth4.Text = this.FromMonth[3].ToString(".");
                        this.labelFromDay4.Text = this.FromDay[3].ToString(".");
                    }
                    return;

                case 23:
                    if ((this.FromDay[3] + 1.0) <= this.DaysInMonth((int)this.FromMonth[3])) {
                        this.FromDay[3]++;
                        this.labelFromDay4.Text = this.FromDay[3].ToString(".");
                    }
                    return;

                case 24:
                    if ((this.toMonth[3] + 1.0) <= 12.0) {
                        this.toMonth[3]++;
                        this.ToDay[3] = 1.0;
                        this.labelToMonth4.Text = this.toMonth[3].ToString(".");
                        this.labelToDay4.Text = this.ToDay[3].ToString(".");
                    }
                    return;

                case 25:
                    if ((this.ToDay[3] + 1.0) <= this.DaysInMonth((int)this.toMonth[3])) {
                        this.ToDay[3]++;
                        this.labelToDay4.Text = this.ToDay[3].ToString(".");
                    }
                    return;

                case 26:
                    if ((this.hours[3] + 1.0) <= 23.0) {
                        this.hours[3]++;
                        this.labelHours4.Text = this.hours[3].ToString(".").PadLeft(2, '0');
                    }
                    return;

                case 27:
                    if ((this.minute[3] + 1.0) <= 59.0) {
                        this.minute[3]++;
                        this.labelMinutes4.Text = this.minute[3].ToString(".").PadLeft(2, '0');
                    }
                    return;

                // Codes 28 to 33 cover slot 4, writing the labels suffixed 5; 33 is the highest
                // code that has any effect.
                case 28:
                    if ((this.FromMonth[4] + 1.0) <= 12.0) {
                        this.FromMonth[4]++;
                        this.FromDay[4] = 1.0;
                        this.labelFromMonth5.Text = this.FromMonth[4].ToString(".");
                        this.labelFromDay5.Text = this.FromDay[4].ToString(".");
                    }
                    return;

                case 29:
                    if ((this.FromDay[4] + 1.0) <= this.DaysInMonth((int)this.FromMonth[4])) {
                        this.FromDay[4]++;
                        this.labelFromDay5.Text = this.FromDay[4].ToString(".");
                    }
                    return;

                case 30:
                    if ((this.toMonth[4] + 1.0) <= 12.0) {
                        this.toMonth[4]++;
                        this.ToDay[4] = 1.0;
                        this.labelToMonth5.Text = this.toMonth[4].ToString(".");
                        this.labelToDay5.Text = this.ToDay[4].ToString(".");
                    }
                    return;

                case 31:
                    if ((this.ToDay[4] + 1.0) <= this.DaysInMonth((int)this.toMonth[4])) {
                        this.ToDay[4]++;
                        this.labelToDay5.Text = this.ToDay[4].ToString(".");
                    }
                    return;

                case 32:
                    if ((this.hours[4] + 1.0) <= 23.0) {
                        this.hours[4]++;
                        this.labelHours5.Text = this.hours[4].ToString(".").PadLeft(2, '0');
                    }
                    return;

                case 33:
                    if ((this.minute[4] + 1.0) <= 59.0) {
                        this.minute[4]++;
                        this.labelMinutes5.Text = this.minute[4].ToString(".").PadLeft(2, '0');
                    }
                    return;
            }
        }

		#region Component Designer generated code
		/// <summary>
		/// The tab control holds six pages; the controls below are grouped per schedule by the
		/// number suffix on their names.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonDownTime2;
		private System.Windows.Forms.Button buttonUpTime2;
		/// <summary>
		/// labelTime1, labelTime2, labelSetPoint1 and labelSetPoint2 are written both by the valore
		/// setter and by IncreaseValue codes 0 to 3.
		/// </summary>
		private System.Windows.Forms.Label labelTime2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonDownTime1;
		private System.Windows.Forms.Button buttonUpTime1;
		private System.Windows.Forms.Label labelTime1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonDownSetpoint2;
		private System.Windows.Forms.Button buttonUpSetpoint2;
		private System.Windows.Forms.Label labelSetPoint2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonDownSetpoint1;
		private System.Windows.Forms.Button buttonUpSetpoint1;
		private System.Windows.Forms.Label labelSetPoint1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonUpToMonth;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// labelToMonth1, labelToDay1, labelFromMonth1 and labelFromDay1 display slot 0 of the date
		/// arrays and change only through IncreaseValue codes 4 to 7.
		/// </summary>
		private System.Windows.Forms.Label labelToMonth1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button buttonDownToMonth;
		private System.Windows.Forms.Button buttonDownToDay;
		private System.Windows.Forms.Label labelToDay1;
		private System.Windows.Forms.Button buttonUpToDay;
		private System.Windows.Forms.GroupBox groupBoxFrom;
		private System.Windows.Forms.Button buttonUpFromMonth;
		private System.Windows.Forms.Label labelFromMonth1;
		private System.Windows.Forms.Button buttonDownFromMonth;
		private System.Windows.Forms.Label labelFromDay1;
		private System.Windows.Forms.Button buttonUpFromDay;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button buttonDownFromDay;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		/// <summary>
		/// The seven check boxes ending in 1 form getDays0's mask, from m_CB_Man1 (bit value 1) up
		/// to m_CB_Sondag1 (bit value 64).
		/// </summary>
		private System.Windows.Forms.CheckBox m_CB_Sondag1;
		private System.Windows.Forms.CheckBox m_CB_Lordag1;
		private System.Windows.Forms.CheckBox m_CB_Fre1;
		private System.Windows.Forms.CheckBox m_CB_Tors1;
		private System.Windows.Forms.CheckBox m_CB_Ons1;
		private System.Windows.Forms.CheckBox m_CB_Tirs1;
		private System.Windows.Forms.CheckBox m_CB_Man1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button8;
		/// <summary>
		/// labelMinutes1 and labelHours1 show minute[0] and hours[0], padded to two characters by
		/// IncreaseValue codes 8 and 9.
		/// </summary>
		private System.Windows.Forms.Label labelMinutes1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Label labelHours1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Label labelMinutes2;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.Label labelHours2;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		/// <summary>
		/// Check boxes ending in 2 build getDays1's mask with the same bit order as the first set.
		/// </summary>
		private System.Windows.Forms.CheckBox m_CB_Sondag2;
		private System.Windows.Forms.CheckBox m_CB_Lordag2;
		private System.Windows.Forms.CheckBox m_CB_Fre2;
		private System.Windows.Forms.CheckBox m_CB_Tors2;
		private System.Windows.Forms.CheckBox m_CB_Ons2;
		private System.Windows.Forms.CheckBox m_CB_Tirs2;
		private System.Windows.Forms.CheckBox m_CB_Man2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button button15;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label labelToMonth2;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.Button button17;
		private System.Windows.Forms.Label labelToDay2;
		private System.Windows.Forms.Button button18;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button button19;
		private System.Windows.Forms.Label labelFromMonth2;
		private System.Windows.Forms.Button button20;
		private System.Windows.Forms.Label labelFromDay2;
		private System.Windows.Forms.Button button21;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Button button22;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Button button23;
		private System.Windows.Forms.Button button24;
		private System.Windows.Forms.Label labelMinutes3;
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button button26;
		private System.Windows.Forms.Label labelHours3;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		/// <summary>
		/// Check boxes ending in 3 build getDays2's mask with the same bit order.
		/// </summary>
		private System.Windows.Forms.CheckBox m_CB_Sondag3;
		private System.Windows.Forms.CheckBox m_CB_Lordag3;
		private System.Windows.Forms.CheckBox m_CB_Fre3;
		private System.Windows.Forms.CheckBox m_CB_Tors3;
		private System.Windows.Forms.CheckBox m_CB_Ons3;
		private System.Windows.Forms.CheckBox m_CB_Tirs3;
		private System.Windows.Forms.CheckBox m_CB_Man3;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button button27;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label labelToMonth3;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Button button28;
		private System.Windows.Forms.Button button29;
		private System.Windows.Forms.Label labelToDay3;
		private System.Windows.Forms.Button button30;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button button31;
		private System.Windows.Forms.Label labelFromMonth3;
		private System.Windows.Forms.Button button32;
		private System.Windows.Forms.Label labelFromDay3;
		private System.Windows.Forms.Button button33;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Button button34;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Button button35;
		private System.Windows.Forms.Button button36;
		private System.Windows.Forms.Label labelMinutes4;
		private System.Windows.Forms.Button button37;
		private System.Windows.Forms.Button button38;
		private System.Windows.Forms.Label labelHours4;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label73;
		/// <summary>
		/// Check boxes ending in 4 build getDays3's mask with the same bit order.
		/// </summary>
		private System.Windows.Forms.CheckBox m_CB_Sondag4;
		private System.Windows.Forms.CheckBox m_CB_Lordag4;
		private System.Windows.Forms.CheckBox m_CB_Fre4;
		private System.Windows.Forms.CheckBox m_CB_Tors4;
		private System.Windows.Forms.CheckBox m_CB_Ons4;
		private System.Windows.Forms.CheckBox m_CB_Tirs4;
		private System.Windows.Forms.CheckBox m_CB_Man4;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button button39;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label labelToMonth4;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Button button40;
		private System.Windows.Forms.Button button41;
		private System.Windows.Forms.Label labelToDay4;
		private System.Windows.Forms.Button button42;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Button button43;
		private System.Windows.Forms.Label labelFromMonth4;
		private System.Windows.Forms.Button button44;
		private System.Windows.Forms.Label labelFromDay4;
		private System.Windows.Forms.Button button45;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Button button46;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Button button47;
		private System.Windows.Forms.Button button48;
		private System.Windows.Forms.Label labelMinutes5;
		private System.Windows.Forms.Button button49;
		private System.Windows.Forms.Button button50;
		private System.Windows.Forms.Label labelHours5;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label92;
		/// <summary>
		/// Check boxes ending in 5 build getDays4's mask; if none is ticked, schedule slot 4 is
		/// left out of the valore text.
		/// </summary>
		private System.Windows.Forms.CheckBox m_CB_Sondag5;
		private System.Windows.Forms.CheckBox m_CB_Lordag5;
		private System.Windows.Forms.CheckBox m_CB_Fre5;
		private System.Windows.Forms.CheckBox m_CB_Tors5;
		private System.Windows.Forms.CheckBox m_CB_Ons5;
		private System.Windows.Forms.CheckBox m_CB_Tirs5;
		private System.Windows.Forms.CheckBox m_CB_Man5;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Button button51;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.Label labelToMonth5;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.Button button52;
		private System.Windows.Forms.Button button53;
		private System.Windows.Forms.Label labelToDay5;
		private System.Windows.Forms.Button button54;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.Button button55;
		private System.Windows.Forms.Label labelFromMonth5;
		private System.Windows.Forms.Button button56;
		private System.Windows.Forms.Label labelFromDay5;
		private System.Windows.Forms.Button button57;
		private System.Windows.Forms.Label label99;
		private System.Windows.Forms.Button button58;
		private System.Windows.Forms.Label label100;
		/// <summary>
		/// Fully qualified because both System.Windows.Forms and System.Timers are imported and
		/// each defines a Timer type, so a bare Timer would be ambiguous.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label labelWarning1;
		private System.Windows.Forms.Label labelWarning2;
		private System.Windows.Forms.Label labelWarning3;
		private System.Windows.Forms.Label labelWarning4;
		private System.Windows.Forms.Label labelWarning5;
		private System.Windows.Forms.Label labelWarning6;
		/// <summary>
		/// Container of designer-created components; IContainer comes from the
		/// System.ComponentModel import.
		/// </summary>
		private IContainer components;
		#endregion
    }
}
