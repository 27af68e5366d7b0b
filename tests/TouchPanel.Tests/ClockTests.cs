/*
 * Drives the Clock dialog through its named controls and checks what it leaves in the shared
 * CommonDataInfo singleton. OK stores the five entered numbers for the controller. A later dialog
 * left by Cancel, after the hour was changed to 9, leaves no new date and time available.
 */
using System.Windows.Forms;
using TouchPanel.CommonData;
using TouchPanel.TPForm;
using Xunit;

namespace TouchPanel.Tests
{
    public class ClockTests
    {
        [Fact]
        public void OkHandsTheDateAndTimeToTheConnectionAndCancelDoesNot()
        {
            Ui.WithDialog<Clock>(() => new Clock().ShowDialog(), clock =>
            {
                Ui.Find<NumericUpDown>(clock, "m_Hour").Value = 7;
                Ui.Find<NumericUpDown>(clock, "m_Minute").Value = 45;
                Ui.Find<NumericUpDown>(clock, "m_Day").Value = 24;
                Ui.Find<NumericUpDown>(clock, "m_Month").Value = 12;
                Ui.Find<NumericUpDown>(clock, "m_Year").Value = 2027;
                Ui.Click(Ui.Find<Button>(clock, "btnOK"));
            });
            Assert.True(CommonDataInfo.Instance.NewDateAndTimeAvailabe());
            // The order in which TcpConnection sends them: hour, minute, day, month, year.
            Assert.Equal(new[] { 7, 45, 24, 12, 2027 }, CommonDataInfo.Instance.GetNewDateAndTimeForController());

            Ui.WithDialog<Clock>(() => new Clock().ShowDialog(), clock =>
            {
                Ui.Find<NumericUpDown>(clock, "m_Hour").Value = 9;
                // Cancel goes through PerformClick, while OK above went through Ui.Click. Either
                // way the dialog closes and the test goes on to the assert.
                Ui.Find<Button>(clock, "btnCancel").PerformClick();
            });
            Assert.False(CommonDataInfo.Instance.NewDateAndTimeAvailabe());
        }
    }
}
