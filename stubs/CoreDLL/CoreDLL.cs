// Stand-in for the panel device's OS library (coredll). This host has no such library: the
// debug switch comes from the environment and the task bar call only says it was called.
using System;

namespace Util
{
    public static class CoreDLL
    {
        /// <summary>
        /// The device holds a debug switch; here TOUCHPANEL_DEBUG=1 turns it on.
        /// </summary>
        public static bool Get_DEBUG_ENABLED()
        {
            return Environment.GetEnvironmentVariable("TOUCHPANEL_DEBUG") == "1";
        }

        /// <summary>
        /// The device restores its last task bar setting; this host has no task bar to restore.
        /// </summary>
        public static void GetLastWindowsTaskBarSetting()
        {
            Console.WriteLine("CoreDLL.GetLastWindowsTaskBarSetting called");
        }
    }
}
