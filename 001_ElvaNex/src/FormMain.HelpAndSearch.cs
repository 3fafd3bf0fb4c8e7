/*
 * Handles the main ribbon window's help, support, about and search commands. Help requests look
 * for a language-specific CHM file in the working directory. When it is missing, they fall back to
 * a stored user setting, the online help page or a download dialog, and that dialog's events route
 * back into the same help methods. Search requests switch the issue-selection bar to the search
 * container and remember the container shown before, so closing the result panel can restore it. A
 * single FormSearch instance lives in c_FormSearch, and it is reused or replaced, then cleared to
 * null by its close or dispose handlers.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Linq;
using ValsaRix;




namespace ElvaNex
{
    public partial class FormMain : FormOPRibbon
    {

        #region Enums

        private enum enumIssueSelectionType { IssueSelection, TaskBar };
        private enum enumPresentationState { Issue, Folder };
        private enum enumRenameFolderAt { NoWhere, IssueSelection, AddToOp, FolderSelection };

        #endregion


        #region Zugriff Userhilfe Dateien

        /// <summary>
        /// Shows the local CHM help for the current display language, e.g. "ElvaNex_DE.chm"
        /// in the working directory. When the file is missing, only a caller that allows it is
        /// offered online help or the download; after a finished download the method is called with
        /// false so a failed download cannot loop back into the dialog.
        /// </summary>
        private static void m_ShowHelp(bool p_AskForDownload)
        {
            string Path = OPConfiguration.pr_WorkingDirectory + "ElvaNex" + "_" + OPConfiguration.pr_DisplayLanguage + ".chm";
            bool HelpFileExists = File.Exists(Path);
            if (HelpFileExists)
            {
                // A null parent passes no owner control to the help viewer.
                Help.ShowHelp(null, Path);
            }
            else
            {
                if (p_AskForDownload)
                {
                    m_CheckOnlineHelp();
                }
            }

        }

        /// <summary>
        /// A stored "UseOnlineHelp" setting decides without asking: true opens the online help and
        /// false does nothing. Only when no setting is stored is the download dialog shown. The
        /// stored text must parse as a boolean, such as "True" or "false", for Convert.ToBoolean.
        /// </summary>
        private static void m_CheckOnlineHelp()
        {
            bool UseOnlineHelpSettingFound;
            string UserSetting = ValsaRix.ValsaRix.GetUserSetting("System", "UseOnlineHelp", out UseOnlineHelpSettingFound);

            if (UseOnlineHelpSettingFound)
            {
                if (Convert.ToBoolean(UserSetting))
                {
                    m_ShowHelpOnline();
                }
            }
            else
            {
                m_CallHelpDownloadForm();
            }
        }

        /// <summary>
        /// The dialog is shown modeless, so this method returns at once. Its two events call the
        /// static handlers below, which reuse m_ShowHelpOnline and m_ShowHelp.
        /// </summary>
        private static void m_CallHelpDownloadForm()
        {
            FormHelpDownload OFormHelpDownload = new FormHelpDownload();
            OFormHelpDownload.DownloadDone +=new FormHelpDownload.delegateDownloadDone(e_FormHelpDownload_DownloadDone);
            OFormHelpDownload.OnlineHelpChosen += new FormHelpDownload.delegateOnlineHelpChosen(e_FormHelpDownload_OnlineHelpChosen);
            OFormHelpDownload.Show();
        }

        static void e_FormHelpDownload_OnlineHelpChosen()
        {
            m_ShowHelpOnline();
        }

        static void e_FormHelpDownload_DownloadDone()
        {
            m_ShowHelp(false);
        }

        #endregion


        #region Hilfe - About

        private void e_buttonItemAbout_Click(object sender, EventArgs e)
        {
            FormInfo OFormAbout = new FormInfo();
            OFormAbout.Show();

        }

        #endregion


        #region Events

        /// <summary>
        /// The start button is enabled only while the main window is active, and the Deactivate
        /// handler below disables it again.
        /// </summary>
        private void e_FormMain_Activated(object sender, EventArgs e)
        {
            c_office2007StartButton.Enabled = true;
        }

        private void e_FormMain_Deactivate(object sender, EventArgs e)
        {
            c_office2007StartButton.Enabled = false;

        }

        #endregion


        #region Bar Add To OP

        private void e_buttonItemImportOutlook_Click(object sender, EventArgs e)
        {
            m_Import(FormImport.enumImportSource.Outlook);
        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {

        }

        #endregion


        #region Office2007StartButton

        /// <summary>
        /// Each style menu item carries its style as an integer in Tag. That value is saved as the
        /// "Style" user setting and cast to eStyle for the style manager, so Tag must convert with
        /// Convert.ToInt32 to a value matching an eStyle member.
        /// </summary>
        private void c_buttonItemStyle_Click(object sender, EventArgs e)
        {
            ButtonItem ButtonItemStyle = (ButtonItem)sender;
            ValsaRix.ValsaRix.SetUserSetting("System", "Style", Convert.ToInt32(ButtonItemStyle.Tag));
            c_styleManager.ManagerStyle = (eStyle)Convert.ToInt32(ButtonItemStyle.Tag);
        }

        #endregion


        #region Shown - Splash schliessen

        /// <summary>
        /// Shown is raised only the first time the form is displayed, so the splash screen is
        /// closed exactly once.
        /// </summary>
        private void e_FormMain_Shown(object sender, EventArgs e)
        {
            Program.SplashScreen.Close();
        }


        #endregion


        #region Button Info

        private void e_buttonItemInfo_Click(object sender, EventArgs e)
        {
            FormInfo OFormInfo = new FormInfo();
            OFormInfo.Show();
        }

        #endregion


        #region Hilfe


        /// <summary>
        /// When the file exists, m_ShowHelp(true) opens it. When it is missing, the download dialog
        /// opens directly, skipping the stored UseOnlineHelp setting that m_CheckOnlineHelp would
        /// consult.
        /// </summary>
        private void e_buttonItemOfflineHelp_Click(object sender, EventArgs e)
        {

            string Path = OPConfiguration.pr_WorkingDirectory + "ElvaNex" + "_" + OPConfiguration.pr_DisplayLanguage + ".chm";
            bool HelpFileExists = File.Exists(Path);
            if (HelpFileExists)
            {
                m_ShowHelp(true);
            }
            else
            {
                m_CallHelpDownloadForm();
            }


        }

        private void e_buttonItemOnlineHelp_Click(object sender, EventArgs e)
        {
            m_ShowHelpOnline();
        }

        /// <summary>
        /// Only the display language "DE" maps to the German pages, and every other language uses
        /// the English ones. For "DE" the link is pr_URLElvaNex followed by
        /// "helpfiles/online-help/german/application.htm". ErrorHandling is passed by ref, but its
        /// value after the call is not read here.
        /// </summary>
        static void m_ShowHelpOnline()
        {
            enumOpenErrorHandling ErrorHandling = enumOpenErrorHandling.ShowErrorMsg;
            string Language = "english";
            if (OPConfiguration.pr_DisplayLanguage == "DE")
            {
                Language = "german";
            }
            ValsaRix.ValsaRix.m_OpenLink(OPConfiguration.pr_URLElvaNex + "helpfiles/online-help/" + Language + "/application.htm", ref ErrorHandling);
        }

        #endregion


        #region Support

        /// <summary>
        /// Creates an Outlook mail through COM interop. p_MessageType selects text keys by prefix:
        /// "Support" reads "SupportMessageSubject" and "SupportMessageBody" from the "General"
        /// group, and "DRQ" reads the DRQ keys. The subject gets the product name and version
        /// appended. Display(false) opens the mail non-modally for the user to edit, and nothing is
        /// sent by this code.
        /// </summary>
        private void m_SendSupportMessage(string p_MessageType)
        {
            Microsoft.Office.Interop.Outlook.Application AppOutLook = new Microsoft.Office.Interop.Outlook.ApplicationClass();
            Microsoft.Office.Interop.Outlook.MailItem NewMail = (Microsoft.Office.Interop.Outlook.MailItem)AppOutLook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            NewMail.To = "support@product-support.example";
            NewMail.Subject = OP_Data.GetText("General", p_MessageType + "MessageSubject") + " " + Application.ProductName + " Version " + Application.ProductVersion;
            NewMail.Body = OP_Data.GetText("General", p_MessageType + "MessageBody");

            ((Microsoft.Office.Interop.Outlook._MailItem)NewMail).Display(false);
        }

        private void e_buttonItemSupport_Click(object sender, EventArgs e)
        {
            m_SendSupportMessage("Support");
        }

        private void e_buttonItemDRQ_Click(object sender, EventArgs e)
        {
            m_SendSupportMessage("DRQ");
        }

        #endregion


        #region Search

        private void c_ButtonItemSearchInAll_Click(object sender, EventArgs e)
        {
            m_Search(enumSearchType.All, 0);
        }

        /// <summary>
        /// Disposes the closed window and clears the field, so the next m_Search builds a new one
        /// instead of touching a disposed form.
        /// </summary>
        private void e_FormSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            c_FormSearch.Dispose();
            c_FormSearch = null;
        }


        #endregion


        #region UI Design



        private void e_comboBoxItemLanguage_Click(object sender, EventArgs e)
        {

        }


        #endregion



        /// <summary>
        /// Reuses an open search window by re-initializing it with the new type and ID, or creates
        /// one bound to the shared result control. The window may close itself when the target
        /// folder or issue is missing.
        /// </summary>
        private void m_Search(enumSearchType p_SearchType, int p_ID)
        {
            m_SelectSearchContainer();

            // In the reuse case, closing raises FormClosed, whose handler sets c_FormSearch to
            // null, so the field is checked again after m_Initialize.
            if (c_FormSearch != null)
            {
                c_FormSearch.m_Initialize(p_SearchType, p_ID);
                // m_Initialize closes the window when the folder or issue is missing.
                if (c_FormSearch != null) c_FormSearch.Activate();
            }
            else
            {
                c_FormSearch = new FormSearch(p_SearchType, p_ID, c_UserControlSearchResult);
                // A close inside the constructor happens before this handler is attached, so the
                // field is not cleared by it; that is why IsDisposed is tested next.
                c_FormSearch.FormClosed += new FormClosedEventHandler(e_FormSearch_FormClosed);
                // Closed (disposed) by its constructor when the folder or issue is missing.
                if (c_FormSearch.IsDisposed) c_FormSearch = null;
                else c_FormSearch.Show();
            }
        }

        /// <summary>
        /// The current container is remembered only when it is not already the search container.
        /// Repeated searches therefore keep the container shown before the first search, which
        /// e_UserControlSearchResult_Close restores.
        /// </summary>
        private void m_SelectSearchContainer()
        {
            if (c_barIssueSelection.SelectedDockContainerItem != c_dockContainerItemSearch)
            {
                c_LastSelectedDockContainerItem = c_barIssueSelection.SelectedDockContainerItem;
            }

            c_barIssueSelection.SelectedDockContainerItem = c_dockContainerItemSearch;

        }

        private void c_buttonItemSearchInDirectory_Click(object sender, EventArgs e)
        {
            // Scopes the search to the folder currently selected in the issue selection control.
            m_Search(enumSearchType.Directory, c_userControlIssueSelection.pr_SelectedFolder);
        }

        private void e_buttonItemSearchInIssue_Click(object sender, EventArgs e)
        {
            // Scopes the search to the ID of the issue held in gstr_Issue.
            m_Search(enumSearchType.Issue, gstr_Issue.ID);
        }

        private void e_AddToOp_SearchFor(string p_SearchPattern)
        {
            m_SearchForIssue(p_SearchPattern);
        }

        /// <summary>
        /// Pattern searches always replace an open search window rather than reuse it. The new
        /// window gets a Disposed handler, not FormClosed, and is not shown here.
        /// </summary>
        private void m_SearchForIssue(string p_SearchPattern)
        {
            m_SelectSearchContainer();

            if (c_FormSearch != null)
            {
                // Disposing may already clear the field through e_FormSearch_Disposed; setting
                // null afterwards keeps the field consistent either way.
                c_FormSearch.Dispose();
                c_FormSearch = null;
            }

            c_FormSearch = new FormSearch(p_SearchPattern, c_UserControlSearchResult);
            c_FormSearch.Disposed += new EventHandler(e_FormSearch_Disposed);
     
        }

        private void e_FormSearch_Disposed(object sender, System.EventArgs e)
        {
            c_FormSearch = null;
        }

        private void e_userControlIssueSelection_SearchFor(string p_SearchPattern)
        {
            m_SearchForIssue(p_SearchPattern);
        }

        private void e_UserControlSearchResult_SearchFor(string p_SearchPattern)
        {
            m_SearchForIssue(p_SearchPattern);
        }

        /// <summary>
        /// Returns the bar to the container remembered by m_SelectSearchContainer, or to the issue
        /// selection container when none was remembered.
        /// </summary>
        private void e_UserControlSearchResult_Close()
        {
            if (c_LastSelectedDockContainerItem != null)
            {
                c_barIssueSelection.SelectedDockContainerItem = c_LastSelectedDockContainerItem;
            }
            else
            {
                c_barIssueSelection.SelectedDockContainerItem = c_dockContainerItemIssueSelection;
            }
       
        }

        private void e_UserControlSearchResult_IssueSelected(int p_IssueID)
        {
            m_SelectIssue(p_IssueID);
      
        }

        private void e_UserControlSearchResult_FolderSelected(int p_FolderID)
        {
            // After the main view selects the folder, the issue selection control is updated
            // through its no-event method so both show the same folder.
            m_SelectFolder(p_FolderID);
            c_userControlIssueSelection.m_SelectFolderWithoutEvent(p_FolderID);
        }

        private void e_UserControlSearchResult_LinkSelected(int p_IssueLinkID)
        {
            // Loads the link by ID from the user connection. A result with ID 0 is treated as not
            // found, and nothing is shown.
            ValsaRix.IssueLink ThisLink = (ValsaRix.IssueLink)ValsaRix.OP_Data.SelectSingle<ValsaRix.IssueLink>(p_IssueLinkID, ValsaRix.OP_Data.ConnOP_User);
            
            if (ThisLink.ID != 0)
            {
                m_ShowLink(ThisLink);
            }
        }



        private void e_panelDockContainer_VisibleChanged(object sender, EventArgs e)
        {
            // Button states are recomputed whenever a dock panel is shown or hidden.
            m_SetButtonState();
        }

    }
}
