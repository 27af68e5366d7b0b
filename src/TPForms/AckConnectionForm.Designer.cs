namespace TPForms
{
	partial class AckConnectionForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AckConnectionForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.User_Message_Label = new System.Windows.Forms.Label();
			this.m_Ts_Name_Label = new System.Windows.Forms.Label();
			this.m_Button_Yes = new System.Windows.Forms.Button();
			this.m_Button_No = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(171, 65);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// User_Message_Label
			// 
			this.User_Message_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.User_Message_Label.Location = new System.Drawing.Point(181, 4);
			this.User_Message_Label.Name = "User_Message_Label";
			this.User_Message_Label.Size = new System.Drawing.Size(213, 23);
			this.User_Message_Label.TabIndex = 1;
			this.User_Message_Label.Text = "Operate touchpannel as :";
			// 
			// m_Ts_Name_Label
			// 
			this.m_Ts_Name_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.m_Ts_Name_Label.Location = new System.Drawing.Point(181, 27);
			this.m_Ts_Name_Label.Name = "m_Ts_Name_Label";
			this.m_Ts_Name_Label.Size = new System.Drawing.Size(216, 40);
			this.m_Ts_Name_Label.TabIndex = 0;
			this.m_Ts_Name_Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_Button_Yes
			// 
			this.m_Button_Yes.BackColor = System.Drawing.Color.White;
			this.m_Button_Yes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_Button_Yes.Location = new System.Drawing.Point(175, 87);
			this.m_Button_Yes.Name = "m_Button_Yes";
			this.m_Button_Yes.Size = new System.Drawing.Size(108, 37);
			this.m_Button_Yes.TabIndex = 3;
			this.m_Button_Yes.Text = "Yes";
			this.m_Button_Yes.UseVisualStyleBackColor = false;
			this.m_Button_Yes.Click += new System.EventHandler(this.m_Button_Yes_Click);
			// 
			// m_Button_No
			// 
			this.m_Button_No.BackColor = System.Drawing.Color.White;
			this.m_Button_No.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_Button_No.Location = new System.Drawing.Point(289, 87);
			this.m_Button_No.Name = "m_Button_No";
			this.m_Button_No.Size = new System.Drawing.Size(108, 37);
			this.m_Button_No.TabIndex = 4;
			this.m_Button_No.Text = "No";
			this.m_Button_No.UseVisualStyleBackColor = false;
			this.m_Button_No.Click += new System.EventHandler(this.m_Button_No_Click);
			// 
			// AckConnectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.ClientSize = new System.Drawing.Size(407, 136);
			this.ControlBox = false;
			this.Controls.Add(this.m_Button_No);
			this.Controls.Add(this.m_Button_Yes);
			this.Controls.Add(this.m_Ts_Name_Label);
			this.Controls.Add(this.User_Message_Label);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AckConnectionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Confirmation";
			this.Load += new System.EventHandler(this.AckConnectionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label User_Message_Label;
		private System.Windows.Forms.Label m_Ts_Name_Label;
		private System.Windows.Forms.Button m_Button_Yes;
		private System.Windows.Forms.Button m_Button_No;
	}
}
