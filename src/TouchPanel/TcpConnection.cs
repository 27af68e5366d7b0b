#region using

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using ZalleRix;
using System.Diagnostics;
using System.Reflection;
using TPForms;
using CGTouchPanel.TPForm;
using TPControls;
using Util;
using TouchPanel.CommonData;
using Common;

#endregion

namespace TouchPanel
{
    /// <summary>
    /// Meant to be used through Instance or GetInstance; the public constructor only gets a logger,
    /// so an object made with new does nothing until StartMgConnectionThread is called on it.
    /// </summary>
    public class TcpConnection
    {
        #region Test constants

        private const int CommandWaitDelay = 1;
        private const int VariablesToRead = 50;

        #endregion

        #region private members

        /// <summary>
        /// Logger for this type; the main loop writes to it when it starts a reconnect after
        /// errors.
        /// </summary>
        private readonly Util.Log m_log;
        /// <summary>
        /// The single shared object, created lazily by Instance or GetInstance together with its
        /// connection thread.
        /// </summary>
        private static volatile TcpConnection m_instance = null;
        /// <summary>
        /// Lock taken by Instance around the null check and creation, so two first callers cannot
        /// both create an object and start two threads.
        /// </summary>
        private static object m_syncObj = new object();
        
        /// <summary>
        /// Address of the endpoint that answered the UDP search; CreateConnection opens the TCP
        /// stream to it.
        /// </summary>
        private string m_IpAddrFromUdp = "";
        /// <summary>
        /// Text that follows the "TouchScreen:" prefix in the answer; it keeps "No Connection"
        /// until the first answer, and CloseConnection does not reset it.
        /// </summary>
        public string m_ConnectionName = "No Connection";
        /// <summary>
        /// Sending socket, bound to any local address on m_UdpSendPortNumber; rebuilt on every
        /// TryConnect round.
        /// </summary>
        private UdpClient m_SendConfigUdpData = null;
        /// <summary>
        /// Receiving socket, bound on m_UdpReceivePortNumber; the timeout timer closes it to end a
        /// blocking Receive.
        /// </summary>
        private UdpClient m_WaitForMgUdpData = null;
        /// <summary>
        /// Starts as any address and port 0; Receive overwrites it with the address and port of the
        /// sender of the answer.
        /// </summary>
        private IPEndPoint m_MgIpEndPoint = null;   //Ip/Port found connected to MG (ex ip::any)
        /// <summary>
        /// Target of the search datagram: the address in the MgSearchAddress setting on the send
        /// port.
        /// </summary>
        private IPEndPoint m_SendEndPoint = null;

        /// <summary>
        /// Source port of the UDP answer, reused as the TCP port, so the server must answer from
        /// the port it listens on.
        /// </summary>
        private int m_PortNumberFromUdp = 0;
        /// <summary>
        /// Set by SetPortNumberAndConnect; 0 until then, and GetConnectedPortNr returns it.
        /// </summary>
        private int m_UdpSendPortNumber = 0;
        /// <summary>
        /// Always one above the send port: a send port of 4000 gives a receive port of 4001.
        /// </summary>
        private int m_UdpReceivePortNumber = 0;
        
        /// <summary>
        /// TCP client made in CreateConnection; the stream, writer and reader below all sit on it
        /// and are closed with it in CloseConnection.
        /// </summary>
        private TcpClient m_Client = null;
        private NetworkStream m_TargetStream = null;

        /// <summary>
        /// Writer and reader share one stream, so a request and its reply must not be interleaved
        /// with another command; m_TlgrInProgress keeps them apart.
        /// </summary>
        private BinaryWriter m_BinWriter = null;
        private BinaryReader m_BinReader = null;

        /// <summary>
        /// Background thread running MgConnectionMainThread; a new one is made on each
        /// StartMgConnectionThread call.
        /// </summary>
        private Thread m_MgConnectionThread = null;
        /// <summary>
        /// True while a command owns the stream. Check_for_pending_telegrams sets it and the CMD_
        /// methods clear it; an exception out of CMD_GetMultipleFunctionValue leaves it set until
        /// the main loop's catch clears it.
        /// </summary>
        private static volatile bool m_TlgrInProgress = false;
        // Taken while a thread waits for the line and claims it, so two threads never both do.
        private static object m_TlgrSyncObj = new object();
        /// <summary>
        /// When true the main loop skips polling and goes to its reconnect branch; set by failed
        /// connects, failed alive telegrams, exceptions, SetErrorFromExternal and
        /// CommandTimeOutEventHandler, and cleared by CloseConnection and StartMgConnectionThread.
        /// </summary>
        private bool m_CommErrors = false;
        /// <summary>
        /// Condition of the main loop; it turns false only when the reconnect retries are used up.
        /// </summary>
        private bool m_RunConnection = false;
        /// <summary>
        /// True once the TCP stream is open; chooses between the connect branch and the polling
        /// branch of the main loop.
        /// </summary>
        private bool m_ConnectionEstablished = false;
        /// <summary>
        /// Request for the main loop to run TryConnect; set by SetPortNumberAndConnect and by the
        /// reconnect branch, cleared by CloseConnection. It stays true after a success, but
        /// m_ConnectionEstablished then keeps the loop from searching again.
        /// </summary>
        private bool m_ConnectCommand = false;

        //Counter for begin of each page - the last index of objects
        private List<string> m_SourceObjects = new List<string>();
        /// <summary>
        /// One entry per AddSourceObjPageIndex call: 0 when no object was added yet, otherwise the
        /// index of the last object added.
        /// </summary>
        private List<int> m_SourceObjPageIndex = new List<int>();

        /// <summary>
        /// Index on the current page of the next object to put in a packet; it wraps to
        /// m_SourceObjCounterLow past the last object and can be moved by NewCounterIndex.
        /// </summary>
        private int m_SourceObjCounter = 0;
        /// <summary>
        /// Index the counter wraps back to; set to 0 whenever the polled page changes.
        /// </summary>
        private int m_SourceObjCounterLow = 0;
        /// <summary>
        /// Index of the last object on the polled page; the main loop recomputes it as Count - 1 on
        /// every pass, and GetNewPointer scans up to it.
        /// </summary>
        private int m_SourceObjCounterHigh = 0;

        /// <summary>
        /// Page whose objects are polled; after each round it follows
        /// ConfigurationHolder.Instance.m_CurrentPage.
        /// </summary>
        private int m_PageNumberToGetSourceObjFor = 0;
        /// <summary>
        /// Wait window shown while the configuration is not yet parsed; the first polling pass
        /// closes it.
        /// </summary>
        private CGTouchPanel.TPForm.WaitForm WaitFormWindow;
        /// <summary>
        /// Reconnects made since the link was last seen up; the polling branch resets it to 0. With
        /// the check below it allows two reconnect cycles, and a failure after the second ends the
        /// main loop.
        /// </summary>
        private uint m_ReconectRetries = 0;

        /// <summary>
        /// Set by SetStartUpFinished; until then the loop shows the wait window instead of polling,
        /// skips alive checks and does not reconnect after errors.
        /// </summary>
        private bool m_TpHasParsedConfFile = false;
        /// <summary>
        /// While true, every connect attempt opens the progress window; DontShowWaitFormAtStartup
        /// clears it, and after that the main loop's catch also closes the progress window.
        /// </summary>
        private bool ShowConnectionWaitAtStartUp = true;
        /// <summary>
        /// -1 means no jump; the set commands store the page index of the object they changed, and
        /// the next polling round restarts there so the new value is read back soon.
        /// </summary>
        private int NewCounterIndex = -1;

        /// <summary>
        /// Set when a connect fails while the search form is hidden, so the next attempt shows the
        /// progress window; cleared when that window is closed and after errors.
        /// </summary>
        private bool ShowConnectionWait = false;
        /// <summary>
        /// One-shot timer created disabled in StartMgConnectionThread; TryConnect arms it around
        /// each blocking Receive and MgCommTimeOutEvent is its callback.
        /// </summary>
        private System.Threading.Timer m_MgCommTimeOutTimer = null;
        /// <summary>
        /// Set by CMD_GetConfigDir and during a file download, cleared only at the end of
        /// CMD_GetTouchPanelFile; a watchdog expiry while it is set relaunches the program.
        /// </summary>
        private bool DownloadFileInProgress = false;
        /// <summary>
        /// Calls to InserisciOggettoPerRichiesta for the packet being built, duplicates included;
        /// reset to 0 after each packet is sent.
        /// </summary>
        private int IndiceOggettoPerRichiestaInserito = 0;

        /// <summary>
        /// Dispatcher that gets TX, RX and controller time messages; set in
        /// StartMgConnectionThread, and the CMD_ methods use it with no null check, so that method
        /// must run before any command.
        /// </summary>
        private Common.CustomDispatcher _cDisp;
        /// <summary>
        /// Watchdog ticks, one per loop of about 50 ms; at 300 (about 15 s) the watchdog fires.
        /// Traffic sets it back to 0 through Reset_WatchDog_Comunication.
        /// </summary>
        public int WatchDogTimer_Comunication = 0;
        /// <summary>
        /// While true the watchdog stops counting but keeps its current value.
        /// </summary>
        public bool BlockWatchDog = false;

        /// <summary>
        /// Created on the first successful connect and never replaced, so only one watchdog runs.
        /// </summary>
        private Thread m_WatchDog_ComunicationThread = null;
        
        /// <summary>
        /// Not null while the thread that shows the progress window runs;
        /// OpenFormConnectionInProgress returns early in that case, so only one such window exists.
        /// </summary>
        private Thread ConnectionInProgressThread = null;

        #endregion

        #region public members

        /// <summary>
        /// Raised by TryConnect once the TCP stream is open, on the connection thread.
        /// </summary>
        public event EventHandler ConnectedToMg;
        public event EventHandler ComunicationTimeout;
        /// <summary>
        /// Raised from the main loop's catch, on the connection thread, after m_CommErrors is set.
        /// </summary>
        public event EventHandler CommunicationError;

        //list of string to manage a multiple request
        public List<string> multipleData = new List<string>();

        //All the request in a packet
        public int MaxRequestForPacket = 50;

        /// <summary>
        /// Polling rounds since the last alive telegram; one is sent once it reaches 20, and 0
        /// follows. It starts at 65 and is set back to 65 after errors, so the first round after
        /// start or after an error sends one at once.
        /// </summary>
        private int RequestThreshold = 65;

        /// <summary>
        /// Read only as zero or not zero: OpenFormConnectionInProgress sets it to 10000, and 0
        /// tells the progress thread to close its window.
        /// </summary>
        private int WindowTimeout = 10000;

        
        #endregion

        #region constructor
        /// <summary>
        /// Does not start the connection thread or the timer; StartMgConnectionThread does, and
        /// Instance and GetInstance call it.
        /// </summary>
        public TcpConnection()
        {
            m_log = LogManager.GetLogger(GetType());
        }

        #endregion

        #region public methods

        /// <summary>
        /// Creates the object and starts its connection thread on first access, under m_syncObj;
        /// later calls return the same object.
        /// </summary>
        public static TcpConnection Instance
        {
            get
            {
                lock (m_syncObj)
                {
                    if (m_instance == null)
                    {
                        m_instance = new TcpConnection();
                        m_instance.StartMgConnectionThread();
                    }
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Same lazy creation as Instance, but it locks on the type object instead of m_syncObj.
        /// </summary>
        public static TcpConnection GetInstance()
        {
            lock (typeof(TcpConnection))
            {
                if (m_instance == null)
                {
                    m_instance = new TcpConnection();
                    m_instance.StartMgConnectionThread();
                }
            }

            return m_instance;
        }

        /// <summary>
        /// Drops any current link first, which also clears the error and connected flags, then
        /// stores the ports and asks the main loop to search; the search runs on the connection
        /// thread, not here. A port of 4000 sends on 4000 and listens on 4001.
        /// </summary>
        public void SetPortNumberAndConnect(int Port)
        {
            CloseConnection();
            m_UdpSendPortNumber = Port;
            m_UdpReceivePortNumber = m_UdpSendPortNumber + 1;
            m_ConnectCommand = true;
        }

        /// <summary>
        /// Runs up to TryCounter rounds; each one rebuilds the UDP sockets, sends the search
        /// datagram and waits up to timeoutLimit ms for an answer that starts with "TouchScreen:",
        /// then opens TCP to the sender. It returns true at the first TCP success and false after
        /// the last round. With the (9, 1500) used by the main loop, a search that gets no answer
        /// lasts at least about 9 × 1.55 s, roughly 14 s.
        /// </summary>
        private bool TryConnect(int TryCounter, int timeoutLimit)
        {
            int i = 0;
            bool bTimeOut = false;
            Byte[] receivedData = null;

            while (i < TryCounter)
            {
                i++;

                //Incremento della progress bar
                TPForms.SearchForMGForm.Instance.SetConnectionProgress(i);

                // Closes the previous round's sockets before rebinding the same fixed ports;
                // without this the new bind would find the port in use.
                ReleaseUDP_Resource();
                Application.DoEvents();
                Thread.Sleep(50); //Snack: so the UDP thread is open for all the trys 
                m_SendConfigUdpData = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpSendPortNumber));
                m_SendEndPoint = new IPEndPoint(IPAddress.Parse(TouchPanel.Properties.Settings.Default.MgSearchAddress), m_UdpSendPortNumber);
                m_WaitForMgUdpData = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpReceivePortNumber));
                m_MgIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                // The same ASCII command text goes out in every round; the server's answer is
                // recognised only by its "TouchScreen:" prefix below.
                Byte[] ConnectCommand = System.Text.Encoding.ASCII.GetBytes("TouchScreen MG Connect");

                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Send new UDP packet, attempt number: " + i.ToString());
                }

                // A failed send is only logged; the round still waits for an answer and ends as a
                // timeout.
                try
                {
                    m_SendConfigUdpData.Send(ConnectCommand, ConnectCommand.Length, m_SendEndPoint);
                }
                catch
                {
                    if (CoreDLL.Get_DEBUG_ENABLED())
                    {
                        Console.WriteLine("Error on Send");
                    }
                }

                // Arms the timer once; if no datagram arrives in timeoutLimit ms,
                // MgCommTimeOutEvent closes the UDP sockets and the blocking Receive below throws,
                // which the catch treats as a timeout.
                m_MgCommTimeOutTimer.Change(timeoutLimit, -1);

                try
                {
                    receivedData = m_WaitForMgUdpData.Receive(ref m_MgIpEndPoint);
                    if (CoreDLL.Get_DEBUG_ENABLED())
                    {
                        Console.WriteLine("New data received!");
                    }
                    bTimeOut = false;
                }
                catch
                {
                    if (CoreDLL.Get_DEBUG_ENABLED())
                    {
                        Console.WriteLine("Timeout error or data error");
                    }
                    Application.DoEvents();
                    bTimeOut = true;
                }

                // Disarms the timer after each wait so it cannot fire later and close the sockets
                // of a round that got its answer.
                m_MgCommTimeOutTimer.Change(-1, -1);

                if (bTimeOut == false)
                {
                    // Decodes with the system default code page; the prefix test below only needs
                    // its ASCII part.
                    string tmpData = System.Text.Encoding.Default.GetString(receivedData, 0, receivedData.Length);

                    if (tmpData.StartsWith("TouchScreen:"))
                    {
                        m_ConnectionName = tmpData.Remove(0, 12);

                        m_IpAddrFromUdp = m_MgIpEndPoint.Address.ToString();
                        // TCP goes to the same address and port the answer came from.
                        m_PortNumberFromUdp = m_MgIpEndPoint.Port;

                        if (CoreDLL.Get_DEBUG_ENABLED())
                        {
                            Console.WriteLine("Open TCP connection");
                        }

                        // A failed TCP connect does not end the search; the loop goes on to its
                        // next round.
                        if (CreateConnection(m_IpAddrFromUdp, m_PortNumberFromUdp))
                        {
                            RaiseConnectedToMgEvent();

                            if (CoreDLL.Get_DEBUG_ENABLED())
                            {
                                Console.WriteLine("TCP connection success");
                            }
                            return true;
                        }

                        if (CoreDLL.Get_DEBUG_ENABLED())
                        {
                            Console.WriteLine("TCP connection failed");
                        }
                    }
                }

                // Cleared so a timeout in the next round cannot reuse this round's answer.
                receivedData = null;
            }
            return false;
        }

        /// <summary>
        /// Connects synchronously to the given address and port and, when the socket reports
        /// connected, builds the stream, writer and reader, sets m_ConnectionEstablished and stores
        /// the address as the controller name. Any exception, from parsing or from connecting,
        /// returns false with the flag cleared.
        /// </summary>
        private bool CreateConnection(string IpAddress, int PortNumber)
        {
            bool bRet = false;
            IPAddress tmpAddr = null;

            try
            {
                tmpAddr = IPAddress.Parse(IpAddress);
                m_Client = new TcpClient();
                m_Client.Connect(tmpAddr, PortNumber);

                if (m_Client.Client.Connected)
                {
                    m_TargetStream = m_Client.GetStream();
                    m_BinWriter = new BinaryWriter(m_TargetStream);
                    m_BinReader = new BinaryReader(m_TargetStream);
                    m_ConnectionEstablished = true;
                    bRet = true;

                    TouchPanel.CommonData.CommonDataInfo.Instance.SetControllerName(tmpAddr.ToString());
                }
            }
            catch
            {
                bRet = false;
                m_ConnectionEstablished = false;
                // The socket of a failed connect is released before the next try makes another.
                if (m_Client != null)
                {
                    m_Client.Close();
                    m_Client = null;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Clears the connect request, the connected flag and the error flag first, so the main
        /// loop neither polls nor reconnects until asked again, then closes the TCP reader, writer,
        /// stream and client and the UDP sockets. It returns false only if a close throws, and
        /// objects after that point stay open. It stops neither the connection thread nor the
        /// watchdog.
        /// </summary>
        public bool CloseConnection()
        {
            try
            {
                //Closing tokens
                m_ConnectCommand = false;
                m_ConnectionEstablished = false;
                m_CommErrors = false;

                //TCP objects
                if (m_BinReader != null)
                {
                    m_BinReader.Close();
                    m_BinReader = null;
                }

                if (m_BinWriter != null)
                {
                    m_BinWriter.Close();
                    m_BinWriter = null;
                }

                if (m_TargetStream != null)
                {
                    m_TargetStream.Close();
                    m_TargetStream = null;
                }

                if (m_Client != null)
                {
                    m_Client.Close();
                    m_Client = null;
                }

                //UDP objects
                if (m_SendConfigUdpData != null)
                {
                    m_SendConfigUdpData.Close();
                    m_SendConfigUdpData = null;
                }

                if (m_SendEndPoint != null)
                {
                    m_SendEndPoint = null;
                }

                if (m_WaitForMgUdpData != null)
                {
                    m_WaitForMgUdpData.Close();
                    m_WaitForMgUdpData = null;
                }

                if (m_MgIpEndPoint != null)
                {
                    m_MgIpEndPoint = null;
                }


                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the UDP send port last given to SetPortNumberAndConnect, or 0 before any call.
        /// </summary>
        public int GetConnectedPortNr()
        {
            return m_UdpSendPortNumber;
        }

        /// <summary>
        /// Once the list is not empty, the main loop polls page objects instead of only sending
        /// alive telegrams.
        /// </summary>
        public void AddSourceSignalToList(string NewSignal)
        {
            m_SourceObjects.Add(NewSignal);
        }

        /// <summary>
        /// With no objects yet it records 0 and moves the polled page on by one; otherwise it
        /// records the index of the last object added and sets m_SourceObjCounterHigh to the object
        /// count of the polled page, a value the main loop later replaces with Count - 1.
        /// </summary>
        public void AddSourceObjPageIndex()
        {
            if (m_SourceObjects.Count == 0)
            {
                m_SourceObjPageIndex.Add(0);
                m_PageNumberToGetSourceObjFor++;
            }
            else
            {
                m_SourceObjPageIndex.Add(m_SourceObjects.Count - 1);
                m_SourceObjCounterHigh = ZalleRix.ObjectListOnPage.Instance.Pages[m_PageNumberToGetSourceObjFor].Count;
            }
        }

        /// <summary>
        /// Blocks the caller for half a second, then lets the main loop start polling, alive checks
        /// and reconnects.
        /// </summary>
        public void SetStartUpFinished()
        {
            Thread.Sleep(500);
            m_TpHasParsedConfFile = true;
        }

        #endregion

        #region Raise Events

        /// <summary>
        /// Handlers run on the connection thread; the null check covers an event with no
        /// subscribers.
        /// </summary>
        private void RaiseConnectedToMgEvent()
        {
            if (ConnectedToMg != null)
            {
                ConnectedToMg(this, new EventArgs());
            }
        }

        /// <summary>
        /// Disarms the timeout timer before the handlers run.
        /// </summary>
        private void RaiseCommunicationTimeoutEvent()
        {
            m_MgCommTimeOutTimer.Change(-1, -1);
            ComunicationTimeout(this, new EventArgs());
        }

        private void RaiseCommunicationErrorEvent()
        {
            if (CommunicationError != null)
            {
                CommunicationError(this, new EventArgs());
            }
        }

        #endregion

        #region UDP Comunication protocol

        /// <summary>
        /// Closes both UDP sockets and forgets both endpoints; TryConnect calls it before each
        /// round and the timeout callback calls it to end a blocking Receive.
        /// </summary>
        public void ReleaseUDP_Resource()
        {
            if (m_SendConfigUdpData != null)
            {
                m_SendConfigUdpData.Close();
                m_SendConfigUdpData = null;
            }


            if (m_WaitForMgUdpData != null)
            {
                m_WaitForMgUdpData.Close();
                m_WaitForMgUdpData = null;
            }

            if (m_MgIpEndPoint != null)
            {
                m_MgIpEndPoint = null;
            }

            if (m_SendEndPoint != null)
            {
                m_SendEndPoint = null;
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread; closing the receiving socket makes the
        /// pending Receive in TryConnect throw, so the round ends as a timeout.
        /// </summary>
        public void MgCommTimeOutEvent(Object state)
        {
            m_MgCommTimeOutTimer.Change(-1, -1);
            if (CoreDLL.Get_DEBUG_ENABLED())
            {
                Console.WriteLine("TCP Comunication timeout event");
            }
            ReleaseUDP_Resource();
        }

        #endregion

        #region WatchDog comunication

        /// <summary>
        /// Sets the counter back to 0; called at each polling pass, after each packet and after
        /// each download chunk.
        /// </summary>
        public void Reset_WatchDog_Comunication()
        {
            if (CoreDLL.Get_DEBUG_ENABLED())
            {
                Console.WriteLine("Comunication watchdog reset");
            }
            WatchDogTimer_Comunication = 0;
        }

        /// <summary>
        /// Starts the watchdog only the first time; later connects find the thread already running
        /// and do nothing.
        /// </summary>
        private void Start_WatchDogTimer_Comunication()
        {
            if (m_WatchDog_ComunicationThread == null)
            {
                m_WatchDog_ComunicationThread = new Thread(new ThreadStart(WatchDog_Comunication_Thread));
                m_WatchDog_ComunicationThread.Name = "Comunication Thread watch dog";
                m_WatchDog_ComunicationThread.Priority = ThreadPriority.Normal;
                // Ends with the program's main window, as the connection thread does.
                m_WatchDog_ComunicationThread.IsBackground = true;
                m_WatchDog_ComunicationThread.Start();
                WatchDogTimer_Comunication = 0;
            }
        }

        /// <summary>
        /// Counts about every 50 ms and, at 300 ticks, acts: during a download it starts a new
        /// process from the executing assembly's file and kills this one; otherwise it closes the
        /// connection. CloseConnection clears the connect request and the error flag, so a command
        /// then fails on the closed stream and its error leads to reconnecting, while an idle loop
        /// waits for a new connect request.
        /// </summary>
        private void WatchDog_Comunication_Thread()
        {
            if (CoreDLL.Get_DEBUG_ENABLED())
            {
                Console.WriteLine("Comunication watchdog start");
            }
            while (true)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                if (!BlockWatchDog)
                    WatchDogTimer_Comunication++;

                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Comunication watchdog Timer =" + WatchDogTimer_Comunication);
                }

                // 300 ticks of 50 ms is about 15 s without traffic, plus the time spent in each
                // loop.
                if (WatchDogTimer_Comunication >= 300)
                {
                    if (DownloadFileInProgress)
                    {

                        WatchDogTimer_Comunication = 0;
                        if (CoreDLL.Get_DEBUG_ENABLED())
                        {
                            Console.WriteLine("Timeout on file downloading!!!");
                        }

                        //Riparte l'applicativo di TP
                        Process CurrentProcess = Process.GetCurrentProcess();
                        Assembly CurrentAssembly = Assembly.GetExecutingAssembly();
                        string CurrentFolder = CurrentAssembly.Location;
                        Process Myprocess = new System.Diagnostics.Process();
                        Myprocess.StartInfo.FileName = CurrentFolder;
                        Myprocess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        Myprocess.Start();
                        CurrentProcess.Kill();
                    }
                    CloseConnection();

                    if (CoreDLL.Get_DEBUG_ENABLED())
                    {
                        Console.WriteLine("Watch Dog timer expired");
                    }
                    WatchDogTimer_Comunication = 0;
                }
            }
        }

        #endregion

        #region Standard MG/TCP function and Commands

        /// <summary>
        /// Subscribes to the dispatcher once, then creates and starts the connection thread and a
        /// disabled timeout timer. Each call makes a new thread and a new timer, so calling it on
        /// an object that already runs would leave two loops sharing the same fields.
        /// </summary>
        public void StartMgConnectionThread()
        {
            //This is the communication manager thread
            //It handle the communication between Mg and the TouchPanel

            //Start the notification/response to new messages sent
            if (_cDisp == null)
            {
                _cDisp = Common.CustomDispatcher.GetInstance();
                _cDisp.CustomMessageBroadcasted += OnCustomMessageDispatched;
            }

            //Start a infinite FOR cycle to handle the connecting to the TCP server
            m_MgConnectionThread = new Thread(new ThreadStart(MgConnectionMainThread));
            m_MgConnectionThread.Name = "Mg Comm Thread";
            m_MgConnectionThread.Priority = ThreadPriority.Normal;
            m_MgConnectionThread.IsBackground = true;
            m_RunConnection = true;
            m_CommErrors = false;
            m_MgCommTimeOutTimer = new System.Threading.Timer(new TimerCallback(MgCommTimeOutEvent), null, -1, -1);
            m_MgConnectionThread.Start();
        }

        /// <summary>
        /// Receive the broadcast of any event that happened in
        /// the countious thread
        /// </summary>
        void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
        }

        /// <summary>
        /// After this the progress window opens only when a failed connect has set
        /// ShowConnectionWait.
        /// </summary>
        public void DontShowWaitFormAtStartup()
        {
            //This is at every comm restart
            ShowConnectionWaitAtStartUp = false;
        }


        /// <summary>
        /// Loops while m_RunConnection, choosing a state on each pass: no errors and not connected
        /// runs the connect attempt when asked; no errors and connected polls page objects or sends
        /// alive telegrams; errors start a reconnect or, after the retries, end the loop. Any
        /// exception that escapes a pass sets the error flag, frees the line and raises
        /// CommunicationError.
        /// </summary>
        private void MgConnectionMainThread()
        {
            StateObject stateObj;
            // Kept across passes; the check at the end of the no-objects branch can read the
            // result of an earlier alive telegram when none was sent in this pass.
            uint[] alivedata = new uint[2];

            while (m_RunConnection)
            {
                try
                {
                    //Connecting to Server
                    if (m_CommErrors == false)
                    {
                        if (m_ConnectionEstablished == false)
                        {
                            // A connect attempt is up to 9 search rounds of 1500 ms each; on
                            // success the progress window closes and the watchdog starts, and on
                            // failure the error flag moves the loop to the reconnect branch.
                            if (m_ConnectCommand == true)
                            {
                                if (CoreDLL.Get_DEBUG_ENABLED())
                                {
                                    Console.WriteLine("Start Cycle for UDP/TCP connection");
                                }
                                //Only show the waiting for connection once
                                if (ShowConnectionWait || ShowConnectionWaitAtStartUp)
                                {
                                    //Show wait for connection window
                                    OpenFormConnectionInProgress();
                                }

                                //This is what we will do on first connect - this information (port nr, show/hide status) will be send in via the TP ini fil
                                if (TryConnect(9, 1500))
                                {
                                    if (CoreDLL.Get_DEBUG_ENABLED())
                                    {
                                        Console.WriteLine("Connection success");
                                    }
                                    m_ConnectionEstablished = true;

                                    //Connection success
                                    CloseFormConnectionInProgress();
                                    Start_WatchDogTimer_Comunication();

                                    //chiusura apposita del form di ricerca MG ed eliminazione della barra di progressione 
                                    TPForms.SearchForMGForm.Instance.EndSearch();
                                    TPForms.SearchForMGForm.Instance.SetConnectionProgress(0);
                                }
                                else
                                {
                                    Application.DoEvents();
                                    if (CoreDLL.Get_DEBUG_ENABLED())
                                    {
                                        Console.WriteLine("Connection failed");
                                    }
                                    //Connection NOT success
                                    m_ConnectionEstablished = false;
                                    // Before the configuration is parsed the error branch only
                                    // sleeps, so a failed first connect is retried once
                                    // SetStartUpFinished has run.
                                    m_CommErrors = true;

                                    //If connection failed it will reopen the FormConnectionInProgress window
                                    if (!TPForms.SearchForMGForm.Instance.Visible)
                                    {
                                        ShowConnectionWait = true;
                                    }

                                    //chiusura apposita del form di ricerca MG ed eliminazione della barra di progressione 
                                    TPForms.SearchForMGForm.Instance.EndSearch();
                                    TPForms.SearchForMGForm.Instance.SetConnectionProgress(0);
                                }
                            }
                            // Idles 150 ms per pass while no connect request is pending.
                            Application.DoEvents();
                            Thread.Sleep(150);
                        }
                        else
                        {                            
                            //Reset number of attempts to restore connection
                            m_ReconectRetries = 0;

                            //The HashTable has now been sent to Server once
                            //Start cycle to get the changed values for all signals
                            if (m_SourceObjects.Count != 0)
                            {
                                // Each polling pass counts as traffic for the watchdog, even
                                // before the configuration is parsed.
                                Reset_WatchDog_Comunication();
                                //Checking for connection to Server
                                try
                                {
                                    // Until SetStartUpFinished has run, the else branch below only
                                    // shows the wait window.
                                    if (m_TpHasParsedConfFile == true)
                                    {
                                        // Counts rounds toward the next alive telegram, sent at
                                        // 20.
                                        RequestThreshold++;

                                        //Close the wait form window when the first cycle has been done
                                        if (WaitFormWindow != null)
                                        {
                                            WaitFormWindow.Close();
                                            // Mono ignores Close while the page form is modal; Dispose takes the window down.
                                            WaitFormWindow.Dispose();
                                            WaitFormWindow = null;
                                        }

                                        // One round builds one packet: it walks the page, adding
                                        // one request per object, until
                                        // InserisciOggettoPerRichiesta reports the packet full or
                                        // the page is missing or empty, then stops.
                                        int s = 0;
                                        bool endvalue = false;
                                        while (endvalue == false)
                                        {
                                            Application.DoEvents();

                                            // A pending jump from a set command moves the walk to
                                            // that object; a threshold above 60 drops to 50, which
                                            // is still at least 20, so the alive telegram of this
                                            // round is kept.
                                            if (NewCounterIndex != -1)
                                            {
                                                m_SourceObjCounter = NewCounterIndex;
                                                NewCounterIndex = -1;
                                                if (RequestThreshold > 60)
                                                    RequestThreshold = 50;
                                            }
                                            s = m_SourceObjCounter;

                                            //Chek if exist a primary set of  elements to check
                                            if (ZalleRix.ObjectListOnPage.Instance.Pages.ContainsKey(m_PageNumberToGetSourceObjFor))
                                            {

                                                // Recomputed on every pass so a page whose object
                                                // list changed is walked with its current length.
                                                m_SourceObjCounterHigh = ZalleRix.ObjectListOnPage.Instance.Pages[m_PageNumberToGetSourceObjFor].Count - 1;

                                                //Check ID size go into the limit
                                                if (s <= m_SourceObjCounterHigh)
                                                {
                                                    String key;
                                                    // The page entry is the key into DicStateObjects;
                                                    // its Signal holds comma-separated fields, and the
                                                    // second field goes out as the object's ID.
                                                    key = ZalleRix.ObjectListOnPage.Instance.Pages[m_PageNumberToGetSourceObjFor][s];
                                                    stateObj = ZalleRix.StateHolder.Instance.DicStateObjects[key];
                                                    string temp = stateObj.Signal;
                                                    string[] arrayTemp = temp.Split(',');
                                                    string multipleLocalstr = "";

                                                    try
                                                    {
                                                        // Builds "code,fields/signal": code and fields go to
                                                        // the server, the part after '/' names the object
                                                        // that gets the reply. A Touch_SignalLabel with
                                                        // Signal "7,12" gives "A,12/7,12". A type not listed
                                                        // leaves the string empty, and too few fields end
                                                        // the building where the index fails, keeping what
                                                        // was built.
                                                        switch (stateObj.TpObjectType)
                                                        {
                                                            case "Touch_SignalLabel":
                                                                multipleLocalstr += "A,";
                                                                multipleLocalstr += arrayTemp[1];
                                                                multipleLocalstr += "/" + temp;
                                                                break;
                                                            case "Touch_ValueLabel":
                                                                multipleLocalstr += "B,";
                                                                multipleLocalstr += arrayTemp[1] + ",";
                                                                multipleLocalstr += "0";
                                                                multipleLocalstr += "/" + temp;
                                                                break;
                                                            case "Touch_SignalImage":
                                                                multipleLocalstr += "C,";
                                                                multipleLocalstr += arrayTemp[1];
                                                                multipleLocalstr += "/" + temp;
                                                                break;
                                                            case "Touch_ValueSet":
                                                                multipleLocalstr += "D,";
                                                                multipleLocalstr += arrayTemp[0] + ",";
                                                                multipleLocalstr += arrayTemp[1] + ",";
                                                                multipleLocalstr += arrayTemp[2];
                                                                multipleLocalstr += "/" + temp;
                                                                break;
                                                            // For Touch_ValueSetCarHeating the text after '/' is
                                                            // rebuilt with 5 as its middle field; "3,9,4" gives
                                                            // "E,3,5,4/3,5,4", and the reply side turns that key
                                                            // into "3,0,0,4".
                                                            case "Touch_ValueSetCarHeating":
                                                                multipleLocalstr += "E,";
                                                                multipleLocalstr += arrayTemp[0] + ",";
                                                                multipleLocalstr += "5,";
                                                                multipleLocalstr += arrayTemp[2];
                                                                multipleLocalstr += "/";
                                                                multipleLocalstr += arrayTemp[0] + ",";
                                                                multipleLocalstr += "5,";
                                                                multipleLocalstr += arrayTemp[2];
                                                                break;

                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }

                                                    // True once the packet holds its full count of
                                                    // requests; the clock is set first when a new date
                                                    // is pending, then the packet is sent.
                                                    if (InserisciOggettoPerRichiesta(multipleLocalstr))
                                                    {
                                                        try
                                                        {
                                                            //Clock set
                                                            if (CommonData.CommonDataInfo.Instance.NewDateAndTimeAvailabe())
                                                            {
                                                                int[] DateTimeData = CommonData.CommonDataInfo.Instance.GetNewDateAndTimeForController();
                                                                CMD_SetSysTime(DateTimeData);
                                                            }

                                                            CMD_GetMultipleFunctionValue(multipleData);
                                                        }
                                                        catch
                                                        {
                                                            // A failed send is treated as a lost link: the line
                                                            // is freed, the next pass goes to the reconnect
                                                            // branch and the next round sends an alive telegram
                                                            // at once.
                                                            ShowConnectionWait = false;
                                                            m_CommErrors = true;
                                                            m_TlgrInProgress = false;
                                                            RequestThreshold = 65;
                                                        }
                                                        //Svuoto il pacchetto per ricominciare con nuovo pacchetto
                                                        IndiceOggettoPerRichiestaInserito = 0;
                                                        multipleData.Clear();
                                                        endvalue = true;
                                                    }

                                                    // Wraps to the start of the page after its last
                                                    // object; with 10 objects and packets of 50 the walk
                                                    // passes the page five times per packet, and
                                                    // duplicates are kept out of multipleData.
                                                    m_SourceObjCounter++;
                                                    if (m_SourceObjCounter > m_SourceObjCounterHigh)
                                                    {
                                                        m_SourceObjCounter = m_SourceObjCounterLow;
                                                    }
                                                }
                                                else
                                                {
                                                    // Past the page's last object: start again at its first; a page
                                                    // without objects ends the round.
                                                    m_SourceObjCounter = m_SourceObjCounterLow;
                                                    endvalue = m_SourceObjCounterHigh < 0;
                                                }
                                            }
                                            else
                                            {
                                                // With no list for the polled page, whatever
                                                // multipleData holds is sent as is and the round
                                                // ends; the list is not cleared here.
                                                CMD_GetMultipleFunctionValue(multipleData);
                                                endvalue = true;
                                            }
                                        }

                                        //Only update the Pointer with switch page
                                        if (m_PageNumberToGetSourceObjFor != ConfigurationHolder.Instance.m_CurrentPage)
                                        {
                                            //If the page to read has changed set the pointer to start of new page
                                            Thread.Sleep(0);
                                            // The page is switched only between rounds, so a
                                            // packet never mixes objects of two pages.
                                            m_PageNumberToGetSourceObjFor = ConfigurationHolder.Instance.m_CurrentPage;
                                            m_SourceObjCounterLow = 0;
                                            m_SourceObjCounter = m_SourceObjCounterLow;
                                        }

                                        // With a round of at least 500 ms, an alive telegram goes
                                        // out about every 20 rounds, roughly every 10 s or more.
                                        if (RequestThreshold >= 20)
                                        {
                                            uint LocalTOMHandle = 0;
                                            uint LocalTime = 0;

                                            if (CoreDLL.Get_DEBUG_ENABLED())
                                            {
                                                Console.WriteLine("COMMAND-> CMD_GetAliveTelegram");
                                            }

                                            // A first value of 0 means success and the second is
                                            // the handle; a handle that differs from the stored
                                            // config key relaunches the program, and a handle of 0
                                            // or a failed telegram sets the error flag.
                                            alivedata = Instance.CMD_GetAliveTelegram();
                                            RequestThreshold = 0;
                                            if (alivedata[0] == 0)
                                            {
                                                LocalTOMHandle = alivedata[1];
                                                LocalTime = Util.HandleIniFile.GetInstance().GetLastConfigKey();
                                                //Only check for the latest Config and TOM Handle after the inittial parsing of the configuration file
                                                if (m_TpHasParsedConfFile == true)
                                                {
                                                    //Check for updated Config files (TOM-Handle)
                                                    if (LocalTOMHandle != 0)
                                                    {
                                                        if (LocalTime != LocalTOMHandle)
                                                        {
                                                            // Starts a new process from the executing assembly's
                                                            // file and then kills the current one.
                                                            Process CurrentProcess = Process.GetCurrentProcess();
                                                            Assembly CurrentAssembly = Assembly.GetExecutingAssembly();
                                                            string CurrentFolder = CurrentAssembly.Location;
                                                            Process Myprocess = new System.Diagnostics.Process();
                                                            Myprocess.StartInfo.FileName = CurrentFolder;
                                                            Myprocess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                                                            Myprocess.Start();
                                                            CurrentProcess.Kill();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        m_CommErrors = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                m_CommErrors = true;
                                            }
                                        }                                
                                        // Pause between polling rounds.
                                        Thread.Sleep(500);
                                    }
                                    else
                                    {
                                        Thread.Sleep(100);
                                        Application.DoEvents();
                                        // The wait window is created once and stays until the
                                        // first polling pass after SetStartUpFinished closes it.
                                        if (WaitFormWindow == null)
                                        {
                                            WaitFormWindow = new CGTouchPanel.TPForm.WaitForm();
                                            WaitFormWindow.Show();
                                        }
                                    }
                                }
                                catch
                                {
                                    // Errors while polling free the line and make the next round
                                    // start with an alive telegram after the reconnect.
                                    Thread.Sleep(100);
                                    ShowConnectionWait = false;
                                    m_CommErrors = true;
                                    m_TlgrInProgress = false;
                                    RequestThreshold = 65;
                                }
                            }
                            else
                            {
                                // With no objects to poll, each pass after the configuration is
                                // parsed sends an alive telegram and then the current multipleData
                                // list, and checks the handle against the stored config key.
                                uint LocalTOMHandle = 0;
                                uint LocalTime = 0;
                                //Check connection
                                if (m_TpHasParsedConfFile == true)
                                {
                                    if (CoreDLL.Get_DEBUG_ENABLED())
                                    {
                                        Console.WriteLine("COMMAND-> CMD_GetAliveTelegram");
                                    }
                                    alivedata = Instance.CMD_GetAliveTelegram();
                                    if (alivedata[0] == 0)
                                    {
                                        LocalTOMHandle = alivedata[1];
                                        LocalTime = Util.HandleIniFile.GetInstance().GetLastConfigKey();
                                        //The HashTable has not been sent to Server - Get the info from multiplegetfunctionvalue
                                        CMD_GetMultipleFunctionValue(multipleData);
                                    }
                                    else
                                    {
                                        m_CommErrors = true;
                                        LocalTime = 0;
                                    }
                                }

                                // Both values must be known; a mismatch closes the session with
                                // CMD_Close, drops the link, waits 3 s and relaunches the program.
                                if (LocalTOMHandle != 0 && LocalTime != 0 && m_TpHasParsedConfFile == true)
                                {
                                    if (LocalTime != LocalTOMHandle)
                                    {
                                        CMD_Close();
                                        CloseConnection();
                                        Thread.Sleep(3000);

                                        Process CurrentProcess = Process.GetCurrentProcess();
                                        Assembly CurrentAssembly = Assembly.GetExecutingAssembly();
                                        string CurrentFolder = CurrentAssembly.Location;
                                        Process Myprocess = new System.Diagnostics.Process();
                                        Myprocess.StartInfo.FileName = CurrentFolder;
                                        Myprocess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                                        Myprocess.Start();
                                        CurrentProcess.Kill();
                                    }
                                }
                                // A failed alive telegram leaves the handle at 0 and its status at
                                // 1, which flags an error.
                                if (m_TpHasParsedConfFile == true && (LocalTOMHandle == 0 && alivedata[0] != 0))
                                {
                                    m_CommErrors = true;
                                }

                                // Checks every 2 s once the configuration is parsed and every 200
                                // ms before.
                                if (m_TpHasParsedConfFile == true)
                                {
                                    Thread.Sleep(2000);
                                }
                                else
                                {
                                    Thread.Sleep(200);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Errors before the configuration is parsed only make the loop wait here.
                        if (m_TpHasParsedConfFile == true)
                        {
                            if (m_ReconectRetries < 2)
                            {
                                m_log.Info("MgComm", "Errors = true");
                                if (CoreDLL.Get_DEBUG_ENABLED())
                                {
                                    Console.WriteLine("TCP Connection lost! Wait 5 seconds...");
                                }
                                //Recover TCP connection to Server

                                //We got problems try to reconnect
                                CloseConnection();
                                if (CoreDLL.Get_DEBUG_ENABLED())
                                {
                                    Console.WriteLine("Start new TCP connection!!!");
                                }
                                m_log.Debug("MgComm", "Start new TCP connection!!!");
                                m_ConnectCommand = true;
                                m_ReconectRetries++;
                            }
                            else
                            {
                                //Problemi di connessione MG-TouchPanel
                                //Uscita dall'applicativo
                                m_RunConnection = false;
                                // After the last retry the loop stops for good, closes the
                                // progress window and forces the page form closed.
                                m_TpHasParsedConfFile = false;
                                CloseFormConnectionInProgress();
                                TPPageForm.Instance.ForceCloseForm();
                                break;
                            }
                        }
                        else
                        {
                            Thread.Sleep(200);
                        }
                    }
               
                }
                catch (Exception)
                {
                    // Exceptions keep the progress window open during startup and close it after
                    // DontShowWaitFormAtStartup.
                    if (!ShowConnectionWaitAtStartUp)
                    {
                        CloseFormConnectionInProgress();
                    }

                    //Communication Manager thread to MG generated an exception
                    
                    m_CommErrors = true;
                    // A telegram that threw half way no longer holds the line.
                    m_TlgrInProgress = false;
                    m_log.Debug("MgComm", "Comm Errors Exception!!");

                    // Raised on the connection thread, after the flags are set, so handlers
                    // already see the error state.
                    RaiseCommunicationErrorEvent();
                }

            }
        }

        /// <summary>
        /// Sends the Close code and reads one Boolean reply; it goes ahead even when the wait for
        /// the line timed out, and any failure returns false.
        /// </summary>
        public bool CMD_Close()
        {
            bool bRet = false;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            Check_for_pending_telegrams();

            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.Close);
                bRet = m_BinReader.ReadBoolean();
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet = false;
            }
            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// Reads eight Int32 values in order year, month, day of week, day, hour, minute, second,
        /// milliseconds; the day of week is read only to keep the stream in step. A failure,
        /// including values DateTime rejects, returns false with 1900-01-01 08:30.
        /// </summary>
        public bool CMD_GetSysTime(ref DateTime ReturnDateTime)
        {
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            Check_for_pending_telegrams();

            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetSysTime);
                int year = m_BinReader.ReadInt32();
                int month = m_BinReader.ReadInt32();
                int dayOfWeek = m_BinReader.ReadInt32();
                int day = m_BinReader.ReadInt32();
                int hour = m_BinReader.ReadInt32();
                int minute = m_BinReader.ReadInt32();
                int second = m_BinReader.ReadInt32();
                int milliseconds = m_BinReader.ReadInt32();
                ReturnDateTime = new DateTime(year, month, day, hour, minute, second, milliseconds);
                m_TlgrInProgress = false;
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
                return true;
            }
            catch
            {
                ReturnDateTime = new DateTime(1900, 1, 1, 8, 30, 0, 0);
                m_TlgrInProgress = false;
                return false;
            }
        }

        /// <summary>
        /// Sends the code and the first five entries of data as unsigned values and reads no reply;
        /// negative entries wrap when cast. It returns false without sending when the line stays
        /// busy for about 3 s.
        /// </summary>
        public bool CMD_SetSysTime(int[] data)
        {
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            if (!Check_for_pending_telegrams())
            {
                return false;
            }

            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.SetSysTime);
                m_BinWriter.Write((uint)data[0]);
                m_BinWriter.Write((uint)data[1]);
                m_BinWriter.Write((uint)data[2]);
                m_BinWriter.Write((uint)data[3]);
                m_BinWriter.Write((uint)data[4]);
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
                m_TlgrInProgress = false;
                return true;
            }
            catch
            {
                m_TlgrInProgress = false;
                return false;
            }
        }

        /// <summary>
        /// Returns two values: [0] is 0 on success and 1 on failure, [1] is the handle read from
        /// the server, or 0 after a failure or a busy line.
        /// </summary>
        public uint[] CMD_GetAliveTelegram()
        {
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            uint[] bRet = new uint[2];  //0: Ok, 1: Not Ok - 1: TomHandle

            bRet[0] = 0;
            bRet[1] = 1;

            if(!Check_for_pending_telegrams())
            {
                bRet[0] = 1;
                bRet[1] = 0;
                return bRet;
            }

            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetTsAliveData);
                bRet[1] = m_BinReader.ReadUInt32();
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet[0] = 1;
                bRet[1] = 0;
            }
            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// Returns the directory string from the server, or an empty string on failure; it marks a
        /// download in progress, which changes what the watchdog does on expiry.
        /// </summary>
        public string CMD_GetConfigDir()
        {
            string bRet = "";
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            Check_for_pending_telegrams();
            DownloadFileInProgress = true;
            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetConfigDir);
                bRet = m_BinReader.ReadString();
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet = string.Empty;
            }
            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// Sends the GetTpFile code, reads the echoed code, sends the remote path, then reads an
        /// Int32 length and that many raw bytes into the local file in chunks of up to 1024. A
        /// length of 0 returns false without creating a file; a failure closes the partial file and
        /// leaves it on disk.
        /// </summary>
        public bool CMD_GetTouchPanelFile(string FilePathAndName, string LocalDestPathAndName)
        {
            bool bRes = false;
            int filelenght = 0;
            uint ResendValue = 0;
            FileStream ImageFile = null;
            byte[] buffer = new byte[1024];
            int read;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            Check_for_pending_telegrams();
            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetTpFile);
                ResendValue = m_BinReader.ReadUInt32();
                if (ResendValue != (uint)TpProtocolCommands.GetTpFile)
                {
                    filelenght = 0;
                }
                m_BinWriter.Write(FilePathAndName);
                filelenght = m_BinReader.ReadInt32();
                DownloadFileInProgress = true;
                if (filelenght != 0)
                {
                    ImageFile = new FileStream(LocalDestPathAndName, FileMode.Create, FileAccess.Write, FileShare.None);

                    // Each chunk resets the watchdog and waits 50 ms, so a 100 KB file of 100 full
                    // chunks spends at least 5 s in sleeps.
                    while (filelenght > 0)
                    {
                        read = m_BinReader.Read(buffer, 0, buffer.Length);
                        if (read > 0)
                        {
                            TcpConnection.Instance.Reset_WatchDog_Comunication();
                            ImageFile.Write(buffer, 0, read);
                            Thread.Sleep(25);
                            filelenght = filelenght - read;
                            Thread.Sleep(25);
                        }
                        else
                        {
                            // The stream ended before the announced length: the file is incomplete.
                            throw new EndOfStreamException();
                        }
                    }
                    ImageFile.Flush();
                    ImageFile.Close();
                    _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
                    Thread.Sleep(200);
                    bRes = true;
                }
                else
                {
                    bRes = false;
                }
            }
            catch
            {
                if (ImageFile != null)
                {
                    ImageFile.Flush();
                    ImageFile.Close();
                }
                Thread.Sleep(200);
                bRes = false;
            }
            DownloadFileInProgress = false;
            m_TlgrInProgress = false;
            return bRes;
        }

        /// <summary>
        /// Sends the function ID, parameter number and index and reads an Int32 as the value; [0]
        /// is 0 on success, 1 on failure. A negative reply wraps when cast, so -1 becomes
        /// 4294967295.
        /// </summary>
        public uint[] CMD_GetParamValue(uint FxId, uint ParamNr, uint ParamIndex)
        {
            uint[] bRet = new uint[2];  //0: Ok, 1: Not Ok - 1: Param

            bRet[0] = 0;
            bRet[1] = 0;

            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());

            if (!Check_for_pending_telegrams())
            {
                bRet[0] = 1;
                bRet[1] = 0;
                return bRet;
            }
            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetParamValue);
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(ParamNr);
                m_BinWriter.Write(ParamIndex);

                bRet[1] = (uint)m_BinReader.ReadInt32();

                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("  ->OK!");
                }

                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet[0] = 1;
                bRet[1] = 0;
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Error on CMD_GetParamValue");
                }
            }

            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// Send any server side object multiple parameter
        /// </summary>
        public bool CMD_SetMultipleFunctionValue(uint FxId, uint ParamNr, uint ParamIndex, string NewParamValue)
        {
            // Sends the four arguments, the value as a length-prefixed string, and reads a
            // Boolean. A busy line returns false before anything is sent; otherwise the polling
            // jumps to the changed object, whether or not the write worked.
            bool bRet = false;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            if (!Check_for_pending_telegrams())
            {
                return bRet;
            }

            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.SetMultiFunctionValues);
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(ParamNr);
                m_BinWriter.Write(ParamIndex);
                m_BinWriter.Write(NewParamValue);
                bRet = m_BinReader.ReadBoolean();
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("  ->OK!");
                }
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Error on CMD_SetParamValue");
                }
            }
            m_TlgrInProgress = false;
            NewCounterIndex = GetNewPointer((int)FxId);
            return bRet;
        }


        /// <summary>
        /// Keep all the funcionality for single objetc modify
        /// from the server
        /// </summary>
        public bool CMD_SetParamValue(uint FxId, uint ParamNr, uint ParamIndex, int NewParamValue)
        {
            // Same exchange as CMD_SetMultipleFunctionValue but with the value as an Int32,
            // followed by the same jump of the polling to the object with this ID.
            bool bRet = false;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            if (!Check_for_pending_telegrams())
            {
                return bRet;
            }

            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.SetParamValue);
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(ParamNr);
                m_BinWriter.Write(ParamIndex);
                m_BinWriter.Write(NewParamValue);
                bRet = m_BinReader.ReadBoolean();
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("  ->OK!");
                }
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Error on CMD_SetParamValue");
                }
            }
            m_TlgrInProgress = false;
            NewCounterIndex = GetNewPointer((int)FxId);
            return bRet;
        }

        /// <summary>
        /// Sends the function ID and turns the Boolean reply into [1] = 1 or 0; [0] is 0 on
        /// success, 1 on failure or busy line.
        /// </summary>
        public uint[] CMD_GetFunctionState(uint FxId)
        {
            bool bTmpDigState = false;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            uint[] bRet = new uint[2];  //0: Ok, 1: Not Ok - 1: (1, 0)
            bRet[0] = 0;
            bRet[1] = 0;
            if (!Check_for_pending_telegrams())
            {
                bRet[0] = 1;
                bRet[1] = 0;
                return bRet;
            }
            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetFunctionState);
                m_BinWriter.Write(FxId);
                bTmpDigState = m_BinReader.ReadBoolean();

                if (bTmpDigState == true)
                {
                    bRet[1] = 1;
                }
                else
                {
                    bRet[1] = 0;
                }

                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("  ->OK!");
                }

                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet[0] = 1;
                bRet[1] = 0;
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Error on CMD_GetFunctionState");
                }
            }

            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// Sends the ID, input number and state and maps the Boolean reply to [1]. The polling jump
        /// is set even after a failed exchange, and the line is held 100 ms longer before it is
        /// freed.
        /// </summary>
        public uint[] CMD_SetFunctionInput(uint FxId, uint InputNr, bool NewState)
        {
            bool bTmpDigState = false;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            uint[] bRet = new uint[2];  //0: Ok, 1: Not Ok - 1: (1, 0)
            bRet[0] = 0;
            bRet[1] = 0;
            if (!Check_for_pending_telegrams())
            {
                bRet[0] = 1;
                bRet[1] = 0;
                return bRet;
            }
            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.SetFunctionInput);
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(InputNr);
                m_BinWriter.Write(NewState);
                bTmpDigState = m_BinReader.ReadBoolean();

                if (bTmpDigState == true)
                {
                    bRet[1] = 1;
                }
                else
                {
                    bRet[1] = 0;
                }
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet[0] = 1;
                bRet[1] = 0;
            }
            NewCounterIndex = GetNewPointer((int)FxId);
            Thread.Sleep(100);
            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// Sends the ID and the value selector and returns the Int32 reply cast to unsigned in [1],
        /// with [0] 0 on success and 1 on failure.
        /// </summary>
        public uint[] CMD_GetFunctionValues(uint FxId, uint FunctionValue)
        {
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());
            uint[] bRet = new uint[2];  //0: Ok, 1: Not Ok - 1: (1, 0)

            bRet[0] = 0;
            bRet[1] = 0;
            if (!Check_for_pending_telegrams())
            {
                bRet[0] = 1;
                bRet[1] = 0;
                return bRet;
            }
            try
            {
                m_BinWriter.Write((uint)TpProtocolCommands.GetFunctionValues);
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(FunctionValue);

                bRet[1] = (uint)m_BinReader.ReadInt32();

                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("  ->OK!");
                }
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());
            }
            catch
            {
                bRet[0] = 1;
                bRet[1] = 0;
                if (CoreDLL.Get_DEBUG_ENABLED())
                {
                    Console.WriteLine("Error on CMD_GetFunctionValues");
                }
            }

            m_TlgrInProgress = false;
            return bRet;
        }

        /// <summary>
        /// This is the standard opearation resource for object reading multiplen value
        /// </summary>
        public bool CMD_GetMultipleFunctionValue(List<string> DataInfo)
        {
            // Sends each request's part before '/' followed by '!'; ["A,12/7,12", "B,5,0/3,5"]
            // gives "A,12!B,5,0!". It reads an Int32, the controller time string, a Boolean and a
            // '/'-separated value string, and gives the i-th value to the i-th request. It has no
            // catch, so a failure reaches the caller with the line still claimed.
            bool bRet = false;
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.TX_Message());

            List<Object> newlist = new List<Object>();

            Check_for_pending_telegrams();

            //For iteration
            string[] SingleInfoToSearch;
            string DataOfTelegram="";

            //fill the buffer iteration all the board id request in the earlyer screen
            for (int w = 0; w < DataInfo.Count; w++)
            {
                SingleInfoToSearch = DataInfo[w].Split('/');
                DataOfTelegram = DataOfTelegram + SingleInfoToSearch[0]+"!";
            }


            //Send the telegram
            m_BinWriter.Write((uint)TpProtocolCommands.GetMultiFunctionValues);
            int IdCalled = m_BinReader.ReadInt32();

            //Send the buffer - DataOfTelegram
            m_BinWriter.Write(DataOfTelegram);

            //Time
            string strTime = m_BinReader.ReadString();


            bRet = m_BinReader.ReadBoolean();

            //result in the orderin 
            string returnvalue = m_BinReader.ReadString();

            // Frees the line once the replies are read, before the values are applied to the state
            // objects.
            m_TlgrInProgress = false;
            string[] arrayReturnvalue = returnvalue.Split('/');

            // The reply ends with '/', so the empty piece after it is skipped; pieces with '|'
            // stay strings and all others are parsed as unsigned numbers.
            for (int i = 0; i < (arrayReturnvalue.Length - 1); i++)
            {
                if (arrayReturnvalue[i].Contains("|"))
                {
                    newlist.Add(arrayReturnvalue[i]);
                }
                else
                {
                    newlist.Add(Convert.ToUInt32(arrayReturnvalue[i]));
                }
            }

            for (int i = 0; i < newlist.Count; i++)
            {
                // Pairing by position assumes the server answers in request order; the part after
                // '/' of each request is the DicStateObjects key.
                DataOfTelegram = DataInfo[i]; 
                string[] arrayDataOfTelegram = DataOfTelegram.Split('/');
                string[] datainfo = arrayDataOfTelegram[0].Split(',');
                uint funcid = Convert.ToUInt32(datainfo[1]);
                string txtBoxToShow = arrayDataOfTelegram[1];

                // A and C set the digital state, ON for 1 and OFF otherwise; B and D store the
                // number as the analog value; E stores the text with '$' turned into '/' and '%'
                // into ','.
                switch (datainfo[0])
                {
                    case "A":
                        if ((uint)newlist[i] == 1)
                        {
                            StateHolder.Instance.DicStateObjects[txtBoxToShow].DigitalState = StateDigital.ON;
                        }
                        else
                        {
                            StateHolder.Instance.DicStateObjects[txtBoxToShow].DigitalState = StateDigital.OFF;
                        }
                        break;
                    case "B":
                        StateHolder.Instance.DicStateObjects[txtBoxToShow].AnalinkValue = Convert.ToInt32(newlist[i]);
                        break;
                    case "C":
                        if ((uint)newlist[i] == 1)
                        {
                            StateHolder.Instance.DicStateObjects[txtBoxToShow].DigitalState = StateDigital.ON;
                        }
                        else
                        {
                            StateHolder.Instance.DicStateObjects[txtBoxToShow].DigitalState = StateDigital.OFF;
                        }
                        break;
                    case "D":
                        StateHolder.Instance.DicStateObjects[txtBoxToShow].AnalinkValue = Convert.ToInt32(newlist[i]);
                        break;
                    case "E":
                        string tmpheating = newlist[i].ToString();
                        tmpheating = tmpheating.Replace('$', '/');
                        tmpheating = tmpheating.Replace('%', ',');
                        // Rebuilds the key of the car heating object from the request's
                        // placeholder 5, so "3,5,4" becomes "3,0,0,4".
                        txtBoxToShow = txtBoxToShow.Replace(",5,", ",0,0,");
                        txtBoxToShow = txtBoxToShow.Replace(",5,", ",0,");
                        StateHolder.Instance.DicStateObjects[txtBoxToShow].CarHeatingParameters = tmpheating;
                        break;
                }
            }

            if (CoreDLL.Get_DEBUG_ENABLED())
            {
                Console.WriteLine("  ->OK!");
            }

            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.RX_Message());

            //save the time into a custom event
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.ControllerTime_Message(strTime));

            //Watchdog counter
            Reset_WatchDog_Comunication();
            m_TlgrInProgress = false;
            return bRet;
        }

        #endregion

        #region Connection in progress form
        /// <summary>
        /// Starts the window on its own foreground thread, so the process stays alive until
        /// CloseFormConnectionInProgress stops it.
        /// </summary>
        private void OpenFormConnectionInProgress()
        {
            if (ConnectionInProgressThread != null)
            {
                return;
            }

            ConnectionInProgressThread = new Thread(new ThreadStart(ConnectionInProgressThreadFunction));
            ConnectionInProgressThread.Name = "ConnectionInProgress Form";
            ConnectionInProgressThread.Priority = ThreadPriority.Normal;
            ConnectionInProgressThread.Start();
            WindowTimeout = 10000;
        }

        /// <summary>
        /// Sets WindowTimeout to 0 and waits for the window thread to end, up to one 50 ms loop
        /// plus the close; clearing the thread field lets the next attempt open a new window.
        /// </summary>
        public void CloseFormConnectionInProgress()
        {
            WindowTimeout = 0;

            try
            {
                if (ConnectionInProgressThread == null)
                {
                    return;
                }

                // The thread closes its window once WindowTimeout is 0; an aborted thread would leave it on screen.
                ConnectionInProgressThread.Join();
                ConnectionInProgressThread = null;
                ShowConnectionWait = false;
            }
            catch { }
        }

        /// <summary>
        /// Shows the window on this thread and pumps its messages every 50 ms until WindowTimeout
        /// is 0, then closes it on the same thread that made it.
        /// </summary>
        private void ConnectionInProgressThreadFunction()
        {
            TPForms.ConnectionInProgress CIP = null;
            CIP = new ConnectionInProgress();
            CIP.Show();
            do
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            while (WindowTimeout != 0);
            CIP.CloseConnectionWait();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Lets other code force the main loop into its reconnect branch on its next pass.
        /// </summary>
        public void SetErrorFromExternal()
        {
            m_CommErrors = true;
        }

        /// <summary>
        /// Same effect as SetErrorFromExternal, with a debug message.
        /// </summary>
        private void CommandTimeOutEventHandler(Object state)
        {
            if (CoreDLL.Get_DEBUG_ENABLED())
            {
                Console.WriteLine("Command TimeOut!!!");
            }
            m_CommErrors = true;
        }


        /// <summary>
        /// Waits for the line in steps of 5 ms up to 600 times, about 3 s, then claims it. The lock
        /// is held while waiting, so other callers queue behind and only one can claim a freed
        /// line. A timeout returns false without claiming.
        /// </summary>
        private bool Check_for_pending_telegrams()
        {
            int timeout_ctr = 0;

            lock (m_TlgrSyncObj)
            {
                while (m_TlgrInProgress == true && timeout_ctr < 600)
                {
                    Thread.Sleep(5);
                    timeout_ctr++;
                }

                if (timeout_ctr >= 600)
                {
                    return false;
                }

                timeout_ctr = 0;
                m_TlgrInProgress = true;
                return true;
            }
        }

        /// <summary>
        /// Waits with no limit while pumping messages and does not claim the line.
        /// </summary>
        private bool Check_for_pending_telegrams2()
        {
            while (m_TlgrInProgress == true)
            {
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Get pointer for page for multiple request purpose
        /// </summary>
        private int GetNewPointer(int FunctionID)
        {
            int i = 0;
            string DataBuffer;
            string[] SingleInfoToSearch;

            // m_SourceObjCounterHigh is the index of the page's last object.
            for (i = 0; i <= m_SourceObjCounterHigh; i++)
            {
                try
                {
                    if (ZalleRix.ObjectListOnPage.Instance.Pages.ContainsKey(m_PageNumberToGetSourceObjFor))
                    {
                        DataBuffer = ZalleRix.ObjectListOnPage.Instance.Pages[m_PageNumberToGetSourceObjFor][i];

                        SingleInfoToSearch = DataBuffer.Split(',');

                        if (SingleInfoToSearch[1] == FunctionID.ToString())
                        {
                            return i;
                        }
                    }
                }
                catch { };
            }
            return -1;
        }

        /// <summary>
        /// Adds the request unless an equal one is already there, but counts every call. Returns
        /// true when this call makes the count reach MaxRequestForPacket, or when it already had:
        /// with 50, calls 1 to 49 return false and call 50 returns true.
        /// </summary>
        private bool InserisciOggettoPerRichiesta(string datoDiRichiesta)
        {
            if (IndiceOggettoPerRichiestaInserito < MaxRequestForPacket)
            {
                //Inseriamo solo oggetti diversi tra loro
                //Altrimenti se il dato esiste gi' non lo inseriamo tra gli oggetti da richiedere
                if (!multipleData.Contains(datoDiRichiesta))
                    multipleData.Add(datoDiRichiesta);

                IndiceOggettoPerRichiestaInserito++;
                if (IndiceOggettoPerRichiestaInserito > (MaxRequestForPacket - 1))
                    return true;
                return false;
            }
            return true;
        }
        #endregion
    }
}
