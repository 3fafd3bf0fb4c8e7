namespace ElvaNex
{
  partial class FormSelectFolder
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectFolder));
      this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
      this.c_buttonXOK = new DevComponents.DotNetBar.ButtonX();
      this.c_panelExIssueSelection = new DevComponents.DotNetBar.PanelEx();
      this.SuspendLayout();
      // 
      // c_buttonXCancel
      // 
      this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
      this.c_buttonXCancel.Location = new System.Drawing.Point(380, 487);
      this.c_buttonXCancel.Name = "c_buttonXCancel";
      this.c_buttonXCancel.Size = new System.Drawing.Size(80, 43);
      this.c_buttonXCancel.TabIndex = 10;
      this.c_buttonXCancel.Text = "X: Cancel";
      this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
      // 
      // c_buttonXOK
      // 
      this.c_buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.c_buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXOK.Enabled = false;
      this.c_buttonXOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
      this.c_buttonXOK.Location = new System.Drawing.Point(556, 487);
      this.c_buttonXOK.Name = "c_buttonXOK";
      this.c_buttonXOK.Size = new System.Drawing.Size(80, 43);
      this.c_buttonXOK.TabIndex = 9;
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
      this.c_panelExIssueSelection.Location = new System.Drawing.Point(26, 34);
      this.c_panelExIssueSelection.Name = "c_panelExIssueSelection";
      this.c_panelExIssueSelection.Size = new System.Drawing.Size(608, 435);
      this.c_panelExIssueSelection.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.c_panelExIssueSelection.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.c_panelExIssueSelection.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.c_panelExIssueSelection.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.c_panelExIssueSelection.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.c_panelExIssueSelection.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.c_panelExIssueSelection.Style.GradientAngle = 90;
      this.c_panelExIssueSelection.TabIndex = 8;
      // 
      // FormSelectFolder
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(663, 564);
      this.Controls.Add(this.c_buttonXCancel);
      this.Controls.Add(this.c_buttonXOK);
      this.Controls.Add(this.c_panelExIssueSelection);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSelectFolder";
      this.ShowInTaskbar = false;
      this.Text = "Select ElvaNex Folder";
      this.Load += new System.EventHandler(this.FormSelectFolder_Load);
      this.Controls.SetChildIndex(this.c_panelExIssueSelection, 0);
      this.Controls.SetChildIndex(this.c_buttonXOK, 0);
      this.Controls.SetChildIndex(this.c_buttonXCancel, 0);
      this.ResumeLayout(false);

    }

    #endregion
    private DevComponents.DotNetBar.ButtonX c_buttonXCancel;
    private DevComponents.DotNetBar.ButtonX c_buttonXOK;
    private DevComponents.DotNetBar.PanelEx c_panelExIssueSelection;
  }
}
