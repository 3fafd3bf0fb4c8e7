// Stand-in for DevComponents DotNetBar: the controls, each on the nearest Windows Forms control (Office2007Form and
// Office2007RibbonForm on Form, PanelEx on Panel, ButtonX on Button with a popup of its sub items, LabelX on Label,
// TabStrip with TabItems, AdvPropertyGrid on PropertyGrid, TextBoxX, CheckBoxX, ComboBoxEx drawing ComboItems, ListViewEx,
// GroupPanel with its caption, ProgressBarX, DateTimeInput on DateTimePicker). Style properties are kept values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Mono makes the window anew when ShowInTaskbar changes, at a new default place, and then stacks the
    /// children of each container the wrong way round (a panel at the back covers the others); the form takes its place
    /// back and stacks them again, in their order, once such a new window is made.</summary>
    public class Office2007Form : Form
    {
        private Point g_Location;
        /// <summary>The caption, which may hold formatting tags; the form shows it without them.</summary>
        public string TitleText { get { return Text; } set { Text = BaseItem.m_PlainText(value); } }
        protected override void OnHandleDestroyed(EventArgs e) { g_Location = Location; base.OnHandleDestroyed(e); }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (RecreatingHandle) BeginInvoke((MethodInvoker)delegate { Location = g_Location; m_Restack(this); });
        }
        private static void m_Restack(Control p_Control)
        {
            Control[] l_Controls = new Control[p_Control.Controls.Count];
            p_Control.Controls.CopyTo(l_Controls, 0);
            for (int i = l_Controls.Length - 1; i >= 0; i--) { l_Controls[i].BringToFront(); m_Restack(l_Controls[i]); }
        }
    }
    public class Office2007RibbonForm : Form { }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
    }

    /// <summary>A button; with sub items it shows an arrow and opens them as a menu (on the arrow part when it is a
    /// split button).</summary>
    public class ButtonX : Button
    {
        private ContextMenuStrip c_Menu = new ContextMenuStrip();
        private const int g_ArrowWidth = 16;

        public ButtonX()
        {
            SubItems = new SubItemsCollection(null, null);
            c_Menu.Opening += delegate (object p_Sender, CancelEventArgs p_E)
            {
                BaseItem.m_Fill(c_Menu.Items, SubItems, true);
                p_E.Cancel = c_Menu.Items.Count == 0;
            };
        }
        public SubItemsCollection SubItems { get; private set; }
        public bool SplitButton { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public object Shape { get; set; }

        public void Popup(Point p_ScreenPoint) { c_Menu.Show(p_ScreenPoint); }

        protected override void OnClick(EventArgs e)
        {
            if (SubItems.Count == 0) { base.OnClick(e); return; }
            Point l_Mouse = PointToClient(Cursor.Position);
            bool l_OnArrow = l_Mouse.X >= Width - g_ArrowWidth;
            if (!SplitButton || !l_OnArrow) base.OnClick(e);
            if (!SplitButton || l_OnArrow) Popup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Mono draws no text when the text area (the button less 4 pixels a side) is not higher than a line.
            if (Height - 8 <= Font.Height)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (SubItems.Count == 0) return;
            int l_X = Width - g_ArrowWidth / 2 - 4, l_Y = Height / 2 - 2;
            using (SolidBrush l_Brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                e.Graphics.FillPolygon(l_Brush, new Point[] { new Point(l_X, l_Y), new Point(l_X + 8, l_Y), new Point(l_X + 4, l_Y + 4) });
            }
            if (SplitButton) e.Graphics.DrawLine(SystemPens.ControlDark, Width - g_ArrowWidth, 4, Width - g_ArrowWidth, Height - 4);
        }
    }

    /// <summary>A label that draws its image on the left and the text beside it.</summary>
    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }
        public eImagePosition ImagePosition { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle l_Rect = ClientRectangle;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, l_Rect.X, l_Rect.Y + (l_Rect.Height - Image.Height) / 2, Image.Width, Image.Height);
                l_Rect.X += Image.Width + 2;
                l_Rect.Width -= Image.Width + 2;
            }
            TextFormatFlags l_Flags = WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if (TextAlignment == StringAlignment.Center) l_Flags |= TextFormatFlags.HorizontalCenter;
            if (TextAlignment == StringAlignment.Far) l_Flags |= TextFormatFlags.Right;
            if (TextLineAlignment == StringAlignment.Center) l_Flags |= TextFormatFlags.VerticalCenter;
            if (TextLineAlignment == StringAlignment.Far) l_Flags |= TextFormatFlags.Bottom;
            if (RightToLeft == RightToLeft.Yes) l_Flags |= TextFormatFlags.RightToLeft;
            TextRenderer.DrawText(e.Graphics, Text, Font, l_Rect, Enabled ? ForeColor : SystemColors.GrayText, l_Flags);
        }
    }

    public class TabItem : Component
    {
        private Control g_Attached;
        internal TabStrip g_Strip;
        public TabItem() { }
        public TabItem(IContainer p_Container) { if (p_Container != null) p_Container.Add(this); }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public Icon Icon { get; set; }
        public Control AttachedControl
        {
            get { return g_Attached; }
            set { g_Attached = value; if (g_Strip != null) g_Strip.m_ShowSelected(); }
        }
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabItem OldTab { get; set; }
    }

    public class TabsCollection : Collection<TabItem>
    {
        private TabStrip g_Strip;
        internal TabsCollection(TabStrip p_Strip) { g_Strip = p_Strip; }
        protected override void InsertItem(int p_Index, TabItem p_Item) { base.InsertItem(p_Index, p_Item); p_Item.g_Strip = g_Strip; g_Strip.m_TabsChanged(); }
        protected override void RemoveItem(int p_Index) { base.RemoveItem(p_Index); g_Strip.m_TabsChanged(); }
        protected override void ClearItems() { base.ClearItems(); g_Strip.m_TabsChanged(); }
    }

    /// <summary>A row of tabs drawn along the top (25 pixels); the selected tab's attached control is shown, the
    /// others are hidden.</summary>
    public class TabStrip : Control
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
        private TabItem g_Selected;
        private List<Rectangle> glst_TabRects = new List<Rectangle>();
        private const int g_TabHeight = 25;

        public TabStrip()
        {
            Tabs = new TabsCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
        public TabsCollection Tabs { get; private set; }
        public bool AutoSelectAttachedControl { get; set; }
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonVisible { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public Font SelectedTabFont { get; set; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public TabItem SelectedTab
        {
            get { return g_Selected; }
            set
            {
                if (g_Selected == value) return;
                TabItem l_Old = g_Selected;
                g_Selected = value;
                m_ShowSelected();
                Invalidate();
                SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs { OldTab = l_Old });
            }
        }

        internal void m_TabsChanged()
        {
            if (g_Selected != null && !Tabs.Contains(g_Selected)) g_Selected = null;
            if (g_Selected == null && Tabs.Count > 0) SelectedTab = Tabs[0];
            m_ShowSelected();
            Invalidate();
        }

        internal void m_ShowSelected()
        {
            foreach (TabItem l_Tab in Tabs)
            {
                if (l_Tab.AttachedControl != null) l_Tab.AttachedControl.Visible = l_Tab == g_Selected;
            }
            if (g_Selected != null && g_Selected.AttachedControl != null) g_Selected.AttachedControl.BringToFront();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            glst_TabRects.Clear();
            int l_X = 2;
            foreach (TabItem l_Tab in Tabs)
            {
                Font l_Font = l_Tab == g_Selected && SelectedTabFont != null ? SelectedTabFont : Font;
                int l_Width = TextRenderer.MeasureText(l_Tab.Text ?? "", l_Font).Width + 12 + (l_Tab.Image != null ? l_Tab.Image.Width + 4 : 0);
                Rectangle l_Rect = new Rectangle(l_X, 2, l_Width, g_TabHeight - 3);
                glst_TabRects.Add(l_Rect);
                e.Graphics.FillRectangle(l_Tab == g_Selected ? SystemBrushes.Window : SystemBrushes.Control, l_Rect);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, l_Rect);
                Rectangle l_TextRect = l_Rect;
                if (l_Tab.Image != null)
                {
                    e.Graphics.DrawImage(l_Tab.Image, l_Rect.X + 4, l_Rect.Y + (l_Rect.Height - l_Tab.Image.Height) / 2);
                    l_TextRect.X += l_Tab.Image.Width + 4;
                    l_TextRect.Width -= l_Tab.Image.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, l_Tab.Text, l_Font, l_TextRect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                l_X += l_Width + 1;
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, g_TabHeight - 1, Width, g_TabHeight - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < glst_TabRects.Count && i < Tabs.Count; i++)
            {
                if (glst_TabRects[i].Contains(e.Location)) { SelectedTab = Tabs[i]; break; }
            }
        }
    }

    public class AdvPropertyGridLocalizeEventArgs : EventArgs
    {
        public ePropertyGridLocalizationType LocalizationType { get; set; }
        public string Key { get; set; }
        public string LocalizedValue { get; set; }
    }

    public class AdvPropertyGrid : PropertyGrid { }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>A combo box that draws its entries itself (text, and the image of a ComboItem).</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Rectangle l_Rect = e.Bounds;
                DevComponents.Editors.ComboItem l_Item = Items[e.Index] as DevComponents.Editors.ComboItem;
                if (l_Item != null && l_Item.Image != null)
                {
                    e.Graphics.DrawImage(l_Item.Image, l_Rect.X + 1, l_Rect.Y + (l_Rect.Height - l_Item.Image.Height) / 2, l_Item.Image.Width, l_Item.Image.Height);
                    l_Rect.X += l_Item.Image.Width + 3;
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, l_Rect, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    /// <summary>The marquee starts once the bar has its window: Mono's marquee timer then belongs to the message queue of
    /// the bar's own thread (a bar shown on a worker thread would otherwise tick on the main thread).</summary>
    public class ProgressBarX : ProgressBar
    {
        private eProgressItemType g_ProgressType;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool TextVisible { get; set; }
        public eProgressItemType ProgressType
        {
            get { return g_ProgressType; }
            set { g_ProgressType = value; if (IsHandleCreated) m_SetStyle(); }
        }
        private void m_SetStyle() { Style = g_ProgressType == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); m_SetStyle(); }
    }

    /// <summary>A panel with a caption line at the top; the positions of its controls count from below the caption,
    /// and the caption's height is part of its size.</summary>
    public class GroupPanel : Panel
    {
        private HashSet<Control> glst_Moved = new HashSet<Control>();

        public GroupPanel() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        private int m_CaptionHeight() { return Font.Height + 4; }

        private void m_MoveBelowCaption(Control p_Control)
        {
            if (p_Control.Dock != DockStyle.None || glst_Moved.Contains(p_Control)) return;
            glst_Moved.Add(p_Control);
            p_Control.Top += m_CaptionHeight();
        }

        // Designer code sets positions after adding; they are moved once the panel gets its window.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (Control l_Control in Controls) m_MoveBelowCaption(l_Control);
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (IsHandleCreated) m_MoveBelowCaption(e.Control);
        }
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            glst_Moved.Remove(e.Control);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle l_Caption = new Rectangle(0, 0, Width - 1, m_CaptionHeight());
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, l_Caption.Bottom, Width, l_Caption.Bottom);
            TextFormatFlags l_Flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            if (Style.TextAlignment == eStyleTextAlignment.Center) l_Flags |= TextFormatFlags.HorizontalCenter;
            TextRenderer.DrawText(e.Graphics, Text, Font, l_Caption, ForeColor, l_Flags);
        }
    }
}

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box: its text and image.</summary>
    public class ComboItem : Component
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public override string ToString() { return Text ?? ""; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    using DevComponents.DotNetBar;

    /// <summary>Kept settings of the drop-down calendar.</summary>
    public class MonthCalendarSettings
    {
        public DateTime[] AnnuallyMarkedDates { get; set; }
        public DateTime[] MarkedDates { get; set; }
        public DateTime[] MonthlyMarkedDates { get; set; }
        public DayOfWeek[] WeeklyMarkedDays { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
    }

    public class DropDownButtonSettings
    {
        public eShortcut Shortcut { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>A date picker that can be empty: an empty box (its check box cleared) has the value
    /// DateTime.MinValue.</summary>
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public DateTimeInput()
        {
            ShowCheckBox = true;
            Checked = false;
        }
        public new DateTime Value
        {
            get { return Checked ? base.Value : DateTime.MinValue; }
            set
            {
                if (value < MinDate || value > MaxDate) { Checked = false; return; }
                base.Value = value;
                Checked = true;
            }
        }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public DropDownButtonSettings ButtonDropDown { get; } = new DropDownButtonSettings();
        public MonthCalendarSettings MonthCalendar { get; } = new MonthCalendarSettings();
        public eDotNetBarStyle Style { get; set; }
        public event DotNetBarManager.LocalizeStringEventHandler LocalizeString;
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevComponents.Editors.ImageDropDown
{
    // Only imported by the program; nothing of it is used.
    internal static class NamespaceInUse { }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    // Only imported by the program (with DevComponents.DotNetBar.SuperGrid); nothing of it is used.
    internal static class NamespaceInUse { }
}
