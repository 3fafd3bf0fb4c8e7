/*
 * Runs the live main form through each action that has an undo entry and checks the database rows
 * after Ctrl+Z and Ctrl+Y. Each test starts its own LiveMain. It performs the action under test by
 * key, handler call or control method, then calls UndoRedo. Ctrl+Z acts on the newest entry, so
 * that action must be the last one before the call. The asserted IDs follow the order in which
 * rows are created within the test. The last test passes the first session's home to a second
 * Start, so it runs on the same stored data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>
    /// Undo / redo: every stored action (on folders, issues, form values, the note, links, import and the task bar)
    /// undone with Ctrl+Z (or the QAT Undo list) and redone with Ctrl+Y (or the Redo list), read back from the
    /// database.
    /// </summary>
    public class UndoRedoTests
    {
        /// <summary>
        /// Each reader fetches the row with the given ID anew from the user connection, so the
        /// asserts check what was stored rather than what the form holds.
        /// </summary>
        private static Issue IssueRow(int p_ID) { return (Issue)OP_Data.SelectSingle<Issue>(p_ID, OP_Data.ConnOP_User); }
        private static Folder FolderRow(int p_ID) { return (Folder)OP_Data.SelectSingle<Folder>(p_ID, OP_Data.ConnOP_User); }
        private static IssueLink LinkRow(int p_ID) { return (IssueLink)OP_Data.SelectSingle<IssueLink>(p_ID, OP_Data.ConnOP_User); }

        /// <summary>Ctrl+Z undoes the newest entry, Ctrl+Y redoes it; the database is read after each.</summary>
        private static void UndoRedo<T>(LiveMain p_Live, Func<T> p_Read, T p_Undone, T p_Redone)
        {
            // Both asserts run, and the redo comes last, so the redone state is what the following
            // steps of a test build on. For example, after a new issue is made, the undo reads
            // Active as false and the redo reads it as true again.
            p_Live.Key(Keys.Control | Keys.Z);
            Assert.Equal(p_Undone, p_Read());
            p_Live.Key(Keys.Control | Keys.Y);
            Assert.Equal(p_Redone, p_Read());
        }

        /// <summary>Selects exactly these rows of a list, as the user's clicks do.</summary>
        private static void Choose(ListView p_List, params int[] p_Rows)
        {
            // Every item is assigned true or false, so rows selected earlier are cleared and only
            // the listed indexes remain selected.
            foreach (ListViewItem l_Item in p_List.Items) l_Item.Selected = p_Rows.Contains(l_Item.Index);
        }

        /// <summary>
        /// Reads the ID of the issue the form currently shows from its private gstr_Issue field.
        /// </summary>
        private static int Shown(LiveMain p_Live) { return p_Live.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID); }

        [Fact]
        public void Issue_actions_are_undone_with_ctrl_z_and_redone_with_ctrl_y()
        {
            using (LiveMain l = LiveMain.Start())
            {
                UserControlIssueSelection l_Selection = l.Field<UserControlIssueSelection>("c_userControlIssueSelection");
                // Folder 1 is made first, so the issues that follow are made in it; the move check
                // below expects issue 2 to start in folder 1.
                l.Key(Keys.Control | Keys.Shift | Keys.N);
                l.Key(Keys.Control | Keys.N);
                UndoRedo(l, () => IssueRow(1).Active, false, true);
                Assert.Equal(1, Shown(l));
                // This second issue becomes ID 2 and is the one shown while the name box is
                // edited.
                l.Key(Keys.Control | Keys.N);

                // The name box, and a rename in the tree of an issue not shown (stored as form field Contents).
                l.Do(f => l.Field<TextBox>("c_textBoxXIssueName").Text = "Wall");
                // The Leave handler is called, as leaving the box would, so the typed name is
                // stored as an entry.
                l.Call("e_textBoxXIssueName_Leave", null, EventArgs.Empty);
                UndoRedo(l, () => IssueRow(2).Name, "New issue", "Wall");
                // Issue 1 is renamed while issue 2 is shown, so the undo has to reach an issue
                // that is not on screen.
                l.Call("e_userControlIssueSelection_IssueRenamed", IssueRow(1), "Roof");
                UndoRedo(l, () => IssueRow(1).Name, "New issue", "Roof");

                // Moves issue 2 to folder 0; the undo puts it back in folder 1.
                l.Do(f => l_Selection.m_MoveIssue(2, 0, true));
                UndoRedo(l, () => IssueRow(2).FolderID, 1, 0);
                // Copying issue 2 into folder 1 creates issue 3, which the undo deactivates.
                l.Do(f => l_Selection.m_CopyIssue(2, 1, true));
                UndoRedo(l, () => IssueRow(3).Active, false, true);

                // Issue 2 is selected so the F3 keys act on it. Because each redo leaves its
                // result in place, Ctrl+F3 finds the issue archived and Ctrl+Delete finds it
                // active.
                l.Call("m_SelectIssue", 2);
                l.Key(Keys.F3);
                UndoRedo(l, () => IssueRow(2).Archive, false, true);
                l.Key(Keys.Control | Keys.F3);
                UndoRedo(l, () => IssueRow(2).Archive, true, false);
                l.Key(Keys.Control | Keys.Delete);
                UndoRedo(l, () => IssueRow(2).Active, true, false);
            }
        }

        [Fact]
        public void Folder_actions_are_undone_and_redone()
        {
            using (LiveMain l = LiveMain.Start())
            {
                UserControlIssueSelection l_Selection = l.Field<UserControlIssueSelection>("c_userControlIssueSelection");
                l.Key(Keys.Control | Keys.Shift | Keys.N);
                UndoRedo(l, () => FolderRow(1).Active, false, true);
                // Folder 1 is selected so the next new folder is made inside it, as the following
                // assert checks.
                l.Do(f => l_Selection.m_SelectFolder(1));
                l.Key(Keys.Control | Keys.Shift | Keys.N);
                Assert.Equal(1, FolderRow(2).FolderID);

                l.Do(f => l_Selection.m_SelectFolder(1));
                // The tree's cell-edit-ending handler is given "Roof" with folder 1 selected, and
                // it renames that folder.
                l.Do(f => LiveMain.Call(l_Selection, "e_advTreeIssues_CellEditEnding", null, new DevComponents.AdvTree.CellEditEventArgs("Roof")));
                UndoRedo(l, () => FolderRow(1).FolderName, "New folder", "Roof");
                // Moves folder 2 to folder 0.
                l.Do(f => l_Selection.m_MoveFolder(2, 0, false));
                UndoRedo(l, () => FolderRow(2).FolderID, 1, 0);
                // Copying folder 2 into folder 1 creates folder 3.
                l.Do(f => l_Selection.m_CopyFolder(2, 1, true));
                UndoRedo(l, () => FolderRow(3).Active, false, true);

                l.Do(f => l_Selection.m_SelectFolder(3));
                l.Call("e_buttonItemFolderToArchive_Click", null, EventArgs.Empty);
                UndoRedo(l, () => FolderRow(3).Archive, false, true);
                l.Call("e_userControlIssueSelection_DeArchiveFolder", FolderRow(3));
                UndoRedo(l, () => FolderRow(3).Archive, true, false);
                // Folder 1 is selected again so the delete button acts on it.
                l.Do(f => l_Selection.m_SelectFolder(1));
                l.Click("c_buttonItemFolderDelete");
                UndoRedo(l, () => FolderRow(1).Active, true, false);

                // A directory imported into folder 2: its new folder and its issue go and come back together.
                string l_Directory = Path.Combine(l.Home, "Site");
                Directory.CreateDirectory(Path.Combine(l_Directory, "Plans"));
                File.WriteAllText(Path.Combine(l_Directory, "Plans", "a.txt"), "x");
                File.WriteAllText(Path.Combine(l_Directory, "b.txt"), "x");
                // Opens the import form through m_Import with the file system as source.
                FormImport l_Import = (FormImport)l.Opens(f => LiveMain.Call(f, "m_Import", FormImport.enumImportSource.Filesystem));
                // Imports the Site directory into folder 2 by invoking on the import form.
                l_Import.Invoke((Action)(() => l_Import.m_Import(new DirectoryInfo(l_Directory), 2)));
                // Expected: folder 4 is named Site with parent 2, and issue 2 is named Site in
                // folder 4.
                Assert.Equal("Site 2 Site 4", FolderRow(4).FolderName + " " + FolderRow(4).FolderID + " " + IssueRow(2).Name + " " + IssueRow(2).FolderID);
                // One undo deactivates both the folder and the issue, and one redo restores both,
                // so the import is a single entry.
                UndoRedo(l, () => FolderRow(4).Active + " " + IssueRow(2).Active, "False False", "True True");
            }
        }

        [Fact]
        public void Value_changes_and_the_note_are_undone_and_redone()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Key(Keys.Control | Keys.N);
                // The form's controls are keyed by control ID; 2201 holds the priority combo and
                // 1415 the text box.
                Dictionary<int, OPControl> l_Controls = l.Field<Dictionary<int, OPControl>>("glst_OPControl");
                ComboBox l_Priority = l.Do(f => (ComboBox)LiveMain.Field(l_Controls[2201], "c_comboControlPriority"));
                // Sets the combo to the text OP_Data gives for ContPrio1, then calls its Leave
                // handler so the value is stored.
                l.Do(f => { l_Priority.Text = OP_Data.GetText("ITD", "ContPrio1"); LiveMain.Call(l_Controls[2201], "e_comboControlPriority_Leave", null, EventArgs.Empty); });
                UndoRedo(l, () => IssueRow(1).Priority, 0, 1);

                // A text box: leaving it empty stores nothing; undoing its first text empties it again.
                OPControlTextBox l_TextBox = (OPControlTextBox)l_Controls[1415];
                RichTextBox l_Text = l.Do(f => (RichTextBox)LiveMain.Field(l_TextBox, "richTextBox"));
                Func<string> l_Content = () => ((IssueContent)OP_Data.SelectSingle<IssueContent>("IssueID = 1 AND IssueTypeControlID = 1415", OP_Data.ConnOP_User)).Content;
                // This store runs while the box is still empty, before any text is typed.
                l.Do(f => l_TextBox.m_StoreText());
                l.Do(f => { l_Text.Text = "first"; l_TextBox.m_StoreText(); });
                l.Do(f => { l_Text.Text = "second"; l_TextBox.m_StoreText(); });
                // Two stores give two entries, so one undo goes back from "second" to "first".
                UndoRedo(l, l_Content, "first", "second");
                // The redo also puts the text back in the box, not only in the row.
                Assert.Equal("second", l.Do(f => l_Text.Text));
                l.Key(Keys.Control | Keys.Z);
                l.Key(Keys.Control | Keys.Z);
                // Two undos go from "second" to "first" and then to the empty start. The joined
                // string checks the stored content and the box text together.
                Assert.Equal("||", l_Content() + "|" + l.Do(f => l_Text.Text) + "|");
                l.Key(Keys.Control | Keys.Z);
                // A third undo already reaches the priority, which shows that the empty store made
                // no entry of its own.
                Assert.Equal(0, IssueRow(1).Priority);

                // The note of a type with a note field: typing is undone in the editor (the list's top entry);
                // leaving the note then stores the text from before that undo as a redo entry.
                l.Call("m_NewIssue", 23, 0);
                l.Call("m_NewIssue", 23, 0);
                l.Call("m_SelectIssue", 2);
                UserControlTextControl l_Note = l.Field<UserControlTextControl>("c_Note");
                RichTextBox l_Editor = l.Do(f => (RichTextBox)LiveMain.Field(l_Note, "c_textControl"));
                l.Do(f => l_Editor.SelectedText = "abc");
                l.Key(Keys.Control | Keys.Z);
                Assert.Equal("", l.Do(f => l_Editor.Text));
                // The editor's undo does not change which issue is shown.
                Assert.Equal(2, Shown(l));
                l.Call("e_Note_Leave", null, EventArgs.Empty);
                // The redo entry made on leaving brings "abc" back into both the row and the
                // editor.
                l.Key(Keys.Control | Keys.Y);
                Assert.Contains("abc", IssueRow(2).Note);
                Assert.Equal("abc", l.Do(f => l_Editor.Text));
                // After that, the note behaves like any stored entry.
                UndoRedo(l, () => IssueRow(2).Note.Contains("abc"), false, true);

                // Words typed in the note (the window enabled, as behind the check, so the editor takes the focus) while
                // the rename of another issue is redone, with the task bar tab in front, are the shown issue's; a
                // priority of the standard type, redone while a note issue is shown, is set all the same.
                l.Call("e_userControlIssueSelection_IssueRenamed", IssueRow(3), "Call");
                l.Key(Keys.Control | Keys.Z);
                l.Call("m_SelectIssue", 2);
                // Brings the task bar tab to the front of the issue selection bar.
                l.Do(f => ((DevComponents.DotNetBar.Bar)LiveMain.Field(f, "c_barIssueSelection")).SelectedDockContainerItem =
                    (DevComponents.DotNetBar.DockContainerItem)LiveMain.Field(f, "c_dockContainerItemTaskBar"));
                // The form is enabled, the editor is focused and "xyz" is typed, all before the
                // redo.
                l.Do(f => { f.Enabled = true; l_Editor.Focus(); l_Editor.SelectedText = "xyz"; });
                l.Key(Keys.Control | Keys.Y);
                // The form is disabled again once the redo has run.
                l.Do(f => f.Enabled = false);
                Assert.Equal("Call", IssueRow(3).Name);
                Assert.Contains("xyz", IssueRow(2).Note);
                // The priority undone earlier can still be redone, and it reaches issue 1 even
                // though note issue 2 is shown.
                l.Key(Keys.Control | Keys.Y);
                Assert.Equal(1, IssueRow(1).Priority);
            }
        }

        [Fact]
        public void Link_actions_are_undone_and_redone()
        {
            using (LiveMain l = LiveMain.Start())
            {
                UserControlIssueSelection l_Selection = l.Field<UserControlIssueSelection>("c_userControlIssueSelection");
                UserControlTaskBar l_TaskBar = l.Field<UserControlTaskBar>("c_userControlTaskBar");
                l.Key(Keys.Control | Keys.N);
                l.Key(Keys.Control | Keys.N);
                l.Call("m_SelectIssue", 1);
                // 2206 is the link list control of issue 1.
                OPControlLinkList l_List = l.Do(f => ((Dictionary<int, OPControlLinkList>)LiveMain.Field(f, "glst_OPControlLinkList"))[2206]);
                Directory.CreateDirectory(l.Home);
                File.WriteAllText(Path.Combine(l.Home, "plan.txt"), "x");
                File.WriteAllText(Path.Combine(l.Home, "scan.pdf"), "x");

                // A file dropped on the link list.
                l.Do(f =>
                {
                    DataObject l_Data = new DataObject();
                    l_Data.SetFileDropList(new System.Collections.Specialized.StringCollection { Path.Combine(l.Home, "plan.txt") });
                    // The drop data is first passed to m_CheckExternalDragData, then given to the
                    // list's DragDrop handler.
                    OPDragDrop.m_CheckExternalDragData(l_Data);
                    LiveMain.Call(l_List, "e_LinkList_DragDrop", l_List, new DragEventArgs(l_Data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                });
                UndoRedo(l, () => LinkRow(1).Active, false, true);
                // After the redo, the list shows the link again.
                Assert.Equal(1, LiveMain.Call(l_List, "m_GetNumberOfLinks"));

                // Renamed (a file link keeps its text in Name), deleted.
                l.Do(f =>
                {
                    // Opens the rename box over the link, sets its text, and ends the edit as the
                    // user would.
                    LiveMain.Call(l_List, "m_RenameLinkMakeTextBox", LinkRow(1), new System.Drawing.Rectangle(0, 0, 100, 20), LiveMain.Field(l_List, "panelOPControl"));
                    ((Control)LiveMain.Field(l_List, "c_TextBoxXRename")).Text = "Plan";
                    LiveMain.Call(l_List, "m_RenameLinkEditEnd");
                });
                UndoRedo(l, () => LinkRow(1).Name, "plan.txt", "Plan");
                l.Do(f => l_List.m_DeleteLinks(new List<IssueLink> { LinkRow(1) }, true));
                UndoRedo(l, () => LinkRow(1).Active, true, false);
                // This extra undo reactivates link 1, so that it can be moved next.
                l.Key(Keys.Control | Keys.Z);

                // Moved to issue 2 (dropped there, removed here, both entries joined): one undo.
                l.Do(f =>
                {
                    DataObject l_Data = new DataObject();
                    // The dragged link is carried under the "ElvaNexLinkList" data format.
                    l_Data.SetData("ElvaNexLinkList", new List<IssueLink> { LinkRow(1) });
                    OPDragDrop.m_CheckExternalDragData(l_Data);
                    // Dropping on issue 2 adds a new link there, and the delete removes link 1
                    // from issue 1.
                    LiveMain.Call(l_Selection, "m_TreeAndListDragDrop", 2);
                    l_List.m_DeleteLinks(new List<IssueLink> { LinkRow(1) }, true);
                    // UndoConnect joins the AddLink and RemoveLink entries into one MoveLink
                    // entry.
                    LiveMain.Call(f, "e_OPControlLinklist_UndoConnect", "AddLink", "RemoveLink", "MoveLink");
                });
                Assert.Equal(2, LinkRow(2).IssueID);
                // One undo reactivates link 1 and deactivates link 2; the redo reverses both.
                UndoRedo(l, () => LinkRow(1).Active + " " + LinkRow(2).Active, "True False", "False True");

                // Attachments extracted (stored as the library stores them, then reported).
                l.Do(f =>
                {
                    // Builds the link from the file name as the library does, using issue type 22.
                    IssueLink l_Extracted = OPDragDrop.m_MakeIssueLinkFromFileName(Path.Combine(l.Home, "scan.pdf"), (Issue)LiveMain.Field(f, "gstr_Issue"),
                        ((Dictionary<int, IssueType>)LiveMain.Field(f, "glst_IssueType"))[22], new IssueTypeControls());
                    // The link is reported to the form through the extract handler for control
                    // 2206.
                    LiveMain.Call(f, "e_OPControlLinklist_LinkExtract", 2206, new List<IssueLink> { l_Extracted });
                });
                UndoRedo(l, () => LinkRow(3).Active, false, true);

                // A task marked done and deleted on the task bar.
                IssueLink l_Task = new IssueLink { IssueID = 1, IssueTypeControlID = 2206, LinkType = 1, Status = 1, Active = true, Subject = "Call" };
                l_Task.ID = OP_Data.Insert("IssueLink", l_Task, OP_Data.ConnOP_User);
                ListView l_Tasks = l.Do(f => (ListView)LiveMain.Field(l_TaskBar, "c_opListViewTaskBar"));
                l.Do(f => l_TaskBar.m_AddLink(l_Task));
                l.Do(f => l_TaskBar.m_SetStatusComlete(new List<IssueLink> { l_Task }));
                // Undo reads status 1 with the task on the bar; redo reads status 2 with the bar
                // empty.
                UndoRedo(l, () => LinkRow(4).Status + " " + l.Do(f => l_Tasks.Items.Count), "1 1", "2 0");
                // This undo sets the task back to open and puts it on the bar before it is
                // deleted.
                l.Key(Keys.Control | Keys.Z);
                l.Do(f => l_TaskBar.m_DeleteLinks(new List<IssueLink> { LinkRow(4) }));
                UndoRedo(l, () => LinkRow(4).Active + " " + l.Do(f => l_Tasks.Items.Count), "True 1", "False 0");
            }
        }

        [Fact]
        public void The_lists_show_each_entry_and_undo_or_redo_the_chosen_ones()
        {
            using (LiveMain l = LiveMain.Start())
            {
                UserControlUndoRedo l_Undo = l.Field<UserControlUndoRedo>("c_userControlUndo");
                UserControlUndoRedo l_Redo = l.Field<UserControlUndoRedo>("c_userControlRedo");
                ListView l_UndoList = (ListView)LiveMain.Field(l_Undo, "c_listView");
                ListView l_RedoList = (ListView)LiveMain.Field(l_Redo, "c_listView");
                // Column indexes are taken from the undo control's headers and then used on either
                // list.
                Func<ListView, int, string, string> l_Cell = (p_List, p_Row, p_Column) =>
                    l.Do(f => p_List.Items[p_Row].SubItems[((ColumnHeader)LiveMain.Field(l_Undo, p_Column)).Index].Text);
                // A folder, an issue and a rename make three entries, with the newest in row 0.
                l.Key(Keys.Control | Keys.Shift | Keys.N);
                l.Key(Keys.Control | Keys.N);
                l.Do(f => l.Field<TextBox>("c_textBoxXIssueName").Text = "Roof");
                l.Call("e_textBoxXIssueName_Leave", null, EventArgs.Empty);

                Assert.Equal("Change value", l_Cell(l_UndoList, 0, "c_columnHeaderProcess"));
                Assert.Equal("Roof", l_Cell(l_UndoList, 0, "c_columnHeaderIssue"));
                Assert.Equal("New folder", l_Cell(l_UndoList, 2, "c_columnHeaderObject"));
                // The new-folder entry shows no issue.
                Assert.Equal("", l_Cell(l_UndoList, 2, "c_columnHeaderIssue"));
                Assert.Equal("Redo selected", l.Do(f =>
                {
                    // Opens and closes the Redo button's drop-down, with DoEvents in between,
                    // before reading the caption of the Redo control's button.
                    ToolStripDropDownItem l_Arrow = (ToolStripDropDownItem)LiveMain.Field(LiveMain.Field(f, "c_buttonItemRedo"), "g_StripItem");
                    l_Arrow.ShowDropDown();
                    Application.DoEvents();
                    l_Arrow.HideDropDown();
                    return ((Control)LiveMain.Field(l_Redo, "c_ButtonXSelected")).Text;
                }));
                foreach (string l_Process in new[] { "ChangeValue", "ChgNote", "NewIssue", "DeleteIssue", "ArchiveIssue", "DeArchiveIssue",
                    "IssueMoved", "IssueCopied", "NewFolder", "DeleteFolder", "RenameFolder", "ArchiveFolder", "DeArchiveFolder", "FolderMoved",
                    "FolderCopied", "AddLink", "RemoveLink", "MoveLink", "RenameLink", "ExtractAttachments", "TaskStatus", "ImportFromFileSystem" })
                    Assert.NotEmpty(((UndoProcesses)OP_Data.SelectSingle<UndoProcesses>("ProcessType = " + l_Process, OP_Data.ConnOP_System)).ProcessText ?? "");

                // Undo Selected (rename and new folder); the new issue between them stays.
                l.Do(f => { Choose(l_UndoList, 0, 2); LiveMain.Call(l_Undo, "e_ButtonXSelected_Click", null, EventArgs.Empty); });
                // The folder is inactive again, but the issue created in it stays active.
                Assert.Equal("New issue|False|True", IssueRow(1).Name + "|" + FolderRow(1).Active + "|" + IssueRow(1).Active);
                // The redo list holds the two undone entries, with the new folder first.
                Assert.Equal(new[] { "New folder", "Change value" }, l.Do(f => l_RedoList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                // Redo Selected (the rename only).
                l.Do(f => { Choose(l_RedoList, 1); LiveMain.Call(l_Redo, "e_ButtonXSelected_Click", null, EventArgs.Empty); });
                Assert.Equal("Roof|False", IssueRow(1).Name + "|" + FolderRow(1).Active);
                // Undo all down to the chosen row, which the hover over the button shows first; a later hover
                // starts from the emptied list.
                l.Do(f => { Choose(l_UndoList, 1); LiveMain.Call(l_Undo, "e_ButtonXAll_MouseHover", null, EventArgs.Empty); LiveMain.Call(l_Undo, "e_ButtonXAll_Click", null, EventArgs.Empty); });
                Assert.Equal("New issue|False", IssueRow(1).Name + "|" + IssueRow(1).Active);
                Assert.Equal(0, l.Do(f => l_UndoList.Items.Count));
                // Hovering over and leaving the button with the undo list empty; the call has to
                // run without error.
                l.Do(f => { LiveMain.Call(l_Undo, "e_ButtonXAll_MouseHover", null, EventArgs.Empty); LiveMain.Call(l_Undo, "e_ButtonXAll_MouseLeave", null, EventArgs.Empty); });

                // Typing in a note puts its entry on top of the undo list; showing the list again keeps it.
                l.Call("m_NewIssue", 23, 0);
                l.Call("m_NewIssue", 23, 0);
                l.Call("m_SelectIssue", 2);
                RichTextBox l_Editor = l.Do(f => (RichTextBox)LiveMain.Field(LiveMain.Field(f, "c_Note"), "c_textControl"));
                l.Do(f => { f.Enabled = true; l_Editor.Focus(); l_Editor.SelectedText = "abc"; });
                // The VisibleChanged handler rebuilds the list, and the typed note is the top
                // entry.
                ListViewItem l_NoteItem = l.Do(f => { LiveMain.Call(l_Undo, "e_listView_VisibleChanged", null, EventArgs.Empty); return l_UndoList.Items[0]; });
                Assert.Equal("Change note", l_NoteItem.Text);
                // A second rebuild keeps the same item object rather than making a new one.
                Assert.Same(l_NoteItem, l.Do(f => { LiveMain.Call(l_Undo, "e_listView_VisibleChanged", null, EventArgs.Empty); return l_UndoList.Items[0]; }));
                // Cancel shows the issue undone last; the words typed with the editor focused (the window enabled, as
                // behind the check) are the note issue's.
                l.Do(f => LiveMain.Call(l_Undo, "e_buttonXCancel_Click", null, EventArgs.Empty));
                Assert.Contains("abc", IssueRow(2).Note);
            }
        }

        [Fact]
        public void After_a_restart_more_loads_the_stored_entries_to_undo()
        {
            string l_Home;
            using (LiveMain l = LiveMain.Start())
            {
                l_Home = l.Home;
                l.Key(Keys.Control | Keys.N);
                l.Key(Keys.Control | Keys.N);
                // Two issues and one undo leave one stored entry to undo and one to redo.
                l.Key(Keys.Control | Keys.Z);
            }
            // Starting with the same home opens the same stored data.
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                UserControlUndoRedo l_Undo = l.Field<UserControlUndoRedo>("c_userControlUndo");
                UserControlUndoRedo l_Redo = l.Field<UserControlUndoRedo>("c_userControlRedo");
                // After the restart, the undo list starts empty.
                Assert.Equal(0, l.Do(f => ((ListView)LiveMain.Field(l_Undo, "c_listView")).Items.Count));
                // More loads the stored entries into each list.
                l.Do(f => LiveMain.Call(l_Undo, "e_ButtonXMore_Click", null, EventArgs.Empty));
                l.Do(f => LiveMain.Call(l_Redo, "e_ButtonXMore_Click", null, EventArgs.Empty));
                Assert.Equal(new[] { 1, 1 }, l.Do(f => new[] { ((ListView)LiveMain.Field(l_Undo, "c_listView")).Items.Count, ((ListView)LiveMain.Field(l_Redo, "c_listView")).Items.Count }));
                // Undo and redo the creation of issue 1, the entry loaded by More.
                UndoRedo(l, () => IssueRow(1).Active, false, true);
                // The loaded redo entry recreates issue 2.
                l.Key(Keys.Control | Keys.Y);
                Assert.True(IssueRow(2).Active);
            }
        }
    }
}
