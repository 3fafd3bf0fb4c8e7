using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ValsaRix;
using OPControls;

namespace ValsaRix
{
  /// <summary>
  /// Builds the column trees for link lists, and swaps the sort keys into the visible text while a
  /// column is sorted.
  /// </summary>
  public class DrawingTools
  {
    #region Node Tree Handling

    /// <summary>This static method makes Header node for an Issue Tree.</summary>
    public static Node m_MakeTreeHeaderNode(string p_NodeName, int p_NodeKey, string p_TreeName)
    {

      ColumnStucture[] lstr_ColumnStructure = m_GetColumnData(p_NodeName, p_TreeName);

      // The row with ColumnNumber 0 describes the header node itself, and rows above 0 become the
      // columns.
      LinkListHeader myLinkListHeader = (LinkListHeader)OP_Data.SelectSingle<LinkListHeader>("TableName = " + p_NodeName + " AND ColumnNumber = 0", OP_Data.ConnOP_System);

      Node nodeController = new Node();

      if (myLinkListHeader.Image != "")
      {
        nodeController.Image = ValsaRix.imageList16.Images[myLinkListHeader.Image + "_16.bmp"];
      }

      nodeController.Name = p_NodeName;
      nodeController.Text = myLinkListHeader.ColumnName;
      nodeController.Style = ValsaRix.elementStyleNodeMain;
      nodeController.Expanded = true;
      nodeController.Tag = p_NodeName + Convert.ToString(p_NodeKey);
      foreach (ColumnStucture myColumnStructure in lstr_ColumnStructure)
      {
        // Index 0 is skipped because the header node shows that column itself.
        if (myColumnStructure.Index != 0)
        {
          ColumnHeader myColumnHeader = new ColumnHeader(myColumnStructure.Name);
          myColumnHeader.Text = myColumnStructure.Name;
          myColumnHeader.Name = myColumnStructure.Name;
          if (myColumnStructure.Image != "" && myColumnStructure.Image != null)
          {
            myColumnHeader.Image = ValsaRix.imageList16.Images[myColumnStructure.Image + "_16.bmp"];
            myColumnHeader.Text = "";
            myColumnHeader.ImageAlignment = eColumnImageAlignment.Right;
          }
          myColumnHeader.Width.Absolute = myColumnStructure.Width;
          myColumnHeader.DataFieldName = p_NodeName;

          ColumnHeaderInfoTree myColumnHeaderInfo = new ColumnHeaderInfoTree();
          myColumnHeaderInfo.ColumnKey = myColumnStructure.ColumnKey;
          myColumnHeaderInfo.BaseNode = nodeController;
          // ColumnIndex counts from 0, one less than the column number; m_SwitchFieldsForSorting
          // uses it as the cell index.
          myColumnHeaderInfo.ColumnIndex = myColumnStructure.Index - 1;
          myColumnHeader.Tag = myColumnHeaderInfo;

          myColumnHeader.HeaderSizeChanged += new EventHandler(e_columnHeader_HeaderSizeChanged);
          myColumnHeader.Click += new EventHandler(e_columnHeader_Click);
          nodeController.NodesColumns.Add(myColumnHeader);
        }
      }

      return nodeController;
    }

    private static void e_columnHeader_Click(object sender, EventArgs e)
    {
      ColumnHeader myColumnHeader = (ColumnHeader)sender;
      m_SwitchFieldsForSorting(myColumnHeader);
      // The sort keys are swapped into the visible text before Sort and swapped back afterwards;
      // skipping either call leaves the keys on screen.
      myColumnHeader.Sort();
      m_SwitchFieldsForSorting(myColumnHeader);
    }

    private static void e_columnHeader_HeaderSizeChanged(object sender, EventArgs e)
    {
      ColumnHeader myColumnHeader = (ColumnHeader)sender;
      ColumnHeaderInfoTree myColumnHeaderInfo = (ColumnHeaderInfoTree)myColumnHeader.Tag;
      Node myNode = myColumnHeaderInfo.BaseNode;
      AdvTree myAdvTree = myNode.TreeControl;
      string Usersettingphrase = "";
      if (myAdvTree.Name.Contains("Search"))
      {
        Usersettingphrase = "SearchResult";
      }
      else
      {
        Usersettingphrase = "LinkList";
      }
      // The width is saved under a key made of the node name and the column key, the same key
      // m_GetColumnData reads back when the tree is built again.
      ValsaRix.SetUserSetting(Usersettingphrase, "TreeColumnWidth" + myNode.Name + myColumnHeaderInfo.ColumnKey, myColumnHeader.Width.Absolute);

    }

    /// <summary>This method must create a copy of a node, a sort of deep copy. (Or we need a completely different way for this sort of stuff....).</summary>
    /// <param name="p_SourceNode"></param>
    /// <returns></returns>
    public static Node m_NodeCopy(Node p_SourceNode)
    {

      // Column image, name, tag and event handlers are copied back onto the DeepCopy result column
      // by column; without this, the copied headers would lose sorting and width saving.
      Node TheResult = p_SourceNode.DeepCopy();

      int ColumnCounter = 0;
      foreach (ColumnHeader lstr_ColumnHeader in p_SourceNode.NodesColumns)
      {
        if (lstr_ColumnHeader.Image != null)
        {
          TheResult.NodesColumns[ColumnCounter].Image = lstr_ColumnHeader.Image;
        }
        TheResult.NodesColumns[ColumnCounter].Name = lstr_ColumnHeader.Name;
        TheResult.NodesColumns[ColumnCounter].Tag = lstr_ColumnHeader.Tag;
        if (lstr_ColumnHeader.Tag is ColumnHeaderInfoTree)
        {
          ColumnHeaderInfoTree lstr_CopyInfo = (ColumnHeaderInfoTree)lstr_ColumnHeader.Tag;
          lstr_CopyInfo.BaseNode = TheResult;
          TheResult.NodesColumns[ColumnCounter].Tag = lstr_CopyInfo;
        }
        TheResult.NodesColumns[ColumnCounter].HeaderSizeChanged += new EventHandler(e_columnHeader_HeaderSizeChanged);
        TheResult.NodesColumns[ColumnCounter].Click += new EventHandler(e_columnHeader_Click);

        ColumnCounter++;
      }

      return TheResult;
    }

    /// <summary>Static method, reads from the [Tree]OP_System, [LinkListHeader] table, column information.</summary>
    /// <param name="p_Area">IN Main Tree Node</param>
    /// <param name="p_TreeName">IN Name of the calling tree to determine the user settings.</param>
    /// <returns>ColumnStructure array to describe column data.</returns>
    private static ColumnStucture[] m_GetColumnData(string p_Area, string p_TreeName)
    {

      Dictionary<int, LinkListHeader> ldct_LinkListHeader = (Dictionary<int, LinkListHeader>)OP_Data.Select<LinkListHeader>("TableName = " + p_Area + " AND ColumnNumber > 0", "ColumnNumber", 0, OP_Data.ConnOP_System);
      int lint_Count;
      lint_Count = ldct_LinkListHeader.Count;
      ColumnStucture[] lstr_Result = new ColumnStucture[lint_Count];

      foreach (LinkListHeader lstr_ListHeader in ldct_LinkListHeader.Values)
      {
        ColumnStucture myColumnStructure = new ColumnStucture();

        myColumnStructure.ColumnNumber = lstr_ListHeader.ColumnNumber;
        myColumnStructure.Name = lstr_ListHeader.ColumnName;
        myColumnStructure.Index = lstr_ListHeader.ColumnNumber;
        myColumnStructure.Width = lstr_ListHeader.Width;
        myColumnStructure.Image = lstr_ListHeader.Image;
        myColumnStructure.ColumnKey = lstr_ListHeader.ColumnKey;

        // The index stored in the user settings decides the slot in the result, so users can
        // reorder columns; two equal stored indexes would overwrite each other and leave a null
        // slot.
        myColumnStructure.index = Convert.ToInt16(ValsaRix.GetUserSetting(p_TreeName, "TreeColumnIndex" + p_Area + lstr_ListHeader.ColumnKey, Convert.ToString(myColumnStructure.Index)));
        myColumnStructure.Width = Convert.ToInt16(ValsaRix.GetUserSetting(p_TreeName, "TreeColumnWidth" + p_Area + lstr_ListHeader.ColumnKey, Convert.ToString(myColumnStructure.Width)));

        // A stored index outside 1 to the column count throws here.
        lstr_Result[myColumnStructure.index - 1] = myColumnStructure;

      }
      return lstr_Result;
    }


    /// <summary>This method makes an Issue Link object into the requested controller
    /// node, if provided with a given X position.</summary>
    /// <param name="pstr_IssueLink"></param>
    /// <param name="p_nodeHeader"></param>
    public static Node m_MakeTreeNodeFromIssueLink(IssueLink pstr_IssueLink, Node p_nodeHeader)
    {
      Node lnd_Result = new Node();
      lnd_Result.Style = ValsaRix.elementStyleNodeList;
      lnd_Result.Tag = pstr_IssueLink;
      lnd_Result.Name = "Link" + Convert.ToString(pstr_IssueLink.ID);

      int myColumnCounter = 0;
      ColumnHeaderInfoTree myColumnHeaderInfo;
      bool lb_Flag;
      foreach (ColumnHeader myColumnHeader in p_nodeHeader.NodesColumns)
      {
        myColumnHeaderInfo = (ColumnHeaderInfoTree)myColumnHeader.Tag;
        // The first column shows in the node itself, so its sort key goes into DataKey; every
        // later column gets its own cell, with the key kept in Tag.
        if (myColumnCounter == 0)
        {
          lnd_Result.Text = ValsaRix.m_MakeLinkText(myColumnHeaderInfo.ColumnKey, pstr_IssueLink);
          lnd_Result.Cells[0].Name = "cell" + myColumnHeaderInfo.ColumnKey;
          lnd_Result.Image = ValsaRix.m_MakeLinkImage(myColumnHeaderInfo.ColumnKey, pstr_IssueLink);
          lb_Flag = false;
          lnd_Result.DataKey = m_MakeLinkSortText(myColumnHeaderInfo.ColumnKey, pstr_IssueLink, ref lb_Flag);
        }
        else
        {
          OPCell myCell = new OPCell();
          myCell.Name = "cell" + myColumnHeaderInfo.ColumnKey;
          myCell.Text = ValsaRix.m_MakeLinkText(myColumnHeaderInfo.ColumnKey, pstr_IssueLink);
          myCell.Images.Image = ValsaRix.m_MakeLinkImage(myColumnHeaderInfo.ColumnKey, pstr_IssueLink);
          bool lba_Flag = false;
          myCell.Tag = m_MakeLinkSortText(myColumnHeaderInfo.ColumnKey, pstr_IssueLink, ref lba_Flag);
          myCell.Editable = false;
          if (myColumnHeaderInfo.ColumnKey == "Subject")
          {
            myCell.Editable = true;
          }
          myCell.ToolTip = ValsaRix.m_MakeToolTipText(myColumnHeaderInfo.ColumnKey, pstr_IssueLink);
          lnd_Result.Cells.Add(myCell);

        }
        myColumnCounter++;
      }

      return lnd_Result;
    }
    /// <summary>This Subsidiary function translates the text strings in types that may be sorted.
    /// !!! DateTime is not allowed, long or int must be taken !!!</summary>
    /// <param name="p_ColumnKey"></param>
    /// <param name="pstr_IssueLink"></param>
    /// <param name="p_SwitchToSort">Flag returned,true if the result should be switched.</param>
    /// <returns></returns>
    public static String m_MakeLinkSortText(string p_ColumnKey, IssueLink pstr_IssueLink, ref bool p_SwitchToSort)
    {

      string myResult = "";
      // The flag is set to true first and cleared at the end, so it is true only for the keys
      // listed, whose values sort as numbers or ticks.
      p_SwitchToSort = true;

      switch (p_ColumnKey)
      {
        case "Attachment":
          return Convert.ToString(pstr_IssueLink.Attachment);
        case "Priority":
          return Convert.ToString(pstr_IssueLink.Priority);
        case "Date":
          // Dates are written as ticks so that they sort by their digits; a date such as 2 January
          // shows as its tick count and sorts correctly only when the tick strings have equal
          // length.
          return Convert.ToString(pstr_IssueLink.Date.Ticks);
        case "Reminder":
          return Convert.ToString(pstr_IssueLink.Reminder.Ticks);
        case "DueDate":
          return Convert.ToString(pstr_IssueLink.DueDate.Ticks);
        case "Status":
          return Convert.ToString(pstr_IssueLink.Status);
        case "EndDate":
          return Convert.ToString(pstr_IssueLink.EndDate.Ticks);
        case "Size":
          return Convert.ToString(pstr_IssueLink.Size);
      }
      p_SwitchToSort = false;
      return myResult;
    }

    /// <summary>The trick of this method is to switch the fields that produce a meaningful 
    /// alphabetical or numerical sorting order to the place where the visible text is. This 
    /// keeps the visible text true to the sorting procedure. Just execute it before sorting the
    /// columns and then afterwards to put back the right data in place!</summary>
    /// <param name="p_ColumnHeader"> IN The Header to provide with sorting</param>
    public static void m_SwitchFieldsForSorting(ColumnHeader p_ColumnHeader)
    {
      ColumnHeaderInfoTree myColumnHeaderInfo = (ColumnHeaderInfoTree)p_ColumnHeader.Tag;
      bool lb_Flag = false;
      // Called with an empty link only to learn whether this column key has a sort form.
      m_MakeLinkSortText(myColumnHeaderInfo.ColumnKey, new IssueLink(), ref lb_Flag);
      if (lb_Flag)
      {
        int index = myColumnHeaderInfo.ColumnIndex;
        foreach (Node lnd_Node in myColumnHeaderInfo.BaseNode.Nodes)
        {
          // An index of 0 means the key sits in the node's DataKey, not in a cell.
          if (index == 0)
          {
            string lstr_TempStorage = (string)lnd_Node.DataKey;
            lnd_Node.DataKey = lnd_Node.Text;
            lnd_Node.Text = lstr_TempStorage;
          }
          else
          {
            string lstr_TempStorage = lnd_Node.Cells[index].Text;
            lnd_Node.Cells[index].Text = (string)lnd_Node.Cells[index].Tag;
            lnd_Node.Cells[index].Tag = lstr_TempStorage;
          }
        }
      }
    }
    #endregion
  }
}
