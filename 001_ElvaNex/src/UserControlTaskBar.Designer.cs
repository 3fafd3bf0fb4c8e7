namespace ElvaNex
{
    partial class UserControlTaskBar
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.c_opListViewTaskBar = new OPControls.OPListView();
            this.SuspendLayout();
            // 
            // c_opListViewTaskBar
            // 
            this.c_opListViewTaskBar.AllowColumnReorder = true;
            this.c_opListViewTaskBar.Border.Class = "ListViewBorder";
            this.c_opListViewTaskBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_opListViewTaskBar.FullRowSelect = true;
            this.c_opListViewTaskBar.Location = new System.Drawing.Point(0, 0);
            this.c_opListViewTaskBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.c_opListViewTaskBar.Name = "c_opListViewTaskBar";
            this.c_opListViewTaskBar.Size = new System.Drawing.Size(525, 565);
            this.c_opListViewTaskBar.TabIndex = 0;
            this.c_opListViewTaskBar.ToolTipSubItem = ValsaRix.enumToolTipSubItem.None;
            this.c_opListViewTaskBar.UseCompatibleStateImageBehavior = false;
            this.c_opListViewTaskBar.View = System.Windows.Forms.View.Details;
            this.c_opListViewTaskBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.e_opListViewTaskBar_KeyDown);
            // 
            // UserControlTaskBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_opListViewTaskBar);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UserControlTaskBar";
            this.Size = new System.Drawing.Size(525, 565);
            this.ResumeLayout(false);

        }

        #endregion

        private OPControls.OPListView c_opListViewTaskBar;
    }
}
