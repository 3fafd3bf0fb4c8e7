using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.ImageDropDown;

using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.PowerPoint;

using System.IO;
using ValsaRix;
using ElvaNex;
using System.Configuration;

namespace ElvaNex {
    public partial class FormMain : ValsaRix.FormOPRibbon {

		#region Component Designer generated code

		//Required by the Windows Form Designer
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.c_ribbonControl = new DevComponents.DotNetBar.RibbonControl();
			this.c_ribbonTabItemWork = new DevComponents.DotNetBar.RibbonTabItem();
			this.c_ribbonTabItemView = new DevComponents.DotNetBar.RibbonTabItem();
			this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
			this.c_ribbonBarLayout = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemLayoutLeftBottom = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemLayoutBottomLeft = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemLayoutBottomSideBySide = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemLayoutBottomOnTop = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemLayoutLeftRight = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemLayoutBottomRight = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemLayoutRightBottom = new DevComponents.DotNetBar.ButtonItem();
			this.c_ribbonTabItemConfiguration = new DevComponents.DotNetBar.RibbonTabItem();
			this.c_ribbonPanelWork = new DevComponents.DotNetBar.RibbonPanel();
			this.ribbonBarSearch = new DevComponents.DotNetBar.RibbonBar();
			this.c_ButtonItemSearchInAll = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemSearchInDirectory = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemSearchInIssue = new DevComponents.DotNetBar.ButtonItem();
			this.c_ribbonBarNew = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemNewTask = new DevComponents.DotNetBar.ButtonItem();
			this.c_itemContainerNewSmall = new DevComponents.DotNetBar.ItemContainer();
			this.c_buttonItemNewMail = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemNewAppointment = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemNewContact = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemNewWord = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemNewExcel = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemNewPowerPoint = new DevComponents.DotNetBar.ButtonItem();
			this.c_ribbonBarAddToOP = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemAddLink = new DevComponents.DotNetBar.ButtonItem();
			this.c_controlContainerItemAddLink = new DevComponents.DotNetBar.ControlContainerItem();
			this.c_ribbonBarIssue = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemIssueNew = new DevComponents.DotNetBar.ButtonItem();
			this.c_controlContainerItemIssueTypeSelection = new DevComponents.DotNetBar.ControlContainerItem();
			this.c_userControlIssueTypeSelect = new ElvaNex.UserControlIssueTypeSelection();
			this.c_itemContainerIssue = new DevComponents.DotNetBar.ItemContainer();
			this.c_buttonItemArchiveIssue = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemDeArchiveIssue = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemIssueDelete = new DevComponents.DotNetBar.ButtonItem();
			this.c_ribbonBarFolder = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemFolderNew = new DevComponents.DotNetBar.ButtonItem();
			this.c_itemContainerHelp = new DevComponents.DotNetBar.ItemContainer();
			this.c_buttonItemFolderToArchive = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemFolderFromArchive = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemFolderDelete = new DevComponents.DotNetBar.ButtonItem();
			this.c_ribbonPanelConfiguration = new DevComponents.DotNetBar.RibbonPanel();
			this.c_ribbonBarLanguage = new DevComponents.DotNetBar.RibbonBar();
			this.c_comboBoxItemLanguage = new DevComponents.DotNetBar.ComboBoxItem();
			this.c_comboItemGerman = new DevComponents.Editors.ComboItem();
			this.c_comboItemEnglish = new DevComponents.Editors.ComboItem();
			this.c_ribbonBarImport = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemImportDirectory = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemImportOutlook = new DevComponents.DotNetBar.ButtonItem();
			this.c_ribbonBarSettings = new DevComponents.DotNetBar.RibbonBar();
			this.c_buttonItemTechnicalSettings = new DevComponents.DotNetBar.ButtonItem();
			this.c_ButtonItemSettingsBehaviour = new DevComponents.DotNetBar.ButtonItem();
			this.c_office2007StartButton = new DevComponents.DotNetBar.Office2007StartButton();
			this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
			this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
			this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
			this.c_galleryContainer = new DevComponents.DotNetBar.GalleryContainer();
			this.c_buttonItemStartHelp = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStartHelpOnline = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStartSupport = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStartDRQ = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemAbout = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
			this.c_buttonItemExit = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStyle = new DevComponents.DotNetBar.ButtonItem();
			this.c_ButtonItemStyle2007Blue = new DevComponents.DotNetBar.ButtonItem();
			this.c_ButtonItemStyle2007Black = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStyle2007Silver = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStyle2010Silver = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStyleVista = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemStyleWindows7 = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemHelp = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemOfflineHelp = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemOnlineHelp = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemSupport = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemDRQ = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemInfo = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemUndo = new DevComponents.DotNetBar.ButtonItem();
			this.c_controlContainerItemUndo = new DevComponents.DotNetBar.ControlContainerItem();
			this.c_buttonItemRedo = new DevComponents.DotNetBar.ButtonItem();
			this.c_controlContainerItemRedo = new DevComponents.DotNetBar.ControlContainerItem();
			this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
			this.c_buttonXAddLinkOK = new DevComponents.DotNetBar.ButtonX();
			this.c_buttonXAddLinkCancel = new DevComponents.DotNetBar.ButtonX();
			this.c_buttonXAddLinkOptions = new DevComponents.DotNetBar.ButtonX();
			this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
			this.c_buttonItemAddLinkSmall = new DevComponents.DotNetBar.ButtonItem();
			this.c_buttonItemAddLinktoUnassigned = new DevComponents.DotNetBar.ButtonItem();
			this.c_dotNetBarManager = new DevComponents.DotNetBar.DotNetBarManager(this.components);
			this.c_dockSiteBottom = new DevComponents.DotNetBar.DockSite();
			this.dockSite1 = new DevComponents.DotNetBar.DockSite();
			this.c_barFill = new DevComponents.DotNetBar.Bar();
			this.c_panelExMain = new DevComponents.DotNetBar.PanelEx();
			this.c_panelExAddLink = new DevComponents.DotNetBar.PanelEx();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.lstItems = new System.Windows.Forms.ListBox();
			this.c_panelExHeader = new DevComponents.DotNetBar.PanelEx();
			this.c_textBoxXIssueName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.c_labelXIssueName = new DevComponents.DotNetBar.LabelX();
			this.c_dockSiteLeft = new DevComponents.DotNetBar.DockSite();
			this.c_barIssueSelection = new DevComponents.DotNetBar.Bar();
			this.c_panelDockContainerIssueSelection = new DevComponents.DotNetBar.PanelDockContainer();
			this.c_panelDockContainerTaskBar = new DevComponents.DotNetBar.PanelDockContainer();
			this.c_panelDockContainerSearchResult = new DevComponents.DotNetBar.PanelDockContainer();
			this.c_dockContainerItemIssueSelection = new DevComponents.DotNetBar.DockContainerItem();
			this.c_dockContainerItemTaskBar = new DevComponents.DotNetBar.DockContainerItem();
			this.c_dockContainerItemSearch = new DevComponents.DotNetBar.DockContainerItem();
			this.c_dockSiteRight = new DevComponents.DotNetBar.DockSite();
			this.c_dockSiteToolbarBottom = new DevComponents.DotNetBar.DockSite();
			this.c_dockSiteToolbarLeft = new DevComponents.DotNetBar.DockSite();
			this.c_dockSiteToolbarRight = new DevComponents.DotNetBar.DockSite();
			this.c_dockSiteToolbarTop = new DevComponents.DotNetBar.DockSite();
			this.c_dockSiteTop = new DevComponents.DotNetBar.DockSite();
			this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
			this.c_ImageList16 = new System.Windows.Forms.ImageList(this.components);
			this.c_styleManager = new DevComponents.DotNetBar.StyleManager();
			this.c_userControlTaskBar = new ElvaNex.UserControlTaskBar();
			this.c_ribbonControl.SuspendLayout();
			this.ribbonPanel1.SuspendLayout();
			this.c_ribbonPanelWork.SuspendLayout();
			this.c_ribbonPanelConfiguration.SuspendLayout();
			this.dockSite1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c_barFill)).BeginInit();
			this.c_barFill.SuspendLayout();
			this.c_panelExMain.SuspendLayout();
			this.c_panelExAddLink.SuspendLayout();
			this.c_panelExHeader.SuspendLayout();
			this.c_dockSiteLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c_barIssueSelection)).BeginInit();
			this.c_barIssueSelection.SuspendLayout();
			this.SuspendLayout();
			// c_ribbonControl
			this.c_ribbonControl.AutoSize = true;
			this.c_ribbonControl.BackgroundStyle.Class = "";
			this.c_ribbonControl.CaptionVisible = true;
			this.c_ribbonControl.Controls.Add(this.c_ribbonPanelConfiguration);
			this.c_ribbonControl.Controls.Add(this.ribbonPanel1);
			this.c_ribbonControl.Controls.Add(this.c_ribbonPanelWork);
			this.c_ribbonControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.c_ribbonControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_ribbonTabItemWork,
            this.c_ribbonTabItemView,
            this.c_ribbonTabItemConfiguration,
            this.c_buttonItemStyle,
            this.c_buttonItemHelp});
			this.c_ribbonControl.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
			this.c_ribbonControl.Location = new System.Drawing.Point(4, 1);
			this.c_ribbonControl.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonControl.Name = "c_ribbonControl";
			this.c_ribbonControl.Office2007ColorTable = DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black;
			this.c_ribbonControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
			this.c_ribbonControl.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_office2007StartButton,
            this.c_buttonItemUndo,
            this.c_buttonItemRedo,
            this.qatCustomizeItem1});
			this.c_ribbonControl.Size = new System.Drawing.Size(1561, 151);
			this.c_ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonControl.TabGroupHeight = 14;
			this.c_ribbonControl.TabIndex = 0;
			// c_ribbonTabItemWork
			this.c_ribbonTabItemWork.Name = "c_ribbonTabItemWork";
			this.c_ribbonTabItemWork.Panel = this.c_ribbonPanelWork;
			this.c_ribbonTabItemWork.Text = "Work";
			// c_ribbonTabItemView
			this.c_ribbonTabItemView.Name = "c_ribbonTabItemView";
			this.c_ribbonTabItemView.Panel = this.ribbonPanel1;
			this.c_ribbonTabItemView.Text = "X: View";
			// ribbonPanel1
			this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.ribbonPanel1.Controls.Add(this.c_ribbonBarLayout);
			this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ribbonPanel1.Location = new System.Drawing.Point(0, 56);
			this.ribbonPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.ribbonPanel1.Name = "ribbonPanel1";
			this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.ribbonPanel1.Size = new System.Drawing.Size(1561, 93);
			this.ribbonPanel1.Style.Class = "";
			this.ribbonPanel1.StyleMouseDown.Class = "";
			this.ribbonPanel1.StyleMouseOver.Class = "";
			this.ribbonPanel1.TabIndex = 3;
			this.ribbonPanel1.Visible = false;
			// c_ribbonBarLayout
			this.c_ribbonBarLayout.AutoOverflowEnabled = true;
			this.c_ribbonBarLayout.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarLayout.BackgroundStyle.Class = "";
			this.c_ribbonBarLayout.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarLayout.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarLayout.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemLayoutLeftBottom,
            this.c_buttonItemLayoutBottomLeft,
            this.c_buttonItemLayoutBottomSideBySide,
            this.c_buttonItemLayoutBottomOnTop,
            this.c_buttonItemLayoutLeftRight,
            this.c_buttonItemLayoutBottomRight,
            this.c_buttonItemLayoutRightBottom});
			this.c_ribbonBarLayout.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarLayout.Location = new System.Drawing.Point(4, 0);
			this.c_ribbonBarLayout.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_ribbonBarLayout.Name = "c_ribbonBarLayout";
			this.c_ribbonBarLayout.Size = new System.Drawing.Size(555, 89);
			this.c_ribbonBarLayout.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarLayout.TabIndex = 0;
			this.c_ribbonBarLayout.Text = "X: Layout";
			this.c_ribbonBarLayout.TitleStyle.Class = "";
			this.c_ribbonBarLayout.TitleStyleMouseOver.Class = "";
			// c_buttonItemLayoutLeftBottom
			this.c_buttonItemLayoutLeftBottom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutLeftBottom.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutLeftBottom.Image")));
			this.c_buttonItemLayoutLeftBottom.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutLeftBottom.Name = "c_buttonItemLayoutLeftBottom";
			this.c_buttonItemLayoutLeftBottom.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutLeftBottom.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_buttonItemLayoutBottomLeft
			this.c_buttonItemLayoutBottomLeft.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutBottomLeft.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutBottomLeft.Image")));
			this.c_buttonItemLayoutBottomLeft.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutBottomLeft.Name = "c_buttonItemLayoutBottomLeft";
			this.c_buttonItemLayoutBottomLeft.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutBottomLeft.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_buttonItemLayoutBottomSideBySide
			this.c_buttonItemLayoutBottomSideBySide.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutBottomSideBySide.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutBottomSideBySide.Image")));
			this.c_buttonItemLayoutBottomSideBySide.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutBottomSideBySide.Name = "c_buttonItemLayoutBottomSideBySide";
			this.c_buttonItemLayoutBottomSideBySide.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutBottomSideBySide.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_buttonItemLayoutBottomOnTop
			this.c_buttonItemLayoutBottomOnTop.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutBottomOnTop.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutBottomOnTop.Image")));
			this.c_buttonItemLayoutBottomOnTop.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutBottomOnTop.Name = "c_buttonItemLayoutBottomOnTop";
			this.c_buttonItemLayoutBottomOnTop.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutBottomOnTop.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_buttonItemLayoutLeftRight
			this.c_buttonItemLayoutLeftRight.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutLeftRight.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutLeftRight.Image")));
			this.c_buttonItemLayoutLeftRight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutLeftRight.Name = "c_buttonItemLayoutLeftRight";
			this.c_buttonItemLayoutLeftRight.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutLeftRight.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_buttonItemLayoutBottomRight
			this.c_buttonItemLayoutBottomRight.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutBottomRight.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutBottomRight.Image")));
			this.c_buttonItemLayoutBottomRight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutBottomRight.Name = "c_buttonItemLayoutBottomRight";
			this.c_buttonItemLayoutBottomRight.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutBottomRight.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_buttonItemLayoutRightBottom
			this.c_buttonItemLayoutRightBottom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemLayoutRightBottom.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemLayoutRightBottom.Image")));
			this.c_buttonItemLayoutRightBottom.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemLayoutRightBottom.Name = "c_buttonItemLayoutRightBottom";
			this.c_buttonItemLayoutRightBottom.SubItemsExpandWidth = 14;
			this.c_buttonItemLayoutRightBottom.Click += new System.EventHandler(this.e_buttonItemLayout_Click);
			// c_ribbonTabItemConfiguration
			this.c_ribbonTabItemConfiguration.Checked = true;
			this.c_ribbonTabItemConfiguration.Name = "c_ribbonTabItemConfiguration";
			this.c_ribbonTabItemConfiguration.Panel = this.c_ribbonPanelConfiguration;
			this.c_ribbonTabItemConfiguration.Text = "X: Configuration";
			// c_ribbonPanelWork
			this.c_ribbonPanelWork.AllowDrop = true;
			this.c_ribbonPanelWork.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonPanelWork.Controls.Add(this.ribbonBarSearch);
			this.c_ribbonPanelWork.Controls.Add(this.c_ribbonBarNew);
			this.c_ribbonPanelWork.Controls.Add(this.c_ribbonBarAddToOP);
			this.c_ribbonPanelWork.Controls.Add(this.c_ribbonBarIssue);
			this.c_ribbonPanelWork.Controls.Add(this.c_ribbonBarFolder);
			this.c_ribbonPanelWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_ribbonPanelWork.Location = new System.Drawing.Point(0, 56);
			this.c_ribbonPanelWork.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonPanelWork.Name = "c_ribbonPanelWork";
			this.c_ribbonPanelWork.Padding = new System.Windows.Forms.Padding(12, 0, 12, 7);
			this.c_ribbonPanelWork.Size = new System.Drawing.Size(1561, 79);
			this.c_ribbonPanelWork.Style.Class = "";
			this.c_ribbonPanelWork.StyleMouseDown.Class = "";
			this.c_ribbonPanelWork.StyleMouseOver.Class = "";
			this.c_ribbonPanelWork.TabIndex = 1;
			this.c_ribbonPanelWork.Visible = false;
			// ribbonBarSearch
			this.ribbonBarSearch.AutoOverflowEnabled = true;
			this.ribbonBarSearch.BackgroundMouseOverStyle.Class = "";
			this.ribbonBarSearch.BackgroundStyle.Class = "";
			this.ribbonBarSearch.ContainerControlProcessDialogKey = true;
			this.ribbonBarSearch.Dock = System.Windows.Forms.DockStyle.Left;
			this.ribbonBarSearch.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_ButtonItemSearchInAll,
            this.c_buttonItemSearchInDirectory,
            this.c_buttonItemSearchInIssue});
			this.ribbonBarSearch.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.ribbonBarSearch.Location = new System.Drawing.Point(709, 0);
			this.ribbonBarSearch.Name = "ribbonBarSearch";
			this.ribbonBarSearch.Size = new System.Drawing.Size(295, 72);
			this.ribbonBarSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.ribbonBarSearch.TabIndex = 4;
			this.ribbonBarSearch.Text = "X: Search in";
			this.ribbonBarSearch.TitleStyle.Class = "";
			this.ribbonBarSearch.TitleStyleMouseOver.Class = "";
			// c_ButtonItemSearchInAll
			this.c_ButtonItemSearchInAll.Image = ((System.Drawing.Image)(resources.GetObject("c_ButtonItemSearchInAll.Image")));
			this.c_ButtonItemSearchInAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_ButtonItemSearchInAll.Name = "c_ButtonItemSearchInAll";
			this.c_ButtonItemSearchInAll.SubItemsExpandWidth = 14;
			this.c_ButtonItemSearchInAll.Text = "X: Search In  All Objects";
			this.c_ButtonItemSearchInAll.Click += new System.EventHandler(this.c_ButtonItemSearchInAll_Click);
			// c_buttonItemSearchInDirectory
			this.c_buttonItemSearchInDirectory.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSearchInDirectory.Image")));
			this.c_buttonItemSearchInDirectory.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemSearchInDirectory.Name = "c_buttonItemSearchInDirectory";
			this.c_buttonItemSearchInDirectory.SubItemsExpandWidth = 14;
			this.c_buttonItemSearchInDirectory.Text = "X: Search In Actual Directory";
			this.c_buttonItemSearchInDirectory.Click += new System.EventHandler(this.c_buttonItemSearchInDirectory_Click);
			// c_buttonItemSearchInIssue
			this.c_buttonItemSearchInIssue.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSearchInIssue.Image")));
			this.c_buttonItemSearchInIssue.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemSearchInIssue.Name = "c_buttonItemSearchInIssue";
			this.c_buttonItemSearchInIssue.SubItemsExpandWidth = 14;
			this.c_buttonItemSearchInIssue.Text = "X: Search In Actual Issue";
			this.c_buttonItemSearchInIssue.Click += new System.EventHandler(this.e_buttonItemSearchInIssue_Click);
			// c_ribbonBarNew
			this.c_ribbonBarNew.AutoOverflowEnabled = true;
			this.c_ribbonBarNew.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarNew.BackgroundStyle.Class = "";
			this.c_ribbonBarNew.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarNew.Dock = System.Windows.Forms.DockStyle.Right;
			this.c_ribbonBarNew.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemNewTask,
            this.c_itemContainerNewSmall,
            this.c_buttonItemNewWord,
            this.c_buttonItemNewExcel,
            this.c_buttonItemNewPowerPoint});
			this.c_ribbonBarNew.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarNew.Location = new System.Drawing.Point(1136, 0);
			this.c_ribbonBarNew.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonBarNew.Name = "c_ribbonBarNew";
			this.c_ribbonBarNew.Size = new System.Drawing.Size(413, 72);
			this.c_ribbonBarNew.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarNew.TabIndex = 3;
			this.c_ribbonBarNew.Text = "X: New";
			this.c_ribbonBarNew.TitleStyle.Class = "";
			this.c_ribbonBarNew.TitleStyleMouseOver.Class = "";
			// c_buttonItemNewTask
			this.c_buttonItemNewTask.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewTask.DisabledImage")));
			this.c_buttonItemNewTask.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewTask.Image")));
			this.c_buttonItemNewTask.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemNewTask.Name = "c_buttonItemNewTask";
			this.c_buttonItemNewTask.SubItemsExpandWidth = 14;
			this.c_buttonItemNewTask.Text = "X: Task";
			this.c_buttonItemNewTask.Click += new System.EventHandler(this.e_buttonItemNewTask_Click);
			// c_itemContainerNewSmall
			this.c_itemContainerNewSmall.BackgroundStyle.Class = "";
			this.c_itemContainerNewSmall.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.c_itemContainerNewSmall.Name = "c_itemContainerNewSmall";
			this.c_itemContainerNewSmall.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemNewMail,
            this.c_buttonItemNewAppointment,
            this.c_buttonItemNewContact});
			// c_buttonItemNewMail
			this.c_buttonItemNewMail.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemNewMail.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewMail.DisabledImage")));
			this.c_buttonItemNewMail.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewMail.Image")));
			this.c_buttonItemNewMail.Name = "c_buttonItemNewMail";
			this.c_buttonItemNewMail.SubItemsExpandWidth = 14;
			this.c_buttonItemNewMail.Text = "X: Mail";
			this.c_buttonItemNewMail.Click += new System.EventHandler(this.e_buttonItemNewMail_Click);
			// c_buttonItemNewAppointment
			this.c_buttonItemNewAppointment.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemNewAppointment.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewAppointment.DisabledImage")));
			this.c_buttonItemNewAppointment.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewAppointment.Image")));
			this.c_buttonItemNewAppointment.Name = "c_buttonItemNewAppointment";
			this.c_buttonItemNewAppointment.SubItemsExpandWidth = 14;
			this.c_buttonItemNewAppointment.Text = "X: Appointment";
			this.c_buttonItemNewAppointment.Click += new System.EventHandler(this.e_buttonItemNewAppointment_Click);
			// c_buttonItemNewContact
			this.c_buttonItemNewContact.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemNewContact.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewContact.DisabledImage")));
			this.c_buttonItemNewContact.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewContact.Image")));
			this.c_buttonItemNewContact.Name = "c_buttonItemNewContact";
			this.c_buttonItemNewContact.SubItemsExpandWidth = 14;
			this.c_buttonItemNewContact.Text = "X: Contact";
			this.c_buttonItemNewContact.Click += new System.EventHandler(this.e_buttonItemNewContact_Click);
			// c_buttonItemNewWord
			this.c_buttonItemNewWord.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewWord.DisabledImage")));
			this.c_buttonItemNewWord.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewWord.Image")));
			this.c_buttonItemNewWord.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemNewWord.Name = "c_buttonItemNewWord";
			this.c_buttonItemNewWord.Stretch = true;
			this.c_buttonItemNewWord.SubItemsExpandWidth = 14;
			this.c_buttonItemNewWord.Text = "X :Word Document";
			this.c_buttonItemNewWord.Click += new System.EventHandler(this.e_buttonItemNewWord_Click);
			// c_buttonItemNewExcel
			this.c_buttonItemNewExcel.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewExcel.DisabledImage")));
			this.c_buttonItemNewExcel.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewExcel.Image")));
			this.c_buttonItemNewExcel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemNewExcel.Name = "c_buttonItemNewExcel";
			this.c_buttonItemNewExcel.Stretch = true;
			this.c_buttonItemNewExcel.SubItemsExpandWidth = 14;
			this.c_buttonItemNewExcel.Text = "X: Excel Workbook";
			this.c_buttonItemNewExcel.Click += new System.EventHandler(this.e_buttonItemNewExcel_Click);
			// c_buttonItemNewPowerPoint
			this.c_buttonItemNewPowerPoint.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewPowerPoint.DisabledImage")));
			this.c_buttonItemNewPowerPoint.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemNewPowerPoint.Image")));
			this.c_buttonItemNewPowerPoint.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemNewPowerPoint.Name = "c_buttonItemNewPowerPoint";
			this.c_buttonItemNewPowerPoint.Stretch = true;
			this.c_buttonItemNewPowerPoint.SubItemsExpandWidth = 14;
			this.c_buttonItemNewPowerPoint.Text = "X: Power Point Presentation";
			this.c_buttonItemNewPowerPoint.Click += new System.EventHandler(this.e_buttonItemNewPowerPoint_Click);
			// c_ribbonBarAddToOP
			this.c_ribbonBarAddToOP.AutoOverflowEnabled = true;
			this.c_ribbonBarAddToOP.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarAddToOP.BackgroundStyle.Class = "";
			this.c_ribbonBarAddToOP.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarAddToOP.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarAddToOP.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemAddLink});
			this.c_ribbonBarAddToOP.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarAddToOP.Location = new System.Drawing.Point(566, 0);
			this.c_ribbonBarAddToOP.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonBarAddToOP.Name = "c_ribbonBarAddToOP";
			this.c_ribbonBarAddToOP.Size = new System.Drawing.Size(143, 72);
			this.c_ribbonBarAddToOP.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarAddToOP.TabIndex = 2;
			this.c_ribbonBarAddToOP.Text = "X: Add Link";
			this.c_ribbonBarAddToOP.TitleStyle.Class = "";
			this.c_ribbonBarAddToOP.TitleStyleMouseOver.Class = "";
			this.c_ribbonBarAddToOP.Visible = false;
			// c_buttonItemAddLink
			this.c_buttonItemAddLink.Name = "c_buttonItemAddLink";
			this.c_buttonItemAddLink.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_controlContainerItemAddLink});
			this.c_buttonItemAddLink.SubItemsExpandWidth = 14;
			this.c_buttonItemAddLink.Text = "Never Visible";
			// c_controlContainerItemAddLink
			this.c_controlContainerItemAddLink.AllowItemResize = true;
			this.c_controlContainerItemAddLink.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.c_controlContainerItemAddLink.Name = "c_controlContainerItemAddLink";
			// c_ribbonBarIssue
			this.c_ribbonBarIssue.AllowDrop = true;
			this.c_ribbonBarIssue.AutoOverflowEnabled = true;
			this.c_ribbonBarIssue.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarIssue.BackgroundStyle.Class = "";
			this.c_ribbonBarIssue.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarIssue.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarIssue.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemIssueNew,
            this.c_itemContainerIssue});
			this.c_ribbonBarIssue.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarIssue.Location = new System.Drawing.Point(289, 0);
			this.c_ribbonBarIssue.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonBarIssue.Name = "c_ribbonBarIssue";
			this.c_ribbonBarIssue.Size = new System.Drawing.Size(277, 72);
			this.c_ribbonBarIssue.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarIssue.TabIndex = 1;
			this.c_ribbonBarIssue.Text = "X: Issue";
			this.c_ribbonBarIssue.TitleStyle.Class = "";
			this.c_ribbonBarIssue.TitleStyleMouseOver.Class = "";
			this.c_ribbonBarIssue.DragDrop += new System.Windows.Forms.DragEventHandler(this.e_ribbonBarIssue_DragDrop);
			this.c_ribbonBarIssue.DragOver += new System.Windows.Forms.DragEventHandler(this.e_ribbonBarIssue_DragOver);
			// c_buttonItemIssueNew
			this.c_buttonItemIssueNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemIssueNew.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemIssueNew.Image")));
			this.c_buttonItemIssueNew.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemIssueNew.Name = "c_buttonItemIssueNew";
			this.c_buttonItemIssueNew.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_controlContainerItemIssueTypeSelection});
			this.c_buttonItemIssueNew.SubItemsExpandWidth = 14;
			this.c_buttonItemIssueNew.Text = "New";
			this.c_buttonItemIssueNew.Click += new System.EventHandler(this.e_buttonItemIssueNew_Click);
			this.c_buttonItemIssueNew.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.e_buttonItemIssueNew_PopupOpen);
			this.c_buttonItemIssueNew.PopupClose += new System.EventHandler(this.e_buttonItemIssueNew_PopupClose);
			// c_controlContainerItemIssueTypeSelection
			this.c_controlContainerItemIssueTypeSelection.AllowItemResize = true;
			this.c_controlContainerItemIssueTypeSelection.Control = this.c_userControlIssueTypeSelect;
			this.c_controlContainerItemIssueTypeSelection.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.c_controlContainerItemIssueTypeSelection.Name = "c_controlContainerItemIssueTypeSelection";
			// c_userControlIssueTypeSelect
			this.c_userControlIssueTypeSelect.Location = new System.Drawing.Point(138, 79);
			this.c_userControlIssueTypeSelect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.c_userControlIssueTypeSelect.Name = "c_userControlIssueTypeSelect";
			this.c_userControlIssueTypeSelect.Size = new System.Drawing.Size(473, 134);
			this.c_userControlIssueTypeSelect.TabIndex = 0;
			// c_itemContainerIssue
			this.c_itemContainerIssue.BackgroundStyle.Class = "";
			this.c_itemContainerIssue.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.c_itemContainerIssue.Name = "c_itemContainerIssue";
			this.c_itemContainerIssue.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemArchiveIssue,
            this.c_buttonItemDeArchiveIssue,
            this.c_buttonItemIssueDelete});
			// c_buttonItemArchiveIssue
			this.c_buttonItemArchiveIssue.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemArchiveIssue.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemArchiveIssue.DisabledImage")));
			this.c_buttonItemArchiveIssue.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemArchiveIssue.Image")));
			this.c_buttonItemArchiveIssue.Name = "c_buttonItemArchiveIssue";
			this.c_buttonItemArchiveIssue.SubItemsExpandWidth = 14;
			this.c_buttonItemArchiveIssue.Text = "X: Archive Issue";
			this.c_buttonItemArchiveIssue.Click += new System.EventHandler(this.e_buttonItemArchiveIssue_Click);
			// c_buttonItemDeArchiveIssue
			this.c_buttonItemDeArchiveIssue.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemDeArchiveIssue.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemDeArchiveIssue.DisabledImage")));
			this.c_buttonItemDeArchiveIssue.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemDeArchiveIssue.Image")));
			this.c_buttonItemDeArchiveIssue.Name = "c_buttonItemDeArchiveIssue";
			this.c_buttonItemDeArchiveIssue.SubItemsExpandWidth = 14;
			this.c_buttonItemDeArchiveIssue.Text = "X: DeArchive Issue";
			this.c_buttonItemDeArchiveIssue.Click += new System.EventHandler(this.e_buttonItemDeArchiveIssue_Click);
			// c_buttonItemIssueDelete
			this.c_buttonItemIssueDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemIssueDelete.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemIssueDelete.DisabledImage")));
			this.c_buttonItemIssueDelete.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemIssueDelete.Image")));
			this.c_buttonItemIssueDelete.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.c_buttonItemIssueDelete.Name = "c_buttonItemIssueDelete";
			this.c_buttonItemIssueDelete.SubItemsExpandWidth = 14;
			this.c_buttonItemIssueDelete.Text = "X: Delete";
			this.c_buttonItemIssueDelete.Click += new System.EventHandler(this.e_buttonItemIssueDelete_Click);
			// c_ribbonBarFolder
			this.c_ribbonBarFolder.AllowDrop = true;
			this.c_ribbonBarFolder.AutoOverflowEnabled = true;
			this.c_ribbonBarFolder.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarFolder.BackgroundStyle.Class = "";
			this.c_ribbonBarFolder.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarFolder.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarFolder.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemFolderNew,
            this.c_itemContainerHelp});
			this.c_ribbonBarFolder.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarFolder.Location = new System.Drawing.Point(12, 0);
			this.c_ribbonBarFolder.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonBarFolder.Name = "c_ribbonBarFolder";
			this.c_ribbonBarFolder.Size = new System.Drawing.Size(277, 72);
			this.c_ribbonBarFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarFolder.TabIndex = 0;
			this.c_ribbonBarFolder.Text = "Folder";
			this.c_ribbonBarFolder.TitleStyle.Class = "";
			this.c_ribbonBarFolder.TitleStyleMouseOver.Class = "";
			// c_buttonItemFolderNew
			this.c_buttonItemFolderNew.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderNew.Image")));
			this.c_buttonItemFolderNew.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemFolderNew.Name = "c_buttonItemFolderNew";
			this.c_buttonItemFolderNew.SubItemsExpandWidth = 14;
			this.c_buttonItemFolderNew.Text = "X:New";
			this.c_buttonItemFolderNew.Click += new System.EventHandler(this.e_buttonItemFolderNew_Click);
			// c_itemContainerHelp
			this.c_itemContainerHelp.BackgroundStyle.Class = "";
			this.c_itemContainerHelp.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.c_itemContainerHelp.Name = "c_itemContainerHelp";
			this.c_itemContainerHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemFolderToArchive,
            this.c_buttonItemFolderFromArchive,
            this.c_buttonItemFolderDelete});
			this.c_itemContainerHelp.Text = "Help Container";
			// c_buttonItemFolderToArchive
			this.c_buttonItemFolderToArchive.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemFolderToArchive.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderToArchive.DisabledImage")));
			this.c_buttonItemFolderToArchive.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderToArchive.Image")));
			this.c_buttonItemFolderToArchive.Name = "c_buttonItemFolderToArchive";
			this.c_buttonItemFolderToArchive.SubItemsExpandWidth = 14;
			this.c_buttonItemFolderToArchive.Text = "X: Archive Folder";
			this.c_buttonItemFolderToArchive.Click += new System.EventHandler(this.e_buttonItemFolderToArchive_Click);
			// c_buttonItemFolderFromArchive
			this.c_buttonItemFolderFromArchive.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemFolderFromArchive.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderFromArchive.DisabledImage")));
			this.c_buttonItemFolderFromArchive.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderFromArchive.Image")));
			this.c_buttonItemFolderFromArchive.Name = "c_buttonItemFolderFromArchive";
			this.c_buttonItemFolderFromArchive.SubItemsExpandWidth = 14;
			this.c_buttonItemFolderFromArchive.Text = "X: DeArchive Folder";
			this.c_buttonItemFolderFromArchive.Click += new System.EventHandler(this.e_buttonItemFolderFromArchive_Click);
			// c_buttonItemFolderDelete
			this.c_buttonItemFolderDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemFolderDelete.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderDelete.DisabledImage")));
			this.c_buttonItemFolderDelete.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemFolderDelete.Image")));
			this.c_buttonItemFolderDelete.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.c_buttonItemFolderDelete.Name = "c_buttonItemFolderDelete";
			this.c_buttonItemFolderDelete.SubItemsExpandWidth = 14;
			this.c_buttonItemFolderDelete.Text = "X: Delete";
			this.c_buttonItemFolderDelete.Click += new System.EventHandler(this.e_buttonItemFolderDelete_Click);
			// c_ribbonPanelConfiguration
			this.c_ribbonPanelConfiguration.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonPanelConfiguration.Controls.Add(this.c_ribbonBarLanguage);
			this.c_ribbonPanelConfiguration.Controls.Add(this.c_ribbonBarImport);
			this.c_ribbonPanelConfiguration.Controls.Add(this.c_ribbonBarSettings);
			this.c_ribbonPanelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_ribbonPanelConfiguration.Location = new System.Drawing.Point(0, 56);
			this.c_ribbonPanelConfiguration.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonPanelConfiguration.Name = "c_ribbonPanelConfiguration";
			this.c_ribbonPanelConfiguration.Padding = new System.Windows.Forms.Padding(12, 0, 12, 7);
			this.c_ribbonPanelConfiguration.Size = new System.Drawing.Size(1561, 93);
			this.c_ribbonPanelConfiguration.Style.Class = "";
			this.c_ribbonPanelConfiguration.StyleMouseDown.Class = "";
			this.c_ribbonPanelConfiguration.StyleMouseOver.Class = "";
			this.c_ribbonPanelConfiguration.TabIndex = 2;
			// c_ribbonBarLanguage
			this.c_ribbonBarLanguage.AutoOverflowEnabled = true;
			this.c_ribbonBarLanguage.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarLanguage.BackgroundStyle.Class = "";
			this.c_ribbonBarLanguage.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarLanguage.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarLanguage.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_comboBoxItemLanguage});
			this.c_ribbonBarLanguage.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarLanguage.Location = new System.Drawing.Point(389, 0);
			this.c_ribbonBarLanguage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_ribbonBarLanguage.Name = "c_ribbonBarLanguage";
			this.c_ribbonBarLanguage.Size = new System.Drawing.Size(181, 86);
			this.c_ribbonBarLanguage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarLanguage.TabIndex = 2;
			this.c_ribbonBarLanguage.Text = "X: Language";
			this.c_ribbonBarLanguage.TitleStyle.Class = "";
			this.c_ribbonBarLanguage.TitleStyleMouseOver.Class = "";
			// c_comboBoxItemLanguage
			this.c_comboBoxItemLanguage.ComboWidth = 120;
			this.c_comboBoxItemLanguage.DropDownHeight = 106;
			this.c_comboBoxItemLanguage.ItemHeight = 13;
			this.c_comboBoxItemLanguage.Items.AddRange(new object[] {
            this.c_comboItemGerman,
            this.c_comboItemEnglish});
			this.c_comboBoxItemLanguage.Name = "c_comboBoxItemLanguage";
			this.c_comboBoxItemLanguage.SelectedIndexChanged += new System.EventHandler(this.e_comboBoxItemLanguage_SelectedIndexChanged);
			this.c_comboBoxItemLanguage.Click += new System.EventHandler(this.e_comboBoxItemLanguage_Click);
			// c_comboItemGerman
			this.c_comboItemGerman.Image = ((System.Drawing.Image)(resources.GetObject("c_comboItemGerman.Image")));
			this.c_comboItemGerman.Text = "Deutsch";
			// c_comboItemEnglish
			this.c_comboItemEnglish.Image = ((System.Drawing.Image)(resources.GetObject("c_comboItemEnglish.Image")));
			this.c_comboItemEnglish.Text = "English";
			// c_ribbonBarImport
			this.c_ribbonBarImport.AutoOverflowEnabled = true;
			this.c_ribbonBarImport.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarImport.BackgroundStyle.Class = "";
			this.c_ribbonBarImport.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarImport.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarImport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemImportDirectory,
            this.c_buttonItemImportOutlook});
			this.c_ribbonBarImport.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarImport.Location = new System.Drawing.Point(188, 0);
			this.c_ribbonBarImport.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonBarImport.Name = "c_ribbonBarImport";
			this.c_ribbonBarImport.Size = new System.Drawing.Size(201, 86);
			this.c_ribbonBarImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarImport.TabIndex = 1;
			this.c_ribbonBarImport.Text = "Import";
			this.c_ribbonBarImport.TitleStyle.Class = "";
			this.c_ribbonBarImport.TitleStyleMouseOver.Class = "";
			// c_buttonItemImportDirectory
			this.c_buttonItemImportDirectory.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemImportDirectory.Image")));
			this.c_buttonItemImportDirectory.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemImportDirectory.Name = "c_buttonItemImportDirectory";
			this.c_buttonItemImportDirectory.SubItemsExpandWidth = 14;
			this.c_buttonItemImportDirectory.Text = "X: From Directory";
			this.c_buttonItemImportDirectory.Click += new System.EventHandler(this.e_buttonItemImportDirectory_Click);
			// c_buttonItemImportOutlook
			this.c_buttonItemImportOutlook.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemImportOutlook.Image")));
			this.c_buttonItemImportOutlook.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemImportOutlook.Name = "c_buttonItemImportOutlook";
			this.c_buttonItemImportOutlook.SubItemsExpandWidth = 14;
			this.c_buttonItemImportOutlook.Text = "X: From Outlook";
			this.c_buttonItemImportOutlook.Click += new System.EventHandler(this.e_buttonItemImportOutlook_Click);
			// c_ribbonBarSettings
			this.c_ribbonBarSettings.AutoOverflowEnabled = true;
			this.c_ribbonBarSettings.BackgroundMouseOverStyle.Class = "";
			this.c_ribbonBarSettings.BackgroundStyle.Class = "";
			this.c_ribbonBarSettings.ContainerControlProcessDialogKey = true;
			this.c_ribbonBarSettings.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_ribbonBarSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemTechnicalSettings,
            this.c_ButtonItemSettingsBehaviour});
			this.c_ribbonBarSettings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_ribbonBarSettings.Location = new System.Drawing.Point(12, 0);
			this.c_ribbonBarSettings.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_ribbonBarSettings.Name = "c_ribbonBarSettings";
			this.c_ribbonBarSettings.Size = new System.Drawing.Size(176, 86);
			this.c_ribbonBarSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_ribbonBarSettings.TabIndex = 0;
			this.c_ribbonBarSettings.Text = "X: Settings";
			this.c_ribbonBarSettings.TitleStyle.Class = "";
			this.c_ribbonBarSettings.TitleStyleMouseOver.Class = "";
			// c_buttonItemTechnicalSettings
			this.c_buttonItemTechnicalSettings.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemTechnicalSettings.Image")));
			this.c_buttonItemTechnicalSettings.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_buttonItemTechnicalSettings.Name = "c_buttonItemTechnicalSettings";
			this.c_buttonItemTechnicalSettings.SubItemsExpandWidth = 14;
			this.c_buttonItemTechnicalSettings.Text = "X:Technical";
			this.c_buttonItemTechnicalSettings.Click += new System.EventHandler(this.e_buttonItemTechnicalSettings_Click);
			// c_ButtonItemSettingsBehaviour
			this.c_ButtonItemSettingsBehaviour.Image = ((System.Drawing.Image)(resources.GetObject("c_ButtonItemSettingsBehaviour.Image")));
			this.c_ButtonItemSettingsBehaviour.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.c_ButtonItemSettingsBehaviour.Name = "c_ButtonItemSettingsBehaviour";
			this.c_ButtonItemSettingsBehaviour.SubItemsExpandWidth = 14;
			this.c_ButtonItemSettingsBehaviour.Text = "X: Connection";
			this.c_ButtonItemSettingsBehaviour.Click += new System.EventHandler(this.e_ButtonItemSettingsConnections_Click);
			// c_office2007StartButton
			this.c_office2007StartButton.AutoExpandOnClick = true;
			this.c_office2007StartButton.CanCustomize = false;
			this.c_office2007StartButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.c_office2007StartButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_office2007StartButton.DisabledImage")));
			this.c_office2007StartButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.c_office2007StartButton.Image = ((System.Drawing.Image)(resources.GetObject("c_office2007StartButton.Image")));
			this.c_office2007StartButton.ImagePaddingHorizontal = 2;
			this.c_office2007StartButton.ImagePaddingVertical = 2;
			this.c_office2007StartButton.Name = "c_office2007StartButton";
			this.c_office2007StartButton.ShowSubItems = false;
			this.c_office2007StartButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
			this.c_office2007StartButton.Text = "&File";
			// itemContainer1
			this.itemContainer1.BackgroundStyle.Class = "RibbonFileMenuContainer";
			this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer4});
			// itemContainer2
			this.itemContainer2.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
			this.itemContainer2.ItemSpacing = 0;
			this.itemContainer2.Name = "itemContainer2";
			this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3,
            this.c_galleryContainer});
			// itemContainer3
			this.itemContainer3.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
			this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer3.MinimumSize = new System.Drawing.Size(120, 0);
			this.itemContainer3.Name = "itemContainer3";
			// c_galleryContainer
			this.c_galleryContainer.BackgroundStyle.Class = "RibbonFileMenuColumnTwoContainer";
			this.c_galleryContainer.EnableGalleryPopup = false;
			this.c_galleryContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.c_galleryContainer.MinimumSize = new System.Drawing.Size(180, 240);
			this.c_galleryContainer.MultiLine = false;
			this.c_galleryContainer.Name = "c_galleryContainer";
			this.c_galleryContainer.PopupUsesStandardScrollbars = false;
			this.c_galleryContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemStartHelp,
            this.c_buttonItemStartHelpOnline,
            this.c_buttonItemStartSupport,
            this.c_buttonItemStartDRQ,
            this.c_buttonItemAbout});
			// c_buttonItemStartHelp
			this.c_buttonItemStartHelp.Name = "c_buttonItemStartHelp";
			this.c_buttonItemStartHelp.Text = "X: Help";
			this.c_buttonItemStartHelp.Click += new System.EventHandler(this.e_buttonItemOfflineHelp_Click);
			// c_buttonItemStartHelpOnline
			this.c_buttonItemStartHelpOnline.Name = "c_buttonItemStartHelpOnline";
			this.c_buttonItemStartHelpOnline.Text = "X: Online Help";
			this.c_buttonItemStartHelpOnline.Click += new System.EventHandler(this.e_buttonItemOnlineHelp_Click);
			// c_buttonItemStartSupport
			this.c_buttonItemStartSupport.Name = "c_buttonItemStartSupport";
			this.c_buttonItemStartSupport.Text = "X: Support";
			this.c_buttonItemStartSupport.Click += new System.EventHandler(this.e_buttonItemSupport_Click);
			// c_buttonItemStartDRQ
			this.c_buttonItemStartDRQ.Name = "c_buttonItemStartDRQ";
			this.c_buttonItemStartDRQ.Text = "X: DRQ";
			this.c_buttonItemStartDRQ.Click += new System.EventHandler(this.e_buttonItemDRQ_Click);
			// c_buttonItemAbout
			this.c_buttonItemAbout.Name = "c_buttonItemAbout";
			this.c_buttonItemAbout.SubItemsExpandWidth = 14;
			this.c_buttonItemAbout.Text = "X: About ElvaNex";
			this.c_buttonItemAbout.Click += new System.EventHandler(this.e_buttonItemAbout_Click);
			// itemContainer4
			this.itemContainer4.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
			this.itemContainer4.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.itemContainer4.Name = "itemContainer4";
			this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemExit});
			// c_buttonItemExit
			this.c_buttonItemExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.c_buttonItemExit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_buttonItemExit.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemExit.Image")));
			this.c_buttonItemExit.Name = "c_buttonItemExit";
			this.c_buttonItemExit.SubItemsExpandWidth = 24;
			this.c_buttonItemExit.Text = "X: Exit";
			this.c_buttonItemExit.Click += new System.EventHandler(this.e_buttonItemExit_Click);
			// c_buttonItemStyle
			this.c_buttonItemStyle.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.c_buttonItemStyle.Name = "c_buttonItemStyle";
			this.c_buttonItemStyle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_ButtonItemStyle2007Blue,
            this.c_ButtonItemStyle2007Black,
            this.c_buttonItemStyle2007Silver,
            this.c_buttonItemStyle2010Silver,
            this.c_buttonItemStyleVista,
            this.c_buttonItemStyleWindows7});
			this.c_buttonItemStyle.Text = "Style";
			// c_ButtonItemStyle2007Blue
			this.c_ButtonItemStyle2007Blue.Name = "c_ButtonItemStyle2007Blue";
			this.c_ButtonItemStyle2007Blue.Tag = "0";
			this.c_ButtonItemStyle2007Blue.Text = "Office 2007 <font color=\"Blue\"><b>Blue</b></font>";
			this.c_ButtonItemStyle2007Blue.Click += new System.EventHandler(this.c_buttonItemStyle_Click);
			// c_ButtonItemStyle2007Black
			this.c_ButtonItemStyle2007Black.Name = "c_ButtonItemStyle2007Black";
			this.c_ButtonItemStyle2007Black.Tag = "2";
			this.c_ButtonItemStyle2007Black.Text = "Office 2007 <font color=\"black\"><b>Black</b></font>";
			this.c_ButtonItemStyle2007Black.Click += new System.EventHandler(this.c_buttonItemStyle_Click);
			// c_buttonItemStyle2007Silver
			this.c_buttonItemStyle2007Silver.Name = "c_buttonItemStyle2007Silver";
			this.c_buttonItemStyle2007Silver.Tag = "1";
			this.c_buttonItemStyle2007Silver.Text = "Office 2007 <font color=\"Silver\"><b>Silver</b></font>";
			this.c_buttonItemStyle2007Silver.Click += new System.EventHandler(this.c_buttonItemStyle_Click);
			// c_buttonItemStyle2010Silver
			this.c_buttonItemStyle2010Silver.Name = "c_buttonItemStyle2010Silver";
			this.c_buttonItemStyle2010Silver.Tag = "4";
			this.c_buttonItemStyle2010Silver.Text = "Office 2010 <font color=\"Silver\"><b>Silver</b></font>";
			this.c_buttonItemStyle2010Silver.Click += new System.EventHandler(this.c_buttonItemStyle_Click);
			// c_buttonItemStyleVista
			this.c_buttonItemStyleVista.Name = "c_buttonItemStyleVista";
			this.c_buttonItemStyleVista.Tag = "3";
			this.c_buttonItemStyleVista.Text = "Vista Glass";
			this.c_buttonItemStyleVista.Click += new System.EventHandler(this.c_buttonItemStyle_Click);
			// c_buttonItemStyleWindows7
			this.c_buttonItemStyleWindows7.Name = "c_buttonItemStyleWindows7";
			this.c_buttonItemStyleWindows7.Tag = "5";
			this.c_buttonItemStyleWindows7.Text = "Windows 7";
			this.c_buttonItemStyleWindows7.Click += new System.EventHandler(this.c_buttonItemStyle_Click);
			// c_buttonItemHelp
			this.c_buttonItemHelp.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemHelp.Image")));
			this.c_buttonItemHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
			this.c_buttonItemHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.c_buttonItemHelp.Name = "c_buttonItemHelp";
			this.c_buttonItemHelp.Shape = new DevComponents.DotNetBar.EllipticalShapeDescriptor();
			this.c_buttonItemHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemOfflineHelp,
            this.c_buttonItemOnlineHelp,
            this.c_buttonItemSupport,
            this.c_buttonItemDRQ,
            this.c_buttonItemInfo});
			this.c_buttonItemHelp.SubItemsExpandWidth = 14;
			this.c_buttonItemHelp.Text = "X: Help";
			this.c_buttonItemHelp.Click += new System.EventHandler(this.e_buttonItemHelp_Click);
			// c_buttonItemOfflineHelp
			this.c_buttonItemOfflineHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
			this.c_buttonItemOfflineHelp.Name = "c_buttonItemOfflineHelp";
			this.c_buttonItemOfflineHelp.ShowSubItems = false;
			this.c_buttonItemOfflineHelp.Text = "X: ElvaNex Hlelp";
			this.c_buttonItemOfflineHelp.Click += new System.EventHandler(this.e_buttonItemOfflineHelp_Click);
			// c_buttonItemOnlineHelp
			this.c_buttonItemOnlineHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
			this.c_buttonItemOnlineHelp.Name = "c_buttonItemOnlineHelp";
			this.c_buttonItemOnlineHelp.Text = "X: Online Help";
			this.c_buttonItemOnlineHelp.Click += new System.EventHandler(this.e_buttonItemOnlineHelp_Click);
			// c_buttonItemSupport
			this.c_buttonItemSupport.BeginGroup = true;
			this.c_buttonItemSupport.Name = "c_buttonItemSupport";
			this.c_buttonItemSupport.Text = "X: Support";
			this.c_buttonItemSupport.Click += new System.EventHandler(this.e_buttonItemSupport_Click);
			// c_buttonItemDRQ
			this.c_buttonItemDRQ.Name = "c_buttonItemDRQ";
			this.c_buttonItemDRQ.Text = "X: Development Request";
			this.c_buttonItemDRQ.Click += new System.EventHandler(this.e_buttonItemDRQ_Click);
			// c_buttonItemInfo
			this.c_buttonItemInfo.BeginGroup = true;
			this.c_buttonItemInfo.Name = "c_buttonItemInfo";
			this.c_buttonItemInfo.Text = "X: Info about ElvaNex";
			this.c_buttonItemInfo.Click += new System.EventHandler(this.e_buttonItemInfo_Click);
			// c_buttonItemUndo
			this.c_buttonItemUndo.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemUndo.DisabledImage")));
			this.c_buttonItemUndo.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemUndo.Image")));
			this.c_buttonItemUndo.Name = "c_buttonItemUndo";
			this.c_buttonItemUndo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_controlContainerItemUndo});
			this.c_buttonItemUndo.Text = "X: Undo";
			this.c_buttonItemUndo.Click += new System.EventHandler(this.e_buttonItemUndo_Click);
			// c_controlContainerItemUndo
			this.c_controlContainerItemUndo.AllowItemResize = true;
			this.c_controlContainerItemUndo.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.c_controlContainerItemUndo.Name = "c_controlContainerItemUndo";
			// c_buttonItemRedo
			this.c_buttonItemRedo.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemRedo.DisabledImage")));
			this.c_buttonItemRedo.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemRedo.Image")));
			this.c_buttonItemRedo.Name = "c_buttonItemRedo";
			this.c_buttonItemRedo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_controlContainerItemRedo});
			this.c_buttonItemRedo.Text = "X:Redo";
			this.c_buttonItemRedo.Click += new System.EventHandler(this.e_buttonItemRedo_Click);
			// c_controlContainerItemRedo
			this.c_controlContainerItemRedo.AllowItemResize = true;
			this.c_controlContainerItemRedo.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.c_controlContainerItemRedo.Name = "c_controlContainerItemRedo";
			// qatCustomizeItem1
			this.qatCustomizeItem1.Name = "qatCustomizeItem1";
			// c_buttonXAddLinkOK
			this.c_buttonXAddLinkOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.c_buttonXAddLinkOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_buttonXAddLinkOK.Location = new System.Drawing.Point(36, 90);
			this.c_buttonXAddLinkOK.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_buttonXAddLinkOK.Name = "c_buttonXAddLinkOK";
			this.c_buttonXAddLinkOK.Size = new System.Drawing.Size(235, 79);
			this.c_buttonXAddLinkOK.TabIndex = 4;
			this.c_buttonXAddLinkOK.Text = "X: OK";
			// c_buttonXAddLinkCancel
			this.c_buttonXAddLinkCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.c_buttonXAddLinkCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_buttonXAddLinkCancel.Location = new System.Drawing.Point(287, 90);
			this.c_buttonXAddLinkCancel.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_buttonXAddLinkCancel.Name = "c_buttonXAddLinkCancel";
			this.c_buttonXAddLinkCancel.Size = new System.Drawing.Size(235, 79);
			this.c_buttonXAddLinkCancel.TabIndex = 4;
			this.c_buttonXAddLinkCancel.Text = "X: Cancel";
			// c_buttonXAddLinkOptions
			this.c_buttonXAddLinkOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.c_buttonXAddLinkOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_buttonXAddLinkOptions.Location = new System.Drawing.Point(543, 90);
			this.c_buttonXAddLinkOptions.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_buttonXAddLinkOptions.Name = "c_buttonXAddLinkOptions";
			this.c_buttonXAddLinkOptions.Size = new System.Drawing.Size(235, 79);
			this.c_buttonXAddLinkOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5});
			this.c_buttonXAddLinkOptions.TabIndex = 4;
			this.c_buttonXAddLinkOptions.Text = "X: Other Options";
			// itemContainer5
			this.itemContainer5.BackgroundStyle.Class = "";
			this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer5.Name = "itemContainer5";
			this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_buttonItemAddLinkSmall,
            this.c_buttonItemAddLinktoUnassigned});
			// c_buttonItemAddLinkSmall
			this.c_buttonItemAddLinkSmall.Name = "c_buttonItemAddLinkSmall";
			this.c_buttonItemAddLinkSmall.Text = "X: Small Version";
			// c_buttonItemAddLinktoUnassigned
			this.c_buttonItemAddLinktoUnassigned.Name = "c_buttonItemAddLinktoUnassigned";
			this.c_buttonItemAddLinktoUnassigned.Text = "X: To Unassigned";
			// c_dotNetBarManager
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
			this.c_dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
			this.c_dotNetBarManager.BottomDockSite = this.c_dockSiteBottom;
			this.c_dotNetBarManager.FillDockSite = this.dockSite1;
			this.c_dotNetBarManager.LeftDockSite = this.c_dockSiteLeft;
			this.c_dotNetBarManager.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_dotNetBarManager.ParentForm = this;
			this.c_dotNetBarManager.RightDockSite = this.c_dockSiteRight;
			this.c_dotNetBarManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_dotNetBarManager.ToolbarBottomDockSite = this.c_dockSiteToolbarBottom;
			this.c_dotNetBarManager.ToolbarLeftDockSite = this.c_dockSiteToolbarLeft;
			this.c_dotNetBarManager.ToolbarRightDockSite = this.c_dockSiteToolbarRight;
			this.c_dotNetBarManager.ToolbarTopDockSite = this.c_dockSiteToolbarTop;
			this.c_dotNetBarManager.TopDockSite = this.c_dockSiteTop;
			// c_dockSiteBottom
			this.c_dockSiteBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.c_dockSiteBottom.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.c_dockSiteBottom.Location = new System.Drawing.Point(4, 766);
			this.c_dockSiteBottom.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteBottom.Name = "c_dockSiteBottom";
			this.c_dockSiteBottom.Size = new System.Drawing.Size(1561, 0);
			this.c_dockSiteBottom.TabIndex = 5;
			this.c_dockSiteBottom.TabStop = false;
			// dockSite1
			this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite1.Controls.Add(this.c_barFill);
			this.dockSite1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.c_barFill, 1138, 614)}, DevComponents.DotNetBar.eOrientation.Horizontal);
			this.dockSite1.Location = new System.Drawing.Point(427, 152);
			this.dockSite1.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.dockSite1.Name = "dockSite1";
			this.dockSite1.Size = new System.Drawing.Size(1138, 614);
			this.dockSite1.TabIndex = 10;
			this.dockSite1.TabStop = false;
			// c_barFill
			this.c_barFill.AccessibleDescription = "DotNetBar Bar (c_barFill)";
			this.c_barFill.AccessibleName = "DotNetBar Bar";
			this.c_barFill.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.c_barFill.AlwaysDisplayDockTab = true;
			this.c_barFill.CanCustomize = false;
			this.c_barFill.CanDockBottom = false;
			this.c_barFill.CanDockDocument = true;
			this.c_barFill.CanDockLeft = false;
			this.c_barFill.CanDockRight = false;
			this.c_barFill.CanDockTop = false;
			this.c_barFill.CanHide = true;
			this.c_barFill.CanUndock = false;
			this.c_barFill.Controls.Add(this.c_panelExMain);
			this.c_barFill.Controls.Add(this.c_panelExHeader);
			this.c_barFill.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.c_barFill.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
			this.c_barFill.Location = new System.Drawing.Point(0, 0);
			this.c_barFill.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_barFill.Name = "c_barFill";
			this.c_barFill.Size = new System.Drawing.Size(1138, 614);
			this.c_barFill.Stretch = true;
			this.c_barFill.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_barFill.TabIndex = 0;
			this.c_barFill.TabNavigation = true;
			this.c_barFill.TabStop = false;
			// c_panelExMain
			this.c_panelExMain.AllowDrop = true;
			this.c_panelExMain.AutoScroll = true;
			this.c_panelExMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.c_panelExMain.Controls.Add(this.c_panelExAddLink);
			this.c_panelExMain.Controls.Add(this.lstItems);
			this.c_panelExMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_panelExMain.Location = new System.Drawing.Point(0, 57);
			this.c_panelExMain.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_panelExMain.Name = "c_panelExMain";
			this.c_panelExMain.Size = new System.Drawing.Size(1138, 557);
			this.c_panelExMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelExMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_panelExMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_panelExMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.c_panelExMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_panelExMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_panelExMain.Style.GradientAngle = 90;
			this.c_panelExMain.TabIndex = 3;
			this.c_panelExMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.e_panelExMain_DragDrop);
			this.c_panelExMain.DragLeave += new System.EventHandler(this.e_panelExMain_DragLeave);
			this.c_panelExMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.e_panelExMain_DragEnter);
			// c_panelExAddLink
			this.c_panelExAddLink.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_panelExAddLink.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_panelExAddLink.Controls.Add(this.labelX1);
			this.c_panelExAddLink.Controls.Add(this.c_buttonXAddLinkOK);
			this.c_panelExAddLink.Controls.Add(this.c_buttonXAddLinkOptions);
			this.c_panelExAddLink.Controls.Add(this.c_buttonXAddLinkCancel);
			this.c_panelExAddLink.Location = new System.Drawing.Point(7929, 242);
			this.c_panelExAddLink.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_panelExAddLink.Name = "c_panelExAddLink";
			this.c_panelExAddLink.Size = new System.Drawing.Size(816, 199);
			this.c_panelExAddLink.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelExAddLink.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_panelExAddLink.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_panelExAddLink.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.c_panelExAddLink.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_panelExAddLink.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_panelExAddLink.Style.GradientAngle = 90;
			this.c_panelExAddLink.TabIndex = 0;
			// labelX1
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
			this.labelX1.Location = new System.Drawing.Point(44, 17);
			this.labelX1.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(513, 52);
			this.labelX1.TabIndex = 5;
			this.labelX1.Text = "X: Add Link to Issue";
			// lstItems
			this.lstItems.FormattingEnabled = true;
			this.lstItems.ItemHeight = 20;
			this.lstItems.Location = new System.Drawing.Point(7995, 106);
			this.lstItems.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(2032, 244);
			this.lstItems.TabIndex = 0;
			this.lstItems.TabStop = false;
			// c_panelExHeader
			this.c_panelExHeader.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_panelExHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_panelExHeader.Controls.Add(this.c_textBoxXIssueName);
			this.c_panelExHeader.Controls.Add(this.c_labelXIssueName);
			this.c_panelExHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.c_panelExHeader.Location = new System.Drawing.Point(0, 0);
			this.c_panelExHeader.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_panelExHeader.Name = "c_panelExHeader";
			this.c_panelExHeader.Size = new System.Drawing.Size(1138, 57);
			this.c_panelExHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelExHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_panelExHeader.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_panelExHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.c_panelExHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_panelExHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_panelExHeader.Style.GradientAngle = 90;
			this.c_panelExHeader.TabIndex = 2;
			// c_textBoxXIssueName
			this.c_textBoxXIssueName.Border.Class = "TextBoxBorder";
			this.c_textBoxXIssueName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c_textBoxXIssueName.Location = new System.Drawing.Point(205, 14);
			this.c_textBoxXIssueName.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_textBoxXIssueName.MaxLength = 50;
			this.c_textBoxXIssueName.Name = "c_textBoxXIssueName";
			this.c_textBoxXIssueName.Size = new System.Drawing.Size(631, 26);
			this.c_textBoxXIssueName.TabIndex = 1000;
			this.c_textBoxXIssueName.Leave += new System.EventHandler(this.e_textBoxXIssueName_Leave);
			this.c_textBoxXIssueName.TextChanged += new System.EventHandler(this.e_textBoxXIssueName_TextChanged);
			// c_labelXIssueName
			this.c_labelXIssueName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.c_labelXIssueName.BackgroundStyle.Class = "";
			this.c_labelXIssueName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c_labelXIssueName.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
			this.c_labelXIssueName.Location = new System.Drawing.Point(9, 0);
			this.c_labelXIssueName.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_labelXIssueName.Name = "c_labelXIssueName";
			this.c_labelXIssueName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.c_labelXIssueName.Size = new System.Drawing.Size(172, 50);
			this.c_labelXIssueName.TabIndex = 0;
			this.c_labelXIssueName.Text = "X: IssueName";
			this.c_labelXIssueName.Click += new System.EventHandler(this.c_labelXIssueName_Click);
			// c_dockSiteLeft
			this.c_dockSiteLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteLeft.Controls.Add(this.c_barIssueSelection);
			this.c_dockSiteLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_dockSiteLeft.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.c_barIssueSelection, 420, 614)}, DevComponents.DotNetBar.eOrientation.Horizontal);
			this.c_dockSiteLeft.Location = new System.Drawing.Point(4, 152);
			this.c_dockSiteLeft.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteLeft.Name = "c_dockSiteLeft";
			this.c_dockSiteLeft.Size = new System.Drawing.Size(423, 614);
			this.c_dockSiteLeft.TabIndex = 2;
			this.c_dockSiteLeft.TabStop = false;
			// c_barIssueSelection
			this.c_barIssueSelection.AccessibleDescription = "DotNetBar Bar (c_barIssueSelection)";
			this.c_barIssueSelection.AccessibleName = "DotNetBar Bar";
			this.c_barIssueSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.c_barIssueSelection.AutoSyncBarCaption = true;
			this.c_barIssueSelection.CloseSingleTab = true;
			this.c_barIssueSelection.Controls.Add(this.c_panelDockContainerIssueSelection);
			this.c_barIssueSelection.Controls.Add(this.c_panelDockContainerTaskBar);
			this.c_barIssueSelection.Controls.Add(this.c_panelDockContainerSearchResult);
			this.c_barIssueSelection.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
			this.c_barIssueSelection.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.c_dockContainerItemIssueSelection,
            this.c_dockContainerItemTaskBar,
            this.c_dockContainerItemSearch});
			this.c_barIssueSelection.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
			this.c_barIssueSelection.Location = new System.Drawing.Point(0, 0);
			this.c_barIssueSelection.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_barIssueSelection.Name = "c_barIssueSelection";
			this.c_barIssueSelection.SelectedDockTab = 0;
			this.c_barIssueSelection.Size = new System.Drawing.Size(420, 614);
			this.c_barIssueSelection.Stretch = true;
			this.c_barIssueSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_barIssueSelection.TabIndex = 0;
			this.c_barIssueSelection.TabStop = false;
			this.c_barIssueSelection.Text = "X: Issue Selection";
			// c_panelDockContainerIssueSelection
			this.c_panelDockContainerIssueSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_panelDockContainerIssueSelection.Location = new System.Drawing.Point(3, 25);
			this.c_panelDockContainerIssueSelection.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_panelDockContainerIssueSelection.Name = "c_panelDockContainerIssueSelection";
			this.c_panelDockContainerIssueSelection.Size = new System.Drawing.Size(414, 561);
			this.c_panelDockContainerIssueSelection.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelDockContainerIssueSelection.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.c_panelDockContainerIssueSelection.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.c_panelDockContainerIssueSelection.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.c_panelDockContainerIssueSelection.Style.GradientAngle = 90;
			this.c_panelDockContainerIssueSelection.TabIndex = 0;
			this.c_panelDockContainerIssueSelection.VisibleChanged += new System.EventHandler(this.e_panelDockContainer_VisibleChanged);
			// c_panelDockContainerTaskBar
			this.c_panelDockContainerTaskBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_panelDockContainerTaskBar.Location = new System.Drawing.Point(3, 25);
			this.c_panelDockContainerTaskBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_panelDockContainerTaskBar.Name = "c_panelDockContainerTaskBar";
			this.c_panelDockContainerTaskBar.Size = new System.Drawing.Size(414, 561);
			this.c_panelDockContainerTaskBar.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelDockContainerTaskBar.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.c_panelDockContainerTaskBar.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.c_panelDockContainerTaskBar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.c_panelDockContainerTaskBar.Style.GradientAngle = 90;
			this.c_panelDockContainerTaskBar.TabIndex = 2;
			// c_panelDockContainerSearchResult
			this.c_panelDockContainerSearchResult.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.c_panelDockContainerSearchResult.Location = new System.Drawing.Point(3, 25);
			this.c_panelDockContainerSearchResult.Name = "c_panelDockContainerSearchResult";
			this.c_panelDockContainerSearchResult.Size = new System.Drawing.Size(414, 561);
			this.c_panelDockContainerSearchResult.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelDockContainerSearchResult.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.c_panelDockContainerSearchResult.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.c_panelDockContainerSearchResult.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.c_panelDockContainerSearchResult.Style.GradientAngle = 90;
			this.c_panelDockContainerSearchResult.TabIndex = 4;
			// c_dockContainerItemIssueSelection
			this.c_dockContainerItemIssueSelection.Control = this.c_panelDockContainerIssueSelection;
			this.c_dockContainerItemIssueSelection.Image = ((System.Drawing.Image)(resources.GetObject("c_dockContainerItemIssueSelection.Image")));
			this.c_dockContainerItemIssueSelection.Name = "c_dockContainerItemIssueSelection";
			this.c_dockContainerItemIssueSelection.Text = "X: Issue Selection";
			// c_dockContainerItemTaskBar
			this.c_dockContainerItemTaskBar.Control = this.c_panelDockContainerTaskBar;
			this.c_dockContainerItemTaskBar.Image = ((System.Drawing.Image)(resources.GetObject("c_dockContainerItemTaskBar.Image")));
			this.c_dockContainerItemTaskBar.Name = "c_dockContainerItemTaskBar";
			this.c_dockContainerItemTaskBar.Text = "X: Task Bar";
			// c_dockContainerItemSearch
			this.c_dockContainerItemSearch.Control = this.c_panelDockContainerSearchResult;
			this.c_dockContainerItemSearch.Image = ((System.Drawing.Image)(resources.GetObject("c_dockContainerItemSearch.Image")));
			this.c_dockContainerItemSearch.Name = "c_dockContainerItemSearch";
			this.c_dockContainerItemSearch.Text = "X: Search Results";
			// c_dockSiteRight
			this.c_dockSiteRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.c_dockSiteRight.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.c_dockSiteRight.Location = new System.Drawing.Point(1565, 152);
			this.c_dockSiteRight.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteRight.Name = "c_dockSiteRight";
			this.c_dockSiteRight.Size = new System.Drawing.Size(0, 614);
			this.c_dockSiteRight.TabIndex = 3;
			this.c_dockSiteRight.TabStop = false;
			// c_dockSiteToolbarBottom
			this.c_dockSiteToolbarBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteToolbarBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.c_dockSiteToolbarBottom.Location = new System.Drawing.Point(4, 766);
			this.c_dockSiteToolbarBottom.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteToolbarBottom.Name = "c_dockSiteToolbarBottom";
			this.c_dockSiteToolbarBottom.Size = new System.Drawing.Size(1561, 0);
			this.c_dockSiteToolbarBottom.TabIndex = 9;
			this.c_dockSiteToolbarBottom.TabStop = false;
			// c_dockSiteToolbarLeft
			this.c_dockSiteToolbarLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteToolbarLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.c_dockSiteToolbarLeft.Location = new System.Drawing.Point(4, 1);
			this.c_dockSiteToolbarLeft.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteToolbarLeft.Name = "c_dockSiteToolbarLeft";
			this.c_dockSiteToolbarLeft.Size = new System.Drawing.Size(0, 765);
			this.c_dockSiteToolbarLeft.TabIndex = 6;
			this.c_dockSiteToolbarLeft.TabStop = false;
			// c_dockSiteToolbarRight
			this.c_dockSiteToolbarRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteToolbarRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.c_dockSiteToolbarRight.Location = new System.Drawing.Point(1565, 1);
			this.c_dockSiteToolbarRight.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteToolbarRight.Name = "c_dockSiteToolbarRight";
			this.c_dockSiteToolbarRight.Size = new System.Drawing.Size(0, 765);
			this.c_dockSiteToolbarRight.TabIndex = 7;
			this.c_dockSiteToolbarRight.TabStop = false;
			// c_dockSiteToolbarTop
			this.c_dockSiteToolbarTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteToolbarTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.c_dockSiteToolbarTop.Location = new System.Drawing.Point(4, 1);
			this.c_dockSiteToolbarTop.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteToolbarTop.Name = "c_dockSiteToolbarTop";
			this.c_dockSiteToolbarTop.Size = new System.Drawing.Size(1561, 0);
			this.c_dockSiteToolbarTop.TabIndex = 8;
			this.c_dockSiteToolbarTop.TabStop = false;
			// c_dockSiteTop
			this.c_dockSiteTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.c_dockSiteTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.c_dockSiteTop.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.c_dockSiteTop.Location = new System.Drawing.Point(4, 1);
			this.c_dockSiteTop.Margin = new System.Windows.Forms.Padding(12, 7, 12, 7);
			this.c_dockSiteTop.Name = "c_dockSiteTop";
			this.c_dockSiteTop.Size = new System.Drawing.Size(1561, 0);
			this.c_dockSiteTop.TabIndex = 4;
			this.c_dockSiteTop.TabStop = false;
			// dockContainerItem1
			this.dockContainerItem1.Name = "dockContainerItem1";
			this.dockContainerItem1.Text = "dockContainerItem1";
			// c_ImageList16
			this.c_ImageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("c_ImageList16.ImageStream")));
			this.c_ImageList16.TransparentColor = System.Drawing.Color.Transparent;
			this.c_ImageList16.Images.SetKeyName(0, "C&M011_16.bmp");
			this.c_ImageList16.Images.SetKeyName(1, "Window007_16.bmp");
			this.c_ImageList16.Images.SetKeyName(2, "Window007_16.bmp");
			this.c_ImageList16.Images.SetKeyName(3, "C&M036_16.bmp");
			this.c_ImageList16.Images.SetKeyName(4, "Write010_16.bmp");
			this.c_ImageList16.Images.SetKeyName(5, "App037_16.bmp");
			this.c_ImageList16.Images.SetKeyName(6, "Tray021_16.bmp");
			this.c_ImageList16.Images.SetKeyName(7, "Sign021_16.bmp");
			this.c_ImageList16.Images.SetKeyName(8, "Sign022_16.bmp");
			this.c_ImageList16.Images.SetKeyName(9, "C&M018_16.bmp");
			this.c_ImageList16.Images.SetKeyName(10, "C&M016_16.bmp");
			this.c_ImageList16.Images.SetKeyName(11, "Clock009_16.bmp");
			this.c_ImageList16.Images.SetKeyName(12, "Clock015_16.bmp");
			this.c_ImageList16.Images.SetKeyName(13, "C&M017_16.bmp");
			this.c_ImageList16.Images.SetKeyName(14, "Clock008_16.bmp");
			this.c_ImageList16.Images.SetKeyName(15, "File002_16.bmp");
			this.c_ImageList16.Images.SetKeyName(16, "CP049_16.bmp");
			this.c_ImageList16.Images.SetKeyName(17, "File067_16.bmp");
			this.c_ImageList16.Images.SetKeyName(18, "Sign012_16.bmp");
			this.c_ImageList16.Images.SetKeyName(19, "Sign011_16.bmp");
			this.c_ImageList16.Images.SetKeyName(20, "C&M014_16.bmp");
			this.c_ImageList16.Images.SetKeyName(21, "Other078_16.bmp");
			this.c_ImageList16.Images.SetKeyName(22, "mmcndmgr_30504_16.bmp");
			this.c_ImageList16.Images.SetKeyName(23, "Folder079_16.bmp");
			this.c_ImageList16.Images.SetKeyName(24, "Urgency1.bmp");
			this.c_ImageList16.Images.SetKeyName(25, "Urgency2.bmp");
			this.c_ImageList16.Images.SetKeyName(26, "Urgency3.bmp");
			this.c_ImageList16.Images.SetKeyName(27, "Urgency4.bmp");
			this.c_ImageList16.Images.SetKeyName(28, "Urgency5.bmp");
			this.c_ImageList16.Images.SetKeyName(29, "AddToOPalt.bmp");
			this.c_ImageList16.Images.SetKeyName(30, "Pinhorizontal_16.bmp");
			this.c_ImageList16.Images.SetKeyName(31, "PinVertical_16.bmp");
			this.c_ImageList16.Images.SetKeyName(32, "AddToOP.bmp");
			// c_styleManager
			this.c_styleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Silver;
			// c_userControlTaskBar
			this.c_userControlTaskBar.Location = new System.Drawing.Point(0, 0);
			this.c_userControlTaskBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.c_userControlTaskBar.Name = "c_userControlTaskBar";
			this.c_userControlTaskBar.Size = new System.Drawing.Size(308, 354);
			this.c_userControlTaskBar.TabIndex = 0;
			// FormMain
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1569, 783);
			this.Controls.Add(this.dockSite1);
			this.Controls.Add(this.c_dockSiteRight);
			this.Controls.Add(this.c_dockSiteLeft);
			this.Controls.Add(this.c_ribbonControl);
			this.Controls.Add(this.c_dockSiteTop);
			this.Controls.Add(this.c_dockSiteBottom);
			this.Controls.Add(this.c_dockSiteToolbarLeft);
			this.Controls.Add(this.c_dockSiteToolbarRight);
			this.Controls.Add(this.c_dockSiteToolbarTop);
			this.Controls.Add(this.c_dockSiteToolbarBottom);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(12, 9, 12, 9);
			this.Name = "FormMain";
			this.pr_TextShown = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ElvaNex";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Deactivate += new System.EventHandler(this.e_FormMain_Deactivate);
			this.Shown += new System.EventHandler(this.e_FormMain_Shown);
			this.Activated += new System.EventHandler(this.e_FormMain_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.e_FormMain_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.e_FormMain_KeyDown);
			this.Controls.SetChildIndex(this.c_dockSiteToolbarBottom, 0);
			this.Controls.SetChildIndex(this.c_dockSiteToolbarTop, 0);
			this.Controls.SetChildIndex(this.c_dockSiteToolbarRight, 0);
			this.Controls.SetChildIndex(this.c_dockSiteToolbarLeft, 0);
			this.Controls.SetChildIndex(this.c_dockSiteBottom, 0);
			this.Controls.SetChildIndex(this.c_dockSiteTop, 0);
			this.Controls.SetChildIndex(this.c_ribbonControl, 0);
			this.Controls.SetChildIndex(this.c_dockSiteLeft, 0);
			this.Controls.SetChildIndex(this.c_dockSiteRight, 0);
			this.Controls.SetChildIndex(this.dockSite1, 0);
			this.c_ribbonControl.ResumeLayout(false);
			this.c_ribbonControl.PerformLayout();
			this.ribbonPanel1.ResumeLayout(false);
			this.c_ribbonPanelWork.ResumeLayout(false);
			this.c_ribbonPanelConfiguration.ResumeLayout(false);
			this.dockSite1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c_barFill)).EndInit();
			this.c_barFill.ResumeLayout(false);
			this.c_panelExMain.ResumeLayout(false);
			this.c_panelExAddLink.ResumeLayout(false);
			this.c_panelExHeader.ResumeLayout(false);
			this.c_dockSiteLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c_barIssueSelection)).EndInit();
			this.c_barIssueSelection.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
