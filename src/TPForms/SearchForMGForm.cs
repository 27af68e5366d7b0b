/*
 * Collects a port, hands it to TcpConnection and mirrors the search in a progress bar and a status
 * line. One lazily created instance is shared, and its constructor subscribes to ConnectedToMg for
 * as long as that instance lives. Calls that arrive from another thread are re-posted with
 * BeginInvoke once a handle exists. InvalidateResult resets the dialog before it is shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TouchPanel;

namespace TPForms
{
    /// <summary>
    /// Asks for the controller's port and searches for it. The dialog closes with OK once
    /// TcpConnection reports the connection, and with Abort from Exit. TcpConnection reports the
    /// tries from its own thread, so those calls are marshalled to the dialog's thread.
    /// </summary>
    public class SearchForMGForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created once under m_syncObj and never replaced, so every caller shares one dialog and
        /// one event subscription.
        /// </summary>
        private static SearchForMGForm m_instance = null;
        private static object m_syncObj = new object();

        /// <summary>
        /// TcpConnection.TryConnect makes this many tries before it gives up.
        /// </summary>
        private const int MaxTries = 9;

        private delegate void ProgressDelegate(int Progress);
        private delegate void NoArgDelegate();

        private System.Windows.Forms.Label m_Port_Label;
        private System.Windows.Forms.TextBox m_Port_TextBox;
        private System.Windows.Forms.Button m_Button_Search;
        private System.Windows.Forms.Button m_Button_Exit;
        private System.Windows.Forms.ProgressBar m_Connection_ProgressBar;
        private System.Windows.Forms.Label m_State_Label;

        private SearchForMGForm()
        {
            InitializeComponent();
            TcpConnection.Instance.ConnectedToMg += new EventHandler(TcpConnection_ConnectedToMg);
        }

        public static SearchForMGForm Instance
        {
            get
            {
                lock (m_syncObj)
                {
                    if (m_instance == null)
                    {
                        m_instance = new SearchForMGForm();
                    }
                }
                return m_instance;
            }
        }

        private void m_Button_Search_Click(object sender, EventArgs e)
        {
            // With 65534 entered, the reply port is 65535, the highest allowed. The value 65535
            // itself is rejected, as are 0, negatives and non-numbers; these only set the prompt
            // and leave the controls enabled.
            int port;
            // The controller answers on the port after the one entered, so both must be valid.
            if (!Int32.TryParse(m_Port_TextBox.Text.Trim(), out port) || port <= 0 || port >= 65535)
            {
                m_State_Label.Text = "Enter the controller's port number.";
                return;
            }
            // The inputs stay disabled until EndSearch or InvalidateResult enables them again, so
            // a second search cannot start while one runs.
            m_Button_Search.Enabled = false;
            m_Port_TextBox.Enabled = false;
            m_Connection_ProgressBar.Visible = true;
            m_State_Label.Text = "Searching on port " + port.ToString() + " ...";
            TcpConnection.Instance.SetPortNumberAndConnect(port);
        }

        /// <summary>
        /// Raised on the connection thread; only a dialog on screen closes.
        /// </summary>
        private void TcpConnection_ConnectedToMg(object sender, EventArgs e)
        {
            // Before the handle exists BeginInvoke would throw, so an event that arrives then is
            // dropped.
            if (IsHandleCreated)
            {
                BeginInvoke(new NoArgDelegate(CloseConnected));
            }
        }

        private void CloseConnected()
        {
            // On a modal form, setting DialogResult ends ShowDialog with OK. A dialog that is not
            // visible is left untouched, so a connection made while it is hidden leaves no stale
            // OK.
            if (Visible)
            {
                m_State_Label.Text = "Found: " + TcpConnection.Instance.m_ConnectionName;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Shows the try in progress; 0 resets the bar.
        /// </summary>
        public void SetConnectionProgress(int Progress)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new ProgressDelegate(SetConnectionProgress), new object[] { Progress });
                return;
            }
            // The value is clamped to the bar's range of 0 to MaxTries, so 12 shows as a full bar
            // of 9 and -3 as 0; a value of 0 or less leaves the status text as it was.
            m_Connection_ProgressBar.Value = Math.Max(0, Math.Min(Progress, MaxTries));
            if (Progress > 0)
            {
                m_State_Label.Text = "Searching: try " + Progress.ToString() + " of " + MaxTries.ToString();
            }
        }

        /// <summary>
        /// Ends a search, found or not, and leaves the dialog ready for another.
        /// </summary>
        public void EndSearch()
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new NoArgDelegate(EndSearch));
                return;
            }
            // A result that is still None means CloseConnected never set OK, so the search failed;
            // after an OK the Found text is kept.
            if (DialogResult == DialogResult.None)
            {
                m_State_Label.Text = "No controller found.";
            }
            m_Button_Search.Enabled = true;
            m_Port_TextBox.Enabled = true;
        }

        public void HideConnectionProgress()
        {
            // Unlike the other updates, this one is not marshalled, so it must be called on the
            // dialog's thread.
            m_Connection_ProgressBar.Visible = false;
        }

        /// <summary>
        /// The next ShowDialog starts afresh.
        /// </summary>
        public void InvalidateResult()
        {
            // Clears the OK or Abort left by the last showing and enables the inputs again that a
            // search disabled.
            DialogResult = DialogResult.None;
            m_State_Label.Text = String.Empty;
            m_Button_Search.Enabled = true;
            m_Port_TextBox.Enabled = true;
        }

        /// <summary>
        /// Forgets the controller shown last.
        /// </summary>
        public void InizializeControllerConnectionInfo()
        {
            m_State_Label.Text = String.Empty;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_Port_Label = new System.Windows.Forms.Label();
            this.m_Port_TextBox = new System.Windows.Forms.TextBox();
            this.m_Button_Search = new System.Windows.Forms.Button();
            this.m_Button_Exit = new System.Windows.Forms.Button();
            this.m_Connection_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_State_Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_Port_Label
            // 
            this.m_Port_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_Port_Label.Location = new System.Drawing.Point(8, 12);
            this.m_Port_Label.Name = "m_Port_Label";
            this.m_Port_Label.Size = new System.Drawing.Size(150, 23);
            this.m_Port_Label.Text = "Controller port:";
            // 
            // m_Port_TextBox
            // 
            this.m_Port_TextBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.m_Port_TextBox.Location = new System.Drawing.Point(160, 9);
            this.m_Port_TextBox.Name = "m_Port_TextBox";
            this.m_Port_TextBox.Size = new System.Drawing.Size(100, 23);
            this.m_Port_TextBox.TabIndex = 0;
            // 
            // m_Button_Search
            // 
            this.m_Button_Search.BackColor = System.Drawing.Color.White;
            this.m_Button_Search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_Button_Search.Location = new System.Drawing.Point(175, 87);
            this.m_Button_Search.Name = "m_Button_Search";
            this.m_Button_Search.Size = new System.Drawing.Size(108, 37);
            this.m_Button_Search.TabIndex = 1;
            this.m_Button_Search.Text = "Search";
            this.m_Button_Search.UseVisualStyleBackColor = false;
            this.m_Button_Search.Click += new System.EventHandler(this.m_Button_Search_Click);
            // 
            // m_Button_Exit
            // 
            this.m_Button_Exit.BackColor = System.Drawing.Color.White;
            this.m_Button_Exit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.m_Button_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_Button_Exit.Location = new System.Drawing.Point(289, 87);
            this.m_Button_Exit.Name = "m_Button_Exit";
            this.m_Button_Exit.Size = new System.Drawing.Size(108, 37);
            this.m_Button_Exit.TabIndex = 2;
            this.m_Button_Exit.Text = "Exit";
            this.m_Button_Exit.UseVisualStyleBackColor = false;
            // 
            // m_Connection_ProgressBar
            // 
            this.m_Connection_ProgressBar.Location = new System.Drawing.Point(8, 42);
            this.m_Connection_ProgressBar.Maximum = MaxTries;
            this.m_Connection_ProgressBar.Name = "m_Connection_ProgressBar";
            this.m_Connection_ProgressBar.Size = new System.Drawing.Size(389, 16);
            this.m_Connection_ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.m_Connection_ProgressBar.Visible = false;
            // 
            // m_State_Label
            // 
            this.m_State_Label.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_State_Label.Location = new System.Drawing.Point(8, 62);
            this.m_State_Label.Name = "m_State_Label";
            this.m_State_Label.Size = new System.Drawing.Size(389, 20);
            // 
            // SearchForMGForm
            // 
            this.AcceptButton = this.m_Button_Search;
            this.CancelButton = this.m_Button_Exit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(407, 136);
            this.ControlBox = false;
            this.Controls.Add(this.m_State_Label);
            this.Controls.Add(this.m_Connection_ProgressBar);
            this.Controls.Add(this.m_Button_Exit);
            this.Controls.Add(this.m_Button_Search);
            this.Controls.Add(this.m_Port_TextBox);
            this.Controls.Add(this.m_Port_Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SearchForMGForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search for the controller";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
