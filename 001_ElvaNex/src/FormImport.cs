/*
 * Lets the user pick a local directory or an Outlook folder in a tree that is read lazily, then a
 * target folder in a modal FormSelectFolder, and copies the source's structure into the database.
 * The OK handler opens the folder dialog, passes its folder events on to this form's own events,
 * and records the chosen folder ID from FolderSelected. Only when that ID is positive does the
 * public m_Import run. m_Import stores the issue type of the target in g_IssueTypeID, and the
 * private recursion then creates folders, issues and links with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ValsaRix;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ElvaNex
{
  /// <summary>
  /// Imports a directory or an Outlook folder, chosen in the source tree, into a folder chosen in
  /// FormSelectFolder. A source with subfolders becomes a folder holding them; the files or items
  /// of a source become the links of one issue named like it.
  /// </summary>
  public class FormImport : FormOP
  {
    /// <summary>
    /// Chooses both the root nodes of the tree and the window title in the constructor.
    /// </summary>
    public enum enumImportSource { Filesystem, Outlook }

    public delegate void delegateFolderAdd(int p_ParentFolder);
    public delegate void delegateFolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName);
    public delegate void delegateFolderRemove(string p_EventName, Folder pstr_Folder);
    public delegate void delegateImportDone(Folder pstr_SourceFolder, Issue pstr_SourceIssue);
    public delegate void delegateCanceled();
    public delegate void delegateTaskAdd(IssueLink pstr_IssueLink);

    /// <summary>
    /// FolderAdd, FolderRenamed and FolderRemove forward the folder selection's events; TaskAdd
    /// hands on each open task imported. All are raised without a null check, so subscribe before use.
    /// </summary>
    public event delegateFolderAdd FolderAdd;
    public event delegateFolderRenamed FolderRenamed;
    public event delegateFolderRemove FolderRemove;
    public event delegateImportDone ImportDone;
    public event delegateCanceled Canceled;
    public event delegateTaskAdd TaskAdd;

    /// <summary>
    /// Keyed by issue type ID; m_ImportItem indexes it with the import's type, so that type must be
    /// present or the lookup throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, IssueType> glst_IssueType;
    /// <summary>
    /// Set once per import by the public m_Import before recursing, so every issue of one import
    /// gets the same type.
    /// </summary>
    private int g_IssueTypeID;
    /// <summary>
    /// Zero means no folder was chosen; e_buttonXOK_Click resets it before each dialog.
    /// </summary>
    private int g_TargetFolderID;
    /// <summary>
    /// Replaced on each OK click; m_AddNewFolder forwards into whichever instance is current.
    /// </summary>
    private FormSelectFolder c_FormSelectFolder;
    private TreeView c_treeViewSource;
    private DevComponents.DotNetBar.ButtonX c_buttonXOK;
    private DevComponents.DotNetBar.ButtonX c_buttonXCancel;

    public FormImport(Dictionary<int, IssueType> plst_IssueType, enumImportSource p_ImportSource)
    {
      InitializeComponent();
      glst_IssueType = plst_IssueType;
      if (p_ImportSource == enumImportSource.Filesystem)
      {
        Text = OP_Data.GetText("FormImport", "ImportDirectory");
        // One root per logical drive, e.g. a DirectoryInfo for "C:\".
        List<DirectoryInfo> llst_Drives = new List<DirectoryInfo>();
        foreach (string l_Drive in Directory.GetLogicalDrives())
        {
          llst_Drives.Add(new DirectoryInfo(l_Drive));
        }
        m_AddSourceNodes(c_treeViewSource.Nodes, llst_Drives);
      }
      else
      {
        Text = OP_Data.GetText("FormImport", "ImportOutlook");
        // The top-level folders of the MAPI namespace become the roots.
        m_AddSourceNodes(c_treeViewSource.Nodes, OPOutlookTools.pr_Application.GetNamespace("MAPI").Folders);
      }
    }

    /// <summary>
    /// Lets the handler of FolderAdd show its newly made folder in the open selection dialog.
    /// </summary>
    public void m_AddNewFolder(Folder pstr_Folder, bool p_RenameFolder)
    {
      c_FormSelectFolder.m_AddNewFolder(pstr_Folder, p_RenameFolder);
    }

    #region Source tree

    /// <summary>
    /// Each node gets an empty child, so it can be expanded; its subfolders are read when it is.
    /// </summary>
    private void m_AddSourceNodes(TreeNodeCollection p_Nodes, IEnumerable p_Sources)
    {
      foreach (object l_Source in p_Sources)
      {
        TreeNode l_Node = p_Nodes.Add(m_SourceName(l_Source));
        l_Node.Tag = l_Source;
        // The placeholder child has a null Tag, which e_treeViewSource_BeforeExpand uses to tell
        // an unread node from a read one.
        l_Node.Nodes.Add("");
      }
    }

    private void e_treeViewSource_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      // Only the untagged placeholder triggers a read, so each node is read once; a source without
      // subfolders keeps no children afterwards and shows no expander.
      if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
      {
        e.Node.Nodes.Clear();
        m_AddSourceNodes(e.Node.Nodes, m_SubSources(e.Node.Tag));
      }
    }

    private void e_treeViewSource_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Placeholder nodes carry no Tag, so OK stays disabled for them.
      c_buttonXOK.Enabled = e.Node.Tag != null;
    }

    private static string m_SourceName(object p_Source)
    {
      // Anything other than a DirectoryInfo is cast to an Outlook folder; a drive root's Name is
      // its full root, e.g. "C:\".
      DirectoryInfo l_Directory = p_Source as DirectoryInfo;
      if (l_Directory != null)
      {
        return l_Directory.Name;
      }
      return ((Outlook.MAPIFolder)p_Source).Name;
    }

    /// <summary>
    /// A directory that cannot be read counts as empty.
    /// </summary>
    private static IEnumerable m_SubSources(object p_Source)
    {
      DirectoryInfo l_Directory = p_Source as DirectoryInfo;
      if (l_Directory == null)
      {
        return ((Outlook.MAPIFolder)p_Source).Folders;
      }
      // Any exception, such as denied access, yields an empty array, so expanding or importing
      // such a directory adds nothing.
      try { return l_Directory.GetDirectories(); }
      catch { return new DirectoryInfo[0]; }
    }

    private static IEnumerable m_Items(object p_Source)
    {
      DirectoryInfo l_Directory = p_Source as DirectoryInfo;
      if (l_Directory == null)
      {
        return ((Outlook.MAPIFolder)p_Source).Items;
      }
      try { return l_Directory.GetFiles(); }
      catch { return new FileInfo[0]; }
    }

    #endregion Source tree

    #region Buttons

    private void e_buttonXOK_Click(object sender, EventArgs e)
    {
      object l_Source = c_treeViewSource.SelectedNode.Tag;
      // If the dialog closes without a FolderSelected event the ID stays 0 and no import happens.
      g_TargetFolderID = 0;
      c_FormSelectFolder = new FormSelectFolder();
      c_FormSelectFolder.FolderAdd += new FormSelectFolder.delegateFolderAdd(e_FormSelectFolder_FolderAdd);
      c_FormSelectFolder.FolderRenamed += new FormSelectFolder.delegateFolderRenamed(e_FormSelectFolder_FolderRenamed);
      c_FormSelectFolder.FolderRemove += new FormSelectFolder.delegateFolderRemove(e_FormSelectFolder_FolderRemove);
      c_FormSelectFolder.FolderSelected += new FormSelectFolder.delegateFolderSelected(e_FormSelectFolder_FolderSelected);
      // Modal: FolderSelected and the forwarded folder events fire while this call blocks.
      c_FormSelectFolder.ShowDialog();
      c_FormSelectFolder.Dispose();
      if (g_TargetFolderID > 0)
      {
        m_Import(l_Source, g_TargetFolderID);
      }
    }

    private void e_buttonXCancel_Click(object sender, EventArgs e)
    {
      Canceled();
    }

    private void e_FormSelectFolder_FolderSelected(int p_FolderID)
    {
      // Several selections during one dialog leave the last one.
      g_TargetFolderID = p_FolderID;
    }

    private void e_FormSelectFolder_FolderAdd(int p_ParentFolder)
    {
      FolderAdd(p_ParentFolder);
    }

    private void e_FormSelectFolder_FolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName)
    {
      FolderRenamed(pstr_Folder, p_OldName, p_NewName);
    }

    private void e_FormSelectFolder_FolderRemove(string p_EventName, Folder pstr_Folder)
    {
      FolderRemove(p_EventName, pstr_Folder);
    }

    #endregion Buttons

    #region Import

    /// <summary>
    /// Imports p_Source (a DirectoryInfo or an Outlook MAPIFolder) into folder p_FolderID with the
    /// issue type of that folder, then raises ImportDone with the folder and the issue made for
    /// the source itself (ID 0 where none was made).
    /// </summary>
    public void m_Import(object p_Source, int p_FolderID)
    {
      Folder lstr_Folder = (Folder)OP_Data.SelectSingle<Folder>(p_FolderID, OP_Data.ConnOP_User);
      // The target folder's issue type applies to every issue this import creates, at any depth.
      g_IssueTypeID = ValsaRix.ValsaRix.m_GetIssueTypeForFolder(lstr_Folder);
      Issue lstr_Issue;
      m_Import(p_Source, p_FolderID, out lstr_Folder, out lstr_Issue);
      // Receives the folder and issue made for the source itself; an unmade one still has ID 0.
      ImportDone(lstr_Folder, lstr_Issue);
    }

    private void m_Import(object p_Source, int p_FolderID, out Folder pstr_Folder, out Issue pstr_Issue)
    {
      // A fresh Folder and Issue with ID 0 serve as "not yet created" markers for the two loops
      // below.
      pstr_Folder = new Folder();
      pstr_Issue = new Issue();
      string l_Name = m_SourceName(p_Source);
      foreach (object l_SubSource in m_SubSources(p_Source))
      {
        // The folder is made with the first subfolder; names are cut like in the name box.
        if (pstr_Folder.ID == 0)
        {
          pstr_Folder.FolderID = p_FolderID;
          // A name of 40 characters keeps its first 30.
          pstr_Folder.FolderName = l_Name.Length > 30 ? l_Name.Substring(0, 30) : l_Name;
          pstr_Folder.Active = true;
          pstr_Folder.ID = OP_Data.Insert("Folder", pstr_Folder, OP_Data.ConnOP_User);
        }
        Folder lstr_SubFolder;
        Issue lstr_SubIssue;
        // The child's outputs are discarded; its rows are already inserted under pstr_Folder.ID.
        m_Import(l_SubSource, pstr_Folder.ID, out lstr_SubFolder, out lstr_SubIssue);
      }
      foreach (object l_Item in m_Items(p_Source))
      {
        if (pstr_Issue.ID == 0)
        {
          pstr_Issue.Active = true;
          pstr_Issue.CreationTime = DateTime.Now;
          // Places the issue inside the folder made above when there is one, otherwise directly in
          // the target.
          pstr_Issue.FolderID = pstr_Folder.ID != 0 ? pstr_Folder.ID : p_FolderID;
          pstr_Issue.IssueTypeID = g_IssueTypeID;
          // Issue names are cut at 50 characters, so a 60-character name keeps its first 50.
          pstr_Issue.Name = l_Name.Length > 50 ? l_Name.Substring(0, 50) : l_Name;
          pstr_Issue.ID = OP_Data.Insert("Issue", pstr_Issue, OP_Data.ConnOP_User);
        }
        m_ImportItem(l_Item, pstr_Issue);
      }
    }

    /// <summary>
    /// A file is stored as OPDragDrop stores a dropped file; an Outlook item as its metadata
    /// (stamped with an ElvaNexID) in the link list of its type. Other Outlook items are skipped.
    /// </summary>
    private void m_ImportItem(object p_Item, Issue pstr_Issue)
    {
      FileInfo l_File = p_Item as FileInfo;
      if (l_File != null)
      {
        // Files are linked through OPDragDrop with the issue type taken from glst_IssueType.
        OPDragDrop.m_MakeIssueLinkFromFileName(l_File.FullName, pstr_Issue, glst_IssueType[pstr_Issue.IssueTypeID], new IssueTypeControls());
        return;
      }
      if (OPOutlookTools.m_GetItemType(p_Item) == enumLinkType.None)
      {
        return;
      }
      // Reads the item's metadata into a new link that is not yet stored.
      IssueLink lstr_IssueLink = OPOutlookTools.m_MetaDataOfItem(p_Item, false, "");
      lstr_IssueLink.Active = true;
      lstr_IssueLink.IssueID = pstr_Issue.ID;
      // Puts the link into the link list that the issue type offers for this link type.
      lstr_IssueLink.IssueTypeControlID = IssueTypeTools.m_FindPossibleLinkList(glst_IssueType[pstr_Issue.IssueTypeID], (enumLinkType)lstr_IssueLink.LinkType, "").ID;
      // The ID from the insert is set before TaskAdd, so subscribers receive the stored row.
      lstr_IssueLink.ID = OP_Data.Insert("IssueLink", lstr_IssueLink, OP_Data.ConnOP_User);
      // An open task goes to the task bar, as other added task links do.
      if (lstr_IssueLink.LinkType == (int)enumLinkType.Task && lstr_IssueLink.Status != (int)enumTaskStatus.Completed)
      {
        TaskAdd(lstr_IssueLink);
      }
    }

    #endregion Import

    /// <summary>
    /// Lays out the tree and buttons; OK starts disabled until a real source node is selected, and
    /// the tree's expand and select handlers are wired here.
    /// </summary>
    private void InitializeComponent()
    {
      this.c_treeViewSource = new System.Windows.Forms.TreeView();
      this.c_buttonXOK = new DevComponents.DotNetBar.ButtonX();
      this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
      this.SuspendLayout();
      // 
      // c_treeViewSource
      // 
      this.c_treeViewSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.c_treeViewSource.HideSelection = false;
      this.c_treeViewSource.Location = new System.Drawing.Point(26, 34);
      this.c_treeViewSource.Name = "c_treeViewSource";
      this.c_treeViewSource.Size = new System.Drawing.Size(448, 375);
      this.c_treeViewSource.TabIndex = 8;
      this.c_treeViewSource.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.e_treeViewSource_BeforeExpand);
      this.c_treeViewSource.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.e_treeViewSource_AfterSelect);
      // 
      // c_buttonXOK
      // 
      this.c_buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.c_buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXOK.Enabled = false;
      this.c_buttonXOK.Location = new System.Drawing.Point(394, 425);
      this.c_buttonXOK.Name = "c_buttonXOK";
      this.c_buttonXOK.Size = new System.Drawing.Size(80, 30);
      this.c_buttonXOK.TabIndex = 9;
      this.c_buttonXOK.Text = "OK";
      this.c_buttonXOK.Click += new System.EventHandler(this.e_buttonXOK_Click);
      // 
      // c_buttonXCancel
      // 
      this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXCancel.Location = new System.Drawing.Point(298, 425);
      this.c_buttonXCancel.Name = "c_buttonXCancel";
      this.c_buttonXCancel.Size = new System.Drawing.Size(80, 30);
      this.c_buttonXCancel.TabIndex = 10;
      this.c_buttonXCancel.Text = "Cancel";
      this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
      // 
      // FormImport
      // 
      this.ClientSize = new System.Drawing.Size(500, 470);
      this.Controls.Add(this.c_treeViewSource);
      this.Controls.Add(this.c_buttonXOK);
      this.Controls.Add(this.c_buttonXCancel);
      this.Name = "FormImport";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout(false);
    }
  }
}
