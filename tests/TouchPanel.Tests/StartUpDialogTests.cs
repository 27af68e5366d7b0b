using System.Windows.Forms;
using TPForms;
using Xunit;

namespace TouchPanel.Tests
{
    public class StartUpDialogTests
    {
        [Fact]
        public void ACountdownTickAfterTheAnswerIsDropped()
        {
            AckConnectionForm form = new AckConnectionForm("Sample");
            form.Show();
            Ui.Click(Ui.Find<Button>(form, "m_Button_Yes"));
            Assert.True(form.IsDisposed);
            // A tick of the countdown timer already queued on the pool thread.
            form.TimeOutEvent(null);
        }
    }
}
