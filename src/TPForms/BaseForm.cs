using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TPForms
{
    /// <summary>
    /// BaseForm derives from System.Windows.Forms.Form.
    /// <para>
    ///   It implements standard dispose and initialization capabilities. 
    /// </para>
    /// It also implements various logging facilities.
    /// </summary>
    public class BaseForm : Form
    {
        #region Construction

        public BaseForm()
        {
            // GetType gives the derived form's type, so each subclass logs under its own name.
            m_log = Util.LogManager.GetLogger(this.GetType());
            m_lcl = new Util.Localizer();
            InitializeComponent();
            
        }

        /// <summary><para>
        ///   Releases the unmanaged resources used by the 
        ///  Control and its child controls and optionally releases the managed resources </para>
        ///  (standard .NET.)</summary>
        ///<param name="disposing">
        ///  <param name="true">release both managed and unmanaged resources;</param>
        ///  <param name="false">release only unmanaged resources.</param></param>
        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is checked before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>Standard .NET implementation: required method for Designer support</summary>
        /// <remarks>Do not modify the contents of this method with the code editor.</remarks>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "BaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BaseForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.BaseForm_Deactivate);
            this.Load += new System.EventHandler(this.BaseForm_Load);
            this.Closed += new System.EventHandler(this.BaseForm_Closed);
            this.Activated += new System.EventHandler(this.BaseForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BaseForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        #region Fields/Properties

        private System.ComponentModel.IContainer components;

        protected readonly Util.Log              m_log;   // Holds log (logger) object
        protected readonly Util.Localizer        m_lcl;   // Localizer (text translator) object

        /// <summary>
        /// Hiding with new pins these four values: getters return a constant and setters ignore the
        /// value passed, so the ControlLight set in InitializeComponent ends up White. Code holding
        /// a plain Form reference reaches the base properties instead.
        /// </summary>
        public new Color                  BackColor                                   { get { return Color.White;} set { base.BackColor = Color.White; } }
        public new FormBorderStyle        FormBorderStyle                             { get { return FormBorderStyle.None; } set { base.FormBorderStyle = FormBorderStyle.None; } }
        public new FormWindowState        WindowState                                 { get { return FormWindowState.Maximized; } set { base.WindowState = FormWindowState.Maximized; } }
        public new Boolean                AutoScroll                                  { get { return true; } set { base.AutoScroll = true; } }

        private Boolean                   InDesignMode                                { get { return (this.Site != null) && this.Site.DesignMode; } }

        #endregion

        #region Private methods

        private void BaseForm_Load(object sender, System.EventArgs e)
        {
            FullScreen.StartFullScreen(this);
        }

        private void BaseForm_Closing(object sender, CancelEventArgs e)
        {

        }

        private void BaseForm_Closed(object sender, EventArgs e)
        {
            // Paired with StartFullScreen in Load.
            FullScreen.StopFullScreen(this);
        }

        private void BaseForm_Activated(object sender, EventArgs e)
        {
            // When the form is active subscribe to the progress control (for touch capturing)
            foreach (Control c in this.Controls)
            {
                // Only the first ProgressCtrl among direct children is subscribed; one nested
                // inside a panel is not found.
                if (c is TPControls.ProgressCtrl)
                {
                    TPControls.ProgressCtrl progress = c as TPControls.ProgressCtrl;
                    progress.Subscribe();
                    break;
                }
            }
        }

        private void BaseForm_Deactivate(object sender, EventArgs e)
        {
            // When the form is inactive unsubscribe to the progress control (for touch capturing)
            foreach (Control c in this.Controls)
            {
                // Mirrors Activated so the subscription is released while another form has focus.
                if (c is TPControls.ProgressCtrl)
                {
                    TPControls.ProgressCtrl progress = c as TPControls.ProgressCtrl;
                    progress.Unsubscribe();
                    break;
                }
            }
        }

        /// <summary>
        /// Centers horizontally only and keeps the current Y. A panel as wide as the form or wider
        /// is left where it is; e.g. form 800, panel 600 gives X = 100.
        /// </summary>
        protected void CenterPanelInForm(Panel panel)
        {
            if (this.Width - panel.Width > 0)
            {
                Point panLoc = panel.Location;
                panel.Location = new Point((this.Width - panel.Width) / 2, panLoc.Y);
            }

        }

        #endregion
    }

}
