namespace TPControls
{
    partial class TPPageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TPPageForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbl_TX = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_RX = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_ControllerTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_ControllerIP = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmr_rx = new System.Windows.Forms.Timer(this.components);
            this.tmr_tx = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl_TX,
            this.lbl_RX,
            this.lbl_ControllerTime,
            this.lbl_ControllerIP});
            this.statusStrip1.Location = new System.Drawing.Point(0, 510);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(747, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lbl_TX
            // 
            this.lbl_TX.AutoSize = false;
            this.lbl_TX.Name = "lbl_TX";
            this.lbl_TX.Size = new System.Drawing.Size(1, 17);
            this.lbl_TX.Visible = false;
            // 
            // lbl_RX
            // 
            this.lbl_RX.AutoSize = false;
            this.lbl_RX.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lbl_RX.Name = "lbl_RX";
            this.lbl_RX.Size = new System.Drawing.Size(1, 17);
            this.lbl_RX.Visible = false;
            // 
            // lbl_ControllerTime
            // 
            this.lbl_ControllerTime.AutoSize = false;
            this.lbl_ControllerTime.DoubleClickEnabled = true;
            this.lbl_ControllerTime.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbl_ControllerTime.Name = "lbl_ControllerTime";
            this.lbl_ControllerTime.Size = new System.Drawing.Size(300, 17);
            this.lbl_ControllerTime.Text = "Controller Time";
            this.lbl_ControllerTime.DoubleClick += new System.EventHandler(this.lbl_ControllerTime_DoubleClick);
            // 
            // lbl_ControllerIP
            // 
            this.lbl_ControllerIP.AutoSize = false;
            this.lbl_ControllerIP.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lbl_ControllerIP.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbl_ControllerIP.Name = "lbl_ControllerIP";
            this.lbl_ControllerIP.Size = new System.Drawing.Size(534, 17);
            this.lbl_ControllerIP.Spring = true;
            this.lbl_ControllerIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tmr_rx
            // 
            this.tmr_rx.Interval = 50;
            this.tmr_rx.Tick += new System.EventHandler(this.tmr_rx_Tick);
            // 
            // tmr_tx
            // 
            this.tmr_tx.Interval = 50;
            this.tmr_tx.Tick += new System.EventHandler(this.tmr_tx_Tick);
            // 
            // TPPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(747, 532);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TPPageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "smart-house TouchPanel - V3.02.00";
            this.Load += new System.EventHandler(this.TPPageForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbl_TX;
        private System.Windows.Forms.ToolStripStatusLabel lbl_RX;
        private System.Windows.Forms.Timer tmr_rx;
        private System.Windows.Forms.Timer tmr_tx;
        private System.Windows.Forms.ToolStripStatusLabel lbl_ControllerIP;
        private System.Windows.Forms.ToolStripStatusLabel lbl_ControllerTime;
    }
}
