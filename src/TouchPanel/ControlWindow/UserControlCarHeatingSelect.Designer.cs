namespace TouchPanel.ControlWindow
{
    partial class UserControlCarHeatingSelect
    {
        #region Component Designer generated code

        /// <summary>
        /// An arrow button: a press steps its value and starts the repeat, the release stops it,
        /// and the click checks the dates again.
        /// </summary>
        private System.Windows.Forms.Button NewArrowButton(string name, string text, int x, int y, System.Windows.Forms.MouseEventHandler mouseDown)
        {
            System.Windows.Forms.Button button = new System.Windows.Forms.Button();
            button.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.Size = new System.Drawing.Size(32, 30);
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.MouseDown += mouseDown;
            button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpStopAll);
            button.Click += new System.EventHandler(this.setButtonOkEvent);
            return button;
        }

        private static System.Windows.Forms.Label NewLabel(string name, string text, int x, int y, int width, bool value)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(width, value ? 30 : 20);
            label.Text = text;
            if (value)
            {
                label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
                label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            }
            return label;
        }

        private System.Windows.Forms.CheckBox NewDayCheckBox(string name, int x, int y)
        {
            System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
            checkBox.Location = new System.Drawing.Point(x, y);
            checkBox.Name = name;
            checkBox.Size = new System.Drawing.Size(20, 20);
            checkBox.CheckedChanged += new System.EventHandler(this.setButtonOkEvent);
            return checkBox;
        }

        private static System.Windows.Forms.GroupBox NewGroupBox(string name, string text, int x, int y, int width, int height)
        {
            System.Windows.Forms.GroupBox groupBox = new System.Windows.Forms.GroupBox();
            groupBox.Location = new System.Drawing.Point(x, y);
            groupBox.Name = name;
            groupBox.Size = new System.Drawing.Size(width, height);
            groupBox.Text = text;
            return groupBox;
        }

        private static System.Windows.Forms.TabPage NewTabPage(string name, string text)
        {
            System.Windows.Forms.TabPage tabPage = new System.Windows.Forms.TabPage();
            tabPage.Name = name;
            tabPage.Text = text;
            tabPage.UseVisualStyleBackColor = true;
            return tabPage;
        }

        private static System.Windows.Forms.Label NewWarningLabel(string name)
        {
            System.Windows.Forms.Label label = NewLabel(name, "A period must not end before it starts.", 6, 250, 400, false);
            label.ForeColor = System.Drawing.Color.Red;
            label.Visible = false;
            return label;
        }

        /// <summary>
        /// The first tab holds the setpoints and run times; tabs 2 to 6 hold the five schedules,
        /// each with its from and to dates, its start time and its weekdays.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1 = NewTabPage("tabPage1", "Settings");
            this.label1 = NewLabel("label1", "Setpoint 1", 6, 21, 90, false);
            this.buttonDownSetpoint1 = NewArrowButton("buttonDownSetpoint1", "-", 100, 15, new System.Windows.Forms.MouseEventHandler(this.buttonDownSetpoint1_MouseDown));
            this.labelSetPoint1 = NewLabel("labelSetPoint1", "0", 136, 15, 60, true);
            this.buttonUpSetpoint1 = NewArrowButton("buttonUpSetpoint1", "+", 200, 15, new System.Windows.Forms.MouseEventHandler(this.buttonUpSetpoint1_MouseDown));
            this.label8 = NewLabel("label8", "°C", 240, 21, 50, false);
            this.label2 = NewLabel("label2", "Setpoint 2", 6, 71, 90, false);
            this.buttonDownSetpoint2 = NewArrowButton("buttonDownSetpoint2", "-", 100, 65, new System.Windows.Forms.MouseEventHandler(this.buttonDownSetpoint2_MouseDown));
            this.labelSetPoint2 = NewLabel("labelSetPoint2", "0", 136, 65, 60, true);
            this.buttonUpSetpoint2 = NewArrowButton("buttonUpSetpoint2", "+", 200, 65, new System.Windows.Forms.MouseEventHandler(this.buttonUpSetpoint2_MouseDown));
            this.label9 = NewLabel("label9", "°C", 240, 71, 50, false);
            this.label6 = NewLabel("label6", "Run time 1", 6, 121, 90, false);
            this.buttonDownTime1 = NewArrowButton("buttonDownTime1", "-", 100, 115, new System.Windows.Forms.MouseEventHandler(this.buttonDownTime1_MouseDown));
            this.labelTime1 = NewLabel("labelTime1", "0", 136, 115, 60, true);
            this.buttonUpTime1 = NewArrowButton("buttonUpTime1", "+", 200, 115, new System.Windows.Forms.MouseEventHandler(this.buttonUpTime1_MouseDown));
            this.label10 = NewLabel("label10", "min", 240, 121, 50, false);
            this.label4 = NewLabel("label4", "Run time 2", 6, 171, 90, false);
            this.buttonDownTime2 = NewArrowButton("buttonDownTime2", "-", 100, 165, new System.Windows.Forms.MouseEventHandler(this.buttonDownTime2_MouseDown));
            this.labelTime2 = NewLabel("labelTime2", "0", 136, 165, 60, true);
            this.buttonUpTime2 = NewArrowButton("buttonUpTime2", "+", 200, 165, new System.Windows.Forms.MouseEventHandler(this.buttonUpTime2_MouseDown));
            this.label11 = NewLabel("label11", "min", 240, 171, 50, false);
            this.labelWarning1 = NewWarningLabel("labelWarning1");
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1,
                this.buttonDownSetpoint1,
                this.labelSetPoint1,
                this.buttonUpSetpoint1,
                this.label8,
                this.label2,
                this.buttonDownSetpoint2,
                this.labelSetPoint2,
                this.buttonUpSetpoint2,
                this.label9,
                this.label6,
                this.buttonDownTime1,
                this.labelTime1,
                this.buttonUpTime1,
                this.label10,
                this.label4,
                this.buttonDownTime2,
                this.labelTime2,
                this.buttonUpTime2,
                this.label11,
                this.labelWarning1});
            // 
            // tabPage2: schedule 1
            // 
            this.tabPage2 = NewTabPage("tabPage2", "Timer 1");
            this.groupBoxFrom = NewGroupBox("groupBoxFrom", "From", 6, 6, 200, 95);
            this.label14 = NewLabel("label14", "Month", 6, 26, 50, false);
            this.buttonDownFromMonth = NewArrowButton("buttonDownFromMonth", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.buttonDownFromMonth_MouseDown));
            this.labelFromMonth1 = NewLabel("labelFromMonth1", "1", 94, 20, 44, true);
            this.buttonUpFromMonth = NewArrowButton("buttonUpFromMonth", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.buttonUpFromMonth_MouseDown));
            this.label15 = NewLabel("label15", "Day", 6, 62, 50, false);
            this.buttonDownFromDay = NewArrowButton("buttonDownFromDay", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.buttonDownFromDay_MouseDown));
            this.labelFromDay1 = NewLabel("labelFromDay1", "1", 94, 56, 44, true);
            this.buttonUpFromDay = NewArrowButton("buttonUpFromDay", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.buttonUpFromDay_MouseDown));
            this.groupBoxFrom.Controls.AddRange(new System.Windows.Forms.Control[] { this.label14, this.buttonDownFromMonth, this.labelFromMonth1, this.buttonUpFromMonth, this.label15, this.buttonDownFromDay, this.labelFromDay1, this.buttonUpFromDay });
            this.groupBox1 = NewGroupBox("groupBox1", "To", 214, 6, 200, 95);
            this.label12 = NewLabel("label12", "Month", 6, 26, 50, false);
            this.buttonDownToMonth = NewArrowButton("buttonDownToMonth", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.buttonDownToMonth_MouseDown));
            this.labelToMonth1 = NewLabel("labelToMonth1", "1", 94, 20, 44, true);
            this.buttonUpToMonth = NewArrowButton("buttonUpToMonth", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.buttonUpToMonth_MouseDown));
            this.label13 = NewLabel("label13", "Day", 6, 62, 50, false);
            this.buttonDownToDay = NewArrowButton("buttonDownToDay", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.buttonDownToDay_MouseDown));
            this.labelToDay1 = NewLabel("labelToDay1", "1", 94, 56, 44, true);
            this.buttonUpToDay = NewArrowButton("buttonUpToDay", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.buttonUpToDay_MouseDown));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label12, this.buttonDownToMonth, this.labelToMonth1, this.buttonUpToMonth, this.label13, this.buttonDownToDay, this.labelToDay1, this.buttonUpToDay });
            this.groupBox2 = NewGroupBox("groupBox2", "Start", 6, 106, 408, 135);
            this.label23 = NewLabel("label23", "Hour", 6, 26, 50, false);
            this.button9 = NewArrowButton("button9", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button9_MouseDown));
            this.labelHours1 = NewLabel("labelHours1", "1", 94, 20, 44, true);
            this.button10 = NewArrowButton("button10", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button10_MouseDown));
            this.label24 = NewLabel("label24", "Min", 6, 62, 50, false);
            this.button7 = NewArrowButton("button7", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button7_MouseDown));
            this.labelMinutes1 = NewLabel("labelMinutes1", "1", 94, 56, 44, true);
            this.button8 = NewArrowButton("button8", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button8_MouseDown));
            this.label16 = NewLabel("label16", "M", 203, 30, 20, false);
            this.m_CB_Man1 = NewDayCheckBox("m_CB_Man1", 200, 56);
            this.label17 = NewLabel("label17", "T", 231, 30, 20, false);
            this.m_CB_Tirs1 = NewDayCheckBox("m_CB_Tirs1", 228, 56);
            this.label18 = NewLabel("label18", "W", 259, 30, 20, false);
            this.m_CB_Ons1 = NewDayCheckBox("m_CB_Ons1", 256, 56);
            this.label19 = NewLabel("label19", "T", 287, 30, 20, false);
            this.m_CB_Tors1 = NewDayCheckBox("m_CB_Tors1", 284, 56);
            this.label20 = NewLabel("label20", "F", 315, 30, 20, false);
            this.m_CB_Fre1 = NewDayCheckBox("m_CB_Fre1", 312, 56);
            this.label21 = NewLabel("label21", "S", 343, 30, 20, false);
            this.m_CB_Lordag1 = NewDayCheckBox("m_CB_Lordag1", 340, 56);
            this.label22 = NewLabel("label22", "S", 371, 30, 20, false);
            this.m_CB_Sondag1 = NewDayCheckBox("m_CB_Sondag1", 368, 56);
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label23,
                this.button9,
                this.labelHours1,
                this.button10,
                this.label24,
                this.button7,
                this.labelMinutes1,
                this.button8,
                this.label16,
                this.m_CB_Man1,
                this.label17,
                this.m_CB_Tirs1,
                this.label18,
                this.m_CB_Ons1,
                this.label19,
                this.m_CB_Tors1,
                this.label20,
                this.m_CB_Fre1,
                this.label21,
                this.m_CB_Lordag1,
                this.label22,
                this.m_CB_Sondag1});
            this.labelWarning2 = NewWarningLabel("labelWarning2");
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBoxFrom, this.groupBox1, this.groupBox2, this.labelWarning2 });
            // 
            // tabPage3: schedule 2
            // 
            this.tabPage3 = NewTabPage("tabPage3", "Timer 2");
            this.groupBox5 = NewGroupBox("groupBox5", "From", 6, 6, 200, 95);
            this.label42 = NewLabel("label42", "Month", 6, 26, 50, false);
            this.button20 = NewArrowButton("button20", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button20_MouseDown));
            this.labelFromMonth2 = NewLabel("labelFromMonth2", "1", 94, 20, 44, true);
            this.button19 = NewArrowButton("button19", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button19_MouseDown));
            this.label43 = NewLabel("label43", "Day", 6, 62, 50, false);
            this.button22 = NewArrowButton("button22", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button22_MouseDown));
            this.labelFromDay2 = NewLabel("labelFromDay2", "1", 94, 56, 44, true);
            this.button21 = NewArrowButton("button21", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button21_MouseDown));
            this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] { this.label42, this.button20, this.labelFromMonth2, this.button19, this.label43, this.button22, this.labelFromDay2, this.button21 });
            this.groupBox4 = NewGroupBox("groupBox4", "To", 214, 6, 200, 95);
            this.label36 = NewLabel("label36", "Month", 6, 26, 50, false);
            this.button16 = NewArrowButton("button16", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button16_MouseDown));
            this.labelToMonth2 = NewLabel("labelToMonth2", "1", 94, 20, 44, true);
            this.button15 = NewArrowButton("button15", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button15_MouseDown));
            this.label38 = NewLabel("label38", "Day", 6, 62, 50, false);
            this.button17 = NewArrowButton("button17", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button17_MouseDown));
            this.labelToDay2 = NewLabel("labelToDay2", "1", 94, 56, 44, true);
            this.button18 = NewArrowButton("button18", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button18_MouseDown));
            this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] { this.label36, this.button16, this.labelToMonth2, this.button15, this.label38, this.button17, this.labelToDay2, this.button18 });
            this.groupBox3 = NewGroupBox("groupBox3", "Start", 6, 106, 408, 135);
            this.label25 = NewLabel("label25", "Hour", 6, 26, 50, false);
            this.button13 = NewArrowButton("button13", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button13_MouseDown));
            this.labelHours2 = NewLabel("labelHours2", "1", 94, 20, 44, true);
            this.button14 = NewArrowButton("button14", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button14_MouseDown));
            this.label26 = NewLabel("label26", "Min", 6, 62, 50, false);
            this.button11 = NewArrowButton("button11", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button11_MouseDown));
            this.labelMinutes2 = NewLabel("labelMinutes2", "1", 94, 56, 44, true);
            this.button12 = NewArrowButton("button12", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button12_MouseDown));
            this.label29 = NewLabel("label29", "M", 203, 30, 20, false);
            this.m_CB_Man2 = NewDayCheckBox("m_CB_Man2", 200, 56);
            this.label30 = NewLabel("label30", "T", 231, 30, 20, false);
            this.m_CB_Tirs2 = NewDayCheckBox("m_CB_Tirs2", 228, 56);
            this.label31 = NewLabel("label31", "W", 259, 30, 20, false);
            this.m_CB_Ons2 = NewDayCheckBox("m_CB_Ons2", 256, 56);
            this.label32 = NewLabel("label32", "T", 287, 30, 20, false);
            this.m_CB_Tors2 = NewDayCheckBox("m_CB_Tors2", 284, 56);
            this.label33 = NewLabel("label33", "F", 315, 30, 20, false);
            this.m_CB_Fre2 = NewDayCheckBox("m_CB_Fre2", 312, 56);
            this.label34 = NewLabel("label34", "S", 343, 30, 20, false);
            this.m_CB_Lordag2 = NewDayCheckBox("m_CB_Lordag2", 340, 56);
            this.label35 = NewLabel("label35", "S", 371, 30, 20, false);
            this.m_CB_Sondag2 = NewDayCheckBox("m_CB_Sondag2", 368, 56);
            this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label25,
                this.button13,
                this.labelHours2,
                this.button14,
                this.label26,
                this.button11,
                this.labelMinutes2,
                this.button12,
                this.label29,
                this.m_CB_Man2,
                this.label30,
                this.m_CB_Tirs2,
                this.label31,
                this.m_CB_Ons2,
                this.label32,
                this.m_CB_Tors2,
                this.label33,
                this.m_CB_Fre2,
                this.label34,
                this.m_CB_Lordag2,
                this.label35,
                this.m_CB_Sondag2});
            this.labelWarning3 = NewWarningLabel("labelWarning3");
            this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox5, this.groupBox4, this.groupBox3, this.labelWarning3 });
            // 
            // tabPage4: schedule 3
            // 
            this.tabPage4 = NewTabPage("tabPage4", "Timer 3");
            this.groupBox8 = NewGroupBox("groupBox8", "From", 6, 6, 200, 95);
            this.label61 = NewLabel("label61", "Month", 6, 26, 50, false);
            this.button32 = NewArrowButton("button32", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button32_MouseDown));
            this.labelFromMonth3 = NewLabel("labelFromMonth3", "1", 94, 20, 44, true);
            this.button31 = NewArrowButton("button31", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button31_MouseDown));
            this.label62 = NewLabel("label62", "Day", 6, 62, 50, false);
            this.button34 = NewArrowButton("button34", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button34_MouseDown));
            this.labelFromDay3 = NewLabel("labelFromDay3", "1", 94, 56, 44, true);
            this.button33 = NewArrowButton("button33", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button33_MouseDown));
            this.groupBox8.Controls.AddRange(new System.Windows.Forms.Control[] { this.label61, this.button32, this.labelFromMonth3, this.button31, this.label62, this.button34, this.labelFromDay3, this.button33 });
            this.groupBox7 = NewGroupBox("groupBox7", "To", 214, 6, 200, 95);
            this.label55 = NewLabel("label55", "Month", 6, 26, 50, false);
            this.button28 = NewArrowButton("button28", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button28_MouseDown));
            this.labelToMonth3 = NewLabel("labelToMonth3", "1", 94, 20, 44, true);
            this.button27 = NewArrowButton("button27", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button27_MouseDown));
            this.label57 = NewLabel("label57", "Day", 6, 62, 50, false);
            this.button29 = NewArrowButton("button29", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button29_MouseDown));
            this.labelToDay3 = NewLabel("labelToDay3", "1", 94, 56, 44, true);
            this.button30 = NewArrowButton("button30", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button30_MouseDown));
            this.groupBox7.Controls.AddRange(new System.Windows.Forms.Control[] { this.label55, this.button28, this.labelToMonth3, this.button27, this.label57, this.button29, this.labelToDay3, this.button30 });
            this.groupBox6 = NewGroupBox("groupBox6", "Start", 6, 106, 408, 135);
            this.label44 = NewLabel("label44", "Hour", 6, 26, 50, false);
            this.button25 = NewArrowButton("button25", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button25_MouseDown));
            this.labelHours3 = NewLabel("labelHours3", "1", 94, 20, 44, true);
            this.button26 = NewArrowButton("button26", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button26_MouseDown));
            this.label45 = NewLabel("label45", "Min", 6, 62, 50, false);
            this.button23 = NewArrowButton("button23", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button23_MouseDown));
            this.labelMinutes3 = NewLabel("labelMinutes3", "1", 94, 56, 44, true);
            this.button24 = NewArrowButton("button24", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button24_MouseDown));
            this.label48 = NewLabel("label48", "M", 203, 30, 20, false);
            this.m_CB_Man3 = NewDayCheckBox("m_CB_Man3", 200, 56);
            this.label49 = NewLabel("label49", "T", 231, 30, 20, false);
            this.m_CB_Tirs3 = NewDayCheckBox("m_CB_Tirs3", 228, 56);
            this.label50 = NewLabel("label50", "W", 259, 30, 20, false);
            this.m_CB_Ons3 = NewDayCheckBox("m_CB_Ons3", 256, 56);
            this.label51 = NewLabel("label51", "T", 287, 30, 20, false);
            this.m_CB_Tors3 = NewDayCheckBox("m_CB_Tors3", 284, 56);
            this.label52 = NewLabel("label52", "F", 315, 30, 20, false);
            this.m_CB_Fre3 = NewDayCheckBox("m_CB_Fre3", 312, 56);
            this.label53 = NewLabel("label53", "S", 343, 30, 20, false);
            this.m_CB_Lordag3 = NewDayCheckBox("m_CB_Lordag3", 340, 56);
            this.label54 = NewLabel("label54", "S", 371, 30, 20, false);
            this.m_CB_Sondag3 = NewDayCheckBox("m_CB_Sondag3", 368, 56);
            this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label44,
                this.button25,
                this.labelHours3,
                this.button26,
                this.label45,
                this.button23,
                this.labelMinutes3,
                this.button24,
                this.label48,
                this.m_CB_Man3,
                this.label49,
                this.m_CB_Tirs3,
                this.label50,
                this.m_CB_Ons3,
                this.label51,
                this.m_CB_Tors3,
                this.label52,
                this.m_CB_Fre3,
                this.label53,
                this.m_CB_Lordag3,
                this.label54,
                this.m_CB_Sondag3});
            this.labelWarning4 = NewWarningLabel("labelWarning4");
            this.tabPage4.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox8, this.groupBox7, this.groupBox6, this.labelWarning4 });
            // 
            // tabPage5: schedule 4
            // 
            this.tabPage5 = NewTabPage("tabPage5", "Timer 4");
            this.groupBox11 = NewGroupBox("groupBox11", "From", 6, 6, 200, 95);
            this.label80 = NewLabel("label80", "Month", 6, 26, 50, false);
            this.button44 = NewArrowButton("button44", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button44_MouseDown));
            this.labelFromMonth4 = NewLabel("labelFromMonth4", "1", 94, 20, 44, true);
            this.button43 = NewArrowButton("button43", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button43_MouseDown));
            this.label81 = NewLabel("label81", "Day", 6, 62, 50, false);
            this.button46 = NewArrowButton("button46", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button46_MouseDown));
            this.labelFromDay4 = NewLabel("labelFromDay4", "1", 94, 56, 44, true);
            this.button45 = NewArrowButton("button45", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button45_MouseDown));
            this.groupBox11.Controls.AddRange(new System.Windows.Forms.Control[] { this.label80, this.button44, this.labelFromMonth4, this.button43, this.label81, this.button46, this.labelFromDay4, this.button45 });
            this.groupBox10 = NewGroupBox("groupBox10", "To", 214, 6, 200, 95);
            this.label74 = NewLabel("label74", "Month", 6, 26, 50, false);
            this.button40 = NewArrowButton("button40", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button40_MouseDown));
            this.labelToMonth4 = NewLabel("labelToMonth4", "1", 94, 20, 44, true);
            this.button39 = NewArrowButton("button39", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button39_MouseDown));
            this.label76 = NewLabel("label76", "Day", 6, 62, 50, false);
            this.button41 = NewArrowButton("button41", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button41_MouseDown));
            this.labelToDay4 = NewLabel("labelToDay4", "1", 94, 56, 44, true);
            this.button42 = NewArrowButton("button42", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button42_MouseDown));
            this.groupBox10.Controls.AddRange(new System.Windows.Forms.Control[] { this.label74, this.button40, this.labelToMonth4, this.button39, this.label76, this.button41, this.labelToDay4, this.button42 });
            this.groupBox9 = NewGroupBox("groupBox9", "Start", 6, 106, 408, 135);
            this.label63 = NewLabel("label63", "Hour", 6, 26, 50, false);
            this.button37 = NewArrowButton("button37", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button37_MouseDown));
            this.labelHours4 = NewLabel("labelHours4", "1", 94, 20, 44, true);
            this.button38 = NewArrowButton("button38", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button38_MouseDown));
            this.label64 = NewLabel("label64", "Min", 6, 62, 50, false);
            this.button35 = NewArrowButton("button35", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button35_MouseDown));
            this.labelMinutes4 = NewLabel("labelMinutes4", "1", 94, 56, 44, true);
            this.button36 = NewArrowButton("button36", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button36_MouseDown));
            this.label67 = NewLabel("label67", "M", 203, 30, 20, false);
            this.m_CB_Man4 = NewDayCheckBox("m_CB_Man4", 200, 56);
            this.label68 = NewLabel("label68", "T", 231, 30, 20, false);
            this.m_CB_Tirs4 = NewDayCheckBox("m_CB_Tirs4", 228, 56);
            this.label69 = NewLabel("label69", "W", 259, 30, 20, false);
            this.m_CB_Ons4 = NewDayCheckBox("m_CB_Ons4", 256, 56);
            this.label70 = NewLabel("label70", "T", 287, 30, 20, false);
            this.m_CB_Tors4 = NewDayCheckBox("m_CB_Tors4", 284, 56);
            this.label71 = NewLabel("label71", "F", 315, 30, 20, false);
            this.m_CB_Fre4 = NewDayCheckBox("m_CB_Fre4", 312, 56);
            this.label72 = NewLabel("label72", "S", 343, 30, 20, false);
            this.m_CB_Lordag4 = NewDayCheckBox("m_CB_Lordag4", 340, 56);
            this.label73 = NewLabel("label73", "S", 371, 30, 20, false);
            this.m_CB_Sondag4 = NewDayCheckBox("m_CB_Sondag4", 368, 56);
            this.groupBox9.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label63,
                this.button37,
                this.labelHours4,
                this.button38,
                this.label64,
                this.button35,
                this.labelMinutes4,
                this.button36,
                this.label67,
                this.m_CB_Man4,
                this.label68,
                this.m_CB_Tirs4,
                this.label69,
                this.m_CB_Ons4,
                this.label70,
                this.m_CB_Tors4,
                this.label71,
                this.m_CB_Fre4,
                this.label72,
                this.m_CB_Lordag4,
                this.label73,
                this.m_CB_Sondag4});
            this.labelWarning5 = NewWarningLabel("labelWarning5");
            this.tabPage5.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox11, this.groupBox10, this.groupBox9, this.labelWarning5 });
            // 
            // tabPage6: schedule 5
            // 
            this.tabPage6 = NewTabPage("tabPage6", "Timer 5");
            this.groupBox14 = NewGroupBox("groupBox14", "From", 6, 6, 200, 95);
            this.label99 = NewLabel("label99", "Month", 6, 26, 50, false);
            this.button56 = NewArrowButton("button56", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button56_MouseDown));
            this.labelFromMonth5 = NewLabel("labelFromMonth5", "1", 94, 20, 44, true);
            this.button55 = NewArrowButton("button55", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button55_MouseDown));
            this.label100 = NewLabel("label100", "Day", 6, 62, 50, false);
            this.button58 = NewArrowButton("button58", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button58_MouseDown));
            this.labelFromDay5 = NewLabel("labelFromDay5", "1", 94, 56, 44, true);
            this.button57 = NewArrowButton("button57", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button57_MouseDown));
            this.groupBox14.Controls.AddRange(new System.Windows.Forms.Control[] { this.label99, this.button56, this.labelFromMonth5, this.button55, this.label100, this.button58, this.labelFromDay5, this.button57 });
            this.groupBox13 = NewGroupBox("groupBox13", "To", 214, 6, 200, 95);
            this.label93 = NewLabel("label93", "Month", 6, 26, 50, false);
            this.button52 = NewArrowButton("button52", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button52_MouseDown));
            this.labelToMonth5 = NewLabel("labelToMonth5", "1", 94, 20, 44, true);
            this.button51 = NewArrowButton("button51", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button51_MouseDown));
            this.label95 = NewLabel("label95", "Day", 6, 62, 50, false);
            this.button53 = NewArrowButton("button53", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button53_MouseDown));
            this.labelToDay5 = NewLabel("labelToDay5", "1", 94, 56, 44, true);
            this.button54 = NewArrowButton("button54", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button54_MouseDown));
            this.groupBox13.Controls.AddRange(new System.Windows.Forms.Control[] { this.label93, this.button52, this.labelToMonth5, this.button51, this.label95, this.button53, this.labelToDay5, this.button54 });
            this.groupBox12 = NewGroupBox("groupBox12", "Start", 6, 106, 408, 135);
            this.label82 = NewLabel("label82", "Hour", 6, 26, 50, false);
            this.button49 = NewArrowButton("button49", "-", 58, 20, new System.Windows.Forms.MouseEventHandler(this.button49_MouseDown));
            this.labelHours5 = NewLabel("labelHours5", "1", 94, 20, 44, true);
            this.button50 = NewArrowButton("button50", "+", 142, 20, new System.Windows.Forms.MouseEventHandler(this.button50_MouseDown));
            this.label83 = NewLabel("label83", "Min", 6, 62, 50, false);
            this.button47 = NewArrowButton("button47", "-", 58, 56, new System.Windows.Forms.MouseEventHandler(this.button47_MouseDown));
            this.labelMinutes5 = NewLabel("labelMinutes5", "1", 94, 56, 44, true);
            this.button48 = NewArrowButton("button48", "+", 142, 56, new System.Windows.Forms.MouseEventHandler(this.button48_MouseDown));
            this.label86 = NewLabel("label86", "M", 203, 30, 20, false);
            this.m_CB_Man5 = NewDayCheckBox("m_CB_Man5", 200, 56);
            this.label87 = NewLabel("label87", "T", 231, 30, 20, false);
            this.m_CB_Tirs5 = NewDayCheckBox("m_CB_Tirs5", 228, 56);
            this.label88 = NewLabel("label88", "W", 259, 30, 20, false);
            this.m_CB_Ons5 = NewDayCheckBox("m_CB_Ons5", 256, 56);
            this.label89 = NewLabel("label89", "T", 287, 30, 20, false);
            this.m_CB_Tors5 = NewDayCheckBox("m_CB_Tors5", 284, 56);
            this.label90 = NewLabel("label90", "F", 315, 30, 20, false);
            this.m_CB_Fre5 = NewDayCheckBox("m_CB_Fre5", 312, 56);
            this.label91 = NewLabel("label91", "S", 343, 30, 20, false);
            this.m_CB_Lordag5 = NewDayCheckBox("m_CB_Lordag5", 340, 56);
            this.label92 = NewLabel("label92", "S", 371, 30, 20, false);
            this.m_CB_Sondag5 = NewDayCheckBox("m_CB_Sondag5", 368, 56);
            this.groupBox12.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label82,
                this.button49,
                this.labelHours5,
                this.button50,
                this.label83,
                this.button47,
                this.labelMinutes5,
                this.button48,
                this.label86,
                this.m_CB_Man5,
                this.label87,
                this.m_CB_Tirs5,
                this.label88,
                this.m_CB_Ons5,
                this.label89,
                this.m_CB_Tors5,
                this.label90,
                this.m_CB_Fre5,
                this.label91,
                this.m_CB_Lordag5,
                this.label92,
                this.m_CB_Sondag5});
            this.labelWarning6 = NewWarningLabel("labelWarning6");
            this.tabPage6.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox14, this.groupBox13, this.groupBox12, this.labelWarning6 });
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabPage1, this.tabPage2, this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6 });
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // UserControlCarHeatingSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabControl1);
            this.Name = "UserControlCarHeatingSelect";
            this.Size = new System.Drawing.Size(432, 324);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
