namespace TouchPanel
{
	partial class Form_Close
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BTN_Terminate = new System.Windows.Forms.Button();
			this.BTN_Restart = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// BTN_Terminate
			// 
			this.BTN_Terminate.BackColor = System.Drawing.Color.White;
			this.BTN_Terminate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.BTN_Terminate.Location = new System.Drawing.Point(238, 62);
			this.BTN_Terminate.Name = "BTN_Terminate";
			this.BTN_Terminate.Size = new System.Drawing.Size(108, 37);
			this.BTN_Terminate.TabIndex = 0;
			this.BTN_Terminate.Text = "Close";
			this.toolTip1.SetToolTip(this.BTN_Terminate, "Close the application");
			this.BTN_Terminate.UseVisualStyleBackColor = false;
			this.BTN_Terminate.Click += new System.EventHandler(this.button1_Click);
			// 
			// BTN_Restart
			// 
			this.BTN_Restart.BackColor = System.Drawing.Color.White;
			this.BTN_Restart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.BTN_Restart.Location = new System.Drawing.Point(10, 62);
			this.BTN_Restart.Name = "BTN_Restart";
			this.BTN_Restart.Size = new System.Drawing.Size(108, 37);
			this.BTN_Restart.TabIndex = 2;
			this.BTN_Restart.Text = "Restart";
			this.toolTip1.SetToolTip(this.BTN_Restart, "Restart the application");
			this.BTN_Restart.UseVisualStyleBackColor = false;
			this.BTN_Restart.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.White;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(124, 62);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(108, 37);
			this.button1.TabIndex = 4;
			this.button1.Text = "Restart new configuration";
			this.toolTip1.SetToolTip(this.button1, "Restart the application with a new configuration");
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(354, 46);
			this.label1.TabIndex = 5;
			this.label1.Text = "Close Touchscreen program ?";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Form_Close
			// 
			this.AcceptButton = this.BTN_Terminate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.ClientSize = new System.Drawing.Size(354, 115);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.BTN_Restart);
			this.Controls.Add(this.BTN_Terminate);
			this.Name = "Form_Close";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Touchscreen program";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Button BTN_Terminate;
		private System.Windows.Forms.Button BTN_Restart;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
	}
}
