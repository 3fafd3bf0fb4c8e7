/*
 * Builds issue-type forms from stored control records, and decides whether links of given kinds
 * and file suffixes may attach to an issue type or to one of its link-list controls. ShowIssueType
 * turns each IssueTypeControls record into an OPControl: it resolves the class name of the
 * record's OP_Control through MakeControlInstance, then lets that control build itself into the
 * detail panel. The m_CheckCanBeLinked overloads test either the issue type's Has...List flags and
 * SuffixList, or a control's ...Position values and RowList, where a position of 0 means that kind
 * of link is refused. m_FindPossibleLinkList loads or receives the controls with OP_ControlID 109
 * and picks the first that accepts a given link kind and suffix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data;

namespace ValsaRix
{
    public class IssueTypeTools
    {
        /// <summary>
        /// Rebuilds the detail panel from lstIssueTypeControl, one OPControl per record. Every
        /// record's OP_ControlID must be a key of lstOP_Control, or the dictionary indexer throws.
        /// </summary>
        public static void ShowIssueType(ref PanelEx panelDesignFix, ref Dictionary<int, OP_Control> lstOP_Control, ref Dictionary<int, IssueTypeControls> lstIssueTypeControl, OP_Data OPSystem)
        {
            // Fallback target if no child is named "panelDesignDetail": the controls are then
            // built into a panel that is not attached to panelDesignFix.
            PanelEx panelBackground = new PanelEx();
            // Each child is cast to PanelEx, so panelDesignFix is expected to hold only PanelEx
            // children.
            foreach (PanelEx panel in panelDesignFix.Controls)
            {
                if (panel.Name == "panelDesignDetail")
                {
                    panelBackground = panel;
                    break;
                }
            }
            // The outer panel stays hidden while the detail panel is cleared and refilled, and is
            // shown again only after all controls are built.
            panelDesignFix.Hide();
            panelBackground.Controls.Clear();
            foreach (KeyValuePair<int, IssueTypeControls> kvp in lstIssueTypeControl)
            {
                OP_Control DataOP_Control = lstOP_Control[kvp.Value.OP_ControlID];

                OPControl OPControl = MakeControlInstance(DataOP_Control.ClassName);
                if (OPControl == null)
                {
                    // A record whose class name does not resolve gets an error box with its
                    // control ID and is skipped; the remaining records are still built.
                    MessageBox.Show("Control mit der ID " + kvp.Value.OP_ControlID, "IssueTypeControl nicht Codiert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                IssueTypeControls LineControls = kvp.Value;
                LineControls = OPControl.Build(panelBackground, LineControls);

            }
            panelDesignFix.Visible = true;
            panelDesignFix.Show();
        }

        /// <summary>
        /// Resolves "ValsaRix.OPControl" + ControlType in the ValsaRix assembly; for example
        /// "TextBox" gives OPControlTextBox. It returns null on any failure, whether the type is
        /// missing, the cast fails or the constructor throws.
        /// </summary>
        public static OPControl MakeControlInstance(string ControlType)
        {
            // The initial instance is only a default; it is replaced by the created object, or by
            // null when anything in the try block throws.
            OPControl InterfaceInstance = new OPControl();
            try
            {
                // Assembly-qualified name: the part after the comma restricts the lookup to the
                // ValsaRix assembly.
                string ControlObject = "ValsaRix.OPControl" + ControlType + ", ValsaRix";
                // Passing true makes a missing type throw, which the catch turns into a null
                // result.
                Type ComtrolTyp = Type.GetType(ControlObject, true);
                InterfaceInstance = (OPControl)Activator.CreateInstance(ComtrolTyp);
            }
            catch
            {
                InterfaceInstance = null;
            }

            return InterfaceInstance;
        }

        /// <summary>
        /// Checks an issue type's flags and SuffixList. With p_AllLinks true, every link type and
        /// every suffix must be accepted; with false, the last link type's flag decides unless some
        /// suffix matches. Example: p_AllLinks false, types [Mail, Task] with HasMailList true and
        /// HasTaskList false gives false after the loop, but suffix "pdf" present as "pdf;" turns
        /// it back to true.
        /// </summary>
        static public bool m_CheckCanBeLinked(IssueType pstr_IssueType, List<enumLinkType> plst_LinkTypes, List<string> plst_Suffixes, bool p_AllLinks)
        {
            // An empty link-type list leaves this true, so only the suffix check can reject.
            bool ll_return = true;
            foreach (enumLinkType p_LinkType in plst_LinkTypes)
            {
                switch (p_LinkType)
                {
                    case enumLinkType.Mail:
                        ll_return = pstr_IssueType.HasMailList;
                        break;
                    case enumLinkType.Task:
                        ll_return = pstr_IssueType.HasTaskList;
                        break;
                    case enumLinkType.Note:
                        ll_return = pstr_IssueType.HasNotesList;
                        break;
                    case enumLinkType.Contact:
                        ll_return = pstr_IssueType.HasContactList;
                        break;
                    case enumLinkType.Appointment:
                        ll_return = pstr_IssueType.HasAppointmentList;
                        break;
                    case enumLinkType.Other:
                        ll_return = pstr_IssueType.HasOthersList;
                        break;
                }
                // In any-mode a refused type does not stop the loop; a later accepted type
                // overwrites the result.
                if (ll_return == false)
                {
                    if (p_AllLinks == true)
                    {
                        return ll_return;
                    }
                }
            }
            // The "*.*;" entry accepts every suffix, so the suffix loop is skipped and the
            // link-type result stands.
            if (pstr_IssueType.SuffixList.Contains("*.*;") == true)
            {
                return ll_return;
            }
            foreach (string p_Suffix in plst_Suffixes)
            {
                // Suffixes are matched together with their trailing ';' separator.
                if (pstr_IssueType.SuffixList.Contains(p_Suffix + ";") == false)
                {
                    if (p_AllLinks == false)
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    ll_return = true;
                }
            }
            return ll_return;
        }
        /// <summary>
        /// Checks existing links against one control. Every link's kind needs a nonzero position on
        /// the control, so an empty list yields true, and a LinkType matching no case leaves
        /// ControlNr at 0 and yields false.
        /// </summary>
        static public bool m_CheckCanBeLinked(IssueTypeControls pstr_IssueTypeControl, List<IssueLink> plst_IssueLinks)
        {
            foreach (IssueLink pobj_IssueLink in plst_IssueLinks)
            {
                int ControlNr = 0;
                switch ((enumLinkType)pobj_IssueLink.LinkType)
                {
                    case enumLinkType.Mail:
                        ControlNr = pstr_IssueTypeControl.MailsPosition;
                        break;
                    case enumLinkType.Task:
                        ControlNr = pstr_IssueTypeControl.TasksPosition;
                        break;
                    case enumLinkType.Note:
                        ControlNr = pstr_IssueTypeControl.NotesPosition;
                        break;
                    case enumLinkType.Contact:
                        ControlNr = pstr_IssueTypeControl.ContactsPosition;
                        break;
                    case enumLinkType.Appointment:
                        ControlNr = pstr_IssueTypeControl.AppointmentsPosition;
                        break;
                    case enumLinkType.Other:
                        ControlNr = pstr_IssueTypeControl.OthersPosition;
                        // For Other links, RowList without "*.*" must also contain its own
                        // FileInfo extension followed by ';'.
                        if (pstr_IssueTypeControl.RowList.Contains("*.*") == false)
                        {
                            try
                            {
                                System.IO.FileInfo pfil_File = new System.IO.FileInfo(pstr_IssueTypeControl.RowList);
                                if (pstr_IssueTypeControl.RowList.Contains(pfil_File.Extension + ";") == false)
                                {
                                    return false;
                                }
                            }
                            catch 
                            {
                                return false;
                            }
                        }
                        break;
                }
                if (ControlNr == 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Every requested link type needs a nonzero position on the control, and then every suffix
        /// must appear in RowList followed by ';', unless RowList contains "*.*". Unlike the
        /// IssueType overload, the wildcard is matched without a trailing ';'. Empty lists give
        /// true.
        /// </summary>
        static public bool m_CheckCanBeLinked(IssueTypeControls pstr_IssueTypeControl, List<enumLinkType> plst_LinkTypes, List<string> plst_Suffixes)
        {
            bool ll_return = true;
            foreach (enumLinkType p_LinkType in plst_LinkTypes)
            {
                int ControlNr = 0;
                switch (p_LinkType)
                {
                    case enumLinkType.Mail:
                        ControlNr = pstr_IssueTypeControl.MailsPosition;
                        break;
                    case enumLinkType.Task:
                        ControlNr = pstr_IssueTypeControl.TasksPosition;
                        break;
                    case enumLinkType.Note:
                        ControlNr = pstr_IssueTypeControl.NotesPosition;
                        break;
                    case enumLinkType.Contact:
                        ControlNr = pstr_IssueTypeControl.ContactsPosition;
                        break;
                    case enumLinkType.Appointment:
                        ControlNr = pstr_IssueTypeControl.AppointmentsPosition;
                        break;
                    case enumLinkType.Other:
                        ControlNr = pstr_IssueTypeControl.OthersPosition;
                        break;
                }
                if (ControlNr == 0)
                {
                    return false;
                }
            }
            if (pstr_IssueTypeControl.RowList.Contains("*.*") == true)
            {
                return ll_return;
            }
            foreach (string p_Suffix in plst_Suffixes)
            {
                if (pstr_IssueTypeControl.RowList.Contains(p_Suffix + ";") == false)
                {
                    return false;
                }
            }
            return ll_return;
        }
        static public IssueTypeControls m_FindPossibleLinkList(IssueType pstr_IssueType, enumLinkType p_LinkType, string p_Suffix)
        {
            // Loads the active controls of this issue type with OP_ControlID 109 through
            // OP_Data.Select on ConnOP_System, using a filter string built from the issue type's
            // ID.
            Dictionary<int, IssueTypeControls> plst_IssueTypeControls = (Dictionary<int, IssueTypeControls>)OP_Data.Select<IssueTypeControls>("active = TRUE AND OP_ControlID = 109 AND IssueTypeID = " + pstr_IssueType.ID, OP_Data.ConnOP_System);
            IssueTypeControls pstr_IssueTypeControl = m_FindPossibleLinkList(plst_IssueTypeControls, pstr_IssueType, p_LinkType, p_Suffix);
            return pstr_IssueTypeControl;
        }
        /// <summary>
        /// Returns the first OP_ControlID-109 control, in the dictionary's enumeration order, whose
        /// position for p_LinkType is above 0. If none qualifies, the result is a freshly
        /// constructed IssueTypeControls rather than null.
        /// </summary>
        static public IssueTypeControls m_FindPossibleLinkList(Dictionary<int, IssueTypeControls> plst_IssueTypeControls, IssueType pstr_IssueType, enumLinkType p_LinkType, string p_Suffix)
        {
            IssueTypeControls pstr_IssueTypeControl = new IssueTypeControls();
            foreach (IssueTypeControls tmp_IssueTypeControl in plst_IssueTypeControls.Values)
            {
                if (tmp_IssueTypeControl.OP_ControlID == 109)
                {
                    int ControlTypeNr = 0;
                    switch (p_LinkType)
                    {
                        case enumLinkType.Mail:
                            ControlTypeNr = tmp_IssueTypeControl.MailsPosition;
                            break;
                        case enumLinkType.Task:
                            ControlTypeNr = tmp_IssueTypeControl.TasksPosition;
                            break;
                        case enumLinkType.Contact:
                            ControlTypeNr = tmp_IssueTypeControl.ContactsPosition;
                            break;
                        case enumLinkType.Appointment:
                            ControlTypeNr = tmp_IssueTypeControl.AppointmentsPosition;
                            break;
                        case enumLinkType.Note:
                            ControlTypeNr = tmp_IssueTypeControl.NotesPosition;
                            break;
                        case enumLinkType.Other:
                            ControlTypeNr = tmp_IssueTypeControl.OthersPosition;
                            // Other links also need RowList to contain "*.*" or p_Suffix; here the
                            // suffix is matched without a ';' separator.
                            if (tmp_IssueTypeControl.RowList.Contains("*.*") == false && tmp_IssueTypeControl.RowList.Contains(p_Suffix) == false)
                            {
                                ControlTypeNr = 0;
                            }
                            break;
                    }
                    if (ControlTypeNr > 0)
                    {
                        pstr_IssueTypeControl = tmp_IssueTypeControl;
                        break;

                    }
                }
            }
            return pstr_IssueTypeControl;
        }
    }
}
