/*
 * Lists the controls of a source form and edits, per language, each one's display text, tooltip
 * header, body and footer lines, and image record. The constructor reads a stored sort setting,
 * collects controls through OPControlSettings.m_FindControls and fills the list view. Picking a
 * row saves the previous control and loads the new one through m_GetData. Leaving an edit box,
 * switching language, choosing a file or closing also calls m_SaveData, which writes text,
 * tooltips and image in that order. The fields g_ControlName, g_Language and g_FormName, and the
 * cached records gstr_OPText and gstr_ControlImage, tie loading and saving together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ValsaRix
{
  /// <summary>
  /// Form to manage the properties of a selected control
  /// </summary>
  public partial class FormControlProperties : DevComponents.DotNetBar.Office2007Form
  {
    /// <summary>
    /// Takes no arguments, so subscribers learn only that a save ran, not which control or field
    /// changed.
    /// </summary>
    public delegate void ControlItemChangedDelegate();
    /// <summary>
    /// Raised at the end of every m_SaveData call, even when nothing was written.
    /// </summary>
    public event FormControlProperties.ControlItemChangedDelegate ControlItemChanged;

    /// <summary>
    /// Stored in the settings as its integer value and cast back, so the order matters: Name=0,
    /// Text=1, HasText=2, HasImage=3. Reordering would reinterpret values already saved.
    /// </summary>
    private enum enumSort
    {
      Name, Text, HasText, HasImage
    }

    private class ControlItem
    {
      /// <summary>
      /// Static, so it is shared by every ControlItem; the constructor sets it from the stored
      /// setting.
      /// </summary>
      public static FormControlProperties.enumSort g_ListViewSort;
      public string ControlName = "";
      public string ControlText = "";
      public bool HasText = false;
      public bool HasImage = false;
    }

    #region class ListViewItemComparer
    // Comparer class for sorting the list view
    // Used in the ColumnClick event with the clicked column and the sort order
    private class ListViewItemComparer : IComparer
    {
      private int g_col;
      /// <summary>
      /// The parameterless constructor leaves this at SortOrder.None, which Compare treats like
      /// Ascending because only Descending is tested.
      /// </summary>
      private SortOrder g_SortOrder;
      public ListViewItemComparer()
      {
        g_col = 0;
      }
      public ListViewItemComparer(int p_column, SortOrder p_SortOrder)
      {
        g_col = p_column;
        g_SortOrder = p_SortOrder;
      }

      /// <summary>
      /// Compares the texts of one subitem column with String.Compare and gets descending order by
      /// swapping the arguments. Example: on the image column, ascending puts "no" before "yes",
      /// and descending reverses that.
      /// </summary>
      public int Compare(object x, object y)
      {
        if (g_SortOrder == SortOrder.Descending)
        {
          return String.Compare(
              ((ListViewItem)y).SubItems[g_col].Text,
              ((ListViewItem)x).SubItems[g_col].Text);
        }
        else
        {
          return String.Compare(
              ((ListViewItem)x).SubItems[g_col].Text,
              ((ListViewItem)y).SubItems[g_col].Text);
        }
      }
    }
    #endregion

    /// <summary>
    /// Empty means no control is selected; every save path checks this before calling m_SaveData.
    /// </summary>
    private string g_ControlName = "";
    private string g_Language;
    private string g_FormName;
    /// <summary>
    /// Set by m_GetData. Its Text is the baseline m_SaveDataText compares against, and ID &gt; 0
    /// means a database row already exists.
    /// </summary>
    private OPText gstr_OPText = new OPText();
    /// <summary>
    /// Set by m_GetData. ImageName and ImageSize are the baseline for change detection in
    /// m_SaveDataImage, and ID == 0 means it must be inserted.
    /// </summary>
    private ControlImage gstr_ControlImage = new ControlImage();
    /// <summary>
    /// Together with g_column, this remembers the last sort, so a second click on the same column
    /// flips the order.
    /// </summary>
    private System.Windows.Forms.SortOrder g_ListViewSortOrder;
    private int g_column;
    /// <summary>
    /// Starts true, which keeps the language TextChanged handler from saving or loading while the
    /// constructor sets the combo text.
    /// </summary>
    private bool g_Initializing = true;
    private FormControlProperties.enumSort g_ListViewSort;

    /// <summary>
    /// Filled once by m_MakeControlList; m_FillListView rebuilds the rows from it.
    /// </summary>
    private List<ControlItem> glst_ControlItem = new List<ControlItem>();

    private Dictionary<string, int> glst_ControlContent = new Dictionary<string, int>();

    /// <summary>
    /// Creates an instance of FormControlProperties
    /// </summary>
    /// <param name="p_SourceForm"></param>
    public FormControlProperties(System.Windows.Forms.Control p_SourceForm)
    {
      // Always true for a new instance, so this block runs exactly once per construction.
      if (g_Initializing)
      {
        m_Test(p_SourceForm);
        g_Language = OPConfiguration.pr_DisplayLanguage;
        g_FormName = p_SourceForm.Name;

        // get the last sortorder
        string stor_ListViewSort = ValsaRix.GetSetting(this.Name, "ListViewSort", false);
        // An empty setting means none is stored, and the sort stays at its default, Name (0).
        // Non-numeric text makes Convert.ToInt32 throw a FormatException.
        if (stor_ListViewSort != "")
        {
          g_ListViewSort = (enumSort)(Convert.ToInt32(stor_ListViewSort));
        }
        ControlItem.g_ListViewSort = g_ListViewSort;

        // Standard-Initialisierung 
        InitializeComponent();

        // Raises TextChanged, but g_Initializing is still true, so the handler does nothing.
        c_comboBoxExLanguage.Text = g_Language;
        m_MakeControlList(p_SourceForm);
        // From here on, a language change saves the current control and reloads it.
        g_Initializing = false;
      }
    }

    /// <summary>
    /// Test function to find problems
    /// The function is called with all existing forms to avoid compiler-warnings
    /// </summary>
    /// <param name="p_SourceForm"></param>
    private void m_Test(Control p_SourceForm)
    {
      string hh = p_SourceForm.GetType().Name; // to avoid compiler - warnings
    }

    /// <summary>
    /// Get all controls on this form and displays results in the list
    /// </summary>
    /// <param name="p_SourceForm"></param>
    private void m_MakeControlList(Control p_SourceForm)
    {
      Dictionary<string, ControlSettingField> dict_ControlFields = new Dictionary<string, ControlSettingField>();
      // The dictionary is keyed by control name, so each control gets at most one row.
      OPControlSettings.m_FindControls(p_SourceForm, dict_ControlFields);
      ControlItem str_ControlItem;
      ControlImage str_ControlImage;
      foreach (KeyValuePair<string, ControlSettingField> kvp_Control in dict_ControlFields)
      {
        str_ControlItem = new ControlItem();
        str_ControlItem.ControlName = kvp_Control.Key;
        str_ControlItem.ControlText = OP_Data.SetControlText_NotEmpty(kvp_Control.Value.Text, g_FormName, str_ControlItem.ControlName);
        // An image row with ID > 0 for this form and control marks the row "yes" in the image
        // column.
        str_ControlImage = (ControlImage)OP_Data.SelectSingle<ControlImage>("FormName = " + p_SourceForm.Name + " AND ControlName = " + kvp_Control.Key, OP_Data.ConnOP_Text);
        if (str_ControlImage.ID > 0)
        {
          str_ControlItem.HasImage = true;
        }
        // The list keeps the dictionary's enumeration order until a column click sorts it.
        glst_ControlItem.Add(str_ControlItem);
      }
      m_FillListView();
    }

    /// <summary>
    /// Updates the ListView with the actual data
    /// </summary>
    private void m_FillListView()
    {
      // Layout is suspended while the list is cleared and refilled, so it is not redone for every
      // added item.
      c_listViewExSelectControl.SuspendLayout();
      c_listViewExSelectControl.Items.Clear();
      string hasImageString;
      ListViewItem currItem;

      foreach (ControlItem currentControl in glst_ControlItem)
      {
        hasImageString = "no";
        if (currentControl.HasImage)
        {
          hasImageString = "yes";
        }

        // The subitem order (name, text, image flag) must match the column headers, because the
        // comparer indexes subitems by the clicked column number.
        currItem = new ListViewItem(new string[]{
                                    currentControl.ControlName, 
                                    currentControl.ControlText,
                                    hasImageString});
        currItem.UseItemStyleForSubItems = true;
        c_listViewExSelectControl.Items.Add(currItem);

      }
      c_listViewExSelectControl.ResumeLayout();
      c_listViewExSelectControl.Refresh();
    }

    /// <summary>
    /// Change the displayed contents for all Controls
    /// </summary>
    private void m_ChangeControl(string p_ControlName)
    {
      g_ControlName = p_ControlName;
      // Only names longer than two characters lose the prefix. Example: "c_buttonX" becomes
      // "buttonX", while "c_" alone stays unchanged.
      if (g_ControlName.Length > 2 && g_ControlName.Substring(0, 2) == "c_") // cut off a leading "c_"
      {
        g_ControlName = g_ControlName.Substring(2);
      }
      c_labelXControlName.Text = g_ControlName;
      c_comboBoxExLanguage.Text = g_Language;

      m_GetData();
    }



    /// <summary>
    /// Get the data for a new language / control
    /// </summary>
    private void m_GetData()
    {
      // Control name
      c_labelXControlName.Text = g_ControlName;

      // Loads the shared (Indiv = FALSE) text row for the current language, form and control; ID >
      // 0 means it was found.
      gstr_OPText = (OPText)OP_Data.SelectSingle<OPText>("Language = "
        + g_Language + " AND Indiv = FALSE AND TextArea = "
        + g_FormName + " AND TextID = " + g_ControlName, OP_Data.ConnOP_Text);

      if (gstr_OPText.ID > 0)
      {
        c_textBoxXText.Text = gstr_OPText.Text;
      }
      else
      {
        // When no row exists, the cache takes the text box's current value, which the selection
        // handler filled from the list. m_SaveDataText then sees no change and inserts nothing
        // until the user edits the text.
        gstr_OPText.Text = c_textBoxXText.Text;
      }
      Tooltips headerTooltip;
      Dictionary<int, Tooltips> dictTooltip;

      headerTooltip = (Tooltips)OP_Data.SelectSingle<Tooltips>("Language = "
        + g_Language + " AND Area = "
        + g_FormName + " AND MainKey = " + g_ControlName + " AND Type = Header", OP_Data.ConnOP_Text);

      c_textBoxXHeaderText.Text = headerTooltip.Text;

      // Body rows are joined with "\r\n" in the dictionary's enumeration order. Example: rows "A"
      // and "B" build "\r\nA\r\nB".
      dictTooltip = (Dictionary<int, Tooltips>)OP_Data.Select<Tooltips>("Language = "
        + g_Language + " AND Area = "
        + g_FormName + " AND MainKey = " + g_ControlName + " AND Type = Body", OP_Data.ConnOP_Text);

      c_textBoxXDescription.Text = "";
      foreach (Tooltips har_Tooltip in dictTooltip.Values)
      {
        c_textBoxXDescription.Text = c_textBoxXDescription.Text + "\r\n" + har_Tooltip.Text;
      }

      if (c_textBoxXDescription.Text.Length > 0)
      {
        // Drops the first two characters, so "\r\nA\r\nB" becomes "A\r\nB".
        c_textBoxXDescription.Text = c_textBoxXDescription.Text.Substring(2); // remove leading "\r\n"
      }

      dictTooltip = (Dictionary<int, Tooltips>)OP_Data.Select<Tooltips>("Language = "
        + g_Language + " AND Area = "
        + g_FormName + " AND MainKey = " + g_ControlName + " AND Type = Footer", OP_Data.ConnOP_Text);

      c_textBoxXFooterText.Text = "";
      foreach (Tooltips har_Tooltip in dictTooltip.Values)
      {
        c_textBoxXFooterText.Text = c_textBoxXFooterText.Text + "\r\n" + har_Tooltip.Text;
      }
      if (c_textBoxXFooterText.Text.Length > 0)
      {
        c_textBoxXFooterText.Text = c_textBoxXFooterText.Text.Substring(2); // remove leading "\r\n"
      }

      gstr_ControlImage = (ControlImage)OP_Data.SelectSingle<ControlImage>(
        "FormName = " + g_FormName
        + " AND ControlName = " + g_ControlName,
          OP_Data.ConnOP_Text);

      // fill the Image
      c_textBoxXImageName.Text = gstr_ControlImage.ImageName;
      // An empty stored size leaves the combo showing whatever it showed before, possibly the
      // previous control's size.
      if (gstr_ControlImage.ImageSize != "")
      {
        c_comboBoxExImageSize.Text = gstr_ControlImage.ImageSize;
      }
    }

    /// <summary>
    /// Save the displayed data
    /// </summary>
    private void m_SaveData()
    {
      // Saves text, then tooltips, then image, and raises ControlItemChanged only after all three
      // have run.
      m_SaveDataText();
      m_SaveDataTooltip();
      m_SaveDataImage();
      ControlItemChanged();
    }

    /// <summary>
    /// Save the text of the control
    /// </summary>
    private void m_SaveDataText()
    {
      // Skips the write when the box still matches the cached record.
      if (gstr_OPText.Text == c_textBoxXText.Text)
      {
        return;
      }
      gstr_OPText.Language = g_Language;
      gstr_OPText.Indiv = false;
      gstr_OPText.TextArea = g_FormName;
      gstr_OPText.TextID = g_ControlName;
      gstr_OPText.Text = c_textBoxXText.Text;

      if (gstr_OPText.ID > 0)
      {
        OP_Data.Update("OPText", gstr_OPText, OP_Data.ConnOP_Text);
      }
      else
      {
        // The new ID is kept, so the next save of this control updates the row instead of
        // inserting another.
        gstr_OPText.ID = OP_Data.Insert("OPText", gstr_OPText, OP_Data.ConnOP_Text);
      }
    }

    /// <summary>
    /// Save the tooltip lines of the control
    /// </summary>
    private void m_SaveDataTooltip()
    {
      // Deletes every tooltip row (header, body and footer) for this language, form and control on
      // each save, then reinserts them from the boxes, changed or not.
      OP_Data.Delete<Tooltips>("Language = "
        + g_Language + " AND Area = "
        + g_FormName + " AND MainKey = " + g_ControlName, OP_Data.ConnOP_Text);

      // One object is reused for every insert; Type, Text and Counter are overwritten before each
      // call.
      Tooltips loc_Tooltip = new Tooltips();
      loc_Tooltip.Language = g_Language;
      loc_Tooltip.Area = g_FormName;
      loc_Tooltip.MainKey = g_ControlName;

      int loc_Counter = 0;
      loc_Tooltip.Type = "Header";
      // One row per line, with Counter restarting at 0 for each type. Example: a description of
      // "A\r\nB" gives Body rows 0 "A" and 1 "B".
      foreach (string p_Text in c_textBoxXHeaderText.Lines)
      {
        loc_Tooltip.Text = p_Text;
        loc_Tooltip.Counter = loc_Counter;
        loc_Counter++;
        OP_Data.Insert("Tooltips", loc_Tooltip, OP_Data.ConnOP_Text);
      }
      loc_Tooltip.Type = "Body";
      loc_Counter = 0;
      foreach (string p_Text in c_textBoxXDescription.Lines)
      {
        loc_Tooltip.Text = p_Text;
        loc_Tooltip.Counter = loc_Counter;
        loc_Counter++;
        OP_Data.Insert("Tooltips", loc_Tooltip, OP_Data.ConnOP_Text);
      }

      loc_Tooltip.Type = "Footer";
      loc_Counter = 0;
      foreach (string p_Text in c_textBoxXFooterText.Lines)
      {
        loc_Tooltip.Text = p_Text;
        loc_Tooltip.Counter = loc_Counter;
        loc_Counter++;
        OP_Data.Insert("Tooltips", loc_Tooltip, OP_Data.ConnOP_Text);
      }

    }

    /// <summary>
    /// Save the image of the control
    /// </summary>
    private void m_SaveDataImage()
    {
      // abort when no values are changed
      if (gstr_ControlImage.ImageName == c_textBoxXImageName.Text
        && gstr_ControlImage.ImageSize == c_comboBoxExImageSize.Text)
      {
        // Both name and size must match the cache for the save to be skipped; a change in either
        // one proceeds.
        return;
      }
      string lstr_NewImageName = c_textBoxXImageName.Text;
      // An empty name writes nothing, so an existing image row is left as it is.
      if (c_textBoxXImageName.Text != "")
      {
        // copy the selected file into the target directory
        bool loc_HasPath = true;
        string loc_CurrentPath = c_textBoxXImageName.Text;
        string loc_TargetPath = "";
        // Format name if no path is given
        lstr_NewImageName = System.IO.Path.GetFileName(lstr_NewImageName);
        // GetFileName returns the input unchanged when it has no directory part. Example:
        // "icon.bmp" is taken from the images folder with no copy, while "pics\icon.bmp" is copied
        // there as "icon.bmp", overwriting any file of that name.
        if (lstr_NewImageName == loc_CurrentPath)
        {
          loc_CurrentPath = System.IO.Path.Combine(ValsaRix.GetSetting("Technical", "FolderImages", true),
            lstr_NewImageName);
          loc_HasPath = false;
        }
        else
        {
          loc_TargetPath = System.IO.Path.Combine(ValsaRix.GetSetting("Technical", "FolderImages", true),
            lstr_NewImageName);
        }
        if (loc_HasPath)
        {
          try
          {
            System.IO.File.Copy(loc_CurrentPath, loc_TargetPath, true);
          }
          catch (Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message, OP_Data.GetText("Error", "CopyImageError"),
              System.Windows.Forms.MessageBoxButtons.OK,
              System.Windows.Forms.MessageBoxIcon.Error);
            // Returns before the database write, so the record keeps its old values; m_SaveData
            // still raises ControlItemChanged afterwards.
            return;
          }
        }

        // save in database
        gstr_ControlImage.ImageName = c_textBoxXImageName.Text;
        gstr_ControlImage.ImageSize = c_comboBoxExImageSize.Text;
        gstr_ControlImage.FormName = g_FormName;
        gstr_ControlImage.ControlName = g_ControlName;
        // Replaces the value set at 851, so the row stores only the bare file name, without a
        // path.
        gstr_ControlImage.ImageName = lstr_NewImageName;
        gstr_ControlImage.ImageSize = c_comboBoxExImageSize.Text;
        // ID == 0 means no row was found when the data was loaded, so it is inserted and the
        // returned ID is kept for later updates.
        if (gstr_ControlImage.ID == 0)
        {
          gstr_ControlImage.ID = OP_Data.Insert("ControlImage", gstr_ControlImage, OP_Data.ConnOP_Text);
        }
        else
        {
          OP_Data.Update("ControlImage", gstr_ControlImage, OP_Data.ConnOP_Text);
        }
      }
    }

    /// <summary>
    /// Set the size var for bitmap import
    /// </summary>
    private Size m_GetImageSize(string p_SizeString)
    {
      // An unknown label, after trimming, shows a message and returns the empty 0 x 0 size.
      Size SizeVar = new Size();

      switch (p_SizeString.Trim())
      {
        case "16 x 16":
          SizeVar = new Size(16, 16);
          break;
        case "24 x 24":
          SizeVar = new Size(24, 24);
          break;
        case "32 x 32":
          SizeVar = new Size(32, 32);
          break;
        case "48 x 48":
          SizeVar = new Size(48, 48);
          break;
        case "128 x 128":
          SizeVar = new Size(128, 128);
          break;
        default:
          System.Windows.Forms.MessageBox.Show("Wrong Size: " + p_SizeString, "Error in Icon-Sizing");
          break;

      }
      return SizeVar;
    }

    /// <summary>
    /// Convert Icon to Bitmap 
    /// </summary>
    private Image ConvertToBitmap()
    {
      Image bitmap = null;
      // create target size
      Size SizeVar = new Size();

      // Uses the same labels as m_GetImageSize but without Trim or a message; any other text
      // leaves the size at 0 x 0.
      switch (c_comboBoxExImageSize.Text)
      {
        case "16 x 16":
          SizeVar = new Size(16, 16);
          break;
        case "24 x 24":
          SizeVar = new Size(24, 24);
          break;
        case "32 x 32":
          SizeVar = new Size(32, 32);
          break;
        case "48 x 48":
          SizeVar = new Size(48, 48);
          break;
        case "128 x 128":
          SizeVar = new Size(128, 128);
          break;
      }

      // nach dem Dateityp richten
      int l_DotIndex = c_textBoxXImageName.Text.LastIndexOf(".");
      // With no dot, l_DotIndex is -1, so the whole name becomes the extension. The match is
      // case-sensitive, so "ICO" counts as a wrong type.
      string FileExtension = c_textBoxXImageName.Text.Substring(l_DotIndex + 1);
      switch (FileExtension)
      {
        case "ico":
          try
          {
            // Loads the icon at the size picked in the combo, from the path in the name box.
            Icon thisIcon = new Icon(c_textBoxXImageName.Text, SizeVar);
            bitmap = thisIcon.ToBitmap();
          }
          catch (Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message, "Error in bitmap conversion");
            return bitmap;
          }
          break;
        case "bmp":
          try
          {
            // Loads the bitmap at its own size; the size combo is not used here.
            bitmap = new Bitmap(c_textBoxXImageName.Text);
          }
          catch (Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message, "Error in bitmap handling");
            return bitmap;
          }
          break;
        default:
          // Any other extension shows a message and returns null.
          System.Windows.Forms.MessageBox.Show("Wrong Type '" + FileExtension + "'");
          break;
      }

      return bitmap;
    }

    /// <summary>
    /// Close form
    /// </summary>
    private void c_buttonXClose_Click(object sender, EventArgs e)
    {
      // Saves only when a control is selected.
      if (g_ControlName != "")
      {
        m_SaveData();
      }
      Close();
    }

    /// <summary>
    /// switch to the selected language
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void e_comboBoxExLanguage_TextChanged(object sender, EventArgs e)
    {
      // Does nothing during construction or when the combo text is empty.
      if (!g_Initializing && c_comboBoxExLanguage.Text != "")
      {
        if (g_ControlName != "")
        {
          // Saves before g_Language changes, so pending edits are written under the old language.
          // Swapping the order would store them under the new one.
          m_SaveData();
        }
        g_Language = c_comboBoxExLanguage.Text;
        if (g_ControlName != "")
        {
          m_GetData();
        }
      }
    }

    private void e_FormControlProperties_FormClosing(object sender, FormClosingEventArgs e)
    {

    }

    /// <summary>
    /// displays the file selecion dialog
    /// </summary>
    private void e_buttonXOpenFile_Click(object sender, EventArgs e)
    {
      // Displays an OpenFileDialog so the user can select an image.
      DialogResult result = c_openFileDialog.ShowDialog();
      if (result == DialogResult.OK)
      {
        // The full chosen path goes into the name box and is saved at once, which copies the file
        // into the images folder.
        c_textBoxXImageName.Text = c_openFileDialog.FileName;
        m_SaveData();
      }
    }

    /// <summary>
    /// When the selection moves from one row to another, the list view first raises this with no
    /// item selected, which saves the old control and clears the name, then raises it again to load
    /// the new one.
    /// </summary>
    private void e_listViewExSelectControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // save changed values
      if (g_ControlName != "")
      {
        m_SaveData();
      }
      if (c_listViewExSelectControl.SelectedItems.Count > 0)
      {
        // The first column holds the full control name, with no "c_" stripping, which matches the
        // keys used for the image lookup.
        g_ControlName = c_listViewExSelectControl.SelectedItems[0].Text;
        c_textBoxXText.Text = c_listViewExSelectControl.SelectedItems[0].SubItems[1].Text;
        m_GetData();
        // enable all controls
        c_comboBoxExImageSize.Enabled = true;
        c_textBoxXDescription.Enabled = true;
        c_textBoxXFooterText.Enabled = true;
        c_textBoxXHeaderText.Enabled = true;
        c_textBoxXImageName.Enabled = true;
        c_textBoxXText.Enabled = true;
        c_buttonResetImage.Enabled = true;
        c_buttonXOpenFile.Enabled = true;
      }
      else
      {
        // Clearing the name stops the leave, language and close handlers from saving.
        g_ControlName = "";
      }
    }

    /// <summary>
    /// When a control leaves save any changed data
    /// </summary>
    private void e_Controls_Leave(object sender, EventArgs e)
    {
      // Every edit box's Leave runs the full save of text, tooltips and image.
      if (g_ControlName != "")
      {
        m_SaveData();
      }
    }

    /// <summary>
    /// Sort the ListView
    /// </summary>
    private void e_listViewExSelectControl_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      // Determine if clicked column is already the column that is being sorted.
      if (g_column == e.Column && g_ListViewSortOrder == System.Windows.Forms.SortOrder.Ascending)
      {
        g_ListViewSortOrder = System.Windows.Forms.SortOrder.Descending;
      }
      else
      {
        g_ListViewSortOrder = System.Windows.Forms.SortOrder.Ascending;
      }

      // Set the column number that is to be sorted; default to ascending.
      this.g_column = e.Column;

      // Perform the sort with these new sort options.
      this.c_listViewExSelectControl.ListViewItemSorter = new ListViewItemComparer(e.Column, g_ListViewSortOrder);

    }

  } // class
}
