// Stand-in for DevComponents AdvTree (tree control of the DotNetBar UI library): the data side.
// Node (cells, child nodes, own column headers for its children), Cell, ColumnHeader (width,
// click, sort of the owner node's children), their collections, the enums and event arguments.
// The AdvTree control in AdvTree.cs lays these out, draws them and raises the events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// Holds the tree's data model, in which every item keeps a back-reference to its owner: cells
    /// point to their node, headers to their collection, and nodes to their parent node or, at the
    /// root, to the tree. A node's tree is found by walking parents up to the root. Most setters
    /// and collection edits report through m_Changed up that chain to the tree's m_LayoutChanged,
    /// and do nothing when the item is detached. Adding a node to a NodeCollection first takes it
    /// out of its current collection, so a node sits in at most one place. The tree's m_NodeRemoved
    /// is told only when the node leaves that tree, not when it moves inside it.
    /// </summary>
    public enum eTreeAction { Code, Mouse, Keyboard }
    public enum eColumnImageAlignment { Left, Right }
    public enum eMultiSelectRule { SameParent, AnyNode }
    public enum eExpandButtonType { Rectangle, Triangle }
    public enum eCellLayout { Default, TextBox }

    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>Raised before (cancellable) and after a node is moved by drag and drop.</summary>
    public class TreeDragDropEventArgs : CancelEventArgs
    {
        public TreeDragDropEventArgs(Node p_Node, Node p_NewParentNode) { Node = p_Node; NewParentNode = p_NewParentNode; }
        public Node Node { get; private set; }
        public Node NewParentNode { get; private set; }
    }

    /// <summary>Raised when an in-place edit ends; the cell takes NewText afterwards.</summary>
    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(string p_NewText) { NewText = p_NewText; }
        public string NewText { get; set; }
    }

    /// <summary>Line settings of the connectors (kept, not drawn).</summary>
    public class NodeConnector
    {
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
    }

    public class Node
    {
        internal Node g_Parent;
        internal AdvTree g_Tree;
        internal Rectangle g_Bounds, g_ExpandBounds;
        private bool g_Expanded;

        public Node()
        {
            Nodes = new NodeCollection(this, null);
            Cells = new CellCollection(this);
            NodesColumns = new ColumnHeaderCollection(this);
            Cells.Add(new Cell());
            Name = "";
            Editable = true;
            DragDropEnabled = true;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public object DataKey { get; set; }
        public string TagString { get { return Convert.ToString(Tag); } set { Tag = value; } }
        public ElementStyle Style { get; set; }
        public bool Editable { get; set; }
        public bool DragDropEnabled { get; set; }
        public NodeCollection Nodes { get; private set; }
        /// <summary>Cells[0] is the node's own text and image; Cells[i] sits under the parent's NodesColumns[i].</summary>
        public CellCollection Cells { get; private set; }
        /// <summary>Column headers shown above this node's children.</summary>
        public ColumnHeaderCollection NodesColumns { get; private set; }
        public string Text { get { return Cells.Count > 0 ? Cells[0].Text : ""; } set { if (Cells.Count > 0) Cells[0].Text = value; } }
        public Image Image { get { return Cells.Count > 0 ? Cells[0].Images.Image : null; } set { if (Cells.Count > 0) Cells[0].Images.Image = value; } }
        public bool Expanded { get { return g_Expanded; } set { if (g_Expanded != value) { g_Expanded = value; m_Changed(); } } }
        public Node Parent { get { return g_Parent; } }
        public AdvTree TreeControl { get { return g_Parent != null ? g_Parent.TreeControl : g_Tree; } }
        public int Index { get { NodeCollection l_Owner = m_Owner(); return l_Owner == null ? -1 : l_Owner.IndexOf(this); } }
        public bool HasChildNodes { get { return Nodes.Count > 0; } }
        public bool IsSelected { get { AdvTree l_Tree = TreeControl; return l_Tree != null && l_Tree.SelectedNodes.Contains(this); } }
        /// <summary>True when every parent is expanded (the node has a row in the tree).</summary>
        public bool IsVisible
        {
            get
            {
                for (Node l_Node = g_Parent; l_Node != null; l_Node = l_Node.g_Parent)
                    if (!l_Node.Expanded) return false;
                return TreeControl != null;
            }
        }
        /// <summary>True when the node's row lies inside the visible part of the tree.</summary>
        public bool IsDisplayed { get { AdvTree l_Tree = TreeControl; return l_Tree != null && IsVisible && l_Tree.m_IsDisplayed(this); } }
        /// <summary>Row bounds; Y as shown, X in content coordinates (horizontal scroll not subtracted).</summary>
        public Rectangle Bounds { get { return AdvTree.m_Shown(TreeControl, () => g_Bounds); } }

        public event EventHandler NodeDoubleClick;
        public event EventHandler NodeMouseEnter;
        public event EventHandler NodeMouseLeave;
        public event MouseEventHandler NodeMouseDown;

        public void Expand() { Expanded = true; }
        public void ExpandAll() { Expanded = true; foreach (Node l_Node in Nodes) l_Node.ExpandAll(); }
        public void CollapseAll() { Expanded = false; foreach (Node l_Node in Nodes) l_Node.CollapseAll(); }
        public void Remove() { NodeCollection l_Owner = m_Owner(); if (l_Owner != null) l_Owner.Remove(this); }

        public void EnsureVisible()
        {
            for (Node l_Node = g_Parent; l_Node != null; l_Node = l_Node.g_Parent)
                l_Node.Expanded = true;
            AdvTree l_Tree = TreeControl;
            if (l_Tree != null) l_Tree.m_EnsureVisible(this);
        }

        /// <summary>Starts the in-place edit of the node's text.</summary>
        public void BeginEdit()
        {
            AdvTree l_Tree = TreeControl;
            if (l_Tree != null) l_Tree.m_BeginEdit(this);
        }

        /// <summary>Copy of the node with its cells, column headers and child nodes (no events).</summary>
        public Node DeepCopy()
        {
            Node l_Copy = new Node();
            l_Copy.Name = Name; l_Copy.Tag = Tag; l_Copy.DataKey = DataKey; l_Copy.Style = Style;
            l_Copy.Editable = Editable; l_Copy.DragDropEnabled = DragDropEnabled; l_Copy.Expanded = Expanded;
            l_Copy.Cells.Clear();
            foreach (Cell l_Cell in Cells)
            {
                Cell l_NewCell = (Cell)Activator.CreateInstance(l_Cell.GetType());
                l_NewCell.Name = l_Cell.Name; l_NewCell.Text = l_Cell.Text; l_NewCell.Tag = l_Cell.Tag;
                l_NewCell.Editable = l_Cell.Editable; l_NewCell.Images.Image = l_Cell.Images.Image;
                l_Copy.Cells.Add(l_NewCell);
            }
            foreach (ColumnHeader l_Header in NodesColumns)
            {
                ColumnHeader l_NewHeader = new ColumnHeader();
                l_NewHeader.Text = l_Header.Text; l_NewHeader.DataFieldName = l_Header.DataFieldName;
                l_NewHeader.ImageAlignment = l_Header.ImageAlignment; l_NewHeader.Width.Absolute = l_Header.Width.Absolute;
                l_Copy.NodesColumns.Add(l_NewHeader);
            }
            foreach (Node l_Node in Nodes)
                l_Copy.Nodes.Add(l_Node.DeepCopy());
            return l_Copy;
        }

        internal NodeCollection m_Owner() { return g_Parent != null ? g_Parent.Nodes : (g_Tree != null ? g_Tree.Nodes : null); }
        internal void m_Changed() { AdvTree l_Tree = TreeControl; if (l_Tree != null) l_Tree.m_LayoutChanged(); }
        internal void m_OnDoubleClick() { if (NodeDoubleClick != null) NodeDoubleClick(this, EventArgs.Empty); }
        internal void m_OnMouseDown(MouseEventArgs e) { if (NodeMouseDown != null) NodeMouseDown(this, e); }
        internal void m_OnMouseEnter() { if (NodeMouseEnter != null) NodeMouseEnter(this, EventArgs.Empty); }
        internal void m_OnMouseLeave() { if (NodeMouseLeave != null) NodeMouseLeave(this, EventArgs.Empty); }
    }

    public class Cell
    {
        internal Node g_Node;
        internal Rectangle g_Bounds;
        private string g_Text = "";

        public Cell() { Images = new CellImages(this); Name = ""; Editable = true; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Editable { get; set; }
        public CellImages Images { get; private set; }
        public string Text { get { return g_Text; } set { g_Text = value ?? ""; m_Changed(); } }
        public bool IsMouseOver { get { AdvTree l_Tree = g_Node == null ? null : g_Node.TreeControl; return l_Tree != null && l_Tree.g_MouseOverCell == this; } }
        /// <summary>Cell bounds; Y as shown, X in content coordinates.</summary>
        public Rectangle Bounds { get { return AdvTree.m_Shown(g_Node == null ? null : g_Node.TreeControl, () => g_Bounds); } }
        internal void m_Changed() { if (g_Node != null) g_Node.m_Changed(); }
    }

    public class CellImages
    {
        private readonly Cell g_Cell;
        private Image g_Image;
        internal CellImages(Cell p_Cell) { g_Cell = p_Cell; }
        public Image Image { get { return g_Image; } set { g_Image = value; g_Cell.m_Changed(); } }
    }

    public class ColumnWidth
    {
        private readonly ColumnHeader g_Header;
        private int g_Absolute = 100;
        internal ColumnWidth(ColumnHeader p_Header) { g_Header = p_Header; }
        public int Absolute { get { return g_Absolute; } set { g_Absolute = value; g_Header.m_Changed(); } }
    }

    public class ColumnHeader
    {
        internal ColumnHeaderCollection g_Owner;
        internal Rectangle g_Bounds;
        private bool g_SortedAscending;
        private string g_Text = "";
        private Image g_Image;

        public ColumnHeader() : this("") { }
        public ColumnHeader(string p_Name) { Name = p_Name; Width = new ColumnWidth(this); }
        public string Name { get; set; }
        public string DataFieldName { get; set; }
        public object Tag { get; set; }
        public eColumnImageAlignment ImageAlignment { get; set; }
        public ColumnWidth Width { get; private set; }
        public string Text { get { return g_Text; } set { g_Text = value ?? ""; m_Changed(); } }
        public Image Image { get { return g_Image; } set { g_Image = value; m_Changed(); } }
        /// <summary>Header bounds; Y as shown, X in content coordinates.</summary>
        public Rectangle Bounds { get { return AdvTree.m_Shown(m_Tree(), () => g_Bounds); } }

        public event EventHandler HeaderSizeChanged;
        public event EventHandler Click;

        /// <summary>Sorts the owner node's children by this column, ascending first, then alternating.</summary>
        public void Sort() { Sort(g_SortedAscending); }

        public void Sort(bool p_Descending)
        {
            if (g_Owner == null || g_Owner.g_Node == null) return;
            int l_Index = g_Owner.IndexOf(this);
            g_Owner.g_Node.Nodes.Sort(new ComparerCellText(l_Index, p_Descending));
            g_SortedAscending = !p_Descending;
        }

        internal AdvTree m_Tree() { return g_Owner == null || g_Owner.g_Node == null ? null : g_Owner.g_Node.TreeControl; }
        internal void m_Changed() { AdvTree l_Tree = m_Tree(); if (l_Tree != null) l_Tree.m_LayoutChanged(); }
        internal void m_OnClick() { if (Click != null) Click(this, EventArgs.Empty); }
        internal void m_OnHeaderSizeChanged() { if (HeaderSizeChanged != null) HeaderSizeChanged(this, EventArgs.Empty); }

        private class ComparerCellText : IComparer
        {
            private readonly int g_Index;
            private readonly bool g_Descending;
            public ComparerCellText(int p_Index, bool p_Descending) { g_Index = p_Index; g_Descending = p_Descending; }
            public int Compare(object x, object y)
            {
                int l_Result = string.Compare(m_Text((Node)x), m_Text((Node)y));
                return g_Descending ? -l_Result : l_Result;
            }
            private string m_Text(Node p_Node) { return g_Index < p_Node.Cells.Count ? p_Node.Cells[g_Index].Text : ""; }
        }
    }

    /// <summary>Child nodes of a node or the root nodes of a tree.</summary>
    public class NodeCollection : Collection<Node>
    {
        internal readonly Node g_Node;
        internal readonly AdvTree g_Tree;
        internal NodeCollection(Node p_Node, AdvTree p_Tree) { g_Node = p_Node; g_Tree = p_Tree; }

        public void AddRange(Node[] p_Nodes) { foreach (Node l_Node in p_Nodes) Add(l_Node); }

        /// <summary>Nodes with the given name, in this collection and, with p_SearchAll, below it.</summary>
        public Node[] Find(string p_Name, bool p_SearchAll)
        {
            List<Node> l_Found = new List<Node>();
            m_Find(this, p_Name, p_SearchAll, l_Found);
            return l_Found.ToArray();
        }

        public void Sort(IComparer p_Comparer)
        {
            ((List<Node>)Items).Sort(delegate (Node x, Node y) { return p_Comparer.Compare(x, y); });
            m_Changed();
        }

        protected override void InsertItem(int index, Node item)
        {
            NodeCollection l_Old = item.m_Owner();
            if (l_Old != null)
            {
                // A move inside the same tree keeps the node selected.
                if (l_Old == this && item.Index < index) index--;
                l_Old.m_Take(l_Old.IndexOf(item), l_Old.m_TreeOf() != m_TreeOf());
            }
            item.g_Parent = g_Node;
            item.g_Tree = g_Tree;
            base.InsertItem(Math.Min(index, Count), item);
            m_Changed();
        }

        protected override void RemoveItem(int index) { m_Take(index, true); }

        private void m_Take(int p_Index, bool p_LeavesTree)
        {
            Node l_Node = this[p_Index];
            AdvTree l_Tree = m_TreeOf();
            base.RemoveItem(p_Index);
            l_Node.g_Parent = null;
            l_Node.g_Tree = null;
            if (l_Tree != null && p_LeavesTree) l_Tree.m_NodeRemoved(l_Node);
            m_Changed();
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }

        protected override void SetItem(int index, Node item) { RemoveItem(index); InsertItem(index, item); }

        internal static void m_Find(IEnumerable<Node> p_Nodes, string p_Name, bool p_SearchAll, List<Node> p_Found)
        {
            foreach (Node l_Node in p_Nodes)
            {
                if (l_Node.Name == p_Name) p_Found.Add(l_Node);
                if (p_SearchAll) m_Find(l_Node.Nodes, p_Name, true, p_Found);
            }
        }

        private AdvTree m_TreeOf() { return g_Node != null ? g_Node.TreeControl : g_Tree; }
        private void m_Changed() { AdvTree l_Tree = m_TreeOf(); if (l_Tree != null) l_Tree.m_LayoutChanged(); }
    }

    public class CellCollection : Collection<Cell>
    {
        private readonly Node g_Node;
        internal CellCollection(Node p_Node) { g_Node = p_Node; }
        protected override void InsertItem(int index, Cell item) { item.g_Node = g_Node; base.InsertItem(index, item); g_Node.m_Changed(); }
        protected override void SetItem(int index, Cell item) { item.g_Node = g_Node; base.SetItem(index, item); g_Node.m_Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); g_Node.m_Changed(); }
        protected override void ClearItems() { base.ClearItems(); g_Node.m_Changed(); }
    }

    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
        internal readonly Node g_Node;
        internal Rectangle g_Bounds;
        internal ColumnHeaderCollection(Node p_Node) { g_Node = p_Node; }
        /// <summary>Bounds of the header row; Y as shown, X in content coordinates.</summary>
        public Rectangle Bounds { get { return AdvTree.m_Shown(g_Node.TreeControl, () => g_Bounds); } }
        protected override void InsertItem(int index, ColumnHeader item) { item.g_Owner = this; base.InsertItem(index, item); g_Node.m_Changed(); }
        protected override void SetItem(int index, ColumnHeader item) { item.g_Owner = this; base.SetItem(index, item); g_Node.m_Changed(); }
        protected override void RemoveItem(int index) { this[index].g_Owner = null; base.RemoveItem(index); g_Node.m_Changed(); }
        protected override void ClearItems() { foreach (ColumnHeader l_Header in this) l_Header.g_Owner = null; base.ClearItems(); g_Node.m_Changed(); }
    }
}
