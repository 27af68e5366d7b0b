/*
 * A fixed message window without a control box, so the user has no close button;
 * CloseConnectionWait is how it comes down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TPForms
{
    /// <summary>
    /// Shown by TcpConnection's own thread while it connects to the controller.
    /// </summary>
    public class ConnectionInProgress : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label m_Message_Label;

        public ConnectionInProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// After Dispose this instance cannot be shown again, so each wait needs a new one.
        /// </summary>
        public void CloseConnectionWait()
        {
            Close();
            // Mono ignores Close while another form is modal; Dispose takes the window down.
            Dispose();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_Message_Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_Message_Label
            // 
            this.m_Message_Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Message_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_Message_Label.Name = "m_Message_Label";
            this.m_Message_Label.Text = "Connecting to the controller ...";
            this.m_Message_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConnectionInProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(320, 60);
            this.ControlBox = false;
            this.Controls.Add(this.m_Message_Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ConnectionInProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connection in progress";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
