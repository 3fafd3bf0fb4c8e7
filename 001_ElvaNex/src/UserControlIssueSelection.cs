/*
 * Shows the user's folders and issues either as a tree or as a flat, sortable list, loading rows
 * through OP_Data and reporting renames, moves, copies, archiving, deletion and selection to the
 * host through events. The host constructs it with an enumParent and then calls
 * m_ShowFoldersAndIssues, which builds only the view that is current. It sets g_TreeIsBuild or
 * g_ListViewIsBuild, and the later update methods (m_AddIssueItem, m_RemoveIssueItem,
 * m_ShowFolder, the rename methods) only touch a view whose flag is set. Tree nodes and list items
 * are named "Folder<ID>" or "Issue<ID>" and carry the integer ID in Tag; most branches tell
 * folders from issues by Name.Contains. Cut, copy and paste place IDs on the clipboard under
 * custom formats, while the choice between move and copy stays in this instance. m_Dispose writes
 * the list of expanded folders back to the user settings.
 */
#region ----- using directives -----

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ValsaRix;
using OPControls;
using op = ValsaRix;
using ColumnHeader = System.Windows.Forms.ColumnHeader;

#endregion

namespace ElvaNex {
    /// <summary>
    /// With enumParent.FolderSelection the control is a folder picker: the toolbar is hidden, no
    /// list columns are created, tree folders are filled without their issues, and the context menu
    /// leaves out the issue, archive, assign and paste entries.
    /// </summary>
    public class UserControlIssueSelection : UserControl {

        #region ----- designer -----

        /// <summary>
        /// Holds components registered with the container; Dispose releases them when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Added last to Controls and docked to fill the whole control.
        /// </summary>
        private ValsaRix.PanelOP c_panelOPIssueSelection;
        private DevComponents.DotNetBar.PanelEx c_panelExHeader;
        private DevComponents.DotNetBar.Bar c_bar;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemViewList;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemSourceActual;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemSourceAll;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemSourceArchive;
        private DevComponents.DotNetBar.PanelEx c_panelExMain;
        /// <summary>
        /// Never shown; it only hosts c_buttonItemIssueSelect, whose popup carries the issue-type
        /// chooser that m_SelectIssueType creates on first use.
        /// </summary>
        private DevComponents.DotNetBar.RibbonBar c_ribbonBarSelectIssueType;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemIssueSelect;
        private DevComponents.DotNetBar.ControlContainerItem c_controlContainerItemIssueTypeSelection;
        /// <summary>
        /// Flat view: one row per issue, Name "Issue&lt;ID&gt;", Tag the issue ID, and subitems 1
        /// to 6 in the order built by m_MakeListViewItem.
        /// </summary>
        private OPControls.OPListView c_listViewIssues;
        /// <summary>
        /// Serves as context menu for both the tree and the list (wired in m_Initialize); the
        /// subitems of c_buttonItemContextMenu are rebuilt on every PopupOpen.
        /// </summary>
        private DevComponents.DotNetBar.ContextMenuBar c_contextMenuBar;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemContextMenu;
        /// <summary>
        /// Hierarchical view; every folder and issue node hangs below c_nodeFolder0, and nodes can
        /// be dragged between folders.
        /// </summary>
        private DevComponents.AdvTree.AdvTree c_advTreeIssues;
        /// <summary>
        /// Root node that stands for folder ID 0; m_Initialize renames it "Folder0" and sets its
        /// Tag to the int 0, so lookups by name and (int)Tag casts work for it like for any folder.
        /// </summary>
        private DevComponents.AdvTree.Node c_nodeFolder0;
        private DevComponents.DotNetBar.ElementStyle c_elementStyleNodesColumnsBG;
        private DevComponents.AdvTree.NodeConnector c_nodeConnector;
        private DevComponents.DotNetBar.ElementStyle c_elementStyleNodes;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemViewTree;
        /// <summary>
        /// Hidden until the host calls m_ShowPin.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem c_buttonItemPin;
        /// <summary>
        /// Search text is capped at 50 characters; Enter here or the start button raises SearchFor.
        /// </summary>
        private DevComponents.DotNetBar.TextBoxItem c_textBoxItemSearch;
        private DevComponents.DotNetBar.ButtonItem c_buttonItemSearchStart;

        /// <summary>
        /// Only releases the designer container; the expanded-folder list is written by m_Dispose
        /// and m_RefreshView, not here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header panel holding the toolbar and a main panel holding the tree, the list,
        /// the hidden issue-type ribbon and the context menu bar, and wires the event handlers.
        /// Both views share the main panel; m_ShowIssueSelectionControl later decides which one is
        /// visible and docked to fill it.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlIssueSelection));
            this.c_panelExHeader = new DevComponents.DotNetBar.PanelEx();
            this.c_bar = new DevComponents.DotNetBar.Bar();
            this.c_buttonItemViewTree = new DevComponents.DotNetBar.ButtonItem();
            this.c_buttonItemViewList = new DevComponents.DotNetBar.ButtonItem();
            this.c_buttonItemSourceActual = new DevComponents.DotNetBar.ButtonItem();
            this.c_buttonItemSourceAll = new DevComponents.DotNetBar.ButtonItem();
            this.c_buttonItemSourceArchive = new DevComponents.DotNetBar.ButtonItem();
            this.c_textBoxItemSearch = new DevComponents.DotNetBar.TextBoxItem();
            this.c_buttonItemSearchStart = new DevComponents.DotNetBar.ButtonItem();
            this.c_buttonItemPin = new DevComponents.DotNetBar.ButtonItem();
            this.c_panelExMain = new DevComponents.DotNetBar.PanelEx();
            this.c_ribbonBarSelectIssueType = new DevComponents.DotNetBar.RibbonBar();
            this.c_buttonItemIssueSelect = new DevComponents.DotNetBar.ButtonItem();
            this.c_controlContainerItemIssueTypeSelection = new DevComponents.DotNetBar.ControlContainerItem();
            this.c_listViewIssues = new OPControls.OPListView();
            this.c_contextMenuBar = new DevComponents.DotNetBar.ContextMenuBar();
            this.c_buttonItemContextMenu = new DevComponents.DotNetBar.ButtonItem();
            this.c_advTreeIssues = new DevComponents.AdvTree.AdvTree();
            this.c_nodeFolder0 = new DevComponents.AdvTree.Node();
            this.c_elementStyleNodesColumnsBG = new DevComponents.DotNetBar.ElementStyle();
            this.c_nodeConnector = new DevComponents.AdvTree.NodeConnector();
            this.c_elementStyleNodes = new DevComponents.DotNetBar.ElementStyle();
            this.c_panelOPIssueSelection = new ValsaRix.PanelOP();
            this.c_panelExHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_bar)).BeginInit();
            this.c_panelExMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_contextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_advTreeIssues)).BeginInit();
            this.SuspendLayout();
            // 
            // c_panelExHeader
            // 
            this.c_panelExHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_panelExHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_panelExHeader.Controls.Add(this.c_bar);
            this.c_panelExHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.c_panelExHeader.Location = new System.Drawing.Point(0, 0);
            this.c_panelExHeader.Name = "c_panelExHeader";
            this.c_panelExHeader.Size = new System.Drawing.Size(1079, 32);
            this.c_panelExHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.c_panelExHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_panelExHeader.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_panelExHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.c_panelExHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_panelExHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_panelExHeader.Style.GradientAngle = 90;
            this.c_panelExHeader.TabIndex = 1;
            this.c_panelExHeader.Text = "c_panelExHeader";
            // 
            // c_bar
            // 
            this.c_bar.AccessibleDescription = "DotNetBar Bar (c_bar)";
            this.c_bar.AccessibleName = "DotNetBar Bar";
            this.c_bar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.c_bar.AlwaysDisplayDockTab = true;
            this.c_bar.AutoSyncBarCaption = true;
            this.c_bar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_bar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.c_bar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.c_bar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.c_buttonItemViewTree,
                this.c_buttonItemViewList,
                this.c_buttonItemSourceActual,
                this.c_buttonItemSourceAll,
                this.c_buttonItemSourceArchive,
                this.c_textBoxItemSearch,
                this.c_buttonItemSearchStart,
                this.c_buttonItemPin});
            this.c_bar.Location = new System.Drawing.Point(0, 0);
            this.c_bar.Margin = new System.Windows.Forms.Padding(4);
            this.c_bar.MaximumSize = new System.Drawing.Size(0, 32);
            this.c_bar.MinimumSize = new System.Drawing.Size(0, 32);
            this.c_bar.Name = "c_bar";
            this.c_bar.Size = new System.Drawing.Size(1079, 32);
            this.c_bar.Stretch = true;
            this.c_bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_bar.TabIndex = 1;
            this.c_bar.TabNavigation = true;
            this.c_bar.TabStop = false;
            this.c_bar.WrapItemsDock = true;
            // 
            // c_buttonItemViewTree
            // 
            this.c_buttonItemViewTree.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemViewTree.DisabledImage")));
            this.c_buttonItemViewTree.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemViewTree.Image")));
            this.c_buttonItemViewTree.Name = "c_buttonItemViewTree";
            this.c_buttonItemViewTree.Text = "X: Tree";
            this.c_buttonItemViewTree.Click += new System.EventHandler(this.e_buttonItemViewTree_Click);
            // 
            // c_buttonItemViewList
            // 
            this.c_buttonItemViewList.DisabledImage = ((System.Drawing.Image)(resources.GetObject("c_buttonItemViewList.DisabledImage")));
            this.c_buttonItemViewList.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemViewList.Image")));
            this.c_buttonItemViewList.Name = "c_buttonItemViewList";
            this.c_buttonItemViewList.Text = "buttonItem1";
            this.c_buttonItemViewList.Click += new System.EventHandler(this.e_buttonItemViewList_Click);
            // 
            // c_buttonItemSourceActual
            // 
            this.c_buttonItemSourceActual.BeginGroup = true;
            this.c_buttonItemSourceActual.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSourceActual.Image")));
            this.c_buttonItemSourceActual.Name = "c_buttonItemSourceActual";
            this.c_buttonItemSourceActual.SubItemsExpandWidth = 14;
            this.c_buttonItemSourceActual.Click += new System.EventHandler(this.e_buttonItemSourceActual_Click);
            // 
            // c_buttonItemSourceAll
            // 
            this.c_buttonItemSourceAll.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSourceAll.Image")));
            this.c_buttonItemSourceAll.Name = "c_buttonItemSourceAll";
            this.c_buttonItemSourceAll.Text = "X:All Issues";
            this.c_buttonItemSourceAll.Click += new System.EventHandler(this.e_buttonItemSourceAll_Click);
            // 
            // c_buttonItemSourceArchive
            // 
            this.c_buttonItemSourceArchive.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSourceArchive.Image")));
            this.c_buttonItemSourceArchive.Name = "c_buttonItemSourceArchive";
            this.c_buttonItemSourceArchive.Text = "X: Only Archived Issues";
            this.c_buttonItemSourceArchive.Click += new System.EventHandler(this.e_buttonItemSourceArchive_Click);
            // 
            // c_textBoxItemSearch
            // 
            this.c_textBoxItemSearch.BeginGroup = true;
            this.c_textBoxItemSearch.MaxLength = 50;
            this.c_textBoxItemSearch.Name = "c_textBoxItemSearch";
            this.c_textBoxItemSearch.TextBoxWidth = 150;
            this.c_textBoxItemSearch.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.c_textBoxItemSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c_textBoxItemSearch_KeyDown);
            // 
            // c_buttonItemSearchStart
            // 
            this.c_buttonItemSearchStart.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSearchStart.Image")));
            this.c_buttonItemSearchStart.Name = "c_buttonItemSearchStart";
            this.c_buttonItemSearchStart.Text = "buttonItem1";
            this.c_buttonItemSearchStart.Click += new System.EventHandler(this.e_buttonItemSearchStart_Click);
            // 
            // c_buttonItemPin
            // 
            this.c_buttonItemPin.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemPin.Image")));
            this.c_buttonItemPin.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.c_buttonItemPin.Name = "c_buttonItemPin";
            this.c_buttonItemPin.Visible = false;
            this.c_buttonItemPin.Click += new System.EventHandler(this.e_buttonItemPin_Click);
            // 
            // c_panelExMain
            // 
            this.c_panelExMain.AllowDrop = true;
            this.c_panelExMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_panelExMain.Controls.Add(this.c_ribbonBarSelectIssueType);
            this.c_panelExMain.Controls.Add(this.c_listViewIssues);
            this.c_panelExMain.Controls.Add(this.c_contextMenuBar);
            this.c_panelExMain.Controls.Add(this.c_advTreeIssues);
            this.c_panelExMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_panelExMain.Location = new System.Drawing.Point(0, 32);
            this.c_panelExMain.Margin = new System.Windows.Forms.Padding(4);
            this.c_panelExMain.Name = "c_panelExMain";
            this.c_panelExMain.Size = new System.Drawing.Size(1079, 878);
            this.c_panelExMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.c_panelExMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_panelExMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_panelExMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.c_panelExMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_panelExMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_panelExMain.Style.GradientAngle = 90;
            this.c_panelExMain.TabIndex = 4;
            // 
            // c_ribbonBarSelectIssueType
            // 
            this.c_ribbonBarSelectIssueType.AutoOverflowEnabled = true;
            this.c_ribbonBarSelectIssueType.BackgroundMouseOverStyle.Class = "";
            this.c_ribbonBarSelectIssueType.BackgroundStyle.Class = "";
            this.c_ribbonBarSelectIssueType.ContainerControlProcessDialogKey = true;
            this.c_ribbonBarSelectIssueType.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.c_buttonItemIssueSelect});
            this.c_ribbonBarSelectIssueType.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.c_ribbonBarSelectIssueType.Location = new System.Drawing.Point(529, 20);
            this.c_ribbonBarSelectIssueType.Margin = new System.Windows.Forms.Padding(4);
            this.c_ribbonBarSelectIssueType.Name = "c_ribbonBarSelectIssueType";
            this.c_ribbonBarSelectIssueType.Size = new System.Drawing.Size(179, 105);
            this.c_ribbonBarSelectIssueType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_ribbonBarSelectIssueType.TabIndex = 2;
            this.c_ribbonBarSelectIssueType.Text = "Never Visible";
            this.c_ribbonBarSelectIssueType.TitleStyle.Class = "";
            this.c_ribbonBarSelectIssueType.TitleStyleMouseOver.Class = "";
            this.c_ribbonBarSelectIssueType.Visible = false;
            // 
            // c_buttonItemIssueSelect
            // 
            this.c_buttonItemIssueSelect.Name = "c_buttonItemIssueSelect";
            this.c_buttonItemIssueSelect.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.c_controlContainerItemIssueTypeSelection});
            this.c_buttonItemIssueSelect.SubItemsExpandWidth = 14;
            this.c_buttonItemIssueSelect.Text = "IssueSelection";
            // 
            // c_controlContainerItemIssueTypeSelection
            // 
            this.c_controlContainerItemIssueTypeSelection.AllowItemResize = true;
            this.c_controlContainerItemIssueTypeSelection.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.c_controlContainerItemIssueTypeSelection.Name = "c_controlContainerItemIssueTypeSelection";
            this.c_controlContainerItemIssueTypeSelection.Text = "c_controlContainerItemIssueTypeSelection";
            // 
            // c_listViewIssues
            // 
            this.c_listViewIssues.AllowColumnReorder = true;
            this.c_listViewIssues.AllowDrop = true;
            this.c_listViewIssues.Border.Class = "ListViewBorder";
            this.c_listViewIssues.FullRowSelect = true;
            this.c_listViewIssues.Location = new System.Drawing.Point(0, 0);
            this.c_listViewIssues.Margin = new System.Windows.Forms.Padding(4);
            this.c_listViewIssues.Name = "c_listViewIssues";
            this.c_listViewIssues.Size = new System.Drawing.Size(947, 379);
            this.c_listViewIssues.TabIndex = 1;
            this.c_listViewIssues.ToolTipSubItem = ValsaRix.enumToolTipSubItem.None;
            this.c_listViewIssues.UseCompatibleStateImageBehavior = false;
            this.c_listViewIssues.View = System.Windows.Forms.View.Details;
            this.c_listViewIssues.SelectionChanged += new OPControls.OPListView.delegateSelectionChanged(this.e_listViewIssues_SelectionChanged);
            this.c_listViewIssues.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.e_listViewIssues_AfterLabelEdit);
            this.c_listViewIssues.DragOver += new System.Windows.Forms.DragEventHandler(this.e_listViewIssues_DragOver);
            this.c_listViewIssues.DragDrop += new System.Windows.Forms.DragEventHandler(this.e_listViewIssues_DragDrop);
            this.c_listViewIssues.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.e_listViewIssues_ColumnClick);
            this.c_listViewIssues.Leave += new System.EventHandler(this.e_listViewIssues_Leave);
            this.c_listViewIssues.DragEnter += new System.Windows.Forms.DragEventHandler(this.e_listViewIssues_DragEnter);
            this.c_listViewIssues.DragLeave += new System.EventHandler(this.e_listViewIssues_DragLeave);
            // 
            // c_contextMenuBar
            // 
            this.c_contextMenuBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.c_contextMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.c_buttonItemContextMenu});
            this.c_contextMenuBar.Location = new System.Drawing.Point(861, 482);
            this.c_contextMenuBar.Margin = new System.Windows.Forms.Padding(4);
            this.c_contextMenuBar.Name = "c_contextMenuBar";
            this.c_contextMenuBar.Size = new System.Drawing.Size(151, 29);
            this.c_contextMenuBar.Stretch = true;
            this.c_contextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_contextMenuBar.TabIndex = 0;
            this.c_contextMenuBar.TabStop = false;
            this.c_contextMenuBar.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.e_contextMenuBar_PopupOpen);
            // 
            // c_buttonItemContextMenu
            // 
            this.c_buttonItemContextMenu.AutoExpandOnClick = true;
            this.c_buttonItemContextMenu.Name = "c_buttonItemContextMenu";
            this.c_buttonItemContextMenu.Text = "buttonItem1";
            // 
            // c_advTreeIssues
            // 
            this.c_advTreeIssues.AllowDrop = true;
            this.c_advTreeIssues.BackColor = System.Drawing.SystemColors.Window;
            this.c_advTreeIssues.BackgroundStyle.Class = "TreeBorderKey";
            this.c_advTreeIssues.CellEdit = true;
            this.c_advTreeIssues.DoubleClickTogglesNode = false;
            this.c_advTreeIssues.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.c_advTreeIssues.ExpandWidth = 14;
            this.c_advTreeIssues.GridColumnLines = false;
            this.c_advTreeIssues.HotTracking = true;
            this.c_advTreeIssues.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.c_advTreeIssues.Location = new System.Drawing.Point(23, 387);
            this.c_advTreeIssues.Margin = new System.Windows.Forms.Padding(4);
            this.c_advTreeIssues.Name = "c_advTreeIssues";
            this.c_advTreeIssues.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
                this.c_nodeFolder0});
            this.c_advTreeIssues.NodesColumnsBackgroundStyle = this.c_elementStyleNodesColumnsBG;
            this.c_advTreeIssues.NodesConnector = this.c_nodeConnector;
            this.c_advTreeIssues.NodeStyle = this.c_elementStyleNodes;
            this.c_advTreeIssues.PathSeparator = ";";
            this.c_advTreeIssues.Size = new System.Drawing.Size(798, 796);
            this.c_advTreeIssues.Styles.Add(this.c_elementStyleNodes);
            this.c_advTreeIssues.Styles.Add(this.c_elementStyleNodesColumnsBG);
            this.c_advTreeIssues.TabIndex = 0;
            this.c_advTreeIssues.Tag = "0";
            this.c_advTreeIssues.Text = "advTree1";
            this.c_advTreeIssues.Click += new System.EventHandler(this.c_advTreeIssues_Click);
            this.c_advTreeIssues.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.e_advTreeIssues_AfterNodeDrop);
            this.c_advTreeIssues.DragLeave += new System.EventHandler(this.e_advTreeIssues_DragLeave);
            this.c_advTreeIssues.DoubleClick += new System.EventHandler(this.e_advTreeIssues_DoubleClick);
            this.c_advTreeIssues.SelectionChanged += new System.EventHandler(this.e_advTreeIssues_SelectionChanged);
            this.c_advTreeIssues.DragOver += new System.Windows.Forms.DragEventHandler(this.e_advTreeIssues_DragOver);
            this.c_advTreeIssues.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.e_advTreeIssues_BeforeNodeDrop);
            this.c_advTreeIssues.DragDrop += new System.Windows.Forms.DragEventHandler(this.e_advTreeIssues_DragDrop);
            this.c_advTreeIssues.CellEditEnding += new DevComponents.AdvTree.CellEditEventHandler(this.e_advTreeIssues_CellEditEnding);
            this.c_advTreeIssues.DragEnter += new System.Windows.Forms.DragEventHandler(this.e_advTreeIssues_DragEnter);
            // 
            // c_nodeFolder0
            // 
            this.c_nodeFolder0.DragDropEnabled = false;
            this.c_nodeFolder0.Editable = false;
            this.c_nodeFolder0.Name = "c_nodeFolder0";
            this.c_nodeFolder0.TagString = "0";
            this.c_nodeFolder0.Text = "ElvaNex";
            // 
            // c_elementStyleNodesColumnsBG
            // 
            this.c_elementStyleNodesColumnsBG.Class = "";
            this.c_elementStyleNodesColumnsBG.Name = "c_elementStyleNodesColumnsBG";
            // 
            // c_nodeConnector
            // 
            this.c_nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
            this.c_nodeConnector.LineWidth = 0;
            // 
            // c_elementStyleNodes
            // 
            this.c_elementStyleNodes.Class = "";
            this.c_elementStyleNodes.Name = "c_elementStyleNodes";
            this.c_elementStyleNodes.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // c_panelOPIssueSelection
            // 
            this.c_panelOPIssueSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_panelOPIssueSelection.Location = new System.Drawing.Point(0, 0);
            this.c_panelOPIssueSelection.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.c_panelOPIssueSelection.Name = "c_panelOPIssueSelection";
            this.c_panelOPIssueSelection.Size = new System.Drawing.Size(1079, 910);
            this.c_panelOPIssueSelection.TabIndex = 0;
            // 
            // UserControlIssueSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_panelExMain);
            this.Controls.Add(this.c_panelExHeader);
            this.Controls.Add(this.c_panelOPIssueSelection);
            this.Name = "UserControlIssueSelection";
            this.Size = new System.Drawing.Size(1079, 910);
            this.c_panelExHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_bar)).EndInit();
            this.c_panelExMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_contextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_advTreeIssues)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region ----- fields, events and properties -----

        /// <summary>
        /// Issue types by ID as handed to m_ShowFoldersAndIssues; kept for rebuilds, for the
        /// assignment chooser, and as the lookup in m_TreeAndListDragDrop, where the indexer throws
        /// if the issue's type ID is not a key. It is null until m_ShowFoldersAndIssues runs.
        /// </summary>
        private Dictionary<int, op.IssueType> glst_IssueTypes;
        /// <summary>
        /// The view shown now; read from the user settings per enumParent, forced to Tree for the
        /// folder picker.
        /// </summary>
        private enumSelectionView g_SelectionView;
        /// <summary>
        /// True once the list holds rows; cleared by m_RefreshView so that a later switch to the
        /// list builds it again.
        /// </summary>
        private bool g_ListViewIsBuild;
        /// <summary>
        /// True once the tree holds nodes. While it is false, m_ShowOneFolder expands folders named
        /// in g_OpenFolders, so the saved expansion is applied only during a fresh build.
        /// </summary>
        private bool g_TreeIsBuild;
        private int g_Column;
        /// <summary>
        /// Pending delay object for list selection; non-null means one delay is running, and its
        /// end calls m_ListViewSelectionChanged.
        /// </summary>
        private OPRetard g_OPRetard;
        /// <summary>
        /// Set when a delay starts and cleared when it ends.
        /// </summary>
        private bool g_ListViewSelectionStopped;
        /// <summary>
        /// Tree node currently highlighted under an external drag; its style is reset when the
        /// cursor moves on, leaves or drops.
        /// </summary>
        private Node g_NodeDragOver;
        /// <summary>
        /// List row currently tinted under an external drag; reset to g_ColorNotSelected when the
        /// cursor leaves it.
        /// </summary>
        private ListViewItem g_ListViewItemDragOver;
        /// <summary>
        /// Whether the last cut or copy of this instance was a cut; m_PasteIssue and m_PasteFolder
        /// read it to choose between moving and copying, whatever the clipboard holds.
        /// </summary>
        private enumCutOrCopy g_LastCutOrCopy;
        /// <summary>
        /// Context this control is hosted in; it also forms part of the user-setting keys ("View"
        /// plus the enum name, and the Area of the OpenNodes setting).
        /// </summary>
        private enumParent g_Parent;
        /// <summary>
        /// Index of the list column the list is sorted by, persisted as "SortColumn";
        /// m_SortListView indexes Columns with it, so it must lie between 0 and 6.
        /// </summary>
        private int g_SortIndex;
        /// <summary>
        /// Set around changes the code makes to the tree itself (selecting, sorting, truncating
        /// edited text) so that the resulting events do not reach m_SelectionChanged or a second
        /// rename.
        /// </summary>
        private bool g_IgnoreSelectionChange;
        private bool g_Pinned;
        /// <summary>
        /// Only stored and returned through pr_NewIssueToSelect in this class.
        /// </summary>
        private int g_NewIssueToSelect;
        /// <summary>
        /// Folder node of the last single selection, or the parent folder of a single selected
        /// issue; null after a multi or empty selection.
        /// </summary>
        public Node c_SelectedFolderNode;
        /// <summary>
        /// Node of the last single selected issue; m_RemoveIssueItem and m_ChangeIssueImage use it
        /// as a shortcut before searching the tree.
        /// </summary>
        public Node c_SelectedIssueNode;
        /// <summary>
        /// Row of the last single list selection; it keeps its value while more than one row is
        /// selected.
        /// </summary>
        public ListViewItem c_SelectedListViewItem;
        /// <summary>
        /// Which issues the views load: current ones only, all, or the archive view; changed
        /// through pr_IssueSource.
        /// </summary>
        private enumIssueSource g_IssueSource;

        /// <summary>
        /// Filled in m_GetText with keys 0 to 5, where 0 maps to an empty string.
        /// </summary>
        private Dictionary<int, string> glst_Priorities = new Dictionary<int, string>();
        private Dictionary<int, string> glst_Urgencies = new Dictionary<int, string>();
        /// <summary>
        /// Cache of issue type names by ID, filled on first use by m_MakeListViewItem; entries are
        /// only added.
        /// </summary>
        private Dictionary<int, string> glst_IssueTypeNames = new Dictionary<int, string>();
        /// <summary>
        /// Cache of full folder paths by folder ID, filled by m_GetFolderText; entries are only
        /// added, never replaced.
        /// </summary>
        private Dictionary<int, string> glst_Folders = new Dictionary<int, string>();
        private SortOrder g_ListViewSortOrder = SortOrder.Ascending;
        private List<ListViewItem> g_lstSelectedItems = new List<ListViewItem>();
        /// <summary>
        /// The three colours come from the Office 2007 colour table in
        /// m_GetListViewBackgroundColor; g_ColorNotSelected restores a row after a drag highlight.
        /// </summary>
        private Color g_ColorSelected = default(Color);
        private Color g_ColorNotSelected = default(Color);
        private Color g_ColorDragOver = default(Color);
        /// <summary>
        /// Time the drag cursor reached the current node or row; set to MaxValue after the
        /// two-second hover action fires, so that Now minus it is negative and the action does not
        /// fire again on the same target.
        /// </summary>
        private DateTime g_FirstDragOverOnThisItem = DateTime.MinValue;
        /// <summary>
        /// Semicolon-terminated IDs of folders that were expanded, read from the OpenNodes user
        /// setting before a tree build.
        /// </summary>
        private string g_OpenFolders = "";
        /// <summary>
        /// Column header that carries the sort arrow; m_SortListView clears its image before moving
        /// the arrow to the new sort column.
        /// </summary>
        private ColumnHeader g_ColumnHeaderSortField = new ColumnHeader();
        private List<Node> glst_NodesToRemove = new List<Node>();
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
        /// <summary>
        /// Set to g_Parent just before this instance raises FolderRenamed or IssueRenamed. The
        /// rename methods select and reveal the renamed node only when it still equals g_Parent and
        /// then reset it to None, so only the instance that started a rename moves its selection.
        /// </summary>
        public enumParent g_RenamedBy = enumParent.None;
        /// <summary>
        /// IDs of the selected issues, cleared and refilled on every handled selection change;
        /// folders are not included.
        /// </summary>
        private List<int> g_lstSelectedIssues = new List<int>();

        /// <summary>
        /// FolderRenamed, IssueRenamed, NotRenamed, ViewChanged, SearchFor and FolderSelected are
        /// raised only after a null check; the other events are invoked directly, so the host
        /// subscribes to them before the actions that raise them can run.
        /// </summary>
        public event delegateSelectionChanged SelectionChanged;
        public event delegateLinksAdded LinksAdded;
        public event delegateNewIssue NewIssue;
        public event delegateDeleteIssue DeleteIssue;
        public event delegateFolderRemove FolderRemove;
        public event delegateFolderAdd FolderAdd;
        public event delegateFolderRenamed FolderRenamed;
        public event delegateArchiveFolder ArchiveFolder;
        public event delegateDeArchiveFolder DeArchiveFolder;
        public event delegateArchiveIssue ArchiveIssue;
        public event delegateDeArchiveIssue DeArchiveIssue;
        public event delegateIssueCopied IssueCopied;
        public event delegateIssueMoved IssueMoved;
        public event delegateFolderCopied FolderCopied;
        public event delegateFolderMoved FolderMoved;
        public event delegateViewChanged ViewChanged;
        public event delegateFolderSelected FolderSelected;
        public event delegateIssueRenamed IssueRenamed;
        public event delegatePinned Pinned;
        public event delegateSearchFor SearchFor;
        public event delegateNotRenamed NotRenamed;

        public int pr_NewIssueToSelect {
            get {
                return g_NewIssueToSelect;
            }
            set {
                g_NewIssueToSelect = value;
            }
        }

        /// <summary>
        /// ID of c_SelectedFolderNode, or 0 when none; the cast needs the node's Tag to hold a
        /// boxed int, which every folder node made here has.
        /// </summary>
        public int pr_SelectedNode {
            get {
                if (c_SelectedFolderNode == null) {
                    return 0;
                }
                return (int)c_SelectedFolderNode.Tag;
            }
        }

        public enumSelectionView pr_SelectionView {
            get {
                return g_SelectionView;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy; it changes on the next selection change, which is why
        /// the Ctrl+C and Ctrl+X paths copy it before storing it.
        /// </summary>
        public List<int> pr_SelectedIssues {
            get {
                return g_lstSelectedIssues;
            }
        }

        /// <summary>
        /// Folder that the current tree selection belongs to; always 0 in list view. Example: with
        /// issues 12 and 13 selected inside folder 7, the first branch fails (two nodes) and the
        /// second returns 7, the Tag of the first node's parent.
        /// </summary>
        public int pr_SelectedFolder {
            get {
                if (pr_SelectionView == enumSelectionView.Tree) {
                    // A single selected folder other than the root counts as the folder itself.
                    if (c_advTreeIssues.SelectedNodes.Count == 1 && c_advTreeIssues.SelectedNode.Name.Contains("Folder") && (int)c_advTreeIssues.SelectedNode.Tag > 0) {
                        return (int)c_advTreeIssues.SelectedNode.Tag;
                    }
                    // Otherwise the parent of the first selected node; for the root selected alone
                    // the parent is null and 0 is returned.
                    if (c_advTreeIssues.SelectedNodes.Count > 0 && c_advTreeIssues.SelectedNodes[0].Parent != null) {
                        return (int)c_advTreeIssues.SelectedNodes[0].Parent.Tag;
                    }
                    return 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Tree view: nothing selected or only the root gives Nothing, one non-root folder gives
        /// Folder, more than one node gives Issues even if folders are among them, and one issue
        /// gives Issue. List view counts the selected issue IDs instead.
        /// </summary>
        public enumSelection pr_Selection {
            get {
                if (pr_SelectionView == enumSelectionView.Tree) {
                    if (c_advTreeIssues.SelectedNodes.Count == 0) {
                        return enumSelection.Nothing;
                    }
                    if (c_advTreeIssues.SelectedNodes.Count == 1 && c_advTreeIssues.SelectedNode.Name.Contains("Folder")) {
                        if ((int)c_advTreeIssues.SelectedNode.Tag > 0) {
                            return enumSelection.Folder;
                        }
                        return enumSelection.Nothing;
                    }
                    if (c_advTreeIssues.SelectedNodes.Count > 1) {
                        return enumSelection.Issues;
                    }
                    return enumSelection.Issue;
                }
                // In list view only issues can be selected, so the count decides: 0 Nothing, 1
                // Issue, 2 or more Issues.
                switch (g_lstSelectedIssues.Count) {
                    case 0:
                        return enumSelection.Nothing;
                    case 1:
                        return enumSelection.Issue;
                    default:
                        return enumSelection.Issues;
                }
            }
        }

        public int pr_SelectionCount {
            get {
                return g_lstSelectedIssues.Count;
            }
        }

        /// <summary>
        /// ID of c_SelectedIssueNode, or 0 when none.
        /// </summary>
        public int pr_SelectedIssueNode {
            get {
                if (c_SelectedIssueNode == null) {
                    return 0;
                }
                return (int)c_SelectedIssueNode.Tag;
            }
        }

        /// <summary>
        /// The setter disables the button of the chosen source, enables the other two and asks
        /// m_RefreshNodes to rebuild; the source buttons then also call m_RefreshView themselves.
        /// </summary>
        public enumIssueSource pr_IssueSource {
            get {
                return g_IssueSource;
            }
            set {
                g_IssueSource = value;
                switch (g_IssueSource) {
                    case enumIssueSource.ActualIssues:
                        c_buttonItemSourceAll.Enabled = true;
                        c_buttonItemSourceActual.Enabled = false;
                        c_buttonItemSourceArchive.Enabled = true;
                        break;
                    case enumIssueSource.All:
                        c_buttonItemSourceAll.Enabled = false;
                        c_buttonItemSourceActual.Enabled = true;
                        c_buttonItemSourceArchive.Enabled = true;
                        break;
                    case enumIssueSource.Archive:
                        c_buttonItemSourceAll.Enabled = true;
                        c_buttonItemSourceActual.Enabled = true;
                        c_buttonItemSourceArchive.Enabled = false;
                        break;
                }
                // m_RefreshNodes rebuilds only when the tree's top level holds at least two nodes;
                // with only the root there, this call changes nothing.
                m_RefreshNodes();
            }
        }

        #endregion
        
        #region ----- constructor -----
        
        /// <summary>
        /// The control stays hidden while it is set up; g_Parent is stored before m_Initialize
        /// because almost every step there reads it, and InitializeComponent must run first so the
        /// controls exist.
        /// </summary>
        public UserControlIssueSelection(enumParent p_Parent) {
            this.Hide();
            g_Parent = p_Parent;
            InitializeComponent();

            m_Initialize();
            this.Show();
        }

        /// <summary>
        /// Order matters: m_GetLastSelection sets g_SelectionView before
        /// m_ShowIssueSelectionControl reads it, and m_InitListView creates the columns that
        /// m_SetColumnProperties then renames and sizes. In the folder picker no columns exist, so
        /// the column loop does nothing and only the sort settings are read.
        /// </summary>
        private void m_Initialize() {
            if (g_Parent == enumParent.FolderSelection) {
                c_bar.Hide();
            } else {
                m_InitListView();
            }

            // The designer gave the root a string TagString; here it gets the name pattern and an
            // int Tag so that "Folder" + 0 lookups and (int)Tag casts treat it like other folders.
            this.c_nodeFolder0.Name = "Folder0";
            this.c_nodeFolder0.Tag = 0;
            this.c_nodeFolder0.Expanded = true;
            m_GetText();
            m_GetLastSelection();
            m_ShowIssueSelectionControl();
            m_SetColumnProperties();
            m_GetListViewBackgroundColor();
            // Both views share one menu item; what it contains is decided when it opens, in
            // e_contextMenuBar_PopupOpen.
            c_contextMenuBar.SetContextMenuEx(c_advTreeIssues, c_buttonItemContextMenu);
            c_contextMenuBar.SetContextMenuEx(c_listViewIssues, c_buttonItemContextMenu);
            // Keyboard shortcuts are wired on the tree only.
            c_advTreeIssues.KeyDown += new KeyEventHandler(e_UserControlIssueSelection_KeyDown);
        }

        /// <summary>
        /// Ctrl+C and Ctrl+X act on the folder when exactly one non-root folder is selected in the
        /// tree, otherwise on the selected issues if there are any; Ctrl+V needs a single non-root
        /// folder as target. Other keys fall through with no effect.
        /// </summary>
        private void e_UserControlIssueSelection_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyData) {
                case Keys.C | Keys.Control:
                    if (pr_SelectionView == enumSelectionView.Tree && c_advTreeIssues.SelectedNodes.Count == 1 && c_advTreeIssues.SelectedNode.Name.Contains("Folder") && ((int)(c_advTreeIssues.SelectedNode.Tag) > 0)) {
                        m_CutOrCopyFolder((int)(c_advTreeIssues.SelectedNode.Tag), enumCutOrCopy.Copy);
                    } else {
                        if (pr_SelectedIssues.Count > 0) {
                            // A new list is stored because pr_SelectedIssues is cleared and
                            // refilled on every selection change.
                            m_CutOrCopyIssue(new List<int>(pr_SelectedIssues), enumCutOrCopy.Copy);
                        }
                    }
                    break;
                case Keys.X | Keys.Control:
                    if (pr_SelectionView == enumSelectionView.Tree && c_advTreeIssues.SelectedNodes.Count == 1 && c_advTreeIssues.SelectedNode.Name.Contains("Folder") && ((int)(c_advTreeIssues.SelectedNode.Tag) > 0)) {
                        m_CutOrCopyFolder((int)(c_advTreeIssues.SelectedNode.Tag), enumCutOrCopy.Cut);
                    } else {
                        if (pr_SelectedIssues.Count > 0) {
                            m_CutOrCopyIssue(new List<int>(pr_SelectedIssues), enumCutOrCopy.Cut);
                        }
                    }
                    break;
                // Paste goes into the selected folder; when both formats could match, the folder
                // format is checked first and wins.
                case Keys.V | Keys.Control:
                    if (pr_SelectionView == enumSelectionView.Tree && c_advTreeIssues.SelectedNodes.Count == 1 && c_advTreeIssues.SelectedNode.Name.Contains("Folder") && ((int)(c_advTreeIssues.SelectedNode.Tag) > 0)) {
                        if (System.Windows.Forms.Clipboard.ContainsData("ElvaNexFolder")) {
                            m_PasteFolder((int)(c_advTreeIssues.SelectedNode.Tag));
                        } else {
                            if (System.Windows.Forms.Clipboard.ContainsData("ElvaNexIssue")) {
                                m_PasteIssue((int)(c_advTreeIssues.SelectedNode.Tag));
                            }
                        }
                    }
                    break;
            }
        }
        
        /// <summary>
        /// For a hosted view the setting key is "View" followed by the enum name of g_Parent, so
        /// each host remembers its own view; the folder picker has no list columns and always uses
        /// the tree.
        /// </summary>
        private void m_GetLastSelection() {
            if (g_Parent == enumParent.FolderSelection) {
                this.g_SelectionView = enumSelectionView.Tree;
            } else {
                string l_App = Convert.ToString(g_Parent);
                this.g_SelectionView = (enumSelectionView)op.ValsaRix.GetUserSettingInt("IssueSelection", "View" + l_App);
            }
        }
        /// <summary>
        /// A new Office2007Renderer is created only to read its colour table: selection background
        /// start, column background start (used to clear a drag highlight) and column background
        /// end.
        /// </summary>
        private void m_GetListViewBackgroundColor() {
            Office2007Renderer l_Office2007Renderer = new Office2007Renderer();
            Office2007ColorTable l_Office2007ColorTable = l_Office2007Renderer.ColorTable;
            g_ColorSelected = l_Office2007ColorTable.ListViewEx.SelectionBackground.Start;
            g_ColorNotSelected = l_Office2007ColorTable.ListViewEx.ColumnBackground.Start;
            g_ColorDragOver = l_Office2007ColorTable.ListViewEx.ColumnBackground.End;
        }
        /// <summary>
        /// Both tables map 0 to an empty string and 1 to 5 to texts from the "ITD" section, keyed
        /// "ContPrio1".."ContPrio5" and "ItemUrg1".."ItemUrg5". Calling this twice would throw on
        /// the duplicate key 0, so it runs once from m_Initialize.
        /// </summary>
        private void m_GetText() {
            glst_Priorities.Add(0, "");
            for (int l_Index = 1; l_Index <= 5; l_Index++) {
                glst_Priorities.Add(l_Index, op.OP_Data.GetText("ITD", "ContPrio" + Convert.ToString(l_Index)));
            }

            glst_Urgencies.Add(0, "");
            for (int l_Index = 1; l_Index <= 5; l_Index++) {
                glst_Urgencies.Add(l_Index, op.OP_Data.GetText("ITD", "ItemUrg" + Convert.ToString(l_Index)));
            }
        }

        /// <summary>
        /// Width and display position are restored only when the setting exists, so columns keep
        /// the widths from m_InitListView on first use; sort column and order are read without a
        /// found check.
        /// </summary>
        private void m_SetColumnProperties() {
            foreach (ColumnHeader l_ColumnHeader in c_listViewIssues.Columns) {
                l_ColumnHeader.Name = "c_ColumnHeader" + Convert.ToString(l_ColumnHeader.Index);

                bool l_Found;
                int l_Width = op.ValsaRix.GetUserSettingInt("IssueSelection", "ColumnWidth" + Convert.ToString(l_ColumnHeader.Index), out l_Found);
                if (l_Found) {
                    l_ColumnHeader.Width = l_Width;
                }

                int l_DisplayIndex = op.ValsaRix.GetUserSettingInt("IssueSelection", "ColumnIndex" + Convert.ToString(l_ColumnHeader.Index), out l_Found);
                if (l_Found) {
                    l_ColumnHeader.DisplayIndex = l_DisplayIndex;
                }
            }

            g_SortIndex = op.ValsaRix.GetUserSettingInt("IssueSelection", "SortColumn");
            // The stored int is cast to SortOrder (None 0, Ascending 1, Descending 2); the
            // comparer treats anything but Descending as ascending.
            this.g_ListViewSortOrder = (SortOrder)op.ValsaRix.GetUserSettingInt("IssueSelection", "SortOrder");
        }
        /// <summary>
        /// Settings are keyed by the column's creation Index, while DisplayIndex is stored as the
        /// value, so a reordered column goes back to its place by index on the next start.
        /// </summary>
        public void m_SaveColumnProperties() {
            foreach (ColumnHeader l_ColumnHeader in c_listViewIssues.Columns) {
                op.ValsaRix.SetUserSetting("IssueSelection", "ColumnWidth" + l_ColumnHeader.Index, l_ColumnHeader.Width);
                op.ValsaRix.SetUserSetting("IssueSelection", "ColumnIndex" + l_ColumnHeader.Index, l_ColumnHeader.DisplayIndex);
            }
            op.ValsaRix.SetUserSetting("IssueSelection", "SortColumn", g_SortIndex);
            op.ValsaRix.SetUserSetting("IssueSelection", "SortOrder", Convert.ToInt32(g_ListViewSortOrder));
        }
 
        /// <summary>
        /// Exactly one of the two views is visible and docked to fill; the button for the view
        /// already shown is disabled so it cannot be chosen again.
        /// </summary>
        private void m_ShowIssueSelectionControl() {
            if (g_SelectionView == enumSelectionView.Tree) {
                c_listViewIssues.Hide();
                c_advTreeIssues.Show();
                c_bar.Show();
                c_advTreeIssues.Dock = DockStyle.Fill; 
                c_buttonItemViewTree.Enabled = false;
                c_buttonItemViewList.Enabled = true;
            } else {
                c_advTreeIssues.Hide();
                c_listViewIssues.Show();
                c_listViewIssues.Dock = DockStyle.Fill;
                c_buttonItemViewList.Enabled = false;
                c_buttonItemViewTree.Enabled = true;
                
            }
        }
        #endregion
        
        #region ----- event handler -----
        /// <summary>
        /// Selection events are ignored until one of the views has been built, and while
        /// g_IgnoreSelectionChange marks a change made by this code.
        /// </summary>
        private void e_advTreeIssues_SelectionChanged(object sender, EventArgs e) {
            if (!g_ListViewIsBuild && !g_TreeIsBuild) {
                return;
            }
            if (g_IgnoreSelectionChange) {
                return;
            }
            m_SelectionChanged();
        }

        /// <summary>
        /// Rebuilds g_lstSelectedIssues from the selected issue nodes and raises SelectionChanged
        /// with an issue ID only for a single issue, otherwise with 0.
        /// </summary>
        private void m_SelectionChanged() {
            g_lstSelectedIssues.Clear();
            foreach (Node l_SelectedNode in c_advTreeIssues.SelectedNodes){
                if (l_SelectedNode.Name.Contains("Issue")) {
                    g_lstSelectedIssues.Add((int)l_SelectedNode.Tag);
                }
            }
            
            // Example: one selected node "Issue42" stores it as c_SelectedIssueNode, raises
            // SelectionChanged(42) and then records its parent folder; one folder node raises
            // SelectionChanged(0).
            if (c_advTreeIssues.SelectedNode != null && c_advTreeIssues.SelectedNodes.Count == 1) {
                if (c_advTreeIssues.SelectedNode.Name.Contains("Folder")) {
                    if (c_SelectedFolderNode != c_advTreeIssues.SelectedNode) {
                        c_SelectedFolderNode = c_advTreeIssues.SelectedNode;
                    }
                    SelectionChanged(0);
                } else {
                    c_SelectedIssueNode = c_advTreeIssues.SelectedNode;
                    SelectionChanged((int)c_advTreeIssues.SelectedNode.Tag);
                    // The folder is recorded only after the event, so handlers of SelectionChanged
                    // still see the previous folder through pr_SelectedNode.
                    c_SelectedFolderNode = c_advTreeIssues.SelectedNode.Parent; 
                }
            } else {
                // Several or no nodes selected: no current folder.
                c_SelectedFolderNode = null;
                SelectionChanged(0);
            }
        }
        
        /// <summary>
        /// Debounces list selection: the first change starts a 200-unit OPRetard and later changes
        /// while it runs add nothing, so the selection is read once when the delay ends. A new
        /// delay starts unless both the stopped and the ignore flags are set.
        /// </summary>
        private void e_listViewIssues_SelectionChanged() {
            if (!g_ListViewSelectionStopped || !g_IgnoreSelectionChange) {
                if (g_OPRetard == null) {
                    g_OPRetard = new OPRetard(200);
                    g_OPRetard.RetardEnded += new OPRetard.delegateRetardEnded(e_OPRetard_RetardEnded);
                    g_ListViewSelectionStopped = true;
                }
            }
        }
        /// <summary>
        /// Reads the selection, then clears the delay so that the next selection change starts a
        /// new one.
        /// </summary>
        private void e_OPRetard_RetardEnded() {
            m_ListViewSelectionChanged();
            g_OPRetard = null;
            g_ListViewSelectionStopped = false;
        }
        /// <summary>
        /// Example: with three rows selected both lists get three entries, c_SelectedListViewItem
        /// keeps its old value and SelectionChanged(0) is raised; with one row it becomes that row
        /// and its Tag is passed.
        /// </summary>
        private void m_ListViewSelectionChanged() {
            g_lstSelectedItems.Clear();
            g_lstSelectedIssues.Clear();
            foreach (ListViewItem l_ListViewItem in c_listViewIssues.SelectedItems) {
                if (c_listViewIssues.SelectedItems.Count == 1) {
                    c_SelectedListViewItem = l_ListViewItem;
                }
                g_lstSelectedItems.Add(l_ListViewItem);
                g_lstSelectedIssues.Add((int)l_ListViewItem.Tag);
            }

            if (pr_SelectionCount != 1) {
                SelectionChanged(0);
            } else {
                SelectionChanged((int)c_SelectedListViewItem.Tag);
            }
        }

        /// <summary>
        /// Finishes an in-place edit in the tree; the edited node is taken from SelectedNode. The
        /// new name is not written here: FolderRenamed or IssueRenamed hands it to the host, which
        /// is expected to store it and call m_RenameFolder or m_RenameIssueItem back.
        /// </summary>
        private void e_advTreeIssues_CellEditEnding(object sender, CellEditEventArgs e) {
            if (g_IgnoreSelectionChange) {
                return;
            }
            
            Node l_Node = this.c_advTreeIssues.SelectedNode;
            if (l_Node.Name.Contains("Folder")) {
                op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + l_Node.Tag, op.OP_Data.ConnOP_User);
                // A folder node whose row no longer loads is treated as a broken state: the
                // message is shown and Environment.Exit ends the process.
                if (l_Folder.ID == 0) {
                    System.Windows.Forms.MessageBox.Show(op.OP_Data.GetText("Error", "FolderMissing"), op.OP_Data.GetText("Error", "SystemError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Environment.Exit(0);
                } else {
                    if (FolderRenamed != null) {
                        // Folder names are cut to 30 characters, e.g. a 35-character entry keeps
                        // its first 30; the write to e.NewText is fenced by the ignore flag.
                        if (e.NewText.Length > 30) {
                            g_IgnoreSelectionChange = true;
                            e.NewText = e.NewText.Substring(0, 30);
                            g_IgnoreSelectionChange = false;
                        }

                        g_RenamedBy = g_Parent;
                        FolderRenamed(l_Folder, l_Folder.FolderName, e.NewText);
                    }
                }
                
            }
            // An unchanged issue name raises NotRenamed and stops; for folders no such check is
            // made.
            if (l_Node.Name.Contains("Issue")) {
                op.Issue l_Issue = (op.Issue)op.OP_Data.SelectSingle<op.Issue>((int)l_Node.Tag, op.OP_Data.ConnOP_User);
                if (l_Issue.Name == e.NewText) {
                    if (NotRenamed != null) {
                        NotRenamed();
                    }
                    return;
                }

                if (l_Issue.ID == 0) {
                    System.Windows.Forms.MessageBox.Show(op.OP_Data.GetText("Error", "IssueMissing"), op.OP_Data.GetText("Error", "SystemError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    if (IssueRenamed != null) {
                        // Issue names are cut to 50 characters before IssueRenamed is raised.
                        if (e.NewText.Length > 50) {
                            g_IgnoreSelectionChange = true;
                            e.NewText = e.NewText.Substring(0, 50);
                            g_IgnoreSelectionChange = false;
                        }

                        g_RenamedBy = g_Parent;
                        IssueRenamed(l_Issue, e.NewText);
                    }
                }
            }
        }
        
        #region Folder Management

        /// <summary>
        /// Appends a node for a new folder at the end of its parent's children, scrolls to it,
        /// selects it and, when asked, opens its name for editing. The parent node must already be
        /// in the tree; returns the folder's ID, or 0 when the tree has not been built.
        /// </summary>
        public int m_AddNewFolder(op.Folder pstr_Folder, bool p_RenameFolder) {
            if (!g_TreeIsBuild) {
                return 0;
            }
            Node l_NewNode = m_MakeFolderNode(pstr_Folder);
            Node l_ParentNode = this.m_FindNodeWithName(enumNodeType.Folder, pstr_Folder.FolderID);
            l_ParentNode.Nodes.Add(l_NewNode);
            this.c_advTreeIssues.Refresh();
            l_NewNode.EnsureVisible();
            this.c_advTreeIssues.Refresh();
            this.c_advTreeIssues.SelectedNode = l_NewNode;
            this.c_advTreeIssues.Refresh();
            if (p_RenameFolder) {
                l_NewNode.BeginEdit();
            }

            return pstr_Folder.ID;
        }
        
        /// <summary>
        /// Marks the folder inactive, removes it from both views and raises FolderRemove with
        /// "DeleteFolder". With p_AskForOK the user confirms when the tree shows issues below it;
        /// the returned value is 0 on every path.
        /// </summary>
        public int m_DeleteFolder(int p_FolderID, bool p_AskForOK) {
            int l_Error = 0;
            if (p_AskForOK) {
                // Confirmation needs the folder in the tree; when it is not there nothing is
                // deleted.
                Node l_Node = c_advTreeIssues.FindNodeByName("Folder" + p_FolderID);
                if (l_Node == null) {
                    return 0;
                }
                
                // Counts issue nodes in the tree, including all subfolders, e.g. 2 direct issues
                // plus 3 in a subfolder give 5.
                int l_NumberOfObjects = m_NumberOfIssuesInFolder(l_Node);
                if (l_NumberOfObjects > 0) {
                    DialogResult l_Result = MessageBox.Show(op.OP_Data.GetText("Warning", "FolderNotEmptyT", Convert.ToString(l_NumberOfObjects)), op.OP_Data.GetText("Warning", "FolderNotEmpty"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (l_Result == DialogResult.No) {
                        return 0;
                    }
                }
            }

            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_Folder.ID == 0) {
                return 0;
            }
            // Only Active is cleared on the folder; its subfolders and issues keep their flags but
            // are no longer reached, because the loaders start at active folders.
            l_Folder.Active = false;
            op.OP_Data.Update("Folder", l_Folder, op.OP_Data.ConnOP_User);

            m_RemoveFolderFromControl(p_FolderID);
            FolderRemove("DeleteFolder", l_Folder);

            return l_Error;
        }
        /// <summary>
        /// Puts a folder that is already stored into the built views: in the tree under its parent,
        /// filled with its issues and subfolders; in the list as rows for every issue below it.
        /// Only the first parent node found is used.
        /// </summary>
        public void m_ShowFolder(op.Folder pstr_Folder) {
            
            // Update TreeView
            if (g_TreeIsBuild) {
                Node l_NewNode = m_MakeFolderNode(pstr_Folder);
                if (pstr_Folder.FolderID > 0) {
                    Node[] l_Node = c_nodeFolder0.Nodes.Find("Folder" + pstr_Folder.FolderID, true);
                    foreach (Node l_ParentNode in l_Node) {
                        l_ParentNode.Nodes.Add(l_NewNode);
                        // The folder's own Archive flag is passed as the parent flag, so in the
                        // archive view all of its content is loaded when it is archived itself.
                        m_ShowOneFolder(l_NewNode, pstr_Folder.Archive);
                        break;
                    }
                } else {
                    c_nodeFolder0.Nodes.Add(l_NewNode);
                    m_ShowOneFolder(l_NewNode, pstr_Folder.Archive);
                }
            }

            // Update Listview
            if (g_ListViewIsBuild) {
                m_ShowFolderItemsInListView(pstr_Folder.ID, pstr_Folder.Archive);
            }
        }
        /// <summary>
        /// Adds rows for the issues of a folder and then, recursively, of every active subfolder,
        /// so the list is flat across the whole hierarchy. Example: in the archive view a folder
        /// that is not archived contributes only its archived issues, while an archived one
        /// contributes all active issues.
        /// </summary>
        private void m_ShowFolderItemsInListView(int p_FolderID, bool p_ArchivedParentFolder) {
            string l_Filter = "Active = TRUE AND FolderID = " + Convert.ToString(p_FolderID);
            // The subfolder query keeps the base filter only, so subfolders are walked whatever
            // the source.
            string l_FolderFilter = l_Filter;
            if (this.pr_IssueSource == enumIssueSource.ActualIssues) {
                l_Filter = l_Filter + " AND Archive = FALSE";
            }
            if (pr_IssueSource == enumIssueSource.Archive) {
                if (!p_ArchivedParentFolder) {
                    l_Filter = l_Filter + " AND Archive = TRUE";
                }
            }


            System.Collections.Generic.Dictionary<int, op.Issue> l_Issue = (System.Collections.Generic.Dictionary<int, op.Issue>)op.OP_Data.Select<op.Issue>(l_Filter, op.OP_Data.ConnOP_User);
            foreach (op.Issue l_IssueElement in l_Issue.Values) {
                this.c_listViewIssues.Items.Add(m_MakeListViewItem(l_IssueElement));
            }

            System.Collections.Generic.Dictionary<int, op.Folder> l_Folder = (System.Collections.Generic.Dictionary<int, op.Folder>)op.OP_Data.Select<op.Folder>(l_FolderFilter, op.OP_Data.ConnOP_User);
            foreach (op.Folder l_FolderElement in l_Folder.Values) {
                // Each subfolder passes its own Archive flag, not combined with the parent's.
                m_ShowFolderItemsInListView(l_FolderElement.ID, l_FolderElement.Archive);
            }
        }
        /// <summary>
        /// Takes a folder out of whichever views are built: its node with everything below it from
        /// the tree, and the rows of all issues below it from the list.
        /// </summary>
        public void m_RemoveFolderFromControl(int p_FolderID) {
            if (g_TreeIsBuild) {
                Node l_Node = c_advTreeIssues.FindNodeByName("Folder" + Convert.ToString(p_FolderID));
                if (l_Node != null) {
                    Node l_ParentNode = l_Node.Parent;
                    if (l_ParentNode != null) {
                        l_ParentNode.Nodes.Remove(l_Node);
                    } else {
                        c_advTreeIssues.Nodes.Remove(l_Node);
                    }
                }
            }

            if (g_ListViewIsBuild) {
                m_RemoveFolderItemsFromListView(p_FolderID);
            }
        }
        /// <summary>
        /// Queries issues without an Active filter and removes rows by key "Issue&lt;ID&gt;";
        /// RemoveByKey does nothing for a key that is not in the list, so rows that were never
        /// shown are harmless.
        /// </summary>
        private void m_RemoveFolderItemsFromListView(int p_FolderID) {
            System.Collections.Generic.Dictionary<int, op.Issue> l_Issue = (System.Collections.Generic.Dictionary<int, op.Issue>)op.OP_Data.Select<op.Issue>("FolderID = " + Convert.ToString(p_FolderID), op.OP_Data.ConnOP_User);
            foreach (op.Issue l_IssueElement in l_Issue.Values) {
                this.c_listViewIssues.Items.RemoveByKey("Issue" + Convert.ToString(l_IssueElement.ID));
            }

            System.Collections.Generic.Dictionary<int, op.Folder> l_Folder = (System.Collections.Generic.Dictionary<int, op.Folder>)op.OP_Data.Select<op.Folder>("FolderID = " + Convert.ToString(p_FolderID), op.OP_Data.ConnOP_User);
            foreach (op.Folder l_FolderElement in l_Folder.Values) {
                m_RemoveFolderItemsFromListView(l_FolderElement.ID);
            }
        }

        private int m_NumberOfIssuesInFolder(Node p_Node) {
            int l_Number = 0;
            foreach (Node l_SubNode in p_Node.Nodes) {
                if (l_SubNode.Name.Contains("Issue")) {
                    l_Number++;
                }
                if (l_SubNode.Name.Contains("Folder")) {
                    l_Number = l_Number + m_NumberOfIssuesInFolder(l_SubNode);
                }
            }

            return l_Number;
        }

        /// <summary>
        /// Sets the new text on the first node of the folder, re-sorts its siblings if needed and,
        /// when this instance started the rename, selects and reveals it. g_RenamedBy is reset
        /// afterwards even when no node was found.
        /// </summary>
        public void m_RenameFolder(op.Folder pstr_Folder, string p_NewName) {
            Node[] l_Nodes = c_nodeFolder0.Nodes.Find("Folder" + pstr_Folder.ID, true);
            foreach (Node l_Node in l_Nodes) {
                l_Node.Text = p_NewName;
                m_ReplaceRenamedNode(l_Node);
                if (g_RenamedBy == g_Parent) {
                    c_advTreeIssues.SelectedNode = l_Node;
                    l_Node.EnsureVisible();
                }
                break;
            }

            if (g_RenamedBy == g_Parent) {
                g_RenamedBy = enumParent.None;
            }
        }

        /// <summary>
        /// Re-sorts the renamed node's siblings only when it no longer fits between its neighbours
        /// or when it now has its parent's name. Example: siblings "Alpha", "Delta", "Kilo" with
        /// Delta renamed to "Zulu" compares greater than "Kilo", so the whole child list is sorted
        /// with ComparerTreeItems. The root has no parent and is left as it is.
        /// </summary>
        private void m_ReplaceRenamedNode(Node p_NodeToReplace) {
            if (p_NodeToReplace.Parent == null) {
                return;
            }

            bool l_NodeShouldGoUp = false;
            // Sorting moves nodes, which can raise selection events; the flag keeps them out of
            // m_SelectionChanged until the end.
            g_IgnoreSelectionChange = true;
            int l_OldNodeIndex = p_NodeToReplace.Index;
            if (l_OldNodeIndex > 0) {
                if (string.Compare(p_NodeToReplace.Text, p_NodeToReplace.Parent.Nodes[l_OldNodeIndex - 1].Text) < 0) {
                    l_NodeShouldGoUp = true;
                }
            }
            if (!l_NodeShouldGoUp) {
                if (p_NodeToReplace.Parent.Nodes.Count > l_OldNodeIndex + 1) {
                    Node l_NextNode = p_NodeToReplace.Parent.Nodes[l_OldNodeIndex + 1];
                    if (string.Compare(p_NodeToReplace.Text, l_NextNode.Text) > 0) {
                        l_NodeShouldGoUp = true;
                    }
                }
            }

            // A name equal to the parent's makes the sort put that issue first, so the sort is
            // forced.
            if (p_NodeToReplace.Text == p_NodeToReplace.Parent.Text) {
                l_NodeShouldGoUp = true;
            }
            if (l_NodeShouldGoUp) {
                this.c_advTreeIssues.SuspendLayout();
                p_NodeToReplace.Parent.Nodes.Sort(new ComparerTreeItems((p_NodeToReplace.Parent)));
                this.c_advTreeIssues.Refresh();
                this.c_advTreeIssues.ResumeLayout();
            }
            g_IgnoreSelectionChange = false;
        }

        /// <summary>
        /// Builds whichever view is current and marks it built; the other view stays empty until
        /// the user switches to it.
        /// </summary>
        public void m_ShowFoldersAndIssues(Dictionary<int, op.IssueType> plst_IssueType) {
            glst_IssueTypes = plst_IssueType;

            if (this.g_SelectionView == enumSelectionView.Tree) {
                // The Area is the enum name of g_Parent, matching what m_SaveListOfOpenNodes
                // writes.
                op.UserSetting l_UserSetting = (op.UserSetting)op.OP_Data.SelectSingle<op.UserSetting>("Area = " + g_Parent + " AND SettingName = OpenNodes", op.OP_Data.ConnOP_User);
                if (l_UserSetting.ID > 0) {
                    g_OpenFolders = l_UserSetting.Setting;
                }

                this.c_advTreeIssues.SuspendLayout();
                // The flag is set only after the recursive build, because m_ShowOneFolder applies
                // the saved expansion only while it is false.
                this.c_advTreeIssues.SelectedIndex = 0;
                this.m_ShowOneFolder(this.c_nodeFolder0, false);
                this.c_advTreeIssues.ResumeLayout();
                g_TreeIsBuild = true;
            } else {
                m_ShowListView();
                g_ListViewIsBuild = true;
            }
        }

        /// <summary>
        /// Writes the expansion state before clearing so that the rebuild opens the same folders,
        /// clears both views, resets the source buttons and rebuilds only the current view.
        /// </summary>
        public void m_RefreshView() {
            if (g_TreeIsBuild) {
                m_SaveListOfOpenNodes();
                c_nodeFolder0.Nodes.Clear();
                g_TreeIsBuild = false;
            }
            if (g_ListViewIsBuild) {
                c_listViewIssues.Items.Clear();
                g_ListViewIsBuild = false;
            }
            if (pr_IssueSource == enumIssueSource.ActualIssues) {
                c_buttonItemSourceActual.Enabled = false;
                c_buttonItemSourceAll.Enabled = true;
                c_buttonItemSourceArchive.Enabled = true;
            }
            if (pr_IssueSource == enumIssueSource.All) {
                c_buttonItemSourceActual.Enabled = true;
                c_buttonItemSourceAll.Enabled = false;
                c_buttonItemSourceArchive.Enabled = true;
            }
            if (pr_IssueSource == enumIssueSource.Archive) { 
                c_buttonItemSourceActual.Enabled = true;
                c_buttonItemSourceAll.Enabled = true;
                c_buttonItemSourceArchive.Enabled = false;
            }
            
            m_ShowFoldersAndIssues(glst_IssueTypes);
        }

        /// <summary>
        /// Loads every issue starting at folder 0 and then sorts by the saved column and order.
        /// </summary>
        private void m_ShowListView() {
            this.c_listViewIssues.SuspendLayout();
           
            m_ShowFolderItemsInListView(0, false);
            m_SortListView();
            
            this.c_listViewIssues.ResumeLayout();
        }
        private ListViewItem m_MakeListViewItem(op.Issue pstr_Issue) {
            return m_MakeListViewItem(pstr_Issue, new ListViewItem());
        }
        /// <summary>
        /// Builds or refreshes a row: text is the issue name, subitems 1 to 6 are created,
        /// modified, accessed, type name, folder path and archive time. The date subitems keep
        /// their DateTime in Tag for the comparer and have names that m_UpdateIssueItem looks up.
        /// </summary>
        private ListViewItem m_MakeListViewItem(op.Issue pstr_Issue, ListViewItem p_ListViewItem) {
            ListViewItem.ListViewSubItem l_CreationTime = new ListViewItem.ListViewSubItem();
            l_CreationTime.Name = "Created";
            l_CreationTime.Text = pstr_Issue.CreationTime.ToShortDateString() + " " + pstr_Issue.CreationTime.ToShortTimeString();
            l_CreationTime.Tag = pstr_Issue.CreationTime;
            
            ListViewItem.ListViewSubItem l_ModificationTime = new ListViewItem.ListViewSubItem();
            l_ModificationTime.Name = "Modified";
            l_ModificationTime.Text = pstr_Issue.ModificationTime.ToShortDateString() + " " + pstr_Issue.ModificationTime.ToShortTimeString();
            l_ModificationTime.Tag = pstr_Issue.ModificationTime;

            ListViewItem.ListViewSubItem l_AccessionTime = new ListViewItem.ListViewSubItem();
            l_AccessionTime.Name = "Accessed";
            l_AccessionTime.Text = pstr_Issue.AccessionTime.ToShortDateString() + " " + pstr_Issue.AccessionTime.ToShortTimeString();
            l_AccessionTime.Tag = pstr_Issue.AccessionTime;

            ListViewItem.ListViewSubItem l_IssueType = new ListViewItem.ListViewSubItem();
            // The type name is read once from the system connection and cached; an ID that does
            // not load leaves the text empty and is not cached.
            if (glst_IssueTypeNames.ContainsKey(pstr_Issue.IssueTypeID)) {
                l_IssueType.Text = glst_IssueTypeNames[pstr_Issue.IssueTypeID];
            } else {
                op.IssueType l_IssueTypeElement = (op.IssueType)op.OP_Data.SelectSingle<op.IssueType>("ID = " + pstr_Issue.IssueTypeID, op.OP_Data.ConnOP_System);
                if (l_IssueTypeElement.ID > 0) {
                    glst_IssueTypeNames.Add(l_IssueTypeElement.ID, l_IssueTypeElement.Name);
                    l_IssueType.Text = l_IssueTypeElement.Name;
                }
            }
            ListViewItem.ListViewSubItem l_Folder = new ListViewItem.ListViewSubItem();
            l_Folder.Text = m_GetFolderText(pstr_Issue.FolderID);
            
            ListViewItem.ListViewSubItem l_ArchivedOn = new ListViewItem.ListViewSubItem();
            l_ArchivedOn.Name = "Archived";
            // An archive time in year 1900 or earlier counts as not archived and shows empty, but
            // its Tag still holds the DateTime so date sorting keeps working.
            if (pstr_Issue.ArchiveTime.Year > 1900) {
                l_ArchivedOn.Text = pstr_Issue.ArchiveTime.ToShortDateString() + " " + pstr_Issue.ArchiveTime.ToShortTimeString();
            }
            l_ArchivedOn.Tag = pstr_Issue.ArchiveTime;

            // Clearing first lets the same method refresh an existing row; setting Text then
            // restores subitem 0, so the six subitems added land at indexes 1 to 6, matching the
            // columns.
            p_ListViewItem.SubItems.Clear();
            p_ListViewItem.Text = pstr_Issue.Name;
            p_ListViewItem.Name = "Issue" + pstr_Issue.ID;
            p_ListViewItem.Tag = pstr_Issue.ID;
            p_ListViewItem.SubItems.AddRange(new ListViewItem.ListViewSubItem[6] { l_CreationTime, l_ModificationTime, l_AccessionTime, l_IssueType, l_Folder, l_ArchivedOn });

            return p_ListViewItem;
        }

        /// <summary>
        /// Builds the backslash-separated path of a folder from the top level down, caching each
        /// level. Example: folder 9 "Specs" inside folder 4 "Project" at top level gives
        /// "Project\Specs" and caches both 4 and 9. Folder 0 gives "" without caching; a folder
        /// that does not load caches "".
        /// </summary>
        private string m_GetFolderText(int p_FolderID) {
            if (glst_Folders.ContainsKey(p_FolderID)) {
                return glst_Folders[p_FolderID];
            }

            string l_FolderName = "";
            if (p_FolderID == 0) {
                return "";
            }

            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_Folder.ID == p_FolderID) {
                l_FolderName = l_Folder.FolderName;
                if (l_Folder.FolderID > 0) {
                    l_FolderName = m_GetFolderText(l_Folder.FolderID) + "\\" + l_FolderName;
                }
            }

            glst_Folders.Add(p_FolderID, l_FolderName);

            return l_FolderName;
        }

        

        /// <summary>
        /// Recursive tree build: issues of the folder first (except in the folder picker), then its
        /// active subfolders ordered by FolderName, each filled in turn. In the archive view a
        /// subfolder is shown only if its parent chain is archived, it is archived itself, or
        /// something below it is archived.
        /// </summary>
        private void m_ShowOneFolder(Node p_ParentItem, bool p_ArchivedParentFolder) {
            if (g_Parent != enumParent.FolderSelection) {
                m_ShowIssuesOfAFolder(p_ParentItem, p_ArchivedParentFolder);
            }

            string l_Filter = "Active = TRUE AND FolderID = " + p_ParentItem.Tag;
            if (this.pr_IssueSource == enumIssueSource.ActualIssues) {
                l_Filter = l_Filter + " AND Archive = FALSE";
            }
            System.Collections.Generic.Dictionary<int, op.Folder> l_Folder = (System.Collections.Generic.Dictionary<int, op.Folder>)op.OP_Data.Select<op.Folder>(l_Filter, "FolderName", 0, op.OP_Data.ConnOP_User);
            foreach (op.Folder l_FolderElement in l_Folder.Values) {
                if (pr_IssueSource == enumIssueSource.Archive) {
                    if (p_ArchivedParentFolder || l_FolderElement.Archive || m_HasArchivedObject(l_FolderElement.ID)) {
                        Node l_ChildItem = this.m_MakeFolderNode(l_FolderElement);
                        // Saved expansion applies only during a first build; the check is the
                        // node's TagString followed by ";" within g_OpenFolders.
                        if (!this.g_TreeIsBuild && g_OpenFolders.Contains(l_ChildItem.TagString + ";")) {
                            l_ChildItem.Expand();
                        }
                        p_ParentItem.Nodes.Add(l_ChildItem);
                        m_ShowOneFolder(l_ChildItem, (p_ArchivedParentFolder || l_FolderElement.Archive));
                    }
                } else {
                    Node l_ChildItem = this.m_MakeFolderNode(l_FolderElement);
                    if (!this.g_TreeIsBuild && g_OpenFolders.Contains(l_ChildItem.TagString + ";")) {
                        l_ChildItem.Expand();
                    }
                    p_ParentItem.Nodes.Add(l_ChildItem);
                    m_ShowOneFolder(l_ChildItem, (p_ArchivedParentFolder || l_FolderElement.Archive));
                }
            }
        }
        /// <summary>
        /// Looks for anything archived below a folder: archived issues directly in it first, then
        /// each subfolder that is archived or has an archived object further down. Neither query
        /// filters on Active.
        /// </summary>
        private bool m_HasArchivedObject(int p_FolderID) {
            System.Collections.Generic.Dictionary<int, op.Issue> l_ChildIssues = (System.Collections.Generic.Dictionary<int, op.Issue>)op.OP_Data.Select<op.Issue>("Archive = TRUE AND FolderID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_ChildIssues.Count > 0) {
                return true;
            }
            System.Collections.Generic.Dictionary<int, op.Folder> l_ChildFolders = (System.Collections.Generic.Dictionary<int, op.Folder>)op.OP_Data.Select<op.Folder>("FolderID = " + p_FolderID, op.OP_Data.ConnOP_User);
            foreach (op.Folder l_FolderElement in l_ChildFolders.Values) {
                if (l_FolderElement.Archive || m_HasArchivedObject(l_FolderElement.ID)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Archived folders get a different icon; Tag holds the folder ID as int.
        /// </summary>
        private Node m_MakeFolderNode(op.Folder pstr_Folder) {
            Node l_ChildItem = new Node();
            l_ChildItem.Name = "Folder" + pstr_Folder.ID;
            l_ChildItem.Text = pstr_Folder.FolderName;
            if (!pstr_Folder.Archive) {
                l_ChildItem.Image = op.ValsaRix.imageList16.Images["Folder079_16.bmp"];
            } else {
                l_ChildItem.Image = op.ValsaRix.imageList16.Images["Folder129_16.bmp"];
            }
            l_ChildItem.Tag = pstr_Folder.ID;
            return l_ChildItem;
        }

        /// <summary>
        /// Loads the folder's issues ordered by Name with the same source filter as the list. An
        /// issue with the folder's own name goes to index 0, the place ComparerTreeItems also gives
        /// it.
        /// </summary>
        private void m_ShowIssuesOfAFolder(Node p_FolderNode, bool p_ArchivedParentFolder) {
            string l_Filter = "Active = TRUE AND FolderID = " + p_FolderNode.Tag;
            if (this.pr_IssueSource == enumIssueSource.ActualIssues) {
                l_Filter = l_Filter + " AND Archive = FALSE";
            }
            if (pr_IssueSource == enumIssueSource.Archive) { 
                if (!p_ArchivedParentFolder) {
                    l_Filter = l_Filter + " AND Archive = TRUE";
                }
            }
            
            System.Collections.Generic.Dictionary<int, op.Issue> l_Issue = (System.Collections.Generic.Dictionary<int, op.Issue>)op.OP_Data.Select<op.Issue>(l_Filter, "Name", 0, op.OP_Data.ConnOP_User);
            foreach (op.Issue l_IssueElement in l_Issue.Values) {
                Node l_IssueNode = m_MakeIssueNode(l_IssueElement);
                if (l_IssueElement.Name == p_FolderNode.Text) {
                    p_FolderNode.Nodes.Insert(0, l_IssueNode);
                } else {
                    p_FolderNode.Nodes.Add(l_IssueNode);
                }
            }
        }
        /// <summary>
        /// Issue nodes can be edited in place, which leads to e_advTreeIssues_CellEditEnding.
        /// </summary>
        private Node m_MakeIssueNode(op.Issue pstr_Issue) {
            Node l_IssueNode = new Node();
            l_IssueNode.Name = "Issue" + pstr_Issue.ID;
            l_IssueNode.Text = pstr_Issue.Name;
            l_IssueNode.Tag = pstr_Issue.ID; 
            l_IssueNode.Style = op.ValsaRix.elementStyleNodeList;
            l_IssueNode.Editable = true;
            l_IssueNode.Image = m_SetNodeImage(pstr_Issue);

            return l_IssueNode;
        }
        private Image m_SetNodeImage(op.Issue pstr_Issue) {
            if (pstr_Issue.Archive) {
                return op.ValsaRix.imageList16.Images["IssueArchived_16.bmp"];
            } else {
                return op.ValsaRix.imageList16.Images["Issue_16.bmp"];
            }
        }

        /// <summary>
        /// The property setter already rebuilds through m_RefreshNodes; m_RefreshView then saves
        /// the expansion, clears and rebuilds the current view.
        /// </summary>
        private void e_buttonItemSourceActual_Click(object sender, EventArgs e) {
            this.pr_IssueSource = enumIssueSource.ActualIssues;
            m_RefreshView();
        }

        private void e_buttonItemSourceAll_Click(object sender, EventArgs e) {
            this.pr_IssueSource = enumIssueSource.All;
            m_RefreshView();
        }

        private void e_buttonItemSourceArchive_Click(object sender, EventArgs e) {
            this.pr_IssueSource = enumIssueSource.Archive;
            m_RefreshView();
        }
        
        /// <summary>
        /// The root's children are cleared but g_TreeIsBuild stays true, so the saved expansion is
        /// not applied again during this rebuild.
        /// </summary>
        private void m_RefreshNodes() {
            if (this.c_advTreeIssues.Nodes.Count < 2) {
                return;
            }
            this.c_nodeFolder0.Nodes.Clear();
            m_ShowFoldersAndIssues(glst_IssueTypes);
        }
      
        /// <summary>
        /// By the time this runs the tree has moved the node itself, so only the stored parent
        /// changes (p_MoveNode false); BeforeNodeDrop has already limited targets to folders.
        /// </summary>
        private void e_advTreeIssues_AfterNodeDrop(object sender, TreeDragDropEventArgs e) {
            if (e.Node.Name.Contains("Folder")) {
                m_MoveFolder((int)e.Node.Tag, (int)e.NewParentNode.Tag, false);
            }
            if (e.Node.Name.Contains("Issue")) {
                m_MoveIssue((int)e.Node.Tag, (int)e.NewParentNode.Tag, false);
            }
        }
        /// <summary>
        /// Stores the new parent and raises FolderMoved with the old parent ID; this method does
        /// not touch the tree or list.
        /// </summary>
        public void m_MoveFolder(int p_FolderID, int p_NewParentID, bool p_MoveNode) {
            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            int l_OldParentFolder = l_Folder.FolderID;
            l_Folder.FolderID = p_NewParentID;
            op.OP_Data.Update("Folder", l_Folder, op.OP_Data.ConnOP_User);
                
            FolderMoved(l_Folder, l_OldParentFolder);
        }
        /// <summary>
        /// With p_MoveNode the issue's node and row are removed and added again at the new folder,
        /// which also selects that folder in the tree; the drag path passes false because the node
        /// has already moved.
        /// </summary>
        public void m_MoveIssue(int p_IssueID, int p_NewFolderID, bool p_MoveNode) {
            op.Issue l_Issue = (op.Issue)op.OP_Data.SelectSingle<op.Issue>("ID = " + p_IssueID, op.OP_Data.ConnOP_User);
            int l_OldFolder = l_Issue.FolderID;
            l_Issue.FolderID = p_NewFolderID;
            op.OP_Data.Update("Issue", l_Issue, op.OP_Data.ConnOP_User);
            if (p_MoveNode) {
                m_RemoveIssueItem(p_IssueID);
                m_AddIssueItem(l_Issue);
            }
            IssueMoved(l_Issue, l_OldFolder);
        }
        /// <summary>
        /// Dropping on an issue or outside any node is cancelled, so a dragged node only lands
        /// under a folder.
        /// </summary>
        private void e_advTreeIssues_BeforeNodeDrop(object sender, TreeDragDropEventArgs e) {
            if (e.NewParentNode == null || !e.NewParentNode.Name.Contains("Folder")) {
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Adds a node and row for an issue. In the tree it first selects the issue's folder, which
        /// raises the normal selection events, then inserts the node in name order among the issues
        /// at the top of that folder. If the folder is not in the tree, c_SelectedFolderNode is
        /// restored and the method returns.
        /// </summary>
        public void m_AddIssueItem(op.Issue pstr_Issue) {
            if (g_TreeIsBuild) {
                Node l_NewNode = this.m_MakeIssueNode(pstr_Issue);
                if (c_SelectedFolderNode == null || (int)c_SelectedFolderNode.Tag != pstr_Issue.FolderID) {
                    m_SelectFolder(pstr_Issue.FolderID);
                }
                
                Node l_ParentFolder = c_SelectedFolderNode;
                this.c_advTreeIssues.SuspendLayout();
                if (c_SelectedFolderNode == null || (int)c_SelectedFolderNode.Tag != pstr_Issue.FolderID) {
                    c_SelectedFolderNode = this.c_advTreeIssues.FindNodeByName("Folder" + Convert.ToString(pstr_Issue.FolderID));
                    if (c_SelectedFolderNode == null) {
                        c_SelectedFolderNode = l_ParentFolder;
                        return;
                    }
                }
                int l_FirstIssueIndex = 0;
                l_ParentFolder = c_SelectedFolderNode;
                foreach (Node l_Node in l_ParentFolder.Nodes) {
                    // Issues precede subfolders, so scanning stops at the first folder or the
                    // first issue whose text sorts after the new one. Example: children "A", "C",
                    // folder "X" and new "B" stop at "C" with index 1.
                    if (!l_Node.Name.Contains("Issue") || string.Compare(l_NewNode.Text, l_Node.Text) < 0) { 
                        break;
                    }
                    l_FirstIssueIndex++;
                }

                l_ParentFolder.Nodes.Insert(l_FirstIssueIndex, l_NewNode);
                this.c_advTreeIssues.ResumeLayout();
                c_SelectedIssueNode = l_NewNode;
            }

            if (g_ListViewIsBuild) {
                this.c_listViewIssues.Items.Add(this.m_MakeListViewItem(pstr_Issue));
            }
        }

        /// <summary>
        /// Removes an issue's node and row; the cached c_SelectedIssueNode is used and cleared when
        /// it is that issue, sparing the tree search.
        /// </summary>
        public void m_RemoveIssueItem(int p_IssueID) {
            if (g_TreeIsBuild) {
                Node l_Node;
                if (c_SelectedIssueNode != null && (int)c_SelectedIssueNode.Tag == p_IssueID) {
                    l_Node = c_SelectedIssueNode;
                    c_SelectedIssueNode = null;
                }
                else {
                    l_Node = this.c_advTreeIssues.FindNodeByName("Issue" + Convert.ToString(p_IssueID));
                }
                
                if (l_Node == null) {
                    return;
                }
                l_Node.Remove();
            }
            if (g_ListViewIsBuild) {
                int l_FoundRow = m_FindListViewRow(p_IssueID);
                if (l_FoundRow != -1) {
                    ListViewItem l_ListViewItem = this.c_listViewIssues.Items[l_FoundRow];
                    l_ListViewItem.Remove();
                }
            }
        }
        /// <summary>
        /// Refreshes the name in each built view and then clears the rename owner, so the
        /// select-after-rename step happens at most once.
        /// </summary>
        public void m_RenameIssueItem(op.Issue pstr_Issue) {
            if (g_TreeIsBuild) {
                m_RenameIssueItemTree(ref pstr_Issue);
            }
            if (g_ListViewIsBuild) {
                m_RenameIssueItemList(ref pstr_Issue);
            }
            
            if (g_RenamedBy == g_Parent) {
                g_RenamedBy = enumParent.None;
            }
        }
        /// <summary>
        /// Swaps only the tree icon, e.g. after archiving; list rows have no icon to change.
        /// </summary>
        public void m_ChangeIssueImage(op.Issue pstr_Issue) {
            if (g_TreeIsBuild) {
               Node l_Node = new Node();
                if (c_SelectedIssueNode != null && (int)c_SelectedIssueNode.Tag == pstr_Issue.ID) {
                    l_Node = c_SelectedIssueNode;
                } else {
                    string l_NodeName = "Issue" + Convert.ToString(pstr_Issue.ID);
                    l_Node = this.c_advTreeIssues.FindNodeByName(l_NodeName);
                }

                if (l_Node == null) {
                    return;
                }

                l_Node.Image = m_SetNodeImage(pstr_Issue);
            }
        }
        /// <summary>
        /// Rebuilds the whole existing row from the issue, so every column is refreshed, not only
        /// the name.
        /// </summary>
        private void m_RenameIssueItemList(ref op.Issue pstr_Issue) {
            int l_FoundRow = m_FindListViewRow(pstr_Issue.ID);
            if (l_FoundRow < 0) {
                return;
            }
            m_MakeListViewItem(pstr_Issue, this.c_listViewIssues.Items[l_FoundRow]);
        }
        /// <summary>
        /// Sets the new text and re-sorts its siblings if needed; the root cannot reach this
        /// because only issue names are looked up.
        /// </summary>
        private void m_RenameIssueItemTree(ref op.Issue pstr_Issue) {
            Node l_Node = new Node();
            string l_NodeName = "Issue" + Convert.ToString(pstr_Issue.ID);
            l_Node = this.c_advTreeIssues.FindNodeByName(l_NodeName);
            if (l_Node == null) {
                return;
            }
            l_Node.Text = pstr_Issue.Name;

            if (l_Node.Parent != null) {
                m_ReplaceRenamedNode(l_Node);
                if (g_RenamedBy == g_Parent) {
                    this.c_advTreeIssues.SelectedNode = l_Node;
                    l_Node.EnsureVisible();
                }
            }
        }

        private void c_advTreeIssues_Click(object sender, EventArgs e) {
            
        }
        /// <summary>
        /// Tree: opens all collapsed ancestors and selects the node, which raises the selection
        /// events. List: clears the selection and selects the row, which goes through the delayed
        /// list selection.
        /// </summary>
        public void m_SelectIssue(int p_IssueID) {
            if (g_SelectionView == enumSelectionView.Tree) {
                Node l_Node = this.c_advTreeIssues.FindNodeByName("Issue" + Convert.ToString(p_IssueID));
                if (l_Node != null) {
                    m_ExpandParent(l_Node);
                    this.c_advTreeIssues.SelectedNode = l_Node;
                }
            } else {
                int l_FoundRow = m_FindListViewRow(p_IssueID);
                if (l_FoundRow >= 0) {
                    this.c_listViewIssues.SuspendLayout();
                    this.c_listViewIssues.SelectedItems.Clear();
                    this.c_listViewIssues.Items[l_FoundRow].Selected = true;
                    this.c_listViewIssues.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Recurses first, so ancestors open from the top down, and stops climbing at the first
        /// ancestor that is already open. Example: root open, A closed, B closed above the issue
        /// opens A and then B.
        /// </summary>
        private void m_ExpandParent(Node p_ChildNode) {
            Node l_ParentNode = p_ChildNode.Parent;
            if (l_ParentNode != null) {
                if (!l_ParentNode.Expanded) {
                    m_ExpandParent(l_ParentNode);
                    l_ParentNode.Expand();
                }
            }
        }

        /// <summary>
        /// Linear search over the rows by Tag; -1 when the issue has no row.
        /// </summary>
        private int m_FindListViewRow(int p_IssueID) {
            foreach (ListViewItem l_ListViewItem in c_listViewIssues.Items) {
                if ((int)l_ListViewItem.Tag == p_IssueID) {
                    return l_ListViewItem.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Only the tree has folder nodes, so list view ignores the call. c_SelectedFolderNode
        /// becomes the found node or null, and a found node is selected, raising the selection
        /// events.
        /// </summary>
        public void m_SelectFolder(int p_FolderID) {
            if (g_SelectionView != enumSelectionView.Tree) {
                return;
            }

            Node l_Node;
            if (c_SelectedFolderNode == null || p_FolderID != (int)c_SelectedFolderNode.Tag) {
                l_Node = this.c_advTreeIssues.FindNodeByName("Folder" + Convert.ToString(p_FolderID));
            } else {
                l_Node = c_SelectedFolderNode;
            }
            c_SelectedFolderNode = l_Node;
            if (l_Node != null) {
                c_advTreeIssues.SelectedNode = l_Node;
            }
        }
        /// <summary>
        /// Selects a folder without m_SelectionChanged running, so no SelectionChanged event
        /// reaches the host.
        /// </summary>
        public void m_SelectFolderWithoutEvent(int p_FolderID) {
            g_IgnoreSelectionChange = true;
            m_SelectFolder(p_FolderID);
            g_IgnoreSelectionChange = false;
        }
        /// <summary>
        /// Switches to the tree, saves that choice for this host, builds the tree if needed and
        /// selects the issue of the first selected list row. ViewChanged receives List, the view
        /// that was left.
        /// </summary>
        private void e_buttonItemViewTree_Click(object sender, EventArgs e) {
            g_SelectionView = enumSelectionView.Tree;
            m_ShowIssueSelectionControl();
            op.ValsaRix.SetUserSetting("IssueSelection", "View" + Convert.ToString(g_Parent), (int)g_SelectionView);
            if (!g_TreeIsBuild) {
                this.m_ShowFoldersAndIssues(glst_IssueTypes);
            }
            
            foreach (ListViewItem l_ListViewItem in c_listViewIssues.SelectedItems) {
                this.m_SelectIssue((int)l_ListViewItem.Tag);
                break;
            }

            if (ViewChanged != null) {
                ViewChanged(enumSelectionView.List);
            }
           
        }

        /// <summary>
        /// Column settings are saved before the switch so the list's widths and order survive; the
        /// issue selected in the tree is then selected in the list.
        /// </summary>
        private void e_buttonItemViewList_Click(object sender, EventArgs e) {
            g_SelectionView = enumSelectionView.List;
            m_SaveColumnProperties();
            m_ShowIssueSelectionControl();
            op.ValsaRix.SetUserSetting("IssueSelection", "View" + Convert.ToString(g_Parent), (int)g_SelectionView);
            if (!g_ListViewIsBuild) {
                this.m_ShowFoldersAndIssues(glst_IssueTypes);
            }
            
            if (c_advTreeIssues.SelectedNode != null) {
                // IndexOf equal to 0 means the node name starts with "Issue".
                if (c_advTreeIssues.SelectedNode.Name.IndexOf("Issue") == 0) {
                    int l_IssueID = (int)c_advTreeIssues.SelectedNode.Tag;
                    this.m_SelectIssue(l_IssueID);
                }
            }
            if (ViewChanged != null) {
                ViewChanged(enumSelectionView.Tree);
            }
        }

        /// <summary>
        /// Clicking the sorted column flips between ascending and descending; a new column always
        /// starts ascending.
        /// </summary>
        private void e_listViewIssues_ColumnClick(object sender, ColumnClickEventArgs e) {
            if (g_SortIndex == e.Column) {
                if (g_ListViewSortOrder == SortOrder.Ascending) {
                    g_ListViewSortOrder = SortOrder.Descending;
                } else {
                    g_ListViewSortOrder = SortOrder.Ascending;
                }
            } else {
                this.g_ListViewSortOrder = SortOrder.Ascending;
            }
            g_SortIndex = e.Column;
            
            m_SortListView();
        }

        private void checkBoxItem1_Click(object sender, EventArgs e) {

        }

        private void comboBoxItem1_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Colours the row and every subitem so the highlight spans all columns; subitem 0 is the
        /// row text itself.
        /// </summary>
        private void m_SetColorOfListItem(ListViewItem p_ListViewItem, Color p_NewColor) {
            p_ListViewItem.BackColor = p_NewColor;
            foreach (ListViewItem.ListViewSubItem l_SubItem in p_ListViewItem.SubItems ) {
                l_SubItem.BackColor = p_NewColor;
            }
        }

        #region Class ListViewItemComparer
        public enum enumSortType {
            TypeString,
            TypeDateTime
        }
        /// <summary>
        /// Sorts list rows by one column: 1, 2, 3 and 6 compare the DateTime in the subitem's Tag,
        /// all other columns compare the text culture-sensitively. Descending swaps the two
        /// operands instead of negating the result.
        /// </summary>
        private class ListViewItemComparer : System.Collections.IComparer {
            private int g_col;
            private SortOrder g_SortOrder;
            private enumSortType g_SortType;
            /// <summary>
            /// Without arguments: column 0, order None, which sorts by issue name ascending.
            /// </summary>
            public ListViewItemComparer() {
                g_col = 0;
            }
            public ListViewItemComparer(int p_Column, SortOrder p_SortOrder) {
                g_col = p_Column;
                g_SortOrder = p_SortOrder;
                if (p_Column == 1 || p_Column == 2 || p_Column == 3 || p_Column == 6) {
                    g_SortType = enumSortType.TypeDateTime;
                } else {
                    g_SortType = enumSortType.TypeString;
                }
            }

            public int Compare(object x, object y) {
                if (g_SortType == enumSortType.TypeString) {
                    if (g_SortOrder != SortOrder.Descending) {
                        return String.Compare(((ListViewItem)x).SubItems[g_col].Text, ((ListViewItem)y).SubItems[g_col].Text);
                    } else {
                        return String.Compare(((ListViewItem)y).SubItems[g_col].Text, ((ListViewItem)x).SubItems[g_col].Text);
                    }
                } else {
                    if (g_SortOrder != SortOrder.Descending) {
                        return System.DateTime.Compare((DateTime)(((ListViewItem)x).SubItems[g_col].Tag), (DateTime)(((ListViewItem)y).SubItems[g_col].Tag));
                    } else {
                        return System.DateTime.Compare((DateTime)(((ListViewItem)y).SubItems[g_col].Tag), (DateTime)(((ListViewItem)x).SubItems[g_col].Tag));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Orders the children of one folder: an issue named like the folder first, then issues,
        /// then folders, each group alphabetically. Example under "Plan": issue "Plan", issue
        /// "Alpha", folder "Beta".
        /// </summary>
        private class ComparerTreeItems : System.Collections.IComparer {
            private Node g_ParentNode;
            public ComparerTreeItems(Node p_ParentNode) {
                g_ParentNode = p_ParentNode;
            }

            public int Compare(object x, object y) {
                Node l_NodeX = (Node)x;
                Node l_NodeY = (Node)y;
                if (l_NodeX == l_NodeY) {
                    return 0;
                }
                bool l_XIsIssue = l_NodeX.Name.Contains("Issue");
                bool l_YIsIssue = l_NodeY.Name.Contains("Issue");
                // An issue named like the parent goes before anything else.
                if (l_XIsIssue && l_NodeX.Text == g_ParentNode.Text) {
                    return -1;
                }
                // When y is the issue named like the parent, it stays ahead of x.
                if (l_XIsIssue && l_NodeY.Text == g_ParentNode.Text) {
                    return 1;
                }
                if (l_XIsIssue == l_YIsIssue) {
                    return string.Compare(l_NodeX.Text, l_NodeY.Text);
                }
                if (l_XIsIssue) {
                    return -1;
                }
                return 1;
            }
        }

        /// <summary>
        /// Assigning a new sorter re-sorts the list at once; the arrow image moves from the old
        /// header to the sort column, chosen by the sort order.
        /// </summary>
        private void m_SortListView() {
            this.c_listViewIssues.ListViewItemSorter = new ListViewItemComparer(g_SortIndex, g_ListViewSortOrder);
            if (g_ColumnHeaderSortField != null) {
                g_ColumnHeaderSortField.ImageKey = null;
            }
            g_ColumnHeaderSortField = c_listViewIssues.Columns[g_SortIndex];
            g_ColumnHeaderSortField.ImageKey = op.ValsaRix.m_GetSortedSignListView(g_ListViewSortOrder);
        }

        /// <summary>
        /// Refreshes the name and the time texts of an existing row in place, looking up the date
        /// subitems by the names given in m_MakeListViewItem; type and folder path are left as they
        /// are.
        /// </summary>
        public void m_UpdateIssueItem(op.Issue pstr_Issue) {
            if (g_ListViewIsBuild) {
                int l_FoundRow = m_FindListViewRow(pstr_Issue.ID);
                if (l_FoundRow < 0) {
                    return;
                }
                ListViewItem l_ListViewItem = c_listViewIssues.Items[l_FoundRow];

                l_ListViewItem.Text = pstr_Issue.Name;
                l_ListViewItem.SubItems["Created"].Text = pstr_Issue.CreationTime.ToShortDateString() + " " + pstr_Issue.CreationTime.ToShortTimeString();
                l_ListViewItem.SubItems["Modified"].Text = pstr_Issue.ModificationTime.ToShortDateString() + " " + pstr_Issue.ModificationTime.ToShortTimeString();
                l_ListViewItem.SubItems["Accessed"].Text = pstr_Issue.AccessionTime.ToShortDateString() + " " + pstr_Issue.AccessionTime.ToShortTimeString();
                // A year of 1900 or earlier shows as not archived, as when the row was built.
                if (pstr_Issue.ArchiveTime.Year > 1900) {
                    l_ListViewItem.SubItems["Archived"].Text = pstr_Issue.ArchiveTime.ToShortDateString() + " " + pstr_Issue.ArchiveTime.ToShortTimeString();
                } else {
                    l_ListViewItem.SubItems["Archived"].Text = "";
                }
            }
        }

        private void e_listViewIssues_Leave(object sender, EventArgs e) {

        }
        
        public enum enumNodeType {
            Issue,
            Folder
        }

        /// <summary>
        /// Handles only drags from outside, as detected in DragEnter. The hovered node gets the
        /// mouse-over style and the previous one is reset; only issue nodes accept the drop.
        /// Hovering two seconds over the same node raises SelectionChanged for an issue or expands
        /// a folder.
        /// </summary>
        private void e_advTreeIssues_DragOver(object sender, DragEventArgs e) {
            if (!op.OPDragDrop.g_DragExternal) {
                return;
            }
            // DragEventArgs gives screen coordinates, so they are converted to client ones before
            // the hit test.
            Point l_ScreenPosition = c_advTreeIssues.PointToClient(new Point(e.X, e.Y));
            Node l_Node = c_advTreeIssues.GetNodeAt(l_ScreenPosition);
            if (l_Node != g_NodeDragOver) {
                // Moving to another node restarts the two-second hover timer.
                g_FirstDragOverOnThisItem = System.DateTime.Now;
            }
            if (g_NodeDragOver != null && l_Node != g_NodeDragOver) {
                g_NodeDragOver.Style = op.ValsaRix.elementStyleNodeMain;
                g_NodeDragOver = null;
            }
            if (l_Node == null || l_Node.Name.IndexOf("Issue") != 0) {
                e.Effect = DragDropEffects.None;
            } else {
                e.Effect = op.OPDragDrop.m_SetDragDropEffect(e);
            }
            if (l_Node != null) {
                if ((System.DateTime.Now - g_FirstDragOverOnThisItem).TotalSeconds >= 2) {
                    g_FirstDragOverOnThisItem = System.DateTime.MaxValue;
                    if (l_Node.Name.Contains("Issue")) {
                        SelectionChanged((int)l_Node.Tag);
                    } else {
                        l_Node.Expand();
                    }
                }
                
                g_NodeDragOver = l_Node;
                l_Node.Style = op.ValsaRix.elementStyleNodeMouseOver;
            }
        }
        /// <summary>
        /// During an external drag the tree's own node dragging is switched off, so the drop
        /// reaches DragDrop instead of moving nodes; DragLeave and DragDrop switch it back on.
        /// </summary>
        private void e_advTreeIssues_DragEnter(object sender, DragEventArgs e) {
            op.OPDragDrop.m_CheckExternalDragData(e.Data);
            if (op.OPDragDrop.g_DragExternal) {
                c_advTreeIssues.DragDropEnabled = false;
            }
        }
        private void e_advTreeIssues_DragLeave(object sender, EventArgs e) {
            c_advTreeIssues.DragDropEnabled = true;
            g_NodeDragOver = null;
            op.OPDragDrop.g_DragExternal = false;
        }
        /// <summary>
        /// Clears the external-drag flag and the row tint when the drag leaves the list.
        /// </summary>
        private void e_listViewIssues_DragLeave(object sender, EventArgs e) {
            op.OPDragDrop.g_DragExternal = false;
            if (g_ListViewItemDragOver != null) {
                m_SetColorOfListItem(g_ListViewItemDragOver, g_ColorNotSelected);
                g_ListViewItemDragOver = null;
            }
        }
        private void e_listViewIssues_DragEnter(object sender, DragEventArgs e) {
            op.OPDragDrop.m_CheckExternalDragData(e.Data);
        }
        
        /// <summary>
        /// Same scheme as the tree: rows under the cursor are tinted unless selected, every row
        /// accepts the drop, and two seconds on one row raise SelectionChanged for its issue.
        /// </summary>
        private void e_listViewIssues_DragOver(object sender, DragEventArgs e) {
            if (!op.OPDragDrop.g_DragExternal) {
                return;
            }

            Point l_ScreenPosition = c_listViewIssues.PointToClient(new Point(e.X, e.Y));
            ListViewItem l_ListViewItem = c_listViewIssues.GetItemAt(l_ScreenPosition.X, l_ScreenPosition.Y);

            if (l_ListViewItem != g_ListViewItemDragOver) {
                g_FirstDragOverOnThisItem = System.DateTime.Now;
            }

            if (g_ListViewItemDragOver != null && l_ListViewItem != g_ListViewItemDragOver) {
                m_SetColorOfListItem(g_ListViewItemDragOver, g_ColorNotSelected);
                g_ListViewItemDragOver = null;
            }
            if (l_ListViewItem != null) {
                if (!l_ListViewItem.Selected) {
                    m_SetColorOfListItem(l_ListViewItem, op.ValsaRix.elementStyleNodeMouseOver.BackColor2);
                    g_ListViewItemDragOver = l_ListViewItem;
                }
                e.Effect = op.OPDragDrop.m_SetDragDropEffect(e);
                if ((System.DateTime.Now - g_FirstDragOverOnThisItem).TotalSeconds >= 2) {
                    g_FirstDragOverOnThisItem = System.DateTime.MaxValue;
                    SelectionChanged((int)l_ListViewItem.Tag);
                }
            } else {
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// Drops on the row under the cursor; a drop beside all rows does nothing apart from
        /// clearing the flag.
        /// </summary>
        private void e_listViewIssues_DragDrop(object sender, DragEventArgs e) {
            Point l_ScreenPosition = c_listViewIssues.PointToClient(new Point(e.X, e.Y));
            ListViewItem l_ListViewItem = c_listViewIssues.GetItemAt(l_ScreenPosition.X, l_ScreenPosition.Y);
            if (l_ListViewItem != null) {
                if (g_ListViewItemDragOver != null) {
                    m_SetColorOfListItem(g_ListViewItemDragOver, g_ColorNotSelected);
                }
                int l_IssueID = (int)l_ListViewItem.Tag;
                m_TreeAndListDragDrop(l_IssueID);
            }
            op.OPDragDrop.g_DragExternal = false;
        }
        /// <summary>
        /// The drop target is the last highlighted node, not a new hit test.
        /// </summary>
        private void e_advTreeIssues_DragDrop(object sender, DragEventArgs e) {
            c_advTreeIssues.DragDropEnabled = true;
            if (g_NodeDragOver != null) {
                g_NodeDragOver.Style = op.ValsaRix.elementStyleNodeMain;
                m_TreeAndListDragDrop((int)g_NodeDragOver.Tag);
                g_NodeDragOver = null;
            }
            op.OPDragDrop.g_DragExternal = false;
        }
        /// <summary>
        /// Lets OPDragDrop store the dropped data as links of the target issue, using the issue's
        /// type from glst_IssueTypes, and reports them with LinksAdded. An issue ID that does not
        /// load adds nothing.
        /// </summary>
        private void m_TreeAndListDragDrop(int p_IssueID) {
            op.Issue l_Issue = (op.Issue)op.OP_Data.SelectSingle<op.Issue>("ID = " + Convert.ToString(p_IssueID), op.OP_Data.ConnOP_User);
            if (l_Issue.ID != 0) {
                List<op.IssueLink> l_lstIssueLinks = op.OPDragDrop.m_StoreLink(l_Issue, glst_IssueTypes[l_Issue.IssueTypeID], default(op.IssueTypeControls));
                LinksAdded(l_lstIssueLinks, l_Issue);
                g_ListViewItemDragOver = null;
            }
        }

        /// <summary>
        /// Finds what lies under the cursor when the menu opens and fills the menu for it: an
        /// issue, a folder, the root (Source) or empty space.
        /// </summary>
        private void e_contextMenuBar_PopupOpen(object sender, PopupOpenEventArgs e) {

            if (g_SelectionView == enumSelectionView.List) {
                Point l_MousePoint = c_listViewIssues.PointToClient(Cursor.Position);
                ListViewItem l_ListViewItem = c_listViewIssues.GetItemAt(l_MousePoint.X, l_MousePoint.Y);
                if (l_ListViewItem != null) {
                    // A hit whose row starts below the cursor's Y is treated as empty space.
                    if (l_ListViewItem.Bounds.Location.Y > l_MousePoint.Y) {
                        l_ListViewItem = null;
                    }
                }

                if (l_ListViewItem != null) {
                    m_ContextMenuFill((int)l_ListViewItem.Tag, enumClickedSpace.Issue);
                } else {
                    m_ContextMenuFill(0, enumClickedSpace.Empty);
                }
            } else {
                Node l_TreeNode = c_advTreeIssues.GetNodeAt(c_advTreeIssues.PointToClient(Cursor.Position));
                if (l_TreeNode != null) {
                    if (l_TreeNode.Name.Contains("Issue")) {
                        m_ContextMenuFill((int)l_TreeNode.Tag, enumClickedSpace.Issue);
                    }
                    if (l_TreeNode.Name.Contains("Folder")) { 
                        if (Convert.ToString(l_TreeNode.Tag) != "0") {
                            m_ContextMenuFill((int)l_TreeNode.Tag, enumClickedSpace.Folder);
                        } else {
                            m_ContextMenuFill(0, enumClickedSpace.Source);
                        }
                    }
                } else {
                    m_ContextMenuFill(0, enumClickedSpace.Empty);
                }
            }
        }
        /// <summary>
        /// Rebuilds the menu from scratch for each opening. New issue comes first outside the
        /// folder picker; an issue adds delete, archive or de-archive, cut and copy; folders and
        /// the root add new folder; a folder adds rename and delete plus archive, cut, copy and
        /// assignment outside the picker; paste and expand/collapse follow where they apply.
        /// </summary>
        private void m_ContextMenuFill(int p_ClickedItemID, enumClickedSpace p_ClickedSpace) {
            c_buttonItemContextMenu.SubItems.Clear();
            if (g_Parent != enumParent.FolderSelection) {
                DevComponents.DotNetBar.ButtonItem l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "NewIssue", e_ContextMenuNewIssue_Click, false, "NewIssue02_16.bmp");
                l_Button.Enabled = true;
                c_buttonItemContextMenu.SubItems.Add(l_Button);
            }

            if (p_ClickedSpace == enumClickedSpace.Issue) {
                op.Issue l_Issue = (op.Issue)op.OP_Data.SelectSingle<op.Issue>("ID = " + p_ClickedItemID, op.OP_Data.ConnOP_User);
                DevComponents.DotNetBar.ButtonItem l_Button;
                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "DeleteIssue", e_ContextMenuDeleteIssue_Click, false, "DeleteBlack_16.bmp");
                l_Button.Enabled = true;
                c_buttonItemContextMenu.SubItems.Add(l_Button);
                // Archiving is offered per issue only while no folder above it is archived.
                if (!m_ParentFolderIsArchived(l_Issue.FolderID)) {
                    if (!l_Issue.Archive) {
                        l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "ArchiveIssue", e_ContextMenuArchiveIssue_Click, true, "AddToArchive_16.bmp");
                        l_Button.Tag = l_Issue;
                        c_buttonItemContextMenu.SubItems.Add(l_Button);
                    } else {
                        l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "DeArchiveIssue", e_ContextMenuDeArchiveIssue_Click, true, "DeArchive_16.bmp");
                        l_Button.Tag = l_Issue;
                        c_buttonItemContextMenu.SubItems.Add(l_Button);
                    }
                }
                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "CutIssue", e_ContextMenuCutIssue_Click, true, "Cut_16.bmp");
                l_Button.Tag = l_Issue.ID;
                c_buttonItemContextMenu.SubItems.Add(l_Button);

                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "CopyIssue", e_ContextMenuCopyIssue_Click, false, "CopyDocument_16.bmp");
                l_Button.Tag = l_Issue.ID;
                c_buttonItemContextMenu.SubItems.Add(l_Button);
            }

            // For issue and empty clicks no folder is loaded, and the paste and expand entries get
            // this empty folder's ID.
            op.Folder l_Folder = new op.Folder();
            if (p_ClickedSpace == enumClickedSpace.Folder || p_ClickedSpace == enumClickedSpace.Source) {
                l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_ClickedItemID, op.OP_Data.ConnOP_User);
                DevComponents.DotNetBar.ButtonItem l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "NewFolder", e_ContextMenuNewFolder_Click, false, "NewFolder_16.bmp");
                c_buttonItemContextMenu.SubItems.Add(l_Button);
            }

            if (p_ClickedSpace == enumClickedSpace.Folder) {
                DevComponents.DotNetBar.ButtonItem l_Button;
                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "RenameFolder", e_ContextMenuRenameFolder_Click, true, "Rename_16.bmp");
                c_buttonItemContextMenu.SubItems.Add(l_Button);
                l_Button.Tag = p_ClickedItemID;
                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "DeleteFolder", e_ContextMenuDeleteFolder_Click, false, "DeleteBlack_16.bmp");
                l_Button.Tag = p_ClickedItemID;
                c_buttonItemContextMenu.SubItems.Add(l_Button);
                if (g_Parent != enumParent.FolderSelection) {
                    if (!m_ParentFolderIsArchived(l_Folder.FolderID)) {
                        if (!l_Folder.Archive) {
                            l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "ArchiveFolder", e_ContextMenuArchiveFolder_Click, true, "AddToArchive_16.bmp");
                            l_Button.Tag = l_Folder;
                            c_buttonItemContextMenu.SubItems.Add(l_Button);
                        } else {
                            l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "DeArchiveFolder", e_ContextMenuDeArchiveFolder_Click, true, "DeArchive_16.bmp");
                            l_Button.Tag = l_Folder;
                            c_buttonItemContextMenu.SubItems.Add(l_Button);
                        }
                    }
                    l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "CutFolder", e_ContextMenuCutFolder_Click, false, "Cut_16.bmp");
                    l_Button.Tag = l_Folder.ID;
                    c_buttonItemContextMenu.SubItems.Add(l_Button);

                    l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "CopyFolder", e_ContextMenuCopyFolder_Click, false, "CopyFolder_16.bmp");
                    l_Button.Tag = l_Folder.ID;
                    c_buttonItemContextMenu.SubItems.Add(l_Button);
                    // Assignment is offered on every folder; unassignment is greyed out when the
                    // folder has no issue type.
                    c_buttonItemContextMenu.SubItems.Add(m_AddButtonToContextMenu(p_ClickedItemID, "AssignFolder", e_ContextMenuAssignFolder_Click, true, ""));
                    l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "UnassignFolder", e_ContextMenuUnassignFolder_Click);
                    c_buttonItemContextMenu.SubItems.Add(l_Button);
                    if (l_Folder.IssueTypeID == 0) {
                        l_Button.Enabled = false;
                    }
                }
            }

            // Paste entries appear for folders, the root and empty space and are greyed out when
            // the clipboard lacks the matching format.
            if (p_ClickedSpace != enumClickedSpace.Issue && g_Parent != enumParent.FolderSelection) {
                DevComponents.DotNetBar.ButtonItem l_Button;
                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "PasteIssue", e_ContextMenuPasteIssue_Click, true, "Paste_16.bmp");
                l_Button.Tag = l_Folder.ID;
                c_buttonItemContextMenu.SubItems.Add(l_Button);
                if (!System.Windows.Forms.Clipboard.ContainsData("ElvaNexIssue")) {
                    l_Button.Enabled = false;
                }

                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "PasteFolder", e_ContextMenuPasteFolder_Click, false, "Paste_16.bmp");
                l_Button.Tag = l_Folder.ID;
                c_buttonItemContextMenu.SubItems.Add(l_Button);
                if (!System.Windows.Forms.Clipboard.ContainsData("ElvaNexFolder")) {
                    l_Button.Enabled = false;
                }
            }

            

            // Expand is enabled while something below the folder is still collapsed, collapse
            // while the folder itself is open and has children.
            if (p_ClickedSpace == enumClickedSpace.Folder || p_ClickedSpace == enumClickedSpace.Source) {
                DevComponents.DotNetBar.ButtonItem l_Button;
                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "ExpandFolder", e_ContextMenuExpandFolder_Click, true, "ExpandFolder_16.bmp");
                l_Button.Tag = l_Folder.ID;
                l_Button.Enabled = m_HasCollapsedNode(l_Folder.ID);
                c_buttonItemContextMenu.SubItems.Add(l_Button);

                l_Button = m_AddButtonToContextMenu(p_ClickedItemID, "CollapseFolder", e_ContextMenuCollapseFolder_Click, false, "CollapseFolder_16.bmp");
                l_Button.Tag = l_Folder.ID;
                l_Button.Enabled = m_IsExpanded(l_Folder.ID);
                c_buttonItemContextMenu.SubItems.Add(l_Button);
            }
        }

        /// <summary>
        /// True only for a folder that has children and is open.
        /// </summary>
        private bool m_IsExpanded(int p_FolderID) {
            Node l_FolderNode = m_FindNodeWithName(enumNodeType.Folder, p_FolderID);
            if (l_FolderNode.HasChildNodes && l_FolderNode.Expanded) {
                return true;
            }
            return false;
        }
        
        private bool m_HasCollapsedNode(int p_FolderID) {
            Node l_FolderNode = m_FindNodeWithName(enumNodeType.Folder, p_FolderID);
            if (l_FolderNode.HasChildNodes) {
                return m_HasCollapsedNode(l_FolderNode);
            }
            return false;
        }

        /// <summary>
        /// Checks the node itself, then looks for a closed node with children among its
        /// descendants. Example: an open folder with an open child whose own child is closed gives
        /// true.
        /// </summary>
        private bool m_HasCollapsedNode(Node p_ParentNode) {
            if (p_ParentNode.HasChildNodes && !p_ParentNode.Expanded) {
                return true;
            }

            foreach (Node l_ChildNode in p_ParentNode.Nodes) {
                if (l_ChildNode.HasChildNodes) {
                    if (!l_ChildNode.Expanded) {
                        return true;
                    } else {
                        if (m_HasCollapsedNode(l_ChildNode)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks up from the given folder, itself included, until an archived one or the top level.
        /// Example: issue in folder 8, folder 8 not archived, its parent 3 archived gives true;
        /// folder 0 gives false.
        /// </summary>
        private bool m_ParentFolderIsArchived(int p_FolderID) {
            if (p_FolderID == 0) {
                return false;
            }
            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_Folder.Archive) {
                return true;
            }
            return l_Folder.FolderID > 0 && m_ParentFolderIsArchived(l_Folder.FolderID);
        }

        /// <summary>
        /// Caption comes from the "CMIssue" text section keyed by button name; Tag starts as the
        /// clicked ID and is replaced by some callers with an Issue or Folder, which the click
        /// handlers cast back. An empty image name means no icon.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem m_AddButtonToContextMenu(int p_IssueID, string p_ButtonName, EventHandler p_EventHandler, bool l_BeginGroup, string p_ImageName) {
            DevComponents.DotNetBar.ButtonItem l_Button = new DevComponents.DotNetBar.ButtonItem();
            l_Button.BeginGroup = l_BeginGroup;
            l_Button.Enabled = true;
            l_Button.Tag = p_IssueID;
            l_Button.Name = p_ButtonName;
            l_Button.Text = op.OP_Data.GetText("CMIssue", p_ButtonName);
            l_Button.Click += new EventHandler(p_EventHandler);
            if (p_ImageName != "") {
                l_Button.Image = op.ValsaRix.imageList16.Images[p_ImageName];
            }
            return l_Button;
        }
        private DevComponents.DotNetBar.ButtonItem m_AddButtonToContextMenu(int p_IssueID, string p_ButtonName, EventHandler p_EventHandler) {
            return m_AddButtonToContextMenu(p_IssueID, p_ButtonName, p_EventHandler, false, "");
        }

        /// <summary>
        /// The host decides where the new issue goes; no folder is passed.
        /// </summary>
        private void e_ContextMenuNewIssue_Click(object sender, EventArgs e) {
            NewIssue();
        }
        private void e_ContextMenuDeleteIssue_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            this.DeleteIssue((int)l_Button.Tag);
        }

        /// <summary>
        /// Expand and collapse act on the folder ID in the button's Tag.
        /// </summary>
        private void e_ContextMenuExpandFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_ExpandFolder((int)l_Button.Tag);
        }
        
        private void e_ContextMenuCollapseFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_CollapseFolder((int)l_Button.Tag);
        }

        private void m_ExpandFolder(int p_FolderID) {
            Node l_FolderNode = m_FindNodeWithName(enumNodeType.Folder, p_FolderID);
            if (l_FolderNode != null) {
                l_FolderNode.ExpandAll();
                l_FolderNode.Expand();
            }
        }

        private void m_CollapseFolder(int p_FolderID) {
            Node l_FolderNode = m_FindNodeWithName(enumNodeType.Folder, p_FolderID);
            if (l_FolderNode != null) {
                l_FolderNode.CollapseAll();
            }
        }
      
        /// <summary>
        /// The Issue in Tag was loaded when the menu opened, so its values are those of that
        /// moment.
        /// </summary>
        private void e_ContextMenuArchiveIssue_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            this.ArchiveIssue((op.Issue)l_Button.Tag);
        }

        /// <summary>
        /// Cut and copy from the menu take the single clicked issue, not the whole selection.
        /// </summary>
        private void e_ContextMenuCutIssue_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_CutOrCopyIssue(new List<int> { (int)l_Button.Tag }, enumCutOrCopy.Cut);
        }

        private void e_ContextMenuCopyIssue_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_CutOrCopyIssue(new List<int> { (int)l_Button.Tag }, enumCutOrCopy.Copy);
        }

        private void e_ContextMenuCutFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_CutOrCopyFolder((int)l_Button.Tag, enumCutOrCopy.Cut);
        }
        private void e_ContextMenuCopyFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_CutOrCopyFolder((int)l_Button.Tag, enumCutOrCopy.Copy);
        }
        private void e_ContextMenuAssignFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_AssignFolderGetIssueType((int)l_Button.Tag);
        }

        private void e_ContextMenuUnassignFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_UnassignFolder((int)l_Button.Tag);
        }

        /// <summary>
        /// The clipboard holds only the issue IDs under a custom format. Whether a paste moves or copies
        /// comes from this instance's g_LastCutOrCopy, not from the clipboard.
        /// </summary>
        private void m_CutOrCopyIssue(List<int> p_IssueIDs, enumCutOrCopy p_CutOrCopy) {
            g_LastCutOrCopy = p_CutOrCopy;
            DataObject l_Data = new DataObject();
            l_Data.SetData("ElvaNexIssue", p_IssueIDs);
            // A new DataObject replaces whatever the clipboard held, so cutting issues discards a
            // folder waiting to be pasted and the reverse.
            Clipboard.SetDataObject(l_Data);
        }

        /// <summary>
        /// Stores one folder ID; the cut or copy choice is shared with issue cuts in
        /// g_LastCutOrCopy.
        /// </summary>
        private void m_CutOrCopyFolder(int p_FolderID, enumCutOrCopy p_CutOrCopy) {
            g_LastCutOrCopy = p_CutOrCopy;
            DataObject l_Data = new DataObject();
            l_Data.SetData("ElvaNexFolder", p_FolderID);
            Clipboard.SetDataObject(l_Data);
        }

        /// <summary>
        /// Clears the issue type of a folder after a confirmation naming the current type; an
        /// assigned type ID that does not load is cleared without asking.
        /// </summary>
        private void m_UnassignFolder(int p_FolderID) {
            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_Folder.ID == 0) {
                MessageBox.Show(op.OP_Data.GetText("Error", "FolderNotFound"), op.OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (l_Folder.IssueTypeID != 0) {
                op.IssueType l_IssueType = (op.IssueType)op.OP_Data.SelectSingle<op.IssueType>("ID = " + l_Folder.IssueTypeID, op.OP_Data.ConnOP_System);
                if (l_IssueType.ID != 0) {
                    DialogResult l_Answer = MessageBox.Show(op.OP_Data.GetText("Warning", "Unassignment", l_IssueType.Name), op.OP_Data.GetText("Warning", "Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (l_Answer == DialogResult.No) {
                        return;
                    }
                }
            }
            
            l_Folder.IssueTypeID = 0;
            op.OP_Data.Update("Folder", l_Folder, op.OP_Data.ConnOP_User);
        }
        /// <summary>
        /// Confirms before replacing an existing assignment, then with several issue types opens
        /// the chooser, with exactly one assigns it directly, and with none shows an error. The
        /// folder finally assigned is read again in m_AssignFolder from the tree selection, so the
        /// clicked folder must be the selected one.
        /// </summary>
        private void m_AssignFolderGetIssueType(int p_FolderID) {
            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_Folder.ID == 0) {
                MessageBox.Show(op.OP_Data.GetText("Error", "FolderNotFound"), op.OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (l_Folder.IssueTypeID != 0) {
                op.IssueType l_IssueType = (op.IssueType)op.OP_Data.SelectSingle<op.IssueType>("ID = " + l_Folder.IssueTypeID, op.OP_Data.ConnOP_System);
                if (l_IssueType.ID != 0) { 
                    DialogResult l_Answer = MessageBox.Show(op.OP_Data.GetText("Warning", "FolderIsAssigned", l_IssueType.Name), op.OP_Data.GetText("Warning", "Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (l_Answer == DialogResult.No) {
                        return;
                    }
                }
            }

            op.IssueType l_SelectedIssueType = new op.IssueType();
            if (glst_IssueTypes.Count > 1) {
                m_SelectIssueType();
            } else {
                if (glst_IssueTypes.Count == 1) {
                    l_SelectedIssueType = new List<op.IssueType>(glst_IssueTypes.Values)[0];
                    m_AssignFolder(l_SelectedIssueType.ID);
                } else {
                    MessageBox.Show(op.OP_Data.GetText("Error", "NoIssueType"), op.OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
        }
        /// <summary>
        /// The chooser control is created on first use and kept in the container item; the popup
        /// returns, and the choice arrives later through eventIssueTypeSelected.
        /// </summary>
        private void m_SelectIssueType() {
            if (c_controlContainerItemIssueTypeSelection.Control == null) {
                UserControlIssueTypeSelection l_IssueTypeSelection = new UserControlIssueTypeSelection();
                l_IssueTypeSelection.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                l_IssueTypeSelection.Name = "c_userControlIssueTypeSelect";
                l_IssueTypeSelection.Size = new System.Drawing.Size(500, 400);
                l_IssueTypeSelection.glst_IssueType = this.glst_IssueTypes;
                l_IssueTypeSelection.eventIssueTypeSelected += new UserControlIssueTypeSelection.DelegateIssueTypeSelected(e_userControlIssueTypeSelection_eventIssueTypeSelected);
                l_IssueTypeSelection.m_MakeSelectionList();
                c_controlContainerItemIssueTypeSelection.Control = l_IssueTypeSelection;
                c_buttonItemIssueSelect.PopupType = ePopupType.Menu;
            }
            c_buttonItemIssueSelect.Popup(op.ValsaRix.m_GetPopUpPoint(c_buttonItemIssueSelect, this));
        }

        /// <summary>
        /// Closes the popup; 0 means no type was chosen.
        /// </summary>
        private void e_userControlIssueTypeSelection_eventIssueTypeSelected(int p_SelectedIssueType) {
            c_buttonItemIssueSelect.ClosePopup();
            if (p_SelectedIssueType != 0) {
                m_AssignFolder(p_SelectedIssueType);
            }
        }

        /// <summary>
        /// Stores a type on the selected folder unless it has it already; when something below it
        /// carries another type the user confirms first.
        /// </summary>
        private void m_AssignFolder(int p_IssueTypeID) {
            if (pr_SelectedFolder == 0) {
                return;
            }

            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + pr_SelectedFolder, op.OP_Data.ConnOP_User);
            if (l_Folder.ID == 0) {
                return;
            }

            if (l_Folder.IssueTypeID == p_IssueTypeID) {
                return;
            }

            if (m_SubFoldersHaveOtherIssueType(l_Folder, p_IssueTypeID, l_Folder.ID)) {
                DialogResult l_Result = MessageBox.Show(op.OP_Data.GetText("Warning", "OtherIssueTypes"), op.OP_Data.GetText("Warning", "Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (l_Result == DialogResult.No) {
                    return;
                }
            }

            l_Folder.IssueTypeID = p_IssueTypeID;
            op.OP_Data.Update("Folder", l_Folder, op.OP_Data.ConnOP_User);


        }

        /// <summary>
        /// True when any issue in the folder, or any subfolder or issue further down, has a
        /// non-zero type other than the one checked; the starting folder's own type is not
        /// compared. Example: checking type 5 where a subfolder has type 3 gives true, while type 0
        /// counts as none.
        /// </summary>
        private bool m_SubFoldersHaveOtherIssueType(op.Folder pstr_Folder, int p_IssueTypeIDToCheck, int p_OriginalFolderID) {
            if (pstr_Folder.ID != p_OriginalFolderID) {
                if (pstr_Folder.IssueTypeID != 0 && pstr_Folder.IssueTypeID != p_IssueTypeIDToCheck) { 
                    return true;
                }
            }

            System.Collections.Generic.Dictionary<int, op.Issue> l_Issues = (System.Collections.Generic.Dictionary<int, op.Issue>)op.OP_Data.Select<op.Issue>("FolderID = " + pstr_Folder.ID, op.OP_Data.ConnOP_User);
            foreach (op.Issue l_Issue in l_Issues.Values) {
                if (l_Issue.IssueTypeID != 0 && l_Issue.IssueTypeID != p_IssueTypeIDToCheck) { 
                    return true;
                }
            }

            System.Collections.Generic.Dictionary<int, op.Folder> l_ChildFolders = (System.Collections.Generic.Dictionary<int, op.Folder>)op.OP_Data.Select<op.Folder>("FolderID = " + pstr_Folder.ID, op.OP_Data.ConnOP_User);
            foreach (op.Folder l_ChildFolder in l_ChildFolders.Values) {
                if (m_SubFoldersHaveOtherIssueType(l_ChildFolder, p_IssueTypeIDToCheck, p_OriginalFolderID)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Refreshes the chooser's list each time the popup opens; it expects the button's first
        /// subitem to be the container holding that chooser.
        /// </summary>
        private void e_buttonItemIssueSelection_PopupOpen(object sender, PopupOpenEventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_ParentButtonItem = (DevComponents.DotNetBar.ButtonItem)sender;
            DevComponents.DotNetBar.ControlContainerItem l_ControlContainerItem = (DevComponents.DotNetBar.ControlContainerItem)l_ParentButtonItem.SubItems[0];
            UserControlIssueTypeSelection l_UserControlIssueTypeSelection = (UserControlIssueTypeSelection)l_ControlContainerItem.Control;
            l_UserControlIssueTypeSelection.m_MakeSelectionList();
        }

        /// <summary>
        /// The target folder ID was put in Tag when the menu was filled.
        /// </summary>
        private void e_ContextMenuPasteIssue_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            int l_FolderID = (int)l_Button.Tag;
            m_PasteIssue(l_FolderID);
        }


        /// <summary>
        /// Cut moves each issue and its node; copy creates a new issue and node. The clipboard must
        /// hold the issue format, which the menu and Ctrl+V check first.
        /// </summary>
        private void m_PasteIssue(int p_FolderID) {
            foreach (int l_IssueID in (List<int>)Clipboard.GetData("ElvaNexIssue")) {
                if (g_LastCutOrCopy == enumCutOrCopy.Cut) {
                    this.m_MoveIssue(l_IssueID, p_FolderID, true);
                }
                if (g_LastCutOrCopy == enumCutOrCopy.Copy) {
                    this.m_CopyIssue(l_IssueID, p_FolderID, true);
                }
            }
        }

        private void e_ContextMenuPasteFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            int l_ParentFolderID = (int)l_Button.Tag;
            m_PasteFolder(l_ParentFolderID);
        }
        private void m_PasteFolder(int p_ParentFolderID) {
            // The clipboard entry is the boxed folder ID set by m_CutOrCopyFolder.
            int l_FolderID = (int)Clipboard.GetData("ElvaNexFolder");
            // A folder is not pasted into itself or one of its subfolders: a copy would find itself again
            // as a child to copy without end, and a move would make the folder its own ancestor.
            for (int l_ID = p_ParentFolderID; l_ID > 0; l_ID = ((op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + l_ID, op.OP_Data.ConnOP_User)).FolderID) {
                if (l_ID == l_FolderID) {
                    return;
                }
            }
            // A cut paste moves the folder row to the new parent; a copy paste duplicates the
            // whole subtree there and shows it.
            if (g_LastCutOrCopy == enumCutOrCopy.Cut) {
                this.m_MoveFolder(l_FolderID, p_ParentFolderID, true);
            }
            if (g_LastCutOrCopy == enumCutOrCopy.Copy) {
                this.m_CopyFolder(l_FolderID, p_ParentFolderID, true);
            }
        }

        /// <summary>
        /// Copies a folder and everything active below it, then raises FolderCopied with the source
        /// folder, the new ID and the new parent; an ID that does not load does nothing.
        /// </summary>
        public void m_CopyFolder(int p_FolderID, int p_NewParentFolderID, bool p_UpdateView) {
            op.Folder l_Folder = (op.Folder)op.OP_Data.SelectSingle<op.Folder>("ID = " + p_FolderID, op.OP_Data.ConnOP_User);
            if (l_Folder.ID != p_FolderID) {
                return;
            }
            
            int l_NewFolderID = m_CopyFolder(l_Folder, p_NewParentFolderID, p_UpdateView);
            FolderCopied(l_Folder, l_NewFolderID, p_NewParentFolderID);
        }

        /// <summary>
        /// Inserts the folder under its new parent, then copies its active issues and active
        /// subfolders recursively without touching the views. Only the top call shows the new
        /// subtree, once, through m_ShowFolder; children are read by the old ID. Returns the new
        /// folder ID.
        /// </summary>
        public int m_CopyFolder(op.Folder pstr_Folder, int p_NewFolderID, bool p_UpdateView) {
            int l_OldFolderID = pstr_Folder.ID;
            pstr_Folder.FolderID = p_NewFolderID;
            pstr_Folder.ID = op.OP_Data.Insert("Folder", pstr_Folder, op.OP_Data.ConnOP_User);

            System.Collections.Generic.Dictionary<int, op.Issue> l_Issues = (System.Collections.Generic.Dictionary<int, op.Issue>)op.OP_Data.Select<op.Issue>("Active = TRUE AND FolderID = " + l_OldFolderID, op.OP_Data.ConnOP_User);
            foreach (op.Issue l_Issue in l_Issues.Values) {
                m_CopyIssue(l_Issue, pstr_Folder.ID, false);
            } 

            System.Collections.Generic.Dictionary<int, op.Folder> l_ChildFolders = (System.Collections.Generic.Dictionary<int, op.Folder>)op.OP_Data.Select<op.Folder>("Active = TRUE AND FolderID = " + l_OldFolderID, op.OP_Data.ConnOP_User);
            foreach (op.Folder l_ChildFolder in l_ChildFolders.Values) {
                m_CopyFolder(l_ChildFolder, pstr_Folder.ID, false);
            }
            if (p_UpdateView) {
                m_ShowFolder(pstr_Folder);
            }
            return pstr_Folder.ID;
        }

        /// <summary>
        /// Copies one issue with its content and links and raises IssueCopied with the new ID and
        /// the original one.
        /// </summary>
        public void m_CopyIssue(int p_IssueID, int p_NewFolderID, bool p_UpdateView) {
            op.Issue l_Issue = (op.Issue)op.OP_Data.SelectSingle<op.Issue>("ID = " + p_IssueID, op.OP_Data.ConnOP_User);
            if (l_Issue.ID != p_IssueID) {
                return;
            }
            
            int l_OldIssueID = l_Issue.ID;
            
            l_Issue.ID = m_CopyIssue(l_Issue, p_NewFolderID, p_UpdateView);
            l_Issue.FolderID = p_NewFolderID;
            IssueCopied(l_Issue, l_OldIssueID);

        }
        
        /// <summary>
        /// Inserts the issue as a new row in the target folder, then inserts every content and link
        /// row of the original again, with IssueID pointing at the copy. The original ID is kept
        /// first because the insert replaces ID. Returns the new issue ID.
        /// </summary>
        public int m_CopyIssue(op.Issue pstr_Issue, int p_NewFolderID, bool p_UpdateView) {
            int l_OldIssueID = pstr_Issue.ID;

            pstr_Issue.FolderID = p_NewFolderID;
            pstr_Issue.ID = op.OP_Data.Insert("Issue", pstr_Issue, op.OP_Data.ConnOP_User);
            
            System.Collections.Generic.Dictionary<int, op.IssueContent> l_Content = (System.Collections.Generic.Dictionary<int, op.IssueContent>)op.OP_Data.Select<op.IssueContent>("IssueID = " + l_OldIssueID, op.OP_Data.ConnOP_User);
            foreach (op.IssueContent l_SingleContent in l_Content.Values) {
                op.IssueContent l_NewSingleContent = l_SingleContent;
                l_NewSingleContent.IssueID = pstr_Issue.ID;
                op.OP_Data.Insert("IssueContent", l_NewSingleContent, op.OP_Data.ConnOP_User);
            }

            System.Collections.Generic.Dictionary<int, op.IssueLink> l_Link = (System.Collections.Generic.Dictionary<int, op.IssueLink>)op.OP_Data.Select<op.IssueLink>("IssueID = " + l_OldIssueID, op.OP_Data.ConnOP_User);
            foreach (op.IssueLink l_SingleLink in l_Link.Values) {
                op.IssueLink l_NewSingleLink = l_SingleLink;
                l_NewSingleLink.IssueID = pstr_Issue.ID;
                op.OP_Data.Insert("IssueLink", l_NewSingleLink, op.OP_Data.ConnOP_User);
            }

            // The new issue is added to the built views only when asked; folder copies pass false
            // and show the whole copied folder afterwards.
            if (p_UpdateView) {
                m_AddIssueItem(pstr_Issue);
            }
            return pstr_Issue.ID;
        }

        private void e_ContextMenuDeArchiveIssue_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            this.DeArchiveIssue((op.Issue)l_Button.Tag);
        }

        /// <summary>
        /// Archiving is left to the host; the Folder in Tag is the one loaded when the menu opened.
        /// </summary>
        private void e_ContextMenuArchiveFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            this.ArchiveFolder((op.Folder)l_Button.Tag);
           
        }
        private void e_ContextMenuDeArchiveFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            this.DeArchiveFolder((op.Folder)l_Button.Tag);
        }

        /// <summary>
        /// The parent passed is the folder of the current tree selection, not the clicked button's
        /// Tag.
        /// </summary>
        private void e_ContextMenuNewFolder_Click(object sender, EventArgs e) {
            FolderAdd(pr_SelectedFolder);
        }

        /// <summary>
        /// Starts in-place editing; the new name is handled in e_advTreeIssues_CellEditEnding.
        /// </summary>
        private void e_ContextMenuRenameFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            Node l_FolderNode = m_FindNodeWithName(enumNodeType.Folder, (int)l_Button.Tag);
            if (l_FolderNode != null) {
                if (l_FolderNode.Name.Contains("Folder")) {
                    l_FolderNode.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Deletes with confirmation when the folder still shows issues.
        /// </summary>
        private void e_ContextMenuDeleteFolder_Click(object sender, EventArgs e) {
            DevComponents.DotNetBar.ButtonItem l_Button = (DevComponents.DotNetBar.ButtonItem)sender;
            m_DeleteFolder((int)l_Button.Tag, true);
        }
        #endregion
        /// <summary>
        /// ID 0 returns the root for either node type; otherwise the first node with the built name
        /// anywhere under the root, or null.
        /// </summary>
        private Node m_FindNodeWithName(enumNodeType p_NodeType, int p_ID) {
            Node l_Node = null;
            string l_NodeName = "";
            if (p_NodeType == enumNodeType.Folder) {
                l_NodeName = "Folder" + p_ID;
            } else {
                l_NodeName = "Issue" + p_ID;
            }
            if (p_ID == 0) {
                return c_nodeFolder0;
            }
            Node[] l_Nodes = this.c_nodeFolder0.Nodes.Find(l_NodeName, true);
            foreach (Node l_ChildNode in l_Nodes) {
                l_Node = l_ChildNode;
                break;
            }
            return l_Node;
        }

        /// <summary>
        /// Called by the host before the control goes away; Dispose does not save the expansion.
        /// </summary>
        public void m_Dispose() {
            m_SaveListOfOpenNodes();
        }

        /// <summary>
        /// Stores the IDs of expanded folders as one string under the OpenNodes setting of this
        /// host. Example: root open, folder 4 open with open child 9, folder 5 closed gives
        /// "0;4;9;". Open folders inside a closed one are not recorded; in list view the empty
        /// string is written.
        /// </summary>
        private void m_SaveListOfOpenNodes() {
            string l_OpenNodes = "";
            if (pr_SelectionView == enumSelectionView.Tree) {
                foreach (Node l_Node in c_advTreeIssues.Nodes) {
                    if (l_Node.Name.Contains("Folder") && l_Node.Expanded) {
                        l_OpenNodes = m_AppendListOfOpenNodes(l_Node, l_OpenNodes);
                    }
                }
            }
            op.UserSetting l_UserSetting = (op.UserSetting)op.OP_Data.SelectSingle<op.UserSetting>("Area = " + g_Parent + " AND SettingName = OpenNodes", op.OP_Data.ConnOP_User);
            l_UserSetting.Area = Convert.ToString(g_Parent);
            l_UserSetting.SettingName = "OpenNodes";
            l_UserSetting.Setting = l_OpenNodes;
            // An ID of 0 means no setting row exists yet, so one is inserted; otherwise the
            // existing row is updated.
            if (l_UserSetting.ID == 0) {
                op.OP_Data.Insert("UserSetting", l_UserSetting, op.OP_Data.ConnOP_User);
            } else {
                op.OP_Data.Update("UserSetting", l_UserSetting, op.OP_Data.ConnOP_User);
            }
        }

        /// <summary>
        /// Adds this folder's ID and recurses only into open child folders.
        /// </summary>
        private string m_AppendListOfOpenNodes(Node p_Node, string p_NodeList) {
            p_NodeList = p_NodeList + Convert.ToString(p_Node.Tag) + ";";
            foreach (Node l_ChildNode in p_Node.Nodes) {
                if (l_ChildNode.Name.Contains("Folder") && l_ChildNode.Expanded) {
                    p_NodeList = m_AppendListOfOpenNodes(l_ChildNode, p_NodeList);
                }
            }
            return p_NodeList;
        }
        /// <summary>
        /// Creates the seven columns in the order the rows are built: name, created, modified,
        /// accessed, type, folder, archived. The comparer's date columns 1, 2, 3 and 6 depend on
        /// this order.
        /// </summary>
        private void m_InitListView() {
            ColumnHeader l_TitleOfIssue = new ColumnHeader();
            ColumnHeader l_DateCreated = new ColumnHeader();
            ColumnHeader l_DateModified = new ColumnHeader();
            ColumnHeader l_DateAccessed = new ColumnHeader();
            ColumnHeader l_TypeOfIssue = new ColumnHeader();
            ColumnHeader l_Folder = new ColumnHeader();
            ColumnHeader l_ArchivedOn = new ColumnHeader();

            l_TitleOfIssue.Text = "X: Issue";
            l_TitleOfIssue.Width = 185;
            
            l_DateCreated.Text = "X: Created";
            l_DateCreated.Width = 80;

            l_DateModified.Text = "X: Modified";
            l_DateModified.Width = 74;

            l_DateAccessed.Text = "X: Accessed";
            l_DateAccessed.Width = 80;

            l_TypeOfIssue.Text = "X: IssueType";
            l_TypeOfIssue.Width = 93;

            l_Folder.Text = "X: Folder";
            l_Folder.Width = 115;
            
            l_ArchivedOn.Text = "X:Archived";


            c_listViewIssues.Columns.AddRange(new ColumnHeader[7]{l_TitleOfIssue, l_DateCreated, l_DateModified, l_DateAccessed, l_TypeOfIssue, l_Folder, l_ArchivedOn});

            c_listViewIssues.SmallImageList = op.ValsaRix.imageList16;
        }
        #endregion

        /// <summary>
        /// Double-clicking a folder makes it current and raises FolderSelected when handled,
        /// otherwise SelectionChanged(0); issues are ignored here. The handler reads SelectedNode,
        /// so a node must be selected.
        /// </summary>
        private void e_advTreeIssues_DoubleClick(object sender, EventArgs e) {
            if (c_advTreeIssues.SelectedNode.Name.Contains("Folder")) {
                c_SelectedFolderNode = c_advTreeIssues.SelectedNode;
                if (FolderSelected != null) {
                    FolderSelected((int)c_advTreeIssues.SelectedNode.Tag);
                } else {
                    SelectionChanged(0);
                }
            }
        }
        /// <summary>
        /// The pin button stays hidden until the host calls this with the initial state.
        /// </summary>
        public void m_ShowPin(bool p_Pinned) {
            g_Pinned = p_Pinned;
            m_SetPin();
            c_buttonItemPin.Visible = true;
        }
        private void m_SetPin() {
            if (g_Pinned) {
                c_buttonItemPin.Image = op.ValsaRix.imageList16.Images["PinVertical_16.bmp"];
            } else {
                c_buttonItemPin.Image = op.ValsaRix.imageList16.Images["Pinhorizontal_16.bmp"];
            }
        }
        /// <summary>
        /// Flips the state, changes the icon and raises Pinned with the new value.
        /// </summary>
        private void e_buttonItemPin_Click(object sender, EventArgs e) {
            g_Pinned = !g_Pinned;
            m_SetPin();
            Pinned(g_Pinned);
        }

        /// <summary>
        /// Opens the name of a newly created issue for editing. The tree selects it without raising
        /// selection events; the list selects the row and uses the first selected item, so the
        /// issue must already have a row. LabelEdit is switched on only for this edit and off again
        /// in AfterLabelEdit.
        /// </summary>
        public void m_RenameIssueAfterNew(op.Issue pstr_Issue) {
            if (g_SelectionView == enumSelectionView.Tree) {
                Node l_Node = m_FindNodeWithName(enumNodeType.Issue, pstr_Issue.ID);
                if (l_Node != null) {
                    g_IgnoreSelectionChange = true;
                    c_advTreeIssues.SelectedNode = l_Node;
                    g_IgnoreSelectionChange = false;
                    c_advTreeIssues.Refresh();
                    l_Node.EnsureVisible();
                    c_advTreeIssues.Refresh();
                    l_Node.BeginEdit();
                }
            } else {
                m_SelectIssue(pstr_Issue.ID);
                ListViewItem l_ListViewItem = this.c_listViewIssues.SelectedItems[0];
                c_listViewIssues.Refresh();
                l_ListViewItem.EnsureVisible();
                c_listViewIssues.Refresh();
                this.c_listViewIssues.LabelEdit = true;
                l_ListViewItem.BeginEdit();
                
            }
        }

        /// <summary>
        /// Turns label editing off again. A null label means the edit was cancelled; an unchanged
        /// name stops silently. Names longer than 50 characters are cut and the row shows the cut
        /// text before IssueRenamed is raised.
        /// </summary>
        private void e_listViewIssues_AfterLabelEdit(object sender, LabelEditEventArgs e) {
            c_listViewIssues.LabelEdit = false;

            if (e.Label == null) {
                return;
            }

            ListViewItem l_ListViewItem = c_listViewIssues.Items[e.Item];
            op.Issue l_Issue = (op.Issue)op.OP_Data.SelectSingle<op.Issue>((int)l_ListViewItem.Tag, op.OP_Data.ConnOP_User);
            if (l_Issue.Name == e.Label) {
                return;
                
            }

            if (l_Issue.ID == 0) {
                System.Windows.Forms.MessageBox.Show(op.OP_Data.GetText("Error", "IssueMissing"), op.OP_Data.GetText("Error", "SystemError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                if (IssueRenamed != null) {
                    string l_NewName = e.Label;
                    if (l_NewName.Length > 50) {
                        g_IgnoreSelectionChange = true;
                        l_NewName = l_NewName.Substring(0, 50); 
                        l_ListViewItem.Text = l_NewName;
                        g_IgnoreSelectionChange = false;
                    }

                    g_RenamedBy = g_Parent;
                    IssueRenamed(l_Issue, l_NewName);
                }
            }
        }

        private void e_buttonItemSearchStart_Click(object sender, EventArgs e) {
            m_StartSearch();         
        }

        /// <summary>
        /// Empty text raises nothing; SearchFor is raised only when someone subscribes.
        /// </summary>
        private void m_StartSearch() {
            if (c_textBoxItemSearch.Text != string.Empty && SearchFor != null) {
                SearchFor(c_textBoxItemSearch.Text);
            }
        }

        /// <summary>
        /// Enter starts the search like the button.
        /// </summary>
        private void c_textBoxItemSearch_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter) {
                m_StartSearch();
            }
        }

        /// <summary>
        /// Handler signatures for the events above; folders and issues are passed as loaded from
        /// OP_Data.
        /// </summary>
        public delegate void delegateArchiveFolder(op.Folder pstr_Folder);
        public delegate void delegateArchiveIssue(op.Issue pstr_Issue);
        public delegate void delegateDeArchiveFolder(op.Folder pstr_Folder);
        public delegate void delegateDeArchiveIssue(op.Issue pstr_Issue);
        public delegate void delegateDeleteIssue(int p_IssueID);
        public delegate void delegateFolderAdd(int ParentFolder);
        public delegate void delegateFolderCopied(op.Folder pstr_Folder, int p_NewFolderID, int p_NewParentFolderID);
        public delegate void delegateFolderMoved(op.Folder pstr_Folder, int p_OldFolder);
        public delegate void delegateFolderRemove(string p_EventName, op.Folder pstr_Folder);
        public delegate void delegateFolderRenamed(op.Folder pstr_Folder, string p_OldName, string p_NewName);
        public delegate void delegateFolderSelected(int p_FolderID);
        public delegate void delegateIssueCopied(op.Issue pstr_Issue, int p_OldIssueID);
        public delegate void delegateIssueMoved(op.Issue pstr_Issue, int p_OldFolder);
        public delegate void delegateIssueRenamed(op.Issue pstr_Issue, string p_NewName);
        public delegate void delegateLinksAdded(List<op.IssueLink> plst_IssueLinks, op.Issue pstr_Issue);
        public delegate void delegateNewIssue();
        public delegate void delegateNotRenamed();
        public delegate void delegatePinned(bool p_Pinned);
        public delegate void delegateSearchFor(string p_SearchPattern);
        /// <summary>
        /// IssueID is 0 whenever no single issue is selected, e.g. a folder, several nodes or
        /// nothing.
        /// </summary>
        public delegate void delegateSelectionChanged(int IssueID);
        /// <summary>
        /// The view handlers pass the view that was left, not the new one.
        /// </summary>
        public delegate void delegateViewChanged(enumSelectionView p_OldSelectionView);
    }
}
