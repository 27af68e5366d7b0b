/*
 * Runs the built panel program as a separate process against a controller process and drives its
 * windows from outside: clicks at fixed offsets inside windows found by title, keystrokes, and
 * reads of the controller's log and of the panel's stored files. Each test gets its own PanelRun,
 * with its own number, and disposes it at the end. StartWithConf covers the start-up that most
 * page tests share, and returns the page window for later clicks. Waits are bounded in seconds, so
 * a step that never happens fails the test instead of hanging it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TouchPanel.Tests
{
    /// <summary>
    /// The programs as a user runs them, against the controller stand-in on its sample.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Title of the main page window; its appearance marks the end of start-up.
        /// </summary>
        const string PageForm = "smart-house TouchPanel - V3.02.00";
        const string Search = "Search for the controller";
        /// <summary>
        /// The value request the panel sends for the first page; counting its log lines tells how
        /// many polls have reached the controller.
        /// </summary>
        const string PageZeroPoll = "GetMultiFunctionValues A,12!B,20,0!C,13!A,14!A,15!";

        /// <summary>
        /// The controller's own copy of the configuration, against which the panel's stored copy is
        /// compared.
        /// </summary>
        static string SampleCfg(PanelRun run)
        {
            return File.ReadAllText(Path.Combine(run.ControllerDir, "Touch.cfg"));
        }

        /// <summary>
        /// A later start: Conf holds a configuration and the port; the stored key is stale, so the
        /// configuration is fetched again. Returns the page form's window.
        /// </summary>
        static string StartWithConf(PanelRun run)
        {
            run.StartController();
            run.WriteConf(SampleCfg(run), 1);
            run.StartPanel();
            // Ninety seconds covers the new configuration download before the page opens.
            string page = run.Window(PageForm, 90);
            // The page shows what the polls have brought in.
            PanelRun.WaitFor(() => run.Log(PageZeroPoll).Count >= 2, 30, "the first polls");
            return page;
        }

        [Fact]
        public void FirstStartFindsTheControllerAndStoresItsConfiguration()
        {
            using (PanelRun run = new PanelRun(15101))
            {
                run.StartController();
                run.StartPanel();
                // The search window opens first because nothing is stored yet.
                string search = run.Window(Search);
                // The offset lands in the port box, so the typed number and Return go to it.
                PanelRun.Click(search, 210, 20);
                PanelRun.Type(run.Port.ToString());
                PanelRun.Key("Return");
                run.Window("Confirmation", 30);
                // The confirmation names the controller that answered, shown in its own window
                // titled with the sample's name.
                Assert.NotNull(PanelRun.FindWindow("Sample"));
                // The button is clicked: a key can reach the search before the confirmation has the focus.
                PanelRun.Click(PanelRun.FindWindow("Yes"), 10, 10);

                run.Window(PageForm, 90);
                // Touch.ini must hold exactly these two lines: the port, then the controller's key
                // in upper-case hexadecimal.
                Assert.Equal(new[] { "LastPortNr=" + run.Port, "LastCfgKey=" + run.ControllerKey().ToString("X") },
                    File.ReadAllLines(run.ConfPath("Touch.ini")));
                // The stored configuration must match the controller's copy character for
                // character.
                Assert.Equal(SampleCfg(run), File.ReadAllText(run.ConfPath("Touch.cfg")));
                // The images that Touch.cfg names come from the controller, then the page is polled.
                foreach (string image in new[] { "back0.png", "back1.png", "logo.png", "on.png", "off.png", "unknown.png" })
                    Assert.True(File.Exists(run.ConfPath(image)), image);
                PanelRun.WaitFor(() => run.Logged(PageZeroPoll), 30, "the first poll");
                // The label follows the value the poll brought in.
                Assert.NotNull(run.Window("Light ON", 10));
            }
        }

        [Fact]
        public void TheSearchStaysOpenUntilAControllerIsAcceptedOrExitIsChosen()
        {
            using (PanelRun run = new PanelRun(15111))
            {
                run.StartController();
                run.StartPanel();
                string search = run.Window(Search);

                // No port, no search.
                PanelRun.Click(search, 210, 20);
                // Return with an empty box only shows the prompt.
                PanelRun.Key("Return");
                run.Window("Enter the controller's port number.", 10);
                // No UDP entry in the log means the controller received no search.
                Assert.False(run.Logged("UDP"));

                // Nothing answers on another port: the tries run out and the search stays open.
                PanelRun.Click(search, 210, 20);
                // No controller listens on this port, so the search has to time out.
                PanelRun.Type((run.Port + 5).ToString());
                PanelRun.Key("Return");
                run.Window("No controller found.", 60);
                Assert.False(run.Logged("UDP"));

                // No in the confirmation goes back to the search, which Exit ends.
                PanelRun.Click(search, 210, 20);
                // The box still holds the previous number; select all and delete clear it before
                // the right port goes in.
                PanelRun.Key("ctrl+a");
                PanelRun.Key("BackSpace");
                PanelRun.Type(run.Port.ToString());
                PanelRun.Key("Return");
                run.Window("Confirmation", 30);
                // The No button's text may carry a bracketed number, so the pattern matches both
                // with and without it.
                PanelRun.Click(PanelRun.FindWindow("NO( \\[[0-9]+\\])?"), 10, 10);
                PanelRun.WaitFor(() => PanelRun.FindWindow("Confirmation") == null, 10, "the confirmation to close");
                run.Window(Search, 10);
                // Escape chooses Exit in the search window.
                PanelRun.Key("Escape");

                PanelRun.WaitFor(() => !run.PanelRunning(), 20, "the program to end");
                // Nothing was accepted, so no port or key was stored.
                Assert.False(File.Exists(run.ConfPath("Touch.ini")));
            }
        }

        [Fact]
        public void LaterStartFetchesAChangedConfigurationAndItsValuesFollowTheController()
        {
            using (PanelRun run = new PanelRun(15121))
            {
                run.StartController();
                string sample = SampleCfg(run);
                // The stored copy differs from the controller's only in its name, so the panel
                // must see a change and download again.
                run.WriteConf(sample.Replace("Sample panel", "Old panel"), 1);
                // The controller has no configuration at first: the download fails and is tried again.
                string controllerCfg = Path.Combine(run.ControllerDir, "Touch.cfg");
                File.Delete(controllerCfg);
                run.StartPanel();
                // The log entry with 0 bytes proves a download was tried while the file was
                // missing; only then is the file put back.
                PanelRun.WaitFor(() => run.Logged("GetTpFile " + run.ControllerDir + "\\Touch.cfg -> 0 bytes"), 60, "a failed download");
                File.WriteAllText(controllerCfg, sample);

                run.Window(PageForm, 90);
                Assert.True(run.Logged("GetTpFile " + run.ControllerDir + "\\Touch.cfg"));
                Assert.Equal(SampleCfg(run), File.ReadAllText(run.ConfPath("Touch.cfg")));
                // The second line of Touch.ini now holds the controller's current key.
                Assert.Equal("LastCfgKey=" + run.ControllerKey().ToString("X"), File.ReadAllLines(run.ConfPath("Touch.ini"))[1]);
                // A value read from the controller shows on the page.
                run.Window("83.5 %", 30);

                // A value changed in the controller shows after the panel reconnects.
                run.StopController();
                // The values file is replaced while the controller is stopped, so the new values
                // come only from a fresh connection.
                File.WriteAllText(Path.Combine(run.ControllerDir, "values.txt"), "B,20,0=130\nA,12=0\n");
                run.StartController();
                run.Window("50.2 %", 60);
                // A,12 set to 0 turns the light's label to OFF.
                run.Window("Light OFF", 10);
            }
        }

        [Fact]
        public void LaterStartWithoutTheControllerForgetsThePortAndSearches()
        {
            using (PanelRun run = new PanelRun(15131))
            {
                // The controller is never started; the configuration comes straight from the
                // controller's sample directory.
                run.WriteConf(File.ReadAllText(Path.Combine(PanelRun.Root, "stubs", "MgController", "sample", "Touch.cfg")), 1);
                run.StartPanel();

                // The generous limit leaves room for the connection attempts to run out before the
                // search opens.
                run.Window(Search, 120);
                // The port and key are forgotten, but the configuration file is kept.
                Assert.False(File.Exists(run.ConfPath("Touch.ini")));
                Assert.True(File.Exists(run.ConfPath("Touch.cfg")));
            }
        }

        [Fact]
        public void PageControlsDriveTheController()
        {
            using (PanelRun run = new PanelRun(15141))
            {
                string page = StartWithConf(run);

                // Signal button: a pulse on input 0; the controller toggles and the label follows.
                PanelRun.Click(page, 260, 78);
                // Waiting for the release makes both lines of the pulse present before the log is
                // compared.
                PanelRun.WaitFor(() => run.Logged("SetFunctionInput 12 0 False"), 10, "the light's pulse");
                // Each line ends with the controller's state after that input, so the pulse leaves
                // the state False.
                Assert.Equal(new[] { "SetFunctionInput 12 0 True -> state False", "SetFunctionInput 12 0 False -> state False" },
                    run.Log("SetFunctionInput 12"));
                run.Window("Light OFF", 20);

                // Signal image: input 0 of its target while pressed.
                PanelRun.Click(page, 60, 200);
                PanelRun.WaitFor(() => run.Logged("SetFunctionInput 13 0 False"), 10, "the image's input");
                // While the image is held, input 0 reads True and the state follows.
                Assert.True(run.Logged("SetFunctionInput 13 0 True -> state True"));

                // ON and OFF buttons set inputs 0 to 2 from the state shown.
                PanelRun.Click(page, 260, 278);
                PanelRun.WaitFor(() => run.Logged("SetFunctionInput 14 2"), 10, "the fan's inputs");
                // Dropping everything from " ->" keeps only the inputs and their values; ON gives
                // True, False, True on the fan.
                Assert.Equal(new[] { "SetFunctionInput 14 0 True", "SetFunctionInput 14 1 False", "SetFunctionInput 14 2 True" },
                    run.Log("SetFunctionInput 14").Select(l => l.Substring(0, l.IndexOf(" ->"))));
                PanelRun.Click(page, 260, 328);
                PanelRun.WaitFor(() => run.Logged("SetFunctionInput 15 2"), 10, "the pump's inputs");
                // OFF on the pump gives False, True, True.
                Assert.Equal(new[] { "SetFunctionInput 15 0 False", "SetFunctionInput 15 1 True", "SetFunctionInput 15 2 True" },
                    run.Log("SetFunctionInput 15").Select(l => l.Substring(0, l.IndexOf(" ->"))));

                // URL button and "www." signal button open the browser.
                PanelRun.Click(page, 480, 128);
                PanelRun.Click(page, 480, 178);
                // Each browser launch is recorded as one line in this file in the work directory.
                string browser = Path.Combine(run.Work, "iexplore.log");
                // Exactly two lines means both buttons have launched the browser before their
                // order is checked.
                PanelRun.WaitFor(() => File.Exists(browser) && File.ReadAllLines(browser).Length == 2, 10, "the browser");
                Assert.Equal(new[] { "http://localhost/panel", "www.localhost" }, File.ReadAllLines(browser));

                // The navigate button shows the settings page, which is polled from then on.
                PanelRun.Click(page, 680, 400);
                // The new poll query shows the settings page has become the page being polled.
                PanelRun.WaitFor(() => run.Logged("GetMultiFunctionValues D,30,0,1!"), 20, "the settings page's poll");
            }
        }

        [Fact]
        public void AnEditedValueGoesToTheControllerAndCancelSendsNothing()
        {
            using (PanelRun run = new PanelRun(15211))
            {
                string page = StartWithConf(run);
                PanelRun.Click(page, 680, 400);
                // The button shows the value that the poll has brought in.
                PanelRun.WaitFor(() => run.Log("GetMultiFunctionValues D,30,0,1!").Count >= 2, 20, "the settings page's poll");

                // Room temp: raw 128 on 10..35 shows 22.5; one step up and OK.
                PanelRun.Click(page, 310, 40);
                string dialog = run.Window("Room temp: 22.5", 20);
                // The dialog's up arrow, then OK.
                PanelRun.Click(dialog, 32, 26);
                PanelRun.Click(dialog, 149, 118);
                PanelRun.WaitFor(() => run.Logged("SetParamValue 31,0,1 133"), 20, "the new value");
                // The new value must come back in a poll before the next check, so the button then
                // shows 23.0.
                PanelRun.WaitFor(() => run.Log("GetMultiFunctionValues D,30,0,1!").Any(l => l.Contains(" 42/133/")), 20, "the poll to read it back");
                // Counts the sends so far, so the Cancel step can prove it added none.
                int sent = run.Log("SetParamValue").Count;

                PanelRun.Click(page, 310, 40);
                dialog = run.Window("Room temp: 23.0", 20);
                // The offset lands on Cancel.
                PanelRun.Click(dialog, 217, 118);
                PanelRun.WaitFor(() => PanelRun.FindWindow("Room temp: 23.0") == null, 10, "the dialog to close");
                // The extra second leaves room for a late send to appear in the log before the
                // count is checked.
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(sent, run.Log("SetParamValue").Count);
            }
        }

        [Fact]
        public void TheClockSetsTheControllersTime()
        {
            using (PanelRun run = new PanelRun(15151))
            {
                StartWithConf(run);
                string statusBar = run.Window("statusStrip1", 10);
                // The last argument makes this a double-click on the status bar's clock.
                PanelRun.Click(statusBar, 100, 11, 2);
                run.Window("Controller clock", 10);
                // Taken once the dialog is open, so it is close to the time the dialog sends.
                DateTime now = DateTime.Now;
                PanelRun.Key("Return");

                PanelRun.WaitFor(() => run.Logged("SetSysTime"), 20, "SetSysTime");
                // Eleven characters skip "SetSysTime " and leave hour, minute, day, month and year
                // as numbers.
                int[] sent = run.Log("SetSysTime ")[0].Substring(11).Split(' ').Select(int.Parse).ToArray();
                Assert.Equal(new[] { now.Day, now.Month, now.Year }, sent.Skip(2));
                // The minutes may differ by one, because the minute may change between reading the
                // clock and sending it.
                Assert.InRange(sent[0] * 60 + sent[1], now.Hour * 60 + now.Minute - 1, now.Hour * 60 + now.Minute + 1);
            }
        }

        [Fact]
        public void AChangedConfigurationRestartsTheProgram()
        {
            using (PanelRun run = new PanelRun(15161))
            {
                StartWithConf(run);
                string cfg = Path.Combine(run.ControllerDir, "Touch.cfg");
                // The controller's copy is edited while the panel runs; the panel has to notice
                // this by itself.
                File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("Sample panel", "Edited panel"));

                run.Window("Edited panel", 120);
                Assert.Contains("Edited panel", File.ReadAllText(run.ConfPath("Touch.cfg")));
                // A second TCP connection shows the program restarted and connected again.
                Assert.True(run.Log("TCP connection from").Count >= 2);
            }
        }

        [Fact]
        public void LosingTheControllerLeavesTheCloseDialogWhoseButtonsRestart()
        {
            using (PanelRun run = new PanelRun(15171))
            {
                StartWithConf(run);
                run.StopController();
                // The close dialog replaces the page once the controller is gone.
                string close = run.Window("Touchscreen program", 90);
                Assert.Null(PanelRun.FindWindow(PageForm));

                // Restart: a new copy connects again.
                run.StartController();
                // Baseline for proving a poll arrives after the restart.
                int polls = run.Log(PageZeroPoll).Count;
                PanelRun.Click(close, 64, 80);
                run.Window(PageForm, 90);
                PanelRun.WaitFor(() => run.Log(PageZeroPoll).Count > polls, 30, "the poll after the restart");

                // Restart new configuration: Conf is deleted and the search opens.
                run.StopController();
                close = run.Window("Touchscreen program", 90);
                // The middle button restarts with a new configuration.
                PanelRun.Click(close, 178, 80);
                run.Window(Search, 30);
                // Both stored files are deleted, so the search has to find the controller again.
                Assert.False(File.Exists(run.ConfPath("Touch.cfg")));
                Assert.False(File.Exists(run.ConfPath("Touch.ini")));
            }
        }

        [Fact]
        public void CloseEndsTheProgram()
        {
            using (PanelRun run = new PanelRun(15181))
            {
                StartWithConf(run);
                run.StopController();
                string close = run.Window("Touchscreen program", 90);
                // The right-hand button closes the program.
                PanelRun.Click(close, 292, 80);
                PanelRun.WaitFor(() => !run.PanelRunning(), 10, "the program to end");
            }
        }

        [Fact]
        public void TheControllerProgramForThePCRunsRestartsAndTerminates()
        {
            // The second argument runs the PC program instead, whose dialog has another title and
            // other button offsets.
            using (PanelRun run = new PanelRun(15191, "TouchPanelPC"))
            {
                StartWithConf(run);
                run.StopController();
                string close = run.Window("SmartHouse TouchScreen", 90);

                run.StartController();
                int polls = run.Log(PageZeroPoll).Count;
                // The left button restarts.
                PanelRun.Click(close, 57, 70);
                run.Window(PageForm, 90);
                PanelRun.WaitFor(() => run.Log(PageZeroPoll).Count > polls, 30, "the poll after the restart");

                run.StopController();
                close = run.Window("SmartHouse TouchScreen", 90);
                // The right button ends the program.
                PanelRun.Click(close, 170, 70);
                PanelRun.WaitFor(() => !run.PanelRunning(), 10, "the program to end");
            }
        }

        [Fact]
        public void ADoubleClickOnThePageAsksForTheTaskBarSetting()
        {
            using (PanelRun run = new PanelRun(15201))
            {
                string page = StartWithConf(run);
                PanelRun.Click(page, 700, 300, 2);
                // The call shows in the program's own printed output.
                PanelRun.WaitFor(() => run.PanelPrinted("CoreDLL.GetLastWindowsTaskBarSetting called"), 10, "the device call");
            }
        }
    }
}
