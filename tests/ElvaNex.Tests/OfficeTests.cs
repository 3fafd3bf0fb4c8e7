/*
 * Tests the Office side of the program end to end: the live main window from LiveMain, with Peer
 * playing an Office add-in on the program's own named-pipe client. Start brings a window up, then
 * lets Peer connect and waits until the server holds exactly that one pipe. Tests send add-in
 * messages through Peer.Send, drive AddToOP or keys on the window thread, and check three things:
 * the rows stored through OP_Data, the window's fields read by reflection, and the replies
 * Peer.Expect takes. Peer's received list and its ticking flag are static, shared by every test in
 * the process. Send clears that list, so a reply can only be expected after the Send that asks for
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValsaRix;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ElvaNex.Tests
{
    /// <summary>The support mail, new Office items, the Office add-in messages, import from Outlook.</summary>
    public class OfficeTests
    {
        /// <summary>
        /// The Office add-ins' end of the pipe in the test process: ValsaRix's own client (OPStaticPipeClient), connected
        /// to the server of the live main window. It is made on a thread of its own, outside the test runner's
        /// synchronization context, so that its workers report on the thread pool. An add-in's message loop ticks the
        /// client's connect timer; here that thread ticks it (a second message loop in this process makes Mono report X
        /// errors), and only once the window has started (Start): the server reports a connection to the window's thread,
        /// which LiveMain makes the one Mono reports to only then. What ElvaNex sends before it is connected is lost, as
        /// for an add-in, so Start waits for it.
        /// </summary>
        private static class Peer
        {
            /// <summary>
            /// Every message the client reports, in arrival order. All access happens under a lock
            /// on the list itself: the client's handler adds to it, Send clears it, and Expect
            /// removes from it and waits on it with Monitor.
            /// </summary>
            private static readonly List<OPInMessage> glst_Received = new List<OPInMessage>();
            /// <summary>
            /// Written by the test thread and read by Peer's own loop, hence volatile. It is false
            /// while LiveMain.Start runs, so no connect tick happens before the new window is
            /// ready.
            /// </summary>
            public static volatile bool g_Ticking;

            /// <summary>
            /// Runs once, on the first use of Peer. It returns only after the handler is wired and
            /// the client is started, so the first Send already has a client to go through.
            /// </summary>
            static Peer()
            {
                ManualResetEvent l_Ready = new ManualResetEvent(false);
                Thread l_Thread = new Thread(() =>
                {
                    // The handler is added before m_Start, so no message that arrives once the
                    // client runs is missed.
                    OPStaticPipeClient.MessageReceived += p =>
                    {
                        OPInMessage l_Message;
                        // A payload OPInMessage cannot parse is still recorded, built from the
                        // fixed text in the catch. The handler thus does not throw on the client's
                        // thread, and an Expect for any other name simply keeps waiting.
                        try { l_Message = new OPInMessage(p); }
                        catch (Exception) { l_Message = new OPInMessage("Garbled;"); }
                        // PulseAll wakes an Expect blocked in Monitor.Wait, so it rechecks at once
                        // rather than after its 200 ms wait.
                        lock (glst_Received) { glst_Received.Add(l_Message); Monitor.PulseAll(glst_Received); }
                    };
                    OPStaticPipeClient.m_Start();
                    // The client object and its tick handler are taken by reflection, because the
                    // loop below calls e_Timer_Tick itself instead of a timer doing so.
                    object l_Client = typeof(OPStaticPipeClient).GetField("g_NamedPipeClient", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    MethodInfo l_Tick = l_Client.GetType().GetMethod("e_Timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
                    // An add-in's listener ends with its process; the runner's unload of the test domain waits for it.
                    AppDomain.CurrentDomain.DomainUnload += (s, e) => l_Client.GetType().GetField("g_PipeClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(l_Client, null);
                    // Signalled before the loop, since the loop never ends.
                    l_Ready.Set();
                    while (true)
                    {
                        Thread.Sleep(200);
                        // While ticking is on, the client's tick runs about every 200 ms with a
                        // null sender. After Start turns ticking on, the connection therefore
                        // comes within a tick or so, and PipeCount reaches 1.
                        if (g_Ticking) l_Tick.Invoke(l_Client, new object[] { null, EventArgs.Empty });
                    }
                });
                // A background thread, so its endless loop does not hold the process open.
                l_Thread.IsBackground = true;
                l_Thread.Start();
                // Holds the static constructor, and so the first caller of Peer, until the thread
                // has signalled.
                l_Ready.WaitOne();
            }

            /// <summary>Sends as an add-in does; what came before is forgotten.</summary>
            public static void Send(OPOutMessage p_Message)
            {
                // Clearing first means Expect sees only what ElvaNex sends from here on. An
                // earlier reply of the same name cannot answer a later Expect.
                lock (glst_Received) glst_Received.Clear();
                p_Message.m_SendToElvaNex(false);
            }

            /// <summary>
            /// p_Value is used only when p_Field is given, so a message carries no field or exactly
            /// one.
            /// </summary>
            public static void Send(string p_Name, string p_Field = null, string p_Value = null)
            {
                OPOutMessage l_Message = new OPOutMessage(p_Name);
                if (p_Field != null) l_Message.m_AddField(p_Field, p_Value);
                Send(l_Message);
            }

            /// <summary>A message of that name ElvaNex sent (each is taken once).</summary>
            public static OPInMessage Expect(string p_Name)
            {
                // The deadline is fixed once, 20 seconds from the call, however many waits follow.
                DateTime l_End = DateTime.Now.AddSeconds(20);
                // The lock is held while waiting; Monitor.Wait releases it, so the handler can add
                // in the meantime.
                lock (glst_Received)
                {
                    while (true)
                    {
                        // Takes the oldest message of that name and leaves the others. For
                        // example, after First and Second arrive in one write, Expect("First")
                        // removes First and Second stays for the next Expect.
                        OPInMessage l_Message = glst_Received.FirstOrDefault(m => m.Name == p_Name);
                        if (l_Message != null) { glst_Received.Remove(l_Message); return l_Message; }
                        // The deadline is checked only after a search, so a message that arrived
                        // during the last wait is still taken.
                        if (DateTime.Now > l_End) throw new TimeoutException("no " + p_Name + " from ElvaNex");
                        Monitor.Wait(glst_Received, 200);
                    }
                }
            }

            /// <summary>
            /// Reads the table under the same name, IssueLinks, that LinksMessage writes. It
            /// returns its values so callers can count the links or read their IssueID, Name or
            /// ElvaNexID.
            /// </summary>
            public static List<IssueLink> Links(OPInMessage p_Message)
            {
                return ((Dictionary<int, IssueLink>)p_Message.m_GetTable<IssueLink>("IssueLinks")).Values.ToList();
            }
        }

        /// <summary>The program started as its user does (LiveMain), with the add-ins' pipe.</summary>
        private static LiveMain Start(string p_Home = null)
        {
            // Ticking stops before the window starts and resumes after LiveMain.Start has
            // returned. Only then does the new window's thread receive the server's connect
            // report.
            Peer.g_Ticking = false;
            LiveMain l_Live = LiveMain.Start(p_Home);
            Peer.g_Ticking = true;
            // LiveMain.Start closed the earlier window's pipes, so a count of 1 is Peer's own
            // connection. Until fails the test if it is not reached in about 20 seconds.
            Until(() => PipeCount() == 1);
            return l_Live;
        }

        /// <summary>
        /// Only active links of that issue, ordered by ID, so the name sequences asserted below
        /// follow the order in which the links were stored.
        /// </summary>
        private static List<IssueLink> Links(int p_IssueID)
        {
            return ((Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("Active = TRUE AND IssueID = " + p_IssueID, OP_Data.ConnOP_User)).Values.OrderBy(k => k.ID).ToList();
        }

        /// <summary>
        /// Writes each file under the test's home with its own name as content, then keys the
        /// metadata 0, 1, 2 by position. For example, ("report.txt", "plan.txt") becomes {0:
        /// report.txt, 1: plan.txt}.
        /// </summary>
        private static Dictionary<int, IssueLink> FileLinks(string p_Home, params string[] p_Names)
        {
            Dictionary<int, IssueLink> l_Links = new Dictionary<int, IssueLink>();
            foreach (string l_Name in p_Names)
            {
                string l_File = Path.Combine(p_Home, l_Name);
                File.WriteAllText(l_File, l_Name);
                l_Links.Add(l_Links.Count, ValsaRix.ValsaRix.m_GetMetaDataOfFile(l_File));
            }
            return l_Links;
        }

        private static OPOutMessage LinksMessage(string p_Name, Dictionary<int, IssueLink> p_Links)
        {
            OPOutMessage l_Message = new OPOutMessage(p_Name);
            l_Message.m_AddTable<IssueLink>("IssueLinks", p_Links);
            return l_Message;
        }

        /// <summary>A new issue made as its user makes one (Ctrl+N); its ID.</summary>
        private static int NewIssue(LiveMain p_Live)
        {
            // Goes through the window's KeyDown as a user's Ctrl+N would. The ID is then read from
            // gstr_Issue, the issue the window shows.
            p_Live.Key(Keys.Control | Keys.N);
            return p_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
        }

        private static void Until(Func<bool> p_Done)
        {
            // At most 400 checks 50 ms apart, about 20 seconds.
            for (int i = 0; i < 400 && !p_Done(); i++) Thread.Sleep(50);
            // One last check after the loop, so a condition met at the end passes and a timeout
            // fails as an assertion.
            Assert.True(p_Done());
        }

        /// <summary>Clicks an item (ribbon, bar, menu) as its user does: through the item its host shows.</summary>
        private static void Click(object p_Item)
        {
            ((ToolStripItem)LiveMain.Field(p_Item, "g_StripItem")).PerformClick();
        }

        private static AddToOP AddToOp(LiveMain p_Live) { return p_Live.Field<AddToOP>("c_AddToOp"); }

        /// <summary>Waits until Office's links show in AddToOP, then chooses in it as its user does (on its thread).</summary>
        private static void InAddToOp(LiveMain p_Live, Action<AddToOP, UserControlIssueSelection> p_Choice)
        {
            AddToOP l_AddToOp = AddToOp(p_Live);
            // AddToOP counts as ready only when it is visible and its Cancel button is enabled.
            // Both are read on the window thread.
            Until(() => p_Live.Do(f => l_AddToOp.Visible && ((Button)LiveMain.Field(l_AddToOp, "c_buttonXCancel")).Enabled));
            // The choice runs inside Do, on the window thread, with AddToOP and its issue
            // selection control.
            p_Live.Do(f => p_Choice(l_AddToOp, (UserControlIssueSelection)LiveMain.Field(l_AddToOp, "c_userControlIssueSelection")));
        }

        /// <summary>
        /// Called from choices that already run on the window thread.
        /// </summary>
        private static void Press(AddToOP p_AddToOp, string p_Button) { ((Button)LiveMain.Field(p_AddToOp, p_Button)).PerformClick(); }

        [Fact]
        public void SendConfiguration_is_answered_with_the_configuration_and_the_handle_of_AddToOP()
        {
            // Language EN is what the test databases hold.
            using (LiveMain l_Live = Start())
            {
                Peer.Send("SendConfiguration");
                Assert.Equal("EN", Peer.Expect("Configuration").m_GetField("Language"));
                // The handle is read on the window thread, where AddToOP was made.
                long l_Handle = l_Live.Do(f => ((Form)LiveMain.Field(f, "c_AddToOp")).Handle.ToInt64());
                // The second reply carries the window that sent it, which must be AddToOP.
                Assert.Equal(l_Handle, Convert.ToInt64(Peer.Expect("HandleOfAddToOP").pr_SendingWindow));
            }
        }

        [Fact]
        public void AddLinks_show_both_files_in_AddToOP_and_OK_files_them_to_the_issue_chosen_there()
        {
            using (LiveMain l_Live = Start())
            {
                // Two issues are made: the second one is shown, the first is chosen in AddToOP.
                // This way the assertions tell filing to the chosen issue apart from filing to the
                // shown one.
                int l_Chosen = NewIssue(l_Live);
                int l_Shown = NewIssue(l_Live);
                Peer.Send(LinksMessage("AddLinks", FileLinks(l_Live.Home, "report.txt", "plan.txt")));
                InAddToOp(l_Live, (a, s) => { s.m_SelectIssue(l_Chosen); Press(a, "c_buttonXOK"); });
                Assert.Equal(new[] { "report.txt", "plan.txt" }, Links(l_Chosen).Select(k => k.Name));
                Assert.Empty(Links(l_Shown));
                // One LinkDone comes back for both files, each link naming the chosen issue.
                Assert.Equal(new[] { l_Chosen, l_Chosen }, Peer.Links(Peer.Expect("LinkDone")).Select(k => k.IssueID));
                // Not pinned, AddToOP hides after OK; the pinned test below checks the opposite.
                Assert.False(l_Live.Do(f => AddToOp(l_Live).Visible));
            }
        }

        [Fact]
        public void In_AddToOP_Last_files_to_the_latest_issue_New_to_a_new_one_Cancel_nowhere_and_search_finds_the_issue()
        {
            using (LiveMain l_Live = Start())
            {
                int l_Shown = NewIssue(l_Live);
                Peer.Send(LinksMessage("AddLinks", FileLinks(l_Live.Home, "Beta offer.txt")));
                // New: the issue is made in the chosen folder and named in AddToOP; the name is kept (Enter).
                InAddToOp(l_Live, (a, s) => { Press(a, "c_buttonXNew"); LiveMain.Call(LiveMain.Field(s, "c_advTreeIssues"), "m_EndEdit", true); });
                // The name is unique in the fresh databases, so SelectSingle finds the issue New
                // made.
                Issue l_New = (Issue)OP_Data.SelectSingle<Issue>("Name = 'Beta offer.txt'", OP_Data.ConnOP_User);
                Assert.NotEqual(l_Shown, l_New.ID);
                Assert.Equal("Beta offer.txt", Links(l_New.ID).Single().Name);
                Assert.False(l_Live.Do(f => AddToOp(l_Live).Visible));

                Peer.Send(LinksMessage("AddLinks", FileLinks(l_Live.Home, "last.txt")));
                // The Last handler gets the first sub-item of the Last button as its sender. The
                // file goes to the issue made just before, the latest one.
                InAddToOp(l_Live, (a, s) => LiveMain.Call(a, "e_buttonXLast_Click", ((DevComponents.DotNetBar.ButtonX)LiveMain.Field(a, "c_buttonXLast")).SubItems[0], EventArgs.Empty));
                Assert.Equal(new[] { "Beta offer.txt", "last.txt" }, Links(l_New.ID).Select(k => k.Name));

                Outlook.MailItem l_Mail = (Outlook.MailItem)OPOutlookTools.pr_Application.CreateItem(Outlook.OlItemType.olMailItem);
                l_Mail.Subject = "Sent today";
                // A mail made in Outlook and reported as sent, with its metadata as the one link.
                Peer.Send(LinksMessage("SendedMail", new Dictionary<int, IssueLink> { { 0, OPOutlookTools.m_MetaDataOfItem(l_Mail, false, "") } }));
                InAddToOp(l_Live, (a, s) => Press(a, "c_buttonXCancel"));
                Assert.False(l_Live.Do(f => AddToOp(l_Live).Visible));
                // After Cancel no link of that name is stored.
                Assert.Empty(((Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("Name = 'Sent today'", OP_Data.ConnOP_User)));

                Peer.Send(LinksMessage("AddLinks", FileLinks(l_Live.Home, "found.txt")));
                InAddToOp(l_Live, (a, s) =>
                {
                    ((DevComponents.DotNetBar.TextBoxItem)LiveMain.Field(s, "c_textBoxItemSearch")).Text = "Beta";
                    // The search runs from the issue selection control's own search button.
                    Click(LiveMain.Field(s, "c_buttonItemSearchStart"));
                });
                // The results tree is taken on the window thread. Its issue nodes are named Issue
                // plus the ID, as the lookup below matches.
                DevComponents.AdvTree.AdvTree l_Results = l_Live.Do(f => (DevComponents.AdvTree.AdvTree)LiveMain.Field(LiveMain.Field(AddToOp(l_Live), "c_userControlSearchResult"), "c_advTreeSearch"));
                // Re-reads the tree on each call, since results arrive after the search starts and
                // Until polls this.
                Func<DevComponents.AdvTree.Node> l_Found = () => l_Live.Do(f => Nodes(l_Results.Nodes).FirstOrDefault(n => n.Name == "Issue" + l_New.ID));
                Until(() => l_Found() != null);
                // Selecting and pressing OK happen in one Do, so nothing runs on the window thread
                // between them.
                l_Live.Do(f => { l_Results.SelectedNode = l_Found(); Press(AddToOp(l_Live), "c_buttonXOK"); });
                Assert.Equal(new[] { "Beta offer.txt", "last.txt", "found.txt" }, Links(l_New.ID).Select(k => k.Name));
            }
        }

        /// <summary>
        /// Walks the whole tree depth first: each node is yielded before its children, and lazily,
        /// so it must run where the tree may be read.
        /// </summary>
        private static IEnumerable<DevComponents.AdvTree.Node> Nodes(DevComponents.AdvTree.NodeCollection p_Nodes)
        {
            foreach (DevComponents.AdvTree.Node l_Node in p_Nodes)
            {
                yield return l_Node;
                foreach (DevComponents.AdvTree.Node l_Sub in Nodes(l_Node.Nodes)) yield return l_Sub;
            }
        }

        [Fact]
        public void A_pinned_AddToOP_stays_after_filing_and_shows_at_the_next_start_whose_window_the_add_ins_then_reach()
        {
            string l_Home;
            using (LiveMain l_Live = Start())
            {
                l_Home = l_Live.Home;
                int l_Issue = NewIssue(l_Live);
                Peer.Send(LinksMessage("AddLinks", FileLinks(l_Live.Home, "pinned.txt")));
                // Pin is clicked before OK, so the filing happens with AddToOP pinned.
                InAddToOp(l_Live, (a, s) => { Click(LiveMain.Field(s, "c_buttonItemPin")); s.m_SelectIssue(l_Issue); Press(a, "c_buttonXOK"); });
                bool l_Found;
                // The pin is stored as a user setting, which the next start on the same databases
                // reads.
                Assert.Equal("True", ValsaRix.ValsaRix.GetUserSetting("AddToOP", "Pin", out l_Found));
                Assert.Equal("pinned.txt", Links(l_Issue).Single().Name);
                Assert.True(l_Live.Do(f => AddToOp(l_Live).Visible));
            }
            // The same home, so this start sees the setting and the issue stored above.
            using (LiveMain l_Live = Start(l_Home))
            {
                // AddToOP is already showing after the start, with no Office message.
                Assert.True(l_Live.Do(f => AddToOp(l_Live).Visible));
                Peer.Send("SendConfiguration");
                Assert.Equal(l_Live.Do(f => AddToOp(l_Live).Handle.ToInt64()), Convert.ToInt64(Peer.Expect("HandleOfAddToOP").pr_SendingWindow));
                // A second, raw pipe also gets the handle reply, so more than one add-in reaches
                // the restarted window.
                Assert.Contains("HandleOfAddToOP;", OtherAddIn(new OPOutMessage("SendConfiguration").m_Serialize(), "HandleOfAddToOP;"));
            }
        }

        /// <summary>
        /// Another add-in (Word besides Outlook, say) on a pipe of its own: sends one message and returns what ElvaNex
        /// sends until the reply named.
        /// </summary>
        private static string OtherAddIn(string p_Message, string p_Reply)
        {
            // The pipe name is built the same way the server builds it, from the user name.
            using (System.IO.Pipes.NamedPipeClientStream l_Pipe = new System.IO.Pipes.NamedPipeClientStream(".", "ElvaNexPipe" + OPConfiguration.pr_UserName, System.IO.Pipes.PipeDirection.InOut))
            {
                // Connect throws a TimeoutException after 5 seconds without a server.
                l_Pipe.Connect(5000);
                byte[] l_Out = System.Text.Encoding.UTF8.GetBytes(p_Message);
                l_Pipe.Write(l_Out, 0, l_Out.Length);
                // Filled by the reader thread and returned after the Join. If the reply never
                // comes, what was read so far is returned.
                string l_In = "";
                Thread l_Reader = new Thread(() =>
                {
                    byte[] l_Buffer = new byte[4096];
                    int l_Count;
                    // The reply is searched in all text read so far, so a reply split over two
                    // reads is still found. The loop also ends when Read returns 0 because the
                    // server closed the pipe.
                    try { while (!l_In.Contains(p_Reply) && (l_Count = l_Pipe.Read(l_Buffer, 0, l_Buffer.Length)) > 0) l_In += System.Text.Encoding.UTF8.GetString(l_Buffer, 0, l_Count); }
                    catch (Exception) { }
                });
                // A background reader cannot hold the process if it is still blocked in Read after
                // the Join's limit.
                l_Reader.IsBackground = true;
                l_Reader.Start();
                // Waits at most 20 seconds. The using then disposes the pipe; a Read still pending
                // fails, and the catch swallows that.
                l_Reader.Join(20000);
                return l_In;
            }
        }

        /// <summary>The add-ins' pipes the server keeps.</summary>
        private static int PipeCount()
        {
            // Read by reflection from the server's dictionary of pipes, one entry per connected
            // client as the tests below count them.
            return ((System.Collections.IDictionary)typeof(OPStaticPipeServer).GetField("glst_PipeStreams", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;
        }

        [Fact]
        public void Messages_in_one_write_or_sent_at_once_arrive_whole_both_ways_and_an_add_in_that_leaves_is_dropped()
        {
            using (LiveMain l_Live = Start())
            {
                Peer.Send("SendConfiguration");
                Peer.Expect("HandleOfAddToOP");
                // Both messages go out in one string and so in one write; two separate Expects
                // show they are split on arrival.
                l_Live.Do(f => OPStaticPipeServer.m_SendMessage(new OPOutMessage("First").m_Serialize() + new OPOutMessage("Second").m_Serialize()));
                Peer.Expect("First");
                Peer.Expect("Second");

                Dictionary<int, IssueLink> l_Links = FileLinks(l_Live.Home, "a.txt", "b.txt", "c.txt", "d.txt");
                // Twenty messages of four links each are sent back to back. Each must arrive with
                // exactly 4 links, so none was merged with or cut from another.
                l_Live.Do(f => { for (int i = 0; i < 20; i++) LinksMessage("Burst", l_Links).m_SendToOffice(); });
                for (int i = 0; i < 20; i++) Assert.Equal(4, Peer.Links(Peer.Expect("Burst")).Count);
                // The add-in's sends at once reach ElvaNex whole too.
                int l_Issue = NewIssue(l_Live);
                // Sent directly rather than through Peer.Send, back to back, so the received list
                // stays as it is.
                for (int i = 0; i < 20; i++)
                {
                    OPOutMessage l_Message = LinksMessage("AddLinkToLast", FileLinks(l_Live.Home, "burst" + i + ".txt"));
                    l_Message.m_AddField("IssueID", Convert.ToString(l_Issue));
                    l_Message.m_SendToElvaNex(false);
                }
                // Each message adds one link, so 20 links mean every message arrived whole.
                Until(() => Links(l_Issue).Count == 20);

                int l_Pipes = PipeCount();
                using (System.IO.Pipes.NamedPipeClientStream l_Leaving = new System.IO.Pipes.NamedPipeClientStream(".", "ElvaNexPipe" + OPConfiguration.pr_UserName))
                {
                    l_Leaving.Connect(5000);
                    // A plain client connecting adds one pipe to the server's count.
                    Until(() => PipeCount() == l_Pipes + 1);
                }
                // Once that client disposes its end, the server drops its pipe and the count
                // returns to what it was.
                Until(() => PipeCount() == l_Pipes);
            }
        }

        [Fact]
        public void When_the_pipe_cannot_be_made_the_program_goes_on_without_starting_server_after_server()
        {
            using (LiveMain l_Live = Start())
            {
                // g_LastServerNumber increases with each server started; unchanged after a second,
                // it shows no server is started again and again.
                FieldInfo l_Number = typeof(OPStaticPipeServer).GetField("g_LastServerNumber", BindingFlags.NonPublic | BindingFlags.Static);
                string l_User = OPConfiguration.pr_UserName;
                try
                {
                    // A socket path has 108 characters at most; a long user name (or temporary folder) makes it longer.
                    l_Live.Do(f => { OPConfiguration.pr_UserName = new string('x', 120); LiveMain.ClosePipes(); OPStaticPipeServer.m_Start(); });
                    int l_Started = (int)l_Number.GetValue(null);
                    Thread.Sleep(1000);
                    Assert.Equal(l_Started, (int)l_Number.GetValue(null));
                    Assert.Equal(0, PipeCount());
                }
                finally
                {
                    // pr_UserName is static and names the pipe for later code, so it is restored
                    // whatever the asserts do.
                    OPConfiguration.pr_UserName = l_User;
                }
            }
        }

        [Fact]
        public void AddLinksToNew_make_an_issue_holding_the_links_and_AddLinkToLast_files_to_the_issue_named_unless_it_is_gone()
        {
            using (LiveMain l_Live = Start())
            {
                int l_Older = NewIssue(l_Live);
                Issue l_OlderRow = (Issue)OP_Data.SelectSingle<Issue>(l_Older, OP_Data.ConnOP_User);
                // Dated an hour back, so that the later issue is clearly the latest changed when
                // recent issues are rebuilt below.
                l_OlderRow.ModificationTime = DateTime.Now.AddHours(-1);
                OP_Data.Update("Issue", l_OlderRow, OP_Data.ConnOP_User);
                int l_Last = NewIssue(l_Live);
                Peer.Send(LinksMessage("AddLinksToNew", FileLinks(l_Live.Home, "one.txt", "two.txt")));
                // The names are sorted before comparing, since only which links came back is
                // checked, not their order.
                Assert.Equal(new[] { "one.txt", "two.txt" }, Peer.Links(Peer.Expect("LinkDone")).Select(k => k.Name).OrderBy(k => k));
                // The issue that AddLinksToNew made becomes the shown one.
                int l_New = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                Assert.NotEqual(l_Last, l_New);
                Assert.Equal(new[] { "one.txt", "two.txt" }, Links(l_New).Select(k => k.Name));

                OPOutMessage l_Message = LinksMessage("AddLinkToLast", FileLinks(l_Live.Home, "three.txt"));
                l_Message.m_AddField("IssueID", Convert.ToString(l_Last));
                Peer.Send(l_Message);
                Assert.Equal(l_Last, Peer.Links(Peer.Expect("LinkDone")).Single().IssueID);
                Assert.Equal("three.txt", Links(l_Last).Single().Name);

                // Ctrl+Delete deletes the shown issue, the one made by AddLinksToNew, which the
                // next call then names.
                l_Live.Key(Keys.Control | Keys.Delete);
                // Call picks the method by name and by its two arguments: the links and the gone
                // issue's ID.
                l_Live.Call("m_OfficeAddLinkToLast", FileLinks(l_Live.Home, "four.txt"), l_New);
                Assert.Empty(((Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("Name = 'four.txt'", OP_Data.ConnOP_User)));
                // The delete made the list of recent issues anew from the stored ones: the latest changed first.
                Assert.Equal(new[] { l_Last, l_Older }, l_Live.Do(f => OPConfiguration.pr_LastLinkedIssues.Cast<string>().Select(s => Convert.ToInt32(s.Split('\t')[0])).ToArray()));
            }
        }

        /// <summary>The shown issue's links of one kind (enumLinkType), as stored.</summary>
        private static IssueLink Linked(LiveMain p_Live, enumLinkType p_Type)
        {
            // Single requires exactly one link of that type, so each test makes at most one item
            // of a kind.
            return Links(p_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID)).Single(k => k.LinkType == (int)p_Type);
        }

        /// <summary>The link list of the shown issue that holds this link.</summary>
        private static OPControlLinkList LinkList(LiveMain p_Live, IssueLink p_Link)
        {
            // Link lists are keyed by IssueTypeControlID, which each stored link carries.
            return p_Live.Do(f => ((Dictionary<int, OPControlLinkList>)LiveMain.Field(f, "glst_OPControlLinkList"))[p_Link.IssueTypeControlID]);
        }

        [Fact]
        public void New_mail_task_appointment_and_contact_are_made_in_Outlook_for_the_shown_issue_and_linked_to_it()
        {
            using (LiveMain l_Live = Start())
            {
                int l_Issue = NewIssue(l_Live);
                // Renamed just before: the items take the new name.
                l_Live.Do(f => ((TextBox)LiveMain.Field(f, "c_textBoxXIssueName")).Text = "Roof offer");
                // Four shortcuts, each making an Outlook item for the shown issue, and one link
                // apiece.
                foreach (Keys l_Key in new[] { Keys.M, Keys.T, Keys.A, Keys.C }) l_Live.Key(Keys.Control | Keys.Shift | l_Key);
                Assert.Equal(new[] { 0, 1, 2, 4 }, Links(l_Issue).Select(k => k.LinkType).OrderBy(k => k));
                // Every link gets a nonzero ElvaNexID, the value the item carries back as a user
                // property.
                Assert.All(Links(l_Issue), k => Assert.NotEqual(0L, k.ElvaNexID));
                // One LinkDone per item, each with one link naming the shown issue.
                for (int i = 0; i < 4; i++) Assert.Equal(l_Issue, Peer.Links(Peer.Expect("LinkDone")).Single().IssueID);
                // The contact is made last, so it is the item the active inspector shows.
                Outlook.ContactItem l_Shown = (Outlook.ContactItem)OPOutlookTools.pr_Application.ActiveInspector().CurrentItem;
                Assert.Equal("Roof offer", l_Shown.Subject);
                Assert.Equal(Convert.ToString(Linked(l_Live, enumLinkType.Contact).ElvaNexID), l_Shown.UserProperties["ElvaNexID"].Value);
            }
        }

        [Fact]
        public void New_Word_Excel_and_PowerPoint_documents_that_Office_reports_are_linked_to_the_issue_waiting_for_them()
        {
            using (LiveMain l_Live = Start())
            {
                int l_Issue = NewIssue(l_Live);
                // Three documents are set to wait for this issue. Another issue is then made and
                // shown, so the links below go to the waiting issue and not to the shown one.
                foreach (Keys l_Key in new[] { Keys.W, Keys.E, Keys.P }) l_Live.Key(Keys.Control | Keys.Shift | l_Key);
                NewIssue(l_Live);
                foreach (string l_Name in new[] { "Offer.docx", "Calc.xlsx", "Slides.pptx" })
                {
                    File.WriteAllText(Path.Combine(l_Live.Home, l_Name), l_Name);
                    // Office reports the document by its full path.
                    Peer.Send("NewOfficeDocument", "DocumentName", Path.Combine(l_Live.Home, l_Name));
                    Assert.Equal(l_Issue, Peer.Links(Peer.Expect("LinkDone")).Single().IssueID);
                }
                Assert.Equal(new[] { "Offer.docx", "Calc.xlsx", "Slides.pptx" }, Links(l_Issue).Select(k => k.Name));
                // A document nobody waits for any more is not linked.
                File.WriteAllText(Path.Combine(l_Live.Home, "Stray.docx"), "");
                // Called directly with a path no issue waits for.
                l_Live.Call("m_SendWaitingOfficeDocuments", Path.Combine(l_Live.Home, "Stray.docx"));
                Assert.Empty(((Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("Name = 'Stray.docx'", OP_Data.ConnOP_User)));
            }
        }

        [Fact]
        public void UpdateLink_gives_the_linked_task_what_Outlook_changed()
        {
            using (LiveMain l_Live = Start())
            {
                NewIssue(l_Live);
                l_Live.Key(Keys.Control | Keys.Shift | Keys.T);
                IssueLink l_Task = Linked(l_Live, enumLinkType.Task);
                Outlook.TaskItem l_Changed = (Outlook.TaskItem)OPOutlookTools.pr_Application.CreateItem(Outlook.OlItemType.olTaskItem);
                l_Changed.Subject = "Call supplier";
                l_Changed.Status = Outlook.OlTaskStatus.olTaskComplete;
                // The ElvaNexID property ties this changed task to the stored task link.
                l_Changed.UserProperties.Add("ElvaNexID", Outlook.OlUserPropertyType.olText).Value = Convert.ToString(l_Task.ElvaNexID);
                OPOutMessage l_Message = new OPOutMessage("UpdateLink");
                // The whole changed item is sent as one IssueLink struct.
                l_Message.m_AddStruct<IssueLink>("IssueLink", OPOutlookTools.m_MetaDataOfItem(l_Changed, false, ""));
                Peer.Send(l_Message);
                // Waits until the stored Status becomes 2, which marks the update as applied.
                Until(() => Linked(l_Live, enumLinkType.Task).Status == 2);
                IssueLink l_Updated = Linked(l_Live, enumLinkType.Task);
                // Same row, same issue and the new name: the link was updated, not added again.
                Assert.Equal(new object[] { l_Task.ID, l_Task.IssueID, "Call supplier" }, new object[] { l_Updated.ID, l_Updated.IssueID, l_Updated.Name });
            }
        }

        [Fact]
        public void ShowLink_shows_the_issue_with_the_link_selected_and_tells_when_no_link_has_that_ElvaNexID()
        {
            using (LiveMain l_Live = Start())
            {
                int l_Issue = NewIssue(l_Live);
                l_Live.Key(Keys.Control | Keys.Shift | Keys.T);
                IssueLink l_Task = Linked(l_Live, enumLinkType.Task);
                NewIssue(l_Live);
                Peer.Send("ShowLink", "ElvaNexID", Convert.ToString(l_Task.ElvaNexID));
                // ShowLink switches the window from the newer issue to the one holding the task.
                Until(() => l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID) == l_Issue);
                // m_GetSelectedLinks is read from the link list that holds the task.
                Assert.Equal(l_Task.ID, l_Live.Do(f => ((List<IssueLink>)LiveMain.Call(LinkList(l_Live, l_Task), "m_GetSelectedLinks")).Single().ID));

                // An ElvaNexID of 42 matches no link, and a message box opens. It is closed on its
                // own thread through Invoke.
                Form l_Box = l_Live.Opens(f => Peer.Send("ShowLink", "ElvaNexID", "42"));
                l_Box.Invoke((Action)l_Box.Close);
                // The shown issue stays as it was.
                Assert.Equal(l_Issue, l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID));
            }
        }

        [Fact]
        public void WakeUp_shows_the_main_window_again_in_standby()
        {
            using (LiveMain l_Live = Start())
            {
                FieldInfo l_Mode = typeof(FormMain).GetField("g_WorkingMode", BindingFlags.NonPublic | BindingFlags.Instance);
                // Standby is set and the window hidden on its thread, the state WakeUp has to
                // leave.
                l_Live.Do(f => { l_Mode.SetValue(f, "standby"); f.Hide(); });
                Peer.Send("WakeUp");
                Until(() => l_Live.Do(f => f.Visible));
                // WakeUp also puts the mode back to active.
                Assert.Equal("active", l_Live.Do(f => l_Mode.GetValue(f)));
            }
        }

        [Fact]
        public void Outlook_links_are_opened_sent_and_their_attachments_extracted_through_Office()
        {
            using (LiveMain l_Live = Start())
            {
                NewIssue(l_Live);
                l_Live.Key(Keys.Control | Keys.Shift | Keys.T);
                l_Live.Key(Keys.Control | Keys.Shift | Keys.M);
                IssueLink l_Task = Linked(l_Live, enumLinkType.Task);
                IssueLink l_Mail = Linked(l_Live, enumLinkType.Mail);
                OPControlLinkList l_List = LinkList(l_Live, l_Task);
                // Peer.Send clears the received list, so WakeUp goes first, before the actions
                // whose replies are expected below.
                Peer.Send("WakeUp");
                l_Live.Do(f =>
                {
                    // The task's node is found by the IssueLink in its Tag, at any depth.
                    DevComponents.AdvTree.Node l_Node = Nodes(((DevComponents.AdvTree.AdvTree)LiveMain.Field(l_List, "c_treeLinkList")).Nodes).First(n => n.Tag is IssueLink && ((IssueLink)n.Tag).ID == l_Task.ID);
                    // The handlers are called as the tree and context menu would call them; each
                    // sends one message to Office.
                    LiveMain.Call(l_List, "e_treeLinkList_NodeDoubleClick", l_Node, EventArgs.Empty);
                    l_List.m_SelectIssueLink(l_Mail.ID);
                    LiveMain.Call(l_List, "e_ContextMenuSendTo_Click", null, EventArgs.Empty);
                    LiveMain.Call(l_List, "e_ContextMenuExtract_Click", null, EventArgs.Empty);
                });
                // The double click on the task sends OpenItems with just that link.
                Assert.Equal(l_Task.ElvaNexID, Peer.Links(Peer.Expect("OpenItems")).Single().ElvaNexID);
                // Send to and extract act on the selected link, the mail.
                Assert.Equal(l_Mail.ElvaNexID, Peer.Links(Peer.Expect("SendTo")).Single().ElvaNexID);
                Assert.Equal(l_Mail.ElvaNexID, Peer.Links(Peer.Expect("ExtractAttachements")).Single().ElvaNexID);
            }
        }

        [Fact]
        public void The_support_mail_is_shown_by_Outlook()
        {
            using (LiveMain l_Live = Start())
            {
                // Clicked through the item the ribbon host shows, as a user clicks it.
                l_Live.Click("c_buttonItemSupport");
                Outlook.MailItem l_Mail = (Outlook.MailItem)OPOutlookTools.pr_Application.ActiveInspector().CurrentItem;
                Assert.Equal("support@product-support.example", l_Mail.To);
                // The subject ends with the program's version, read on the window thread.
                Assert.EndsWith("Version " + l_Live.Do(f => Application.ProductVersion), l_Mail.Subject);
            }
        }

        [Fact]
        public void Import_from_Outlook_makes_a_folder_of_a_folder_with_subfolders_and_an_issue_holding_the_items_of_each_folder()
        {
            using (LiveMain l_Live = Start())
            {
                // The store RunTests put under HOME before the run: Outlook/Mailbox/Customers/Miller holds a task and a mail.
                Outlook.MAPIFolder l_Mailbox = OPOutlookTools.pr_Application.Session.Folders.Single(k => k.Name == "Mailbox");
                // The Mailbox's single subfolder, Customers, and its single subfolder, Miller.
                Outlook.MAPIFolder l_Miller = l_Mailbox.Folders.Single().Folders.Single();
                // Ctrl+Shift+N makes a folder; the highest active folder ID is taken as that new
                // folder.
                l_Live.Key(Keys.Control | Keys.Shift | Keys.N);
                int l_Target = ((Dictionary<int, Folder>)OP_Data.Select<Folder>("Active = TRUE", OP_Data.ConnOP_User)).Keys.Max();

                // The import dialog opens from the ribbon item. Its OK inside the next Opens then
                // opens the issue selection dialog.
                Form l_Import = l_Live.Opens(f => Click(LiveMain.Field(f, "c_buttonItemImportOutlook")));
                Form l_Select = l_Live.Opens(f =>
                {
                    TreeView l_Source = (TreeView)LiveMain.Field(l_Import, "c_treeViewSource");
                    // The source node is matched by its Tag being the same folder object.
                    TreeNode l_Node = l_Source.Nodes.Cast<TreeNode>().Single(n => n.Tag == l_Mailbox);
                    l_Node.Expand();
                    l_Source.SelectedNode = l_Node.Nodes.Cast<TreeNode>().Single(n => n.Text == "Customers");
                    ((Button)LiveMain.Field(l_Import, "c_buttonXOK")).PerformClick();
                });
                l_Live.Do(f =>
                {
                    ((UserControlIssueSelection)LiveMain.Field(l_Select, "c_userControlIssueSelection")).m_SelectFolder(l_Target);
                    ((Button)LiveMain.Field(l_Select, "c_buttonXOK")).PerformClick();
                });
                // The import dialog is disposed once the import has finished.
                Until(() => l_Live.Do(f => l_Import.IsDisposed));

                // Customers becomes a folder inside the target, and Miller an issue inside
                // Customers.
                Folder l_Customers = (Folder)OP_Data.SelectSingle<Folder>("FolderName = 'Customers' AND FolderID = " + l_Target, OP_Data.ConnOP_User);
                Issue l_Issue = (Issue)OP_Data.SelectSingle<Issue>("Name = 'Miller' AND FolderID = " + l_Customers.ID, OP_Data.ConnOP_User);
                Assert.NotEqual(0, l_Customers.ID);
                Assert.Equal(new[] { "Call Miller", "Offer" }, Links(l_Issue.ID).Select(k => k.Name));
                // A link keeps the Outlook folder it came from as FolderID.
                Assert.Equal(l_Miller.EntryID, Links(l_Issue.ID).First().FolderID);
                // The open task is in the task bar at once.
                ListView l_Tasks = (ListView)LiveMain.Field(l_Live.Field<UserControlTaskBar>("c_userControlTaskBar"), "c_opListViewTaskBar");
                // The task bar's items are read on the window thread.
                Assert.Equal(new[] { "Call Miller" }, l_Live.Do(f => l_Tasks.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                // The window that was in front before can be used again (only hidden, the dialog left it disabled under Mono).
                Assert.True(l_Live.Do(f => Application.OpenForms.OfType<FormActivate>().Single().Enabled));
            }
        }
    }
}
