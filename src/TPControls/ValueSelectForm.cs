/*
 * Modal dialog that shows a ValueSelector above OK and Cancel buttons. The constructor builds the
 * layout, puts the given text in the title bar and sets up the selector with the digit counts, the
 * sign option and the start value. After ShowDialog returns, the caller reads SelectedValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Util;

namespace TPControls
{
    public class ValueSelectForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Controls

        private ValueSelector valueSelector;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        #endregion

        readonly Log m_log;

        #region Dispose

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; base.Dispose then disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion


        #region InitializeComponent

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.valueSelector = new ValueSelector();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.Location = new System.Drawing.Point(79, 154);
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
            this.btnCancel.Location = new System.Drawing.Point(157, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 39);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // valueSelector
            // 
            this.valueSelector.Location = new System.Drawing.Point(4, 3);
            this.valueSelector.Name = "valueSelector";
            this.valueSelector.Size = new System.Drawing.Size(226, 146);
            this.valueSelector.TabIndex = 0;
            // 
            // ValueSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(234, 198);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.valueSelector);
            this.Name = "ValueSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Value";
            this.ResumeLayout(false);

        }
        #endregion



        #region Constructor

        /// <summary>
        /// Creates a new ValueSelectForm instance
        /// </summary>
        /// <param name="numberOfIntegers">Number of Integers that can be selected</param>
        /// <param name="numberOfDecimals">Number of decimal that can be selected</param>
        /// <param name="showSign">Indicates if negative values are allowed</param>
        /// <param name="initialValue">Initial Value</param>
        /// <param name="MenuText">Text that shows up in the Title bar</param>
        public ValueSelectForm(int numberOfIntegers,
            int numberOfDecimals, bool showSign, double initialValue, string MenuText)
        {
            m_log = LogManager.GetLogger(this.GetType());

            InitializeComponent();

            this.Text = MenuText;

            // A failure to set up the selector is logged, and the form still opens.
            try
            {
                valueSelector.CreateValueSelector(numberOfIntegers, numberOfDecimals,
                    showSign, initialValue);
            }
            catch (Exception e)
            {
                m_log.Catastrophic("ValueSelectForm", e.ToString());
            }
        }

        #endregion 


        #region Properties

        public double SelectedValue
        {
            get
            {
                // Reads the selector's current value, so it reflects what the user left before
                // closing.
                return valueSelector.SelectorValue;
            }
        }

        #endregion
    }
}
