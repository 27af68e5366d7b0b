using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TPControls
{
    partial class SignControl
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
            this.ImageButtonSignToggle = new TPControls.ImageButton();
            this.PictureControlToggle = new TPControls.PictureControl();
            this.SuspendLayout();
            // 
            // ImageButtonSignToggle
            // 
            this.ImageButtonSignToggle.Location = new System.Drawing.Point(0, 68);
            this.ImageButtonSignToggle.Name = "ImageButtonSignToggle";
            this.ImageButtonSignToggle.Size = new System.Drawing.Size(30, 30);
            this.ImageButtonSignToggle.TabIndex = 1;
            this.ImageButtonSignToggle.Text = "ImageButtonSignToggle";
            this.ImageButtonSignToggle.Click += new System.EventHandler(this.ButtonSignToggle_Click);
            this.ImageButtonSignToggle.DoubleClick += new System.EventHandler(this.ButtonSignToggle_Click);
            // 
            // PictureControlToggle
            // 
            this.PictureControlToggle.Location = new System.Drawing.Point(0, 31);
            this.PictureControlToggle.Name = "PictureControlToggle";
            this.PictureControlToggle.Size = new System.Drawing.Size(30, 36);
            this.PictureControlToggle.TabIndex = 0;
            this.PictureControlToggle.Text = "PictureControlToggle";
            // 
            // SignControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.PictureControlToggle);
            this.Controls.Add(this.ImageButtonSignToggle);
            this.Name = "SignControl";
            this.Size = new System.Drawing.Size(31, 100);
            this.ResumeLayout(false);

        }

        #endregion

        PictureControl PictureControlToggle;
        ImageButton ImageButtonSignToggle;
    }
}
