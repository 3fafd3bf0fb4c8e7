/*
 * Creates, shows and saves issues in the main form, builds the form's controls for an issue's
 * type, and turns link, task bar and folder events into database writes and undo records.
 * gstr_Issue is the shown issue and g_IssueTypeID the type the form is built for. m_ShowIssue
 * loads the row and calls m_ShowIssueType to rebuild the controls only when the type differs, then
 * m_ShowIssueContent fills them. Each built control reports edits through e_SaveIssueValue, which
 * writes to the Issue row or to an IssueContent row and records undo. g_IgnoreSelection is held
 * true while an issue is being shown, so selection events raised meanwhile do not start another
 * show.
 */
#region System;using System.Xml

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Mail;
using System.Resources;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
#endregion

#region Outlook
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Data.SqlServerCe;
using ValsaRix;
#endregion

namespace ElvaNex
{
	public partial class FormMain : FormOPRibbon
	{
		#region New & Load
		/// <summary>
		/// Inserts a new active Issue row in the given folder and of the given type, and returns it
		/// with the ID that Insert gives back. The name comes from a single pending link,
		/// preferring its Name over its Subject, or else the default text. For example, one pending
		/// link with Name null and a 60-character Subject gives the first 50 characters of that
		/// Subject.
		/// </summary>
		Issue m_NewIssueBackGround(int p_IssueTypeID, int p_FolderID)
		{
            Issue lstr_Issue = new Issue();

            lstr_Issue.Active = true;
			String New = OP_Data.GetText("System", "NewIssue");
			lstr_Issue.CreationTime = DateTime.Now;
			lstr_Issue.FolderID = p_FolderID;
			lstr_Issue.IssueTypeID = p_IssueTypeID;
			// A name is taken from a link only when exactly one is pending; with none or several,
			// the default text stays.
			if (glst_IssueLinksToAdd != null && glst_IssueLinksToAdd.Count == 1)
			{
                foreach (IssueLink lstr_Link in glst_IssueLinksToAdd)
				{
                    if (lstr_Link.Name == null)
					{
                        if (lstr_Link.Subject != null)
						{
                            New = lstr_Link.Subject;
						}
					}
					else
					{
                        New = lstr_Link.Name;
					}
				}
				if (New.Length > 50) {
					New = New.Substring(0,50);
				}
			}
			lstr_Issue.Name = New;
			// The ID must be set before the steps below, since the undo record, the links and the
			// list items all refer to this issue.
			lstr_Issue.ID = OP_Data.Insert("Issue",lstr_Issue,OP_Data.ConnOP_User);
			
			// The note editor exists only for types with a note field; when present, it is pointed
			// at the new issue.
			if (c_Note != null)
			{
				c_Note.pr_Issue = lstr_Issue;
			}

            // Links dropped on the New button are stored for the new issue's type, then handed on
            // like pending links; the drop is used once.
            if (OPDragDrop.g_DraggedInNewButton != null)
			{
                glst_IssueLinksToAdd = OPDragDrop.m_StoreLink(lstr_Issue,glst_IssueType[p_IssueTypeID],new IssueTypeControls());
                OPDragDrop.g_DraggedInNewButton = null;
			}

            c_userControlUndo.m_StoreUndo("NewIssue", "", 0, lstr_Issue, "", "");
			// Pending links, whether passed in or taken from a drop, are attached to the new issue
			// and reported through the Outlook tools. The list is then reset to an empty list
			// rather than null, so the next new issue starts with no links.
			if (glst_IssueLinksToAdd!= null && glst_IssueLinksToAdd.Count > 0)
			{
				m_LinkDistribution(glst_IssueLinksToAdd, lstr_Issue);
				ValsaRix.OPOutlookTools.m_InformAboutLinkedIssue(glst_IssueLinksToAdd, lstr_Issue);
                glst_IssueLinksToAdd = new List<IssueLink>();
			}

			// The new issue appears in the selection list and, when that control exists, in
			// c_AddToOp too.
			c_userControlIssueSelection.m_AddIssueItem(lstr_Issue);
			if (c_AddToOp != null)
				{
				c_AddToOp.m_AddIssueItem(lstr_Issue);
			}

			return lstr_Issue;
		}

		/// <summary>
		/// Returns at once if this ID is already shown. An inactive row is not shown; its ID is set
		/// to 0, so no issue counts as shown. A row whose ID differs from the one asked for is
		/// treated as not found.
		/// </summary>
		public void m_ShowIssue(int p_IssueID)
		{
			if (gstr_Issue.ID == p_IssueID) {
				return;
			}
			// The focused field saves to the shown issue as it loses the focus, before another is shown; the
			// bar of the selection, task bar and search tabs takes it whichever tab is in front, unless it has it already.
			if (!c_barIssueSelection.Contains(ActiveControl)) c_barIssueSelection.Focus();

            m_SetPresentationState(enumPresentationState.Issue, 0);
            gstr_Issue = (Issue)OP_Data.SelectSingle<Issue>("ID = " + p_IssueID, OP_Data.ConnOP_User);
			if (!gstr_Issue.Active)
			{
				gstr_Issue.ID = 0;
				return;
			}
			if (gstr_Issue.ID != p_IssueID)
			{
				MessageBox.Show("Selected Issue (ID " + p_IssueID + " not found in database table 'Issue'","Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return;
			}

			// Layout is suspended here and resumed by m_ShowIssueContent. While g_IgnoreSelection
			// is true, e_userControlIssueSelection_SelectionChanged returns early, so updating the
			// list item below cannot start a second show.
			this.SuspendLayout();
            g_IgnoreSelection = true;
            gstr_Issue.AccessionTime = DateTime.Now;
            OP_Data.Update("Issue", gstr_Issue, OP_Data.ConnOP_User);
            c_userControlIssueSelection.m_UpdateIssueItem(gstr_Issue);
			// The form is rebuilt only when the issue's type differs from the type already built.
			// Otherwise only the header's text and image are refreshed, the image taking this
			// issue's priority and urgency.
			if (gstr_Issue.IssueTypeID != g_IssueTypeID)
			{
				try
				{
					m_ShowIssueType(gstr_Issue.IssueTypeID);
				}
				catch (Exception lstr_Except)
				{
					// A failed build, for example when m_CheckIssueTypeIsRead throws for a type
					// that no longer exists, leaves no issue shown. Selection handling is switched
					// on again here, because m_ShowIssueContent, which would do it, is not
					// reached.
					MessageBox.Show(lstr_Except.Message,"Fehler beim Aufbau des Issue Types ");
					gstr_Issue.ID = 0;
					m_InitIssueControlValues();
					g_IgnoreSelection = false;
					return;
				}
			}
			else
			{
				c_labelXIssueName.Text = glst_IssueType[g_IssueTypeID].Name;
                c_labelXIssueName.Image = ValsaRix.ValsaRix.MakeIssueImage(glst_IssueType[gstr_Issue.IssueTypeID], gstr_Issue.Priority, gstr_Issue.Urgency);
			}

            m_ShowIssueContent();

        }
		/// <summary>
		/// Fills the name box, the note and every control from gstr_Issue, then ends the layout
		/// suspension and lets selection events through again. The note is filled only when the
		/// type has a note field and the form is visible.
		/// </summary>
		private void m_ShowIssueContent()
		{
			c_textBoxXIssueName.Text = gstr_Issue.Name;
			c_textBoxXIssueName.Enabled = true;
			if (glst_IssueType[g_IssueTypeID].NoteField && this.Visible)
			{
				m_ShowNoteFieldContent();
			}
			m_ShowIssueControlValues();

			this.ResumeLayout();
			g_IgnoreSelection = false;
		}

		/// <summary>
		/// Does nothing when no note editor was built. For type 22, an issue without a note takes
		/// it from its IssueContent row for control 1415, if that row exists (ID &gt; 0). The undo
		/// buffer is cleared after the content is set, so loading an issue is not an edit that can
		/// be undone.
		/// </summary>
		private void m_ShowNoteFieldContent()
		{
			if (c_Note == null)
			{
				return;
			}
            if (!c_Note.Visible)
			{
                c_Note.Show();
			}
			if (g_IssueTypeID == 22 && gstr_Issue.Note == null)
			{
                IssueContent lstr_Issue = (IssueContent)OP_Data.SelectSingle<IssueContent>("IssueID = " + gstr_Issue.ID + " AND IssueTypeControlID = 1415", OP_Data.ConnOP_User);
                if (lstr_Issue.ID > 0)
                {
                    gstr_Issue.Note = lstr_Issue.Content;
                }
            }

            c_Note.m_SetContent(gstr_Issue.Note);
            c_Note.pr_Issue = gstr_Issue;
            c_Note.m_ClearUndoBuffer(); 
        }

		/// <summary>
		/// Unique controls and link lists take their values from the Issue itself. Every other
		/// control is given the Content of the IssueContent row found by issue ID and
		/// IssueTypeControl ID.
		/// </summary>
		private void m_ShowIssueControlValues()
		{
			foreach (OPControl lobj_IssueControl in glst_OPControl.Values)
			{
                if (glst_OP_Control[lobj_IssueControl.gstr_IssueTypeControl.OP_ControlID].IsUnique || lobj_IssueControl is OPControlLinkList)
                {
                    lobj_IssueControl.m_SetValue(gstr_Issue);
				}
				else
				{
                    IssueContent lstr_Issue = (IssueContent)OP_Data.SelectSingle<IssueContent>("IssueID = " + gstr_Issue.ID + " AND IssueTypeControlID = " + lobj_IssueControl.gstr_IssueTypeControl.ID, OP_Data.ConnOP_User);
                    lobj_IssueControl.m_SetValue(gstr_Issue, lstr_Issue.Content);
				}
			}
		}
		#endregion	Show

		#region delegated events

        private void e_buttonItemTechnicalSettings_Click(object sender, EventArgs e)
        {
            FormTechnicalSettings lframe_Settings = new FormTechnicalSettings();
            lframe_Settings.Restart += new FormTechnicalSettings.delegateRestart(e_FormTechnicalSettings_Restart);
            lframe_Settings.ShowDialog();
            // A modal dialog is disposed by its caller; left to the finalizer, Mono's Form.Dispose fails there.
            lframe_Settings.Dispose();
        }
        private void e_FormTechnicalSettings_Restart()
        {
            g_Restart = true;
            // The dialog's folders go to the registry file now; Mono would write it after the restart.
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ElvaNex").Flush();
            // Restarted once the settings dialog has closed: under Mono, Application.Exit inside the
            // dialog's modal loop ends that loop only, and the program would stay without windows.
            BeginInvoke(new MethodInvoker(Application.Restart));
        }

        /// <summary>
        /// The drop store is cleared so that a click creates an issue without dropped links. The
        /// shown issue's values are saved before the new issue replaces it.
        /// </summary>
        private void e_buttonItemIssueNew_Click(object sender, EventArgs e)
		{
            ValsaRix.OPDragDrop.g_DraggedInNewButton = null;
            if (gstr_Issue.ID != 0) {
				m_SaveIssueValues();
			}
			m_NewIssue();
        }
        #endregion delegated events
        #region Form

        /// <summary>
        /// With several types, the type selector gets the type list. With exactly one, the type
        /// selection sub-item is removed from the New button. With none, New is disabled. Selection
        /// events are let through only after the last shown state has been rebuilt.
        /// </summary>
        private void m_FormMain_Load()
		{
			if (glst_IssueType.Count > 1)
			{
				c_userControlIssueTypeSelect.glst_IssueType = glst_IssueType;
			}
			else if (glst_IssueType.Count == 1)
			{
				c_buttonItemIssueNew.SubItems.Remove(c_controlContainerItemIssueTypeSelection);
			}
			else
			{
				c_buttonItemIssueNew.Enabled = false;
			}
			m_ReconstructLastShown();

            g_IgnoreSelection = false;
        }

		/// <summary>
		/// Caches the type from the system database on first use. If no row with that ID comes
		/// back, an error box is shown and an exception is thrown, which m_ShowIssue catches.
		/// </summary>
		private void m_CheckIssueTypeIsRead(int p_IssueTypeID)
		{
			if (! glst_IssueType.ContainsKey(p_IssueTypeID))
			{
                IssueType lstr_IssueType = (IssueType)OP_Data.SelectSingle<IssueType>("ID = " + Convert.ToString(p_IssueTypeID), OP_Data.ConnOP_System);
                if (lstr_IssueType.ID == p_IssueTypeID)
				{
					glst_IssueType.Add(lstr_IssueType.ID, lstr_IssueType);
				}
				else
				{
					MessageBox.Show(OP_Data.GetText("Error", "IssueTypeMissing"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Exception lobj_OP_Exception = new Exception("Issue Type not availaible any more!");
					throw lobj_OP_Exception;
				}
			}
		}
		/// <summary>
		/// Rebuilds every issue control and bar for the given type. The old type's bar layout is
		/// saved and the selection bar's layout kept before g_IssueTypeID changes. Then the control
		/// dictionaries are cleared, the bars removed, the control rows loaded and page 0 built.
		/// Last, the new type's layout is loaded and the selection bar's layout put back.
		/// </summary>
		private void m_ShowIssueType(int p_IssueTypeID)
		{
			m_CheckIssueTypeIsRead(p_IssueTypeID);
			string lstr_BarLayout = "";
			if (g_IssueTypeID != 0)
			{
				lstr_BarLayout = c_barIssueSelection.LayoutDefinition;
				// This must run before g_IssueTypeID changes, because m_BarConditionFileName
				// derives from it. Going from type 3 to type 5 saves BarLayout3.xml here and loads
				// BarLayout5.xml below.
				c_dotNetBarManager.SaveLayout(m_BarConditionFileName());
			}
			g_IssueTypeID = p_IssueTypeID;
			glst_OPControl.Clear();
            glst_UniqueOPControl.Clear();
            glst_OPControlLinkList.Clear();
			OPControl.g_BuildMode = true;

			m_ShowIssueTypeRemoveBars();

            if (glst_IssueType.ContainsKey(g_IssueTypeID)) {
                m_SetSideBarSelectionOrder(glst_IssueType[g_IssueTypeID]);
            }

            

            // Only active rows of this type are loaded; for a type with a note field, only rows
            // with OP_ControlID 109 are kept. The result goes to the static
            // ValsaRix.glst_IssueTypeControls, which m_ShowIssueTypePage reads.
            String lstr_Filter = "active = TRUE AND IssueTypeID = " + p_IssueTypeID;

            if (glst_IssueType[p_IssueTypeID].NoteField)
            {
                lstr_Filter += " AND OP_ControlID = 109";
            }
            ValsaRix.ValsaRix.glst_IssueTypeControls = (Dictionary<int, IssueTypeControls>)OP_Data.Select<IssueTypeControls>(lstr_Filter, OP_Data.ConnOP_System);

            if (glst_IssueType[p_IssueTypeID].NoteField)
            {
                m_ShowIssueTypeNoteField();
            }

			m_ShowIssueTypePage(c_panelExMain, 0);

			// A missing or unreadable layout file is ignored, and the bars keep the layout they
			// were built with.
			try
			{
				c_dotNetBarManager.LoadLayout(m_BarConditionFileName());
			}
			catch
			{
			}
			// The selection bar keeps the layout it had before the switch, overriding what the
			// loaded file says for it.
			if (lstr_BarLayout != "")
			{
				c_barIssueSelection.LayoutDefinition = lstr_BarLayout;
			}

			c_labelXIssueName.Text = glst_IssueType[p_IssueTypeID].Name;
			// A header image is made only for the IssueImage icon type, with priority and urgency
			// both 0.
			if (glst_IssueType[g_IssueTypeID].IconType == (int)enumImageType.IssueImage)
			{
				c_labelXIssueName.Image =  ValsaRix.ValsaRix.MakeIssueImage(glst_IssueType[g_IssueTypeID],0,0);
			}

			this.ResumeLayout();
			OPControl.g_BuildMode = false;
		}

		/// <summary>
		/// Creates a note editor that fills the main panel, saves on Leave and takes focus on
		/// change. It is registered with the undo and redo controls. It starts empty, with a
		/// cleared undo buffer and a blank Issue, until m_ShowNoteFieldContent gives it the real
		/// issue.
		/// </summary>
		private void m_ShowIssueTypeNoteField()
		{
            c_Note = null;
			if (c_Note == null)
			{
                c_Note = new UserControlTextControl();
                c_Note.Dock = DockStyle.Fill;
                c_Note.AllowDrop = true;
                c_Note.TabIndex = 1001;
                c_Note.Leave += new EventHandler(e_Note_Leave);
                c_Note.ContentChanged += new UserControlTextControl.delegateTextChanged(e_Note_ContentChanged);

                c_panelExMain.Controls.Add(c_Note);
                c_userControlRedo.pr_Note = c_Note;
                c_userControlUndo.pr_Note = c_Note;
			}

			
            c_Note.m_SetContent("");
            c_Note.Show();
            c_Note.m_ClearUndoBuffer(); 
            c_Note.pr_Issue = new Issue();

		}

		/// <summary>
		/// Pulling focus into the editor on any change means its Leave event fires later, and that
		/// event is what saves the note.
		/// </summary>
		private void e_Note_ContentChanged()
		{
            if (!c_Note.Focused)
			{
                c_Note.Focus();
			}
		}
		/// <summary>
		/// Control ID 0 sends the note through the first branch of e_SaveIssueValue, where the Note
		/// field is compared and written to gstr_Issue. The undo control stores its undone-note
		/// data before the save.
		/// </summary>
		private void e_Note_Leave(object sender, EventArgs e)
		{
            String lstr_OldContent = c_Note.m_GetContent();
            c_userControlUndo.m_SaveDataOfUndoneNotes(); 
			e_SaveIssueValue(0, 0, enumFormField.Note, lstr_OldContent); 
		}

		/// <summary>
		/// Empties the main panel and drops the note editor, which the undo and redo controls also
		/// forget. Every bar except the selection and fill bars is undocked, then removed in a
		/// second pass.
		/// </summary>
		private void m_ShowIssueTypeRemoveBars()
		{
			c_panelExMain.Controls.Clear();
			// The note editor goes with the form: a type without a note field keeps none that saves.
			c_Note = null;
			c_userControlRedo.pr_Note = null;
			c_userControlUndo.pr_Note = null;
			// removing bar from dot net bar manager does not remove the bar from the docking site layout
			ArrayList lobj_RemovedBars = new ArrayList(); // foreach dos not support change of collection while running
			foreach(DevComponents.DotNetBar.Bar lstr_Bar in c_dotNetBarManager.Bars)
			{
				if (lstr_Bar.Name != "c_barIssueSelection" && lstr_Bar.Name != "c_barFill")
				{
					if (lstr_Bar.Parent != null)
					{
						DevComponents.DotNetBar.DockSite lstr_DockSite = lstr_Bar.Parent as DevComponents.DotNetBar.DockSite;
						if (lstr_DockSite != null)
						{
							lstr_DockSite.GetDocumentUIManager().UnDock(lstr_Bar);
						}
					}
					lobj_RemovedBars.Add(lstr_Bar);
				}
			}
			foreach (DevComponents.DotNetBar.Bar lstr_Bar in lobj_RemovedBars )
			{
				c_dotNetBarManager.Bars.Remove(lstr_Bar);
			}
		}

		/// <summary>
		/// Builds every control row whose Page equals p_Page into the panel. When a built control
		/// is of class Tab, the first TabStrip in OPControl.OPControlPanel is found, and tab i is
		/// filled from rows with Page i, counting from 1. A strip with two tabs therefore builds
		/// pages 1 and 2, and a Tab nested inside a tab counts from 1 again.
		/// </summary>
		private void m_ShowIssueTypePage(DevComponents.DotNetBar.PanelEx p_panelPage, int p_Page)
		{
            foreach (IssueTypeControls lstr_IssueTypeControl in ValsaRix.ValsaRix.glst_IssueTypeControls.Values)
			{

				if (lstr_IssueTypeControl.Page == p_Page)
				{
					OP_Control lstr_IssueControl = m_ShowIssueTypeOPControl(lstr_IssueTypeControl, p_panelPage);
					if (lstr_IssueControl.ClassName == "Tab")
					{

						DevComponents.DotNetBar.TabStrip lgobj_Tabs = new DevComponents.DotNetBar.TabStrip();
						foreach (Control lobj_Control in OPControl.OPControlPanel.Controls)
						{
							lgobj_Tabs = lobj_Control as DevComponents.DotNetBar.TabStrip;
							if (lgobj_Tabs != null)
							{
								break;
							}
						}
						int lg_NextPage = 0;
						foreach (DevComponents.DotNetBar.TabItem lobj_TabPage in lgobj_Tabs.Tabs)
						{
							lg_NextPage ++;
							DevComponents.DotNetBar.PanelEx lobj_PanelPage = (DevComponents.DotNetBar.PanelEx) lobj_TabPage.AttachedControl;
							m_ShowIssueTypePage(lobj_PanelPage, lg_NextPage);

						}
					}
				}
			}
		}

        /// <summary>
        /// Creates the control for one row and registers it in glst_OPControl by IssueTypeControl
        /// ID. A unique control is also registered by OP_ControlID; Dictionary.Add throws on a
        /// repeated key, so a unique control can appear once per type. The definition is returned
        /// even when no instance could be made, so the caller can read its ClassName.
        /// </summary>
        private OP_Control m_ShowIssueTypeOPControl(IssueTypeControls lstr_IssueTypeControl, DevComponents.DotNetBar.PanelEx p_panelPage)
		{
			OP_Control lstr_Control = glst_OP_Control[lstr_IssueTypeControl.OP_ControlID];
			
            OPControl lobj_OPControl = IssueTypeTools.MakeControlInstance(lstr_Control.ClassName);
			// A control without a class is reported and left out of the form.
			if (lobj_OPControl == null)
			{
				MessageBox.Show("Control mit der ID " + lstr_IssueTypeControl.OP_ControlID, "IssueTypeControl nicht Codiert",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return lstr_Control;
			}
			lobj_OPControl.gstr_IssueType = glst_IssueType[g_IssueTypeID];
            
            glst_OPControl.Add(lstr_IssueTypeControl.ID, lobj_OPControl);
            if (lstr_Control.IsUnique)
            {
                glst_UniqueOPControl.Add(lstr_IssueTypeControl.OP_ControlID, lobj_OPControl);
            }
            if (lstr_Control.ClassName == "LinkList")
			{
                OPControlLinkList lcls_LinkLst = (OPControlLinkList)lobj_OPControl;
                glst_OPControlLinkList.Add(lstr_IssueTypeControl.ID, lcls_LinkLst);
                lcls_LinkLst.LinkEvent += new OPControlLinkList.delegateLinkEvent(e_OPControlLinklist_LinkEvent);
                lcls_LinkLst.LinkRename += new OPControlLinkList.delegateLinkRename(e_OPControlLinklist_LinkRename);
                lcls_LinkLst.LinkExtract += new OPControlLinkList.delegateLinkExtract(e_OPControlLinklist_LinkExtract);
                lcls_LinkLst.UndoConnect += new OPControlLinkList.delegateUndoConnect(e_OPControlLinklist_UndoConnect);
			}
			// Every built control reports its edits to e_SaveIssueValue; Build runs only after all
			// handlers are attached.
			lobj_OPControl.eventSaveValue += new OPControl.delegateSaveValue(e_SaveIssueValue);

            lobj_OPControl.Build(p_panelPage, lstr_IssueTypeControl);
	        return lstr_Control;
		}

        private void e_OPControlLinklist_UndoConnect(string pr_FirstProcess, string pr_SecondProcess, string pr_NewProcess)
        {
            c_userControlUndo.m_ConnectProcesses(pr_FirstProcess, pr_SecondProcess, pr_NewProcess);
        }

        /// <summary>
        /// Each extracted link is added to the link list whose IssueTypeControl ID matches the
        /// link's own, and task links also go to the task bar. A link whose control has no list on
        /// the form is skipped and left out of the undo text. The undo record carries the added
        /// link IDs joined by tabs.
        /// </summary>
        private void e_OPControlLinklist_LinkExtract(int p_IssueTypeControlID, List<IssueLink> plst_ExtractedIssueLinks)
        {
            ArrayList lobj_ExtractedLinkedIssueIDs = new ArrayList();
            foreach (IssueLink lstr_IssueLink in plst_ExtractedIssueLinks)
            {
                foreach (int lg_IssueTypeControlID in glst_OPControlLinkList.Keys) {
                    if (lg_IssueTypeControlID == lstr_IssueLink.IssueTypeControlID ) {
                        OPControlLinkList lobj_LinkList = glst_OPControlLinkList[lg_IssueTypeControlID];
                        lobj_LinkList.m_AddLink(lstr_IssueLink, true);

                        if (lstr_IssueLink.LinkType == (int)enumLinkType.Task)
                        {
                            c_userControlTaskBar.m_AddLink(lstr_IssueLink);
                        }
                        lobj_ExtractedLinkedIssueIDs.Add(lstr_IssueLink.ID);
                    }
                }
            }
            m_SetModificationTime(ref gstr_Issue);
            c_userControlUndo.m_StoreUndo("ExtractAttachments", glst_OP_Control[109].Name, p_IssueTypeControlID, gstr_Issue, "", ValsaRix.ValsaRix.ArrayToString(lobj_ExtractedLinkedIssueIDs,"\t"));
        }

        private void e_userControlTaskBar_LinkEvent(string p_Action, ArrayList plst_IssueLinkIDs)
        {
            m_LinkMovementsFromTaskBar(p_Action, plst_IssueLinkIDs);
        }

        /// <summary>
        /// Link list events always act on the shown issue.
        /// </summary>
        private void e_OPControlLinklist_LinkEvent(int p_IssueTypeControlID, string p_Action, ArrayList plst_IssueLinkIDs)
        {
            m_LinkMovementsActions(gstr_Issue ,p_IssueTypeControlID, p_Action, plst_IssueLinkIDs);
        }
        private void e_userControlTaskBar_TaskStatus(List<IssueLink> plst_IssueLink)
        {
            m_TaskStatusChanged(plst_IssueLink);
        }

		/// <summary>
		/// The dock site pair brought to the front depends on the type's side order. The fill dock
		/// site is brought to the front last, so that it takes the space the others leave.
		/// </summary>
		private void m_SetSideBarSelectionOrder(IssueType pstr_IssueType)
		{
			enumSideOrder lenum_SideOrder = (enumSideOrder) pstr_IssueType.SelectionSideOrder; 
			if (lenum_SideOrder == enumSideOrder.Bottom)
			{
				c_dockSiteBottom.BringToFront();
				c_dockSiteTop.BringToFront();
			}
			else
			{
				c_dockSiteLeft.BringToFront();
				c_dockSiteRight.BringToFront();
			}
			c_dotNetBarManager.FillDockSite.BringToFront();
		}	


        /// <summary>
        /// Type 7 gives the working directory followed by BarLayout7.xml. The name depends on
        /// g_IssueTypeID at the moment of the call.
        /// </summary>
        private String m_BarConditionFileName()
        {
            String p_FileName = OPConfiguration.pr_WorkingDirectory + "BarLayout" + Convert.ToString(g_IssueTypeID) + ".xml";
            return p_FileName;
        }
		#endregion Utilities
		#region Save

		/// <summary>
		/// Control ID 0 or a unique control keeps its value on the Issue itself. Other controls
		/// keep theirs in an IssueContent row, which is updated or inserted even when the value has
		/// not changed. Priority and urgency go through Convert.ToInt32, which throws on text that
		/// is not a number.
		/// </summary>
		private void e_SaveIssueValue(int p_OP_ControlID, int p_IssueTypeControlID, enumFormField p_FormFieldID, String p_NewValue)
		{
			string lstr_OldValue = "";
			String lstr_Action;
            IssueContent lstr_Issue;

            if (p_OP_ControlID == 0 || glst_OP_Control[p_OP_ControlID].IsUnique)
			{
				switch (glst_OP_Control[p_OP_ControlID].ClassName)
				{
					case "Form":
					m_SaveFormValues(p_FormFieldID, ref lstr_OldValue, p_NewValue);
					break;
                    case "Priority":
					    lstr_OldValue = Convert.ToString(gstr_Issue.Priority);
					    gstr_Issue.Priority = Convert.ToInt32(p_NewValue);
                        break;
                    case "Urgency":
                        lstr_OldValue = Convert.ToString(gstr_Issue.Urgency);
                        gstr_Issue.Urgency = Convert.ToInt32(p_NewValue);
                        break;
                    default:
                        MessageBox.Show("Control " + glst_OP_Control[p_OP_ControlID].Name + " not implemented", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);       
                        break;
				}
			}
			else
			{
				lstr_Issue = (IssueContent)OP_Data.SelectSingle<IssueContent>("IssueID = " + gstr_Issue.ID + " AND IssueTypeControlID = " + p_IssueTypeControlID, OP_Data.ConnOP_User);
				// No row yet reads as empty text, which undo can write back.
				lstr_OldValue = lstr_Issue.Content ?? String.Empty;
				lstr_Issue.IssueID = gstr_Issue.ID;
				lstr_Issue.IssueTypeControlID = p_IssueTypeControlID;
				lstr_Issue.Content = p_NewValue;
				if (lstr_Issue.ID > 0)
				{
					OP_Data.Update("IssueContent",lstr_Issue,OP_Data.ConnOP_User);
				}
				else
				{
					OP_Data.Insert("IssueContent", lstr_Issue, OP_Data.ConnOP_User);
				}
			}
			// An unchanged value ends here. A changed name, note, priority or urgency reaches the
			// database only through the Issue row update in m_SetModificationTime.
			if (lstr_OldValue == p_NewValue)
			{
				return;
			}
            m_SetModificationTime(ref gstr_Issue);
			lstr_Action = glst_OP_Control[p_OP_ControlID].Name;
			c_userControlUndo.m_StoreUndo("ChangeValue", lstr_Action, p_IssueTypeControlID, gstr_Issue,0 , p_FormFieldID, 0,lstr_OldValue, p_NewValue);

		}
		
		/// <summary>
		/// Sets p_OldValue for Name or Note, with a null note read as empty. An equal new value
		/// returns early with the old value set, so the caller sees no change. Any other field
		/// leaves the old value empty and changes nothing.
		/// </summary>
		private void m_SaveFormValues(enumFormField p_FieldID, ref string p_OldValue, String p_NewValue)
		{
			switch (p_FieldID)
			{
				case enumFormField.Name:
	            	p_OldValue = gstr_Issue.Name;
					break;
				case enumFormField.Note:
					p_OldValue = gstr_Issue.Note;
					if (p_OldValue == null)
					{
						p_OldValue = String.Empty;
					}
					break;
			}
			if (p_NewValue == p_OldValue)
			{
				return;
			}
			switch (p_FieldID)
			{
				case enumFormField.Name:
					gstr_Issue.Name = p_NewValue;
					// The rename is marked as coming from the main program before the lists are
					// renamed.
					c_userControlIssueSelection.g_RenamedBy = enumParent.MainProgram; 
					m_RenameIssue(gstr_Issue);
                    m_OfficeTellRenamedIssue(gstr_Issue);
                    break;
				case enumFormField.Note:
					gstr_Issue.Note = p_NewValue;
					break;
			}
		}

		/// <summary>
		/// Pushes the issue's new name to the selection list, to c_AddToOp and to the note editor
		/// where each exists.
		/// </summary>
		private void m_RenameIssue(Issue pstr_Issue)
		{
			c_userControlIssueSelection.m_RenameIssueItem(pstr_Issue);
			if (c_AddToOp != null)
			{
				c_AddToOp.m_RenameIssue(pstr_Issue);
			}
			if (c_Note != null)
			{
				c_Note.pr_Issue = pstr_Issue;
			}
		}
		/// <summary>
		/// An issue is loaded again only when a link's IssueID differs from the one last loaded, so
		/// consecutive links of the same issue share one load. Its modification time is still set
		/// once per link. The undo text lists ID;Status per link, joined by tabs: links 4 (status
		/// 1) and 9 (status 0) give 4;1 and 9;0 separated by a tab. Substring(1) needs at least one
		/// link.
		/// </summary>
		private void m_TaskStatusChanged(List<IssueLink> plst_IssueLinks)
		{
            Issue lstr_Issue = new Issue();

            String lstr_Undo = "";
			foreach (IssueLink lstr_IssueLink in plst_IssueLinks)
			{
				if (lstr_IssueLink.IssueID != lstr_Issue.ID)
				{
                    lstr_Issue = (Issue)OP_Data.SelectSingle<Issue>("ID = " + Convert.ToString(lstr_IssueLink.IssueID), OP_Data.ConnOP_User);
				}
				if (lstr_Issue.ID != 0)
				{
					m_SetModificationTime(ref lstr_Issue);
					c_userControlIssueSelection.m_UpdateIssueItem(lstr_Issue);
				}
				if (lstr_IssueLink.IssueID == gstr_Issue.ID)
				{
                    glst_OPControlLinkList[lstr_IssueLink.IssueTypeControlID].m_UpdateLink(lstr_IssueLink);
				}
				lstr_Undo += "\t" + Convert.ToString(lstr_IssueLink.ID) + ";" + Convert.ToString(lstr_IssueLink.Status);

			}
			c_userControlUndo.m_StoreUndo("TaskStatus", "Task Bar", 0, lstr_Undo.Substring(1), "");
		}
		/// <summary>
		/// Each link ID is loaded, and its issue is reloaded when the issue changes. lg_MoreThanOne
		/// turns true when a second issue appears after one was loaded. Links of the shown issue
		/// are removed from their link list. With several issues the undo record names no issue;
		/// otherwise it takes the last link's control and issue.
		/// </summary>
		private void m_LinkMovementsFromTaskBar(String p_Action, ArrayList plst_IssueLinkIDs)
		{

			Boolean lg_MoreThanOne = false;
			Issue lstr_Issue = new Issue();
            IssueLink lstr_IssueLink = new IssueLink();
            foreach (int lg_IssueLinksID in plst_IssueLinkIDs)
			{
                lstr_IssueLink = (IssueLink)OP_Data.SelectSingle<IssueLink>("ID = " + Convert.ToString(lg_IssueLinksID), OP_Data.ConnOP_User);
                if (lstr_IssueLink.IssueID != lstr_Issue.ID)
				{
					if (lstr_Issue.ID > 0)
					{
						lg_MoreThanOne = true;
					}
					if (lstr_IssueLink.IssueID != 0)
					{
                        lstr_Issue = (Issue)OP_Data.SelectSingle<Issue>("ID = " + Convert.ToString(lstr_IssueLink.IssueID), OP_Data.ConnOP_User);
					}
				}
				if (lstr_Issue.ID > 0)
				{
					m_SetModificationTime(ref lstr_Issue);
					c_userControlIssueSelection.m_UpdateIssueItem(lstr_Issue);
					if (lstr_IssueLink.IssueID == gstr_Issue.ID)
					{
                        glst_OPControlLinkList[lstr_IssueLink.IssueTypeControlID].m_RemoveLink(lstr_IssueLink);
					}
				}
			}
			if (lg_MoreThanOne)
			{
				c_userControlUndo.m_StoreUndo(p_Action, "Task Bar", 0, "", ValsaRix.ValsaRix.ArrayToString(plst_IssueLinkIDs,"\t"));
			}
			else
			{
                c_userControlUndo.m_StoreUndo(p_Action, "Task Bar", lstr_IssueLink.IssueTypeControlID, lstr_Issue, "", ValsaRix.ValsaRix.ArrayToString(plst_IssueLinkIDs, "\t"));
			}
		}
        /// <summary>
        /// Only a RemoveLink action also takes the links off the task bar.
        /// </summary>
        private void m_LinkMovementsActions(Issue pstr_Issue, int p_IssueTypeControlID, String p_Action, ArrayList plst_IssueLinkIDs)
		{
            m_SetModificationTime(ref pstr_Issue);
			c_userControlIssueSelection.m_UpdateIssueItem(pstr_Issue);
			c_userControlUndo.m_StoreUndo(p_Action, glst_OP_Control[109].Name, p_IssueTypeControlID, pstr_Issue, "", ValsaRix.ValsaRix.ArrayToString(plst_IssueLinkIDs,"\t"));
            if (p_Action == "RemoveLink")
            {
                c_userControlTaskBar.m_RemoveLinks(plst_IssueLinkIDs);
            }
		}
        /// <summary>
        /// The undo record keeps both names. The link is then reloaded by ID, and a task link is
        /// refreshed on the task bar.
        /// </summary>
        private void e_OPControlLinklist_LinkRename(int p_IssueLinkID, int p_IssueTypeControlID, String p_OldName, String p_NewName)
        {
            m_SetModificationTime(ref gstr_Issue);
            c_userControlUndo.m_StoreUndo("RenameLink", p_NewName, p_IssueTypeControlID, gstr_Issue, p_IssueLinkID, p_OldName, p_NewName);
            IssueLink lstr_IssueLink = (IssueLink)OP_Data.SelectSingle<IssueLink>(p_IssueLinkID, OP_Data.ConnOP_User);
            if (lstr_IssueLink.LinkType == (int)enumLinkType.Task)
            {
                c_userControlTaskBar.m_UpdateLink(lstr_IssueLink);
            }
        }

        /// <summary>
        /// Sets both times to now and writes the whole Issue row, so any other change made on the
        /// object is saved as well. The issue is then recorded as the last linked issue, and that
        /// list is sent on.
        /// </summary>
        private void m_SetModificationTime(ref Issue pstr_Issue)
		{
			pstr_Issue.ModificationTime = DateTime.Now;
            pstr_Issue.AccessionTime = DateTime.Now;
            OP_Data.Update("Issue", pstr_Issue, OP_Data.ConnOP_User);
            ValsaRix.OPConfiguration.m_AddLastLinkedIssue(pstr_Issue.ID, pstr_Issue.Name);
            m_SendLastLinkedIssue();
		}


		/// <summary>
		/// The timer is stopped first. When a folder is shown (g_FolderShown &gt; 0), the text
		/// renames that folder and no issue is touched. Otherwise the issue name is saved only when
		/// it differs.
		/// </summary>
		private void e_textBoxXIssueName_Leave(object sender, EventArgs e)
		{
            c_TimerIssueTextChanged.Stop();
			if (g_FolderShown > 0)
			{
				m_RenameFolder();
				return;
			}
			if (gstr_Issue.Name != c_textBoxXIssueName.Text)
			{
				e_SaveIssueValue(0,0,enumFormField.Name,c_textBoxXIssueName.Text);
			}
		}
		#endregion Save
		#region Folders

		/// <summary>
		/// A folder that is not found (ID 0) is ignored. The rename happens only when the text
		/// differs, through the overload that takes the old and the new name.
		/// </summary>
		private void m_RenameFolder()
		{
            Folder lstr_Folder = (Folder)OP_Data.SelectSingle<Folder>("ID = " + Convert.ToString(g_FolderShown), OP_Data.ConnOP_User);
			if (lstr_Folder.ID == 0)
			{
				return;
			}
			if (c_textBoxXIssueName.Text != lstr_Folder.FolderName)
			{
				m_RenameFolder(lstr_Folder, lstr_Folder.FolderName, c_textBoxXIssueName.Text);
			}
		}
		#endregion Folders
		#region Buttons

		private void e_buttonItemFolderNew_Click(object sender, EventArgs e)
		{
			m_NewFolder();
		}

		/// <summary>
		/// The shown issue is saved before the new folder is created under the folder selected in
		/// the issue selection.
		/// </summary>
		private void m_NewFolder()
		{
			if (gstr_Issue.ID != 0)
			{
				m_SaveIssueValues();
			}

			m_NewFolder(c_userControlIssueSelection.pr_SelectedFolder, enumRenameFolderAt.IssueSelection);
			
		}

		/// <summary>
		/// Inserts an active folder under p_ParentFolder with the default name and records undo
		/// with its ID as text. p_RenameFolderAt decides which view selects it: IssueSelection
		/// selects it in the selection list, AddToOp in c_AddToOp, FolderSelection in the
		/// import-from-directory form, and NoWhere in none.
		/// </summary>
		private void m_NewFolder(int p_ParentFolder, enumRenameFolderAt  p_RenameFolderAt)
		{
            Folder lstr_Folder = new Folder();
			lstr_Folder.FolderID = p_ParentFolder;
			lstr_Folder.FolderName = OP_Data.GetText("Control", "NewFolder");
			lstr_Folder.Active = true;
			lstr_Folder.ID = OP_Data.Insert("Folder", lstr_Folder, OP_Data.ConnOP_User);

			c_userControlUndo.m_StoreUndo("NewFolder", lstr_Folder.FolderName, 0, Convert.ToString(lstr_Folder.ID), "");

			bool lg_SelectOp = true;
			bool lg_SelectFolder = false;
			switch (p_RenameFolderAt)
			{
				case enumRenameFolderAt.IssueSelection:
		    		if (c_AddToOp != null)
					{
        				c_AddToOp.m_AddNewFolder(lstr_Folder, lg_SelectFolder);
					}
					c_userControlIssueSelection.m_AddNewFolder(lstr_Folder, lg_SelectOp ); 
					break;
				case enumRenameFolderAt.AddToOp:
				 	c_userControlIssueSelection.m_AddNewFolder(lstr_Folder, lg_SelectFolder ); 
					if (c_AddToOp != null)
					{
				 		c_AddToOp.m_AddNewFolder(lstr_Folder, lg_SelectOp);
					}
					break;
                case enumRenameFolderAt.NoWhere:
                    if (c_AddToOp != null)
                    {
                        c_AddToOp.m_AddNewFolder(lstr_Folder, lg_SelectFolder);
                    }
                    c_userControlIssueSelection.m_AddNewFolder(lstr_Folder, lg_SelectFolder);
                    break;
   				case enumRenameFolderAt.FolderSelection:
		    		if (c_AddToOp != null)
					{
        				c_AddToOp.m_AddNewFolder(lstr_Folder, lg_SelectFolder);
					}
					c_userControlIssueSelection.m_AddNewFolder(lstr_Folder, lg_SelectFolder ); 
                    c_FormImportFromDirectory.m_AddNewFolder(lstr_Folder, lg_SelectOp);
					break;
					
			}
				
		}

		/// <summary>
		/// ID 0 only updates the button state. Otherwise focus moves to the selection list even
		/// while selection is ignored, so a focused field saves first. During an ignored selection
		/// the method returns without showing the issue or updating the buttons.
		/// </summary>
		private void e_userControlIssueSelection_SelectionChanged(int p_IssueID)
		{
			if (p_IssueID == 0)
			{
				m_SetButtonState();
				return;
			}
			c_userControlIssueSelection.Focus();

			if (g_IgnoreSelection)
			{
				return;
			}
			if (p_IssueID != 0)
			{
				m_ShowIssue(p_IssueID);
			}
			else
			{
				gstr_Issue.ID = 0;
				m_InitIssueControlValues();
			}
			m_SetButtonState();

		}
		#endregion Buttons


	}
}
