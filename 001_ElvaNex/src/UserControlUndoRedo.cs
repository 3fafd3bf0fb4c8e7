/*
 * Shows one side of an undo/redo history as a list of UndoLog records, and moves records between
 * an undo instance and a redo instance. New changes enter through m_StoreUndo, which writes a row
 * to the UndoLog table and puts it at the top of the list, while m_LoadMore pages older rows in
 * from the database. Undoing a row raises eventUndoRedo so the host applies the stored values,
 * flips the row's Undo flag in the database and moves the list item to the other instance's list.
 * Pending edits in the attached note control appear as a dummy row with ID 0, which is undone
 * through that control itself; static fields keep the note's content so those edits can later be
 * saved as a redo row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaNex
{
	public class UserControlUndoRedo : UserControl
	{
		/// <summary>
		/// Chooses the mode: which list this instance registers as, which Undo flag m_LoadMore
		/// queries, and which list undone items move to.
		/// </summary>
		public ValsaRix.enumUndoRedo g_UndoRedo;
		/// <summary>
		/// While set, selection-change events are ignored, so the temporary highlight from hovering
		/// the all-button does not overwrite g_ItemLastSelected or the button states.
		/// </summary>
		private bool g_ButtonFreeze;
		/// <summary>
		/// Static so that an undo instance can insert items into the redo instance's view and the
		/// reverse; each constructor overwrites the one for its own mode.
		/// </summary>
		private static ListView c_ListViewUndo;
		private static ListView c_ListViewRedo;
		private ValsaRix.UserControlTextControl g_Note;
		/// <summary>
		/// Issue of the most recent entry undone or redone, read by code outside this control.
		/// </summary>
		public static int g_LastUndoIssueID;
		/// <summary>
		/// Set when more than just the top entry is being undone; the note then jumps to the
		/// issue's saved note or redoes everything instead of stepping once.
		/// </summary>
		private bool g_NotOnlyTheLast;
		private IContainer components;
		private ValsaRix.PanelOP c_panelOP;
		private DevComponents.DotNetBar.ButtonX c_ButtonXSelected;
		private DevComponents.DotNetBar.ButtonX c_ButtonXMore;
		private DevComponents.DotNetBar.Controls.ListViewEx c_listView;
		private ColumnHeader c_columnHeaderProcess;
		private ColumnHeader c_columnHeaderObject;
		private ColumnHeader c_columnHeaderIssue;
		private DevComponents.DotNetBar.ButtonX c_ButtonXAll;
		private DevComponents.DotNetBar.ButtonX c_buttonXCancel;
		/// <summary>
		/// True only while an entry is being replayed; m_StoreUndo ignores calls during that time,
		/// so changes made by eventUndoRedo handlers are not logged again.
		/// </summary>
		public static bool g_UndoState = false;
		/// <summary>
		/// Note content captured just before a note undo; m_SaveDataOfUndoneNotes turns it into a
		/// redo row and then resets it to null.
		/// </summary>
		private static string g_NoteContentStorage = null;
		/// <summary>
		/// Issue the stored note content belongs to; stored content is used only while the note
		/// still shows this issue.
		/// </summary>
		private static int g_IdOfNoteContentStorage = 0;
		/// <summary>
		/// Note content right after the last note undo/redo, used to tell whether the user has
		/// edited the note since.
		/// </summary>
		private static string g_NoteContentCompareStorage = null;
		public delegate void delegateUndoRedo(ValsaRix.UndoLog pstr_UndoLog);

		public delegate void delegateCloseUndoRedo(ValsaRix.enumUndoRedo p_UndoRedo);

		public delegate void delegateUndoNoteContent(string p_NoteContent);

		public event delegateUndoRedo eventUndoRedo;
		public event delegateCloseUndoRedo eventCloseUndoRedo;
		public event delegateUndoNoteContent eventUndoneNoteContent;
		public ValsaRix.UserControlTextControl pr_Note
		{
			get
			{
				return this.g_Note;
			}
			set
			{
				this.g_Note = value;
			}
		}
		/// <summary>
		/// Index of the item whose selection changed last, or -1 after a deselection; the
		/// all-button undoes items 0 through this index.
		/// </summary>
		private int g_ItemLastSelected = -1;
		/// <summary>
		/// Indices selected before hovering the all-button, restored on mouse leave.
		/// </summary>
		private System.Collections.ArrayList glst_Selection = new System.Collections.ArrayList();
		/// <summary>
		/// Registers this instance's list view in the static field for its mode, so the opposite
		/// instance can move undone items into it.
		/// </summary>
		public UserControlUndoRedo(ValsaRix.enumUndoRedo p_UndoRedo)
		{
			this.InitializeComponent();
			this.g_UndoRedo = p_UndoRedo;
			this.c_columnHeaderProcess.Name = "c_columnHeaderProcess";
			this.c_columnHeaderObject.Name = "c_columnHeaderObject";
			this.c_columnHeaderIssue.Name = "c_columnHeaderIssue";
			if (this.g_UndoRedo == ValsaRix.enumUndoRedo.UNDO)
			{
				UserControlUndoRedo.c_ListViewUndo = this.c_listView;
				return;
			}
			UserControlUndoRedo.c_ListViewRedo = this.c_listView;
		}
		public void m_StoreUndo(string p_UndoProcess, string p_ObjectName, int p_IssueTypeControlID, ValsaRix.Issue pstr_Issue, string p_OldValue, string p_NewValue)
		{
			this.m_StoreUndo(p_UndoProcess, p_ObjectName, p_IssueTypeControlID, pstr_Issue, 0, p_OldValue, p_NewValue);
		}
		public void m_StoreUndo(string p_UndoProcess, string p_ObjectName, int p_IssueTypeControlID, ValsaRix.Issue pstr_Issue, int p_IssueLinkID, string p_OldValue, string p_NewValue)
		{
			this.m_StoreUndo(p_UndoProcess, p_ObjectName, p_IssueTypeControlID, pstr_Issue, p_IssueLinkID, ValsaRix.enumFormField.NONE, 0, p_OldValue, p_NewValue);
		}
		/// <summary>
		/// Full overload: every other m_StoreUndo overload ends here.
		/// </summary>
		public void m_StoreUndo(string p_UndoProcess, string p_ObjectName, int p_IssueTypeControlID, ValsaRix.Issue pstr_Issue, int p_IssueLinkID, ValsaRix.enumFormField p_FormFieldID, int p_OtherID, string p_OldValue, string p_NewValue)
		{
			if (UserControlUndoRedo.g_UndoState)
			{
				return;
			}
			ValsaRix.UndoLog pstr_UndoLog = this.m_StoreUndoSetValues(p_UndoProcess, p_ObjectName, p_IssueTypeControlID, pstr_Issue, p_IssueLinkID, p_FormFieldID, p_OtherID, p_OldValue, p_NewValue);
			this.m_StoreUndoFinish(pstr_UndoLog);
		}
		/// <summary>
		/// Records a change with no issue; default(Issue) gives an IssueID of 0.
		/// </summary>
		public void m_StoreUndo(string p_UndoProcess, string p_ObjectName, int p_OtherID, string p_OldValue, string p_NewValue)
		{
			this.m_StoreUndo(p_UndoProcess, p_ObjectName, 0, default(ValsaRix.Issue), 0, ValsaRix.enumFormField.NONE, p_OtherID, p_OldValue, p_NewValue);
		}
		private ValsaRix.UndoLog m_StoreUndoSetValues(string p_UndoProcess, string p_ObjectName, int p_IssueTypeControlID, ValsaRix.Issue pstr_Issue, int p_IssueLinkID, ValsaRix.enumFormField p_FormFieldID, int p_OtherID, string p_OldValue, string p_NewValue)
		{
			if (p_FormFieldID != ValsaRix.enumFormField.NONE)
			{
				p_ObjectName = ValsaRix.OP_Data.GetText("Control", Convert.ToString(p_FormFieldID));
			}
			if (p_ObjectName == null)
			{
				p_ObjectName = string.Empty;
			}
			// Object names are cut to 20 characters, e.g. a 25-character name keeps its first 20.
			if (p_ObjectName.Length > 20)
			{
				p_ObjectName = p_ObjectName.Substring(0, 20);
			}
			ValsaRix.UndoLog undoLog = default(ValsaRix.UndoLog);
			ValsaRix.UndoProcesses undoProcesses = (ValsaRix.UndoProcesses)ValsaRix.OP_Data.SelectSingle<ValsaRix.UndoProcesses>("ProcessType = " + p_UndoProcess, ValsaRix.OP_Data.ConnOP_System);
			undoLog.ProcessType = p_UndoProcess;
			undoLog.ProcessText = undoProcesses.ProcessText;
			// Undo = true marks the row for the undo list; m_LoadMore selects rows by this flag.
			undoLog.Undo = true;
			undoLog.IssueID = pstr_Issue.ID;
			undoLog.IssueLinkID = p_IssueLinkID;
			undoLog.IssueTypeControlID = p_IssueTypeControlID;
			undoLog.OtherID = p_OtherID;
			undoLog.ColumnName = p_ObjectName;
			undoLog.IssueName = pstr_Issue.Name;
			undoLog.FormFieldID = (int)p_FormFieldID;
			undoLog.OldContent = p_OldValue;
			undoLog.NewContent = p_NewValue;
			return undoLog;
		}
		/// <summary>
		/// The database assigns the ID first, so the list item never gets ID 0, which is reserved
		/// for the dummy note row.
		/// </summary>
		private void m_StoreUndoFinish(ValsaRix.UndoLog pstr_UndoLog)
		{
			pstr_UndoLog.ID = ValsaRix.OP_Data.Insert("UndoLog", pstr_UndoLog, ValsaRix.OP_Data.ConnOP_User);
			// A newly recorded change drops the dummy note row so the new entry becomes the top
			// item.
			this.m_RemoveDummyNoteItem(true);
			this.m_LoadListView(pstr_UndoLog, 0);
		}
		private void m_LoadListView(ValsaRix.UndoLog pstr_UndoLog, int p_InsertingIndex, ListView p_listView)
		{
			string[] l_Texts = new string[]
			{
				pstr_UndoLog.ProcessText,
				pstr_UndoLog.IssueName,
				pstr_UndoLog.ColumnName
			};
			ListViewItem listViewItem = new ListViewItem(l_Texts);
			// The record travels in the Tag; undo, connect and paging all read it back from there.
			listViewItem.Tag = pstr_UndoLog;
			listViewItem.UseItemStyleForSubItems = true;
			p_listView.Items.Insert(p_InsertingIndex, listViewItem);
		}
		private void m_LoadListView(ValsaRix.UndoLog pstr_UndoLog, int p_InsertingIndex)
		{
			this.m_LoadListView(pstr_UndoLog, p_InsertingIndex, this.c_listView);
		}
		/// <summary>
		/// Only removes the top item, and only when it is the dummy row (ID 0); forced removal
		/// skips the checks on whether the note can still undo/redo and which issue the note shows.
		/// </summary>
		public void m_RemoveDummyNoteItem(bool p_WithoutCheck, ListView p_listView)
		{
			if (this.pr_Note == null || p_listView.Items.Count == 0)
			{
				return;
			}
			ValsaRix.UndoLog undoLog = (ValsaRix.UndoLog)p_listView.Items[0].Tag;
			if (undoLog.ID != 0)
			{
				return;
			}
			if (p_WithoutCheck || (this.g_UndoRedo == ValsaRix.enumUndoRedo.UNDO && !this.pr_Note.pr_CanUndo) || (this.g_UndoRedo == ValsaRix.enumUndoRedo.REDO && !this.pr_Note.pr_CanRedo) || undoLog.IssueID != this.pr_Note.pr_Issue.ID)
			{
				p_listView.Items.RemoveAt(0);
			}
		}
		public void m_RemoveDummyNoteItem(bool p_WithoutCheck)
		{
			this.m_RemoveDummyNoteItem(p_WithoutCheck, this.c_listView);
		}
		/// <summary>
		/// Adds at most one dummy row at the top, and only when the note control can undo (undo
		/// mode) or redo (redo mode).
		/// </summary>
		private void m_AddDummyNoteItem()
		{
			if (this.pr_Note == null)
			{
				return;
			}
			if (this.c_listView.Items.Count > 0 && ((ValsaRix.UndoLog)this.c_listView.Items[0].Tag).ID == 0)
			{
				return;
			}
			if (this.g_UndoRedo == ValsaRix.enumUndoRedo.UNDO && this.pr_Note.pr_CanUndo || (this.g_UndoRedo == ValsaRix.enumUndoRedo.REDO && this.pr_Note.pr_CanRedo))
			{
				ValsaRix.UndoLog pstr_UndoLog = this.m_MakeDummyUndoRecord();
				this.m_LoadListView(pstr_UndoLog, 0);
			}
		}
		/// <summary>
		/// Builds a record without a database ID, so it stays recognizable as the dummy note row.
		/// </summary>
		private ValsaRix.UndoLog m_MakeDummyUndoRecord()
		{
			ValsaRix.UndoLog result = default(ValsaRix.UndoLog);
			ValsaRix.UndoProcesses undoProcesses = (ValsaRix.UndoProcesses)ValsaRix.OP_Data.SelectSingle<ValsaRix.UndoProcesses>("ProcessType = ChgNote", ValsaRix.OP_Data.ConnOP_System);
			result.IssueID = this.pr_Note.pr_Issue.ID;
			result.ProcessText = undoProcesses.ProcessText;
			result.ProcessType = undoProcesses.ProcessType;
			result.IssueName = this.pr_Note.pr_Issue.Name;
			result.ColumnName = ValsaRix.OP_Data.GetText("Control", "Note");
			return result;
		}
		/// <summary>
		/// Merges the newest entry with the database row just before it when their process types
		/// are p_FirstProcess then p_SecondProcess; the older row is renamed to p_NewProcess and
		/// the newest is linked to it.
		/// </summary>
		public void m_ConnectProcesses(string p_FirstProcess, string p_SecondProcess, string p_NewProcess)
		{
			int l_LastIndex = this.c_listView.Items.Count - 1;
			ListViewItem l_NewestItem = this.c_listView.Items[0];
			ValsaRix.UndoLog l_Newest = (ValsaRix.UndoLog)l_NewestItem.Tag;
			if (l_Newest.ProcessType != p_SecondProcess)
			{
				return;
			}
			// The older row is found as the newest ID minus one, e.g. newest ID 57 looks up row
			// 56; a result with ID 0 counts as not found.
			ValsaRix.UndoLog l_Older = (ValsaRix.UndoLog)ValsaRix.OP_Data.SelectSingle<ValsaRix.UndoLog>("ID = " + Convert.ToString(l_Newest.ID - 1), ValsaRix.OP_Data.ConnOP_User);
			if (l_Older.ID == 0 || l_Older.ProcessType != p_FirstProcess)
			{
				return;
			}
			ValsaRix.UndoProcesses undoProcesses = (ValsaRix.UndoProcesses)ValsaRix.OP_Data.SelectSingle<ValsaRix.UndoProcesses>("ProcessType = " + p_NewProcess, ValsaRix.OP_Data.ConnOP_System);
			l_Older.ProcessType = p_NewProcess;
			l_Older.ProcessText = undoProcesses.ProcessText;
			ValsaRix.OP_Data.Update("UndoLog", l_Older, ValsaRix.OP_Data.ConnOP_User);
			if (l_LastIndex > 0)
			{
				ListViewItem l_OlderItem = this.c_listView.Items[1];
				// The newest item leaves the list only when the next item is that same older row,
				// which now stands for both.
				if (((ValsaRix.UndoLog)l_OlderItem.Tag).ID == l_Older.ID)
				{
					l_OlderItem.Tag = l_Older;
					l_OlderItem.Text = l_Older.ProcessText;
					this.c_listView.Items.Remove(l_NewestItem);
				}
			}
			// Linking by ConnectedWithID makes m_UndoHandle undo this row together with the older
			// one, and keeps m_LoadMore from listing it.
			l_Newest.ConnectedWithID = l_Older.ID;
			ValsaRix.OP_Data.Update("UndoLog", l_Newest, ValsaRix.OP_Data.ConnOP_User);
		}
		private void c_panelOP_Load(object sender, EventArgs e)
		{
		}
		private void e_buttonXCancel_Click(object sender, EventArgs e)
		{
			this.eventCloseUndoRedo(this.g_UndoRedo);
		}
		/// <summary>
		/// The all-button is enabled only when the latest change was a selection, since it needs
		/// g_ItemLastSelected.
		/// </summary>
		private void e_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (this.g_ButtonFreeze)
			{
				return;
			}
			if (e.IsSelected)
			{
				this.g_ItemLastSelected = e.ItemIndex;
				this.c_ButtonXAll.Enabled = true;
			}
			else
			{
				this.g_ItemLastSelected = -1;
				this.c_ButtonXAll.Enabled = false;
			}
			if (this.c_listView.SelectedIndices.Count > 0)
			{
				this.c_ButtonXSelected.Enabled = true;
				return;
			}
			this.c_ButtonXSelected.Enabled = false;
		}
		private void e_ButtonXSelected_MouseHover(object sender, EventArgs e)
		{
			this.c_listView.FullRowSelect = true;
		}
		private void e_ButtonXSelected_MouseLeave(object sender, EventArgs e)
		{
			this.c_listView.FullRowSelect = false;
			this.c_listView.Refresh();
		}
		/// <summary>
		/// Highlights every row from the top down to the last selected one, to preview what the
		/// all-button will undo; the real selection is saved first so m_ShowOriginalSelection can
		/// restore it.
		/// </summary>
		private void m_ShowAll()
		{
			this.g_ButtonFreeze = true;
			this.c_listView.BeginUpdate();
			this.c_listView.FullRowSelect = true;
			foreach (int l_Index in this.c_listView.SelectedIndices)
			{
				this.glst_Selection.Add(l_Index);
				if (l_Index > this.g_ItemLastSelected)
				{
					this.c_listView.Items[l_Index].Selected = false;
				}
			}
			for (int i = 0; i <= this.g_ItemLastSelected; i++)
			{
				this.c_listView.Items[i].Selected = true;
			}
			this.c_listView.EndUpdate();
		}
		private void e_ButtonXAll_MouseHover(object sender, EventArgs e)
		{
			this.m_ShowAll();
		}
		/// <summary>
		/// Does nothing unless m_ShowAll ran, which is what sets g_ButtonFreeze.
		/// </summary>
		private void m_ShowOriginalSelection()
		{
			if (!this.g_ButtonFreeze)
			{
				return;
			}
			this.c_listView.BeginUpdate();
			this.c_listView.FullRowSelect = false;
			foreach (ListViewItem listViewItem in this.c_listView.SelectedItems)
			{
				listViewItem.Selected = false;
			}
			foreach (int l_Index in this.glst_Selection)
			{
				this.c_listView.Items[l_Index].Selected = true;
			}
			this.glst_Selection.Clear();
			this.g_ButtonFreeze = false;
			this.c_listView.EndUpdate();
		}
		private void e_ButtonXAll_MouseLeave(object sender, EventArgs e)
		{
			this.m_ShowOriginalSelection();
		}
		/// <summary>
		/// Appends older rows below the list, asking for rows with IDs below the last shown ID,
		/// matching this instance's Undo flag, newest first, with 50 passed as the batch size.
		/// </summary>
		private void m_LoadMore()
		{
			int l_LastIndex = this.c_listView.Items.Count - 1;
			int l_BelowID;
			if (l_LastIndex >= 0)
			{
				ListViewItem listViewItem = this.c_listView.Items[l_LastIndex];
				ValsaRix.UndoLog undoLog = (ValsaRix.UndoLog)listViewItem.Tag;
				l_BelowID = undoLog.ID;
				// A dummy row at the bottom means no real rows are shown, so paging starts from
				// the highest ID.
				if (l_BelowID == 0)
				{
					l_BelowID = int.MaxValue;
				}
			}
			else
			{
				l_BelowID = int.MaxValue;
			}
			int l_Undo = 0;
			if (this.g_UndoRedo == ValsaRix.enumUndoRedo.UNDO)
			{
				l_Undo = 1;
			}
			System.Collections.Generic.Dictionary<int, ValsaRix.UndoLog> dictionary = (System.Collections.Generic.Dictionary<int, ValsaRix.UndoLog>)ValsaRix.OP_Data.Select<ValsaRix.UndoLog>(string.Concat(new object[]
			{
				"ID < ",
				l_BelowID,
				" AND Undo = ",
				l_Undo,
				" AND ConnectedWithID = 0"
			}), "ID DESC", 50, ValsaRix.OP_Data.ConnOP_User);
			this.c_listView.BeginUpdate();
			int insertingIndex = this.c_listView.Items.Count;
			foreach (ValsaRix.UndoLog pstr_UndoLog in dictionary.Values)
			{
				this.m_LoadListView(pstr_UndoLog, insertingIndex);
				insertingIndex++;
			}
			this.c_listView.EndUpdate();
		}
		private void e_ButtonXMore_Click(object sender, EventArgs e)
		{
			this.m_LoadMore();
		}
		/// <summary>
		/// A real entry is replayed along with every row connected to it; the dummy row instead
		/// undoes or redoes inside the note control.
		/// </summary>
		private void m_UndoHandle(int p_UndoIndex)
		{
			if (this.c_listView.Items.Count == 0)
			{
				return;
			}
			ListViewItem listViewItem = this.c_listView.Items[p_UndoIndex];
			ValsaRix.UndoLog undoLog = (ValsaRix.UndoLog)listViewItem.Tag;
			if (undoLog.ID != 0)
			{
				// Pending note undos are saved as a redo row first, because the note's undo buffer
				// is cleared after a real entry is replayed.
				this.m_SaveDataOfUndoneNotes(undoLog);
				this.m_UndoHandle(undoLog, listViewItem);
				System.Collections.Generic.Dictionary<int, ValsaRix.UndoLog> dictionary = (System.Collections.Generic.Dictionary<int, ValsaRix.UndoLog>)ValsaRix.OP_Data.Select<ValsaRix.UndoLog>("ConnectedWithID = " + undoLog.ID, ValsaRix.OP_Data.ConnOP_User);
				foreach (ValsaRix.UndoLog l_Connected in dictionary.Values)
				{
					// Connected rows have no list item, so they are replayed and flipped in the
					// database but not moved.
					this.m_UndoHandle(l_Connected, null);
				}
				if (this.pr_Note != null)
				{
					this.pr_Note.m_ClearUndoBuffer();
				}
			}
			else
			{
				// The note entry carries the note's issue, which the close handler shows again.
				UserControlUndoRedo.g_LastUndoIssueID = undoLog.IssueID;
				this.m_UndoHandleNote();
				this.m_RemoveDummyNoteItem(true);
			}
			// Reset after each entry, so the flag set by a button click does not carry into later
			// presses.
			this.g_NotOnlyTheLast = false;
		}
		/// <summary>
		/// Order matters: the event is raised before the flag flips, so handlers see the record as
		/// it was stored.
		/// </summary>
		private void m_UndoHandle(ValsaRix.UndoLog pstr_UndoLog, ListViewItem p_UndoItem)
		{
			UserControlUndoRedo.g_UndoState = true;
			UserControlUndoRedo.g_LastUndoIssueID = pstr_UndoLog.IssueID;
			if (pstr_UndoLog.ID != 0)
			{
				this.eventUndoRedo(pstr_UndoLog);
				pstr_UndoLog.Undo = !pstr_UndoLog.Undo;
				ValsaRix.OP_Data.Update("UndoLog", pstr_UndoLog, ValsaRix.OP_Data.ConnOP_User);
			}
			if (p_UndoItem != null)
			{
				this.c_listView.Items.Remove(p_UndoItem);
				// The Tag holds its own copy of the record, so the flipped Undo flag is written
				// back before the item moves to the other list.
				p_UndoItem.Tag = pstr_UndoLog;
				if (this.g_UndoRedo == ValsaRix.enumUndoRedo.UNDO)
				{
					UserControlUndoRedo.c_ListViewRedo.Items.Insert(0, p_UndoItem);
				}
				else
				{
					UserControlUndoRedo.c_ListViewUndo.Items.Insert(0, p_UndoItem);
				}
			}
			UserControlUndoRedo.g_UndoState = false;
		}
		/// <summary>
		/// Saves pending note undos only if the note still has the content left by the last note
		/// undo, i.e. the user has not typed since.
		/// </summary>
		public void m_SaveDataOfUndoneNotes()
		{
			if (this.pr_Note.m_GetContent() != UserControlUndoRedo.g_NoteContentCompareStorage)
			{
				return;
			}
			ValsaRix.UndoLog pstr_UndoLog = this.m_MakeDummyUndoRecord();
			this.m_SaveDataOfUndoneNotes(pstr_UndoLog);
		}
		/// <summary>
		/// Runs only in the undo instance; both dummy rows are dropped because the note's undo
		/// buffer is cleared at the end.
		/// </summary>
		private void m_SaveDataOfUndoneNotes(ValsaRix.UndoLog pstr_UndoLog)
		{
			if (this.g_UndoRedo != ValsaRix.enumUndoRedo.UNDO || this.pr_Note == null)
			{
				return;
			}
			this.m_RemoveDummyNoteItem(true, UserControlUndoRedo.c_ListViewRedo);
			this.m_RemoveDummyNoteItem(true, UserControlUndoRedo.c_ListViewUndo);
			// The saved row goes from the current note content back to the content before the note
			// undo, with Undo = false, so it appears at the top of the redo list.
			if (UserControlUndoRedo.g_NoteContentStorage != null && UserControlUndoRedo.g_IdOfNoteContentStorage == this.pr_Note.pr_Issue.ID)
			{
				pstr_UndoLog.ProcessType = "ChangeValue";
				pstr_UndoLog.IssueID = this.pr_Note.pr_Issue.ID;
				pstr_UndoLog.FormFieldID = (int)ValsaRix.enumFormField.Note;
				pstr_UndoLog.OldContent = this.pr_Note.m_GetContent();
				pstr_UndoLog.NewContent = UserControlUndoRedo.g_NoteContentStorage;
				pstr_UndoLog.Undo = false;
				pstr_UndoLog.ID = ValsaRix.OP_Data.Insert("UndoLog", pstr_UndoLog, ValsaRix.OP_Data.ConnOP_User);
				this.m_LoadListView(pstr_UndoLog, 0, UserControlUndoRedo.c_ListViewRedo);
				UserControlUndoRedo.g_NoteContentStorage = null;
			}
			this.pr_Note.m_ClearUndoBuffer();
		}
		/// <summary>
		/// Captures the pre-undo content only when none is stored for this issue or the note
		/// changed since the last undo, so several undos in a row keep the earliest state.
		/// </summary>
		private void m_UndoHandleNote()
		{
			if (UserControlUndoRedo.g_NoteContentStorage == null || UserControlUndoRedo.g_IdOfNoteContentStorage != this.pr_Note.pr_Issue.ID || this.pr_Note.m_GetContent() != UserControlUndoRedo.g_NoteContentCompareStorage)
			{
				UserControlUndoRedo.g_NoteContentStorage = this.pr_Note.m_GetContent();
				UserControlUndoRedo.g_IdOfNoteContentStorage = this.pr_Note.pr_Issue.ID;
			}
			if (this.g_UndoRedo == ValsaRix.enumUndoRedo.UNDO)
			{
				// Undoing more than the top entry resets the note straight to the issue's stored
				// Note instead of stepping back once.
				if (this.g_NotOnlyTheLast)
				{
					this.pr_Note.m_SetContent(this.pr_Note.pr_Issue.Note);
				}
				else
				{
					this.pr_Note.m_Undo();
				}
			}
			else if (this.g_NotOnlyTheLast)
			{
				this.pr_Note.m_RedoAll();
			}
			else
			{
				this.pr_Note.m_Redo();
			}
			// Remembered so a later call can tell whether the user edited the note after this
			// step.
			UserControlUndoRedo.g_NoteContentCompareStorage = this.pr_Note.m_GetContent();
		}
		/// <summary>
		/// Refreshes the dummy row first so the note's current undo/redo state decides whether the
		/// top item is a note step, then undoes only that top item.
		/// </summary>
		public void m_UndoButtonPressed()
		{
			this.m_RemoveDummyNoteItem(false);
			this.m_AddDummyNoteItem();
			this.m_UndoHandle(0);
			this.eventCloseUndoRedo(this.g_UndoRedo);
		}
		private void e_ButtonXSelected_Click(object sender, EventArgs e)
		{
			// Any selected index other than 0 means more than the last change is undone.
			foreach (int l_Index in this.c_listView.SelectedIndices)
			{
				if (l_Index != 0)
				{
					this.g_NotOnlyTheLast = true;
					break;
				}
			}
			this.c_listView.BeginUpdate();
			int l_UndoneCount = 0;
			// Each undo removes one item above the next selected index, so the index shifts down
			// by the count done, e.g. selections 1 and 3 undo index 1 and then index 2.
			foreach (int l_Index in this.c_listView.SelectedIndices)
			{
				this.m_UndoHandle(l_Index - l_UndoneCount);
				l_UndoneCount++;
			}
			this.c_listView.EndUpdate();
			this.g_ButtonFreeze = false;
			this.eventCloseUndoRedo(this.g_UndoRedo);
		}
		private void e_ButtonXAll_Click(object sender, EventArgs e)
		{
			this.c_listView.BeginUpdate();
			int l_LastSelected = this.g_ItemLastSelected;
			this.g_NotOnlyTheLast = true;
			// Undoes the top item once per row from 0 to the last selected, e.g. last selected 2
			// gives three undos.
			for (int i = 0; i <= l_LastSelected; i++)
			{
				this.m_UndoHandle(0);
			}
			// The undone entries are gone, so the hover's saved selection and the last clicked index go too.
			this.glst_Selection.Clear();
			this.g_ItemLastSelected = -1;
			this.c_listView.EndUpdate();
			this.g_ButtonFreeze = false;
			this.eventCloseUndoRedo(this.g_UndoRedo);
		}
		/// <summary>
		/// Showing or hiding the list re-checks the dummy row against the note's current undo/redo
		/// state and issue.
		/// </summary>
		private void e_listView_VisibleChanged(object sender, EventArgs e)
		{
			this.m_RemoveDummyNoteItem(false);
			this.m_AddDummyNoteItem();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Undo Selected and Undo all start disabled and are enabled by selection changes.
		/// </summary>
		private void InitializeComponent()
		{
			this.c_ButtonXSelected = new DevComponents.DotNetBar.ButtonX();
			this.c_ButtonXMore = new DevComponents.DotNetBar.ButtonX();
			this.c_listView = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.c_columnHeaderProcess = new ColumnHeader();
			this.c_columnHeaderObject = new ColumnHeader();
			this.c_columnHeaderIssue = new ColumnHeader();
			this.c_ButtonXAll = new DevComponents.DotNetBar.ButtonX();
			this.c_panelOP = new ValsaRix.PanelOP();
			this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			this.c_ButtonXSelected.AccessibleRole = AccessibleRole.PushButton;
			this.c_ButtonXSelected.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_ButtonXSelected.Enabled = false;
			this.c_ButtonXSelected.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.c_ButtonXSelected.Location = new Point(161, 352);
			this.c_ButtonXSelected.Margin = new Padding(4);
			this.c_ButtonXSelected.Name = "c_ButtonXSelected";
			this.c_ButtonXSelected.Size = new Size(135, 33);
			this.c_ButtonXSelected.TabIndex = 1;
			this.c_ButtonXSelected.Text = "Undo Selected";
			this.c_ButtonXSelected.MouseLeave += new EventHandler(this.e_ButtonXSelected_MouseLeave);
			this.c_ButtonXSelected.Click += new EventHandler(this.e_ButtonXSelected_Click);
			this.c_ButtonXSelected.MouseHover += new EventHandler(this.e_ButtonXSelected_MouseHover);
			this.c_ButtonXMore.AccessibleRole = AccessibleRole.PushButton;
			this.c_ButtonXMore.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_ButtonXMore.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.c_ButtonXMore.Location = new Point(13, 352);
			this.c_ButtonXMore.Margin = new Padding(4);
			this.c_ButtonXMore.Name = "c_ButtonXMore";
			this.c_ButtonXMore.Size = new Size(135, 33);
			this.c_ButtonXMore.TabIndex = 2;
			this.c_ButtonXMore.Text = "X: More";
			this.c_ButtonXMore.Click += new EventHandler(this.e_ButtonXMore_Click);
			this.c_listView.Border.Class = "ListViewBorder";
			this.c_listView.Columns.AddRange(new ColumnHeader[]
			{
				this.c_columnHeaderProcess,
				this.c_columnHeaderIssue,
				this.c_columnHeaderObject
			});
			this.c_listView.Dock = DockStyle.Top;
			this.c_listView.GridLines = true;
			this.c_listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.c_listView.Location = new Point(0, 0);
			this.c_listView.Margin = new Padding(4);
			this.c_listView.Name = "c_listView";
			this.c_listView.Size = new Size(612, 345);
			this.c_listView.TabIndex = 4;
			this.c_listView.UseCompatibleStateImageBehavior = false;
			this.c_listView.View = View.Details;
			this.c_listView.VisibleChanged += new EventHandler(this.e_listView_VisibleChanged);
			this.c_listView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.e_listView_ItemSelectionChanged);
			this.c_columnHeaderProcess.Text = "X: Process";
			this.c_columnHeaderProcess.Width = 172;
			this.c_columnHeaderObject.DisplayIndex = 1;
			this.c_columnHeaderObject.Text = "X: Object";
			this.c_columnHeaderObject.Width = 107;
			this.c_columnHeaderIssue.Text = "X:Issue";
			this.c_columnHeaderIssue.Width = 130;
			this.c_ButtonXAll.AccessibleRole = AccessibleRole.PushButton;
			this.c_ButtonXAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_ButtonXAll.Enabled = false;
			this.c_ButtonXAll.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.c_ButtonXAll.Location = new Point(309, 352);
			this.c_ButtonXAll.Margin = new Padding(4);
			this.c_ButtonXAll.Name = "c_ButtonXAll";
			this.c_ButtonXAll.Size = new Size(135, 33);
			this.c_ButtonXAll.TabIndex = 1;
			this.c_ButtonXAll.Text = "X: Undo all";
			this.c_ButtonXAll.MouseLeave += new EventHandler(this.e_ButtonXAll_MouseLeave);
			this.c_ButtonXAll.Click += new EventHandler(this.e_ButtonXAll_Click);
			this.c_ButtonXAll.MouseHover += new EventHandler(this.e_ButtonXAll_MouseHover);
			this.c_panelOP.Dock = DockStyle.Fill;
			this.c_panelOP.Location = new Point(0, 0);
			this.c_panelOP.Margin = new Padding(5);
			this.c_panelOP.Name = "c_panelOP";
			this.c_panelOP.Size = new Size(612, 406);
			this.c_panelOP.TabIndex = 3;
			this.c_panelOP.Load += new EventHandler(this.c_panelOP_Load);
			this.c_buttonXCancel.AccessibleRole = AccessibleRole.PushButton;
			this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.c_buttonXCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.c_buttonXCancel.Location = new Point(457, 352);
			this.c_buttonXCancel.Margin = new Padding(4);
			this.c_buttonXCancel.Name = "c_buttonXCancel";
			this.c_buttonXCancel.Size = new Size(135, 33);
			this.c_buttonXCancel.TabIndex = 1;
			this.c_buttonXCancel.Text = "X: Cancel";
			this.c_buttonXCancel.Click += new EventHandler(this.e_buttonXCancel_Click);
			this.AutoScaleDimensions = new SizeF(8f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.c_ButtonXSelected);
			this.Controls.Add(this.c_ButtonXMore);
			this.Controls.Add(this.c_buttonXCancel);
			this.Controls.Add(this.c_ButtonXAll);
			this.Controls.Add(this.c_listView);
			this.Controls.Add(this.c_panelOP);
			this.Margin = new Padding(4);
			this.Name = "UserControlUndoRedo";
			this.Size = new Size(612, 406);
			this.ResumeLayout(false);
		}
	}
}
