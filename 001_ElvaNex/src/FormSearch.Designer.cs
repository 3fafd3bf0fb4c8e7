using ValsaRix;
namespace ElvaNex
{
    partial class FormSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearch));
            this.c_panelExSearch = new DevComponents.DotNetBar.PanelEx();
            this.c_buttonXGetStandard = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXSetStandard = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXSelectAll = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXClearAll = new DevComponents.DotNetBar.ButtonX();
            this.c_groupPanelLimitation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.c_textBoxXSuffix = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.c_labelXLimitationDocuments = new DevComponents.DotNetBar.LabelX();
            this.c_labelXSuffix = new DevComponents.DotNetBar.LabelX();
            this.c_labelXLinkedTo = new DevComponents.DotNetBar.LabelX();
            this.c_labelXLimitationLinks = new DevComponents.DotNetBar.LabelX();
            this.c_dateTimeInputLinkedFrom = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_dateTimeInputLinkedTo = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_labelXLimitationMessage = new DevComponents.DotNetBar.LabelX();
            this.c_labelXMessagSentTo = new DevComponents.DotNetBar.LabelX();
            this.c_labelXLinkedFrom = new DevComponents.DotNetBar.LabelX();
            this.c_comboBoxExIssueStatus = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.c_comboItemIssueAll = new DevComponents.Editors.ComboItem();
            this.c_comboItemIssueActual = new DevComponents.Editors.ComboItem();
            this.c_comboItemIssueArchived = new DevComponents.Editors.ComboItem();
            this.c_labelXLimitationIssues = new DevComponents.DotNetBar.LabelX();
            this.c_dateTimeInputMessageSentFrom = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_dateTimeInputMessageSentTo = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_labelXIssueStatus = new DevComponents.DotNetBar.LabelX();
            this.c_labelXIssueAccessedTo = new DevComponents.DotNetBar.LabelX();
            this.c_labelXIssueChangedTo = new DevComponents.DotNetBar.LabelX();
            this.c_labelXMessageSentFrom = new DevComponents.DotNetBar.LabelX();
            this.c_labelXIssueCreatedTo = new DevComponents.DotNetBar.LabelX();
            this.c_dateTimeInputAccessedFrom = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_dateTimeInputIssueAccessedTo = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_labelXIssueCreatedFrom = new DevComponents.DotNetBar.LabelX();
            this.c_dateTimeInputIssueChangedFrom = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_dateTimeInputIssueChangedTo = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_dateTimeInputIssueCreatedFrom = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_labelXIssueChangedFrom = new DevComponents.DotNetBar.LabelX();
            this.c_labelXIssueAccessedFrom = new DevComponents.DotNetBar.LabelX();
            this.c_dateTimeInputIssueCreatedTo = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.c_groupPanelSearchIn = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.c_checkBoxXInNotes = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInIssueNames = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInOthers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInMessagesSubject = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInContacts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInMessagesReceiver = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInAppointments = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInMessagesSender = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInTasks = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInMessages = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInContent = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInLinkedObjects = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXInDirectoryNames = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_groupPanelOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.c_checkBoxXWholeWords = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_checkBoxXUpperAndLowerCase = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.c_buttonXStart = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXDetails = new DevComponents.DotNetBar.ButtonX();
            this.c_comboBoxExSearchFor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.c_labelXSourceData = new DevComponents.DotNetBar.LabelX();
            this.c_labelXSearchFor = new DevComponents.DotNetBar.LabelX();
            this.c_labelXSource = new DevComponents.DotNetBar.LabelX();
            this.c_panelExSearch.SuspendLayout();
            this.c_groupPanelLimitation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputLinkedFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputLinkedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputMessageSentFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputMessageSentTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputAccessedFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueAccessedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueChangedFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueChangedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueCreatedFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueCreatedTo)).BeginInit();
            this.c_groupPanelSearchIn.SuspendLayout();
            this.c_groupPanelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 608);
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(709, 15);
            // 
            // c_panelExSearch
            // 
            this.c_panelExSearch.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_panelExSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_panelExSearch.Controls.Add(this.c_buttonXGetStandard);
            this.c_panelExSearch.Controls.Add(this.c_buttonXSetStandard);
            this.c_panelExSearch.Controls.Add(this.c_buttonXSelectAll);
            this.c_panelExSearch.Controls.Add(this.c_buttonXClearAll);
            this.c_panelExSearch.Controls.Add(this.c_groupPanelLimitation);
            this.c_panelExSearch.Controls.Add(this.c_groupPanelSearchIn);
            this.c_panelExSearch.Controls.Add(this.c_groupPanelOptions);
            this.c_panelExSearch.Controls.Add(this.c_buttonXStart);
            this.c_panelExSearch.Controls.Add(this.c_buttonXCancel);
            this.c_panelExSearch.Controls.Add(this.c_buttonXDetails);
            this.c_panelExSearch.Controls.Add(this.c_comboBoxExSearchFor);
            this.c_panelExSearch.Controls.Add(this.c_labelXSourceData);
            this.c_panelExSearch.Controls.Add(this.c_labelXSearchFor);
            this.c_panelExSearch.Controls.Add(this.c_labelXSource);
            this.c_panelExSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_panelExSearch.Location = new System.Drawing.Point(0, 0);
            this.c_panelExSearch.Name = "c_panelExSearch";
            this.c_panelExSearch.Size = new System.Drawing.Size(709, 623);
            this.c_panelExSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.c_panelExSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_panelExSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_panelExSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.c_panelExSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_panelExSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_panelExSearch.Style.GradientAngle = 90;
            this.c_panelExSearch.TabIndex = 1;
            // 
            // c_buttonXGetStandard
            // 
            this.c_buttonXGetStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXGetStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXGetStandard.Location = new System.Drawing.Point(584, 573);
            this.c_buttonXGetStandard.Name = "c_buttonXGetStandard";
            this.c_buttonXGetStandard.Size = new System.Drawing.Size(113, 34);
            this.c_buttonXGetStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXGetStandard.TabIndex = 8;
            this.c_buttonXGetStandard.Text = "X Select Standard";
            this.c_buttonXGetStandard.Click += new System.EventHandler(this.e_buttonXGetStandard_Click);
            // 
            // c_buttonXSetStandard
            // 
            this.c_buttonXSetStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXSetStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXSetStandard.Location = new System.Drawing.Point(394, 573);
            this.c_buttonXSetStandard.Name = "c_buttonXSetStandard";
            this.c_buttonXSetStandard.Size = new System.Drawing.Size(113, 34);
            this.c_buttonXSetStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXSetStandard.TabIndex = 7;
            this.c_buttonXSetStandard.Text = "X:Set As Standard";
            this.c_buttonXSetStandard.Click += new System.EventHandler(this.e_buttonXSetStandard_Click);
            // 
            // c_buttonXSelectAll
            // 
            this.c_buttonXSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXSelectAll.Location = new System.Drawing.Point(200, 573);
            this.c_buttonXSelectAll.Name = "c_buttonXSelectAll";
            this.c_buttonXSelectAll.Size = new System.Drawing.Size(113, 34);
            this.c_buttonXSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXSelectAll.TabIndex = 6;
            this.c_buttonXSelectAll.Text = "X:Select All";
            this.c_buttonXSelectAll.Click += new System.EventHandler(this.e_buttonXSelectAll_Click);
            // 
            // c_buttonXClearAll
            // 
            this.c_buttonXClearAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXClearAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXClearAll.Location = new System.Drawing.Point(13, 573);
            this.c_buttonXClearAll.Name = "c_buttonXClearAll";
            this.c_buttonXClearAll.Size = new System.Drawing.Size(113, 34);
            this.c_buttonXClearAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXClearAll.TabIndex = 5;
            this.c_buttonXClearAll.Text = "X:Clear All";
            this.c_buttonXClearAll.Click += new System.EventHandler(this.e_buttonXClearAll_Click);
            // 
            // c_groupPanelLimitation
            // 
            this.c_groupPanelLimitation.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_groupPanelLimitation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_groupPanelLimitation.Controls.Add(this.c_textBoxXSuffix);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXLimitationDocuments);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXSuffix);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXLinkedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXLimitationLinks);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputLinkedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputLinkedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXLimitationMessage);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXMessagSentTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXLinkedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_comboBoxExIssueStatus);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXLimitationIssues);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputMessageSentFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputMessageSentTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueStatus);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueAccessedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueChangedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXMessageSentFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueCreatedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputAccessedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputIssueAccessedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueCreatedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputIssueChangedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputIssueChangedTo);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputIssueCreatedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueChangedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_labelXIssueAccessedFrom);
            this.c_groupPanelLimitation.Controls.Add(this.c_dateTimeInputIssueCreatedTo);
            this.c_groupPanelLimitation.Location = new System.Drawing.Point(306, 224);
            this.c_groupPanelLimitation.Name = "c_groupPanelLimitation";
            this.c_groupPanelLimitation.Size = new System.Drawing.Size(388, 334);
            // 
            // 
            // 
            this.c_groupPanelLimitation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_groupPanelLimitation.Style.BackColorGradientAngle = 90;
            this.c_groupPanelLimitation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_groupPanelLimitation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelLimitation.Style.BorderBottomWidth = 1;
            this.c_groupPanelLimitation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_groupPanelLimitation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelLimitation.Style.BorderLeftWidth = 1;
            this.c_groupPanelLimitation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelLimitation.Style.BorderRightWidth = 1;
            this.c_groupPanelLimitation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelLimitation.Style.BorderTopWidth = 1;
            this.c_groupPanelLimitation.Style.Class = "";
            this.c_groupPanelLimitation.Style.CornerDiameter = 4;
            this.c_groupPanelLimitation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.c_groupPanelLimitation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.c_groupPanelLimitation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_groupPanelLimitation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.c_groupPanelLimitation.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.c_groupPanelLimitation.StyleMouseOver.Class = "";
            this.c_groupPanelLimitation.TabIndex = 10;
            this.c_groupPanelLimitation.Text = "X: Limitation";
            // 
            // c_textBoxXSuffix
            // 
            // 
            // 
            // 
            this.c_textBoxXSuffix.Border.Class = "TextBoxBorder";
            this.c_textBoxXSuffix.Location = new System.Drawing.Point(233, 231);
            this.c_textBoxXSuffix.Name = "c_textBoxXSuffix";
            this.c_textBoxXSuffix.Size = new System.Drawing.Size(85, 22);
            this.c_textBoxXSuffix.TabIndex = 0;
            this.c_textBoxXSuffix.Text = "*.*";
            this.c_textBoxXSuffix.Leave += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            // 
            // c_labelXLimitationDocuments
            // 
            // 
            // 
            // 
            this.c_labelXLimitationDocuments.BackgroundStyle.Class = "";
            this.c_labelXLimitationDocuments.Location = new System.Drawing.Point(15, 210);
            this.c_labelXLimitationDocuments.Name = "c_labelXLimitationDocuments";
            this.c_labelXLimitationDocuments.Size = new System.Drawing.Size(125, 20);
            this.c_labelXLimitationDocuments.TabIndex = 10;
            this.c_labelXLimitationDocuments.Text = "X: Documents";
            // 
            // c_labelXSuffix
            // 
            // 
            // 
            // 
            this.c_labelXSuffix.BackgroundStyle.Class = "";
            this.c_labelXSuffix.Location = new System.Drawing.Point(31, 233);
            this.c_labelXSuffix.Name = "c_labelXSuffix";
            this.c_labelXSuffix.Size = new System.Drawing.Size(176, 20);
            this.c_labelXSuffix.TabIndex = 1;
            this.c_labelXSuffix.Text = "X: Suffix";
            // 
            // c_labelXLinkedTo
            // 
            // 
            // 
            // 
            this.c_labelXLinkedTo.BackgroundStyle.Class = "";
            this.c_labelXLinkedTo.Location = new System.Drawing.Point(249, 144);
            this.c_labelXLinkedTo.Name = "c_labelXLinkedTo";
            this.c_labelXLinkedTo.Size = new System.Drawing.Size(30, 17);
            this.c_labelXLinkedTo.TabIndex = 5;
            this.c_labelXLinkedTo.Text = "X:to";
            this.c_labelXLinkedTo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // c_labelXLimitationLinks
            // 
            // 
            // 
            // 
            this.c_labelXLimitationLinks.BackgroundStyle.Class = "";
            this.c_labelXLimitationLinks.Location = new System.Drawing.Point(15, 118);
            this.c_labelXLimitationLinks.Name = "c_labelXLimitationLinks";
            this.c_labelXLimitationLinks.Size = new System.Drawing.Size(125, 20);
            this.c_labelXLimitationLinks.TabIndex = 9;
            this.c_labelXLimitationLinks.Text = "X: Links";
            // 
            // c_dateTimeInputLinkedFrom
            // 
            // 
            // 
            // 
            this.c_dateTimeInputLinkedFrom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputLinkedFrom.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputLinkedFrom.ButtonDropDown.Visible = true;
            this.c_dateTimeInputLinkedFrom.Location = new System.Drawing.Point(156, 139);
            this.c_dateTimeInputLinkedFrom.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputLinkedFrom.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.BackgroundStyle.Class = "";
            this.c_dateTimeInputLinkedFrom.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputLinkedFrom.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputLinkedFrom.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputLinkedFrom.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputLinkedFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputLinkedFrom.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputLinkedFrom.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputLinkedFrom.Name = "c_dateTimeInputLinkedFrom";
            this.c_dateTimeInputLinkedFrom.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputLinkedFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputLinkedFrom.TabIndex = 0;
            this.c_dateTimeInputLinkedFrom.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputLinkedFrom.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_dateTimeInputLinkedTo
            // 
            // 
            // 
            // 
            this.c_dateTimeInputLinkedTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputLinkedTo.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputLinkedTo.ButtonDropDown.Visible = true;
            this.c_dateTimeInputLinkedTo.Location = new System.Drawing.Point(284, 139);
            this.c_dateTimeInputLinkedTo.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputLinkedTo.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputLinkedTo.MonthCalendar.BackgroundStyle.Class = "";
            // 
            // 
            // 
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputLinkedTo.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputLinkedTo.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputLinkedTo.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputLinkedTo.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputLinkedTo.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputLinkedTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputLinkedTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputLinkedTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputLinkedTo.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputLinkedTo.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputLinkedTo.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputLinkedTo.Name = "c_dateTimeInputLinkedTo";
            this.c_dateTimeInputLinkedTo.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputLinkedTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputLinkedTo.TabIndex = 0;
            this.c_dateTimeInputLinkedTo.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputLinkedTo.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_labelXLimitationMessage
            // 
            // 
            // 
            // 
            this.c_labelXLimitationMessage.BackgroundStyle.Class = "";
            this.c_labelXLimitationMessage.Location = new System.Drawing.Point(15, 164);
            this.c_labelXLimitationMessage.Name = "c_labelXLimitationMessage";
            this.c_labelXLimitationMessage.Size = new System.Drawing.Size(125, 20);
            this.c_labelXLimitationMessage.TabIndex = 8;
            this.c_labelXLimitationMessage.Text = "X: Messages";
            // 
            // c_labelXMessagSentTo
            // 
            // 
            // 
            // 
            this.c_labelXMessagSentTo.BackgroundStyle.Class = "";
            this.c_labelXMessagSentTo.Location = new System.Drawing.Point(249, 190);
            this.c_labelXMessagSentTo.Name = "c_labelXMessagSentTo";
            this.c_labelXMessagSentTo.Size = new System.Drawing.Size(30, 17);
            this.c_labelXMessagSentTo.TabIndex = 5;
            this.c_labelXMessagSentTo.Text = "X:to";
            this.c_labelXMessagSentTo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // c_labelXLinkedFrom
            // 
            // 
            // 
            // 
            this.c_labelXLinkedFrom.BackgroundStyle.Class = "";
            this.c_labelXLinkedFrom.Location = new System.Drawing.Point(31, 141);
            this.c_labelXLinkedFrom.Name = "c_labelXLinkedFrom";
            this.c_labelXLinkedFrom.Size = new System.Drawing.Size(125, 20);
            this.c_labelXLinkedFrom.TabIndex = 3;
            this.c_labelXLinkedFrom.Text = "X: Linked From";
            // 
            // c_comboBoxExIssueStatus
            // 
            this.c_comboBoxExIssueStatus.DisplayMember = "Text";
            this.c_comboBoxExIssueStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.c_comboBoxExIssueStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.c_comboBoxExIssueStatus.FormattingEnabled = true;
            this.c_comboBoxExIssueStatus.ItemHeight = 16;
            this.c_comboBoxExIssueStatus.Items.AddRange(new object[] {
            this.c_comboItemIssueAll,
            this.c_comboItemIssueActual,
            this.c_comboItemIssueArchived});
            this.c_comboBoxExIssueStatus.Location = new System.Drawing.Point(156, 24);
            this.c_comboBoxExIssueStatus.Name = "c_comboBoxExIssueStatus";
            this.c_comboBoxExIssueStatus.Size = new System.Drawing.Size(113, 22);
            this.c_comboBoxExIssueStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_comboBoxExIssueStatus.TabIndex = 0;
            // 
            // c_comboItemIssueAll
            // 
            this.c_comboItemIssueAll.Text = "All Issues";
            // 
            // c_comboItemIssueActual
            // 
            this.c_comboItemIssueActual.Text = "Actual Issues";
            // 
            // c_comboItemIssueArchived
            // 
            this.c_comboItemIssueArchived.Text = "Archived Issues";
            // 
            // c_labelXLimitationIssues
            // 
            // 
            // 
            // 
            this.c_labelXLimitationIssues.BackgroundStyle.Class = "";
            this.c_labelXLimitationIssues.Location = new System.Drawing.Point(15, 3);
            this.c_labelXLimitationIssues.Name = "c_labelXLimitationIssues";
            this.c_labelXLimitationIssues.Size = new System.Drawing.Size(125, 20);
            this.c_labelXLimitationIssues.TabIndex = 0;
            this.c_labelXLimitationIssues.Text = "X: Issues";
            // 
            // c_dateTimeInputMessageSentFrom
            // 
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentFrom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputMessageSentFrom.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputMessageSentFrom.ButtonDropDown.Visible = true;
            this.c_dateTimeInputMessageSentFrom.Location = new System.Drawing.Point(156, 185);
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.BackgroundStyle.Class = "";
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputMessageSentFrom.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputMessageSentFrom.Name = "c_dateTimeInputMessageSentFrom";
            this.c_dateTimeInputMessageSentFrom.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputMessageSentFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputMessageSentFrom.TabIndex = 0;
            this.c_dateTimeInputMessageSentFrom.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputMessageSentFrom.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_dateTimeInputMessageSentTo
            // 
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputMessageSentTo.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputMessageSentTo.ButtonDropDown.Visible = true;
            this.c_dateTimeInputMessageSentTo.Location = new System.Drawing.Point(284, 185);
            this.c_dateTimeInputMessageSentTo.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentTo.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.BackgroundStyle.Class = "";
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputMessageSentTo.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputMessageSentTo.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputMessageSentTo.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputMessageSentTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputMessageSentTo.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputMessageSentTo.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputMessageSentTo.Name = "c_dateTimeInputMessageSentTo";
            this.c_dateTimeInputMessageSentTo.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputMessageSentTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputMessageSentTo.TabIndex = 0;
            this.c_dateTimeInputMessageSentTo.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputMessageSentTo.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_labelXIssueStatus
            // 
            // 
            // 
            // 
            this.c_labelXIssueStatus.BackgroundStyle.Class = "";
            this.c_labelXIssueStatus.Location = new System.Drawing.Point(31, 26);
            this.c_labelXIssueStatus.Name = "c_labelXIssueStatus";
            this.c_labelXIssueStatus.Size = new System.Drawing.Size(125, 20);
            this.c_labelXIssueStatus.TabIndex = 6;
            this.c_labelXIssueStatus.Text = "X: Status";
            // 
            // c_labelXIssueAccessedTo
            // 
            // 
            // 
            // 
            this.c_labelXIssueAccessedTo.BackgroundStyle.Class = "";
            this.c_labelXIssueAccessedTo.Location = new System.Drawing.Point(249, 98);
            this.c_labelXIssueAccessedTo.Name = "c_labelXIssueAccessedTo";
            this.c_labelXIssueAccessedTo.Size = new System.Drawing.Size(30, 17);
            this.c_labelXIssueAccessedTo.TabIndex = 5;
            this.c_labelXIssueAccessedTo.Text = "X:to";
            this.c_labelXIssueAccessedTo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // c_labelXIssueChangedTo
            // 
            // 
            // 
            // 
            this.c_labelXIssueChangedTo.BackgroundStyle.Class = "";
            this.c_labelXIssueChangedTo.Location = new System.Drawing.Point(249, 75);
            this.c_labelXIssueChangedTo.Name = "c_labelXIssueChangedTo";
            this.c_labelXIssueChangedTo.Size = new System.Drawing.Size(30, 17);
            this.c_labelXIssueChangedTo.TabIndex = 5;
            this.c_labelXIssueChangedTo.Text = "X:to";
            this.c_labelXIssueChangedTo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // c_labelXMessageSentFrom
            // 
            // 
            // 
            // 
            this.c_labelXMessageSentFrom.BackgroundStyle.Class = "";
            this.c_labelXMessageSentFrom.Location = new System.Drawing.Point(31, 187);
            this.c_labelXMessageSentFrom.Name = "c_labelXMessageSentFrom";
            this.c_labelXMessageSentFrom.Size = new System.Drawing.Size(125, 20);
            this.c_labelXMessageSentFrom.TabIndex = 3;
            this.c_labelXMessageSentFrom.Text = "X: Sent";
            // 
            // c_labelXIssueCreatedTo
            // 
            // 
            // 
            // 
            this.c_labelXIssueCreatedTo.BackgroundStyle.Class = "";
            this.c_labelXIssueCreatedTo.Location = new System.Drawing.Point(249, 52);
            this.c_labelXIssueCreatedTo.Name = "c_labelXIssueCreatedTo";
            this.c_labelXIssueCreatedTo.Size = new System.Drawing.Size(30, 17);
            this.c_labelXIssueCreatedTo.TabIndex = 5;
            this.c_labelXIssueCreatedTo.Text = "X:to";
            this.c_labelXIssueCreatedTo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // c_dateTimeInputAccessedFrom
            // 
            // 
            // 
            // 
            this.c_dateTimeInputAccessedFrom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputAccessedFrom.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputAccessedFrom.ButtonDropDown.Visible = true;
            this.c_dateTimeInputAccessedFrom.Location = new System.Drawing.Point(156, 93);
            this.c_dateTimeInputAccessedFrom.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputAccessedFrom.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.BackgroundStyle.Class = "";
            this.c_dateTimeInputAccessedFrom.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputAccessedFrom.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputAccessedFrom.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputAccessedFrom.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputAccessedFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputAccessedFrom.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputAccessedFrom.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputAccessedFrom.Name = "c_dateTimeInputAccessedFrom";
            this.c_dateTimeInputAccessedFrom.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputAccessedFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputAccessedFrom.TabIndex = 0;
            this.c_dateTimeInputAccessedFrom.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputAccessedFrom.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_dateTimeInputIssueAccessedTo
            // 
            // 
            // 
            // 
            this.c_dateTimeInputIssueAccessedTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputIssueAccessedTo.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputIssueAccessedTo.ButtonDropDown.Visible = true;
            this.c_dateTimeInputIssueAccessedTo.Location = new System.Drawing.Point(284, 93);
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.BackgroundStyle.Class = "";
            // 
            // 
            // 
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputIssueAccessedTo.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputIssueAccessedTo.Name = "c_dateTimeInputIssueAccessedTo";
            this.c_dateTimeInputIssueAccessedTo.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputIssueAccessedTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputIssueAccessedTo.TabIndex = 0;
            this.c_dateTimeInputIssueAccessedTo.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputIssueAccessedTo.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_labelXIssueCreatedFrom
            // 
            // 
            // 
            // 
            this.c_labelXIssueCreatedFrom.BackgroundStyle.Class = "";
            this.c_labelXIssueCreatedFrom.Location = new System.Drawing.Point(31, 49);
            this.c_labelXIssueCreatedFrom.Name = "c_labelXIssueCreatedFrom";
            this.c_labelXIssueCreatedFrom.Size = new System.Drawing.Size(125, 20);
            this.c_labelXIssueCreatedFrom.TabIndex = 3;
            this.c_labelXIssueCreatedFrom.Text = "X: Created From";
            // 
            // c_dateTimeInputIssueChangedFrom
            // 
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedFrom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputIssueChangedFrom.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputIssueChangedFrom.ButtonDropDown.Visible = true;
            this.c_dateTimeInputIssueChangedFrom.Location = new System.Drawing.Point(156, 70);
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.BackgroundStyle.Class = "";
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputIssueChangedFrom.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputIssueChangedFrom.Name = "c_dateTimeInputIssueChangedFrom";
            this.c_dateTimeInputIssueChangedFrom.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputIssueChangedFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputIssueChangedFrom.TabIndex = 0;
            this.c_dateTimeInputIssueChangedFrom.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputIssueChangedFrom.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_dateTimeInputIssueChangedTo
            // 
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputIssueChangedTo.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputIssueChangedTo.ButtonDropDown.Visible = true;
            this.c_dateTimeInputIssueChangedTo.Location = new System.Drawing.Point(284, 70);
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.BackgroundStyle.Class = "";
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputIssueChangedTo.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputIssueChangedTo.Name = "c_dateTimeInputIssueChangedTo";
            this.c_dateTimeInputIssueChangedTo.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputIssueChangedTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputIssueChangedTo.TabIndex = 0;
            this.c_dateTimeInputIssueChangedTo.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputIssueChangedTo.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_dateTimeInputIssueCreatedFrom
            // 
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedFrom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputIssueCreatedFrom.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputIssueCreatedFrom.ButtonDropDown.Visible = true;
            this.c_dateTimeInputIssueCreatedFrom.Location = new System.Drawing.Point(156, 47);
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.BackgroundStyle.Class = "";
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputIssueCreatedFrom.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputIssueCreatedFrom.Name = "c_dateTimeInputIssueCreatedFrom";
            this.c_dateTimeInputIssueCreatedFrom.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputIssueCreatedFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputIssueCreatedFrom.TabIndex = 0;
            this.c_dateTimeInputIssueCreatedFrom.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            this.c_dateTimeInputIssueCreatedFrom.TextChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            // 
            // c_labelXIssueChangedFrom
            // 
            // 
            // 
            // 
            this.c_labelXIssueChangedFrom.BackgroundStyle.Class = "";
            this.c_labelXIssueChangedFrom.Location = new System.Drawing.Point(31, 72);
            this.c_labelXIssueChangedFrom.Name = "c_labelXIssueChangedFrom";
            this.c_labelXIssueChangedFrom.Size = new System.Drawing.Size(125, 20);
            this.c_labelXIssueChangedFrom.TabIndex = 3;
            this.c_labelXIssueChangedFrom.Text = "X: Changed From";
            // 
            // c_labelXIssueAccessedFrom
            // 
            // 
            // 
            // 
            this.c_labelXIssueAccessedFrom.BackgroundStyle.Class = "";
            this.c_labelXIssueAccessedFrom.Location = new System.Drawing.Point(31, 95);
            this.c_labelXIssueAccessedFrom.Name = "c_labelXIssueAccessedFrom";
            this.c_labelXIssueAccessedFrom.Size = new System.Drawing.Size(125, 20);
            this.c_labelXIssueAccessedFrom.TabIndex = 3;
            this.c_labelXIssueAccessedFrom.Text = "X: Accessed From";
            // 
            // c_dateTimeInputIssueCreatedTo
            // 
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.c_dateTimeInputIssueCreatedTo.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.c_dateTimeInputIssueCreatedTo.ButtonDropDown.Visible = true;
            this.c_dateTimeInputIssueCreatedTo.Location = new System.Drawing.Point(284, 47);
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.BackgroundStyle.Class = "";
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.TodayButtonVisible = true;
            this.c_dateTimeInputIssueCreatedTo.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.c_dateTimeInputIssueCreatedTo.Name = "c_dateTimeInputIssueCreatedTo";
            this.c_dateTimeInputIssueCreatedTo.Size = new System.Drawing.Size(92, 22);
            this.c_dateTimeInputIssueCreatedTo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_dateTimeInputIssueCreatedTo.TabIndex = 0;
            this.c_dateTimeInputIssueCreatedTo.ValueChanged += new System.EventHandler(this.e_InputFieldLimitation_ValueChanged);
            this.c_dateTimeInputIssueCreatedTo.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(this.e_dateTimeInput_LocalizeString);
            // 
            // c_groupPanelSearchIn
            // 
            this.c_groupPanelSearchIn.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_groupPanelSearchIn.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInNotes);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInIssueNames);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInOthers);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInMessagesSubject);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInContacts);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInMessagesReceiver);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInAppointments);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInMessagesSender);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInTasks);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInMessages);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInContent);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInLinkedObjects);
            this.c_groupPanelSearchIn.Controls.Add(this.c_checkBoxXInDirectoryNames);
            this.c_groupPanelSearchIn.Location = new System.Drawing.Point(12, 224);
            this.c_groupPanelSearchIn.Name = "c_groupPanelSearchIn";
            this.c_groupPanelSearchIn.Size = new System.Drawing.Size(267, 334);
            // 
            // 
            // 
            this.c_groupPanelSearchIn.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_groupPanelSearchIn.Style.BackColorGradientAngle = 90;
            this.c_groupPanelSearchIn.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_groupPanelSearchIn.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelSearchIn.Style.BorderBottomWidth = 1;
            this.c_groupPanelSearchIn.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_groupPanelSearchIn.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelSearchIn.Style.BorderLeftWidth = 1;
            this.c_groupPanelSearchIn.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelSearchIn.Style.BorderRightWidth = 1;
            this.c_groupPanelSearchIn.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelSearchIn.Style.BorderTopWidth = 1;
            this.c_groupPanelSearchIn.Style.Class = "";
            this.c_groupPanelSearchIn.Style.CornerDiameter = 4;
            this.c_groupPanelSearchIn.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.c_groupPanelSearchIn.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.c_groupPanelSearchIn.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_groupPanelSearchIn.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.c_groupPanelSearchIn.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.c_groupPanelSearchIn.StyleMouseOver.Class = "";
            this.c_groupPanelSearchIn.TabIndex = 9;
            this.c_groupPanelSearchIn.Text = "X: Search In";
            // 
            // c_checkBoxXInNotes
            // 
            // 
            // 
            // 
            this.c_checkBoxXInNotes.BackgroundStyle.Class = "";
            this.c_checkBoxXInNotes.Location = new System.Drawing.Point(9, 49);
            this.c_checkBoxXInNotes.Name = "c_checkBoxXInNotes";
            this.c_checkBoxXInNotes.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInNotes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInNotes.TabIndex = 0;
            this.c_checkBoxXInNotes.Text = "X: Notes";
            this.c_checkBoxXInNotes.CheckedChanged += new System.EventHandler(this.e_checkBoxXInNotes_CheckedChanged);
            // 
            // c_checkBoxXInIssueNames
            // 
            // 
            // 
            // 
            this.c_checkBoxXInIssueNames.BackgroundStyle.Class = "";
            this.c_checkBoxXInIssueNames.Location = new System.Drawing.Point(9, 26);
            this.c_checkBoxXInIssueNames.Name = "c_checkBoxXInIssueNames";
            this.c_checkBoxXInIssueNames.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInIssueNames.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInIssueNames.TabIndex = 0;
            this.c_checkBoxXInIssueNames.Text = "X: Issue Names";
            this.c_checkBoxXInIssueNames.CheckedChanged += new System.EventHandler(this.e_checkBoxXInIssueNames_CheckedChanged);
            // 
            // c_checkBoxXInOthers
            // 
            // 
            // 
            // 
            this.c_checkBoxXInOthers.BackgroundStyle.Class = "";
            this.c_checkBoxXInOthers.Location = new System.Drawing.Point(28, 256);
            this.c_checkBoxXInOthers.Name = "c_checkBoxXInOthers";
            this.c_checkBoxXInOthers.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInOthers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInOthers.TabIndex = 0;
            this.c_checkBoxXInOthers.Text = "X: Others";
            this.c_checkBoxXInOthers.CheckedChanged += new System.EventHandler(this.e_checkBoxXInOthers_CheckedChanged);
            // 
            // c_checkBoxXInMessagesSubject
            // 
            // 
            // 
            // 
            this.c_checkBoxXInMessagesSubject.BackgroundStyle.Class = "";
            this.c_checkBoxXInMessagesSubject.Location = new System.Drawing.Point(49, 164);
            this.c_checkBoxXInMessagesSubject.Name = "c_checkBoxXInMessagesSubject";
            this.c_checkBoxXInMessagesSubject.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInMessagesSubject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInMessagesSubject.TabIndex = 0;
            this.c_checkBoxXInMessagesSubject.Text = "X: Subject";
            this.c_checkBoxXInMessagesSubject.CheckedChanged += new System.EventHandler(this.e_checkBoxXInMessagesSubject_CheckedChanged);
            // 
            // c_checkBoxXInContacts
            // 
            // 
            // 
            // 
            this.c_checkBoxXInContacts.BackgroundStyle.Class = "";
            this.c_checkBoxXInContacts.Location = new System.Drawing.Point(28, 233);
            this.c_checkBoxXInContacts.Name = "c_checkBoxXInContacts";
            this.c_checkBoxXInContacts.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInContacts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInContacts.TabIndex = 0;
            this.c_checkBoxXInContacts.Text = "X: Contacts";
            this.c_checkBoxXInContacts.CheckedChanged += new System.EventHandler(this.e_checkBoxXInContacts_CheckedChanged);
            // 
            // c_checkBoxXInMessagesReceiver
            // 
            // 
            // 
            // 
            this.c_checkBoxXInMessagesReceiver.BackgroundStyle.Class = "";
            this.c_checkBoxXInMessagesReceiver.Location = new System.Drawing.Point(49, 141);
            this.c_checkBoxXInMessagesReceiver.Name = "c_checkBoxXInMessagesReceiver";
            this.c_checkBoxXInMessagesReceiver.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInMessagesReceiver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInMessagesReceiver.TabIndex = 0;
            this.c_checkBoxXInMessagesReceiver.Text = "X: Receiver";
            this.c_checkBoxXInMessagesReceiver.CheckedChanged += new System.EventHandler(this.e_checkBoxXInMessagesReceiver_CheckedChanged);
            // 
            // c_checkBoxXInAppointments
            // 
            // 
            // 
            // 
            this.c_checkBoxXInAppointments.BackgroundStyle.Class = "";
            this.c_checkBoxXInAppointments.Location = new System.Drawing.Point(28, 210);
            this.c_checkBoxXInAppointments.Name = "c_checkBoxXInAppointments";
            this.c_checkBoxXInAppointments.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInAppointments.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInAppointments.TabIndex = 0;
            this.c_checkBoxXInAppointments.Text = "X: Appointments";
            this.c_checkBoxXInAppointments.CheckedChanged += new System.EventHandler(this.e_checkBoxXInAppointments_CheckedChanged);
            // 
            // c_checkBoxXInMessagesSender
            // 
            // 
            // 
            // 
            this.c_checkBoxXInMessagesSender.BackgroundStyle.Class = "";
            this.c_checkBoxXInMessagesSender.Location = new System.Drawing.Point(49, 118);
            this.c_checkBoxXInMessagesSender.Name = "c_checkBoxXInMessagesSender";
            this.c_checkBoxXInMessagesSender.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInMessagesSender.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInMessagesSender.TabIndex = 0;
            this.c_checkBoxXInMessagesSender.Text = "X: Sender";
            this.c_checkBoxXInMessagesSender.CheckedChanged += new System.EventHandler(this.e_checkBoxXInMessagesSender_CheckedChanged);
            // 
            // c_checkBoxXInTasks
            // 
            // 
            // 
            // 
            this.c_checkBoxXInTasks.BackgroundStyle.Class = "";
            this.c_checkBoxXInTasks.Location = new System.Drawing.Point(28, 187);
            this.c_checkBoxXInTasks.Name = "c_checkBoxXInTasks";
            this.c_checkBoxXInTasks.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInTasks.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInTasks.TabIndex = 0;
            this.c_checkBoxXInTasks.Text = "X: Tasks";
            this.c_checkBoxXInTasks.CheckedChanged += new System.EventHandler(this.e_checkBoxXInTasks_CheckedChanged);
            // 
            // c_checkBoxXInMessages
            // 
            // 
            // 
            // 
            this.c_checkBoxXInMessages.BackgroundStyle.Class = "";
            this.c_checkBoxXInMessages.Location = new System.Drawing.Point(28, 95);
            this.c_checkBoxXInMessages.Name = "c_checkBoxXInMessages";
            this.c_checkBoxXInMessages.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInMessages.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInMessages.TabIndex = 0;
            this.c_checkBoxXInMessages.Text = "X: Messages";
            this.c_checkBoxXInMessages.CheckedChanged += new System.EventHandler(this.e_checkBoxXInMessages_CheckedChanged);
            // 
            // c_checkBoxXInContent
            // 
            // 
            // 
            // 
            this.c_checkBoxXInContent.BackgroundStyle.Class = "";
            this.c_checkBoxXInContent.Location = new System.Drawing.Point(9, 279);
            this.c_checkBoxXInContent.Name = "c_checkBoxXInContent";
            this.c_checkBoxXInContent.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInContent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInContent.TabIndex = 0;
            this.c_checkBoxXInContent.Text = "X: Content Of Linked Objects";
            this.c_checkBoxXInContent.CheckedChanged += new System.EventHandler(this.e_checkBoxXInContent_CheckedChanged);
            // 
            // c_checkBoxXInLinkedObjects
            // 
            // 
            // 
            // 
            this.c_checkBoxXInLinkedObjects.BackgroundStyle.Class = "";
            this.c_checkBoxXInLinkedObjects.Location = new System.Drawing.Point(9, 72);
            this.c_checkBoxXInLinkedObjects.Name = "c_checkBoxXInLinkedObjects";
            this.c_checkBoxXInLinkedObjects.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInLinkedObjects.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInLinkedObjects.TabIndex = 0;
            this.c_checkBoxXInLinkedObjects.Text = "X: Linked Objects";
            this.c_checkBoxXInLinkedObjects.CheckedChanged += new System.EventHandler(this.e_checkBoxXInLinkedObjects_CheckedChanged);
            // 
            // c_checkBoxXInDirectoryNames
            // 
            // 
            // 
            // 
            this.c_checkBoxXInDirectoryNames.BackgroundStyle.Class = "";
            this.c_checkBoxXInDirectoryNames.Location = new System.Drawing.Point(9, 3);
            this.c_checkBoxXInDirectoryNames.Name = "c_checkBoxXInDirectoryNames";
            this.c_checkBoxXInDirectoryNames.Size = new System.Drawing.Size(197, 20);
            this.c_checkBoxXInDirectoryNames.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXInDirectoryNames.TabIndex = 0;
            this.c_checkBoxXInDirectoryNames.Text = "X: Directory Names";
            this.c_checkBoxXInDirectoryNames.CheckedChanged += new System.EventHandler(this.e_checkBoxXInDirectoryNames_CheckedChanged);
            // 
            // c_groupPanelOptions
            // 
            this.c_groupPanelOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_groupPanelOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_groupPanelOptions.Controls.Add(this.c_checkBoxXWholeWords);
            this.c_groupPanelOptions.Controls.Add(this.c_checkBoxXUpperAndLowerCase);
            this.c_groupPanelOptions.Location = new System.Drawing.Point(12, 153);
            this.c_groupPanelOptions.Name = "c_groupPanelOptions";
            this.c_groupPanelOptions.Size = new System.Drawing.Size(682, 57);
            // 
            // 
            // 
            this.c_groupPanelOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_groupPanelOptions.Style.BackColorGradientAngle = 90;
            this.c_groupPanelOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_groupPanelOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelOptions.Style.BorderBottomWidth = 1;
            this.c_groupPanelOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_groupPanelOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelOptions.Style.BorderLeftWidth = 1;
            this.c_groupPanelOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelOptions.Style.BorderRightWidth = 1;
            this.c_groupPanelOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.c_groupPanelOptions.Style.BorderTopWidth = 1;
            this.c_groupPanelOptions.Style.Class = "";
            this.c_groupPanelOptions.Style.CornerDiameter = 4;
            this.c_groupPanelOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.c_groupPanelOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.c_groupPanelOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_groupPanelOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.c_groupPanelOptions.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.c_groupPanelOptions.StyleMouseOver.Class = "";
            this.c_groupPanelOptions.TabIndex = 8;
            this.c_groupPanelOptions.Text = "X: Search Options";
            // 
            // c_checkBoxXWholeWords
            // 
            // 
            // 
            // 
            this.c_checkBoxXWholeWords.BackgroundStyle.Class = "";
            this.c_checkBoxXWholeWords.Location = new System.Drawing.Point(309, 3);
            this.c_checkBoxXWholeWords.Name = "c_checkBoxXWholeWords";
            this.c_checkBoxXWholeWords.Size = new System.Drawing.Size(329, 27);
            this.c_checkBoxXWholeWords.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXWholeWords.TabIndex = 0;
            this.c_checkBoxXWholeWords.Text = "X: Whole Words Only";
            this.c_checkBoxXWholeWords.CheckedChanged += new System.EventHandler(this.e_checkBoxXWholeWords_CheckedChanged);
            // 
            // c_checkBoxXUpperAndLowerCase
            // 
            // 
            // 
            // 
            this.c_checkBoxXUpperAndLowerCase.BackgroundStyle.Class = "";
            this.c_checkBoxXUpperAndLowerCase.Location = new System.Drawing.Point(9, 3);
            this.c_checkBoxXUpperAndLowerCase.Name = "c_checkBoxXUpperAndLowerCase";
            this.c_checkBoxXUpperAndLowerCase.Size = new System.Drawing.Size(341, 27);
            this.c_checkBoxXUpperAndLowerCase.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_checkBoxXUpperAndLowerCase.TabIndex = 0;
            this.c_checkBoxXUpperAndLowerCase.Text = "X: Check Capitals";
            this.c_checkBoxXUpperAndLowerCase.CheckedChanged += new System.EventHandler(this.e_checkBoxXUpperAndLowerCase_CheckedChanged);
            // 
            // c_buttonXStart
            // 
            this.c_buttonXStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXStart.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXStart.Location = new System.Drawing.Point(425, 99);
            this.c_buttonXStart.Name = "c_buttonXStart";
            this.c_buttonXStart.Size = new System.Drawing.Size(116, 28);
            this.c_buttonXStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXStart.TabIndex = 3;
            this.c_buttonXStart.Text = "X: Start Searching";
            this.c_buttonXStart.Click += new System.EventHandler(this.e_buttonXStart_Click);
            // 
            // c_buttonXCancel
            // 
            this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXCancel.Location = new System.Drawing.Point(574, 99);
            this.c_buttonXCancel.Name = "c_buttonXCancel";
            this.c_buttonXCancel.Size = new System.Drawing.Size(120, 28);
            this.c_buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXCancel.TabIndex = 4;
            this.c_buttonXCancel.Text = "X: Cancel";
            this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
            // 
            // c_buttonXDetails
            // 
            this.c_buttonXDetails.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXDetails.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.c_buttonXDetails.Location = new System.Drawing.Point(24, 99);
            this.c_buttonXDetails.Name = "c_buttonXDetails";
            this.c_buttonXDetails.Size = new System.Drawing.Size(150, 28);
            this.c_buttonXDetails.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXDetails.TabIndex = 2;
            this.c_buttonXDetails.Text = "X: Details >";
            this.c_buttonXDetails.Click += new System.EventHandler(this.e_buttonXDetails_Click);
            // 
            // c_comboBoxExSearchFor
            // 
            this.c_comboBoxExSearchFor.DisplayMember = "Text";
            this.c_comboBoxExSearchFor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.c_comboBoxExSearchFor.FormattingEnabled = true;
            this.c_comboBoxExSearchFor.ItemHeight = 16;
            this.c_comboBoxExSearchFor.Location = new System.Drawing.Point(122, 55);
            this.c_comboBoxExSearchFor.Name = "c_comboBoxExSearchFor";
            this.c_comboBoxExSearchFor.Size = new System.Drawing.Size(572, 22);
            this.c_comboBoxExSearchFor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_comboBoxExSearchFor.TabIndex = 1;
            this.c_comboBoxExSearchFor.SelectedIndexChanged += new System.EventHandler(this.e_comboBoxExSearchFor_SelectedIndexChanged);
            this.c_comboBoxExSearchFor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.e_comboBoxExSearchFor_KeyDown);
            this.c_comboBoxExSearchFor.Click += new System.EventHandler(this.e_comboBoxExSearchFor_Click);
            // 
            // c_labelXSourceData
            // 
            // 
            // 
            // 
            this.c_labelXSourceData.BackgroundStyle.Class = "";
            this.c_labelXSourceData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXSourceData.Location = new System.Drawing.Point(122, 20);
            this.c_labelXSourceData.Name = "c_labelXSourceData";
            this.c_labelXSourceData.Size = new System.Drawing.Size(572, 24);
            this.c_labelXSourceData.TabIndex = 0;
            // 
            // c_labelXSearchFor
            // 
            // 
            // 
            // 
            this.c_labelXSearchFor.BackgroundStyle.Class = "";
            this.c_labelXSearchFor.Location = new System.Drawing.Point(18, 55);
            this.c_labelXSearchFor.Name = "c_labelXSearchFor";
            this.c_labelXSearchFor.Size = new System.Drawing.Size(125, 28);
            this.c_labelXSearchFor.TabIndex = 0;
            this.c_labelXSearchFor.Text = "X: Search for";
            // 
            // c_labelXSource
            // 
            // 
            // 
            // 
            this.c_labelXSource.BackgroundStyle.Class = "";
            this.c_labelXSource.Location = new System.Drawing.Point(18, 16);
            this.c_labelXSource.Name = "c_labelXSource";
            this.c_labelXSource.Size = new System.Drawing.Size(125, 28);
            this.c_labelXSource.TabIndex = 0;
            this.c_labelXSource.Text = "X: Source";
            // 
            // FormSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 623);
            this.Controls.Add(this.c_panelExSearch);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "X: Search in ElvaNex Objects";
            this.Shown += new System.EventHandler(this.e_FormSearch_Shown);
            this.Activated += new System.EventHandler(this.e_FormSearch_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSearch_FormClosed);
            this.Controls.SetChildIndex(this.c_panelExSearch, 0);
            this.Controls.SetChildIndex(this.c_controlOPRibbonBar, 0);
            this.c_panelExSearch.ResumeLayout(false);
            this.c_groupPanelLimitation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputLinkedFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputLinkedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputMessageSentFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputMessageSentTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputAccessedFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueAccessedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueChangedFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueChangedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueCreatedFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_dateTimeInputIssueCreatedTo)).EndInit();
            this.c_groupPanelSearchIn.ResumeLayout(false);
            this.c_groupPanelOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.PanelEx c_panelExSearch;
        private DevComponents.DotNetBar.LabelX c_labelXSearchFor;
        private DevComponents.DotNetBar.LabelX c_labelXSource;
        private DevComponents.DotNetBar.LabelX c_labelXSourceData;
        private DevComponents.DotNetBar.Controls.ComboBoxEx c_comboBoxExSearchFor;
        private DevComponents.DotNetBar.ButtonX c_buttonXCancel;
        private DevComponents.DotNetBar.ButtonX c_buttonXDetails;
        private DevComponents.DotNetBar.ButtonX c_buttonXStart;
        private DevComponents.DotNetBar.Controls.GroupPanel c_groupPanelOptions;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXWholeWords;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXUpperAndLowerCase;
        private DevComponents.DotNetBar.Controls.GroupPanel c_groupPanelSearchIn;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInNotes;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInIssueNames;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInDirectoryNames;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInContacts;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInAppointments;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInTasks;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInMessages;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInLinkedObjects;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInOthers;
        private DevComponents.DotNetBar.LabelX c_labelXSuffix;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInContent;
        private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXSuffix;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputIssueCreatedFrom;
        private DevComponents.DotNetBar.LabelX c_labelXIssueCreatedFrom;
        private DevComponents.DotNetBar.LabelX c_labelXIssueCreatedTo;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputIssueCreatedTo;
        private DevComponents.DotNetBar.LabelX c_labelXIssueChangedTo;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputIssueChangedTo;
        private DevComponents.DotNetBar.LabelX c_labelXIssueChangedFrom;
        private DevComponents.DotNetBar.LabelX c_labelXIssueStatus;
        private DevComponents.DotNetBar.LabelX c_labelXIssueAccessedTo;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputIssueAccessedTo;
        private DevComponents.DotNetBar.LabelX c_labelXIssueAccessedFrom;
        private DevComponents.Editors.ComboItem c_comboItemIssueAll;
        private DevComponents.Editors.ComboItem c_comboItemIssueActual;
        private DevComponents.Editors.ComboItem c_comboItemIssueArchived;
        private DevComponents.DotNetBar.Controls.ComboBoxEx c_comboBoxExIssueStatus;
        private DevComponents.DotNetBar.LabelX c_labelXLinkedTo;
        private DevComponents.DotNetBar.LabelX c_labelXMessagSentTo;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputLinkedTo;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputMessageSentTo;
        private DevComponents.DotNetBar.LabelX c_labelXLinkedFrom;
        private DevComponents.DotNetBar.LabelX c_labelXMessageSentFrom;
        private DevComponents.DotNetBar.Controls.GroupPanel c_groupPanelLimitation;
        private DevComponents.DotNetBar.LabelX c_labelXLimitationIssues;
        private DevComponents.DotNetBar.LabelX c_labelXLimitationLinks;
        private DevComponents.DotNetBar.LabelX c_labelXLimitationMessage;
        private DevComponents.DotNetBar.LabelX c_labelXLimitationDocuments;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInMessagesSubject;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInMessagesReceiver;
        private DevComponents.DotNetBar.Controls.CheckBoxX c_checkBoxXInMessagesSender;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputIssueChangedFrom;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputLinkedFrom;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputMessageSentFrom;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput c_dateTimeInputAccessedFrom;
        private DevComponents.DotNetBar.ButtonX c_buttonXClearAll;
        private DevComponents.DotNetBar.ButtonX c_buttonXGetStandard;
        private DevComponents.DotNetBar.ButtonX c_buttonXSetStandard;
        private DevComponents.DotNetBar.ButtonX c_buttonXSelectAll;
    }
}
