/*
 * Tests the dialogs that edit a controller value. The whole chain is exercised: a value-set button
 * opens the dialog picked by its setting type, the test clicks through it, and the result is read
 * from the target object. WithDialog drives the modal dialog from inside its own loop, and the
 * test reads m_target only after the dialog has closed. Other tests build a single value control
 * directly, then check its limits and packed formats through the same press helpers.
 */
using System.Linq;
using System.Windows.Forms;
using ExecutionEngine;
using TouchPanel.ControlWindow;
using TPControls;
using Xunit;
using ZalleRix;

namespace TouchPanel.Tests
{
    /// <summary>
    /// A value-set button as DataHolder builds it: the target keyed by AdjTarget, the source by
    /// AdjTarget plus ",0", both with the object's SetType.
    /// </summary>
    public class ValueEditorTests
    {
        /// <summary>
        /// Receives the value the dialog sends; the tests assert on it.
        /// </summary>
        StateObject m_target;
        /// <summary>
        /// Holds the current value the dialog opens with.
        /// </summary>
        StateObject m_source;

        /// <summary>
        /// The first two fields of signalData give the range, as in 10..35, and the fourth the
        /// unit; each call replaces both fields.
        /// </summary>
        TPEditButton EditButton(uint setType, string signalData, double sourceValue)
        {
            // Starts at 0, so a cancelled edit must leave 0 here.
            m_target = new StateObject("31,0,1", "0", StateDigital.UNKNOWN, 0, "");
            m_target.IsTargetSignal = true;
            m_target.TpObjectType = "Touch_ValueSet";
            m_target.SettingType = setType;
            m_source = new StateObject("31,0,1,0", "0", StateDigital.UNKNOWN, sourceValue, "");
            m_source.TpObjectType = "Touch_ValueSet";
            m_source.SettingType = setType;
            return new TPEditButton("Setting", m_target, m_source, signalData, -16777216, -1, 180, 40, 0, 0, new TPFont("Tahoma;11;Bold"));
        }

        static void Edit<T>(TPEditButton button, System.Action<T> drive) where T : Form
        {
            // Clicking the button opens the modal dialog; WithDialog reaches it from within that
            // dialog's loop.
            Ui.WithDialog<T>(() => Ui.Click(button), drive);
        }

        [Fact]
        public void PlainValueOpensValueSelectForm()
        {
            TPEditButton button = EditButton(0, "0,100,0,", 42);
            Edit<ValueSelectForm>(button, dialog =>
            {
                // The last digit placed is the units digit.
                DigitCounterControl units = Ui.Find<ValueSelector>(dialog, "valueSelector").Controls.OfType<DigitCounterControl>().Last();
                Ui.Click(Ui.Find<ImageButton>(units, "ImageButtonUp"));
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            });
            // 42 plus one on the units digit gives 43.
            Assert.Equal(43, m_target.AnalinkValue);
        }

        [Fact]
        public void CurrentTempStepsByHalvesAndSendsTheRawValue()
        {
            // Raw 128 on 10..35 shows 22.5; 23.0 goes back as (23 - 10) * 255 / 25, rounded up.
            TPEditButton button = EditButton((uint)Constants.C_AnalinkSettingType.currentTemp, "10,35,0,°C", 128);
            Edit<AnalinkSelectFormV2>(button, dialog =>
            {
                Assert.Equal(22.5, Ui.Find<UserControlAnalinkSelect>(dialog, "userControlAnalinkSelect1").valore);
                Ui.Press(Ui.Find<Button>(dialog, "buttonUp"));
                Ui.Click(Ui.Find<Button>(dialog, "buttonOk"));
            });
            // 23.0 - 10 = 13, and 13 * 255 / 25 = 132.6, which rounds up to 133.
            Assert.Equal(133, m_target.AnalinkValue);
        }

        [Fact]
        public void LeftTempSendsTenths()
        {
            // 215 tenths is 21.5.
            TPEditButton button = EditButton((uint)Constants.C_AnalinkSettingType.leftTemp, "5,30,0,°C", 215);
            Edit<AnalinkSelectFormV2>(button, dialog =>
            {
                Ui.Press(Ui.Find<Button>(dialog, "buttonDown"));
                Ui.Click(Ui.Find<Button>(dialog, "buttonOk"));
            });
            // One half step down gives 21.0, sent as 210 tenths.
            Assert.Equal(210, m_target.AnalinkValue);
        }

        [Fact]
        public void TimerSendsSecondsAndCancelSendsNothing()
        {
            // 3725 seconds is 1 h 2 min 5 s.
            TPEditButton button = EditButton((uint)Constants.C_AnalinkSettingType.timer, "0,100,0,", 3725);
            Edit<TimerSelectFormV2>(button, dialog => Ui.Click(Ui.Find<Button>(dialog, "buttonCancel")));
            // Cancel leaves the target at its starting 0.
            Assert.Equal(0, m_target.AnalinkValue);

            Edit<TimerSelectFormV2>(button, dialog =>
            {
                Ui.Press(Ui.Find<Button>(dialog, "buttonUpMinutes"));
                Ui.Click(Ui.Find<Button>(dialog, "buttonOk"));
            });
            // One minute up adds 60 seconds: 3785.
            Assert.Equal(3785, m_target.AnalinkValue);
        }

        [Fact]
        public void RtcOpensRealTimeSelectForm()
        {
            // 12:30 on Mondays; Tuesday added.
            TPEditButton button = EditButton((uint)Constants.C_AnalinkSettingType.rtc, "0,100,0,", 0x010C1E);
            Edit<RealTimeSelectForm>(button, dialog =>
            {
                Ui.Find<CheckBox>(dialog, "m_CB_Tirs").Checked = true;
                Ui.Find<Button>(dialog, "btnOK").PerformClick();
            });
            // Adding Tuesday's bit 0x02 turns the top byte into 0x03, and the time is unchanged.
            Assert.Equal(0x030C1E, m_target.AnalinkValue);
        }

        [Fact]
        public void CalendarSendsThePackedDates()
        {
            // 15 March to 31 October; the start day moves to the 16th.
            TPEditButton button = EditButton((uint)Constants.C_AnalinkSettingType.calendar, "0,100,0,", 0x030F0A1F);
            Edit<CalendarSelectFormV2>(button, dialog =>
            {
                Ui.Press(Ui.Find<Button>(dialog, "buttonUpStartDay"));
                Ui.Click(Ui.Find<Button>(dialog, "buttonOk"));
            });
            // Only the second byte moves, from 0x0F to 0x10.
            Assert.Equal(0x03100A1F, m_target.AnalinkValue);
        }

        [Fact]
        public void CarHeatingSendsTheScheduleText()
        {
            TPEditButton button = EditButton((uint)Constants.C_AnalinkSettingType.carHeating, "0,100,0,", 0);
            m_target.TpObjectType = m_source.TpObjectType = "Touch_ValueSetCarHeating";
            // As the controller answers: setpoints in degrees, nine fields.
            m_source.CarHeatingParameters = "30|60|4.5|5.0|1/3,31/10,31,6,30||||";
            Edit<CarHeatingSelectFormV2>(button, dialog =>
            {
                Ui.Press(Ui.Find<Button>(dialog, "buttonUpSetpoint1"));
                Ui.Click(Ui.Find<Button>(dialog, "buttonOk"));
            });
            // As the panel sends it: setpoints in tenths, every slot closed by '|'.
            Assert.Equal("30|60|50|50|1/3,31/10,31,6,30|||||", m_target.CarHeatingParameters);
        }

        [Fact]
        public void ADecimalValueStartsAtItsOwnDigits()
        {
            // 2.3 has no exact binary form: 2.3 * 100 comes out just below 230.
            ValueSelector selector = new ValueSelector();
            selector.CreateValueSelector(3, 2, false, 2.3);
            // The value must come back as 2.3, not as 2.29.
            Assert.Equal(2.3, selector.SelectorValue);
        }

        [Fact]
        public void AnalinkValueStaysWithinItsLimits()
        {
            UserControlAnalinkSelect select = new UserControlAnalinkSelect();
            select.Decimal = 1;
            select.MinValue = 10;
            select.MaxValue = 35;
            select.valore = 34.8;
            Ui.Press(Ui.Find<Button>(select, "buttonUp"));
            // The step past 35 is cut to MaxValue, and a further press stays there.
            Assert.Equal(35, select.valore);
            Ui.Press(Ui.Find<Button>(select, "buttonUp"));
            Assert.Equal(35, select.valore);

            select.valore = 10.2;
            Ui.Press(Ui.Find<Button>(select, "buttonDown"));
            // The same cut applies at MinValue.
            Assert.Equal(10, select.valore);
            Ui.Press(Ui.Find<Button>(select, "buttonDown"));
            Assert.Equal(10, select.valore);

            // Without decimals it moves in whole steps.
            select.Decimal = 0;
            select.valore = 20;
            Ui.Press(Ui.Find<Button>(select, "buttonUp"));
            // With Decimal at 0, one press moves by a whole 1.
            Assert.Equal(21, select.valore);
        }

        [Fact]
        public void CalendarKeepsAValueItDoesNotTouchAndLimitsWhatItChanges()
        {
            UserControlCalendarSelect select = new UserControlCalendarSelect();
            select.valore = 0x0D20FF00;
            // The value set out of range is read back unchanged.
            Assert.Equal(0x0D20FF00, select.valore);

            // Month 13 comes down to 12 on a press, day 0 up to 1.
            Ui.Press(Ui.Find<Button>(select, "buttonUpStartMonth"));
            Ui.Press(Ui.Find<Button>(select, "buttonUpEndDay"));
            // Only the touched fields change: the month 0x0D becomes 0x0C and the end day 0x00
            // becomes 0x01, while 0x20 and 0xFF stay.
            Assert.Equal(0x0C20FF01, select.valore);
            Ui.Press(Ui.Find<Button>(select, "buttonDownEndDay"));
            // An end day of 1 does not go lower.
            Assert.Equal(0x0C20FF01, select.valore);
        }

        [Fact]
        public void CarHeatingPacksActiveSchedulesAndRefusesAPeriodEndingBeforeItStarts()
        {
            // The first schedule field is empty and the second holds 1 March to 31 October.
            CarHeatingSelectFormV2 form = new CarHeatingSelectFormV2("0|0|0.0|0.0||1/3,31/10,31,6,30|||", "Car heating");
            form.Show();
            UserControlCarHeatingSelect select = Ui.Find<UserControlCarHeatingSelect>(form, "userControlCarHeatingSelect1");
            // The second schedule moves to the first slot; a zero run time is written empty.
            Assert.Equal("||0|0|1/3,31/10,31,6,30|||||", select.valore);

            // Its end month moved before its start month disables OK.
            Button toMonthDown = Ui.Find<Button>(select, "button16");
            // The loop moves the end month back until it falls before March.
            for (int i = 0; i < 8; i++)
            {
                Ui.Press(toMonthDown);
                Ui.Click(toMonthDown);
            }
            Assert.False(Ui.Find<Button>(form, "buttonOk").Enabled);
            Ui.Find<TabControl>(select, "tabControl1").SelectedIndex = 2;
            // The third tab shows the warning for that schedule.
            Assert.True(Ui.Find<Label>(select, "labelWarning3").Visible);
            form.Close();
        }
    }
}
