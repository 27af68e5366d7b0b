namespace TouchPanel.ControlWindow
{
    partial class UserControlCalendarSelect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonUpStartMonth = new System.Windows.Forms.Button();
            this.buttonDownStartMonth = new System.Windows.Forms.Button();
            this.labelStartMonth = new System.Windows.Forms.Label();
            this.labelCaptionStartMonth = new System.Windows.Forms.Label();
            this.buttonUpStartDay = new System.Windows.Forms.Button();
            this.buttonDownStartDay = new System.Windows.Forms.Button();
            this.labelStartDay = new System.Windows.Forms.Label();
            this.labelCaptionStartDay = new System.Windows.Forms.Label();
            this.buttonUpEndMonth = new System.Windows.Forms.Button();
            this.buttonDownEndMonth = new System.Windows.Forms.Button();
            this.labelEndMonth = new System.Windows.Forms.Label();
            this.labelCaptionEndMonth = new System.Windows.Forms.Label();
            this.buttonUpEndDay = new System.Windows.Forms.Button();
            this.buttonDownEndDay = new System.Windows.Forms.Button();
            this.labelEndDay = new System.Windows.Forms.Label();
            this.labelCaptionEndDay = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonUpStartMonth
            // 
            this.buttonUpStartMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpStartMonth.Location = new System.Drawing.Point(10, 22);
            this.buttonUpStartMonth.Name = "buttonUpStartMonth";
            this.buttonUpStartMonth.Size = new System.Drawing.Size(38, 38);
            this.buttonUpStartMonth.Tag = 0;
            this.buttonUpStartMonth.Text = "+";
            this.buttonUpStartMonth.UseVisualStyleBackColor = true;
            this.buttonUpStartMonth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            this.buttonUpStartMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonDownStartMonth
            // 
            this.buttonDownStartMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDownStartMonth.Location = new System.Drawing.Point(10, 70);
            this.buttonDownStartMonth.Name = "buttonDownStartMonth";
            this.buttonDownStartMonth.Size = new System.Drawing.Size(38, 38);
            this.buttonDownStartMonth.Tag = 0;
            this.buttonDownStartMonth.Text = "-";
            this.buttonDownStartMonth.UseVisualStyleBackColor = true;
            this.buttonDownStartMonth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            this.buttonDownStartMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // labelStartMonth
            // 
            this.labelStartMonth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStartMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStartMonth.Location = new System.Drawing.Point(52, 38);
            this.labelStartMonth.Name = "labelStartMonth";
            this.labelStartMonth.Size = new System.Drawing.Size(41, 48);
            this.labelStartMonth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCaptionStartMonth
            // 
            this.labelCaptionStartMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionStartMonth.Location = new System.Drawing.Point(55, 90);
            this.labelCaptionStartMonth.Name = "labelCaptionStartMonth";
            this.labelCaptionStartMonth.Size = new System.Drawing.Size(41, 20);
            this.labelCaptionStartMonth.Text = "MM";
            // 
            // buttonUpStartDay
            // 
            this.buttonUpStartDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpStartDay.Location = new System.Drawing.Point(100, 22);
            this.buttonUpStartDay.Name = "buttonUpStartDay";
            this.buttonUpStartDay.Size = new System.Drawing.Size(38, 38);
            this.buttonUpStartDay.Tag = 1;
            this.buttonUpStartDay.Text = "+";
            this.buttonUpStartDay.UseVisualStyleBackColor = true;
            this.buttonUpStartDay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            this.buttonUpStartDay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonDownStartDay
            // 
            this.buttonDownStartDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDownStartDay.Location = new System.Drawing.Point(100, 70);
            this.buttonDownStartDay.Name = "buttonDownStartDay";
            this.buttonDownStartDay.Size = new System.Drawing.Size(38, 38);
            this.buttonDownStartDay.Tag = 1;
            this.buttonDownStartDay.Text = "-";
            this.buttonDownStartDay.UseVisualStyleBackColor = true;
            this.buttonDownStartDay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            this.buttonDownStartDay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // labelStartDay
            // 
            this.labelStartDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStartDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStartDay.Location = new System.Drawing.Point(142, 38);
            this.labelStartDay.Name = "labelStartDay";
            this.labelStartDay.Size = new System.Drawing.Size(41, 48);
            this.labelStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCaptionStartDay
            // 
            this.labelCaptionStartDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionStartDay.Location = new System.Drawing.Point(145, 90);
            this.labelCaptionStartDay.Name = "labelCaptionStartDay";
            this.labelCaptionStartDay.Size = new System.Drawing.Size(41, 20);
            this.labelCaptionStartDay.Text = "DD";
            // 
            // buttonUpEndMonth
            // 
            this.buttonUpEndMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpEndMonth.Location = new System.Drawing.Point(225, 22);
            this.buttonUpEndMonth.Name = "buttonUpEndMonth";
            this.buttonUpEndMonth.Size = new System.Drawing.Size(38, 38);
            this.buttonUpEndMonth.Tag = 2;
            this.buttonUpEndMonth.Text = "+";
            this.buttonUpEndMonth.UseVisualStyleBackColor = true;
            this.buttonUpEndMonth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            this.buttonUpEndMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonDownEndMonth
            // 
            this.buttonDownEndMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDownEndMonth.Location = new System.Drawing.Point(225, 70);
            this.buttonDownEndMonth.Name = "buttonDownEndMonth";
            this.buttonDownEndMonth.Size = new System.Drawing.Size(38, 38);
            this.buttonDownEndMonth.Tag = 2;
            this.buttonDownEndMonth.Text = "-";
            this.buttonDownEndMonth.UseVisualStyleBackColor = true;
            this.buttonDownEndMonth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            this.buttonDownEndMonth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // labelEndMonth
            // 
            this.labelEndMonth.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelEndMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEndMonth.Location = new System.Drawing.Point(267, 38);
            this.labelEndMonth.Name = "labelEndMonth";
            this.labelEndMonth.Size = new System.Drawing.Size(41, 48);
            this.labelEndMonth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCaptionEndMonth
            // 
            this.labelCaptionEndMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionEndMonth.Location = new System.Drawing.Point(270, 90);
            this.labelCaptionEndMonth.Name = "labelCaptionEndMonth";
            this.labelCaptionEndMonth.Size = new System.Drawing.Size(41, 20);
            this.labelCaptionEndMonth.Text = "MM";
            // 
            // buttonUpEndDay
            // 
            this.buttonUpEndDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpEndDay.Location = new System.Drawing.Point(315, 22);
            this.buttonUpEndDay.Name = "buttonUpEndDay";
            this.buttonUpEndDay.Size = new System.Drawing.Size(38, 38);
            this.buttonUpEndDay.Tag = 3;
            this.buttonUpEndDay.Text = "+";
            this.buttonUpEndDay.UseVisualStyleBackColor = true;
            this.buttonUpEndDay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            this.buttonUpEndDay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // buttonDownEndDay
            // 
            this.buttonDownEndDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDownEndDay.Location = new System.Drawing.Point(315, 70);
            this.buttonDownEndDay.Name = "buttonDownEndDay";
            this.buttonDownEndDay.Size = new System.Drawing.Size(38, 38);
            this.buttonDownEndDay.Tag = 3;
            this.buttonDownEndDay.Text = "-";
            this.buttonDownEndDay.UseVisualStyleBackColor = true;
            this.buttonDownEndDay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            this.buttonDownEndDay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // labelEndDay
            // 
            this.labelEndDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelEndDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEndDay.Location = new System.Drawing.Point(357, 38);
            this.labelEndDay.Name = "labelEndDay";
            this.labelEndDay.Size = new System.Drawing.Size(41, 48);
            this.labelEndDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCaptionEndDay
            // 
            this.labelCaptionEndDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionEndDay.Location = new System.Drawing.Point(360, 90);
            this.labelCaptionEndDay.Name = "labelCaptionEndDay";
            this.labelCaptionEndDay.Size = new System.Drawing.Size(41, 20);
            this.labelCaptionEndDay.Text = "DD";
            // 
            // labelStart
            // 
            this.labelStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStart.Location = new System.Drawing.Point(10, 0);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(60, 20);
            this.labelStart.Text = "Start:";
            // 
            // labelEnd
            // 
            this.labelEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEnd.Location = new System.Drawing.Point(225, 0);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(60, 20);
            this.labelEnd.Text = "End:";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UserControlCalendarSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.buttonUpStartMonth);
            this.Controls.Add(this.buttonDownStartMonth);
            this.Controls.Add(this.labelStartMonth);
            this.Controls.Add(this.labelCaptionStartMonth);
            this.Controls.Add(this.buttonUpStartDay);
            this.Controls.Add(this.buttonDownStartDay);
            this.Controls.Add(this.labelStartDay);
            this.Controls.Add(this.labelCaptionStartDay);
            this.Controls.Add(this.buttonUpEndMonth);
            this.Controls.Add(this.buttonDownEndMonth);
            this.Controls.Add(this.labelEndMonth);
            this.Controls.Add(this.labelCaptionEndMonth);
            this.Controls.Add(this.buttonUpEndDay);
            this.Controls.Add(this.buttonDownEndDay);
            this.Controls.Add(this.labelEndDay);
            this.Controls.Add(this.labelCaptionEndDay);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.labelEnd);
            this.Name = "UserControlCalendarSelect";
            this.Size = new System.Drawing.Size(430, 112);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonUpStartMonth;
        private System.Windows.Forms.Button buttonDownStartMonth;
        private System.Windows.Forms.Label labelStartMonth;
        private System.Windows.Forms.Label labelCaptionStartMonth;
        private System.Windows.Forms.Button buttonUpStartDay;
        private System.Windows.Forms.Button buttonDownStartDay;
        private System.Windows.Forms.Label labelStartDay;
        private System.Windows.Forms.Label labelCaptionStartDay;
        private System.Windows.Forms.Button buttonUpEndMonth;
        private System.Windows.Forms.Button buttonDownEndMonth;
        private System.Windows.Forms.Label labelEndMonth;
        private System.Windows.Forms.Label labelCaptionEndMonth;
        private System.Windows.Forms.Button buttonUpEndDay;
        private System.Windows.Forms.Button buttonDownEndDay;
        private System.Windows.Forms.Label labelEndDay;
        private System.Windows.Forms.Label labelCaptionEndDay;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Timer timer1;
    }
}
