/*
 * A WinForms user control that lists issue types from a dictionary the caller assigns, lets the
 * user sort them by column and pick one, and reports the choice through one event. The caller sets
 * glst_IssueType and then calls m_MakeSelectionList to fill the list. While a new button is being
 * dragged, only the issue types that pass the link check are shown. OK or double-click raises the
 * event with the selected item's ID, and Cancel raises it with 0, so 0 means nothing was chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValsaRix;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace ElvaNex
{
  public class UserControlIssueTypeSelection : UserControl
  {

    #region delegates
    public event DelegateIssueTypeSelected eventIssueTypeSelected;

    public delegate void DelegateIssueTypeSelected(int p_SelectedIssueType);


    #endregion


    /// <summary>
    /// Constructor
    /// </summary>
    public UserControlIssueTypeSelection()
    {
      InitializeComponent();

    }



    /// <summary>
    /// glst_IssueType must be assigned before this call, since the loop enumerates its Values.
    /// Layout is suspended around the clear-and-add steps so the list redraws only once.
    /// </summary>
    public void m_MakeSelectionList()
    {
      c_listViewExSelection.SuspendLayout();

      c_listViewExSelection.Items.Clear();

      foreach (IssueType lo_issuetype in glst_IssueType.Values)
      {
        // When no new button is being dragged, every issue type is listed. Otherwise only the
        // types that m_CheckCanBeLinked accepts for the drag's link types and file suffixes are
        // listed.
        if (OPDragDrop.g_DraggedInNewButton == null ||
          IssueTypeTools.m_CheckCanBeLinked(lo_issuetype, OPDragDrop.glst_DragLinkTypes, OPDragDrop.glst_FileSuffixes, true))
        {
          // The sub-items are name, last-used date, creation date and use count, in the same order
          // as the column headers added in InitializeComponent.
          ListViewItem lo_item = new ListViewItem(new string[]{lo_issuetype.Name, 
                    Convert.ToString(lo_issuetype.TimeLastUsed.Date.ToShortDateString()),
                    Convert.ToString(lo_issuetype.TimeCreated.Date.ToShortDateString()), Convert.ToString(lo_issuetype.NumberOfUses)});
          lo_item.UseItemStyleForSubItems = true;

          // The ID stored in Tag is what m_SelectionDone casts back to int and passes to the
          // event.
          lo_item.Tag = lo_issuetype.ID;
          c_listViewExSelection.Items.Add(lo_item);
        }
      }
      c_listViewExSelection.ResumeLayout();
      c_listViewExSelection.Refresh();
    }




    private int g_column;
    private SortOrder g_ListViewSortOrder;
    /// <summary>
    /// Compares the text of a single sub-item column, so dates and counts sort as strings:
    /// ascending, "10" comes before "9".
    /// </summary>
    class ListViewItemComparer : System.Collections.IComparer
    {
      private int g_col;
      private SortOrder g_SortOrder;
      public ListViewItemComparer(int p_column, SortOrder p_SortOrder)
      {
        g_col = p_column;
        g_SortOrder = p_SortOrder;
      }
      public int Compare(object x, object y)
      {
        if (g_SortOrder == SortOrder.Descending)
          return String.Compare(((ListViewItem)y).SubItems[g_col].Text, ((ListViewItem)x).SubItems[g_col].Text);
        return String.Compare(((ListViewItem)x).SubItems[g_col].Text, ((ListViewItem)y).SubItems[g_col].Text);
      }
    }

    /// <summary>
    /// Clicking the same column while it is ascending switches it to descending. Any other click,
    /// whether on a new column or on one already descending, sorts ascending. Assigning a new
    /// comparer makes the list re-sort.
    /// </summary>
    private void e_listViewExSelection_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      if (g_column == e.Column &&
          g_ListViewSortOrder == SortOrder.Ascending)
      {
        g_ListViewSortOrder = SortOrder.Descending;
      }
      else
      {
        g_ListViewSortOrder = SortOrder.Ascending;
      }
      g_column = e.Column;
      this.c_listViewExSelection.ListViewItemSorter = new ListViewItemComparer(e.Column, g_ListViewSortOrder);
    }

    /// <summary>
    /// OK is enabled only while an item is selected, and the designer starts it disabled.
    /// </summary>
    private void e_listViewExSelection_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (c_listViewExSelection.SelectedItems.Count > 0)
      {
        c_buttonXOK.Enabled = true;
        return;
      }
      c_buttonXOK.Enabled = false;
    }

    private void e_buttonXCancel_Click(object sender, EventArgs e)
    {
      if (eventIssueTypeSelected != null)
        eventIssueTypeSelected(0);
    }

    private void e_listViewExSelection_DoubleClick(object sender, EventArgs e)
    {
      m_SelectionDone();
    }



    /// <summary>
    /// Sends the first selected item's ID, or 0 when nothing is selected. With MultiSelect off, at
    /// most one item can be selected.
    /// </summary>
    private void m_SelectionDone()
    {
      int lo_Selected = 0;
      if (c_listViewExSelection.SelectedItems.Count > 0)
        lo_Selected = (int)c_listViewExSelection.SelectedItems[0].Tag;

      if (eventIssueTypeSelected != null)
        eventIssueTypeSelected(lo_Selected);
    }



    private void e_buttonXOK_Click(object sender, EventArgs e)
    {
      m_SelectionDone();
    }

    public Dictionary<int, IssueType> glst_IssueType;

    #region Component Designer generated code

    private IContainer components;
    private PanelOP c_panelOPIssueTypeSelection;
    private ListViewEx c_listViewExSelection;
    private ButtonX c_buttonXCancel;
    private ButtonX c_buttonXOK;
    private ColumnHeader c_columnHeaderName;
    private ColumnHeader c_columnHeaderLastUsed;
    private ColumnHeader c_columnHeaderUseCount;
    private ColumnHeader c_columnHeaderCreationDate;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.c_listViewExSelection = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.c_columnHeaderName = new System.Windows.Forms.ColumnHeader();
      this.c_columnHeaderLastUsed = new System.Windows.Forms.ColumnHeader();
      this.c_columnHeaderCreationDate = new System.Windows.Forms.ColumnHeader();
      this.c_columnHeaderUseCount = new System.Windows.Forms.ColumnHeader();
      this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
      this.c_buttonXOK = new DevComponents.DotNetBar.ButtonX();
      this.c_panelOPIssueTypeSelection = new ValsaRix.PanelOP();
      this.SuspendLayout();
      // 
      // c_listViewExSelection
      // 
      this.c_listViewExSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.c_listViewExSelection.Border.Class = "ListViewBorder";
      this.c_listViewExSelection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.c_columnHeaderName,
            this.c_columnHeaderLastUsed,
            this.c_columnHeaderCreationDate,
            this.c_columnHeaderUseCount});
      this.c_listViewExSelection.FullRowSelect = true;
      this.c_listViewExSelection.GridLines = true;
      this.c_listViewExSelection.Location = new System.Drawing.Point(0, 42);
      this.c_listViewExSelection.MultiSelect = false;
      this.c_listViewExSelection.Name = "c_listViewExSelection";
      this.c_listViewExSelection.Size = new System.Drawing.Size(544, 311);
      this.c_listViewExSelection.TabIndex = 1;
      this.c_listViewExSelection.UseCompatibleStateImageBehavior = false;
      this.c_listViewExSelection.View = System.Windows.Forms.View.Details;
      this.c_listViewExSelection.SelectedIndexChanged += new System.EventHandler(this.e_listViewExSelection_SelectedIndexChanged);
      this.c_listViewExSelection.DoubleClick += new System.EventHandler(this.e_listViewExSelection_DoubleClick);
      this.c_listViewExSelection.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.e_listViewExSelection_ColumnClick);
      // 
      // c_columnHeaderName
      // 
      this.c_columnHeaderName.Text = "X:IssueType Name";
      this.c_columnHeaderName.Width = 275;
      // 
      // c_columnHeaderLastUsed
      // 
      this.c_columnHeaderLastUsed.Text = "X: Last Used";
      this.c_columnHeaderLastUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.c_columnHeaderLastUsed.Width = 80;
      // 
      // c_columnHeaderCreationDate
      // 
      this.c_columnHeaderCreationDate.Text = "X: Creation Date";
      this.c_columnHeaderCreationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.c_columnHeaderCreationDate.Width = 80;
      // 
      // c_columnHeaderUseCount
      // 
      this.c_columnHeaderUseCount.Text = "X:Number Used";
      this.c_columnHeaderUseCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.c_columnHeaderUseCount.Width = 80;
      // 
      // c_buttonXCancel
      // 
      this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXCancel.Location = new System.Drawing.Point(448, 367);
      this.c_buttonXCancel.Name = "c_buttonXCancel";
      this.c_buttonXCancel.Size = new System.Drawing.Size(85, 26);
      this.c_buttonXCancel.TabIndex = 3;
      this.c_buttonXCancel.Text = "X:Cancel";
      this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
      // 
      // c_buttonXOK
      // 
      this.c_buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.c_buttonXOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.c_buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.c_buttonXOK.Enabled = false;
      this.c_buttonXOK.Location = new System.Drawing.Point(346, 367);
      this.c_buttonXOK.Name = "c_buttonXOK";
      this.c_buttonXOK.Size = new System.Drawing.Size(85, 26);
      this.c_buttonXOK.TabIndex = 2;
      this.c_buttonXOK.Text = "X:Ok";
      this.c_buttonXOK.Click += new System.EventHandler(this.e_buttonXOK_Click);
      // 
      // c_panelOPIssueTypeSelection
      // 
      this.c_panelOPIssueTypeSelection.BackColor = System.Drawing.Color.Silver;
      this.c_panelOPIssueTypeSelection.Dock = System.Windows.Forms.DockStyle.Fill;
      this.c_panelOPIssueTypeSelection.Location = new System.Drawing.Point(0, 0);
      this.c_panelOPIssueTypeSelection.Name = "c_panelOPIssueTypeSelection";
      this.c_panelOPIssueTypeSelection.Size = new System.Drawing.Size(544, 408);
      this.c_panelOPIssueTypeSelection.TabIndex = 0;
      // 
      // UserControlIssueTypeSelection
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.c_listViewExSelection);
      this.Controls.Add(this.c_buttonXCancel);
      this.Controls.Add(this.c_buttonXOK);
      this.Controls.Add(this.c_panelOPIssueTypeSelection);
      this.Name = "UserControlIssueTypeSelection";
      this.Size = new System.Drawing.Size(544, 408);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
