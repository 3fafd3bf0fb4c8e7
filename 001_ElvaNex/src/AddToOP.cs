/*
 * Collects a set of pending links and lets the user attach them to an issue chosen in an embedded
 * issue-selection control, to a recently linked issue, or to a new issue. m_Resume fills
 * glst_IssueLinksToAdd, rebuilds the link combo and button states, then shows and activates the
 * window. The buttons raise LinksAdded or LinksToNew with that list and call m_Suspend, which
 * clears it and either hides the form or, when pinned, keeps it open and empty. Most events from
 * the selection control are re-raised through the form's own events for the owner to handle, and
 * public m_ methods pass the owner's changes back into the control. A search swaps the selection
 * control for a search-result control in the same panel, and g_SearchResultIsShown decides which
 * of the two supplies the selected issue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SeriousBit.Licensing;
using ValsaRix;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Drawing.Drawing2D;

namespace ElvaNex
{
    public partial class AddToOP : ValsaRix.FormOP
    {
        #region Delegates

        /// <summary>
        /// Raised with the pending links and the chosen issue, from the OK button, from a
        /// recent-issue item, or forwarded from the selection control.
        /// </summary>
        public delegate void delegateLinksAdded(List<IssueLink> plst_IssueLinks, Issue pstr_Issue);
        public event delegateLinksAdded LinksAdded;

        /// <summary>
        /// Raised with the pending links and the selection control's selected folder ID when the
        /// user asks for a new issue to hold the links.
        /// </summary>
        public delegate void delegateLinksToNew(List<IssueLink> plst_IssueLinks, int p_FolderID);
        public event delegateLinksToNew LinksToNew;

        public delegate void delegateIssueRenamed(Issue pstr_Issue, string p_NewName);
        public event delegateIssueRenamed IssueRenamed;

        /// <summary>
        /// This event and the folder, archive, copy and move events below are re-raised unchanged
        /// from the matching events of the selection control, so the owner's handlers do the actual
        /// work.
        /// </summary>
        public delegate void delegateDeleteIssue(int p_IssueID);
        public event delegateDeleteIssue DeleteIssue;

        public delegate void delegateFolderRemove(string p_EventName, Folder pstr_Folder);
        public event delegateFolderRemove FolderRemove;

        public delegate void delegateFolderAdd(int p_ParentFolder);
        public event delegateFolderAdd FolderAdd;

        public delegate void delegateFolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName);
        public event delegateFolderRenamed FolderRenamed;

        public delegate void delegateArchiveFolder(Folder pstr_Folder);
        public event delegateArchiveFolder ArchiveFolder;

        public delegate void delegateDeArchiveFolder(Folder pstr_Folder);
        public event delegateDeArchiveFolder DeArchiveFolder;

        public delegate void delegateArchiveIssue(Issue pstr_Issue);
        public event delegateArchiveIssue ArchiveIssue;

        public delegate void delegateDeArchiveIssue(Issue pstr_Issue);
        public event delegateDeArchiveIssue DeArchiveIssue;

        public delegate void delegateIssueCopied(Issue pstr_Issue, int p_OldIssueID);
        public event delegateIssueCopied IssueCopied;

        public delegate void delegateIssueMoved(Issue pstr_Issue, int p_OldFolder);
        public event delegateIssueMoved IssueMoved;

        public delegate void delegateFolderCopied(Folder pstr_Folder, int p_OldFolder, int p_NewParentFolderID);
        public event delegateFolderCopied FolderCopied;

        public delegate void delegateFolderMoved(Folder pstr_Folder, int p_OldFolder);
        public event delegateFolderMoved FolderMoved;


        #endregion Delegates

        #region Properties

        /// <summary>
        /// Pin state is stored as a user setting under section "AddToOP", key "Pin", and is read
        /// again on every access; when the setting has never been stored it reads as false.
        /// </summary>
        private bool pr_Pin
        {
            get
            {
                bool lb_Found;
                bool lb_Pin = false;
                string lstr_Result;
                lstr_Result = ValsaRix.ValsaRix.GetUserSetting("AddToOP", "Pin", out lb_Found);
                if (lb_Found)
                {
                    // The setter writes the value with Convert.ToString, producing the "True" or
                    // "False" text that Convert.ToBoolean reads back here.
                    lb_Pin = Convert.ToBoolean(lstr_Result);
                }
                return lb_Pin;
            }
            set { ValsaRix.ValsaRix.SetUserSetting("AddToOP", "Pin", Convert.ToString(value)); }
        }

        /// <summary>
        /// Where the embedded selection control takes its issues from; m_MakeIssueSelection sets it
        /// to the local database when it creates the control.
        /// </summary>
        public enumIssueSource pr_IssueSource
        {
            get { return c_userControlIssueSelection.pr_IssueSource; }
        }

        #endregion

        #region Privates

        // the native API imports
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Created once in m_MakeIssueSelection and kept for the life of the form; while search
        /// results are shown it is only removed from the panel, not disposed, so its state survives
        /// the search.
        /// </summary>
        private UserControlIssueSelection c_userControlIssueSelection;
        /// <summary>
        /// Created on the first search and reused for every later one; its event handlers are
        /// attached only at that creation.
        /// </summary>
        private UserControlSearchResult c_userControlSearchResult;


        /// <summary>
        /// Replaced by a new timer on each activation; its tick handler retries Activate until this
        /// form is in the foreground or the retry limit is reached.
        /// </summary>
        private System.Windows.Forms.Timer g_TimerActivation;
        private Dictionary<int, IssueType> glst_IssueType;
        /// <summary>
        /// Links waiting to be attached. Filled by m_Resume and cleared by m_Suspend and
        /// m_RenameIssueAfterNew; its count decides the combo contents and whether any button is
        /// enabled.
        /// </summary>
        private List<IssueLink> glst_IssueLinksToAdd = new List<IssueLink>();

        /// <summary>
        /// Checked in the FormClosed handler; while it is false the form disposes itself after
        /// closing.
        /// </summary>
        private bool g_DontExit;

        /// <summary>
        /// Set by m_RenameIssueAfterNew so that the form suspends once the in-place rename ends,
        /// whether the name was changed or the rename was abandoned.
        /// </summary>
        private bool g_ExitAfterRenaming;

        /// <summary>
        /// True while the search-result control occupies the panel; pr_SelectedIssueID, m_Resume
        /// and the New button read it to know which control is showing.
        /// </summary>
        private bool g_SearchResultIsShown;
        private FormSearch g_FormSearch;

        #endregion

        #region Hide

        /// <summary>
        /// This method shows/"awakes" the AddToOP window with the given links.
        /// </summary>
        public void m_Resume(Dictionary<int, IssueLink> plst_IssueLinks)
        {
            // Recent issues are rebuilt first so the split button's list matches the current
            // configuration before the form appears.
            m_RefreshLastIssues();
            // A search left open from an earlier round is closed so the selection control is back
            // in the panel.
            if (g_SearchResultIsShown) m_SearchResultClose();

            // The new links replace any still pending. Only the dictionary's values are kept, in
            // its enumeration order; the keys are dropped.
            glst_IssueLinksToAdd.Clear();
            foreach (IssueLink lstr_Link in plst_IssueLinks.Values)
            {
                glst_IssueLinksToAdd.Add(lstr_Link);
            }
            m_SetListOfLinks();

            // m_Suspend turned ShowInTaskbar off before hiding, so it is switched back on before
            // Show.
            ShowInTaskbar = true;
            Show();
            m_ActivateMyself();
        }

        /// <summary>
        /// The combo only displays the pending links: one item per link, plus a summary item on top
        /// when there are several, or a single drag-and-drop hint when there are none. Index 0 is
        /// selected afterwards, so with two or more links the summary is what shows.
        /// </summary>
        private void m_SetListOfLinks()
        {
            c_comboBoxExListOfLinks.Items.Clear();

            // Ends up holding the type of the last link, and only that type names the summary. For
            // example, three links whose last one is of type File give "3 " followed by the text
            // looked up under "Files", since the enum value is turned into its name and "s" is
            // appended.
            enumLinkType l_Type = enumLinkType.File;
            foreach (IssueLink lstr_Link in glst_IssueLinksToAdd)
            {
                ComboItem las_Item = new ComboItem();
                las_Item.Image = ValsaRix.ValsaRix.pr_LinkTypeImage((enumLinkType)lstr_Link.LinkType);
                las_Item.Text = lstr_Link.Name;
                c_comboBoxExListOfLinks.Items.Add(las_Item);
                l_Type = (enumLinkType)lstr_Link.LinkType;
            }

            if (glst_IssueLinksToAdd.Count > 1)
            {
                ComboItem las_Item = new ComboItem();
                // The summary borrows the image of the first link's item, which is still at index
                // 0 because the insert happens on the next lines.
                las_Item.Image = ((ComboItem)c_comboBoxExListOfLinks.Items[0]).Image;
                las_Item.Text = (Convert.ToString(glst_IssueLinksToAdd.Count) + " " + ValsaRix.OP_Data.GetText("General", l_Type + "s"));
                c_comboBoxExListOfLinks.Items.Insert(0, las_Item);
            }

            // With no links the hint item ensures that index 0 exists for the SelectedIndex
            // assignment below.
            if (glst_IssueLinksToAdd.Count == 0)
            {
                ComboItem las_Item = new ComboItem();
                las_Item.Text = ValsaRix.OP_Data.GetText("General", "Drag&Drop");
                c_comboBoxExListOfLinks.Items.Add(las_Item);
            }
            c_comboBoxExListOfLinks.SelectedIndex = 0;

            m_ButtonEnabling();
        }

        /// <summary>
        /// Asks for the window to be brought forward, then starts a timer that keeps calling
        /// Activate in case the first request did not take effect.
        /// </summary>
        private void m_ActivateMyself()
        {
            FormMain.SwitchToThisWindow(Handle, true);

            g_TimerActivation = new System.Windows.Forms.Timer();
            g_TimerActivation.Interval = 100; // milliseconds
            g_TimerActivation.Tick += new System.EventHandler(e_TimerActivation_Tick);
            g_TimerActivation.Start();
        }

        private void e_TimerActivation_Tick(object sender, EventArgs e)
        {
            IntPtr l_ForegroundWindow = new IntPtr(FormMain.GetForegroundWindow());

            // The interval doubles as an attempt counter: it starts at 100 and grows by 1 per
            // retry, so Activate is tried at most ten times (at intervals 100 through 109) before
            // the tick with interval 110 stops the timer. It also stops as soon as this form is
            // the foreground window.
            if (l_ForegroundWindow != Handle && g_TimerActivation.Interval < 110)
            {
                g_TimerActivation.Interval = g_TimerActivation.Interval + 1;
                Activate();
            }
            else
            {
                g_TimerActivation.Stop();
            }
        }

        #endregion Hide

        /// <summary> 
        /// Konstruktor für AddToOP-Formular
        /// </summary>
        public AddToOP(Dictionary<int, IssueType> plst_IssueType)
        {
            // Builds the selection control, applies the stored appearance for its current view,
            // and if the pin is on shows the form right away with an empty list.
            InitializeComponent();

            // Null makes m_MakeIssueSelection create the control rather than reuse one.
            c_userControlIssueSelection = null;
            glst_IssueType = plst_IssueType;
            m_MakeIssueSelection();

            if (ValsaRix.OPConfiguration.pr_HoldOnForeground) TopMost = true;

            // Appearance is stored per selection view: the key is "AddToOP" followed by the view's
            // name, so each view keeps its own stored appearance.
            ValsaRix.ValsaRix.GetFormAppeareance(this, "AddToOP" + Convert.ToString(c_userControlIssueSelection.pr_SelectionView));
            c_userControlIssueSelection.m_ShowPin(pr_Pin);
            // A pinned form is resumed with no links, so it opens showing the drag-and-drop hint
            // with all four buttons disabled.
            if (pr_Pin)
            {
                m_Resume(new Dictionary<int, IssueLink>());
            }
        }


        #region Last linked issues

        /// <summary>
        /// The recent-issue dropdown is rebuilt only when the configuration keeps at least one
        /// recent issue; otherwise the old sub-items stay and m_ButtonEnabling disables the button.
        /// </summary>
        private void m_RefreshLastIssues()
        {
            if (ValsaRix.OPConfiguration.pr_NumberOfIssues > 0)
            {
                c_buttonXLast.SplitButton = true;
                m_SetLastLinkedIssuesButton(c_buttonXLast, new System.EventHandler(e_buttonXLast_Click));
            }

            m_ButtonEnabling();
        }

        /// <summary>
        /// With no pending links every button is off. With links, New and Cancel are on, OK needs a
        /// selected issue ID above zero from whichever control is showing, and Last needs a
        /// positive configured number of recent issues.
        /// </summary>
        private void m_ButtonEnabling()
        {
            if (glst_IssueLinksToAdd.Count == 0)
            {
                c_buttonXLast.Enabled = false;
                c_buttonXNew.Enabled = false;
                c_buttonXCancel.Enabled = false;
                c_buttonXOK.Enabled = false;
            }
            else
            {
                c_buttonXNew.Enabled = true;
                c_buttonXCancel.Enabled = true;
                if (pr_SelectedIssueID > 0)
                {
                    c_buttonXOK.Enabled = true;
                }
                else
                {
                    c_buttonXOK.Enabled = false;
                }

                if (ValsaRix.OPConfiguration.pr_NumberOfIssues > 0)
                {
                    c_buttonXLast.Enabled = true;
                }
                else
                {
                    c_buttonXLast.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Each recent entry holds the issue ID, a tab, then the name: the text before the first
        /// tab is parsed as the ID and the rest becomes the label, so "42\tInvoices" gives ID 42
        /// and label "Invoices". The caller supplies the split button and the click handler, and
        /// existing sub-items are removed first.
        /// </summary>
        public void m_SetLastLinkedIssuesButton(DevComponents.DotNetBar.ButtonX p_SplitButton, EventHandler p_EventHandler)
        {
            p_SplitButton.SubItems.Clear();
            int li_ButtonCounter = 0;
            foreach (string lstr_Item in ValsaRix.OPConfiguration.pr_LastLinkedIssues)
            {
                int li_Pos = lstr_Item.IndexOf("\t");
                int li_IssueID = Convert.ToInt32(lstr_Item.Substring(0, li_Pos));
                string lstr_IssueName = lstr_Item.Substring(li_Pos + 1);
                DevComponents.DotNetBar.ButtonItem lcls_Item = m_MakeIssueButtonItem(li_IssueID, lstr_IssueName, p_EventHandler, li_ButtonCounter);
                p_SplitButton.SubItems.Add(lcls_Item);
                li_ButtonCounter++;
            }
        }

        /// <summary>
        /// The issue ID goes into Tag, which e_buttonXLast_Click reads back with a cast to int; the
        /// running index gives names such as "IssueButton0", "IssueButton1".
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem m_MakeIssueButtonItem(int p_IssueID, string p_IssueName, EventHandler p_EventHandler, int p_Index)
        {
            DevComponents.DotNetBar.ButtonItem lcls_Item = new DevComponents.DotNetBar.ButtonItem();
            lcls_Item.Text = p_IssueName;
            lcls_Item.Name = "IssueButton" + Convert.ToString(p_Index);
            lcls_Item.Tag = p_IssueID;
            lcls_Item.Click += new System.EventHandler(p_EventHandler);

            return lcls_Item;
        }

        #endregion LastIssues

        #region Issue selecion

        /// <summary>
        /// The control is created only once, but the panel add and every subscription below run on
        /// each call; the constructor calls it once, and a second call would attach every handler
        /// again.
        /// </summary>
        private void m_MakeIssueSelection()
        {
            if (c_userControlIssueSelection == null)
            {
                c_userControlIssueSelection = new UserControlIssueSelection(enumParent.AddToOp);
                c_userControlIssueSelection.Dock = System.Windows.Forms.DockStyle.Fill;
                c_userControlIssueSelection.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                c_userControlIssueSelection.Name = "c_userControlIssueSelection";
                // The issue source is set before the folders and issues are loaded into the
                // control.
                c_userControlIssueSelection.pr_IssueSource = ValsaRix.enumIssueSource.LocalDatabase;
                c_userControlIssueSelection.m_ShowFoldersAndIssues(glst_IssueType);
            }

            c_panelExIssueSelection.Controls.Add(c_userControlIssueSelection);

            c_userControlIssueSelection.SelectionChanged += new UserControlIssueSelection.delegateSelectionChanged(e_UserControlIssueSelection_SelectionChanged);
            c_userControlIssueSelection.ViewChanged += new UserControlIssueSelection.delegateViewChanged(e_userControlIssueSelection_ViewChanged);
            c_userControlIssueSelection.NewIssue += new UserControlIssueSelection.delegateNewIssue(e_userControlIssueSelection_NewIssue);
            c_userControlIssueSelection.DeleteIssue += new UserControlIssueSelection.delegateDeleteIssue(e_userControlIssueSelection_DeleteIssue);
            c_userControlIssueSelection.FolderRemove += new UserControlIssueSelection.delegateFolderRemove(e_userControlIssueSelection_FolderAddRemove);
            c_userControlIssueSelection.FolderAdd += new UserControlIssueSelection.delegateFolderAdd(e_userControlIssueSelection_FolderAdd);
            c_userControlIssueSelection.FolderRenamed += new UserControlIssueSelection.delegateFolderRenamed(e_userControlIssueSelection_FolderRenamed);
            c_userControlIssueSelection.ArchiveFolder += new UserControlIssueSelection.delegateArchiveFolder(e_userControlIssueSelection_ArchiveFolder);
            c_userControlIssueSelection.DeArchiveFolder += new UserControlIssueSelection.delegateDeArchiveFolder(e_userControlIssueSelection_DeArchiveFolder);
            c_userControlIssueSelection.ArchiveIssue += new UserControlIssueSelection.delegateArchiveIssue(e_userControlIssueSelection_ArchiveIssue);
            c_userControlIssueSelection.DeArchiveIssue += new UserControlIssueSelection.delegateDeArchiveIssue(e_userControlIssueSelection_DeArchiveIssue);

            c_userControlIssueSelection.IssueCopied += new UserControlIssueSelection.delegateIssueCopied(e_userControlIssueSelection_IssueCopied);
            c_userControlIssueSelection.IssueMoved += new UserControlIssueSelection.delegateIssueMoved(e_userControlIssueSelection_IssueMoved);
            c_userControlIssueSelection.FolderCopied += new UserControlIssueSelection.delegateFolderCopied(e_userControlIssueSelection_FolderCopied);
            c_userControlIssueSelection.FolderMoved += new UserControlIssueSelection.delegateFolderMoved(e_userControlIssueSelection_FolderMoved);
            c_userControlIssueSelection.IssueRenamed += new UserControlIssueSelection.delegateIssueRenamed(e_userControlIssueSelection_IssueRenamed);
            c_userControlIssueSelection.Pinned += new UserControlIssueSelection.delegatePinned(e_userControlIssueSelection_Pinned);
            c_userControlIssueSelection.LinksAdded += new UserControlIssueSelection.delegateLinksAdded(e_userControlIssueSelection_LinksAdded);
            c_userControlIssueSelection.SearchFor += new UserControlIssueSelection.delegateSearchFor(e_userControlIssueSelection_SearchFor);
            c_userControlIssueSelection.NotRenamed += new UserControlIssueSelection.delegateNotRenamed(e_userControlIssueSelection_NotRenamed);
        }

        private void e_userControlIssueSelection_LinksAdded(List<IssueLink> plst_IssueLinks, Issue pstr_Issue)
        {
            LinksAdded(plst_IssueLinks, pstr_Issue);
        }

        /// <summary>
        /// The owner hears of the rename first; then, if this rename was the one started by
        /// m_RenameIssueAfterNew, the flag is reset and the form suspends.
        /// </summary>
        private void e_userControlIssueSelection_IssueRenamed(Issue pstr_Issue, string p_NewName)
        {
            if (IssueRenamed != null) IssueRenamed(pstr_Issue, p_NewName);
            if (g_ExitAfterRenaming)
            {
                g_ExitAfterRenaming = false;
                m_Suspend(false);
            }
        }

        /// <summary>
        /// An abandoned rename ends the new-issue flow the same way a completed one does.
        /// </summary>
        private void e_userControlIssueSelection_NotRenamed()
        {
            if (g_ExitAfterRenaming)
            {
                g_ExitAfterRenaming = false;
                m_Suspend(false);
            }
        }

        private void e_userControlIssueSelection_FolderMoved(Folder pstr_Folder, int p_OldFolder)
        {
            FolderMoved(pstr_Folder, p_OldFolder);
        }

        private void e_userControlIssueSelection_FolderCopied(Folder pstr_Folder, int p_OldFolder, int p_NewParentFolderID)
        {
            FolderCopied(pstr_Folder, p_OldFolder, p_NewParentFolderID);
        }

        private void e_userControlIssueSelection_IssueMoved(Issue pstr_Issue, int p_OldFolder)
        {
            IssueMoved(pstr_Issue, p_OldFolder);
        }

        private void e_userControlIssueSelection_IssueCopied(Issue pstr_Issue, int p_OldIssueID)
        {
            IssueCopied(pstr_Issue, p_OldIssueID);
        }
      
        private void e_userControlIssueSelection_DeArchiveIssue(Issue pstr_Issue)
        {
            DeArchiveIssue(pstr_Issue);
        }

        private void e_userControlIssueSelection_ArchiveIssue(Issue pstr_Issue)
        {
            ArchiveIssue(pstr_Issue);
        }


        private void e_userControlIssueSelection_DeArchiveFolder(Folder pstr_Folder)
        {
            DeArchiveFolder(pstr_Folder);
        }

        private void e_userControlIssueSelection_ArchiveFolder(Folder pstr_Folder)
        {
            ArchiveFolder(pstr_Folder);
        }

        private void e_userControlIssueSelection_FolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName)
        {
            FolderRenamed(pstr_Folder, p_OldName, p_NewName);
        }

        private void e_userControlIssueSelection_FolderAdd(int p_ParentFolder)
        {
            FolderAdd(p_ParentFolder);
        }

        private void e_userControlIssueSelection_FolderAddRemove(string p_EventName, Folder pstr_Folder)
        {
            FolderRemove(p_EventName, pstr_Folder);
        }

        /// <summary>
        /// The owner deletes the issue first; then the issue is looked up again by ID on the user
        /// connection to select its folder, and its item is removed from the control.
        /// </summary>
        private void e_userControlIssueSelection_DeleteIssue(int p_IssueID)
        {
            DeleteIssue(p_IssueID);
            c_userControlIssueSelection.m_SelectFolder(((Issue)OP_Data.SelectSingle<Issue>(p_IssueID, OP_Data.ConnOP_User)).FolderID);
            c_userControlIssueSelection.m_RemoveIssueItem(p_IssueID);
        }

        /// <summary>
        /// A new issue requested inside the control hands the pending links and the selected folder
        /// to LinksToNew and then always suspends, unlike the New button, whose suspend depends on
        /// configuration.
        /// </summary>
        private void e_userControlIssueSelection_NewIssue()
        {
            if (LinksToNew != null) LinksToNew(glst_IssueLinksToAdd, c_userControlIssueSelection.pr_SelectedFolder);
            m_Suspend(false);
        }

        /// <summary>
        /// The appearance of the view being left is stored under that view's key before the new
        /// view's stored appearance is applied, so switching back restores each view's own state.
        /// </summary>
        private void e_userControlIssueSelection_ViewChanged(ValsaRix.enumSelectionView p_OldSelectionView)
        {
            ValsaRix.ValsaRix.SaveFormAppeareance(this, "AddToOP" + Convert.ToString(p_OldSelectionView));
            ValsaRix.ValsaRix.GetFormAppeareance(this, "AddToOP" + Convert.ToString(c_userControlIssueSelection.pr_SelectionView));
        }

        /// <summary>
        /// A selection change only affects whether OK is enabled.
        /// </summary>
        private void e_UserControlIssueSelection_SelectionChanged(int p_IssueID)
        {
            m_ButtonEnabling();
        }

        #endregion Issue selection


        /// <summary>
        /// While search results show, the search control's selected issue is used; otherwise the
        /// last ID enumerated from the selection control's selected issues wins, so selected IDs 5
        /// then 9 yield 9. Zero means nothing is selected.
        /// </summary>
        private int pr_SelectedIssueID
        {
            get
            {
                int li_SelectedIssue = 0;
                if (g_SearchResultIsShown)
                {
                    li_SelectedIssue = c_userControlSearchResult.pr_SelectedIssue;
                }
                else
                {
                    foreach (int li_ID in c_userControlIssueSelection.pr_SelectedIssues)
                    {
                        li_SelectedIssue = li_ID;
                    }
                }
                return li_SelectedIssue;
            }
        }

        /// <summary>
        /// With this subroutine the size of the form and it's controls can be corrected, without important deterioration.
        /// </summary>
        private void e_AddToOP_SizeChanged(object sender, EventArgs e)
        {
            // Each button is a quarter of the panel width minus 15, capped at 80; the rest is
            // split into three gaps capped at 50, and any surplus shifts the first three buttons
            // right while OK stays flush with the panel's right edge. Panel width 800 gives width
            // 80 and gap 160, so the shift is (160 - 50) * 3 = 330: Last at X+330, New at X+460,
            // Cancel at X+590, OK at X+720.
            int li_Width = c_panelExIssueSelection.Width / 4 - 15;
            if (li_Width > 80) li_Width = 80;
            if (Convert.ToInt32(c_buttonXLast.Width) != li_Width)
            {
                c_buttonXLast.Width = li_Width; c_buttonXCancel.Width = li_Width; c_buttonXNew.Width = li_Width; c_buttonXOK.Width = li_Width;
            }
            int li_Space = (c_panelExIssueSelection.Width - (li_Width * 4)) / 3;
            int li_AdditionalLeft = 0;
            if (li_Space > 50)
            {
                li_AdditionalLeft = (li_Space - 50) * 3;
                li_Space = 50;
            }
            int li_Left = c_panelExIssueSelection.Location.X + li_AdditionalLeft;
            // The buttons sit 15 pixels below the panel's bottom edge.
            int li_Bottom = c_panelExIssueSelection.Location.Y + c_panelExIssueSelection.Height + 15;
            c_buttonXLast.Location = new System.Drawing.Point(li_Left, li_Bottom);

            c_buttonXNew.Location = new System.Drawing.Point(li_Left + li_Width + li_Space, li_Bottom);
            c_buttonXCancel.Location = new System.Drawing.Point(li_Left + 2 * li_Width + 2 * li_Space, li_Bottom);
            c_buttonXOK.Location = new System.Drawing.Point(c_panelExIssueSelection.Location.X + c_panelExIssueSelection.Width - li_Width, li_Bottom);
        }

        #region Finishing
        #region Public methods

        /// <summary>
        /// Always drops the pending links. On a soft suspend with the pin on, the form stays
        /// visible showing the drag-and-drop hint; a hard suspend, or no pin, hides the form and
        /// removes it from the taskbar.
        /// </summary>
        public void m_Suspend(bool l_CloseHard)
        {
            glst_IssueLinksToAdd.Clear();
            if (!l_CloseHard && pr_Pin)
            {
                m_SetListOfLinks();
            }
            else
            {
                // Taken out of the task bar first: that makes a new window, which Mono would show again after Hide.
                ShowInTaskbar = false;
                Hide();
            }
        }

        /// <summary>
        /// Column settings are saved before the selection control is disposed, and the form itself
        /// is disposed last.
        /// </summary>
        public void m_Dispose()
        {
            c_userControlIssueSelection.m_SaveColumnProperties();
            c_userControlIssueSelection.m_Dispose();

            Dispose();
        }

        #endregion Public methods

        /// <summary> 
        /// Das AddToOP-Formular wird geschlossen.
        /// </summary>
        private void e_AddToOP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stored under the key of the view that is current at closing time.
            ValsaRix.ValsaRix.SaveFormAppeareance(this, "AddToOP" + Convert.ToString(c_userControlIssueSelection.pr_SelectionView));
            if (!g_DontExit)
            {
                Dispose();
            }
        }


        #endregion

        #region Buttons
        /// <summary>
        /// Clicking the main part of the split button opens its dropdown at the button's location.
        /// </summary>
        private void e_buttonXAdvanced_Click(object sender, EventArgs e)
        {
            c_buttonXLast.Popup(c_buttonXLast.Location);
        }

        /// <summary>
        /// The sender is a recent-issue item whose Tag holds the issue ID. The issue is loaded by
        /// that ID and links are attached only when a nonzero ID comes back, but the form suspends
        /// either way.
        /// </summary>
        private void e_buttonXLast_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem lcls_Item = (DevComponents.DotNetBar.ButtonItem)sender;
            int lcls_IssueID = (int)lcls_Item.Tag;
            Issue lstr_Issue = (Issue)OP_Data.SelectSingle<Issue>("ID = " + Convert.ToString(lcls_IssueID), OP_Data.ConnOP_User);
            if (lstr_Issue.ID != 0)
            {
                LinksAdded(glst_IssueLinksToAdd, lstr_Issue);
            }
            m_Suspend(false);
        }

        /// <summary>
        /// Same flow as a recent-issue item, using the currently selected issue; with nothing
        /// selected the click does nothing and the form stays open.
        /// </summary>
        private void e_buttonXOK_Click(object sender, EventArgs e)
        {
            int li_SelectedIssueID = pr_SelectedIssueID;
            if (li_SelectedIssueID == 0) return;

            Issue lstr_Issue = (Issue)OP_Data.SelectSingle<Issue>("ID = " + Convert.ToString(li_SelectedIssueID), OP_Data.ConnOP_User);
            if (lstr_Issue.ID != 0)
            {
                LinksAdded(glst_IssueLinksToAdd, lstr_Issue);
            }
            m_Suspend(false);
        }

        private void e_buttonXCancel_Click(object sender, EventArgs e)
        {
            m_Suspend(false);
        }

        /// <summary>
        /// Any search is closed first so the selection control is back in the panel. The form
        /// suspends only when the configuration asks for a form change; otherwise the links stay
        /// pending.
        /// </summary>
        private void e_buttonXNew_Click(object sender, EventArgs e)
        {
            if (g_SearchResultIsShown) m_SearchResultClose();
            if (LinksToNew != null) LinksToNew(glst_IssueLinksToAdd, c_userControlIssueSelection.pr_SelectedFolder);
            if (ValsaRix.OPConfiguration.pr_ChangeFormOnNew) m_Suspend(false);
        }

        private void e_buttonXPin_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the new pin state; unpinning while no links are pending hides the form at once.
        /// </summary>
        private void e_userControlIssueSelection_Pinned(bool p_Pinned)
        {
            pr_Pin = p_Pinned;
            if (glst_IssueLinksToAdd.Count == 0 && !pr_Pin)
            {
                m_Suspend(false);
            }

        }

        /// <summary>
        /// After any pick the combo returns to its first item, since it only displays the pending
        /// links.
        /// </summary>
        private void e_comboBoxExListOfLinks_DropDownClosed(object sender, EventArgs e)
        {
            c_comboBoxExListOfLinks.SelectedIndex = 0;
        }

        #endregion

        #region Renaming after new
        /// <summary>
        /// Clearing the links turns every button off through m_ButtonEnabling, and OK is then
        /// switched back on explicitly. The flag makes the rename handlers suspend the form when
        /// the rename ends, and the new issue is marked for selection before the rename starts.
        /// </summary>
        public void m_RenameIssueAfterNew(Issue pstr_Issue)
        {
            glst_IssueLinksToAdd.Clear();

            m_ButtonEnabling();
            c_buttonXOK.Enabled = true;

            g_ExitAfterRenaming = true;
            c_userControlIssueSelection.pr_NewIssueToSelect = pstr_Issue.ID;
            c_userControlIssueSelection.m_RenameIssueAfterNew(pstr_Issue);
        }

        #endregion

        #region other methode

        /// <summary>
        /// This method and the others in this region pass changes made by the owner straight
        /// through to the selection control.
        /// </summary>
        public void m_AddNewFolder(Folder pstr_Folder, bool p_RenameFolder)
        {
            c_userControlIssueSelection.m_AddNewFolder(pstr_Folder, p_RenameFolder);
        }

        public void m_RenameFolder(Folder pstr_Folder, string p_NewName)
        {
            c_userControlIssueSelection.m_RenameFolder(pstr_Folder, p_NewName);
        }

        public void m_ShowFolder(Folder pstr_Folder)
        {
            c_userControlIssueSelection.m_ShowFolder(pstr_Folder);
        }

        public void m_RemoveFolderFromControl(int p_FolderID)
        {
            c_userControlIssueSelection.m_RemoveFolderFromControl(p_FolderID);
        }

        public void m_SelectFolder(int p_FolderID)
        {
            c_userControlIssueSelection.m_SelectFolder(p_FolderID);
        }

        public void m_RemoveIssueItem(int p_IssueID)
        {
            c_userControlIssueSelection.m_RemoveIssueItem(p_IssueID);
        }

        public void m_AddIssueItem(Issue pstr_Issue)
        {
            c_userControlIssueSelection.m_AddIssueItem(pstr_Issue);
        }

        /// <summary>
        /// A close by the user is turned into a hard suspend and cancelled, so the form is hidden
        /// rather than destroyed even when pinned; other close reasons go ahead.
        /// </summary>
        private void e_AddToOP_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                m_Suspend(true);

                e.Cancel = true;
            }
        }

        public void m_RenameIssue(Issue pstr_Issue)
        {
            c_userControlIssueSelection.m_RenameIssueItem(pstr_Issue);
        }

        public void m_ChangeIssueImage(Issue pstr_Issue)
        {
            c_userControlIssueSelection.m_ChangeIssueImage(pstr_Issue);
        }
        #endregion

        #region Search

        private void e_userControlIssueSelection_SearchFor(string p_SearchPattern)
        {
            m_Search(p_SearchPattern);
        }

        /// <summary>
        /// The result control is created and wired on the first search only. Each search swaps it
        /// into the panel, builds a FormSearch with the pattern and that control, and rechecks the
        /// buttons so OK follows the search selection.
        /// </summary>
        private void m_Search(string p_SearchPattern)
        {
            if (c_userControlSearchResult == null)
            {
                c_userControlSearchResult = new UserControlSearchResult();
                c_userControlSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
                c_userControlSearchResult.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                c_userControlSearchResult.Name = "c_UserControlSearchResult";
                c_userControlSearchResult.Close += new UserControlSearchResult.delegateClose(e_userControlSearchResult_Close);
                c_userControlSearchResult.SearchFor += new UserControlSearchResult.delegateSearchFor(e_userControlSearchResult_SearchFor);
                c_userControlSearchResult.IssueSelected += new UserControlSearchResult.delegateIssueSelected(e_userControlSearchResult_IssueSelected);
                c_userControlSearchResult.IssueDeSelected += new UserControlSearchResult.delegateIssueDeselected(e_userControlSearchResult_IssueDeSelected);
                c_userControlSearchResult.FolderSelected += new UserControlSearchResult.delegateFolderSelected(e_userControlSearchResult_FolderSelected);
            }
            c_panelExIssueSelection.Controls.Remove(c_userControlIssueSelection);
            c_panelExIssueSelection.Controls.Add(c_userControlSearchResult);

            g_FormSearch = new FormSearch(p_SearchPattern, c_userControlSearchResult);
            g_FormSearch.Disposed += new EventHandler(e_FormSearch_Disposed);
            g_SearchResultIsShown = true;
            m_ButtonEnabling();
        }

        private void e_userControlSearchResult_FolderSelected(int p_FolderID)
        {
            c_userControlIssueSelection.m_SelectFolder(p_FolderID);
        }

        private void e_userControlSearchResult_IssueDeSelected()
        {
            m_ButtonEnabling();
        }

        /// <summary>
        /// The issue picked in the results is also selected in the selection control, so it is
        /// still current after the search is closed.
        /// </summary>
        private void e_userControlSearchResult_IssueSelected(int p_IssueID)
        {
            m_ButtonEnabling();
            c_userControlIssueSelection.m_SelectIssue(p_IssueID);
        }

        /// <summary>
        /// A new search started from the results builds another FormSearch for the same result
        /// control; the panel already shows it, so no swap is needed.
        /// </summary>
        private void e_userControlSearchResult_SearchFor(string p_SearchPattern)
        {
            g_FormSearch = new FormSearch(p_SearchPattern, c_userControlSearchResult);
            g_FormSearch.Disposed += new EventHandler(e_FormSearch_Disposed);
            g_SearchResultIsShown = true;
        }

        private void e_userControlSearchResult_Close()
        {
            m_SearchResultClose();
        }

        /// <summary>
        /// Puts the selection control back and rechecks the buttons, since OK now follows that
        /// control's selection.
        /// </summary>
        private void m_SearchResultClose()
        {
            c_panelExIssueSelection.Controls.Remove(c_userControlSearchResult);
            c_panelExIssueSelection.Controls.Add(c_userControlIssueSelection);
            g_SearchResultIsShown = false;
            m_ButtonEnabling();
        }

        /// <summary>
        /// Drops the reference once the search form is disposed.
        /// </summary>
        private void e_FormSearch_Disposed(object sender, EventArgs e)
        {
            g_FormSearch = null;
        }

        private void AddToOP_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
    }
}
