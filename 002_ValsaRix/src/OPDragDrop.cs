using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Microsoft.Office.Interop.Outlook;
using OPControls;
using ValsaRix;
using System.Windows.Forms;


namespace ValsaRix
{

  /// <summary>
  /// Provides all static tools to handle link dragging to the IssueLink Area ContextBar
  /// and Pasting from install Clipboard in Office Documents or the IssueLink Area.
  /// </summary>
  public class OPDragDrop
  {

    public static bool g_DragExternal = false;
    public static List<enumLinkType> glst_DragLinkTypes = new List<enumLinkType>();
    public static List<string> glst_FileSuffixes = new List<string>();
    /// <summary>Indicates if the Form with the Context Bar with the Accordion control with the dragged IssueLinks is loaded.</summary>
    public static bool g_ListListOK = false;
    /// <summary>Is filled with Filenames when Clipboard ontains Windows file names.</summary>
    public static StringCollection g_FileNames = new StringCollection();
    /// <summary>Contains the IssueLinks dragged in from another Form.</summary>
    public static List<IssueLink> glst_DraggedIssueLinks = null;
    /// <summary>Handle for the Drag Data existence. Will be deleted after use.</summary>
    public static IDataObject g_DraggedInNewButton = null;
    public static enumDragDropType g_DragDropType;
    /// <summary>Contains Issue Link IDs of IssueLinks that cannot be copied as they already exist for the given linking Issue.</summary>
    public static List<int> glst_DoubleIssueLinks = new List<int>();

    public static void m_CheckExternalDragData(IDataObject p_DragData)
    {

      // Resets the shared drag state first, so a drag that matches nothing leaves g_DragExternal
      // false and no link types from an earlier drag.
      g_DragExternal = false;
      glst_DragLinkTypes.Clear();
      glst_FileSuffixes.Clear();

      // May be an Outlook Message selection...
      if (p_DragData.GetDataPresent("RenPrivateMessages"))
      {
        Microsoft.Office.Interop.Outlook.Application myApplication = new ApplicationClass();
        Explorer myExplorer = myApplication.ActiveExplorer();

        // Only the first selected object is examined, because the loop returns after one pass; its
        // link type is recorded only when it is not None, but the drag type is set to Message
        // either way.
        foreach (object myObject in myExplorer.Selection)
        {

          enumLinkType myLinkType = OPOutlookTools.m_GetItemType(myObject);

          if (myLinkType != enumLinkType.None)
          {
            g_DragExternal = true; // Objects are there ;)
            glst_DragLinkTypes.Add(myLinkType); // Add Linktype to know what is coming in
          }

          g_DragDropType = enumDragDropType.Message;
          return;
        }
      }

      // A direct cast, so an IDataObject of any other type throws here instead of reaching the
      // null check below.
      DataObject myData = (DataObject)p_DragData;

      if (myData == null)
      {
        return;
      }

      // IssueLinks dragged from another Form?
      if (myData.GetDataPresent("ElvaNexLinkList"))
      {
        // The link list was put on the data object by another form in this add-in, and it is kept
        // so that m_StoreLinkIssueLink can store it later.
        glst_DraggedIssueLinks = (List<IssueLink>)myData.GetData("ElvaNexLinkList");
        foreach (IssueLink lLink in glst_DraggedIssueLinks)
        {
          enumLinkType myLinkType = (enumLinkType)lLink.LinkType;
          // Each link type is recorded once; for files, the extension of the link path is
          // collected as well, so that m_CheckCanBeLinked can match it against the allowed
          // suffixes.
          if (!glst_DragLinkTypes.Contains(myLinkType))
          {
            glst_DragLinkTypes.Add(myLinkType);
            if (myLinkType == enumLinkType.Other)
            {
              // For sure externam Windows Files only from Windows Explorer dropped around!
              try
              {
                FileInfo myFileInfo = new FileInfo(lLink.Link);
                if (myFileInfo != null)
                {
                  if (!glst_FileSuffixes.Contains(myFileInfo.Extension))
                  {
                    glst_FileSuffixes.Add(myFileInfo.Extension);
                  }
                }
              }
              catch
              {

              }
            }
          }
        }
        g_DragExternal = true; // Objects are there ;)
        g_DragDropType = enumDragDropType.IssueLink;
        return;

      }

      // Windows Explorer Files and files and folders;
      if (myData != null)
      {
        // Covers file and folder drops from Windows Explorer; when the list is empty nothing is
        // flagged and the drag type keeps its previous value.
        g_FileNames = m_GetFileDropList(myData);
        // Adds one Other entry per dropped name, so the list length equals the number of files.
        glst_DragLinkTypes.Clear();
        if (g_FileNames.Count > 0)
        {
          foreach (string myFileName in g_FileNames)
          {
            glst_DragLinkTypes.Add(enumLinkType.Other);
          }
          g_DragExternal = true; // Objects are there ;)
          g_DragDropType = enumDragDropType.Other;
        }
      }
    }

    /// <summary>
    /// The file names of a drop or the clipboard: a string[] as dropped files bring them, or a
    /// StringCollection as Mono's SetFileDropList stores them (Mono's GetFileDropList reads only that).
    /// Files copied in a file manager reach Mono's clipboard as text only: one path or file URI a
    /// line, taken when every line names an existing file or folder.
    /// </summary>
    private static StringCollection m_GetFileDropList(IDataObject p_Data)
    {
      object l_Files = p_Data.GetData(DataFormats.FileDrop);
      StringCollection l_FileNames = l_Files as StringCollection ?? new StringCollection();
      if (l_Files is string[])
      {
        l_FileNames.AddRange((string[])l_Files);
      }
      else if (l_FileNames.Count == 0 && p_Data.GetDataPresent(DataFormats.UnicodeText))
      {
        foreach (string l_Line in ((string)p_Data.GetData(DataFormats.UnicodeText)).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
          string l_Path = l_Line.StartsWith("file://") ? new Uri(l_Line).LocalPath : l_Line;
          if (!File.Exists(l_Path) && !Directory.Exists(l_Path))
          {
            return new StringCollection();
          }
          l_FileNames.Add(l_Path);
        }
      }
      return l_FileNames;
    }

    /// <summary>
    /// Returns null when Outlook cannot be started or the file does not open as a shared item;
    /// callers test for null instead of catching.
    /// </summary>
    public static MailItem m_MakeMailItemFromFile(string p_File)
    {
      MailItem myMailItem = null;
      try
      {
        Microsoft.Office.Interop.Outlook.Application myApp = new ApplicationClass();
        myMailItem = (MailItem)myApp.Session.OpenSharedItem(p_File);
      }
      catch (System.Exception)
      {

      }
      return myMailItem;
    }

    /// <summary>
    /// Saves every attachment of the mail file to the working directory and stores each one as a
    /// link on the issue; only the general list is returned.
    /// </summary>
    public static List<IssueLink> m_ExtractAttachments(IssueLink pstr_IssueLinkToExtract, Issue pstr_Issue, IssueType pstr_IssueType, IssueTypeControls pstr_IssueTypeControl)
    {

      MailItem herMailItem = m_MakeMailItemFromFile(pstr_IssueLinkToExtract.Link);
      if (herMailItem == null)
      {
        return new List<IssueLink>();
      }

      List<IssueLink> myReturnListSpecial = new List<IssueLink>();
      List<IssueLink> myReturnListGeneral = new List<IssueLink>();

      foreach (object myObject in herMailItem.Attachments)
      {
        Attachment myAttachment = (Attachment)myObject;
        string myDirectoryName = OPConfiguration.pr_WorkingDirectory;
        string myFileName = ValsaRix.m_MakeFileName(myDirectoryName, myAttachment.FileName, "");
        myAttachment.SaveAsFile(myFileName);
        
        // Message found, be careful...
        MailItem myMailItem = null;
        // Attachments that are themselves messages are stored through m_MakeIssueLinkMSG, so they
        // keep their mail metadata and do not enter the returned list.
        if (myFileName.ToUpper().EndsWith(".MSG"))
        {
          myMailItem = m_MakeMailItemFromFile(myFileName);
        }
        if (myMailItem != null)
        {
          IssueLink myIssueLinkSub = m_MakeIssueLinkMSG(myFileName, pstr_Issue);
        }
        else
        {
          // An empty IssueTypeControls has ID 0, so m_MakeIssueLinkFromFileName looks up the
          // control list from the file extension.
          IssueLink herIssueLink = m_MakeIssueLinkFromFileName(myFileName, pstr_Issue, pstr_IssueType, new IssueTypeControls());
          // ID 0 means the link was not stored, either because it already exists or because no
          // metadata was found.
          if (herIssueLink.ID != 0)
          {
            myReturnListGeneral.Add(herIssueLink);
            if (herIssueLink.IssueTypeControlID == pstr_IssueTypeControl.ID)
            {
              myReturnListSpecial.Add(herIssueLink);
            }
          }
        }
      }
      return myReturnListGeneral;
    }

    /// <summary>
    /// Makes an IssueLink for a saved Message File and stores it for the given Issue,
    /// unless such an IssueLink already exists.
    /// </summary>
    /// <param name="p_File"></param>
    /// <param name="pstr_Issue"></param>
    /// <returns></returns>
    private static IssueLink m_MakeIssueLinkMSG(string p_File, Issue pstr_Issue)
    {

      Microsoft.Office.Interop.Outlook.Application myApp;
      IssueLink returnIssueLink = new IssueLink();

      try
      {
        myApp = new ApplicationClass();
      }
      catch (System.Exception)
      {
        return returnIssueLink;
      }
      try
      {
        object myMailItem = myApp.Session.OpenSharedItem(p_File);
        enumLinkType myLinkType = OPOutlookTools.m_GetItemType(myMailItem);

        if (myLinkType == enumLinkType.None)
        {
          return returnIssueLink;
        }

        IssueTypeControls lstr_ITControls = IssueTypeTools.m_FindPossibleLinkList(ValsaRix.glst_IssueType[pstr_Issue.IssueTypeID], myLinkType, "");
        // An ID of 0 means the issue type has no link list that accepts this item type, so nothing
        // is stored and an empty link is returned.
        if (lstr_ITControls.ID > 0)
        {
          returnIssueLink = OPOutlookTools.m_MetaDataOfItem(myMailItem, false, p_File);
          returnIssueLink.Active = true;
          returnIssueLink.IssueID = pstr_Issue.ID;
          returnIssueLink.IssueTypeControlID = lstr_ITControls.ID;
          IssueLink myExistingLink = ValsaRix.m_FindIssueLink(returnIssueLink);
          // An existing identical link is returned in place of a new insert, so the same message
          // is stored only once per issue.
          if (myExistingLink.ID > 0)
          {
            returnIssueLink = myExistingLink;
          }
          else
          {
            returnIssueLink.ID = OP_Data.Insert("IssueLink", returnIssueLink, OP_Data.ConnOP_User);
          }
        }
      }
      catch (System.Exception)
      {
      }
      return returnIssueLink;
    }

    /// <summary>
    /// Main entry of m_StoreLink.
    /// </summary>
    /// <param name="pstr_Issue"></param>
    /// <param name="pstr_IssueType"></param>
    public static List<IssueLink> m_StoreLink(Issue pstr_Issue, IssueType pstr_IssueType, IssueTypeControls pstr_IssueTypeControl)
    {
      // The drag type was set earlier by m_CheckExternalDragData or m_CheckCanPaste; if it matches
      // no case, null is returned.
      switch (g_DragDropType)
      {
        case enumDragDropType.Message:
          return m_StorekLinkOutlook(pstr_Issue, pstr_IssueType, pstr_IssueTypeControl);
        case enumDragDropType.Other:
          return m_StoreLinkOthers(pstr_Issue, pstr_IssueType, pstr_IssueTypeControl);
        case enumDragDropType.IssueLink:
          return m_StoreLinkIssueLink(pstr_Issue, pstr_IssueType, pstr_IssueTypeControl);
      }
      return null;
    }


    private static List<IssueLink> m_StoreLinkOthers(Issue pstr_Issue, IssueType pstr_IssueType, IssueTypeControls pstr_IssueTypeControl)
    {
      List<IssueLink> returnList = new List<IssueLink>();
      foreach (string myFileName in g_FileNames)
      {
        // Entries that are neither an existing file, an existing folder nor a web address are
        // skipped without a warning.
        if (System.IO.File.Exists(myFileName) || Directory.Exists(myFileName) || m_IsUrl(myFileName))
        {
          IssueLink myIssueLink = m_MakeIssueLinkFromFileName(myFileName, pstr_Issue, pstr_IssueType, pstr_IssueTypeControl);
          if (myIssueLink.ID != 0)
          {
            returnList.Add(myIssueLink);
          }
        }
      }
      return returnList;
    }

    public static IssueLink m_MakeIssueLinkFromFileName(string p_FileName, Issue pstr_Issue, IssueType pstr_IssueType, IssueTypeControls pstr_IssueTypeControl)
    {

      IssueLink returnIssueLink = new IssueLink();

      if (System.IO.File.Exists(p_FileName) || Directory.Exists(p_FileName))
      {
        returnIssueLink = ValsaRix.m_GetMetaDataOfFile(p_FileName);
      }
      // This check runs after the file check, so a name that passes both is stored with the URL
      // metadata.
      if (m_IsUrl(p_FileName))
      {
        returnIssueLink = ValsaRix.m_GetMetaDataOfUrl(p_FileName);
      }

      // A null Name means neither metadata reader ran, so nothing is stored and an empty link with
      // ID 0 is returned.
      if (returnIssueLink.Name != null)
      {

        // IssueTypeControl has not been provided in the calling class, therefore find it possible
        IssueTypeControls myIssueTypeControls;
        // An ID of 0 means the caller gave no control, so the link list is chosen from the issue
        // type, the link type Other and the file extension.
        if (pstr_IssueTypeControl.ID == 0)
        {
          myIssueTypeControls = IssueTypeTools.m_FindPossibleLinkList(pstr_IssueType, enumLinkType.Other, returnIssueLink.Extension);
        }
        else
        {
          myIssueTypeControls = pstr_IssueTypeControl;
        }

        returnIssueLink.IssueID = pstr_Issue.ID;
        returnIssueLink.IssueTypeControlID = myIssueTypeControls.ID;


        // A duplicate shows the warning right away for this single item and returns an empty link
        // with ID 0, which the callers skip.
        if (ValsaRix.m_IfLinkExists(returnIssueLink))
        {
          string myMessageName = "LinkExists";
          string myCaption = OP_Data.GetText("Warning", myMessageName + "Header");
          string myText = OP_Data.GetText("Warning", myMessageName);
          OPAlert.Show(myCaption, myText);
          return new IssueLink();
        }

        returnIssueLink.ID = OP_Data.Insert("IssueLink", returnIssueLink, OP_Data.ConnOP_User);
      }

      return returnIssueLink;
    }

    private static List<IssueLink> m_StoreLinkIssueLink(Issue pstr_Issue, IssueType pstr_IssueType, IssueTypeControls pstr_IssueTypeControl)
    {

      List<IssueLink> returnList = new List<IssueLink>();

      List<IssueLink> myList = null;
      // A drag from another form keeps the links found in m_CheckExternalDragData; a paste reads
      // them from the clipboard instead.
      if (g_DragExternal)
      {
        myList = glst_DraggedIssueLinks;
      }
      else
      {
        myList = m_GetIssueLinkFromClipBoard();
      }

      if (myList == null)
      {
        return null;
      }
      // The count is taken before duplicates are removed, so it still tells the singular warning
      // from the plural one.
      int Counter = myList.Count;
      bool lb_FlagTheAlert = false;
      glst_DoubleIssueLinks = new List<int>();
      for (int i = 0; i < myList.Count; i++)
      {
        IssueLink herLink = myList[i];
        string myExtension = "";
        if (herLink.LinkType == (int)enumLinkType.Other)
        {
          try
          {
            FileInfo myInfo = new FileInfo(herLink.Link);
            myExtension = myInfo.Extension;
          }
          catch
          {
          }
        }

        // IssueTypeControl has not been provided in the calling class, therefore find it possible
        IssueTypeControls myIssueTypeControls;
        if (pstr_IssueTypeControl.ID == 0)
        {
          myIssueTypeControls = IssueTypeTools.m_FindPossibleLinkList(pstr_IssueType, (enumLinkType)herLink.LinkType, myExtension);
        }
        else
        {
          myIssueTypeControls = pstr_IssueTypeControl;
        }


        // The dragged object itself is changed, not a copy, so its IssueID, its control and its
        // new ID are written back into the source list.
        IssueLink myIssueLink = herLink;
        myIssueLink.IssueID = pstr_Issue.ID;
        myIssueLink.IssueTypeControlID = myIssueTypeControls.ID;
        if (ValsaRix.m_IfLinkExists(myIssueLink))
        {
          // The duplicate is removed from the source list and i is stepped back, so the next item,
          // which moves into this index, is not skipped.
          glst_DoubleIssueLinks.Add(myIssueLink.ID);
          myList.RemoveAt(i);
          lb_FlagTheAlert = true;
          i--;
        }
        else
        {
          myIssueLink.ID = OP_Data.Insert("IssueLink", myIssueLink, OP_Data.ConnOP_User);
          returnList.Add(myIssueLink);
        }
      }

      // The warning appears only when every dragged link was a duplicate; if at least one was
      // stored, duplicates are reported only through glst_DoubleIssueLinks.
      if (returnList.Count == 0)
      {
        if (lb_FlagTheAlert)
        {
          string myMessageName = "LinkExists";
          if (Counter > 1)
          {
            myMessageName = "LinksExists";
          }
          string myCaption = OP_Data.GetText("Warning", myMessageName + "Header");
          string myText = OP_Data.GetText("Warning", myMessageName);
          OPAlert.Show(myCaption, myText);
        }
      }
      return returnList;
    }

    private static List<IssueLink> m_StorekLinkOutlook(Issue pstr_Issue, IssueType pstr_IssueType, IssueTypeControls pstr_IssueTypeControl)
    {
      List<IssueLink> returnLinkList = new List<IssueLink>();

      Microsoft.Office.Interop.Outlook.Application myApplication = new ApplicationClass();
      Explorer myExplorer = myApplication.ActiveExplorer();

      foreach (object myMailItem in myExplorer.Selection)
      {
        IssueLink lstr_IssueLink = OPOutlookTools.m_MetaDataOfItem(myMailItem, false, "");
        if (lstr_IssueLink.Name != string.Empty && lstr_IssueLink.Name != null)
        {
          IssueTypeControls lstr_ITControls = IssueTypeTools.m_FindPossibleLinkList(ValsaRix.glst_IssueType[pstr_Issue.IssueTypeID], (enumLinkType)lstr_IssueLink.LinkType, "");
          if (lstr_ITControls.ID > 0)
          {
            lstr_IssueLink.Active = true;
            lstr_IssueLink.IssueID = pstr_Issue.ID;
            lstr_IssueLink.IssueTypeControlID = lstr_ITControls.ID;
            IssueLink lstr_CurrentLink = ValsaRix.m_FindIssueLink(lstr_IssueLink);
            // Unlike the drag of existing links, each duplicate mail shows its own warning and is
            // left out of the returned list.
            if (lstr_CurrentLink.ID > 0)
            {
              lstr_IssueLink = lstr_CurrentLink;
              string myMessageName = "LinkExists";
              string myCaption = OP_Data.GetText("Warning", myMessageName + "Header");
              string myText = OP_Data.GetText("Warning", myMessageName);
              OPAlert.Show(myCaption, myText);
            }
            else
            {
              lstr_IssueLink.ID = OP_Data.Insert("IssueLink", lstr_IssueLink, OP_Data.ConnOP_User);
              returnLinkList.Add(lstr_IssueLink);
            }
          }
        }
      }
      // Only newly stored links are passed on; duplicates are not included.
      OPOutlookTools.m_InformAboutLinkedIssue(returnLinkList, pstr_Issue);
      return returnLinkList;
    }


    /// <summary> 
    /// Stores memory stream from an MsgStream to the HardDisc with File p_FileName and the WorkingDirectory.
    /// </summary> 
    /// <param name="p_MsgStream"></param> 
    /// <param name="p_FileName"></param> 
    public static bool m_SaveMsgFile(System.IO.MemoryStream p_MsgStream, ref string p_FileName)
    {

      string myDirectory = OPConfiguration.pr_WorkingDirectory;
      // An empty or missing working directory stops the save with an error box before any file is
      // created.
      if (myDirectory == "" || !System.IO.Directory.Exists(myDirectory))
      {
        System.Windows.Forms.MessageBox.Show(OP_Data.GetText("Error", "WrongMsgFolder"),
                                             OP_Data.GetText("Error", "SystemError"),
                                             System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        return false;
      }

      System.IO.FileStream myFile;
      p_FileName = System.IO.Path.Combine(myDirectory, p_FileName);
      try
      {
        // FileMode.Create overwrites an existing file with the same name.
        myFile = new System.IO.FileStream(p_FileName, System.IO.FileMode.Create);
      }
      catch (System.Exception myException)
      {
        System.Windows.Forms.MessageBox.Show(myException.Message, "Error Saving Message File");
        return false;
      }
      byte[] content = p_MsgStream.ToArray();
      myFile.Write(content, 0, content.Length);
      myFile.Close();

      return true;
    }

    public static bool m_CheckCanPaste(IssueTypeControls pstr_IssueTypeControl)
    {

      bool Result = false;
      // A paste reads its links from the clipboard, not from an earlier drag (m_StoreLinkIssueLink).
      g_DragExternal = false;

      IDataObject myData = Clipboard.GetDataObject();

      // First Case: The Data is an Issue Link List.
      if (myData != null)
      {
        // The checks run in a fixed order (link list, file drop, text, then anything else), and
        // the first one that matches sets g_DragDropType for the paste that follows.
        if (myData.GetDataPresent("ElvaNexLinkList"))
        {
          List<IssueLink> myIssueLinkList = m_GetIssueLinkFromClipBoard();
          // Set Drag Drop Type because it will be the right clue for following drag and drop oparations
          g_DragDropType = enumDragDropType.IssueLink;

          Result = IssueTypeTools.m_CheckCanBeLinked(pstr_IssueTypeControl, myIssueLinkList);
          
        }

            // Else there are explicitly indicated Windows Files...
        else if (m_GetFileDropList(myData).Count > 0)
        {
          // An OthersPosition of 0 means this control list takes no files, so a file drop cannot
          // be pasted here.
          if (pstr_IssueTypeControl.OthersPosition != 0)
          {
            g_FileNames = m_GetFileDropList(Clipboard.GetDataObject());
            // "*.*" accepts any file, so the suffix test is skipped; otherwise one matching
            // extension is enough to allow the paste.
            if (pstr_IssueTypeControl.RowList.Contains("*.*"))
            {
              g_DragDropType = enumDragDropType.Other;
              Result = true;
            }
            else
            {
              IDataObject myIData = Clipboard.GetDataObject();
              m_CheckExternalDragData(myIData);
              foreach (string lstr_FileName in g_FileNames)
              {
                try
                {
                  System.IO.FileInfo myFileInfo = new System.IO.FileInfo(lstr_FileName);
                  if (pstr_IssueTypeControl.RowList.Contains(myFileInfo.Extension))
                  {
                    g_DragDropType = enumDragDropType.Other;
                    Result = true;
                    break;
                  }
                }
                catch
                {
                }
              }
            }
          }
        }
        else if (Clipboard.ContainsText())
        {
          // Text Case: There is indicated only a Link text. Translate this into a general Link.
          string lstr_Link = Clipboard.GetText().ToLower();
          // Only text that starts like a web address can be pasted; it becomes a one-item file
          // list so that m_StoreLinkOthers can handle it.
          if (m_IsUrl(Clipboard.GetText()))
          {
            g_FileNames = new StringCollection();
            g_FileNames.Add(Clipboard.GetText());
            g_DragDropType = enumDragDropType.Other;
            Result = true;
          }
        }
        else
        {
          // Somewhere we have the right Data in our Clipboard and must use the provided
          // routine to analyse it. We may or may not have data that can be stored in the Issue Link Panel.
          // Special case: There are Outlook Message Items or Windows Explorer Data items embedded!!!
          m_CheckExternalDragData(myData);

          // If yes...
          if (g_DragExternal)
          {
            Result = IssueTypeTools.m_CheckCanBeLinked(pstr_IssueTypeControl, glst_DragLinkTypes, glst_FileSuffixes);
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// The check is case-insensitive and looks only at the start of the text; a leading space or
    /// any other scheme gives false.
    /// </summary>
    public static bool m_IsUrl(string p_Text)
    {

      // Text Case: There is indicated only a Link text. Translate this into a general Link.
      string lstr_Link = p_Text.ToLower();
      if (lstr_Link.IndexOf("http://") == 0 || lstr_Link.IndexOf("https://") == 0 ||
          lstr_Link.IndexOf("www.") == 0)
      {
        return true;
      }
      return false;
    }


    /// <summary>This method extracts all the IssueLink objects for a given save operation.
    /// These are: The Standard Paste operation, which is executed with Control + V on a
    /// certain Issue Link area control,
    /// and the ItemSelection operation: When items are copied to a clipboard and the Issue
    /// Link area control is not yet opened.</summary>
    /// <returns>The List of IssueLink objects to be stored in the DataBase</returns>
    private static List<IssueLink> m_GetIssueLinkFromClipBoard()
    {

      // Returns null when the clipboard holds no link list, and m_StoreLinkIssueLink passes that
      // null on to its caller.
      List<IssueLink> returnList = null;

      IDataObject myData = Clipboard.GetDataObject();

      if (myData != null)
      {
        if (myData.GetDataPresent("ElvaNexLinkList"))
        {

          returnList = (List<IssueLink>)myData.GetData("ElvaNexLinkList");

          // Set Drag Drop Type because it will be the right clue for following drag and drop oparations
          g_DragDropType = enumDragDropType.IssueLink;

        }
      }
      return returnList;
    }


    ///<summary>
    ///Determines the drag drop effect: dragged IssueLinks are moved, or copied while the
    ///ctrl key is pressed; all other items are linked, or copied where the source does not allow
    ///Link (Mono passes on only the source's first action and Copy).
    ///</summary>
    /// <param name="e">IN and Drag Event argument which is available, when a drag over causes
    /// an effect test.</param>
    /// <returns>DragDropEffects, which can be either Copy, Link or Move</returns>
    public static DragDropEffects m_SetDragDropEffect(DragEventArgs e)
    {

      if (g_DragDropType != enumDragDropType.IssueLink)
      {
        return (e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link ? DragDropEffects.Link : DragDropEffects.Copy;
      }
      else
      {
        // Bit 8 of KeyState is the Ctrl key, so holding Ctrl copies the dragged links instead of
        // moving them.
        if ((e.KeyState & 8) == 8)
        {
          // The In Ctrl Key as Drag and Drop Status indicates Copy operation...
          return DragDropEffects.Copy;
        }
        else
        {
          // Else the operation is a move operation...
          return DragDropEffects.Move;
        }
      }
    }

  }
}
