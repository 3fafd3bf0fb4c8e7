using System;
using System.Collections.Generic;
using ValsaRix;

namespace ElvaNex
{
	public partial class FormMain : FormOPRibbon
	{
		#region Designer fields (created in InitializeComponent, FormMain.InitializeComponent.cs)

		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.RibbonControl c_ribbonControl;
		private DevComponents.DotNetBar.RibbonTabItem c_ribbonTabItemWork;
		private DevComponents.DotNetBar.RibbonTabItem c_ribbonTabItemView;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarLayout;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutLeftBottom;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutBottomLeft;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutBottomSideBySide;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutBottomOnTop;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutLeftRight;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutBottomRight;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemLayoutRightBottom;
		private DevComponents.DotNetBar.RibbonTabItem c_ribbonTabItemConfiguration;
		private DevComponents.DotNetBar.RibbonPanel c_ribbonPanelWork;
		private DevComponents.DotNetBar.RibbonBar ribbonBarSearch;
		private DevComponents.DotNetBar.ButtonItem c_ButtonItemSearchInAll;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemSearchInDirectory;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemSearchInIssue;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarNew;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewTask;
		private DevComponents.DotNetBar.ItemContainer c_itemContainerNewSmall;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewMail;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewAppointment;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewContact;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewWord;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewExcel;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemNewPowerPoint;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarAddToOP;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemAddLink;
		private DevComponents.DotNetBar.ControlContainerItem c_controlContainerItemAddLink;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarIssue;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemIssueNew;
		private DevComponents.DotNetBar.ControlContainerItem c_controlContainerItemIssueTypeSelection;
		private ElvaNex.UserControlIssueTypeSelection c_userControlIssueTypeSelect;
		private DevComponents.DotNetBar.ItemContainer c_itemContainerIssue;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemArchiveIssue;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemDeArchiveIssue;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemIssueDelete;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarFolder;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemFolderNew;
		private DevComponents.DotNetBar.ItemContainer c_itemContainerHelp;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemFolderToArchive;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemFolderFromArchive;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemFolderDelete;
		private DevComponents.DotNetBar.RibbonPanel c_ribbonPanelConfiguration;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarLanguage;
		private DevComponents.DotNetBar.ComboBoxItem c_comboBoxItemLanguage;
		private DevComponents.Editors.ComboItem c_comboItemGerman;
		private DevComponents.Editors.ComboItem c_comboItemEnglish;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarImport;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemImportDirectory;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemImportOutlook;
		private DevComponents.DotNetBar.RibbonBar c_ribbonBarSettings;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemTechnicalSettings;
		private DevComponents.DotNetBar.ButtonItem c_ButtonItemSettingsBehaviour;
		private DevComponents.DotNetBar.Office2007StartButton c_office2007StartButton;
		private DevComponents.DotNetBar.ItemContainer itemContainer1;
		private DevComponents.DotNetBar.ItemContainer itemContainer2;
		private DevComponents.DotNetBar.ItemContainer itemContainer3;
		private DevComponents.DotNetBar.GalleryContainer c_galleryContainer;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStartHelp;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStartHelpOnline;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStartSupport;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStartDRQ;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemAbout;
		private DevComponents.DotNetBar.ItemContainer itemContainer4;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemExit;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStyle;
		private DevComponents.DotNetBar.ButtonItem c_ButtonItemStyle2007Blue;
		private DevComponents.DotNetBar.ButtonItem c_ButtonItemStyle2007Black;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStyle2007Silver;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStyle2010Silver;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStyleVista;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemStyleWindows7;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemHelp;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemOfflineHelp;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemOnlineHelp;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemSupport;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemDRQ;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemInfo;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemUndo;
		private DevComponents.DotNetBar.ControlContainerItem c_controlContainerItemUndo;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemRedo;
		private DevComponents.DotNetBar.ControlContainerItem c_controlContainerItemRedo;
		private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
		private DevComponents.DotNetBar.ButtonX c_buttonXAddLinkOK;
		private DevComponents.DotNetBar.ButtonX c_buttonXAddLinkCancel;
		private DevComponents.DotNetBar.ButtonX c_buttonXAddLinkOptions;
		private DevComponents.DotNetBar.ItemContainer itemContainer5;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemAddLinkSmall;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemAddLinktoUnassigned;
		private DevComponents.DotNetBar.DotNetBarManager c_dotNetBarManager;
		private DevComponents.DotNetBar.DockSite c_dockSiteBottom;
		private DevComponents.DotNetBar.DockSite dockSite1;
		private DevComponents.DotNetBar.Bar c_barFill;
		private DevComponents.DotNetBar.PanelEx c_panelExMain;
		private DevComponents.DotNetBar.PanelEx c_panelExAddLink;
		private DevComponents.DotNetBar.LabelX labelX1;
		private System.Windows.Forms.ListBox lstItems;
		private DevComponents.DotNetBar.PanelEx c_panelExHeader;
		private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXIssueName;
		private DevComponents.DotNetBar.LabelX c_labelXIssueName;
		private DevComponents.DotNetBar.DockSite c_dockSiteLeft;
		private DevComponents.DotNetBar.Bar c_barIssueSelection;
		private DevComponents.DotNetBar.PanelDockContainer c_panelDockContainerIssueSelection;
		private DevComponents.DotNetBar.PanelDockContainer c_panelDockContainerTaskBar;
		private DevComponents.DotNetBar.PanelDockContainer c_panelDockContainerSearchResult;
		private DevComponents.DotNetBar.DockContainerItem c_dockContainerItemIssueSelection;
		private DevComponents.DotNetBar.DockContainerItem c_dockContainerItemTaskBar;
		private DevComponents.DotNetBar.DockContainerItem c_dockContainerItemSearch;
		private DevComponents.DotNetBar.DockSite c_dockSiteRight;
		private DevComponents.DotNetBar.DockSite c_dockSiteToolbarBottom;
		private DevComponents.DotNetBar.DockSite c_dockSiteToolbarLeft;
		private DevComponents.DotNetBar.DockSite c_dockSiteToolbarRight;
		private DevComponents.DotNetBar.DockSite c_dockSiteToolbarTop;
		private DevComponents.DotNetBar.DockSite c_dockSiteTop;
		private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
		private System.Windows.Forms.ImageList c_ImageList16;
		private DevComponents.DotNetBar.StyleManager c_styleManager;
		private ElvaNex.UserControlTaskBar c_userControlTaskBar;

		#endregion

		#region State fields

		private UserControlIssueSelection c_userControlIssueSelection;
		private UserControlSearchResult c_UserControlSearchResult;
		// Nothing else creates the undo/redo lists; m_InitializationUndo puts them into the QAT drop-downs.
		private UserControlUndoRedo c_userControlUndo = new UserControlUndoRedo(enumUndoRedo.UNDO);
		private UserControlUndoRedo c_userControlRedo = new UserControlUndoRedo(enumUndoRedo.REDO);
		// Debounce of the name box, wired to e_TimerIssueTextChanged_Tick in m_Initialization.
		private System.Windows.Forms.Timer c_TimerIssueTextChanged = new System.Windows.Forms.Timer();
		private System.Windows.Forms.Timer g_TimerActivation;
		private AddToOP c_AddToOp;
		private FormImport c_FormImportFromDirectory;
		private FormSearch c_FormSearch;
		private DevComponents.DotNetBar.DockContainerItem c_LastSelectedDockContainerItem;
		private UserControlTextControl c_Note;

		private Issue gstr_Issue;
		private Dictionary<int, IssueType> glst_IssueType;
		private Dictionary<int, OP_Control> glst_OP_Control;
		private Dictionary<int, OPControl> glst_OPControl = new Dictionary<int, OPControl>();
		private Dictionary<int, OPControl> glst_UniqueOPControl = new Dictionary<int, OPControl>();
		private Dictionary<int, OPControlLinkList> glst_OPControlLinkList = new Dictionary<int, OPControlLinkList>();
		// Links waiting for the next new issue (m_OfficeAddLinkToNew), consumed by m_NewIssueBackGround.
		private List<IssueLink> glst_IssueLinksToAdd;
		// Issue IDs waiting for a new Office document by its kind (m_OfficeNewDocument), until Office reports it.
		private Dictionary<string, int> glst_WaitingOfficeDocuments = new Dictionary<string, int>();

		private int g_IssueTypeID;
		private int g_FolderShown;
		private int g_FolderIDForNewIssueType;
		private int g_IDTextChange;
		private bool g_IgnoreSelection;
		private bool g_IssueNewFromAddToOP;
		private bool g_Restart;
		private string g_FolderText;
		private string g_WorkingMode;
		private IntPtr g_SendingWindow;

		#endregion
	}
}
