/*
 * Builds the page controls directly on solid-colour PNGs written into a temporary folder. Each
 * test class instance creates its own folder, and Dispose deletes it with its contents. The tests
 * then check pixels of what the controls show: the state picture chosen at start, white labels
 * showing the page image behind them, a scaled analog reading, tab navigation by page number, and
 * buffered controls repainting after they grow.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TPControls;
using Xunit;
using ZalleRix;

namespace TouchPanel.Tests
{
    /// <summary>
    /// The page controls as DataHolder builds them, on images in a folder of their own.
    /// </summary>
    public class PageControlTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps the folders of different instances and of earlier runs
        /// apart.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "tp-controls-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One font, shared by all the tests, built from a semicolon-separated name, size and
        /// style.
        /// </summary>
        static readonly TPFont Font = new TPFont("Tahoma;11;Bold");

        public PageControlTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// A square of one colour, so any pixel inside it shows which file a control drew. The path
        /// is returned for passing to the control constructors.
        /// </summary>
        string Image(string name, Color color, int size = 100)
        {
            string path = Path.Combine(m_dir, name);
            using (Bitmap bitmap = new Bitmap(size, size))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void ASignalImageStartsWithThePictureOfItsSignalsState()
        {
            // The source is already ON when the image is built, so the first picture must be the
            // lime on image, not the gray unknown one or the red off one.
            StateObject source = new StateObject("1,13,0", "0", StateDigital.ON, 0, "");
            TPActiveImage image = new TPActiveImage(Image("unknown.png", Color.Gray), Image("on.png", Color.Lime), Image("off.png", Color.Red),
                source, null, 80, 80, 0, 0);
            Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)image.Image).GetPixel(10, 10).ToArgb());
        }

        /// <summary>
        /// A white label, opaque as the configuration gives it (-1), is drawn on the page image
        /// under it.
        /// </summary>
        [Fact]
        public void WhiteLabelsShowThePageImageUnderTheirText()
        {
            string page = Image("back.png", Color.Red);
            Panel onOffPage = new Panel();
            TPOnOffLabel onOff = new TPOnOffLabel(page, "On", "", new StateObject("1,12,0", "0", StateDigital.OFF, 0, ""),
                -16777216, -1, -65536, 60, 20, 10, 10, Font, false, false);
            onOffPage.Controls.Add(onOff);
            // This call puts the label's PictureBox on the page. The check then takes the page
            // image colour, red, at a point of that picture away from the two-letter text.
            onOff.ShowTextNewInLabel("");
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)onOffPage.Controls.OfType<PictureBox>().Single().Image).GetPixel(50, 15).ToArgb());

            Panel valuePage = new Panel();
            TPValueLabel value = new TPValueLabel(page, "", new StateObject("2,20", "0", StateDigital.UNKNOWN, 0, ""), "0,100,1,%",
                -16777216, -1, 60, 20, 10, 40, Font);
            valuePage.Controls.Add(value);
            // Same check for a value label. Its PictureBox is added by AddValueLabelToParent, and
            // the point is taken a little to the left.
            value.AddValueLabelToParent();
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)valuePage.Controls.OfType<PictureBox>().Single().Image).GetPixel(55, 15).ToArgb());
        }

        [Fact]
        public void AZeroLuxReadingShowsItsDigit()
        {
            StateObject source = new StateObject("2,21", "0", StateDigital.UNKNOWN, 0, "");
            TPValueLabel label = new TPValueLabel("", "", source, "0,100,1,Lux", -16777216, -16776961, 120, 20, 0, 0, Font);
            // Reading Handle creates the window before the value changes, as on a shown page, so
            // the change updates the label text.
            IntPtr handle = label.Handle;
            // Raw 2 is the scale's zero.
            source.AnalinkValue = 2;
            // The 0,100,1,Lux data gives the range, step and unit. The expected text keeps the
            // digit 0 in front of the unit instead of leaving the number out.
            Assert.Equal("0 Lux", label.Text);
        }

        [Fact]
        public void TabbedPagesAreFoundByTheirNumbers()
        {
            ConfigurationHolder holder = new ConfigurationHolder();
            // TABPAGE mode makes ShowPanel hold a single TabControl, with one tab for each added
            // page.
            holder.SetConfiguration(PageMode.TABPAGE, 800, 480, "", "");
            PageHolder first = holder.AddPage(1, "One", -1, "");
            holder.AddPage(2, "Two", -1, "");
            // The button targets page number 2, and the pages are numbered 1 and 2. Tab index 1 is
            // expected, so the target is looked up by number, not used as an index.
            TPNavigateButton next = new TPNavigateButton(2, "Two", -16777216, -1, 100, 30, 0, 0, Font);
            first.AddControl(next);
            TabControl tabs = holder.ShowPanel.Controls.OfType<TabControl>().Single();
            // As on the shown page form: a tab control without a window raises no change.
            IntPtr handle = tabs.Handle;

            Ui.Click(next);
            Assert.Equal(1, tabs.SelectedIndex);
            Assert.Equal(2, holder.m_CurrentPage);
            // A tab chosen by hand is polled by its page number too.
            tabs.SelectedIndex = 0;
            // Tab index 0 maps back to page number 1 in m_CurrentPage.
            Assert.Equal(1, holder.m_CurrentPage);
        }

        /// <summary>
        /// Painted once, made larger, painted again: the added area is drawn as well.
        /// </summary>
        [Fact]
        public void BufferedControlsPaintAllOfANewSize()
        {
            // Painted at 20 by 10 first, so a buffer of that size exists. After widening to 60
            // with Percent at 100, pixel x 57 lies only in the added area and must show the bar
            // colour.
            CustomProgressBarCtrl bar = new CustomProgressBarCtrl();
            bar.Size = new Size(20, 10);
            Ui.Paint(bar, new Bitmap(20, 10));
            bar.Size = new Size(60, 10);
            bar.Percent = 100;
            Bitmap barShown = new Bitmap(60, 10);
            Ui.Paint(bar, barShown);
            Assert.Equal(Colors.JCCyan.ToArgb(), barShown.GetPixel(57, 5).ToArgb());

            Panel parent = new Panel();
            parent.BackColor = Color.Red;
            ImageButton button = new ImageButton();
            parent.Controls.Add(button);
            button.Size = new Size(10, 10);
            Ui.Paint(button, new Bitmap(10, 10));
            button.Size = new Size(30, 30);
            Bitmap buttonShown = new Bitmap(30, 30);
            Ui.Paint(button, buttonShown);
            // In the 30 by 30 button, the corner at 25,25 lies outside the first 10 by 10 area and
            // must show the red parent through it.
            Assert.Equal(Color.Red.ToArgb(), buttonShown.GetPixel(25, 25).ToArgb());
        }
    }
}
