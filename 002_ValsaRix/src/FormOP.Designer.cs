using System;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;

namespace ValsaRix
{
    partial class FormOP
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.c_controlOPRibbonBar = new ControlOPRibbonBar();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 305);
            this.c_controlOPRibbonBar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.c_controlOPRibbonBar.Name = "c_controlOPRibbonBar";
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(696, 15);
            this.c_controlOPRibbonBar.TabIndex = 0;
            this.c_controlOPRibbonBar.Load += new System.EventHandler(this.c_controlOPRibbonBar_Load);
            // 
            // FormOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 320);
            this.Controls.Add(this.c_controlOPRibbonBar);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FormOP";
            this.Load += new System.EventHandler(this.FormOP_Load);
            this.Shown += new System.EventHandler(this.FormOP_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        public ControlOPRibbonBar c_controlOPRibbonBar;
    }
}
