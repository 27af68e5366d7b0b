/*
 * A single shared main form whose status strip reflects messages from the CustomDispatcher
 * singleton. The constructor subscribes to the dispatcher's broadcasts. Each broadcast is
 * marshalled onto the UI thread, where UpdateFormTXRX either flashes the RX or TX label, which a
 * one-shot timer then resets, or shows the controller's time or address. Double-clicking the time
 * label opens a modal clock dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TouchPanel;
using TouchPanel.CommonData;

namespace TPControls
{
    public partial class TPPageForm : Form
    {
        #region Member Variables

        private static TPPageForm m_Instance = null;
        private static readonly object padlock = new object();

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Creates the form lazily under a lock, so concurrent first reads still get one instance;
        /// the form is built on whichever thread reads it first.
        /// </summary>
        public static TPPageForm Instance
        {
            get
            {
                lock (padlock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new TPPageForm();
                    }
                    return m_Instance;
                }
            }
        }

        #endregion Properties

        #region Constructors/Destructors

        private TPPageForm()
        {
            InitializeComponent();
            // The subscription is made once, because the private constructor runs only through
            // Instance.
            CDispatcher.CustomMessageBroadcasted += new EventHandler<Common.CustomDispatchedMessage>(OnCustomMessageDispatched);
        }

        #endregion Constructors/Destructors

        #region Private Methods

        /// <summary>
        /// Off the UI thread, Invoke re-enters this method on the UI thread and blocks until Close
        /// has run there.
        /// </summary>
        public void ForceCloseForm()
        {
            if (this.InvokeRequired == true)
            {
                setCallBack forceClose = new setCallBack(this.ForceCloseForm);
                this.Invoke(forceClose);
            }
            else
            {
                this.Close();
            }
        }

        private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            // The update runs only when the event arrives from a thread other than the UI thread.
            // Invoke blocks the raising thread until UpdateFormTXRX has finished.
            if (this.InvokeRequired == true)
            {
                setCallBackForm setUpdateForm = new setCallBackForm(this.UpdateFormTXRX);
                this.Invoke(setUpdateForm, new object[] { sender, e });
            }
        }

        private void UpdateFormTXRX(object sender, CustomDispatchedMessage e)
        {
            if (e.Action == CustomDispatchedMessage.CustomMessageActions.RX_Message)
            {
                // The timer is enabled with a 100 ms interval, so its first Tick restores the
                // label's Control colour about 100 ms later.
                tmr_rx.Enabled = true;
                tmr_rx.Interval = 100;
                lbl_RX.BackColor = Color.Orange;

                string ControllerIP = CommonDataInfo.Instance.GetControllerName();
                // Each received message also refreshes the address text from the shared controller
                // name.
                lbl_ControllerIP.Text = "Controller IP: " + ControllerIP;
            }
            else if (e.Action == CustomDispatchedMessage.CustomMessageActions.TX_Message)
            {
                tmr_tx.Enabled = true;
                tmr_tx.Interval = 100;
                lbl_TX.BackColor = Color.Green;
            }
            else if (e.Action == CustomDispatchedMessage.CustomMessageActions.ControllerTime)
            {
                string myTime = e.Tag.ToString();
                // Tag text holds month, day, year, hour and minute separated by dashes. Fewer than
                // five fields, or a field that isn't a 16-bit integer, throws; extra fields are
                // ignored.
                string[] MyArray = myTime.Split('-');

                Int16 iMonth = Convert.ToInt16(MyArray[0]);
                Int16 iDay = Convert.ToInt16(MyArray[1]);
                Int16 iYear = Convert.ToInt16(MyArray[2]);
                Int16 iHour = Convert.ToInt16(MyArray[3]);
                Int16 iMin = Convert.ToInt16(MyArray[4]);
                // Month, day, hour and minute are padded to two digits and the year to four, so a
                // minute field of 5 shows as 05.
                lbl_ControllerTime.Text = "Controller Time: " + String.Format("{0:00}", iMonth) + "-" +
                                          String.Format("{0:00}", iDay) + "-" +
                                          String.Format("{0:0000}",iYear) + "   " +
                                          String.Format("{0:00}", iHour) + ":" +
                                          String.Format("{0:00}",iMin);
            }
            else if (e.Action == CustomDispatchedMessage.CustomMessageActions.ControllerIPChange)
            {
                // The Tag text replaces the label as is, without the prefix used for received
                // messages.
                lbl_ControllerIP.Text = e.Tag.ToString();
            }
        }



        private delegate void setCallBack();
        private delegate void setCallBackForm(object sender, CustomDispatchedMessage e);

        private void tmr_rx_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer fire once, until the next message enables it again.
            tmr_rx.Enabled = false;
            lbl_RX.BackColor = Color.FromName("Control");
        }

        private void tmr_tx_Tick(object sender, EventArgs e)
        {
            tmr_tx.Enabled = false;
            lbl_TX.BackColor = Color.FromName("Control");
        }

        private void TPPageForm_Load(object sender, EventArgs e)
        {

        }

        private void lbl_ControllerTime_DoubleClick(object sender, EventArgs e)
        {
            TouchPanel.TPForm.Clock myClock = new TouchPanel.TPForm.Clock();
            myClock.ShowDialog();
        }


        #endregion Private Methods

        #region Private Properties

        private CustomDispatcher CDispatcher
        {
            get
            {
                return CustomDispatcher.GetInstance();
            }
        }

        #endregion Private Properties
    }
}
