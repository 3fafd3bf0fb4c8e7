/*
 * Handles text messages received over pipes and turns them into form actions. The static pipe
 * handler parses each message into an OPInMessage, remembers the sending window handle, then
 * dispatches on the message name to link, configuration, document and display handlers. Showing a
 * link looks up the active IssueLink by its ElvaNexID, selects its issue, and selects the link in
 * the control registered for its issue type. Bringing the form forward relies on a short timer
 * that keeps calling Activate until the form is the foreground window. The test pipe handler only
 * reacts to WakeUp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValsaRix;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using DevComponents.DotNetBar.Rendering;
using System.Threading;

namespace ElvaNex
{
    public partial class FormMain : FormOPRibbon
    {
        #region PipeServer
        private void e_OPStaticPipeServer_MessageReceived(string p_message)
        {
            // Parsing and every handler share one try with an empty catch, so an exception drops
            // the rest of that message without any report, and steps already done are kept.
            try
            {
                OPInMessage opInMessage = new OPInMessage(p_message);
                Int64 windowhandle = Convert.ToInt64(opInMessage.pr_SendingWindow);
                // A zero handle leaves g_SendingWindow as it was, so a message without a sender
                // keeps the window from an earlier message.
                if (windowhandle != 0)
                {
                    g_SendingWindow = new IntPtr(windowhandle);
                }

                switch (opInMessage.Name)
                {
                    case "WakeUp":
                        // WakeUp only changes anything in standby; an already active form ignores
                        // it.
                        if (g_WorkingMode == "standby")
                        {
                            g_WorkingMode = "active";

                            this.ShowInTaskbar = true;
                            this.Show();
                        }
                        break;

                    case "AddLinks":
                        m_OfficeAddLink((Dictionary<int,IssueLink>)opInMessage.m_GetTable<IssueLink>("IssueLinks"));
                        break;

                    case "SendConfiguration":
                        // The configuration is sent before the handle message, so the other side
                        // gets them in that order.
                        OPConfiguration.m_SendConfiguration();

                        m_SendHandleOfAddToOP();
                        break;

                    case "AddLinksToNew":
                        m_OfficeAddLinkToNew((Dictionary<int, IssueLink>)opInMessage.m_GetTable<IssueLink>("IssueLinks"));
                        break;


                    case "AddLinkToLast":

                        m_OfficeAddLinkToLast((Dictionary<int, IssueLink>)opInMessage.m_GetTable<IssueLink>("IssueLinks"), Convert.ToInt32(opInMessage.m_GetField("IssueID")));
                        break;

                    // A sent-mail notice carries the same IssueLinks table as AddLinks and goes
                    // through the same handler.
                    case "SendedMail":
                        m_OfficeAddLink((Dictionary<int, IssueLink>)opInMessage.m_GetTable<IssueLink>("IssueLinks"));
                        break;

                    case "UpdateLink":

                        m_UpdateLink((IssueLink)opInMessage.m_GetStruct<IssueLink>("IssueLink"));
                        break;

                    case "NewOfficeDocument":
                        m_SendWaitingOfficeDocuments(opInMessage.m_GetField("DocumentName"));
                        break;

                    case "ShowLink":
                        // The form is brought forward first so the selected link is shown in a
                        // visible window.
                        m_ActivateMyself();
                        m_ShowLink(Convert.ToInt64(opInMessage.m_GetField("ElvaNexID")));
                        break;

                }
             }
            catch
            {
            }
        }

        private void m_ActivateMyself()
        {

            SwitchToThisWindow(this.Handle, true);

            g_TimerActivation = new System.Windows.Forms.Timer();
            g_TimerActivation.Interval = 100;
            g_TimerActivation.Tick += new EventHandler(e_TimerActivation_Tick);
            g_TimerActivation.Start();
        }

        private void e_TimerActivation_Tick(object sender, EventArgs e)
        {
            IntPtr l_ForegroundWindow = new IntPtr(GetForegroundWindow());
            // The interval doubles as a retry counter: starting at 100, each failed tick adds 1
            // and calls Activate again, so after ten retries (100 to 109) it reaches 110 and the
            // timer stops even if the form never got the foreground.
            if(l_ForegroundWindow != this.Handle && g_TimerActivation.Interval  < 110)
            {
                g_TimerActivation.Interval = g_TimerActivation.Interval + 1;
                this.Activate();
                return;
            }
            g_TimerActivation.Stop();
        }

        private void m_ShowLink(Int64 p_ElvaNexID)
        {
            // The filter is built by appending the numeric ID, e.g. 42 gives "Active = TRUE AND
            // ElvaNexID = 42".
            IssueLink lstr_IssueLink = (IssueLink)ValsaRix.OP_Data.SelectSingle<ValsaRix.IssueLink>("Active = TRUE AND ElvaNexID = " + Convert.ToString(p_ElvaNexID), ValsaRix.OP_Data.ConnOP_User);

            // An ID of 0 means no active link has this ElvaNexID.
            if (lstr_IssueLink.ID != 0)
            {
                m_ShowLink(lstr_IssueLink);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(OP_Data.GetText("Error", "IssueLinkNotFound"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private IssueLink m_ShowLink(IssueLink pstr_IssueLink)
        {
            m_SelectIssue(pstr_IssueLink.IssueID);

            // With no control registered for the link's issue type, only the issue is selected.
            if (glst_OPControlLinkList.ContainsKey(pstr_IssueLink.IssueTypeControlID))
            {
                glst_OPControlLinkList[pstr_IssueLink.IssueTypeControlID].m_SelectIssueLink(pstr_IssueLink.ID);
            }

            // Returns the same link it was given.
            return pstr_IssueLink;
        }

        private void e_OPTestPipeServer_MessageReceived(string p_message)
        {
            OPInMessage inMessage = null;
            try
            {
                inMessage = new OPInMessage(p_message);
            }
            catch
            {
                // A message that fails to parse is dropped; only parsing is guarded here, so an
                // exception while waking the form is not caught.
                return;
            }
            switch (inMessage.Name)
            {
                case "WakeUp":
                    if (g_WorkingMode == "standby")
                    {
                        g_WorkingMode = "active";

                        this.ShowInTaskbar = true;
                        this.Show();
                    }
                    break;
            }
            return;
        }

        public void m_SendLastLinkedIssue()
        {
            // The message carries only its name, with no fields.
            OPOutMessage outMessage = new OPOutMessage("LastLinkedIssue");
            outMessage.m_SendToOffice();
        }
        #endregion PipeServer
      
      
        #region Form-Methods

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Form-Methods
                

    }
}
