/*
 * Entry point that initializes the application directories, turns on file logging under the name
 * TouchPanel, and runs the close prompt form. If running the form throws, it starts
 * CGTouchPanel.exe from the application path and kills the current process instead.
 */
using System;
using System.Windows.Forms;
using Util;
using System.Diagnostics;

namespace TouchPanelPC {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main() {
            bool isRunning = false;

            // Erstelle den Logger
            Directories.Initialize();

            Log.LogName = "TouchPanel";
            Log.LogToFile = true;
            Log.LogInfo = true;
            // Only info messages are logged; debug messages are left off.
            Log.LogDebug = false;

            try {
                if (!isRunning) {
                    if (CoreDLL.Get_DEBUG_ENABLED()== true)
                    {
                        Console.WriteLine("Application start! Version 24/05/2010 -XYZ-");
                    }
                    // Application.Run blocks until the form closes, and any exception it throws
                    // leads to the relaunch below.
                    Application.Run(new Form_Close());
                }
            } catch (Exception) {
                if (CoreDLL.Get_DEBUG_ENABLED()==true)
                    Console.WriteLine("Restart application needed!!!");
                // The replacement process is started before this one is killed, because nothing
                // after Kill is guaranteed to run.
                Process.Start(System.IO.Path.Combine(Directories.AppPath, "CGTouchPanel.exe"), string.Empty);
                
                Process prc = Process.GetCurrentProcess();
                prc.Kill();
                Application.Exit();
            }
        }
    }
}
