namespace ElvaNex
{
    partial class AddToOP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddToOP));
            this.c_buttonXNew = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXLast = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonItemLast = new DevComponents.DotNetBar.ButtonItem();
            this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.c_panelExIssueSelection = new DevComponents.DotNetBar.PanelEx();
            this.c_comboBoxExListOfLinks = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 413);
            this.c_controlOPRibbonBar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(477, 11);
            // 
            // c_buttonXNew
            // 
            this.c_buttonXNew.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.c_buttonXNew.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_buttonXNew.Location = new System.Drawing.Point(142, 377);
            this.c_buttonXNew.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_buttonXNew.Name = "c_buttonXNew";
            this.c_buttonXNew.Size = new System.Drawing.Size(60, 33);
            this.c_buttonXNew.TabIndex = 8;
            this.c_buttonXNew.Text = "X: New";
            this.c_buttonXNew.Click += new System.EventHandler(this.e_buttonXNew_Click);
            // 
            // c_buttonXLast
            // 
            this.c_buttonXLast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXLast.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.c_buttonXLast.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_buttonXLast.Location = new System.Drawing.Point(10, 377);
            this.c_buttonXLast.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_buttonXLast.Name = "c_buttonXLast";
            this.c_buttonXLast.Size = new System.Drawing.Size(60, 33);
            this.c_buttonXLast.SplitButton = true;
            this.c_buttonXLast.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemLast});
            this.c_buttonXLast.TabIndex = 9;
            this.c_buttonXLast.Text = "X: last";
            this.c_buttonXLast.Click += new System.EventHandler(this.e_buttonXAdvanced_Click);
            // 
            // c_buttonItemLast
            // 
            this.c_buttonItemLast.Name = "c_buttonItemLast";
            this.c_buttonItemLast.Text = "New Item";
            // 
            // c_buttonXCancel
            // 
            this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_buttonXCancel.Location = new System.Drawing.Point(274, 377);
            this.c_buttonXCancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_buttonXCancel.Name = "c_buttonXCancel";
            this.c_buttonXCancel.Size = new System.Drawing.Size(60, 33);
            this.c_buttonXCancel.TabIndex = 7;
            this.c_buttonXCancel.Text = "X: Cancel";
            this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
            // 
            // c_buttonXOK
            // 
            this.c_buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.c_buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXOK.Enabled = false;
            this.c_buttonXOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_buttonXOK.Location = new System.Drawing.Point(404, 377);
            this.c_buttonXOK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_buttonXOK.Name = "c_buttonXOK";
            this.c_buttonXOK.Size = new System.Drawing.Size(60, 33);
            this.c_buttonXOK.TabIndex = 6;
            this.c_buttonXOK.Text = "X: OK";
            this.c_buttonXOK.Click += new System.EventHandler(this.e_buttonXOK_Click);
            // 
            // c_panelExIssueSelection
            // 
            this.c_panelExIssueSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c_panelExIssueSelection.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_panelExIssueSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_panelExIssueSelection.Location = new System.Drawing.Point(9, 31);
            this.c_panelExIssueSelection.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_panelExIssueSelection.Name = "c_panelExIssueSelection";
            this.c_panelExIssueSelection.Size = new System.Drawing.Size(456, 333);
            this.c_panelExIssueSelection.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.c_panelExIssueSelection.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_panelExIssueSelection.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_panelExIssueSelection.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.c_panelExIssueSelection.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_panelExIssueSelection.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_panelExIssueSelection.Style.GradientAngle = 90;
            this.c_panelExIssueSelection.TabIndex = 4;
            // 
            // c_comboBoxExListOfLinks
            // 
            this.c_comboBoxExListOfLinks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c_comboBoxExListOfLinks.DisplayMember = "Text";
            this.c_comboBoxExListOfLinks.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.c_comboBoxExListOfLinks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.c_comboBoxExListOfLinks.FormattingEnabled = true;
            this.c_comboBoxExListOfLinks.ItemHeight = 17;
            this.c_comboBoxExListOfLinks.Location = new System.Drawing.Point(10, 8);
            this.c_comboBoxExListOfLinks.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.c_comboBoxExListOfLinks.MaxDropDownItems = 15;
            this.c_comboBoxExListOfLinks.Name = "c_comboBoxExListOfLinks";
            this.c_comboBoxExListOfLinks.Size = new System.Drawing.Size(454, 23);
            this.c_comboBoxExListOfLinks.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_comboBoxExListOfLinks.TabIndex = 10;
            this.c_comboBoxExListOfLinks.DropDownClosed += new System.EventHandler(this.e_comboBoxExListOfLinks_DropDownClosed);
            // 
            // AddToOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 424);
            this.Controls.Add(this.c_comboBoxExListOfLinks);
            this.Controls.Add(this.c_buttonXNew);
            this.Controls.Add(this.c_buttonXLast);
            this.Controls.Add(this.c_buttonXCancel);
            this.Controls.Add(this.c_buttonXOK);
            this.Controls.Add(this.c_panelExIssueSelection);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "AddToOP";
            this.Text = "X: Add To ElvaNex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.e_AddToOP_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.e_AddToOP_FormClosed);
            this.SizeChanged += new System.EventHandler(this.e_AddToOP_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddToOP_KeyDown);
            this.Controls.SetChildIndex(this.c_controlOPRibbonBar, 0);
            this.Controls.SetChildIndex(this.c_panelExIssueSelection, 0);
            this.Controls.SetChildIndex(this.c_buttonXOK, 0);
            this.Controls.SetChildIndex(this.c_buttonXCancel, 0);
            this.Controls.SetChildIndex(this.c_buttonXLast, 0);
            this.Controls.SetChildIndex(this.c_buttonXNew, 0);
            this.Controls.SetChildIndex(this.c_comboBoxExListOfLinks, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX c_buttonXNew;
        private DevComponents.DotNetBar.ButtonX c_buttonXLast;
        private DevComponents.DotNetBar.ButtonX c_buttonXCancel;
        private DevComponents.DotNetBar.ButtonX c_buttonXOK;
        private DevComponents.DotNetBar.PanelEx c_panelExIssueSelection;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemLast;
        private DevComponents.DotNetBar.Controls.ComboBoxEx c_comboBoxExListOfLinks;
    }
}
