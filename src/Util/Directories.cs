using System;

namespace Util
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// <c>Directory</c> provides all configured and actual directorys that can be used by
    /// the application.
    /// </summary>
    public sealed class Directories
    {
        private static string m_appPath;                // base path of the application
        private static string m_appLogPath;             // log path of the application

        /// <summary>
        /// <c>Directory</c> provides all configured and actual directorys that can be used by
        /// the application.
        /// </summary>
        static Directories()
        {
        }




        /// <summary>
        /// Initializes the <c>Directory</c> class.
        /// </summary>
        public static void Initialize()
        {
            // Conf and Log folders sit beside the executable; Initialize must run before any log
            // entry is written, or AppLogPath is null and file writes fail silently.
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string assemblyConfPath = assembly.Location.Replace(assembly.ManifestModule.Name, "") + "Conf";
            string assemblyLogPath = assembly.Location.Replace(assembly.ManifestModule.Name, "") + "Log";

            m_appPath = Path.GetDirectoryName(assembly.Location);
            m_appLogPath = assemblyLogPath;

            // Failure to create a folder is logged rather than thrown, so startup carries on.
            CheckDirectory(assemblyConfPath);
            CheckDirectory(assemblyLogPath);
        }

        /// <summary>
        /// Application installation path
        /// </summary>
        public static string AppPath
        {
            get { return m_appPath; }
        }

        /// <summary>
        /// Application log path
        /// </summary>
        public static string AppLogPath
        {
            get 
            { 
                return m_appLogPath;
            }
        }

        /// <summary>
        /// Application configuration path
        /// </summary>
        public static string AppConfPath
        {
            get 
            {
                Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                return asm.Location.Replace(asm.ManifestModule.Name, "") + "Conf";
            }
        }

        private static bool CheckDirectory(string path)
        {
            try
            {
                if(Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }

                return true;
            }
            catch(Exception e)
            {
                LogManager.GetLogger("Util.Directories").Error("CheckDirectory", "Check directory failed", e);
            }
            return false;
        }
    }
}
