/*
 * Extends the DotNetBar ListViewEx with delayed click handling, custom selection coloring,
 * per-subitem tooltips, and timer-based selection and drag notifications. A left click is held
 * back for the system double-click time, so handlers receive either a click or a double click, not
 * both. Selection changes recolor items at once but raise SelectionChanged only after 100 ms
 * without further changes, and holding the left button for 600 ms raises StartDrag. Hovering a
 * subitem arms a 500 ms timer that shows its tooltip text, and OpListViewSubItem adds an image and
 * a tooltip override to a single cell. The timers are wired in OnCreateControl and
 * OnHandleCreated, so these behaviors only work once the control has a handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;
using System.Drawing;
using ValsaRix;

namespace OPControls
{
    public class OPListView : ListViewEx
    {
        #region public members
        public event MouseEventHandler MouseDown;
        /// <summary>
        /// Raised from the selection timer rather than directly from OnSelectedIndexChanged, so a
        /// burst of selection changes produces one notification.
        /// </summary>
        public event delegateSelectionChanged SelectionChanged;
        /// <summary>
        /// Raised only when the left button is still held after the drag timer's 600 ms interval.
        /// </summary>
        public event delegateStartDrag StartDrag;
        protected enumToolTipSubItem g_toolTipSubItem;
        public enumToolTipSubItem ToolTipSubItem
        {
            get { return g_toolTipSubItem; }
            set { g_toolTipSubItem = value; }
        }
        #endregion
        #region Variables
        DateTime l_CheckTimer = DateTime.Now;
        /// <summary>
        /// Holds the arguments of a pending first click, so the double-click timer's Tick can
        /// deliver that click later.
        /// </summary>
        private MouseEventArgs c_LastMouseClickEventArg;
        /// <summary>
        /// The subitem whose tooltip is pending or shown, which lets OnMouseMove ignore further
        /// moves within the same cell.
        /// </summary>
        private ListViewItem.ListViewSubItem c_ToolTipSubItem;
        #region Double click
        private System.Windows.Forms.Timer c_WaitForDoubleClick = new System.Windows.Forms.Timer();
        #endregion
        #region SelectionBackColor
        /// <summary>
        /// Snapshot of the selection as of the last change, used to give the unselected color back
        /// to items that leave the selection.
        /// </summary>
        List<ListViewItem> glst_SelectedItems = new List<ListViewItem>();
        Color g_ColorSelected = new Color();
        Color g_ColorNotSelected = new Color();
        Color g_ColorDragOver = new Color();
        #endregion
        #region tool Tip
        private DevComponents.DotNetBar.ToolTip c_toolTip = new DevComponents.DotNetBar.ToolTip();
        private System.Windows.Forms.Timer c_ToolTipTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer c_TimerDragStart = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer c_TimerSelectionChange = new System.Windows.Forms.Timer();
        /// <summary>
        /// While true, OnPaint, OnDrawItem and OnDrawSubItem skip all drawing.
        /// </summary>
        private bool suspend = false;
        #endregion
        /// <summary>
        /// Set after the first OnHandleCreated, so the timers are configured and their Tick
        /// handlers attached only once, even if the handle is recreated; without it each recreation
        /// would add another handler.
        /// </summary>
        private bool g_InitializationDone = false;
        #endregion
        protected override void OnPaint(PaintEventArgs e) 
        {
            if (suspend == false)
            {
                base.OnPaint(e);
            }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            if (suspend == true)
            {
                return;
            }
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (suspend == true)
            {
                return;
            }
            base.OnDrawSubItem(e);
            OpListViewSubItem l_SubItem = e.SubItem as OpListViewSubItem;
            if (l_SubItem != null)
            {
                // An OpListViewSubItem with an image is drawn over the default rendering: the
                // background is cleared, the image is placed at the cell's top-left, and the text
                // is drawn in black with the control font just right of the image.
                if (l_SubItem.Image != null)
                {
                    e.DrawBackground();
                    e.Graphics.DrawImage(l_SubItem.Image, e.Bounds.Location);
                    e.Graphics.DrawString(e.SubItem.Text, Font, Brushes.Black, e.Bounds.Left + l_SubItem.Image.Width, e.Bounds.Top);
                }
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Column headers are left to the system's default drawing.
            e.DrawDefault = true;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Using the system double-click time means a second click inside that window is
            // treated as a double click.
            c_WaitForDoubleClick.Interval = SystemInformation.DoubleClickTime;
            c_WaitForDoubleClick.Tick += new EventHandler(e_WaitForDoubleClick_Tick);
            m_GetListViewBackgroundColor();                                               
        }

        /// <summary>
        /// Colors come from a fresh Office2007 renderer's color table: the selection background
        /// start for selected rows and the column background start for unselected rows.
        /// </summary>
        private void m_GetListViewBackgroundColor()
        {
            Office2007Renderer l_Office2007Renderer = new Office2007Renderer();
            Office2007ColorTable l_Office2007ColorTable =  l_Office2007Renderer.ColorTable;
            g_ColorSelected = l_Office2007ColorTable.ListViewEx.SelectionBackground.Start;
            g_ColorNotSelected =  l_Office2007ColorTable.ListViewEx.ColumnBackground.Start;
            g_ColorDragOver = l_Office2007ColorTable.ListViewEx.ColumnBackground.End;
        }

        private void e_WaitForDoubleClick_Tick(object sender, EventArgs e)
        {
            // No second click arrived within the double-click time, so the stored first click is
            // now delivered as a single click.
            c_WaitForDoubleClick.Stop();
            base.OnMouseClick(c_LastMouseClickEventArg);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only left clicks are delayed or converted; other buttons raise no click event here.
            if (e.Button != MouseButtons.Left)
                return;

            // A running timer means this is the second click inside the window, so the pending
            // click is cancelled and a double click is raised instead. Example: two clicks 200 ms
            // apart with a 500 ms double-click time give one double click and no click.
            if (c_WaitForDoubleClick.Enabled == true)
            {
                c_WaitForDoubleClick.Stop();
                base.OnMouseDoubleClick(e);
            }
            else
            {
                c_LastMouseClickEventArg = e;
                c_WaitForDoubleClick.Start();
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Stopping the timer drops any pending single click, so a native double-click does not
            // also produce a delayed click.
            c_WaitForDoubleClick.Stop();
            if (e.Button == MouseButtons.Left)
            {
                base.OnMouseDoubleClick(e);
            }
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            m_SelectionChanged();
            // Stop followed by Start restarts the 100 ms countdown on every change, so
            // SelectionChanged fires once, 100 ms after the last change in a burst.
            c_TimerSelectionChange.Stop();
            c_TimerSelectionChange.Start();         
        }

        private void m_SelectionChanged()
        {
            // Recoloring must run before the snapshot is refreshed, because it needs the previous
            // selection to reset those items to the unselected color.
            m_CorrectSelectionColors();
            glst_SelectedItems.Clear();
            foreach (ListViewItem l_SelectedItem in this.SelectedItems)
            {
                glst_SelectedItems.Add(l_SelectedItem);
            }
        }

        private void m_CorrectSelectionColors()
        {
            // The previous selection first goes back to the unselected color, and the second loop
            // repaints every item that is still selected. The end state is therefore correct
            // however the two sets overlap.
            foreach (ListViewItem l_Item in glst_SelectedItems)
            {
                m_SetColorOfListItem(l_Item, g_ColorNotSelected);
            }

            foreach (ListViewItem l_Item in this.SelectedItems)
            {
                m_SetColorOfListItem(l_Item, g_ColorSelected);
            }
        }

        private void m_SetColorOfListItem(ListViewItem p_ListViewItem, Color p_NewColor)
        {
            p_ListViewItem.BackColor = p_NewColor;
            // Subitems carry their own BackColor, so each one is set as well; otherwise cells
            // after the first would keep their old color.
            foreach (ListViewItem.ListViewSubItem l_Subitem in p_ListViewItem.SubItems)
            {
                l_Subitem.BackColor = p_NewColor;
            }
        }

        #region TollTipCode
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.ToolTipSubItem == enumToolTipSubItem.None)
                return;
            // Tooltips are off when ToolTipSubItem is None.
            ListViewItem l_Item = base.GetItemAt(e.X, e.Y);
            // A subitem lookup needs an item; a point outside any row leaves this null, which
            // hides the tooltip below.
            ListViewItem.ListViewSubItem l_SubItem = null;
            if (l_Item != null)
            {
                l_SubItem = l_Item.GetSubItemAt(e.X, e.Y);
            }
            if (l_SubItem == null)
            {
                if (c_toolTip.Visible == true)
                {
                    m_HideToolTip();
                    c_ToolTipSubItem = null;
                }
                return;
            }

            // Moves inside the same subitem leave the pending timer or the visible tooltip
            // untouched instead of restarting it.
            if (ReferenceEquals(l_SubItem, c_ToolTipSubItem))
            {
                return;
            }

            m_HideToolTip();
            c_ToolTipSubItem = null;
            // Text priority: a non-empty ToolTipText on an OpListViewSubItem comes first, then the
            // subitem's own text. A plain subitem in the first column (Bounds.X of 0) with empty
            // text falls back to the item's ToolTipText.
            string l_ToolTipText =  l_SubItem.Text;
            OpListViewSubItem l_OPListViewSubItem = l_SubItem as OpListViewSubItem;
            if (l_OPListViewSubItem != null)
            {
                if (l_OPListViewSubItem.ToolTipText != string.Empty && l_OPListViewSubItem.ToolTipText != null)
                {
                    l_ToolTipText = l_OPListViewSubItem.ToolTipText;
                }
            }
            else if ((l_SubItem.Bounds.X == 0) && (l_ToolTipText == ""))
            {
                l_ToolTipText = l_Item.ToolTipText;
            }


            // An empty result shows nothing and leaves c_ToolTipSubItem null, so the next move
            // over the same cell evaluates it again.
            if (l_ToolTipText != "")
            {
                c_toolTip.Text = l_ToolTipText;
                c_ToolTipTimer.Start();
                c_ToolTipSubItem = l_SubItem;
            }

        }

        #endregion

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Starts the long-press countdown; OnMouseUp stops it, so only a press held for
                // the full interval reaches the Tick handler.
                c_TimerDragStart.Start();
            }
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            c_TimerDragStart.Stop();
            base.OnMouseUp(e);
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (g_InitializationDone == true)
                return;
          
            #region tool Tip stuf
            c_ToolTipTimer.Enabled = false;
            // Hover delay before a tooltip is shown.
            c_ToolTipTimer.Interval = 500;
            c_ToolTipTimer.Tick += new EventHandler(e_ToolTipTimer_Tick);

            c_TimerDragStart.Enabled = false;
            // How long the button must be held before StartDrag is raised.
            c_TimerDragStart.Interval = 600;
            c_TimerDragStart.Tick += new EventHandler(e_TimerDragStart_Tick);

            c_toolTip.Style = eDotNetBarStyle.Office2007;

            c_TimerSelectionChange.Enabled = false;
            // Quiet period used to merge rapid selection changes into one event.
            c_TimerSelectionChange.Interval = 100;
            c_TimerSelectionChange.Tick += new EventHandler(e_TimerSelectionChange_Tick);
            #endregion
            g_InitializationDone = true;
        }

        private void e_TimerSelectionChange_Tick(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged();
            }
            // The timer acts as one-shot: it is stopped after raising the event and restarted only
            // by the next selection change.
            c_TimerSelectionChange.Stop();           
        }

        private void e_TimerDragStart_Tick(object sender, EventArgs e)
        {
            c_TimerDragStart.Stop();
            // The button state is read again at tick time, so StartDrag is raised only if the left
            // button is still down.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                if (StartDrag != null)
                {
                    StartDrag();
                }
            }              
        }

        private void e_ToolTipTimer_Tick(object sender, System.EventArgs e)
        {
            // The text is passed through ValsaRix.m_ProvideToolTipText just before showing, after
            // the delay.
            c_toolTip.Text = ValsaRix.ValsaRix.m_ProvideToolTipText(c_toolTip.Text);
            c_toolTip.ShowToolTip();
            // Stopping after showing means the tooltip appears once per hovered subitem.
            c_ToolTipTimer.Stop();
        }
        

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control hides the tooltip and cancels a pending one, so it cannot appear
            // after the cursor has gone.
            m_HideToolTip();
            if (c_ToolTipTimer.Enabled == true)
            {
                c_ToolTipTimer.Stop();
            }
            base.OnMouseLeave(e);
        }

        private void m_HideToolTip()
        {
            c_toolTip.Location = new System.Drawing.Point(-1000, -1000);
            c_toolTip.Hide();
        }

        public delegate void delegateSelectionChanged();
        public delegate void delegateStartDrag();


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // control
            // 
            this.Border.Class = "ListViewBorder";
            this.ResumeLayout(false);

        }

    }
    #region OPLstViewSubItem 
    public class OpListViewSubItem : ListViewItem.ListViewSubItem
    {
        private Bitmap g_Bitmap;
        public Image Image
        {
            get
            {
                return g_Bitmap;
            }
            set
            {
                if (value == null)
                {
                    g_Bitmap = null;
                    return;
                }
                // The setter stores a new Bitmap built from the value, so the getter returns that
                // copy rather than the caller's object; null clears it.
                g_Bitmap = new Bitmap(value);
            }
        }

        /// <summary>
        /// Empty by default, which OnMouseMove treats as having no override.
        /// </summary>
        private string g_ToolTipText = string.Empty;
      
        public string ToolTipText
        {
            get { return g_ToolTipText; }
            set { g_ToolTipText = value; }
        }
    }
    #endregion
}
