/*
 * Application entry point. It sets up directories and file logging, then runs Form_Close as the
 * main form. If an exception escapes the message loop, it starts a new copy of the same executable
 * and kills the current process.
 */
using System;
using System.Windows.Forms;
using System.Runtime;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using Util;

namespace TouchPanel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool wasRestart = false;

            Directories.Initialize();
            // The log settings are set before the first form is created.
            Util.Log.LogName = "TouchPanel";
            Util.Log.LogToFile = true;

            Util.Log.LogInfo = true;
            Util.Log.LogDebug = false;

            try
            {

                if (wasRestart == false)
                {
                    if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                    {
                        Console.WriteLine("Application start! Version 27/10/2010 -QRT-");
                    }
                    Application.Run(new Form_Close());
                }


            }
            catch (Exception XFatError)
            {
                if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                {
                    Console.WriteLine("Restart application needed!!!");
                }
                Process ThisProcess = System.Diagnostics.Process.GetCurrentProcess();

                // The restart target is the running assembly's own file, so the new process runs
                // this same program.
                Assembly assemb = System.Reflection.Assembly.GetExecutingAssembly();
                string ThisApp = assemb.Location;

                Process newProcess = new Process();
                newProcess.StartInfo.FileName = ThisApp;
                newProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                newProcess.Start();

                // Kill ends this process at once, so no further cleanup runs after the new copy
                // has been started.
                ThisProcess.Kill();
            }

        }
    }
}
