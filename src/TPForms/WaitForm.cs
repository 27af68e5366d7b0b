/*
 * A fixed-size message window with no control box, so the user cannot close it; the code that
 * shows it must close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CGTouchPanel.TPForm
{
    /// <summary>
    /// "Please wait" window, shown while the pages are built and until the first poll.
    /// </summary>
    public class WaitForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label m_Message_Label;

        public WaitForm()
        {
            InitializeComponent();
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
            this.m_Message_Label.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_Message_Label.Name = "m_Message_Label";
            this.m_Message_Label.Text = "Please wait ...";
            this.m_Message_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.ControlBox = false;
            this.Controls.Add(this.m_Message_Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TouchPanel";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
