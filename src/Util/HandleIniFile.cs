/*
 * Finds, reads, rewrites and deletes a two-line file in a Conf folder beside the running assembly.
 * Line one holds the port number in decimal after "LastPortNr=", and line two holds the
 * configuration key in hex after "LastCfgKey=". Each method builds the path itself, so no call
 * order is needed. Reading never throws; a failure gives 0. Writing rebuilds the whole file from
 * the lines read before it, and any failure deletes the file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Util
{
    public class HandleIniFile
    {
        private static volatile HandleIniFile m_instance;
        private string AppLocation;
        private Assembly FolderForIniFile = Assembly.GetExecutingAssembly();


		public HandleIniFile()
		{
		}

        /// <summary>
        /// Creates the shared instance on the first call. The lock stops two threads from both
        /// seeing null and creating separate objects.
        /// </summary>
        public static HandleIniFile GetInstance()
        {
            lock (typeof(HandleIniFile))
            {
                if (m_instance == null)
                    m_instance = new HandleIniFile();
            }

            return m_instance;
        }

        public bool SearchForConfigFile()
        {
            bool FoundIt = false;

            AppLocation = FolderForIniFile.Location;
            // Removing the module file name from the assembly path leaves its folder. For example,
            // C:\Prog\app.exe with module app.exe gives C:\Prog\Conf\Touch.cfg.
            string newLocation = FolderForIniFile.Location.Replace(FolderForIniFile.ManifestModule.Name,"") + @"Conf\Touch.cfg";
            
            if (File.Exists(newLocation))
                FoundIt = true;

            return FoundIt ;
        }
        public bool SearchForIniFile()
        {
            bool FoundIt = false;

            Assembly assembly = Assembly.GetExecutingAssembly();

            AppLocation = assembly.Location;
            string newLocation = assembly.Location.Replace(assembly.ManifestModule.Name, "") + @"Conf\Touch.ini";
     

            if (File.Exists(newLocation))
                FoundIt = true;

            return FoundIt;
        }

        /// <summary>
        /// Parses both values in one pass and returns the one asked for. The key line is only
        /// examined when a first line exists. A first line without the stamp leaves the port at 0,
        /// but the key is still parsed. Any exception, such as a missing file or a non-numeric
        /// value, sets both values to 0.
        /// </summary>
        public int GetInfoFromIniFile(bool GetPortNr)
        {
            int LstPortNr=0;
            uint LstCfgKey = 0;
            try
            {

 
                Assembly assembly = Assembly.GetExecutingAssembly();

                AppLocation = assembly.Location;
                string    newLocation = assembly.Location.Replace(assembly.ManifestModule.Name, "") + @"Conf\Touch.ini";
                using (StreamReader fTouchIni = File.OpenText(newLocation))
                {
                    string PortNr, CfgKey;
                    int posFind = 0;

                    PortNr = fTouchIni.ReadLine();
                    CfgKey = fTouchIni.ReadLine();
                   
                    if (PortNr != null)
                    {
                        if (PortNr.StartsWith("LastPortNr="))
                        {
                            posFind = PortNr.IndexOf("=", 0);
                            // Drops everything up to and including '='. For "LastPortNr=5", '=' is
                            // at index 10, so removing 11 characters leaves "5".
                            PortNr = PortNr.Remove(0, posFind = posFind + 1);
                            LstPortNr = Convert.ToInt32(PortNr, 10);
                        }
                        if ((CfgKey != null) && (CfgKey.StartsWith("LastCfgKey=")))
                        {
                            posFind = CfgKey.IndexOf("=", 0);
                            CfgKey = CfgKey.Remove(0, posFind = posFind + 1);
                            // Parsed as base 16, so "LastCfgKey=1A" gives 26, which matches the
                            // "X" format used when storing.
                            LstCfgKey = Convert.ToUInt32(CfgKey, 16);
                        }
                    }
                }
            }
            catch
            {
                LstPortNr = 0;
                LstCfgKey = 0;
            }
            if (GetPortNr)
                return LstPortNr;
            // A key of 0x80000000 or more comes out negative here. GetLastConfigKey casts it back
            // to uint, which in the default unchecked context restores the same bits.
            return (int)LstCfgKey ;
           
        }

        public int GetLastPortNumber()
        {
            return GetInfoFromIniFile(true);
        }
        public uint GetLastConfigKey()
        {
            return (uint)GetInfoFromIniFile(false);
        }

        /// <summary>
        /// Keeps the value not being stored by reading both old lines first, recreating the file
        /// empty, and writing both lines back. Storing the key needs an existing first line; with
        /// no file or an empty one, nothing is written and the file is left empty.
        /// </summary>
        public void StoreNewIniFileInfo(bool StorePortNr, int NewPortNr, uint NewCfgKey)
        {
   
            string line1Stamp = "LastPortNr=";
            string line2Stamp = "LastCfgKey=";
            string TempLine1OrLine2 = string.Empty;
            string TempLine2=string.Empty; 

            Assembly assembly = Assembly.GetExecutingAssembly();

            AppLocation = assembly.Location;
            string newLocation = assembly.Location.Replace(assembly.ManifestModule.Name, "") + @"Conf\Touch.ini";

            try
            {
                if (File.Exists(newLocation))
                {
                    using (StreamReader fTouchIni = File.OpenText(newLocation))
                    {
                        TempLine1OrLine2 = fTouchIni.ReadLine();
                        TempLine2 = fTouchIni.ReadLine(); // no prob dell'ultima riga con test di null
                    }
                }
                // File.Create truncates an existing file, so AppendText below writes from the
                // start.
                File.Create(newLocation).Close();
                using (StreamWriter fTouchOut = File.AppendText(newLocation)) // non uso File.Writetetext  perchè devo scrivere su due righe e non ho un cursore di selezione
                {
                    if (StorePortNr)     // store Port number information
                    {
                        fTouchOut.WriteLine(line1Stamp + NewPortNr.ToString());
                        if (TempLine2 != null)  // se non ho già letto l'ultima linea (vedi test precedente) è null
                            fTouchOut.WriteLine(TempLine2);
                    }
                    else if (TempLine1OrLine2 != null)
                    {
                        fTouchOut.WriteLine(TempLine1OrLine2);
                        fTouchOut.WriteLine(line2Stamp + NewCfgKey.ToString("X"));
                    }
                }
            }
            catch
            {
                // provo a cancellare il file.... cosi alla prossima volta preleverà il numero di porta dalla MessageBox
                DeleteIniFile();
            }
           
          }

        public void DeleteIniFile()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AppLocation = assembly.Location;
            string newLocation = assembly.Location.Replace(assembly.ManifestModule.Name, "") + @"Conf\Touch.ini";

            try
            {
                if (File.Exists(newLocation))
                    File.Delete(newLocation);
            }
            catch { }

        }

    }
}
