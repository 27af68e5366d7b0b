/*
 * Fetches the touch panel configuration file, and then the graphic files it needs, over
 * TcpConnection, while a modal GetConfigAndFilesForm shows progress. Each Run method starts a
 * worker thread and then blocks in ShowDialog on the calling thread. The worker polls until the
 * form's load event sets m_FormLoaded. It then sends label text, progress values and finally a
 * close request with a success flag to the form through Invoke. The Run method returns true only
 * when the dialog ends with OK. The configuration run sets m_MgConfigDir, and the graphics run
 * builds its remote paths from it, so the configuration run must come first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;

using Util;
using TouchPanel;

namespace TPForms
{
    #region class RunGetConfigThread

    public class RunGetConfigThread
    {
        #region Fields

        readonly Log m_log;

        /// <summary>
        /// Instance and GetInstance both create and return this single field.
        /// </summary>
        private static volatile RunGetConfigThread m_instance = null;
        private static object m_syncObj = new object();

        private Thread m_FormThread = null;

        /// <summary>
        /// Set on the UI thread by the form's load event and polled by the worker, so the worker
        /// never calls Invoke before the form is up. It is reset after each run so the next worker
        /// waits again.
        /// </summary>
        private bool m_FormLoaded;

        private GetConfigAndFilesForm m_progressForm;

        /// <summary>
        /// Remote configuration directory from CMD_GetConfigDir; the graphics run fetches each file
        /// from this directory.
        /// </summary>
        private string m_MgConfigDir;

        public bool m_ConfigFileLoaded;

        /// <summary>
        /// Local path of Touch.cfg in the Conf folder beside the executable, set once the
        /// configuration is known to be current or has been downloaded.
        /// </summary>
        public string m_ConfigFilePath;

        public bool m_FilesLoaded;

        public List<string> m_GraphicFilesToGet = new List<string>();

        /// <summary>
        /// Rewritten at the start of every RunGetConfFileThread call.
        /// </summary>
        private bool m_StoredConfExists;

        /// <summary>
        /// Only updated when a stored configuration exists; compared with the key the panel
        /// reports.
        /// </summary>
        private uint m_StoredConfigKey;

        #endregion


        #region Constructor

        public RunGetConfigThread()
        {
            m_log = LogManager.GetLogger(GetType());
            m_MgConfigDir = "";
            m_ConfigFilePath = "";
            m_StoredConfExists = true;
        }

        #endregion


        #region Properties

        public static RunGetConfigThread Instance
        {
            get
            {
                lock (m_syncObj)
                {
                    if (m_instance == null)
                    {
                        m_instance = new RunGetConfigThread();
                    }
                }
                return m_instance;
            }
        }

        public static RunGetConfigThread GetInstance()
        {
            lock (typeof(RunGetConfigThread))
            {
                if (m_instance == null)
                {
                    m_instance = new RunGetConfigThread();
                }
            }
            return m_instance;
        }

        #endregion


        #region Events

        public event EventHandler ChangeFormTextEvent;

        private void RaiseChangeFormTextEvent()
        {
            if (ChangeFormTextEvent != null)
            {
                ChangeFormTextEvent(this, EventArgs.Empty);
            }
        }

        public event EventHandler ChangeProgressEvent;

        private void RaiseChangeProgressEvent()
        {
            if (ChangeProgressEvent != null)
            {
                ChangeProgressEvent(this, EventArgs.Empty);
            }
        }

        #endregion


        #region m_progressForm_FormLoadEvent

        private void m_progressForm_FormLoadEvent(object sender, EventArgs e)
        {
            m_FormLoaded = true;
        }

        #endregion

        #region RunGetConfFileThread

        /// <summary>
        /// Blocks the caller until the dialog closes. Starting the thread before ShowDialog is fine
        /// because the worker waits for the form's load event before it uses the form.
        /// </summary>
        public bool RunGetConfFileThread(bool StoredConfigExists, uint StoredCfgKey)
        {
            bool configOk = false;

            if (StoredConfigExists)
            {
                m_StoredConfExists = true;
                m_StoredConfigKey = StoredCfgKey;
            }
            else
            {
                m_StoredConfExists = false;
            }

            m_FormThread = new Thread(GetConfFileThread);
            m_FormThread.Name = "Get ConfFile Form Thread";
            m_FormThread.Priority = ThreadPriority.Normal;
            m_FormThread.Start();

            m_progressForm = new GetConfigAndFilesForm();
            m_progressForm.FormLoadEvent += new EventHandler(m_progressForm_FormLoadEvent);
            // Runs the modal message loop here until the worker closes the dialog through
            // CloseDlgDelegate.
            DialogResult result = m_progressForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                configOk = true;
            }
            m_progressForm.FormLoadEvent -= new EventHandler(m_progressForm_FormLoadEvent);

            if (m_progressForm != null)
            {
                m_progressForm = null;
            }

            if (m_FormThread != null)
            {
                try
                {
                    // Stops the worker if it is still running; any exception from this is ignored.
                    m_FormThread.Abort();
                    m_FormThread = null;
                }
                catch { }
            }

            // Cleared so the next run's worker waits for its own form to load.
            m_FormLoaded = false;

            return configOk;
        }

        #endregion



        #region RunGetGraphicFilesThread

        public bool RunGetGraphicFilesThread(List<string> FileStringsList)
        {
            bool filesOk = false;
            
            // Keeps the caller's list object itself, not a copy, and the worker reads it.
            m_GraphicFilesToGet = FileStringsList;
            foreach (string s in m_GraphicFilesToGet)
            {
                m_log.Info("GraphicsThread", s);
            }

            m_FormThread = new Thread(GetGraphicFilesThread);
            m_FormThread.Name = "Get GraphicFiles Form Thread";
            m_FormThread.Priority = ThreadPriority.Highest;
            m_FormThread.Start();

            m_progressForm = new GetConfigAndFilesForm();
            m_progressForm.FormLoadEvent += new EventHandler(m_progressForm_FormLoadEvent);
            DialogResult result = m_progressForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                filesOk = true;
            }
            m_progressForm.FormLoadEvent -= new EventHandler(m_progressForm_FormLoadEvent);

            if (m_progressForm != null)
            {
                m_progressForm = null;
            }

            if (m_FormThread != null)
            {
                try
                {
                    m_FormThread.Abort();
                    m_FormThread = null;
                }
                catch { }



            }

            m_FormLoaded = false;

            return filesOk;
        }

        #endregion


        #region GetConfFileThread

        /// <summary>
        /// Worker for the configuration run. It decides whether a new Touch.cfg must be downloaded,
        /// does so if needed, and closes the dialog with success unless a step failed.
        /// </summary>
        private void GetConfFileThread()
        {
            bool GET_CFG = false;//indicates if there is a new configuration (config changed or no configuration present)
            bool abort = false;

            uint TP_CfgKey = 0;
            uint[] AliveTelArr = new uint[2];

            // Checks every 500 ms until the progress form has loaded.
            while (!m_FormLoaded)
            {
                Thread.Sleep(500);
            }

            if (m_StoredConfExists)
            {
                //ConfigurationAlreadyPresent
                ShowNewTextInFormLabel("Configuration Already present!");
                ShowNewProgressInFormBar(10);
                Thread.Sleep(500);
            
                //GetTP_ConfKey
                ShowNewTextInFormLabel("Checking Stored Configuration Version.");
                ShowNewProgressInFormBar(10);
                // Element 1 of the alive telegram is compared with the stored key; any difference
                // means the panel's configuration changed and must be downloaded.
                AliveTelArr = TcpConnection.Instance.CMD_GetAliveTelegram();
                TP_CfgKey = AliveTelArr[1];
                Thread.Sleep(500);

                if (TP_CfgKey != m_StoredConfigKey)
                {
                    GET_CFG = true;
                    ShowNewTextInFormLabel("Configuration Changed!");
                    Thread.Sleep(500);
               
                    //HandleNewConfigHandle
                    ShowNewTextInFormLabel("Getting the new Configuration.");
                    ShowNewProgressInFormBar(10);
                    Thread.Sleep(500);
                }
                else
                {
                    ShowNewTextInFormLabel("Current Configuration ok.");//Writes on LabelText on Form
                    Thread.Sleep(500);
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    // Removes the module file name from the executable's path to get its folder,
                    // e.g. "C:\App\TP.exe" gives "C:\App\", and then adds "Conf\Touch.cfg".
                    string ConfigDirectory = executingAssembly.Location.Replace(executingAssembly.ManifestModule.Name, "");
                    string TP_ConfigDirectory = ConfigDirectory + "Conf\\Touch.cfg";

                    m_ConfigFilePath = TP_ConfigDirectory;

                    ShowNewTextInFormLabel("Starting Touchpanel.");//Writes on LabelText on Form
                    ShowNewProgressInFormBar(80);
                    Thread.Sleep(500);
                }
            }
            else
            {
                GET_CFG = true;

                ShowNewTextInFormLabel("Getting Touchpanel configuration.");
                ShowNewProgressInFormBar(10);
                Thread.Sleep(500);
            }


            if (GET_CFG)
            {
                // An empty directory means no configuration can be fetched, so the dialog closes
                // with ConfigOk false.
                m_MgConfigDir = TcpConnection.Instance.CMD_GetConfigDir();

                if (m_MgConfigDir != string.Empty)
                {
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    string ConfigDirectory = executingAssembly.Location.Replace(executingAssembly.ManifestModule.Name, "");
                    string TP_ConfigDirectory = ConfigDirectory + "Conf\\Touch.cfg";


                    // Downloads "<remote dir>\Touch.cfg" to the local Conf folder. On success, the
                    // panel's key is read again and stored through HandleIniFile, so the next
                    // start compares against it.
                    if (TcpConnection.Instance.CMD_GetTouchPanelFile(m_MgConfigDir + "\\Touch.cfg", TP_ConfigDirectory))
                    {
                        AliveTelArr = TcpConnection.Instance.CMD_GetAliveTelegram();
                        TP_CfgKey = AliveTelArr[1];
                        ShowNewTextInFormLabel("Configuration uploaded ok.");//Writes on LabelText on Form
                        ShowNewProgressInFormBar(50);
                        m_ConfigFilePath = TP_ConfigDirectory;
                        Thread.Sleep(200);

                        //Store the new configcfg key

                        ShowNewTextInFormLabel("Storing new configuration key.");
                        ShowNewProgressInFormBar(10);
                        HandleIniFile.GetInstance().StoreNewIniFileInfo(false, 0, TP_CfgKey);
                        Thread.Sleep(200);



                        ShowNewProgressInFormBar(100);
                        Thread.Sleep(100);


                        ShowNewTextInFormLabel("Parsing the configuration file.");//Writes on LabelText on Form
                        ShowNewProgressInFormBar(0);
                        ShowNewProgressInFormBar(10);
                        Thread.Sleep(200);


                        ShowNewTextInFormLabel("Please wait.");
                        ShowNewProgressInFormBar(90);
                    }
                    else
                    {
                        abort = true;
                        ShowNewTextInFormLabel("ERROR: Did not get the Configuration!");//Writes on LabelText on Form
                        ShowNewProgressInFormBar(100);

                    }
                }
                else
                {
                    abort = true;
                }
                Thread.Sleep(200);

            }
            else//!GET_CFG
            {

                // The directory is fetched even for an unchanged configuration, because the
                // graphics run needs it.
                m_MgConfigDir = TcpConnection.Instance.CMD_GetConfigDir();
            }

            // Passes true unless the download failed or no remote directory was returned.
            CloseProgressDialog(!abort);
        }

        #endregion


        #region GetGraphicFilesThread

        /// <summary>
        /// Worker for the graphics run. It fetches each listed file by its bare name from the
        /// remote configuration directory into Directories.AppConfPath.
        /// </summary>
        private void GetGraphicFilesThread()
        {
            bool abort = false;

            string currFileName = "";           

            while (!m_FormLoaded)
            {
                Thread.Sleep(500);
            }


            ShowNewProgressInFormBar(0);
            ShowNewTextInFormLabel(string.Format("Getting {0} Files.", m_GraphicFilesToGet.Count.ToString()));
            Thread.Sleep(200);

            TcpConnection tcpInstance = TcpConnection.Instance;

            foreach (string filename in m_GraphicFilesToGet)
            {
                try
                {
                    //Get Filename
                    string[] strSplit = filename.Split('\\');
                    // Keeps only the part after the last backslash, e.g. "Img\Btn\ok.bmp" gives
                    // "ok.bmp", so the file is fetched and saved under that bare name.
                    currFileName = strSplit[strSplit.Length - 1];

                    ShowNewTextInFormLabel(string.Format("Getting File: {0}", currFileName));
                    ShowNewProgressInFormBar(20);

                    //ConfigDirectory
                    string TP_ConfigFile = Directories.AppConfPath + "\\" + currFileName;
                    m_log.Info("GraphicsFiles", TP_ConfigFile);

                    // A failed download is logged and the loop continues with the next file; the
                    // dialog then reports the failure.
                    if (tcpInstance.CMD_GetTouchPanelFile(m_MgConfigDir + "\\" + currFileName, TP_ConfigFile))
                    {
                        m_log.Info("Result", "OK");
                        ShowNewProgressInFormBar(80);
                        Thread.Sleep(150);
                    }
                    else
                    {
                        m_log.Info("Result", "ERROR");
                        abort = true;
                        ShowNewProgressInFormBar(80);
                        Thread.Sleep(150);
                    }

                    ShowNewProgressInFormBar(0);
                }
                catch
                {
                    // Any exception while handling a file shows a message for two seconds, starts
                    // a new process from this executable and kills the current one.
                    ShowNewProgressInFormBar(0);
                    ShowNewTextInFormLabel("Getting Files Failed!");
                    Thread.Sleep(2000);
                    Process thisprocess = Process.GetCurrentProcess();
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    Process.Start(executingAssembly.Location);
                    thisprocess.Kill();
                    break;
                }
            }

            // Closes with true only if every download succeeded.
            CloseProgressDialog(!abort);
        }

        #endregion


        #region ShowNewTextInFormLabel

        void ShowNewTextInFormLabel(string NewFormText)
        {
            // Invoke runs the form's delegate on its UI thread and blocks this worker until the
            // delegate finishes.
            m_progressForm.Invoke(m_progressForm.TextInLabelDelegate, new Object[] { NewFormText });
        }

        #endregion


        #region ShowNewProgressInFormBar

        void ShowNewProgressInFormBar(uint Progress)
        {
            try
            {
                // If the progress update cannot be sent to the form, the whole process is killed.
                m_progressForm.Invoke(m_progressForm.ProgressBarDelegate,
                    new Object[] { Progress });
            }
            catch (Exception)
            {
                Process thisprocess = Process.GetCurrentProcess();
                thisprocess.Kill();
                Application.Exit();
            }
        }

        #endregion


        #region CloseProgressDialog

        void CloseProgressDialog(Boolean ConfigOk)
        {
            // Sends the success flag to the form's close delegate, which ends ShowDialog in the
            // waiting Run method.
            m_progressForm.Invoke(m_progressForm.CloseDlgDelegate, new Object[] { ConfigOk });
        }

        #endregion
    }

    #endregion
}
