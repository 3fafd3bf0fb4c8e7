/*
 * Builds and runs the main window: the constructor creates the issue-selection and search-result
 * controls, assigns the issue types, runs InitializeComponent, wires every child-control event in
 * m_Initialization, and only then shows the form, depending on the working mode and the activation
 * check. The event handlers react to the issue tree, the task bar and the add-to window
 * (c_AddToOp). They record an undo entry, write to the data layer, and mirror the change into
 * c_AddToOp when that window exists. State shared across methods includes gstr_Issue (the shown
 * issue), g_IssueTypeID, g_FolderShown, and g_IgnoreSelection, which blocks re-entrant folder
 * selection. New issues pass down the m_NewIssue overloads from folder, to issue type, to
 * creation; when the type is not fixed, a popup asks the user for it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;

using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;

using Microsoft.Win32;
using DevComponents.DotNetBar;
using ValsaRix;
using System.Configuration.Install;
using System.Management;

namespace ElvaNex
{
	public partial class FormMain : FormOPRibbon
	{
		/// <summary>
		/// Derived only from whether the issue-selection dock panel is visible; any other state
		/// counts as the task bar.
		/// </summary>
		private enumIssueSelectionType pr_IssueSelectionType
		{
			get
			{
				if (c_panelDockContainerIssueSelection.Visible)
				{
					return enumIssueSelectionType.IssueSelection;
				}
				else
				{
					return enumIssueSelectionType.TaskBar;
				}
			}
		}

        /// <summary>
        /// Order matters: the issue types must be assigned before m_MakeIssueSelection, because it
        /// fills the tree from glst_IssueType. The two user controls are built before
        /// InitializeComponent and are attached to their dock panels later, in m_Initialization.
        /// </summary>
        public FormMain(OP_Data p_OPSystem, Dictionary<int, IssueType> plst_IssueType,
                         string p_WorkingMode)
		{
            ValsaRix.ValsaRix.m_InitImages();
			g_WorkingMode = p_WorkingMode;
            // The same dictionary is stored on the form and on the static ValsaRix class, so both
            // work from one set of issue types.
            glst_IssueType = plst_IssueType;
            ValsaRix.ValsaRix.glst_IssueType = plst_IssueType;

            m_MakeIssueSelection();
            m_MakeSearchResultPanel();

            OPControl.OPSystem = p_OPSystem;
            // Kept hidden during setup; only the "active" branch below makes the form visible.
            this.Visible = false;

			InitializeComponent();
			// Runs after InitializeComponent, because the stored settings are applied to controls
			// that exist only from then on.
			OPControlSettings.m_SetControlItems(this.Name, this);
            pr_TextShown = true;

			m_Initialization();
            m_FormMain_Load();
            m_AddToOPStart();

			// Only the exact string "active" shows the form; any other value, including a
			// different casing, shows the message and leaves the form hidden.
			if (p_WorkingMode == "active")
            {
				ShowInTaskbar = true;
				Visible = true;
			}
            else
            {
				MessageBox.Show("ElvaNex ist im Sleep Modus");
			}

			// Short-circuit order matters: glst_IssueType is indexed only when an issue is shown,
			// so no lookup happens for g_IssueTypeID while gstr_Issue.ID is 0.
			if (gstr_Issue.ID != 0 && glst_IssueType[g_IssueTypeID].NoteField)
            {
				m_ShowNoteFieldContent();
			}

			// If the search tab is the selected one at startup, the issue tree tab is selected
			// instead.
			if (c_barIssueSelection.SelectedDockContainerItem == c_dockContainerItemSearch)
            {
				c_barIssueSelection.SelectedDockContainerItem = c_dockContainerItemIssueSelection;
			}
			m_SetButtonState();
			
			// The activation check runs after the whole form is built; on failure m_Exit is called
			// from inside the constructor.
			bool l_ActivationOk = m_CheckActivation();
			if (!l_ActivationOk)
			{
				m_Exit();
			}
		}

		~FormMain()
		{
		}

        /// <summary>
        /// Builds the issue tree in code, filling its dock panel, and loads the folders and issues
        /// for every type in glst_IssueType. The constructor therefore calls it only after that
        /// field is set.
        /// </summary>
        private void m_MakeIssueSelection()
        {
            c_userControlIssueSelection = new UserControlIssueSelection(enumParent.MainProgram);
			// c_userControlIssueSelection
			this.c_userControlIssueSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_userControlIssueSelection.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.c_userControlIssueSelection.Name = "c_userControlIssueSelection";
			c_userControlIssueSelection.pr_IssueSource = enumIssueSource.IssueSelection;
            c_userControlIssueSelection.m_ShowFoldersAndIssues(glst_IssueType);
        }

        /// <summary>
        /// Builds the search result panel and subscribes the form to its five events, so the
        /// panel's searching, closing and selections are all handled here.
        /// </summary>
        private void m_MakeSearchResultPanel()
        {
            c_UserControlSearchResult = new UserControlSearchResult();
			// c_UserControlSearchResult
			c_UserControlSearchResult.Dock = DockStyle.Fill;
			c_UserControlSearchResult.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			c_UserControlSearchResult.Name = "c_UserControlSearchResult";
            c_UserControlSearchResult.SearchFor += new UserControlSearchResult.delegateSearchFor(e_UserControlSearchResult_SearchFor);
            c_UserControlSearchResult.Close += new UserControlSearchResult.delegateClose(e_UserControlSearchResult_Close);
            c_UserControlSearchResult.IssueSelected += new UserControlSearchResult.delegateIssueSelected(e_UserControlSearchResult_IssueSelected);
            c_UserControlSearchResult.FolderDoubleClicked += new UserControlSearchResult.delegateFolderDoubleClicked(e_UserControlSearchResult_FolderSelected);
            c_UserControlSearchResult.LinkSelected += new UserControlSearchResult.delegateLinkSelected(e_UserControlSearchResult_LinkSelected);
        }

		/// <summary>
		/// Wires the form to its child controls, loads shared data and runs the startup tasks. The
		/// undo controls are set up before any handler that calls m_StoreUndo is subscribed.
		/// </summary>
		private void m_Initialization()
        { 
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);

            c_ribbonControl.SelectedRibbonTabItem = c_ribbonTabItemWork;

            bool l_Success;
            // The style is stored as the integer text of an eStyle value; it is applied only when
            // the setting could be read. A non-numeric value makes Convert.ToInt32 throw.
            string l_Style = ValsaRix.ValsaRix.GetUserSetting("System", "Style", out l_Success);
            if (l_Success)
            {
                c_styleManager.ManagerStyle = (eStyle)Convert.ToInt32(l_Style);
            }
			
			c_userControlIssueTypeSelect.eventIssueTypeSelected += new UserControlIssueTypeSelection.DelegateIssueTypeSelected(e_userControlIssueTypeSelection_eventIssueTypeSelected);
			
			m_OPPipeServerInit();

            // An empty filter loads every OP_Control row; m_IssueRenamed later reads the entry
            // with key 0 from this dictionary.
            glst_OP_Control = (Dictionary<int, OP_Control>)OP_Data.Select<OP_Control>("", OP_Data.ConnOP_System);

		    OPControl.dotNetBarManager = c_dotNetBarManager;

			m_InitializationUndo();

            // The three user controls are placed into their dock panels here, since
            // m_MakeIssueSelection and m_MakeSearchResultPanel only created them.
            c_panelDockContainerTaskBar.Controls.Add(c_userControlTaskBar);
            c_userControlTaskBar.Dock = DockStyle.Fill;

            c_panelDockContainerIssueSelection.Controls.Add(c_userControlIssueSelection);

            c_panelDockContainerSearchResult.Controls.Add(c_UserControlSearchResult);

            c_userControlIssueSelection.AllowDrop = true;
            c_userControlIssueSelection.TabStop = false;

			c_userControlIssueSelection.SelectionChanged += new UserControlIssueSelection.delegateSelectionChanged(e_userControlIssueSelection_SelectionChanged);
			c_userControlIssueSelection.FolderSelected += new UserControlIssueSelection.delegateFolderSelected(e_userControlIssueSelection_FolderSelected);
			c_userControlIssueSelection.LinksAdded += new UserControlIssueSelection.delegateLinksAdded(e_userControlIssueSelection_LinksAdded);
			c_userControlIssueSelection.NewIssue += new UserControlIssueSelection.delegateNewIssue(m_NewIssue);
			c_userControlIssueSelection.DeleteIssue += new UserControlIssueSelection.delegateDeleteIssue(m_DeleteIssue);
			c_userControlIssueSelection.FolderRemove += new UserControlIssueSelection.delegateFolderRemove(e_userControlIssueSelection_FolderAddRemove);
			c_userControlIssueSelection.FolderAdd += new UserControlIssueSelection.delegateFolderAdd(e_userControlIssueSelection_FolderAdd);
			c_userControlIssueSelection.FolderRenamed += new UserControlIssueSelection.delegateFolderRenamed(e_userControlIssueSelection_FolderRenamed);
			c_userControlIssueSelection.ArchiveIssue += new UserControlIssueSelection.delegateArchiveIssue(e_userControlIssueSelection_ArchiveIssue);
			c_userControlIssueSelection.DeArchiveIssue += new UserControlIssueSelection.delegateDeArchiveIssue(e_userControlIssueSelection_DeArchiveIssue);
			c_userControlIssueSelection.ArchiveFolder += new UserControlIssueSelection.delegateArchiveFolder(e_userControlIssueSelection_ArchiveFolder);
			c_userControlIssueSelection.DeArchiveFolder += new UserControlIssueSelection.delegateDeArchiveFolder(e_userControlIssueSelection_DeArchiveFolder);
			c_userControlIssueSelection.IssueMoved += new UserControlIssueSelection.delegateIssueMoved(e_userControlIssueSelection_IssueMoved);
			c_userControlIssueSelection.IssueCopied += new UserControlIssueSelection.delegateIssueCopied(e_userControlIssueSelection_IssueCopied);
            c_userControlIssueSelection.FolderMoved += new UserControlIssueSelection.delegateFolderMoved(e_userControlIssueSelection_FolderMoved);
            c_userControlIssueSelection.FolderCopied += new UserControlIssueSelection.delegateFolderCopied(e_userControlIssueSelection_FolderCopied);
            c_userControlIssueSelection.IssueRenamed += new UserControlIssueSelection.delegateIssueRenamed(e_userControlIssueSelection_IssueRenamed);
            c_userControlIssueSelection.SearchFor += new UserControlIssueSelection.delegateSearchFor(e_userControlIssueSelection_SearchFor);

			// Tasks are loaded before SelectedIssueChanged is subscribed, so any selection event
			// raised while loading does not reach this form.
			c_userControlTaskBar.m_ShowTasks();
			c_userControlTaskBar.SelectedIssueChanged += new UserControlTaskBar.delegateSelectedIssueChanged(e_userControlTaskBar_SelectedIssueChanged);
			c_userControlTaskBar.LinkEvent += new UserControlTaskBar.delegateLinkEvent(e_userControlTaskBar_LinkEvent);
            c_userControlTaskBar.TaskStatusChanged += new UserControlTaskBar.delegateTaskStatus(e_userControlTaskBar_TaskStatus);
		
			c_controlContainerItemAddLink.Control = c_panelExAddLink;
			
			c_TimerIssueTextChanged.Tick += new EventHandler(e_TimerIssueTextChanged_Tick);

			// Cached once, because m_SelectFolder shows this text as the header label for every
			// folder.
			g_FolderText = OP_Data.GetText("General", "Folder");

			m_LocalizeQat();
		    
			m_SetLanguageItem();

            // Outlook is started as the last step of initialization, after all controls are wired.
            m_StartOutlook();
		}

		/// <summary>
		/// Only the exact value "DE" selects German; every other value, including null, falls to
		/// the default case and selects English.
		/// </summary>
		private void m_SetLanguageItem()
		{
			string l_DisplayLanguage = OPConfiguration.pr_DisplayLanguage;
			switch (l_DisplayLanguage)
			{
				case "DE":
					c_comboBoxItemLanguage.SelectedItem = c_comboItemGerman;
					break;
				default:
					c_comboBoxItemLanguage.SelectedItem = c_comboItemEnglish;
					break;
			}
		}

        /// <summary>
        /// A rename of the shown issue goes through the name text box. Setting Text raises
        /// TextChanged, which this form handles with e_textBoxXIssueName_TextChanged while it is
        /// subscribed. Any other issue is renamed directly.
        /// </summary>
        private void e_userControlIssueSelection_IssueRenamed(Issue pstr_Issue, string p_NewName)
        {
            if (pstr_Issue.ID == gstr_Issue.ID)
            {
                c_textBoxXIssueName.Text = p_NewName;
            }
            else
            {
                m_IssueRenamed(pstr_Issue, p_NewName);
            }
        }

        /// <summary>
        /// The old name is captured before it is overwritten, so the undo entry can restore it. The
        /// entry is stored last, after the rename, the Office notice and the modification time have
        /// been applied.
        /// </summary>
        private void m_IssueRenamed(Issue pstr_Issue, string p_NewName)
        {
            string l_OldName = pstr_Issue.Name;
            pstr_Issue.Name = p_NewName;
            m_RenameIssue(pstr_Issue);
            m_OfficeTellRenamedIssue(pstr_Issue);
            // Passed by ref, so the issue the undo entry records is the one as
            // m_SetModificationTime leaves it.
            m_SetModificationTime(ref pstr_Issue);
            // Requires an entry with key 0 in glst_OP_Control; without it the dictionary lookup
            // throws KeyNotFoundException.
            string l_OP_Control = glst_OP_Control[0].Name;
            c_userControlUndo.m_StoreUndo("ChangeValue", l_OP_Control, 0, pstr_Issue, 0, enumFormField.Contents, 0, l_OldName, pstr_Issue.Name);
        }

        /// <summary>
        /// Replaces the ribbon and quick-access-toolbar system texts with strings from the
        /// "RibbonControl" text section, one key per property.
        /// </summary>
        private void m_LocalizeQat()
		{
			c_ribbonControl.SystemText.MaximizeRibbonText = OP_Data.GetText("RibbonControl","MaximizeRibbonText");
			c_ribbonControl.SystemText.MinimizeRibbonText = OP_Data.GetText("RibbonControl","MinimizeRibbonText");
			c_ribbonControl.SystemText.QatAddItemText = OP_Data.GetText("RibbonControl","QatAddItemText");
			c_ribbonControl.SystemText.QatCustomizeMenuLabel = OP_Data.GetText("RibbonControl","QatCustomizeMenuLabel");
			c_ribbonControl.SystemText.QatCustomizeText = OP_Data.GetText("RibbonControl","QatCustomizeText");
			c_ribbonControl.SystemText.QatDialogAddButton = OP_Data.GetText("RibbonControl","QatDialogAddButton");
			c_ribbonControl.SystemText.QatDialogCancelButton = OP_Data.GetText("RibbonControl","QatDialogCancelButton");
			c_ribbonControl.SystemText.QatDialogCaption = OP_Data.GetText("RibbonControl","QatDialogCaption");
			c_ribbonControl.SystemText.QatDialogCategoriesLabel = OP_Data.GetText("RibbonControl","QatDialogCategoriesLabel");
			c_ribbonControl.SystemText.QatDialogOkButton = OP_Data.GetText("RibbonControl","QatDialogOkButton");
			c_ribbonControl.SystemText.QatDialogPlacementCheckbox = OP_Data.GetText("RibbonControl","QatDialogPlacementCheckbox");
			c_ribbonControl.SystemText.QatDialogRemoveButton = OP_Data.GetText("RibbonControl","QatDialogRemoveButton");
			c_ribbonControl.SystemText.QatPlaceAboveRibbonText = OP_Data.GetText("RibbonControl","QatPlaceAboveRibbonText");
			c_ribbonControl.SystemText.QatPlaceBelowRibbonText = OP_Data.GetText("RibbonControl","QatPlaceBelowRibbonText");
			c_ribbonControl.SystemText.QatRemoveItemText = OP_Data.GetText("RibbonControl","QatRemoveItemText");
		}

        /// <summary>
        /// Does nothing unless the configuration asks for it. Only the executable name is given, so
        /// the system must locate OUTLOOK.EXE. Any exception from Process.Start is swallowed, so a
        /// missing Outlook does not stop the form from starting.
        /// </summary>
        private void m_StartOutlook()
        {
            if (!OPConfiguration.pr_StartOutlook)
            {
                return;
            }
            ProcessStartInfo l_StartInfo = new ProcessStartInfo();
            l_StartInfo.FileName = "OUTLOOK.EXE";
            try
            {
                Process.Start(l_StartInfo);
            }
            catch
            {
            }
        }
	
        private void e_userControlIssueSelection_FolderAdd(int p_ParentFolder)
        {
            // The new folder is created under the given parent, and its name is edited in the
            // issue tree.
            m_NewFolder(p_ParentFolder, enumRenameFolderAt.IssueSelection);
        }

        private void e_userControlIssueSelection_FolderSelected(int p_FolderID)
        {
            m_SelectFolder(p_FolderID);
        }

		/// <summary>
		/// Shows a folder in the detail area instead of an issue. It returns early while a
		/// selection is already running, when the folder is already shown, or when no row matches.
		/// Example: with folder 7 shown, selecting 7 again returns at once; selecting folder 9 of
		/// another type clears the issue, switches the type, then shows folder 9.
		/// </summary>
		private void m_SelectFolder(int p_FolderID)
		{
			if (g_IgnoreSelection)	return;
			if (p_FolderID == g_FolderShown)	return;
			// The filter is built from an int, so it holds only digits. A missing row comes back
			// with ID 0, which the next line treats as "not found".
			Folder lstr_Folder = (Folder)OP_Data.SelectSingle<Folder>("ID = " + Convert.ToString(p_FolderID), 
			                                                          OP_Data.ConnOP_User);
			if (lstr_Folder.ID == 0)	return;

			int l_IssueTypeNodeID = ValsaRix.ValsaRix.m_GetIssueTypeForFolder(lstr_Folder);
						
            // Set before the controls are cleared, so selection events raised during the update
            // hit the guard above and return.
            g_IgnoreSelection = true;
			gstr_Issue.ID = 0;
			m_InitIssueControlValues();
			if (l_IssueTypeNodeID != g_IssueTypeID)
			{
				try
				{
					// If the issue type cannot be shown, the view is cleared and the flag
					// released. g_FolderShown stays unchanged, so selecting the same folder again
					// retries.
					m_ShowIssueType(l_IssueTypeNodeID);
				}
				catch
				{
					gstr_Issue.ID = 0;
					m_InitIssueControlValues();
					g_IgnoreSelection = false;
					return;
				}
			}

			c_labelXIssueName.Text = g_FolderText;
			// Records the folder as shown and limits the name box to 30 characters for folder
			// names.
			m_SetPresentationState(enumPresentationState.Folder, p_FolderID);

			c_textBoxXIssueName.Enabled = true;
			c_textBoxXIssueName.Text = lstr_Folder.FolderName;

            // Archived folders get the second icon; all others get the normal folder icon.
            if (!lstr_Folder.Archive)
            {
                c_labelXIssueName.Image = ValsaRix.ValsaRix.imageList16.Images["Folder079_16.bmp"];
            }
            else
            {
                c_labelXIssueName.Image = ValsaRix.ValsaRix.imageList16.Images["Folder129_16.bmp"];
            }


			// Only link-list controls receive the folder; the other controls stay cleared by
			// m_InitIssueControlValues.
			foreach (OPControl l_OPControl in glst_OPControl.Values)
			{
				if (l_OPControl is OPControlLinkList)
				{
					OPControlLinkList l_OPControlLinkList = (OPControlLinkList)l_OPControl;
					l_OPControlLinkList.m_SetValue(lstr_Folder, c_userControlIssueSelection.pr_IssueSource);
				}
			}

			m_SetButtonState();
									
			g_IgnoreSelection = false;
		}

		/// <summary>
		/// Stores which folder is shown and sets the name length limit: 30 characters for folders,
		/// 50 for issues. Issues pass 0, so afterwards any valid folder passes the "already shown"
		/// test in m_SelectFolder.
		/// </summary>
		private void m_SetPresentationState(enumPresentationState p_PresentationState, 
            int p_FolderID)
		{
			g_FolderShown = p_FolderID;
			if (p_PresentationState == enumPresentationState.Folder)
			{
				c_textBoxXIssueName.MaxLength = 30;
			}
			else
			{
				c_textBoxXIssueName.MaxLength = 50;
			}
		}

        private void m_SetPresentationState(enumPresentationState p_PresentationState)
        {
            m_SetPresentationState(p_PresentationState, 0);
        }

        /// <summary>
        /// An ID of 0 means the task bar has no issue selected, so the detail area is cleared
        /// instead of loading an issue.
        /// </summary>
        private void e_userControlTaskBar_SelectedIssueChanged(int p_IssueID)
        {
            if (p_IssueID != 0)
            {
                m_SelectIssue(p_IssueID);
            }
            else
            {
                gstr_Issue.ID = 0;
                m_InitIssueControlValues();
            }
            m_SetButtonState();
        }

        /// <summary>
        /// The undo entry keeps the old and new parent IDs as text. The folder is removed and shown
        /// again so it appears under its new parent, in the tree and in c_AddToOp when that window
        /// is open.
        /// </summary>
        private void e_userControlIssueSelection_FolderMoved(Folder pstr_Folder, int p_OldFolderID)
        {
            c_userControlUndo.m_StoreUndo("FolderMoved", pstr_Folder.FolderName, pstr_Folder.ID, 
                                          Convert.ToString(p_OldFolderID), Convert.ToString(pstr_Folder.FolderID));
            c_userControlIssueSelection.m_RemoveFolderFromControl(pstr_Folder.ID);
            c_userControlIssueSelection.m_ShowFolder(pstr_Folder);

            if (c_AddToOp != null)
            {
                c_AddToOp.m_RemoveFolderFromControl(pstr_Folder.ID);
                c_AddToOp.m_ShowFolder(pstr_Folder);
            }
        }

        private void e_userControlIssueSelection_FolderCopied(Folder pstr_Folder, int p_NewFolderID,
            int p_NewParentFolderID)
        {
            // The undo entry is keyed by the copy's folder ID; the source folder stays where it
            // was.
            c_userControlUndo.m_StoreUndo("FolderCopied", pstr_Folder.FolderName, pstr_Folder.ID, 
                                          Convert.ToString(p_NewFolderID), Convert.ToString(p_NewFolderID));

            if (c_AddToOp != null)
            {
                // The folder value is given the copy's ID and parent before being shown in
                // c_AddToOp, so the window shows the copy rather than the source.
                pstr_Folder.ID = p_NewFolderID;
                pstr_Folder.FolderID = p_NewParentFolderID;
                c_AddToOp.m_ShowFolder(pstr_Folder);
            }
        }

        private void e_userControlIssueSelection_IssueMoved(Issue pstr_Issue, int p_OldFolder)
        {
            // The undo entry stores the old and new folder IDs as text. In c_AddToOp the issue is
            // removed and added again so it appears under its new folder.
            c_userControlUndo.m_StoreUndo("IssueMoved", pstr_Issue.Name, 0, pstr_Issue,
                                          Convert.ToString(p_OldFolder), Convert.ToString(pstr_Issue.FolderID));
            // The shown issue keeps its own copy of the row, which later saves write back whole.
            if (pstr_Issue.ID == gstr_Issue.ID)
            {
                gstr_Issue.FolderID = pstr_Issue.FolderID;
            }
            if (c_AddToOp != null)
            {
                c_AddToOp.m_RemoveIssueItem(pstr_Issue.ID);
                c_AddToOp.m_AddIssueItem(pstr_Issue);
            }
        }

        private void e_userControlIssueSelection_IssueCopied(Issue pstr_Issue, int p_OldIssueID)
        {
            // The undo entry refers to the source issue's ID and the copy's folder. c_AddToOp only
            // gains the copy, because the source is unchanged.
            c_userControlUndo.m_StoreUndo("IssueCopied", pstr_Issue.Name, 0, pstr_Issue,
                                          Convert.ToString(p_OldIssueID), Convert.ToString(pstr_Issue.FolderID));

            if (c_AddToOp != null)
            {
                c_AddToOp.m_AddIssueItem(pstr_Issue);
            }
		}

		/// <summary>
		/// The four archive handlers below only forward the tree's event to the matching form
		/// method.
		/// </summary>
		private void e_userControlIssueSelection_DeArchiveFolder(Folder pstr_Folder)
		{
			m_DeArchiveFolder(pstr_Folder);
		}


		private void e_userControlIssueSelection_ArchiveFolder(Folder pstr_Folder)
		{
			m_ArchiveFolder(pstr_Folder);
		}

		private void e_userControlIssueSelection_ArchiveIssue(Issue pstr_Issue)
		{
			m_ArchiveIssue(pstr_Issue);
		}


		private void e_userControlIssueSelection_DeArchiveIssue(Issue pstr_Issue)
		{
			m_DeArchiveIssue(pstr_Issue);
		}

		private void e_userControlIssueSelection_FolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName)
		{
            m_RenameFolder(pstr_Folder, p_OldName, p_NewName);
		}
        
        /// <summary>
        /// The undo entry is stored first, with the old and new names. The row is then updated in
        /// the user database, and both the tree and c_AddToOp show the new name.
        /// </summary>
        private void m_RenameFolder(Folder pstr_Folder, string p_OldName, string p_NewName)
        {
			c_userControlUndo.m_StoreUndo("RenameFolder", p_NewName, pstr_Folder.ID, 
				p_OldName, p_NewName);
			pstr_Folder.FolderName = p_NewName;
			OP_Data.Update("Folder", pstr_Folder, OP_Data.ConnOP_User);
			c_userControlIssueSelection.m_RenameFolder(pstr_Folder, p_NewName);

			if (c_AddToOp != null)
			{
				c_AddToOp.m_RenameFolder(pstr_Folder, p_NewName);
			}
		}
	
        /// <summary>
        /// The event name itself becomes the undo action, with the folder ID as text. When
        /// c_AddToOp is open, a deleted folder is removed from it, and the detail area is cleared
        /// if the shown issue lies in that folder.
        /// </summary>
        private void e_userControlIssueSelection_FolderAddRemove(string p_EventName, Folder pstr_Folder)
        {
			c_userControlUndo.m_StoreUndo(p_EventName, pstr_Folder.FolderName, 0, Convert.ToString(pstr_Folder.ID), "");
            if (p_EventName == "DeleteFolder")
            {
                if (c_AddToOp != null)
                {
                    c_AddToOp.m_RemoveFolderFromControl(pstr_Folder.ID);
                    if (m_ShownIssueIsOnFolder(pstr_Folder.ID))
                    {
				        gstr_Issue.ID = 0;
				        m_InitIssueControlValues();
                    }
                }
            }
		}

		/// <summary>
		/// m_LinkDistribution edits the list in place, so Outlook is told about the list as that
		/// method leaves it, with links that already existed removed.
		/// </summary>
		private void e_userControlIssueSelection_LinksAdded(List<IssueLink> plst_IssueLinks, Issue pstr_Issue)
		{
			m_LinkDistribution(plst_IssueLinks, pstr_Issue);
			OPOutlookTools.m_InformAboutLinkedIssue(plst_IssueLinks, pstr_Issue);
		}

        /// <summary>
        /// Turns the list into a dictionary keyed 0, 1, 2 … in list order; three links become keys
        /// 0 to 2. The flag tells m_NewIssue(int, int) that the next new issue comes from the
        /// add-to window.
        /// </summary>
        private void e_AddToOp_LinksToNew(List<IssueLink> plst_IssueLinks, int p_FolderID)
        {
            Dictionary<int, IssueLink> l_IssueLink = new Dictionary<int, IssueLink>();
            int l_Counter = 0;
            foreach (IssueLink l_IssueLinkItem in plst_IssueLinks)
            {
                l_IssueLink.Add(l_Counter, l_IssueLinkItem);
                l_Counter++;
            }

            g_IssueNewFromAddToOP = true;
            m_OfficeAddLinkToNew(l_IssueLink, p_FolderID);
        }

        /// <summary>
        /// Binds each link to the issue and to a link-list control of the issue's type. New links
        /// that already exist are dropped, other new links are inserted, and the remaining list is
        /// passed to m_AddLinks. If the type has no link list for a link's kind, an error is shown
        /// and the method returns. Links inserted before that point stay in the database, and
        /// m_AddLinks is not called.
        /// </summary>
        private void m_LinkDistribution(List<IssueLink> plst_IssueLinks, Issue pstr_Issue)
        {
            // Zunächst die richtige LinkList-ID finden
            int l_LinkCountOrig = plst_IssueLinks.Count;
            bool l_LinkAlreadyExists = false;
            for (int l_Count = 0; l_Count < plst_IssueLinks.Count; l_Count++)
            {
                IssueLink lstr_IssueLink = plst_IssueLinks[l_Count];
                lstr_IssueLink.IssueID = pstr_Issue.ID;
                lstr_IssueLink.Active = true;
                // Called before glst_IssueType is indexed with the issue's type on the next line.
                m_CheckIssueTypeIsRead(pstr_Issue.IssueTypeID);
                IssueTypeControls l_LinkList = IssueTypeTools.m_FindPossibleLinkList(glst_IssueType[pstr_Issue.IssueTypeID], (enumLinkType)lstr_IssueLink.LinkType, "");
                if (l_LinkList.ID == 0)
                {
                    MessageBox.Show(OP_Data.GetText("Error", "LinkListMissing"),
                        OP_Data.GetText("Error", "SystemError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                lstr_IssueLink.IssueTypeControlID = l_LinkList.ID;
                // Only new links (ID 0) are checked for duplicates. After RemoveAt, the index is
                // stepped back so the item that moved into this slot is not skipped. Example: in
                // [A, B, C] with B existing, B is removed at index 1 and C is examined next at
                // index 1.
                if (lstr_IssueLink.ID == 0 && ValsaRix.ValsaRix.m_IfLinkExists(lstr_IssueLink))
                {
                    plst_IssueLinks.RemoveAt(l_Count);
                    l_LinkAlreadyExists = true;
                    l_Count--;
                    continue;
                }
                else
                {
                    if (lstr_IssueLink.ID == 0)
                    {
                        lstr_IssueLink.ID =
                            OP_Data.Insert("IssueLink", lstr_IssueLink, OP_Data.ConnOP_User);
                        // The inserted row is read back, so the list holds the stored values
                        // rather than the values passed in.
                        lstr_IssueLink = (IssueLink)OP_Data.SelectSingle<IssueLink>(lstr_IssueLink.ID,
                            OP_Data.ConnOP_User);
                    }
                    plst_IssueLinks[l_Count] = lstr_IssueLink;
                }
            }
            // The warning appears only when every link was dropped as already existing. The plural
            // text is used when more than one link came in.
            if (plst_IssueLinks.Count == 0)
            {
                if (l_LinkAlreadyExists)
                {
                    string l_FormName = "LinkExists";
                    if (l_LinkCountOrig > 1)
                    {
                        l_FormName = "LinksExists";
                    }
                    string Header = OP_Data.GetText("Warning", l_FormName + "Header");
                    string Content = OP_Data.GetText("Warning", l_FormName);
                    OPAlert.Show(Header, Content);
                }
            }

            if (plst_IssueLinks.Count > 0)
            {
                m_AddLinks(pstr_Issue, plst_IssueLinks, true, false);
            }
        }

		/// <summary>
		/// Undo and redo controls raise into the same two handlers and are placed into their ribbon
		/// containers here.
		/// </summary>
		private void m_InitializationUndo()
		{
            c_userControlUndo.Name = "c_UserControlUndo";
            c_userControlUndo.eventUndoRedo += new UserControlUndoRedo.delegateUndoRedo(e_UndoRedo);
            c_userControlUndo.eventCloseUndoRedo += new UserControlUndoRedo.delegateCloseUndoRedo(e_UndoRedoClose);
            c_controlContainerItemUndo.Control = c_userControlUndo;

            c_userControlRedo.Name = "c_userControlRedo";
            c_userControlRedo.eventUndoRedo += new UserControlUndoRedo.delegateUndoRedo(e_UndoRedo);
            c_userControlRedo.eventCloseUndoRedo += new UserControlUndoRedo.delegateCloseUndoRedo(e_UndoRedoClose);
            c_controlContainerItemRedo.Control = c_userControlRedo;

		}


		private void m_InitializationReconstruct()
		{
			// The issue last shown is reselected at startup; a value of 0 selects nothing.
			int l_LastShownIssue = Convert.ToInt32(ValsaRix.ValsaRix.GetUserSetting("System", "LastShownIssue"));

			if (l_LastShownIssue != 0)
			{
                m_SelectIssue(l_LastShownIssue);
			}
		}

		/// <summary>
		/// Handles a choice from the issue-type popup. The folder comes from
		/// g_FolderIDForNewIssueType, stored by m_NewIssue(int, bool) before the popup opened. Type
		/// 0 creates nothing. Folder 0 falls back to the tree's selected node.
		/// </summary>
		public void e_userControlIssueTypeSelection_eventIssueTypeSelected(int p_IssueTypeID)
		{
			int l_FolderID = g_FolderIDForNewIssueType;
			c_buttonItemIssueNew.ClosePopup();
            
			if (p_IssueTypeID != 0)
			{
				if (l_FolderID != 0)
				{
					m_NewIssue(p_IssueTypeID, l_FolderID);
					return ;
				}
				m_NewIssue(p_IssueTypeID);
			}
        }
        
        private void m_NewIssue()
        {
            // Creates a new issue in the folder selected in the tree.
            m_NewIssue(c_userControlIssueSelection.pr_SelectedFolder, false);
        }

        /// <summary>
        /// Finds the issue type for a new issue in the given folder. When the new-issue button has
        /// no sub-items, the loop leaves the ID of the last type enumerated; with a single type,
        /// that type is used. Otherwise the folder decides. A result of 0 stores the folder and
        /// opens the type popup, whose choice arrives in
        /// e_userControlIssueTypeSelection_eventIssueTypeSelected.
        /// </summary>
        private void m_NewIssue(int p_FolderID, bool p_Dummy)
        {
            int l_IssueTypeID = 0;
            if (c_buttonItemIssueNew.SubItems.Count == 0)
            {
                foreach (IssueType l_IssueType in glst_IssueType.Values)
                {
                    l_IssueTypeID = l_IssueType.ID;
                }
            }
            else
            {
                Folder lstr_Folder = (Folder)OP_Data.SelectSingle<Folder>(
                    "ID = " + Convert.ToString(p_FolderID), OP_Data.ConnOP_User);
                l_IssueTypeID = ValsaRix.ValsaRix.m_GetIssueTypeForFolder(lstr_Folder);
            }
            if (l_IssueTypeID == 0)
            {
                g_FolderIDForNewIssueType = p_FolderID;

                // Popup sichtbar machen
                c_buttonItemIssueNew.PopupType = ePopupType.Menu;
                c_buttonItemIssueNew.Popup(ValsaRix.ValsaRix.m_GetPopUpPoint(c_buttonItemIssueNew, this));
            }
            else
            {
                m_NewIssue(l_IssueTypeID, p_FolderID);
            }
        }

		/// <summary>
		/// Uses the tree's selected node as the target folder.
		/// </summary>
		public void m_NewIssue(int p_IssueTypeID)
        {
			m_NewIssue(p_IssueTypeID, c_userControlIssueSelection.pr_SelectedNode);
		}
		
		/// <summary>
		/// Creates the issue, then either switches the form to it or, for an issue started from the
		/// add-to window while ChangeFormOnNew is off, leaves the form as it is and lets c_AddToOp
		/// rename it. In the switching case the folder is selected in the tree before the issue is
		/// created.
		/// </summary>
		public void m_NewIssue(int p_IssueTypeID, int p_FolderID)
		{
			if (!g_IssueNewFromAddToOP || OPConfiguration.pr_ChangeFormOnNew)
			{
                c_userControlIssueSelection.Focus();
                c_userControlIssueSelection.m_SelectFolder(p_FolderID);
			}
			Issue lstr_Issue = m_NewIssueBackGround(p_IssueTypeID, p_FolderID);
			if (!g_IssueNewFromAddToOP || OPConfiguration.pr_ChangeFormOnNew)
			{
                // The new issue becomes the shown one. The presentation state sets g_FolderShown
                // to 0 and the name limit to 50 characters.
                gstr_Issue = lstr_Issue;
				m_SetPresentationState(enumPresentationState.Issue, 0);
			
				// The type view is rebuilt only when the type changes; for the same type, only the
				// header label and icon are refreshed.
				if (p_IssueTypeID != g_IssueTypeID)
				{
					m_ShowIssueType(p_IssueTypeID);
				}
				else
				{
                    c_labelXIssueName.Text = glst_IssueType[g_IssueTypeID].Name;
                    c_labelXIssueName.Image = ValsaRix.ValsaRix.MakeIssueImage(glst_IssueType[g_IssueTypeID], 0, 0);
				}
				m_ShowIssueControlValues();
                c_userControlIssueSelection.m_SelectIssue(gstr_Issue.ID);

                // The note field is shown only if its control exists and is hidden; its content is
                // filled whenever the type has a note field.
                if (glst_IssueType[p_IssueTypeID].NoteField && c_Note != null && !c_Note.Visible)
                {
                    m_ShowIssueTypeNoteField();
                }
                if (glst_IssueType[p_IssueTypeID].NoteField)
                {
                    m_ShowNoteFieldContent();
                }
				
				c_textBoxXIssueName.SuspendLayout();
				// The handler is detached while the default name is written, so this programmatic
				// change does not run e_textBoxXIssueName_TextChanged. Selecting all text lets the
				// user's typing replace the default name.
				c_textBoxXIssueName.TextChanged -= e_textBoxXIssueName_TextChanged;
				c_textBoxXIssueName.Text = gstr_Issue.Name;
				c_textBoxXIssueName.TextChanged += e_textBoxXIssueName_TextChanged;
				c_textBoxXIssueName.Enabled = true;
				c_textBoxXIssueName.SelectAll();
				c_textBoxXIssueName.Focus();
				c_textBoxXIssueName.ResumeLayout();
			}
			else
			{
				// The flag is reset, so later new issues go through the form again unless
				// e_AddToOp_LinksToNew sets it once more.
				g_IssueNewFromAddToOP = false;
				c_AddToOp.m_RenameIssueAfterNew(lstr_Issue);
			}
		}
	}
}
