namespace ValsaRix
{
  partial class FormControlProperties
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
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.c_labelXControlName = new DevComponents.DotNetBar.LabelX();
      this.c_labelXTooTipHeader = new DevComponents.DotNetBar.LabelX();
      this.c_textBoxXHeaderText = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.c_labelXToolTipDescription = new DevComponents.DotNetBar.LabelX();
      this.c_textBoxXDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.c_labelXToolTipFooter = new DevComponents.DotNetBar.LabelX();
      this.c_textBoxXFooterText = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.c_comboBoxExImageSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.c_comboItem16 = new DevComponents.Editors.ComboItem();
      this.c_comboItem24 = new DevComponents.Editors.ComboItem();
      this.c_comboItem32 = new DevComponents.Editors.ComboItem();
      this.c_comboItem48 = new DevComponents.Editors.ComboItem();
      this.c_comboItem128 = new DevComponents.Editors.ComboItem();
      this.c_groupPanelToolTip = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.c_labelXImageSize = new DevComponents.DotNetBar.LabelX();
      this.c_groupPanelImage = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.c_buttonResetImage = new DevComponents.DotNetBar.ButtonX();
      this.c_buttonXOpenFile = new DevComponents.DotNetBar.ButtonX();
      this.c_labelXImageName = new DevComponents.DotNetBar.LabelX();
      this.c_textBoxXImageName = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.c_buttonXClose = new DevComponents.DotNetBar.ButtonX();
      this.c_labelXlanguage = new DevComponents.DotNetBar.LabelX();
      this.c_comboBoxExLanguage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.c_comboItemLanguageEN = new DevComponents.Editors.ComboItem();
      this.c_comboItemLanguageDE = new DevComponents.Editors.ComboItem();
      this.c_labelXText = new DevComponents.DotNetBar.LabelX();
      this.c_textBoxXText = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.c_openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.c_listViewExSelectControl = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.c_columnHeaderControlName = new System.Windows.Forms.ColumnHeader();
      this.c_columnHeaderControlText = new System.Windows.Forms.ColumnHeader();
      this.c_columnHeaderHasImage = new System.Windows.Forms.ColumnHeader();
      this.c_labelXAllControls = new DevComponents.DotNetBar.LabelX();
      this.c_groupPanelToolTip.SuspendLayout();
      this.c_groupPanelImage.SuspendLayout();
      this.SuspendLayout();
      // 
      // c_labelXControlName
      // 
      this.c_labelXControlName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.c_labelXControlName.Location = new System.Drawing.Point(453, 12);
      this.c_labelXControlName.Name = "c_labelXControlName";
      this.c_labelXControlName.Size = new System.Drawing.Size(327, 33);
      this.c_labelXControlName.TabIndex = 0;
      this.c_labelXControlName.Text = "Control Name";
      // 
      // c_labelXTooTipHeader
      // 
      this.c_labelXTooTipHeader.BackColor = System.Drawing.Color.Transparent;
      this.c_labelXTooTipHeader.Location = new System.Drawing.Point(13, 3);
      this.c_labelXTooTipHeader.Name = "c_labelXTooTipHeader";
      this.c_labelXTooTipHeader.Size = new System.Drawing.Size(90, 24);
      this.c_labelXTooTipHeader.TabIndex = 2;
      this.c_labelXTooTipHeader.Text = "Header Text";
      // 
      // c_textBoxXHeaderText
      // 
      this.c_textBoxXHeaderText.Enabled = false;
      this.c_textBoxXHeaderText.Location = new System.Drawing.Point(109, 6);
      this.c_textBoxXHeaderText.Name = "c_textBoxXHeaderText";
      this.c_textBoxXHeaderText.Size = new System.Drawing.Size(399, 20);
      this.c_textBoxXHeaderText.TabIndex = 2;
      this.c_textBoxXHeaderText.Leave += new System.EventHandler(this.e_Controls_Leave);
      // 
      // c_labelXToolTipDescription
      // 
      this.c_labelXToolTipDescription.BackColor = System.Drawing.Color.Transparent;
      this.c_labelXToolTipDescription.Location = new System.Drawing.Point(13, 38);
      this.c_labelXToolTipDescription.Name = "c_labelXToolTipDescription";
      this.c_labelXToolTipDescription.Size = new System.Drawing.Size(90, 24);
      this.c_labelXToolTipDescription.TabIndex = 2;
      this.c_labelXToolTipDescription.Text = "Description";
      // 
      // c_textBoxXDescription
      // 
      this.c_textBoxXDescription.Enabled = false;
      this.c_textBoxXDescription.Location = new System.Drawing.Point(109, 41);
      this.c_textBoxXDescription.Multiline = true;
      this.c_textBoxXDescription.Name = "c_textBoxXDescription";
      this.c_textBoxXDescription.Size = new System.Drawing.Size(399, 135);
      this.c_textBoxXDescription.TabIndex = 3;
      this.c_textBoxXDescription.Leave += new System.EventHandler(this.e_Controls_Leave);
      // 
      // c_labelXToolTipFooter
      // 
      this.c_labelXToolTipFooter.BackColor = System.Drawing.Color.Transparent;
      this.c_labelXToolTipFooter.Location = new System.Drawing.Point(13, 186);
      this.c_labelXToolTipFooter.Name = "c_labelXToolTipFooter";
      this.c_labelXToolTipFooter.Size = new System.Drawing.Size(90, 17);
      this.c_labelXToolTipFooter.TabIndex = 2;
      this.c_labelXToolTipFooter.Text = "Footer";
      // 
      // c_textBoxXFooterText
      // 
      this.c_textBoxXFooterText.Border.Class = "TextBoxBorder";
      this.c_textBoxXFooterText.Enabled = false;
      this.c_textBoxXFooterText.Location = new System.Drawing.Point(109, 189);
      this.c_textBoxXFooterText.Multiline = true;
      this.c_textBoxXFooterText.Name = "c_textBoxXFooterText";
      this.c_textBoxXFooterText.Size = new System.Drawing.Size(399, 43);
      this.c_textBoxXFooterText.TabIndex = 4;
      this.c_textBoxXFooterText.Leave += new System.EventHandler(this.e_Controls_Leave);
      // 
      // c_comboBoxExImageSize
      // 
      this.c_comboBoxExImageSize.DisplayMember = "Text";
      this.c_comboBoxExImageSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.c_comboBoxExImageSize.Enabled = false;
      this.c_comboBoxExImageSize.FormattingEnabled = true;
      this.c_comboBoxExImageSize.ItemHeight = 14;
      this.c_comboBoxExImageSize.Items.AddRange(new object[] {
            this.c_comboItem16,
            this.c_comboItem24,
            this.c_comboItem32,
            this.c_comboItem48,
            this.c_comboItem128});
      this.c_comboBoxExImageSize.Location = new System.Drawing.Point(118, 44);
      this.c_comboBoxExImageSize.Name = "c_comboBoxExImageSize";
      this.c_comboBoxExImageSize.Size = new System.Drawing.Size(135, 20);
      this.c_comboBoxExImageSize.TabIndex = 6;
      this.c_comboBoxExImageSize.Text = "16 x 16";
      this.c_comboBoxExImageSize.Leave += new System.EventHandler(this.e_Controls_Leave);
      // 
      // c_comboItem16
      // 
      this.c_comboItem16.Text = "16 x 16";
      // 
      // c_comboItem24
      // 
      this.c_comboItem24.Text = "24 x 24";
      // 
      // c_comboItem32
      // 
      this.c_comboItem32.Text = "32 x 32";
      // 
      // c_comboItem48
      // 
      this.c_comboItem48.Text = "48 x 48";
      // 
      // c_comboItem128
      // 
      this.c_comboItem128.Text = "128 x 128";
      // 
      // c_groupPanelToolTip
      // 
      this.c_groupPanelToolTip.CanvasColor = System.Drawing.SystemColors.Control;
      this.c_groupPanelToolTip.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.c_groupPanelToolTip.Controls.Add(this.c_labelXTooTipHeader);
      this.c_groupPanelToolTip.Controls.Add(this.c_textBoxXHeaderText);
      this.c_groupPanelToolTip.Controls.Add(this.c_textBoxXFooterText);
      this.c_groupPanelToolTip.Controls.Add(this.c_labelXToolTipDescription);
      this.c_groupPanelToolTip.Controls.Add(this.c_textBoxXDescription);
      this.c_groupPanelToolTip.Controls.Add(this.c_labelXToolTipFooter);
      this.c_groupPanelToolTip.Location = new System.Drawing.Point(453, 95);
      this.c_groupPanelToolTip.Name = "c_groupPanelToolTip";
      this.c_groupPanelToolTip.Size = new System.Drawing.Size(531, 266);
      this.c_groupPanelToolTip.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.c_groupPanelToolTip.Style.BackColorGradientAngle = 90;
      this.c_groupPanelToolTip.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.c_groupPanelToolTip.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelToolTip.Style.BorderBottomWidth = 1;
      this.c_groupPanelToolTip.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.c_groupPanelToolTip.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelToolTip.Style.BorderLeftWidth = 1;
      this.c_groupPanelToolTip.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelToolTip.Style.BorderRightWidth = 1;
      this.c_groupPanelToolTip.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelToolTip.Style.BorderTopWidth = 1;
      this.c_groupPanelToolTip.Style.CornerDiameter = 4;
      this.c_groupPanelToolTip.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.c_groupPanelToolTip.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.c_groupPanelToolTip.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.c_groupPanelToolTip.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.c_groupPanelToolTip.TabIndex = 5;
      this.c_groupPanelToolTip.Text = "Tooltip";
      // 
      // c_labelXImageSize
      // 
      this.c_labelXImageSize.BackColor = System.Drawing.Color.Transparent;
      this.c_labelXImageSize.Location = new System.Drawing.Point(22, 44);
      this.c_labelXImageSize.Name = "c_labelXImageSize";
      this.c_labelXImageSize.Size = new System.Drawing.Size(90, 24);
      this.c_labelXImageSize.TabIndex = 2;
      this.c_labelXImageSize.Text = "Size";
      // 
      // c_groupPanelImage
      // 
      this.c_groupPanelImage.CanvasColor = System.Drawing.SystemColors.Control;
      this.c_groupPanelImage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.c_groupPanelImage.Controls.Add(this.c_buttonResetImage);
      this.c_groupPanelImage.Controls.Add(this.c_buttonXOpenFile);
      this.c_groupPanelImage.Controls.Add(this.c_labelXImageName);
      this.c_groupPanelImage.Controls.Add(this.c_labelXImageSize);
      this.c_groupPanelImage.Controls.Add(this.c_comboBoxExImageSize);
      this.c_groupPanelImage.Controls.Add(this.c_textBoxXImageName);
      this.c_groupPanelImage.Location = new System.Drawing.Point(453, 389);
      this.c_groupPanelImage.Name = "c_groupPanelImage";
      this.c_groupPanelImage.Size = new System.Drawing.Size(533, 112);
      this.c_groupPanelImage.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.c_groupPanelImage.Style.BackColorGradientAngle = 90;
      this.c_groupPanelImage.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.c_groupPanelImage.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelImage.Style.BorderBottomWidth = 1;
      this.c_groupPanelImage.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.c_groupPanelImage.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelImage.Style.BorderLeftWidth = 1;
      this.c_groupPanelImage.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelImage.Style.BorderRightWidth = 1;
      this.c_groupPanelImage.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.c_groupPanelImage.Style.BorderTopWidth = 1;
      this.c_groupPanelImage.Style.CornerDiameter = 4;
      this.c_groupPanelImage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.c_groupPanelImage.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.c_groupPanelImage.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.c_groupPanelImage.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.c_groupPanelImage.TabIndex = 6;
      this.c_groupPanelImage.Text = "Image";
      // 
      // c_buttonResetImage
      // 
      this.c_buttonResetImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonResetImage.Enabled = false;
      this.c_buttonResetImage.Location = new System.Drawing.Point(473, 13);
      this.c_buttonResetImage.Name = "c_buttonResetImage";
      this.c_buttonResetImage.Size = new System.Drawing.Size(43, 16);
      this.c_buttonResetImage.TabIndex = 0;
      this.c_buttonResetImage.Text = "Reset";
      // 
      // c_buttonXOpenFile
      // 
      this.c_buttonXOpenFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXOpenFile.Enabled = false;
      this.c_buttonXOpenFile.Location = new System.Drawing.Point(424, 13);
      this.c_buttonXOpenFile.Name = "c_buttonXOpenFile";
      this.c_buttonXOpenFile.Size = new System.Drawing.Size(43, 16);
      this.c_buttonXOpenFile.TabIndex = 0;
      this.c_buttonXOpenFile.Text = "Dialog";
      this.c_buttonXOpenFile.Click += new System.EventHandler(this.e_buttonXOpenFile_Click);
      // 
      // c_labelXImageName
      // 
      this.c_labelXImageName.BackColor = System.Drawing.Color.Transparent;
      this.c_labelXImageName.Location = new System.Drawing.Point(22, 13);
      this.c_labelXImageName.Name = "c_labelXImageName";
      this.c_labelXImageName.Size = new System.Drawing.Size(90, 24);
      this.c_labelXImageName.TabIndex = 2;
      this.c_labelXImageName.Text = "Name";
      // 
      // c_textBoxXImageName
      // 
      this.c_textBoxXImageName.Enabled = false;
      this.c_textBoxXImageName.Location = new System.Drawing.Point(115, 13);
      this.c_textBoxXImageName.MaxLength = 30;
      this.c_textBoxXImageName.Name = "c_textBoxXImageName";
      this.c_textBoxXImageName.Size = new System.Drawing.Size(303, 13);
      this.c_textBoxXImageName.TabIndex = 5;
      this.c_textBoxXImageName.Leave += new System.EventHandler(this.e_Controls_Leave);
      // 
      // c_buttonXClose
      // 
      this.c_buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXClose.Location = new System.Drawing.Point(897, 507);
      this.c_buttonXClose.Name = "c_buttonXClose";
      this.c_buttonXClose.Size = new System.Drawing.Size(89, 31);
      this.c_buttonXClose.TabIndex = 7;
      this.c_buttonXClose.Text = "&Close";
      this.c_buttonXClose.Click += new System.EventHandler(this.c_buttonXClose_Click);
      // 
      // c_labelXlanguage
      // 
      this.c_labelXlanguage.Location = new System.Drawing.Point(867, 23);
      this.c_labelXlanguage.Name = "c_labelXlanguage";
      this.c_labelXlanguage.Size = new System.Drawing.Size(97, 23);
      this.c_labelXlanguage.TabIndex = 8;
      this.c_labelXlanguage.Text = "Language";
      // 
      // c_comboBoxExLanguage
      // 
      this.c_comboBoxExLanguage.DisplayMember = "Text";
      this.c_comboBoxExLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.c_comboBoxExLanguage.FormattingEnabled = true;
      this.c_comboBoxExLanguage.ItemHeight = 14;
      this.c_comboBoxExLanguage.Items.AddRange(new object[] {
            this.c_comboItemLanguageEN,
            this.c_comboItemLanguageDE});
      this.c_comboBoxExLanguage.Location = new System.Drawing.Point(933, 23);
      this.c_comboBoxExLanguage.Name = "c_comboBoxExLanguage";
      this.c_comboBoxExLanguage.Size = new System.Drawing.Size(51, 20);
      this.c_comboBoxExLanguage.TabIndex = 8;
      this.c_comboBoxExLanguage.TextChanged += new System.EventHandler(this.e_comboBoxExLanguage_TextChanged);
      // 
      // c_comboItemLanguageEN
      // 
      this.c_comboItemLanguageEN.Text = "EN";
      // 
      // c_comboItemLanguageDE
      // 
      this.c_comboItemLanguageDE.Text = "DE";
      // 
      // c_labelXText
      // 
      this.c_labelXText.Location = new System.Drawing.Point(460, 56);
      this.c_labelXText.Name = "c_labelXText";
      this.c_labelXText.Size = new System.Drawing.Size(67, 20);
      this.c_labelXText.TabIndex = 10;
      this.c_labelXText.Text = "Text";
      // 
      // c_textBoxXText
      // 
      this.c_textBoxXText.Border.Class = "TextBoxBorder";
      this.c_textBoxXText.Enabled = false;
      this.c_textBoxXText.Location = new System.Drawing.Point(510, 56);
      this.c_textBoxXText.Name = "c_textBoxXText";
      this.c_textBoxXText.Size = new System.Drawing.Size(304, 20);
      this.c_textBoxXText.TabIndex = 1;
      this.c_textBoxXText.Leave += new System.EventHandler(this.e_Controls_Leave);
      // 
      // c_openFileDialog
      // 
      this.c_openFileDialog.Filter = "Bitmaps|*.bmp|Icons|*.ico";
      // 
      // c_listViewExSelectControl
      // 
      this.c_listViewExSelectControl.Border.Class = "ListViewBorder";
      this.c_listViewExSelectControl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.c_columnHeaderControlName,
            this.c_columnHeaderControlText,
            this.c_columnHeaderHasImage});
      this.c_listViewExSelectControl.FullRowSelect = true;
      this.c_listViewExSelectControl.GridLines = true;
      this.c_listViewExSelectControl.Location = new System.Drawing.Point(12, 56);
      this.c_listViewExSelectControl.MultiSelect = false;
      this.c_listViewExSelectControl.Name = "c_listViewExSelectControl";
      this.c_listViewExSelectControl.Size = new System.Drawing.Size(414, 445);
      this.c_listViewExSelectControl.TabIndex = 11;
      this.c_listViewExSelectControl.UseCompatibleStateImageBehavior = false;
      this.c_listViewExSelectControl.View = System.Windows.Forms.View.Details;
      this.c_listViewExSelectControl.SelectedIndexChanged += new System.EventHandler(this.e_listViewExSelectControl_SelectedIndexChanged);
      this.c_listViewExSelectControl.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.e_listViewExSelectControl_ColumnClick);
      // 
      // c_columnHeaderControlName
      // 
      this.c_columnHeaderControlName.Text = "Control Name";
      this.c_columnHeaderControlName.Width = 179;
      // 
      // c_columnHeaderControlText
      // 
      this.c_columnHeaderControlText.Text = "Control Text";
      this.c_columnHeaderControlText.Width = 174;
      // 
      // c_columnHeaderHasImage
      // 
      this.c_columnHeaderHasImage.Text = "Image";
      // 
      // c_labelXAllControls
      // 
      this.c_labelXAllControls.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.c_labelXAllControls.Location = new System.Drawing.Point(12, 23);
      this.c_labelXAllControls.Name = "c_labelXAllControls";
      this.c_labelXAllControls.Size = new System.Drawing.Size(327, 33);
      this.c_labelXAllControls.TabIndex = 0;
      this.c_labelXAllControls.Text = "Controls on this Form";
      // 
      // FormControlProperties
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1002, 559);
      this.Controls.Add(this.c_listViewExSelectControl);
      this.Controls.Add(this.c_textBoxXText);
      this.Controls.Add(this.c_labelXText);
      this.Controls.Add(this.c_comboBoxExLanguage);
      this.Controls.Add(this.c_labelXlanguage);
      this.Controls.Add(this.c_buttonXClose);
      this.Controls.Add(this.c_groupPanelImage);
      this.Controls.Add(this.c_groupPanelToolTip);
      this.Controls.Add(this.c_labelXAllControls);
      this.Controls.Add(this.c_labelXControlName);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormControlProperties";
      this.Text = "Technical Control Properties";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.e_FormControlProperties_FormClosing);
      this.c_groupPanelToolTip.ResumeLayout(false);
      this.c_groupPanelImage.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.LabelX c_labelXControlName;
    private DevComponents.DotNetBar.LabelX c_labelXTooTipHeader;
    private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXHeaderText;
    private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXDescription;
    private DevComponents.DotNetBar.LabelX c_labelXToolTipDescription;
    private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXFooterText;
    private DevComponents.DotNetBar.LabelX c_labelXToolTipFooter;
    private DevComponents.DotNetBar.Controls.ComboBoxEx c_comboBoxExImageSize;
    private DevComponents.Editors.ComboItem c_comboItem16;
    private DevComponents.Editors.ComboItem c_comboItem24;
    private DevComponents.Editors.ComboItem c_comboItem32;
    private DevComponents.Editors.ComboItem c_comboItem48;
    private DevComponents.Editors.ComboItem c_comboItem128;
    private DevComponents.DotNetBar.Controls.GroupPanel c_groupPanelToolTip;
    private DevComponents.DotNetBar.LabelX c_labelXImageSize;
    private DevComponents.DotNetBar.Controls.GroupPanel c_groupPanelImage;
    private DevComponents.DotNetBar.ButtonX c_buttonXClose;
    private DevComponents.DotNetBar.LabelX c_labelXlanguage;
    private DevComponents.DotNetBar.Controls.ComboBoxEx c_comboBoxExLanguage;
    private DevComponents.Editors.ComboItem c_comboItemLanguageEN;
    private DevComponents.Editors.ComboItem c_comboItemLanguageDE;
    private DevComponents.DotNetBar.LabelX c_labelXText;
    private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXText;
    private System.Windows.Forms.OpenFileDialog c_openFileDialog;
    private DevComponents.DotNetBar.ButtonX c_buttonResetImage;
    private DevComponents.DotNetBar.ButtonX c_buttonXOpenFile;
    private DevComponents.DotNetBar.LabelX c_labelXImageName;
    private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXImageName;
    private DevComponents.DotNetBar.Controls.ListViewEx c_listViewExSelectControl;
    private DevComponents.DotNetBar.LabelX c_labelXAllControls;
    private System.Windows.Forms.ColumnHeader c_columnHeaderControlName;
    private System.Windows.Forms.ColumnHeader c_columnHeaderControlText;
    private System.Windows.Forms.ColumnHeader c_columnHeaderHasImage;
  }
}
