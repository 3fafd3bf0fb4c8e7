namespace ValsaRix
{
    partial class FormProgressStatus
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgressStatus));
            this.c_labelXHeader = new DevComponents.DotNetBar.LabelX();
            this.c_progressBarX = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.c_labelXStatustext = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // c_labelXHeader
            // 
            this.c_labelXHeader.BackgroundStyle.Class = "";
            this.c_labelXHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXHeader.Location = new System.Drawing.Point(34, 13);
            this.c_labelXHeader.Name = "c_labelXHeader";
            this.c_labelXHeader.Size = new System.Drawing.Size(556, 42);
            this.c_labelXHeader.TabIndex = 1;
            this.c_labelXHeader.Text = "Header Text";
            // 
            // c_progressBarX
            // 
            this.c_progressBarX.BackgroundStyle.Class = "";
            this.c_progressBarX.Location = new System.Drawing.Point(34, 71);
            this.c_progressBarX.Name = "c_progressBarX";
            this.c_progressBarX.Size = new System.Drawing.Size(559, 50);
            this.c_progressBarX.TabIndex = 2;
            // 
            // c_labelXStatustext
            // 
            this.c_labelXStatustext.BackgroundStyle.Class = "";
            this.c_labelXStatustext.Location = new System.Drawing.Point(34, 150);
            this.c_labelXStatustext.Name = "c_labelXStatustext";
            this.c_labelXStatustext.Size = new System.Drawing.Size(556, 24);
            this.c_labelXStatustext.TabIndex = 3;
            // 
            // FormProgressStatus
            // 
            this.ClientSize = new System.Drawing.Size(628, 231);
            this.Controls.Add(this.c_progressBarX);
            this.Controls.Add(this.c_labelXStatustext);
            this.Controls.Add(this.c_labelXHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressStatus";
            this.ShowInTaskbar = false;
            this.TitleText = "Titel<b></b>";
            this.Shown += new System.EventHandler(this.e_FormProgressStatus_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX c_labelXHeader;
        private DevComponents.DotNetBar.Controls.ProgressBarX c_progressBarX;
        private DevComponents.DotNetBar.LabelX c_labelXStatustext;
    }
}
