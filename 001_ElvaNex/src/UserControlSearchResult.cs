/*
 * Shows search hits as a tree that grows one result message at a time, and turns clicks in that
 * tree into events for the hosting window. A host calls m_NewSearch to reset the per-search state
 * and put a fresh root node in the tree, then m_MakeNodeSearchResult once per hit, and
 * m_SearchEnded when the search stops. Each node is named by a prefix plus an ID ("Folder",
 * "Issue", "Link", "Content"). The builders find a parent node by that name, and if it is not
 * there they load the parent object and build it first as a plain non-result node, so every hit
 * sits under its chain of folders and issue. The selection and double-click handlers read the
 * numeric suffix back out of the name to raise events with IDs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;

using ElvaNex;
using SeriousBit.Licensing;
using ValsaRix;
using OPControls;
using DevComponents.DotNetBar;

namespace ElvaNex
{
    public partial class UserControlSearchResult : UserControl
    {
        #region Properties

        /// <summary>
        /// The ID comes from the selected node's name, e.g. "Issue42" gives Substring(5) = "42" and
        /// so 42; when nothing is selected or the selection is not an issue node, the result is 0.
        /// </summary>
        public int pr_SelectedIssue
        {
            get
            {
                if (c_advTreeSearch.SelectedNode != null && c_advTreeSearch.SelectedNode.Name.StartsWith("Issue"))
                {
                    return Convert.ToInt32(c_advTreeSearch.SelectedNode.Name.Substring(5));
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion


        #region Variables

        /// <summary>
        /// The criteria of the current search; m_MakeNodeSearch reads them for the root node's text
        /// and icon.
        /// </summary>
        private SearchCriteria gstr_SearchCriteria;
        /// <summary>
        /// The root of the current result tree; folders and issues whose FolderID is 0 are hung
        /// directly under it.
        /// </summary>
        private Node g_MainNode;
        /// <summary>
        /// Set by the first result message; m_SearchEnded uses it to choose between the "with
        /// results" and "no results" status texts.
        /// </summary>
        private bool g_SearchResultFound;
        /// <summary>
        /// One header node template per link table name, kept as a copy; each issue gets its own
        /// copy of it, so it is not built again. Replaced with an empty dictionary on every new
        /// search.
        /// </summary>
        private Dictionary<string, Node> glst_HeaderNodes = new Dictionary<string, Node>();
        /// <summary>
        /// The issue node touched most recently; m_MakeNodeLink checks it first, so consecutive
        /// links of the same issue need no name search through the whole tree.
        /// </summary>
        private Node g_ActualIssueNode;
        /// <summary>
        /// Set when a Canceled message arrives; m_SearchEnded then returns early, so the canceled
        /// status text stays visible.
        /// </summary>
        private bool g_SearchCanceled;

        #endregion


        #region Constructor

        public UserControlSearchResult()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it changes controls that the designer
            // code creates.
            m_Initialize();
        }

        #endregion


        #region Initialization

        private void m_Initialize()
        {
            // Replaces the None tooltip mode set in the designer code, so cells show their full
            // text as a tooltip.
            c_advTreeSearch.ToolTipCell = enumToolTipSubItem.FullText;

            // Column reorders in the tree are stored as user settings through
            // e_advTreeSearch_ColumnReordered.
            c_advTreeSearch.ColumnReordered += new OPAdvTree.delegateColumnReordered(this.e_advTreeSearch_ColumnReordered);

            // Texts come from a lookup keyed by section "SearchResult" and an entry name, the same
            // pattern used for every status text below.
            this.c_nodeNoSearch.Text = ValsaRix.OP_Data.GetText("SearchResult", "EmptyText");

            this.c_labelItemStatus.Text = ValsaRix.OP_Data.GetText("SearchResult", "NoResultsSoFar");

            // The label ends up empty, so no status shows until m_NewSearch sets one.
            this.c_labelItemStatus.Text = "";
        }

        #endregion

        #region Events to Panorama5


        /// <summary>
        /// Events for the host. Each one is raised only after a null check, so the control also
        /// works when nobody subscribes.
        /// </summary>
        public delegate void delegateSearchFor(string p_SearchPattern);
        public event delegateSearchFor SearchFor;

        public delegate void delegateClose();
        public event delegateClose Close;

        public delegate void delegateIssueSelected(int p_IssueID);
        public event delegateIssueSelected IssueSelected;

        public delegate void delegateFolderDoubleClicked(int p_FolderID);
        public event delegateFolderDoubleClicked FolderDoubleClicked;

        public delegate void delegateLinkSelected(int p_IssueLinkID);
        public event delegateLinkSelected LinkSelected;

        public delegate void delegateIssueDeselected();
        public event delegateIssueDeselected IssueDeSelected;

        public delegate void delegateFolderSelected(int p_FolderID);
        public event delegateFolderSelected FolderSelected;


        #endregion


        #region Events from Panorama5 to Functions

        /// <summary>
        /// Must be called before any result messages for a search. The criteria are stored before
        /// m_MakeNodeSearch runs, because it reads them to build the root.
        /// </summary>
        public void m_NewSearch(SearchCriteria pstr_SearchCriteria)
        {
            g_ActualIssueNode = null;

            g_SearchResultFound = false;
            g_SearchCanceled = false;

            gstr_SearchCriteria = pstr_SearchCriteria;

            // A new dictionary, so that header templates from the previous search are not reused.
            glst_HeaderNodes = new Dictionary<string, Node>();

            m_MakeNodeSearch();

            this.c_labelItemStatus.Text = ValsaRix.OP_Data.GetText("SearchResult", "NoResultsSoFar");
        }

        /// <summary>
        /// Builds the root node, whose text is the looked-up caption followed by the pattern in
        /// single quotes, e.g. pattern abc ends the text with 'abc'. The icon depends on the source
        /// type, and a source type outside the three cases leaves the root without an image.
        /// </summary>
        private void m_MakeNodeSearch()
        {
            g_MainNode = new Node();

            string strSearchFor;
            if (gstr_SearchCriteria.IsAdvancedSearch)
            {
                strSearchFor = "AdvancedSearchFor";
            }
            else
            {
                strSearchFor = "SearchFor";
            }

            g_MainNode.Text = ValsaRix.OP_Data.GetText("SearchResult", strSearchFor) + "'" + gstr_SearchCriteria.SearchPattern + "'";

            g_MainNode.Expanded = true;

            switch ((enumSearchType)gstr_SearchCriteria.SourceType)
            {
                case enumSearchType.InIssueBase:
                    g_MainNode.Image = ValsaRix.ValsaRix.imageList16.Images["SearchInElvaNex_16.bmp"];
                    break;
                case enumSearchType.InDirectory:
                    g_MainNode.Image = ValsaRix.ValsaRix.imageList16.Images["SearchInDirectory_16.bmp"];
                    break;
                case enumSearchType.InIssue:
                    g_MainNode.Image = ValsaRix.ValsaRix.imageList16.Images["SearchInIssue_16.bmp"];
                    break;
            }

            // Clearing removes all nodes of the previous search as well as the placeholder nodes
            // from the designer code.
            this.c_advTreeSearch.Nodes.Clear();
            g_SearchResultFound = false;
            this.c_advTreeSearch.Nodes.Add(g_MainNode);

            // Selecting the new root moves the selection away from any node of the previous
            // search.
            this.c_advTreeSearch.SelectedNode = g_MainNode;
        }

        /// <summary>
        /// Sets the final status text; after a cancel it does nothing, so the text set by the
        /// Canceled message stays.
        /// </summary>
        public void m_SearchEnded()
        {
            if (g_SearchCanceled) { return; }

            if (g_SearchResultFound)
            {                
                c_labelItemStatus.Text = ValsaRix.OP_Data.GetText("SearchResult", "EndWithResults");
            }
            else
            {               
                c_labelItemStatus.Text = ValsaRix.OP_Data.GetText("SearchResult", "NoResultsEnd");
            }
        }

        /// <summary>
        /// Called once per search hit. The first hit switches the status to "ongoing" a single
        /// time; the other branches pick a node builder by object type, and any type not listed is
        /// ignored.
        /// </summary>
        public void m_MakeNodeSearchResult(SearchMessage pstr_SearchMessage)
        {
            if (g_SearchResultFound == false)
            {
                g_SearchResultFound = true;
                c_labelItemStatus.Text = ValsaRix.OP_Data.GetText("SearchResult", "SearchOngoing");
            }

            switch (pstr_SearchMessage.OPObjectType)
            {
                case enumOPObject.Folder:
                    m_MakeNodeFolder((Folder)pstr_SearchMessage.ElvaNexObject, enumIsSearchResult.Yes, pstr_SearchMessage.SearchResult);
                    break;

                case enumOPObject.Issue:
                    m_MakeNodeIssue((Issue)pstr_SearchMessage.ElvaNexObject, enumIsSearchResult.Yes, pstr_SearchMessage.SearchResult);
                    break;

                case enumOPObject.Link:
                    m_MakeNodeLink((IssueLink)pstr_SearchMessage.ElvaNexObject, enumIsSearchResult.Yes);
                    break;

                case enumOPObject.LinkContent:
                    m_MakeNodeContent((IssueLink)pstr_SearchMessage.ElvaNexObject, pstr_SearchMessage.SearchResult);
                    break;

                case enumOPObject.Canceled:
                    c_labelItemStatus.Text = ValsaRix.OP_Data.GetText("SearchResult", "SearchCanceled");
                    g_SearchCanceled = true;
                    break;
            }
        }


        /// <summary>
        /// Finds the parent node: the root when FolderID is 0, or else the node named "Folder" plus
        /// FolderID. If that node is missing, the parent folder is loaded and built first by a
        /// recursive call, which stops once it reaches a FolderID of 0. Example: a hit on folder 7
        /// with FolderID 3, where folder 3 has FolderID 0, builds the node "Folder3" under the root
        /// and then the hit node under it. Returns null when no parent node can be obtained.
        /// </summary>
        private Node m_MakeNodeFolder(Folder pstr_Folder, enumIsSearchResult p_IsSearchResult, string p_SearchResult)
        {
            Node nstr_Node = null;


            if (pstr_Folder.FolderID == 0)
            {
                nstr_Node = g_MainNode;
            }
            else
            {
                nstr_Node = c_advTreeSearch.FindNodeByName("Folder" + Convert.ToString(pstr_Folder.FolderID));
            }

            Folder nstr_Folder;
            if (nstr_Node == null)
            {
                nstr_Folder = (Folder)ValsaRix.OP_Data.SelectSingle<Folder>(pstr_Folder.FolderID, ValsaRix.OP_Data.ConnOP_User);
                nstr_Node = m_MakeNodeFolder(nstr_Folder, enumIsSearchResult.No, "");           
            }

            if (nstr_Node == null)
            {
                return null;
            }

            Node nstr_NodeFolder = new Node();

            // A search hit shows the matched text with the search icon; an ancestor built only as
            // a parent shows the folder name.
            if (p_IsSearchResult == enumIsSearchResult.Yes)
            {
                nstr_NodeFolder.Image = ValsaRix.ValsaRix.imageList16.Images["SearchInDirectory_16.bmp"];
                nstr_NodeFolder.Text = p_SearchResult;
            }
            else
            {
                nstr_NodeFolder.Image = ValsaRix.ValsaRix.imageList16.Images["Folder079_16.bmp"];
                nstr_NodeFolder.Text = pstr_Folder.FolderName;
            }

            // The node name is the key that later lookups and the selection handlers use to find
            // this node or parse its ID.
            nstr_NodeFolder.Name = "Folder" + Convert.ToString(pstr_Folder.ID);
            nstr_NodeFolder.Expanded = true;

            nstr_Node.Nodes.Add(nstr_NodeFolder);

            return nstr_NodeFolder;
        }

        /// <summary>
        /// Works the same way as m_MakeNodeFolder: the issue's FolderID leads to its folder node,
        /// which is built on demand when missing, and the root is used for FolderID 0.
        /// </summary>
        private Node m_MakeNodeIssue(Issue pstr_Issue, enumIsSearchResult p_IsSearchResult, string p_SearchResult)
        {
            Node nstr_Node = null;

            if (pstr_Issue.FolderID == 0)
            {
                nstr_Node = g_MainNode;
            }
            else
            {
                nstr_Node = c_advTreeSearch.FindNodeByName("Folder" + Convert.ToString(pstr_Issue.FolderID));
            }

            Folder nstr_Folder;
            if (nstr_Node == null)
            {
                nstr_Folder = (Folder)ValsaRix.OP_Data.SelectSingle<Folder>(pstr_Issue.FolderID, ValsaRix.OP_Data.ConnOP_User);
                nstr_Node = m_MakeNodeFolder(nstr_Folder, enumIsSearchResult.No, "");
            }

            if (nstr_Node == null)
            {
                return null;
            }

            Node nstr_NodeIssue = new Node();

            if (p_IsSearchResult == enumIsSearchResult.Yes)
            {
                nstr_NodeIssue.Image = ValsaRix.ValsaRix.imageList16.Images["SearchInIssue_16.bmp"];
                nstr_NodeIssue.Text = p_SearchResult;
            }
            else
            {
                nstr_NodeIssue.Image = ValsaRix.ValsaRix.imageList16.Images["Issue_16.bmp"];
                nstr_NodeIssue.Text = pstr_Issue.Name;
            }

            nstr_NodeIssue.Name = "Issue" + Convert.ToString(pstr_Issue.ID);
            nstr_NodeIssue.Expanded = true;

            nstr_Node.Nodes.Add(nstr_NodeIssue);

            // Remembered as the shortcut parent for links that come next.
            g_ActualIssueNode = nstr_NodeIssue;

            return nstr_NodeIssue;
        }

        /// <summary>
        /// Places a link under its issue, building the issue and its folders when they are missing,
        /// and groups links under one header node per table name for the link type.
        /// </summary>
        private Node m_MakeNodeLink(IssueLink pstr_IssueLink, enumIsSearchResult p_IsSearchResult)
        {
            Node nstr_Node = null;

            if (g_ActualIssueNode != null && g_ActualIssueNode.Name == "Issue" + Convert.ToString(pstr_IssueLink.IssueID))
            {
                nstr_Node = g_ActualIssueNode;
            }
            else
            {
                nstr_Node = c_advTreeSearch.FindNodeByName("Issue" + Convert.ToString(pstr_IssueLink.IssueID));
            }

            Issue nstr_Issue;
            if (nstr_Node == null)
            {
                nstr_Issue = (Issue)ValsaRix.OP_Data.SelectSingle<Issue>(pstr_IssueLink.IssueID, ValsaRix.OP_Data.ConnOP_User);
                nstr_Node = m_MakeNodeIssue(nstr_Issue, enumIsSearchResult.No, "");
            }

            if (nstr_Node == null)
            {
                return null;
            }

            // Updated even when the node came from a tree search or was just built, so the next
            // link of this issue takes the shortcut.
            g_ActualIssueNode = nstr_Node;

            string nstr_TableName = ValsaRix.ValsaRix.m_GetTableName((enumLinkType)pstr_IssueLink.LinkType);

            Node nstr_HeaderNode = null;
            // Searches only the issue's direct children (false = not recursive); when there is
            // more than one match, the loop leaves the last one.
            Node[] nstr_HeaderNodeTemp = nstr_Node.Nodes.Find(nstr_TableName, false);
            foreach (Node nstr_HeaderNode2 in nstr_HeaderNodeTemp)
            {
                nstr_HeaderNode = nstr_HeaderNode2;
            }

            if (nstr_HeaderNode == null)
            {
                if (glst_HeaderNodes.ContainsKey(nstr_TableName))
                {
                    // A copy is added rather than the stored template, so the template can be used
                    // again for other issues.
                    nstr_HeaderNode = ValsaRix.DrawingTools.m_NodeCopy(glst_HeaderNodes[nstr_TableName]);
                }
                else
                {
                    nstr_HeaderNode = ValsaRix.DrawingTools.m_MakeTreeHeaderNode(nstr_TableName, pstr_IssueLink.ID, "SearchResult");

                    // The dictionary keeps its own copy, separate from the node just placed in the
                    // tree.
                    glst_HeaderNodes.Add(nstr_TableName, ValsaRix.DrawingTools.m_NodeCopy(nstr_HeaderNode));
                }

                nstr_Node.Nodes.Add(nstr_HeaderNode);
            }

            Node nstr_NodeLink = ValsaRix.DrawingTools.m_MakeTreeNodeFromIssueLink(pstr_IssueLink, nstr_HeaderNode);

            nstr_HeaderNode.Nodes.Add(nstr_NodeLink);

            return nstr_NodeLink;
        }

        /// <summary>
        /// Adds a content snippet under its link node. Carriage returns are removed and line feeds
        /// become spaces, so "a\r\nb" is shown as "a b" on one line.
        /// </summary>
        private void m_MakeNodeContent(IssueLink pstr_IssueLink, string p_Content)
        {
            p_Content = p_Content.Replace("\r", "");
            p_Content = p_Content.Replace("\n", " ");

            Node nstr_Node = c_advTreeSearch.FindNodeByName("Link" + Convert.ToString(pstr_IssueLink.ID));
            if (nstr_Node == null)
            {
                // The link node is the parent. When it is not in the tree yet, it is created as
                // a non-result node, and its issue and folders are created on demand.
                nstr_Node = m_MakeNodeLink(pstr_IssueLink, enumIsSearchResult.No);
            }
            if (nstr_Node == null)
            {
                return;
            }

            Node nstr_NodeContent = new Node();
            nstr_NodeContent.Text = p_Content;
            // Uses the link's ID, so selecting or double-clicking the snippet acts on its link.
            nstr_NodeContent.Name = "Content" + Convert.ToString(pstr_IssueLink.ID);
            nstr_NodeContent.Tag = nstr_NodeContent.Name;

            nstr_Node.Nodes.Add(nstr_NodeContent);

            // Expands the link node so that the snippet added under it can be seen.
            nstr_Node.Expand();
        }

        #endregion


        #region UI Event Handling

        private void e_buttonItemSearch_Click(object sender, EventArgs e)
        {
            m_StartSearch();
        }

        /// <summary>
        /// An empty pattern is ignored; otherwise the raw text is passed to the SearchFor
        /// subscribers.
        /// </summary>
        private void m_StartSearch()
        {
            if (this.c_textBoxItemSearchPattern.Text != string.Empty)
            {
                if (this.SearchFor != null)
                {
                    this.SearchFor(this.c_textBoxItemSearchPattern.Text);
                }
            }
        }

        private void e_buttonItemClose_Click(object sender, EventArgs e)
        {
            if (this.Close != null)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Maps the name prefix of the selected node to an event. The Substring lengths match the
        /// prefix lengths (5 "Issue", 6 "Folder", 4 "Link", 7 "Content"). Content nodes report
        /// their link's ID, and any other name, such as the root's, raises IssueDeSelected.
        /// </summary>
        private void e_advTreeSearch_SelectionChanged(object sender, EventArgs e)
        {
            Node nstr_Node = c_advTreeSearch.SelectedNode;

            if (nstr_Node == null) { return; }

            if (nstr_Node.Name.StartsWith("Issue"))
            {
                if (this.IssueSelected != null)
                {
                    int l_IssueID = System.Convert.ToInt32(nstr_Node.Name.Substring(5));
                    this.IssueSelected(l_IssueID);
                }
            }
            else if (nstr_Node.Name.StartsWith("Folder"))
            {
                if (this.FolderSelected != null)
                {
                    int l_FolderID = System.Convert.ToInt32(nstr_Node.Name.Substring(6));
                    this.FolderSelected(l_FolderID);
                }
            }
            else if (nstr_Node.Name.StartsWith("Link"))
            {
                if (this.LinkSelected != null)
                {
                    int l_LinkID = Convert.ToInt32(nstr_Node.Name.Substring(4));
                    this.LinkSelected(l_LinkID);
                }
            }
            else if (nstr_Node.Name.StartsWith("Content"))
            {
                if (this.LinkSelected != null)
                {
                    int l_LinkID = Convert.ToInt32(nstr_Node.Name.Substring(7));
                    this.LinkSelected(l_LinkID);
                }
            }
            else
            {
                if (this.IssueDeSelected != null)
                {
                    this.IssueDeSelected();
                }
            }
        }

        /// <summary>
        /// A folder raises FolderDoubleClicked. Link and content nodes open their link directly
        /// through m_OpenLink, but only when LinkSelected has a subscriber.
        /// </summary>
        private void e_advTreeSearch_DoubleClick(object sender, EventArgs e)
        {
            Node nstr_Node = c_advTreeSearch.SelectedNode;

            if (nstr_Node == null) { return; }

            if (nstr_Node.Name.StartsWith("Folder"))
            {
                int l_FolderID = Convert.ToInt32(nstr_Node.Name.Substring(6));

                if (this.FolderDoubleClicked != null)
                {
                    this.FolderDoubleClicked(l_FolderID);
                }
            }

            if (nstr_Node.Name.StartsWith("Link"))
            {
                if (this.LinkSelected != null)
                {
                    int l_LinkID = Convert.ToInt32(nstr_Node.Name.Substring(4));
                    this.m_OpenLink(l_LinkID);
                }
            }

            if (nstr_Node.Name.StartsWith("Content"))
            {
                if (this.LinkSelected != null)
                {
                    int l_LinkID = Convert.ToInt32(nstr_Node.Name.Substring(7));
                    this.m_OpenLink(l_LinkID);
                }
            }
        }

        /// <summary>
        /// Loads the link by ID and treats an ID of 0 as not found; otherwise the link is wrapped
        /// in a one-item list, since m_OpenLinks takes a list.
        /// </summary>
        private void m_OpenLink(int l_IssueLinkID)
        {
            IssueLink nstr_IssueLink = (IssueLink)ValsaRix.OP_Data.SelectSingle<IssueLink>(l_IssueLinkID, ValsaRix.OP_Data.ConnOP_User);

            if (nstr_IssueLink.ID != 0)
            {
                List<IssueLink> nlst_IssueLink = new List<IssueLink>(1);
                nlst_IssueLink.Add(nstr_IssueLink);

                ValsaRix.ValsaRix.m_OpenLinks(nlst_IssueLink);
            }
        }

        /// <summary>
        /// Stores each column's position as index + 1 under a key made of "TreeColumnIndex", the
        /// node name and the column key, e.g. node "Issue42", key "Name", index 0 stores 1 under
        /// "TreeColumnIndex" + "Issue42Name". Every column Tag must be a ColumnHeaderInfoTree, or
        /// the cast fails.
        /// </summary>
        private void e_advTreeSearch_ColumnReordered(Node p_Node, int p_OldIndex, int p_NewIndex)
        {
            ColumnHeaderInfoTree nstr_ColumnHeaderInfoTree;
            foreach (DevComponents.AdvTree.ColumnHeader nstr_ColumnHeader in p_Node.NodesColumns)
            {
                nstr_ColumnHeaderInfoTree = (ColumnHeaderInfoTree)nstr_ColumnHeader.Tag;

                ValsaRix.ValsaRix.SetUserSetting("SearchResult", "TreeColumnIndex" + p_Node.Name + nstr_ColumnHeaderInfoTree.ColumnKey, nstr_ColumnHeaderInfoTree.ColumnIndex + 1);
            }
        }

        private void c_textBoxItemSearchPattern_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts the search, just like the search button.
            if (e.KeyCode == Keys.Return)
            {
                if (this.c_textBoxItemSearchPattern.Text != string.Empty)
                {
                    m_StartSearch();
                }
            }
        }

        /// <summary>
        /// Wired up by the designer code; no work is done on load.
        /// </summary>
        private void UserControlSearchResult_Load(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
