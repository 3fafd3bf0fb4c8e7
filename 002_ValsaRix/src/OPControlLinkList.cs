using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OPControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ValsaRix
{
	public class OPControlLinkList : OPControl
	{
		private enum enumVisualizingType
		{
			TreeView,
			ListView,
			Bar
		}
		private enum enumContextMenuType
		{
			Header,
			Link,
			Empty
		}
		private struct typeColumnDetails
		{
			public int Index;
			public int Width;
		}
		private struct typeColumnData
		{
			public string Area;
			public int Number;
			public int Index;
			public int Width;
		}
		/// <summary>
		/// Sort key used by ReIndex. Entries are ordered by NewIndex ascending, so hidden columns
		/// (NewIndex 0) come first. On equal NewIndex, the entry with the larger OldIndex is placed
		/// first, so a column moved onto an occupied index lands before the one already there.
		/// </summary>
		private class SortStructure : IComparable
		{
			public int ColumnNumber;
			public int NewIndex;
			public int OldIndex;
			public string Name;
			public int Width;
			public int CompareTo(object objToCompare)
			{
				OPControlLinkList.SortStructure sortStructure = (OPControlLinkList.SortStructure)objToCompare;
				int result;
				// Never returns 0, so ArrayList.Sort always gets a strict order for two distinct
				// entries.
				if (sortStructure.NewIndex > this.NewIndex)
				{
					result = -1;
				}
				else if (sortStructure.NewIndex == this.NewIndex)
				{
					if (sortStructure.OldIndex < this.OldIndex)
					{
						result = -1;
					}
					else
					{
						result = 1;
					}
				}
				else
				{
					result = 1;
				}
				return result;
			}
		}
		public delegate void delegateLinkEvent(int p_IssueTypeControlID, string p_Action, ArrayList plst_IssueLinkIDs);
		public delegate void delegateLinkRename(int p_IssueLinkID, int p_IssueTypeControlID, string p_OldName, string p_NewName);
		public delegate void delegateLinkExtract(int p_IssueTypeControlID, List<IssueLink> plst_ExtractedIssueLinks);
		public delegate void delegateUndoConnect(string p_FirstPfocess, string p_SecondProcess, string p_NewProcess);
		private PanelEx panelOPControl = new PanelEx();
		private Bar c_barLinkList = new Bar();
		private DockContainerItem c_dockContainerItem = new DockContainerItem();
		private PanelDockContainer c_panelDockContainer = new PanelDockContainer();
		private OPControlLinkList.enumVisualizingType g_VisualizingType;
		private OPListView c_listViewLinkList = new OPListView();
		private OPAdvTree c_treeLinkList;
		private TabStrip c_tabStripLinkList = new TabStrip();
		private Dictionary<string, ColumnStucture[]> glst_ColumnStructure = new Dictionary<string, ColumnStucture[]>();
		private Dictionary<int, IssueLink> glst_IssueLink = new Dictionary<int, IssueLink>();
		private string g_ImageFolder = ValsaRix.GetSetting("Technical", "FolderImages", true);
		private DevComponents.DotNetBar.ToolTip c_toolTip = new DevComponents.DotNetBar.ToolTip();
		private DevComponents.DotNetBar.Controls.TextBoxX c_TextBoxXRename;
		private bool g_ReadyForEvents;
		private bool g_ToolTipShown;
		private bool g_OwnDrag;
		private Timer c_ToolTipTimer = new Timer();
		private Cell c_ToolTipCell;
		private ListViewItem.ListViewSubItem c_ToolTipSubItem;
		private ContextMenuBar c_ContextMenuBar = new ContextMenuBar();
		private ButtonItem c_buttonItemContextMenu = new ButtonItem(null, OP_Data.GetText("CM", "LinkHeader"));
		private List<OPListView> glst_ListViews = new List<OPListView>();
		private Dictionary<int, string> glst_SortField = new Dictionary<int, string>();
		private Dictionary<int, bool> glst_SortOrder = new Dictionary<int, bool>();
		private Dictionary<int, DevComponents.AdvTree.ColumnHeader> glst_SortSignTree = new Dictionary<int, DevComponents.AdvTree.ColumnHeader>();
		private Dictionary<int, System.Windows.Forms.ColumnHeader> glst_SortSignListView = new Dictionary<int, System.Windows.Forms.ColumnHeader>();

		public event OPControlLinkList.delegateLinkEvent LinkEvent;
		public event OPControlLinkList.delegateLinkRename LinkRename;
		public event OPControlLinkList.delegateLinkExtract LinkExtract;
		public event OPControlLinkList.delegateUndoConnect UndoConnect;

		/// <summary>
		/// Positions are compacted before building so section order and tab order agree. Events are
		/// enabled only after the panel is placed.
		/// </summary>
		public override IssueTypeControls Build(PanelEx BaseContainer, IssueTypeControls strIssueTypeControl)
		{
			base.g_strIssueTypeControl = strIssueTypeControl;
			this.g_ReadyForEvents = false;
			this.RenumberObjectPositions();
			this.m_BuildLinkList();
			base.CommonSettings(this.panelOPControl, strIssueTypeControl, OPControl.OPSystem);
			if (base.g_strIssueTypeControl.Docking == 0)
			{
				BaseContainer.Controls.Add(this.panelOPControl);
			}
			OPControl.panelContainer = BaseContainer;
			this.g_ReadyForEvents = true;
			this.m_MakeContextMenu();
			this.c_ToolTipTimer.Enabled = false;
			// The tooltip appears one second after the pointer rests on a cell with text.
			this.c_ToolTipTimer.Interval = 1000;
			this.c_ToolTipTimer.Tick += new EventHandler(this.e_ToolTipTimer_Tick);
			return base.g_strIssueTypeControl;
		}
		private void e_ToolTipTimer_Tick(object sender, EventArgs e)
		{
			this.c_toolTip.ShowToolTip();
			this.g_ToolTipShown = true;
			this.c_ToolTipTimer.Stop();
		}
		private void m_BuildLinkList()
		{
			NodeConnector nodeConnector = new NodeConnector();
			nodeConnector.LineColor = SystemColors.ControlText;
			ElementStyle elementStyle = new ElementStyle();
			elementStyle.TextColor = SystemColors.ControlText;
			this.c_treeLinkList = new OPAdvTree();
			this.c_treeLinkList.AccessibleRole = AccessibleRole.Outline;
			this.c_treeLinkList.AllowDrop = true;
			this.c_treeLinkList.BackColor = SystemColors.Window;
			this.c_treeLinkList.BackgroundStyle.Class = "TreeBorderKey";
			this.c_treeLinkList.DragDropEnabled = false;
			this.c_treeLinkList.Dock = DockStyle.Fill;
			this.c_treeLinkList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.c_treeLinkList.GridRowLines = true;
			this.c_treeLinkList.GridColumnLines = true;
			this.c_treeLinkList.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.c_treeLinkList.Location = new System.Drawing.Point(0, 0);
			this.c_treeLinkList.Name = "treeLinkList";
			this.c_treeLinkList.MultiSelect = true;
			this.c_treeLinkList.MultiSelectRule = eMultiSelectRule.AnyNode;
			this.c_treeLinkList.NodesConnector = nodeConnector;
			this.c_treeLinkList.NodeStyle = elementStyle;
			this.c_treeLinkList.PathSeparator = ";";
			this.c_treeLinkList.Size = new System.Drawing.Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
			this.c_treeLinkList.Styles.Add(elementStyle);
			this.c_treeLinkList.ToolTipCell = enumToolTipSubItem.Text;
			this.c_ContextMenuBar.SetContextMenuEx(this.c_treeLinkList, this.c_buttonItemContextMenu);
			if (!OPControl.DesignMode)
			{
				this.c_treeLinkList.DragEnter += new DragEventHandler(this.e_LinkList_DragEnter);
				this.c_treeLinkList.DragDrop += new DragEventHandler(this.e_LinkList_DragDrop);
				this.c_treeLinkList.SelectionChanged += new EventHandler(this.c_treeLinkList_SelectionChanged);
				// Ctrl+Enter, F2 and Delete act in the tree as in the list views.
				this.c_treeLinkList.KeyDown += new KeyEventHandler(this.e_LinkList_KeyDown);
			}
			this.c_listViewLinkList.LabelEdit = false;
			this.panelOPControl.AutoSize = true;
			this.panelOPControl.AutoScroll = true;
			this.panelOPControl.SuspendLayout();
			this.panelOPControl.CanvasColor = SystemColors.Control;
			this.panelOPControl.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.panelOPControl.Dock = DockStyle.Fill;
			this.panelOPControl.Location = new Point(132, 48);
			this.panelOPControl.Name = "panelOPControl";
			this.panelOPControl.Size = new Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
			this.panelOPControl.Style.Alignment = StringAlignment.Center;
			this.panelOPControl.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelOPControl.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelOPControl.Style.Border = eBorderType.SingleLine;
			this.panelOPControl.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelOPControl.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelOPControl.Text = base.g_strIssueTypeControl.Text;
			this.c_barLinkList.AccessibleDescription = "dockContainerItem (barLinkList)";
			this.c_barLinkList.AccessibleName = "dockContainerItem";
			this.c_barLinkList.AccessibleRole = AccessibleRole.ToolBar;
			this.c_barLinkList.AutoSyncBarCaption = true;
			this.c_barLinkList.CanCustomize = false;
			this.c_barLinkList.CloseSingleTab = true;
			this.c_barLinkList.Controls.Add(this.c_panelDockContainer);
			this.c_barLinkList.GrabHandleStyle = eGrabHandleStyle.Caption;
			this.c_barLinkList.Items.Clear();
			this.c_barLinkList.Items.AddRange(new BaseItem[]
			{
				this.c_dockContainerItem
			});
			this.c_barLinkList.LayoutType = eLayoutType.DockContainer;
			this.c_barLinkList.Location = new System.Drawing.Point(0, 0);
			this.c_barLinkList.Name = "bar" + base.g_strIssueTypeControl.ID;
			this.c_barLinkList.Size = new System.Drawing.Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
			this.c_barLinkList.Stretch = true;
			this.c_barLinkList.Style = eDotNetBarStyle.Office2007;
			this.c_barLinkList.TabIndex = 0;
			this.c_barLinkList.TabStop = false;
			this.c_barLinkList.Tag = base.g_strIssueTypeControl.ID;
			this.c_barLinkList.Text = base.g_strIssueTypeControl.Text;
			this.c_ContextMenuBar.SetContextMenuEx(this.c_barLinkList, this.c_buttonItemContextMenu);
			this.c_dockContainerItem.Control = this.c_panelDockContainer;
			this.c_dockContainerItem.Expanded = true;
			this.c_dockContainerItem.Name = "dockContainerItem";
			this.c_dockContainerItem.Text = base.g_strIssueTypeControl.Text;
			this.c_dockContainerItem.Size = new Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
			this.c_panelDockContainer.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.c_panelDockContainer.Location = new Point(3, 23);
			this.c_panelDockContainer.Name = "panelDockContainer";
			this.c_panelDockContainer.Size = new Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
			this.c_panelDockContainer.Style.Alignment = StringAlignment.Center;
			this.c_panelDockContainer.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			this.c_panelDockContainer.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
			this.c_panelDockContainer.Style.BorderColor.ColorSchemePart = eColorSchemePart.ItemPressedBorder;
			this.c_panelDockContainer.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this.c_panelDockContainer.Style.GradientAngle = 90;
			this.c_panelDockContainer.TabIndex = 0;
			this.c_panelDockContainer.Tag = base.g_strIssueTypeControl.ID;
			this.c_panelDockContainer.Controls.Add(this.panelOPControl);
			this.c_tabStripLinkList = new TabStrip();
			this.c_tabStripLinkList.AllowDrop = true;
			this.c_tabStripLinkList.AutoSelectAttachedControl = true;
			this.c_tabStripLinkList.CanReorderTabs = true;
			this.c_tabStripLinkList.CloseButtonVisible = true;
			this.c_tabStripLinkList.Dock = DockStyle.Fill;
			this.c_tabStripLinkList.Name = "_tabStrip";
			this.c_tabStripLinkList.Style = eTabStripStyle.SimulatedTheme;
			this.c_tabStripLinkList.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			this.c_tabStripLinkList.Text = base.g_strIssueTypeControl.Text;
			this.c_tabStripLinkList.SizeChanged += new EventHandler(this.e_tabStrip_SizeChanged);
			this.c_tabStripLinkList.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(this.e_tabStripLinkList_SelectedTabChanged);
			this.c_tabStripLinkList.DragEnter += new DragEventHandler(this.e_LinkList_DragEnter);
			this.c_tabStripLinkList.DragDrop += new DragEventHandler(this.e_LinkList_DragDrop);
			this.m_BuildLinkListDocking(this.c_barLinkList);
			this.m_ReadSortSettings();
			this.m_BuildGetVisualizingType();
			// In design mode every visible type gets a section so the layout is visible. At run
			// time only the single-list mode builds up front; tree and tab sections are built when
			// the first link of a type arrives.
			if (OPControl.DesignMode || this.g_VisualizingType == OPControlLinkList.enumVisualizingType.ListView)
			{
				if (base.g_strIssueTypeControl.MailsPosition > 0)
				{
					this.m_BuildLinkListTable("Mails");
				}
				if (base.g_strIssueTypeControl.TasksPosition > 0)
				{
					this.m_BuildLinkListTable("Tasks");
				}
				if (base.g_strIssueTypeControl.NotesPosition > 0)
				{
					this.m_BuildLinkListTable("Notes");
				}
				if (base.g_strIssueTypeControl.ContactsPosition > 0)
				{
					this.m_BuildLinkListTable("Contacts");
				}
				if (base.g_strIssueTypeControl.AppointmentsPosition > 0)
				{
					this.m_BuildLinkListTable("Appoints");
				}
				if (base.g_strIssueTypeControl.OthersPosition > 0)
				{
					this.m_BuildLinkListTable("Others");
				}
			}
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
				this.panelOPControl.Controls.Add(this.c_treeLinkList);
				break;
			case OPControlLinkList.enumVisualizingType.ListView:
				this.panelOPControl.Controls.Add(this.c_listViewLinkList);
				break;
			case OPControlLinkList.enumVisualizingType.Bar:
				this.panelOPControl.Controls.Add(this.c_tabStripLinkList);
				break;
			}
			this.panelOPControl.ResumeLayout();
		}
		private void c_treeLinkList_SelectionChanged(object sender, EventArgs e)
		{
		}
		private void e_tabStripLinkList_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			if (e.OldTab != null)
			{
				this.c_tabStripLinkList.Refresh();
			}
		}
		private int m_GetPositionNumber(string p_LinkType)
		{
			int result = 0;
			if (p_LinkType != null)
			{
				if (!(p_LinkType == "Mails"))
				{
					if (!(p_LinkType == "Tasks"))
					{
						if (!(p_LinkType == "Notes"))
						{
							if (!(p_LinkType == "Contacts"))
							{
								if (!(p_LinkType == "Appoints"))
								{
									if (p_LinkType == "Others")
									{
										result = base.gstr_IssueTypeControl.OthersPosition;
									}
								}
								else
								{
									result = base.gstr_IssueTypeControl.AppointmentsPosition;
								}
							}
							else
							{
								result = base.gstr_IssueTypeControl.ContactsPosition;
							}
						}
						else
						{
							result = base.gstr_IssueTypeControl.NotesPosition;
						}
					}
					else
					{
						result = base.gstr_IssueTypeControl.TasksPosition;
					}
				}
				else
				{
					result = base.gstr_IssueTypeControl.MailsPosition;
				}
			}
			return result;
		}
		/// <summary>
		/// Removes a bar from a previous build with the same control ID, then docks the new bar on
		/// the configured side next to a bar already there. If none is there it is docked alone. A
		/// Docking of 0 leaves the panel at PosH/PosV instead.
		/// </summary>
		private void m_BuildLinkListDocking(Bar barLinkList)
		{
			Bar l_BarUnder = new Bar();
			Bar l_OldBar = new Bar();
			bool l_BarOnSide = false;
			foreach (Bar l_Bar in OPControl.dotNetBarManager.Bars)
			{
				if (!(l_Bar.Parent == null))
				{
					if (l_Bar.Tag != null && (int)l_Bar.Tag == base.g_strIssueTypeControl.ID)
					{
						DockSite parentDockSite = (DockSite)l_Bar.Parent;
						parentDockSite.GetDocumentUIManager().UnDock(l_Bar);
						l_OldBar = l_Bar;
					}
					else if ((int)l_Bar.Parent.Dock == base.g_strIssueTypeControl.Docking)
					{
						l_BarUnder = l_Bar;
						l_BarOnSide = true;
					}
				}
			}
			l_OldBar.DockSide = eDockSide.Top;
			if (l_OldBar.Tag != null)
			{
				OPControl.dotNetBarManager.Bars.Remove(l_OldBar);
			}
			if (base.g_strIssueTypeControl.Docking != 0)
			{
				this.panelOPControl.Dock = DockStyle.Fill;
				DockSite dockSite = new DockSite();
				eDockSide l_DockSide = eDockSide.None;
				switch ((DockStyle)base.g_strIssueTypeControl.Docking)
				{
				case DockStyle.Left:
					dockSite = OPControl.dotNetBarManager.LeftDockSite;
					l_DockSide = eDockSide.Bottom;
					break;
				case DockStyle.Right:
					dockSite = OPControl.dotNetBarManager.RightDockSite;
					l_DockSide = eDockSide.Bottom;
					barLinkList.DockOrientation = eOrientation.Vertical;
					break;
				case DockStyle.Bottom:
					dockSite = OPControl.dotNetBarManager.BottomDockSite;
					l_DockSide = eDockSide.Right;
					barLinkList.DockOrientation = eOrientation.Horizontal;
					break;
				case DockStyle.Top:
					dockSite = OPControl.dotNetBarManager.TopDockSite;
					l_DockSide = eDockSide.Right;
					break;
				}
				// Bars named "bar2" and "bar3" fix the side the new bar is docked to, overriding
				// the side chosen above.
				if (l_BarUnder.Name == "bar2")
				{
					l_DockSide = eDockSide.Left;
				}
				if (l_BarUnder.Name == "bar3")
				{
					l_DockSide = eDockSide.Right;
				}
				if (!l_BarOnSide)
				{
					dockSite.GetDocumentUIManager().Dock(barLinkList);
				}
				else
				{
					dockSite.GetDocumentUIManager().Dock(l_BarUnder, barLinkList, l_DockSide);
				}
				dockSite.Size = new Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
				return;
			}
			this.panelOPControl.Location = new Point(base.g_strIssueTypeControl.PosH, base.g_strIssueTypeControl.PosV);
		}
		/// <summary>
		/// Builds one type section. l_DisplayIndexes maps column number order to display index:
		/// l_DisplayIndexes[ColumnNumber - 1] is where that column is shown. The sorted column list
		/// decides header order.
		/// </summary>
		private void m_BuildLinkListTable(string p_TableName)
		{
			ColumnStucture[] l_Columns = this.m_MakeColumnArea(p_TableName);
			ArrayList arrayList = new ArrayList();
			int[] l_DisplayIndexes = new int[l_Columns.GetLength(0)];
			int l_Position = 0;
			for (int i = 0; i < l_Columns.Length; i++)
			{
				ColumnStucture l_Column = l_Columns[i];
				arrayList.Add(l_Column);
				l_DisplayIndexes[l_Position] = l_Column.Index;
				l_Position++;
			}
			// Sorting relies on the IComparable of ColumnStucture so headers are added in display
			// order.
			arrayList.Sort();
			LinkListHeader linkListHeader = (LinkListHeader)OP_Data.SelectSingle<LinkListHeader>("TableName = " + p_TableName + " AND ColumnNumber = 0", OP_Data.ConnOP_System);
			new OPListView();
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
			{
				Node mainNode = this.m_BuildLinkListTableTree(p_TableName, linkListHeader, arrayList);
				this.m_BuildExamplesTree(p_TableName, mainNode, l_DisplayIndexes);
				return;
			}
			case OPControlLinkList.enumVisualizingType.ListView:
				this.c_listViewLinkList = this.m_BuildLinkListTableListView(p_TableName, linkListHeader, arrayList);
				this.m_BuildExamplesView(p_TableName, this.c_listViewLinkList, l_DisplayIndexes);
				return;
			case OPControlLinkList.enumVisualizingType.Bar:
			{
				OPListView listViewLinkList = this.m_BuildLinkListTableTab(p_TableName, linkListHeader, arrayList);
				this.m_BuildExamplesView(p_TableName, listViewLinkList, l_DisplayIndexes);
				return;
			}
			default:
				return;
			}
		}
		private OPListView m_BuildLinkListTableListView(string TableName, LinkListHeader pstr_LinkListHeader, ArrayList plst_SortedColumns)
		{
			OPListView oPListView = new OPListView();
			oPListView.AllowDrop = true;
			oPListView.Border.Class = "ListViewBorder";
			oPListView.Dock = DockStyle.Fill;
			oPListView.Tag = TableName;
			oPListView.View = View.Details;
			oPListView.FullRowSelect = true;
			oPListView.LabelEdit = false;
			oPListView.MultiSelect = true;
			oPListView.SmallImageList = ValsaRix.imageList16;
			oPListView.Scrollable = true;
			oPListView.ToolTipSubItem = enumToolTipSubItem.Text;
			if (OPControl.DesignMode)
			{
				oPListView.MouseDown += new MouseEventHandler(this.panel_MouseClick);
			}
			else
			{
				oPListView.ColumnClick += new ColumnClickEventHandler(this.e_listViewLinkList_ColumnClick);
				oPListView.MouseDoubleClick += new MouseEventHandler(this.e_listViewLinkList_MouseDoubleClick);
				oPListView.DragEnter += new DragEventHandler(this.e_LinkList_DragEnter);
				oPListView.DragDrop += new DragEventHandler(this.e_LinkList_DragDrop);
				oPListView.StartDrag += new OPListView.delegateStartDrag(this.e_listViewLinkList_StartDrag);
				oPListView.KeyDown += new KeyEventHandler(this.e_LinkList_KeyDown);
				this.c_ContextMenuBar.SetContextMenuEx(oPListView, this.c_buttonItemContextMenu);
			}
			System.Windows.Forms.ColumnHeader l_ColumnHeader = new System.Windows.Forms.ColumnHeader();
			foreach (ColumnStucture columnStucture in plst_SortedColumns)
			{
				if (columnStucture.Index != 0)
				{
					ColumnHeaderInfoListView columnHeaderInfoListView = default(ColumnHeaderInfoListView);
					l_ColumnHeader = new System.Windows.Forms.ColumnHeader(pstr_LinkListHeader.ColumnName);
					l_ColumnHeader.Text = columnStucture.Name.Trim();
					l_ColumnHeader.Name = columnStucture.Name;
					l_ColumnHeader.Width = columnStucture.Width;
					columnHeaderInfoListView.ColumnKey = columnStucture.ColumnKey;
					columnHeaderInfoListView.HasImage = false;
					l_ColumnHeader.DisplayIndex = columnStucture.Index - 1;
					if (columnStucture.Image != null && columnStucture.Image != "")
					{
						l_ColumnHeader.ImageKey = columnStucture.Image + "_16.bmp";
						columnHeaderInfoListView.HasImage = true;
					}
					l_ColumnHeader.Tag = columnHeaderInfoListView;
					// The sort arrow is put only on a header without its own image, since ImageKey
					// holds one image.
					if (!OPControl.DesignMode && this.glst_SortField[this.m_GetLinkType(TableName)] == columnStucture.ColumnKey && (columnStucture.Image == "" || columnStucture.Image == null))
					{
						l_ColumnHeader.ImageKey = this.m_GetSortedSignListView(this.glst_SortOrder[this.m_GetLinkType(TableName)]);
						this.glst_SortSignListView[this.m_GetLinkType(TableName)] = l_ColumnHeader;
					}
					oPListView.Columns.Add(l_ColumnHeader);
				}
			}
			oPListView.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.e_listViewLinkList_ColumnWidthChanged);
			this.glst_ListViews.Add(oPListView);
			return oPListView;
		}
		/// <summary>
		/// Ctrl+Enter opens, F2 renames when exactly one row is selected, and Delete deactivates
		/// the selection.
		/// </summary>
		private void e_LinkList_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyData)
			{
			case Keys.Control | Keys.Enter:
				ValsaRix.m_OpenLinks(this.m_GetSelectedLinks());
				break;
			case Keys.F2:
				this.m_FindActualListView();
				if (this.m_CheckExactlyOneItemSelected())
				{
					this.m_RenameLink();
				}
				break;
			case Keys.Delete:
				this.m_DeleteLinks(this.m_GetSelectedLinks(), true);
				break;
			}
		}
		private void e_listViewLinkList_StartDrag()
		{
			this.m_LinkDrag();
		}
		private void m_ContextMenuLinkShow(IssueLink pstr_IssueLink, Point p_MouseLocation)
		{
			this.c_buttonItemContextMenu.Popup(p_MouseLocation);
		}
		private void e_listViewLinkList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ValsaRix.m_OpenLinks(this.m_GetSelectedLinks());
		}
		private void e_listViewLinkList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			this.m_SortListView((OPListView)sender, e.Column);
		}
		/// <summary>
		/// Sorts one list view by the clicked column. Clicking the current sort column flips the
		/// direction; a different column keeps the previous direction. The choice is stored per
		/// link type in the user settings.
		/// </summary>
		private void m_SortListView(System.Windows.Forms.ListView p_ListView, int p_ColumnNo)
		{
			string l_ColumnKey = "";
			System.Windows.Forms.ColumnHeader columnHeader = null;
			ColumnHeaderInfoListView columnHeaderInfoListView = default(ColumnHeaderInfoListView);
			foreach (System.Windows.Forms.ColumnHeader columnHeader2 in p_ListView.Columns)
			{
				// ColumnClickEventArgs.Column is matched against DisplayIndex, so a column moved
				// by the user is found by its shown place.
				if (columnHeader2.DisplayIndex == p_ColumnNo)
				{
					columnHeaderInfoListView = (ColumnHeaderInfoListView)columnHeader2.Tag;
					l_ColumnKey = columnHeaderInfoListView.ColumnKey;
					columnHeader = columnHeader2;
					break;
				}
			}
			int linkType = this.m_GetLinkType((string)p_ListView.Tag);
			bool l_Descending = false;
			if (this.glst_SortOrder.ContainsKey(linkType))
			{
				l_Descending = this.glst_SortOrder[linkType];
			}
			if (this.glst_SortField.ContainsKey(linkType) && this.glst_SortField[linkType] == l_ColumnKey)
			{
				l_Descending = !l_Descending;
			}
			this.glst_SortField[linkType] = l_ColumnKey;
			this.glst_SortOrder[linkType] = l_Descending;
			ValsaRix.SetUserSetting("LinkList", "Sortfield" + Convert.ToString(linkType), l_ColumnKey);
			ValsaRix.SetUserSetting("LinkList", "Sortorder" + Convert.ToString(linkType), Convert.ToString(l_Descending));
			p_ListView.ListViewItemSorter = new LinkListComparerListView(l_ColumnKey, l_Descending, p_ColumnNo);
			// The arrow is removed from the previous header only if that header has no image of
			// its own, so column icons are not wiped.
			if (this.glst_SortSignListView[linkType] != null)
			{
				ColumnHeaderInfoListView columnHeaderInfoClicked = (ColumnHeaderInfoListView)columnHeader.Tag;
				if (!columnHeaderInfoClicked.HasImage)
				{
					this.glst_SortSignListView[linkType].ImageKey = null;
				}
			}
			this.glst_SortSignListView[linkType] = columnHeader;
			if (!columnHeaderInfoListView.HasImage)
			{
				columnHeader.ImageKey = this.m_GetSortedSignListView(l_Descending);
			}
		}
		private Node m_BuildLinkListTableTree(string p_TableName, LinkListHeader pstr_LinkListHeader, ArrayList plst_SortedColumns)
		{
			Node node = new Node();
			if (pstr_LinkListHeader.Image != "")
			{
				node.Image = ValsaRix.imageList16.Images[pstr_LinkListHeader.Image + "_16.bmp"];
			}
			node.Text = pstr_LinkListHeader.ColumnName;
			node.Style = ValsaRix.elementStyleNodeMain;
			node.Expanded = true;
			node.Tag = p_TableName;
			DevComponents.AdvTree.ColumnHeader columnHeader = new DevComponents.AdvTree.ColumnHeader();
			foreach (ColumnStucture columnStucture in plst_SortedColumns)
			{
				if (columnStucture.Index != 0)
				{
					columnHeader = new DevComponents.AdvTree.ColumnHeader(pstr_LinkListHeader.ColumnName);
					columnHeader.Text = columnStucture.Name;
					columnHeader.Name = columnStucture.Name;
					if (columnStucture.Image != "" && columnStucture.Image != null)
					{
						columnHeader.Image = ValsaRix.imageList16.Images[columnStucture.Image + "_16.bmp"];
						columnHeader.Text = "";
					}
					columnHeader.Width.Absolute = columnStucture.Width;
					columnHeader.DataFieldName = p_TableName;
					ColumnHeaderInfoTree columnHeaderInfoTree = default(ColumnHeaderInfoTree);
					columnHeaderInfoTree.ColumnKey = columnStucture.ColumnKey;
					columnHeaderInfoTree.BaseNode = node;
					columnHeaderInfoTree.ColumnIndex = columnStucture.Index;
					columnHeader.Tag = columnHeaderInfoTree;
					columnHeader.HeaderSizeChanged += new EventHandler(this.e_columnHeader_HeaderSizeChanged);
					columnHeader.ImageAlignment = eColumnImageAlignment.Right;
					if (!OPControl.DesignMode && this.glst_SortField[this.m_GetLinkType(p_TableName)] == columnStucture.ColumnKey)
					{
						columnHeader.Image = this.m_GetSortedSignTree(this.glst_SortOrder[this.m_GetLinkType(p_TableName)]);
						this.glst_SortSignTree[this.m_GetLinkType(p_TableName)] = columnHeader;
					}
					columnHeader.Click += new EventHandler(this.e_columnHeader_Click);
					node.NodesColumns.Add(columnHeader);
				}
			}
			// Keeps type nodes in position order: the new node goes after the last node whose
			// position is not greater. Example: existing Mails (1) and Notes (3); Tasks (2) is
			// inserted at index 1.
			int l_InsertAt = 0;
			foreach (Node l_TypeNode in this.c_treeLinkList.Nodes)
			{
				if (this.m_GetPositionNumber((string)l_TypeNode.Tag) > this.m_GetPositionNumber(p_TableName))
				{
					break;
				}
				l_InsertAt = l_TypeNode.Index + 1;
			}
			this.c_treeLinkList.Nodes.Insert(l_InsertAt, node);
			return node;
		}
		public Image m_GetSortedSignTree(bool p_Descending)
		{
			Bitmap bitmap = null;
			if (!p_Descending)
			{
				bitmap = new Bitmap(ValsaRix.imageList12.Images["Sorted Ascending.bmp"]);
			}
			else
			{
				bitmap = new Bitmap(ValsaRix.imageList12.Images["Sorted Descending.bmp"]);
			}
			bitmap.MakeTransparent();
			return bitmap;
		}
		private string m_GetSortedSignListView(bool p_Descending)
		{
			string result;
			if (!p_Descending)
			{
				result = "Sorted Ascending.bmp";
			}
			else
			{
				result = "Sorted Descending.bmp";
			}
			return result;
		}
		private void e_columnHeader_Click(object sender, EventArgs e)
		{
			this.m_SortTreeNode((DevComponents.AdvTree.ColumnHeader)sender);
		}
		/// <summary>
		/// Tree counterpart of m_SortListView with the same flip rule. m_SwitchFieldsForSorting is
		/// called in a pair around Sort so the header is returned to its earlier state afterwards.
		/// </summary>
		private void m_SortTreeNode(DevComponents.AdvTree.ColumnHeader p_ColumnHeaderClicked)
		{
			DrawingTools.m_SwitchFieldsForSorting(p_ColumnHeaderClicked);
			ColumnHeaderInfoTree columnHeaderInfoTree = (ColumnHeaderInfoTree)p_ColumnHeaderClicked.Tag;
			int linkType = this.m_GetLinkType((string)columnHeaderInfoTree.BaseNode.Tag);
			bool l_Descending = false;
			if (this.glst_SortOrder.ContainsKey(linkType))
			{
				l_Descending = this.glst_SortOrder[linkType];
			}
			if (this.glst_SortField.ContainsKey(linkType) && this.glst_SortField[linkType] == columnHeaderInfoTree.ColumnKey)
			{
				l_Descending = !l_Descending;
			}
			p_ColumnHeaderClicked.Sort(l_Descending);
			DrawingTools.m_SwitchFieldsForSorting(p_ColumnHeaderClicked);
			if (this.glst_SortField.ContainsKey(linkType))
			{
				this.glst_SortField[linkType] = columnHeaderInfoTree.ColumnKey;
			}
			else
			{
				this.glst_SortField.Add(linkType, columnHeaderInfoTree.ColumnKey);
			}
			if (this.glst_SortOrder.ContainsKey(linkType))
			{
				this.glst_SortOrder[linkType] = l_Descending;
			}
			else
			{
				this.glst_SortOrder.Add(linkType, l_Descending);
			}
			ValsaRix.SetUserSetting("LinkList", "Sortfield" + Convert.ToString(linkType), columnHeaderInfoTree.ColumnKey);
			ValsaRix.SetUserSetting("LinkList", "Sortorder" + Convert.ToString(linkType), Convert.ToString(l_Descending));
			// Clears the arrow on the previous sort header before setting it on the clicked one.
			if (this.glst_SortSignTree[linkType] != null)
			{
				this.glst_SortSignTree[linkType].Image = null;
			}
			p_ColumnHeaderClicked.Image = this.m_GetSortedSignTree(l_Descending);
			this.glst_SortSignTree[linkType] = p_ColumnHeaderClicked;
		}
		private OPListView m_BuildLinkListTableTab(string p_TableName, LinkListHeader strLinkListHeader, ArrayList lst_SortedColumns)
		{
			DevComponents.DotNetBar.TabItem tabItem = new DevComponents.DotNetBar.TabItem();
			PanelEx panelEx = new PanelEx();
			tabItem.AttachedControl = panelEx;
			if (strLinkListHeader.Image != "")
			{
				tabItem.Image = ValsaRix.imageList16.Images[strLinkListHeader.Image + "_16.bmp"];
			}
			tabItem.Name = "tabItem";
			tabItem.Text = strLinkListHeader.ColumnName;
			tabItem.Tag = p_TableName;
			panelEx.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panelEx.AutoSize = false;
			panelEx.CanvasColor = SystemColors.Control;
			panelEx.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			panelEx.Dock = DockStyle.None;
			panelEx.Name = "panelEx";
			// 25 pixels are left for the tab row above the panel; m_ResizeTabPanel keeps this when
			// the strip resizes.
			panelEx.Size = new Size(this.panelOPControl.Width, base.g_strIssueTypeControl.Height - 25);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			panelEx.Text = "panelEx " + p_TableName;
			this.c_tabStripLinkList.Controls.Add(panelEx);
			panelEx.AutoScroll = true;
			panelEx.Location = new Point(0, 25);
			OPListView oPListView = this.m_BuildLinkListTableListView(p_TableName, strLinkListHeader, lst_SortedColumns);
			oPListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			panelEx.Controls.Add(oPListView);
			// Same ordering rule as for tree nodes, applied to the tabs.
			int l_InsertAt = 0;
			foreach (DevComponents.DotNetBar.TabItem l_Tab in this.c_tabStripLinkList.Tabs)
			{
				if (this.m_GetPositionNumber((string)l_Tab.Tag) > this.m_GetPositionNumber(p_TableName))
				{
					break;
				}
				l_InsertAt++;
			}
			this.c_tabStripLinkList.Tabs.Insert(l_InsertAt, tabItem);
			return oPListView;
		}
		/// <summary>
		/// Sample rows are shown only in design mode so the layout can be judged without real
		/// links. Rows come ordered by ExampleNumber, then ColumnNumber. A change of ExampleNumber
		/// closes the previous row.
		/// </summary>
		private void m_BuildExamplesTree(string TableName, Node MainNode, int[] Sequence)
		{
			if (!OPControl.DesignMode)
			{
				return;
			}
			Dictionary<int, LinkListExamples> l_Examples = (Dictionary<int, LinkListExamples>)OP_Data.Select<LinkListExamples>("TableName = " + TableName, "TableName, ExampleNumber, ColumnNumber", 0, OP_Data.ConnOP_System);
			int l_CellCount = 0;
			// l_CellCount is the highest display index, which sizes the cell slots.
			foreach (int l_Index in Sequence)
			{
				if (l_Index > l_CellCount)
				{
					l_CellCount = l_Index;
				}
			}
			int l_ExampleNumber = -1;
			Node node = new Node();
			Cell[] l_Cells = new Cell[l_CellCount];
			using (Dictionary<int, LinkListExamples>.ValueCollection.Enumerator l_Enumerator = l_Examples.Values.GetEnumerator())
			{
				while (l_Enumerator.MoveNext())
				{
					LinkListExamples l_Example = l_Enumerator.Current;
					// Display index 1 goes into the node text; index k > 1 goes into slot k - 1,
					// so slot 0 stays unused.
					int l_DisplayIndex = Sequence[l_Example.ColumnNumber - 1];
					if (l_Example.ExampleNumber != l_ExampleNumber)
					{
						if (l_ExampleNumber != -1)
						{
							this.m_BuildExamplesAddCells(node, l_Cells, l_CellCount);
						}
						l_Cells = new Cell[l_CellCount];
						node = new Node();
						node.Style = ValsaRix.elementStyleNodeList;
						l_ExampleNumber = l_Example.ExampleNumber;
						MainNode.Nodes.Add(node);
					}
					if (l_DisplayIndex == 1)
					{
						node.Text = l_Example.Text;
					}
					else
					{
						Cell cell = new Cell();
						cell.Name = "cell" + l_Example.ColumnNumber;
						cell.Text = l_Example.Text;
						l_Cells[l_DisplayIndex - 1] = cell;
					}
				}
			}
			// The last example row has no following number change, so it is closed here.
			if (l_ExampleNumber != -1)
			{
				this.m_BuildExamplesAddCells(node, l_Cells, l_CellCount);
			}
		}
		/// <summary>
		/// List view variant of m_BuildExamplesTree with the same row and slot rules.
		/// </summary>
		private void m_BuildExamplesView(string TableName, OPListView listViewLinkList, int[] Sequence)
		{
			if (!OPControl.DesignMode)
			{
				return;
			}
			Dictionary<int, LinkListExamples> l_Examples = (Dictionary<int, LinkListExamples>)OP_Data.Select<LinkListExamples>("TableName = " + TableName, "TableName, ExampleNumber, ColumnNumber", 0, OP_Data.ConnOP_System);
			int l_CellCount = 0;
			foreach (int l_Index in Sequence)
			{
				if (l_Index > l_CellCount)
				{
					l_CellCount = l_Index;
				}
			}
			int l_ExampleNumber = -1;
			ListViewItem listViewItem = new ListViewItem();
			ListViewItem.ListViewSubItem[] l_SubItems = new ListViewItem.ListViewSubItem[l_CellCount];
			using (Dictionary<int, LinkListExamples>.ValueCollection.Enumerator l_Enumerator = l_Examples.Values.GetEnumerator())
			{
				while (l_Enumerator.MoveNext())
				{
					LinkListExamples l_Example = l_Enumerator.Current;
					int l_DisplayIndex = Sequence[l_Example.ColumnNumber - 1];
					if (l_Example.ExampleNumber != l_ExampleNumber)
					{
						if (l_ExampleNumber != -1)
						{
							this.m_BuildExamplesAddItems(listViewItem, l_SubItems, l_CellCount);
						}
						l_SubItems = new ListViewItem.ListViewSubItem[l_CellCount];
						listViewItem = new ListViewItem();
						l_ExampleNumber = l_Example.ExampleNumber;
						listViewLinkList.Items.Add(listViewItem);
					}
					if (l_DisplayIndex == 1)
					{
						listViewItem.Text = l_Example.Text;
					}
					else
					{
						ListViewItem.ListViewSubItem listViewSubItem = new ListViewItem.ListViewSubItem();
						listViewSubItem.Name = "Column" + l_Example.ColumnNumber;
						listViewSubItem.Text = l_Example.Text;
						l_SubItems[l_DisplayIndex - 1] = listViewSubItem;
					}
				}
			}
			if (l_ExampleNumber != -1)
			{
				this.m_BuildExamplesAddItems(listViewItem, l_SubItems, l_CellCount);
			}
		}
		/// <summary>
		/// Tree by default, tabs when PlaceOnTabs is set. With fewer than two visible types a plain
		/// list view is used, overriding both.
		/// </summary>
		private void m_BuildGetVisualizingType()
		{
			this.g_VisualizingType = OPControlLinkList.enumVisualizingType.TreeView;
			if (base.g_strIssueTypeControl.PlaceOnTabs)
			{
				this.g_VisualizingType = OPControlLinkList.enumVisualizingType.Bar;
			}
			int l_VisibleTypes = 0;
			if (base.g_strIssueTypeControl.TasksPosition > 0)
			{
				l_VisibleTypes++;
			}
			if (base.g_strIssueTypeControl.MailsPosition > 0)
			{
				l_VisibleTypes++;
			}
			if (base.g_strIssueTypeControl.NotesPosition > 0)
			{
				l_VisibleTypes++;
			}
			if (base.g_strIssueTypeControl.ContactsPosition > 0)
			{
				l_VisibleTypes++;
			}
			if (base.g_strIssueTypeControl.AppointmentsPosition > 0)
			{
				l_VisibleTypes++;
			}
			if (base.g_strIssueTypeControl.OthersPosition > 0)
			{
				l_VisibleTypes++;
			}
			if (l_VisibleTypes < 2)
			{
				this.g_VisualizingType = OPControlLinkList.enumVisualizingType.ListView;
			}
		}
		/// <summary>
		/// Same slot rule as m_BuildExamplesAddCells; empty subitems keep the columns aligned.
		/// </summary>
		private void m_BuildExamplesAddItems(ListViewItem item, ListViewItem.ListViewSubItem[] SubItems, int NumberOfCells)
		{
			for (int i = 1; i < NumberOfCells; i++)
			{
				ListViewItem.ListViewSubItem listViewSubItem = SubItems[i];
				if (listViewSubItem == null)
				{
					listViewSubItem = new ListViewItem.ListViewSubItem();
				}
				item.SubItems.Add(listViewSubItem);
			}
		}
		/// <summary>
		/// Starts at 1 because slot 0 belongs to the node text. Missing slots are filled with empty
		/// cells so later cells stay under their headers.
		/// </summary>
		private void m_BuildExamplesAddCells(Node node, Cell[] Cells, int NumberOfCells)
		{
			for (int i = 1; i < NumberOfCells; i++)
			{
				Cell cell = Cells[i];
				if (cell == null)
				{
					cell = new Cell();
				}
				node.Cells.Add(cell);
			}
		}
		/// <summary>
		/// Parses ColumnData (';'-separated serialized typeColumnData) into overrides keyed by
		/// column number. An empty p_Area returns the overrides of every area; a second entry with
		/// the same Number throws from Dictionary.Add.
		/// </summary>
		private Dictionary<int, OPControlLinkList.typeColumnDetails> m_GetColumnChanges(string p_Area)
		{
			string[] l_Segments = base.g_strIssueTypeControl.ColumnData.Split(new char[]
			{
				';'
			});
			Dictionary<int, OPControlLinkList.typeColumnDetails> l_Changes = new Dictionary<int, OPControlLinkList.typeColumnDetails>();
			for (int i = 0; i < l_Segments.Length; i++)
			{
				string l_Segment = l_Segments[i];
				OPControlLinkList.typeColumnData typeColumnData = (OPControlLinkList.typeColumnData)OPControl.OPSystem.StringToStruct<OPControlLinkList.typeColumnData>(l_Segment);
				if (p_Area == "" || typeColumnData.Area == p_Area)
				{
					OPControlLinkList.typeColumnDetails typeColumnDetails = default(OPControlLinkList.typeColumnDetails);
					typeColumnDetails.Index = typeColumnData.Index;
					typeColumnDetails.Width = typeColumnData.Width;
					l_Changes.Add(typeColumnData.Number, typeColumnDetails);
				}
			}
			return l_Changes;
		}
		/// <summary>
		/// Result is cached per area for the life of this control, so later calls return the same
		/// array instance and edits to its elements are seen by every caller. Defaults come from
		/// LinkListHeader rows with ColumnNumber &gt; 0 (column 0 is the header row) and are
		/// replaced by any override from ColumnData.
		/// </summary>
		private ColumnStucture[] m_MakeColumnArea(string p_Area)
		{
			if (this.glst_ColumnStructure.ContainsKey(p_Area))
			{
				return this.glst_ColumnStructure[p_Area];
			}
			Dictionary<int, LinkListHeader> l_Headers = (Dictionary<int, LinkListHeader>)OP_Data.Select<LinkListHeader>("TableName = " + p_Area + " AND ColumnNumber > 0", "ColumnNumber", 0, OP_Data.ConnOP_System);
			Dictionary<int, OPControlLinkList.typeColumnDetails> columnChanges = this.m_GetColumnChanges(p_Area);
			ColumnStucture[] l_Columns = new ColumnStucture[l_Headers.Count];
			int l_Index = 0;
			foreach (LinkListHeader linkListHeader in l_Headers.Values)
			{
				ColumnStucture columnStucture = new ColumnStucture();
				columnStucture.ColumnNumber = linkListHeader.ColumnNumber;
				columnStucture.Name = linkListHeader.ColumnName;
				columnStucture.Index = linkListHeader.ColumnNumber;
				columnStucture.Width = linkListHeader.Width;
				columnStucture.Image = linkListHeader.Image;
				columnStucture.ColumnKey = linkListHeader.ColumnKey;
				if (columnChanges.ContainsKey(linkListHeader.ColumnNumber))
				{
					columnStucture.Index = columnChanges[linkListHeader.ColumnNumber].Index;
					columnStucture.Width = columnChanges[linkListHeader.ColumnNumber].Width;
				}
				l_Columns[l_Index] = columnStucture;
				l_Index++;
			}
			this.glst_ColumnStructure.Add(p_Area, l_Columns);
			return l_Columns;
		}
		public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, IssueTypeControls strAktIssueTypeControl)
		{
			this.ControlProperties(ref this.panelOPControl, ref strAktIssueTypeControl);
			propertyGrid.SelectedObject = this;
			OPControl._propertyGrid = propertyGrid;
			return strAktIssueTypeControl;
		}
		public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, object panelContainer, IssueTypeControls strAktIssueTypeControl)
		{
			this.panelOPControl = (PanelEx)panelContainer;
			this.ControlProperties(ref this.panelOPControl, ref strAktIssueTypeControl);
			propertyGrid.SelectedObject = this;
			OPControl._propertyGrid = propertyGrid;
			return strAktIssueTypeControl;
		}
		/// <summary>
		/// A docked control cannot be resized in the designer; an undocked one can be resized but
		/// not docked by dragging.
		/// </summary>
		public void ControlProperties(ref PanelEx panelOPControl, ref IssueTypeControls strAktIssueTypeControl)
		{
			this.panelOPControl = panelOPControl;
			base.g_strIssueTypeControl = strAktIssueTypeControl;
			OPControl.OPControlPanel = panelOPControl;
			if (base.g_strIssueTypeControl.Docking != 0)
			{
				base._SizeAble = enumSizeAble.NotSizeAble;
				return;
			}
			base._SizeAble = enumSizeAble.WithOutDocking;
		}
		[Category("Appeareance"), ParenthesizePropertyName(true), Description("Name of the link list in the tree control")]
		public string Name
		{
			get
			{
				return base.g_strIssueTypeControl.Text;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				base.g_strIssueTypeControl.Text = value;
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
				OPControl._NodeSelected.Text = value;
				OPControl.treeIssueType.Refresh();
			}
		}
		[Description("Arranges the sequence of object types in the link list. 0 = not in the link list"), Category("Content"), DisplayName("Mails position")]
		public int MailsPosition
		{
			get
			{
				return base.g_strIssueTypeControl.MailsPosition;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.ResetObjectPositions(strSourceIssueTypeControl.MailsPosition, value);
				base.g_strIssueTypeControl.MailsPosition = value;
				this.RenumberObjectPositions();
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		/// <summary>
		/// Makes room for a type moving from OldPosition to NewPosition, so that only
		/// RenumberObjectPositions is needed afterwards to remove gaps. Moving up (or a newly shown
		/// type, old 0) shifts every position &gt;= NewPosition up by one. Moving down shifts those
		/// in (OldPosition, NewPosition] down by one. A new value of 0 or an unchanged value shifts
		/// nothing.
		/// </summary>
		private void ResetObjectPositions(int OldPosition, int NewPosition)
		{
			// A negative value is treated as 0, so it shifts nothing.
			if (NewPosition < 0)
			{
				NewPosition = 0;
			}
			if (NewPosition != 0 && NewPosition != OldPosition)
			{
				// Example: Notes moves from 4 to 2 with Mails 1, Tasks 2, Contacts 3. Tasks
				// becomes 3, Contacts 4 and Notes 5. The setter then writes Notes = 2, and
				// renumbering closes the gap at 5.
				if (NewPosition < OldPosition || OldPosition == 0)
				{
					if (base.g_strIssueTypeControl.MailsPosition >= NewPosition)
					{
						base.g_strIssueTypeControl.MailsPosition = base.g_strIssueTypeControl.MailsPosition + 1;
					}
					if (base.g_strIssueTypeControl.TasksPosition >= NewPosition)
					{
						base.g_strIssueTypeControl.TasksPosition = base.g_strIssueTypeControl.TasksPosition + 1;
					}
					if (base.g_strIssueTypeControl.ContactsPosition >= NewPosition)
					{
						base.g_strIssueTypeControl.ContactsPosition = base.g_strIssueTypeControl.ContactsPosition + 1;
					}
					if (base.g_strIssueTypeControl.NotesPosition >= NewPosition)
					{
						base.g_strIssueTypeControl.NotesPosition = base.g_strIssueTypeControl.NotesPosition + 1;
					}
					if (base.g_strIssueTypeControl.AppointmentsPosition >= NewPosition)
					{
						base.g_strIssueTypeControl.AppointmentsPosition = base.g_strIssueTypeControl.AppointmentsPosition + 1;
					}
					if (base.g_strIssueTypeControl.OthersPosition >= NewPosition)
					{
						base.g_strIssueTypeControl.OthersPosition = base.g_strIssueTypeControl.OthersPosition + 1;
					}
					return;
				}
				// Example: Tasks moves from 2 to 4 with Contacts 3 and Notes 4. Contacts becomes 2
				// and Notes 3, and the setter writes Tasks = 4.
				if (base.g_strIssueTypeControl.MailsPosition <= NewPosition && base.g_strIssueTypeControl.MailsPosition > OldPosition)
				{
					base.g_strIssueTypeControl.MailsPosition = base.g_strIssueTypeControl.MailsPosition - 1;
				}
				if (base.g_strIssueTypeControl.TasksPosition <= NewPosition && base.g_strIssueTypeControl.TasksPosition > OldPosition)
				{
					base.g_strIssueTypeControl.TasksPosition = base.g_strIssueTypeControl.TasksPosition - 1;
				}
				if (base.g_strIssueTypeControl.ContactsPosition <= NewPosition && base.g_strIssueTypeControl.ContactsPosition > OldPosition)
				{
					base.g_strIssueTypeControl.ContactsPosition = base.g_strIssueTypeControl.ContactsPosition - 1;
				}
				if (base.g_strIssueTypeControl.NotesPosition <= NewPosition && base.g_strIssueTypeControl.NotesPosition > OldPosition)
				{
					base.g_strIssueTypeControl.NotesPosition = base.g_strIssueTypeControl.NotesPosition - 1;
				}
				if (base.g_strIssueTypeControl.AppointmentsPosition <= NewPosition && base.g_strIssueTypeControl.AppointmentsPosition > OldPosition)
				{
					base.g_strIssueTypeControl.AppointmentsPosition = base.g_strIssueTypeControl.AppointmentsPosition - 1;
				}
				if (base.g_strIssueTypeControl.OthersPosition <= NewPosition && base.g_strIssueTypeControl.OthersPosition > OldPosition)
				{
					base.g_strIssueTypeControl.OthersPosition = base.g_strIssueTypeControl.OthersPosition - 1;
				}
			}
		}
		/// <summary>
		/// Compacts the six type positions to 1..n while keeping their order; a position of 0 means
		/// the type is hidden and is never touched. Each pass looks at l_Slot: if some type
		/// already holds it, the loop moves on; otherwise the smallest position above the slot is
		/// moved down into it. Example: Mails 3, Tasks 0, Notes 5, rest 0 gives Mails 1 and Notes
		/// 2, with Tasks still 0.
		/// </summary>
		private void RenumberObjectPositions()
		{
			int l_Smallest = -1;
			int l_Slot = 1;
			// l_Smallest is reset to int.MaxValue each pass and stays there only when no position lies
			// above the slot, which ends the loop.
			while (l_Smallest != int.MaxValue)
			{
				l_Smallest = int.MaxValue;
				// These read through the public properties, which return the same fields as
				// g_strIssueTypeControl.
				if (this.MailsPosition == l_Slot || this.TasksPosition == l_Slot || this.ContactsPosition == l_Slot || this.NotesPosition == l_Slot || this.AppointmentsPosition == l_Slot || this.OthersPosition == l_Slot)
				{
					l_Smallest = 0;
				}
				else
				{
					if (base.g_strIssueTypeControl.MailsPosition > l_Slot)
					{
						l_Smallest = base.g_strIssueTypeControl.MailsPosition;
					}
					if (base.g_strIssueTypeControl.TasksPosition > l_Slot && base.g_strIssueTypeControl.TasksPosition < l_Smallest)
					{
						l_Smallest = base.g_strIssueTypeControl.TasksPosition;
					}
					if (base.g_strIssueTypeControl.ContactsPosition > l_Slot && base.g_strIssueTypeControl.ContactsPosition < l_Smallest)
					{
						l_Smallest = base.g_strIssueTypeControl.ContactsPosition;
					}
					if (base.g_strIssueTypeControl.NotesPosition > l_Slot && base.g_strIssueTypeControl.NotesPosition < l_Smallest)
					{
						l_Smallest = base.g_strIssueTypeControl.NotesPosition;
					}
					if (base.g_strIssueTypeControl.AppointmentsPosition > l_Slot && base.g_strIssueTypeControl.AppointmentsPosition < l_Smallest)
					{
						l_Smallest = base.g_strIssueTypeControl.AppointmentsPosition;
					}
					if (base.g_strIssueTypeControl.OthersPosition > l_Slot && base.g_strIssueTypeControl.OthersPosition < l_Smallest)
					{
						l_Smallest = base.g_strIssueTypeControl.OthersPosition;
					}
					if (l_Smallest == int.MaxValue)
					{
						break;
					}
					if (base.g_strIssueTypeControl.MailsPosition == l_Smallest)
					{
						base.g_strIssueTypeControl.MailsPosition = l_Slot;
					}
					if (base.g_strIssueTypeControl.TasksPosition == l_Smallest)
					{
						base.g_strIssueTypeControl.TasksPosition = l_Slot;
					}
					if (base.g_strIssueTypeControl.ContactsPosition == l_Smallest)
					{
						base.g_strIssueTypeControl.ContactsPosition = l_Slot;
					}
					if (base.g_strIssueTypeControl.NotesPosition == l_Smallest)
					{
						base.g_strIssueTypeControl.NotesPosition = l_Slot;
					}
					if (base.g_strIssueTypeControl.AppointmentsPosition == l_Smallest)
					{
						base.g_strIssueTypeControl.AppointmentsPosition = l_Slot;
					}
					if (base.g_strIssueTypeControl.OthersPosition == l_Smallest)
					{
						base.g_strIssueTypeControl.OthersPosition = l_Slot;
					}
				}
				l_Slot++;
			}
			// The property grid is refreshed only when it shows this control, so the renumbered
			// positions appear at once.
			if (OPControl._propertyGrid != null && OPControl._propertyGrid.SelectedObject == this)
			{
				OPControl._propertyGrid.Refresh();
			}
		}
		[Category("Content"), Description("Set index and width of each column"), DisplayName("Mail columns")]
		public ColumnStucture[] MailColumns
		{
			get
			{
				return this.m_MakeColumnArea("Mails");
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.StoreColumnStructure("Mails", this.ReIndex(value, this.MailColumns));
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Description("Arranges the sequence of object types in the link list. 0 = not in the link list"), Category("Content"), DisplayName("Tasks position")]
		public int TasksPosition
		{
			get
			{
				return base.g_strIssueTypeControl.TasksPosition;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.ResetObjectPositions(base.g_strIssueTypeControl.TasksPosition, value);
				base.g_strIssueTypeControl.TasksPosition = value;
				this.RenumberObjectPositions();
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Set index and width of each column"), DisplayName("Task columns")]
		public ColumnStucture[] TasksColumns
		{
			get
			{
				return this.m_MakeColumnArea("Tasks");
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.StoreColumnStructure("Tasks", this.ReIndex(value, this.TasksColumns));
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Description("Arranges the sequence of object types in the link list. 0 = not in the link list"), Category("Content"), DisplayName("Contacts position")]
		public int ContactsPosition
		{
			get
			{
				return base.g_strIssueTypeControl.ContactsPosition;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.ResetObjectPositions(base.g_strIssueTypeControl.ContactsPosition, value);
				base.g_strIssueTypeControl.ContactsPosition = value;
				this.RenumberObjectPositions();
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Set index and width of each column"), DisplayName("Contact columns")]
		public ColumnStucture[] ContactsColumns
		{
			get
			{
				return this.m_MakeColumnArea("Contacts");
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.StoreColumnStructure("Contacts", this.ReIndex(value, this.ContactsColumns));
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Arranges the sequence of object types in the link list. 0 = not in the link list"), DisplayName("Notes position")]
		public int NotesPosition
		{
			get
			{
				return base.g_strIssueTypeControl.NotesPosition;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.ResetObjectPositions(base.g_strIssueTypeControl.NotesPosition, value);
				base.g_strIssueTypeControl.NotesPosition = value;
				this.RenumberObjectPositions();
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Set index and width of each column"), DisplayName("Note columns")]
		public ColumnStucture[] NotesColumns
		{
			get
			{
				return this.m_MakeColumnArea("Notes");
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.StoreColumnStructure("Notes", this.ReIndex(value, this.NotesColumns));
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Arranges the sequence of object types in the link list. 0 = not in the link list"), DisplayName("Appointments position")]
		public int AppointmentsPosition
		{
			get
			{
				return base.g_strIssueTypeControl.AppointmentsPosition;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.ResetObjectPositions(base.g_strIssueTypeControl.AppointmentsPosition, value);
				base.g_strIssueTypeControl.AppointmentsPosition = value;
				this.RenumberObjectPositions();
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Set index and width of each column"), DisplayName("Appointment columns")]
		public ColumnStucture[] AppointmentsColumns
		{
			get
			{
				return this.m_MakeColumnArea("Appoints");
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.StoreColumnStructure("Appoints", this.ReIndex(value, this.AppointmentsColumns));
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Description("Arranges the sequence of object types in the link list. 0 = not in the link list"), Category("Content"), DisplayName("Documents position")]
		public int OthersPosition
		{
			get
			{
				return base.g_strIssueTypeControl.OthersPosition;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.ResetObjectPositions(base.g_strIssueTypeControl.OthersPosition, value);
				base.g_strIssueTypeControl.OthersPosition = value;
				this.RenumberObjectPositions();
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("Set index and width of each column"), DisplayName("Documents columns")]
		public ColumnStucture[] OthersColumns
		{
			get
			{
				return this.m_MakeColumnArea("Others");
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.StoreColumnStructure("Others", this.ReIndex(value, this.OthersColumns));
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Content"), Description("defines the types of files which can be assigned to this link list"), DisplayName("Documents type")]
		public string Suffixes
		{
			get
			{
				return base.g_strIssueTypeControl.RowList;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				base.g_strIssueTypeControl.RowList = value;
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		/// <summary>
		/// Turns the column array edited in the property grid into a gap-free layout. Visible
		/// columns get indexes 1..n in sorted order; columns with an empty name, or columns missing
		/// from the new array, get Index 0 (hidden). Example: old A1 B2 C3, user sets C to 1,
		/// giving new A1 B2 C1. The tie at 1 goes to C (old 3) before A, so the result is C1 A2 B3.
		/// </summary>
		private ColumnStucture[] ReIndex(ColumnStucture[] lstValue, ColumnStucture[] lstOldValue)
		{
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < lstValue.Length; i++)
			{
				ColumnStucture l_NewColumn = lstValue[i];
				OPControlLinkList.SortStructure sortStructure = new OPControlLinkList.SortStructure();
				// Entries with an empty name are skipped here. The second loop then re-adds them
				// as hidden, because their ColumnNumber is still present in the new array only
				// when a name is kept.
				if (!(l_NewColumn.Name == ""))
				{
					sortStructure.ColumnNumber = l_NewColumn.ColumnNumber;
					sortStructure.Name = l_NewColumn.Name;
					sortStructure.NewIndex = l_NewColumn.index;
					sortStructure.Width = l_NewColumn.Width;
					ColumnStucture[] oldColumns = lstOldValue;
					for (int j = 0; j < oldColumns.Length; j++)
					{
						ColumnStucture l_OldColumn = oldColumns[j];
						if (l_OldColumn.Name == l_NewColumn.Name)
						{
							sortStructure.OldIndex = l_OldColumn.index;
							break;
						}
					}
					arrayList.Add(sortStructure);
				}
			}
			// Columns present before but absent now are kept as hidden (NewIndex 0) so their width
			// survives.
			for (int i = 0; i < lstOldValue.Length; i++)
			{
				ColumnStucture l_OldColumn = lstOldValue[i];
				bool l_StillPresent = false;
				for (int k = 0; k < lstValue.Length; k++)
				{
					ColumnStucture l_NewColumn = lstValue[k];
					if (l_NewColumn.ColumnNumber == l_OldColumn.ColumnNumber)
					{
						l_StillPresent = true;
						break;
					}
				}
				if (!l_StillPresent)
				{
					OPControlLinkList.SortStructure l_Hidden = new OPControlLinkList.SortStructure();
					l_Hidden.ColumnNumber = l_OldColumn.ColumnNumber;
					l_Hidden.Name = l_OldColumn.Name;
					l_Hidden.NewIndex = 0;
					l_Hidden.OldIndex = l_OldColumn.index;
					l_Hidden.Width = l_OldColumn.Width;
					arrayList.Add(l_Hidden);
				}
			}
			arrayList.Sort();
			ColumnStucture[] l_Result = new ColumnStucture[arrayList.Count];
			int l_Position = 0;
			int l_NextIndex = 1;
			foreach (OPControlLinkList.SortStructure l_Entry in arrayList)
			{
				ColumnStucture l_Column = new ColumnStucture();
				l_Column.ColumnNumber = l_Entry.ColumnNumber;
				l_Column.Name = l_Entry.Name;
				// Hidden columns keep Index 0 and do not take a number from l_NextIndex.
				if (l_Entry.NewIndex == 0)
				{
					l_Column.Index = 0;
				}
				else
				{
					l_Column.Index = l_NextIndex;
					l_NextIndex++;
				}
				l_Column.width = l_Entry.Width;
				l_Result[l_Position] = l_Column;
				l_Position++;
			}
			return l_Result;
		}
		[Category("Content"), Description("If chosen, each object type (mails, tasks, etc) is placed on an own tab side")]
		public bool PlaceOnTabs
		{
			get
			{
				return base.g_strIssueTypeControl.PlaceOnTabs;
			}
			set
			{
				base.g_strIssueTypeControl.PlaceOnTabs = value;
				base.Redraw();
			}
		}
		/// <summary>
		/// Changing the side resets the size to 400 x 250. In design mode a switch between
		/// horizontal and vertical sides passes through undocked first, with a redraw.
		/// </summary>
		[Category("Position"), Description("Defines the position of the link list")]
		public DockStyle Docking
		{
			get
			{
				return (DockStyle)base.g_strIssueTypeControl.Docking;
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				if (base.g_strIssueTypeControl.Docking != (int)value)
				{
					base.g_strIssueTypeControl.Width = 400;
					base.g_strIssueTypeControl.Height = 250;
				}
				DockStyle l_OldDocking = (DockStyle)base.g_strIssueTypeControl.Docking;
				if (l_OldDocking != DockStyle.None && value != DockStyle.None)
				{
					bool l_OldIsHorizontal = false;
					if (l_OldDocking == DockStyle.Bottom || l_OldDocking == DockStyle.Top)
					{
						l_OldIsHorizontal = true;
					}
					bool l_NewIsHorizontal = false;
					if (value == DockStyle.Bottom || value == DockStyle.Top)
					{
						l_NewIsHorizontal = true;
					}
					if (l_OldIsHorizontal != l_NewIsHorizontal && OPControl.DesignMode)
					{
						base.g_strIssueTypeControl.Docking = 0;
						base.Redraw();
					}
				}
				base.g_strIssueTypeControl.Docking = (int)value;
				base.Redraw();
				base.UndoMessageForwarder("ChgLinkLst", strSourceIssueTypeControl, base.g_strIssueTypeControl);
			}
		}
		[Category("Appeareance"), Description("set fixed position of the tab strip")]
		public Size Size
		{
			get
			{
				return new Size(base.g_strIssueTypeControl.Width, base.g_strIssueTypeControl.Height);
			}
			set
			{
				IssueTypeControls strSourceIssueTypeControl = base.g_strIssueTypeControl;
				this.panelOPControl.Size = value;
				this.panelOPControl.Refresh();
				base.g_strIssueTypeControl.Width = value.Width;
				base.g_strIssueTypeControl.Height = value.Height;
				base.UndoMessageForwarder("ChgSize", strSourceIssueTypeControl, base.g_strIssueTypeControl);
				base.Redraw();
				base.ResizeRefresh();
			}
		}
		public void ChgSize(IssueTypeControls strIssueTypeControl)
		{
			this.panelOPControl.Size = new Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
			this.Size = new Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
			base.g_strIssueTypeControl.Width = strIssueTypeControl.Width;
			base.g_strIssueTypeControl.Height = strIssueTypeControl.Height;
			base.g_strIssueTypeControl.PosH = strIssueTypeControl.PosH;
			base.g_strIssueTypeControl.PosV = strIssueTypeControl.PosV;
			this.panelOPControl.Width = strIssueTypeControl.Width;
			this.panelOPControl.Height = strIssueTypeControl.Height;
			this.panelOPControl.Location = new Point(strIssueTypeControl.PosH, strIssueTypeControl.PosV);
		}
		/// <summary>
		/// Rewrites ColumnData for one area only. Entries of other areas are copied unchanged, and
		/// for this area only columns whose index or width differ from the LinkListHeader defaults
		/// are stored, so an unchanged layout leaves no entries.
		/// </summary>
		private void StoreColumnStructure(string Area, ColumnStucture[] lstColumnStructure)
		{
			string[] l_Segments = base.g_strIssueTypeControl.ColumnData.Split(new char[]
			{
				';'
			});
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < l_Segments.Length; i++)
			{
				string l_Segment = l_Segments[i];
				OPControlLinkList.typeColumnData typeColumnData = (OPControlLinkList.typeColumnData)OPControl.OPSystem.StringToStruct<OPControlLinkList.typeColumnData>(l_Segment);
				// Empty segments from a trailing or doubled ';' are dropped here.
				if (l_Segment != "" && typeColumnData.Area != Area)
				{
					arrayList.Add(l_Segment);
				}
			}
			Dictionary<int, LinkListHeader> l_Headers = (Dictionary<int, LinkListHeader>)OP_Data.Select<LinkListHeader>("TableName = " + Area + " AND ColumnNumber > 0", "ColumnNumber", 0, OP_Data.ConnOP_System);
			foreach (LinkListHeader linkListHeader in l_Headers.Values)
			{
				for (int j = 0; j < lstColumnStructure.Length; j++)
				{
					ColumnStucture columnStucture = lstColumnStructure[j];
					if (columnStucture.ColumnNumber == linkListHeader.ColumnNumber && (columnStucture.index != linkListHeader.ColumnNumber || columnStucture.Width != linkListHeader.Width))
					{
						OPControlLinkList.typeColumnData l_Change = default(OPControlLinkList.typeColumnData);
						l_Change.Area = Area;
						l_Change.Number = linkListHeader.ColumnNumber;
						l_Change.Index = columnStucture.Index;
						l_Change.Width = columnStucture.Width;
						string l_ChangeText = OPControl.OPSystem.StructToString(l_Change);
						arrayList.Add(l_ChangeText);
					}
				}
			}
			base.g_strIssueTypeControl.ColumnData = OPControl.OPSystem.ArrayToString(arrayList, ';');
		}
		private void e_columnHeader_HeaderSizeChanged(object sender, EventArgs e)
		{
			// Ignored while building or before Build/m_ShowLinks finish, otherwise layout changes
			// would be written back as user column widths.
			if (OPControl.g_BuildMode || !this.g_ReadyForEvents)
			{
				return;
			}
			// At run time the working control data is taken from gstr_IssueTypeControl before the
			// width is stored.
			if (!OPControl.DesignMode)
			{
				base.g_strIssueTypeControl = base.gstr_IssueTypeControl;
			}
			DevComponents.AdvTree.ColumnHeader columnHeader = (DevComponents.AdvTree.ColumnHeader)sender;
			this.ChangeHeaderSize(columnHeader.DataFieldName, columnHeader.Name, columnHeader.Width.Absolute);
		}
		private void e_listViewLinkList_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			if (!this.g_ReadyForEvents)
			{
				return;
			}
			if (!OPControl.DesignMode)
			{
				base.g_strIssueTypeControl = base.gstr_IssueTypeControl;
			}
			OPListView oPListView = (OPListView)sender;
			int l_Index = 0;
			string columnName = "";
			int width = 0;
			foreach (System.Windows.Forms.ColumnHeader columnHeader in oPListView.Columns)
			{
				if (l_Index == e.ColumnIndex)
				{
					columnName = columnHeader.Name;
					width = columnHeader.Width;
					break;
				}
				l_Index++;
			}
			this.ChangeHeaderSize((string)oPListView.Tag, columnName, width);
		}
		/// <summary>
		/// Looks up the column by name in the cached area array, sets its width, and writes the
		/// array back through the property setter so ReIndex and StoreColumnStructure persist it.
		/// </summary>
		private void ChangeHeaderSize(string TableName, string ColumnName, int Width)
		{
			ColumnStucture[] l_Columns = new ColumnStucture[1];
			if (TableName != null)
			{
				if (!(TableName == "Mails"))
				{
					if (!(TableName == "Tasks"))
					{
						if (!(TableName == "Contacts"))
						{
							if (!(TableName == "Notes"))
							{
								if (!(TableName == "Appoints"))
								{
									if (TableName == "Others")
									{
										l_Columns = this.OthersColumns;
									}
								}
								else
								{
									l_Columns = this.AppointmentsColumns;
								}
							}
							else
							{
								l_Columns = this.NotesColumns;
							}
						}
						else
						{
							l_Columns = this.ContactsColumns;
						}
					}
					else
					{
						l_Columns = this.TasksColumns;
					}
				}
				else
				{
					l_Columns = this.MailColumns;
				}
			}
			for (int i = 0; i < l_Columns.Length; i++)
			{
				ColumnStucture columnStucture = l_Columns[i];
				if (columnStucture.Name == ColumnName)
				{
					columnStucture.Width = Width;
					break;
				}
			}
			base._DontRedraw = true;
			if (TableName != null)
			{
				if (!(TableName == "Mails"))
				{
					if (!(TableName == "Tasks"))
					{
						if (!(TableName == "Notes"))
						{
							if (!(TableName == "Contacts"))
							{
								if (!(TableName == "Appoints"))
								{
									if (TableName == "Others")
									{
										this.OthersColumns = l_Columns;
									}
								}
								else
								{
									this.AppointmentsColumns = l_Columns;
								}
							}
							else
							{
								this.ContactsColumns = l_Columns;
							}
						}
						else
						{
							this.NotesColumns = l_Columns;
						}
					}
					else
					{
						this.TasksColumns = l_Columns;
					}
				}
				else
				{
					this.MailColumns = l_Columns;
				}
			}
			base._DontRedraw = true;
		}
		public void MakeUndo(IssueTypeControls strIssueTypeControl)
		{
			base.g_strIssueTypeControl = strIssueTypeControl;
			base.Redraw();
		}
		private void e_tabStrip_SizeChanged(object sender, EventArgs e)
		{
			this.m_ResizeTabPanel();
		}
		private void m_ResizeTabPanel()
		{
			foreach (Control control in this.c_tabStripLinkList.Controls)
			{
				PanelEx panelEx = control as PanelEx;
				if (panelEx != null)
				{
					panelEx.Width = this.c_tabStripLinkList.Width;
					// Must match the 25-pixel offset used in m_BuildLinkListTableTab.
					panelEx.Height = this.c_tabStripLinkList.Height - 25;
				}
			}
		}
		/// <summary>
		/// g_BuildMode is set while adding so the tree header size events raised during insertion
		/// are ignored.
		/// </summary>
		public void m_AddLink(IssueLink pstr_IssueLink, bool p_MakeVisible)
		{
			OPControl.g_BuildMode = true;
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
				this.m_AddLinkTree(pstr_IssueLink, p_MakeVisible);
				break;
			case OPControlLinkList.enumVisualizingType.ListView:
				this.m_AddLinkListView(this.c_listViewLinkList, pstr_IssueLink, p_MakeVisible);
				break;
			case OPControlLinkList.enumVisualizingType.Bar:
				this.m_AddLinkTab(pstr_IssueLink, p_MakeVisible);
				break;
			}
			OPControl.g_BuildMode = false;
		}
		public void m_UpdateLink(IssueLink pstr_IssueLink)
		{
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
				this.m_UpdateLinkTree(pstr_IssueLink);
				break;
			case OPControlLinkList.enumVisualizingType.ListView:
				ValsaRix.m_UpdateLinkListView(this.c_listViewLinkList, pstr_IssueLink);
				break;
			case OPControlLinkList.enumVisualizingType.Bar:
				this.m_UpdateLinkTab(pstr_IssueLink);
				break;
			}
		}
		private void m_UpdateLinkTab(IssueLink pstr_IssueLink)
		{
			string l_TableName = ValsaRix.m_GetTableName((enumLinkType)pstr_IssueLink.LinkType);
			System.Windows.Forms.ListView listView = null;
			foreach (Control control in this.c_tabStripLinkList.Controls)
			{
				if (control.Text.Contains(l_TableName))
				{
					foreach (Control l_Child in control.Controls)
					{
						listView = (l_Child as System.Windows.Forms.ListView);
						if (listView != null)
						{
							break;
						}
					}
				}
			}
			if (listView != null)
			{
				ValsaRix.m_UpdateLinkListView((OPListView)listView, pstr_IssueLink);
			}
		}
		private void m_UpdateLinkTree(IssueLink pstr_IssueLink)
		{
			string l_TableName = ValsaRix.m_GetTableName((enumLinkType)pstr_IssueLink.LinkType);
			Node l_TypeNode = null;
			foreach (Node l_Node in this.c_treeLinkList.Nodes)
			{
				if ((string)l_Node.Tag == l_TableName)
				{
					l_TypeNode = l_Node;
					break;
				}
			}
			if (l_TypeNode == null)
			{
				return;
			}
			Node l_NewNode = DrawingTools.m_MakeTreeNodeFromIssueLink(pstr_IssueLink, l_TypeNode);
			Node l_ShownNode = this.c_treeLinkList.FindNodeByName("Link" + Convert.ToString(pstr_IssueLink.ID));
			if (l_ShownNode == null)
			{
				return;
			}
			l_ShownNode.Text = l_NewNode.Text;
			for (int i = 0; i < l_ShownNode.Cells.Count; i++)
			{
				l_ShownNode.Cells[i].Text = l_NewNode.Cells[i].Text;
				l_ShownNode.Cells[i].Images.Image = l_NewNode.Cells[i].Images.Image;
			}
			this.c_treeLinkList.Refresh();
		}
		/// <summary>
		/// Creates the type node on demand when the first link of that type arrives, then searches
		/// again for it.
		/// </summary>
		private void m_AddLinkTree(IssueLink pstr_IssueLink, bool p_MakeVisible)
		{
			string l_TableName = ValsaRix.m_GetTableName((enumLinkType)pstr_IssueLink.LinkType);
			Node node = null;
			foreach (Node l_Node in this.c_treeLinkList.Nodes)
			{
				if ((string)l_Node.Tag == l_TableName)
				{
					node = l_Node;
					break;
				}
			}
			if (node == null)
			{
				this.c_treeLinkList.SuspendLayout();
				this.m_BuildLinkListTable(l_TableName);
				this.c_treeLinkList.ResumeLayout();
				foreach (Node l_Node in this.c_treeLinkList.Nodes)
				{
					if ((string)l_Node.Tag == l_TableName)
					{
						node = l_Node;
						break;
					}
				}
			}
			Node l_LinkNode = DrawingTools.m_MakeTreeNodeFromIssueLink(pstr_IssueLink, node);
			node.Nodes.Add(l_LinkNode);
			l_LinkNode.NodeDoubleClick += new EventHandler(this.e_treeLinkList_NodeDoubleClick);
			l_LinkNode.NodeMouseDown += new MouseEventHandler(this.e_LinkNode_NodeMouseDown);
			// Scrolls only when the node is in an expanded branch but off screen.
			if (p_MakeVisible && l_LinkNode.IsVisible && !l_LinkNode.IsDisplayed)
			{
				l_LinkNode.EnsureVisible();
			}
		}
		private void e_LinkNode_NodeMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Node nodeAt = this.c_treeLinkList.GetNodeAt(e.Y);
				if (nodeAt != null && !nodeAt.IsSelected)
				{
					this.c_treeLinkList.SelectedNodes.Add(nodeAt);
				}
				this.m_LinkDrag();
			}
		}
		/// <summary>
		/// A move inside the cell already showing its tooltip does nothing; a new cell restarts the
		/// delay.
		/// </summary>
		private void e_LinkNode_NodeMouseMove(object sender, MouseEventArgs e)
		{
			if (this.c_ToolTipCell != null && this.c_ToolTipCell.IsMouseOver)
			{
				return;
			}
			Cell cell = this.m_GetCellMouseOver((Node)sender);
			if (cell != null && cell.Text != "")
			{
				this.c_toolTip.Hide();
				this.c_toolTip.Text = cell.Text;
				this.c_ToolTipTimer.Start();
				this.c_ToolTipCell = cell;
			}
		}
		private void e_LinkNode_NodeMouseLeave(object sender, EventArgs e)
		{
			if (this.g_ToolTipShown)
			{
				this.g_ToolTipShown = false;
				this.c_toolTip.Hide();
			}
		}
		private void e_LinkNode_NodeMouseHover(object sender, EventArgs e)
		{
			Cell cell = this.m_GetCellMouseOver((Node)sender);
			if (cell == null || cell == this.c_ToolTipCell || cell.Text == "")
			{
				return;
			}
			this.c_toolTip.Text = cell.Text;
			this.c_toolTip.ShowToolTip();
			this.g_ToolTipShown = true;
			this.c_ToolTipCell = cell;
		}
		private Cell m_GetCellMouseOver(Node p_Node)
		{
			foreach (Cell cell in p_Node.Cells)
			{
				if (cell.IsMouseOver)
				{
					return cell;
				}
			}
			return null;
		}
		/// <summary>
		/// Tab variant: builds the tab on demand, selects it, and adds the item to the list view
		/// inside its panel.
		/// </summary>
		private void m_AddLinkTab(IssueLink pstr_IssueLink, bool p_MakeVisible)
		{
			string l_TableName = ValsaRix.m_GetTableName((enumLinkType)pstr_IssueLink.LinkType);
			DevComponents.DotNetBar.TabItem tabItem = null;
			foreach (DevComponents.DotNetBar.TabItem l_Tab in this.c_tabStripLinkList.Tabs)
			{
				if ((string)l_Tab.Tag == l_TableName)
				{
					tabItem = l_Tab;
					break;
				}
			}
			if (tabItem == null)
			{
				this.c_tabStripLinkList.SuspendLayout();
				this.m_BuildLinkListTable(l_TableName);
				this.c_tabStripLinkList.ResumeLayout();
				foreach (DevComponents.DotNetBar.TabItem l_Tab in this.c_tabStripLinkList.Tabs)
				{
					if ((string)l_Tab.Tag == l_TableName)
					{
						tabItem = l_Tab;
						break;
					}
				}
			}
			this.c_tabStripLinkList.SelectedTab = tabItem;
			PanelEx panelEx = (PanelEx)tabItem.AttachedControl;
			OPListView l_ListView = new OPListView();
			foreach (System.Windows.Forms.Control control in panelEx.Controls)
			{
				l_ListView = control as OPListView;
				if (l_ListView != null)
				{
					break;
				}
			}
			this.m_AddLinkListView(l_ListView, pstr_IssueLink, p_MakeVisible);
		}
		private void m_AddLinkListView(OPListView p_ListView, IssueLink pstr_IssueLink, bool p_MakeVisible)
		{
			System.Windows.Forms.ListViewItem listViewItem = ValsaRix.m_MakeListViewItemFromIssueLink(p_ListView, pstr_IssueLink);
			p_ListView.Items.Add(listViewItem);
			if (p_MakeVisible)
			{
				listViewItem.EnsureVisible();
			}
		}
		/// <summary>
		/// Loads the image from the image folder only when none is given, scaled to 16 x 16;
		/// otherwise null is returned.
		/// </summary>
		private Image m_GetFieldImage(Image p_Image, string p_ImageName)
		{
			Image result = null;
			if (p_Image == null)
			{
				result = new Bitmap(this.g_ImageFolder + "\\" + p_ImageName);
				result = new Bitmap(result, new Size(16, 16));
			}
			return result;
		}
		/// <summary>
		/// Numeric key used for sort settings and the sort dictionaries. Any name not listed,
		/// including "Others" and null, maps to enumLinkType.Other.
		/// </summary>
		private int m_GetLinkType(string p_TableName)
		{
			if (p_TableName != null)
			{
				if (p_TableName == "Mails")
				{
					return (int)enumLinkType.Mail;
				}
				if (p_TableName == "Tasks")
				{
					return (int)enumLinkType.Task;
				}
				if (p_TableName == "Contacts")
				{
					return (int)enumLinkType.Contact;
				}
				if (p_TableName == "Notes")
				{
					return (int)enumLinkType.Note;
				}
				if (p_TableName == "Appoints")
				{
					return (int)enumLinkType.Appointment;
				}
			}
			return (int)enumLinkType.Other;
		}
		/// <summary>
		/// Clears the old rows and reloads only active links of this issue for this control.
		/// </summary>
		public override void m_SetValue(Issue pstr_Issue)
		{
			base.gstr_Issue = pstr_Issue;
			if (!OPControl.DesignMode)
			{
				base.g_strIssueTypeControl = base.gstr_IssueTypeControl;
			}
			this.g_ReadyForEvents = false;
			this.m_InitValue(pstr_Issue);
			this.glst_IssueLink = (Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>(string.Concat(new object[]
			{
				"Active = TRUE AND IssueID = ",
				pstr_Issue.ID,
				" AND IssueTypeControlID = ",
				base.gstr_IssueTypeControl.ID
			}), OP_Data.ConnOP_User);
			this.m_ShowLinks();
		}
		public void m_SetValue(Folder pstr_Folder, enumIssueSource p_IssueSource)
		{
			this.g_ReadyForEvents = false;
			this.m_GetLinksOfAFolder(pstr_Folder, p_IssueSource);
			this.m_ShowLinks();
		}
		/// <summary>
		/// Collects active links of all issues in the folder and, recursively, its subfolders. The
		/// archive filter applies to issues only; subfolders are always followed. The links are
		/// added to glst_IssueLink, so the same link ID reached twice throws from Dictionary.Add.
		/// </summary>
		private void m_GetLinksOfAFolder(Folder pstr_Folder, enumIssueSource p_IssueSource)
		{
			string l_Filter = "Active = TRUE AND FolderID = " + Convert.ToString(pstr_Folder.ID);
			string l_SubfolderFilter = l_Filter;
			if (p_IssueSource == enumIssueSource.Actual)
			{
				l_Filter += " AND Archive = FALSE";
			}
			// An archive folder already holds archived issues, so the filter is added only for a
			// normal folder.
			if (p_IssueSource == enumIssueSource.Archive && !pstr_Folder.Archive)
			{
				l_Filter += " AND Archive = TRUE";
			}
			Dictionary<int, Issue> l_Issues = (Dictionary<int, Issue>)OP_Data.Select<Issue>(l_Filter, OP_Data.ConnOP_User);
			foreach (Issue issue in l_Issues.Values)
			{
				Dictionary<int, IssueLink> l_Links = (Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("Active = TRUE AND IssueID = " + Convert.ToString(issue.ID), OP_Data.ConnOP_User);
				foreach (KeyValuePair<int, IssueLink> keyValuePair in l_Links)
				{
					this.glst_IssueLink.Add(keyValuePair.Key, keyValuePair.Value);
				}
			}
			Dictionary<int, Folder> l_Subfolders = (Dictionary<int, Folder>)OP_Data.Select<Folder>(l_SubfolderFilter, OP_Data.ConnOP_User);
			foreach (Folder l_Subfolder in l_Subfolders.Values)
			{
				this.m_GetLinksOfAFolder(l_Subfolder, p_IssueSource);
			}
		}
		/// <summary>
		/// Links are sorted once with the stored per-type sort settings before insertion, so each
		/// section starts in the saved order. Events are enabled only after all rows exist, so
		/// building does not write column widths.
		/// </summary>
		private void m_ShowLinks()
		{
			ArrayList arrayList = new ArrayList();
			foreach (IssueLink item in this.glst_IssueLink.Values)
			{
				arrayList.Add(item);
			}
			LinkListComparerTree comparer = new LinkListComparerTree(this.glst_SortField, this.glst_SortOrder);
			arrayList.Sort(comparer);
			foreach (IssueLink pstr_IssueLink in arrayList)
			{
				this.m_AddLink(pstr_IssueLink, false);
			}
			this.g_ReadyForEvents = true;
			this.c_tabStripLinkList.Refresh();
			this.c_treeLinkList.Refresh();
			if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.Bar)
			{
				this.m_ResizeTabPanel();
			}
		}
		/// <summary>
		/// Loads the sort field and order per link type once. It defaults to field "ID" ascending.
		/// It also seeds the sort-sign dictionaries with null so their indexers can be read before
		/// any header was clicked.
		/// </summary>
		public void m_ReadSortSettings()
		{
			if (this.glst_SortField.Count > 0)
			{
				return;
			}
			// The alias names of enumLinkType (File = Other, ...) repeat values, so each value is taken once.
			IEnumerator enumerator = new HashSet<enumLinkType>((enumLinkType[])Enum.GetValues(typeof(enumLinkType))).GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					enumLinkType enumLinkType = (enumLinkType)enumerator.Current;
					int key = (int)enumLinkType;
					string l_SortField = ValsaRix.GetUserSetting("LinkList", "Sortfield" + Convert.ToString(key));
					if (l_SortField == null || l_SortField == "")
					{
						l_SortField = "ID";
					}
					this.glst_SortField.Add(key, l_SortField);
					bool l_Descending = false;
					string userSetting = ValsaRix.GetUserSetting("LinkList", "Sortorder" + Convert.ToString(key));
					// A missing setting arrives as an empty string, which keeps ascending; any
					// other value must parse as a boolean.
					if (userSetting != string.Empty)
					{
						l_Descending = Convert.ToBoolean(userSetting);
					}
					this.glst_SortOrder.Add(key, l_Descending);
					this.glst_SortSignTree.Add(key, null);
					this.glst_SortSignListView.Add(key, null);
				}
			}
		}
		/// <summary>
		/// Disposes the tab list views built for the previous issue and empties the current view, so
		/// m_ShowLinks can rebuild sections on demand. The single list view of the list mode is built
		/// once in Build and kept.
		/// </summary>
		public override void m_InitValue(Issue pstr_Issue)
		{
			foreach (OPListView oPListView in this.glst_ListViews)
			{
				if (this.g_VisualizingType != OPControlLinkList.enumVisualizingType.ListView)
				{
					oPListView.Dispose();
				}
			}
			this.glst_IssueLink.Clear();
			this.glst_ListViews.Clear();
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
				this.c_treeLinkList.Nodes.Clear();
				return;
			case OPControlLinkList.enumVisualizingType.ListView:
				this.c_listViewLinkList.Items.Clear();
				return;
			case OPControlLinkList.enumVisualizingType.Bar:
				this.c_tabStripLinkList.Tabs.Clear();
				this.c_tabStripLinkList.Controls.Clear();
				return;
			default:
				return;
			}
		}
		private void e_treeLinkList_NodeDoubleClick(object sender, EventArgs e)
		{
			Node node = (Node)sender;
			IssueLink issueLink = (IssueLink)node.Tag;
			ValsaRix.m_OpenLinks(new List<IssueLink> { issueLink });
		}
		private void m_MakeContextMenu()
		{
			this.c_ContextMenuBar.BeginInit();
			this.c_ContextMenuBar.Style = eDotNetBarStyle.Office2007;
			this.c_ContextMenuBar.Stretch = true;
			this.c_ContextMenuBar.Items.Add(this.c_buttonItemContextMenu);
			this.c_ContextMenuBar.TabStop = false;
			this.c_ContextMenuBar.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.e_ContextMenuBar_PopupOpen);
			OPControl.panelContainer.TopLevelControl.Controls.Add(this.c_ContextMenuBar);
			this.c_buttonItemContextMenu.Name = "LinkHeader";
			this.c_buttonItemContextMenu.AutoExpandOnClick = true;
			this.c_ContextMenuBar.EndInit();
		}
		private void m_ContextMenuFill(IssueLink pstr_IssueLink, OPControlLinkList.enumContextMenuType p_MenuType)
		{
			this.c_buttonItemContextMenu.SubItems.Clear();
			switch (p_MenuType)
			{
			case OPControlLinkList.enumContextMenuType.Link:
				this.m_ContextMenuFillLink(pstr_IssueLink);
				break;
			case OPControlLinkList.enumContextMenuType.Empty:
				this.m_ContextMenuFillEmpty(pstr_IssueLink);
				break;
			}
		}
		private ButtonItem m_AddButtonToContextMenu(IssueLink pstr_IssueLink, string p_ButtonName, EventHandler p_EventHandler, bool p_BeginGroup, string p_ImageName)
		{
			ButtonItem buttonItem = new ButtonItem();
			buttonItem.BeginGroup = p_BeginGroup;
			buttonItem.Tag = pstr_IssueLink;
			buttonItem.Name = p_ButtonName;
			buttonItem.Text = OP_Data.GetText("CM", p_ButtonName);
			buttonItem.Click += new EventHandler(p_EventHandler.Invoke);
			if (p_ImageName != "")
			{
				buttonItem.Image = ValsaRix.imageList16.Images[p_ImageName];
			}
			return buttonItem;
		}
		private ButtonItem m_AddButtonToContextMenu(IssueLink pstr_IssueLink, string p_ButtonName, EventHandler p_EventHandler)
		{
			return this.m_AddButtonToContextMenu(pstr_IssueLink, p_ButtonName, p_EventHandler, false, "");
		}
		private void e_ContextMenuPaste_Click(object sender, EventArgs e)
		{
			this.m_PasteClipboard();
		}
		/// <summary>
		/// The clipboard content is turned into links by OPDragDrop.m_StoreLink; nothing is added
		/// when the clipboard is empty.
		/// </summary>
		private void m_PasteClipboard()
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			List<IssueLink> plst_IssueLinks = new List<IssueLink>();
			if (dataObject != null)
			{
				plst_IssueLinks = OPDragDrop.m_StoreLink(base.gstr_Issue, default(IssueType), base.gstr_IssueTypeControl);
			}
			this.m_PasteAndDrop(plst_IssueLinks);
		}
		/// <summary>
		/// Adds the new rows, then raises one LinkEvent with all new IDs. An empty list raises
		/// nothing.
		/// </summary>
		private void m_PasteAndDrop(List<IssueLink> plst_IssueLinks)
		{
			if (plst_IssueLinks.Count > 0)
			{
				ArrayList arrayList = new ArrayList();
				foreach (IssueLink pstr_IssueLink in plst_IssueLinks)
				{
					this.m_AddLink(pstr_IssueLink, true);
					arrayList.Add(pstr_IssueLink.ID);
				}
				this.LinkEvent(base.gstr_IssueTypeControl.ID, "AddLink", arrayList);
			}
		}
		private void e_LinkList_DragDrop(object sender, DragEventArgs e)
		{
			if (OPDragDrop.g_DragExternal)
			{
				List<IssueLink> plst_IssueLinks = OPDragDrop.m_StoreLink(base.gstr_Issue, base.gstr_IssueType, base.gstr_IssueTypeControl);
				this.m_PasteAndDrop(plst_IssueLinks);
			}
		}
		private void m_ContextMenuFillEmpty(IssueLink pstr_IssueLink)
		{
			ButtonItem buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkInsert", new EventHandler(this.e_ContextMenuPaste_Click), false, "Paste_16.bmp");
			buttonItem.Enabled = OPDragDrop.m_CheckCanPaste(base.gstr_IssueTypeControl);
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkDeleteAll", new EventHandler(this.e_ContextMenuDeleteAll_Click), true, "DeleteBlack_16.bmp");
			buttonItem.Enabled = (this.m_GetNumberOfLinks() > 0);
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkReconstruct", new EventHandler(this.e_ContextMenuReconstruct_Click), false, "Undo_16.bmp");
			IssueLink issueLink = (IssueLink)OP_Data.SelectSingle<IssueLink>(string.Concat(new object[]
			{
				"IssueID = ",
				base.gstr_Issue.ID,
				" AND IssueTypeControlID = ",
				base.gstr_IssueTypeControl.ID,
				" AND Active = FALSE"
			}), OP_Data.ConnOP_User);
			// A default IssueLink has ID 0, so the restore entry is enabled only when an inactive
			// link exists.
			buttonItem.Enabled = (issueLink.ID > 0);
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "OpenAllLinks", new EventHandler(this.e_ContextMenuOpenAll_Click), true, "OpenFile_16.bmp");
			// Open all is offered only for 1 to 99 links, so a large list is never opened at once.
			buttonItem.Enabled = (this.m_GetNumberOfLinks() < 100 & this.m_GetNumberOfLinks() > 0);
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "SendAllTo", new EventHandler(this.e_ContextMenuSendAllTo_Click), true, "Send_16.bmp");
			buttonItem.Enabled = (this.m_GetNumberOfLinks() > 0);
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
		}
		private void m_ContextMenuFillLink(IssueLink pstr_IssueLink)
		{
			ButtonItem buttonItem;
			this.c_buttonItemContextMenu.SubItems.Add(this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkOpen", new EventHandler(this.e_ContextMenuOpen_Click), false, "OpenFile_16.bmp"));
			this.c_buttonItemContextMenu.SubItems.Add(this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkCopy", new EventHandler(this.e_ContextMenuCopy_Click), true, "CopyLink_16.bmp"));
			this.c_buttonItemContextMenu.SubItems.Add(this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkCut", new EventHandler(this.e_ContextMenuCut_Click), false, "Cut_16.bmp"));
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkInsert", new EventHandler(this.e_ContextMenuPaste_Click), false, "Paste_16.bmp");
			buttonItem.Enabled = OPDragDrop.m_CheckCanPaste(base.gstr_IssueTypeControl);
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			this.c_buttonItemContextMenu.SubItems.Add(this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkDelete", new EventHandler(this.e_ContextMenuDelete_Click), true, "DeleteBlack_16.bmp"));
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkRename", new EventHandler(this.e_ContextMenuRename_Click), false, "Rename_16.bmp");
			buttonItem.Enabled = this.m_CheckExactlyOneItemSelected();
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "LinkConvert", new EventHandler(this.e_ContextMenuExtract_Click), false, "ExtractAttachments_16.bmp");
			bool attachment = pstr_IssueLink.Attachment;
			List<IssueLink> list = this.m_GetSelectedLinks();
			foreach (IssueLink issueLink in list)
			{
				if (issueLink.Attachment)
				{
					attachment = true;
					break;
				}
			}
			buttonItem.Enabled = attachment;
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
			buttonItem = this.m_AddButtonToContextMenu(pstr_IssueLink, "SendTo", new EventHandler(this.e_ContextMenuSendTo_Click), true, "Send_16.bmp");
			this.c_buttonItemContextMenu.SubItems.Add(buttonItem);
		}
		private bool m_CheckExactlyOneItemSelected()
		{
			bool result = false;
			if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.TreeView)
			{
				if (this.c_treeLinkList.SelectedNodes.Count == 1)
				{
					result = true;
				}
			}
			else if (this.c_listViewLinkList.SelectedItems.Count == 1)
			{
				result = true;
			}
			return result;
		}
		private int m_GetNumberOfLinks()
		{
			if (!this.m_LinksAreShown())
			{
				return 0;
			}
			if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.TreeView)
			{
				return this.m_GetNumberOfItems(this.c_treeLinkList.Nodes, 0);
			}
			return this.c_listViewLinkList.Items.Count;
		}
		/// <summary>
		/// Nodes whose name contains "Link" are link rows; all other nodes are type groups and are
		/// searched recursively.
		/// </summary>
		private int m_GetNumberOfItems(NodeCollection p_Nodes, int p_Counter)
		{
			foreach (Node node in p_Nodes)
			{
				if (node.Name.Contains("Link"))
				{
					p_Counter++;
				}
				else
				{
					p_Counter = this.m_GetNumberOfItems(node.Nodes, p_Counter);
				}
			}
			return p_Counter;
		}
		private void e_ContextMenuOpen_Click(object sender, EventArgs e)
		{
			ValsaRix.m_OpenLinks(this.m_GetSelectedLinks());
		}
		private void e_ContextMenuCopy_Click(object sender, EventArgs e)
		{
			this.m_LinkCutAndCopy(false);
		}
		private void e_ContextMenuCut_Click(object sender, EventArgs e)
		{
			this.m_LinkCutAndCopy(true);
		}
		/// <summary>
		/// Puts the links on the clipboard in the internal format, as file names, and as a file
		/// drop list for links that exist as files. Cut then deactivates them like Delete.
		/// </summary>
		private void m_LinkCutAndCopy(bool p_Cut)
		{
			List<IssueLink> list = this.m_GetSelectedLinks();
			DataObject dataObject = new DataObject();
			dataObject.SetData("ElvaNexLinkList", list);
			dataObject.SetData("FileNameW", this.m_MakeIssueArray(list));
			StringCollection stringCollection = this.m_MakeIssueCollection(list);
			if (stringCollection.Count > 0)
			{
				dataObject.SetFileDropList(stringCollection);
			}
			Clipboard.SetDataObject(dataObject);
			if (p_Cut)
			{
				this.m_DeleteLinks(list, true);
			}
		}
		/// <summary>
		/// Starts a drag with the selection as both an internal link list and a file drop list. On
		/// Move the links are deleted here, except those flagged in glst_DoubleIssueLinks, which
		/// are left alone. The undo steps are joined into one move.
		/// </summary>
		private void m_LinkDrag()
		{
			List<IssueLink> l_Dragged = this.m_GetSelectedLinks();
			DataObject dataObject = new DataObject();
			dataObject.SetData("ElvaNexLinkList", l_Dragged);
			dataObject.SetFileDropList(this.m_MakeIssueCollection(l_Dragged));
			this.g_OwnDrag = true;
			DragDropEffects dragDropEffects = this.c_treeLinkList.DoDragDrop(dataObject, DragDropEffects.Move | DragDropEffects.Copy);
			this.g_OwnDrag = false;
			if (dragDropEffects == DragDropEffects.Move)
			{
				// The selection is read again after DoDragDrop returns, since the drop may have
				// changed it.
				List<IssueLink> l_Moved = this.m_GetSelectedLinks();
				for (int i = 0; i < l_Moved.Count; i++)
				{
					IssueLink item = l_Moved[i];
					if (OPDragDrop.glst_DoubleIssueLinks.Contains(item.ID))
					{
						l_Moved.RemoveAt(i);
						i--;
					}
				}
				if (l_Moved.Count > 0)
				{
					this.m_DeleteLinks(l_Moved, true);
					this.UndoConnect("AddLink", "RemoveLink", "MoveLink");
				}
			}
		}
		private StringCollection m_MakeIssueCollection(List<IssueLink> plst_IssueLink)
		{
			StringCollection stringCollection = new StringCollection();
			foreach (IssueLink issueLink in plst_IssueLink)
			{
				if (issueLink.Link != null && issueLink.Link != string.Empty && System.IO.File.Exists(issueLink.Link))
				{
					stringCollection.Add(issueLink.Link);
				}
			}
			return stringCollection;
		}
		private string[] m_MakeIssueArray(List<IssueLink> plst_IssueLink)
		{
			int count = plst_IssueLink.Count;
			if (count == 0)
			{
				return null;
			}
			string[] array = new string[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = plst_IssueLink[i].Link;
			}
			return array;
		}
		private void e_ContextMenuDelete_Click(object sender, EventArgs e)
		{
			this.m_DeleteLinks(this.m_GetSelectedLinks(), true);
		}
		private void e_ContextMenuDeleteAll_Click(object sender, EventArgs e)
		{
			this.m_DeleteLinks(this.m_GetAllLinks(), true);
		}
		private void e_ContextMenuOpenAll_Click(object sender, EventArgs e)
		{
			ValsaRix.m_OpenLinks(this.m_GetAllLinks());
		}
		/// <summary>
		/// Restores every inactive link of this issue and control. Only the last one is scrolled
		/// into view to avoid jumping through the list.
		/// </summary>
		private void e_ContextMenuReconstruct_Click(object sender, EventArgs e)
		{
			Dictionary<int, IssueLink> l_Inactive = (Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>(string.Concat(new object[]
			{
				"IssueID = ",
				base.gstr_Issue.ID,
				" AND IssueTypeControlID = ",
				base.gstr_IssueTypeControl.ID,
				" AND Active = FALSE"
			}), OP_Data.ConnOP_User);
			int l_Count = 0;
			ArrayList arrayList = new ArrayList();
			foreach (IssueLink value in l_Inactive.Values)
			{
				l_Count++;
				IssueLink pstr_IssueLink;
				pstr_IssueLink = value;
				pstr_IssueLink.Active = true;
				OP_Data.Update("IssueLink", pstr_IssueLink, OP_Data.ConnOP_User);
				bool l_MakeVisible = false;
				if (l_Count == l_Inactive.Count)
				{
					l_MakeVisible = true;
				}
				this.m_AddLink(pstr_IssueLink, l_MakeVisible);
				arrayList.Add(pstr_IssueLink.ID);
			}
			this.LinkEvent(base.gstr_IssueTypeControl.ID, "AddLink", arrayList);
		}
		/// <summary>
		/// The first selected link decides the route: a mail link with an ElvaNexID
		/// is handed over in one message with all selected links; otherwise only the first link's
		/// attachments are extracted here.
		/// </summary>
		private void e_ContextMenuExtract_Click(object sender, EventArgs e)
		{
			List<IssueLink> l_Selected = this.m_GetSelectedLinks();
			Dictionary<int, IssueLink> dictionary = new Dictionary<int, IssueLink>();
			foreach (IssueLink item in l_Selected)
			{
				dictionary.Add(dictionary.Count, item);
			}
			if (l_Selected[0].ElvaNexID != 0L && l_Selected[0].LinkType == (int)enumLinkType.Mail)
			{
				OPOutMessage oPOutMessage = new OPOutMessage("ExtractAttachements");
				oPOutMessage.m_AddTable<IssueLink>("IssueLinks", dictionary);
				oPOutMessage.m_SendToOffice();
				return;
			}
			List<IssueLink> l_Extracted = OPDragDrop.m_ExtractAttachments(l_Selected[0], base.gstr_Issue, base.gstr_IssueType, base.gstr_IssueTypeControl);
			if (l_Extracted.Count > 0)
			{
				this.LinkExtract(base.gstr_IssueTypeControl.ID, l_Extracted);
			}
		}
		private void e_ContextMenuRename_Click(object sender, EventArgs e)
		{
			this.m_RenameLink();
		}
		private void e_ContextMenuSendTo_Click(object sender, EventArgs e)
		{
			this.m_SentTo(this.m_GetSelectedLinks());
		}
		private void m_SentTo(List<IssueLink> plst_IssueLink)
		{
			Dictionary<int, IssueLink> dictionary = new Dictionary<int, IssueLink>();
			foreach (IssueLink issueLink in plst_IssueLink)
			{
				dictionary.Add(issueLink.ID, issueLink);
			}
			OPOutMessage oPOutMessage = new OPOutMessage("SendTo");
			oPOutMessage.m_AddTable<IssueLink>("IssueLinks", dictionary);
			oPOutMessage.m_SendToOffice();
		}
		private void e_ContextMenuSendAllTo_Click(object sender, EventArgs e)
		{
			this.m_SentTo(this.m_GetAllLinks());
		}
		private void m_RenameLink()
		{
			if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.TreeView)
			{
				Node selectedNode = this.c_treeLinkList.SelectedNode;
				IssueLink l_IssueLink = (IssueLink)this.c_treeLinkList.SelectedNode.Tag;
				Cell cell = this.m_FindSubjectCell(selectedNode);
				if (cell != null)
				{
					this.m_RenameLinkMakeTextBox(l_IssueLink, cell.Bounds, (PanelEx)this.c_treeLinkList.Parent);
				}
			}
			else
			{
				foreach (System.Windows.Forms.ListViewItem listViewItem in this.c_listViewLinkList.SelectedItems)
				{
					System.Windows.Forms.ListViewItem.ListViewSubItem listViewSubItem = this.m_FindSubjectSubItem(listViewItem);
					if (listViewSubItem != null)
					{
						IssueLink l_IssueLink = (IssueLink)listViewItem.Tag;
						this.m_RenameLinkMakeTextBox(l_IssueLink, listViewSubItem.Bounds, (PanelEx)this.c_listViewLinkList.Parent);
					}
				}
			}
		}
		private Cell m_FindSubjectCell(Node p_Node)
		{
			Cell result = null;
			foreach (Cell cell in p_Node.Cells)
			{
				// Like m_FindSubjectSubItem: the cell of the Subject or the Name column.
				if (cell.Name == "cellSubject" || cell.Name == "cellName")
				{
					result = cell;
					break;
				}
			}
			return result;
		}
		private System.Windows.Forms.ListViewItem.ListViewSubItem m_FindSubjectSubItem(System.Windows.Forms.ListViewItem p_ListViewItem)
		{
			System.Windows.Forms.ListViewItem.ListViewSubItem result = null;
			// The first column is shown by the item itself, which is named by its key; its header
			// tells the field.
			string l_FirstKey = ((ColumnHeaderInfoListView)p_ListViewItem.ListView.Columns[0].Tag).ColumnKey;
			if (l_FirstKey == "Subject" || l_FirstKey == "Name")
			{
				return p_ListViewItem.SubItems[0];
			}
			foreach (System.Windows.Forms.ListViewItem.ListViewSubItem listViewSubItem in p_ListViewItem.SubItems)
			{
				if (listViewSubItem.Name == "Subject" || listViewSubItem.Name == "Name")
				{
					result = listViewSubItem;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// The edit box is laid over the subject cell in the panel that holds the list, and removed
		/// again by m_RenameLinkEditEnd.
		/// </summary>
		private void m_RenameLinkMakeTextBox(IssueLink pstr_IssueLink, Rectangle p_Rectangle, PanelEx p_PanelEx)
		{
			this.c_TextBoxXRename = new DevComponents.DotNetBar.Controls.TextBoxX();
			p_PanelEx.Controls.Add(this.c_TextBoxXRename);
			this.c_TextBoxXRename.Border.Class = "TextBoxBorder";
			this.c_TextBoxXRename.Location = p_Rectangle.Location;
			this.c_TextBoxXRename.Width = p_Rectangle.Width;
			this.c_TextBoxXRename.Height = p_Rectangle.Height;
			if (pstr_IssueLink.LinkType == (int)enumLinkType.Other)
			{
				this.c_TextBoxXRename.Text = pstr_IssueLink.Name;
			}
			else
			{
				this.c_TextBoxXRename.Text = pstr_IssueLink.Subject;
			}
			this.c_TextBoxXRename.Tag = pstr_IssueLink;
			this.c_TextBoxXRename.Leave += new EventHandler(this.e_TextBoxXRename_Leave);
			this.c_TextBoxXRename.KeyPress += new KeyPressEventHandler(this.e_TextBoxXRename_KeyPress);
			this.c_TextBoxXRename.Show();
			this.c_TextBoxXRename.Select();
			this.c_TextBoxXRename.BringToFront();
		}
		private void e_TextBoxXRename_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.m_RenameLinkEditEnd();
				// The list the name was edited in takes the focus back from the removed edit box.
				if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.TreeView)
				{
					this.c_treeLinkList.Focus();
				}
				else
				{
					this.c_listViewLinkList.Focus();
				}
			}
		}
		private void e_TextBoxXRename_Leave(object sender, EventArgs e)
		{
			this.m_RenameLinkEditEnd();
		}
		/// <summary>
		/// The handlers are removed before Dispose so the Leave raised while the box goes away
		/// cannot run this again on a disposed box.
		/// </summary>
		private void m_RenameLinkEditEnd()
		{
			IssueLink issueLink = (IssueLink)this.c_TextBoxXRename.Tag;
			string l_OldText = issueLink.Subject;
			// A link of type Other keeps its display text in Name; all other types use Subject.
			if (issueLink.LinkType == (int)enumLinkType.Other)
			{
				l_OldText = issueLink.Name;
			}
			string l_NewText = this.c_TextBoxXRename.Text;
			this.c_TextBoxXRename.Leave -= new EventHandler(this.e_TextBoxXRename_Leave);
			this.c_TextBoxXRename.KeyPress -= new KeyPressEventHandler(this.e_TextBoxXRename_KeyPress);
			this.c_TextBoxXRename.Dispose();
			this.c_TextBoxXRename = null;
			// Unchanged text causes no database update and no LinkRename event.
			if (l_NewText != l_OldText)
			{
				if (issueLink.LinkType == (int)enumLinkType.Other)
				{
					issueLink.Name = l_NewText;
				}
				else
				{
					issueLink.Subject = l_NewText;
				}
				OP_Data.Update("IssueLink", issueLink, OP_Data.ConnOP_User);
				this.LinkRename(issueLink.ID, base.gstr_IssueTypeControl.ID, l_OldText, l_NewText);
				this.m_RenameLinkItemText(issueLink.ID, l_NewText);
			}
		}
		public void m_RenameLinkItemText(int p_IssueLinkID, string p_NewText)
		{
			OPControlLinkList.enumVisualizingType enumVisualizingType = this.g_VisualizingType;
			if (enumVisualizingType != OPControlLinkList.enumVisualizingType.TreeView)
			{
				if (enumVisualizingType != OPControlLinkList.enumVisualizingType.ListView)
				{
					if (enumVisualizingType == OPControlLinkList.enumVisualizingType.Bar)
					{
						System.Windows.Forms.ListViewItem listViewItem = this.m_FindListViewItem(p_IssueLinkID);
						if (listViewItem != null)
						{
							listViewItem.Tag = this.m_RenameLinkItemTextTag(listViewItem.Tag, p_NewText);
							System.Windows.Forms.ListViewItem.ListViewSubItem listViewSubItem = this.m_FindSubjectSubItem(listViewItem);
							if (listViewSubItem != null)
							{
								listViewSubItem.Text = p_NewText;
							}
						}
					}
				}
				else
				{
					System.Windows.Forms.ListViewItem listViewItem = ValsaRix.m_FindListViewItem(p_IssueLinkID, this.c_listViewLinkList);
					if (listViewItem != null)
					{
						listViewItem.Tag = this.m_RenameLinkItemTextTag(listViewItem.Tag, p_NewText);
						System.Windows.Forms.ListViewItem.ListViewSubItem listViewSubItem = this.m_FindSubjectSubItem(listViewItem);
						if (listViewSubItem != null)
						{
							listViewSubItem.Text = p_NewText;
						}
					}
				}
			}
			else
			{
				Node node = this.c_treeLinkList.FindNodeByName("Link" + Convert.ToString(p_IssueLinkID));
				if (node != null)
				{
					node.Tag = this.m_RenameLinkItemTextTag(node.Tag, p_NewText);
					Cell cell = this.m_FindSubjectCell(node);
					if (cell != null)
					{
						cell.Text = p_NewText;
					}
				}
			}
		}
		public void m_SelectIssueLink(int p_IssueLinkID)
		{
			OPControlLinkList.enumVisualizingType enumVisualizingType = this.g_VisualizingType;
			if (enumVisualizingType != OPControlLinkList.enumVisualizingType.TreeView)
			{
				if (enumVisualizingType != OPControlLinkList.enumVisualizingType.ListView)
				{
					if (enumVisualizingType == OPControlLinkList.enumVisualizingType.Bar)
					{
						System.Windows.Forms.ListViewItem listViewItem = null;
						foreach (DevComponents.DotNetBar.TabItem tabItem in this.c_tabStripLinkList.Tabs)
						{
							PanelEx panelEx = tabItem.AttachedControl as PanelEx;
							System.Windows.Forms.ListView listView = null;
							if (panelEx != null)
							{
								foreach (System.Windows.Forms.Control control in panelEx.Controls)
								{
									listView = (control as System.Windows.Forms.ListView);
									if (listView == null)
									{
										break;
									}
									listViewItem = ValsaRix.m_FindListViewItem(p_IssueLinkID, listView);
									break;
								}
							}
							if (listViewItem != null)
							{
								this.c_tabStripLinkList.SelectedTab = tabItem;
								listView.SelectedItems.Clear();
								listViewItem.Selected = true;
								listViewItem.EnsureVisible();
								break;
							}
						}
					}
				}
				else
				{
					System.Windows.Forms.ListViewItem listViewItem = ValsaRix.m_FindListViewItem(p_IssueLinkID, this.c_listViewLinkList);
					if (listViewItem != null)
					{
						this.c_listViewLinkList.SelectedItems.Clear();
						listViewItem.Selected = true;
					}
				}
			}
			else
			{
				Node node = this.c_treeLinkList.FindNodeByName("Link" + Convert.ToString(p_IssueLinkID));
				if (node != null)
				{
					this.c_treeLinkList.SelectedNode = node;
				}
			}
		}
		/// <summary>
		/// The tag holds a copy of the link, so the changed value is returned for the caller to
		/// store back into the tag.
		/// </summary>
		private IssueLink m_RenameLinkItemTextTag(object p_Tag, string p_NewText)
		{
			IssueLink issueLink = (IssueLink)p_Tag;
			if (issueLink.LinkType == (int)enumLinkType.Other)
			{
				issueLink.Name = p_NewText;
			}
			else
			{
				issueLink.Subject = p_NewText;
			}
			return issueLink;
		}
		private System.Windows.Forms.ListViewItem m_FindListViewItem(int p_IssueLinkID)
		{
			System.Windows.Forms.ListViewItem result = null;
			IEnumerator enumerator = this.c_tabStripLinkList.Controls.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					System.Windows.Forms.Control control = (System.Windows.Forms.Control)enumerator.Current;
					PanelEx panelEx = control as PanelEx;
					if (panelEx != null)
					{
						foreach (System.Windows.Forms.Control l_Child in panelEx.Controls)
						{
							System.Windows.Forms.ListView listView = l_Child as System.Windows.Forms.ListView;
							if (listView == null)
							{
								break;
							}
							result = ValsaRix.m_FindListViewItem(p_IssueLinkID, listView);
							break;
						}
					}
					if (result != null)
					{
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// In tab mode the shared c_listViewLinkList is first pointed at the list on the selected
		/// tab, so selection always comes from the visible tab.
		/// </summary>
		private List<IssueLink> m_GetSelectedLinks()
		{
			if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.Bar)
			{
				this.m_FindActualListView();
			}
			List<IssueLink> list = new List<IssueLink>();
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
				foreach (Node node in this.c_treeLinkList.SelectedNodes)
				{
					list.Add((IssueLink)node.Tag);
				}
				break;
			case OPControlLinkList.enumVisualizingType.ListView:
			case OPControlLinkList.enumVisualizingType.Bar:
				foreach (System.Windows.Forms.ListViewItem listViewItem in this.c_listViewLinkList.SelectedItems)
				{
					list.Add((IssueLink)listViewItem.Tag);
				}
				break;
			}
			return list;
		}
		/// <summary>
		/// Inserting at 0 gives the list items in reverse display order.
		/// </summary>
		private List<IssueLink> m_GetAllLinks()
		{
			List<IssueLink> list = new List<IssueLink>();
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
				list.AddRange(this.m_GetLinksOfANode(this.c_treeLinkList.Nodes));
				break;
			case OPControlLinkList.enumVisualizingType.ListView:
			case OPControlLinkList.enumVisualizingType.Bar:
				foreach (System.Windows.Forms.ListViewItem listViewItem in this.c_listViewLinkList.Items)
				{
					list.Insert(0, (IssueLink)listViewItem.Tag);
				}
				break;
			}
			return list;
		}
		private List<IssueLink> m_GetLinksOfANode(NodeCollection p_Nodes)
		{
			List<IssueLink> list = new List<IssueLink>();
			foreach (Node node in p_Nodes)
			{
				if (node.Name.Contains("Link"))
				{
					list.Add((IssueLink)node.Tag);
				}
				else
				{
					list.AddRange(this.m_GetLinksOfANode(node.Nodes));
				}
			}
			return list;
		}
		/// <summary>
		/// Deleting only sets Active = false, so the links stay in the database and
		/// "LinkReconstruct" can bring them back. An empty list returns before the LinkEvent is
		/// raised.
		/// </summary>
		public void m_DeleteLinks(List<IssueLink> plst_IssueLink, bool p_Visible)
		{
			if (plst_IssueLink.Count == 0)
			{
				return;
			}
			panelOPControl.SuspendLayout();
			ArrayList arrayList = new ArrayList();
			foreach (IssueLink l_IssueLink in plst_IssueLink)
			{
				IssueLink l_Deactivated = l_IssueLink;
				l_Deactivated.Active = false;
				OP_Data.Update("IssueLink", l_Deactivated, OP_Data.ConnOP_User);
				arrayList.Add(l_IssueLink.ID);
			}
			if (p_Visible)
			{
				this.m_RemoveLinks(plst_IssueLink);
			}
			panelOPControl.ResumeLayout();
			this.LinkEvent(base.gstr_IssueTypeControl.ID, "RemoveLink", arrayList);
		}
		public void m_RemoveLinks(List<IssueLink> plst_IssueLink)
		{
			foreach (IssueLink pstr_IssueLink in plst_IssueLink)
			{
				this.m_RemoveLink(pstr_IssueLink);
			}
		}
		public void m_RemoveLink(IssueLink pstr_IssueLink)
		{
			switch (this.g_VisualizingType)
			{
			case OPControlLinkList.enumVisualizingType.TreeView:
			{
				Node node = this.c_treeLinkList.FindNodeByName("Link" + Convert.ToString(pstr_IssueLink.ID));
				if (node != null)
				{
					node.Parent.Nodes.Remove(node);
				}
				break;
			}
			case OPControlLinkList.enumVisualizingType.ListView:
				this.c_listViewLinkList.Items.RemoveByKey("Link" + Convert.ToString(pstr_IssueLink.ID));
				break;
			// Repoints c_listViewLinkList to the list of this link's type before removing, so
			// later calls work on that list.
			case OPControlLinkList.enumVisualizingType.Bar:
			{
				string tableName = ValsaRix.m_GetTableName((enumLinkType)pstr_IssueLink.LinkType);
				foreach (OPListView l_ListView in this.glst_ListViews)
				{
					if ((string)l_ListView.Tag == tableName)
					{
						this.c_listViewLinkList = l_ListView;
					}
				}
				this.c_listViewLinkList.Items.RemoveByKey("Link" + Convert.ToString(pstr_IssueLink.ID));
				break;
			}
			}
		}
		/// <summary>
		/// Links count as shown only when a tab is selected in tab mode, or the tree has at least
		/// one node in tree mode.
		/// </summary>
		private bool m_LinksAreShown()
		{
			return (this.g_VisualizingType != OPControlLinkList.enumVisualizingType.Bar || this.c_tabStripLinkList.SelectedTab != null) && (this.g_VisualizingType != OPControlLinkList.enumVisualizingType.TreeView || this.c_treeLinkList.Nodes.Count != 0);
		}
		/// <summary>
		/// Chooses the menu by what lies under the cursor: a link row gives the link menu, and
		/// empty space gives the list-wide menu.
		/// </summary>
		private void e_ContextMenuBar_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (!this.m_LinksAreShown())
			{
				this.m_ContextMenuFill(default(IssueLink), OPControlLinkList.enumContextMenuType.Empty);
				return;
			}
			this.m_FindActualListView();
			OPControlLinkList.enumVisualizingType enumVisualizingType = this.g_VisualizingType;
			if (enumVisualizingType != OPControlLinkList.enumVisualizingType.TreeView)
			{
				if (enumVisualizingType == OPControlLinkList.enumVisualizingType.ListView || enumVisualizingType == OPControlLinkList.enumVisualizingType.Bar)
				{
					Point client = this.c_listViewLinkList.PointToClient(Cursor.Position);
					System.Windows.Forms.ListViewItem itemAt = this.c_listViewLinkList.GetItemAt(client.X, client.Y);
					// GetItemAt can return a row whose top is below the cursor; that is treated as
					// empty space.
					if (itemAt != null && itemAt.Bounds.Location.Y > client.Y)
					{
						itemAt = null;
					}
					if (itemAt != null)
					{
						this.m_ContextMenuFill((IssueLink)itemAt.Tag, OPControlLinkList.enumContextMenuType.Link);
					}
					else
					{
						this.m_ContextMenuFill(default(IssueLink), OPControlLinkList.enumContextMenuType.Empty);
					}
				}
			}
			else
			{
				Node nodeAt = this.c_treeLinkList.GetNodeAt(this.c_treeLinkList.PointToClient(Cursor.Position));
				// A section header carries its table name, not a link, and gets the list-wide menu.
				if (nodeAt != null && nodeAt.Tag is IssueLink)
				{
					this.m_ContextMenuFill((IssueLink)nodeAt.Tag, OPControlLinkList.enumContextMenuType.Link);
				}
				else
				{
					this.m_ContextMenuFill(default(IssueLink), OPControlLinkList.enumContextMenuType.Empty);
				}
			}
		}
		/// <summary>
		/// Repoints c_listViewLinkList to the list view on the selected tab. It needs a selected
		/// tab; callers check m_LinksAreShown first or act on user input in a shown list.
		/// </summary>
		private void m_FindActualListView()
		{
			if (this.g_VisualizingType == OPControlLinkList.enumVisualizingType.Bar)
			{
				PanelEx panelEx = (PanelEx)this.c_tabStripLinkList.SelectedTab.AttachedControl;
				foreach (System.Windows.Forms.Control control in panelEx.Controls)
				{
					OPListView oPListView = control as OPListView;
					if (oPListView != null)
					{
						this.c_listViewLinkList = oPListView;
						break;
					}
				}
			}
		}
		/// <summary>
		/// A drop is accepted only for foreign data. Links dragged from this same issue and control
		/// are not external and get no effect, so they cannot be dropped onto themselves. Link and
		/// file types must also be allowed for this control. Nothing is dropped while the list's own
		/// drag runs: Mono ends a drag released unmoved (a click on a link) with a drop of the last
		/// outside drag's data here.
		/// </summary>
		private void e_LinkList_DragEnter(object sender, DragEventArgs e)
		{
			OPDragDrop.m_CheckExternalDragData(e.Data);
			OPDragDrop.g_DragExternal &= !this.g_OwnDrag;
			if (OPDragDrop.g_DragExternal)
			{
				if (OPDragDrop.g_DragDropType == enumDragDropType.IssueLink)
				{
					OPDragDrop.g_DragExternal = false;
					foreach (IssueLink issueLink in OPDragDrop.glst_DraggedIssueLinks)
					{
						if (issueLink.IssueID != base.gstr_Issue.ID || issueLink.IssueTypeControlID != base.gstr_IssueTypeControl.ID)
						{
							OPDragDrop.g_DragExternal = true;
							break;
						}
					}
				}
				if (OPDragDrop.g_DragExternal)
				{
					OPDragDrop.g_DragExternal = IssueTypeTools.m_CheckCanBeLinked(base.gstr_IssueTypeControl, OPDragDrop.glst_DragLinkTypes, OPDragDrop.glst_FileSuffixes);
				}
			}
			if (OPDragDrop.g_DragExternal)
			{
				e.Effect = OPDragDrop.m_SetDragDropEffect(e);
				return;
			}
			e.Effect = DragDropEffects.None;
		}
	}
}
