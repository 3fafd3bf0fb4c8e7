using System;
using System.Collections.Generic;
using ValsaRix;
using System.Data.SqlServerCe;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using Microsoft.Office.Interop.Word;
using System.Collections.Specialized;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Excel;

namespace ValsaRix
{
    /// <summary>
    /// Static configuration hub. The pr_ properties read either the client's user settings or the
    /// settings table, depending on g_SourceProgram; the remaining members keep the last-linked
    /// work-item list that is stored in the registry and shown in a ribbon split button.
    /// </summary>
    public class OPConfiguration
    {
        public enum enumSourceProgramm { Server, Client };
        /// <summary>
        /// Selects the source for every pr_AddToOP… and start flag: Client reads
        /// Properties.Settings, while Server reads the "Connection" group through
        /// ValsaRix.GetSetting.
        /// </summary>
        public static enumSourceProgramm g_SourceProgram = enumSourceProgramm.Client;
        public static bool g_FirstRun = false;
        public static string g_DirectoryOfFirstRun = string.Empty;
        public static string g_UserName = Environment.UserName;
        /// <summary>
        /// Caps the list of recent work items at ten. The same constant doubles as the 10 ms sleep
        /// interval in the wait loops below.
        /// </summary>
        private const int NUMBER_OF_LAST_ISSUES = 10;
        private static StringCollection g_CollectionLastLinkedIssues = null;
        private static RibbonSplitButton g_SplitButton = null;
        private static EventHandler<RibbonControlEventArgs> g_EventHandler = null;
        /// <summary>
        /// Set while the list is being rebuilt, but no shown code reads it.
        /// </summary>
        private static bool g_LastLinksAreUpdated = false;
        /// <summary>
        /// Busy flag that writers spin on. Because the pr_LastLinkedIssues getter sets and clears
        /// it around the registry read, a writer waits until that read has finished.
        /// </summary>
        private static bool g_LastLinksAreAsked = false;
        private static string g_DisplayLanguage = string.Empty;

        private string g_FolderMessageFiles;
        private string g_WorkingDirectory;
        private string g_FolderImageFiles;
        private bool g_StartOP;
        private bool g_StartOutlook;
        private bool g_AddToOPMails;
        private bool g_AddToOPTasks;
        private bool g_AddToOPAppointments;
        private bool g_AddToOPContacts;
        private bool g_AddToOPWord;
        private bool g_AddToOPExcel;
        private bool g_AddToOPPP;

        #region ConfigProperties

        /// <summary>
        /// Current display language
        /// if language in registry is not set -> Language is derived from windows local language
        /// </summary>
        public static string pr_DisplayLanguage
        {
            get
            {
                // The language is cached after the first read, so a later change made through the
                // setter is not seen until the process restarts, since the setter never updates
                // g_DisplayLanguage.
                if (g_DisplayLanguage != string.Empty)
                    return g_DisplayLanguage;
                g_DisplayLanguage = ValsaRix.GetUserSetting("System", "Language");
                if (g_DisplayLanguage == string.Empty)
                {
                    // Any culture whose name starts with "de" (de-DE, de-AT, de-CH) maps to "DE";
                    // every other culture maps to "EN".
                    if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("de"))
                        g_DisplayLanguage = "DE";
                    else
                        g_DisplayLanguage = "EN";
                }
                return g_DisplayLanguage;
            }
            set
            {
                ValsaRix.SetUserSetting("System", "Language", value);
            }
        }

        /// <summary>
        /// Current display language definition Microsoft Office
        /// </summary>
        public static string pr_OfficeDisplayLanguage
        {
            get
            {
                return Properties.Settings.Default.Language;
            }
        }

        public static string pr_UserName
        {
            get { return g_UserName; }
            set { g_UserName = value; }
        }

        /// <summary>
        /// Returns if application is running in the development system (Assembly end is "vshost"
        /// </summary>
        public static bool pr_IsDevelopmentSystem
        {
            get
            {
                // A process name such as "ElvaNex.vshost" ends with "vshost", so this
                // returns true when running under the Visual Studio hosting process.
                if (Process.GetCurrentProcess().ProcessName.EndsWith("vshost"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Ablageort für das Programm für DB Zugriffe, Temporary Message Files, Update Files usw
        /// </summary>
        public static string pr_ApplicationDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ElvaNex\\";
            }
        }


        /// <summary>
        /// Ablageort an dem die Datenbank-Dateien gespeichert sind; in der Registry abgelegt bei dem die File-Links beim 
        /// Einlesen abgelegt sind
        /// </summary>
        public static string pr_DatabaseDirectory
        {
            get
            {
                string v_DatabaseDirectory = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "DatabaseDirectory", null);
                // A missing registry value falls back to the Database folder inside
                // pr_ApplicationDirectory.
                if (v_DatabaseDirectory == null)
                    v_DatabaseDirectory = pr_ApplicationDirectory + "Database\\";
                // Callers append file names directly, so the result always ends with a backslash,
                // even when the registry value was stored without one.
                if (!v_DatabaseDirectory.EndsWith("\\"))
                    v_DatabaseDirectory += "\\";
                return v_DatabaseDirectory;
            }
            set
            {
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "DatabaseDirectory", value);
            }
        }

        /// <summary>
        /// Ablageort, an dem ausgecheckte Dateien abgelegt sind; in der Registry abgelegt bei dem die File-Links beim 
        /// Einlesen abgelegt sind
        /// </summary>
        public static string pr_WorkingDirectory
        {
            get
            {
                string v_WorkingDirectory = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "WorkingDirectory", null);
                if (v_WorkingDirectory == null)
                    v_WorkingDirectory = pr_ApplicationDirectory + "Work\\";
                if (!v_WorkingDirectory.EndsWith("\\"))
                    v_WorkingDirectory += "\\";
                return v_WorkingDirectory;
            }
            set
            {
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "WorkingDirectory", value);
            }
        }

        /// <summary>
        /// OfficPanoram Programm mit full Qualifier
        /// </summary>
        public static string pr_ElvaNexExe
        {
            get
            {
                return (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "Exe", null);
            }
            set
            {
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "Exe", value);
            }
        }

        /// <summary>
        /// Internet URL for downloading files
        /// </summary>
        public static string pr_URLElvaNex
        {
            get
            {
                return @"www.downloads.example/";
            }
        }

        /// <summary>
        /// Openoffice version undependent name of program
        /// </summary>
        public static string pr_ElvaNexExeName
        {
            get
            {
                string v_Program = pr_ElvaNexExe;
                // When no exe is registered, the default name is returned. Otherwise the directory
                // and extension are stripped, for example "C:\\App\\ElvaNex.exe" becomes
                // "ElvaNex".
                if (v_Program == null)
                    return "ElvaNex";
                int v_position = v_Program.LastIndexOf("\\");
                // The check is > 0 rather than >= 0, so a separator at index 0 is not stripped.
                if (v_position > 0)
                    v_Program = v_Program.Substring(v_position + 1);
                v_position = v_Program.LastIndexOf(".");
                if (v_position > 0)
                    v_Program = v_Program.Substring(0, v_position);
                return v_Program; 
            }
        }

        /// <summary>
        /// Reads the Directory of the last install from the registry; 
        /// For update purposes this Directory needs to be removed before another installation
        /// </summary>
        public static string pr_ElvaNexDirectory
        {
            get
            {
                // First run means that there is no registry key for the HKEY_CURRENT_USER during the 
                // install process -> CHeck this case before checking registry key
                if (g_FirstRun)
                    return g_DirectoryOfFirstRun;

                // This value is set at the first run of the program
                return (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "Path", null);
            }
            set
            {
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "Path", value);
            }
        }

        /// <summary>
        /// Flag for starting or not starting programs
        /// </summary>
        public static bool pr_StartOP
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.StartOP;
                else
                    return m_GetParameterBool("Connection", "StartOP");
            }
        }

        /// <summary>
        /// Flag if Outlook should be started from Openoffice
        /// </summary>
        public static bool pr_StartOutlook
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.StartOutlook;
                else
                    return m_GetParameterBool("Connection", "StartOutlook");
            }
        }

        /// <summary>
        /// Flag if Mails from Outlook should be added to the Openoffice database
        /// </summary>
        public static bool pr_AddToOPMails
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPMails;
                else
                    return m_GetParameterBool("Connection", "AddToOPMails");
            }
        }

        /// <summary>
        /// Flag if Task-Items from Outlook should be added to the Openoffice database
        /// </summary>
        public static bool pr_AddToOPTasks
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPTasks;
                else
                    return m_GetParameterBool("Connection", "AddToOPTasks");
            }
        }

        /// <summary>
        /// Flag if Appointments from Outlook should be added to the Openoffie database
        /// </summary>
        public static bool pr_AddToOPAppointments
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPAppointments;
                else
                    return m_GetParameterBool("Connection", "AddToOPAppointments");
            }
        }

        /// <summary>
        /// Flag if Contacta shoud be added to Openoffice database
        /// </summary>
        public static bool pr_AddToOPContacts
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPContacts;
                else
                    return m_GetParameterBool("Connection", "AddToOPContacts");
            }
        }

        /// <summary>
        /// Flag if Word-Documents from Openoffice database should be loaded
        /// </summary>
        public static bool pr_AddToOPWord
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPWord;
                else
                    return m_GetParameterBool("Connection", "AddToOPWord");
            }
        }

        /// <summary>
        /// Flag if Excel-Sheets from Openoffice database should be loaded
        /// </summary>
        public static bool pr_AddToOPExcel
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPExcel;
                else
                    return m_GetParameterBool("Connection", "AddToOPExcel");
            }
        }

        /// <summary>
        /// Flag if Powerpoint-Presentations from Openoffice database should be loaded
        /// </summary>
        public static bool pr_AddToOPPP
        {
            get
            {
                if (g_SourceProgram == enumSourceProgramm.Client)
                    return Properties.Settings.Default.AddToOPPP;
                else
                    return m_GetParameterBool("Connection", "AddToOPPP");
            }
        }
        /// <summary>
        /// Hold the office frame on foreground for Word Controls
        /// </summary>
        public static bool pr_HoldOnForeground
        {
            get
            {
                // Only applicable from Server contact to Client
                return m_GetParameterBool("Connection", "HoldOnForeground");
            }
        }
        /// <summary>
        /// Forces Openoffice when starting a new document to use another displayed application
        /// </summary>
        public static bool pr_ChangeFormOnNew
        {
            get
            {
                // Only applicable from Server contact to Client
                return m_GetParameterBool("Connection", "ChangeFormOnNew");
            }
        }

        public static int pr_NumberOfIssues
        {
            get
            {
                // Every call rereads the registry through the pr_LastLinkedIssues getter.
                return pr_LastLinkedIssues.Count;
            }
        }

        public static System.Collections.Specialized.StringCollection pr_LastLinkedIssues
        {
            get
            {
                // Each read rebuilds g_CollectionLastLinkedIssues from the registry, which
                // replaces any in-memory list that has not yet been saved.
                g_LastLinksAreAsked = true;
                m_GetLast10Issues();
                g_LastLinksAreAsked = false;
                return g_CollectionLastLinkedIssues;
            }
            set
            {
                // Entries have the form "ID\tName" and are joined with "\n\r", which is the
                // separator m_GetLast10Issues splits on. An empty collection stores "".
                g_CollectionLastLinkedIssues = value;
                string v_LastLinks = "";
                int i = 0;
                foreach (string v_Issue in g_CollectionLastLinkedIssues)
                {
                    if (i > 0)
                        v_LastLinks += "\n\r";
                    v_LastLinks += v_Issue;
                    i++;
                }
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "Last10Issues", v_LastLinks);
            }
        }
        #endregion

        public static void m_SetSettings(OPInMessage p_Message)
        {
            // A missing field goes to Convert.ToBoolean, which throws on anything other than
            // "True" or "False" (case-insensitive); a null value gives false.
            Properties.Settings.Default.FolderMessageFiles = p_Message.m_GetField("FolderMessageFiles");
            Properties.Settings.Default.FolderImages = p_Message.m_GetField("FolderImages");
            Properties.Settings.Default.WorkingDirectory = p_Message.m_GetField("WorkingDirectory");
            Properties.Settings.Default.StartOP = Convert.ToBoolean(p_Message.m_GetField("StartOP"));
            Properties.Settings.Default.AddToOPMails = Convert.ToBoolean(p_Message.m_GetField("AddToOPMails"));
            Properties.Settings.Default.AddToOPTasks = Convert.ToBoolean(p_Message.m_GetField("AddToOPTasks"));
            Properties.Settings.Default.AddToOPAppointments = Convert.ToBoolean(p_Message.m_GetField("AddToOPAppointments"));
            Properties.Settings.Default.AddToOPContacts = Convert.ToBoolean(p_Message.m_GetField("AddToOPContacts"));
            Properties.Settings.Default.AddToOPWord = Convert.ToBoolean(p_Message.m_GetField("AddToOPWord"));
            Properties.Settings.Default.AddToOPExcel = Convert.ToBoolean(p_Message.m_GetField("AddToOPExcel"));
            Properties.Settings.Default.AddToOPPP = Convert.ToBoolean(p_Message.m_GetField("AddToOPPP"));
            Properties.Settings.Default.Language = p_Message.m_GetField("Language");
            // The values are persisted immediately. The m_SetSetting overloads, by contrast, only
            // change the in-memory settings until m_SaveSettings is called.
            Properties.Settings.Default.Save();
        }

        public static void m_SetSetting(string p_Setting, string p_Value)
        {
            Properties.Settings.Default[p_Setting] = p_Value;
        }

        public static void m_SetSetting(string p_Setting, bool p_Value)
        {
            Properties.Settings.Default[p_Setting] = p_Value;
        }


        /// <summary>
        /// Sends the actual setting values
        /// </summary>
        public static void m_SendConfiguration()
        {
            OPOutMessage v_Message = new OPOutMessage("Configuration");
            v_Message.m_AddField("FolderMessageFiles", ValsaRix.GetSetting("Technical", "FolderMessageFiles"));
            v_Message.m_AddField("FolderImages", ValsaRix.GetSetting("Technical", "FolderImages"));
            v_Message.m_AddField("WorkingDirectory", ValsaRix.GetSetting("Technical", "WorkingDirectory"));
            v_Message.m_AddField("StartOP", ValsaRix.GetSetting("Connection", "StartOP"));
            v_Message.m_AddField("AddToOPMails", ValsaRix.GetSetting("Connection", "AddToOPMails"));
            v_Message.m_AddField("AddToOPTasks", ValsaRix.GetSetting("Connection", "AddToOPTasks"));
            v_Message.m_AddField("AddToOPAppointments", ValsaRix.GetSetting("Connection", "AddToOPAppointments"));
            v_Message.m_AddField("AddToOPContacts", ValsaRix.GetSetting("Connection", "AddToOPContacts"));
            v_Message.m_AddField("AddToOPWord", ValsaRix.GetSetting("Connection", "AddToOPWord"));
            v_Message.m_AddField("AddToOPExcel", ValsaRix.GetSetting("Connection", "AddToOPExcel"));
            v_Message.m_AddField("AddToOPPP", ValsaRix.GetSetting("Connection", "AddToOPPP"));
            // The language comes from the user setting with the culture fallback, not from the
            // "Technical" group.
            v_Message.m_AddField("Language", pr_DisplayLanguage);
            v_Message.m_SendToOffice();
        }

        /// <summary>
        /// Save Configuration
        /// </summary>
        public static void m_SaveSettings()
        {
            Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Add a Last Linked Issue to the list and maintains there a max of 10 items in the list
        /// </summary>
        /// <param name="p_IssueID"></param>
        /// <param name="p_IssueName"></param>
        public static void m_AddLastLinkedIssue(int p_IssueID, string p_IssueName)
        {
            // This waits while a reader is in the middle of loading from the registry. The
            // check-then-set is not atomic.
            while (g_LastLinksAreAsked)
                Thread.Sleep(10);
            g_LastLinksAreUpdated = true;

            // First find an existing value; if existing remove this from the list
            int v_PositionOfExistingIssue = -1;
            int i = 0;
            // The getter reloads the list from the registry, so the search and the later RemoveAt
            // and Insert work on that freshly loaded collection.
            foreach (string v_ExistingIssue in pr_LastLinkedIssues)
            {
                int v_TabPosition = v_ExistingIssue.IndexOf("\t");
                // Any entry without a leading integer before the tab makes Convert.ToInt32 throw
                // here. Loading only guarantees that a tab is present.
                int v_IDCheck = Convert.ToInt32(v_ExistingIssue.Substring(0, v_TabPosition));
                if (v_IDCheck == p_IssueID)
                {
                    v_PositionOfExistingIssue = i;
                    break;
                }
                i++;
            }
            // Remove the existing item from the list
            if (v_PositionOfExistingIssue >= 0)
                g_CollectionLastLinkedIssues.RemoveAt(v_PositionOfExistingIssue);

            // Add the new item to the list of(new) last 10 items
            string v_LastLinkedIssue = Convert.ToString(p_IssueID) + "\t" + p_IssueName;
            // The newest entry goes to index 0. Entries beyond ten are then trimmed from the end,
            // so relinking an existing ID moves it to the top without duplicating it.
            g_CollectionLastLinkedIssues.Insert(0, v_LastLinkedIssue);
            while (g_CollectionLastLinkedIssues.Count > NUMBER_OF_LAST_ISSUES)
                g_CollectionLastLinkedIssues.RemoveAt(NUMBER_OF_LAST_ISSUES);

            // Save the Last Linked Issue List
            pr_LastLinkedIssues = g_CollectionLastLinkedIssues;
            g_LastLinksAreUpdated = false;
        }

        public static void m_RefreshLast10()
        {
            while (g_LastLinksAreAsked)
                Thread.Sleep(10);
            g_LastLinksAreUpdated = true;
            // The query fetches up to ten active issues, newest modification first. Adding each
            // one at the end keeps that order, which leaves the newest of the ten at the top of
            // the list, provided the dictionary preserves the query order.
            Dictionary<int, Issue> v_LastIssues = (Dictionary<int, Issue>)OP_Data.Select<Issue>("Active = TRUE", "ModificationTime DESC", NUMBER_OF_LAST_ISSUES, OP_Data.ConnOP_User);
            g_CollectionLastLinkedIssues = new StringCollection();
            string v_LastLinkedIssue;
            foreach (Issue v_Issue in v_LastIssues.Values)
            {
                v_LastLinkedIssue = Convert.ToString(v_Issue.ID) + "\t" + v_Issue.Name;
                g_CollectionLastLinkedIssues.Add(v_LastLinkedIssue);
            }
            // Save the Last Linked Issue List
            pr_LastLinkedIssues = g_CollectionLastLinkedIssues;
            g_LastLinksAreUpdated = false;
        }

        public static void m_RenameIssue(Issue pstr_Issue)
        {
            int v_PositionOfExistingIssue = -1;
            {
                int i = 0;
                foreach (string v_ExistingIssue in pr_LastLinkedIssues)
                {
                    int v_TabPosition = v_ExistingIssue.IndexOf("\t");
                    int v_IDCheck = Convert.ToInt32(v_ExistingIssue.Substring(0, v_TabPosition));
                    if (v_IDCheck == pstr_Issue.ID)
                    {
                        v_PositionOfExistingIssue = i;
                        break;
                    }
                    i++;
                }
            }
            // The list is saved only when the ID was found, so renaming an issue that is not in
            // the list is a no-op.
            if (v_PositionOfExistingIssue >= 0)
            {
                g_CollectionLastLinkedIssues[v_PositionOfExistingIssue] = Convert.ToString(pstr_Issue.ID) + "\t" + pstr_Issue.Name;
                pr_LastLinkedIssues = g_CollectionLastLinkedIssues;
            }
        }


        /// <summary>
        /// Reads the last 10 Issues into an ordered list (first is last modified)
        /// </summary>
        /// <returns></returns>
        private static void m_GetLast10Issues()
        {
            // A fresh collection is created before the try block, so a registry failure leaves an
            // empty list rather than null.
            g_CollectionLastLinkedIssues = new StringCollection();
            try
            {
                string v_LastLinks = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "Last10Issues", "");
                while (true)
                {
                    if (v_LastLinks == "")
                        break;
                    // The separator is the two characters "\n\r", in that order, so the skip below
                    // is + 2. A "\r\n" pair is not recognised as a separator.
                    int v_lineformfeed = v_LastLinks.IndexOf("\n\r");
                    string v_IssueNew = "";
                    if (v_lineformfeed >= 0)
                    {
                        v_IssueNew = v_LastLinks.Substring(0, v_lineformfeed);
                        v_LastLinks = v_LastLinks.Substring(v_lineformfeed + 2);
                    }
                    else
                    {
                        v_IssueNew = v_LastLinks;
                        v_LastLinks = "";
                    }
                    // Fragments without a tab are dropped, which protects the ID parsing done by
                    // callers from plain text.
                    if (v_IssueNew.Contains("\t"))
                        g_CollectionLastLinkedIssues.Add(v_IssueNew);
                }
            }
            catch
            { }
        }

        public static void m_SetLastLinkedIssuesButton(RibbonSplitButton p_SplitButton, EventHandler<RibbonControlEventArgs> p_EventHandler)
        {
            g_SplitButton = p_SplitButton;
            g_EventHandler = p_EventHandler;
            p_SplitButton.Items.Clear();
            int v_Counter = 0;
            // Button for each issue form 
            foreach (string v_IssueString in pr_LastLinkedIssues)
            {
                int v_TabPosition = v_IssueString.IndexOf("\t");
                int v_IssueID = Convert.ToInt32(v_IssueString.Substring(0, v_TabPosition));
                string v_IssueName = v_IssueString.Substring(v_TabPosition + 1);
                RibbonButton v_IssueButton = m_MakeIssueButton(v_IssueID, v_IssueName, p_EventHandler, v_Counter);
                p_SplitButton.Items.Add(v_IssueButton);
                v_Counter++;
            }
            // Button for buildup of issue list 
            {
                // The menu is padded to exactly ten buttons, each with Tag 0 and an empty label.
                // This lets m_UpdateLastLinkedIssuesButton relabel buttons by index without adding
                // new ones.
                if (v_Counter < NUMBER_OF_LAST_ISSUES)
                {
                    for (int i = v_Counter; i < NUMBER_OF_LAST_ISSUES; i++)
                    {
                        RibbonButton v_IssueButton = m_MakeIssueButton(0, "", p_EventHandler, i);
                        p_SplitButton.Items.Add(v_IssueButton);
                    }
                }
            }
        }
        public static void m_UpdateLastLinkedIssuesButton()
        {
            // Exceptions are swallowed, for example when m_SetLastLinkedIssuesButton has not yet
            // run and g_SplitButton is null. Buttons beyond the current list keep their old
            // labels.
            try
            {
                int v_Counter = 0;
                // Button for each issue form 
                foreach (string v_IssueString in pr_LastLinkedIssues)
                {
                    int v_TabPosition = v_IssueString.IndexOf("\t");
                    int v_IssueID = Convert.ToInt32(v_IssueString.Substring(0, v_TabPosition));
                    string v_IssueName = v_IssueString.Substring(v_TabPosition + 1);
                    if (g_SplitButton.Items.Count > v_Counter)
                    {
                        RibbonButton v_IssueButton = (RibbonButton)g_SplitButton.Items[v_Counter];
                        v_IssueButton.Label = v_IssueName;
                        v_IssueButton.Tag = v_IssueID;
                    }
                    v_Counter++;
                }
            }
            catch (System.Exception)
            {
            }
        }
        private static RibbonButton m_MakeIssueButton(int p_IssueID, string p_IssueName, EventHandler<RibbonControlEventArgs> p_EventHandler, int p_Index)
        {
            RibbonButton v_IssueButton = new RibbonButton();
            v_IssueButton.Label = p_IssueName;
            // Names are IssueButton0 to IssueButton9, one per index, so each name stays unique
            // within the split button.
            v_IssueButton.Name = "IssueButton" + Convert.ToString(p_Index);
            v_IssueButton.Tag = p_IssueID;
            v_IssueButton.Click += new System.EventHandler<RibbonControlEventArgs>(p_EventHandler);
            return v_IssueButton;
        }

        /// <summary>
        /// Returns the requested string property 
        /// </summary>
        /// <param name="p_SettingGroup">Settings Group (e.g. General)</param>
        /// <param name="p_SettingKey">Settings Key (e.g. WritingParameter)</param>
        /// <returns>string as read from the table. If error occurred "" is returned</returns>
        private static string m_GetParameterString(string p_SettingGroup, string p_SettingKey)
        {
            return ValsaRix.GetSetting(p_SettingGroup, p_SettingKey);
        }

        /// <summary>
        /// Returns the requested bool property 
        /// </summary>
        /// <param name="p_SettingGroup">Settings Group (e.g. General)</param>
        /// <param name="p_SettingKey">Settings Key (e.g. WritingParameter)</param>
        /// <returns>bool as read from the table. If error occurred "false" is returned</returns>
        private static bool m_GetParameterBool(string p_SettingGroup, string p_SettingKey)
        {
            string v_Parameter = m_GetParameterString(p_SettingGroup, p_SettingKey);
            // A missing or empty setting counts as false. Any other value that is not "True" or
            // "False" throws.
            if (v_Parameter == string.Empty)
                return false;
            return Convert.ToBoolean(v_Parameter);
        }

    }
}
