/*
 * Drives a live main window through its private handlers and fields to test the search features.
 * The helpers create folders, issues and linked files through the data layer and the selection
 * tree. They fill in and start the search window, then poll until the main window's c_FormSearch
 * field is null again. Results are read back by walking the result tree. Its node names join a
 * kind prefix ("Issue", "Link", "Content", "Folder") with a record ID, which is what the
 * assertions compare. The stored search history is read straight from the user database.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>Search: in all, in a folder, in an issue, the quick search, the result panel.</summary>
    public class SearchTests
    {
        [Fact]
        public void Search_in_all_lists_an_issue_a_link_and_the_text_of_a_linked_file_each_selectable()
        {
            // Each test works inside one LiveMain, which is disposed at the end of its using
            // block.
            using (LiveMain l = LiveMain.Start())
            {
                // A parent of 0 puts the folder at the root, so Roof repair sits inside Attic
                // while Garden stays at the root.
                int l_Attic = m_Folder(l, "Attic", 0);
                int l_Roof = m_Issue(l, "Roof repair", l_Attic);
                int l_Garden = m_Issue(l, "Garden", 0);
                // Three links on the same issue: the plan matches by its file name, and the offer
                // matches only by its text.
                int l_Plan = m_Link(l, l_Roof, "roof-plan.txt", "plan");
                int l_Offer = m_Link(l, l_Roof, "offer.txt", "The roofer comes on Monday.");
                // data.bin holds the pattern followed by zero bytes; the assertion below expects
                // no content hit for it.
                int l_Binary = m_Link(l, l_Roof, "data.bin", "roof\0\0\0");
                // With Garden shown, each later switch to Roof repair can only come from selecting
                // a result.
                l.Call("m_SelectIssue", l_Garden);

                // An empty pattern only asks for one; nothing is stored and the window stays.
                l.Click("c_ButtonItemSearchInAll");
                FormSearch l_Search = l.Field<FormSearch>("c_FormSearch");
                // An empty pattern makes Start show a message box; Opens returns that box so it
                // can be closed.
                Form l_Box = l.Opens(f => LiveMain.Call(l_Search, "e_buttonXStart_Click", l_Search, EventArgs.Empty));
                l_Box.Invoke((Action)l_Box.Close);
                // An empty filter selects every stored search criteria row, so none may exist yet.
                Assert.Empty((Dictionary<int, SearchCriteria>)OP_Data.Select<SearchCriteria>("", OP_Data.ConnOP_User));
                Assert.Same(l_Search, l.Field<FormSearch>("c_FormSearch"));

                m_Start(l, "roof", s => ((CheckBox)LiveMain.Field(s, "c_checkBoxXInContent")).Checked = true);
                // The node names are enough to tell which kinds of hits were found.
                List<string> l_Names = m_Results(l).Select(n => n.Key).ToList();
                Assert.Contains("Issue" + l_Roof, l_Names);
                Assert.Contains("Link" + l_Plan, l_Names);
                Assert.Contains("Content" + l_Offer, l_Names);
                Assert.DoesNotContain("Issue" + l_Garden, l_Names);
                Assert.DoesNotContain("Content" + l_Binary, l_Names);
                // The searched files are closed again: nothing holds them open.
                using (File.Open(Path.Combine(l.Home, "offer.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }

                // Selecting a result node makes its issue the shown one (gstr_Issue). Garden is
                // reselected between the checks so that each one proves a change.
                m_SelectResult(l, "Issue" + l_Roof);
                Assert.Equal(l_Roof, l.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID));
                l.Call("m_SelectIssue", l_Garden);
                m_SelectResult(l, "Link" + l_Plan);
                Assert.Equal(l_Roof, l.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID));
                l.Call("m_SelectIssue", l_Garden);
                m_SelectResult(l, "Content" + l_Offer);
                Assert.Equal(l_Roof, l.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID));
                // Selecting a folder node changes nothing checked here. The double-click handler,
                // called with a null sender, then makes the tree select Attic.
                m_SelectResult(l, "Folder" + l_Attic);
                l.Do(f => LiveMain.Call(LiveMain.Field(f, "c_UserControlSearchResult"), "e_advTreeSearch_DoubleClick", null, EventArgs.Empty));
                Assert.Equal(l_Attic, l.Do(f => ((UserControlIssueSelection)LiveMain.Field(f, "c_userControlIssueSelection")).pr_SelectedFolder));
            }
        }

        [Fact]
        public void A_click_on_the_date_column_of_a_result_section_sorts_its_links_by_date()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // Each issue has a newer and an older file; as text the newer date comes first, by day or by month.
                List<int[]> l_Links = new List<int[]>();
                // Both names contain the pattern, so each issue gets its own section in the
                // results.
                foreach (string l_Name in new[] { "Roof repair", "Roof paint" })
                {
                    int l_Issue = m_Issue(l, l_Name, 0);
                    // The issue ID in each file name keeps the names unique in the shared home
                    // folder. The dates are written after the text, so they are not overwritten by
                    // the write.
                    l_Links.Add(new[] { m_Link(l, l_Issue, "roof-new" + l_Issue + ".txt", "new", new DateTime(2026, 9, 1)), m_Link(l, l_Issue, "roof-old" + l_Issue + ".txt", "old", new DateTime(2025, 10, 1)) });
                }
                l.Click("c_ButtonItemSearchInAll");
                m_Start(l, "roof", null);

                // Each issue gets its own section of files, copied from the first one made.
                foreach (int[] l_Pair in l_Links)
                {
                    // A section is the parent node of the link nodes, so the newer link's parent
                    // is looked up.
                    Node l_Section = l.Do(f => m_Tree(f).FindNodeByName("Link" + l_Pair[0]).Parent);
                    // One left click inside the bounds of the section's fourth column header
                    // (index 3).
                    l.Do(f => LinkTests.m_Mouse(m_Tree(f), l_Section.NodesColumns[3].Bounds, MouseButtons.Left, 1));
                    // After the click the older link comes first, so the sort follows the real
                    // date and not the text of the column.
                    Assert.Equal(new[] { "Link" + l_Pair[1], "Link" + l_Pair[0] }, l.Do(f => l_Section.Nodes.Cast<Node>().Select(n => n.Name).ToArray()));
                }
            }
        }

        [Fact]
        public void Search_in_notes_matches_the_text_of_a_note_only_with_that_option()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // In the stored RTF the two words are apart: the note's text is matched, not its markup.
                int l_Shopping = l.Do(f => OP_Data.Insert("Issue", new Issue { Name = "Shopping", IssueTypeID = 23, Active = true, CreationTime = DateTime.Now, Note = "RTF\t" + @"{\rtf1\ansi Buy \b yoghurt\b0  today\par}" }, OP_Data.ConnOP_User));
                l.Click("c_ButtonItemSearchInAll");
                m_Start(l, "buy yoghurt", s => ((CheckBox)LiveMain.Field(s, "c_checkBoxXInNotes")).Checked = true);
                Assert.Contains("Issue" + l_Shopping, m_Results(l).Select(n => n.Key));

                // Each run closes the search window, so it is opened again before the second run.
                l.Click("c_ButtonItemSearchInAll");
                m_Start(l, "buy yoghurt", s => ((CheckBox)LiveMain.Field(s, "c_checkBoxXInNotes")).Checked = false);
                // With the notes option off, the same pattern must not list the issue.
                Assert.DoesNotContain("Issue" + l_Shopping, m_Results(l).Select(n => n.Key));
            }
        }

        [Fact]
        public void Search_in_a_folder_lists_only_what_is_in_that_folder_and_below()
        {
            using (LiveMain l = LiveMain.Start())
            {
                int l_Attic = m_Folder(l, "Attic", 0);
                int l_Corner = m_Folder(l, "Corner", l_Attic);
                int l_Shed = m_Folder(l, "Shed", 0);
                int l_InAttic = m_Issue(l, "Roof beams", l_Attic);
                int l_InCorner = m_Issue(l, "Roof window", l_Corner);
                m_Issue(l, "Roof of the shed", l_Shed);
                m_Issue(l, "Roof garden", 0);
                // The folder is selected in the tree before the window opens, and search in a
                // folder takes that one.
                l.Do(f => ((UserControlIssueSelection)LiveMain.Field(f, "c_userControlIssueSelection")).m_SelectFolder(l_Attic));

                l.Click("c_buttonItemSearchInDirectory");
                m_Start(l, "roof", null);
                // Only issue nodes are compared, sorted by name. Corner lies below Attic, so its
                // issue counts; the shed and root issues do not.
                Assert.Equal(new[] { "Issue" + l_InAttic, "Issue" + l_InCorner }, m_Results(l).Select(n => n.Key).Where(n => n.StartsWith("Issue")).OrderBy(n => n));
            }
        }

        [Fact]
        public void Search_in_an_issue_lists_only_that_issue_and_its_links()
        {
            using (LiveMain l = LiveMain.Start())
            {
                int l_Other = m_Issue(l, "Roof of the shed", 0);
                m_Link(l, l_Other, "roof-shed.txt", "shed");
                int l_Roof = m_Issue(l, "Roof repair", 0);
                int l_Plan = m_Link(l, l_Roof, "roof-plan.txt", "plan");

                // m_Link above selected Roof repair last, so that is the issue searched.
                l.Click("c_buttonItemSearchInIssue");
                m_Start(l, "roof", null);
                // Compared in tree order: the issue node comes before its link. The other issue
                // and its shed file are absent.
                Assert.Equal(new[] { "Issue" + l_Roof, "Link" + l_Plan }, m_Results(l).Select(n => n.Key).Where(n => n.StartsWith("Issue") || n.StartsWith("Link")));
            }
        }

        [Fact]
        public void Quick_search_from_the_tree_and_from_the_result_panel_lists_folder_and_issue_names()
        {
            using (LiveMain l = LiveMain.Start())
            {
                int l_Space = m_Folder(l, "Roof space", 0);
                int l_Repair = m_Issue(l, "Roof repair", l_Space);
                m_Link(l, l_Repair, "roof-plan.txt", "plan");
                int l_Garden = m_Issue(l, "Garden", 0);
                // Quick search boxes sit on two owners, the selection tree and the result panel.
                UserControlIssueSelection l_Tree = l.Field<UserControlIssueSelection>("c_userControlIssueSelection");
                UserControlSearchResult l_Panel = l.Field<UserControlSearchResult>("c_UserControlSearchResult");

                m_QuickSearch(l, l_Tree, "c_textBoxItemSearch", "c_textBoxItemSearch_KeyDown", "roof");
                // A quick search also brings the search result tab forward in the issue selection
                // bar.
                Assert.Same(l.Field<DockContainerItem>("c_dockContainerItemSearch"), l.Do(f => ((Bar)LiveMain.Field(f, "c_barIssueSelection")).SelectedDockContainerItem));
                // The first node has an empty name, and the folder and issue follow. roof-plan.txt
                // is not listed although its name matches.
                Assert.Equal(new[] { "", "Folder" + l_Space, "Issue" + l_Repair }, m_Results(l).Select(n => n.Key));

                // An empty pattern starts nothing: the results stay.
                m_QuickSearch(l, l_Tree, "c_textBoxItemSearch", "c_textBoxItemSearch_KeyDown", "");
                // Still the three nodes of the search before.
                Assert.Equal(3, m_Results(l).Count);

                m_QuickSearch(l, l_Panel, "c_textBoxItemSearchPattern", "c_textBoxItemSearchPattern_KeyDown", "garden");
                // A search from the panel's own box replaces the earlier results.
                Assert.Equal(new[] { "", "Issue" + l_Garden }, m_Results(l).Select(n => n.Key));
            }
        }

        [Fact]
        public void The_same_search_updates_its_history_entry_also_a_day_later_and_a_changed_one_gets_its_own()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_ButtonItemSearchInAll");
                // Running the same search twice leaves one history row.
                m_Start(l, "roof", null);
                l.Click("c_ButtonItemSearchInAll");
                m_Start(l, "roof", null);
                Assert.Single(m_History());

                l.Click("c_ButtonItemSearchInAll");
                m_Start(l, "roof", s => ((CheckBox)LiveMain.Field(s, "c_checkBoxXWholeWords")).Checked = true);
                // Whole words makes it a different search, so a second row is stored after the
                // first.
                Assert.Equal(new[] { false, true }, m_History().Select(c => c.WholeWords));

                // As stored by the same search the day before, then picked from the list of recent searches.
                SearchCriteria l_Old = m_History()[0];
                DateTime l_Yesterday = DateTime.Today.AddDays(-1);
                l_Old.LastUsedDate = l_Yesterday.AddHours(9);
                l_Old.FolderCreatedTo = l_Old.IssueCreatedTo = l_Old.IssueCangedTo = l_Old.IssueAccessedTo = l_Old.LinkedTo = l_Old.MessageSentTo = l_Yesterday;
                OP_Data.Update("SearchCriteria", l_Old, OP_Data.ConnOP_User);
                l.Click("c_ButtonItemSearchInAll");
                // A null pattern leaves the text box alone; picking index 1 runs a recent search.
                // No new row is stored, and the first row's last-used date moves to today.
                m_Start(l, null, s => ((ComboBox)LiveMain.Field(s, "c_comboBoxExSearchFor")).SelectedIndex = 1);
                Assert.Equal(2, m_History().Count);
                Assert.Equal(DateTime.Today, m_History()[0].LastUsedDate.Date);
            }
        }

        [Fact]
        public void Searching_in_a_folder_with_none_selected_only_says_so()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // The root is selected: with no search window open, and with one open.
                Exception l_Error = null;
                // Any exception the handler throws is kept in l_Error, so the assertion below sees
                // failures raised on the window thread.
                Action<FormMain> l_SearchInFolder = f =>
                {
                    try { LiveMain.Call(f, "c_buttonItemSearchInDirectory_Click", f, EventArgs.Empty); }
                    catch (Exception ex) { l_Error = ex; }
                };
                // With the root selected, the click only shows a message box, which is closed
                // here.
                Form l_Box = l.Opens(l_SearchInFolder);
                l_Box.Invoke((Action)l_Box.Close);
                // The pause lets the handler finish after its box has returned, before the window
                // field is checked.
                Thread.Sleep(300);
                Assert.Null(l.Field<FormSearch>("c_FormSearch"));

                // With a search window open, the same click must end with no window and no
                // exception.
                l.Click("c_ButtonItemSearchInAll");
                l_Box = l.Opens(l_SearchInFolder);
                l_Box.Invoke((Action)l_Box.Close);
                Thread.Sleep(300);
                Assert.Null(l_Error);
                Assert.Null(l.Field<FormSearch>("c_FormSearch"));
            }
        }

        /// <summary>
        /// The program started as LiveMain does. Mono's WindowsFormsSynchronizationContext posts (a BackgroundWorker's
        /// progress and end) through one static control, made on the first window thread of the process; the window
        /// thread of this test takes it over, as the program's only window thread has it.
        /// </summary>
        private static int m_Folder(LiveMain p_Live, string p_Name, int p_Parent)
        {
            // Runs on the main window. The ID returned by Insert is stored in the folder before it
            // is added to the tree, so the tree node carries the right ID.
            return p_Live.Do(f =>
            {
                Folder l_Folder = new Folder { FolderID = p_Parent, FolderName = p_Name, Active = true };
                l_Folder.ID = OP_Data.Insert("Folder", l_Folder, OP_Data.ConnOP_User);
                ((UserControlIssueSelection)LiveMain.Field(f, "c_userControlIssueSelection")).m_AddNewFolder(l_Folder, false);
                return l_Folder.ID;
            });
        }

        private static int m_Issue(LiveMain p_Live, string p_Name, int p_Folder)
        {
            // Same as m_Folder for an issue: the inserted row gets its ID before the tree item is
            // added.
            return p_Live.Do(f =>
            {
                Issue l_Issue = new Issue { Name = p_Name, FolderID = p_Folder, IssueTypeID = 22, Active = true, CreationTime = DateTime.Now };
                l_Issue.ID = OP_Data.Insert("Issue", l_Issue, OP_Data.ConnOP_User);
                ((UserControlIssueSelection)LiveMain.Field(f, "c_userControlIssueSelection")).m_AddIssueItem(l_Issue);
                return l_Issue.ID;
            });
        }

        /// <summary>A file dropped on the main panel of the issue, linked to it; returns the new link's ID.</summary>
        private static int m_Link(LiveMain p_Live, int p_Issue, string p_Name, string p_Text, DateTime? p_Written = null)
        {
            // A drop links the file to the issue the main panel shows, so that issue is selected
            // first.
            p_Live.Call("m_SelectIssue", p_Issue);
            string l_File = Path.Combine(p_Live.Home, p_Name);
            File.WriteAllText(l_File, p_Text);
            // The last-write time is set only after writing, because the write itself stamps the
            // current time.
            if (p_Written != null) File.SetLastWriteTime(l_File, p_Written.Value);
            DataObject l_Data = new DataObject();
            l_Data.SetFileDropList(new StringCollection { l_File });
            DragEventArgs l_Drop = new DragEventArgs(l_Data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Link);
            // DragEnter comes before DragDrop on the main window, as in a real drag.
            p_Live.Do(f => { LiveMain.Call(f, "e_panelExMain_DragEnter", f, l_Drop); LiveMain.Call(f, "e_panelExMain_DragDrop", f, l_Drop); });
            // The new link is found by issue and file name. Single throws unless exactly one link
            // matches, so file names must differ within an issue.
            return ((Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("IssueID = " + p_Issue + " AND Name = " + p_Name, OP_Data.ConnOP_User)).Keys.Single();
        }

        /// <summary>Fills in the open search window as its user does (a pattern equal to a recent one picks that one
        /// from the list), starts it and waits for the end.</summary>
        private static void m_Start(LiveMain p_Live, string p_Pattern, Action<FormSearch> p_Options)
        {
            FormSearch l_Search = p_Live.Field<FormSearch>("c_FormSearch");
            p_Live.Do(f =>
            {
                // A null pattern keeps the combo box text, for tests that pick a recent search
                // instead.
                if (p_Pattern != null) ((Control)LiveMain.Field(l_Search, "c_comboBoxExSearchFor")).Text = p_Pattern;
                if (p_Options != null) p_Options(l_Search);
                LiveMain.Call(l_Search, "e_buttonXStart_Click", l_Search, EventArgs.Empty);
            });
            m_WaitForEnd(p_Live);
        }

        /// <summary>A pattern typed into a search box of the tree or the result panel, ended by Enter.</summary>
        private static void m_QuickSearch(LiveMain p_Live, Control p_Owner, string p_Box, string p_KeyHandler, string p_Pattern)
        {
            p_Live.Do(f =>
            {
                ((TextBoxItem)LiveMain.Field(p_Owner, p_Box)).Text = p_Pattern;
                // The key handler gets a null sender and an Enter key press.
                LiveMain.Call(p_Owner, p_KeyHandler, null, new KeyEventArgs(Keys.Enter));
            });
            m_WaitForEnd(p_Live);
        }

        private static void m_WaitForEnd(LiveMain p_Live)
        {
            // Polls up to 200 × 50 ms = 10 s for the search window to close; if no window is open,
            // the loop ends at once.
            for (int i = 0; i < 200 && p_Live.Field<FormSearch>("c_FormSearch") != null; i++) Thread.Sleep(50);
            Assert.Null(p_Live.Field<FormSearch>("c_FormSearch"));
        }

        /// <summary>Name and text of every node of the result tree, in tree order.</summary>
        private static List<KeyValuePair<string, string>> m_Results(LiveMain p_Live)
        {
            return p_Live.Do(f =>
            {
                List<KeyValuePair<string, string>> l_Nodes = new List<KeyValuePair<string, string>>();
                Action<NodeCollection> l_Walk = null;
                // The lambda calls itself through l_Walk, which is declared first. It records each
                // node before its children, so the list is in tree order.
                l_Walk = c => { foreach (Node n in c) { l_Nodes.Add(new KeyValuePair<string, string>(n.Name, n.Text)); l_Walk(n.Nodes); } };
                l_Walk(m_Tree(f).Nodes);
                return l_Nodes;
            });
        }

        private static void m_SelectResult(LiveMain p_Live, string p_Name)
        {
            p_Live.Do(f => { AdvTree l_Tree = m_Tree(f); l_Tree.SelectedNode = l_Tree.FindNodeByName(p_Name); });
        }

        private static AdvTree m_Tree(FormMain p_Main)
        {
            // The result tree is a private field of the result panel, which is itself a private
            // field of the main window.
            return (AdvTree)LiveMain.Field(LiveMain.Field(p_Main, "c_UserControlSearchResult"), "c_advTreeSearch");
        }

        /// <summary>The stored searches, oldest first.</summary>
        private static List<SearchCriteria> m_History()
        {
            return ((Dictionary<int, SearchCriteria>)OP_Data.Select<SearchCriteria>("", "ID", 0, OP_Data.ConnOP_User)).Values.ToList();
        }
    }
}
