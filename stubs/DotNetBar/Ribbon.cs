// Stand-in for DevComponents DotNetBar: RibbonControl, RibbonTabItem, RibbonPanel, RibbonBar and RibbonStrip. The
// ribbon shows one strip with the quick access items (the start button opens its menu), the tabs and the items aligned to
// the far side; choosing a tab shows its RibbonPanel below. A RibbonBar shows its items in a strip with its title under it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Texts of the ribbon's own menus and dialogs: kept values.</summary>
    public class RibbonSystemText
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }

    public class RibbonControl : Control
    {
        private ToolStrip c_Strip = new ToolStrip();
        private RibbonTabItem g_Selected;

        public RibbonControl()
        {
            Items = new SubItemsCollection(null, m_Rebuild);
            QuickToolbarItems = new SubItemsCollection(null, m_Rebuild);
            QatFrequentCommands = new SubItemsCollection(null, null);
            c_Strip.Dock = DockStyle.Top;
            c_Strip.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(c_Strip);
        }

        public SubItemsCollection Items { get; private set; }
        public SubItemsCollection QuickToolbarItems { get; private set; }
        public SubItemsCollection QatFrequentCommands { get; private set; }
        public RibbonSystemText SystemText { get; } = new RibbonSystemText();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// CaptionVisible, KeyTipsFont, Office2007ColorTable and Style are only kept in this stub;
        /// DotNetBar's RibbonControl uses them to draw its caption, its key tips and its colors.
        /// </summary>
        public bool CaptionVisible { get; set; }
        public Font KeyTipsFont { get; set; }
        public Rendering.eOffice2007ColorScheme Office2007ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }

        public RibbonTabItem SelectedRibbonTabItem
        {
            get { return g_Selected; }
            set
            {
                g_Selected = value;
                foreach (BaseItem l_Item in Items)
                {
                    RibbonTabItem l_Tab = l_Item as RibbonTabItem;
                    if (l_Tab == null) continue;
                    l_Tab.Checked = l_Tab == value;
                    if (l_Tab.Panel != null) l_Tab.Panel.Visible = l_Tab == value;
                }
                if (value != null && value.Panel != null) value.Panel.BringToFront();
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The strip is docked before the panels that fill the rest.
            c_Strip.SendToBack();
        }

        private void m_Rebuild()
        {
            List<BaseItem> l_Items = new List<BaseItem>(QuickToolbarItems);
            foreach (BaseItem l_Item in Items)
            {
                RibbonTabItem l_Tab = l_Item as RibbonTabItem;
                if (l_Tab != null) l_Tab.g_Ribbon = this;
                l_Items.Add(l_Item);
            }
            BaseItem.m_Fill(c_Strip.Items, l_Items, false);
            RibbonTabItem l_Selected = g_Selected;
            foreach (BaseItem l_Item in Items)
            {
                if (l_Selected == null) l_Selected = l_Item as RibbonTabItem;
            }
            SelectedRibbonTabItem = l_Selected;
        }
    }

    /// <summary>A tab of the ribbon; choosing it shows its panel.</summary>
    public class RibbonTabItem : BaseItem
    {
        private bool g_Checked;
        private RibbonPanel g_Panel;
        internal RibbonControl g_Ribbon;
        public RibbonPanel Panel { get { return g_Panel; } set { g_Panel = value; m_Changed(); } }
        public bool Checked
        {
            get { return g_Checked; }
            set { g_Checked = value; ToolStripButton l_Button = g_StripItem as ToolStripButton; if (l_Button != null) l_Button.Checked = value; }
        }
        internal override ToolStripItem m_CreateStripItem(bool p_InMenu)
        {
            ToolStripButton l_Button = new ToolStripButton();
            l_Button.Checked = g_Checked;
            l_Button.Click += delegate
            {
                if (g_Ribbon != null) g_Ribbon.SelectedRibbonTabItem = this;
                m_RaiseClick();
            };
            return l_Button;
        }
    }

    public class RibbonPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    /// <summary>A group of the ribbon: its items in a strip, its title below.</summary>
    public class RibbonBar : Control
    {
        private ToolStrip c_Strip = new ToolStrip();
        private Label c_Title = new Label();

        public RibbonBar()
        {
            Items = new SubItemsCollection(null, delegate { BaseItem.m_Fill(c_Strip.Items, Items, false); });
            c_Strip.Dock = DockStyle.Fill;
            c_Strip.GripStyle = ToolStripGripStyle.Hidden;
            c_Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            c_Strip.DragEnter += delegate (object p_Sender, DragEventArgs p_E) { OnDragEnter(p_E); };
            c_Strip.DragOver += delegate (object p_Sender, DragEventArgs p_E) { OnDragOver(p_E); };
            c_Strip.DragDrop += delegate (object p_Sender, DragEventArgs p_E) { OnDragDrop(p_E); };
            c_Strip.DragLeave += delegate (object p_Sender, EventArgs p_E) { OnDragLeave(p_E); };
            // An item the flow puts below the bar's height is out of sight: once shown, the bar widens into the panel's
            // free width until its items fit.
            VisibleChanged += delegate
            {
                if (!Visible || Parent == null) return;
                int l_Free = Parent.ClientSize.Width - Parent.Padding.Horizontal;
                foreach (Control l_Bar in Parent.Controls) if (l_Bar.Visible) l_Free -= l_Bar.Width;
                for (; l_Free >= 20; l_Free -= 20)
                {
                    PerformLayout();
                    bool l_Hidden = false;
                    foreach (ToolStripItem l_Item in c_Strip.Items) l_Hidden |= l_Item.Available && l_Item.Bounds.Bottom > c_Strip.DisplayRectangle.Bottom;
                    if (!l_Hidden) break;
                    Width += 20;
                }
            };
            c_Title.Dock = DockStyle.Bottom;
            c_Title.Height = 16;
            c_Title.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(c_Strip);
            Controls.Add(c_Title);
        }

        public SubItemsCollection Items { get; private set; }
        public override string Text { get { return base.Text; } set { base.Text = value; c_Title.Text = value; } }
        public override bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = value; c_Strip.AllowDrop = value; } }
        /// <summary>
        /// AutoOverflowEnabled is only kept in this stub. DotNetBar folds a bar that lacks room
        /// into one button that opens its items; this bar instead widens in 20-pixel steps when it
        /// is shown.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
    }

    /// <summary>A strip of items (the program only looks into its items).</summary>
    public class RibbonStrip : Control
    {
        /// <summary>
        /// This stub only holds these items and never shows them, since no change callback is
        /// given. DotNetBar's RibbonStrip draws its items.
        /// </summary>
        public SubItemsCollection Items { get; } = new SubItemsCollection(null, null);
    }
}
