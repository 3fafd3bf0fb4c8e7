// Stand-in for DevComponents DotNetBar docking: DotNetBarManager, DockSite, Bar, DockContainerItem, PanelDockContainer and
// the document containers. A DockSite is a panel docked on one side of the form (or filling it) that places its bars side
// by side or one above the other, with draggable gaps between them and a draggable inner edge. A Bar shows a caption,
// the panel of its selected DockContainerItem with tabs for the items, or its other items in a tool strip (in further rows
// with WrapItemsDock).
// SaveLayout/LoadLayout write and read this stand-in's own XML:
//   <BarLayout>
//     <Site Dock="Left|Right|Top|Bottom|Fill" Size="width or height of the site" Orientation="Horizontal|Vertical">
//       <Bar Name="bar name" Size="width (Horizontal) or height (Vertical) in the site" Visible="True|False" />
//     </Site>
//   </BarLayout>
// Orientation Horizontal puts the bars of a site side by side, Vertical one above the other; the last bar takes the
// rest. Loading moves each named bar that exists into its site, in the order given; other bars stay where they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
        public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

        private DockSite[] g_Sites = new DockSite[10];

        public DotNetBarManager() { }
        public DotNetBarManager(IContainer p_Container) { p_Container.Add(this); }

        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public string LicenseKey { get; set; }

        private void m_SetSite(int p_Index, DockSite p_Site)
        {
            g_Sites[p_Index] = p_Site;
            if (p_Site != null) p_Site.g_Manager = this;
        }
        public DockSite LeftDockSite { get { return g_Sites[0]; } set { m_SetSite(0, value); } }
        public DockSite RightDockSite { get { return g_Sites[1]; } set { m_SetSite(1, value); } }
        public DockSite TopDockSite { get { return g_Sites[2]; } set { m_SetSite(2, value); } }
        public DockSite BottomDockSite { get { return g_Sites[3]; } set { m_SetSite(3, value); } }
        public DockSite FillDockSite { get { return g_Sites[4]; } set { m_SetSite(4, value); } }
        public DockSite ToolbarLeftDockSite { get { return g_Sites[5]; } set { m_SetSite(5, value); } }
        public DockSite ToolbarRightDockSite { get { return g_Sites[6]; } set { m_SetSite(6, value); } }
        public DockSite ToolbarTopDockSite { get { return g_Sites[7]; } set { m_SetSite(7, value); } }
        public DockSite ToolbarBottomDockSite { get { return g_Sites[8]; } set { m_SetSite(8, value); } }

        /// <summary>The bars docked in the manager's sites.</summary>
        public BarCollection Bars { get { return new BarCollection(g_Sites); } }

        /// <summary>The site of the bars (not of tool bars) docked that way.</summary>
        internal DockSite m_Site(DockStyle p_Dock)
        {
            for (int i = 0; i < 5; i++)
            {
                if (g_Sites[i] != null && g_Sites[i].Dock == p_Dock) return g_Sites[i];
            }
            return null;
        }

        public void SaveLayout(string p_FileName)
        {
            XmlDocument l_Doc = new XmlDocument();
            XmlElement l_Root = l_Doc.CreateElement("BarLayout");
            l_Doc.AppendChild(l_Root);
            for (int i = 0; i < 5; i++)
            {
                if (g_Sites[i] != null) l_Root.AppendChild(g_Sites[i].m_Save(l_Doc));
            }
            l_Doc.Save(p_FileName);
        }

        public void LoadLayout(string p_FileName)
        {
            XmlDocument l_Doc = new XmlDocument();
            l_Doc.Load(p_FileName);
            Dictionary<string, Bar> l_Bars = new Dictionary<string, Bar>();
            foreach (Bar l_Bar in Bars)
            {
                if (!string.IsNullOrEmpty(l_Bar.Name)) l_Bars[l_Bar.Name] = l_Bar;
            }
            foreach (XmlElement l_SiteElement in l_Doc.DocumentElement.SelectNodes("Site"))
            {
                DockSite l_Site = m_Site((DockStyle)Enum.Parse(typeof(DockStyle), l_SiteElement.GetAttribute("Dock")));
                if (l_Site == null) continue;
                l_Site.m_SetFrame(l_SiteElement);
                int l_Index = 0;
                foreach (XmlElement l_BarElement in l_SiteElement.SelectNodes("Bar"))
                {
                    Bar l_Bar;
                    if (l_Bars.TryGetValue(l_BarElement.GetAttribute("Name"), out l_Bar)) l_Site.m_Place(l_Bar, l_Index++, l_BarElement);
                }
            }
        }
    }

    public class BarCollection : IEnumerable
    {
        private List<Bar> glst_Bars = new List<Bar>();
        internal BarCollection(DockSite[] p_Sites)
        {
            foreach (DockSite l_Site in p_Sites)
            {
                if (l_Site == null) continue;
                foreach (Control l_Control in l_Site.Controls)
                {
                    if (l_Control is Bar) glst_Bars.Add((Bar)l_Control);
                }
            }
        }
        public IEnumerator GetEnumerator() { return glst_Bars.GetEnumerator(); }
        /// <summary>Takes the bar out of its site.</summary>
        public void Remove(Bar p_Bar)
        {
            DockSite l_Site = p_Bar.Parent as DockSite;
            if (l_Site != null) l_Site.m_UnDock(p_Bar);
        }
    }

    public class DocumentBaseContainer { }

    /// <summary>A bar in a site, with its size in the site.</summary>
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer(Bar p_Bar, int p_Width, int p_Height) { Bar = p_Bar; Width = p_Width; Height = p_Height; }
        internal Bar Bar { get; private set; }
        internal int Width { get; set; }
        internal int Height { get; set; }
    }

    /// <summary>The bars of a site and whether they stand side by side (Horizontal) or one above the other.</summary>
    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer() { }
        /// <summary>
        /// Nested DocumentDockContainer entries are dropped here. DotNetBar keeps them and lays
        /// them out as nested groups of bars.
        /// </summary>
        public DocumentDockContainer(DocumentBaseContainer[] p_Documents, eOrientation p_Orientation)
        {
            foreach (DocumentBaseContainer l_Document in p_Documents)
            {
                if (l_Document is DocumentBarContainer) Documents.Add((DocumentBarContainer)l_Document);
            }
            Orientation = p_Orientation;
        }
        internal List<DocumentBarContainer> Documents { get; } = new List<DocumentBarContainer>();
        internal eOrientation Orientation { get; set; }
        internal DocumentBarContainer m_Find(Bar p_Bar) { return Documents.Find(l_Doc => l_Doc.Bar == p_Bar); }
    }

    /// <summary>Docks bars into a site and takes them out.</summary>
    public class DocumentUIManager
    {
        private DockSite g_Site;
        internal DocumentUIManager(DockSite p_Site) { g_Site = p_Site; }
        public void Dock(Bar p_Bar) { g_Site.m_Dock(null, p_Bar, eDockSide.None); }
        public void Dock(Bar p_ReferenceBar, Bar p_Bar, eDockSide p_Side) { g_Site.m_Dock(p_ReferenceBar, p_Bar, p_Side); }
        public void UnDock(Bar p_Bar) { if (p_Bar.Parent == g_Site) g_Site.m_UnDock(p_Bar); }
    }

    public class DockSite : Control
    {
        private const int g_Gap = 4;
        private DocumentDockContainer g_Layout = new DocumentDockContainer();
        internal DotNetBarManager g_Manager;
        private List<Rectangle> glst_Gaps = new List<Rectangle>();
        private int g_Dragging = -1;
        private Point g_DragStart;
        private int g_DragSize;

        public DockSite() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public DocumentDockContainer DocumentDockContainer
        {
            get { return g_Layout; }
            set { g_Layout = value ?? new DocumentDockContainer(); m_Arrange(); }
        }
        public DocumentUIManager GetDocumentUIManager() { return new DocumentUIManager(this); }

        private bool m_Horizontal { get { return g_Layout.Orientation == eOrientation.Horizontal; } }
        private int m_Thickness
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right ? Width : Height; }
            set { if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = value; else if (Dock != DockStyle.Fill) Height = value; }
        }

        /// <summary>The containers of the bars that are in this site and shown.</summary>
        private List<DocumentBarContainer> m_Shown()
        {
            return g_Layout.Documents.FindAll(l_Doc => l_Doc.Bar.Parent == this && l_Doc.Bar.g_Shown);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Bar l_Bar = e.Control as Bar;
            if (l_Bar != null && g_Layout.m_Find(l_Bar) == null) g_Layout.Documents.Add(new DocumentBarContainer(l_Bar, l_Bar.Width, l_Bar.Height));
            m_Arrange();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            g_Layout.Documents.RemoveAll(l_Doc => l_Doc.Bar == e.Control);
            m_Arrange();
        }

        internal void m_Dock(Bar p_ReferenceBar, Bar p_Bar, eDockSide p_Side)
        {
            DockSite l_Old = p_Bar.Parent as DockSite;
            if (l_Old != null) l_Old.m_UnDock(p_Bar);
            DocumentBarContainer l_Doc = new DocumentBarContainer(p_Bar, p_Bar.Width, p_Bar.Height);
            DocumentBarContainer l_Reference = p_ReferenceBar == null ? null : g_Layout.m_Find(p_ReferenceBar);
            if (l_Reference == null)
            {
                g_Layout.Documents.Add(l_Doc);
            }
            else
            {
                if (m_Shown().Count <= 1) g_Layout.Orientation = p_Side == eDockSide.Left || p_Side == eDockSide.Right ? eOrientation.Horizontal : eOrientation.Vertical;
                int l_Index = g_Layout.Documents.IndexOf(l_Reference);
                g_Layout.Documents.Insert(p_Side == eDockSide.Right || p_Side == eDockSide.Bottom ? l_Index + 1 : l_Index, l_Doc);
            }
            Controls.Add(p_Bar);
        }

        internal void m_UnDock(Bar p_Bar) { Controls.Remove(p_Bar); }

        /// <summary>Shows the site only while it holds a shown bar, and gives it a usable size then.</summary>
        internal void m_Arrange()
        {
            List<DocumentBarContainer> l_Shown = m_Shown();
            if (Dock != DockStyle.Fill && Dock != DockStyle.None)
            {
                Visible = l_Shown.Count > 0;
                if (l_Shown.Count > 0 && m_Thickness < 30)
                {
                    bool l_Across = Dock == DockStyle.Left || Dock == DockStyle.Right;
                    int l_Size = l_Across ? l_Shown[0].Width : l_Shown[0].Height;
                    m_Thickness = Math.Max(l_Size, 100);
                }
            }
            PerformLayout();
            Invalidate();
        }

        /// <summary>The part of the site the bars share: all but the gap at the inner edge.</summary>
        private Rectangle m_BarArea()
        {
            Rectangle l_Area = ClientRectangle;
            switch (Dock)
            {
                case DockStyle.Left: l_Area.Width -= g_Gap; break;
                case DockStyle.Right: l_Area.X += g_Gap; l_Area.Width -= g_Gap; break;
                case DockStyle.Top: l_Area.Height -= g_Gap; break;
                case DockStyle.Bottom: l_Area.Y += g_Gap; l_Area.Height -= g_Gap; break;
            }
            return l_Area;
        }

        private Rectangle m_EdgeGap()
        {
            switch (Dock)
            {
                case DockStyle.Left: return new Rectangle(Width - g_Gap, 0, g_Gap, Height);
                case DockStyle.Right: return new Rectangle(0, 0, g_Gap, Height);
                case DockStyle.Top: return new Rectangle(0, Height - g_Gap, Width, g_Gap);
                case DockStyle.Bottom: return new Rectangle(0, 0, Width, g_Gap);
            }
            return Rectangle.Empty;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            glst_Gaps.Clear();
            List<DocumentBarContainer> l_Shown = m_Shown();
            Rectangle l_Area = m_BarArea();
            int l_Pos = m_Horizontal ? l_Area.X : l_Area.Y;
            int l_End = m_Horizontal ? l_Area.Right : l_Area.Bottom;
            for (int i = 0; i < l_Shown.Count; i++)
            {
                int l_Rest = l_End - l_Pos;
                int l_Size = m_Horizontal ? l_Shown[i].Width : l_Shown[i].Height;
                if (i == l_Shown.Count - 1) l_Size = l_Rest;
                else l_Size = Math.Max(20, Math.Min(l_Size, l_Rest - (l_Shown.Count - i - 1) * (20 + g_Gap)));
                l_Shown[i].Bar.Bounds = m_Horizontal ? new Rectangle(l_Pos, l_Area.Y, l_Size, l_Area.Height) : new Rectangle(l_Area.X, l_Pos, l_Area.Width, l_Size);
                l_Pos += l_Size;
                if (i < l_Shown.Count - 1) glst_Gaps.Add(m_Horizontal ? new Rectangle(l_Pos, l_Area.Y, g_Gap, l_Area.Height) : new Rectangle(l_Area.X, l_Pos, l_Area.Width, g_Gap));
                l_Pos += g_Gap;
            }
        }

        /// <summary>-2 for the inner edge, the gap's index, or -1.</summary>
        private int m_GapAt(Point p_Point)
        {
            if (m_EdgeGap().Contains(p_Point)) return -2;
            return glst_Gaps.FindIndex(l_Gap => l_Gap.Contains(p_Point));
        }

        private bool m_SizesAcross(int p_Gap)
        {
            return p_Gap == -2 ? Dock == DockStyle.Left || Dock == DockStyle.Right : m_Horizontal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            g_Dragging = m_GapAt(e.Location);
            if (g_Dragging == -1) return;
            g_DragStart = PointToScreen(e.Location);
            if (g_Dragging == -2) g_DragSize = m_Thickness;
            else g_DragSize = m_Horizontal ? m_Shown()[g_Dragging].Bar.Width : m_Shown()[g_Dragging].Bar.Height;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int l_Gap = g_Dragging != -1 ? g_Dragging : m_GapAt(e.Location);
            Cursor = l_Gap == -1 ? Cursors.Default : m_SizesAcross(l_Gap) ? Cursors.VSplit : Cursors.HSplit;
            if (g_Dragging == -1 || e.Button != MouseButtons.Left) return;
            Point l_Screen = PointToScreen(e.Location);
            Point l_Move = new Point(l_Screen.X - g_DragStart.X, l_Screen.Y - g_DragStart.Y);
            int l_Delta = m_SizesAcross(g_Dragging) ? l_Move.X : l_Move.Y;
            if (g_Dragging == -2)
            {
                if (Dock == DockStyle.Right || Dock == DockStyle.Bottom) l_Delta = -l_Delta;
                m_Thickness = Math.Max(30, g_DragSize + l_Delta);
                return;
            }
            List<DocumentBarContainer> l_Shown = m_Shown();
            if (g_Dragging >= l_Shown.Count) return;
            int l_Size = Math.Max(20, g_DragSize + l_Delta);
            if (m_Horizontal) l_Shown[g_Dragging].Width = l_Size; else l_Shown[g_Dragging].Height = l_Size;
            PerformLayout();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            g_Dragging = -1;
        }

        internal XmlElement m_Save(XmlDocument p_Doc)
        {
            XmlElement l_Site = p_Doc.CreateElement("Site");
            l_Site.SetAttribute("Dock", Dock.ToString());
            l_Site.SetAttribute("Size", Convert.ToString(Dock == DockStyle.Fill ? 0 : m_Thickness));
            l_Site.SetAttribute("Orientation", g_Layout.Orientation.ToString());
            foreach (DocumentBarContainer l_Doc in g_Layout.Documents)
            {
                if (l_Doc.Bar.Parent == this) l_Site.AppendChild(l_Doc.Bar.m_Save(p_Doc, m_Horizontal ? l_Doc.Width : l_Doc.Height));
            }
            return l_Site;
        }

        internal void m_SetFrame(XmlElement p_Site)
        {
            g_Layout.Orientation = (eOrientation)Enum.Parse(typeof(eOrientation), p_Site.GetAttribute("Orientation"));
            int l_Size = Convert.ToInt32(p_Site.GetAttribute("Size"));
            if (l_Size > 0) m_Thickness = l_Size;
        }

        /// <summary>Puts the bar at the position in this site, with its size and visibility from the element.</summary>
        internal void m_Place(Bar p_Bar, int p_Index, XmlElement p_Element)
        {
            if (p_Bar.Parent != this) m_Dock(null, p_Bar, eDockSide.None);
            DocumentBarContainer l_Doc = g_Layout.m_Find(p_Bar);
            g_Layout.Documents.Remove(l_Doc);
            g_Layout.Documents.Insert(Math.Min(p_Index, g_Layout.Documents.Count), l_Doc);
            int l_Size = Convert.ToInt32(p_Element.GetAttribute("Size"));
            if (m_Horizontal) l_Doc.Width = l_Size; else l_Doc.Height = l_Size;
            p_Bar.Visible = Convert.ToBoolean(p_Element.GetAttribute("Visible"));
            m_Arrange();
        }
    }

    public class PanelDockContainer : PanelEx { }

    /// <summary>An item of a bar that shows a panel; several of them in one bar are chosen by tabs.</summary>
    public class DockContainerItem : BaseItem
    {
        private Control g_Control;
        internal Bar g_Bar;
        public Control Control
        {
            get { return g_Control; }
            set { g_Control = value; m_Changed(); }
        }
        private Image g_Image;
        public Image Image { get { return g_Image; } set { g_Image = value; m_Changed(); } }
        public bool Expanded { get; set; }
        public Size Size { get; set; }
        /// <summary>The bar's caption and tab follow the text of the item.</summary>
        internal override void m_Refresh()
        {
            if (g_Bar != null) g_Bar.m_ShowSelected();
        }
    }

    /// <summary>A docked bar: a caption, the panel of the selected DockContainerItem with tabs for choosing it, or its
    /// other items in a tool strip, and the controls added to it.</summary>
    public class Bar : Control, ISupportInitialize
    {
        private Label c_Caption = new Label();
        private FlowLayoutPanel c_Tabs = new FlowLayoutPanel();
        private ToolStrip c_Tools = new ToolStrip();
        private int g_SelectedTab;
        private eDockSide g_DockSide;
        private eGrabHandleStyle g_GrabHandleStyle;
        private eTabStripAlignment g_DockTabAlignment = eTabStripAlignment.Bottom;
        internal bool g_Shown = true;

        public Bar()
        {
            Items = new SubItemsCollection(null, m_ItemsChanged);
            c_Caption.Dock = DockStyle.Top;
            c_Caption.Height = 20;
            c_Caption.TextAlign = ContentAlignment.MiddleLeft;
            c_Caption.BackColor = SystemColors.ActiveCaption;
            c_Caption.ForeColor = SystemColors.ActiveCaptionText;
            c_Caption.Visible = false;
            // Tabs that do not fit wrap to a further row; the row is as high as its tabs need.
            c_Tabs.AutoSize = true;
            c_Tabs.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            c_Tabs.Dock = DockStyle.Bottom;
            c_Tabs.Visible = false;
            c_Tools.GripStyle = ToolStripGripStyle.Hidden;
            c_Tools.Dock = DockStyle.Fill;
            c_Tools.Visible = false;
            // Rows are counted once the layout that changed the width is done: a size set within it does not stay.
            c_Tools.Layout += delegate { if (WrapItemsDock && IsHandleCreated) BeginInvoke((MethodInvoker)m_Wrap); };
            Controls.Add(c_Tools);
            Controls.Add(c_Tabs);
            Controls.Add(c_Caption);
        }

        public SubItemsCollection Items { get; private set; }
        public bool AlwaysDisplayDockTab { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public bool AntiAlias { get; set; }
        public bool CanCustomize { get; set; }
        /// <summary>
        /// The CanDock, CanHide and CanUndock flags are only stored here, and the user cannot drag
        /// a bar to another side, float it or close it. In DotNetBar these flags allow or forbid
        /// such moves.
        /// </summary>
        public bool CanDockBottom { get; set; }
        public bool CanDockDocument { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanHide { get; set; }
        public bool CanUndock { get; set; }
        public bool CloseSingleTab { get; set; }
        public bool Stretch { get; set; }
        public bool TabNavigation { get; set; }
        /// <summary>Items that do not fit wrap to further rows.</summary>
        public bool WrapItemsDock
        {
            get { return c_Tools.LayoutStyle == ToolStripLayoutStyle.Flow; }
            set { c_Tools.LayoutStyle = value ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.StackWithOverflow; }
        }
        public eLayoutType LayoutType { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eOrientation DockOrientation { get; set; }
        public eTabStripAlignment DockTabAlignment { get { return g_DockTabAlignment; } set { g_DockTabAlignment = value; m_ItemsChanged(); } }
        public eGrabHandleStyle GrabHandleStyle { get { return g_GrabHandleStyle; } set { g_GrabHandleStyle = value; m_ShowSelected(); } }
        public override string Text { get { return base.Text; } set { base.Text = value; m_ShowSelected(); } }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The side of the site the bar is docked in.</summary>
        public eDockSide DockSide
        {
            get
            {
                DockSite l_Site = Parent as DockSite;
                if (l_Site == null) return g_DockSide;
                switch (l_Site.Dock)
                {
                    case DockStyle.Left: return eDockSide.Left;
                    case DockStyle.Right: return eDockSide.Right;
                    case DockStyle.Top: return eDockSide.Top;
                    case DockStyle.Bottom: return eDockSide.Bottom;
                    case DockStyle.Fill: return eDockSide.Document;
                }
                return g_DockSide;
            }
            set { g_DockSide = value; }
        }

        private List<DockContainerItem> m_DockItems()
        {
            List<DockContainerItem> l_Items = new List<DockContainerItem>();
            foreach (BaseItem l_Item in Items)
            {
                if (l_Item is DockContainerItem) l_Items.Add((DockContainerItem)l_Item);
            }
            return l_Items;
        }

        public int SelectedDockTab
        {
            get { return g_SelectedTab; }
            set { g_SelectedTab = value; m_ShowSelected(); }
        }

        public DockContainerItem SelectedDockContainerItem
        {
            get
            {
                List<DockContainerItem> l_Items = m_DockItems();
                return g_SelectedTab >= 0 && g_SelectedTab < l_Items.Count ? l_Items[g_SelectedTab] : null;
            }
            set
            {
                int l_Index = m_DockItems().IndexOf(value);
                if (l_Index >= 0) SelectedDockTab = l_Index;
            }
        }

        internal void m_ItemsChanged()
        {
            List<DockContainerItem> l_Docks = m_DockItems();
            List<BaseItem> l_Others = new List<BaseItem>();
            foreach (BaseItem l_Item in Items)
            {
                if (!(l_Item is DockContainerItem)) l_Others.Add(l_Item);
            }
            foreach (DockContainerItem l_Dock in l_Docks)
            {
                l_Dock.g_Bar = this;
                if (l_Dock.Control == null) continue;
                if (l_Dock.Control.Parent != this) Controls.Add(l_Dock.Control);
                l_Dock.Control.Dock = DockStyle.Fill;
            }
            BaseItem.m_Fill(c_Tools.Items, l_Others, false);
            c_Tools.Visible = l_Others.Count > 0;
            while (c_Tabs.Controls.Count > 0) c_Tabs.Controls[0].Dispose();
            foreach (DockContainerItem l_Dock in l_Docks)
            {
                RadioButton l_Tab = new RadioButton();
                l_Tab.Appearance = Appearance.Button;
                l_Tab.AutoSize = true;
                l_Tab.Image = l_Dock.Image;
                l_Tab.TextImageRelation = TextImageRelation.ImageBeforeText;
                l_Tab.Tag = l_Dock;
                l_Tab.Click += delegate { SelectedDockContainerItem = (DockContainerItem)l_Tab.Tag; };
                c_Tabs.Controls.Add(l_Tab);
            }
            c_Tabs.Dock = g_DockTabAlignment == eTabStripAlignment.Top ? DockStyle.Top : DockStyle.Bottom;
            c_Tabs.Visible = l_Docks.Count > 1 || (AlwaysDisplayDockTab && l_Docks.Count > 0);
            m_ShowSelected();
        }

        /// <summary>The bar, its height limits and the panel it fills grow by the further rows of its wrapped items.</summary>
        private int g_WrapHeight;
        private void m_Wrap()
        {
            if (IsDisposed || c_Tools.Width == 0) return;
            int l_More = c_Tools.GetPreferredSize(new Size(c_Tools.Width, 0)).Height - c_Tools.GetPreferredSize(Size.Empty).Height - g_WrapHeight;
            if (l_More == 0) return;
            g_WrapHeight += l_More;
            if (MaximumSize.Height > 0) MaximumSize = new Size(MaximumSize.Width, MaximumSize.Height + l_More);
            if (MinimumSize.Height > 0) MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + l_More);
            (Dock == DockStyle.Fill && Parent != null ? Parent : this).Height += l_More;
        }

        /// <summary>Shows the panel of the selected item only, and the caption.</summary>
        internal void m_ShowSelected()
        {
            DockContainerItem l_Selected = SelectedDockContainerItem;
            foreach (DockContainerItem l_Dock in m_DockItems())
            {
                if (l_Dock.Control != null) l_Dock.Control.Visible = l_Dock == l_Selected;
            }
            foreach (RadioButton l_Tab in c_Tabs.Controls)
            {
                l_Tab.Text = ((DockContainerItem)l_Tab.Tag).Text;
                l_Tab.Checked = l_Tab.Tag == l_Selected;
            }
            c_Caption.Visible = g_GrabHandleStyle == eGrabHandleStyle.Caption;
            c_Caption.Text = AutoSyncBarCaption && l_Selected != null ? l_Selected.Text : Text;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Tabs and caption are docked first, at the edges; the panels fill the rest.
            c_Tabs.SendToBack();
            c_Caption.SendToBack();
        }

        protected override void SetVisibleCore(bool value)
        {
            g_Shown = value;
            base.SetVisibleCore(value);
            DockSite l_Site = Parent as DockSite;
            if (l_Site != null) l_Site.m_Arrange();
        }

        internal XmlElement m_Save(XmlDocument p_Doc, int p_Size)
        {
            XmlElement l_Bar = p_Doc.CreateElement("Bar");
            l_Bar.SetAttribute("Name", Name);
            l_Bar.SetAttribute("Size", Convert.ToString(p_Size));
            l_Bar.SetAttribute("Visible", Convert.ToString(g_Shown));
            return l_Bar;
        }

        /// <summary>Where this bar is docked: a Site element holding only this bar, with the bar's Index among the bars
        /// of the site; setting it docks the bar there again.</summary>
        public string LayoutDefinition
        {
            get
            {
                DockSite l_Site = Parent as DockSite;
                if (l_Site == null) return "";
                XmlDocument l_Doc = new XmlDocument();
                XmlElement l_Element = l_Site.m_Save(l_Doc);
                int l_Index = 0;
                foreach (XmlElement l_Other in l_Element.SelectNodes("Bar"))
                {
                    if (l_Other.GetAttribute("Name") == Name) l_Element.SetAttribute("Index", Convert.ToString(l_Index));
                    else l_Element.RemoveChild(l_Other);
                    l_Index++;
                }
                return l_Element.OuterXml;
            }
            set
            {
                DockSite l_Site = Parent as DockSite;
                if (l_Site == null || l_Site.g_Manager == null || string.IsNullOrEmpty(value)) return;
                XmlDocument l_Doc = new XmlDocument();
                l_Doc.LoadXml(value);
                DockSite l_Target = l_Site.g_Manager.m_Site((DockStyle)Enum.Parse(typeof(DockStyle), l_Doc.DocumentElement.GetAttribute("Dock")));
                XmlElement l_Bar = l_Doc.DocumentElement.SelectSingleNode("Bar") as XmlElement;
                if (l_Target == null || l_Bar == null) return;
                l_Target.m_SetFrame(l_Doc.DocumentElement);
                l_Target.m_Place(this, Convert.ToInt32(l_Doc.DocumentElement.GetAttribute("Index")), l_Bar);
            }
        }
    }
}
