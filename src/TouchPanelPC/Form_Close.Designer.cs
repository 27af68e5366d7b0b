namespace TouchPanelPC {
    partial class Form_Close {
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
            this.BTN_Terminate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.BTN_Restart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BTN_Terminate
            // 
            this.BTN_Terminate.Location = new System.Drawing.Point(125, 56);
            this.BTN_Terminate.Name = "BTN_Terminate";
            this.BTN_Terminate.Size = new System.Drawing.Size(91, 29);
            this.BTN_Terminate.TabIndex = 0;
            this.BTN_Terminate.Text = "Terminate";
            this.BTN_Terminate.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Terminate Touchscreen program ?";
            // 
            // BTN_Restart
            // 
            this.BTN_Restart.Location = new System.Drawing.Point(12, 56);
            this.BTN_Restart.Name = "BTN_Restart";
            this.BTN_Restart.Size = new System.Drawing.Size(91, 29);
            this.BTN_Restart.TabIndex = 2;
            this.BTN_Restart.Text = "Restart";
            this.BTN_Restart.Click += new System.EventHandler(this.button2_Click);
            // 
            // Form_Close
            // 
            this.AcceptButton = this.BTN_Terminate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(228, 93);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_Restart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BTN_Terminate);
            this.Name = "Form_Close";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartHouse TouchScreen";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BTN_Terminate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BTN_Restart;
    }
}
