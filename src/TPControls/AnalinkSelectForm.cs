/*
 * Shows a dialog for picking a number on a ValueSelector, with the menu text as caption and the
 * engineering unit in a label beside it. The constructor runs the designer layout first, then sets
 * the caption and unit, narrows the selector for two integer digits and asks it to build its
 * digits from the initial value. Errors during that setup are logged, not thrown, so the dialog
 * still opens. OK and Cancel close the dialog through their DialogResult values, and the caller
 * then reads SelectedValue.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Util;

namespace TPControls
{
    /// <summary>
    /// Dialog for entering a numeric value with its engineering unit.
    /// </summary>
    public class AnalinkSelectForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private TPControls.ValueSelector valueSelector;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label m_EngUnitLabel;
        private readonly Log m_log;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.valueSelector = new TPControls.ValueSelector();
            this.m_EngUnitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(130, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 39);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(208, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 39);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // valueSelector
            // 
            this.valueSelector.Location = new System.Drawing.Point(4, 3);
            this.valueSelector.Name = "valueSelector";
            this.valueSelector.Size = new System.Drawing.Size(226, 109);
            this.valueSelector.TabIndex = 0;
            // 
            // m_EngUnitLabel
            // 
            this.m_EngUnitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_EngUnitLabel.Location = new System.Drawing.Point(237, 65);
            this.m_EngUnitLabel.Name = "m_EngUnitLabel";
            this.m_EngUnitLabel.Size = new System.Drawing.Size(45, 32);
            this.m_EngUnitLabel.TabIndex = 0;
            this.m_EngUnitLabel.Text = "LUX";
            // 
            // AnalinkSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.ClientSize = new System.Drawing.Size(285, 159);
            this.ControlBox = false;
            this.Controls.Add(this.m_EngUnitLabel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.valueSelector);
            this.MinimizeBox = false;
            this.Name = "AnalinkSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Value";
            this.ResumeLayout(false);

        }
        #endregion


        public AnalinkSelectForm(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue, string MenuText, string EngUnit)
        {
            m_log = LogManager.GetLogger(this.GetType());
            InitializeComponent();

            this.Text = MenuText;
            m_EngUnitLabel.Text = EngUnit;
            try
            {
                // With two integer digits the selector keeps half its width: 226 becomes 113, and
                // the form's Width shrinks by that same 113.
                if (numberOfIntegers == 2)
                {
                    Size size = valueSelector.Size;
                    size.Width = size.Width / 2;
                    valueSelector.Size = size;
                    this.Width -= size.Width;
                }

                valueSelector.CreateValueSelector(numberOfIntegers, numberOfDecimals, showSign, initialValue);
            }
            catch (Exception e)
            {
                m_log.Catastrophic("ValueSelectForm", e.ToString());
            }
        }

        /// <summary>
        /// Reads the selector's current value on each get, whichever button closed the dialog, so
        /// callers check DialogResult before using it.
        /// </summary>
        public double SelectedValue
        {
            get { return valueSelector.SelectorValue; }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }
    }
}
