namespace ElvaNex
{
    partial class FormHelpDownload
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHelpDownload));
            this.c_labelXQuestion = new DevComponents.DotNetBar.LabelX();
            this.c_buttonXDoDownload = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXUseOnlinHelp = new DevComponents.DotNetBar.ButtonX();
            this.c_labelXDownloadStatus = new DevComponents.DotNetBar.LabelX();
            this.c_labelXPercentage = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 269);
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(505, 15);
            // 
            // c_labelXQuestion
            // 
            this.c_labelXQuestion.BackgroundStyle.Class = "";
            this.c_labelXQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXQuestion.Location = new System.Drawing.Point(21, 12);
            this.c_labelXQuestion.Name = "c_labelXQuestion";
            this.c_labelXQuestion.Size = new System.Drawing.Size(455, 187);
            this.c_labelXQuestion.TabIndex = 1;
            this.c_labelXQuestion.Text = "Question";
            this.c_labelXQuestion.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.c_labelXQuestion.WordWrap = true;
            // 
            // c_buttonXDoDownload
            // 
            this.c_buttonXDoDownload.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXDoDownload.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXDoDownload.Location = new System.Drawing.Point(21, 205);
            this.c_buttonXDoDownload.Name = "c_buttonXDoDownload";
            this.c_buttonXDoDownload.Size = new System.Drawing.Size(222, 25);
            this.c_buttonXDoDownload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXDoDownload.TabIndex = 2;
            this.c_buttonXDoDownload.Text = "Download Helpfile";
            this.c_buttonXDoDownload.Click += new System.EventHandler(this.e_buttonXDoDownload_Click);
            // 
            // c_buttonXUseOnlinHelp
            // 
            this.c_buttonXUseOnlinHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXUseOnlinHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXUseOnlinHelp.Location = new System.Drawing.Point(262, 205);
            this.c_buttonXUseOnlinHelp.Name = "c_buttonXUseOnlinHelp";
            this.c_buttonXUseOnlinHelp.Size = new System.Drawing.Size(222, 25);
            this.c_buttonXUseOnlinHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXUseOnlinHelp.TabIndex = 2;
            this.c_buttonXUseOnlinHelp.Text = "Use Online Help";
            this.c_buttonXUseOnlinHelp.Click += new System.EventHandler(this.e_buttonXUseOnlinHelp_Click);
            // 
            // c_labelXDownloadStatus
            // 
            this.c_labelXDownloadStatus.BackgroundStyle.Class = "";
            this.c_labelXDownloadStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXDownloadStatus.Location = new System.Drawing.Point(25, 237);
            this.c_labelXDownloadStatus.Name = "c_labelXDownloadStatus";
            this.c_labelXDownloadStatus.Size = new System.Drawing.Size(144, 25);
            this.c_labelXDownloadStatus.TabIndex = 3;
            this.c_labelXDownloadStatus.Text = "Download Status";
            // 
            // c_labelXPercentage
            // 
            this.c_labelXPercentage.BackgroundStyle.Class = "";
            this.c_labelXPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXPercentage.Location = new System.Drawing.Point(180, 237);
            this.c_labelXPercentage.Name = "c_labelXPercentage";
            this.c_labelXPercentage.Size = new System.Drawing.Size(59, 25);
            this.c_labelXPercentage.TabIndex = 4;
            this.c_labelXPercentage.Text = "0%";
            // 
            // FormHelpDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 284);
            this.Controls.Add(this.c_labelXPercentage);
            this.Controls.Add(this.c_labelXDownloadStatus);
            this.Controls.Add(this.c_buttonXDoDownload);
            this.Controls.Add(this.c_buttonXUseOnlinHelp);
            this.Controls.Add(this.c_labelXQuestion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormHelpDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Help File";
            this.Load += new System.EventHandler(this.FormHelpDownload_Load);
            this.Controls.SetChildIndex(this.c_labelXQuestion, 0);
            this.Controls.SetChildIndex(this.c_buttonXUseOnlinHelp, 0);
            this.Controls.SetChildIndex(this.c_buttonXDoDownload, 0);
            this.Controls.SetChildIndex(this.c_labelXDownloadStatus, 0);
            this.Controls.SetChildIndex(this.c_labelXPercentage, 0);
            this.Controls.SetChildIndex(this.c_controlOPRibbonBar, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX c_labelXQuestion;
        private DevComponents.DotNetBar.ButtonX c_buttonXDoDownload;
        private DevComponents.DotNetBar.ButtonX c_buttonXUseOnlinHelp;
        private DevComponents.DotNetBar.LabelX c_labelXDownloadStatus;
        private DevComponents.DotNetBar.LabelX c_labelXPercentage;
    }
}
