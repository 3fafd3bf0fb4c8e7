// Stand-in for DevComponents DotNetBar: the enums, style objects, tooltips, localisation event arguments, the style
// manager and the renderer colour table the program uses. Styles and colours are stored values only; the tooltips
// show plain Windows Forms tooltips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    // Values given as numbers in the code keep those numbers.
    public enum eDotNetBarStyle { Office2007 = 4, Office2010, StyleManagerControlled }
    public enum eStyle { Office2007Blue = 0, Office2007Silver = 1, Office2007Black = 2, Office2007VistaGlass = 3, Office2010Silver = 4, Windows7Blue = 5 }
    public enum eColorSchemePart { BarBackground = 0, BarBackground2 = 1, BarDockedBorder = 2, ItemPressedBackground = 3, ItemPressedBackground2 = 4, ItemPressedBorder = 8, ItemText = 40, PanelBackground = 51, PanelBackground2 = 52, PanelBorder = 53, PanelText = 54 }
    public enum eBorderType { SingleLine = 1 }
    public enum eStyleBorderType { None, Solid }
    public enum eCornerType { Rounded = 1 }
    public enum eStyleTextAlignment { Near, Center }
    public enum eButtonColor { Flat, BlueOrb, BlueWithBackground, OrangeWithBackground, Office2007WithBackground }
    public enum eButtonStyle { ImageAndText = 1, TextOnlyAlways }
    public enum eImagePosition { Left, Top, Right }
    public enum eItemAlignment { Near, Far }
    public enum eHorizontalItemsAlignment { Right = 1 }
    public enum eHotTrackingStyle { Image = 1 }
    public enum eOrientation { Horizontal, Vertical }
    public enum eMenuVisibility { VisibleAlways }
    public enum ePopupType { Menu }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eLayoutType { DockContainer = 2 }
    public enum eGrabHandleStyle { Caption = 8 }
    public enum eTabStripAlignment { Top, Bottom }
    public enum eTabStripStyle { SimulatedTheme = 9 }
    public enum eTabLayoutType { FixedWithNavigationBox = 1 }
    public enum eTooltipColor { System, Yellow }
    public enum eProgressItemType { Standard, Marquee }
    public enum ePropertyGridLocalizationType { PropertyName }
    public enum eShortcut { None, F1, CtrlA, CtrlC, CtrlV, CtrlX, CtrlY, CtrlZ, Del, Ins, AltDown }

    /// <summary>Style of an element (panels, group panels, labels, tree nodes, tree background): kept values.</summary>
    public class ElementStyle : Component
    {
        public string Name { get; set; }
        public string Class { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public string Description { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }

    /// <summary>A colour given by a part of the colour scheme (PanelEx.Style.BackColor1 ...).</summary>
    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>The Style of PanelEx and PanelDockContainer: kept values.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class EllipticalShapeDescriptor { }
    public class RoundRectangleShapeDescriptor
    {
        /// <summary>
        /// The corner argument is dropped in this stub, unlike DotNetBar, where it sets how round
        /// the shape's corners are drawn.
        /// </summary>
        public RoundRectangleShapeDescriptor(int p_Corner) { }
    }

    public class LocalizeEventArgs : EventArgs
    {
        public string Key { get; set; }
        public string LocalizedValue { get; set; }
        public bool Handled { get; set; }
    }

    public class PopupOpenEventArgs : EventArgs { }

    /// <summary>Keeps the style the code chooses.</summary>
    public class StyleManager : Component
    {
        /// <summary>
        /// Setting this only stores the value in this stub; in DotNetBar, changing the manager
        /// style restyles the forms and controls that follow the style manager.
        /// </summary>
        public eStyle ManagerStyle { get; set; }
    }

    /// <summary>Hover tooltip shown beside the mouse pointer on the control under it.</summary>
    public class ToolTip : IDisposable
    {
        private System.Windows.Forms.ToolTip c_Tip = new System.Windows.Forms.ToolTip();
        private Control c_Shown;
        public string Text { get; set; }
        public object Style { get; set; }
        public Point Location { get; set; }
        public bool Visible
        {
            get { return c_Shown != null; }
            set { if (!value) Hide(); else if (c_Shown == null) ShowToolTip(); }
        }
        public void ShowToolTip()
        {
            Hide();
            Point l_Point = Cursor.Position;
            foreach (Form l_Form in Application.OpenForms)
            {
                Control l_Control = l_Form.GetChildAtPoint(l_Form.PointToClient(l_Point));
                if (l_Control == null) continue;
                while (true)
                {
                    Control l_Child = l_Control.GetChildAtPoint(l_Control.PointToClient(l_Point));
                    if (l_Child == null) break;
                    l_Control = l_Child;
                }
                c_Shown = l_Control;
                Point l_Client = l_Control.PointToClient(l_Point);
                c_Tip.Show(Text ?? "", l_Control, l_Client.X + 12, l_Client.Y + 16);
                return;
            }
        }
        public void Hide()
        {
            if (c_Shown != null && !c_Shown.IsDisposed) c_Tip.Hide(c_Shown);
            c_Shown = null;
        }
        public void Dispose() { Hide(); c_Tip.Dispose(); }
    }

    public class SuperTooltipInfo
    {
        /// <summary>
        /// Only the header, body and footer texts are kept in this stub, and the footer image, body
        /// image and colour are ignored, whereas DotNetBar draws them in the tooltip.
        /// </summary>
        public SuperTooltipInfo(string p_Header, string p_Footer, string p_Body, Image p_FooterImage, Image p_BodyImage, eTooltipColor p_Color)
        {
            g_Parts = new string[] { p_Header, p_Body, p_Footer };
        }
        private string[] g_Parts;
        internal string m_Text()
        {
            List<string> l_Parts = new List<string>();
            foreach (string l_Part in g_Parts)
            {
                if (!string.IsNullOrEmpty(l_Part)) l_Parts.Add(l_Part);
            }
            return string.Join("\n", l_Parts.ToArray());
        }
    }

    /// <summary>An element that is not a control tells where it is and when its tooltip is due.</summary>
    public interface ISuperTooltipInfoProvider
    {
        Rectangle ComponentRectangle { get; }
        event EventHandler DisplayTooltip;
        event EventHandler HideTooltip;
    }

    /// <summary>Header, body and footer as one plain tooltip: on a control, on a bar item, or shown at the
    /// rectangle of a provider when it asks.</summary>
    public class SuperTooltip : Component
    {
        private System.Windows.Forms.ToolTip c_Tip = new System.Windows.Forms.ToolTip();
        private Control c_ProviderHost;
        /// <summary>
        /// MaximumWidth and MinimumTooltipSize are stored but never read in this stub, so they do
        /// not size the tooltip as they do in DotNetBar.
        /// </summary>
        public int MaximumWidth { get; set; }
        public Size MinimumTooltipSize { get; set; }
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(IComponent p_Component, SuperTooltipInfo p_Info)
        {
            string l_Text = p_Info == null ? "" : p_Info.m_Text();
            Control l_Control = p_Component as Control;
            BaseItem l_Item = p_Component as BaseItem;
            ISuperTooltipInfoProvider l_Provider = p_Component as ISuperTooltipInfoProvider;
            if (l_Control != null)
            {
                c_Tip.SetToolTip(l_Control, l_Text);
            }
            else if (l_Item != null)
            {
                l_Item.Tooltip = l_Text;
            }
            else if (l_Provider != null)
            {
                l_Provider.DisplayTooltip += delegate
                {
                    Rectangle l_Rect = l_Provider.ComponentRectangle;
                    Point l_Point = new Point(l_Rect.Left, l_Rect.Bottom);
                    Form l_Form = Form.ActiveForm;
                    if (l_Form == null) return;
                    c_ProviderHost = l_Form;
                    Point l_Client = l_Form.PointToClient(l_Point);
                    c_Tip.Show(l_Text, l_Form, l_Client.X, l_Client.Y);
                };
                l_Provider.HideTooltip += delegate
                {
                    if (c_ProviderHost != null && !c_ProviderHost.IsDisposed) c_Tip.Hide(c_ProviderHost);
                };
            }
        }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Silver, Black }

    public class LinearGradientColorTable
    {
        public LinearGradientColorTable(Color p_Start, Color p_End) { Start = p_Start; End = p_End; }
        public Color Start { get; set; }
        public Color End { get; set; }
    }

    public class Office2007ListViewColorTable
    {
        public LinearGradientColorTable SelectionBackground { get; } = new LinearGradientColorTable(SystemColors.Highlight, SystemColors.Highlight);
        public LinearGradientColorTable ColumnBackground { get; } = new LinearGradientColorTable(SystemColors.Window, SystemColors.ControlLight);
    }

    /// <summary>Fixed colours taken from the system colours.</summary>
    public class Office2007ColorTable
    {
        /// <summary>
        /// These list view colours come from fixed system colours in this stub and do not follow
        /// the chosen colour scheme as DotNetBar's renderer table does.
        /// </summary>
        public Office2007ListViewColorTable ListViewEx { get; } = new Office2007ListViewColorTable();
    }

    public class Office2007Renderer
    {
        public Office2007ColorTable ColorTable { get; } = new Office2007ColorTable();
    }
}
