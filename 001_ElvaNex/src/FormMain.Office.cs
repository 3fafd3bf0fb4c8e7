using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ValsaRix;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ElvaNex
{
	public partial class FormMain : FormOPRibbon
	{
		#region Activation

		/// <summary>
		/// True when FormActivate's registry values (HKCU\Software\ElvaNex) hold an activation for
		/// this user and this version that has not expired. Otherwise FormActivate is shown, and the
		/// result is true only if it raised Activated.
		/// </summary>
		private bool m_CheckActivation()
		{
			if (m_GetActivationCheckType() == enumActivationCheckType.Ok)
			{
				return true;
			}
			bool l_Activated = false;
			FormActivate lc_FormActivate = new FormActivate();
			lc_FormActivate.Activated += delegate { l_Activated = true; };
			lc_FormActivate.ShowDialog();
			lc_FormActivate.Dispose();
			return l_Activated;
		}

		private static enumActivationCheckType m_GetActivationCheckType()
		{
			const string l_Key = "HKEY_CURRENT_USER\\Software\\ElvaNex";
			if (Convert.ToString(Registry.GetValue(l_Key, "ActivationKey", null)) == "" || Convert.ToString(Registry.GetValue(l_Key, "ActivationData", null)) == "")
			{
				return enumActivationCheckType.NotAvailable;
			}
			// The user is stored in the server's spelling, the version as Application.ProductVersion.
			if (Convert.ToString(Registry.GetValue(l_Key, "ActivatedUser", null)).ToUpper() != ValsaRix.ValsaRix.pr_WindowsUser)
			{
				return enumActivationCheckType.UnvalidUser;
			}
			if (Convert.ToString(Registry.GetValue(l_Key, "ActivatedVersion", null)) != Application.ProductVersion)
			{
				return enumActivationCheckType.UnvalidVersion;
			}
			// ActivationExpire is an OADate written with Convert.ToString, so it is read back in the
			// same culture.
			double l_Expire;
			if (!double.TryParse(Convert.ToString(Registry.GetValue(l_Key, "ActivationExpire", null)), out l_Expire) || l_Expire < DateTime.Today.ToOADate())
			{
				return enumActivationCheckType.TestPhaseExpired;
			}
			// ActivationData is what FormActivate.m_SetRegistry signs: it must be a valid serial of these values.
			string l_Data = Convert.ToString(Registry.GetValue(l_Key, "ActivationData", null));
			SeriousBit.Licensing.SerialsManager l_SerialsManager = new SeriousBit.Licensing.SerialsManager("Example Licensee", "YOUR-LICENSE-KEY");
			if (!l_SerialsManager.IsValid(l_Data) || l_SerialsManager.GetSerialInfo(l_Data).Data != Convert.ToString(Registry.GetValue(l_Key, "ActivationKey", null)) + "/" + ValsaRix.ValsaRix.pr_WindowsUser + "/" + Convert.ToString(Registry.GetValue(l_Key, "ActivationExpire", null)) + "/" + Application.ProductVersion)
			{
				return enumActivationCheckType.NotAvailable;
			}
			return enumActivationCheckType.Ok;
		}

		#endregion Activation

		#region AddToOP

		/// <summary>
		/// Creates the AddToOP window (it shows itself only when pinned or resumed) and joins its
		/// events to the handlers of the main selection control.
		/// </summary>
		private void m_AddToOPStart()
		{
			c_AddToOp = new AddToOP(glst_IssueType);
			c_AddToOp.LinksAdded += new AddToOP.delegateLinksAdded(e_userControlIssueSelection_LinksAdded);
			c_AddToOp.LinksToNew += new AddToOP.delegateLinksToNew(e_AddToOp_LinksToNew);
			c_AddToOp.IssueRenamed += new AddToOP.delegateIssueRenamed(e_userControlIssueSelection_IssueRenamed);
			c_AddToOp.DeleteIssue += new AddToOP.delegateDeleteIssue(m_DeleteIssue);
			c_AddToOp.FolderRemove += new AddToOP.delegateFolderRemove(e_userControlIssueSelection_FolderAddRemove);
			c_AddToOp.FolderAdd += new AddToOP.delegateFolderAdd(e_AddToOp_FolderAdd);
			c_AddToOp.FolderRenamed += new AddToOP.delegateFolderRenamed(e_userControlIssueSelection_FolderRenamed);
			c_AddToOp.ArchiveFolder += new AddToOP.delegateArchiveFolder(e_userControlIssueSelection_ArchiveFolder);
			c_AddToOp.DeArchiveFolder += new AddToOP.delegateDeArchiveFolder(e_userControlIssueSelection_DeArchiveFolder);
			c_AddToOp.ArchiveIssue += new AddToOP.delegateArchiveIssue(e_userControlIssueSelection_ArchiveIssue);
			c_AddToOp.DeArchiveIssue += new AddToOP.delegateDeArchiveIssue(e_userControlIssueSelection_DeArchiveIssue);
			c_AddToOp.IssueCopied += new AddToOP.delegateIssueCopied(e_userControlIssueSelection_IssueCopied);
			c_AddToOp.IssueMoved += new AddToOP.delegateIssueMoved(e_userControlIssueSelection_IssueMoved);
			c_AddToOp.FolderCopied += new AddToOP.delegateFolderCopied(e_userControlIssueSelection_FolderCopied);
			c_AddToOp.FolderMoved += new AddToOP.delegateFolderMoved(e_userControlIssueSelection_FolderMoved);
		}

		/// <summary>
		/// A folder made in AddToOP is selected for renaming there.
		/// </summary>
		private void e_AddToOp_FolderAdd(int p_ParentFolder)
		{
			m_NewFolder(p_ParentFolder, enumRenameFolderAt.AddToOp);
		}

		/// <summary>
		/// Links from Office ("AddLinks", "SendedMail") are shown in AddToOP, where the user picks the
		/// issue.
		/// </summary>
		private void m_OfficeAddLink(Dictionary<int, IssueLink> plst_IssueLinks)
		{
			c_AddToOp.m_Resume(plst_IssueLinks);
		}

		/// <summary>
		/// "AddLinksToNew" from Office: a new issue in the folder selected in the main window.
		/// </summary>
		private void m_OfficeAddLinkToNew(Dictionary<int, IssueLink> plst_IssueLinks)
		{
			m_OfficeAddLinkToNew(plst_IssueLinks, c_userControlIssueSelection.pr_SelectedFolder);
		}

		/// <summary>
		/// The links wait in glst_IssueLinksToAdd until m_NewIssueBackGround has made the issue (after
		/// the type popup, where the folder leaves the type open).
		/// </summary>
		private void m_OfficeAddLinkToNew(Dictionary<int, IssueLink> plst_IssueLinks, int p_FolderID)
		{
			OPDragDrop.g_DraggedInNewButton = null;
			if (gstr_Issue.ID != 0)
			{
				m_SaveIssueValues();
			}
			glst_IssueLinksToAdd = new List<IssueLink>(plst_IssueLinks.Values);
			m_NewIssue(p_FolderID, false);
		}

		/// <summary>
		/// "AddLinkToLast" from Office: the links go to one of the recent issues, as if dropped on it.
		/// </summary>
		private void m_OfficeAddLinkToLast(Dictionary<int, IssueLink> plst_IssueLinks, int p_IssueID)
		{
			Issue lstr_Issue = (Issue)OP_Data.SelectSingle<Issue>(p_IssueID, OP_Data.ConnOP_User);
			if (lstr_Issue.ID != p_IssueID || !lstr_Issue.Active)
			{
				return;
			}
			e_userControlIssueSelection_LinksAdded(new List<IssueLink>(plst_IssueLinks.Values), lstr_Issue);
		}

		/// <summary>
		/// "UpdateLink" from Office (an item changed there, e.g. a task done): every active link
		/// stamped with the item's ElvaNexID takes the new values but keeps its own row, issue, list
		/// and file; shown link lists and the task bar follow.
		/// </summary>
		private void m_UpdateLink(IssueLink pstr_IssueLink)
		{
			SqlCeCommand lc_Command = new SqlCeCommand("SELECT ID FROM IssueLink WHERE Active = 1 AND ElvaNexID = @ElvaNexID", OP_Data.ConnOP_User);
			lc_Command.Parameters.Add("@ElvaNexID", pstr_IssueLink.ElvaNexID);
			SqlCeDataReader lc_Reader = lc_Command.ExecuteReader();
			while (lc_Reader.Read())
			{
				IssueLink lstr_Stored = (IssueLink)OP_Data.SelectSingle<IssueLink>((int)lc_Reader["ID"], OP_Data.ConnOP_User);
				IssueLink lstr_IssueLink = pstr_IssueLink;
				lstr_IssueLink.ID = lstr_Stored.ID;
				lstr_IssueLink.IssueID = lstr_Stored.IssueID;
				lstr_IssueLink.IssueTypeControlID = lstr_Stored.IssueTypeControlID;
				lstr_IssueLink.Active = true;
				lstr_IssueLink.Link = lstr_Stored.Link;
				lstr_IssueLink.ShortLink = lstr_Stored.ShortLink;
				OP_Data.Update("IssueLink", lstr_IssueLink, OP_Data.ConnOP_User);
				if (lstr_IssueLink.IssueID == gstr_Issue.ID && glst_OPControlLinkList.ContainsKey(lstr_IssueLink.IssueTypeControlID))
				{
					glst_OPControlLinkList[lstr_IssueLink.IssueTypeControlID].m_UpdateLink(lstr_IssueLink);
				}
				if (lstr_IssueLink.LinkType == (int)enumLinkType.Task)
				{
					c_userControlTaskBar.m_UpdateLink(lstr_IssueLink);
				}
			}
			lc_Reader.Close();
		}

		/// <summary>
		/// Sent after the configuration: Office keeps AddToOP's window handle
		/// (OfficeTools.pr_HandleOfAddToOP) to bring the dialog forward; it travels as the sending
		/// window of the message.
		/// </summary>
		private void m_SendHandleOfAddToOP()
		{
			OPOutMessage l_Message = new OPOutMessage("HandleOfAddToOP");
			l_Message.pr_SendingWindow = c_AddToOp.Handle.ToInt64();
			l_Message.m_SendToOffice();
		}

		/// <summary>
		/// Keeps the recent-issues list (registry Last10Issues) in step with the new name; both
		/// callers then run m_SetModificationTime, which sends "LastLinkedIssue" to Office.
		/// </summary>
		private void m_OfficeTellRenamedIssue(Issue pstr_Issue)
		{
			OPConfiguration.m_RenameIssue(pstr_Issue);
		}

		#endregion AddToOP

		#region Office new items

		/// <summary>
		/// Creates an Outlook item of the kind named by the ribbon ("NewMail", "NewTask",
		/// "NewAppointment", "NewContact") for the shown issue: the subject is the issue name, the
		/// item is stamped with an ElvaNexID and linked to the issue at once ("LinkDone" goes to
		/// Office), then it is displayed.
		/// </summary>
		private void m_OfficeNewItem(string p_ItemKind)
		{
			m_SaveIssueValues();
			Outlook.OlItemType l_ItemType = Outlook.OlItemType.olMailItem;
			if (p_ItemKind == "NewTask") l_ItemType = Outlook.OlItemType.olTaskItem;
			if (p_ItemKind == "NewAppointment") l_ItemType = Outlook.OlItemType.olAppointmentItem;
			if (p_ItemKind == "NewContact") l_ItemType = Outlook.OlItemType.olContactItem;
			object l_Item = OPOutlookTools.pr_Application.CreateItem(l_ItemType);

			Outlook.MailItem l_Mail = l_Item as Outlook.MailItem;
			Outlook.TaskItem l_Task = l_Item as Outlook.TaskItem;
			Outlook.AppointmentItem l_Appointment = l_Item as Outlook.AppointmentItem;
			Outlook.ContactItem l_Contact = l_Item as Outlook.ContactItem;
			if (l_Mail != null) l_Mail.Subject = gstr_Issue.Name;
			if (l_Task != null) l_Task.Subject = gstr_Issue.Name;
			if (l_Appointment != null) l_Appointment.Subject = gstr_Issue.Name;
			if (l_Contact != null) l_Contact.Subject = gstr_Issue.Name;

			List<IssueLink> llst_IssueLinks = new List<IssueLink>();
			llst_IssueLinks.Add(OPOutlookTools.m_MetaDataOfItem(l_Item, false, ""));
			e_userControlIssueSelection_LinksAdded(llst_IssueLinks, gstr_Issue);

			if (l_Mail != null) ((Outlook._MailItem)l_Mail).Display(false);
			if (l_Task != null) l_Task.Display(false);
			if (l_Appointment != null) l_Appointment.Display(false);
			if (l_Contact != null) l_Contact.Display(false);
		}

		private void m_OfficeNewWord()
		{
			m_OfficeNewDocument("WINWORD.EXE", ".doc");
		}

		private void m_OfficeNewExcel()
		{
			m_OfficeNewDocument("EXCEL.EXE", ".xls");
		}

		private void m_OfficeNewPowerPoint()
		{
			m_OfficeNewDocument("POWERPNT.EXE", ".ppt");
		}

		/// <summary>
		/// Starts the Office program, which opens a new document, and keeps the shown issue waiting
		/// for it. When Office reports the document ("NewOfficeDocument"), m_SendWaitingOfficeDocuments
		/// links it to that issue. As in m_StartOutlook, a failing start is ignored.
		/// </summary>
		private void m_OfficeNewDocument(string p_Program, string p_Extension)
		{
			glst_WaitingOfficeDocuments[p_Extension] = gstr_Issue.ID;
			try
			{
				Process.Start(p_Program);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Links the document Office reports to the issue waiting for its kind (".doc", ".xls",
		/// ".ppt", the first four characters of the extension, so ".docx" is Word). A document
		/// nobody waits for is ignored.
		/// </summary>
		private void m_SendWaitingOfficeDocuments(string p_DocumentName)
		{
			string l_Extension = Path.GetExtension(p_DocumentName).ToLower();
			if (l_Extension.Length > 4)
			{
				l_Extension = l_Extension.Substring(0, 4);
			}
			int l_IssueID;
			if (!glst_WaitingOfficeDocuments.TryGetValue(l_Extension, out l_IssueID))
			{
				return;
			}
			glst_WaitingOfficeDocuments.Remove(l_Extension);
			Issue lstr_Issue = (Issue)OP_Data.SelectSingle<Issue>(l_IssueID, OP_Data.ConnOP_User);
			if (lstr_Issue.ID != l_IssueID || !lstr_Issue.Active)
			{
				return;
			}
			List<IssueLink> llst_IssueLinks = new List<IssueLink>();
			llst_IssueLinks.Add(ValsaRix.ValsaRix.m_GetMetaDataOfFile(p_DocumentName));
			e_userControlIssueSelection_LinksAdded(llst_IssueLinks, lstr_Issue);
		}

		#endregion Office new items

		#region Window activation

		/// <summary>
		/// Managed form of the user32 call m_ActivateMyself uses (there is no user32 under Mono):
		/// restores and activates the form with this handle. AddToOP uses it too.
		/// </summary>
		internal static void SwitchToThisWindow(IntPtr p_Handle, bool p_AltTab)
		{
			Form l_Form = Control.FromHandle(p_Handle) as Form;
			if (l_Form == null)
			{
				return;
			}
			if (l_Form.WindowState == FormWindowState.Minimized)
			{
				l_Form.WindowState = FormWindowState.Normal;
			}
			l_Form.Activate();
		}

		/// <summary>
		/// Managed form of the user32 call: the handle of this program's active form, 0 if none.
		/// </summary>
		internal static int GetForegroundWindow()
		{
			Form l_Form = Form.ActiveForm;
			if (l_Form == null)
			{
				return 0;
			}
			return (int)l_Form.Handle.ToInt64();
		}

		#endregion Window activation
	}
}
