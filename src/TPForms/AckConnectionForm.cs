using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Threading;


namespace TPForms
{
	public partial class AckConnectionForm : System.Windows.Forms.Form
	{
		private System.Threading.Timer TimeoutResponseTimer;

		/// <summary>
		/// Starts at 11 so the first tick shows 10. The countdown reaches 0 after about 11 seconds
		/// and then counts as No.
		/// </summary>
		private int TimeCounter = 11;

		public AckConnectionForm( string TouchPannelName )
		{
			//  Required for Windows Form Designer support
			InitializeComponent();
			m_Ts_Name_Label.TextAlign = ContentAlignment.TopCenter;
			m_Ts_Name_Label.Text = TouchPannelName;
		}


		void m_Button_Yes_Click(object sender, System.EventArgs e)
		{
			TimeoutResponseTimer.Dispose();
			DialogResult = DialogResult.Yes;			
			Close();
		}

		void m_Button_No_Click(object sender, System.EventArgs e)
		{
			SearchForMGForm.Instance.EndSearch();
			SearchForMGForm.Instance.SetConnectionProgress(0);
			TimeoutResponseTimer.Dispose();
			
			DialogResult = DialogResult.No;
			Close();
		}
		void AckConnectionForm_Load(object sender, EventArgs e)
		{
			// This timer fires on a pool thread, so every tick is marshalled to the UI thread with
			// BeginInvoke.
			TimeoutResponseTimer = new System.Threading.Timer(TimeOutEvent);
		    TimeoutResponseTimer.Change(1000, 1000);


		}

		delegate void TimeoutResponseDelegate();
		public void TimeOutEvent(Object state)
		{
			AckConnectionForm.TimeoutResponseDelegate d = new AckConnectionForm.TimeoutResponseDelegate(TimeoutResponse);
			// BeginInvoke needs the window handle to exist. A tick that was queued before Dispose
			// can still arrive after the form has closed, and then there is nothing left to count.
			try
			{
				BeginInvoke(d);
			}
			catch (InvalidOperationException)
			{
			}
		}

		private void TimeoutResponse()
		{
			TimeCounter -= 1;
			m_Button_No.Text = "NO [" + TimeCounter + "]";

			if (TimeCounter == 0)
			{
				TimeoutResponseTimer.Dispose();

				DialogResult = DialogResult.No;

				// A timeout resets progress like No does, but it does not call EndSearch.
				SearchForMGForm.Instance.SetConnectionProgress(0);
				Close();
			}

		}




	}
}
