/*
 * A dialog that splits a number into four 8-bit parts, lets the user adjust each part in its own
 * ValueSelector, and packs the parts back into one number. The constructor truncates the initial
 * value to an int and hands its bytes, most significant first, to valueSelector, valueSelector1,
 * valueSelector2 and valueSelector3. Every selector gets the same digit counts and sign setting.
 * SelectedValue reads the parts back in the same order. OK and Cancel carry DialogResult values,
 * so when the form is shown modally either button closes it with the matching result.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;



namespace TPControls
{
    /// <summary>
    /// Summary description for CalendarSelectForm.
    /// </summary>
    public class CalendarSelectForm : System.Windows.Forms.Form
    {
        #region Variables

            /// <summary>
            /// Logger for the form's runtime type; it is assigned before InitializeComponent so the
            /// constructor's catch block can always use it.
            /// </summary>
            private readonly Util.Log m_log;
            private System.Windows.Forms.Button btnOK;
            private System.Windows.Forms.Button btnCancel;
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.Container components = null;
            /// <summary>
            /// The four selectors hold bits 24–31, 16–23, 8–15 and 0–7 of the value, in this field
            /// order.
            /// </summary>
            private ValueSelector valueSelector;
            private ValueSelector valueSelector1;
            private ValueSelector valueSelector2;
            private ValueSelector valueSelector3;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.Label label2;
            private System.Windows.Forms.Label label3;
            private System.Windows.Forms.Label label4;
            private System.Windows.Forms.Label label5;
            private System.Windows.Forms.Label label6;
        #endregion Variables




        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.valueSelector3 = new TPControls.ValueSelector();
            this.valueSelector2 = new TPControls.ValueSelector();
            this.valueSelector1 = new TPControls.ValueSelector();
            this.valueSelector = new TPControls.ValueSelector();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(209, 153);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 39);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(287, 153);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 39);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Start:";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(190, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "End:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(214, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "MM";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(302, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "DD";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(23, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "MM";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(113, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "DD";
            // 
            // valueSelector3
            // 
            this.valueSelector3.Location = new System.Drawing.Point(279, 43);
            this.valueSelector3.Name = "valueSelector3";
            this.valueSelector3.Size = new System.Drawing.Size(82, 101);
            this.valueSelector3.TabIndex = 5;
            // 
            // valueSelector2
            // 
            this.valueSelector2.Location = new System.Drawing.Point(191, 43);
            this.valueSelector2.Name = "valueSelector2";
            this.valueSelector2.Size = new System.Drawing.Size(82, 101);
            this.valueSelector2.TabIndex = 4;
            // 
            // valueSelector1
            // 
            this.valueSelector1.Location = new System.Drawing.Point(91, 43);
            this.valueSelector1.Name = "valueSelector1";
            this.valueSelector1.Size = new System.Drawing.Size(82, 101);
            this.valueSelector1.TabIndex = 3;
            // 
            // valueSelector
            // 
            this.valueSelector.Location = new System.Drawing.Point(3, 43);
            this.valueSelector.Name = "valueSelector";
            this.valueSelector.Size = new System.Drawing.Size(82, 101);
            this.valueSelector.TabIndex = 0;
            // 
            // CalendarSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(364, 197);
            this.ControlBox = false;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.valueSelector3);
            this.Controls.Add(this.valueSelector2);
            this.Controls.Add(this.valueSelector1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.valueSelector);
            this.Name = "CalendarSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Value";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Releases the designer container only when disposing explicitly and only if one exists,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Class constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="numberOfIntegers">number of integer digits</param>
        /// <param name="numberOfDecimals">number of decimal digits</param>
        /// <param name="showSign">display sign differentiator at the beginning of the number</param>
        /// <param name="initialValue">initial number value</param>
        /// <param name="MenuText">Title of form</param>
        public CalendarSelectForm(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue, string MenuText)
        {
            m_log = Util.LogManager.GetLogger(this.GetType());
            InitializeComponent();

            this.Text = MenuText;

            // Any exception from selector setup is logged as catastrophic and the form still opens
            // with whatever the selectors hold.
            try
            {
                // Casting truncates toward zero, so 16909060.9 becomes 16909060 (0x01020304) and
                // the selectors get 1, 2, 3 and 4. Because 0xFF000000 is a uint, the masking is
                // done as long, and the top byte comes out as 0–255 even when the int is negative.
                int intInitial = (int)initialValue;
                valueSelector.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, (intInitial & 0xFF000000)>>24);
                valueSelector1.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, (intInitial & 0x00FF0000) >> 16);
                valueSelector2.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, (intInitial & 0x0000FF00) >> 8);
                valueSelector3.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, (intInitial & 0x000000FF) >> 0);
            }
            catch (Exception ex)
            {
                m_log.Catastrophic("ValueSelectForm", ex.ToString());
            }
        }
        #endregion


        #region Public accessors

        /// <summary>
        /// Get the selected value from the value selector
        /// </summary>
        public double SelectedValue
        {
            get
            {
                // Each selector value is cast to byte and shifted into place, top byte first, so
                // 1, 2, 3, 4 give 0x01020304 = 16909060. A first byte of 128 or more lands in the
                // sign bit, which makes the result negative.
                int iReturn = (byte)valueSelector.SelectorValue;
                iReturn <<= 8;


                iReturn += (byte)valueSelector1.SelectorValue;
                iReturn <<= 8;

                iReturn += (byte)valueSelector2.SelectorValue;
                iReturn <<= 8;

                iReturn += (byte)valueSelector3.SelectorValue;

                return iReturn;
            }
        }
        #endregion
    }
}
