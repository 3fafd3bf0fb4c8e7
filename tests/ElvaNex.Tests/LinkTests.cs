/*
 * Drives the link list, the New button, directory import and the task bar of a running main window
 * through LiveMain. The helpers at the end build the test files under Home, simulate files dropped
 * from outside (m_Drop), raise protected mouse and menu handlers (m_Mouse, m_Menu), and read
 * IssueLink rows from the user database (m_Links). Most tests reach the form's single link list
 * through m_LinkList and its private c_treeLinkList, then check both the stored rows and the shown
 * nodes. Where the program reacts on its own time (a started script, the import, the task
 * selection), the tests poll up to 100 times with 50 ms between checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
    /// <summary>Links, import from a directory, the task bar.</summary>
    public class LinkTests
    {
        [Fact]
        public void Files_and_a_folder_dropped_on_a_link_list_are_opened_renamed_deleted_restored_and_sorted()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                // An issue is made before m_LinkList runs, because that helper expects exactly one
                // link list on the form.
                l_Live.Key(Keys.Control | Keys.N);
                string[] l_Files = m_Files(l_Live.Home);
                OPControlLinkList l_List = m_LinkList(l_Live);
                AdvTree l_Tree = (AdvTree)LiveMain.Field(l_List, "c_treeLinkList");
                // Drops one.txt, open.sh and Folder A onto the tree together.
                l_Live.Do(f => m_Drop(l_Tree, l_Files));
                int l_IssueID = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                Assert.Equal(new[] { "Folder A", "one.txt", "open.sh" }, m_Links("Active = TRUE AND IssueID = " + l_IssueID).Select(k => k.Name).OrderBy(n => n));
                // The first root node is the section that holds these links; the next line expects
                // exactly three link nodes in it.
                Node l_Section = l_Live.Do(f => l_Tree.Nodes[0]);
                Assert.Equal(3, l_Live.Do(f => l_Section.Nodes.Count));

                // A click on a link starts the list's own drag. Released unmoved, Mono ends it with a drop, on the
                // control under the pointer, of what it kept of the last drag from outside: that is not stored.
                string l_Earlier = Path.Combine(l_Live.Home, "earlier.txt");
                File.WriteAllText(l_Earlier, "e");
                Rectangle l_Bounds = l_Live.Do(f => m_Node(l_Tree, "one.txt").Bounds);
                // Places the pointer three quarters across the tree, at the vertical middle of the
                // one.txt row, so the drop described above lands on the list.
                l_Live.Do(f => Cursor.Position = l_Tree.PointToScreen(new Point(l_Tree.ClientSize.Width * 3 / 4, l_Bounds.Y + l_Bounds.Height / 2)));
                l_Live.Do(f =>
                {
                    Assembly l_Forms = typeof(Control).Assembly;
                    // Reaches Mono's private static Dnd object in XplatUIX11 by reflection; this
                    // throws if that type or field is not present.
                    object l_Dnd = l_Forms.GetType("System.Windows.Forms.XplatUIX11").GetField("Dnd", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    // Sets the drag data Mono keeps to a file drop of earlier.txt, standing for
                    // what remained from an earlier drag from outside.
                    l_Dnd.GetType().GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(l_Dnd, new DataObject(DataFormats.FileDrop, new[] { l_Earlier }));
                    // The button's release, taken by the drag's own message loop.
                    l_Forms.GetType("System.Windows.Forms.XplatUI").GetMethods(BindingFlags.NonPublic | BindingFlags.Static).First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4)
                        .Invoke(null, new[] { l_Tree.Handle, Enum.ToObject(l_Forms.GetType("System.Windows.Forms.Msg"), 0x202), IntPtr.Zero, IntPtr.Zero });
                    // The release (0x202 is WM_LBUTTONUP) is posted before the press, so it is
                    // already in the queue when the drag started by the press runs its own message
                    // loop.
                    m_Mouse(l_Tree, l_Bounds, MouseButtons.Left, 1);
                });
                // No link named earlier.txt is stored: ending the internal drag did not add the
                // kept file.
                Assert.Empty(m_Links("Name = earlier.txt"));

                // Open: a double click hands the link on to Process.Start, which runs the script.
                l_Live.Do(f => m_Mouse(l_Tree, m_Node(l_Tree, "open.sh").Bounds, MouseButtons.Left, 2));
                // Polls for up to 100 × 50 ms = 5 s until the script has written its marker file.
                for (int i = 0; i < 100 && !File.Exists(l_Files[1] + ".opened"); i++) Thread.Sleep(50);
                // The script writes $0, the path it was started with, so the marker holds the
                // file's own path.
                Assert.Equal(l_Files[1], File.ReadAllText(l_Files[1] + ".opened").Trim());

                // Rename by F2 in the tree.
                l_Live.Do(f => m_Rename(l_List, l_Tree, "one.txt", "renamed"));
                // Exactly one active link has the new name, so the rename changed the row and did
                // not add a second one.
                Assert.Single(m_Links("Active = TRUE AND Name = renamed"));
                Assert.NotNull(l_Live.Do(f => m_Node(l_Tree, "renamed")));

                // Delete one by the Delete key, then restore it from the menu on empty space.
                l_Live.Do(f =>
                {
                    l_Tree.SelectedNode = m_Node(l_Tree, "Folder A");
                    LiveMain.Call(l_Tree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                });
                // Delete keeps the row and only sets Active to false.
                Assert.False(m_Links("Name = Folder A").Single().Active);
                Assert.Equal(2, l_Live.Do(f => l_Section.Nodes.Count));
                // A 5×5 area at the bottom left of the client area is empty space below the nodes,
                // where the menu offers LinkReconstruct.
                l_Live.Do(f => m_Menu(l_List, l_Tree, new Rectangle(0, l_Tree.ClientSize.Height - 5, 5, 5), "LinkReconstruct"));
                Assert.True(m_Links("Name = Folder A").Single().Active);
                Assert.Equal(3, l_Live.Do(f => l_Section.Nodes.Count));

                // Sort by the Name column: a click on its header; the choice is stored per link type.
                l_Live.Do(f => m_Mouse(l_Tree, l_Section.NodesColumns[0].Bounds, MouseButtons.Left, 1));
                Assert.Equal(new[] { "Folder A", "open.sh", "renamed" }, l_Live.Do(f => l_Section.Nodes.Cast<Node>().Select(n => n.Text).ToArray()));
                // The sort field is stored in the user settings under LinkList and Sortfield5.
                Assert.Equal("Name", ValsaRix.ValsaRix.GetUserSetting("LinkList", "Sortfield5"));
            }
        }

        [Fact]
        public void A_link_list_of_one_object_type_keeps_its_list_from_issue_to_issue_and_renames_by_F2()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                // The standard type's link list made to take files only, which shows it as one list.
                IssueTypeControls l_Control = (IssueTypeControls)OP_Data.SelectSingle<IssueTypeControls>(2206, OP_Data.ConnOP_System);
                // Every position except the one for files is set to 0, so the control shows a
                // ListView instead of the tree.
                l_Control.MailsPosition = l_Control.TasksPosition = l_Control.NotesPosition = l_Control.ContactsPosition = l_Control.AppointmentsPosition = 0;
                OP_Data.Update("IssueTypeControls", l_Control, OP_Data.ConnOP_System);
                string[] l_Files = m_Files(l_Live.Home);
                l_Live.Key(Keys.Control | Keys.N);
                int l_First = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                OPControlLinkList l_List = m_LinkList(l_Live);
                ListView l_View = (ListView)LiveMain.Field(l_List, "c_listViewLinkList");
                // one.txt goes to the first issue; after the next Ctrl+N, Folder A goes to the
                // second.
                l_Live.Do(f => m_Drop(l_View, l_Files[0]));
                l_Live.Key(Keys.Control | Keys.N);
                l_Live.Do(f => m_Drop(l_View, l_Files[2]));
                // Only the second issue's link is shown: the list does not carry over the first
                // issue's rows.
                Assert.Equal(new[] { "Folder A" }, l_Live.Do(f => l_View.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                // Shows the first issue through the form's m_ShowIssue, called by name.
                l_Live.Call("m_ShowIssue", l_First);
                Assert.Equal(new[] { "one.txt" }, l_Live.Do(f => l_View.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                // The ListView is not disposed and still has a parent, so the same list is reused
                // when another issue is shown.
                Assert.True(l_Live.Do(f => !l_View.IsDisposed && l_View.Parent != null));

                // F2 on the one selected row edits the name in the first column.
                l_Live.Do(f =>
                {
                    // F2 is handled for the one selected row; the rename box is then filled and
                    // confirmed with Enter.
                    l_View.Items[0].Selected = true;
                    LiveMain.Call(l_View, "OnKeyDown", new KeyEventArgs(Keys.F2));
                    Control l_Box = (Control)LiveMain.Field(l_List, "c_TextBoxXRename");
                    l_Box.Text = "renamed";
                    LiveMain.Call(l_Box, "OnKeyPress", new KeyPressEventArgs('\r'));
                });
                Assert.Equal("renamed", m_Links("IssueID = " + l_First).Single().Name);
                Assert.Equal("renamed", l_Live.Do(f => l_View.Items[0].Text));
            }
        }

        [Fact]
        public void Links_copied_in_one_issue_are_pasted_in_another_and_a_section_header_gets_the_list_menu()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                string[] l_Files = m_Files(l_Live.Home);
                l_Live.Key(Keys.Control | Keys.N);
                OPControlLinkList l_List = m_LinkList(l_Live);
                AdvTree l_Tree = (AdvTree)LiveMain.Field(l_List, "c_treeLinkList");
                // one.txt and Folder A are dropped, so the section has two links to delete.
                l_Live.Do(f => m_Drop(l_Tree, l_Files[0], l_Files[2]));
                // A right click on the section header offers what the empty space offers.
                l_Live.Do(f => m_Menu(l_List, l_Tree, l_Tree.Nodes[0].Bounds, "LinkDeleteAll"));
                // No active link remains anywhere in the database after LinkDeleteAll.
                Assert.Empty(m_Links("Active = TRUE"));
                // The deleted links are restored, so one.txt exists again for the copy below.
                l_Live.Do(f => m_Menu(l_List, l_Tree, new Rectangle(0, l_Tree.ClientSize.Height - 5, 5, 5), "LinkReconstruct"));

                // Copy puts the links and their files on the clipboard; paste stores them for the other issue.
                l_Live.Do(f => m_Menu(l_List, l_Tree, m_Node(l_Tree, "one.txt").Bounds, "LinkCopy"));
                // The clipboard holds the link's file path as a file drop list.
                Assert.Equal(new[] { l_Files[0] }, l_Live.Do(f => Clipboard.GetFileDropList().Cast<string>().ToArray()));
                l_Live.Key(Keys.Control | Keys.N);
                int l_Second = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                // The link list and its tree are read again for the second issue instead of
                // reusing the references taken for the first.
                l_List = m_LinkList(l_Live);
                l_Tree = (AdvTree)LiveMain.Field(l_List, "c_treeLinkList");
                l_Live.Do(f => m_Menu(l_List, l_Tree, new Rectangle(0, l_Tree.ClientSize.Height - 5, 5, 5), "LinkInsert"));
                // Only the copied link, one.txt, is stored for the second issue.
                Assert.Equal(new[] { "one.txt" }, m_Links("Active = TRUE AND IssueID = " + l_Second).Select(k => k.Name));
                Assert.Equal(new[] { "one.txt" }, l_Live.Do(f => l_Tree.Nodes[0].Nodes.Cast<Node>().Select(n => n.Text).ToArray()));

                // Files copied in a file manager reach the clipboard as text: a path and a file URI a line.
                l_Live.Do(f => Clipboard.SetText(l_Files[1] + "\n" + new Uri(l_Files[2]).AbsoluteUri));
                // The pasted text holds one plain path and one file URI; both are stored as links.
                l_Live.Do(f => m_Menu(l_List, l_Tree, new Rectangle(0, l_Tree.ClientSize.Height - 5, 5, 5), "LinkInsert"));
                // The second issue then has one.txt from the earlier paste plus open.sh and Folder
                // A from this one.
                Assert.Equal(new[] { "Folder A", "one.txt", "open.sh" }, m_Links("Active = TRUE AND IssueID = " + l_Second).Select(k => k.Name).OrderBy(n => n));
            }
        }

        [Fact]
        public void Files_dropped_on_the_New_button_go_to_the_new_issue_only()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                string[] l_Files = m_Files(l_Live.Home);
                l_Live.Do(f =>
                {
                    Control l_Bar = (Control)LiveMain.Field(f, "c_ribbonBarIssue");
                    Assert.True(l_Bar.AllowDrop);
                    // A point 5 pixels from the bar's left edge at half its height, in screen
                    // coordinates because DragEventArgs carries screen positions.
                    Point l_OnNew = l_Bar.PointToScreen(new Point(5, l_Bar.Height / 2));
                    DragEventArgs l_Args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { l_Files[0] }), 0, l_OnNew.X, l_OnNew.Y, DragDropEffects.Copy, DragDropEffects.None);
                    LiveMain.Call(l_Bar, "OnDragOver", l_Args);
                    // OnDragOver must accept the file drop as Copy before the drop is raised.
                    Assert.Equal(DragDropEffects.Copy, l_Args.Effect);
                    LiveMain.Call(l_Bar, "OnDragDrop", l_Args);
                });
                // The drop made and showed a new issue, whose id is read here.
                int l_New = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                Assert.Equal(new[] { "one.txt" }, m_Links("Active = TRUE AND IssueID = " + l_New).Select(k => k.Name));
                // Handed on like other added links: the undo list holds the adding.
                Assert.NotEmpty((Dictionary<int, UndoLog>)OP_Data.Select<UndoLog>("ProcessType = AddLink AND IssueID = " + l_New, OP_Data.ConnOP_User));
                OPControlLinkList l_List = m_LinkList(l_Live);
                Assert.Equal(new[] { "one.txt" }, l_Live.Do(f => ((AdvTree)LiveMain.Field(l_List, "c_treeLinkList")).Nodes[0].Nodes.Cast<Node>().Select(n => n.Text).ToArray()));

                // The next new issue, from the issue tree's menu, starts without links.
                l_Live.Do(f => LiveMain.Call(LiveMain.Field(f, "c_userControlIssueSelection"), "e_ContextMenuNewIssue_Click", null, EventArgs.Empty));
                int l_Next = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                Assert.NotEqual(l_New, l_Next);
                // The next issue has no links at all, active or not, so the dropped file was not
                // added to it.
                Assert.Empty(m_Links("IssueID = " + l_Next));
            }
        }

        [Fact]
        public void A_directory_tree_is_imported_into_a_chosen_folder_as_folders_issues_and_links()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                string l_Source = Path.Combine(l_Live.Home, "Project");
                Directory.CreateDirectory(Path.Combine(l_Source, "Sub"));
                File.WriteAllText(Path.Combine(l_Source, "a.txt"), "a");
                File.WriteAllText(Path.Combine(l_Source, "Sub", "b.txt"), "b");
                // Ctrl+Shift+N makes a folder; the next line throws unless exactly one active
                // folder exists.
                l_Live.Key(Keys.Control | Keys.Shift | Keys.N);
                int l_Target = ((Dictionary<int, Folder>)OP_Data.Select<Folder>("Active = TRUE", OP_Data.ConnOP_User)).Keys.Single();

                // Import > From Directory: the source chosen in the directory tree, then the folder it goes to.
                Form l_Import = l_Live.Opens(f => LiveMain.Call(f, "e_buttonItemImportDirectory_Click", null, EventArgs.Empty));
                // The dialog's OK opens a second form, the folder selection, which this Opens
                // returns.
                Form l_Select = l_Live.Opens(f =>
                {
                    TreeView l_Tree = (TreeView)LiveMain.Field(l_Import, "c_treeViewSource");
                    // Starts at the root node "/" and, for each part of the source path, expands
                    // the current node before looking among its children for that part.
                    TreeNode l_Node = l_Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "/");
                    foreach (string l_Part in l_Source.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        l_Node.Expand();
                        l_Node = l_Node.Nodes.Cast<TreeNode>().Single(n => n.Text == l_Part);
                    }
                    l_Tree.SelectedNode = l_Node;
                    ((Button)LiveMain.Field(l_Import, "c_buttonXOK")).PerformClick();
                });
                // Picks the target folder in the selection dialog and confirms it.
                l_Live.Do(f =>
                {
                    ((UserControlIssueSelection)LiveMain.Field(l_Select, "c_userControlIssueSelection")).m_SelectFolder(l_Target);
                    ((Button)LiveMain.Field(l_Select, "c_buttonXOK")).PerformClick();
                });
                // Polls for up to 5 s until the import dialog has closed.
                for (int i = 0; i < 100 && l_Live.Do(f => !l_Import.IsDisposed); i++) Thread.Sleep(50);

                Folder l_Folder = ((Dictionary<int, Folder>)OP_Data.Select<Folder>("Active = TRUE AND FolderID = " + l_Target, OP_Data.ConnOP_User)).Values.Single();
                // The chosen folder itself now carries the source directory's name.
                Assert.Equal("Project", l_Folder.FolderName);
                Dictionary<int, Issue> l_Issues = (Dictionary<int, Issue>)OP_Data.Select<Issue>("Active = TRUE AND FolderID = " + l_Folder.ID, OP_Data.ConnOP_User);
                // The import made one issue for the directory and one for its subdirectory, both
                // in that folder.
                Assert.Equal(new[] { "Project", "Sub" }, l_Issues.Values.Select(i => i.Name).OrderBy(n => n));
                foreach (Issue l_Issue in l_Issues.Values)
                    Assert.Equal(l_Issue.Name == "Project" ? "a.txt" : "b.txt", m_Links("Active = TRUE AND IssueID = " + l_Issue.ID).Single().Name);
                Assert.True(l_Live.Do(f => l_Import.IsDisposed));
            }
        }

        [Fact]
        public void A_task_link_shows_in_the_task_bar_selects_its_issue_and_leaves_it_when_done()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                l_Live.Key(Keys.Control | Keys.N);
                int l_IssueID = l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                // A task link of another issue dragged onto this issue's form.
                IssueLink l_Task = new IssueLink { ID = 77, IssueID = 99, LinkType = 1, Active = true, Subject = "Call back", Link = "task" };
                DataObject l_Data = new DataObject();
                // The link travels in the data format named "ElvaNexLinkList", as a List of
                // IssueLink.
                l_Data.SetData("ElvaNexLinkList", new List<IssueLink> { l_Task });
                l_Live.Do(f =>
                {
                    Control l_Panel = (Control)LiveMain.Field(f, "c_panelExMain");
                    DragEventArgs l_Args = new DragEventArgs(l_Data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                    // OnDragEnter is raised first so the panel can accept the data before the
                    // drop.
                    LiveMain.Call(l_Panel, "OnDragEnter", l_Args);
                    LiveMain.Call(l_Panel, "OnDragDrop", l_Args);
                });
                // Exactly one active task that is not done (Status 2) exists, and it now belongs
                // to the shown issue.
                IssueLink l_Stored = m_Links("Active = TRUE AND LinkType = 1 AND Status <> 2").Single();
                Assert.Equal(l_IssueID, l_Stored.IssueID);
                UserControlTaskBar l_TaskBar = l_Live.Field<UserControlTaskBar>("c_userControlTaskBar");
                ListView l_Tasks = (ListView)LiveMain.Field(l_TaskBar, "c_opListViewTaskBar");
                Assert.Equal(new[] { "Call back" }, l_Live.Do(f => l_Tasks.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));

                // Renamed by F2 in the issue's link list: the task bar follows, also through undo and redo.
                OPControlLinkList l_List = m_LinkList(l_Live);
                AdvTree l_Tree = (AdvTree)LiveMain.Field(l_List, "c_treeLinkList");
                l_Live.Do(f => m_Rename(l_List, l_Tree, "Call back", "Call supplier"));
                // The task bar item follows the rename at once.
                Assert.Equal("Call supplier", l_Live.Do(f => l_Tasks.Items[0].Text));
                // Ctrl+Z undoes the rename, and the task bar shows the old subject; Ctrl+Y then
                // redoes it.
                l_Live.Key(Keys.Control | Keys.Z);
                Assert.Equal("Call back", l_Live.Do(f => l_Tasks.Items[0].Text));
                l_Live.Key(Keys.Control | Keys.Y);
                Assert.Equal("Call supplier", l_Live.Do(f => l_Tasks.Items[0].Text));

                // The Task Bar tab, and a task selected in it, shows that task's issue.
                l_Live.Key(Keys.Control | Keys.N);
                l_Live.Do(f => ((Bar)LiveMain.Field(f, "c_barIssueSelection")).SelectedDockContainerItem = (DockContainerItem)LiveMain.Field(f, "c_dockContainerItemTaskBar"));
                l_Live.Do(f => l_Tasks.Items[0].Selected = true);
                // Polls for up to 5 s until the form shows the task's issue.
                for (int i = 0; i < 100 && l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID) != l_IssueID; i++) Thread.Sleep(50);
                Assert.Equal(l_IssueID, l_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID));

                // Ctrl+Shift+Enter marks it done: stored with status 2 and its new subject, and gone from the task bar.
                l_Live.Do(f => LiveMain.Call(l_Tasks, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Enter)));
                IssueLink l_Done = (IssueLink)OP_Data.SelectSingle<IssueLink>(l_Stored.ID, OP_Data.ConnOP_User);
                // Status and Subject are compared as one array, so a failure shows both values.
                Assert.Equal(new object[] { 2, "Call supplier" }, new object[] { l_Done.Status, l_Done.Subject });
                // The done task no longer appears in the task bar.
                Assert.Equal(0, l_Live.Do(f => l_Tasks.Items.Count));
            }
        }

        [Fact]
        public void The_task_bar_sorts_by_the_clicked_column_after_the_columns_were_reordered()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                UserControlTaskBar l_TaskBar = l_Live.Field<UserControlTaskBar>("c_userControlTaskBar");
                ListView l_Tasks = (ListView)LiveMain.Field(l_TaskBar, "c_opListViewTaskBar");
                // The user drags the Status column (third) to the front, then clicks it.
                l_Live.Do(f =>
                {
                    Assert.Equal("Status", l_Tasks.Columns[2].Text);
                    // DisplayIndex only changes where the column is drawn; its index in Columns
                    // stays 2.
                    l_Tasks.Columns[2].DisplayIndex = 0;
                    // The click event carries the Columns index 2, not the display position 0; the
                    // asserts show the sort uses the Status column.
                    LiveMain.Call(l_Tasks, "OnColumnClick", new ColumnClickEventArgs(2));
                });
                Assert.Equal("Status", ValsaRix.ValsaRix.GetUserSetting("TaskBar", "SortField"));
                // The clicked column's header image shows an ascending sort.
                Assert.Equal("Sorted Ascending.bmp", l_Live.Do(f => l_Tasks.Columns[2].ImageKey));
            }
        }

        /// <summary>one.txt, open.sh (a script that writes the path it was started with beside it) and "Folder A".</summary>
        private static string[] m_Files(string p_Home)
        {
            string l_Dir = Path.Combine(p_Home, "files");
            Directory.CreateDirectory(Path.Combine(l_Dir, "Folder A"));
            File.WriteAllText(Path.Combine(l_Dir, "one.txt"), "one");
            // The script writes "$0", the path it was started with, into a file of the same name
            // with ".opened" added.
            File.WriteAllText(Path.Combine(l_Dir, "open.sh"), "#!/bin/sh\necho \"$0\" > \"$0.opened\"\n");
            // The script is made executable and the call waits for chmod to finish, so it can be
            // run when the link is opened.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(l_Dir, "open.sh") + "\"").WaitForExit();
            // Tests rely on this order: [0] is one.txt, [1] is open.sh and [2] is Folder A.
            return new[] { Path.Combine(l_Dir, "one.txt"), Path.Combine(l_Dir, "open.sh"), Path.Combine(l_Dir, "Folder A") };
        }

        private static OPControlLinkList m_LinkList(LiveMain p_Live)
        {
            // Single throws unless the form holds exactly one link list.
            return p_Live.Do(f => ((Dictionary<int, OPControlLinkList>)LiveMain.Field(f, "glst_OPControlLinkList")).Values.Single());
        }

        private static List<IssueLink> m_Links(string p_Filter)
        {
            // Returns every row matching the filter, including inactive ones, unless the filter
            // itself checks Active.
            return ((Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>(p_Filter, OP_Data.ConnOP_User)).Values.ToList();
        }

        /// <summary>
        /// Files dropped from outside as a file manager offers them (Copy, Move, Link): Mono's drag and drop passes on
        /// only the source's first action and Copy, and drops only for an effect it passed on.
        /// </summary>
        private static void m_Drop(Control p_Target, params string[] p_Files)
        {
            // The allowed effect is Copy only, matching what the summary says Mono passes on.
            DragEventArgs l_Args = new DragEventArgs(new DataObject(DataFormats.FileDrop, p_Files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            LiveMain.Call(p_Target, "OnDragEnter", l_Args);
            // The drop is raised only when OnDragEnter set an effect that is also allowed; a
            // rejected drag adds nothing.
            if ((l_Args.Effect & l_Args.AllowedEffect) != 0) LiveMain.Call(p_Target, "OnDragDrop", l_Args);
        }

        /// <summary>Rename by F2 in the tree: the edit box over the name, Enter.</summary>
        private static void m_Rename(OPControlLinkList p_List, AdvTree p_Tree, string p_Name, string p_NewName)
        {
            // m_Node gives null when no link has that name, and the tree then has no selected node
            // for F2.
            p_Tree.SelectedNode = m_Node(p_Tree, p_Name);
            LiveMain.Call(p_Tree, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Control l_Box = (Control)LiveMain.Field(p_List, "c_TextBoxXRename");
            l_Box.Text = p_NewName;
            // Enter arrives as the KeyPress character '\r', which confirms the edit.
            LiveMain.Call(l_Box, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        private static Node m_Node(AdvTree p_Tree, string p_Text)
        {
            // Searches only the links of the first section, and returns null when none has that
            // text.
            return p_Tree.Nodes[0].Nodes.Cast<Node>().FirstOrDefault(n => n.Text == p_Text);
        }

        /// <summary>A press (and release) of a mouse button in the middle of p_Bounds.</summary>
        internal static void m_Mouse(Control p_Control, Rectangle p_Bounds, MouseButtons p_Button, int p_Clicks)
        {
            // Takes the centre of p_Bounds: bounds (10, 20, 100, 30) give the point (60, 35).
            MouseEventArgs l_Args = new MouseEventArgs(p_Button, p_Clicks, p_Bounds.X + p_Bounds.Width / 2, p_Bounds.Y + p_Bounds.Height / 2, 0);
            LiveMain.Call(p_Control, "OnMouseDown", l_Args);
            // The same event data serves both press and release, so the two happen at the same
            // point.
            LiveMain.Call(p_Control, "OnMouseUp", l_Args);
        }

        /// <summary>A right click at p_Bounds and the choice of a context menu entry, as its user makes them.</summary>
        private static void m_Menu(object p_Owner, Control p_Control, Rectangle p_Bounds, string p_Item)
        {
            m_Mouse(p_Control, p_Bounds, MouseButtons.Right, 1);
            // The pointer is moved to the same point, where a real right click would have left it.
            Cursor.Position = p_Control.PointToScreen(new Point(p_Bounds.X + p_Bounds.Width / 2, p_Bounds.Y + p_Bounds.Height / 2));
            // Raising OnOpening lets the menu's opening code run before an entry is picked.
            LiveMain.Call(p_Control.ContextMenuStrip, "OnOpening", new CancelEventArgs());
            ButtonItem l_Menu = (ButtonItem)LiveMain.Field(p_Owner, "c_buttonItemContextMenu");
            // The entry is found by Name among the owner's c_buttonItemContextMenu items; Single
            // throws when it is missing.
            BaseItem l_Item = l_Menu.SubItems.Cast<BaseItem>().Single(i => i.Name == p_Item);
            // The entry's name is the assert message, so a disabled entry is named in the failure.
            Assert.True(l_Item.Enabled, p_Item);
            ((ToolStripItem)LiveMain.Field(l_Item, "g_StripItem")).PerformClick();
        }
    }
}
