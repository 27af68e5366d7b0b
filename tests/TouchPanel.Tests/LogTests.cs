/*
 * Checks that an error logged through LogManager, with the debug switch set in the environment,
 * reaches Log.UILogEntries. It polls for up to ten seconds and adds each read to one list, so an
 * entry seen in any poll counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using Xunit;

namespace TouchPanel.Tests
{
    public class LogTests
    {
        [Fact]
        public void LoggedEntriesReachTheUserInterface()
        {
            // The log is written only with the device's debug switch on.
            Environment.SetEnvironmentVariable("TOUCHPANEL_DEBUG", "1");
            try
            {
                Directories.Initialize();
                LogManager.GetLogger("Tests").Error("Run", "for the screen");
                List<LogEntry> shown = new List<LogEntry>();
                PanelRun.WaitFor(() => { shown.AddRange(Log.UILogEntries); return shown.Any(e => e.Text == "for the screen"); }, 10, "the entry");
            }
            finally
            {
                // Cleared in finally so that later tests in the same process run without debug
                // logging, even when the wait times out.
                Environment.SetEnvironmentVariable("TOUCHPANEL_DEBUG", null);
            }
        }
    }
}
