/*
 * Adds two behaviours to the tree: dragging a column header sideways within its node's header area
 * to reorder columns, and showing a delayed tooltip for the hovered cell. OnColumnHeaderMouseDown
 * records the pressed header, its node and that node's header area. OnMouseMove and
 * OnColumnHeaderMouseUp read these fields while g_MouseIsDown is set. m_ReOrderCells then moves
 * the header and the matching cell of each child node. For tooltips, OnMouseMove picks the text
 * and starts a timer, and the timer's tick shows the tooltip once about a second later.
 */
using System;
using DevComponents.AdvTree;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValsaRix;
using System.Drawing;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace OPControls
{
    public class OPAdvTree : AdvTree
    {
        public delegate void delegateColumnReordered(Node p_Node, int p_OldIndex, int p_NewIndex);
        /// <summary>
        /// Raised after m_ReOrderCells with the parent node and the column's old and new positions.
        /// </summary>
        public event OPAdvTree.delegateColumnReordered ColumnReordered;
        private Cell c_ToolTipCell;
        private bool g_MouseIsDown = false;
        private int g_MouseDownX = 0;
        private ColumnHeader g_MouseDownHeader = null;
        private Node g_MouseDownNode = null;
        private System.Drawing.Rectangle g_ColumnHeaderArea;
        protected enumToolTipSubItem g_toolTipCell = enumToolTipSubItem.None;
        private DevComponents.DotNetBar.ToolTip c_toolTip = new DevComponents.DotNetBar.ToolTip();
        private Timer c_ToolTipTimer = new Timer();
        string g_ActualToolTipText = string.Empty;
        /// <summary>
        /// Chooses where tooltip text comes from: cell text, cell Tag, or OPCell.ToolTip. None
        /// turns off all tooltip handling in OnMouseMove.
        /// </summary>
        public enumToolTipSubItem ToolTipCell { get { return g_toolTipCell; } set { g_toolTipCell = value; } }

        private ColumnHeader m_GetColumnHeaderFromCursor(int p_X, int p_Y)
        {
            // Adds the horizontal scroll offset so a mouse X can be compared with header bounds,
            // which are taken to be in scrolled content coordinates.
            if (this.HScrollBar != null)
                p_X += this.HScrollBar.Value;
            ColumnHeader v_ColumnHeaderNow = null;
            // Both callers reach this only while g_MouseIsDown is set, so g_MouseDownNode has been
            // assigned. A point outside the stored header area gives null.
            if (p_X >= g_ColumnHeaderArea.X && p_Y >= g_ColumnHeaderArea.Y && p_X <= g_ColumnHeaderArea.Right && p_Y <= g_ColumnHeaderArea.Bottom)
            {
                foreach (ColumnHeader v_ColumnHeader in g_MouseDownNode.NodesColumns)
                {
                    // Each header gets 3 pixels of slack on both sides. Bounds from 100 to 200
                    // accept X from 97 to 203. Where slack overlaps, the first header in
                    // collection order wins.
                    if (p_X >= v_ColumnHeader.Bounds.X - 3 && p_Y >= v_ColumnHeader.Bounds.Y &&
                        p_X <= v_ColumnHeader.Bounds.Right + 3 && p_Y <= v_ColumnHeader.Bounds.Bottom)
                    {
                        v_ColumnHeaderNow = v_ColumnHeader;
                        break;
                    }
                }
            }
            return v_ColumnHeaderNow;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (g_MouseIsDown)
            {
                ColumnHeader v_ColumnHeader = m_GetColumnHeaderFromCursor(e.X, e.Y);
                if (v_ColumnHeader != null)
                {
                    // The cursor shows the drag direction. Pressed at X 150 and now at 120 gives
                    // 120 - 150 < 0, so PanWest.
                    if (e.X - g_MouseDownX < 0)
                        this.Cursor = System.Windows.Forms.Cursors.PanWest;
                    else if (e.X - g_MouseDownX > 0)
                        this.Cursor = System.Windows.Forms.Cursors.PanEast;
                    else
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    // Leaving the header area cancels the drag, so the later mouse up reorders
                    // nothing.
                    g_MouseIsDown = false;
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            base.OnMouseMove(e);
            if (ToolTipCell == enumToolTipSubItem.None)
                return;
            Cell v_CellAt = this.GetCellAt(e.X, e.Y);
            if (v_CellAt == null)
            {
                if (c_toolTip.Visible)
                {
                    c_toolTip.Hide();
                    c_ToolTipCell = null;
                }
                return;
            }
            // Staying on the same cell keeps the visible tooltip or pending timer, so it does not
            // restart on every pixel of movement.
            if (v_CellAt == c_ToolTipCell)
                return;
            g_ActualToolTipText = string.Empty;
            c_toolTip.Hide();
            c_ToolTipCell = null;
            switch (ToolTipCell)
            {
                case enumToolTipSubItem.Text:
                    g_ActualToolTipText = v_CellAt.Text;
                    break;
                case enumToolTipSubItem.Tag:
                    // In Tag mode the cell's Tag must be a string or null; any other type makes
                    // this cast throw.
                    g_ActualToolTipText = (string)v_CellAt.Tag;
                    break;
                case enumToolTipSubItem.ToolTip:
                    OPCell v_OP_CellAt = v_CellAt as OPCell;
                    if (v_OP_CellAt != null)
                    {
                        g_ActualToolTipText = v_OP_CellAt.ToolTip;
                        // An OPCell with an empty ToolTip falls back to its text. Cells that are
                        // not OPCell get no tooltip in this mode.
                        if (g_ActualToolTipText == "")
                            g_ActualToolTipText = v_OP_CellAt.Text;
                    }
                    break;
            }
            if (g_ActualToolTipText != "")
            {
                try
                {
                    // The tooltip is not shown here. Remembering the cell makes later moves within
                    // it return early until the timer fires.
                    c_ToolTipTimer.Start();
                    c_ToolTipCell = v_CellAt;
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Starts disabled with a 1000 ms interval, so a tooltip appears about one second after
            // a new cell is hovered.
            c_ToolTipTimer.Enabled = false;
            c_ToolTipTimer.Interval = 1000;
            c_ToolTipTimer.Tick += new System.EventHandler(this.e_ToolTipTimer_Tick);
            c_toolTip.Style = eDotNetBarStyle.Office2007;
        }

        private void e_ToolTipTimer_Tick(Object sender, EventArgs e)
        {
            // Replaces the tooltip with a fresh instance before showing it. Stopping the timer
            // makes it fire once per hovered cell.
            c_toolTip.Dispose();
            c_toolTip = new DevComponents.DotNetBar.ToolTip();
            c_toolTip.Text = g_ActualToolTipText;
            c_toolTip.ShowToolTip();
            c_toolTip.Visible = true;
            c_ToolTipTimer.Stop();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control hides the tooltip and cancels a pending timer, so no tooltip
            // appears after the mouse has gone.
            c_toolTip.Hide();
            if (c_ToolTipTimer.Enabled)
                c_ToolTipTimer.Stop();
            base.OnMouseLeave(e);
        }

        protected override void OnColumnHeaderMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            g_MouseDownHeader = (ColumnHeader)sender;
            // A drag only starts when the header's Tag is a ColumnHeaderInfoTree. g_MouseDownX is
            // still recorded either way.
            if (g_MouseDownHeader.Tag is ColumnHeaderInfoTree)
            {
                ColumnHeaderInfoTree v_Info = (ColumnHeaderInfoTree)g_MouseDownHeader.Tag;
                g_MouseDownNode = v_Info.BaseNode;
                g_ColumnHeaderArea = g_MouseDownNode.NodesColumns.Bounds;
                g_MouseIsDown = true;
            }
            g_MouseDownX = e.X;
        }

        public void m_MoveColumn(int p_ColumnNumber, int p_Direction, DevComponents.AdvTree.Node p_Node)
        {
        }

        protected override void OnColumnHeaderMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The base handler runs only when a drag was in progress.
            if (g_MouseIsDown)
            {
                ColumnHeader v_ColumnHeader = m_GetColumnHeaderFromCursor(e.X, e.Y);
                if (v_ColumnHeader != null)
                {
                    // Both Tags are taken to be ColumnHeaderInfoTree. The pressed one was checked
                    // at mouse down.
                    ColumnHeaderInfoTree v_InfoUp = (ColumnHeaderInfoTree)v_ColumnHeader.Tag;
                    ColumnHeaderInfoTree v_InfoDown = (ColumnHeaderInfoTree)g_MouseDownHeader.Tag;
                    if (v_InfoDown.ColumnIndex != v_InfoUp.ColumnIndex)
                    {
                        m_ReOrderCells(v_InfoDown.BaseNode, v_InfoDown.ColumnIndex, v_InfoUp.ColumnIndex);
                    }
                }
                g_MouseIsDown = false;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                base.OnColumnHeaderMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Columns A,B,C,D with old 0 and new 2 become B,C,A,D. Each header's ColumnIndex is then
        /// renumbered 0 to 3 so later drags compare current positions. Only the direct child nodes'
        /// cells are moved.
        /// </summary>
        private void m_ReOrderCells(Node p_ParentNode, int p_IndexOld, int p_IndexNew)
        {
            this.SuspendLayout();
            ColumnHeader v_ColumnHeader = p_ParentNode.NodesColumns[p_IndexOld];
            p_ParentNode.NodesColumns.RemoveAt(p_IndexOld);
            p_ParentNode.NodesColumns.Insert(p_IndexNew, v_ColumnHeader);
            for (int i = 0; i < p_ParentNode.NodesColumns.Count; i++)
            {
                ColumnHeader v_ColumnHeaderAll = p_ParentNode.NodesColumns[i];
                ColumnHeaderInfoTree v_Info = (ColumnHeaderInfoTree)v_ColumnHeaderAll.Tag;
                v_Info.ColumnIndex = i;
                v_ColumnHeaderAll.Tag = v_Info;
            }
            // reorder the cells
            foreach (Node v_Node in p_ParentNode.Nodes)
            {
                // Applies the same remove-and-insert as the headers, so each row's cells stay
                // aligned with their headers. A row with fewer cells than p_IndexOld would fail
                // here.
                Cell v_Cell = v_Node.Cells[p_IndexOld];
                v_Node.Cells.RemoveAt(p_IndexOld);
                v_Node.Cells.Insert(p_IndexNew, v_Cell);
            }
            this.ResumeLayout();
            // Subscribers receive the indices from before the renumbering.
            if (ColumnReordered != null)
                ColumnReordered(p_ParentNode, p_IndexOld, p_IndexNew);
        }
    }
    /// <summary>
    /// A cell carrying a tooltip text separate from its displayed text, read when ToolTipCell is
    /// ToolTip.
    /// </summary>
    public class OPCell : DevComponents.AdvTree.Cell
    {
        protected string g_ToolTip = string.Empty;
        public string ToolTip { get { return g_ToolTip; } set { g_ToolTip = value; } }
    }
}
