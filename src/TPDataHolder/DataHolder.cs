/*
 * Drives touch panel start-up: it finds or downloads a configuration file, turns it into pages of
 * touch controls tied to shared state objects, and turns state changes on target objects into
 * commands on the TCP connection. StartApplication loops through the port dialogs or an automatic
 * reconnect until a configuration file is available. It then calls LoadAndParseConfigFile and, on
 * success, reports start-up finished and shows the page form. LoadAndParseConfigFile registers
 * each signal-bound control's state objects in StateHolder and attaches Sob_stateChanged to the
 * target objects. Sob_stateChanged splits the same comma-separated keys back into function ids and
 * parameters. The handler and a one-shot timer share the DisableFunction flag, which holds back
 * further button commands for 200 ms after one starts.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using Common;
using MGConfig;
using ZalleRix;
using TPForms;
using TouchPanel;

namespace TPDataHolder
{
    /// <summary>
    /// Keeps start-up state shared by the dialog loops of StartApplication, the connection callback
    /// and the state-change handler. Instance hands out one shared object, so these field values
    /// carry over between passes of the start-up loops.
    /// </summary>
    public class DataHolder
    {
        /// <summary>
        /// Shared object created on the first read of Instance; volatile so a reading thread sees
        /// the assigned reference.
        /// </summary>
        private volatile static DataHolder m_instance = null;
        /// <summary>
        /// Lock object that serializes the null check and the construction in Instance, so two
        /// threads reading it at once still create only one DataHolder.
        /// </summary>
        private static Object m_syncObj = new Object();

        /// <summary>
        /// True once a usable configuration is at hand, either local files found or a file fetched.
        /// After parsing it holds the parse result, and StartApplication returns it.
        /// </summary>
        private bool m_localTouchConfigPresent;
        private string m_configurationFilename;
        private readonly Util.Log m_log;
        /// <summary>
        /// Drives the inner port-selection loop: true reopens SearchForMGForm. It is not reset at
        /// the top of that loop, so a dialog result other than OK or Abort keeps the previous
        /// value.
        /// </summary>
        private bool m_GoBackToPortDlg;
        /// <summary>
        /// Shared helper that fetches the configuration file and the image files; its
        /// m_ConfigFilePath is read after a successful fetch.
        /// </summary>
        private RunGetConfigThread m_GetFilesThread;
        /// <summary>
        /// Set by Instance_ConnectedToMg and polled by the wait loop in StartApplication; reset to
        /// false after every connection attempt.
        /// </summary>
        private bool m_TcpConnected = false;
        /// <summary>
        /// Drives the outer start-up loop: true repeats the whole file check and dialog sequence.
        /// Cleared near the start of each pass.
        /// </summary>
        private bool m_GoBackToUserDlgs = false;

        /// <summary>
        /// Set when m_TimeOutCounter, which counts 500 ms polls, reaches 8, ending the wait for a
        /// connection; both are reset after each attempt.
        /// </summary>
        private bool m_ConnectTimedOut = false;
        private uint m_TimeOutCounter = 0;
        /// <summary>
        /// Counts timed-out reconnect attempts across passes of the outer loop. When a timeout
        /// finds it already at 6, it is reset and the saved ini file is deleted.
        /// </summary>
        private uint m_PowerUpConnectionRetries = 0;
        private CustomDispatcher _cDisp;
        private CGTouchPanel.TPForm.WaitForm WaitFormWindow = null;
        /// <summary>
        /// True for 200 ms after a button command starts. While it is set, Sob_stateChanged drops
        /// further SignalButton and ON/OFF commands. It is cleared by timeoutCommandTimer on a
        /// thread-pool thread.
        /// </summary>
        public bool DisableFunction = false;
        /// <summary>
        /// One-shot timer that clears DisableFunction; each call to Disable_CMD_SetFunctionInput
        /// replaces it with a new timer.
        /// </summary>
        private System.Threading.Timer TimeoutCmd;

        #region Constructor
        /// <summary>
        /// set default configuration path, register for dispatched messages
        /// </summary>
        public DataHolder()
        {
            // Logger for this type; Sob_stateChanged writes every caught exception to it.
            this.m_log = Util.LogManager.GetLogger(this.GetType());
            this.m_GetFilesThread = RunGetConfigThread.GetInstance();
            this.m_localTouchConfigPresent = false;
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Default configuration path, the executable's folder plus Conf\Touch.cfg. For an
            // assembly at \App\TP.exe whose manifest module is TP.exe, Replace strips "TP.exe" and
            // leaves "\App\Conf\Touch.cfg". StartApplication later overwrites it with a fetched
            // path, or with an empty string after a failed fetch.
            this.m_configurationFilename = thisAssembly.Location.Replace(thisAssembly.ManifestModule.Name, "") + "Conf\\Touch.cfg";

            // A newly built object always has _cDisp null here, so each constructed DataHolder
            // gets the dispatcher and subscribes OnCustomMessageDispatched once.
            if (_cDisp == null)
            {
                _cDisp = CustomDispatcher.GetInstance();
                _cDisp.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(OnCustomMessageDispatched);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the shared DataHolder and creates it on first use. The lock is taken on every
        /// read, not only the first.
        /// </summary>
        public static DataHolder Instance
        {
            get
            {
                lock (m_syncObj)
                {
                    if (m_instance == null)
                    {
                        m_instance = new DataHolder();
                    }
                }

                return DataHolder.m_instance;
            }
        }
        #endregion
        private void OnCustomMessageDispatched(Object sender, CustomDispatchedMessage e)
        {
        }
        /// <summary>
        /// parse the configuration file and build the pages
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool LoadAndParseConfigFile(string filename)
        {
            // The result is true whenever the parser yields a TouchConfig and false when
            // TouchConfig is null. Exceptions thrown while reading target strings below are not
            // caught in this method and reach the caller.
            bool res = true;
            // Added to a target function id to give a sub-element its own StateHolder key when the
            // function is already registered with SubSignal 0. For target "1,25,3" the key becomes
            // 10025, and Sob_stateChanged subtracts FxIdOffset to get 25 back.
            uint fxIdOffsetValue = 10000;

            // Parsing happens in the constructor; a null TouchConfig afterwards is the only
            // failure this method checks.
            ConfigParser parser = new ConfigParser(filename);
            TPControls.ConfigurationHolder configurationHolder = TPControls.ConfigurationHolder.Instance;

            if (parser.TouchConfig != null)
            {
                // The first pass goes over every module, page and object. It collects each
                // distinct image name as written in the file, then rewrites the property to a full
                // path under AppConfPath. The name is added before the rewrite, so the download
                // list holds config-relative names while the controls later receive full paths.
                List<string> lstImgPaths = new List<string>();
                foreach (MGTouchModule dm in parser.TouchConfig.DicModules.Values)
                {
                    foreach (MGPage dd in dm.DicPages.Values)
                    {
                        if (dd.PageBackImg != String.Empty)
                        {
                            if (!lstImgPaths.Contains(dd.PageBackImg))
                            {
                                lstImgPaths.Add(dd.PageBackImg);
                            }
                            // Empty names are skipped, so a page without a background keeps an
                            // empty string rather than a bare folder path.
                            dd.PageBackImg = System.IO.Path.Combine(Util.Directories.AppConfPath, dd.PageBackImg);
                        }
                        foreach (MGObject md in dd.LstObjects)
                        {
                            if (md.ImageOff != String.Empty)
                            {
                                if (!lstImgPaths.Contains(md.ImageOff))
                                {
                                    lstImgPaths.Add(md.ImageOff);
                                }
                                // ImageOff, ImageOn and ImagePath are handled alike. A name used
                                // more than once anywhere in the file enters the list once, so two
                                // buttons sharing on.png add one entry.
                                md.ImageOff = Util.Directories.AppConfPath + "\\" + md.ImageOff;
                            }
                            if (md.ImageOn != String.Empty)
                            {
                                if (!lstImgPaths.Contains(md.ImageOn))
                                {
                                    lstImgPaths.Add(md.ImageOn);
                                }
                                md.ImageOn = Util.Directories.AppConfPath + "\\" + md.ImageOn;
                            }
                            if (md.ImagePath != String.Empty)
                            {
                                if (!lstImgPaths.Contains(md.ImagePath))
                                {
                                    lstImgPaths.Add(md.ImagePath);
                                }
                                md.ImagePath = Util.Directories.AppConfPath + "\\" + md.ImagePath;
                            }
                        }
                    }
                }
                // Hands the relative image names to the file thread. The list is cleared only when
                // that call returns true. Its result does not affect the return value, so loading
                // continues either way.
                if (m_GetFilesThread.RunGetGraphicFilesThread(lstImgPaths))
                {
                    lstImgPaths.Clear();
                    lstImgPaths = null;
                }

                // The wait form is created once per load and closed after the first module's pages
                // are built.
                if (WaitFormWindow == null)
                {
                    WaitFormWindow = new CGTouchPanel.TPForm.WaitForm();
                    WaitFormWindow.Show();
                }

                // The second pass builds the controls. Only the first module is built: after its
                // pages the loop closes the wait form and leaves through break.
                foreach (MGTouchModule dm in parser.TouchConfig.DicModules.Values)
                {
                    // Refresh and DoEvents keep the wait form painted and responsive while this
                    // build runs.
                    WaitFormWindow.Refresh();
                    System.Windows.Forms.Application.DoEvents();

                    //if only one resolution -> singlepage, check with first module and insert
                    //by hardware resolution to be more flexible
                    TPControls.PageMode pmode = TPControls.PageMode.SINGLEPAGE;
                    // A module flagged TabPage switches to TABPAGE mode, otherwise SINGLEPAGE is
                    // kept. The module's screen resolution and the file name go to the
                    // configuration holder before any page is added.
                    if (dm.TabPage)
                    {
                        pmode = TPControls.PageMode.TABPAGE;
                    }
                    configurationHolder.SetConfiguration(pmode, dm.ScreenResolutionX, dm.ScreenResolutionY, "", filename);

                    foreach (MGPage mp in dm.DicPages.Values)
                    {
                        // One PageHolder per page. Every control made in the switch below is added
                        // to it, and it is finalized after the page's last object.
                        TPControls.PageHolder pageHolder = configurationHolder.AddPage(mp.PageNo, mp.PageName, mp.PageBackColor, mp.PageBackImg);
                        int iObjCount = mp.LstObjects.Count;
                        int iObjnr = 0;
                        foreach (MGObject lo in mp.LstObjects)
                        {
                            WaitFormWindow.Refresh();
                            iObjnr += 1;

                            // Sends progress for each object with the page number, object count
                            // and 1-based position, so a page of 4 objects sends 1 of 4 up to 4 of
                            // 4.
                            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.NumberOfPages_Message(mp.PageNo, iObjCount, iObjnr));

                            // Object types not listed fall to default and produce no control. Most
                            // signal-bound types look up a StateObject by key and create and
                            // register one only when none exists, so controls with the same key
                            // share one object. The ON and OFF button types create a new one each
                            // time.
                            switch (lo.ObjectType)
                            {
                                default:
                                    break;
                                case "Touch_NavigateButton":
                                    {
                                        TPControls.TPNavigateButton tnb = new TPControls.TPNavigateButton(
                                            lo.TargetPage, lo.Text, lo.ForeColor, lo.BackColor, lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tnb);
                                        break;
                                    }
                                case "Touch_URLButton":
                                    {
                                        TPControls.TPURLButton tub = new TPControls.TPURLButton(
                                            lo.TargetURL, lo.Text, lo.ForeColor, lo.BackColor, lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tub);
                                        break;
                                    }
                                case "Touch_Label":
                                    {
                                        TPControls.TPStaticLabel tsl = new TPControls.TPStaticLabel(mp.PageBackImg, lo.Text, lo.ForeColor, lo.BackColor, lo.SizeX, lo.SizeY,
                                            lo.PositionX, lo.PositionY, new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tsl);
                                        break;
                                    }
                                case "Touch_SignalLabel":
                                    {
                                        // The key is SourceSignal as written. Source objects have
                                        // IsTargetSignal false and no stateChanged handler; a new
                                        // one is registered with the connection as a source
                                        // signal.
                                        StateObject sob = StateHolder.Instance.GetStateObject(lo.SourceSignal);
                                        if (sob == null)
                                        {
                                            sob = new StateObject(lo.SourceSignal, "0", StateDigital.UNKNOWN, 0, "");
                                            sob.IsTargetSignal = false;
                                            sob.TpObjectType = "Touch_SignalLabel";
                                            StateHolder.Instance.AddStateObject(sob);

                                            // An object whose Signal is empty still goes into
                                            // StateHolder but is not added to the connection's
                                            // source list.
                                            if (!(sob.Signal == ""))
                                            {
                                                TouchPanel.TcpConnection.Instance.AddSourceSignalToList(sob.Signal);
                                            }
                                        }
                                        // The label receives the shared source object, along with
                                        // on and off texts, flash colour and flash times, and the
                                        // page background path.
                                        TPControls.TPOnOffLabel tol = new TPControls.TPOnOffLabel(mp.PageBackImg, lo.OnText, lo.OffText, sob,
                                            lo.ForeColor, lo.BackColor, lo.FlashColor, lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font), lo.FlashOn, lo.FlashOff);
                                        pageHolder.AddControl(tol);
                                        // Records the key under the page number, so the objects
                                        // shown on each page can be found by page.
                                        ObjectListOnPage.Instance.AddObjectToPage(mp.PageNo, lo.SourceSignal);
                                        break;
                                    }
                                case "Touch_ValueLabel":
                                    {
                                        // Value labels use SourceSignal plus ",0,0,0" as the key,
                                        // so "12,4" becomes "12,4,0,0,0". A value label and a
                                        // signal label on the same SourceSignal therefore get
                                        // separate state objects.
                                        string sourceSignal = lo.SourceSignal + ",0,0,0";
                                        StateObject sob = StateHolder.Instance.GetStateObject(sourceSignal);
                                        if (sob == null)
                                        {
                                            sob = new StateObject(sourceSignal, "0", StateDigital.UNKNOWN, 0, "");
                                            sob.IsTargetSignal = false;
                                            sob.TpObjectType = "Touch_ValueLabel";
                                            StateHolder.Instance.AddStateObject(sob);

                                            if (!(sob.Signal == ""))
                                            {
                                                TouchPanel.TcpConnection.Instance.AddSourceSignalToList(sob.Signal);
                                            }

                                        }

                                        TPControls.TPValueLabel tvl = new TPControls.TPValueLabel(mp.PageBackImg, lo.Text, sob, lo.SignalData,
                                            lo.ForeColor, lo.BackColor, lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tvl);
                                        ObjectListOnPage.Instance.AddObjectToPage(mp.PageNo, sourceSignal);
                                        break;
                                    }
                                case "Touch_Image":
                                    {
                                        TPControls.TPStaticImage tsa = new TPControls.TPStaticImage(lo.ImagePath, lo.SizeX, lo.SizeY,
                                            lo.PositionX, lo.PositionY);
                                        pageHolder.AddControl(tsa);
                                        break;
                                    }
                                case "Touch_SignalImage":
                                    {
                                        uint subElement = 0;
                                        uint iTargetSignalFxID = 0;
                                        // Signal images add ",0,0" to the source key. TargetSignal
                                        // is read as at least three comma parts: the second is the
                                        // target key and function id, and the third is the
                                        // sub-element. For example, "1,25,3" gives key "25",
                                        // offset id 10025 and sub-element 3; fewer parts or
                                        // non-numeric text throw.
                                        string sourceSignal = lo.SourceSignal + ",0,0";
                                        StateObject sob = StateHolder.Instance.GetStateObject(sourceSignal);
                                        if (sob == null)
                                        {
                                            sob = new StateObject(sourceSignal, "0", StateDigital.UNKNOWN, 0, "");
                                            sob.IsTargetSignal = false;
                                            sob.TpObjectType = "Touch_SignalImage";
                                            StateHolder.Instance.AddStateObject(sob);
                                            TouchPanel.TcpConnection.Instance.AddSourceSignalToList(sob.Signal);
                                        }
                                        // Without a TargetSignal the target key stays "0" with
                                        // sub-element 0, so every such image shares the object
                                        // keyed "0".
                                        string targetSignal = "0";
                                        if (lo.TargetSignal != "")
                                        {
                                            string[] targetValues = lo.TargetSignal.Split(',');
                                            targetSignal = targetValues[1];
                                            iTargetSignalFxID = System.Convert.ToUInt32(targetValues[1], 10);
                                            iTargetSignalFxID = iTargetSignalFxID + fxIdOffsetValue;
                                            subElement = System.Convert.ToUInt32(targetValues[2], 10);
                                        }
                                        StateObject sobTarget = StateHolder.Instance.GetStateObject(targetSignal);
                                        // If the existing target has SubSignal 0 and this image
                                        // names a non-zero sub-element, a second object is made
                                        // under the offset id with FxIdOffset set. Example:
                                        // "1,25,0" first makes key "25" with SubSignal 0, and a
                                        // later "1,25,3" adds key "10025" with SubSignal 3. An
                                        // existing target with non-zero SubSignal, or a
                                        // sub-element of 0 here, is reused as found.
                                        if (sobTarget != null)
                                        {
                                            if ((sobTarget.SubSignal == 0) && (subElement != 0))
                                            {
                                                sobTarget = new StateObject(iTargetSignalFxID.ToString(), "0", StateDigital.UNKNOWN, 0, "");
                                                sobTarget.FxIdOffset = fxIdOffsetValue;
                                                sobTarget.IsTargetSignal = true;
                                                sobTarget.SubSignal = subElement;
                                                sobTarget.TpObjectType = "Touch_SignalImage";
                                                StateHolder.Instance.AddStateObject(sobTarget);
                                                sobTarget.stateChanged += new StateObject.ChangeStateEventHandler(Sob_stateChanged);

                                            }
                                        }
                                        // With no object for the key yet, one is created with this
                                        // image's sub-element and Sob_stateChanged attached. The
                                        // offset is not applied here, so a first image "1,25,3"
                                        // registers key "25" with SubSignal 3.
                                        if (sobTarget == null)
                                        {
                                            sobTarget = new StateObject(targetSignal, "0", StateDigital.UNKNOWN, 0, "");
                                            sobTarget.IsTargetSignal = true;
                                            sobTarget.SubSignal = subElement;
                                            sobTarget.TpObjectType = "Touch_SignalImage";
                                            StateHolder.Instance.AddStateObject(sobTarget);
                                            sobTarget.stateChanged += new StateObject.ChangeStateEventHandler(Sob_stateChanged);
                                        }
                                        // The image control receives both the source object and
                                        // the target object, plus the plain, on and off image
                                        // paths already rewritten to full paths.
                                        TPControls.TPActiveImage ti = new TPControls.TPActiveImage(lo.ImagePath, lo.ImageOn, lo.ImageOff, sob, sobTarget,
                                            lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY);
                                        pageHolder.AddControl(ti);
                                        ObjectListOnPage.Instance.AddObjectToPage(mp.PageNo, sourceSignal);
                                        break;
                                    }
                                case "Touch_ValueSetCarHeating":
                                case "Touch_ValueSet":
                                    {
                                        // The target object is keyed by AdjustTarget itself and
                                        // the source object by AdjustTarget plus ",0", for example
                                        // "12,3,4" and "12,3,4,0". Sob_stateChanged splits the
                                        // target object's Signal into function id, index and
                                        // parameter number, so it needs three comma-separated
                                        // parts there.
                                        string targetSignal = lo.AdjustTarget + ",0";
                                        StateObject sobTarget = StateHolder.Instance.GetStateObject(lo.AdjustTarget);
                                        if (sobTarget == null)
                                        {
                                            sobTarget = new StateObject(lo.AdjustTarget, "0", StateDigital.UNKNOWN, 0, "");
                                            sobTarget.IsTargetSignal = true;
                                            if(lo.ObjectType.Equals("Touch_ValueSetCarHeating"))
                                            {
                                                sobTarget.TpObjectType = "Touch_ValueSetCarHeating";
                                            }
                                            else
                                            {
                                                sobTarget.TpObjectType = "Touch_ValueSet";
                                            }
                                            // AdjustType is stored as SettingType on both the
                                            // target and the source object.
                                            sobTarget.SettingType = (uint)lo.AdjustType;
                                            StateHolder.Instance.AddStateObject(sobTarget);
                                            sobTarget.stateChanged += new StateObject.ChangeStateEventHandler(Sob_stateChanged);
                                        }
                                        // Only the source object is added to the connection's
                                        // source list, and only the target object gets
                                        // Sob_stateChanged.
                                        StateObject sob = StateHolder.Instance.GetStateObject(targetSignal);
                                        if (sob == null)
                                        {
                                            sob = new StateObject(targetSignal, "0", StateDigital.UNKNOWN, 0, "");
                                            sob.IsTargetSignal = false;
                                            if (lo.ObjectType.Equals("Touch_ValueSetCarHeating"))
                                            {
                                                sob.TpObjectType = "Touch_ValueSetCarHeating";
                                            }
                                            else
                                            {
                                                sob.TpObjectType = "Touch_ValueSet";
                                            }
                                            sob.SettingType = (uint)lo.AdjustType;
                                            StateHolder.Instance.AddStateObject(sob);
                                            TouchPanel.TcpConnection.Instance.AddSourceSignalToList(sob.Signal);
                                        }
                                        // The edit button receives the target object first and the
                                        // source object second, with SignalData for the value it
                                        // shows or sets.
                                        TPControls.TPEditButton teb = new TPControls.TPEditButton(lo.Text, sobTarget, sob, lo.SignalData,
                                            lo.ForeColor, lo.BackColor, lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(teb);
                                        ObjectListOnPage.Instance.AddObjectToPage(mp.PageNo, targetSignal);
                                        break;
                                    }
                                case "Touch_SignalButton":
                                    {
                                        string targetParameterString = "0";
                                        if (lo.TargetSignal != "")
                                        {
                                            // Keeps the text between the first and last comma:
                                            // "1,25,0" gives "25" and "1,25,3,0" gives "25,3". At
                                            // least two commas are needed; with fewer, LastIndexOf
                                            // returns -1 and Remove throws.
                                            targetParameterString = lo.TargetSignal.Remove(0, lo.TargetSignal.IndexOf(",") + 1);
                                            targetParameterString = targetParameterString.Remove(targetParameterString.LastIndexOf(","), targetParameterString.Length - targetParameterString.LastIndexOf(","));
                                        }
                                        StateObject sob = StateHolder.Instance.GetStateObject(targetParameterString);
                                        if (sob == null)
                                        {
                                            
                                            // For Fx_CarHeating buttons, StatusType "0" gives
                                            // second argument "0" and SubSignal 0, and any other
                                            // value gives "1" and SubSignal 1. A null Fx_Type or
                                            // any other function type makes a plain
                                            // Touch_SignalButton object. Two car-heating buttons
                                            // on the same key share whichever object was made
                                            // first, because creation happens only when the lookup
                                            // fails.
                                            if (lo.Fx_Type != null)
                                            {
                                                if (lo.Fx_Type.Equals("Fx_CarHeating"))
                                                {
                                                    // Used as signal switch index to switches
                                                    // in the Fx_CarHeating function or Target signal
                                                    //  2 switch signals for Fx_CarHeating function
                                                    //  if present. Otherwise Target signal
                                                    if (lo.StatusType == "0")
                                                    {
                                                        sob = new StateObject(targetParameterString, "0", StateDigital.UNKNOWN, 0, "");
                                                        sob.SubSignal = 0;
                                                    }
                                                    else
                                                    {
                                                        sob = new StateObject(targetParameterString, "1", StateDigital.UNKNOWN, 0, "");
                                                        sob.SubSignal = 1;
                                                    }
                                                    sob.TpObjectType = "Touch_SignalButtonCarHeating";
                                                }
                                                else
                                                {
                                                    sob = new StateObject(targetParameterString, "0", StateDigital.UNKNOWN, 0, "");
                                                    sob.TpObjectType = "Touch_SignalButton";
                                                }
                                            }
                                            else
                                            {
                                                sob = new StateObject(targetParameterString, "0", StateDigital.UNKNOWN, 0, "");
                                                sob.TpObjectType = "Touch_SignalButton";
                                            }
                                            
                                            // Every button object is a target with
                                            // Sob_stateChanged attached, so a state change on it
                                            // sends commands to the connection.
                                            sob.IsTargetSignal = true;
                                            StateHolder.Instance.AddStateObject(sob);

                                            sob.stateChanged += new StateObject.ChangeStateEventHandler(Sob_stateChanged);
                                        }
                                        // The button receives the shared target object built or
                                        // found above.
                                        TPControls.TPSignalButton tsb = new TPControls.TPSignalButton(lo.Text, lo.ForeColor, lo.BackColor, sob,
                                            lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tsb);
                                        break;
                                    }
                                case "Touch_SignalButtonON":
                                    {
                                        string targetParameterString = "0";
                                        if (lo.TargetSignal != "")
                                        {
                                            targetParameterString = lo.TargetSignal.Remove(0, lo.TargetSignal.IndexOf(",") + 1);
                                            targetParameterString = targetParameterString.Remove(targetParameterString.LastIndexOf(","), targetParameterString.Length - targetParameterString.LastIndexOf(","));
                                        }
                                        StateObject sob = StateHolder.Instance.GetStateObject(targetParameterString);
                                        // ON buttons create and register a new object each time,
                                        // with second argument "0"; the OFF button below uses "1".
                                        // The ON/OFF branch of Sob_stateChanged picks its input
                                        // pattern by a parNum of "0" or "1".
                                        sob = new StateObject(targetParameterString, "0", StateDigital.UNKNOWN, 0, "");
                                        sob.TpObjectType = "Touch_SignalButtonON";
                                        sob.IsTargetSignal = true;
                                        StateHolder.Instance.AddStateObject(sob);
                                        sob.stateChanged += new StateObject.ChangeStateEventHandler(Sob_stateChanged);
                                        TPControls.TPSignalButton tsb = new TPControls.TPSignalButton(lo.Text, lo.ForeColor, lo.BackColor, sob,
                                            lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tsb);
                                        break;
                                    }
                                case "Touch_SignalButtonOFF":
                                    {
                                        string targetParameterString = "0";
                                        if (lo.TargetSignal != "")
                                        {
                                            targetParameterString = lo.TargetSignal.Remove(0, lo.TargetSignal.IndexOf(",") + 1);
                                            targetParameterString = targetParameterString.Remove(targetParameterString.LastIndexOf(","), targetParameterString.Length - targetParameterString.LastIndexOf(","));
                                        }
                                        StateObject sob = StateHolder.Instance.GetStateObject(targetParameterString);
                                        // Same as the ON button except for the second argument "1"
                                        // and the object type.
                                        sob = new StateObject(targetParameterString, "1", StateDigital.UNKNOWN, 0, "");
                                        sob.TpObjectType = "Touch_SignalButtonOFF";
                                        sob.IsTargetSignal = true;
                                        StateHolder.Instance.AddStateObject(sob);
                                        sob.stateChanged += new StateObject.ChangeStateEventHandler(Sob_stateChanged);
                                        TPControls.TPSignalButton tsb = new TPControls.TPSignalButton(lo.Text, lo.ForeColor, lo.BackColor, sob,
                                            lo.SizeX, lo.SizeY, lo.PositionX, lo.PositionY,
                                            new TPControls.TPFont(lo.Font));
                                        pageHolder.AddControl(tsb);
                                        break;
                                    }
                            } //end switch
                        } //end foreach (MGObject lo in mp.LstObjects)
                        // Finalizes the page after its last control. AddSourceObjPageIndex is
                        // called once per page, after that page's source signals have been added.
                        pageHolder.FinalizePanel();
                        TouchPanel.TcpConnection.Instance.AddSourceObjPageIndex();
                    }
                    // Closes and drops the wait form before the break, so a later call creates a
                    // fresh one.
                    WaitFormWindow.Close();
                    WaitFormWindow = null;
                    break;
                }
            }
            else //if (parser.TouchConfig != null)
            {
                // No TouchConfig: returns false without building anything or showing the wait
                // form.
                return false;
            }
            return res;
        }
        /// <summary>
        /// Runs until a configuration file is available or the process ends, then loads the file
        /// and shows the page form. Returns whether the file was available and parsed.
        /// </summary>
        public bool StartApplication(bool targetPDA, Form SourceForm)
        {
            // Each pass of the outer loop checks for local files, then either runs the port
            // dialogs or reconnects with the saved port. It repeats while m_GoBackToUserDlgs is
            // set.
            do //repeat user dialogs until a correct config file is retrieved
            {
                //check if exists already a touch.cfg & touchpanel.ini file
                if (Util.HandleIniFile.GetInstance().SearchForConfigFile())
                {
                    if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                    {
                        Console.WriteLine("Search for INI file");
                    }
                    // The flag is set only when both the configuration file and the ini file are
                    // found. A configuration file alone leaves it as it was.
                    if (Util.HandleIniFile.GetInstance().SearchForIniFile())
                    {
                        if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                        {
                            Console.WriteLine("Configuration and INI file OK!");
                        }
                        //Config and Ini file are ok, retrieve Tcp info
                        m_localTouchConfigPresent = true;
                    }
                }
                else
                {
                    if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                    {
                        Console.WriteLine("Configuratoin file NOT present!");
                    }
                }
                // Reset on each pass so that only this pass's outcome can ask for another one.
                m_GoBackToUserDlgs = false;
                if (!m_localTouchConfigPresent)
                {
                    do
                    {
                        if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                        {
                            Console.WriteLine("Open port selection");
                        }
                        // Only the OK and Abort results are handled. Any other result changes no
                        // flag, so the inner loop repeats only if m_GoBackToPortDlg was already
                        // true.
                        SearchForMGForm SearchForMGDlg = SearchForMGForm.Instance;
                        if (Util.CoreDLL.Get_DEBUG_ENABLED() == true)
                        {
                            Console.WriteLine("Select the port number");
                        }

                        DialogResult userNotificationDlgResultValue = SearchForMGDlg.ShowDialog();

                        //Select Port dlg, can exit with 3 possibly values
                        if (userNotificationDlgResultValue == DialogResult.OK)
                        {
                            //connect to the target port
                            AckConnectionForm connectionOkDlg =
                                new AckConnectionForm(TouchPanel.TcpConnection.Instance.m_ConnectionName);
                            // Yes stores the connected port number in a new ini file and goes on
                            // to fetch the configuration. Any other answer resets the dialog's
                            // controller connection info, marks the configuration present and
                            // reopens the port dialog.
                            if (connectionOkDlg.ShowDialog() == DialogResult.Yes)
                            {
                                //proceed and Ini file, create directory
                                m_GoBackToPortDlg = false;
                                Util.HandleIniFile.GetInstance().StoreNewIniFileInfo(true,
                                    TouchPanel.TcpConnection.Instance.GetConnectedPortNr(),
                                    0);
                            }
                            else
                            {
                                m_GoBackToPortDlg = true;
                                m_localTouchConfigPresent = true;
                                SearchForMGForm.Instance.InizializeControllerConnectionInfo();
                            }
                            if (!m_GoBackToPortDlg)
                            {
                                // Fetches with false and 0, while the reconnect path passes true
                                // and the saved config key. Success takes the fetched path.
                                // Failure empties the path, closes the connection and reopens the
                                // port dialog.
                                if (m_GetFilesThread.RunGetConfFileThread(false, 0))
                                {
                                    m_configurationFilename = m_GetFilesThread.m_ConfigFilePath;
                                    m_localTouchConfigPresent = true;
                                }
                                else
                                {//go back to port selection dlg
                                    m_configurationFilename = String.Empty;
                                    m_localTouchConfigPresent = false;
                                    m_GoBackToPortDlg = true;
                                    TouchPanel.TcpConnection.Instance.CloseConnection(); //reset connection state
                                }
                            }
                        }
                        else if (userNotificationDlgResultValue == DialogResult.Abort)
                        {
                            // Abort ends the application: the flag is cleared and the current
                            // process is killed at once.
                            m_localTouchConfigPresent = false;

                            //shut down application
                            Process CurrentProcess = Process.GetCurrentProcess();
                            CurrentProcess.Kill();

                            //shut down application
                            Application.Exit();
                        }
                    }
                    while (m_GoBackToPortDlg);
                }
                else
                {
                    //attempt connection and retrive configuration files from MG
                    TouchPanel.TcpConnection.Instance.ConnectedToMg += new EventHandler(Instance_ConnectedToMg);
                    //connect
                    TouchPanel.TcpConnection.Instance.SetPortNumberAndConnect(Util.HandleIniFile.GetInstance().GetLastPortNumber());
                    // Waits for ConnectedToMg in 500 ms steps and gives up after 8 steps, about 4
                    // seconds. The loop only sleeps and reads the flag, so the handler must run
                    // during the connect call or on another thread.
                    while ((m_TcpConnected == false) && (m_ConnectTimedOut == false))
                    {
                        Thread.Sleep(500);
                        m_TimeOutCounter++;
                        if (m_TimeOutCounter >= 8)
                        {
                            m_ConnectTimedOut = true;
                        }
                    }

                    // Connected in time: the configuration is fetched with the saved config key.
                    // On failure the path is emptied and the outer loop runs again, repeating the
                    // local file check.
                    if (m_TcpConnected == true && m_ConnectTimedOut == false)
                    {
                        if (m_GetFilesThread.RunGetConfFileThread(true, Util.HandleIniFile.GetInstance().GetLastConfigKey()))
                        {
                            m_configurationFilename = m_GetFilesThread.m_ConfigFilePath;
                            m_localTouchConfigPresent = true;
                        }
                        else
                        {
                            //go back to port selection dlg
                            m_configurationFilename = String.Empty;
                            m_localTouchConfigPresent = false;
                            m_GoBackToUserDlgs = true;
                        }
                    }
                    else
                    {
                        // Timed out: while the retry count is below 6, the loop only counts the
                        // attempt, sleeps 500 ms and repeats, so it reconnects if the local files
                        // are still found. The seventh timeout resets the count, deletes the ini
                        // file and clears the connection progress display before the next pass
                        // repeats the file checks.
                        if (m_PowerUpConnectionRetries >= 6)
                        {
                            m_PowerUpConnectionRetries = 0;
                            m_GoBackToUserDlgs = true;
                            m_localTouchConfigPresent = false;
                            Util.HandleIniFile.GetInstance().DeleteIniFile();
                            TouchPanel.TcpConnection.Instance.CloseFormConnectionInProgress();
                            SearchForMGForm.Instance.HideConnectionProgress();
                            SearchForMGForm.Instance.SetConnectionProgress(0);
                            SearchForMGForm.Instance.InvalidateResult();
                        }
                        else
                        {
                            m_GoBackToUserDlgs = true;
                            m_PowerUpConnectionRetries++;
                            Thread.Sleep(500);
                        }
                    }
                    // Removing with a new delegate works because delegates with the same target
                    // and method compare equal. The flags and the poll counter are reset so the
                    // next attempt starts a fresh 4-second wait.
                    TouchPanel.TcpConnection.Instance.ConnectedToMg -= new EventHandler(Instance_ConnectedToMg);
                    m_TcpConnected = false;
                    m_ConnectTimedOut = false;
                    m_TimeOutCounter = 0;
                }
            }
            while (m_GoBackToUserDlgs);


            if (m_localTouchConfigPresent)
            {
                // Controls must exist before start-up is reported finished and the page form is
                // shown; a file that does not parse leaves start-up unfinished.
                m_localTouchConfigPresent = LoadAndParseConfigFile(m_configurationFilename);
            }
            if (m_localTouchConfigPresent)
            {
                // Mg_Touch StartUp Finished
                TouchPanel.TcpConnection.Instance.SetStartUpFinished();

                // The page form comes from the configuration holder that LoadAndParseConfigFile
                // filled.
                TPControls.TPPageForm pageForm = TPControls.ConfigurationHolder.Instance.PageForm;
                // When targetPDA is true the form is shown modally, so StartApplication returns
                // only after it closes. When false, the method returns right away with the form
                // open.
                if (targetPDA)
                {
                    pageForm.ShowDialog();
                }
                else
                {
                    pageForm.Show();
                }
            }
            // True only when a file was available and LoadAndParseConfigFile returned true.
            return m_localTouchConfigPresent;
        }
        /// <summary>
        /// Starts the 200 ms command lock. It creates a stopped timer, arms it for a single 200 ms
        /// shot (a period of -1 disables repeats) and sets DisableFunction.
        /// </summary>
        private void Disable_CMD_SetFunctionInput()
        {
            TimeoutCmd = new System.Threading.Timer(timeoutCommandTimer, null, Timeout.Infinite, Timeout.Infinite);
            TimeoutCmd.Change(200, -1);
            DisableFunction = true;
        }
        /// <summary>
        /// Timer callback on a thread-pool thread. It stops TimeoutCmd as it is when the callback
        /// runs, which is the most recently created timer, and lifts the lock.
        /// </summary>
        public void timeoutCommandTimer(object state)
        {
            TimeoutCmd.Change(Timeout.Infinite, Timeout.Infinite);
            DisableFunction = false;
        }
        /// <summary>
        /// Handles stateChanged on target objects. It looks up the object by key and, by its
        /// TpObjectType, sends function inputs or parameter values over the connection. It also
        /// updates a mirror object keyed "1," plus signal plus ",0". Missing or non-target objects
        /// are ignored.
        /// </summary>
        private void Sob_stateChanged(string signal, string parNum, StateDigital digitalState, double analinkValue, string carHeatingParameters)
        {
            //Target state has changed, execute action
            //Function block commando or error handling from MG
            UInt32[] paraValue = new UInt32[2];
            // Every exception in the handler is logged and goes no further. A malformed signal key
            // or a failed conversion sends nothing.
            try
            {
            StateObject sob = StateHolder.Instance.GetStateObject(signal);
            //only react on target signals
            if (sob != null)
            {
                if (sob.IsTargetSignal == true)
                {
                    switch (sob.TpObjectType)
                    {
                            default:
                                break;
                        case "Touch_SignalButton":
                            {
                                string sig1;
                                // Mirror key: for signal "25", sig1 is "1,25,0". It is built
                                // before the split below, so for signal "25,3" it is "1,25,3,0".
                                sig1 = "1," + signal + ",0";
                                if (DisableFunction == false)
                                {
                                    // The lock is set before sending, so a second press within 200
                                    // ms sends nothing; the 150 ms pulse below ends inside that
                                    // window.
                                    Disable_CMD_SetFunctionInput();
                                    // Only the part before the first comma is sent as the function
                                    // id. Input 0 gets true and then false 150 ms later, and the
                                    // sleep blocks this thread in between.
                                    if (signal.Split(',').Length != 1)
                                    {
                                        signal = signal.Split(',')[0];
                                    }
                                    TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                        System.Convert.ToUInt32(signal), 0u, true);
                                    Thread.Sleep(150);
                                    TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                        System.Convert.ToUInt32(signal), 0u, false);
                                    // Flips the mirrored state: ON becomes OFF, and OFF or any
                                    // other state becomes ON. Nothing happens when the key is
                                    // absent.
                                    if (StateHolder.Instance.DicStateObjects.ContainsKey(sig1))
                                    {
                                        if (StateHolder.Instance.DicStateObjects[sig1].DigitalState == StateDigital.ON)
                                        {
                                            StateHolder.Instance.DicStateObjects[sig1].DigitalState = StateDigital.OFF;
                                        }
                                        else
                                        {
                                            StateHolder.Instance.DicStateObjects[sig1].DigitalState = StateDigital.ON;
                                        }
                                    }
                                }
                                break;
                            }
                            case "Touch_SignalImage":
                            {
                                // Signal images send the new state to the function input only for
                                // ON or OFF; any other state sends nothing. A returned first
                                // element of 1 is reported through SetErrorFromExternal.
                                string sigif = "1," + signal + ",0";
                                UInt32 iTargetSignalFxID = 0;

                                if (sob.SubSignal != 0)
                                {
                                    // Sub-element targets carry the offset key, so subtracting
                                    // FxIdOffset gives the function id: 10025 minus 10000 is 25,
                                    // sent with input SubSignal. A non-numeric key makes Convert
                                    // throw, and the catch logs it.
                                    iTargetSignalFxID = System.Convert.ToUInt32(signal) - sob.FxIdOffset;
                                    if (digitalState == StateDigital.ON)
                                    {
                                        paraValue = TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                            iTargetSignalFxID, sob.SubSignal, true);
                                        if (paraValue[0] == 1)
                                        {
                                            TouchPanel.TcpConnection.Instance.SetErrorFromExternal();
                                        }
                                    }
                                    else if (digitalState == StateDigital.OFF)
                                    {
                                        paraValue = TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                            iTargetSignalFxID, sob.SubSignal, false);
                                        if (paraValue[0] == 1)
                                        {
                                            TouchPanel.TcpConnection.Instance.SetErrorFromExternal();
                                        }
                                    }
                                }
                                else
                                {
                                    // Plain targets send the key itself as the function id with
                                    // SubSignal as the input, so key "25" with SubSignal 0 sends
                                    // function 25, input 0.
                                    if (digitalState == StateDigital.ON)
                                    {
                                        paraValue = TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                            System.Convert.ToUInt32(signal), sob.SubSignal, true);
                                        if (paraValue[0] == 1)
                                        {
                                            TouchPanel.TcpConnection.Instance.SetErrorFromExternal();
                                        }
                                    }
                                    else if (digitalState == StateDigital.OFF)
                                    {
                                        paraValue = TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                            System.Convert.ToUInt32(signal), sob.SubSignal, false);
                                        if (paraValue[0] == 1)
                                        {
                                            TouchPanel.TcpConnection.Instance.SetErrorFromExternal();
                                        }
                                    }
                                }
                                // When a mirror object exists, the function state is read back. A
                                // first element of 0 means success, and then a second element of 1
                                // sets ON and any other value sets OFF. A non-zero first element
                                // is reported as an error.
                                if (StateHolder.Instance.DicStateObjects.ContainsKey(sigif))
                                {
                                    paraValue = TouchPanel.TcpConnection.Instance.CMD_GetFunctionState(System.Convert.ToUInt32(signal));
                                    if (paraValue[0] == 0)
                                    {
                                        if (paraValue[1] == 1)
                                        {
                                            StateHolder.Instance.DicStateObjects[sigif].DigitalState = StateDigital.ON;
                                        }
                                        else
                                        {
                                            StateHolder.Instance.DicStateObjects[sigif].DigitalState = StateDigital.OFF;
                                        }
                                    }
                                    else
                                    {
                                        TouchPanel.TcpConnection.Instance.SetErrorFromExternal();
                                    }
                                }
                                break;
                            }
                        case "Touch_ValueSet":
                            {
                                string functionId;
                                string index;
                                string parameterNumber;
                                // The key is split at its first and last comma: "12,3,4" gives
                                // function id 12, index 3 and parameter 4. A key with fewer than
                                // two commas makes Remove throw, and the catch logs it.
                                functionId = sob.Signal.Remove(sob.Signal.IndexOf(","), sob.Signal.Length - sob.Signal.IndexOf(","));
                                index = sob.Signal.Remove(0, sob.Signal.IndexOf(",") + 1);
                                index = index.Remove(index.LastIndexOf(","), index.Length - index.LastIndexOf(","));
                                parameterNumber = sob.Signal.Remove(0, sob.Signal.LastIndexOf(",") + 1);
                                // The analog value is cast to int, which drops the fraction toward
                                // zero: 21.7 sends 21 and -3.9 sends -3.
                                TouchPanel.TcpConnection.Instance.CMD_SetParamValue(System.Convert.ToUInt32(functionId),
                                                        System.Convert.ToUInt32(index),
                                                        System.Convert.ToUInt32(parameterNumber),
                                                        (int)analinkValue);
                                break;
                            }
                            case "Touch_ValueSetCarHeating":
                            {
                                string functionId;
                                string index;
                                string parameterNumber;
                                functionId = sob.Signal.Remove(sob.Signal.IndexOf(","), sob.Signal.Length - sob.Signal.IndexOf(","));
                                index = sob.Signal.Remove(0, sob.Signal.IndexOf(",") + 1);
                                index = index.Remove(index.LastIndexOf(","), index.Length - index.LastIndexOf(","));
                                parameterNumber = sob.Signal.Remove(0, sob.Signal.LastIndexOf(",") + 1);
                                // Same key split as Touch_ValueSet, but the car heating parameter
                                // string is sent in place of the analog value.
                                TouchPanel.TcpConnection.Instance.CMD_SetMultipleFunctionValue(
                                    System.Convert.ToUInt32(functionId),
                                    System.Convert.ToUInt32(index),
                                    System.Convert.ToUInt32(parameterNumber),
                                    carHeatingParameters);
                                break;
                            }
                        case "Touch_SignalButtonON":
                        case "Touch_SignalButtonOFF":
                            {
                                // ON and OFF buttons set function inputs 0, 1 and 2 together,
                                // chosen by parNum and the mirrored state, and then flip the
                                // mirror. Any parNum other than "0" or "1" does nothing. For
                                // parNum "0", a mirror that is ON sends false, false, false;
                                // otherwise the inputs get true, false, true.
                                if (parNum.Equals("0"))
                                {
                                    string sig1;
                                    sig1 = "1," + signal + ",0";

                                    if (DisableFunction == false)
                                    {
                                        Disable_CMD_SetFunctionInput();
                                        // Inputs are sent only when the mirror object exists, but
                                        // the 200 ms lock has already been set either way.
                                        if (StateHolder.Instance.DicStateObjects.ContainsKey(sig1))
                                        {
                                            if (StateHolder.Instance.DicStateObjects[sig1].DigitalState == StateDigital.ON)
                                            {
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 0u, false);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 1u, false);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 2u, false);
                                            }
                                            else
                                            {
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 0u, true);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 1u, false);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 2u, true);
                                            }
                                        }
                                        // Same flip as in Touch_SignalButton: ON becomes OFF, and
                                        // anything else becomes ON.
                                        if (StateHolder.Instance.DicStateObjects.ContainsKey(sig1))
                                        {
                                            if (StateHolder.Instance.DicStateObjects[sig1].DigitalState == StateDigital.ON)
                                            {
                                                StateHolder.Instance.DicStateObjects[sig1].DigitalState = StateDigital.OFF;
                                            }
                                            else
                                            {
                                                StateHolder.Instance.DicStateObjects[sig1].DigitalState = StateDigital.ON;
                                            }
                                        }
                                    }
                                }
                                else if (parNum.Equals("1"))
                                {
                                    // For parNum "1", a mirror that is ON sends false, true, true;
                                    // otherwise all three inputs get false. The calls go out in
                                    // input order, and their results are not checked.
                                    string sig0;
                                    sig0 = "1," + signal + ",0";

                                    if (DisableFunction == false)
                                    {
                                        Disable_CMD_SetFunctionInput();
                                        if (StateHolder.Instance.DicStateObjects.ContainsKey(sig0))
                                        {
                                            if (StateHolder.Instance.DicStateObjects[sig0].DigitalState == StateDigital.ON)
                                            {
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 0u, false);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 1u, true);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 2u, true);
                                            }
                                            else
                                            {
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 0u, false);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 1u, false);
                                                TouchPanel.TcpConnection.Instance.CMD_SetFunctionInput(
                                                    System.Convert.ToUInt32(signal), 2u, false);
                                            }
                                        }
                                        if (StateHolder.Instance.DicStateObjects.ContainsKey(sig0))
                                        {
                                            if (StateHolder.Instance.DicStateObjects[sig0].DigitalState == StateDigital.ON)
                                            {
                                                StateHolder.Instance.DicStateObjects[sig0].DigitalState = StateDigital.OFF;
                                            }
                                            else
                                            {
                                                StateHolder.Instance.DicStateObjects[sig0].DigitalState = StateDigital.ON;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    } //end switch
                } 
            }
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("Sob_stateChanged", ex.ToString());
            }
        }

        /// <summary>
        /// Raised by the connection once it connects. It only sets the flag that the wait loop in
        /// StartApplication polls.
        /// </summary>
        private void Instance_ConnectedToMg(object sender, EventArgs e)
        {
            m_TcpConnected = true;
        }

        /// <summary>
        /// Path used for the next parse. It keeps the constructor's default until StartApplication
        /// stores a fetched path, or an empty string after a failed fetch.
        /// </summary>
        public string ConfigurationFilename
        {
            get { return m_configurationFilename; }
            set { m_configurationFilename = value; }
        }
    }
}
