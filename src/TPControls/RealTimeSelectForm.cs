/*
 * Dialog for editing a packed time-and-weekday value. The constructor unpacks the value into an
 * hours selector, a minutes selector and seven day check boxes, and SelectedValue packs them back.
 * The low byte holds minutes, the next byte hours and the third byte a day mask, with one bit per
 * box from m_CB_Man (0x01) to m_CB_Sondag (0x40). The OK and Cancel buttons carry DialogResult
 * values, which close the form when it is shown with ShowDialog. Callers read SelectedValue after
 * OK.
 */
namespace TPControls
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Util;
    public class RealTimeSelectForm : Form
	{
        private readonly Log m_log;
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private ValueSelector valueSelectorHours;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private ValueSelector valueSelectorMinutes;
        private CheckBox m_CB_Man;
        private CheckBox m_CB_Tirs;
        private CheckBox m_CB_Ons;
        private CheckBox m_CB_Tors;
        private CheckBox m_CB_Fre;
        private CheckBox m_CB_Lordag;
        private CheckBox m_CB_Sondag;
	    private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private GroupBox groupBox1;
        #endregion

		/// <summary>
		/// initialValue is truncated to int before unpacking, so any fraction is dropped.
		/// numberOfIntegers, numberOfDecimals and showSign go unchanged to both selectors.
		/// </summary>
		public RealTimeSelectForm(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue, string MenuText)
		{
			int iConvert = (int)initialValue;

			// For example, 0x00150E1E unpacks to minutes 0x1E = 30, hours 0x0E = 14 and day mask
			// 0x15, which ticks m_CB_Man, m_CB_Ons and m_CB_Fre. The top byte is ignored.
			double Minutes			= (iConvert & 0x000000FF);
			double Hours			= (iConvert & 0x0000FF00) >> 8; 
			int	intToConvert		= (iConvert & 0x00FF0000); 
			intToConvert			 = intToConvert >> 16;
			byte DayByte			= (byte)intToConvert; 
			
            m_log = LogManager.GetLogger(this.GetType());

            InitializeComponent();
            this.Text = MenuText;
            try
            {
                // If either selector throws, the catch logs it and every day box keeps its
                // designer default of unchecked.
                valueSelectorHours.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, Hours);
                valueSelectorMinutes.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, Minutes);
                if((DayByte & 0x01) == 0x01)
                    m_CB_Man.Checked = true;
                else
                    m_CB_Man.Checked = false;

                if((DayByte & 0x02) == 0x02)
                    m_CB_Tirs.Checked = true;
                else
                    m_CB_Tirs.Checked = false;

                if((DayByte & 0x04) == 0x04)
                    m_CB_Ons.Checked = true;
                else
                    m_CB_Ons.Checked = false;

                if((DayByte & 0x08) == 0x08)
                    m_CB_Tors.Checked = true;
                else
                    m_CB_Tors.Checked = false;

                if((DayByte & 0x10) == 0x10)
                    m_CB_Fre.Checked = true;
                else
                    m_CB_Fre.Checked = false;

                if((DayByte & 0x20) == 0x20)
                    m_CB_Lordag.Checked = true;
                else
                    m_CB_Lordag.Checked = false;

                if((DayByte & 0x40) == 0x40)
                    m_CB_Sondag.Checked = true;
                else
                    m_CB_Sondag.Checked = false;

			}
			catch(Exception ex)
			{
                m_log.Catastrophic("ValueSelectForm", ex.ToString());	
			}
		}

		/// <summary>
		/// Recomputed from the controls on each read.
		/// </summary>
		public double SelectedValue
		{
			get
			{
				int iConvert = 0;
                byte DayByte = 0;
                if(m_CB_Man.Checked)
                    DayByte |= 0x01;
                if(m_CB_Tirs.Checked)
                    DayByte |= 0x02;
                if(m_CB_Ons.Checked)
                    DayByte |= 0x04;
                if(m_CB_Tors.Checked)
                    DayByte |= 0x08;
                if(m_CB_Fre.Checked)
                    DayByte |= 0x10;
                if(m_CB_Lordag.Checked)
                    DayByte |= 0x20;
                if(m_CB_Sondag.Checked)
                    DayByte |= 0x40;

				// Each byte is shifted up before the next one is added. For Monday and Friday
				// (0x11) at 7 h 5 min: (0x11 << 8) + 7 = 0x1107, then (0x1107 << 8) + 5 = 0x110705
				// = 1115909. Each selector value is cast to byte, so only 0 to 255 fit a field.
				iConvert = DayByte;
				iConvert = iConvert << 8;
				iConvert = iConvert + (byte)valueSelectorHours.SelectorValue;
				iConvert = iConvert << 8;
				iConvert = iConvert + (byte)valueSelectorMinutes.SelectorValue;

				return iConvert;
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The day labels M T W T F S S sit 18 pixels above the check boxes at the same X
		/// positions, 25 pixels apart.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.m_CB_Man = new System.Windows.Forms.CheckBox();
            this.m_CB_Tirs = new System.Windows.Forms.CheckBox();
            this.m_CB_Ons = new System.Windows.Forms.CheckBox();
            this.m_CB_Tors = new System.Windows.Forms.CheckBox();
            this.m_CB_Fre = new System.Windows.Forms.CheckBox();
            this.m_CB_Lordag = new System.Windows.Forms.CheckBox();
            this.m_CB_Sondag = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.valueSelectorMinutes = new TPControls.ValueSelector();
            this.valueSelectorHours = new TPControls.ValueSelector();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(76, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 33);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(160, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 33);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_CB_Man
            // 
            this.m_CB_Man.Location = new System.Drawing.Point(25, 35);
            this.m_CB_Man.Name = "m_CB_Man";
            this.m_CB_Man.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Man.TabIndex = 4;
            this.m_CB_Man.TabStop = false;
            // 
            // m_CB_Tirs
            // 
            this.m_CB_Tirs.Location = new System.Drawing.Point(50, 35);
            this.m_CB_Tirs.Name = "m_CB_Tirs";
            this.m_CB_Tirs.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Tirs.TabIndex = 5;
            this.m_CB_Tirs.TabStop = false;
            // 
            // m_CB_Ons
            // 
            this.m_CB_Ons.Location = new System.Drawing.Point(75, 35);
            this.m_CB_Ons.Name = "m_CB_Ons";
            this.m_CB_Ons.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Ons.TabIndex = 6;
            this.m_CB_Ons.TabStop = false;
            // 
            // m_CB_Tors
            // 
            this.m_CB_Tors.Location = new System.Drawing.Point(100, 35);
            this.m_CB_Tors.Name = "m_CB_Tors";
            this.m_CB_Tors.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Tors.TabIndex = 7;
            this.m_CB_Tors.TabStop = false;
            // 
            // m_CB_Fre
            // 
            this.m_CB_Fre.Location = new System.Drawing.Point(125, 35);
            this.m_CB_Fre.Name = "m_CB_Fre";
            this.m_CB_Fre.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Fre.TabIndex = 8;
            this.m_CB_Fre.TabStop = false;
            // 
            // m_CB_Lordag
            // 
            this.m_CB_Lordag.Location = new System.Drawing.Point(150, 35);
            this.m_CB_Lordag.Name = "m_CB_Lordag";
            this.m_CB_Lordag.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Lordag.TabIndex = 9;
            this.m_CB_Lordag.TabStop = false;
            // 
            // m_CB_Sondag
            // 
            this.m_CB_Sondag.Location = new System.Drawing.Point(175, 35);
            this.m_CB_Sondag.Name = "m_CB_Sondag";
            this.m_CB_Sondag.Size = new System.Drawing.Size(23, 17);
            this.m_CB_Sondag.TabIndex = 10;
            this.m_CB_Sondag.TabStop = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(52, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "HH";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(149, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "MM";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(25, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "M";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(50, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 15);
            this.label5.TabIndex = 12;
            this.label5.Text = "T";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(75, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 15);
            this.label6.TabIndex = 13;
            this.label6.Text = "W";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(100, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(19, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "T";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(125, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 15);
            this.label8.TabIndex = 15;
            this.label8.Text = "F";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(150, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 15);
            this.label9.TabIndex = 16;
            this.label9.Text = "S";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(175, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 15);
            this.label10.TabIndex = 17;
            this.label10.Text = "S";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.m_CB_Sondag);
            this.groupBox1.Controls.Add(this.m_CB_Lordag);
            this.groupBox1.Controls.Add(this.m_CB_Fre);
            this.groupBox1.Controls.Add(this.m_CB_Tors);
            this.groupBox1.Controls.Add(this.m_CB_Ons);
            this.groupBox1.Controls.Add(this.m_CB_Tirs);
            this.groupBox1.Controls.Add(this.m_CB_Man);
            this.groupBox1.Location = new System.Drawing.Point(12, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(215, 63);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Day";
            // 
            // valueSelectorMinutes
            // 
            this.valueSelectorMinutes.Location = new System.Drawing.Point(114, 24);
            this.valueSelectorMinutes.Name = "valueSelectorMinutes";
            this.valueSelectorMinutes.Size = new System.Drawing.Size(104, 99);
            this.valueSelectorMinutes.TabIndex = 3;
            // 
            // valueSelectorHours
            // 
            this.valueSelectorHours.Location = new System.Drawing.Point(16, 24);
            this.valueSelectorHours.Name = "valueSelectorHours";
            this.valueSelectorHours.Size = new System.Drawing.Size(104, 99);
            this.valueSelectorHours.TabIndex = 0;
            // 
            // RealTimeSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(239, 247);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.valueSelectorMinutes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.valueSelectorHours);
            this.Name = "RealTimeSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Value";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
