/*
 * Static helpers turn a Word document into an output message and try to save documents that have
 * no location yet. m_MakeWordMessage gets file metadata through m_MetaDataOfDocument, which adds
 * the document's Author as owner, and m_MakeMessage then wraps that single IssueLink in a one-row
 * table named IssueLinks. The Word application and the buttons flag live in static fields reached
 * only through their properties, so one value is shared by every caller in the process.
 */
using System.Collections.Generic;

using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace ValsaRix
{
  public class OPWordTools
  {

    #region Private Members

    /// <summary>Flag to indicate if we have the Word Buttons.</summary>
    private static bool g_ButtonsActive;

    /// <summary>Default Word Application, as long as not canceled.</summary>
    private static Microsoft.Office.Interop.Word.Application g_Application;

    #endregion
    #region Public Members

    public static bool pr_ButtonsActive
    {
      get
      {
        return g_ButtonsActive;
      }
      set
      {
        g_ButtonsActive = value;
      }
    }

    public static Microsoft.Office.Interop.Word.Application pr_Application
    {
      get
      {
        return g_Application;
      }
      set
      {
        g_Application = value;
      }
    }
    #endregion

    #region Message Handling

    /// <summary>Makes an Output Message from a Word document.</summary>
    /// <param name="p_Document">IN The Word Document to make into a message.</param>
    /// <param name="p_MessageName">IN The type of Message in the Output Messages settings.</param>
    /// <returns>The Output Message made from the Word Document.</returns>
    public static OPOutMessage m_MakeWordMessage(Microsoft.Office.Interop.Word.Document p_Document, string p_MessageName)
    {
      IssueLink myLink = m_MetaDataOfDocument(p_Document);
      OPOutMessage myResult = m_MakeMessage(myLink, p_MessageName);
      return myResult;
    }

    public static IssueLink m_MetaDataOfDocument(Microsoft.Office.Interop.Word.Document p_Document)
    {
      IssueLink returnIssueLink = ValsaRix.m_GetMetaDataOfFile(p_Document.FullName);

      // Author is read inside its own try, so if the lookup or the string cast fails, the file
      // metadata is still returned with Owner as m_GetMetaDataOfFile set it.
      try
      {
        returnIssueLink.Owner = (string)((DocumentProperties)p_Document.BuiltInDocumentProperties)["Author"].Value;
      }
      catch
      {
      }
      return returnIssueLink;
    }

    private static void m_GetProperties(Microsoft.Office.Interop.Word.Document p_Document)
    {
      string lstr_Owner = (string)((DocumentProperties)p_Document.BuiltInDocumentProperties)["Author"].Value;

      ValsaRix.c_DebugWindow.DebugText = "Author gefunden: " + lstr_Owner;
      string lstr_Property;
      string lstr_Value;
      foreach (DocumentProperty myProperty in (DocumentProperties)p_Document.BuiltInDocumentProperties)
      {
        lstr_Property = myProperty.Name;
        lstr_Value = (string)myProperty.Value;

        ValsaRix.c_DebugWindow.DebugText = lstr_Property + ": " + lstr_Value;
      }
    }

     
    private static OPOutMessage m_MakeMessage(IssueLink pstr_IssueLink, string p_MessageName)
    {
      
      Dictionary<int, IssueLink> ldct_Links = new Dictionary<int, IssueLink>();
      // The message always carries exactly one link, stored under key 1.
      ldct_Links.Add(1, pstr_IssueLink);

      OPOutMessage lstr_OutMessage = new OPOutMessage(p_MessageName);
      lstr_OutMessage.m_AddTable<IssueLink>("IssueLinks", ldct_Links);

      return lstr_OutMessage;
    }


    #endregion

    #region Document Handling

    public static bool m_SaveDocument(Microsoft.Office.Interop.Word.Document p_Document)
    {
      // An empty Path means the document has never been stored on disk; Save is attempted once and
      // any exception it throws is swallowed.
      if (p_Document.Path == "")
      {
        try
        {
          p_Document.Save();
        }
        catch
        {
        }
      }
      // Path is read again after the save attempt, so true means the document now has a location,
      // whether it already had one or just got one.
      if (p_Document.Path == "")
      {
        return false;
      }
      return true;
    }

    

    #endregion

  }
}
