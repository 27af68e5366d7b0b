/*
 * Runs one background client that finds an MG server by UDP broadcast, opens a TCP link to whoever
 * answered, and then keeps polling values for the touch objects of the current page into the
 * shared state objects. Instance or GetInstance creates the single object and starts its
 * connection thread; SetPortNumberAndConnect sets the ports and raises a connect request that the
 * thread loop picks up, calling TryConnect and then CreateConnection. Every CMD_ method first
 * claims the single request/reply stream through the m_TlgrInProgress flag, writes a command code
 * and its arguments, reads the typed reply and then releases the flag. A watchdog thread counts
 * seconds that the polling loop resets, closing the link at 30; repeated errors lead to reconnects
 * and, after five, to starting a program in the application directory and killing this process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.IO.Compression;
using TPControls;
using TPForms;
using Util;
using ZalleRix;


namespace TouchPanelPC
{
    /// <summary>
    /// Implementation of the TCP Client.
    /// </summary>
    public class TcpConnection
    {
        #region Attributes

        /// <summary>
        /// Logger for this type; the connection thread writes its error and reconnect messages
        /// here.
        /// </summary>
        private readonly Log m_log;

        /// <summary>
        /// Pause in milliseconds after each polling step and between checks of the busy flag; with
        /// it, Check_for_pending_telegrams gives up after about 300 × 50 ms, roughly 15 seconds.
        /// </summary>
        private const int CommandWaitDelay = 50; //ms

        // Singleton instance
        private static volatile TcpConnection m_instance = null;
        /// <summary>
        /// Guards creation of the single instance in the Instance getter.
        /// </summary>
        private static object m_syncObj = new object();

        // Protocol
        private bool m_CommErrors = false;
        /// <summary>
        /// The connection thread loops while this is true; StartMgConnectionThread is the only
        /// place that assigns it.
        /// </summary>
        private bool m_RunConnection = false;
        /// <summary>
        /// Busy flag for the one TCP request/reply stream, set when a command claims the line and
        /// cleared after its reply is read or has failed; volatile so waiting threads see the
        /// change made by another thread.
        /// </summary>
        private static volatile bool m_TlgrInProgress = false;
        // Taken while a thread waits for the line and claims it, so two threads never both do.
        private static object m_TlgrSyncObj = new object();
        /// <summary>
        /// True once CreateConnection opened the TCP link; CloseConnection clears it, and the main
        /// loop chooses between connecting and polling by it.
        /// </summary>
        private bool m_ConnectionEstablished = false;
        /// <summary>
        /// Pending request to connect, set by SetPortNumberAndConnect and by the error branch of
        /// the main loop, cleared by CloseConnection.
        /// </summary>
        private bool m_ConnectCommand = false;
        private int m_TryCounter = 0;
        /// <summary>
        /// Offset inside the current page's window; the object polled next is
        /// m_SourceObjects[m_SourceObjCounterLow + m_SourceObjCounter].
        /// </summary>
        private int m_SourceObjCounter = 0;
        /// <summary>
        /// Index in m_SourceObjects where the current page's window starts.
        /// </summary>
        private int m_SourceObjCounterLow = 0;
        /// <summary>
        /// Bound of the current page's window; polling wraps back when Low + Counter reaches it.
        /// </summary>
        private int m_SourceObjCounterHigh = 0;
        /// <summary>
        /// Page for which Low and High were last computed; a differing current page makes the loop
        /// recompute the window.
        /// </summary>
        private int m_PageNumberToGetSourceObjFor = 0;
        /// <summary>
        /// Reconnect attempts since the last pass through the connected branch, which resets it to
        /// 0; the fifth failure leads to a process restart.
        /// </summary>
        private uint m_ReconectRetries = 0;
        //Startup finished command received and answered
        private bool m_TpHasParsedConfFile = false;

        // PC information
        private string m_IpAddrFromUdp = "";

        //Connection Name from MG to the Touch
        public string m_ConnectionName = "No Connection";
        /// <summary>
        /// Source port of the UDP reply, used as the TCP port of the server.
        /// </summary>
        private int m_PortNumberFromUdp;
        /// <summary>
        /// Port the discovery datagram is broadcast to, given by the caller.
        /// </summary>
        private int m_UdpSendPortNumber;
        /// <summary>
        /// Always the send port plus one, e.g. send port 5000 means the reply is awaited on 5001.
        /// </summary>
        private int m_UdpReceivePortNumber;

        // Touchscreen information to manipulate in MG
        private List<string> m_SourceObjects = new List<string>();
        /// <summary>
        /// One entry per page: the index in m_SourceObjects of the last object added for that page,
        /// or 0 if no objects existed yet.
        /// </summary>
        private List<int> m_SourceObjPageIndex = new List<int>();

        /// <summary>
        /// UDP socket bound to the send port, used only to broadcast the discovery datagram.
        /// </summary>
        private UdpClient m_SendConfigUdpData = null;

        /// <summary>
        /// UDP socket bound to the receive port; its Receive blocks until a reply arrives or the
        /// timeout timer closes it.
        /// </summary>
        private UdpClient m_WaitForMgUdpData = null;
        /// <summary>
        /// Filled by Receive with the address and port of whoever answered the broadcast.
        /// </summary>
        private IPEndPoint m_MgIpEndPoint = null;
        /// <summary>
        /// Broadcast address on the send port.
        /// </summary>
        private IPEndPoint m_SendEndPoint = null;
        /// <summary>
        /// TCP client and the stream wrappers below are created together by CreateConnection and
        /// torn down together by CloseConnection; every CMD_ method uses the writer and reader.
        /// </summary>
        private TcpClient m_Client = null;
        /// <summary>
        /// Network stream shared by the binary writer and reader, so requests and replies travel on
        /// the same socket.
        /// </summary>
        private NetworkStream m_TargetStream = null;
        private BinaryWriter m_BinWriter = null;
        private BinaryReader m_BinReader = null;

        /// <summary>
        /// Thread running MgConnectionMainThread.
        /// </summary>
        private Thread m_MgConnectionThread = null;
        /// <summary>
        /// Raised after TryConnect has opened the TCP link.
        /// </summary>
        public event EventHandler ConnectedToMg;
        public event EventHandler ComunicationTimeout;
        /// <summary>
        /// Raised from the main loop's outer catch.
        /// </summary>
        public event EventHandler CommunicationError;
        /// <summary>
        /// False before the first connect cycle, so the waiting window is not shown then; set true
        /// afterwards so later cycles show it.
        /// </summary>
        private bool ShowConnectionWait;
        /// <summary>
        /// One-shot timer armed around each blocking UDP Receive; when it fires, MgCommTimeOutEvent
        /// closes the UDP sockets, which makes Receive throw.
        /// </summary>
        private System.Threading.Timer m_MgCommTimeOutTimer = null;
        /// <summary>
        /// True during a file transfer; if the watchdog expires while it is set, the process is
        /// replaced instead of just closing the link.
        /// </summary>
        private bool DownloadFileInProgress = false;
        //Queries from MG to the touch are supposed to happen every 0.5 seconds.  Set as a threshold for # of queries as 65 = 32.5 seconds.
        private int RequestThreshold = 0;

        //When an OS image file is sent to TP it will restart and wait for reconnection.
        //this can take up to 1.30 minutes which is 90 seconds or 1:30 = 90 = 45sec up, 45sec down = 45 seconds
        public int WatchDogTimer_Comunication = 0;

        //To Disable thread during OS update
        public bool BlockWatchDog = false;

        /// <summary>
        /// Created once by Start_WatchDogTimer_Comunication and kept for the life of the process.
        /// </summary>
        Thread m_WatchDog_ComunicationThread;
        /// <summary>
        /// Non-null while the waiting window's thread exists; OpenFormConnectionInProgress returns
        /// early then, so only one window is open.
        /// </summary>
        Thread ConnectionInProgressThread = null;
        /// <summary>
        /// Works as a stop signal for the waiting window: its loop runs while this is nonzero and
        /// CloseFormConnectionInProgress sets it to 0.
        /// </summary>
        private int WindowTimeout = 10000;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructing directly only sets up the logger; Instance and GetInstance also start the
        /// connection thread.
        /// </summary>
        public TcpConnection()
        {
            m_log = LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// 	Singleton implementation.
        /// </summary>
        public static TcpConnection Instance {
            // The first access creates the object and starts its connection thread; every later
            // access returns that same object.
            get {
                lock (m_syncObj) {
                    if (m_instance == null) {
                        m_instance = new TcpConnection();
                        
                        
                        
                        //Need to run this as a thread!!! 
                        m_instance.StartMgConnectionThread();



                    }
                    return m_instance;
                }
            }
        }
        #endregion


        #region TCP-Communication

        // Create singleton instance.
        public static TcpConnection GetInstance()
        {
            // Same job as the Instance getter, but the lock taken is the type object rather than
            // m_syncObj.
            lock (typeof(TcpConnection)) {
                if (m_instance == null) {
                    m_instance = new TcpConnection();

                    m_instance.StartMgConnectionThread();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// 	Establishes a TCP connection from a UDP reply with the Connection on the Port-Nr.
        /// </summary>
        public void SetPortNumberAndConnect(int Port)
        {
            //Close any connections if open.
            CloseConnection();
            // CloseConnection above clears m_ConnectCommand, which is why the request is set only
            // after the ports are stored.
            m_UdpSendPortNumber = Port;
            // Replies are awaited one port above the broadcast port, e.g. 5000 gives 5001.
            m_UdpReceivePortNumber = m_UdpSendPortNumber + 1;

            // The connection thread picks this up on its next pass while no errors are flagged and
            // no link is open.
            m_ConnectCommand = true;
        }

        /// <summary>
        /// Tries if a connection to MG Server can be established. MG gives deliveres its Ip and Port over UDP.
        /// </summary>
        private void TryConnect_old()
        {
            //Prepare datagram to send over to find Touch Server on MycroGate
            m_SendConfigUdpData = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpSendPortNumber));
            m_SendEndPoint = new IPEndPoint(IPAddress.Broadcast, m_UdpSendPortNumber);

            m_WaitForMgUdpData = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpReceivePortNumber));
            m_MgIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

            //Send and listen for answer UDP
            try {
                Byte[] sendBytes = Encoding.ASCII.GetBytes("TouchScreen MG Connect");
                m_SendConfigUdpData.Send(sendBytes, sendBytes.Length, m_SendEndPoint);

                m_MgCommTimeOutTimer.Change(3000, -1);


                Byte[] receiveBytes = m_WaitForMgUdpData.Receive(ref m_MgIpEndPoint);
                string message = Encoding.Default.GetString(receiveBytes, 0, receiveBytes.Length);

                //Search if the MG have sent TouchScreen identification
                if (message.StartsWith("TouchScreen:")) {
                    m_MgCommTimeOutTimer.Change(-1, -1);

                    //Extract the connection name from the message and the IP from the sender
                    m_ConnectionName = message.Remove(0, 12);
                    m_IpAddrFromUdp = m_MgIpEndPoint.Address.ToString();
                    m_PortNumberFromUdp = m_MgIpEndPoint.Port;

                    //Open TCP connection
                    if (CreateConnection(m_IpAddrFromUdp, m_PortNumberFromUdp)) {
                        RaiseConnectedToMgEvent();
                    }
                }

                m_MgCommTimeOutTimer.Change(-1, -1);
            }
            catch {
                RaiseCommunicationErrorEvent();
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("UDP connection failed!");
                }
                m_TryCounter++;
            }
        }

        /// <summary>
        /// Tries if a connection to MG Server can be established. MG gives deliveres its Ip and Port over UDP.
        /// </summary>
        private bool TryConnect(int TryCounter, int timeoutLimit)
        {
            // Attempts made so far; each attempt binds fresh sockets, broadcasts once and waits
            // once.
            int counter = 0;
            bool abort = false;
            Byte[] receiveBytes = null;

            // At most TryCounter attempts; with the main loop's 10 attempts and 1000 ms each, a
            // full failure takes about 11 seconds including the 100 ms pauses.
            while (counter < TryCounter) {
                counter++;
                // Sockets from the previous attempt are closed first so the new ones can bind the
                // same ports.
                ReleaseUDP_Resource();
                Thread.Sleep(100);

                //Prepare datagram to send over to find Touch Server on MycroGate
                m_SendConfigUdpData = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpSendPortNumber));
                m_SendEndPoint = new IPEndPoint(IPAddress.Broadcast, m_UdpSendPortNumber);

               
                // Bound on any local address so a reply from any interface is received.
                m_WaitForMgUdpData = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpReceivePortNumber));
                // Placeholder end point; Receive overwrites it with the sender's address and port.
                m_MgIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                //Prepare datagram to send over to find Touch Server on MycroGate
                Byte[] sendBytes = Encoding.ASCII.GetBytes("TouchScreen MG Connect");

                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Send new UDP packet, attempt number: " + counter);
                }

                //Send out to MG
                try{
                     // A failed send is only logged; the attempt still listens for a reply until
                     // the timer runs out.
                     m_SendConfigUdpData.Send(sendBytes, sendBytes.Length, m_SendEndPoint);
                }catch{
		if (CoreDLL.Get_DEBUG_ENABLED()) {
		            Console.WriteLine("Error on Send"); 
                }
                }

                // Arms the one-shot timer for timeoutLimit milliseconds; when it fires it closes
                // the listening socket so the blocking Receive below throws.
                m_MgCommTimeOutTimer.Change(timeoutLimit, -1);

                //Send and listen for answer UDP
                try {
                    // Blocks until a datagram arrives or the socket is closed by the timer.
                    receiveBytes = m_WaitForMgUdpData.Receive(ref m_MgIpEndPoint);
                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                        Console.WriteLine("New data received!");
                    }
                    abort = false;
                }
                catch {
                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                        Console.WriteLine("Timeout error or data error");
                    }
                    abort = true;
                }

                // Disarmed so a late timer tick cannot close the sockets of the next step.
                m_MgCommTimeOutTimer.Change(-1, -1);

                if (abort == false) {
                    // A reply "TouchScreen:X" yields the connection name "X", because the
                    // 12-character prefix is removed; any other reply is ignored and the next
                    // attempt starts.
                    string message = Encoding.Default.GetString(receiveBytes, 0, receiveBytes.Length);

                    //Search if the MG have sent TouchScreen identification
                    if (message.StartsWith("TouchScreen:")) {
                        
                        //Extract the connection name from the message and the IP from the sender
                        m_ConnectionName = message.Remove(0, 12);
                        // The server's address is taken from the sender of the reply, not from its
                        // text.
                        m_IpAddrFromUdp = m_MgIpEndPoint.Address.ToString();
                        // The TCP port to connect to is the UDP source port of the reply.
                        m_PortNumberFromUdp = m_MgIpEndPoint.Port;

                        if (CoreDLL.Get_DEBUG_ENABLED()) {
                            Console.WriteLine("Open TCP connection");
                        }
                        //Open TCP connection
                        if (CreateConnection(m_IpAddrFromUdp, m_PortNumberFromUdp)) {
                            RaiseConnectedToMgEvent();
                            if (CoreDLL.Get_DEBUG_ENABLED()) {
                                Console.WriteLine("TCP connection success");
                            }
                            // True is returned only after the TCP link opened and ConnectedToMg
                            // was raised; a failed TCP connect lets the loop try again.
                            return true;
                        }
                        else {
                            if (CoreDLL.Get_DEBUG_ENABLED()) {
                                Console.WriteLine("TCP connection failed");
                            }
                        }
                    }
                }
            }

            // All attempts used without a TCP link.
            return false;
        }


        /// <summary>
        /// Creates a TCP client and opens the Connection to MG.
        /// </summary>
        private bool CreateConnection(string IpAddress, int PortNumber)
        {
            bool rc = false;

            IPAddress address = null;

            // Any exception, from parsing the address or from Connect, yields false and leaves
            // m_ConnectionEstablished false.
            try {
                // Throws on text that is not an IP address, which lands in the catch.
                address = IPAddress.Parse(IpAddress);

                m_Client = new TcpClient();
                // Blocks until connected or until the socket layer fails.
                m_Client.Connect(address, PortNumber);

                if (m_Client.Client.Connected) {
                    // Writer and reader wrap the same stream, so every command is written and
                    // answered on one socket.
                    m_TargetStream = m_Client.GetStream();
                    m_BinWriter = new BinaryWriter(m_TargetStream);
                    m_BinReader = new BinaryReader(m_TargetStream);

                    // The main loop moves to its polling branch once this is true.
                    m_ConnectionEstablished = true;
                    rc = true;
                }
            }
            catch {
                rc = false;
                m_ConnectionEstablished = false;

            }

            return rc;
        }

        /// <summary>
        /// Closes the Connection.
        /// </summary>
        public bool CloseConnection()
        {
            try {
                // Clearing the connect request here means the main loop will not reconnect by
                // itself after this call; something must set m_ConnectCommand or m_CommErrors
                // again.
                m_ConnectCommand = false;
                m_ConnectionEstablished = false;
                // With errors cleared the main loop's next pass takes the connecting branch
                // instead of the error branch.
                m_CommErrors = false;

                // Each resource is closed and nulled, so calling this twice or before any
                // connection does nothing more.
                if (m_BinReader != null) {
                    m_BinReader.Close();
                    m_BinReader = null;
                }

                if (m_BinWriter != null) {
                    m_BinWriter.Close();
                    m_BinWriter = null;
                }
                if (m_TargetStream != null) {
                    m_TargetStream.Close();
                    m_TargetStream = null;
                }

                if (m_Client != null) {
                    m_Client.Close();
                    m_Client = null;
                }
                // The UDP discovery sockets are released as well, which also makes a blocked
                // Receive throw.
                if (m_SendConfigUdpData != null) {
                    m_SendConfigUdpData.Close();
                    m_SendConfigUdpData = null;
                }
                if (m_SendEndPoint != null) {
                    m_SendEndPoint = null;
                }

                if (m_WaitForMgUdpData != null) {
                    m_WaitForMgUdpData.Close();
                    m_WaitForMgUdpData = null;
                }

                if (m_MgIpEndPoint != null) {
                    m_MgIpEndPoint = null;
                }

                // True when every close succeeded.
                return true;
            }
            catch {
                // If one close throws, the fields after it keep their old values.
                return false;
            }
        }


        //Returns current Portnumbers
        public int GetConnectedPortNr()
        {
            // Returns the UDP broadcast port, not the TCP port of the server.
            return m_UdpSendPortNumber;
        }


        /// <summary>
        /// 	Adds a new element to the Touch-Object-List
        /// </summary>
        public void AddSourceSignalToList(string NewSignal)
        {
            // Objects must be added page by page, because each page's window is a range of indexes
            // in this list.
            m_SourceObjects.Add(NewSignal);
        }

        /// <summary>
        /// 	Adds a new element to the Page Index-List
        /// </summary>
        public void AddSourceObjPageIndex()
        {
            // Records the index of the last object added so far as the end of the page; e.g. 3
            // objects for page 0 give entry 2, then 4 more for page 1 give entry 6.
            if (m_SourceObjects.Count != 0) {
                m_SourceObjPageIndex.Add(m_SourceObjects.Count - 1);

                //Source Object high counter = Page Index + 1
                m_SourceObjCounterHigh = m_SourceObjPageIndex[0];
                m_SourceObjCounterHigh++;
            }
            else {
                // With no objects yet the page gets entry 0.
                m_SourceObjPageIndex.Add(0);
            }
        }

        //Flags Parser finished and TP has started up and sent the Finnised.
        public void SetStartUpFinished()
        {
            // Waits one second before the flag is set; the polling branch of the main loop does
            // nothing until the flag is true.
            System.Threading.Thread.Sleep(1000);
            m_TpHasParsedConfFile = true; 
        }

        #endregion

        #region Event invoker
        private void RaiseConnectedToMgEvent()
        {
            // Handlers run on the connection thread that called this.
            if (ConnectedToMg != null) {
                ConnectedToMg(this, EventArgs.Empty);
            }
        }

        private void RaiseCommunicationTimeoutEvent()
        {
            // The UDP timeout timer is disarmed before handlers run.
            m_MgCommTimeOutTimer.Change(-1, -1);
            ComunicationTimeout(this, EventArgs.Empty);
        }

        private void RaiseCommunicationErrorEvent()
        {
            if (CommunicationError != null) {
                CommunicationError(this, EventArgs.Empty);
            }
        }
        #endregion


        #region Timer event

        public void ReleaseUDP_Resource()
        {
            // Closing the sockets makes any Receive blocked on them throw; used by the timeout
            // timer and before each discovery attempt.
            if (m_SendConfigUdpData != null) {
                m_SendConfigUdpData.Close();
                m_SendConfigUdpData = null;
            }

            if (m_WaitForMgUdpData != null) {
                m_WaitForMgUdpData.Close();
                m_WaitForMgUdpData = null;
            }

            if (m_MgIpEndPoint != null) {
                m_MgIpEndPoint = null;
            }

            if (m_SendEndPoint != null) {
                m_SendEndPoint = null;
            }
        }

        public void MgCommTimeOutEvent(object state)
        {
            // Runs on a thread-pool thread when the one-shot timer fires; the timer is disarmed so
            // it does not fire again.
            m_MgCommTimeOutTimer.Change(-1, -1);
            if (CoreDLL.Get_DEBUG_ENABLED()) {
                Console.WriteLine("TCP Comunication timeout event");
            }
            ReleaseUDP_Resource();
        }

        public void Reset_WatchDog_Comunication()
        {
            if (CoreDLL.Get_DEBUG_ENABLED()) {
                Console.WriteLine("Comunication watchdog reset");
            }
            // Called from every polling step and every received file block; keeps the watchdog
            // from reaching 30.
            this.WatchDogTimer_Comunication = 0;
        }

        void Start_WatchDogTimer_Comunication()
        {
            // Only the first call creates the thread, so one watchdog serves every later
            // reconnect.
            if (m_WatchDog_ComunicationThread == null) {
                m_WatchDog_ComunicationThread = new Thread(WatchDog_Comunication_Thread);
                m_WatchDog_ComunicationThread.Name = "Comunication Thread watch dog";
                m_WatchDog_ComunicationThread.Priority = ThreadPriority.Normal;
                // Ends with the program's main window, as the connection thread does.
                m_WatchDog_ComunicationThread.IsBackground = true;
                // Started before the count is cleared; the thread's first increment happens one
                // second later.
                m_WatchDog_ComunicationThread.Start();

                WatchDogTimer_Comunication = 0;
            }
        }

        private void WatchDog_Comunication_Thread()
        {
          
            if (CoreDLL.Get_DEBUG_ENABLED()) {
                Console.WriteLine("Comunication watchdog start");
            }

            // Runs for the life of the process; the background flag ends it with the program.
            while (true) {
                Thread.Sleep(1000);

                //When downloading OS file the TP will restart and silence TCP commands for up to 1.30 Hmin
                if (!BlockWatchDog) {
                    // One increment per second, e.g. 30 seconds without a reset reaches the limit.
                    WatchDogTimer_Comunication++;
                }

                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Comunication watchdog Timer =" + WatchDogTimer_Comunication);
                }

                if (WatchDogTimer_Comunication >= 30) {

                    //Check if downloading file
                    if (DownloadFileInProgress) {
                        WatchDogTimer_Comunication = 0;
                        if (Util.CoreDLL.Get_DEBUG_ENABLED()) {
                            Console.WriteLine("Timeout on file downloading!!!");
                        }
                        System.Diagnostics.Process.Start(Directories.AppPath + "\\IxtaBex.exe", string.Empty);
                        System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
                        thisProc.Kill();
                    }

                    // Closing clears the connect request and the error flag, so after expiry the
                    // main loop waits idle until a connect request or an error is set again.
                    CloseConnection();
                    if (Util.CoreDLL.Get_DEBUG_ENABLED()) {
                        Console.WriteLine("Watch Dog timer expired");
                    }

                    // Cleared so the next expiry needs another 30 seconds without a reset.
                    WatchDogTimer_Comunication = 0;
                }
            }
        }

        #endregion

        #region MG Connection thread

        /// <summary>
        /// Starts the MG connection thread
        /// 	
        /// </summary>
        public void StartMgConnectionThread()
        {
            // Each call creates a new thread and a new timer; Instance and GetInstance call this
            // once for the single object.
            m_MgConnectionThread = new Thread(MgConnectionMainThread);
            m_MgConnectionThread.Name = "Mg Comm Thread";
            // Highest priority keeps the polling steady against the user interface threads.
            m_MgConnectionThread.Priority = ThreadPriority.Highest;
            // A background thread does not keep the process alive after the main window closes.
            m_MgConnectionThread.IsBackground = true;

            m_RunConnection = true;
            m_CommErrors = false;

            // The timeout timer is created disarmed and must exist before the thread starts,
            // because TryConnect arms it.
            m_MgCommTimeOutTimer = new System.Threading.Timer(new TimerCallback(MgCommTimeOutEvent), null, Timeout.Infinite, Timeout.Infinite);

            m_MgConnectionThread.Start();
        }

        /// <summary>
        /// 	The main thread for the MG connection
        /// </summary>
        private void MgConnectionMainThread()
        {
            //Debug strings
            string dbgActFxName = "";
            // Last signal string and id polled, kept for the polling switch below.
            string dbgActSignalType = "";

            // Each pass takes one of three branches: connecting, connected, or error handling,
            // chosen by m_CommErrors and m_ConnectionEstablished.
            while (m_RunConnection) {
                // Any exception that escapes a branch closes the waiting window, flags an error
                // and raises CommunicationError; the loop then continues in the error branch.
                try {
                    //Check if Connections have been established
                    if (m_CommErrors == false) {
                        //Check if Connections have been established
                        if (m_ConnectionEstablished == false) {
                            // Without a connect request the thread only sleeps 200 ms per pass.
                            if (m_ConnectCommand == true) {
                                m_TryCounter = 0;

                                if (CoreDLL.Get_DEBUG_ENABLED()) {
                                    Console.WriteLine("Start Cycle for UDP/TCP connection");
                                }

                                // The first connect cycle shows no window and only marks that
                                // later cycles should.
                                if (ShowConnectionWait == true) {
                                    OpenFormConnectionInProgress();
                                }
                                else {
                                    //to avoid multiple windows
                                    ShowConnectionWait = true;
                                }

                                // Ten broadcast attempts, each waiting up to 1000 ms for a reply.
                                if (TryConnect(10, 1000)) {
                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                        Console.WriteLine("Connection success");
                                    }
                                    // Set here too; CreateConnection already set it on success.
                                    m_ConnectionEstablished = true;
                                    // Waits for the window's thread to end before polling begins.
                                    CloseFormConnectionInProgress();
                                    Start_WatchDogTimer_Comunication();
                                }
                                else {
                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                        Console.WriteLine("Connection failed");
                                    }
                                    m_ConnectionEstablished = false;
                                    // A failed connect cycle sends the next pass into the error
                                    // branch.
                                    m_CommErrors = true;
                                }

                                


                            }

                            // Paces the loop while no link is open.
                            Thread.Sleep(200);
                        }
                        else {
                            //Connected OK!
                            m_ReconectRetries = 0;

                            //If the Intial vales has been set and read, we switch into polling of values mode from now on and just update what we got.
                            if (m_SourceObjects.Count != 0) {

                                // Reset on every connected pass with objects, so the watchdog
                                // expires only when this branch stops running.
                                Reset_WatchDog_Comunication();

                                // Exceptions raised while polling, such as an index or key lookup
                                // failing, only pause 2 seconds and do not flag a communication
                                // error.
                                try {
                                    //Chek if Conf file has been parse or not good enough solution!
                                    if (m_TpHasParsedConfFile) {

                                        //Determine next Signal/FunctionID to ask MG for   
                                        RequestThreshold++;
                                        // Reads the object at Low + Counter and then advances
                                        // Counter by one.
                                        StateObject StateObject = StateHolder.Instance.GetStateObject(m_SourceObjects[m_SourceObjCounterLow + m_SourceObjCounter++]);

                                        // Target signals are skipped, as are names with no state
                                        // object; the signal text is a comma list whose second
                                        // field is the function id for labels and images.
                                        if ((StateObject != null) && (StateObject.IsTargetSignal == false)) {
                                            string[] TmpString = StateObject.Signal.Split(',');
                                            dbgActFxName = StateObject.Signal;
                                            dbgActSignalType = TmpString[1];
                                            // Labels and images ask for a digital state, value
                                            // labels for a function value, and value setters for a
                                            // parameter addressed by the first three list fields.
                                            switch (StateObject.TpObjectType) {
                                                case ("Touch_SignalLabel"):
                                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                                        Console.WriteLine(string.Format("COMMAND-> CMD_GetFunctionState({0})", dbgActSignalType));
                                                    }
                                                    uint[] ReturnValueState = CMD_GetFunctionState(Convert.ToUInt32(dbgActSignalType));
                                                    // Element 0 is the status, 0 meaning the reply was
                                                    // read; element 1 equal to 1 means ON, anything else
                                                    // OFF.
                                                    if (ReturnValueState[0] == 0) {
                                                        if (ReturnValueState[1] == 1) {
                                                            StateHolder.Instance.DicStateObjects[dbgActFxName].DigitalState = StateDigital.ON;
                                                        }
                                                        else {
                                                            StateHolder.Instance.DicStateObjects[dbgActFxName].DigitalState = StateDigital.OFF;
                                                        }
                                                    }
                                                    else {
                                                        // A failed read sends the next pass into the error
                                                        // branch.
                                                        m_CommErrors = true;
                                                    }
                                                    break;
                                                case ("Touch_ValueLabel"):
                                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                                        Console.WriteLine(string.Format("COMMAND-> CMD_GetFunctionValues({0})", dbgActSignalType));
                                                    }
                                                    uint[] ReturnValueLabel = CMD_GetFunctionValues(Convert.ToUInt32(dbgActSignalType), 0);
                                                    if (ReturnValueLabel[0] == 0) {
                                                        // The reply was read as Int32 and stored as uint, so
                                                        // this cast restores negative values, e.g.
                                                        // 4294967295 becomes -1.
                                                        StateHolder.Instance.DicStateObjects[dbgActFxName].AnalinkValue = (int)ReturnValueLabel[1];
                                                    }
                                                    else {
                                                        m_CommErrors = true;
                                                    }
                                                    ReturnValueLabel = null;
                                                    break;

                                                case ("Touch_SignalImage"):
                                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                                        Console.WriteLine(string.Format("COMMAND-> CMD_GetFunctionState({0})", dbgActSignalType));
                                                    }
                                                    uint[] ReturnValueImage = CMD_GetFunctionState(Convert.ToUInt32(dbgActSignalType));
                                                    if (ReturnValueImage[0] == 0) {
                                                        if (ReturnValueImage[1] == 1) {
                                                            StateHolder.Instance.DicStateObjects[dbgActFxName].DigitalState = StateDigital.ON;
                                                        }
                                                        else {
                                                            StateHolder.Instance.DicStateObjects[dbgActFxName].DigitalState = StateDigital.OFF;
                                                        }
                                                    }
                                                    else {
                                                        m_CommErrors = true;
                                                    }
                                                    ReturnValueImage = null;
                                                    break;

                                                case ("Touch_ValueSet"):
                                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                                        Console.WriteLine(string.Format("COMMAND-> CMD_GetParamValue: Function={0}, ParamNumber={1}, ParamIndex={2}",
                                                          Convert.ToUInt32(TmpString[0]),
                                                          Convert.ToUInt32(TmpString[1]),
                                                          Convert.ToUInt32(TmpString[2])));
                                                    }
                                                    // Function id, parameter number and parameter index
                                                    // come from list fields 0, 1 and 2; each must parse
                                                    // as an unsigned number or the inner catch runs.
                                                    uint[] ReturnValueAin = CMD_GetParamValue(Convert.ToUInt32(TmpString[0]),
                                                                                                        Convert.ToUInt32(TmpString[1]),
                                                                                                        Convert.ToUInt32(TmpString[2]));
                                                    if (ReturnValueAin[0] == 0) {
                                                        StateHolder.Instance.DicStateObjects[dbgActFxName].AnalinkValue = (int)ReturnValueAin[1];
                                                    }
                                                    else {
                                                        m_CommErrors = true;
                                                    }
                                                    ReturnValueAin = null;
                                                    break;
                                            }
                                        }


                                        //Restart source objects value counter to 0                            
                                        if (m_PageNumberToGetSourceObjFor != ConfigurationHolder.Instance.m_CurrentPage) {
                                            Thread.Sleep(0);
                                            m_PageNumberToGetSourceObjFor = ConfigurationHolder.Instance.m_CurrentPage;

                                            // With entries [2, 6], page 0 gives Low 0 and High 3,
                                            // so indexes 0 to 2 are polled.
                                            if (m_PageNumberToGetSourceObjFor == 0) {
                                                m_SourceObjCounterLow = 0;
                                                m_SourceObjCounterHigh = m_SourceObjPageIndex[m_PageNumberToGetSourceObjFor];
                                                m_SourceObjCounterHigh++;
                                            }
                                            else {
                                                //Set low position
                                                m_SourceObjCounterLow = m_SourceObjPageIndex[m_PageNumberToGetSourceObjFor - 1];
                                                //Set high position
                                                m_SourceObjCounterHigh = m_SourceObjPageIndex[m_PageNumberToGetSourceObjFor];
                                                m_SourceObjCounterHigh++;

                                            }

                                            //Restart source object counter
                                            m_SourceObjCounter = 0;
                                        }



                                        // Every 65 polling steps the server's configuration key is
                                        // checked against the one stored locally.
                                        if (RequestThreshold >= 65) {
                                            if (CoreDLL.Get_DEBUG_ENABLED()) {
                                                Console.WriteLine("COMMAND-> CMD_GetAliveTelegram");
                                            }
                                            uint[] ReturnValue = Instance.CMD_GetAliveTelegram();
                                            uint returnedVal = 0;
                                            uint configKey = 0;

                                            RequestThreshold = 0;

                                            returnedVal = 0;
                                            configKey = 0;

                                            if (CoreDLL.Get_DEBUG_ENABLED()) {
                                                Console.WriteLine("COMMAND-> CMD_GetAliveTelegram");
                                            }
                                            ReturnValue = Instance.CMD_GetAliveTelegram();

                                            // Status 0 means the key was read; a nonzero key that
                                            // differs from the stored key restarts this
                                            // executable.
                                            if (ReturnValue[0] == 0) {
                                                returnedVal = ReturnValue[1];
                                                configKey = HandleIniFile.GetInstance().GetLastConfigKey();

                                                
                                                if (m_TpHasParsedConfFile) {
                                                    // A key of 0 from the server is treated as a
                                                    // communication error.
                                                    if (returnedVal != 0) {
                                                        if (configKey != returnedVal) {
                                                            System.Diagnostics.Process curProc;
                                                            curProc = System.Diagnostics.Process.GetCurrentProcess();

                                                            //Restart or reload
                                                            System.Reflection.Assembly exeAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                                                            // Path of the running executable, started again as a
                                                            // new process before this one is killed.
                                                            string exePath = exeAssembly.Location;

                                                            //Watch out for DataLogger this is a problem with reloading (conflict to files)
                                                            System.Diagnostics.Process prog = new System.Diagnostics.Process();
                                                            prog.StartInfo.FileName = exePath;
                                                            prog.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                                                            prog.Start();
                                                            curProc.Kill();
                                                        }
                                                    }
                                                    else {
                                                        m_CommErrors = true;
                                                    }
                                                }
                                            }
                                            else {
                                                m_CommErrors = true;
                                            }
                                        }

                                        // If the region where there is preferred to exchange new data is over then return to the
                                        // lowest obj counter.
                                        if (m_SourceObjCounter >= m_SourceObjects.Count || m_SourceObjCounter + m_SourceObjCounterLow >= m_SourceObjCounterHigh) {
                                            m_SourceObjCounter = 0;
                                            Thread.Sleep(0);
                                        }

                                        // Paces polling to at most one request per 50 ms plus the
                                        // reply time.
                                        Thread.Sleep(CommandWaitDelay);
                                    }
                                    else {
                                        // Until SetStartUpFinished has run, the connected branch
                                        // only waits.
                                        Thread.Sleep(100);
                                    }
                                }
                                catch {

                                   
                                    // Polling resumes after the pause without reconnecting.
                                    Thread.Sleep(2000);
                                }
                            }
                            else {
                                //Do a close connection and rerun this section again by establishing a new connection with a "fresh"
                                //new alive telegram
                                uint returnedVal = 0;
                                // Branch for a link with no source objects: it only sends alive
                                // telegrams and watches the configuration key.
                                uint configKey = 0;

                                returnedVal = 0;
                                configKey = 0;

                                // Alive telegrams are sent only after the configuration file has
                                // been parsed.
                                if (m_TpHasParsedConfFile) {
                                    if (CoreDLL.Get_DEBUG_ENABLED()) {
                                        Console.WriteLine("COMMAND-> CMD_GetAliveTelegram");
                                    }

                                    //Check alive telegram if managed to connect to MC or lost COmm to MC
                                    uint[] ReturnValue = Instance.CMD_GetAliveTelegram();
                                    if (ReturnValue[0] == 0) {
                                        //Only save latest config key if Comm ok
                                        returnedVal = ReturnValue[1];
                                        // The stored key is read only when the server answered.
                                        configKey = HandleIniFile.GetInstance().GetLastConfigKey();                                                                            
                                    }
                                    else {
                                        m_CommErrors = true ;
                                        // Zeroing the local key keeps the restart check below from
                                        // running.
                                        configKey = 0;
                                    }
                                }

                                //Initial get
                                if ((returnedVal != 0) && (configKey != 0) && (m_TpHasParsedConfFile  && (configKey != returnedVal))) {
                                    CMD_Close();

                                    CloseConnection();

                                    Thread.Sleep(10000);
                                    System.Diagnostics.Process.Start(Directories.AppPath + "\\IxtaBex.exe", string.Empty);
                                    System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
                                    thisProc.Kill();
                                }

                                // A zero key from the server after parsing flags an error, sending
                                // the next pass to the error branch.
                                if (m_TpHasParsedConfFile && (returnedVal == 0)) {
                                    //To many errors mark as error
                                    m_CommErrors = true;
                                }

                                // Two seconds between alive telegrams once parsed, 200 ms before.
                                if (m_TpHasParsedConfFile) {
                                    Thread.Sleep(2000);
                                }
                                else {
                                    Thread.Sleep(200);
                                }
                            }
                        }
                    }
                    else {
                        //Only try to restart if Para file has been parsed and tp has been running
                        // i.e. setup Wifi/Ether has been done.
                        //Otherwise go to setup mode and don't restart.
                        if (m_TpHasParsedConfFile) {
                            //Timer between retries
                            if (m_ReconectRetries < 5) {
                                // Up to five reconnects are tried; the count is reset only after a
                                // pass through the connected branch.
                                m_log.Info("MgComm", "Errors = true");

                                if (CoreDLL.Get_DEBUG_ENABLED()) {
                                    Console.WriteLine("TCP Connection lost! Wait 5 seconds...");
                                }
                                // Closing also clears m_CommErrors, so the next pass takes the
                                // connecting branch.
                                CloseConnection();

                                if (CoreDLL.Get_DEBUG_ENABLED()) {
                                    Console.WriteLine("Start new TCP connection!!!");
                                }
                                m_log.Debug("MgComm", "Start new TCP connection!!!");
                                // Request a new connect cycle, which broadcasts again and reopens
                                // the TCP link.
                                m_ConnectCommand = true;
                                m_ReconectRetries++;
                            }
                            else {
                                //Start CG TP from first time if err to many times has happened
                                //may due to that a new MG project has been loaded and then
                                //connection has to be done from scratch
                                System.Diagnostics.Process.Start(Directories.AppPath + "\\IxtaBex.exe", string.Empty);
                                // After the start call above, the current process is killed,
                                // ending this thread as well.
                                System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
                                thisProc.Kill();
                            }
                        }
                        else {
                            // Before the configuration is parsed, errors are not retried: the loop
                            // keeps coming back here every 200 ms while m_CommErrors stays true.
                            Thread.Sleep(200);
                        }
                    }
                }
                catch {
                    // Closes a waiting window that may still be open from the connect cycle.
                    CloseFormConnectionInProgress();
                    m_CommErrors = true;
                    m_log.Debug("MgComm", "Comm Errors Exception!!");

                    RaiseCommunicationErrorEvent();
                }
            }
        }

        #endregion


        #region Commands
        /// <summary>
        /// 	Closes the Touch server and needs to be established again.
        /// </summary>
        public bool CMD_Close()
        {
            // True only when the server's one-byte boolean reply was read as true.
            bool rc = false;

            // Waits with no time limit for the line to be free, then claims it inside the lock so
            // no second thread claims it too.
            lock (m_TlgrSyncObj) {
                while (m_TlgrInProgress) {
                    Thread.Sleep(100);
                }
                m_TlgrInProgress = true;
            }
            try {
                // The command is sent as a four-byte code; the reply is a single boolean byte.
                m_BinWriter.Write((UInt32)TpProtocolCommands.Close);
                rc = m_BinReader.ReadBoolean();
            }
            catch {
                rc = false;
            }
            // The line is released whether the exchange succeeded or not.
            m_TlgrInProgress = false;

            return rc;
        }

        /// <summary>
        /// Gets the system time from the PC/MycroGate/Simulator.
        /// </summary>
        /// <param name="ReturnDateTime">Returned time from the system.</param>
        public bool CMD_GetSysTime(ref DateTime ReturnDateTime)
        {
            // Same unlimited wait and claim as CMD_Close.
            lock (m_TlgrSyncObj) {
                while (m_TlgrInProgress) {
                    Thread.Sleep(100);
                }
                m_TlgrInProgress = true;
            }
            try {
                m_BinWriter.Write((UInt32)TpProtocolCommands.GetSysTime);

                // The reply is eight Int32 values in the order year, month, weekday, day, hour,
                // minute, second, millisecond.
                int Year = m_BinReader.ReadInt32();
                int Month = m_BinReader.ReadInt32();

                // Weekday is read to consume its four bytes so the fields after it line up; the
                // DateTime is built from the others.
                int WeekDay = m_BinReader.ReadInt32();

                int Day = m_BinReader.ReadInt32();
                int Hour = m_BinReader.ReadInt32();
                int Minute = m_BinReader.ReadInt32();
                int Second = m_BinReader.ReadInt32();
                int Millisecond = m_BinReader.ReadInt32();

                // Throws on out-of-range parts, such as month 13, which lands in the catch with
                // the fallback time.
                ReturnDateTime = new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond);
                m_TlgrInProgress = false;
                return true;
            }
            catch {
                // On any failure the caller gets this fixed fallback time and false.
                ReturnDateTime = new DateTime(1900, 1, 1, 8, 30, 0, 0);
                m_TlgrInProgress = false;

                return false;
            }
        }

        /// <summary>
        /// 	Keeps alive.
        /// </summary>
        /// 
        public uint[] CMD_GetAliveTelegram()
        {
            // Element 0 is the status (0 read, 1 failed) and element 1 the server's configuration
            // key.
            uint[] ReturnValue = new uint[2];
            ReturnValue[0] = 0;
            ReturnValue[1] = 1;

            // If the line stays busy for about 15 seconds the result is [1, 0] and nothing is
            // sent.
            if (!Check_for_pending_telegrams()) {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;
                return ReturnValue;
            }

            try {
                m_BinWriter.Write((UInt32)TpProtocolCommands.GetTsAliveData);

                // The configuration key is read as a four-byte unsigned value.
                ReturnValue[1] = m_BinReader.ReadUInt32();
            }
            catch {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;

            }

            // Releases the line claimed by Check_for_pending_telegrams.
            m_TlgrInProgress = false;
            return ReturnValue;
        }



        /// <summary>
        /// 	Gets called from the Connect-Manager, so the download can get started.
        /// </summary>
        public string CMD_GetConfigDir()
        {
            string ReturnString = "";

            // A busy line gives an empty string without sending anything.
            if (!Check_for_pending_telegrams()) {
                return string.Empty;
            }

            m_TlgrInProgress = true;
            // Nothing in this method clears it; CMD_GetTouchPanelFile sets it false when it ends.
            DownloadFileInProgress = true;

            try {
                m_BinWriter.Write((UInt32)TpProtocolCommands.GetConfigDir);
                // The directory comes back as a length-prefixed string; any failure yields an
                // empty string.
                ReturnString = m_BinReader.ReadString();
            }
            catch {
                ReturnString = string.Empty;
            }

            m_TlgrInProgress = false;

            return ReturnString;
        }




        /// <summary>
        /// Gets the Touch-Panel Directory and File from MycroGate
        /// Notice that this solution is adapted to the current data integrety solution over tcp.
        /// This will NOT work in the general case!
        /// </summary>
        /// <param name="FilePathAndName">The path in the Runtime directory.</param>
        /// <param name="LocalDestPathAndName">Path and file name for the file to be transfered to.</param>
        public bool CMD_GetTouchPanelFile(string FilePathAndName, string LocalDestPathAndName)
        {
            // True only when a nonzero size was announced and that many bytes were written to the
            // local file.
            bool rc = false;
            int FileSize = 0;

            FileStream Fs = null;
            // Data is copied in blocks of up to 1024 bytes.
            const int MAX_BLOCK = 1024;
            byte[] buf = new byte[MAX_BLOCK];
            int BytesRead = 0;

            // A busy line gives false without sending anything.
            if (!Check_for_pending_telegrams()) {
                return false;
            }

            try {
                // Send info
                m_BinWriter.Write((UInt32)TpProtocolCommands.GetTpFile);

                // The server first answers with a command code.
                UInt32 returnVal = m_BinReader.ReadUInt32();
                if (returnVal != (uint)TpProtocolCommands.GetTpFile) {
                    FileSize = 0;
                }

                // The requested path is sent as a length-prefixed string.
                m_BinWriter.Write(FilePathAndName);

                // Read and return value from MG.
                FileSize = m_BinReader.ReadInt32();
                DownloadFileInProgress = true;
                if (FileSize != 0) {
                    // Creates or overwrites the destination and holds it exclusively until closed.
                    Fs = new FileStream(LocalDestPathAndName, FileMode.Create, FileAccess.Write, FileShare.None);
                    while (FileSize > 0) {
                        // Read may return fewer bytes than asked; e.g. 2500 bytes arrive as 1024,
                        // 1024 and 452 when each read fills what is available.
                        BytesRead = m_BinReader.Read(buf, 0, buf.Length);
                        if (BytesRead > 0) {
                            // Each received block resets the watchdog, so a long transfer does not
                            // trip its 30 second limit.
                            Instance.Reset_WatchDog_Comunication();
                            Fs.Write(buf, 0, BytesRead);
                            Thread.Sleep(25);
                            FileSize = FileSize - BytesRead;
                            Thread.Sleep(25);
                        }
                    }
                    Fs.Flush();
                    Fs.Close();
                    // Short pause of four wait delays, 200 ms, after the file is closed.
                    Thread.Sleep(CommandWaitDelay * 4);
                    rc = true;
                }
                else {
                    rc = false;
                }
            }
            catch {
                // A failed transfer closes the partial file and leaves it on disk.
                if (Fs != null) {
                    Fs.Flush();
                    Fs.Close();
                }
                Thread.Sleep(CommandWaitDelay * 4);
                rc = false;
            }

            // Clears the download flag set here or by CMD_GetConfigDir, and releases the line.
            DownloadFileInProgress = false;
            m_TlgrInProgress = false;
            return rc;
        }


        /// <summary>
        /// 	Get a value from MycroGate.
        /// </summary>
        /// <param name="FxId">Function ID in MycroGate.</param>
        /// <param name="ParamNr">Parameter number in MycroGate.</param>
        /// <param name="ParamIndex">Parameter index in MycroGate.</param>
        public uint[] CMD_GetParamValue(uint FxId, uint ParamNr, uint ParamIndex)
        {
            // Element 0 is the status (0 read, 1 failed) and element 1 the parameter value.
            uint[] ReturnValue = new uint[2];
            ReturnValue[0] = 0;
            ReturnValue[1] = 0;

            // If the line stays busy for about 15 seconds the result is [1, 0] and nothing is
            // sent.
            if (!Check_for_pending_telegrams()) {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;
                return ReturnValue;
            }

            try {
                // Send info
                m_BinWriter.Write((UInt32)TpProtocolCommands.GetParamValue);
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(ParamNr);
                m_BinWriter.Write(ParamIndex);

                // Read and return value from MycroGate
                ReturnValue[1] = (uint)m_BinReader.ReadInt32();
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("  ->OK!");
                }
            }
            catch {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;

                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Error on CMD_GetParamValue");
                }
            }

            m_TlgrInProgress = false;

            return ReturnValue;
        }

        /// <summary>
        /// Sets a value in MycroGate.
        /// </summary>
        /// <param name="FxId">Function ID in MycroGate.</param>
        /// <param name="ParamNr">Parameter number in MycroGate.</param>
        /// <param name="ParamIndex">Parameter index in MycroGate.</param>
        /// <param name="NewParamValue">New value</param>
        public bool CMD_SetParamValue(uint FxId, uint ParamNr, uint ParamIndex, int NewParamValue)
        {
            // True only when the server's boolean reply was read as true; a failure only logs and
            // returns false.
            bool rc = false;

            // A busy line gives false without sending anything.
            if (!Check_for_pending_telegrams()) {
                return false;
            }

            try {
                m_BinWriter.Write((UInt32)TpProtocolCommands.SetParamValue);

                //Prepare parameters
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(ParamNr);
                m_BinWriter.Write(ParamIndex);
                // The new value is sent as a signed four-byte integer after the three addressing
                // fields.
                m_BinWriter.Write(NewParamValue);

                // Read and return value from MycroGate.
                rc = m_BinReader.ReadBoolean();
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("  ->OK!");
                }
            }
            catch {
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Error on CMD_SetParamValue");
                }
            }

            //set the actual function id because of quicker menu response
            m_SourceObjCounter = GetNewPointer((int)FxId);

            // The line is released only after GetNewPointer has moved the polling position to the
            // object with this function id.
            m_TlgrInProgress = false;
            return rc;
        }

        /// <summary>
        /// Gets a digital state from MycroGate.
        /// </summary>
        /// <param name="FxId"></param>
        public uint[] CMD_GetFunctionState(uint FxId)
        {
            // Element 0 is the status (0 read, 1 failed) and element 1 the state, 1 for true and 0
            // for false.
            bool rc = false;
            uint[] ReturnValue = new uint[2];
            ReturnValue[0] = 0;
            ReturnValue[1] = 0;

            if (!Check_for_pending_telegrams()) {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;
                return ReturnValue;
            }

            try {
                // The request is the command code followed by the function id.
                m_BinWriter.Write((UInt32)TpProtocolCommands.GetFunctionState);
                m_BinWriter.Write(FxId);

                // The reply is a single boolean byte.
                rc = m_BinReader.ReadBoolean();

                if (rc) {
                    ReturnValue[1] = 1;
                }
                else {
                    ReturnValue[1] = 0;
                }
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("  ->OK!");
                }
            }
            catch {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Error on CMD_GetFunctionState");
                }
            }

            m_TlgrInProgress = false;

            return ReturnValue;
        }

        /// <summary>
        /// Sets one input of a function to a new state and returns [status, acknowledgement], where
        /// status 0 means the reply was read and acknowledgement 1 means the server replied true.
        /// </summary>
        public uint[] CMD_SetFunctionInput(uint FxId, uint InputNr, bool NewState)
        {
            bool rc = false;
            uint[] ReturnValue = new uint[2];
            ReturnValue[0] = 0;
            ReturnValue[1] = 0;

            if (!Check_for_pending_telegrams()) {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;
                return ReturnValue;
            }

            try {
                m_BinWriter.Write((UInt32)TpProtocolCommands.SetFunctionInput);

                //Prepare Parameters
                m_BinWriter.Write(FxId);
                m_BinWriter.Write(InputNr);
                // The state is written as a single boolean byte after the function id and input
                // number.
                m_BinWriter.Write(NewState);

                //Read return value from MG
                rc = m_BinReader.ReadBoolean();
                if (rc) {
                    ReturnValue[1] = 1;
                }
                else {
                    ReturnValue[1] = 0;
                }
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("  ->OK!");
                }
            }
            catch {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Error on CMD_SetFunctionInput");
                }

            }

            // Here the line is released before the polling position is moved, unlike
            // CMD_SetParamValue.
            m_TlgrInProgress = false;

            //set the current function id because of quicker menu response
            m_SourceObjCounter = GetNewPointer((int)FxId);
            return ReturnValue;

        }
        /// <summary>
        /// Get the absolute value "FunctionValue" of a sourceobject from MycroGate.
        /// </summary>
        /// <param name="FxId">Function ID in MycroGate.</param>
        /// <param name="FunctionValue">The function value 0, Input 1, Output 2 from MycroGate.</param>
        public uint[] CMD_GetFunctionValues(uint FxId, uint FunctionValue)
        {
            // Element 0 is the status (0 read, 1 failed) and element 1 the value read.
            uint[] ReturnValue = new uint[2];
            ReturnValue[0] = 0;
            ReturnValue[1] = 0;

            // Waits without the 15 second limit that Check_for_pending_telegrams has, checking
            // every 50 ms.
            lock (m_TlgrSyncObj) {
                while (m_TlgrInProgress) {
                    Thread.Sleep(CommandWaitDelay);
                }
                m_TlgrInProgress = true;
            }
            try {

                m_BinWriter.Write((UInt32)TpProtocolCommands.GetFunctionValues);
                m_BinWriter.Write(FxId);
                // FunctionValue selects which value is returned; the polling loop always asks for
                // 0.
                m_BinWriter.Write(FunctionValue);

                // Read as Int32 and stored as uint, like CMD_GetParamValue.
                ReturnValue[1] = (uint)m_BinReader.ReadInt32();
                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("  ->OK!");
                }
            }
            catch {
                ReturnValue[0] = 1;
                ReturnValue[1] = 0;

                if (CoreDLL.Get_DEBUG_ENABLED()) {
                    Console.WriteLine("Error on CMD_GetFunctionValues");
                }
            }
            m_TlgrInProgress = false;

            return ReturnValue;
        }
        #endregion

        #region Various help functions

        /// <summary>
        /// Opens a connection in progress window with 1 second frequency.
        /// 
        /// </summary>
        private void OpenFormConnectionInProgress()
        {
            // Only one waiting window exists at a time.
            if (ConnectionInProgressThread != null) {
                return;
            }

            // This thread is not marked as background, so it keeps the process alive until its
            // loop ends.
            ConnectionInProgressThread = new Thread(ConnectionInProgressThreadFunction);
            ConnectionInProgressThread.Name = "ConnectionInProgress Form";
            ConnectionInProgressThread.Priority = ThreadPriority.Normal;
            ConnectionInProgressThread.Start();
            // Re-armed so the window's loop keeps running until CloseFormConnectionInProgress sets
            // it to 0.
            WindowTimeout = 10000;
        }
        
        /// <summary>
        /// Close the connection in progress window.
        /// </summary>
        public void CloseFormConnectionInProgress()
        {
            // Signals the window's loop to stop after its current one second sleep.
            WindowTimeout = 0;
            // Once its window is closed the next lost connection can show it again.
            if (ConnectionInProgressThread != null) {
                // Waits up to about one second for the window thread to end, so that the window is
                // closed before this returns.
                ConnectionInProgressThread.Join();
                ConnectionInProgressThread = null;
            }
        }

        /// <summary>
        /// Client connection in progress Thread
        /// </summary>
        private void ConnectionInProgressThreadFunction()
        {
            // Flips each second so the message blinks on and off.
            bool toggle = true;
            ConnectionInProgress frm = null;
            frm = new ConnectionInProgress();

            // The form is created and shown on this thread.
            frm.Show();

            do
            {
                // The stop signal is checked only once per second, after each sleep.
                Thread.Sleep(1000);
                if (toggle)
                {
                    toggle = false;
                    frm.updateLabel("Connection in progress, please check Ethernet or Wi-Fi connection!");
                }
                else
                {
                    toggle = true;
                    frm.updateLabel("");
                }
                // Forces a repaint, because this thread runs no message loop of its own.
                frm.Refresh();
            } while (0 != WindowTimeout);

            // Restored so the next window starts with a nonzero value.
            WindowTimeout = 10000;

            frm.Close();
        }

        /// <summary>
        /// 	Set the CommErrors from an external source.
        /// </summary>
        public void SetErrorFromExternal()
        {
            // The connection thread takes its error branch on the next pass, closing and
            // reconnecting once the configuration is parsed.
            m_CommErrors = true;
        }


        //Function not in use. We wait for TCP command to time out in order to avoid locking.
        //we should not infer that a timeout is present if comm transfer is slow. Could happen if locked to 9600
        //baud rate or bad connection on comm line.
        private void CommandTimeOutEventHandler(Object state)
        {
            if (CoreDLL.Get_DEBUG_ENABLED()) {
                Console.WriteLine("Command TimeOut!!!");
            }
            m_CommErrors = true;
        }

        //Waits for a pending telegram to finish and then locks the dialog.
        private bool Check_for_pending_telegrams()
        {
            // Number of 50 ms waits made for the busy flag.
            int Count = 0;
            // The whole wait happens inside the lock, so among several waiting threads only the
            // lock holder can claim the line.
            lock (m_TlgrSyncObj) {
                // Waits at most about 301 × 50 ms, roughly 15 seconds, for the current command to
                // finish.
                while (m_TlgrInProgress && Count <= 300) {
                    Count = Count + 1;
                    Thread.Sleep(CommandWaitDelay);
                }

                //We have locked forever, this is no good
                if (Count >= 300) {
                    // Returns false without touching the busy flag.
                    return false;
                }
                else {
                    Count = 0;
                    // Claims the line; the caller must clear m_TlgrInProgress after its exchange.
                    m_TlgrInProgress = true;
                    return true;
                }
            }
        }


        /// <summary>
        /// Gets the pointer for the last telegram-sent function id, so that the menu responds faster to newly created tg's
        /// </summary>
        /// <param name="FunctionID"></param>
        private int GetNewPointer(int FunctionID)
        {
            // Scans offsets 0 to High − 1 and returns the first one whose object has this function
            // id.
            for (int x = 0; x <= (m_SourceObjCounterHigh - 1); x++) {
                StateObject TmpObj;
                string StringTemp;
                // The state object is looked up through the current page's window, Low + x.
                TmpObj = StateHolder.Instance.GetStateObject(m_SourceObjects[m_SourceObjCounterLow + x]);
                StringTemp = m_SourceObjects[x];
                string[] TmpString = StringTemp.Split(',');
                string TmpValue;

                // Labels and images keep their function id in list field 1, value setters in field
                // 0; other types compare as "0".
                switch (TmpObj.TpObjectType) {
                    case ("Touch_SignalLabel"):
                    case ("Touch_ValueLabel"):
                    case ("Touch_SignalImage"):
                        TmpValue = TmpString[1];
                        break;

                    case ("Touch_ValueSet"):
                        TmpValue = TmpString[0];
                        break;

                    default:
                        TmpValue = "0";
                        break;
                }

                // Compared as text, so id 12 matches "12" but not "012".
                if (TmpValue == FunctionID.ToString()) {
                    // The offset is later used as m_SourceObjCounter, so the matching object is
                    // polled next.
                    return x;
                }
            }
            // -1 when no object in the scanned range has this function id.
            return -1;
        }
        #endregion

    }
}
