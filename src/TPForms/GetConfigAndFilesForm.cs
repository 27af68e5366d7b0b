/*
 * Shows a small fixed dialog with a state label and a progress bar. On Load it resets both
 * controls, then raises FormLoadEvent. After that, text updates and progress increments arrive,
 * and a final call sets DialogResult and closes the form. The constructor binds the three public
 * delegate fields to those update methods, giving callers ready instances that can be passed to
 * Control.Invoke.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Util;

namespace TPForms
{
	public class GetConfigAndFilesForm : System.Windows.Forms.Form
	{
        public delegate void ProgressInBar(uint NewProgress);
        public delegate void TextInStateLabel(string NewText);
        public delegate void CloseProgressDlg(bool ConfOk);
        public TextInStateLabel TextInLabelDelegate;
        public ProgressInBar ProgressBarDelegate;
        public CloseProgressDlg CloseDlgDelegate;
		private System.Windows.Forms.Label m_Current_State_Label;
		private System.Windows.Forms.ProgressBar m_State_ProgressBar;
		
		/// <summary>
		/// Running sum of all increments since the last zero reset. It can go past 100 while the
		/// bar stays at 100.
		/// </summary>
		private uint m_CurrentProgress ;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public event EventHandler FormLoadEvent;
		
		public GetConfigAndFilesForm()
		{	
			// Required for Windows Form Designer support
			InitializeComponent();
            TextInLabelDelegate     = new TextInStateLabel(ShowTextInStateLabel);
            ProgressBarDelegate     = new ProgressInBar(ShowProgressInBar);
            CloseDlgDelegate        = new CloseProgressDlg(StopProgressDialog);


		}

		

		private void GetConfigAndFilesForm_Load(object sender, System.EventArgs e)
		{
			m_Current_State_Label.Text = " State: ";
			m_State_ProgressBar.Value = 0;
			
			// Raised only after the label and bar are reset, so subscribers start from a clean
			// display.
			RaiseFormLoadEvent() ;
		}

		public void ShowTextInStateLabel(string Text)
		{
			m_Current_State_Label.Text = " State: " + Text;
		}
		public void ShowProgressInBar(uint Progress)
		{
            // Zero means reset, not an increment. Any other value is added to the bar only while
            // the running sum stays within 100, the bar's default Maximum. For example, a sum of
            // 90 plus a step of 20 gives 110, so the bar is pinned at 100 and the sum becomes 110.
            if (Progress == 0)
            {
                m_State_ProgressBar.Value = 0;
                m_CurrentProgress = 0;
            }
            else
            {
                if ((m_CurrentProgress + Progress) <= 100)
                    m_State_ProgressBar.Value = m_State_ProgressBar.Value + (int)Progress;
                else
                    m_State_ProgressBar.Value = 100;
            }
            m_CurrentProgress += Progress;
		}

		private void RaiseFormLoadEvent()    
		{
			if (FormLoadEvent != null)
				FormLoadEvent(this, EventArgs.Empty);
		
		}

        /// <summary>
        /// True gives OK and false gives No, so whoever showed the dialog can tell the two outcomes
        /// apart from the returned result.
        /// </summary>
        public void StopProgressDialog(bool ConfigOk)
		{
		   
            if (ConfigOk)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.No;
			
            Close();

		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetConfigAndFilesForm));
            this.m_Current_State_Label = new System.Windows.Forms.Label();
            this.m_State_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
			// 
			// m_Current_State_Label
			// 
			this.m_Current_State_Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(250)), ((System.Byte)(250)));
			this.m_Current_State_Label.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_Current_State_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.m_Current_State_Label.Location = new System.Drawing.Point(0, 0);
			this.m_Current_State_Label.Name = "m_Current_State_Label";
			this.m_Current_State_Label.Size = new System.Drawing.Size(509, 31);
			this.m_Current_State_Label.TabIndex = 1;
			this.m_Current_State_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_State_ProgressBar
			// 
			this.m_State_ProgressBar.Location = new System.Drawing.Point(5, 43);
			this.m_State_ProgressBar.Name = "m_State_ProgressBar";
			this.m_State_ProgressBar.Size = new System.Drawing.Size(499, 29);
			this.m_State_ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.m_State_ProgressBar.TabIndex = 0;
			// 
			// GetConfigAndFilesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.ClientSize = new System.Drawing.Size(509, 82);
			this.ControlBox = false;
			this.Controls.Add(this.m_State_ProgressBar);
			this.Controls.Add(this.m_Current_State_Label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(100, 100);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetConfigAndFilesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Getting Configuration and Graphics files";
			this.Load += new System.EventHandler(this.GetConfigAndFilesForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

     

    


	}
}
