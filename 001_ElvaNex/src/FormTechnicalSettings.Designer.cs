namespace ElvaNex
{
    partial class FormTechnicalSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTechnicalSettings));
            this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.c_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.c_labelXWorkingDirectory = new DevComponents.DotNetBar.LabelX();
            this.c_buttonXWorkingDirectory = new DevComponents.DotNetBar.ButtonX();
            this.c_textBoxXWorkingDirectory = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.c_labelXDatabaseDirectory = new DevComponents.DotNetBar.LabelX();
            this.c_ButtonXDatabaseDirectory = new DevComponents.DotNetBar.ButtonX();
            this.c_textBoxXDatabaseDirectory = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // c_buttonXCancel
            // 
            this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXCancel.Location = new System.Drawing.Point(685, 208);
            this.c_buttonXCancel.Margin = new System.Windows.Forms.Padding(4);
            this.c_buttonXCancel.Name = "c_buttonXCancel";
            this.c_buttonXCancel.Size = new System.Drawing.Size(113, 32);
            this.c_buttonXCancel.TabIndex = 1;
            this.c_buttonXCancel.Text = "X:Cancel";
            this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
            // 
            // c_buttonXOK
            // 
            this.c_buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXOK.Location = new System.Drawing.Point(524, 208);
            this.c_buttonXOK.Margin = new System.Windows.Forms.Padding(4);
            this.c_buttonXOK.Name = "c_buttonXOK";
            this.c_buttonXOK.Size = new System.Drawing.Size(113, 32);
            this.c_buttonXOK.TabIndex = 0;
            this.c_buttonXOK.Text = "X:Ok";
            this.c_buttonXOK.Click += new System.EventHandler(this.e_buttonXOK_Click);
            // 
            // c_labelXWorkingDirectory
            // 
            this.c_labelXWorkingDirectory.BackColor = System.Drawing.Color.Transparent;
            this.c_labelXWorkingDirectory.Location = new System.Drawing.Point(19, 119);
            this.c_labelXWorkingDirectory.Margin = new System.Windows.Forms.Padding(4);
            this.c_labelXWorkingDirectory.Name = "c_labelXWorkingDirectory";
            this.c_labelXWorkingDirectory.Size = new System.Drawing.Size(156, 31);
            this.c_labelXWorkingDirectory.TabIndex = 0;
            this.c_labelXWorkingDirectory.Text = "X:Working Directory";
            // 
            // c_buttonXWorkingDirectory
            // 
            this.c_buttonXWorkingDirectory.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXWorkingDirectory.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXWorkingDirectory.Location = new System.Drawing.Point(702, 119);
            this.c_buttonXWorkingDirectory.Margin = new System.Windows.Forms.Padding(4);
            this.c_buttonXWorkingDirectory.Name = "c_buttonXWorkingDirectory";
            this.c_buttonXWorkingDirectory.Size = new System.Drawing.Size(59, 25);
            this.c_buttonXWorkingDirectory.TabIndex = 103;
            this.c_buttonXWorkingDirectory.Text = "X:Browse";
            this.c_buttonXWorkingDirectory.Click += new System.EventHandler(this.e_buttonXWorkingDirectory_Click);
            // 
            // c_textBoxXWorkingDirectory
            // 
            this.c_textBoxXWorkingDirectory.Border.Class = "TextBoxBorder";
            this.c_textBoxXWorkingDirectory.Location = new System.Drawing.Point(183, 121);
            this.c_textBoxXWorkingDirectory.Margin = new System.Windows.Forms.Padding(4);
            this.c_textBoxXWorkingDirectory.Name = "c_textBoxXWorkingDirectory";
            this.c_textBoxXWorkingDirectory.Size = new System.Drawing.Size(497, 22);
            this.c_textBoxXWorkingDirectory.TabIndex = 3;
            // 
            // c_labelXDatabaseDirectory
            // 
            this.c_labelXDatabaseDirectory.BackColor = System.Drawing.Color.Transparent;
            this.c_labelXDatabaseDirectory.Location = new System.Drawing.Point(19, 68);
            this.c_labelXDatabaseDirectory.Margin = new System.Windows.Forms.Padding(4);
            this.c_labelXDatabaseDirectory.Name = "c_labelXDatabaseDirectory";
            this.c_labelXDatabaseDirectory.Size = new System.Drawing.Size(156, 31);
            this.c_labelXDatabaseDirectory.TabIndex = 0;
            this.c_labelXDatabaseDirectory.Text = "X: Database Directory";
            // 
            // c_ButtonXDatabaseDirectory
            // 
            this.c_ButtonXDatabaseDirectory.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_ButtonXDatabaseDirectory.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_ButtonXDatabaseDirectory.Location = new System.Drawing.Point(702, 68);
            this.c_ButtonXDatabaseDirectory.Margin = new System.Windows.Forms.Padding(4);
            this.c_ButtonXDatabaseDirectory.Name = "c_ButtonXDatabaseDirectory";
            this.c_ButtonXDatabaseDirectory.Size = new System.Drawing.Size(59, 25);
            this.c_ButtonXDatabaseDirectory.TabIndex = 103;
            this.c_ButtonXDatabaseDirectory.Text = "X:Browse";
            this.c_ButtonXDatabaseDirectory.Click += new System.EventHandler(this.e_buttonXDatabaseDirectory_Click);
            // 
            // c_textBoxXDatabaseDirectory
            // 
            this.c_textBoxXDatabaseDirectory.Border.Class = "TextBoxBorder";
            this.c_textBoxXDatabaseDirectory.Location = new System.Drawing.Point(183, 70);
            this.c_textBoxXDatabaseDirectory.Margin = new System.Windows.Forms.Padding(4);
            this.c_textBoxXDatabaseDirectory.Name = "c_textBoxXDatabaseDirectory";
            this.c_textBoxXDatabaseDirectory.Size = new System.Drawing.Size(497, 22);
            this.c_textBoxXDatabaseDirectory.TabIndex = 3;
            // 
            // FormTechnicalSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 279);
            this.Controls.Add(this.c_textBoxXDatabaseDirectory);
            this.Controls.Add(this.c_textBoxXWorkingDirectory);
            this.Controls.Add(this.c_ButtonXDatabaseDirectory);
            this.Controls.Add(this.c_buttonXWorkingDirectory);
            this.Controls.Add(this.c_labelXDatabaseDirectory);
            this.Controls.Add(this.c_labelXWorkingDirectory);
            this.Controls.Add(this.c_buttonXOK);
            this.Controls.Add(this.c_buttonXCancel);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTechnicalSettings";
            this.ShowInTaskbar = false;
            this.Text = "X:Technical Settings";
            this.Controls.SetChildIndex(this.c_buttonXCancel, 0);
            this.Controls.SetChildIndex(this.c_buttonXOK, 0);
            this.Controls.SetChildIndex(this.c_labelXWorkingDirectory, 0);
            this.Controls.SetChildIndex(this.c_labelXDatabaseDirectory, 0);
            this.Controls.SetChildIndex(this.c_buttonXWorkingDirectory, 0);
            this.Controls.SetChildIndex(this.c_ButtonXDatabaseDirectory, 0);
            this.Controls.SetChildIndex(this.c_textBoxXWorkingDirectory, 0);
            this.Controls.SetChildIndex(this.c_textBoxXDatabaseDirectory, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.ButtonX c_buttonXOK;
        private DevComponents.DotNetBar.ButtonX c_buttonXCancel;
        private System.Windows.Forms.FolderBrowserDialog c_folderBrowserDialog;
        private DevComponents.DotNetBar.LabelX c_labelXWorkingDirectory;
        private DevComponents.DotNetBar.ButtonX c_buttonXWorkingDirectory;
        private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXWorkingDirectory;
        private DevComponents.DotNetBar.LabelX c_labelXDatabaseDirectory;
        private DevComponents.DotNetBar.ButtonX c_ButtonXDatabaseDirectory;
        private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXDatabaseDirectory;
    }
}
