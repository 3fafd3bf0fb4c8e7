using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;

namespace ValsaRix
{
    /// <summary>
    /// Structure for store a field from a Control in
    /// </summary>
    public struct ControlSettingField
    {
        public string Text;
        public object Instance;
    }

    public class OPControlSettings
    {
        /// <summary>
        /// Walks a DotNetBar or WinForms tree depth-first and records each named element once. One
        /// object can match several type checks (for example a control that is also a Bar), so
        /// children may be visited twice; the duplicate-key check in m_FindControlsAddToList keeps
        /// each name single.
        /// </summary>
        public static void m_FindControls(object p_Control, Dictionary<string, ControlSettingField> plst_Controls)
        {
            m_FindControlsAddToList(m_GetName(p_Control), m_GetText(p_Control), p_Control, plst_Controls);

            RibbonBar m_RibbonBar = p_Control as RibbonBar;
            if (m_RibbonBar != null)
            { foreach (object item in m_RibbonBar.Items) { m_FindControls(item, plst_Controls); } }

            RibbonStrip m_RibbonStrip = p_Control as RibbonStrip;
            if (m_RibbonStrip != null)
            { foreach (object item in m_RibbonStrip.Items) { m_FindControls(item, plst_Controls); } }

            Control m_Control = p_Control as Control;
            if (m_Control != null)
            { foreach (Control item in m_Control.Controls) { m_FindControls(item, plst_Controls); } }

            DockSite m_DockSite = p_Control as DockSite;
            // Loops over m_Control, not m_DockSite; the two refer to the same object because
            // DockSite is a Control.
            if (m_DockSite != null)
            { foreach (Control item in m_Control.Controls) { m_FindControls(item, plst_Controls); } }

            Bar m_Bar = p_Control as Bar;
            if (m_Bar != null)
            { foreach (object item in m_Bar.Items) { m_FindControls(item, plst_Controls); } }

            DockContainerItem m_DockContainerItem = p_Control as DockContainerItem;
            if (m_DockContainerItem != null) { m_FindControls(m_DockContainerItem.Control, plst_Controls); }

            RibbonTabItem m_RibbonTabItem = p_Control as RibbonTabItem;
            if ((m_RibbonTabItem != null) && (m_RibbonTabItem.Panel != null))
            { m_FindControls(m_RibbonTabItem.Panel, plst_Controls); }

            BaseItem m_BaseItem = p_Control as BaseItem;
            if (m_BaseItem != null)
            { foreach (object item in m_BaseItem.SubItems) { m_FindControls(item, plst_Controls); } }

            RibbonControl m_RibbonControl = p_Control as RibbonControl;
            if (m_RibbonControl != null)
            {
                foreach (object item in m_RibbonControl.Items) { m_FindControls(item, plst_Controls); }
                foreach (object item in m_RibbonControl.QatFrequentCommands) { m_FindControls(item, plst_Controls); }
                foreach (object item in m_RibbonControl.QuickToolbarItems) { m_FindControls(item, plst_Controls); }
            }

            System.Windows.Forms.ListView m_ListControl = p_Control as System.Windows.Forms.ListView;
            if (m_ListControl != null) { foreach (object item in m_ListControl.Columns) { m_FindControls(item, plst_Controls); } }

            ComboBoxItem m_ComboBoxItem = p_Control as ComboBoxItem;
            if (m_ComboBoxItem != null) { foreach (object item in m_ComboBoxItem.Items) { m_FindControls(item, plst_Controls); } }
        }

        private static string m_GetName(object p_Control)
        {
            System.Type t = p_Control.GetType();
            PropertyInfo m_PropertyInfo = t.GetProperty("Name");
            // Items without a Name property are keyed by their Text. An object with neither
            // property makes the next line throw.
            if (m_PropertyInfo == null) m_PropertyInfo = t.GetProperty("Text");
            return (string)m_PropertyInfo.GetValue(p_Control, null);
        }
        private static string m_GetText(object p_Control)
        {
            System.Type t = p_Control.GetType();
            PropertyInfo m_PropertyInfo = t.GetProperty("Text");
            return (string)m_PropertyInfo.GetValue(p_Control, null);
        }
        private static void m_FindControlsAddToList(string p_ControlName, string p_ControlText, object p_Instance, Dictionary<string, ControlSettingField> plst_Controls)
        {
            // Unnamed elements are skipped, and the first element found keeps a name, so a later
            // one with the same name gets no texts, tooltip or image.
            if (p_ControlName.Trim() == "") return;
            if (plst_Controls.ContainsKey(p_ControlName)) return;

            ControlSettingField m_ControlSettingField = new ControlSettingField();
            m_ControlSettingField.Text = p_ControlText;
            m_ControlSettingField.Instance = p_Instance;
            plst_Controls.Add(p_ControlName, m_ControlSettingField);
        }

        public static void m_SetControlItems(string p_FormName, object p_Control)
        {
            Dictionary<string, ControlSettingField> lst_SetControls = new Dictionary<string, ControlSettingField>();
            m_FindControls(p_Control, lst_SetControls);

            foreach (KeyValuePair<string, ControlSettingField> item in lst_SetControls)
            {
                object p_Instance = item.Value.Instance;
                System.Type t = p_Instance.GetType();
                PropertyInfo pi = t.GetProperty("Name");
                if (pi == null) pi = t.GetProperty("Text");

                string p_ControlName = (string)pi.GetValue(p_Instance, null);

                PropertyInfo m_PropertyInfoText = t.GetProperty("Text");
                string m_Text = (string)m_PropertyInfoText.GetValue(p_Instance, null);
                // The text read just above is overwritten; only the localized text counts, and a
                // null result leaves the control unchanged.
                m_Text = OP_Data.GetText(p_FormName, p_ControlName);
                if (m_Text != null)
                {
                    try { m_PropertyInfoText.SetValue(p_Instance, m_Text, null); }
                    catch (System.Exception ex) { MessageBox.Show(ex.Message, "Error SetControlItems"); }
                }
                // The cast throws for list entries that are not components.
                m_SetTooltipForControl((System.ComponentModel.IComponent)p_Instance, p_FormName, p_ControlName);

                PropertyInfo m_PropertyInfoImage = t.GetProperty("Image");
                PropertyInfo m_PropertyInfoIcon = t.GetProperty("Icon");
                if ((m_PropertyInfoImage != null) || (m_PropertyInfoIcon != null))
                { m_GetImage(p_FormName, p_ControlName, p_Instance, m_PropertyInfoImage, m_PropertyInfoIcon); }
            } 
        }

        private static void m_SetTooltipForControl(System.ComponentModel.IComponent p_Control, string p_FormName, string ControlID)
        {
            string Header = m_TooltipControlText(p_FormName, ControlID, "Header");
            string Body = m_TooltipControlText(p_FormName, ControlID, "Body");
            string Footer = m_TooltipControlText(p_FormName, ControlID, "Footer");

            // A new SuperTooltip is made for every control, even one with no tooltip text.
            SuperTooltip m_SuperTooltip = new SuperTooltip();
            m_SuperTooltip.MaximumWidth = 400;

            // A tooltip is attached only when at least one of the three parts has text.
            if ((Header != "") || (Body != "") || (Footer != ""))
            {
                m_SuperTooltip.SetSuperTooltip(p_Control, new
                                               SuperTooltipInfo(
                                               Header,
                                               Footer,
                                               Body,
                                               null,
                                               null,
                                               eTooltipColor.Yellow));
            }
        }
        private static void m_GetImage(string p_FormName, string p_ControlName, object p_Control, PropertyInfo p_PropertyInfoImage, PropertyInfo p_PropertyInfoIcon)
        {
            Image m_Image = null;
            Icon m_Icon = null;
            ControlImage m_ControlImage = (ControlImage)OP_Data.SelectSingle<ControlImage>("FormName = " + p_FormName + " AND ControlName = " + p_ControlName, OP_Data.ConnOP_Text);
            if ((m_ControlImage.ID != 0) && (m_ControlImage.ImageName != ""))
            {

                Size m_Size = new Size(16, 16);
                switch (m_ControlImage.ImageSize.Trim())
                {
                    case "24 x 24": m_Size = new Size(24, 24); break;
                    case "32 x 32": m_Size = new Size(32, 32); break;
                    case "48 x 48": m_Size = new Size(48, 48); break;
                    case "128 x 128": m_Size = new Size(128, 128); break;
                    default: break;
                }

                // The last three characters act as the extension: "save.bmp" gives "bmp". Every
                // other name loads as an icon, and a name shorter than three characters throws.
                string m_Extension = m_ControlImage.ImageName.Substring(m_ControlImage.ImageName.Length - 3);
                if (m_Extension == "bmp")
                {
                    string m_FolderImage = ValsaRix.GetSetting("Technical", "FolderImages", true);
                    try
                    {
                        m_Image = new Bitmap(System.IO.Path.Combine(m_FolderImage, m_ControlImage.ImageName));
                        // On a failed load m_Image stays null or keeps the unscaled bitmap, and is
                        // set on the control anyway.
                        m_Image = new Bitmap(m_Image, m_Size);
                    }
                    catch (System.Exception) { }
                    p_PropertyInfoImage.SetValue(p_Control, m_Image, null);
                }
                else
                {
                    // The icon comes from the same image folder as the bitmaps.
                    m_Icon = new Icon(System.IO.Path.Combine(ValsaRix.GetSetting("Technical", "FolderImages", true), m_ControlImage.ImageName), m_Size);
                    p_PropertyInfoIcon.SetValue(p_Control, m_Icon, null);
                }
            }
        }
        private static string m_TooltipControlText(string Area, string Mainkey, string Type)
        {
            // Filter values go in unquoted; MakeSelect puts the apostrophes around them.
            Dictionary<int, Tooltips> lst_Tooltips = (Dictionary<int, Tooltips>) OP_Data.Select<Tooltips>("Language = " + OPConfiguration.pr_DisplayLanguage
                                                                          + " AND Area = " + Area
                                                                          + " AND MainKey = " + Mainkey
                                                                          + " AND Type = " + Type, OP_Data.ConnOP_Text);
            string m_Result = "";
            foreach (Tooltips item in lst_Tooltips.Values)
            {
                // Several matching rows are joined in dictionary order with "\n\r" between them.
                if (m_Result != "") m_Result += "\n\r";
                m_Result += item.Text;
            }
            return m_Result;
        }
    }
}
