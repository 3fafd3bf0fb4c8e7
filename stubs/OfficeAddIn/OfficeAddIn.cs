// Stand-in for the Office add-ins (Outlook, Word, Excel, PowerPoint), the pipe peer of ElvaNex; they are not in the
// repository. One run is one add-in sending one message: the message named on the command line is built with
// ValsaRix's own classes (OPOutMessage, OPOutlookTools, OPConfiguration) and sent through ValsaRix's pipe
// client (OPStaticPipeClient) to the running ElvaNex of this user; every message ElvaNex sends back is printed, and
// Configuration, HandleOfAddToOP and LastLinkedIssue are taken as the add-in takes them. The Outlook and Word it uses
// are the stand-ins of stubs/Office. It needs the display ElvaNex runs on (the pipe client runs on a Windows Forms
// message loop) and MONO_IOMAP=all (ElvaNex's working folder is written with backslashes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValsaRix;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeAddIn
{
    static class Program
    {
        private const string c_Usage = @"OfficeAddIn [-wait SECONDS] MESSAGE [ARGUMENTS]
  AddLinks FILE...                 files to file in ElvaNex's AddToOP window
  AddLinksToNew FILE...            files for a new issue
  AddLinkToLast N FILE...          files to the N-th recent issue (1 = the latest; registry Last10Issues)
  SendedMail SUBJECT [TO [FILE...]]  a sent mail with its attachments (saved as .msg in the working folder),
                                   to file in AddToOP
  UpdateLink ELVANEXID NAME [STATUS]  an Outlook task changed (STATUS 2 = done)
  NewOfficeDocument FILE           a new Office document (written if missing) for the issue waiting for it
  ShowLink ELVANEXID               ElvaNex shows the linked item
  SendConfiguration                ElvaNex sends its configuration and AddToOP's window handle
  WakeUp                           wakes ElvaNex from standby
Prints what ElvaNex sends back until the reply the message asks for (LinkDone, HandleOfAddToOP; at most 120 s),
3 s for the others, or, with -wait, for SECONDS.";

        // The reply that ends the run; null when the message asks for none.
        private static string g_Expected;
        private static bool g_ExpectedReceived;

        [STAThread]
        static int Main(string[] p_Args)
        {
            List<string> llst_Args = new List<string>(p_Args);
            int l_Wait = 0;
            if (llst_Args.Count > 1 && llst_Args[0] == "-wait")
            {
                l_Wait = Convert.ToInt32(llst_Args[1]);
                llst_Args.RemoveRange(0, 2);
            }
            OPOutMessage l_Message = llst_Args.Count > 0 ? m_MakeMessage(llst_Args[0], llst_Args.GetRange(1, llst_Args.Count - 1)) : null;
            if (l_Message == null)
            {
                Console.Error.WriteLine(c_Usage);
                return 2;
            }

            // The pipe client's timer and events run on this thread's message loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            OPStaticPipeClient.MessageReceived += new OPStaticPipeClient.delegateMessageReceived(e_MessageReceived);
            OPStaticPipeClient.m_Start();
            // Without the connection check the message waits until the pipe is connected.
            l_Message.m_SendToElvaNex(false);
            Console.WriteLine("-> " + l_Message.Name);

            System.Windows.Forms.Timer l_EndTimer = new System.Windows.Forms.Timer();
            l_EndTimer.Interval = 1000 * (l_Wait > 0 ? l_Wait : g_Expected != null ? 120 : 3);
            l_EndTimer.Tick += delegate { Application.ExitThread(); };
            l_EndTimer.Start();
            Application.Run();

            if (g_Expected != null && !g_ExpectedReceived)
            {
                Console.WriteLine("no " + g_Expected + " from ElvaNex in time");
                return 1;
            }
            return 0;
        }

        private static OPOutMessage m_MakeMessage(string p_Name, List<string> plst_Args)
        {
            OPOutMessage l_Message = new OPOutMessage(p_Name);
            switch (p_Name)
            {
                case "AddLinks":
                case "AddLinksToNew":
                    if (plst_Args.Count == 0) return null;
                    l_Message.m_AddTable<IssueLink>("IssueLinks", m_FileLinks(plst_Args));
                    g_Expected = "LinkDone";
                    break;

                case "AddLinkToLast":
                    // The issue is picked from the recent issues, as the add-in's drop-down shows them ("ID\tName").
                    if (plst_Args.Count < 2) return null;
                    int l_Position = Convert.ToInt32(plst_Args[0]);
                    if (l_Position < 1 || l_Position > OPConfiguration.pr_NumberOfIssues)
                    {
                        Console.Error.WriteLine("ElvaNex lists " + OPConfiguration.pr_NumberOfIssues + " recent issues.");
                        return null;
                    }
                    string l_Issue = OPConfiguration.pr_LastLinkedIssues[l_Position - 1];
                    Console.WriteLine("   to the recent issue " + l_Issue.Replace("\t", " "));
                    l_Message.m_AddTable<IssueLink>("IssueLinks", m_FileLinks(plst_Args.GetRange(1, plst_Args.Count - 1)));
                    l_Message.m_AddField("IssueID", l_Issue.Substring(0, l_Issue.IndexOf("\t")));
                    g_Expected = "LinkDone";
                    break;

                case "SendedMail":
                    // The mail as Outlook shows it after sending it from the user's account; the add-in links the inspector's item.
                    if (plst_Args.Count == 0) return null;
                    Outlook.MailItem l_Mail = (Outlook.MailItem)OPOutlookTools.pr_Application.CreateItem(Outlook.OlItemType.olMailItem);
                    l_Mail.Subject = plst_Args[0];
                    l_Mail.To = plst_Args.Count > 1 ? plst_Args[1] : "";
                    l_Mail.SenderName = Environment.UserName;
                    l_Mail.SendUsingAccount = OPOutlookTools.pr_Application.Session.Accounts[0];
                    l_Mail.SenderEmailAddress = l_Mail.SendUsingAccount.SmtpAddress;
                    l_Mail.SentOn = DateTime.Now;
                    foreach (string l_Attachment in plst_Args.Skip(2))
                    {
                        l_Mail.Attachments.Add(Path.GetFullPath(l_Attachment));
                    }
                    ((Outlook._MailItem)l_Mail).Display(false);
                    l_Message = OPOutlookTools.m_MakeMessageInspector(p_Name);
                    g_Expected = "LinkDone";
                    break;

                case "UpdateLink":
                    // The changed Outlook task, stamped with the ElvaNexID of the link.
                    if (plst_Args.Count < 2) return null;
                    Outlook.TaskItem l_Task = (Outlook.TaskItem)OPOutlookTools.pr_Application.CreateItem(Outlook.OlItemType.olTaskItem);
                    l_Task.Subject = plst_Args[1];
                    l_Task.Status = (Outlook.OlTaskStatus)(plst_Args.Count > 2 ? Convert.ToInt32(plst_Args[2]) : 0);
                    l_Task.UserProperties.Add("ElvaNexID", Outlook.OlUserPropertyType.olText).Value = plst_Args[0];
                    l_Message.m_AddStruct<IssueLink>("IssueLink", OPOutlookTools.m_MetaDataOfItem(l_Task, false, ""));
                    break;

                case "NewOfficeDocument":
                    // Office has saved the new document; Word's stand-in writes one that is missing.
                    if (plst_Args.Count != 1) return null;
                    string l_File = Path.GetFullPath(plst_Args[0]);
                    if (!File.Exists(l_File))
                    {
                        new Word.Application().Documents.Add().SaveAs(l_File);
                    }
                    l_Message.m_AddField("DocumentName", l_File);
                    g_Expected = "LinkDone";
                    break;

                case "ShowLink":
                    if (plst_Args.Count != 1) return null;
                    l_Message.m_AddField("ElvaNexID", plst_Args[0]);
                    break;

                case "SendConfiguration":
                    g_Expected = "HandleOfAddToOP";
                    break;

                case "WakeUp":
                    break;

                default:
                    return null;
            }
            return l_Message;
        }

        /// <summary>
        /// Files and folders as links, keyed from 0, by their file data.
        /// </summary>
        private static Dictionary<int, IssueLink> m_FileLinks(List<string> plst_Files)
        {
            Dictionary<int, IssueLink> llst_Links = new Dictionary<int, IssueLink>();
            foreach (string l_File in plst_Files)
            {
                llst_Links.Add(llst_Links.Count, ValsaRix.ValsaRix.m_GetMetaDataOfFile(Path.GetFullPath(l_File)));
            }
            return llst_Links;
        }

        private static void e_MessageReceived(string p_Message)
        {
            try
            {
                AddInMessage l_Message = new AddInMessage(p_Message);
                Console.WriteLine("<- " + l_Message.Name);
                l_Message.m_Print();
                switch (l_Message.Name)
                {
                    case "Configuration":
                        OPConfiguration.m_SetSettings(l_Message);
                        break;
                    case "HandleOfAddToOP":
                        OfficeTools.pr_HandleOfAddToOP = new IntPtr(Convert.ToInt64(l_Message.pr_SendingWindow));
                        break;
                    case "LastLinkedIssue":
                        foreach (string l_Issue in OPConfiguration.pr_LastLinkedIssues)
                        {
                            Console.WriteLine("   recent issue " + l_Issue.Replace("\t", " "));
                        }
                        break;
                }
                if (l_Message.Name == g_Expected && !g_ExpectedReceived)
                {
                    // A moment more for what ElvaNex sends along.
                    g_ExpectedReceived = true;
                    System.Windows.Forms.Timer l_Timer = new System.Windows.Forms.Timer();
                    l_Timer.Interval = 500;
                    l_Timer.Tick += delegate { Application.ExitThread(); };
                    l_Timer.Start();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("   (not understood: " + ex.Message + ")");
            }
        }
    }

    /// <summary>
    /// A message from ElvaNex, printed field by field; its tables and structures are links.
    /// </summary>
    class AddInMessage : OPInMessage
    {
        public AddInMessage(string p_Message) : base(p_Message)
        {
        }

        public void m_Print()
        {
            foreach (KeyValuePair<string, string> l_Field in g_SerializedFields)
            {
                if (l_Field.Key != "%SendingWindow" || l_Field.Value != "0")
                {
                    Console.WriteLine("   " + l_Field.Key + " = " + l_Field.Value);
                }
            }
            foreach (string l_Table in g_SerializedTables.Keys)
            {
                foreach (IssueLink l_Link in ((Dictionary<int, IssueLink>)m_GetTable<IssueLink>(l_Table)).Values)
                {
                    m_Print(l_Table, l_Link);
                }
            }
            foreach (string l_Struct in g_SerializedStructs.Keys)
            {
                m_Print(l_Struct, (IssueLink)m_GetStruct<IssueLink>(l_Struct));
            }
        }

        private static void m_Print(string p_Name, IssueLink pstr_Link)
        {
            Console.WriteLine("   " + p_Name + ": link " + pstr_Link.ID + " of issue " + pstr_Link.IssueID + ", type " + pstr_Link.LinkType
                + ", status " + pstr_Link.Status + ", ElvaNexID " + pstr_Link.ElvaNexID + ": " + pstr_Link.Name + (pstr_Link.Link != null ? " (" + pstr_Link.Link + ")" : ""));
        }
    }
}
