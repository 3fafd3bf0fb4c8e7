using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ValsaRix
{
    partial class FormOPRibbon
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // protected override void Dispose(bool disposing)

        private void InitializeComponent()
        {
            this.c_controlOPRibbonBar = new ControlOPRibbonBar();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(4, 297);
            this.c_controlOPRibbonBar.Margin = new System.Windows.Forms.Padding(5);
            this.c_controlOPRibbonBar.Name = "c_controlOPRibbonBar";
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(587, 15);
            this.c_controlOPRibbonBar.TabIndex = 1;
            // 
            // FormOPRibbon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 314);
            this.Controls.Add(this.c_controlOPRibbonBar);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormOPRibbon";
            this.Load += new System.EventHandler(this.FormOPRibbon_Load);
            this.ResumeLayout(false);
            
        } // private void InitializeComponent()

        private ControlOPRibbonBar c_controlOPRibbonBar;

    } // partial class FormOPRibbon

} // namespace ValsaRix
