/*
 * Shows a fixed-size dialog with five spin boxes for setting the controller's clock, filled at
 * construction with the host's local time and date. OK passes the values to CommonDataInfo as one
 * int array and closes the dialog with DialogResult.OK. Cancel closes it through CancelButton and
 * passes nothing on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TouchPanel.CommonData;

namespace TouchPanel.TPForm
{
    /// <summary>
    /// Sets the controller's date and time. OK hands hour, minute, day, month and year to
    /// CommonDataInfo, and the connection thread sends them; Cancel changes nothing.
    /// </summary>
    public class Clock : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label m_Time_Label;
        private System.Windows.Forms.Label m_Date_Label;
        private System.Windows.Forms.NumericUpDown m_Hour;
        private System.Windows.Forms.NumericUpDown m_Minute;
        private System.Windows.Forms.NumericUpDown m_Day;
        private System.Windows.Forms.NumericUpDown m_Month;
        private System.Windows.Forms.NumericUpDown m_Year;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public Clock()
        {
            // InitializeComponent must run first because it creates the spin boxes. Each value
            // must fall in its box's range, so a host year outside 2000 to 2099 makes
            // NumericUpDown throw ArgumentOutOfRangeException.
            InitializeComponent();
            DateTime now = DateTime.Now;
            m_Hour.Value = now.Hour;
            m_Minute.Value = now.Minute;
            m_Day.Value = now.Day;
            m_Month.Value = now.Month;
            m_Year.Value = now.Year;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The order is the one CommonDataInfo reads: hour, minute, day, month, year.
            CommonDataInfo.Instance.SetNewDateAndTimeForController(new int[] {
                (int)m_Hour.Value, (int)m_Minute.Value, (int)m_Day.Value, (int)m_Month.Value, (int)m_Year.Value });
            // The result is set before Close, so a caller of ShowDialog gets OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Each box is limited only to its own min and max, so the day box accepts 31 whatever
        /// month is chosen.
        /// </summary>
        private static NumericUpDown NewField(string name, int min, int max, int x, int y, int width)
        {
            NumericUpDown field = new NumericUpDown();
            field.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            field.Minimum = min;
            field.Maximum = max;
            field.Location = new System.Drawing.Point(x, y);
            field.Name = name;
            field.Size = new System.Drawing.Size(width, 27);
            return field;
        }

        private void InitializeComponent()
        {
            this.m_Time_Label = new System.Windows.Forms.Label();
            this.m_Date_Label = new System.Windows.Forms.Label();
            this.m_Hour = NewField("m_Hour", 0, 23, 110, 10, 60);
            this.m_Minute = NewField("m_Minute", 0, 59, 180, 10, 60);
            this.m_Day = NewField("m_Day", 1, 31, 110, 50, 60);
            this.m_Month = NewField("m_Month", 1, 12, 180, 50, 60);
            this.m_Year = NewField("m_Year", 2000, 2099, 250, 50, 80);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_Time_Label
            // 
            this.m_Time_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_Time_Label.Location = new System.Drawing.Point(8, 13);
            this.m_Time_Label.Name = "m_Time_Label";
            this.m_Time_Label.Size = new System.Drawing.Size(100, 20);
            this.m_Time_Label.Text = "HH : MM";
            // 
            // m_Date_Label
            // 
            this.m_Date_Label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_Date_Label.Location = new System.Drawing.Point(8, 53);
            this.m_Date_Label.Name = "m_Date_Label";
            this.m_Date_Label.Size = new System.Drawing.Size(100, 20);
            this.m_Date_Label.Text = "DD-MM-YYYY";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(180, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 39);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(258, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 39);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // Clock
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(340, 142);
            this.ControlBox = false;
            this.Controls.Add(this.m_Time_Label);
            this.Controls.Add(this.m_Date_Label);
            this.Controls.Add(this.m_Hour);
            this.Controls.Add(this.m_Minute);
            this.Controls.Add(this.m_Day);
            this.Controls.Add(this.m_Month);
            this.Controls.Add(this.m_Year);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Clock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Controller clock";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
