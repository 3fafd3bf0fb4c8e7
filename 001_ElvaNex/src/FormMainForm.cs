using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Outlook = Microsoft.Office.Interop.Outlook;
using Excel = Microsoft.Office.Interop.Excel;


using ValsaRix;

namespace ElvaNex
{
	public partial class FormMain :  ValsaRix.FormOPRibbon
	{
		//**********************************************************
		// KeyDown Event FormMain
		private void e_FormMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyData)
			{
                case Keys.Control|Keys.Z: c_userControlUndo.m_UndoButtonPressed();
                    e.SuppressKeyPress=true;break;
                case Keys.Control|Keys.Y: c_userControlRedo.m_UndoButtonPressed();
                    e.SuppressKeyPress=true;break;
					
				case Keys.Control|Keys.N:
					// Clears any data left from a drop on the New button, so Ctrl+N makes a plain
					// issue.
					OPDragDrop.g_DraggedInNewButton=null;
					e.SuppressKeyPress = true;
					// The open issue is saved before a new one replaces it, so unsaved name or
					// note edits are kept.
					if(gstr_Issue.ID!=0){
						m_SaveIssueValues();
					}
					m_NewIssue();
					break;
				case Keys.F1:
					m_ShowHelp(true);
					break;
				case Keys.Control|Keys.Delete:
					m_DeleteIssue();
					e.SuppressKeyPress = true;
					break;
				case Keys.F3:
					e.SuppressKeyPress = true;
					m_ArchiveIssue();
					break;
				case Keys.Control|Keys.F3:
					e.SuppressKeyPress = true;
					m_DeArchiveIssue();
					break;
				case Keys.Control | Keys.Shift | Keys.A:
					e.SuppressKeyPress = true;
					// Office items are linked to the open issue, so these shortcuts do nothing
					// when no issue is shown.
					if(gstr_Issue.ID!=0){
						m_OfficeNewItem("NewAppointment");
					}
					break;
				case Keys.Control | Keys.Shift | Keys.B: break;
				case Keys.Control | Keys.Shift | Keys.C:
					if(gstr_Issue.ID!=0){
						m_OfficeNewItem("NewContact");
					}
					break;
				case Keys.Control | Keys.Shift | Keys.D: break;
				case Keys.Control | Keys.Shift | Keys.E:
					if(gstr_Issue.ID!=0){
						m_OfficeNewExcel();
					}
					break;
				case Keys.Control | Keys.Shift | Keys.M:
					e.SuppressKeyPress = true;
					if(gstr_Issue.ID!=0){
						m_OfficeNewItem("NewMail");
					}
					break;
				case Keys.Control | Keys.Shift | Keys.N:
					m_NewFolder();
					e.SuppressKeyPress=true;
					break;
				case Keys.Control | Keys.Shift | Keys.O: break;
				case Keys.Control | Keys.Shift | Keys.P:
					e.SuppressKeyPress = true;
					if(gstr_Issue.ID!=0){
						m_OfficeNewPowerPoint();
					}
					break;
				case Keys.Control | Keys.Shift | Keys.T:
					e.SuppressKeyPress = true;
					if(gstr_Issue.ID!=0){
						m_OfficeNewItem("NewTask");
					}
					break;
				case Keys.Control | Keys.Shift | Keys.W:
					e.SuppressKeyPress = true;
					if(gstr_Issue.ID!=0){
						m_OfficeNewWord();
					}
					break;
			}
		}

		//*****************************************************
		// Eventfuntcion for Right Mouse Menu
		// Delete Issue
		private void e_buttonItemIssueDelete_Click(object sender,  System.EventArgs e)
		{
			m_DeleteIssue();
		}

		//**********************************************************
		// Main Sub for Delete an Issue
		private void m_DeleteIssue()
		{
			// Saving before deletion keeps the stored values current, so undo restores the latest
			// edits.
			if(gstr_Issue.ID!=0){
				// Save actual values (if changed)
				m_SaveIssueValues();

				m_DeleteIssue(gstr_Issue.ID);
			}
		}

		//******************************************************
		// save the actual issue values
		private void m_SaveIssueValues()
		{
			if(gstr_Issue.ID!=0){
				// The focused field saves as it loses the focus, as on exit.
				if (!c_barIssueSelection.Contains(ActiveControl)) c_barIssueSelection.Focus();
				// Passing 0, 0 targets the shown issue.
				e_SaveIssueValue(0, 0, enumFormField.Name, c_textBoxXIssueName.Text);
				if(c_Note!=null){
					e_SaveIssueValue(0, 0, enumFormField.Note, c_Note.m_GetContent());
				}
			}
		}

		//**************************************************************
		// Delete a Issue
		private void m_DeleteIssue(int p_IssueID)
		{
			Issue       lstr_Issue;
			// When the shown issue is deleted, the current struct is used as is and its ID is
			// cleared before the controls are reset, so the controls stop showing it. lstr_Issue
			// keeps the original ID because Issue is copied on assignment only if it is a struct;
			// the later check against gstr_Issue.ID relies on this.
			if(p_IssueID==gstr_Issue.ID){
				lstr_Issue=gstr_Issue;
				gstr_Issue.ID=0;
				m_InitIssueControlValues();
			}else{
				lstr_Issue=(Issue)OP_Data.SelectSingle<Issue>("ID = " + Convert.ToString(p_IssueID), OP_Data.ConnOP_User);
				// SelectSingle gives an issue whose ID differs from the requested one when no row
				// matches; then nothing is deleted.
				if(lstr_Issue.ID!=p_IssueID){
					return;
				}
			}
			// stor the delete Issue in stack
			c_userControlUndo.m_StoreUndo("DeleteIssue", "", 0, lstr_Issue, "","");

			// Delete Issue in Datenbank
			lstr_Issue.Active=false;
			OP_Data.Update("Issue", lstr_Issue, OP_Data.ConnOP_User);

			// alert Issue list 
			c_userControlIssueSelection.m_SelectFolder(lstr_Issue.FolderID);
			c_userControlIssueSelection.m_RemoveIssueItem(lstr_Issue.ID);
			// if shown Issue equal deleted Issue, erase 
			if(lstr_Issue.ID==gstr_Issue.ID){
				m_InitIssueControlValues();
			}

			// if cOP Issue List allready initialised, alert also this
			if(c_AddToOp!=null)
			{
				c_AddToOp.m_RemoveIssueItem(p_IssueID);
			}
			// The recent-issues list and the last linked issue are refreshed because the deleted
			// issue may be in them.
			OPConfiguration.m_RefreshLast10();
			m_SendLastLinkedIssue();
		}

		private void m_ArchiveIssue(ValsaRix.Issue pstr_Issue)
		{
			// The undo entry records the issue before its archive flag and time are set.
			c_userControlUndo.m_StoreUndo("ArchiveIssue", "", 0, pstr_Issue, "", "");

			pstr_Issue.Archive=true;
			pstr_Issue.ArchiveTime = System.DateTime.Now;
			OP_Data.Update("Issue", pstr_Issue, OP_Data.ConnOP_User);
			// The shown issue keeps its own copy of the row, which later saves write back whole.
			if(pstr_Issue.ID==gstr_Issue.ID){
				gstr_Issue.Archive=pstr_Issue.Archive;
				gstr_Issue.ArchiveTime=pstr_Issue.ArchiveTime;
			}

			// Each list reacts by its source: the active structure drops the issue, the archive
			// list gains it, the all-issues list only changes its image. The shown issue is
			// cleared only when it disappears from the active structure.
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ActiveStructure){
				c_userControlIssueSelection.m_SelectFolder(pstr_Issue.FolderID);
				c_userControlIssueSelection.m_RemoveIssueItem(pstr_Issue.ID);
				if(pstr_Issue.ID==gstr_Issue.ID){
					m_InitIssueControlValues();
					gstr_Issue.ID=0;
				}
			}
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ArchivedIssues){
				c_userControlIssueSelection.m_AddIssueItem(pstr_Issue);
			}
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.AllIssues){
				c_userControlIssueSelection.m_ChangeIssueImage(pstr_Issue);
			}
			m_SetButtonState();

			// c_AddToOp is null until m_AddToOPStart has created it, so it is updated only when
			// present.
			if(c_AddToOp!=null){
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ActiveStructure){
					c_AddToOp.m_SelectFolder(pstr_Issue.FolderID);
					c_AddToOp.m_RemoveIssueItem(pstr_Issue.ID);
				}
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ArchivedIssues){
					c_AddToOp.m_AddIssueItem(pstr_Issue);
				}
				if(c_AddToOp.pr_IssueSource==enumIssueSource.AllIssues){
					c_AddToOp.m_ChangeIssueImage(pstr_Issue);
				}
			}
		}


		private void m_ArchiveFolder(ValsaRix.Folder pstr_Folder)
		{
			c_userControlUndo.m_StoreUndo("ArchiveFolder", pstr_Folder.FolderName, pstr_Folder.ID, "", "");

			pstr_Folder.Archive=true;
			OP_Data.Update("Folder", pstr_Folder, OP_Data.ConnOP_User);

			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ActiveStructure){
				c_userControlIssueSelection.m_RemoveFolderFromControl(pstr_Folder.ID);
				// Archiving a folder hides everything below it, so the shown issue is cleared if
				// it sits in this folder or any subfolder.
				if(m_ShownIssueIsOnFolder(pstr_Folder.ID)==true){
					m_InitIssueControlValues();
					gstr_Issue.ID=0;
				}
			}
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ArchivedIssues){
				c_userControlIssueSelection.m_ShowFolder(pstr_Folder);
			}

			if(c_AddToOp!=null){
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ActiveStructure){
					c_AddToOp.m_RemoveFolderFromControl(pstr_Folder.ID);
				}
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ArchivedIssues){
					c_AddToOp.m_ShowFolder(pstr_Folder);
				}
			}
		}


		private void m_DeArchiveFolder(ValsaRix.Folder pstr_Folder)
		{
			c_userControlUndo.m_StoreUndo("DeArchiveFolder", pstr_Folder.FolderName, pstr_Folder.ID, "", "");

			pstr_Folder.Archive=false;
			OP_Data.Update("Folder", pstr_Folder, OP_Data.ConnOP_User);

			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ArchivedIssues){
				c_userControlIssueSelection.m_RemoveFolderFromControl(pstr_Folder.ID);
				if(m_ShownIssueIsOnFolder(pstr_Folder.ID)==true){
					m_InitIssueControlValues();
					gstr_Issue.ID=0;
					m_InitIssueControlValues();
				}
			}
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ActiveStructure){
				c_userControlIssueSelection.m_ShowFolder(pstr_Folder);
			}

			if(c_AddToOp!=null){
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ArchivedIssues){
					c_AddToOp.m_RemoveFolderFromControl(pstr_Folder.ID);
				}
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ActiveStructure){
					c_AddToOp.m_ShowFolder(pstr_Folder);
				}
			}
		}


		/// <summary>
		/// Walks from the shown issue's folder up the parent chain until a parent ID of 0. Example:
		/// issue in folder 7, 7's parent 3, 3's parent 0; asking for 3 returns true after two
		/// steps. The loop ends only if the chain reaches 0.
		/// </summary>
		private bool m_ShownIssueIsOnFolder(int p_FolderID)
		{
			int                                  lg_CurrID;
			ValsaRix.Folder                   lstr_Folder;

			// An issue with folder 0 is at the root and is inside no folder.
			if(gstr_Issue.FolderID==0){return false;}
			lg_CurrID = gstr_Issue.FolderID;
			while(lg_CurrID!=0)
			{
				if(lg_CurrID == p_FolderID){
					return true;
				}
				lstr_Folder = (Folder)OP_Data.SelectSingle<Folder>("ID = " + Convert.ToString(lg_CurrID), OP_Data.ConnOP_User);
				lg_CurrID = lstr_Folder.FolderID;
			}
			return false;
		}

		//******************************************
		// DeArchive Issue Funktion
		private void m_DeArchiveIssue(ValsaRix.Issue pstr_Issue)
		{
			c_userControlUndo.m_StoreUndo("DeArchiveIssue", "", 0, pstr_Issue, "", "");

			pstr_Issue.Archive=false;
			// MinValue marks the issue as having no archive time.
			pstr_Issue.ArchiveTime = System.DateTime.MinValue;
			OP_Data.Update("Issue", pstr_Issue, OP_Data.ConnOP_User);
			// The shown issue keeps its own copy of the row, which later saves write back whole.
			if(pstr_Issue.ID==gstr_Issue.ID){
				gstr_Issue.Archive=pstr_Issue.Archive;
				gstr_Issue.ArchiveTime=pstr_Issue.ArchiveTime;
			}

			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ArchivedIssues){
				c_userControlIssueSelection.m_SelectFolder(pstr_Issue.FolderID);
				c_userControlIssueSelection.m_RemoveIssueItem(pstr_Issue.ID);
				if(pstr_Issue.ID==gstr_Issue.ID){
					m_InitIssueControlValues();
					gstr_Issue.ID=0;
				}
			}
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.ActiveStructure){
				c_userControlIssueSelection.m_AddIssueItem(pstr_Issue);
			}
			if(c_userControlIssueSelection.pr_IssueSource==enumIssueSource.AllIssues){
				c_userControlIssueSelection.m_ChangeIssueImage(pstr_Issue);
			}
			m_SetButtonState();

			// if cOP Issue List allready initialised, alert also this
			if(c_AddToOp!=null){
				if(c_AddToOp.pr_IssueSource==enumIssueSource.ArchivedIssues){
					c_AddToOp.m_SelectFolder(pstr_Issue.FolderID);
					c_AddToOp.m_RemoveIssueItem(pstr_Issue.ID);
				}

				if(c_AddToOp.pr_IssueSource==enumIssueSource.ActiveStructure){
					c_AddToOp.m_AddIssueItem(pstr_Issue);
				}

				if(c_AddToOp.pr_IssueSource==enumIssueSource.AllIssues){
					c_AddToOp.m_ChangeIssueImage(pstr_Issue);
				}
			}
		}

		//***********************************************************
		// initialise controls with values of Issue
		private void m_InitIssueControlValues()
		{
			// initialise or show Datacontrol
			foreach(ValsaRix.OPControl lobj_OPControl in glst_OPControl.Values){
				lobj_OPControl.m_InitValue(gstr_Issue);
			}

			// initialise textboxIssueName
			c_textBoxXIssueName.Text="";
			c_textBoxXIssueName.Enabled=false;

			// set Background of Issue page
			m_SetPresentationState(enumPresentationState.Issue);

			// clear TextArea
			if(c_Note!=null){
				c_Note.Hide();
				c_Note.m_SetContent("");
				c_Note.m_ClearUndoBuffer();
			}
			
		}




		//*********************************************************
		// when a file is set in Formmain
		private void e_FormMain_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OPDragDrop.m_CheckExternalDragData(e.Data);
		}


		//*********************************************************
		// when a file is dragged outside the Formmain
		private void e_FormMain_DragLeave(object sender, System.EventArgs e)
		{
			OPDragDrop.g_DragExternal=false;
		}



		//*********************************************************
		// when a file is dragged onto panelExMain
		private void e_panelExMain_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OPDragDrop.m_CheckExternalDragData(e.Data);

			if(OPDragDrop.g_DragExternal==true){
				// An external drag is accepted only if the current issue type can link the dragged
				// link types or file suffixes.
				OPDragDrop.g_DragExternal= IssueTypeTools.m_CheckCanBeLinked(glst_IssueType[g_IssueTypeID], 
					OPDragDrop.glst_DragLinkTypes, OPDragDrop.glst_FileSuffixes, true);
			}

			if(OPDragDrop.g_DragExternal==true){
				e.Effect=(e.AllowedEffect & DragDropEffects.Link)==DragDropEffects.Link ? DragDropEffects.Link : DragDropEffects.Copy;
			}else{
				e.Effect=DragDropEffects.None;
			}
		}


		//*********************************************************
		// when a file is set on ribbonBarIssue
		// add File Link  if external and g_DraggedInNewButton
		private void e_ribbonBarIssue_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OPDragDrop.g_DragExternal=false;
			// Only drops over the New button's width at the left of the ribbon bar count;
			// elsewhere the drag is rejected. e.X is a screen position.
			if(c_buttonItemIssueNew.Size.Width>c_ribbonBarIssue.PointToClient(new Point(e.X,e.Y)).X){
				OPDragDrop.m_CheckExternalDragData(e.Data);
			}

			if(OPDragDrop.g_DragExternal==true){
				e.Effect=(e.AllowedEffect & DragDropEffects.Link)==DragDropEffects.Link ? DragDropEffects.Link : DragDropEffects.Copy;
			}else{
				e.Effect=DragDropEffects.None;
			}
		}


		//*********************************************************
		// when a file is dragged outside the panelExMain
		private void e_panelExMain_DragLeave(object sender, System.EventArgs e)
		{
			OPDragDrop.g_DragExternal=false;
		}


		//*********************************************************
		// when a file is dropped on panelExMain
		private void e_panelExMain_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The flag set during DragEnter decides whether the drop is stored; a rejected drag
			// adds nothing.
			if(OPDragDrop.g_DragExternal==true){
				List<ValsaRix.IssueLink>  lst_IssueLinks=OPDragDrop.m_StoreLink
					(gstr_Issue, glst_IssueType[g_IssueTypeID], new ValsaRix.IssueTypeControls());

				m_AddLinks(gstr_Issue, lst_IssueLinks, true, false);
			}
		}



		//*********************************************************
		// when a file is dropped on ribbonBarIssue
		// add File Link  if external and g_DraggedInNewButton
		private void e_ribbonBarIssue_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The dropped data is kept for m_NewIssue to link to the new issue.
			OPDragDrop.g_DraggedInNewButton=e.Data;
			m_NewIssue();
		}


		//*****************************************************
		// Subfunction for Link Actions
		//  AddLinks of multiple link (ex : Multiple Outlook Adresses in DragEvent
		private void m_AddLinks
			(ValsaRix.Issue                          pstr_Issue, List<ValsaRix.IssueLink> plst_IssueLinks,
								 bool p_MakeVisible, bool p_Update)
        {
            ArrayList               la_NewLinks=new ArrayList();
            int						lg_IssueTypeControlID=0;

            foreach(ValsaRix.IssueLink lstr_IssueLink in plst_IssueLinks)
			{
				// Links whose control is not on the form are not drawn or updated, yet their IDs
				// still go to the undo list.
				if (glst_OPControlLinkList.ContainsKey(lstr_IssueLink.IssueTypeControlID))
				{
					lg_IssueTypeControlID = lstr_IssueLink.IssueTypeControlID;
					// Only links of the shown issue are drawn; others are just stored.
					if (lstr_IssueLink.IssueID == gstr_Issue.ID)
					{
							// add Link to List (it isn't alerted when link was added, but drawn visible it is)
						glst_OPControlLinkList[lstr_IssueLink.IssueTypeControlID].m_AddLink
							(lstr_IssueLink, true);
					}
					// Update Database
					if (p_Update == true)
					{
						OP_Data.Update("IssueLink", lstr_IssueLink, OP_Data.ConnOP_User);
					}
				}

				// add to stack of new links
				la_NewLinks.Add(lstr_IssueLink.ID);

				// init Linktype Project
				if(lstr_IssueLink.LinkType==Convert.ToByte(ValsaRix.enumLinkType.Project)){
					c_userControlTaskBar.m_AddLink(lstr_IssueLink);
				}
			}

			// store in undo buffer
			m_LinkMovementsActions(pstr_Issue, lg_IssueTypeControlID, "AddLink", la_NewLinks);
		}


		//*****************************************************
		// Sub an Link Actions
		// AddLinks of  multiple link (ex : Multiple Outlook Adresses in DragEvent
		private void m_UndoRedoAddLinks(List<ValsaRix.IssueLink> plst_IssueLinks)
		{
			ValsaRix.Issue           lstr_Issue;
			foreach(IssueLink lstr_IssueLink in plst_IssueLinks)
			{

				// add Link to List (it isn't alerted when link was added, but drawn visible it is)
				if(lstr_IssueLink.IssueID==gstr_Issue.ID){
					// Unlike m_AddLinks, no check is made that the control exists in the
					// dictionary.
					glst_OPControlLinkList[lstr_IssueLink.IssueTypeControlID].m_AddLink(lstr_IssueLink, true);
				}
				OP_Data.Update("IssueLink", lstr_IssueLink, OP_Data.ConnOP_User);
				// init Linktype Project
				if(lstr_IssueLink.LinkType==Convert.ToByte(ValsaRix.enumLinkType.Project)){
					c_userControlTaskBar.m_AddLink(lstr_IssueLink);
				}

				// Update Modification-Date of the Parent Issue-Date
				lstr_Issue=(ValsaRix.Issue)OP_Data.SelectSingle<ValsaRix.Issue>
					("ID = " + Convert.ToString(lstr_IssueLink.IssueID), OP_Data.ConnOP_User);

				// An ID of 0 means the parent issue was not found, so no modification time is set.
				if(lstr_Issue.ID>0){
					m_SetModificationTime(ref lstr_Issue);
					c_userControlIssueSelection.m_UpdateIssueItem(lstr_Issue);
				}
			}
		}


		//*****************************************************
		// Event LoadList IssueTypes if button Issue New Popup
		private void e_buttonItemIssueNew_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
		{
			c_userControlIssueTypeSelect.m_MakeSelectionList();
		}

		//*****************************************************
		// OP Inter Process PipeServer Init
		private void m_OPPipeServerInit()
		{	
			ValsaRix.OPStaticPipeServer.m_Start();

			ValsaRix.OPStaticPipeServer.MessageReceived+=
				new ValsaRix.OPStaticPipeServer.delegateMessageReceiced(e_OPStaticPipeServer_MessageReceived);
		}


		//************************************************
		// Event Settings - Connections
		private void e_ButtonItemSettingsConnections_Click(object sender, System.EventArgs e)
		{
			FormSettingsConnection lc_FormSettingsConnection= new FormSettingsConnection();
			lc_FormSettingsConnection.ShowDialog();
			lc_FormSettingsConnection.Dispose();
		}


		//************************************************
		// Test Add Link
		private void e_buttonItemTestAddLink_Click(object sender, System.EventArgs e)
		{
		}


		//****************************************************
		// Event for VisibleChange of panelDockContainerIssueSelection
		// for Button Panel Setting
		private void e_panelDockContainerIssueSelection_VisibleChanged(object sender, System.EventArgs e)
		{
			m_SetButtonState();
		}

		//****************************************************
		// Event for VisibleChange of panelDockContainerTaskBar
		// for Button Panel Setting
		private void e_panelDockContainerTaskBar_VisibleChanged(object sender, System.EventArgs e)
		{
			m_SetButtonState();
		}

		//*****************************************************
		// Eventfuntcion for Right Mouse Menu
		// Archive Issue
		private void e_buttonItemArchiveIssue_Click(object sender, System.EventArgs e)
		{
			m_ArchiveIssue();
		}


		//**********************************************************
		// Main Sub for Archive an Issue
		private void m_ArchiveIssue()
		{
			if(gstr_Issue.ID!=0){
				// saveIssue Valus if change
				m_SaveIssueValues();

				m_ArchiveIssue(gstr_Issue);
			}
		}

		//*****************************************************
		// Eventfuntcion for Right Mouse Menu
		// DeArchive Issue
		private void e_buttonItemDeArchiveIssue_Click(object sender, System.EventArgs e)
		{
			m_DeArchiveIssue();
		}


		//**********************************************************
		// Main Sub for DeArchive an Issue
		private void m_DeArchiveIssue()
		{
			if(gstr_Issue.ID!=0){
				// saveIssue Valus if change
				m_SaveIssueValues();

				m_DeArchiveIssue(gstr_Issue);
			}
		}	
		
		//*****************************************************
		// Eventfuntcion for Right Mouse Menu
		// Archive Folder
		private void e_buttonItemFolderToArchive_Click(object sender, System.EventArgs e)
		{
			// saveIssue Valus if change
			m_SaveIssueValues();

			ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>
				("ID = " + Convert.ToString(c_userControlIssueSelection.pr_SelectedFolder), OP_Data.ConnOP_User);
			if(lstr_Folder.ID>0){
				m_ArchiveFolder(lstr_Folder);
			}
		}

		//*****************************************************
		// Eventfuntcion for Right Mouse Menu
		// DeArchive Folder
		private void e_buttonItemFolderFromArchive_Click(object sender, System.EventArgs e)
		{
			// saveIssue Valus if change
			m_SaveIssueValues();

			ValsaRix.Folder lstr_Folder = (ValsaRix.Folder)OP_Data.SelectSingle<ValsaRix.Folder>
				("ID = " + Convert.ToString(c_userControlIssueSelection.pr_SelectedFolder), OP_Data.ConnOP_User);
			if(lstr_Folder.ID>0){
				m_DeArchiveFolder(lstr_Folder);
			}
		}


		//*****************************************************
		// Eventfuntcion for Right Mouse Menu
		// Delete Folder
		private void e_buttonItemFolderDelete_Click(object sender, System.EventArgs e)
		{
			// saveIssue Valus if change
			m_SaveIssueValues();

			if(c_userControlIssueSelection.pr_SelectedFolder!=0){
				c_userControlIssueSelection.m_DeleteFolder(c_userControlIssueSelection.pr_SelectedFolder, true);
			}
		}


		//*****************************************************
		// Office Event Link New Mail
		private void e_buttonItemNewMail_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewItem("NewMail");
			}
		}

		//*****************************************************
		// Office Event Link New Task
		private void e_buttonItemNewTask_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewItem("NewTask");
			}
		}

		//*****************************************************
		// Office Event Link New Appointment
		private void e_buttonItemNewAppointment_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewItem("NewAppointment");
			}
		}

		//*****************************************************
		// Office Event Link New Contact
		private void e_buttonItemNewContact_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewItem("NewContact");
			}
		}

		//*****************************************************
		// Office Event Link New Word
		private void e_buttonItemNewWord_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewWord();
			}
		}

		//*****************************************************
		// Office Event Link New Excel
		private void e_buttonItemNewExcel_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewExcel();
			}
		}

		//*****************************************************
		// Office Event Link New PowerPoint
		private void e_buttonItemNewPowerPoint_Click(object sender, System.EventArgs e)
		{
			if(gstr_Issue.ID!=0){
				m_OfficeNewPowerPoint();
			}
		}



		//*****************************************************
		// Event Name Changed
		private void e_textBoxXIssueName_TextChanged(object sender, System.EventArgs e)
		{
			// The first change after a switch only records which item is edited; later changes to
			// that same item restart the 3-second save timer, so the save runs once typing pauses.
			if(g_IDTextChange!=0){
				if(gstr_Issue.ID==g_IDTextChange || g_FolderShown==g_IDTextChange){

					c_TimerIssueTextChanged.Stop();
					c_TimerIssueTextChanged.Interval =3000;  //if also editing , then save in 3 scds in database
					c_TimerIssueTextChanged.Start();
				}
			}
			
			// A shown folder takes priority over the issue, because the name box then edits the
			// folder name.
			if(g_FolderShown>0){
				g_IDTextChange=g_FolderShown ;
			}else{
				g_IDTextChange=gstr_Issue.ID;
			};
		}


		//****************************************************
		// Event for Savetimer of textBoxXIssueNam
		private void e_TimerIssueTextChanged_Tick(object sender, System.EventArgs e)
		{
			// The timer is one-shot; it is stopped first so it fires once per pause.
			c_TimerIssueTextChanged.Stop();
			if(g_FolderShown==0){
				// Saves only when the text differs from the stored name, avoiding a needless
				// write.
				if(gstr_Issue.ID!=0 && gstr_Issue.Name!=c_textBoxXIssueName.Text){
					e_SaveIssueValue(0, 0,  enumFormField.Name, c_textBoxXIssueName.Text );
				}
			}else{
				m_RenameFolder();
			};
		}

		//*********************************************************
		// When Popup of IssueMetu Button is closed, reset g_FolderIDForNewIssueType
		private void e_buttonItemIssueNew_PopupClose(object sender, System.EventArgs e)
		{
			// Closing the popup without a choice drops the target folder chosen for the new issue.
			g_FolderIDForNewIssueType=0;
		}

		//***********************************************************
		// Event Exit
		private void e_buttonItemExit_Click(object sender, System.EventArgs e)
		{
			m_Exit();
		}

		private void c_labelXIssueName_Click(object sender, System.EventArgs e)
		{
			
		}

		private void c_barIssueSelection_ItemClick(object sender, System.EventArgs e)
		{
			
		}




		//*****************************************************
		// Eventfuntcion for Import
		// Menu Structure Import
		private void e_buttonItemImportDirectory_Click(object sender, System.EventArgs e)
		{
			m_Import(FormImport.enumImportSource.Filesystem);
		}
		private void m_Import
			(FormImport.enumImportSource p_ImportSource)
		{
			c_FormImportFromDirectory=new FormImport(glst_IssueType, p_ImportSource);
			c_FormImportFromDirectory.FolderAdd+=new FormImport.delegateFolderAdd(e_FormImportFromDirectory_FolderAdd);
			c_FormImportFromDirectory.FolderRenamed+=new FormImport.delegateFolderRenamed(e_FormImportFromDirectory_FolderRenamed);
			c_FormImportFromDirectory.FolderRemove+=new FormImport.delegateFolderRemove(e_FormImportFromDirectory_FolderRemove);
			c_FormImportFromDirectory.ImportDone+=new FormImport.delegateImportDone(e_FormImportFromDirectory_SelectionDone);
			c_FormImportFromDirectory.Canceled+=new FormImport.delegateCanceled(e_FormImportFromDirectory_Canceled);
			c_FormImportFromDirectory.TaskAdd+=new FormImport.delegateTaskAdd(c_userControlTaskBar.m_AddLink);
			c_FormImportFromDirectory.ShowDialog();
		}

		private void e_FormImportFromDirectory_Canceled()
		{
			// The import form is disposed in both end paths; it is created anew on each import.
			// Closed, not hidden: under Mono a hidden dialog leaves the main window disabled.
			c_FormImportFromDirectory.Close();
			c_FormImportFromDirectory.Dispose();
		}

		private void e_FormImportFromDirectory_SelectionDone
			(ValsaRix.Folder                         pstr_SourceFolder,
			 ValsaRix.Issue                          pstr_SourceIssue)
		{
			if(pstr_SourceFolder.ID!=0){
				// alert foldesrList 
				c_userControlIssueSelection.m_RemoveFolderFromControl(pstr_SourceFolder.ID);
				c_userControlIssueSelection.m_ShowFolder(pstr_SourceFolder);

				// if c_AddtoOp allready initialized
				if(c_AddToOp!=null){
					c_AddToOp.m_RemoveFolderFromControl(pstr_SourceFolder.ID);
					c_AddToOp.m_ShowFolder(pstr_SourceFolder);
				}
			}

			if(pstr_SourceIssue.ID!=0){
				// alert Structure with new item
				c_userControlIssueSelection.m_RemoveIssueItem(pstr_SourceIssue.ID);
				c_userControlIssueSelection.m_AddIssueItem(pstr_SourceIssue);

				if(c_AddToOp!=null){
					c_AddToOp.m_RemoveIssueItem(pstr_SourceIssue.ID);
					c_AddToOp.m_AddIssueItem(pstr_SourceIssue);
				}
			}

			c_FormImportFromDirectory.Close();
			c_FormImportFromDirectory.Dispose();

			// store in undo buffer
			c_userControlUndo.m_StoreUndo("ImportFromFileSystem",
				pstr_SourceFolder.FolderName, 0, pstr_SourceIssue,
				0, Convert.ToString(pstr_SourceFolder.ID), "");
		}

		private void e_FormImportFromDirectory_FolderRemove(string p_EventName, 
			ValsaRix.Folder pstr_Folder)
		{
			c_userControlUndo.m_StoreUndo(p_EventName, "", 0, gstr_Issue,
				Convert.ToString(pstr_Folder.ID), "");

			// alert Structure with new item
			c_userControlIssueSelection.m_RemoveFolderFromControl(pstr_Folder.ID);
		}

		private void e_FormImportFromDirectory_FolderRenamed
			(ValsaRix.Folder                   pstr_Folder, 
			 string                                p_OldName, 
			 string                                p_NewName)
		{
			// Rename Folder
			m_RenameFolder(pstr_Folder, p_OldName, p_NewName);
		}

		private void e_FormImportFromDirectory_FolderAdd( int p_ParentFolder)
		{
			m_NewFolder(p_ParentFolder, enumRenameFolderAt.FolderSelection);
		}


		//****************************************************************
		// Event for local strings
		private void e_ribbonControl1_LocalizeString(object sender, DevComponents.DotNetBar.LocalizeEventArgs e)
		{
			ValsaRix.ValsaRix.c_DebugWindow.DebugText=e.Key + ": " + e.LocalizedValue;
		}

		//******************************************************
		// Load Bar Layout
		private void e_buttonItemLayout_Click(object sender, System.EventArgs e)
		{
			ButtonItem          lc_ButtonItemLayout=(ButtonItem)sender;
			string              lp_Source;
			int                 lg_StrPos;

			lp_Source=lc_ButtonItemLayout.Name;
			// The name must contain "Layout"; the suffix after it picks the file. Example: a
			// button named "c_buttonItemLayoutRightBottom" yields "RightBottom" and loads
			// BarLayoutRightBottom.xml from the startup folder. IndexOf returns -1 when missing,
			// so the sum is 5 and the method returns.
			lg_StrPos = lp_Source.IndexOf("Layout") + 6;
			if(lg_StrPos<6){return;}
			lp_Source=lp_Source.Substring(lg_StrPos);

			// set File Source Name
			lp_Source=Application.StartupPath + @"\BarLayout" + lp_Source + ".xml";

			// Exit if not Exists
			if(File.Exists(lp_Source)==false){return;}

			// Copy Bar Layout in Bar Layout folder
			try{
				// The copy overwrites the current bar state file; if it fails the message is shown
				// and the bars are still rebuilt from whatever file is there.
				File.Copy(lp_Source, m_BarConditionFileName(), true);
			}catch(System.Exception l_Exception){
				MessageBox.Show(l_Exception.Message, "Error on trying to Copy " + lp_Source + " to " + m_BarConditionFileName());
			}

			// Refrecsh bars
			int lg_IssueTypeID=g_IssueTypeID;
			g_IssueTypeID=0;
			// Layout is suspended while bars and issue content are rebuilt, so the form redraws
			// once at ResumeLayout.
			this.SuspendLayout();
			m_ShowIssueType(lg_IssueTypeID);
			if(gstr_Issue.ID!=0){
				m_ShowIssueContent();
			}

			this.ResumeLayout();
		}


		//******************************************************
		// Comboboe Language selection Changed
		private void e_comboBoxItemLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboItem               lc_ComboItem;
			string                  lp_LanguageString=string.Empty;
			bool                    l_RestartNow;
			DialogResult            lr_Result;

			lc_ComboItem=(ComboItem)c_comboBoxItemLanguage.SelectedItem;

			switch(lc_ComboItem.Text)
			{
				case "English":  lp_LanguageString="EN"; break;
				case "Deutsch":  lp_LanguageString="DE"; break;
				// Only English and German are handled; any other entry leaves the setting
				// unchanged.
				default:  return;
			}

			l_RestartNow=false;
			// A restart is asked for only when the language really changes; picking the current
			// one just stores it.
			if(lp_LanguageString!=ValsaRix.OPConfiguration.pr_DisplayLanguage){
				// show MessageBox
				lr_Result=MessageBox.Show(OP_Data.GetText("General", "LanguageChangeBody", lc_ComboItem.Text), OP_Data.GetText
					("General", "LanguageChangeHeader"),
					System.Windows.Forms.MessageBoxButtons.YesNoCancel, 
					System.Windows.Forms.MessageBoxIcon.Question);

				// if No tick selection back
				if(lr_Result!=System.Windows.Forms.DialogResult.Yes){
					m_SetLanguageItem();
					return;
				}
				l_RestartNow=true;
			}
			// --------------------------------------
			// set new Language,
			ValsaRix.OPConfiguration.pr_DisplayLanguage=lp_LanguageString;

			// restart App if language changed 
			if(l_RestartNow==true){	
				g_Restart=true;
				// g_Restart is set first so closing the form can tell a restart from a normal
				// exit.
				Application.Restart();
			}
		}

		//**********************************************
		// onClick Event for Comboboxitem Language selection
		private void c_comboBoxItemLanguage_Click_1(object sender, EventArgs e)
		{
		}

		//**************************************************
		// Help Event form Hilfe Taste
		private void e_buttonItemHelp_Click(object sender, EventArgs e)
		{
			m_ShowHelp(true);
		}


	}// end public class FormMain :  ValsaRix.FormOPRibbon
}// end namespace ElvaNex
