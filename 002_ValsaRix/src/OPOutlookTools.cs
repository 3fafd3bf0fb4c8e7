/*
 * Builds IssueLink records from Outlook mail, task, appointment and contact items, and finds those
 * items again from a stored IssueLink. m_MetaDataOfItem picks an m_Make...Message method by the
 * item's runtime type; that method may stamp an ElvaNexID user property, copies fields through the
 * matching m_MetaDataOf... method, and can save the item as a .msg file in the working directory.
 * The inspector and selection builders wrap the results in an "IssueLinks" table of an
 * OPOutMessage. Lookups run the other way, by ElvaNexID or by sender, sent time and subject for
 * mail, and by a creation-time window for the other types. All members share three static fields:
 * the lazily created Application, the cached user name and the last issued ElvaNexID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Microsoft.Office.Interop.Outlook;

namespace ValsaRix
{
    public class OPOutlookTools
    {
        /// <summary>
        /// Creates the Outlook Application on the first get and reuses it afterwards. Every other
        /// member reaches Outlook through this property, so a host that sets it before first use
        /// decides which instance all of them share.
        /// </summary>
        public static Microsoft.Office.Interop.Outlook.Application pr_Application
        {
            get
            {
                // A null field, at startup or after a null was assigned through the setter,
                // triggers creation of a new instance here.
                if (g_Application == null) 
                {
                    g_Application = new Microsoft.Office.Interop.Outlook.Application();
                }
                return g_Application;
            }
            
            set
            {
                g_Application = value;
            }
        }

        public static string pr_UserName
        {
            get
            {
                // The empty string marks "not loaded yet", so a session whose current user name is
                // itself empty repeats the MAPI lookup on every get.
                if (g_UserName == "")
                {
                    Microsoft.Office.Interop.Outlook.NameSpace nns = pr_Application.GetNamespace("MAPI");
                    g_UserName = nns.CurrentUser.Name;
                }
                return g_UserName;
            }
        }

        /// <summary>
        /// Copies a mail's fields into a new IssueLink. Name and Subject both take the m_Subject
        /// result, so a blank subject becomes "[No Subject]" in both. Only this builder fills
        /// Sender, Recipient, MailDirection and Body. The ElvaNexID is only read here and never
        /// added, so it is 0 unless the caller stamped the mail first.
        /// </summary>
        public static IssueLink m_MetaDataOfMail(Microsoft.Office.Interop.Outlook.MailItem p_MailItem)
        {
            IssueLink lstr_IssueLink = new IssueLink();

			if (p_MailItem.Attachments.Count > 0)
			{
				lstr_IssueLink.Attachment = true;
			}
            lstr_IssueLink.Date = p_MailItem.SentOn;
            lstr_IssueLink.LinkType = (int)enumLinkType.Mail;
            lstr_IssueLink.Name = m_Subject(p_MailItem.Subject);
            lstr_IssueLink.Priority = (int)p_MailItem.Importance;
            lstr_IssueLink.Sender = p_MailItem.SenderName;
            lstr_IssueLink.Subject = lstr_IssueLink.Name;
            lstr_IssueLink.Recipient = p_MailItem.To;
            lstr_IssueLink.EntryID = p_MailItem.EntryID;
			// Parent is cast straight to a folder; when there is no parent, FolderName and
			// FolderID keep whatever the new IssueLink started with.
			if (p_MailItem.Parent != null)
			{
				Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder = (Microsoft.Office.Interop.Outlook.MAPIFolder)p_MailItem.Parent;
				lstr_IssueLink.FolderName = lstr_Folder.Name;
				lstr_IssueLink.FolderID = lstr_Folder.EntryID;
			}
            lstr_IssueLink.Unread = p_MailItem.UnRead;
            lstr_IssueLink.Sensitivy = (int)p_MailItem.Sensitivity;
            // For mail, CreationTime holds the SentOn ticks and not the item's creation time. The
            // value counts 100-nanosecond intervals since DateTime.MinValue and can be turned back
            // into a DateTime with new DateTime(ticks).
            lstr_IssueLink.CreationTime = Convert.ToInt64(p_MailItem.SentOn.Ticks);
            lstr_IssueLink.ElvaNexID = m_GetElvaNexID(p_MailItem.UserProperties, false);
			lstr_IssueLink.MailDirection = m_GetMailDirection(p_MailItem);
            lstr_IssueLink.Body = p_MailItem.Body;

            return lstr_IssueLink;
        }

        
        /// <summary>
        /// Passes the name of each item property, in collection order, to the debug window's
        /// DebugText, then shows a message box once the loop has finished.
        /// </summary>
        private static void m_ShowItemProperties(Microsoft.Office.Interop.Outlook.MailItem p_MailItem)
        {

            foreach (Microsoft.Office.Interop.Outlook.ItemProperty item in p_MailItem.ItemProperties)
            {
                if (item.Name == "To")
                {
                    string What = (string)item.Value;
                }
                ValsaRix.c_DebugWindow.DebugText = item.Name ;


            }

            MessageBox.Show("Liste fertig!");

        }

        /// <summary>
        /// Returns "[No Subject]" only for null or empty input; anything else, including a subject
        /// of a single space, comes back unchanged.
        /// </summary>
        public static string m_Subject(string p_Subject)
        {
            string l_NewSubject = p_Subject ;
            
            if (l_NewSubject == null || l_NewSubject == "")
            {
                l_NewSubject = "[No Subject]";
            }

            return l_NewSubject;

        }

		/// <summary>
		/// Returns Send when the mail's sender address equals the SmtpAddress of any account in the
		/// session, and SendTo otherwise.
		/// </summary>
		private static int m_GetMailDirection(Microsoft.Office.Interop.Outlook.MailItem p_MailItem)
		{
			// A null SendUsingAccount, or an exception while reading it, gives SendTo at once,
			// without comparing any addresses.
			try 
			{
				if (p_MailItem.SendUsingAccount == null) 
				{
					return (int)enumMailDirection.SendTo;
				}
			}
			catch (System.Exception) 
			{
				return (int)enumMailDirection.SendTo;
			}

			string l_Sender = p_MailItem.SenderEmailAddress;
			string l_Account;

			foreach (Microsoft.Office.Interop.Outlook.Account lstr_Account in pr_Application.Session.Accounts)
			{
				l_Account = lstr_Account.SmtpAddress;
				if (l_Sender == l_Account) 
				{
					return (int)enumMailDirection.Send;
				}
			}

			return (int)enumMailDirection.SendTo;
		}

        /// <summary>
        /// Date and CreationTime both come from the task's CreationTime, and m_GetTaskFromParameter
        /// later builds its search window from Date. Duration takes TotalWork, and Reminder,
        /// DueDate and Status are filled only by this builder. Name is the raw Subject, without the
        /// m_Subject placeholder.
        /// </summary>
        public static IssueLink m_MetaDataOfTask(Microsoft.Office.Interop.Outlook.TaskItem p_TaskItem)
        {
            IssueLink lstr_IssueLink = new IssueLink();
			
            if (p_TaskItem.Attachments.Count > 0)
			{
				lstr_IssueLink.Attachment = true;
			}
            lstr_IssueLink.Date = p_TaskItem.CreationTime;
            lstr_IssueLink.LinkType = (int)enumLinkType.Task;
            lstr_IssueLink.Name = p_TaskItem.Subject;
            lstr_IssueLink.Priority = (int)p_TaskItem.Importance;
            lstr_IssueLink.Subject = p_TaskItem.Subject;
			lstr_IssueLink.Reminder = p_TaskItem.ReminderTime;
			lstr_IssueLink.DueDate = p_TaskItem.DueDate;
			lstr_IssueLink.Status = (int)p_TaskItem.Status;
			lstr_IssueLink.Duration = p_TaskItem.TotalWork;
            lstr_IssueLink.EntryID = p_TaskItem.EntryID;
			if (p_TaskItem.Parent != null)
			{
				Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder = (Microsoft.Office.Interop.Outlook.MAPIFolder)p_TaskItem.Parent;
				lstr_IssueLink.FolderName = lstr_Folder.Name;
				lstr_IssueLink.FolderID = lstr_Folder.EntryID;
			}
            lstr_IssueLink.Unread = p_TaskItem.UnRead;
            lstr_IssueLink.Sensitivy = (int)p_TaskItem.Sensitivity;
            lstr_IssueLink.CreationTime = Convert.ToInt64(p_TaskItem.CreationTime.Ticks);
            lstr_IssueLink.ElvaNexID = m_GetElvaNexID(p_TaskItem.UserProperties, false);

            return lstr_IssueLink;
        }

        /// <summary>
        /// Date holds Start and EndDate holds End, while CreationTime keeps the item's real
        /// creation ticks, which m_GetAppointmentFromParameter relies on. Duration is the span in
        /// whole minutes, and Meeting is true as soon as the appointment has at least one
        /// recipient.
        /// </summary>
        public static IssueLink m_MetaDataOfAppointment(Microsoft.Office.Interop.Outlook.AppointmentItem p_AppointmentItem)
        {
            IssueLink lstr_IssueLink = new IssueLink();

			if (p_AppointmentItem.Attachments.Count > 0)
			{
				lstr_IssueLink.Attachment = true;
			}
            lstr_IssueLink.Date = p_AppointmentItem.Start;
            lstr_IssueLink.Duration = m_MakeDuration(p_AppointmentItem.Start, p_AppointmentItem.End);
            lstr_IssueLink.LinkType = (int)enumLinkType.Appointment;
            lstr_IssueLink.Name = p_AppointmentItem.Subject;
            lstr_IssueLink.Priority = (int)p_AppointmentItem.Importance;
            lstr_IssueLink.Subject = p_AppointmentItem.Subject;
            lstr_IssueLink.EndDate = p_AppointmentItem.End;
            lstr_IssueLink.Meeting = p_AppointmentItem.Recipients.Count > 0;
			lstr_IssueLink.EntryID = p_AppointmentItem.EntryID;
			// Any exception while reading the folder is swallowed here; the folder fields stay
			// unset and the remaining fields are still filled.
			if (p_AppointmentItem.Parent != null)
			{
				try
				{
					Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder = (Microsoft.Office.Interop.Outlook.MAPIFolder)p_AppointmentItem.Parent;
					lstr_IssueLink.FolderName = lstr_Folder.Name;
					lstr_IssueLink.FolderID = lstr_Folder.EntryID;
					// appointment might be deleted or moved
				}
				catch
				{}
			}
            lstr_IssueLink.Unread = p_AppointmentItem.UnRead;
            lstr_IssueLink.Sensitivy = (int)p_AppointmentItem.Sensitivity;
            lstr_IssueLink.CreationTime = Convert.ToInt64(p_AppointmentItem.CreationTime.Ticks);
            lstr_IssueLink.ElvaNexID = m_GetElvaNexID(p_AppointmentItem.UserProperties, false);

            return lstr_IssueLink;
        }

        /// <summary>
        /// Contacts carry no priority or sensitivity. Role comes from JobTitle and PhoneNumber from
        /// m_MakePhoneNumber, while Date and CreationTime both come from the item's creation time.
        /// </summary>
        public static IssueLink m_MetaDataOfContact(Microsoft.Office.Interop.Outlook.ContactItem p_ContactItem)
        {
            IssueLink lstr_IssueLink = new IssueLink();

            if (p_ContactItem.Attachments.Count > 0)
            {
                lstr_IssueLink.Attachment = true;
            }
            lstr_IssueLink.Date = p_ContactItem.CreationTime;
            lstr_IssueLink.LinkType = (int)enumLinkType.Contact;
            lstr_IssueLink.Name = p_ContactItem.Subject;
            lstr_IssueLink.Subject = p_ContactItem.Subject;
            lstr_IssueLink.Role = p_ContactItem.JobTitle;
            lstr_IssueLink.PhoneNumber = m_MakePhoneNumber(p_ContactItem);
            lstr_IssueLink.EntryID = p_ContactItem.EntryID;
            if (p_ContactItem.Parent != null)
            {
                Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder = (Microsoft.Office.Interop.Outlook.MAPIFolder)p_ContactItem.Parent;
                lstr_IssueLink.FolderName = lstr_Folder.Name;
                lstr_IssueLink.FolderID = lstr_Folder.EntryID;
            }
            lstr_IssueLink.Unread = p_ContactItem.UnRead;
            lstr_IssueLink.CreationTime = Convert.ToInt64(p_ContactItem.CreationTime.Ticks);
            lstr_IssueLink.ElvaNexID = m_GetElvaNexID(p_ContactItem.UserProperties, false);

            return lstr_IssueLink;
        }

        /// <summary>
        /// Returns the first number that is neither null nor empty, in this order: primary, mobile,
        /// business, company main, home, second home, other. For example, an empty primary number
        /// with mobile "123" and business "456" gives "123". If all of them are empty, the result
        /// is "".
        /// </summary>
        private static string m_MakePhoneNumber(Microsoft.Office.Interop.Outlook.ContactItem p_ContactItem)
        {
            if (p_ContactItem.PrimaryTelephoneNumber != null && p_ContactItem.PrimaryTelephoneNumber != "")
            {
                return p_ContactItem.PrimaryTelephoneNumber;
            }
            if (p_ContactItem.MobileTelephoneNumber != null && p_ContactItem.MobileTelephoneNumber != "")
            {
                return p_ContactItem.MobileTelephoneNumber;
            }
            if (p_ContactItem.BusinessTelephoneNumber != null && p_ContactItem.BusinessTelephoneNumber != "")
            {
                return p_ContactItem.BusinessTelephoneNumber;
            }
            if (p_ContactItem.CompanyMainTelephoneNumber != null && p_ContactItem.CompanyMainTelephoneNumber != "")
            {
                return p_ContactItem.CompanyMainTelephoneNumber;
            }
            if (p_ContactItem.HomeTelephoneNumber != null && p_ContactItem.HomeTelephoneNumber != "")
            {
                return p_ContactItem.HomeTelephoneNumber;
            }
            if (p_ContactItem.Home2TelephoneNumber != null && p_ContactItem.Home2TelephoneNumber != "")
            {
                return p_ContactItem.Home2TelephoneNumber;
            }
            if (p_ContactItem.OtherTelephoneNumber != null && p_ContactItem.OtherTelephoneNumber != "")
            {
                return p_ContactItem.OtherTelephoneNumber;
            }
            return "";



        }

		/// <summary>
		/// Subtracts Start from End and converts the total minutes with Convert.ToInt32, which
		/// rounds to the nearest integer and sends halves to the even neighbour. For example, 09:00
		/// to 10:30 gives 90, and a span of 30.5 minutes gives 30. An End before Start gives a
		/// negative value, and a span beyond the int range throws OverflowException.
		/// </summary>
		private static int m_MakeDuration(DateTime p_Start, DateTime p_End)
		{
			System.TimeSpan l_TimeSpan = p_End.Subtract(p_Start);
			double l_Minutes = l_TimeSpan.TotalMinutes;
			return Convert.ToInt32(l_Minutes);
		}


        /// <summary>
        /// Runs the item open in the active inspector through m_MetaDataOfItem with .msg saving
        /// switched on, and puts the result at key 0 of the IssueLinks table. When the resulting
        /// Subject is null, it returns null and no message is built.
        /// </summary>
        public static OPOutMessage m_MakeMessageInspector(string p_MessageName) 
        {
            OPOutMessage lobj_Message = new OPOutMessage(p_MessageName);
            Dictionary<int, IssueLink> lls_IssueLink = new Dictionary<int, IssueLink>();
			IssueLink lstr_IssueLink = m_MetaDataOfItem(pr_Application.ActiveInspector().CurrentItem, true, "");
			if (lstr_IssueLink.Subject != null)
			{
				lls_IssueLink.Add(0, lstr_IssueLink);
				lobj_Message.m_AddTable<IssueLink>("IssueLinks", lls_IssueLink);

				return lobj_Message;
			}
			return null;
        }
        
        /// <summary>
        /// Each selected item goes through m_MetaDataOfItem without saving a .msg file, and entries
        /// whose Name is null or empty are dropped. The entries that are kept get keys 0, 1, 2… in
        /// selection order; for example, a selection of a mail, an unnamed item and a task gives
        /// keys 0 and 1. If nothing is kept, the method returns null.
        /// </summary>
        public static OPOutMessage m_MakeMessageSelection(string p_MessageName) 
        //   Start linking process for the selected Mails
        {

            OPOutMessage lobj_Message = new OPOutMessage(p_MessageName);
            Microsoft.Office.Interop.Outlook.Explorer lstr_Explorer  ;
            Dictionary<int, IssueLink> lls_IssueLink = new Dictionary<int, IssueLink>();

            lstr_Explorer = pr_Application.ActiveExplorer()	;
            int l_Count = 0;
            IssueLink lstr_IssueLink;
            foreach (object l_Mail in lstr_Explorer.Selection)
            {
				lstr_IssueLink = m_MetaDataOfItem(l_Mail, false, "");
				if (lstr_IssueLink.Name != "" && lstr_IssueLink.Name != null)
                {
                    lls_IssueLink.Add(l_Count, lstr_IssueLink);
                    l_Count++;
                }
            }

            if (l_Count > 0)
            {
                lobj_Message.m_AddTable<IssueLink>("IssueLinks", lls_IssueLink);

                return lobj_Message;
            }
 			return null;
        }

		/// <summary>
		/// Tests the item against the mail, task, appointment and contact interfaces with "as" and
		/// lets the matching builder produce the result. An item of any other kind comes back as
		/// the freshly created IssueLink. An empty p_FileName makes each builder stamp a new
		/// ElvaNexID when none exists yet, and both callers shown here pass "".
		/// </summary>
		public static IssueLink m_MetaDataOfItem(object p_Item, bool l_SaveMsgFile, string p_FileName)
		{
			IssueLink lstr_IssueLink = new IssueLink();

			Microsoft.Office.Interop.Outlook.MailItem lstr_MailItem = p_Item as Microsoft.Office.Interop.Outlook.MailItem;
			if (lstr_MailItem != null)
			{
				lstr_IssueLink = m_MakeMailMessage(lstr_MailItem, l_SaveMsgFile, p_FileName);
			}

			Microsoft.Office.Interop.Outlook.TaskItem lstr_TaskItem = p_Item as Microsoft.Office.Interop.Outlook.TaskItem;
			if (lstr_TaskItem != null)
			{
				lstr_IssueLink = m_MakeTaskMessage(lstr_TaskItem, l_SaveMsgFile, p_FileName);
			}

			Microsoft.Office.Interop.Outlook.AppointmentItem lstr_AppointmentItem = p_Item as Microsoft.Office.Interop.Outlook.AppointmentItem;
			if (lstr_AppointmentItem != null)
			{
				lstr_IssueLink = m_MakeAppointmentMessage(lstr_AppointmentItem, l_SaveMsgFile, p_FileName);
			}

			Microsoft.Office.Interop.Outlook.ContactItem lstr_ContactItem = p_Item as Microsoft.Office.Interop.Outlook.ContactItem;
			if (lstr_ContactItem != null)
			{
				lstr_IssueLink = m_MakeContactMessage(lstr_ContactItem, l_SaveMsgFile, p_FileName);
			}

			return lstr_IssueLink;
		}

		/// <summary>
		/// Saves the item as a Unicode .msg file at p_FileName. It returns false only when a SaveAs
		/// throws; an item that is none of the four types saves nothing and still returns true.
		/// </summary>
		public static bool m_SaveOutlookItemAsMsgFile_old(object p_Item, string p_FileName)
        {
            try
            {
						   
				Microsoft.Office.Interop.Outlook.MailItem lstr_MailItem = p_Item as Microsoft.Office.Interop.Outlook.MailItem;
				if (lstr_MailItem != null)
				{
					lstr_MailItem.SaveAs(p_FileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				}

				Microsoft.Office.Interop.Outlook.TaskItem lstr_TaskItem = p_Item as Microsoft.Office.Interop.Outlook.TaskItem;
				if (lstr_TaskItem != null)
				{
					lstr_TaskItem.SaveAs(p_FileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				}

				Microsoft.Office.Interop.Outlook.AppointmentItem lstr_AppointmentItem = p_Item as Microsoft.Office.Interop.Outlook.AppointmentItem;
				if (lstr_AppointmentItem != null)
				{
					lstr_AppointmentItem.SaveAs(p_FileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				}

				Microsoft.Office.Interop.Outlook.ContactItem lstr_ContactItem = p_Item as Microsoft.Office.Interop.Outlook.ContactItem;
				if (lstr_ContactItem != null)
				{
					lstr_ContactItem.SaveAs(p_FileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				}
            }
            catch
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// With an empty p_FileName, the mail is stamped before m_MetaDataOfMail runs, so the
		/// returned ElvaNexID is already the new one. An ID that is already present is kept,
		/// because m_AddElvaNexID leaves it untouched when removal is not requested.
		/// </summary>
		public static IssueLink m_MakeMailMessage(Microsoft.Office.Interop.Outlook.MailItem p_MailItem, bool l_MakeMessageFile, string p_FileName)
        {
			if (p_FileName == "")
			{
				m_AddElvaNexID(p_MailItem.UserProperties, false);
			}
			string l_MessageFileName = p_FileName;

			IssueLink lstr_IssueLink = m_MetaDataOfMail(p_MailItem);
			// The directory check runs even when no file is requested. A missing working directory
			// therefore shows a warning and throws, which aborts every mail link, including the
			// ones built from a selection.
			if (Directory.Exists(OPConfiguration.pr_WorkingDirectory))
            {
				if (l_MakeMessageFile) 
				{
					// The file name is built from the working directory and the placeholder-safe
					// subject. Link keeps the full path and ShortLink holds whatever
					// m_MakeShortLink derives from it.
					l_MessageFileName = ValsaRix.m_MakeFileName(OPConfiguration.pr_WorkingDirectory, m_Subject(p_MailItem.Subject), "msg");
					p_MailItem.SaveAs(l_MessageFileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
					lstr_IssueLink.Link = l_MessageFileName;
					lstr_IssueLink.ShortLink = ValsaRix.m_MakeShortLink(l_MessageFileName);
				}
            }
            else
            {
				MessageBox.Show("The Folder '" + OPConfiguration.pr_WorkingDirectory + "' doesn't exist!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				throw new System.Exception("Working Directory doesn't exist!");
            }
			return lstr_IssueLink;
 		}

		/// <summary>
		/// Follows the same stamping and metadata order as the mail builder. Here the working
		/// directory is not checked and the raw Subject is passed to m_MakeFileName.
		/// </summary>
		public static IssueLink m_MakeTaskMessage(Microsoft.Office.Interop.Outlook.TaskItem p_TaskItem, bool l_MakeMessageFile, string p_FileName)
		{
			if (p_FileName == "")
			{
				m_AddElvaNexID(p_TaskItem.UserProperties, false);
			}

			IssueLink lstr_IssueLink = m_MetaDataOfTask(p_TaskItem);
			if (l_MakeMessageFile)
			{
				string l_MessageFileName = ValsaRix.m_MakeFileName(OPConfiguration.pr_WorkingDirectory, p_TaskItem.Subject, "msg");
				p_TaskItem.SaveAs(l_MessageFileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				lstr_IssueLink.Link = l_MessageFileName;
				lstr_IssueLink.ShortLink = ValsaRix.m_MakeShortLink(l_MessageFileName);
			}
			return lstr_IssueLink;
		}

		/// <summary>
		/// Same steps as the task builder, for an appointment: stamp when p_FileName is empty, read
		/// the metadata, then optionally save a .msg file.
		/// </summary>
		public static IssueLink m_MakeAppointmentMessage(Microsoft.Office.Interop.Outlook.AppointmentItem p_AppointmentItem, bool l_MakeMessageFile, string p_FileName)
		{
			if (p_FileName == "")
			{
				m_AddElvaNexID(p_AppointmentItem.UserProperties, false);
			}

			IssueLink lstr_IssueLink = m_MetaDataOfAppointment(p_AppointmentItem);
			if (l_MakeMessageFile)
			{
				string l_MessageFileName = ValsaRix.m_MakeFileName(OPConfiguration.pr_WorkingDirectory, p_AppointmentItem.Subject, "msg");
				p_AppointmentItem.SaveAs(l_MessageFileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				lstr_IssueLink.Link = l_MessageFileName;
				lstr_IssueLink.ShortLink = ValsaRix.m_MakeShortLink(l_MessageFileName);
			}
			return lstr_IssueLink;
		}

		/// <summary>
		/// Same steps as the task builder, for a contact, using the contact's Subject for the .msg
		/// file name.
		/// </summary>
		public static IssueLink m_MakeContactMessage(Microsoft.Office.Interop.Outlook.ContactItem p_ContactItem, bool l_MakeMessageFile, string p_FileName)
		{
			if (p_FileName == "")
			{
				m_AddElvaNexID(p_ContactItem.UserProperties, false);
			}

			IssueLink lstr_IssueLink = m_MetaDataOfContact(p_ContactItem);
			if (l_MakeMessageFile)
			{
				string l_MessageFileName = ValsaRix.m_MakeFileName(OPConfiguration.pr_WorkingDirectory, p_ContactItem.Subject, "msg");
				p_ContactItem.SaveAs(l_MessageFileName, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
				lstr_IssueLink.Link = l_MessageFileName;
				lstr_IssueLink.ShortLink = ValsaRix.m_MakeShortLink(l_MessageFileName);
			}
			return lstr_IssueLink;
		}

		/// <summary>
		/// Wraps a single link in an IssueLinks table, at key 1 rather than the key 0 used by the
		/// inspector builder.
		/// </summary>
		private static OPOutMessage m_MakeMessageFinishing(IssueLink lstr_IssueLink, string p_MessageName)
        {
            Dictionary<int, IssueLink> lls_IssueLink = new Dictionary<int, IssueLink>();
			lls_IssueLink.Add(1, lstr_IssueLink);
			OPOutMessage lobj_Message = new OPOutMessage(p_MessageName);
            lobj_Message.m_AddTable<IssueLink>("IssueLinks", lls_IssueLink);
            return lobj_Message;
            
        }

        /// <summary>
        /// Tries GetItemFromID with each store's StoreID, in session order, and returns the first
        /// item found. A failure in one store only moves the search on to the next store, and a
        /// failure while enumerating the stores gives null.
        /// </summary>
        public static object m_GetItemFromID(string p_EntryID)
        {
            object lobj_Item = null;

            try
            {
                foreach (Microsoft.Office.Interop.Outlook.Store store in pr_Application.Session.Stores)
                {
                    try
                    {
                        lobj_Item = pr_Application.Session.GetItemFromID(p_EntryID, store.StoreID);
                    }
                    catch (System.Exception)
                    {
                    }

                    if (lobj_Item != null)
                    {
                        return lobj_Item;
                    }
                }


            }
            catch (System.Exception)
            {
            }

            return null;
        }

		/// <summary>
		/// Searches a one-minute window that starts at Date. The "g" format keeps only hours and
		/// minutes in the current culture, so a Date of 10:15:42 gives the bounds 10:15 and 10:16,
		/// and the seconds are compared later in m_SearchTaskInOneFolder. The default Tasks folder
		/// is searched first, and the whole folder tree only when that finds nothing.
		/// </summary>
		public static TaskItem m_GetTaskFromParameter(IssueLink pstr_IssueLink)
		{
			DateTime l_DateEnd = pstr_IssueLink.Date.AddMinutes(1);

			string l_SearchString = "[CreationTime] >= '" + pstr_IssueLink.Date.ToString("g") + "' And [CreationTime] < '" + l_DateEnd.ToString("g") + "'";

			TaskItem l_Task = null;

			Microsoft.Office.Interop.Outlook.MAPIFolder l_Folder = pr_Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderTasks);
			if (l_Folder != null)
			{
				l_Task = m_SearchTaskInOneFolder(l_Folder, l_SearchString, pstr_IssueLink);
			}

			if (l_Task == null)
			{
				l_Task = m_SearchTaskInFolders(pr_Application.Session.Folders, l_SearchString, pstr_IssueLink);
			}

			return l_Task;
		}

		public static AppointmentItem m_GetAppointmentFromParameter(IssueLink pstr_IssueLink)
		{
			// Both bounds come from CreationTime ticks, because for appointments Date holds
			// Start, which is a different moment.
			DateTime l_CreationTime = new DateTime(pstr_IssueLink.CreationTime);
			l_CreationTime = l_CreationTime.AddMinutes(1);

			string l_SearchString = "[CreationTime] >= '" + new DateTime(pstr_IssueLink.CreationTime).ToString("g") + "' And [CreationTime] < '" + l_CreationTime.ToString("g") + "'";

			AppointmentItem l_Appointment = null;

			// The default Calendar folder is tried first, and the full folder tree of the session
			// only when that finds nothing.
			Microsoft.Office.Interop.Outlook.MAPIFolder l_Folder = pr_Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
			if (l_Folder != null)
			{
				l_Appointment = m_SearchAppointmentInOneFolder(l_Folder, l_SearchString, pstr_IssueLink);
			}

			if (l_Appointment == null)
			{
				l_Appointment = m_SearchAppointmentInFolders(pr_Application.Session.Folders, l_SearchString, pstr_IssueLink);
			}

			return l_Appointment;
		}

		/// <summary>
		/// The lower bound comes from Date and the upper bound from the CreationTime ticks plus one
		/// minute. For records built by m_MetaDataOfContact, both come from the same creation time.
		/// </summary>
		public static ContactItem m_GetContactFromParameter(IssueLink pstr_IssueLink)
		{
			DateTime l_CreationTime = new DateTime(pstr_IssueLink.CreationTime);
			l_CreationTime = l_CreationTime.AddMinutes(1);

			string l_SearchString = "[CreationTime] >= '" + pstr_IssueLink.Date.ToString("g") + "' And [CreationTime] < '" + l_CreationTime.ToString("g") + "'";

			ContactItem l_Contact = null;

			Microsoft.Office.Interop.Outlook.MAPIFolder l_Folder = pr_Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
			if (l_Folder != null)
			{
				l_Contact = m_SearchContactInOneFolder(l_Folder, l_SearchString, pstr_IssueLink);
			}

			if (l_Contact == null)
			{
				l_Contact = m_SearchContactInFolders(pr_Application.Session.Folders, l_SearchString, pstr_IssueLink);
			}

			return l_Contact;
		}

		/// <summary>
		/// Restrict narrows the folder to the filter window. From that set, the first TaskItem
		/// whose CreationTime second equals Date's second is returned: with a Date of 10:15:42, a
		/// task created at 10:15:42 matches and one created at 10:15:07 does not. Items that are
		/// not tasks are skipped.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.TaskItem m_SearchTaskInOneFolder(Microsoft.Office.Interop.Outlook.MAPIFolder p_Folder, string p_SearchString, IssueLink pstr_IssueLink)
		{
			Microsoft.Office.Interop.Outlook.Items l_FolderItems = p_Folder.Items.Restrict(p_SearchString);

			if (l_FolderItems.Count > 0)
			{
				foreach (object l_Item in l_FolderItems)
				{
					Microsoft.Office.Interop.Outlook.TaskItem l_TaskItem = l_Item as Microsoft.Office.Interop.Outlook.TaskItem;
					if (l_TaskItem != null)
					{
						if (l_TaskItem.CreationTime.Second == pstr_IssueLink.Date.Second)   // seems not to be accurate enough!
						{
							return l_TaskItem;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Works like the task search, but the seconds are compared with the creation time rebuilt
		/// from the stored CreationTime ticks.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.AppointmentItem m_SearchAppointmentInOneFolder(Microsoft.Office.Interop.Outlook.MAPIFolder p_Folder, string p_SearchString, IssueLink pstr_IssueLink)
		{
			Microsoft.Office.Interop.Outlook.Items l_FolderItems = p_Folder.Items.Restrict(p_SearchString);

			if (l_FolderItems.Count > 0)
			{
				foreach (object l_Item in l_FolderItems)
				{
					Microsoft.Office.Interop.Outlook.AppointmentItem l_AppointmentItem = l_Item as Microsoft.Office.Interop.Outlook.AppointmentItem;
					if (l_AppointmentItem != null)
					{
						if (l_AppointmentItem.CreationTime.Second == new DateTime(pstr_IssueLink.CreationTime).Second)   // seems not to be accurate enough!
						{
							return l_AppointmentItem;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Works like the task search, comparing the contact's creation second with the second of
		/// Date.
		/// </summary>
		private static Microsoft.Office.Interop.Outlook.ContactItem m_SearchContactInOneFolder(Microsoft.Office.Interop.Outlook.MAPIFolder p_Folder, string p_SearchString, IssueLink pstr_IssueLink)
		{
			Microsoft.Office.Interop.Outlook.Items l_FolderItems = p_Folder.Items.Restrict(p_SearchString);

			if (l_FolderItems.Count > 0)
			{
				foreach (object l_Item in l_FolderItems)
				{
					Microsoft.Office.Interop.Outlook.ContactItem l_ContactItem = l_Item as Microsoft.Office.Interop.Outlook.ContactItem;
					if (l_ContactItem != null)
					{
						if (l_ContactItem.CreationTime.Second == pstr_IssueLink.Date.Second)   // seems not to be accurate enough!
						{
							return l_ContactItem;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Searches in two passes. The first pass checks every folder on this level whose default
		/// item type is task, skipping any folder whose type cannot be read. The second pass then
		/// descends into the subfolders of every folder on this level, whatever its type, and
		/// finishes one branch completely before the next. The caller's default folder is searched
		/// again here when it appears in the tree.
		/// </summary>
		private static TaskItem m_SearchTaskInFolders(Microsoft.Office.Interop.Outlook.Folders plst_Folders, string p_SearchString, IssueLink pstr_IssueLink)
		{
			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder in plst_Folders)
			{
				try
				{
					if (lstr_Folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem)
					{
						continue;
					}
				}
				catch
				{
					continue;
				}
				TaskItem l_Task = m_SearchTaskInOneFolder(lstr_Folder, p_SearchString, pstr_IssueLink);

				if (l_Task != null)
				{
					return l_Task;
				}
			}

			// Errors while recursing are swallowed for each folder, so an unreadable branch only
			// ends the search inside that branch.
			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder in plst_Folders)
			{
				try
				{
					if (lstr_Folder.Folders.Count > 0)
					{
						TaskItem l_Task = m_SearchTaskInFolders(lstr_Folder.Folders, p_SearchString, pstr_IssueLink);
						if (l_Task != null)
						{
							return l_Task;
						}
					}
				}
				catch
				{}
			}
			return null;
		}

		/// <summary>
		/// Uses the same two-pass walk as the task search, limited in the first pass to folders
		/// whose default type is appointment.
		/// </summary>
		private static AppointmentItem m_SearchAppointmentInFolders(Microsoft.Office.Interop.Outlook.Folders plst_Folders, string p_SearchString, IssueLink pstr_IssueLink)
		{
			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder in plst_Folders)
			{
				try
				{
					if (lstr_Folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem)
					{
						continue;
					}
				}
				catch
				{
					continue;
				}
				AppointmentItem l_Appointment = m_SearchAppointmentInOneFolder(lstr_Folder, p_SearchString, pstr_IssueLink);

				if (l_Appointment != null)
				{
					return l_Appointment;
				}
			}

			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder in plst_Folders)
			{
				try
				{
					if (lstr_Folder.Folders.Count > 0)
					{
						AppointmentItem l_Appointment = m_SearchAppointmentInFolders(lstr_Folder.Folders, p_SearchString, pstr_IssueLink);
						if (l_Appointment != null)
						{
							return l_Appointment;
						}
					}
				}
				catch
				{}
			}
			return null;
		}

		/// <summary>
		/// Uses the same two-pass walk as the task search, limited in the first pass to folders
		/// whose default type is contact.
		/// </summary>
		private static ContactItem m_SearchContactInFolders(Microsoft.Office.Interop.Outlook.Folders plst_Folders, string p_SearchString, IssueLink pstr_IssueLink)
		{
			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder in plst_Folders)
			{
				try
				{
					if (lstr_Folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olContactItem)
					{
						continue;
					}
				}
				catch
				{
					continue;
				}
				ContactItem l_Contact = m_SearchContactInOneFolder(lstr_Folder, p_SearchString, pstr_IssueLink);

				if (l_Contact != null)
				{
					return l_Contact;
				}
			}

			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Proof in plst_Folders)
			{
				try
				{
					if (lstr_Proof.Folders.Count > 0)
					{
						ContactItem l_Contact = m_SearchContactInFolders(lstr_Proof.Folders, p_SearchString, pstr_IssueLink);
						if (l_Contact != null)
						{
							return l_Contact;
						}
					}
				}
				catch
				{ }
			}
			return null;
		}

		/// <summary>
		/// Unlike the other lookups, the mail search starts straight at the session's top-level
		/// folders, without trying a default folder first.
		/// </summary>
		public static Microsoft.Office.Interop.Outlook.MailItem m_GetMailFromParameter(IssueLink pstr_IssueLink)
        {
			Microsoft.Office.Interop.Outlook.MailItem l_Mail = m_SearchMailInFolder(pr_Application.Session.Folders, pstr_IssueLink);
			return l_Mail;
        }

		private static Microsoft.Office.Interop.Outlook.MailItem m_SearchMailInFolder(Microsoft.Office.Interop.Outlook.Folders plst_Folders, IssueLink pstr_IssueLink)
		{
			string l_SearchString = "[SenderName] = '" + pstr_IssueLink.Sender + "'";
			// l_Date widens the Restrict filter by one minute, while l_Date2 bounds the exact
			// check at three seconds. With a Date of 10:15:42, the filter spans 10:15 to 10:16,
			// and a mail is accepted only if it was sent between 10:15:42 and 10:15:45 and its
			// Subject equals Name.
			DateTime l_Date = pstr_IssueLink.Date.AddMinutes(1);
			DateTime l_Date2 = pstr_IssueLink.Date.AddSeconds(3);

			l_SearchString += "And [SentOn] >= '" + pstr_IssueLink.Date.ToString("g") + "' And [SentOn] <= '" + l_Date.ToString("g") + "'";

			string l_IDSearchString = "";
			// An ElvaNexID of 0 means no ID was recorded, so the ID string stays empty and every
			// folder uses the metadata search.
			if (pstr_IssueLink.ElvaNexID != 0)
			{
				l_IDSearchString = "[ElvaNexID] = '" + Convert.ToString(pstr_IssueLink.ElvaNexID) + "'";
			}

			// A folder whose default type is not mail, or whose type cannot be read, is skipped
			// together with all its subfolders, because the continue also bypasses the recursion
			// below.
			foreach (Microsoft.Office.Interop.Outlook.MAPIFolder lstr_Folder in plst_Folders)
			{
				try
				{
					if (lstr_Folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olMailItem)
					{
						continue;
					}
				}
				catch
				{
					continue;
				}

				// The ID lookup is used only when the folder defines the ElvaNexID field;
				// otherwise the metadata search runs instead. The call may add that field to the
				// folder as a side effect.
				if (l_IDSearchString != "" && m_AddPropertyElvaNexID(lstr_Folder))
				{
					// When the ID lookup misses, the metadata search is not tried in this folder,
					// and the search moves on to its subfolders.
					object lstr_Item = lstr_Folder.Items.Find(l_IDSearchString);
					if (lstr_Item != null)
					{
						Microsoft.Office.Interop.Outlook.MailItem lstr_Mail = (Microsoft.Office.Interop.Outlook.MailItem)lstr_Item;
						if (lstr_Mail != null)
						{
							return lstr_Mail;
						}
					}
				}
				else
				{
					Microsoft.Office.Interop.Outlook.Items l_FolderItems = lstr_Folder.Items.Restrict(l_SearchString);

					if (l_FolderItems.Count > 0)
					{
						foreach (object lobj_Item in l_FolderItems)
						{
							Microsoft.Office.Interop.Outlook.MailItem lstr_MailItem = lobj_Item as Microsoft.Office.Interop.Outlook.MailItem;
							if (lstr_MailItem != null)
							{
								if (lstr_MailItem.SentOn >= pstr_IssueLink.Date && lstr_MailItem.SentOn <= l_Date2)
								{
									if (lstr_MailItem.Subject == pstr_IssueLink.Name)
									{
										return lstr_MailItem;
									}
								}
							}
						}
					}
				}

				// The recursion is depth-first: each mail folder's subtree is searched right after
				// the folder itself and before the next sibling. An exception from reading Folders
				// here is not caught inside this method.
				if (lstr_Folder.Folders.Count > 0)
				{
					Microsoft.Office.Interop.Outlook.MailItem lstr_Mail = m_SearchMailInFolder(lstr_Folder.Folders, pstr_IssueLink);
					if (lstr_Mail != null)
					{
						return lstr_Mail;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// This returns true if the folder already defines the ElvaNexID field or the field
		/// could be added. Any failure from the store gives false.
		/// </summary>
		public static bool m_AddPropertyElvaNexID(Microsoft.Office.Interop.Outlook.MAPIFolder p_Folder)
		{
			UserDefinedProperty l_UserDefinedProperty = null;
			try
			{
				// A missing name may either return null or throw from the store; both outcomes
				// fall through to the attempt to add the field.
				l_UserDefinedProperty = p_Folder.UserDefinedProperties["ElvaNexID"];
				if (l_UserDefinedProperty != null)
				{
					return true;
				}
			}
			catch 
			{}

			if (l_UserDefinedProperty == null) 
			{
				try
				{
					p_Folder.UserDefinedProperties.Add("ElvaNexID", OlUserPropertyType.olText, OlFormatText.olFormatTextText, null);
					return true;
				}
				catch 
				{
				}
			}

			return false;
		}

		/// <summary>
		/// This stamps the item with a new ElvaNexID. With p_RemoveOldID set it first drops
		/// any old ID and the OPLink flag, so the item counts as new and not yet linked. It returns
		/// false only when an ID exists and removal was not requested.
		/// </summary>
		public static bool m_AddElvaNexID(UserProperties p_UserProperties, bool p_RemoveOldID)
		{
			int l_Count = 0;
			int l_IdIndex = 0;
			int l_LinkIndex = 0;
			// Outlook collections count from 1, so l_Count records 1-based positions, and 0 means
			// "not found". If a name occurs more than once, only its last position is kept.
			foreach (UserProperty l_Property in p_UserProperties)
			{
				l_Count++;
				String l_Name = l_Property.Name;
				if (l_Name == "ElvaNexID")
				{
					if (p_RemoveOldID)
					{
						l_IdIndex = l_Count;
					}
					else
					{
						return false;
					}
				}
				if (l_Name == "OPLink")
				{
					if (p_RemoveOldID)
					{
						l_LinkIndex = l_Count;
					}
				}
			}

			// The ID is removed first, and the OPLink position is shifted when it lay after the
			// ID. For example, with the ID at 2 and OPLink at 4, removing 2 moves OPLink to 3,
			// which is then removed. With OPLink at 1 and the ID at 3, no shift is needed.
			if (l_IdIndex > 0)
			{
				p_UserProperties.Remove(l_IdIndex);
				if (l_LinkIndex > l_IdIndex)
				{
					l_LinkIndex--;
				}
			}

			if (l_LinkIndex > 0)
			{
				p_UserProperties.Remove(l_LinkIndex);
			}

			p_UserProperties.Add("ElvaNexID", OlUserPropertyType.olText, false, null);

			// Ticks can repeat when two items are stamped within the timer's resolution, so the
			// new ID is forced to be at least one above the last one issued in this process. For
			// example, if the last ID was 1000 and Now.Ticks is also 1000, this item gets 1001.
			// The IDs are unique only within one run, because g_LastElvaNexID starts at
			// zero on every run.
			long l_MyID = DateTime.Now.Ticks;

			if (l_MyID <= g_LastElvaNexID)
			{
				l_MyID = g_LastElvaNexID + 1;
			}

			g_LastElvaNexID = l_MyID;
			
			// The ID is stored as text, so readers convert it back with Convert.ToInt64.
			p_UserProperties["ElvaNexID"].Value = Convert.ToString(l_MyID);

			return true;
		}

		/// <summary>
		/// Adds a yes/no OPLink property set to true. If any OPLink property already exists, the
		/// method returns at once and leaves its value as it is.
		/// </summary>
		public static void m_AddLinkedToOPSign(UserProperties p_UserProperties)
		{
			foreach (UserProperty l_Property in p_UserProperties)
			{
				String l_Name = l_Property.Name;
				if (l_Name == "OPLink")
				{
					return;
				}
			}
			p_UserProperties.Add("OPLink", OlUserPropertyType.olYesNo, true, OlFormatYesNo.olFormatYesNoYesNo);
			p_UserProperties["OPLink"].Value = true;
		}

		/// <summary>
		/// Looks the ID up among the custom properties. When it is missing and p_AddIfMissing is
		/// set, the item is stamped and the lookup runs again. Without an ID, the result is 0, and
		/// text that is not numeric makes Convert.ToInt64 throw.
		/// </summary>
		public static long m_GetElvaNexID(UserProperties p_Properties, bool p_AddIfMissing)
		{
			string l_Index = "ElvaNexID";
			bool l_Done = true;

			UserProperty l_Property = p_Properties.Find(l_Index, l_Done);
			if (l_Property == null) 
			{
				if (p_AddIfMissing) 
				{
					m_AddElvaNexID(p_Properties, false);
					l_Property = p_Properties.Find(l_Index, l_Done);
				}
			}
			if (l_Property != null)
			{
				return Convert.ToInt64(l_Property.Value);
			}

			return 0;
		}

		/// <summary>
		/// Scans the item properties by name instead of using Find. When the ID is missing and
		/// adding is requested, it stamps through the ItemProperties overload and then scans again.
		/// </summary>
		public static long m_GetElvaNexID(ItemProperties p_Properties, bool p_AddIfMissing)
		{
			ItemProperty l_TargetProperty = null;
			foreach (ItemProperty lstr_ItemProperty in p_Properties)
			{
				if (lstr_ItemProperty.Name == "ElvaNexID")
				{
					l_TargetProperty = lstr_ItemProperty;
					break;
				}
			}
			if (l_TargetProperty == null) 
			{
				if (p_AddIfMissing) 
				{
					m_AddElvaNexID(p_Properties);

					foreach (ItemProperty lstr_ItemProperty in p_Properties)
					{
						if (lstr_ItemProperty.Name == "ElvaNexID")
						{
							l_TargetProperty = lstr_ItemProperty;
							break;
						}
					}
				}
			}
			if (l_TargetProperty != null)
			{
				return Convert.ToInt64(l_TargetProperty.Value);
			}

			return 0;
		}

		/// <summary>
		/// Never removes an existing ID; it returns false as soon as one is found. It shares
		/// g_LastElvaNexID with the UserProperties overload, so the IDs from both overloads rise
		/// together, but this one stores the value as a long and not as text.
		/// </summary>
		public static bool m_AddElvaNexID(ItemProperties p_ItemProperties)
		{
			foreach (ItemProperty lstr_ItemProperty in p_ItemProperties)
			{
				String l_Name = lstr_ItemProperty.Name;
				if (l_Name == "ElvaNexID")
				{
					return false;
				}
			}
			p_ItemProperties.Add("ElvaNexID", OlUserPropertyType.olText, false, null);

			long l_MyID = DateTime.Now.Ticks;

			if (l_MyID <= g_LastElvaNexID)
			{
				l_MyID = g_LastElvaNexID + 1;
			}

			g_LastElvaNexID = l_MyID;

			p_ItemProperties["ElvaNexID"].Value = Convert.ToInt64(l_MyID);

			return true;
		}

		/// <summary>
		/// Returns the first matching type in the order mail, task, appointment, contact. Anything
		/// else, including null, gives None, because "is" is false for a null reference.
		/// </summary>
		public static enumLinkType m_GetItemType(object p_OutlookItem)
        {
            enumLinkType l_ItemType = enumLinkType.None;

            if (p_OutlookItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                l_ItemType = enumLinkType.Mail;
            }
            else if (p_OutlookItem is Microsoft.Office.Interop.Outlook.TaskItem)
            {
                l_ItemType = enumLinkType.Task;
            }
            else if (p_OutlookItem is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                l_ItemType = enumLinkType.Appointment;
            }
            else if (p_OutlookItem is Microsoft.Office.Interop.Outlook.ContactItem)
            {
                l_ItemType = enumLinkType.Contact;
            }

            return l_ItemType;
        }

        /// <summary>
        /// Keys the table by each link's ID, so two links with the same ID make Dictionary.Add
        /// throw and no LinkDone message is sent.
        /// </summary>
        public static void m_InformAboutLinkedIssue(List<IssueLink> plst_IssueLinks,  Issue pstr_Issue)
        {
            Dictionary<int, IssueLink> lls_IssueLink = new Dictionary<int, IssueLink>();
            foreach (IssueLink lstr_IssueLink in plst_IssueLinks)
            {
                lls_IssueLink.Add(lstr_IssueLink.ID, lstr_IssueLink);
            }

            OPOutMessage lobj_Message = new OPOutMessage("LinkDone");
            lobj_Message.m_AddTable<IssueLink>("IssueLinks", lls_IssueLink);
            lobj_Message.m_SendToOffice();
        }

        private void TestMethode()
        {
        }


        /// <summary>
        /// Stays null until the first get of pr_Application, unless a host assigns an instance
        /// through the setter.
        /// </summary>
        private static Microsoft.Office.Interop.Outlook.Application g_Application = null;
        private static string g_UserName = "";
        /// <summary>
        /// Holds the last ElvaNexID issued in this process; both m_AddElvaNexID overloads read and
        /// raise it.
        /// </summary>
        private static long g_LastElvaNexID = 0;

        /// <summary>
        /// Derives from AxHost only to reach its protected static GetIPictureDispFromPicture, and
        /// the private constructor keeps any instance from being created.
        /// </summary>
        public sealed class ConvertImage : System.Windows.Forms.AxHost
        {
            private ConvertImage() : base (null)
            {
                // empty
            }
            /// <summary>
            /// Converts a System.Drawing.Image into an OLE IPictureDisp, the picture interface that
            /// COM hosts accept.
            /// </summary>
            public static stdole.IPictureDisp m_Convert(System.Drawing.Image image)
            {
                return (stdole.IPictureDisp)System.Windows.Forms.AxHost.GetIPictureDispFromPicture(image);
            }
        }


    }
}
