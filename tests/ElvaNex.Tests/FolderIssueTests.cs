/*
 * Drives a live main window through the LiveMain harness. Each test starts an instance and acts on
 * it the way a user would, by clicks, keys, in-place edits, drags and menu entries. It then checks
 * the rows read back through OP_Data and the nodes of the issue tree. The helpers reach private
 * members such as the issue selection control, its tree, its bar and its context menu by
 * reflection, and call protected handlers like OnKeyDown, OnDragDrop and m_RaiseClick. Tree nodes
 * are found by names built as "Folder" or "Issue" plus the row ID, and Folder0 is the top of the
 * tree. The exit test restarts from the same home directory to read its saved settings back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>
    /// Folders, issues and exit: the main window with its issue tree, ribbon and keys; then the faults those jobs
    /// rested on. The quick search box of the tree is tried in SearchTests.
    /// </summary>
    public class FolderIssueTests
    {
        /// <summary>
        /// The form's private issue selection control; the tree, the bar items and the context menu
        /// are all reached through it.
        /// </summary>
        private static UserControlIssueSelection Selection(LiveMain l) { return l.Field<UserControlIssueSelection>("c_userControlIssueSelection"); }
        /// <summary>
        /// A second reflection step: the AdvTree held in the selection control's private
        /// c_advTreeIssues field.
        /// </summary>
        private static AdvTree Tree(LiveMain l) { return l.Do(f => (AdvTree)LiveMain.Field(Selection(l), "c_advTreeIssues")); }
        /// <summary>
        /// Looks the node up by the name the tree gives it, such as "Folder7" or "Issue12"; tests
        /// assert a null result to show that a node has left the tree.
        /// </summary>
        private static Node NodeOf(LiveMain l, string p_Name) { return l.Do(f => Tree(l).FindNodeByName(p_Name)); }
        /// <summary>
        /// The issue object the form currently shows, read from its private gstr_Issue field; tests
        /// take its ID right after making an issue.
        /// </summary>
        private static Issue Shown(LiveMain l) { return l.Do(f => (Issue)LiveMain.Field(f, "gstr_Issue")); }
        /// <summary>
        /// Reads the row fresh from the user database, so assertions check what was saved and not
        /// the shown object.
        /// </summary>
        private static Issue IssueRow(LiveMain l, int p_ID) { return l.Do(f => (Issue)OP_Data.SelectSingle<Issue>(p_ID, OP_Data.ConnOP_User)); }
        /// <summary>
        /// A folder row read fresh; its FolderID is the parent folder's ID, which is 0 when the
        /// folder sits directly under the top node (see the drag checks below).
        /// </summary>
        private static Folder FolderRow(LiveMain l, int p_ID) { return l.Do(f => (Folder)OP_Data.SelectSingle<Folder>(p_ID, OP_Data.ConnOP_User)); }

        /// <summary>A node clicked in the tree.</summary>
        private static void Select(LiveMain l, string p_Name) { l.Do(f => { Tree(l).SelectedNode = Tree(l).FindNodeByName(p_Name); }); }

        /// <summary>A key pressed in the tree (F2, Ctrl+C/X/V).</summary>
        private static void TreeKey(LiveMain l, Keys p_Keys) { l.Do(f => LiveMain.Call(Tree(l), "OnKeyDown", new KeyEventArgs(p_Keys))); }

        /// <summary>The name typed into the tree's in-place edit, then Enter; the ID of the edited node.</summary>
        private static int Rename(LiveMain l, string p_Name)
        {
            // Works on an in-place edit that is already open, as after a new folder or F2: it sets
            // the edit box text, commits it with Enter and then reads the selected node's Tag.
            return l.Do(f =>
            {
                TextBox l_Box = (TextBox)LiveMain.Field(Tree(l), "c_EditBox");
                l_Box.Text = p_Name;
                LiveMain.Call(l_Box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                // The Tag of the edited node is its row ID, which later FolderRow and NodeOf calls
                // use.
                return (int)Tree(l).SelectedNode.Tag;
            });
        }

        /// <summary>A node dragged onto another node of the tree and dropped there.</summary>
        private static void Drag(LiveMain l, string p_Node, string p_Target)
        {
            l.Do(f =>
            {
                AdvTree l_Tree = Tree(l);
                Node l_Target = l_Tree.FindNodeByName(p_Target);
                // The drop point is 20 px right of and 2 px below the target row's top-left
                // corner, so it lands inside that row, converted to screen coordinates because
                // DragEventArgs carries screen coordinates.
                Point l_At = l_Tree.PointToScreen(new Point(l_Target.Bounds.X + 20, l_Target.Bounds.Y + 2));
                // The dragged node is packed under the full type name of Node, the data format the
                // tree's drop handler receives here.
                DataObject l_Data = new DataObject(typeof(Node).FullName, l_Tree.FindNodeByName(p_Node));
                // Move is passed both as the allowed effect and as the chosen effect, with no key
                // state set.
                LiveMain.Call(l_Tree, "OnDragDrop", new DragEventArgs(l_Data, 0, l_At.X, l_At.Y, DragDropEffects.Move, DragDropEffects.Move));
            });
        }

        /// <summary>An item of the issue selection's own bar clicked.</summary>
        private static void ClickBar(LiveMain l, string p_Item)
        {
            // Each bar item wraps a ToolStripItem in its private g_StripItem field; PerformClick
            // on that item runs the same handlers a mouse click would.
            l.Do(f => ((ToolStripItem)LiveMain.Field(LiveMain.Field(Selection(l), p_Item), "g_StripItem")).PerformClick());
        }

        /// <summary>An entry of the tree's context menu, filled for a folder as its opening fills it, clicked.</summary>
        private static void Menu(LiveMain l, int p_Folder, string p_Entry)
        {
            l.Do(f =>
            {
                // The menu is filled for the folder first, as opening it would fill it; the entry
                // is then looked up among the sub-items of c_buttonItemContextMenu, so this order
                // is needed.
                LiveMain.Call(Selection(l), "m_ContextMenuFill", p_Folder, enumClickedSpace.Folder);
                DevComponents.DotNetBar.ButtonItem l_Menu = (DevComponents.DotNetBar.ButtonItem)LiveMain.Field(Selection(l), "c_buttonItemContextMenu");
                // Exactly one sub-item must carry the entry's name, or Single throws and the test
                // fails here.
                LiveMain.Call(l_Menu.SubItems.Cast<DevComponents.DotNetBar.BaseItem>().Single(i => i.Name == p_Entry), "m_RaiseClick");
            });
        }

        /// <summary>A row of an issue-type list double-clicked.</summary>
        private static void Choose(UserControlIssueTypeSelection p_List, string p_Type)
        {
            // The caller must already be inside l.Do, because this touches the list's controls
            // directly.
            ListView l_List = (ListView)LiveMain.Field(p_List, "c_listViewExSelection");
            l_List.Items.Cast<ListViewItem>().Single(i => i.Text == p_Type).Selected = true;
            // Selecting the single row with that text and then raising a double-click is how a
            // type is picked from the list.
            LiveMain.Call(l_List, "OnDoubleClick", EventArgs.Empty);
        }

        [Fact]
        public void Folders_are_made_renamed_moved_copied_archived_and_deleted()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // A new folder opens the in-place edit on its node, so Rename names it and returns
                // its ID.
                l.Click("c_buttonItemFolderNew");
                int l_Alpha = Rename(l, "Alpha");
                // With Alpha still selected, Ctrl+Shift+N makes a subfolder under it, as the
                // parent checks below confirm.
                l.Key(Keys.Control | Keys.Shift | Keys.N);
                // Beta is first named "Bet"; the ID that F2 plus Rename returns must be the same
                // one, which shows F2 renamed the existing node instead of making a new one.
                int l_Beta = Rename(l, "Bet");
                TreeKey(l, Keys.F2);
                Assert.Equal(l_Beta, Rename(l, "Beta"));
                Assert.Equal("Alpha", FolderRow(l, l_Alpha).FolderName);
                // Anonymous objects compare by value, so both the parent ID and the name must
                // match at once.
                Assert.Equal(new { Parent = l_Alpha, Name = "Beta" }, new { Parent = FolderRow(l, l_Beta).FolderID, Name = FolderRow(l, l_Beta).FolderName });
                Assert.Equal("Alpha", NodeOf(l, "Folder" + l_Beta).Parent.Text);

                // Dropping Beta onto Folder0 moves it to the top: its FolderID becomes 0 and its
                // node's parent shows the text "ElvaNex".
                Drag(l, "Folder" + l_Beta, "Folder0");
                Assert.Equal(0, FolderRow(l, l_Beta).FolderID);
                Assert.Equal("ElvaNex", NodeOf(l, "Folder" + l_Beta).Parent.Text);

                Select(l, "Folder" + l_Beta);
                TreeKey(l, Keys.Control | Keys.C);
                Select(l, "Folder" + l_Alpha);
                TreeKey(l, Keys.Control | Keys.V);
                // The filter selects active folders whose parent is Alpha; Beta was moved out
                // earlier, so the single row found is the pasted copy, and a second row would make
                // Single fail.
                Folder l_Copy = l.Do(f => ((Dictionary<int, Folder>)OP_Data.Select<Folder>("Active = TRUE AND FolderID = " + l_Alpha, OP_Data.ConnOP_User)).Values.Single());
                Assert.Equal("Beta", l_Copy.FolderName);
                Assert.Equal("Alpha", NodeOf(l, "Folder" + l_Copy.ID).Parent.Text);

                Select(l, "Folder" + l_Beta);
                // Archiving sets the Archive flag and takes the node out of the current view.
                l.Click("c_buttonItemFolderToArchive");
                Assert.True(FolderRow(l, l_Beta).Archive);
                Assert.Null(NodeOf(l, "Folder" + l_Beta));
                // Only in the archive view does the archived folder show again, so it can be
                // selected and restored.
                ClickBar(l, "c_buttonItemSourceArchive");
                Select(l, "Folder" + l_Beta);
                l.Click("c_buttonItemFolderFromArchive");
                Assert.False(FolderRow(l, l_Beta).Archive);

                // The view switches back to current folders before the copy is selected for
                // deletion.
                ClickBar(l, "c_buttonItemSourceActual");
                Select(l, "Folder" + l_Copy.ID);
                l.Click("c_buttonItemFolderDelete");
                // Deleting clears Active; the row is still there to read, only flagged inactive.
                Assert.False(FolderRow(l, l_Copy.ID).Active);
                Assert.Null(NodeOf(l, "Folder" + l_Copy.ID));
            }
        }

        [Fact]
        public void Issues_are_made_renamed_archived_deleted_and_listed()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_buttonItemFolderNew");
                // After Rename the new folder House is selected, so the next new issue is made in
                // it.
                int l_Folder = Rename(l, "House");
                // The split button's own click: Mono passes it on only while the window is enabled, which the
                // activation dialog in front of it prevents here.
                l.Do(f => LiveMain.Call(LiveMain.Field(f, "c_buttonItemIssueNew"), "m_RaiseClick"));
                int l_First = Shown(l).ID;
                // A fresh issue gets type 22 and the name "New issue" in the selected folder.
                Assert.Equal(new { Folder = l_Folder, Type = 22, Name = "New issue" }, new { Folder = IssueRow(l, l_First).FolderID, Type = IssueRow(l, l_First).IssueTypeID, Name = IssueRow(l, l_First).Name });
                // The name box's Leave handler is called directly with the box as sender; that
                // call saves the name and updates the tree node's text.
                l.Do(f => { TextBox t = (TextBox)LiveMain.Field(f, "c_textBoxXIssueName"); t.Text = "Gutter"; LiveMain.Call(f, "e_textBoxXIssueName_Leave", t, EventArgs.Empty); });
                Assert.Equal("Gutter", IssueRow(l, l_First).Name);
                Assert.Equal("Gutter", NodeOf(l, "Issue" + l_First).Text);

                // Ctrl+N makes a second issue in the same selected folder.
                l.Key(Keys.Control | Keys.N);
                int l_Second = Shown(l).ID;
                Assert.Equal(l_Folder, IssueRow(l, l_Second).FolderID);
                // A click in the tree that shows another issue leaves the focus there, for the tree's keys.
                l.Do(f => { f.Enabled = true; Tree(l).Focus(); });
                Select(l, "Issue" + l_First);
                // Both the shown issue and the tree's focus are checked together after one
                // selection.
                Assert.Equal(new { Shown = l_First, Focus = true }, new { Shown = Shown(l).ID, Focus = l.Do(f => Tree(l).ContainsFocus) });
                Select(l, "Issue" + l_Second);
                // F3 archives the selected issue, which takes it out of the current tree view.
                l.Key(Keys.F3);
                Assert.True(IssueRow(l, l_Second).Archive);
                Assert.Null(NodeOf(l, "Issue" + l_Second));
                // The ribbon follows the archiving: no shown issue left to archive or delete, and a restored one can be
                // archived again.
                Assert.Equal(new[] { false, false }, new[] { "c_buttonItemArchiveIssue", "c_buttonItemIssueDelete" }.Select(b => l.Field<DevComponents.DotNetBar.ButtonItem>(b).Enabled));
                // The "all" source lists archived issues too, so the archived one can be selected
                // again.
                ClickBar(l, "c_buttonItemSourceAll");
                Select(l, "Issue" + l_Second);
                // Ctrl+F3 restores it; afterwards archiving is enabled again and restoring is not.
                l.Key(Keys.Control | Keys.F3);
                Assert.False(IssueRow(l, l_Second).Archive);
                Assert.Equal(new[] { true, false }, new[] { "c_buttonItemArchiveIssue", "c_buttonItemDeArchiveIssue" }.Select(b => l.Field<DevComponents.DotNetBar.ButtonItem>(b).Enabled));
                // Ctrl+Delete clears Active, and the node goes even from the "all" view.
                l.Key(Keys.Control | Keys.Delete);
                Assert.False(IssueRow(l, l_Second).Active);
                Assert.Null(NodeOf(l, "Issue" + l_Second));

                ClickBar(l, "c_buttonItemViewList");
                // The list view of the selection shows only Gutter, since the second issue is
                // deleted.
                Assert.Equal(new[] { "Gutter" }, l.Do(f => ((ListView)LiveMain.Field(Selection(l), "c_listViewIssues")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));

            }
        }

        [Fact]
        public void Closing_saves_the_shown_issue_window_columns_and_layout()
        {
            // Declared outside the using block because they are still read after the instance is
            // disposed.
            int l_Issue;
            string l_Layout, l_Home;
            using (LiveMain l = LiveMain.Start())
            {
                l.Key(Keys.Control | Keys.N);
                l_Issue = Shown(l).ID;
                // The home directory is kept so a second instance can start on the same data and
                // settings.
                l_Home = l.Home;
                l.Do(f =>
                {
                    // Only in the normal window state do the bounds set next become the saved
                    // location and size.
                    f.WindowState = FormWindowState.Normal;
                    f.Bounds = new Rectangle(31, 42, 900, 700);
                    ((ListView)LiveMain.Field(Selection(l), "c_listViewIssues")).Columns[0].Width = 123;
                });
                l_Layout = OPConfiguration.pr_WorkingDirectory + "BarLayout22.xml";
                // The layout file is removed first, so finding it after exit shows that closing
                // wrote it.
                File.Delete(l_Layout);
                // File ▸ Exit with the Add Link window as the program keeps it; g_Restart keeps the process.
                l.Do(f => typeof(FormMain).GetField("g_Restart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(f, true));
                // File ▸ Exit saves the column width, the window bounds, the shown issue and the
                // bar layout.
                l.Click("c_buttonItemExit");
                // The column width is read while the instance is still alive.
                Assert.Equal(123, l.Do(f => ValsaRix.ValsaRix.GetUserSettingInt("IssueSelection", "ColumnWidth0")));
            }
            // Read after disposal: the last shown issue is the one made at the start of this test.
            Assert.Equal(l_Issue, ValsaRix.ValsaRix.GetUserSettingInt("System", "LastShownIssue"));
            Assert.Equal(new[] { 31, 42, 900, 700 }, new[] { "WindowLocationX", "WindowLocationY", "WindowSizeWidth", "WindowSizeHeight" }.Select(s => ValsaRix.ValsaRix.GetUserSettingInt("FormMain", s)));
            // The written layout names the issue selection bar.
            Assert.Contains("c_barIssueSelection", File.ReadAllText(l_Layout));
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                // The restarted window takes back exactly the bounds saved at exit.
                Assert.Equal(new Rectangle(31, 42, 900, 700), l.Do(f => f.Bounds));
            }
        }

        [Fact]
        public void The_New_button_lists_both_issue_types_and_makes_the_chosen_one()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_buttonItemFolderNew");
                int l_Folder = Rename(l, "Notes");
                UserControlIssueTypeSelection l_Types = l.Field<UserControlIssueTypeSelection>("c_userControlIssueTypeSelect");
                // Opening the split button's drop-down fills the shared type list, which must show
                // Standard and then Note.
                l.Do(f => ((ToolStripSplitButton)LiveMain.Field(LiveMain.Field(f, "c_buttonItemIssueNew"), "g_StripItem")).ShowDropDown());
                Assert.Equal(new[] { "Standard", "Note" }, l.Do(f => ((ListView)LiveMain.Field(l_Types, "c_listViewExSelection")).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));

                // A double-click on Note makes a type 23 issue in the Notes folder, sets the
                // form's g_IssueTypeID to 23 and adds the issue's node to the tree.
                l.Do(f => Choose(l_Types, "Note"));
                Issue l_New = IssueRow(l, Shown(l).ID);
                Assert.Equal(new { Type = 23, Folder = l_Folder }, new { Type = l_New.IssueTypeID, Folder = l_New.FolderID });
                Assert.Equal(23, l.Field<int>("g_IssueTypeID"));
                Assert.NotNull(NodeOf(l, "Issue" + l_New.ID));
            }
        }

        [Fact]
        public void The_tree_menu_assigns_and_removes_a_folder_issue_type()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_buttonItemFolderNew");
                int l_Folder = Rename(l, "Letters");
                // AssignFolder shows the type list inside a container item of the menu; choosing
                // Note there stores 23 on the folder.
                Menu(l, l_Folder, "AssignFolder");
                l.Do(f => Choose((UserControlIssueTypeSelection)((DevComponents.DotNetBar.ControlContainerItem)LiveMain.Field(Selection(l), "c_controlContainerItemIssueTypeSelection")).Control, "Note"));
                Assert.Equal(23, FolderRow(l, l_Folder).IssueTypeID);

                // Unassigning asks first; l.Opens returns the window that the action opens.
                Form l_Question = l.Opens(f => Menu(l, l_Folder, "UnassignFolder"));
                // The Yes button is clicked through Invoke on the dialog itself.
                l_Question.Invoke((Action)(() => l_Question.Controls.OfType<Button>().Single(b => b.Text.Contains("Yes")).PerformClick()));
                // Polls the row at most 50 times, 100 ms apart (about 5 s), until its type reads
                // 0; the assertion after it then checks the final value.
                for (int i = 0; i < 50 && FolderRow(l, l_Folder).IssueTypeID != 0; i++) Thread.Sleep(100);
                Assert.Equal(0, FolderRow(l, l_Folder).IssueTypeID);

                // With a single issue type there is nothing to choose: the folder gets that one.
                l.Do(f => typeof(UserControlIssueSelection).GetField("glst_IssueTypes", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(Selection(l), new Dictionary<int, IssueType> { { 22, l.Field<Dictionary<int, IssueType>>("glst_IssueType")[22] } }));
                // With glst_IssueTypes reduced to type 22 alone, AssignFolder stores 22 straight
                // away, with no list to choose from.
                Menu(l, l_Folder, "AssignFolder");
                Assert.Equal(22, FolderRow(l, l_Folder).IssueTypeID);
            }
        }

        [Fact]
        public void A_pasted_copy_is_reported_with_its_own_id()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_buttonItemFolderNew");
                int l_Folder = Rename(l, "Copies");
                l.Key(Keys.Control | Keys.N);
                int l_Original = Shown(l).ID;
                List<int[]> l_Reported = new List<int[]>();
                // Every IssueCopied raise is recorded as the pair of new ID and original ID.
                l.Do(f => Selection(l).IssueCopied += (p_Issue, p_Old) => l_Reported.Add(new[] { p_Issue.ID, p_Old }));

                // Copies the tree's selected node, which the test expects to be the new issue.
                TreeKey(l, Keys.Control | Keys.C);
                Select(l, "Folder" + l_Folder);
                TreeKey(l, Keys.Control | Keys.V);
                // All issues in the folder, minus the original; exactly one must remain, the
                // pasted copy.
                int l_Copy = l.Do(f => ((Dictionary<int, Issue>)OP_Data.Select<Issue>("FolderID = " + l_Folder, OP_Data.ConnOP_User)).Keys.Single(k => k != l_Original));
                // The event was raised once, with the copy's own ID first and the original's
                // second.
                Assert.Equal(new[] { l_Copy, l_Original }, l_Reported.Single());
                Assert.NotNull(NodeOf(l, "Issue" + l_Copy));
            }
        }

        [Fact]
        public void A_folder_is_pasted_neither_into_itself_nor_into_its_subfolder()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_buttonItemFolderNew");
                int l_Alpha = Rename(l, "Alpha");
                l.Key(Keys.Control | Keys.Shift | Keys.N);
                int l_Beta = Rename(l, "Beta");
                // Counts active folders, so any folder a paste added would show up as a higher
                // count.
                Func<int> l_Folders = () => l.Do(f => ((Dictionary<int, Folder>)OP_Data.Select<Folder>("Active = TRUE", OP_Data.ConnOP_User)).Count);
                int l_Count = l_Folders();
                // The same checks run once after cut and once after copy.
                foreach (Keys l_CutOrCopy in new[] { Keys.X, Keys.C })
                {
                    Select(l, "Folder" + l_Alpha);
                    TreeKey(l, Keys.Control | l_CutOrCopy);
                    // This paste targets Alpha itself, still selected; the next one targets Beta,
                    // Alpha's own subfolder.
                    TreeKey(l, Keys.Control | Keys.V);
                    Select(l, "Folder" + l_Beta);
                    TreeKey(l, Keys.Control | Keys.V);
                    // After both pastes Alpha is still at the top, Beta is still under Alpha and
                    // the count is unchanged.
                    Assert.Equal(new[] { 0, l_Alpha, l_Count }, new[] { FolderRow(l, l_Alpha).FolderID, FolderRow(l, l_Beta).FolderID, l_Folders() });
                }
            }
        }

        [Fact]
        public void The_shown_issue_keeps_its_new_folder_and_archive_state_for_later_saves()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Click("c_buttonItemFolderNew");
                int l_Folder = Rename(l, "Target");
                // Selecting the top node first makes the new issue sit at the top and not in
                // Target.
                Select(l, "Folder0");
                l.Key(Keys.Control | Keys.N);
                int l_Issue = Shown(l).ID;
                // Dragging the shown issue into Target, then archiving it, must save both the
                // folder and the archive flag.
                Drag(l, "Issue" + l_Issue, "Folder" + l_Folder);
                Select(l, "Issue" + l_Issue);
                l.Key(Keys.F3);
                Assert.Equal(new { Folder = l_Folder, Archive = true }, new { Folder = IssueRow(l, l_Issue).FolderID, Archive = IssueRow(l, l_Issue).Archive });

                ClickBar(l, "c_buttonItemSourceAll");
                Select(l, "Issue" + l_Issue);
                // Restore and archive again, so the shown issue has to carry the latest archive
                // state.
                l.Key(Keys.Control | Keys.F3);
                l.Key(Keys.F3);
                l.Do(f => { TextBox t = (TextBox)LiveMain.Field(f, "c_textBoxXIssueName"); t.Text = "Kept"; LiveMain.Call(f, "e_textBoxXIssueName_Leave", t, EventArgs.Empty); });
                // Saving only the name must leave the archive flag as last set, true.
                Assert.Equal(new { Name = "Kept", Archive = true }, new { Name = IssueRow(l, l_Issue).Name, Archive = IssueRow(l, l_Issue).Archive });
            }
        }
    }
}
