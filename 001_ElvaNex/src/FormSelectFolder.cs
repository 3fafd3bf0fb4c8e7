/*
 * Hosts a UserControlIssueSelection in folder-selection mode inside the designer panel and relays
 * its folder add, rename and remove events outward through this form's own events. When OK is
 * clicked, it reports the chosen folder id through FolderSelected. OK starts disabled in the
 * designer and is switched on only while the hosted control reports a positive pr_SelectedFolder.
 * m_AddNewFolder passes a folder from the caller into the hosted control.
 */
using System;
using System.Windows.Forms;

using ValsaRix;
using DevComponents.DotNetBar;

namespace ElvaNex
{
  public partial class FormSelectFolder : FormOP
  {
    public event delegateFolderAdd FolderAdd;
    public event delegateFolderRenamed FolderRenamed;
    public event delegateFolderRemove FolderRemove;
    public event delegateFolderSelected FolderSelected;

    /// <summary>
    /// Created once in m_Initalize, whose null check keeps a repeated call from adding a second
    /// instance to the panel.
    /// </summary>
    UserControlIssueSelection c_userControlIssueSelection;

    public FormSelectFolder()
    {
      // Must run before m_Initalize, which adds the hosted control to c_panelExIssueSelection,
      // created here.
      this.InitializeComponent();

      m_Initalize();
    }

    private void FormSelectFolder_Load(object sender, EventArgs e)
    {
    }

    private void m_Initalize()
    {
      if (c_userControlIssueSelection == null)
      {
        c_userControlIssueSelection = new UserControlIssueSelection(enumParent.FolderSelection);

        this.c_userControlIssueSelection.Dock = DockStyle.Fill;
        this.c_userControlIssueSelection.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        this.c_userControlIssueSelection.Name = "c_userControlIssueSelection";
        this.c_userControlIssueSelection.pr_IssueSource = enumIssueSource.CompleterIntern;

        // The tree is filled before this form's handlers are attached, so anything the control
        // raises during this first fill does not reach this form.
        this.c_userControlIssueSelection.m_ShowFoldersAndIssues(null);
        this.c_panelExIssueSelection.Controls.Add(this.c_userControlIssueSelection);

        this.c_userControlIssueSelection.SelectionChanged += new UserControlIssueSelection.delegateSelectionChanged(this.e_UserControlIssueSelection_SelectionChanged);
        this.c_userControlIssueSelection.FolderAdd += new UserControlIssueSelection.delegateFolderAdd(this.e_userControlIssueSelection_FolderAdd);
        this.c_userControlIssueSelection.FolderRenamed += new UserControlIssueSelection.delegateFolderRenamed(this.e_userControlIssueSelection_FolderRenamed);
        this.c_userControlIssueSelection.FolderRemove += new UserControlIssueSelection.delegateFolderRemove(this.e_userControlIssueSelection_FolderRemove);
      }
    }

    private void e_userControlIssueSelection_FolderRemove(string p_EventName, Folder pstr_Folder)
    {
      FolderRemove(p_EventName, pstr_Folder);
    }

    private void e_userControlIssueSelection_FolderAdd(int p_ParentFolder)
    {
      FolderAdd(p_ParentFolder);
    }

    /// <summary>
    /// p_IssueID is ignored and the control's pr_SelectedFolder decides instead; any value of 0 or
    /// below disables OK, so OK can only ever report a positive folder id.
    /// </summary>
    private void e_UserControlIssueSelection_SelectionChanged(int p_IssueID)
    {
      if (c_userControlIssueSelection.pr_SelectedFolder > 0)
      {
        this.c_buttonXOK.Enabled = true;
      }
      else
      {
        this.c_buttonXOK.Enabled = false;
      }
    }

    public void m_AddNewFolder(Folder pstr_Folder, bool p_RenameFolder)
    {
      c_userControlIssueSelection.m_AddNewFolder(pstr_Folder, p_RenameFolder);
    }

    private void e_userControlIssueSelection_FolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName)
    {
      FolderRenamed(pstr_Folder, p_OldName, p_NewName);
    }

    /// <summary>
    /// The id is read again at click time and raised before the form closes.
    /// </summary>
    private void e_buttonXOK_Click(object sender, EventArgs e)
    {
      FolderSelected(c_userControlIssueSelection.pr_SelectedFolder);

      this.Close();
    }

    /// <summary>
    /// Closes without raising FolderSelected, so subscribers learn nothing of a cancelled choice.
    /// </summary>
    private void e_buttonXCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// These signatures mirror the hosted control's delegates, so each handler above forwards its
    /// arguments unchanged.
    /// </summary>
    public delegate void delegateFolderAdd(int p_ParentFolder);
    public delegate void delegateFolderRenamed(Folder pstr_Folder, string p_OldName, string p_NewName);
    public delegate void delegateFolderRemove(string p_EventName, Folder pstr_Folder);
    public delegate void delegateFolderSelected(int p_FolderID);
  }
}
