// Stand-in for DevComponents DotNetBar: the items (ButtonItem, LabelItem, TextBoxItem, ComboBoxItem, ControlContainerItem,
// ItemContainer, GalleryContainer, QatCustomizeItem, Office2007StartButton) and ContextMenuBar. An item is shown by its
// host as a Windows Forms ToolStrip item: a button, a drop-down or split button whose menu holds the sub items, a menu
// entry, a combo box, a text box, a label or a hosted control. Containers show their sub items in their place.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Sub items of an item, or the items of a bar; tells its owner when it or one of its items changes.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private Action g_Changed;
        private BaseItem g_Parent;
        internal SubItemsCollection(BaseItem p_Parent, Action p_Changed) { g_Parent = p_Parent; g_Changed = p_Changed; }
        public void AddRange(BaseItem[] p_Items) { foreach (BaseItem l_Item in p_Items) Add(l_Item); }
        protected override void InsertItem(int p_Index, BaseItem p_Item)
        {
            base.InsertItem(p_Index, p_Item);
            p_Item.Parent = g_Parent;
            p_Item.g_HostChanged = g_Changed;
            g_Changed?.Invoke();
        }
        protected override void SetItem(int p_Index, BaseItem p_Item) { base.SetItem(p_Index, p_Item); p_Item.g_HostChanged = g_Changed; g_Changed?.Invoke(); }
        protected override void RemoveItem(int p_Index) { base.RemoveItem(p_Index); g_Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); g_Changed?.Invoke(); }
    }

    public class BaseItem : Component
    {
        private string g_Text = "";
        private bool g_Enabled = true;
        private bool g_Visible = true;
        private string g_Tooltip = "";
        private EventHandler g_Click;
        internal ToolStripItem g_StripItem;
        internal ContextMenuBar g_ContextMenuBar;
        internal Action g_HostChanged;

        public BaseItem() { SubItems = new SubItemsCollection(this, m_Changed); }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        public BaseItem Parent { get; internal set; }
        public SubItemsCollection SubItems { get; private set; }
        public virtual string Text { get { return g_Text; } set { g_Text = value ?? ""; m_Refresh(); } }
        public bool Enabled { get { return g_Enabled; } set { g_Enabled = value; m_Refresh(); } }
        public bool Visible { get { return g_Visible; } set { g_Visible = value; m_Refresh(); } }
        internal string Tooltip { get { return g_Tooltip; } set { g_Tooltip = value; m_Refresh(); } }
        /// <summary>Whether an item has a Click handler decides how it is shown, so its host shows it anew.</summary>
        public event EventHandler Click { add { g_Click += value; m_Changed(); } remove { g_Click -= value; m_Changed(); } }

        internal bool m_HasClick { get { return g_Click != null; } }
        internal void m_RaiseClick() { g_Click?.Invoke(this, EventArgs.Empty); }

        /// <summary>The item or one of its sub items changed: the host that shows them shows them anew.</summary>
        internal void m_Changed() { g_HostChanged?.Invoke(); }

        /// <summary>The strip item that shows this item, or null for containers (their sub items stand in their
        /// place).</summary>
        internal virtual ToolStripItem m_CreateStripItem(bool p_InMenu) { return null; }

        internal virtual void m_Refresh()
        {
            if (g_StripItem == null) return;
            if (!(g_StripItem is ToolStripControlHost)) g_StripItem.Text = m_PlainText(g_Text);
            g_StripItem.Enabled = g_Enabled;
            g_StripItem.Available = g_Visible;
            g_StripItem.ToolTipText = g_Tooltip;
        }

        /// <summary>The text without its formatting tags ("Office 2007 &lt;b&gt;Blue&lt;/b&gt;").</summary>
        internal static string m_PlainText(string p_Text) { return Regex.Replace(p_Text ?? "", "<[^>]*>", ""); }

        /// <summary>Shows the items in a strip or menu, in order; a separator before an item that begins a group.
        /// Strip items that stay (text boxes, combo boxes, hosted controls) are left in place, not taken out and put
        /// back.</summary>
        internal static void m_Fill(ToolStripItemCollection p_Target, IEnumerable<BaseItem> p_Items, bool p_InMenu)
        {
            List<ToolStripItem> l_New = new List<ToolStripItem>();
            foreach (BaseItem l_Item in p_Items) m_Add(l_New, l_Item, p_InMenu);
            for (int i = p_Target.Count - 1; i >= 0; i--)
            {
                if (!l_New.Contains(p_Target[i])) p_Target.RemoveAt(i);
            }
            for (int i = 0; i < l_New.Count; i++)
            {
                if (i < p_Target.Count && p_Target[i] == l_New[i]) continue;
                if (p_Target.Contains(l_New[i])) p_Target.Remove(l_New[i]);
                p_Target.Insert(i, l_New[i]);
            }
        }

        private static void m_Add(List<ToolStripItem> p_Target, BaseItem p_Item, bool p_InMenu)
        {
            if (p_Item.BeginGroup && p_Target.Count > 0) p_Target.Add(new ToolStripSeparator());
            ToolStripItem l_Strip = p_Item.m_CreateStripItem(p_InMenu);
            if (l_Strip == null)
            {
                foreach (BaseItem l_Sub in p_Item.SubItems) m_Add(p_Target, l_Sub, p_InMenu);
                return;
            }
            p_Item.g_StripItem = l_Strip;
            l_Strip.AutoToolTip = false;
            p_Item.m_Refresh();
            p_Target.Add(l_Strip);
        }

        /// <summary>The context menu bar that holds this item or one of its parents.</summary>
        internal ContextMenuBar m_FindContextMenuBar()
        {
            for (BaseItem l_Item = this; l_Item != null; l_Item = l_Item.Parent)
            {
                if (l_Item.g_ContextMenuBar != null) return l_Item.g_ContextMenuBar;
            }
            return null;
        }
    }

    public class ButtonItem : BaseItem
    {
        private Image g_Image;
        private ContextMenuStrip c_PopupMenu;
        private ToolStripDropDown c_OpenDropDown;

        public ButtonItem() { }
        public ButtonItem(string p_Name, string p_Text) { Name = p_Name; Text = p_Text; }

        private eImagePosition g_ImagePosition;
        private eButtonStyle g_ButtonStyle;
        private eItemAlignment g_ItemAlignment;
        public Image Image { get { return g_Image; } set { g_Image = value; m_Refresh(); } }
        public Image DisabledImage { get; set; }
        public eImagePosition ImagePosition { get { return g_ImagePosition; } set { g_ImagePosition = value; m_Refresh(); } }
        public eButtonStyle ButtonStyle { get { return g_ButtonStyle; } set { g_ButtonStyle = value; m_Refresh(); } }
        public eItemAlignment ItemAlignment { get { return g_ItemAlignment; } set { g_ItemAlignment = value; m_Refresh(); } }
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public bool Stretch { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public object Shape { get; set; }
        public bool ShowSubItems { get; set; } = true;
        public bool AutoExpandOnClick { get; set; }
        public bool CanCustomize { get; set; }
        public ePopupType PopupType { get; set; }
        /// <summary>Raised before the sub items open as a drop-down or popup, and after that closes.</summary>
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;
        /// <summary>Size of the shown strip item.</summary>
        public Size Size { get { return g_StripItem == null ? Size.Empty : g_StripItem.Size; } }

        internal override ToolStripItem m_CreateStripItem(bool p_InMenu)
        {
            ToolStripItem l_Strip;
            if (p_InMenu)
            {
                ToolStripMenuItem l_Menu = new ToolStripMenuItem();
                l_Menu.Click += delegate { m_RaiseClick(); };
                if (SubItems.Count > 0) m_AttachDropDown(l_Menu);
                l_Strip = l_Menu;
            }
            else if (SubItems.Count == 0)
            {
                ToolStripButton l_Button = new ToolStripButton();
                l_Button.Click += delegate { m_RaiseClick(); };
                l_Strip = l_Button;
            }
            else if (AutoExpandOnClick || !m_HasClick)
            {
                ToolStripDropDownButton l_Button = new ToolStripDropDownButton();
                l_Button.ShowDropDownArrow = ShowSubItems;
                m_AttachDropDown(l_Button);
                l_Strip = l_Button;
            }
            else
            {
                ToolStripSplitButton l_Button = new ToolStripSplitButton();
                l_Button.ButtonClick += delegate { m_RaiseClick(); };
                m_AttachDropDown(l_Button);
                l_Strip = l_Button;
            }
            return l_Strip;
        }

        internal override void m_Refresh()
        {
            base.m_Refresh();
            if (g_StripItem == null) return;
            g_StripItem.Image = g_Image;
            if (g_StripItem is ToolStripMenuItem) return;
            bool l_TextOnly = g_ButtonStyle == eButtonStyle.TextOnlyAlways || g_Image == null;
            g_StripItem.DisplayStyle = l_TextOnly ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            g_StripItem.TextImageRelation = g_ImagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            g_StripItem.Alignment = g_ItemAlignment == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }

        /// <summary>The sub items open as the drop-down of the strip item; PopupOpen of the context menu bar is raised
        /// first, so its handler can still change them.</summary>
        private void m_AttachDropDown(ToolStripDropDownItem p_Strip)
        {
            m_Fill(p_Strip.DropDownItems, SubItems, true);
            p_Strip.DropDown.Opening += delegate (object p_Sender, CancelEventArgs p_E)
            {
                p_E.Cancel = m_Opening(p_Strip.DropDownItems);
                if (!p_E.Cancel) c_OpenDropDown = p_Strip.DropDown;
            };
            p_Strip.DropDown.Closed += delegate { PopupClose?.Invoke(this, EventArgs.Empty); };
        }

        /// <summary>Raises PopupOpen of the context menu bar and of the item and shows the current sub items; true when there are
        /// none to show.</summary>
        private bool m_Opening(ToolStripItemCollection p_Target)
        {
            ContextMenuBar l_Bar = m_FindContextMenuBar();
            if (l_Bar != null) l_Bar.m_RaisePopupOpen(this);
            PopupOpen?.Invoke(this, new PopupOpenEventArgs());
            m_Fill(p_Target, SubItems, true);
            return p_Target.Count == 0;
        }

        private ContextMenuStrip m_PopupMenu()
        {
            if (c_PopupMenu == null)
            {
                c_PopupMenu = new ContextMenuStrip();
                c_PopupMenu.Opening += delegate (object p_Sender, CancelEventArgs p_E) { p_E.Cancel = m_Opening(c_PopupMenu.Items); };
                c_PopupMenu.Closed += delegate { PopupClose?.Invoke(this, EventArgs.Empty); };
            }
            return c_PopupMenu;
        }

        /// <summary>Shows the sub items as a menu at a screen point.</summary>
        public void Popup(Point p_ScreenPoint)
        {
            ContextMenuStrip l_Menu = m_PopupMenu();
            c_OpenDropDown = l_Menu;
            l_Menu.Show(p_ScreenPoint);
        }
        public void Popup(int p_X, int p_Y) { Popup(new Point(p_X, p_Y)); }

        public void ClosePopup()
        {
            if (c_OpenDropDown == null || !c_OpenDropDown.Visible) return;
            // Mono's Close() leaves the keyboard with the closed drop-down; its own dismissal (as on a click
            // elsewhere) gives the keyboard back to the window.
            MethodInfo l_Dismiss = typeof(ToolStripDropDown).GetMethod("Dismiss", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ToolStripDropDownCloseReason) }, null);
            if (l_Dismiss != null) l_Dismiss.Invoke(c_OpenDropDown, new object[] { ToolStripDropDownCloseReason.CloseCalled });
            else c_OpenDropDown.Close();
        }

        /// <summary>Size the popup menu of the sub items takes.</summary>
        public Size PopupSize
        {
            get
            {
                if (c_OpenDropDown != null && c_OpenDropDown.Visible) return c_OpenDropDown.Size;
                ContextMenuStrip l_Menu = m_PopupMenu();
                m_Fill(l_Menu.Items, SubItems, true);
                return l_Menu.GetPreferredSize(Size.Empty);
            }
        }
    }

    /// <summary>The File button of the ribbon: its sub items open as a menu.</summary>
    public class Office2007StartButton : ButtonItem
    {
        public Office2007StartButton() { AutoExpandOnClick = true; }
    }

    public class LabelItem : BaseItem
    {
        internal override ToolStripItem m_CreateStripItem(bool p_InMenu) { return new ToolStripLabel(); }
    }

    // Mono's strip hosts dispose their control when finalized, off the window thread, which fails; the hosts made here
    // are therefore not finalized (their controls are disposed with the window that holds them).

    /// <summary>A text box in a bar; its text and keys are those of the shown box.</summary>
    public class TextBoxItem : BaseItem
    {
        private ToolStripTextBox c_TextBox = new ToolStripTextBox();
        public TextBoxItem()
        {
            GC.SuppressFinalize(c_TextBox);
            c_TextBox.KeyDown += delegate (object p_Sender, KeyEventArgs p_E) { KeyDown?.Invoke(this, p_E); };
        }
        public override string Text { get { return c_TextBox.Text; } set { c_TextBox.Text = value; } }
        public int MaxLength { get { return c_TextBox.MaxLength; } set { c_TextBox.MaxLength = value; } }
        // Mono's strip layout takes the text box's preferred width, which is 0 unless a minimum is set.
        public int TextBoxWidth { get { return c_TextBox.Width; } set { c_TextBox.Control.MinimumSize = new Size(value, 0); c_TextBox.Size = new Size(value, c_TextBox.Height); } }
        public Color WatermarkColor { get; set; }
        public event KeyEventHandler KeyDown;
        internal override ToolStripItem m_CreateStripItem(bool p_InMenu) { return c_TextBox; }
        internal override void m_Refresh()
        {
            c_TextBox.Enabled = Enabled;
            c_TextBox.Available = Visible;
        }
    }

    /// <summary>A combo box in a bar, holding ComboItems.</summary>
    public class ComboBoxItem : BaseItem
    {
        private ToolStripComboBox c_Combo = new ToolStripComboBox();
        public ComboBoxItem()
        {
            GC.SuppressFinalize(c_Combo);
            c_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            c_Combo.SelectedIndexChanged += delegate { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); };
            c_Combo.Click += delegate { m_RaiseClick(); };
        }
        public ComboBox.ObjectCollection Items { get { return c_Combo.Items; } }
        public object SelectedItem { get { return c_Combo.SelectedItem; } set { c_Combo.SelectedItem = value; } }
        public int SelectedIndex { get { return c_Combo.SelectedIndex; } set { c_Combo.SelectedIndex = value; } }
        public int ComboWidth { get { return c_Combo.Width; } set { c_Combo.Size = new Size(value, c_Combo.Height); } }
        public int DropDownHeight { get { return c_Combo.DropDownHeight; } set { c_Combo.DropDownHeight = value; } }
        public int ItemHeight { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal override ToolStripItem m_CreateStripItem(bool p_InMenu) { return c_Combo; }
        internal override void m_Refresh()
        {
            c_Combo.Enabled = Enabled;
            c_Combo.Available = Visible;
        }
    }

    /// <summary>Shows its control in the bar or popup menu that holds it.</summary>
    public class ControlContainerItem : BaseItem
    {
        private Control g_Control;
        private ToolStripControlHost c_Host;
        public Control Control
        {
            get { return g_Control; }
            set
            {
                g_Control = value;
                c_Host = value == null ? null : new ToolStripControlHost(value);
                if (c_Host != null) GC.SuppressFinalize(c_Host);
                m_Changed();
            }
        }
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        internal override ToolStripItem m_CreateStripItem(bool p_InMenu) { return c_Host; }
    }

    /// <summary>Groups items; they are shown in its place.</summary>
    public class ItemContainer : BaseItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
    }

    public class GalleryContainer : ItemContainer
    {
        public bool EnableGalleryPopup { get; set; }
        public bool MultiLine { get; set; }
        public bool PopupUsesStandardScrollbars { get; set; }
    }

    /// <summary>The customize entry of the quick access toolbar; it has no commands of its own to show.</summary>
    public class QatCustomizeItem : BaseItem { }

    /// <summary>Not shown itself: gives controls a right-click menu of an item's sub items and raises PopupOpen before
    /// any of its menus opens.</summary>
    public class ContextMenuBar : Control, ISupportInitialize
    {
        public ContextMenuBar()
        {
            Items = new SubItemsCollection(null, m_ItemsChanged);
            Visible = false;
        }
        public SubItemsCollection Items { get; private set; }
        public eDotNetBarStyle Style { get; set; }
        public bool Stretch { get; set; }
        public eDockSide DockSide { get; set; }
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public void BeginInit() { }
        public void EndInit() { }

        private void m_ItemsChanged()
        {
            foreach (BaseItem l_Item in Items) l_Item.g_ContextMenuBar = this;
        }

        internal void m_RaisePopupOpen(BaseItem p_Item) { PopupOpen?.Invoke(p_Item, new PopupOpenEventArgs()); }

        public void SetContextMenuEx(Control p_Control, BaseItem p_Item)
        {
            if (p_Item.g_ContextMenuBar == null) p_Item.g_ContextMenuBar = this;
            ContextMenuStrip l_Menu = new ContextMenuStrip();
            l_Menu.Opening += delegate (object p_Sender, CancelEventArgs p_E)
            {
                m_RaisePopupOpen(p_Item);
                BaseItem.m_Fill(l_Menu.Items, p_Item.SubItems, true);
                p_E.Cancel = l_Menu.Items.Count == 0;
            };
            p_Control.ContextMenuStrip = l_Menu;
        }
    }
}
