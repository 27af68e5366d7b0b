namespace TouchPanel.ControlWindow
{
    partial class UserControlTimerSelect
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlTimerSelect));
            this.buttonDownHours = new System.Windows.Forms.Button();
            this.buttonUpHours = new System.Windows.Forms.Button();
            this.labelHours = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonDownMinutes = new System.Windows.Forms.Button();
            this.buttonUpMinutes = new System.Windows.Forms.Button();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.buttonDownSeconds = new System.Windows.Forms.Button();
            this.buttonUpSeconds = new System.Windows.Forms.Button();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonDownHours
            // 
            this.buttonDownHours.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDownHours.BackgroundImage")));
            this.buttonDownHours.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonDownHours.FlatAppearance.BorderSize = 0;
            this.buttonDownHours.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownHours.Location = new System.Drawing.Point(3, 57);
            this.buttonDownHours.Name = "buttonDownHours";
            this.buttonDownHours.Size = new System.Drawing.Size(38, 38);
            this.buttonDownHours.TabIndex = 10;
            this.buttonDownHours.UseVisualStyleBackColor = true;
            this.buttonDownHours.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            this.buttonDownHours.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseUp);
            // 
            // buttonUpHours
            // 
            this.buttonUpHours.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUpHours.BackgroundImage")));
            this.buttonUpHours.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonUpHours.FlatAppearance.BorderSize = 0;
            this.buttonUpHours.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpHours.Location = new System.Drawing.Point(3, 21);
            this.buttonUpHours.Name = "buttonUpHours";
            this.buttonUpHours.Size = new System.Drawing.Size(38, 38);
            this.buttonUpHours.TabIndex = 9;
            this.buttonUpHours.UseVisualStyleBackColor = true;
            this.buttonUpHours.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            this.buttonUpHours.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseUp);
            // 
            // labelHours
            // 
            this.labelHours.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHours.Location = new System.Drawing.Point(45, 31);
            this.labelHours.Name = "labelHours";
            this.labelHours.Size = new System.Drawing.Size(41, 48);
            this.labelHours.TabIndex = 8;
            this.labelHours.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonDownMinutes
            // 
            this.buttonDownMinutes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDownMinutes.BackgroundImage")));
            this.buttonDownMinutes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonDownMinutes.FlatAppearance.BorderSize = 0;
            this.buttonDownMinutes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownMinutes.Location = new System.Drawing.Point(101, 57);
            this.buttonDownMinutes.Name = "buttonDownMinutes";
            this.buttonDownMinutes.Size = new System.Drawing.Size(38, 38);
            this.buttonDownMinutes.TabIndex = 13;
            this.buttonDownMinutes.UseVisualStyleBackColor = true;
            this.buttonDownMinutes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDownMinutes_MouseDown);
            this.buttonDownMinutes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDownMinutes_MouseUp);
            // 
            // buttonUpMinutes
            // 
            this.buttonUpMinutes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUpMinutes.BackgroundImage")));
            this.buttonUpMinutes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonUpMinutes.FlatAppearance.BorderSize = 0;
            this.buttonUpMinutes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpMinutes.Location = new System.Drawing.Point(101, 21);
            this.buttonUpMinutes.Name = "buttonUpMinutes";
            this.buttonUpMinutes.Size = new System.Drawing.Size(38, 38);
            this.buttonUpMinutes.TabIndex = 12;
            this.buttonUpMinutes.UseVisualStyleBackColor = true;
            this.buttonUpMinutes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUpMinutes_MouseDown);
            this.buttonUpMinutes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUpMinutes_MouseUp);
            // 
            // labelMinutes
            // 
            this.labelMinutes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMinutes.Location = new System.Drawing.Point(143, 31);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(41, 48);
            this.labelMinutes.TabIndex = 11;
            this.labelMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonDownSeconds
            // 
            this.buttonDownSeconds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDownSeconds.BackgroundImage")));
            this.buttonDownSeconds.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonDownSeconds.FlatAppearance.BorderSize = 0;
            this.buttonDownSeconds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownSeconds.Location = new System.Drawing.Point(201, 57);
            this.buttonDownSeconds.Name = "buttonDownSeconds";
            this.buttonDownSeconds.Size = new System.Drawing.Size(38, 38);
            this.buttonDownSeconds.TabIndex = 16;
            this.buttonDownSeconds.UseVisualStyleBackColor = true;
            this.buttonDownSeconds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDownSeconds_MouseDown);
            this.buttonDownSeconds.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDownSeconds_MouseUp);
            // 
            // buttonUpSeconds
            // 
            this.buttonUpSeconds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUpSeconds.BackgroundImage")));
            this.buttonUpSeconds.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonUpSeconds.FlatAppearance.BorderSize = 0;
            this.buttonUpSeconds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpSeconds.Location = new System.Drawing.Point(201, 21);
            this.buttonUpSeconds.Name = "buttonUpSeconds";
            this.buttonUpSeconds.Size = new System.Drawing.Size(38, 38);
            this.buttonUpSeconds.TabIndex = 15;
            this.buttonUpSeconds.UseVisualStyleBackColor = true;
            this.buttonUpSeconds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUpSeconds_MouseDown);
            this.buttonUpSeconds.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUpSeconds_MouseUp);
            // 
            // labelSeconds
            // 
            this.labelSeconds.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSeconds.Location = new System.Drawing.Point(243, 31);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(41, 48);
            this.labelSeconds.TabIndex = 14;
            this.labelSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(252, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 20);
            this.label3.TabIndex = 17;
            this.label3.Text = "S";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(152, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "M";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(53, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 20);
            this.label5.TabIndex = 19;
            this.label5.Text = "H";
            // 
            // UserControlTimerSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonDownSeconds);
            this.Controls.Add(this.buttonUpSeconds);
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.buttonDownMinutes);
            this.Controls.Add(this.buttonUpMinutes);
            this.Controls.Add(this.labelMinutes);
            this.Controls.Add(this.buttonDownHours);
            this.Controls.Add(this.buttonUpHours);
            this.Controls.Add(this.labelHours);
            this.Name = "UserControlTimerSelect";
            this.Size = new System.Drawing.Size(292, 97);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonDownHours;
        private System.Windows.Forms.Button buttonUpHours;
        private System.Windows.Forms.Label labelHours;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonDownMinutes;
        private System.Windows.Forms.Button buttonUpMinutes;
        private System.Windows.Forms.Label labelMinutes;
        private System.Windows.Forms.Button buttonDownSeconds;
        private System.Windows.Forms.Button buttonUpSeconds;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
