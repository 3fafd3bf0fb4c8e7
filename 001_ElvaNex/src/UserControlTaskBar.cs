/*
 * Shows the user's open task links in a detailed list view and keeps them in step with the
 * database, the saved user settings and the hosting code. When a system connection exists, the
 * constructor builds the columns from header rows merged with the saved column order and widths.
 * It then wires the list's events and a context menu whose entries act on the selected rows.
 * Opening, deleting and completing links go through the ValsaRix helpers and OP_Data.Update, and
 * deleting and completing remove the affected rows and report the change through LinkEvent,
 * TaskStatusChanged or an outgoing message. The sort field and order are loaded once from
 * settings, changed by column clicks and written back on each change, while column width and order
 * changes are saved as they happen.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using OPControls;
using ValsaRix;

namespace ElvaNex
{
    public partial class UserControlTaskBar : UserControl
    {

        /// <summary>
        /// Raised on selection changes with the issue ID that all selected rows share, or 0.
        /// </summary>
        public event delegateSelectedIssueChanged        SelectedIssueChanged;
        /// <summary>
        /// Raised by m_DeleteLinks with action "RemoveLink" and the IDs of the deactivated links,
        /// before their rows are removed.
        /// </summary>
        public event delegateLinkEvent                   LinkEvent;
        /// <summary>
        /// Raised by m_SetStatusComlete with the list it was given, after the rows are removed and
        /// the database is updated.
        /// </summary>
        public event delegateTaskStatus                  TaskStatusChanged;

        /// <summary>
        /// Column key of the current sort column; m_MakeHeader loads it from the "TaskBar"
        /// SortField setting, falls back to "Subject" when it is empty, and each column click
        /// replaces it.
        /// </summary>
        private string g_SortField = "";
        /// <summary>
        /// Set on the first mouse entry and never cleared; until it is set, column width changes
        /// are not saved.
        /// </summary>
        private bool   g_MouseWasOver = false;
        /// <summary>
        /// When true, m_ShowTasks returns without loading anything.
        /// </summary>
        private bool   g_TasksAreShown = false;
        /// <summary>
        /// Sort direction paired with g_SortField; a click on the same column inverts it, and a
        /// click on another column resets it to false.
        /// </summary>
        private bool   g_SortOrder;
        /// <summary>
        /// Header that currently shows the sort sign, kept so m_SortTasks can clear that sign
        /// before placing it on the new column.
        /// </summary>
        private ColumnHeader        g_ColumnHeaderSortField;

        public delegate void        delegateSelectedIssueChanged(int p_IssueID);
        public delegate void        delegateLinkEvent(string p_Action, ArrayList plst_IssueLinkIDs);
        public delegate void        delegateTaskStatus(List<IssueLink> plst_IssueLink);

        public UserControlTaskBar()
        {
            InitializeComponent();

            // Without a system connection the list gets no columns, no context menu and no
            // handlers except the KeyDown wired in InitializeComponent, and the header text lookup
            // is skipped as well.
            if (OP_Data.ConnOP_System != null)
            {
                m_MakeHeader();
                m_MakeContextMenu();

                // Replaces the placeholder text the button was given when it was created.
                c_buttonItemContextMenu.Text = OP_Data.GetText("CM", "LinkHeader");
            }

        }

        #region Context Menu

        private DevComponents.DotNetBar.ContextMenuBar c_ContextMenuBar = new DevComponents.DotNetBar.ContextMenuBar();

        private void m_MakeContextMenu()
        {
            // 
            // contextMenu - Menu
            // 
            ((System.ComponentModel.ISupportInitialize)(c_ContextMenuBar)).BeginInit();
            c_ContextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            c_ContextMenuBar.Stretch = true;
            c_ContextMenuBar.Items.Add(c_buttonItemContextMenu);
            c_ContextMenuBar.TabStop = false;



            // Each popup refills the submenu for the row under the cursor.
            c_ContextMenuBar.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(e_ContextMenuBar_PopupOpen);

            // The bar is added to this control's Controls so that it is hosted along with the
            // list.
            this.Controls.Add(c_ContextMenuBar);

            c_buttonItemContextMenu.Name = "LinkHeader";

            c_buttonItemContextMenu.AutoExpandOnClick = true;

            ((System.ComponentModel.ISupportInitialize)(c_ContextMenuBar)).EndInit();

            // Binds the list view to the root button, so right-clicking the list opens that
            // button's submenu.
            c_ContextMenuBar.SetContextMenuEx(c_opListViewTaskBar, this.c_buttonItemContextMenu);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this item and the bar already
        /// exist when m_MakeContextMenu and the text assignment use them.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem c_buttonItemContextMenu = new DevComponents.DotNetBar.ButtonItem(null, "X:LinkHeader");

        private void e_ContextMenuBar_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            Point           p_point;
            ListViewItem    p_ListViewItem;

            // Cursor.Position is in screen coordinates, while GetItemAt expects client coordinates
            // of the list.
            p_point = c_opListViewTaskBar.PointToClient(Cursor.Position);

            p_ListViewItem = c_opListViewTaskBar.GetItemAt(p_point.X, p_point.Y);

            if (p_ListViewItem != null)
            {
                // An item whose bounds start below the point is not under the cursor, so it is
                // dropped and the menu is not refilled.
                if (p_ListViewItem.Bounds.Location.Y > p_point.Y) { p_ListViewItem = null; }
            }

            if (p_ListViewItem != null)
            {
                // Row Tags hold the IssueLink, both here and in the other handlers that cast them.
                m_ContextMenuFill((IssueLink)p_ListViewItem.Tag);
            }

        }

        private void m_ContextMenuFill(IssueLink pstr_IssueLink)
        {
            // Old entries are cleared so each popup shows the three buttons exactly once.
            c_buttonItemContextMenu.SubItems.Clear();

            // Each button carries the clicked row's link in its Tag, but the click handlers act on
            // the whole current selection through m_GetSelectedLinks.
            c_buttonItemContextMenu.SubItems.Add(m_AddButtonToContextMenu(pstr_IssueLink, "LinkOpen",   new EventHandler(e_ContextMenuOpen_Click)));
            c_buttonItemContextMenu.SubItems.Add(m_AddButtonToContextMenu(pstr_IssueLink, "LinkDelete", new EventHandler(e_ContextMenuDelete_Click)));
            c_buttonItemContextMenu.SubItems.Add(m_AddButtonToContextMenu(pstr_IssueLink, "TaskStatus", new EventHandler(e_ContextMenuTaskStatus_Click)));
        }

        private DevComponents.DotNetBar.ButtonItem m_AddButtonToContextMenu(IssueLink pstr_IssueLink, string p_ButtonName, EventHandler p_EventHandler)
        {
            var p_ButtonItemNew = new DevComponents.DotNetBar.ButtonItem();
            p_ButtonItemNew.Tag = pstr_IssueLink;
            p_ButtonItemNew.Name = p_ButtonName;
            // The button name is also the key for its text in group "CM".
            p_ButtonItemNew.Text = OP_Data.GetText("CM", p_ButtonName);
            p_ButtonItemNew.Click += new EventHandler(p_EventHandler);
            return p_ButtonItemNew;            
        }

        private void e_ContextMenuOpen_Click(object sender, EventArgs e)
        {
            ValsaRix.ValsaRix.m_OpenLinks(m_GetSelectedLinks());
        }
        
        private void e_ContextMenuDelete_Click(object sender, EventArgs e)
        {
            m_DeleteLinks(m_GetSelectedLinks()); 
        }

        private void e_ContextMenuTaskStatus_Click(object sender, EventArgs e)
        {

            m_SetStatusComlete(m_GetSelectedLinks()); 
        }


        #endregion


        /// <summary>
        /// Marks each link completed, removes its row and writes it through the user connection,
        /// then notifies listeners and sends a "TaskStatus" message whose "IssueLinks" table maps
        /// each ID to its link. An empty list returns at once, so no event and no message go out.
        /// </summary>
        public void m_SetStatusComlete(List<IssueLink> plst_IssueLinks)
        {
            if (plst_IssueLinks.Count == 0) { return; }

            Dictionary<int, IssueLink> p_IssueLinks = new Dictionary<int,IssueLink>();

            c_opListViewTaskBar.SuspendLayout();
            
            foreach (IssueLink p_IssueLink in plst_IssueLinks)
            {
                var p_IssueLinkAlt = p_IssueLink;
                p_IssueLinkAlt.Status = (int)enumTaskStatus.Completed;

                // Dictionary.Add throws if the list holds two links with the same ID.
                p_IssueLinks.Add(p_IssueLinkAlt.ID, p_IssueLinkAlt);

                m_RemoveLink(p_IssueLink);

                OP_Data.Update("IssueLink", p_IssueLinkAlt, OP_Data.ConnOP_User);
            }


            c_opListViewTaskBar.ResumeLayout();

            // Listeners receive the list as it was passed in, not the dictionary.
            if (TaskStatusChanged != null) { TaskStatusChanged.Invoke(plst_IssueLinks); }
            OPOutMessage p_OutMessage = new OPOutMessage ("TaskStatus");
            p_OutMessage.m_AddTable("IssueLinks", p_IssueLinks);
            p_OutMessage.m_SendToOffice();
        }

        /// <summary>
        /// Deactivates each link in the database, reports the IDs through LinkEvent, then removes
        /// the rows. This method has no empty-list check, so an empty list still raises LinkEvent
        /// with an empty ID list.
        /// </summary>
        public void m_DeleteLinks(List<IssueLink> plst_IssueLink)
        {
            c_opListViewTaskBar.SuspendLayout();

            var p_Ids = new ArrayList();

            foreach (IssueLink p_IssueLink in plst_IssueLink)
            {
                var p_IssueLinkAlt = p_IssueLink;
                p_IssueLinkAlt.Active = false;
                OP_Data.Update("IssueLink", p_IssueLinkAlt, OP_Data.ConnOP_User);
                p_Ids.Add(p_IssueLink.ID);
            }

            // The event fires before the rows are removed, so handlers can still find the rows in
            // the list.
            if (LinkEvent != null) { LinkEvent.Invoke("RemoveLink", p_Ids); }

            m_RemoveLinks(plst_IssueLink);

            c_opListViewTaskBar.ResumeLayout();
        }

        /// <summary>
        /// Rows are found by the key "Link" plus the ID, e.g. "Link42"; RemoveByKey does nothing
        /// when no row has that key, so links that are not shown are ignored.
        /// </summary>
        public void m_RemoveLinks(List<IssueLink> plst_IssueLink)
        {
            foreach (IssueLink p_IssueLink in plst_IssueLink)
            {
                c_opListViewTaskBar.Items.RemoveByKey("Link" + Convert.ToString(p_IssueLink.ID));
            }
        }

        /// <summary>
        /// Removes rows by ID in the same way; the foreach casts every element to int, so each
        /// element must be an int.
        /// </summary>
        public void m_RemoveLinks(ArrayList plst_IssueLinkIDs)
        {
            foreach (int p_ID in plst_IssueLinkIDs)
            {
                c_opListViewTaskBar.Items.RemoveByKey("Link" + Convert.ToString(p_ID));
            }
        }

        public void m_RemoveLink(IssueLink      pstr_IssueLink)
        {
            c_opListViewTaskBar.Items.RemoveByKey("Link" + Convert.ToString(pstr_IssueLink.ID));
        }

        /// <summary>
        /// Loads active links with LinkType 1 and a Status other than 2 through the user
        /// connection, sorts them by the saved sort field and order, and appends a row for each.
        /// Existing rows are not cleared first.
        /// </summary>
        public void m_ShowTasks()
        {
            if (g_TasksAreShown == true) { return; }

            
            var p_IssueLinks = (Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("Active = TRUE AND LinkType = " + Convert.ToString(1) + " AND Status <> 2", OP_Data.ConnOP_User);
            // The dictionary's values are copied into an ArrayList so that ArrayList.Sort can
            // apply the comparer.
            var p_Sorter = new ArrayList();

            foreach (IssueLink p_Link in p_IssueLinks.Values)
            {
                p_Sorter.Add(p_Link);
            }

            // The tree comparer takes its levels keyed from 1; only level 1 is filled, which gives
            // a single sort key.
            var p_SortField = new Dictionary<int, string>();
            p_SortField.Add(1, g_SortField);

            var p_SortOrder = new Dictionary<int, bool>();
            p_SortOrder.Add(1, g_SortOrder);

            LinkListComparerTree p_Comparer = new LinkListComparerTree(p_SortField, p_SortOrder);

            p_Sorter.Sort(p_Comparer);

            foreach (IssueLink p_Link in p_Sorter)
            {
                m_AddLink(p_Link);
            }
        }

        public void m_AddLink(IssueLink pstr_IssueLink)
        {
            // The ValsaRix helper builds the row; the removal methods find rows by "Link" plus the
            // ID.
            ListViewItem p_ListViewItem = ValsaRix.ValsaRix.m_MakeListViewItemFromIssueLink(c_opListViewTaskBar, pstr_IssueLink);
            // The key must exist in ValsaRix.imageList16, which m_MakeHeader assigns as
            // SmallImageList.
            p_ListViewItem.ImageKey = "Window007_16.bmp";
            c_opListViewTaskBar.Items.Add(p_ListViewItem);
        }

        /// <summary>
        /// A completed link leaves the list; for any other status the existing row is updated, or a
        /// new row is added when the helper reports that nothing was updated.
        /// </summary>
        public void m_UpdateLink(IssueLink pstr_IssueLink)
        {
            if (pstr_IssueLink.Status != (int)enumTaskStatus.Completed)
            {
                bool p_IsUpdated = ValsaRix.ValsaRix.m_UpdateLinkListView(c_opListViewTaskBar, pstr_IssueLink);
                if (p_IsUpdated == false) { m_AddLink(pstr_IssueLink); }
            }
            else
            {
                var p_IssueLinks = new List<IssueLink>();
                p_IssueLinks.Add(pstr_IssueLink);
                m_RemoveLinks(p_IssueLinks);
            }
        }
        

        /// <summary>
        /// Loads the sort settings, configures the list, creates the columns from m_MakeColumnArea
        /// in the order of their Index, marks the sort column and attaches the event handlers. The
        /// handlers are attached only after the columns are added, so building the columns fires
        /// none of them.
        /// </summary>
        private void m_MakeHeader()
        {
            g_SortField = ValsaRix.ValsaRix.GetUserSetting("TaskBar", "SortField");

            if (g_SortField == null || g_SortField == String.Empty) { g_SortField = "Subject"; }

            g_SortOrder = false;

            var p_SortOrder = ValsaRix.ValsaRix.GetUserSetting("TaskBar", "SortOrder");

            // The setting holds the text of a bool, as written by m_SortTasks.
            if (p_SortOrder != String.Empty) { g_SortOrder = Convert.ToBoolean(p_SortOrder); }

            c_opListViewTaskBar.SuspendLayout();

            c_opListViewTaskBar.FullRowSelect = true; 
            c_opListViewTaskBar.LabelEdit = false; 

            c_opListViewTaskBar.MultiSelect = true;

            // Row images and sort signs use keys from this shared image list.
            c_opListViewTaskBar.SmallImageList =  ValsaRix.ValsaRix.imageList16;

            ColumnStucture[] p_ColumnStructureArray = m_MakeColumnArea("Tasks");

            ArrayList         p_ColumnStructureList = new ArrayList();

            var p_ColumnStructureOrder = new int[p_ColumnStructureArray.GetLength(0)];
            var p_ColumnStructureIndex = 0;

            foreach (ColumnStucture p_ColumnStructure in p_ColumnStructureArray)
            {
                p_ColumnStructureList.Add(p_ColumnStructure);

                p_ColumnStructureOrder[p_ColumnStructureIndex] = p_ColumnStructure.Index;
                p_ColumnStructureIndex = p_ColumnStructureIndex + 1;
            }

            // ArrayList.Sort orders the structures by the IComparable implementation of
            // ColumnStucture.
            p_ColumnStructureList.Sort();

            var p_ColumnHeader = new ColumnHeader();




            foreach (ColumnStucture p_ColumnStructure in p_ColumnStructureList)
            {
                // A structure with Index 0 gets no column.
                if (p_ColumnStructure.Index != 0)
                {

                    var p_ColumnHeaderInfoListView = new ColumnHeaderInfoListView();
                    p_ColumnHeader = new ColumnHeader(p_ColumnStructure.name);

                    p_ColumnHeader.Text = p_ColumnStructure.Name.Trim();
                    p_ColumnHeader.Name = p_ColumnStructure.Name;
                    p_ColumnHeader.Width = p_ColumnStructure.Width;
                    p_ColumnHeaderInfoListView.ColumnKey = p_ColumnStructure.ColumnKey;
                    p_ColumnHeaderInfoListView.HasImage = false;
                    p_ColumnHeaderInfoListView.ColumnNumber = p_ColumnStructure.ColumnNumber;
                    // Index counts from 1 while DisplayIndex counts from 0, so Index 3 becomes
                    // display position 2.
                    p_ColumnHeader.DisplayIndex = p_ColumnStructure.Index -1;

                    if (p_ColumnStructure.Image != null && p_ColumnStructure.Image != "")
                    {
                        // A column with an image shows only its icon: the key is the image name
                        // plus "_16.bmp" and the text is cleared. HasImage records this so the
                        // sort sign never replaces the icon.
                        p_ColumnHeader.ImageKey = p_ColumnStructure.Image + "_16.bmp";
                        p_ColumnHeader.Text = "";
                        p_ColumnHeaderInfoListView.HasImage = true;
                    }

                    p_ColumnHeader.Tag = p_ColumnHeaderInfoListView;

                    // Only a column without its own image shows the sort sign and becomes
                    // g_ColumnHeaderSortField; if the saved sort column has an image, no header is
                    // marked.
                    if (g_SortField == p_ColumnStructure.ColumnKey)
                    {
                        if (p_ColumnStructure.Image == "" || p_ColumnStructure.Image == null)
                        {
                            p_ColumnHeader.ImageKey = ValsaRix.ValsaRix.m_GetSortedSignListView(g_SortOrder);
                            g_ColumnHeaderSortField = p_ColumnHeader; ;
                        }
                    }

                    c_opListViewTaskBar.Columns.Add(p_ColumnHeader);
                }
            }

            c_opListViewTaskBar.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(e_opListViewTaskBar_ColumnReordered);
            c_opListViewTaskBar.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(e_opListViewTaskBar_ColumnWidthChanged);
            c_opListViewTaskBar.MouseEnter += new System.EventHandler(e_opListViewTaskBar_MouseEnter);
            c_opListViewTaskBar.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(e_opListViewTaskBar_ColumnClick);
            c_opListViewTaskBar.SelectionChanged += new OPListView.delegateSelectionChanged(e_opListViewTaskBar_SelectionChanged);

            c_opListViewTaskBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(e_opListViewTaskBar_MouseDoubleClick);
            c_opListViewTaskBar.ResumeLayout();
        }

        private void e_opListViewTaskBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click opens every selected link, not only the one under the pointer.
            List<IssueLink> p_IssueLinks = m_GetSelectedLinks();
            ValsaRix.ValsaRix.m_OpenLinks(p_IssueLinks);
        }

        /// <summary>
        /// Collects the IssueLink from each selected row's Tag in SelectedItems order; the list is
        /// empty when nothing is selected.
        /// </summary>
        private List<IssueLink> m_GetSelectedLinks()
        {
            var p_List = new List<IssueLink>();

            foreach (ListViewItem p_ListViewItem in c_opListViewTaskBar.SelectedItems) 
            {
                p_List.Add((IssueLink)p_ListViewItem.Tag);
            }

            return p_List;
        }

        /// <summary>
        /// Reports one issue ID only when all selected rows share it: IDs 5 and 5 give 5, IDs 5 and
        /// 7 give 0, and an empty selection gives 0.
        /// </summary>
        private void e_opListViewTaskBar_SelectionChanged()
        {
            int p_IssueID = 0;

            foreach (ListViewItem p_ListViewItem in c_opListViewTaskBar.SelectedItems)
            {
                var p_IssueLink = (IssueLink)p_ListViewItem.Tag;

                if (p_IssueID == 0)
                {
                    p_IssueID = p_IssueLink.IssueID;
                }
                else if (p_IssueID != p_IssueLink.IssueID)
                {
                    p_IssueID = 0;
                    break;
                }

            }

            
            if (SelectedIssueChanged != null) 
            {
                SelectedIssueChanged.Invoke(p_IssueID);
            }
        }

        private void e_opListViewTaskBar_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            m_SortTasks(e.Column);
        }

        /// <summary>
        /// Finds the clicked header, works out the new sort direction, saves the field and order,
        /// sorts the rows and moves the sort sign.
        /// </summary>
        private void m_SortTasks(int p_ColumnNo)
        {
            string p_ColumnKey = "";
            ColumnHeader p_ColumnHeader = null;
            ColumnHeaderInfoListView p_ColumnHeaderInfoListView = new ColumnHeaderInfoListView();

            foreach (ColumnHeader p_CH in c_opListViewTaskBar.Columns)
            {
                // The header is found by its index in Columns, which the click reports, and its key
                // comes from the Tag set in m_MakeHeader.
                if (p_CH.Index == p_ColumnNo)
                {
                    p_ColumnHeaderInfoListView = (ColumnHeaderInfoListView)p_CH.Tag;
                    p_ColumnKey = p_ColumnHeaderInfoListView.ColumnKey;
                    p_ColumnHeader = p_CH;
                    break;
                }
            }

            var p_CurrentSortOrder = false;

            // Example: if the list is sorted by "Subject" with false, another click on Subject
            // gives true, while a click on a different column gives false.
            if (g_SortField == p_ColumnKey)
            {
                // Toggle the sort order.
                p_CurrentSortOrder = (!g_SortOrder);
            }

            // Set the field that is to be sorted; default to ascending.
            g_SortField = p_ColumnKey;
            g_SortOrder = p_CurrentSortOrder;

            ValsaRix.ValsaRix.SetUserSetting("TaskBar", "SortField", p_ColumnKey);
            ValsaRix.ValsaRix.SetUserSetting("TaskBar", "SortOrder", Convert.ToString(p_CurrentSortOrder));

            // Assigning ListViewItemSorter makes the list sort its rows at once with the new
            // comparer.
            c_opListViewTaskBar.ListViewItemSorter = new LinkListComparerListView(p_ColumnKey, p_CurrentSortOrder, p_ColumnNo);

            if (g_ColumnHeaderSortField != null)
            {
                var p_ColumnHeaderInfoListViewOld = (ColumnHeaderInfoListView)g_ColumnHeaderSortField.Tag;
                // The old header loses its sign only if it has no image of its own, so an icon
                // column keeps its icon.
                if (p_ColumnHeaderInfoListViewOld.HasImage == false) { g_ColumnHeaderSortField.ImageKey = null; }
            }

            g_ColumnHeaderSortField = p_ColumnHeader;

            if (p_ColumnHeaderInfoListView.HasImage == false)
            {
                p_ColumnHeader.ImageKey = ValsaRix.ValsaRix.m_GetSortedSignListView(p_CurrentSortOrder);
            }
        }

        private void e_opListViewTaskBar_MouseEnter(object sender, EventArgs e)
        {
            g_MouseWasOver = true;
        }

        private void e_opListViewTaskBar_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Width changes made before the mouse first entered the list are not saved.
            if (g_MouseWasOver == false) { return; }

            ColumnHeader p_ColumnHeader = c_opListViewTaskBar.Columns[e.ColumnIndex];
            ColumnHeaderInfoListView p_ColumnHeaderInfoListView = (ColumnHeaderInfoListView)p_ColumnHeader.Tag;

            // Saved under "ColumnWidth" plus the column number, the key that m_GetColumnChanges
            // reads back.
            ValsaRix.ValsaRix.SetUserSetting("TaskBar", "ColumnWidth" + Convert.ToString(p_ColumnHeaderInfoListView.ColumnNumber), p_ColumnHeader.Width);
        }

        /// <summary>
        /// Saves the new column order under "FieldOrder" as column numbers in display order, joined
        /// by ";".
        /// </summary>
        private void e_opListViewTaskBar_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            string p_Setting = "";
            var p_Orders = new Dictionary<int, int>();


            foreach (ColumnHeader p_ColumnHeader in c_opListViewTaskBar.Columns)
            {
                ColumnHeaderInfoListView p_ColumnHeaderInfoListView = (ColumnHeaderInfoListView)p_ColumnHeader.Tag;
                var p_DisplayIndex = p_ColumnHeader.DisplayIndex;

                // DisplayIndex still holds the old positions while this event runs, so the new
                // ones are computed here. Moving a column from 3 to 1 sends it to 1 and shifts the
                // columns at 1 and 2 to 2 and 3; a move from 1 to 3 shifts the columns at 2 and 3
                // down to 1 and 2.
                if (p_DisplayIndex == e.OldDisplayIndex)
                {
                    p_DisplayIndex = e.NewDisplayIndex;
                }
                else if (p_DisplayIndex >= e.NewDisplayIndex && p_DisplayIndex < e.OldDisplayIndex)
                {
                    p_DisplayIndex = p_DisplayIndex + 1;
                }
                else if (p_DisplayIndex <= e.NewDisplayIndex && p_DisplayIndex > e.OldDisplayIndex)
                {
                    p_DisplayIndex = p_DisplayIndex - 1;
                }

                // Dictionary.Add throws if two columns end up at the same position.
                p_Orders.Add(p_DisplayIndex, p_ColumnHeaderInfoListView.ColumnNumber);
            }


            // Reading keys 0 to Count-1 requires the positions to be exactly 0 to n-1, which holds
            // when each column appears once.
            for (int i = 0; i < p_Orders.Count; i++)
            {
                var p_Value = p_Orders[i];
                p_Setting = p_Setting + ";" + Convert.ToString(p_Value);
            }

            // Drops the leading ";" left by the join, so ";3;1;2" becomes "3;1;2".
            p_Setting = p_Setting.Substring(1);

            ValsaRix.ValsaRix.SetUserSetting("TaskBar", "FieldOrder", p_Setting);
        }

        /// <summary>
        /// Builds one structure per header row of the area, taking defaults from the row and
        /// replacing order and width with saved settings.
        /// </summary>
        private ColumnStucture[] m_MakeColumnArea(string p_Area)
        {
            var p_Colums = (Dictionary<int, LinkListHeader>)OP_Data.Select<LinkListHeader>("TableName = " + p_Area + " AND ColumnNumber > 0", "ColumnNumber", 0, OP_Data.ConnOP_System);

            var p_ColumnChanges = m_GetColumnChanges(p_Area);

            var p_ColumnStructureArray = new ColumnStucture[p_Colums.Count];

            var p_ColumnStructureArrayIndex = 0;


            foreach (LinkListHeader p_Column in p_Colums.Values)
            {
                var p_ColumnStructure = new ColumnStucture();
                p_ColumnStructure.ColumnNumber = p_Column.ColumnNumber;
                p_ColumnStructure.Name = p_Column.ColumnName;
                p_ColumnStructure.Index = p_Column.ColumnNumber;
                p_ColumnStructure.Width = p_Column.Width;
                p_ColumnStructure.Image = p_Column.Image;
                p_ColumnStructure.ColumnKey = p_Column.ColumnKey;


                // A saved entry replaces Index with the column's position in FieldOrder, and
                // replaces the width only when the saved width is above 0.
                if (p_ColumnChanges.ContainsKey((p_Column.ColumnNumber)))
                {
                    p_ColumnStructure.Index = p_ColumnChanges[p_Column.ColumnNumber].Index;
                    if (p_ColumnChanges[p_Column.ColumnNumber].Width > 0)
                    {
                        p_ColumnStructure.Width = p_ColumnChanges[p_Column.ColumnNumber].Width;
                    }
                }

                p_ColumnStructureArray[p_ColumnStructureArrayIndex] = p_ColumnStructure;
                p_ColumnStructureArrayIndex = p_ColumnStructureArrayIndex + 1;
            }

            return p_ColumnStructureArray;
        }

        /// <summary>
        /// Parses "FieldOrder" into a map from column number to its position counted from 1, plus
        /// the saved width; "3;1;2" gives 3→1, 1→2 and 2→3. An empty setting gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<int, typeColumnDetails> m_GetColumnChanges(string p_Area)
        {
            var p_ColumnChanges = new Dictionary<int, typeColumnDetails>();

            var p_Settings = ValsaRix.ValsaRix.GetUserSetting("TaskBar", "FieldOrder");

            if (p_Settings == String.Empty) { return p_ColumnChanges; }

            var p_OldSettings = p_Settings;
            
            var p_SettingsArray = p_OldSettings.Split(';');

            var p_Indexer = 0;

            foreach (var p_setting in p_SettingsArray)
            {
                p_Indexer = p_Indexer + 1;
                
                var p_Size = ValsaRix.ValsaRix.GetUserSetting("TaskBar", "ColumnWidth" + Convert.ToString(p_setting));

                // A missing width becomes 0, which m_MakeColumnArea treats as keeping the default
                // width.
                if (p_Size == String.Empty) { p_Size = "0"; }

                var p_Details = new typeColumnDetails();
                p_Details.Index = p_Indexer;
                p_Details.Width = Convert.ToInt32(p_Size);

                // Convert.ToInt32 throws on a non-numeric entry, and Add throws on a repeated
                // column number.
                p_ColumnChanges.Add(Convert.ToInt32(p_setting), p_Details);
            }           

            return p_ColumnChanges;
        }

        private void e_opListViewTaskBar_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes the modifier keys, so each case matches only its exact key
            // combination.
            switch (e.KeyData)
            {
                // Ctrl+Enter opens the selected links, as a double-click does.
                case Keys.Control | Keys.Return:
                    List<IssueLink> p_Issues1 = m_GetSelectedLinks();
                    ValsaRix.ValsaRix.m_OpenLinks(p_Issues1);
                    break;
                // Ctrl+Shift+Enter marks the selected links completed, as the TaskStatus menu
                // entry does.
                case Keys.Control | Keys.Shift | Keys.Return:
                    List<IssueLink> p_Issues2 = m_GetSelectedLinks();
                    m_SetStatusComlete(p_Issues2);
                    break;
                default:
                    return;
            }
        }

	}
}
