/*
 * Static helpers for an Office add-in. They bring windows back to the front through user32 calls,
 * look up language-dependent texts in the application settings, and start the program configured
 * in OPConfiguration when no process named ElvaNex is running. They also store and restore a
 * command bar's position under HKEY_CURRENT_USER\Software\ElvaNex and fill a ribbon drop-down with
 * recently linked issues. The command bar and the registry prefix that m_SaveCommandBarProperties
 * uses are held in static properties, which must be set before it runs. Registry, settings and
 * process-start failures are caught and dropped, while an error while filling the drop-down is
 * shown in a message box.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using ValsaRix.Properties;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ValsaRix
{
    public class OfficeTools
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        /// <summary>
        /// Window handle set by the caller through pr_HandleOfAddToOP and used by
        /// m_ActivateDialogAddToOP; until it is set, it is IntPtr.Zero.
        /// </summary>
        private static IntPtr g_HandleOfAddToOP;

        [DllImport("user32.dll")]
        private static extern int GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static IntPtr pr_HandleOfAddToOP
        {
            get { return g_HandleOfAddToOP; }
            set { g_HandleOfAddToOP = value; }
        }

        // ###############################################################################
        // ##   Prozesse wieder aktivieren
        // ###############################################################################

        // Funktion um die Addin To OP Gui wieder in den Vordergrund zusetzen
        #region ActivateDialogAddToOP
        public static void m_ActivateDialogAddToOP()
        {
            // The window is restored before it is switched to, so that a minimized dialog is shown
            // again and not only activated.
            OfficeTools.ShowWindow(pr_HandleOfAddToOP, 9); // SW_RESTORE = 9 Nach Minimierung wiederherstellen
            OfficeTools.SwitchToThisWindow(pr_HandleOfAddToOP, true);
        }
        #endregion

        // Funktion um die übergebene Gui wieder in den Vordergrund zusetzen
        #region ActivateOtherWindow
        public static void m_ActivateOtherWindow(IntPtr p_HandleOfWindowToActivate)
        {
            // Same restore-then-switch sequence, applied to any handle the caller passes in.
            OfficeTools.ShowWindow(p_HandleOfWindowToActivate, 9);
            OfficeTools.SwitchToThisWindow(p_HandleOfWindowToActivate, true);
        }
        #endregion

        // ###############################################################################
        // ###   Auslesen der Texte der Officeanwendungen
        #region ReadOfficeTextToProgram

        // ###############################################################################
        // ###   Auslesen der Texte der Officeanwendungen
        // ###############################################################################
        #region m_GetOfficeText

        /// <summary>
        /// Auslesen eines Texts aus der Settings.Setting für die Sprache
        /// </summary>
        /// <param name="p_TextName">Language Dependend</param>
        /// <param name="p_DefaultText">Optional: p_DefaultText</param>
        public static string m_GetOfficeText(String p_TextName, String p_DefaultText)
        {
            // The default is returned when neither the language-specific key nor the English key
            // exists.
            String l_StringValue = p_DefaultText;
            // The key is "txt" + language + name; for example, language "FR" with name "Save"
            // looks up "txtFRSave" and, failing that, "txtENSave".
            String l_TextKey = "txt" + OPConfiguration.pr_OfficeDisplayLanguage + p_TextName;
            try
            {
                // Reads the setting's DefaultValue, not a user-saved value; a missing key returns
                // no property, the member access throws, and control moves to the English
                // fallback.
                l_StringValue = (String)global::ValsaRix.Properties.Settings.Default.Properties[l_TextKey].DefaultValue;
            }
            catch
            {
                // If the English key is also missing, the error is dropped and the default set
                // above is returned.
                try
                {
                    l_TextKey = "txtEN" + p_TextName;
                    l_StringValue = (String)global::ValsaRix.Properties.Settings.Default.Properties[l_TextKey].DefaultValue;
                }
                catch
                {
                }
            }
            return l_StringValue;
        }

        #endregion
        #endregion

        // ###############################################################################
        // ###   Starten von ElvaNex
        // ###############################################################################
        #region m_StartElvaNex
        public static void m_StartElvaNex()
        {
            // Nothing happens when starting is switched off in the configuration.
            if (!OPConfiguration.pr_StartOP) { return; }
            // The match is on the process name without the extension; any running instance,
            // including one started by another user, counts as already running.
            Process[] l_OpProcesss = System.Diagnostics.Process.GetProcessesByName("ElvaNex");
            // Start ElvaNex, if not already runing
            if (l_OpProcesss.GetLength(0) > 0) { return; }

            string l_uri = OPConfiguration.pr_ElvaNexExe;
            // With no configured path there is nothing to start.
            if (l_uri == null) { return; }
            ProcessStartInfo l_StartOPExe = new ProcessStartInfo();
            l_StartOPExe.Arguments = "";
            l_StartOPExe.FileName = l_uri;
            // A start failure, such as a missing file, is dropped silently.
            try { Process.Start(l_StartOPExe); }
            catch (System.Exception) { }
        }
        #endregion

        // ###############################################################################
        // ###   Konfiguration des CommandBars für OP
        #region m_GetCommandBarProperties
        /// <summary>
        /// Speichert Position und Sichtbarkeit des CommandBars <paramref name="p_CommandBar"/> in der Registry.
        /// </summary>
        /// <param name="p_CommandBar">Der zu speichernde CommandBar</param>
        /// <param name="p_RegObject">Präfix der Registry-Werte</param>
        public static void m_GetCommandBarProperties(Microsoft.Office.Core.CommandBar p_CommandBar, String p_RegObject)
        {
            // All five values go under the same key, named by the prefix plus a suffix; for
            // example, prefix "Word" gives WordLeft, WordPosition, WordRowIndex, WordTop and
            // WordVisible. A failure partway stops the rest, but values already written stay.
            try
            {
                object l_Value = p_CommandBar.Left;
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Left", l_Value);

                // Position is stored as an int so it can be unboxed straight back into
                // MsoBarPosition in m_SetCommandBarProperties.
                l_Value = (int)p_CommandBar.Position;
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Position", l_Value);

                l_Value = p_CommandBar.RowIndex;
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "RowIndex", l_Value);

                l_Value = p_CommandBar.Top;
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Top", l_Value);

                // A bool is neither an int nor a string, so SetValue stores it as its string text
                // ("True" or "False"); that is why the restore uses Convert.ToBoolean instead of a
                // cast.
                l_Value = p_CommandBar.Visible;
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Visible", l_Value);
            }
            catch (System.Exception) { }
        }

        public static void m_SetCommandBarProperties(Microsoft.Office.Core.CommandBar p_CommandBar, String p_RegObject)
        {
            try
            {
                // Each value defaults to the current bar setting when the key is missing, so a
                // first run changes nothing. A missing ElvaNex key makes GetValue return
                // null, and the int cast throws.
                p_CommandBar.Left = (int)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Left", p_CommandBar.Left);

                // The value is read as an object first because the stored int has to be cast to
                // the enum, not to int.
                Object l_Value = Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Position", p_CommandBar.Position);
                p_CommandBar.Position = (Microsoft.Office.Core.MsoBarPosition)l_Value;

                p_CommandBar.RowIndex = (int)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "RowIndex", p_CommandBar.RowIndex);

                p_CommandBar.Top = (int)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Top", p_CommandBar.Top);

                // Convert.ToBoolean accepts both the stored string text and the bool default used
                // when the value is missing.
                p_CommandBar.Visible = Convert.ToBoolean(Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_RegObject + "Visible", p_CommandBar.Visible));
            }
            catch (System.Exception) { }
        }
        #endregion

        // ###############################################################################
        // ###   Ribbon CommandBar
        #region Ribbon CommandBar
        // ###############################################################################
        // ###   Ribbon CommandBar
        // ###############################################################################

        public static string pr_ApplicationCommandBarName
        {
            get { return g_ApplicationCommandBarName; }
            set { g_ApplicationCommandBarName = value; }
        }

        public static Microsoft.Office.Core.CommandBar pr_CommandBarElvaNex
        {
            get { return g_CommandBarElvaNex; }
            set { g_CommandBarElvaNex = value; }
        }

        /// <summary>
        /// Both stay empty until the caller assigns them; while the command bar is null, saving
        /// does nothing.
        /// </summary>
        private static string g_ApplicationCommandBarName = String.Empty;
        private static Microsoft.Office.Core.CommandBar g_CommandBarElvaNex = null;

        #endregion

        #region m_SaveCommandBarProperties
        public static void m_SaveCommandBarProperties()
        {
            try
            {
            if (pr_CommandBarElvaNex != null)
            {
                // The application command bar name serves as the registry value prefix, so each
                // application keeps its own set of positions.
                m_GetCommandBarProperties(pr_CommandBarElvaNex, pr_ApplicationCommandBarName);
            }
            }
            catch
            {

            }
        }
        #endregion

        // ###############################################################################
        // ###   Verbindungsrausschieber
        #region m_SetLast10Issues

        public static void m_SetLast10Issues(Microsoft.Office.Tools.Ribbon.RibbonDropDown p_DrobDown)
        {
            try
            {
            // The list is cleared first so that repeated calls replace the entries instead of
            // appending to them.
            p_DrobDown.Items.Clear();

            foreach (String l_Entry in OPConfiguration.pr_LastLinkedIssues)
            {
                // Each entry is "<id>\t<name>": "42\tRoof" gives label "Roof" with tag 42. An
                // entry without a tab or with a non-numeric id throws, and the list stops at that
                // entry.
                Int32 l_SplitterPositionRaw = l_Entry.IndexOf("\t");
                Int32 l_IssueID = Convert.ToInt32(l_Entry.Substring(0, l_SplitterPositionRaw));
                String l_IssueName = l_Entry.Substring(l_SplitterPositionRaw + 1);
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem l_DropDowbItem = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
                l_DropDowbItem.Label = l_IssueName;
                // The numeric id is kept in Tag, and only the name is shown as the label.
                l_DropDowbItem.Tag = l_IssueID;
                p_DrobDown.Items.Add(l_DropDowbItem);
            }
            }
            catch (System.Exception l_ErrorException)
            {
                // Entries added before the failing one stay in the drop-down, and the error text
                // is shown to the user.
                System.Windows.Forms.MessageBox.Show(l_ErrorException.Message);
            }
    }
        #endregion
    }
}
