/*
 * Keeps the ribbon buttons in step with the shown issue and the issue selection control, and
 * replays undo and redo log entries on the data store and the visible controls. e_UndoRedo
 * receives one UndoLog entry, and its Undo flag gives the direction. It dispatches on ProcessType
 * to a handler. Each handler reads the entity from OP_Data, changes it, saves it with
 * OP_Data.Update, and refreshes the selection tree, the optional AddToOp view (c_AddToOp, which
 * may be null), the task bar or the link lists. gstr_Issue holds the shown issue and is shared by
 * most handlers; m_UndoRedoChangeValue swaps it out for a time and then restores it. The rest of
 * the file saves settings on exit and restores the last shown issue at start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ValsaRix;
using DevComponents.DotNetBar;


namespace ElvaNex
{
	public partial class FormMain : FormOPRibbon
	{
		/// <summary>
		/// Sets the issue buttons from gstr_Issue first, where ID 0 disables them all. The folder
		/// selection then adjusts the search-in-directory button. Last, the folder buttons are set
		/// by the selection type, so later steps override earlier ones.
		/// </summary>
		private void m_SetButtonState()
		{
			if (gstr_Issue.ID != 0)
			{
				c_buttonItemIssueDelete.Enabled = true;
				c_ribbonBarNew.Enabled = true;
				c_buttonItemSearchInIssue.Enabled = true;
				// An issue outside any folder (FolderID 0) cannot search its directory, but the
				// selected folder check below may enable the button again.
				if (gstr_Issue.FolderID == 0)
				{
					c_buttonItemSearchInDirectory.Enabled = false;
				}
				else
				{
					c_buttonItemSearchInDirectory.Enabled = true;
				}
				if (gstr_Issue.Archive)
				{
					c_buttonItemArchiveIssue.Enabled = false;
					c_buttonItemDeArchiveIssue.Enabled = true;
				}
				else
				{
					c_buttonItemArchiveIssue.Enabled = true;
					c_buttonItemDeArchiveIssue.Enabled = false;
				}
			}
			else
			{
				c_ribbonBarNew.Enabled = false;
				c_buttonItemSearchInIssue.Enabled = false;
				c_buttonItemIssueDelete.Enabled = false;
				c_buttonItemArchiveIssue.Enabled = false;
				c_buttonItemDeArchiveIssue.Enabled = false;
			}
			// A positive selected folder enables the button, a negative one disables it, and 0
			// keeps the value set above. For example, a shown issue with FolderID 0 and selected
			// folder 5 ends with the button enabled. With no issue shown and folder 0, the button
			// keeps whatever state it had before.
			if (c_userControlIssueSelection.pr_SelectedFolder != 0)
			{
				if (c_userControlIssueSelection.pr_SelectedFolder > 0)
				{
					c_buttonItemSearchInDirectory.Enabled = true;
				}
				else
				{
					c_buttonItemSearchInDirectory.Enabled = false;
				}
			}
			// The folder buttons depend on which view drives the selection: the task bar or the
			// folder tree/list.
			if (pr_IssueSelectionType == enumIssueSelectionType.TaskBar)
			{
				m_SetButtonStateTaskBar();
			}
			else
			{
				m_SetButtonStateIssueSelection();
			}
		}

		/// <summary>
		/// Folder actions make no sense in the task bar view, so all four folder buttons are
		/// disabled.
		/// </summary>
		private void m_SetButtonStateTaskBar()
		{
			c_buttonItemFolderNew.Enabled = false;
			c_buttonItemFolderDelete.Enabled = false;

			c_buttonItemFolderToArchive.Enabled = false;
			c_buttonItemFolderFromArchive.Enabled = false;
		}

		/// <summary>
		/// Delete and archive are offered only when a folder is selected. The archive direction
		/// follows the issue source: Issues can archive, Archive can restore, and All allows
		/// neither. A source matching none of the three leaves both archive buttons as they were.
		/// New folder is allowed only in tree view.
		/// </summary>
		private void m_SetButtonStateIssueSelection()
		{
			if (c_userControlIssueSelection.pr_Selection != enumSelection.Folder)
			{
				c_buttonItemFolderDelete.Enabled = false;

				c_buttonItemFolderToArchive.Enabled = false;
				c_buttonItemFolderFromArchive.Enabled = false;
			}
			else
			{
				c_buttonItemFolderDelete.Enabled = true;
				if (c_userControlIssueSelection.pr_IssueSource == ValsaRix.enumIssueSource.Issues)
				{
					c_buttonItemFolderToArchive.Enabled = true;
					c_buttonItemFolderFromArchive.Enabled = false;
				}
				if (c_userControlIssueSelection.pr_IssueSource == ValsaRix.enumIssueSource.Archive)
				{
					c_buttonItemFolderToArchive.Enabled = false;
					c_buttonItemFolderFromArchive.Enabled = true;
				}
				if (c_userControlIssueSelection.pr_IssueSource == ValsaRix.enumIssueSource.All)
				{
					c_buttonItemFolderToArchive.Enabled = false;
					c_buttonItemFolderFromArchive.Enabled = false;
				}
			}
			if (c_userControlIssueSelection.pr_SelectionView == ValsaRix.enumSelectionView.Tree)
			{
				c_buttonItemFolderNew.Enabled = true;
			}
			else
			{
				c_buttonItemFolderNew.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the add-link popup up and to the right of the cursor. For example, cursor (500,
		/// 400) with a panel height of 120 gives x = 510 and y = 400 − 120 − 10 = 270, so the
		/// panel's lower edge sits 10 pixels above the cursor.
		/// </summary>
		private void m_ShowLinkPossibilities()
		{
			int x;
			int y;
			x = Cursor.Position.X + 10;
			y = Cursor.Position.Y - c_panelExAddLink.Height - 10;
			c_buttonItemAddLink.Popup(x, y);
		}
 
		#region "Undo Redo"

		private void e_buttonItemUndo_Click(object sender, EventArgs e)
		{
			c_userControlUndo.m_UndoButtonPressed();
		}
		
		/// <summary>
		/// The redo control is a separate UserControlUndoRedo instance, and the same method is
		/// called on it.
		/// </summary>
		private void e_buttonItemRedo_Click(object sender, EventArgs e)
		{
			c_userControlRedo.m_UndoButtonPressed();
		}

		/// <summary>
		/// Handles one log entry in the direction given by pstr_UndoLog.Undo. A ProcessType that no
		/// case names is ignored. IssueCopied is replayed like NewIssue, and FolderCopied like
		/// NewFolder/DeleteFolder.
		/// </summary>
		private void e_UndoRedo(ValsaRix.UndoLog pstr_UndoLog)
		{
			// The focused field saves to the shown issue first; a step may load another issue into gstr_Issue.
			if (!c_barIssueSelection.Contains(ActiveControl)) c_barIssueSelection.Focus();
			switch (pstr_UndoLog.ProcessType)
			{
				case "ChangeValue":
					m_UndoRedoChangeValue(pstr_UndoLog);
					return;
				case "DeleteIssue":
					m_UndoRedoDeleteIssue(pstr_UndoLog);
					return;
				case "NewIssue":
					m_UndoRedoNewIssue(pstr_UndoLog);
					return;
				case "AddLink":
				case "RemoveLink":
				case "MoveLink":
					m_UndoRedoLinkAddRemove(pstr_UndoLog);
					return;
				case "RenameLink":
					m_UndoRedoLinkRename(pstr_UndoLog);
					return;
				case "ExtractAttachments":
					m_UndoRedoExtractAttachments(pstr_UndoLog);
					return;
				case "DeleteFolder":
				case "NewFolder":
					m_UndoRedoFolderActions(pstr_UndoLog);
					return;
				case "RenameFolder":
					m_UndoRedoRenameFolder(pstr_UndoLog);
					return;
				case "ArchiveIssue":
				case "DeArchiveIssue":
					m_UndoRedoArchiveIssue(pstr_UndoLog);
					return;
				case "ArchiveFolder":
				case "DeArchiveFolder":
					m_UndoRedoArchiveFolder(pstr_UndoLog);
					return;
				case "IssueMoved":
					m_UndoRedoIssueMoved(pstr_UndoLog);
					return;
				case "IssueCopied":
					m_UndoRedoNewIssue(pstr_UndoLog);
					return;
				case "FolderMoved":
					m_UndoRedoFolderMoved(pstr_UndoLog);
					return;
				case "FolderCopied":
					m_UndoRedoFolderActions(pstr_UndoLog);
					return;
				case "TaskStatus":
					m_UndoRedoTaskStatus(pstr_UndoLog);
					return;
				case "ImportFromFileSystem":
					m_UndoRedoImportFromFileSystem(pstr_UndoLog);
					return;
			}
		}

		/// <summary>
		/// OldContent holds tab-separated "linkID;status" entries, for example "12;1\t15;0". Every
		/// entry must contain ';', or Substring(0, -1) throws. A link ID that fails to parse stays
		/// 0. Each link found is saved. All links found are then sent together in one "TaskStatus"
		/// message, which is sent even when the collection is empty.
		/// </summary>
		private void m_UndoRedoTaskStatus(ValsaRix.UndoLog pstr_UndoLog)
		{
			ArrayList llst_Links = ValsaRix.ValsaRix.StringToArray(pstr_UndoLog.OldContent, "\t");
			Dictionary<int, ValsaRix.IssueLink> lstr_Links = new Dictionary<int, ValsaRix.IssueLink>();
			string llst_SingleLink;
			ValsaRix.IssueLink lstr_IssueLink;
			string lstr_Content;

			foreach (string llst_Link in llst_Links)
			{
				llst_SingleLink = llst_Link.Substring(0, llst_Link.IndexOf(";"));
				int llng_IssueLinkID;
				int.TryParse(llst_SingleLink, out llng_IssueLinkID);
				lstr_IssueLink = (ValsaRix.IssueLink)OP_Data.SelectSingle<ValsaRix.IssueLink>("ID = " + llng_IssueLinkID, ValsaRix.OP_Data.ConnOP_User);
				if (lstr_IssueLink.ID != 0)
				{
					if (pstr_UndoLog.Undo)
					{
						// Undo restores the status recorded after the ';', for example 1 from
						// "12;1", and puts the link back on the task bar.
						lstr_Content = llst_Link.Substring(llst_Link.IndexOf(";") + 1);
						lstr_IssueLink.Status = Convert.ToInt32(lstr_Content);
						c_userControlTaskBar.m_AddLink(lstr_IssueLink);
					}
					else
					{
						// Redo always sets status Completed and takes the link off the task bar,
						// whatever status the entry recorded.
						lstr_IssueLink.Status = (int)enumTaskStatus.Completed;
						c_userControlTaskBar.m_RemoveLink(lstr_IssueLink);
					}
					// Dictionary.Add throws on a repeated key, so each link ID may appear only
					// once in the entry.
					lstr_Links.Add(lstr_IssueLink.ID, lstr_IssueLink);
					OP_Data.Update("IssueLink", lstr_IssueLink, ValsaRix.OP_Data.ConnOP_User);
				}
			}
			{
				OPOutMessage lstr_Message = new OPOutMessage("TaskStatus");
				lstr_Message.m_AddTable<ValsaRix.IssueLink>("IssueLinks", lstr_Links);
				lstr_Message.m_SendToOffice();
			}
		}

		/// <summary>
		/// OldContent and NewContent hold the folder's former and new parent IDs as integer text,
		/// and Convert.ToInt32 throws on anything else. The moved folder is OtherID.
		/// </summary>
		private void m_UndoRedoFolderMoved(ValsaRix.UndoLog pstr_UndoLog)
		{
			int llng_ParentID;

			if (pstr_UndoLog.Undo)
			{
				llng_ParentID = Convert.ToInt32(pstr_UndoLog.OldContent);
			}
			else
			{
				llng_ParentID = Convert.ToInt32(pstr_UndoLog.NewContent);
			}
			c_userControlIssueSelection.m_MoveFolder(pstr_UndoLog.OtherID, llng_ParentID, true);
		}

		/// <summary>
		/// As with folders, OldContent and NewContent hold the former and new folder IDs of issue
		/// IssueID.
		/// </summary>
		private void m_UndoRedoIssueMoved(ValsaRix.UndoLog pstr_UndoLog)
		{
			int llng_FolderID;

			if (pstr_UndoLog.Undo)
			{
				llng_FolderID = Convert.ToInt32(pstr_UndoLog.OldContent);
			}
			else
			{
				llng_FolderID = Convert.ToInt32(pstr_UndoLog.NewContent);
			}
			c_userControlIssueSelection.m_MoveIssue(pstr_UndoLog.IssueID, llng_FolderID, true);
		}

		/// <summary>
		/// Undos Issue Archive/Unarchive.
		/// </summary>
		/// <param name="pstr_UndoLog"></param>
		private void m_UndoRedoArchiveIssue(ValsaRix.UndoLog pstr_UndoLog)
		{
			ValsaRix.Issue lstr_Issue = (ValsaRix.Issue)OP_Data.SelectSingle<ValsaRix.Issue>("ID = " + Convert.ToString(pstr_UndoLog.IssueID), ValsaRix.OP_Data.ConnOP_User);

			if (lstr_Issue.ID == 0)
			{
				return;
			}
			// Undoing an archive and redoing a de-archive both restore the issue. The other two
			// combinations archive it.
			if ((pstr_UndoLog.Undo && pstr_UndoLog.ProcessType == "ArchiveIssue") || (!pstr_UndoLog.Undo && pstr_UndoLog.ProcessType == "DeArchiveIssue"))
			{
				m_DeArchiveIssue(lstr_Issue);
			}
			else
			{
				m_ArchiveIssue(lstr_Issue);
			}
		}

		private void m_UndoRedoArchiveFolder(ValsaRix.UndoLog pstr_UndoLog)
		{
			ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>("ID = " + Convert.ToString(pstr_UndoLog.OtherID), ValsaRix.OP_Data.ConnOP_User);

			if (lstr_Folder.ID == 0)
			{
				return;
			}
			// Undoing an archive and redoing a de-archive both restore the folder. The other two
			// combinations archive it.
			if ((pstr_UndoLog.Undo && pstr_UndoLog.ProcessType == "ArchiveFolder") || (!pstr_UndoLog.Undo && pstr_UndoLog.ProcessType == "DeArchiveFolder"))
			{
				m_DeArchiveFolder(lstr_Folder);
			}
			else
			{
				m_ArchiveFolder(lstr_Folder);
			}
		}

		private void m_UndoRedoRenameFolder(ValsaRix.UndoLog pstr_UndoLog)
		{
			string lstr_Name = "";

			if (pstr_UndoLog.Undo)
			{
				lstr_Name = pstr_UndoLog.OldContent;
			}
			else
			{
				lstr_Name = pstr_UndoLog.NewContent;
			}
			ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>("ID = " + Convert.ToString(pstr_UndoLog.OtherID), ValsaRix.OP_Data.ConnOP_User);
			if (lstr_Folder.ID > 0)
			{
				// The current stored name is passed as the old name and the logged name as the new
				// one, so the rename goes from whatever the folder is called now.
				m_RenameFolder(lstr_Folder, lstr_Folder.FolderName, lstr_Name);
			}
		}

		/// <summary>
		/// Serves NewFolder, DeleteFolder, FolderCopied and file-system imports. The folder ID
		/// comes from OldContent, not OtherID. The Undo flag is not read: each call flips Active,
		/// so one application hides a shown folder or restores a hidden one. A non-numeric
		/// OldContent parses to 0.
		/// </summary>
		private void m_UndoRedoFolderActions(ValsaRix.UndoLog pstr_UndoLog)
		{
			int llng_FolderID;
			int.TryParse(pstr_UndoLog.OldContent, out llng_FolderID);
			ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>("ID = " + llng_FolderID, ValsaRix.OP_Data.ConnOP_User);

			if (lstr_Folder.ID == 0)
			{
				return;
			}
			lstr_Folder.Active = !lstr_Folder.Active;
			// A reactivated folder is shown again in both trees. A deactivated one is removed from
			// both, and c_AddToOp is skipped when that window is not open.
			if (lstr_Folder.Active)
			{
				c_userControlIssueSelection.m_ShowFolder(lstr_Folder);
				if (c_AddToOp != null)
				{
					c_AddToOp.m_ShowFolder(lstr_Folder);
				}
			}
			else
			{
				c_userControlIssueSelection.m_RemoveFolderFromControl(lstr_Folder.ID);
				if (c_AddToOp != null)
				{
					c_AddToOp.m_RemoveFolderFromControl(lstr_Folder.ID);
				}
			}
			ValsaRix.OP_Data.Update("Folder", lstr_Folder, ValsaRix.OP_Data.ConnOP_User);
		}

		/// <summary>
		/// An import may have created a folder, an issue or both. OldContent holds the folder ID, 0
		/// when there is none, and must be numeric. IssueID holds the issue, and each part is
		/// replayed on its own.
		/// </summary>
		private void m_UndoRedoImportFromFileSystem(ValsaRix.UndoLog pstr_UndoLog)
		{
			if (Convert.ToInt32(pstr_UndoLog.OldContent) != 0)
			{
				m_UndoRedoFolderActions(pstr_UndoLog);
			}
			if (pstr_UndoLog.IssueID != 0)
			{
				m_UndoRedoNewIssue(pstr_UndoLog);
			}
		}

		/// <summary>
		/// Flips Active on folder OtherID and updates only the main selection control, not the
		/// AddToOp view.
		/// </summary>
		private void m_UndoRedoCopyFolder(ValsaRix.UndoLog pstr_UndoLog)
		{
			ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>("ID = " + pstr_UndoLog.OtherID, ValsaRix.OP_Data.ConnOP_User);

			if (lstr_Folder.ID == 0)
			{
				return;
			}
			lstr_Folder.Active = !lstr_Folder.Active;
			if (lstr_Folder.Active)
			{
				c_userControlIssueSelection.m_ShowFolder(lstr_Folder);
			}
			else
			{
				c_userControlIssueSelection.m_RemoveFolderFromControl(lstr_Folder.ID);
			}
			ValsaRix.OP_Data.Update("Folder", lstr_Folder, ValsaRix.OP_Data.ConnOP_User);
		}

		/// <summary>
		/// The link's text is changed in the store and, where shown, on the task bar and in the
		/// link list of the issue's control.
		/// </summary>
		private void m_UndoRedoLinkRename(ValsaRix.UndoLog pstr_UndoLog)
		{
			string lstr_Name;

			if (pstr_UndoLog.Undo)
			{
				lstr_Name = pstr_UndoLog.OldContent;
			}
			else
			{
				lstr_Name = pstr_UndoLog.NewContent;
			}
			ValsaRix.IssueLink lstr_link = (ValsaRix.IssueLink)OP_Data.SelectSingle<ValsaRix.IssueLink>("ID = " + Convert.ToString(pstr_UndoLog.IssueLinkID), ValsaRix.OP_Data.ConnOP_User);
			if (lstr_link.ID > 0)
			{
				// enumLinkType.Other (file links) keeps its display text in Name, as the link list's rename does.
				if (lstr_link.LinkType == (int)enumLinkType.Other)
				{
					lstr_link.Name = lstr_Name;
				}
				else
				{
					lstr_link.Subject = lstr_Name;
				}
				OP_Data.Update("IssueLink", lstr_link, ValsaRix.OP_Data.ConnOP_User);
				// A deleted task stays off the task bar, whichever rename is undone.
				if (lstr_link.LinkType == (int)enumLinkType.Task && lstr_link.Active)
				{
					c_userControlTaskBar.m_UpdateLink(lstr_link);
				}
				// The link list controls belong to the shown issue only, so another issue's rename
				// is left to the store. Only the list whose IssueTypeControl ID matches the entry
				// is changed.
				if (gstr_Issue.ID == pstr_UndoLog.IssueID)
				{
					foreach (ValsaRix.OPControlLinkList llst_List in glst_OPControlLinkList.Values)
					{
						if (pstr_UndoLog.IssueTypeControlID == llst_List.gstr_IssueTypeControl.ID)
						{
							llst_List.m_RenameLinkItemText(pstr_UndoLog.IssueLinkID, lstr_Name);
						}
					}
					
				}
			}
		}

		/// <summary>
		/// e_SaveIssueValue writes to gstr_Issue, so the logged issue is loaded into it for the
		/// save. The shown issue is kept in tstr_Issue and put back at the end. The form is
		/// refreshed only when the logged issue is the shown one.
		/// </summary>
		private void m_UndoRedoChangeValue(ValsaRix.UndoLog pstr_UndoLog)
		{
			string              lstr_Value;
			Issue               tstr_Issue;

			if (pstr_UndoLog.Undo)
			{
				lstr_Value = pstr_UndoLog.OldContent;
			}
			else
			{
				lstr_Value = pstr_UndoLog.NewContent;
			}

			tstr_Issue = gstr_Issue;
			if (gstr_Issue.ID != pstr_UndoLog.IssueID)
			{
				gstr_Issue = (Issue)OP_Data.SelectSingle<ValsaRix.Issue>("ID = " + pstr_UndoLog.IssueID, ValsaRix.OP_Data.ConnOP_User);
			}

			int llng_OP_ControlID = 0;

			if (pstr_UndoLog.IssueTypeControlID != 0)
			{
				// A value tied to a control is saved through that control's ID, read from its row, as
				// the logged issue may be of another type than the form shown. Without one, the
				// form field alone says which issue field to write, such as the name or the note.
				llng_OP_ControlID = ((IssueTypeControls)OP_Data.SelectSingle<IssueTypeControls>(pstr_UndoLog.IssueTypeControlID, ValsaRix.OP_Data.ConnOP_System)).OP_ControlID;
				e_SaveIssueValue(llng_OP_ControlID, pstr_UndoLog.IssueTypeControlID, (enumFormField)pstr_UndoLog.FormFieldID, lstr_Value);

			}
			else
			{
				e_SaveIssueValue(0, 0, (enumFormField)pstr_UndoLog.FormFieldID, lstr_Value);
			}
			// The controls on screen belong to tstr_Issue, so they are refreshed only when that
			// issue is the logged one.
			if (tstr_Issue.ID == pstr_UndoLog.IssueID)
			{
				if (llng_OP_ControlID != 0)
				{
					ValsaRix.OPControl  llst_OPControl = glst_OPControl[pstr_UndoLog.IssueTypeControlID];
					// The control class is found by name at run time, as "ValsaRix.OPControl" plus
					// ClassName, for example "ValsaRix.OPControlDate". Passing true makes GetType
					// throw if no such type exists.
					Type				llst_Type = Type.GetType("ValsaRix.OPControl" + glst_OP_Control[llng_OP_ControlID].ClassName + ", ValsaRix", true);

					// A unique control's m_SetValue overload takes only the issue, and the other
					// overload takes the issue and the value string. GetMethod returns null when
					// the class has no such overload, and the Invoke call then throws.
					if (glst_OP_Control[llng_OP_ControlID].IsUnique)
					{
						MethodInfo llst_Method = llst_Type.GetMethod("m_SetValue", new Type[] { typeof(ValsaRix.Issue) });
						object[] llst_PreParms = { gstr_Issue };

						llst_Method.Invoke(llst_OPControl, llst_PreParms);
					}
					else
					{
						MethodInfo llst_Method = llst_Type.GetMethod("m_SetValue", new Type[] { typeof(ValsaRix.Issue), typeof(string) });
						object[] llst_PreParms = { gstr_Issue, lstr_Value };

						llst_Method.Invoke(llst_OPControl, llst_PreParms);
					}
				}
				else
				{
					// Only the name box and the note are refreshed here. Other form fields are
					// saved but have no display step.
					switch ((enumFormField)pstr_UndoLog.FormFieldID)
					{
						case enumFormField.IssueName:
							c_textBoxXIssueName.Text = lstr_Value;
							break;
						case enumFormField.Note:
							c_Note.m_SetContent(lstr_Value);
							break;
					}
				}
			}
			if (tstr_Issue.ID != gstr_Issue.ID)
			{
				gstr_Issue = tstr_Issue;
			}
		}

		/// <summary>
		/// Undo reactivates the stored issue and adds it to both issue lists. Redo deletes it again
		/// through m_DeleteIssue. An issue no longer in the store leaves the undo as a no-op.
		/// </summary>
		private void m_UndoRedoDeleteIssue(ValsaRix.UndoLog pstr_UndoLog)
		{
			Issue lstr_Issue = gstr_Issue;

			if (pstr_UndoLog.Undo)
			{
				lstr_Issue = (Issue)OP_Data.SelectSingle<ValsaRix.Issue>("ID = " + pstr_UndoLog.IssueID, ValsaRix.OP_Data.ConnOP_User);
				if (lstr_Issue.ID == 0)
				{
					return;
				}
				lstr_Issue.Active = true;
				OP_Data.Update("Issue", lstr_Issue, ValsaRix.OP_Data.ConnOP_User);
				c_userControlIssueSelection.m_AddIssueItem(lstr_Issue);
				if (c_AddToOp != null)
				{
					c_AddToOp.m_AddIssueItem(lstr_Issue);
				}
			}
			else
			{
				m_DeleteIssue(pstr_UndoLog.IssueID);
			}
		}

		/// <summary>
		/// The reverse of m_UndoRedoDeleteIssue. Undo of a creation deletes the issue, and redo
		/// adds it to the lists and saves it active again.
		/// </summary>
		private void m_UndoRedoNewIssue(ValsaRix.UndoLog pstr_UndoLog)
		{
			if (pstr_UndoLog.Undo)
			{
				m_DeleteIssue(pstr_UndoLog.IssueID);
			}
			else
			{
				ValsaRix.Issue lstr_Issue = (Issue)OP_Data.SelectSingle<ValsaRix.Issue>("ID = " + pstr_UndoLog.IssueID, ValsaRix.OP_Data.ConnOP_User);
				if (lstr_Issue.ID == 0)
				{
					return;
				}
				c_userControlIssueSelection.m_AddIssueItem(lstr_Issue);
				if (c_AddToOp != null)
				{
					c_AddToOp.m_AddIssueItem(lstr_Issue);
				}
				lstr_Issue.Active = true;
				OP_Data.Update("Issue", lstr_Issue, ValsaRix.OP_Data.ConnOP_User);
			}
		}

		/// <summary>
		/// NewContent holds tab-separated link IDs, each of which must be numeric. Links are
		/// removed when undoing AddLink or MoveLink or when redoing RemoveLink, and restored in
		/// every other case.
		/// </summary>
		private void m_UndoRedoLinkAddRemove(ValsaRix.UndoLog pstr_UndoLog)
		{
			ArrayList                   llst_Links;
			bool                       bln_AddLink = true;
			List<ValsaRix.IssueLink>    llst_IssueLinks = new List<ValsaRix.IssueLink>();
			Issue                       lstr_Issue;

			llst_Links = ValsaRix.ValsaRix.StringToArray(pstr_UndoLog.NewContent, "\t");

			if ((pstr_UndoLog.Undo && (pstr_UndoLog.ProcessType == "AddLink" || pstr_UndoLog.ProcessType == "MoveLink")) 
				|| (!pstr_UndoLog.Undo && pstr_UndoLog.ProcessType == "RemoveLink"))
			{
				bln_AddLink = false;
			}

			lstr_Issue = gstr_Issue;
			foreach (string lstr_Link in llst_Links)
			{
				int llng_IssueLinkID = Convert.ToInt32(lstr_Link);
				ValsaRix.IssueLink lstr_IssueLink = (ValsaRix.IssueLink)OP_Data.SelectSingle<ValsaRix.IssueLink>("ID = " + llng_IssueLinkID, ValsaRix.OP_Data.ConnOP_User);

				if (lstr_IssueLink.ID != 0)
				{
					// Links of an issue that is not shown are deactivated straight in the store.
					// Links of the shown issue go through their link list control below.
					if (!bln_AddLink && lstr_IssueLink.IssueID != gstr_Issue.ID)
					{
						lstr_IssueLink.Active = false;
						OP_Data.Update("IssueLink", lstr_IssueLink, ValsaRix.OP_Data.ConnOP_User);
					}
					if (lstr_IssueLink.ID != 0)
					{
						// For restored links only the Active field of the loaded object is set
						// here, and this method calls no Update on them before handing them on.
						lstr_IssueLink.Active = bln_AddLink;
						llst_IssueLinks.Add(lstr_IssueLink);
					}
					if (lstr_IssueLink.IssueID != lstr_Issue.ID)
					{
						lstr_Issue = (Issue)OP_Data.SelectSingle<ValsaRix.Issue>("ID = " + Convert.ToString(lstr_IssueLink.IssueID), ValsaRix.OP_Data.ConnOP_User);
					}
					if (!bln_AddLink && lstr_IssueLink.IssueID == gstr_Issue.ID)
					{
						List<ValsaRix.IssueLink>llst_LinkLists = new List<ValsaRix.IssueLink>();
						llst_LinkLists.Add(lstr_IssueLink);
						glst_OPControlLinkList[lstr_IssueLink.IssueTypeControlID].m_DeleteLinks(llst_LinkLists, true);
					}
				}
			}
			// Restored links go to m_UndoRedoAddLinks as one list. Removed links are also taken
			// off the task bar.
			if (bln_AddLink)
			{
				m_UndoRedoAddLinks(llst_IssueLinks);
			}
			else
			{
				c_userControlTaskBar.m_DeleteLinks(llst_IssueLinks);
			}
		}

		/// <summary>
		/// The Undo flag alone decides the direction: redo activates the listed links and undo
		/// deactivates them. NewContent holds tab-separated numeric link IDs. Each found link is
		/// saved first, and the shown issue's controls are refreshed after.
		/// </summary>
		private void m_UndoRedoExtractAttachments(ValsaRix.UndoLog pstr_UndoLog)
		{
			ArrayList                   llst_Links;
			int                         llng_IssueTypeControlID_1 = 0;
			int                         llng_IssueTypeControlID_2 = 0;
			int                         llng_IssueID = 0;
			bool                       bln_AddLink = !pstr_UndoLog.Undo;
			List<ValsaRix.IssueLink>    llst_IssueLinks_1 = new List<ValsaRix.IssueLink>();
			List<ValsaRix.IssueLink>    llst_IssueLinks_2 = new List<ValsaRix.IssueLink>();

			llst_Links = ValsaRix.ValsaRix.StringToArray(pstr_UndoLog.NewContent, "\t");

			foreach (string lstr_Link in llst_Links)
			{
				int llng_IssueLinkID = Convert.ToInt32(lstr_Link);
				ValsaRix.IssueLink lstr_IssueLink = (ValsaRix.IssueLink)OP_Data.SelectSingle<ValsaRix.IssueLink>("ID = " + llng_IssueLinkID, ValsaRix.OP_Data.ConnOP_User);

				if (lstr_IssueLink.ID != 0)
				{
					lstr_IssueLink.Active = bln_AddLink;
					OP_Data.Update("IssueLink", lstr_IssueLink, ValsaRix.OP_Data.ConnOP_User);
					llng_IssueID = lstr_IssueLink.IssueID;
					// Links are grouped by control. The first control ID seen forms group 1, and
					// any other goes to group 2. For example, controls 7, 7, 9, 7 give three links
					// under 7 and one under 9. A third distinct ID would also land in group 2, and
					// llng_IssueTypeControlID_2 would then hold the last one seen.
					if (llng_IssueTypeControlID_1 == 0 || lstr_IssueLink.IssueTypeControlID == llng_IssueTypeControlID_1)
					{
						llng_IssueTypeControlID_1 = lstr_IssueLink.IssueTypeControlID;
						llst_IssueLinks_1.Add(lstr_IssueLink);
					}
					else
					{
						llng_IssueTypeControlID_2 = lstr_IssueLink.IssueTypeControlID;
						llst_IssueLinks_2.Add(lstr_IssueLink);
					}
				}
			}

			// llng_IssueID is the issue of the last link found. The screen is updated only if that
			// issue is shown, and only for groups that received links.
			if (llng_IssueID == gstr_Issue.ID)
			{
				if (bln_AddLink)
				{
					if (llng_IssueTypeControlID_1 != 0)
					{
						m_AddLinks(gstr_Issue, llst_IssueLinks_1, true, false);
					}
					if (llng_IssueTypeControlID_2 != 0)
					{
						m_AddLinks(gstr_Issue, llst_IssueLinks_2, true, false);
					}
				}
				else
				{
					if (llng_IssueTypeControlID_1 != 0)
					{
						glst_OPControlLinkList[llng_IssueTypeControlID_1].m_DeleteLinks(llst_IssueLinks_1, true);
						c_userControlTaskBar.m_DeleteLinks(llst_IssueLinks_1);
					}
					if (llng_IssueTypeControlID_2 != 0)
					{
						glst_OPControlLinkList[llng_IssueTypeControlID_2].m_DeleteLinks(llst_IssueLinks_2, true);
						c_userControlTaskBar.m_DeleteLinks(llst_IssueLinks_2);
					}
				}
			}
		}

		/// <summary>
		/// After the undo or redo list closes, the issue of the last replayed entry is shown and
		/// selected. ID 0 leaves the selection unchanged.
		/// </summary>
		private void e_UndoRedoClose(enumUndoRedo p_UndoRedo)
		{
			if (p_UndoRedo == enumUndoRedo.Undo)
			{
				c_buttonItemUndo.ClosePopup();
			}
			else
			{
				c_buttonItemRedo.ClosePopup();
			}
			if (UserControlUndoRedo.g_LastUndoIssueID != 0)
			{
				m_SelectIssue(UserControlUndoRedo.g_LastUndoIssueID);
			}
		}

		#endregion//Undo Redo

		/// <summary>
		/// Does nothing when the issue is already shown. g_IgnoreSelection stays raised while the
		/// selection control is moved to the issue and is cleared afterwards. If m_ShowIssue
		/// throws, the flag is left set.
		/// </summary>
		private void m_SelectIssue(int p_IssueID)
		{
			if (gstr_Issue.ID != p_IssueID)
			{
				g_IgnoreSelection = true;
				m_ShowIssue(p_IssueID);
				c_userControlIssueSelection.m_SelectIssue(p_IssueID);
				g_IgnoreSelection = false;
			}
		}

		private void e_FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			m_Exit();
		}

		/// <summary>
		/// Environment.Exit(0) ends the process at once. When g_Restart is set, the process is not
		/// ended here.
		/// </summary>
		private void m_Exit()
		{
			m_ExitPreparation();
			if (!g_Restart)
			{
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// Stores the shown issue ID and the window layout, releases the issue selection controls
		/// and saves the bar layout.
		/// </summary>
		private void m_ExitPreparation()
		{
			c_userControlIssueSelection.Focus();
			ValsaRix.ValsaRix.SetUserSetting("System", "LastShownIssue", gstr_Issue.ID);
			ValsaRix.ValsaRix.SaveFormAppeareance(this, "FormMain");
			// AddToOP saves its list's columns under the same keys; the main window's are saved after it.
			if (c_AddToOp != null)
			{
				c_AddToOp.m_Dispose();
			}
			c_userControlIssueSelection.m_SaveColumnProperties();
			c_userControlIssueSelection.m_Dispose();
			// The bar layout file is tied to an issue type, so nothing is saved when none is
			// shown. Errors are swallowed so exit continues.
			if (g_IssueTypeID != 0)
			{
				try
				{
					c_dotNetBarManager.SaveLayout(m_BarConditionFileName());
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// At start, the issue last shown is reopened. Failing that, a sole issue type is shown
		/// with its initial values, or else the issue type of folder 0 if the store has such a
		/// folder. The form appearance is restored on every path.
		/// </summary>
		private void m_ReconstructLastShown()
		{
			int llng_IssueID = ValsaRix.ValsaRix.GetUserSettingInt("System", "LastShownIssue");

			if (llng_IssueID != 0)
			{
				m_SelectIssue(llng_IssueID);
			}
			else
			{
				if (glst_IssueType.Count == 1)
				{
					foreach (IssueType lstr_IssueType in glst_IssueType.Values)
					{
						m_ShowIssueType(lstr_IssueType.ID);
						m_InitIssueControlValues();
						break;
					}
				}
				else
				{
					ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>(0, ValsaRix.OP_Data.ConnOP_User);
					if (lstr_Folder.ID != 0)
					{
						int lng_IssueTypeID = ValsaRix.ValsaRix.m_GetIssueTypeForFolder(lstr_Folder);
						if (lng_IssueTypeID != 0)
						{
							 m_ShowIssueType(lng_IssueTypeID);
						}
					}
				}
			}
			ValsaRix.ValsaRix.GetFormAppeareance(this, "FormMain");
		}
	}
}
