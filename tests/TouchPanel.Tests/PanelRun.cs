/*
 * A run's processes are found by reading /proc. A process belongs to the run when its command line
 * contains the run's work folder, so restarted copies of the program are found with no process
 * handle kept. The usual order of calls is the constructor, an optional WriteConf, StartController
 * and then StartPanel. Shown reads m_panel, so a wait that passes Shown needs StartPanel to have
 * run. Output threads fill ControllerLog and PanelOutput, and every read takes the lock on the
 * list. WaitFor polls a condition and fails the test with an optional state report when time runs
 * out. Dispose ends every process found and then deletes the work folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace TouchPanel.Tests
{
    /// <summary>
    /// Runs the controller stand-in on a copy of its sample and a copy of a built program, as
    /// child processes on the display the tests run on, and ends them and every copy that the
    /// program restarts. Windows are found and used with xdotool.
    /// </summary>
    sealed class PanelRun : IDisposable
    {
        /// <summary>
        /// Found once by walking up from the test output folder to the folder that holds
        /// TouchPanel.sln.
        /// </summary>
        public static readonly string Root = FindRoot();
        static readonly string Configuration = Path.GetFileName(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..")));

        public readonly int Port;
        public readonly string Work;
        public readonly string ControllerDir;
        public readonly string ProgramDir;
        /// <summary>
        /// Filled from the process output threads. Every read and write locks the list itself.
        /// </summary>
        public readonly List<string> ControllerLog = new List<string>();
        public readonly List<string> PanelOutput = new List<string>();
        Process m_controller;
        Process m_panel;
        string m_exe;

        public PanelRun(int port, string program = "TouchPanel")
        {
            Port = port;
            // A fresh folder for each run. Its path also marks the run's processes in Processes.
            Work = Path.Combine(Path.GetTempPath(), "tp-" + Guid.NewGuid().ToString("N"));
            ControllerDir = Path.Combine(Work, "controller");
            ProgramDir = Path.Combine(Work, "program");
            Copy(Path.Combine(Root, "stubs", "MgController", "sample"), ControllerDir);
            Copy(Path.Combine(Root, "src", program, "bin", Configuration, "net48"), ProgramDir);
            // TouchPanelPC builds CGTouchPanel.exe. Any other program name is taken to build
            // TouchPanel.exe.
            m_exe = program == "TouchPanelPC" ? "CGTouchPanel.exe" : "TouchPanel.exe";
            // The search goes to this machine instead of the LAN's broadcast address.
            string config = Path.Combine(ProgramDir, m_exe + ".config");
            // Only the copied .config is changed, and every occurrence of the address in it is
            // replaced.
            File.WriteAllText(config, File.ReadAllText(config).Replace("255.255.255.255", "127.0.0.1"));
        }

        public string ConfPath(string file)
        {
            return Path.Combine(ProgramDir, "Conf", file);
        }

        /// <summary>
        /// The Conf folder of a program that has found the controller before.
        /// </summary>
        public void WriteConf(string touchCfg, uint configKey)
        {
            Directory.CreateDirectory(Path.Combine(ProgramDir, "Conf"));
            File.WriteAllText(ConfPath("Touch.cfg"), touchCfg);
            // Lines of the form key=value, with the key in upper-case hex and no prefix. For
            // example, 0x9ABCDEF0 is written as 9ABCDEF0.
            File.WriteAllText(ConfPath("Touch.ini"), "LastPortNr=" + Port + "\nLastCfgKey=" + configKey.ToString("X") + "\n");
        }

        public void StartController()
        {
            m_controller = Start(Path.Combine(Root, "stubs", "MgController", "bin", Configuration, "net48", "MgController.exe"),
                "-port " + Port + " -dir " + ControllerDir + " -name Sample -values " + Path.Combine(ControllerDir, "values.txt"),
                ControllerDir, ControllerLog);
            WaitFor(() => Logged("Listening"), 10, "the controller stand-in to start");
        }

        public void StopController()
        {
            m_controller.Kill();
            m_controller.WaitForExit();
        }

        public void StartPanel()
        {
            m_panel = Start(Path.Combine(ProgramDir, m_exe), "", ProgramDir, PanelOutput);
        }

        Process Start(string exe, string args, string dir, List<string> output)
        {
            // Runs the exe under mono. The path is quoted so that spaces in the temp folder stay
            // within one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            // MONO_IOMAP=all lets Mono resolve paths written with Windows separators or a
            // different case.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_WINFORMS_XIM_STYLE"] = "disabled";
            // The IExplore stub folder comes first on PATH, so a browser launch runs the stub.
            // IEXPLORE_LOG names a file in the work folder.
            info.EnvironmentVariables["PATH"] = Path.Combine(Root, "stubs", "IExplore") + ":" + Environment.GetEnvironmentVariable("PATH");
            info.EnvironmentVariables["IEXPLORE_LOG"] = Path.Combine(Work, "iexplore.log");
            Process process = new Process();
            process.StartInfo = info;
            DataReceivedEventHandler add = delegate(object sender, DataReceivedEventArgs e)
            {
                // Null Data marks the end of a stream. The handlers run on other threads, so lines
                // are added under the list's lock.
                if (e.Data != null)
                    lock (output) output.Add(e.Data);
            };
            process.OutputDataReceived += add;
            process.ErrorDataReceived += add;
            process.Start();
            // Asynchronous reading can start only after Start, and both streams feed the same
            // list.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>
        /// Lines of the stand-in's log that start with the text given.
        /// </summary>
        public List<string> Log(string start)
        {
            lock (ControllerLog) return ControllerLog.Where(l => l.StartsWith(start)).ToList();
        }

        public bool Logged(string start)
        {
            return Log(start).Count > 0;
        }

        public bool PanelPrinted(string text)
        {
            lock (PanelOutput) return PanelOutput.Any(l => l.Contains(text));
        }

        public uint ControllerKey()
        {
            // "Alive -> " is nine characters, so Substring(9) leaves the hex key of the last such
            // line. Last throws if no such line has been logged yet.
            return Convert.ToUInt32(Log("Alive -> ").Last().Substring(9), 16);
        }

        /// <summary>
        /// The processes of this run: the stand-in and every copy of the program.
        /// </summary>
        public List<int> Processes(string part = null)
        {
            List<int> ids = new List<int>();
            // Each numeric folder under /proc is a process id. The test process itself is skipped,
            // because its own command line may contain the work path.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int id;
                if (!int.TryParse(Path.GetFileName(dir), out id) || id == Process.GetCurrentProcess().Id)
                    continue;
                try
                {
                    // cmdline separates the arguments with NUL characters. Turning them into
                    // spaces lets Contains match the work path and the program name. A process
                    // that ends during the read raises IOException and is left out.
                    string cmd = File.ReadAllText(Path.Combine(dir, "cmdline")).Replace('\0', ' ');
                    if (cmd.Contains(Work) && (part == null || cmd.Contains(part)))
                        ids.Add(id);
                }
                catch (IOException)
                {
                }
            }
            return ids;
        }

        public bool PanelRunning()
        {
            // Matches the exe name within this run's folder, so restarted copies count as well as
            // the started one.
            return Processes(m_exe).Count > 0;
        }

        public static void WaitFor(Func<bool> condition, int seconds, string what, Func<string> state = null)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Assert.True(false, ...) throws, which ends the loop and fails the test. The
                // condition is polled every 200 ms until then.
                if (DateTime.Now > end)
                    Assert.True(false, "Timed out waiting for " + what + (state == null ? "" : state()));
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// The visible window with this title, waited for.
        /// </summary>
        public string Window(string title, int seconds = 60)
        {
            string id = null;
            // The condition stores each result in id, so the id found by the last, successful
            // check is the one returned.
            WaitFor(() => (id = FindWindow(title)) != null, seconds, "the window \"" + title + "\"", Shown);
            return id;
        }

        /// <summary>
        /// What a failed wait reports: the windows on screen and the last lines of both logs.
        /// </summary>
        string Shown()
        {
            // %@ makes xdotool print the name of every window it found. The newlines are turned
            // into | to keep the report on one line.
            string windows = XDo("search --onlyvisible --name . getwindowname %@").Replace('\n', '|');
            lock (PanelOutput) lock (ControllerLog)
                return "\nwindows: " + windows + "\nprocesses: " + string.Join(" ", Processes()) +
                    (m_panel.HasExited ? " (started copy ended: " + m_panel.ExitCode + ")" : "") + "\nprogram: " + string.Join(" | ", PanelOutput.Skip(PanelOutput.Count - 10)) +
                    "\ncontroller: " + string.Join(" | ", ControllerLog.Skip(ControllerLog.Count - 10)) +
                    "\n" + string.Join("\n", PanelOutput.SkipWhile(l => !l.Contains("Native Crash Reporting")).Take(80));
        }

        public static string FindWindow(string title)
        {
            // The title is anchored with ^ and $, so xdotool matches the whole name as a regular
            // expression. The first matching id is returned.
            string ids = XDo("search --onlyvisible --name \"^" + title + "$\"");
            return ids.Length == 0 ? null : ids.Split('\n')[0];
        }

        /// <summary>
        /// Clicks at a point of a window (clicks = 2 for a double click).
        /// </summary>
        public static void Click(string window, int x, int y, int clicks = 1)
        {
            // Presses mouse button 1 as many times as clicks. The pause gives the program time to
            // react before the next step.
            XDo("mousemove --window " + window + " " + x + " " + y + " click --repeat " + clicks + " 1");
            Thread.Sleep(300);
        }

        public static void Type(string text)
        {
            XDo("type \"" + text + "\"");
        }

        public static void Key(string key)
        {
            XDo("key " + key);
            Thread.Sleep(300);
        }

        static string XDo(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("xdotool", args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        public void Dispose()
        {
            // Again until none is left: a copy may start another just before it is ended.
            for (List<int> ids = Processes(); ids.Count > 0; ids = Processes())
            {
                foreach (int id in ids)
                {
                    try
                    {
                        // A process can end between the scan and the kill, so any error from the
                        // kill is ignored.
                        Process.GetProcessById(id).Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Gives killed processes time to disappear from /proc before the next scan.
                Thread.Sleep(500);
            }
            try
            {
                // A folder still in use is left behind rather than failing the test.
                Directory.Delete(Work, true);
            }
            catch (IOException)
            {
            }
        }

        static void Copy(string from, string to)
        {
            // Copies only the top-level files. File.Copy fails on an existing target, which the
            // new work folder avoids.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd removes the trailing slash, so that GetDirectoryName moves up one level
            // instead of only dropping that slash.
            while (!File.Exists(Path.Combine(dir, "TouchPanel.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }
}
