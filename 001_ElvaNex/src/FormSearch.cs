using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ValsaRix;
using DevComponents.DotNetBar;
using FilterReader = ValsaRix.FilterReader;

namespace ElvaNex
{
    public partial class FormSearch : FormOP
    {
        private string g_SearchResult = string.Empty;
        private BackgroundWorker g_BackgroundWorkerSearch;
        private Regex g_Regex;
        private string g_ConditionsFolders = string.Empty;
        private string g_ConditionsIssues = string.Empty;
        private string g_ConditionsLinks = string.Empty;
        private List<string> glst_NoFilterAvailable = new List<string>();
        private bool g_TakeItAll;
        private int g_PatternLength;
        private string g_Suffix = string.Empty;
        private System.Windows.Forms.Timer g_TimerToLetCancel;
        private bool g_LongWindow;
        private enumSearchType g_SearchType;
        private int g_SourceID;
        private Folder gstr_Folder;
        private Issue gstr_Issue;
        private SearchCriteria gstr_ActualSearchCriteria;
        private Dictionary<int, SearchCriteria> glst_LastSearches;
        private UserControlSearchResult c_UserControlSearchResult;
        private bool g_SearchIsRunning;
        private bool g_ControlInitializationStatus = true;
        private bool g_IgnoreComboBoxEvent;
        private bool g_IgnoreLimitationFieldEvent;
        private bool g_AdvancedSearch;

        /// <summary>
        /// Limitation events are ignored until m_Initialize has filled the fields, so loading
        /// values does not clear search targets.
        /// </summary>
        public FormSearch(enumSearchType p_SearchType, int p_SourceID, UserControlSearchResult p_UserControlSearchResult)
        {
            g_AdvancedSearch = true;
            g_IgnoreLimitationFieldEvent = true;
            g_SearchType = p_SearchType;
            g_SourceID = p_SourceID;
            c_UserControlSearchResult = p_UserControlSearchResult;
            InitializeComponent();
            // A missing or invalid user setting leaves the short window.
            try
            {
                g_LongWindow = Convert.ToBoolean(ValsaRix.ValsaRix.GetUserSetting("Search", "LongWindow"));
            }
            catch { }
            m_Initialize();
            ValsaRix.ValsaRix.GetFormAppeareance(this, "FormSearch");
            m_SetWindowSize();
            // m_SetControlStatus does nothing until this flag is cleared, which keeps
            // CheckedChanged events during setup from running it.
            g_ControlInitializationStatus = false;
        }

        /// <summary>
        /// This constructor starts a search at once without building the controls. It searches
        /// issue and folder names over all data, and the form disposes itself when the worker ends.
        /// </summary>
        public FormSearch(string p_SearchPattern, UserControlSearchResult p_UserControlSearchResult)
        {
            c_UserControlSearchResult = p_UserControlSearchResult;
            m_InitializeSearchCriteria();
            gstr_ActualSearchCriteria.SourceType = (int)enumSearchType.ElvaNex;
            gstr_ActualSearchCriteria.SearchInIssueNames = true;
            gstr_ActualSearchCriteria.SearchInDirectoryNames = true;
            gstr_ActualSearchCriteria.SearchInNotes = false;
            gstr_ActualSearchCriteria.SearchInLinkedObjects = false;
            gstr_ActualSearchCriteria.SearchPattern = p_SearchPattern;
            m_StartSearch();
        }

        public void m_Initialize(enumSearchType p_SearchType, int p_SourceID)
        {
            g_SearchType = p_SearchType;
            g_SourceID = p_SourceID;
            m_Initialize();
        }

        private void m_Initialize()
        {
            g_IgnoreLimitationFieldEvent = true;
            g_SearchIsRunning = false;
            switch (g_SearchType)
            {
                case enumSearchType.ElvaNex:
                    c_labelXSourceData.Image = ValsaRix.ValsaRix.imageList16.Images["Logo_16.bmp"];
                    this.c_labelXSourceData.Text = "ElvaNex";
                    break;
                case enumSearchType.Folder:
                    gstr_Folder = (Folder)OP_Data.SelectSingle<Folder>(g_SourceID, OP_Data.ConnOP_User);
                    if (gstr_Folder.ID == 0)
                    {
                        MessageBox.Show("No Folder is selected!");
                        this.m_Cancel();
                        return;
                    }
                    c_labelXSourceData.Image = ValsaRix.ValsaRix.imageList16.Images["Folder079_16.bmp"];
                    this.c_labelXSourceData.Text = gstr_Folder.FolderName;
                    break;
                case enumSearchType.Issue:
                    gstr_Issue = (Issue)OP_Data.SelectSingle<Issue>(g_SourceID, OP_Data.ConnOP_User);
                    if (gstr_Issue.ID == 0)
                    {
                        MessageBox.Show("No Issue is selected!");
                        this.m_Cancel();
                        return;
                    }
                    c_labelXSourceData.Image = ValsaRix.ValsaRix.imageList16.Images["Issue_16.bmp"];
                    this.c_labelXSourceData.Text = gstr_Issue.Name;
                    break;
            }
            m_SetControlText();
            m_InitializeSearchCriteria();
            m_SetInputValues();
            m_SetControlStatus();
            m_SetLastSearches();
            g_IgnoreLimitationFieldEvent = false;
        }

        private void m_SetLastSearches()
        {
            // The order by LastUsedDate DESC is relied on: combo index i maps to the i-th
            // dictionary value in e_comboBoxExSearchFor_SelectedIndexChanged, and the last value
            // is the oldest date.
            glst_LastSearches = (Dictionary<int, SearchCriteria>)OP_Data.Select<SearchCriteria>("", "LastUsedDate DESC", 10, OP_Data.ConnOP_User);
            c_comboBoxExSearchFor.Items.Clear();
            DateTime ldt_LastDate = new DateTime();
            foreach (SearchCriteria lstr_Searches in glst_LastSearches.Values)
            {
                c_comboBoxExSearchFor.Items.Add(lstr_Searches.SearchPattern);
                ldt_LastDate = lstr_Searches.LastUsedDate;
            }
            // After loading the ten most recent searches, older non-standard entries are deleted,
            // so the stored history stays near ten entries. The date stays at its default when
            // nothing was loaded, and then nothing is deleted.
            if (ldt_LastDate != new DateTime())
            {
                OP_Data.Delete<SearchCriteria>("LastUsedDate < " + ldt_LastDate.ToString("yyyy-MM-dd") + " AND IsStandard = FALSE", OP_Data.ConnOP_User);
            }
        }

        private void m_SetControlText()
        {
            c_comboItemIssueAll.Text = OP_Data.GetText("Search", "StatusAll");
            c_comboItemIssueActual.Text = OP_Data.GetText("Search", "StatusActual");
            c_comboItemIssueArchived.Text = OP_Data.GetText("Search", "StatusArchived");
        }

        private void m_InitializeSearchCriteria()
        {
            // The standard flags are applied first, and then the pattern, options and date limits
            // are reset to their defaults.
            this.gstr_ActualSearchCriteria = m_GetStandardSearchCriterias(this.gstr_ActualSearchCriteria);
            
            gstr_ActualSearchCriteria.SearchPattern = "";
            gstr_ActualSearchCriteria.SourceType = (int)g_SearchType;
            gstr_ActualSearchCriteria.SourceID = g_SourceID;
            gstr_ActualSearchCriteria.WholeWords = false;
            gstr_ActualSearchCriteria.UpperAndLowerCase = false;
            gstr_ActualSearchCriteria.Suffix = "*.*";
            gstr_ActualSearchCriteria.FolderCreatedFrom = DateTime.MinValue;
            gstr_ActualSearchCriteria.FolderCreatedTo = DateTime.Today;
            gstr_ActualSearchCriteria.IssueStatus = 0;
            gstr_ActualSearchCriteria.IssueCreatedFrom = DateTime.MinValue;
            gstr_ActualSearchCriteria.IssueCreatedTo = DateTime.Today;
            gstr_ActualSearchCriteria.IssueChangedFrom = DateTime.MinValue;
            gstr_ActualSearchCriteria.IssueCangedTo = DateTime.Today;
            gstr_ActualSearchCriteria.IssueAccessedFrom = DateTime.MinValue;
            gstr_ActualSearchCriteria.IssueAccessedTo = DateTime.Today;
            gstr_ActualSearchCriteria.LinkedFrom = DateTime.MinValue;
            gstr_ActualSearchCriteria.LinkedTo = DateTime.Today;
            gstr_ActualSearchCriteria.MessageSentFrom = DateTime.MinValue;
            gstr_ActualSearchCriteria.MessageSentTo = DateTime.Today;
            gstr_ActualSearchCriteria.CreationDate = DateTime.Now;
            gstr_ActualSearchCriteria.LastUsedDate = DateTime.Now;
        }
        
        /// <summary>
        /// Only the "search in" flags come from the standard entry. With no standard stored,
        /// everything but content search is switched on.
        /// </summary>
        private SearchCriteria m_GetStandardSearchCriterias(SearchCriteria pstr_SearchCriteria)
        {
            SearchCriteria lstr_SearchCriteria = (SearchCriteria)OP_Data.SelectSingle<SearchCriteria>("IsStandard = TRUE", OP_Data.ConnOP_User);
            if (lstr_SearchCriteria.ID == 0)
            {
                pstr_SearchCriteria.SearchInIssueNames = true;
                pstr_SearchCriteria.SearchInDirectoryNames = true;
                pstr_SearchCriteria.SearchInNotes = true;
                pstr_SearchCriteria.SearchInLinkedObjects = true;
                pstr_SearchCriteria.SearchInMessages = true;
                pstr_SearchCriteria.SearchInMessagesSender = true;
                pstr_SearchCriteria.SearchInMessagesReceiver = true;
                pstr_SearchCriteria.SearchInMessagesSubject = true;
                pstr_SearchCriteria.SearchInTasks = true;
                pstr_SearchCriteria.SearchInAppointments = true;
                pstr_SearchCriteria.SearchInContacts = true;
                pstr_SearchCriteria.SearchInDocuments = true;
                pstr_SearchCriteria.SearchInContent = false;
            }
            else
            {
                pstr_SearchCriteria.SearchInIssueNames = lstr_SearchCriteria.SearchInIssueNames;
                pstr_SearchCriteria.SearchInDirectoryNames = lstr_SearchCriteria.SearchInDirectoryNames;
                pstr_SearchCriteria.SearchInNotes = lstr_SearchCriteria.SearchInNotes;
                pstr_SearchCriteria.SearchInLinkedObjects = lstr_SearchCriteria.SearchInLinkedObjects;
                pstr_SearchCriteria.SearchInMessages = lstr_SearchCriteria.SearchInMessages;
                pstr_SearchCriteria.SearchInMessagesSender = lstr_SearchCriteria.SearchInMessagesSender;
                pstr_SearchCriteria.SearchInMessagesReceiver = lstr_SearchCriteria.SearchInMessagesReceiver;
                pstr_SearchCriteria.SearchInMessagesSubject = lstr_SearchCriteria.SearchInMessagesSubject;
                pstr_SearchCriteria.SearchInTasks = lstr_SearchCriteria.SearchInTasks;
                pstr_SearchCriteria.SearchInAppointments = lstr_SearchCriteria.SearchInAppointments;
                pstr_SearchCriteria.SearchInContacts = lstr_SearchCriteria.SearchInContacts;
                pstr_SearchCriteria.SearchInDocuments = lstr_SearchCriteria.SearchInDocuments;
                pstr_SearchCriteria.SearchInContent = lstr_SearchCriteria.SearchInContent;
            }
            return pstr_SearchCriteria;
        }

        private void m_SetInputValues()
        {
            // Setting the text can raise SelectedIndexChanged, and the flag stops that from
            // loading a recent search over the current one.
            g_IgnoreComboBoxEvent = true;
            this.c_comboBoxExSearchFor.Text = gstr_ActualSearchCriteria.SearchPattern;
            g_IgnoreComboBoxEvent = false;
            this.c_checkBoxXWholeWords.Checked = gstr_ActualSearchCriteria.WholeWords;
            this.c_checkBoxXUpperAndLowerCase.Checked = gstr_ActualSearchCriteria.UpperAndLowerCase;
            this.c_checkBoxXInIssueNames.Checked = gstr_ActualSearchCriteria.SearchInIssueNames;
            this.c_checkBoxXInDirectoryNames.Checked = gstr_ActualSearchCriteria.SearchInDirectoryNames;
            this.c_checkBoxXInNotes.Checked = gstr_ActualSearchCriteria.SearchInNotes;
            this.c_checkBoxXInLinkedObjects.Checked = gstr_ActualSearchCriteria.SearchInLinkedObjects;
            this.c_checkBoxXInMessages.Checked = gstr_ActualSearchCriteria.SearchInMessages;
            this.c_checkBoxXInMessagesSender.Checked = gstr_ActualSearchCriteria.SearchInMessagesSender;
            this.c_checkBoxXInMessagesReceiver.Checked = gstr_ActualSearchCriteria.SearchInMessagesReceiver;
            this.c_checkBoxXInMessagesSubject.Checked = gstr_ActualSearchCriteria.SearchInMessagesSubject;
            this.c_checkBoxXInTasks.Checked = gstr_ActualSearchCriteria.SearchInTasks;
            this.c_checkBoxXInAppointments.Checked = gstr_ActualSearchCriteria.SearchInAppointments;
            this.c_checkBoxXInContacts.Checked = gstr_ActualSearchCriteria.SearchInContacts;
            this.c_checkBoxXInOthers.Checked = gstr_ActualSearchCriteria.SearchInDocuments;
            this.c_textBoxXSuffix.Text = gstr_ActualSearchCriteria.Suffix;
            switch ((enumIssueStatus)gstr_ActualSearchCriteria.IssueStatus)
            {
                case enumIssueStatus.Any:
                    this.c_comboBoxExIssueStatus.SelectedIndex = 0;
                    break;
                case enumIssueStatus.ActualIssues:
                    this.c_comboBoxExIssueStatus.SelectedIndex = 1;
                    break;
                case enumIssueStatus.ArchivedIssues:
                    this.c_comboBoxExIssueStatus.SelectedIndex = 2;
                    break;
            }
            this.c_checkBoxXInContent.Checked = gstr_ActualSearchCriteria.SearchInContent;
            this.c_dateTimeInputIssueCreatedFrom.Value = gstr_ActualSearchCriteria.IssueCreatedFrom;
            this.c_dateTimeInputIssueCreatedTo.Value = gstr_ActualSearchCriteria.IssueCreatedTo;
            this.c_dateTimeInputIssueChangedFrom.Value = gstr_ActualSearchCriteria.IssueChangedFrom;
            this.c_dateTimeInputIssueChangedTo.Value = gstr_ActualSearchCriteria.IssueCangedTo;
            this.c_dateTimeInputAccessedFrom.Value = gstr_ActualSearchCriteria.IssueAccessedFrom;
            this.c_dateTimeInputIssueAccessedTo.Value = gstr_ActualSearchCriteria.IssueAccessedTo;
            this.c_dateTimeInputLinkedFrom.Value = gstr_ActualSearchCriteria.LinkedFrom;
            this.c_dateTimeInputLinkedTo.Value = gstr_ActualSearchCriteria.LinkedTo;
            this.c_dateTimeInputMessageSentFrom.Value = gstr_ActualSearchCriteria.MessageSentFrom;
            this.c_dateTimeInputMessageSentTo.Value = gstr_ActualSearchCriteria.MessageSentTo;
        }

        /// <summary>
        /// True when any date limit differs from its default, so a search without a pattern is
        /// still allowed by m_IsInputOK.
        /// </summary>
        private bool pr_SearchCriteriaSet
        {
            get
            {
                if (pr_SearchCriteriaIssueSet ||
                    pr_SearchCriteriaLinkSet ||
                    pr_SearchCriteriaMessageSet)
                {
                    return true;
                }
                return false;
            }
        }

        private bool pr_SearchCriteriaIssueSet
        {
            get
            {
                if (this.c_dateTimeInputIssueCreatedFrom.Value == DateTime.MinValue &&
                    this.c_dateTimeInputIssueCreatedTo.Value == DateTime.Today &&
                    this.c_dateTimeInputIssueChangedFrom.Value == DateTime.MinValue &&
                    this.c_dateTimeInputIssueChangedTo.Value == DateTime.Today &&
                    this.c_dateTimeInputAccessedFrom.Value == DateTime.MinValue &&
                    this.c_dateTimeInputIssueAccessedTo.Value == DateTime.Today)
                {
                    return false;
                }
                return true;
            }
        }

        private bool pr_SearchCriteriaLinkSet
        {
            get
            {
                if (this.c_dateTimeInputLinkedFrom.Value == DateTime.MinValue &&
                    this.c_dateTimeInputLinkedTo.Value == DateTime.Today)
                {
                    return false;
                }
                return true;
            }
        }

        private bool pr_SearchCriteriaMessageSet
        {
            get
            {
                if (this.c_dateTimeInputMessageSentFrom.Value == DateTime.MinValue &&
                    this.c_dateTimeInputMessageSentTo.Value == DateTime.Today)
                {
                    return false;
                }
                return true;
            }
        }

        private void m_GetInputValues()
        {
            gstr_ActualSearchCriteria.SearchPattern = this.c_comboBoxExSearchFor.Text;
            gstr_ActualSearchCriteria.WholeWords = this.c_checkBoxXWholeWords.Checked;
            gstr_ActualSearchCriteria.UpperAndLowerCase = this.c_checkBoxXUpperAndLowerCase.Checked;
            gstr_ActualSearchCriteria.SearchInIssueNames = this.c_checkBoxXInIssueNames.Checked;
            gstr_ActualSearchCriteria.SearchInDirectoryNames = this.c_checkBoxXInDirectoryNames.Checked;
            gstr_ActualSearchCriteria.SearchInNotes = this.c_checkBoxXInNotes.Checked;
            gstr_ActualSearchCriteria.SearchInLinkedObjects = this.c_checkBoxXInLinkedObjects.Checked;
            gstr_ActualSearchCriteria.SearchInMessages = this.c_checkBoxXInMessages.Checked;
            gstr_ActualSearchCriteria.SearchInMessagesSender = this.c_checkBoxXInMessagesSender.Checked;
            gstr_ActualSearchCriteria.SearchInMessagesReceiver = this.c_checkBoxXInMessagesReceiver.Checked;
            gstr_ActualSearchCriteria.SearchInMessagesSubject = this.c_checkBoxXInMessagesSubject.Checked;
            gstr_ActualSearchCriteria.SearchInTasks = this.c_checkBoxXInTasks.Checked;
            gstr_ActualSearchCriteria.SearchInAppointments = this.c_checkBoxXInAppointments.Checked;
            gstr_ActualSearchCriteria.SearchInContacts = this.c_checkBoxXInContacts.Checked;
            gstr_ActualSearchCriteria.SearchInDocuments = this.c_checkBoxXInOthers.Checked;
            gstr_ActualSearchCriteria.Suffix = this.c_textBoxXSuffix.Text;
            gstr_ActualSearchCriteria.SearchInContent = this.c_checkBoxXInContent.Checked;
            gstr_ActualSearchCriteria.IssueCreatedFrom = this.c_dateTimeInputIssueCreatedFrom.Value;
            gstr_ActualSearchCriteria.IssueCreatedTo = this.c_dateTimeInputIssueCreatedTo.Value;
            gstr_ActualSearchCriteria.IssueChangedFrom = this.c_dateTimeInputIssueChangedFrom.Value;
            gstr_ActualSearchCriteria.IssueCangedTo = this.c_dateTimeInputIssueChangedTo.Value;
            gstr_ActualSearchCriteria.IssueAccessedFrom = this.c_dateTimeInputAccessedFrom.Value;
            gstr_ActualSearchCriteria.IssueAccessedTo = this.c_dateTimeInputIssueAccessedTo.Value;
            gstr_ActualSearchCriteria.LinkedFrom = this.c_dateTimeInputLinkedFrom.Value;
            gstr_ActualSearchCriteria.LinkedTo = this.c_dateTimeInputLinkedTo.Value;
            gstr_ActualSearchCriteria.MessageSentFrom = this.c_dateTimeInputMessageSentFrom.Value;
            gstr_ActualSearchCriteria.MessageSentTo = this.c_dateTimeInputMessageSentTo.Value;
            switch (this.c_comboBoxExIssueStatus.SelectedIndex)
            {
                case 0:
                    gstr_ActualSearchCriteria.IssueStatus = (int)enumIssueStatus.Any;
                    break;
                case 1:
                    gstr_ActualSearchCriteria.IssueStatus = (int)enumIssueStatus.ActualIssues;
                    break;
                case 2:
                    gstr_ActualSearchCriteria.IssueStatus = (int)enumIssueStatus.ArchivedIssues;
                    break;
            }
            gstr_ActualSearchCriteria.IsAdvancedSearch = g_AdvancedSearch;
        }

        private void m_Cancel()
        {
            this.Close();
        }

        private void e_FormSearch_Shown(object sender, EventArgs e)
        {
            if (g_LongWindow)
            {
                c_buttonXDetails.Text = OP_Data.GetText("Search", "HideDetails");
            }
            else
            {
                c_buttonXDetails.Text = OP_Data.GetText("Search", "ShowDetails");
            }
            c_buttonXDetails.Refresh();
        }

        void m_SetButtonDetailsText()
        {
            if (g_LongWindow)
            {
                c_buttonXDetails.Text = OP_Data.GetText("Search", "HideDetails");
            }
            else
            {
                c_buttonXDetails.Text = OP_Data.GetText("Search", "ShowDetails");
            }
            c_buttonXDetails.Refresh();
        }
        
        /// <summary>
        /// The short height shows only the source, pattern and buttons. The long height also shows
        /// the options and limits.
        /// </summary>
        private void m_SetWindowSize()
        {
            if (g_LongWindow)
            {
                this.Size = new Size(this.Size.Width, 668);
            }
            else
            {
                this.Size = new Size(this.Size.Width, 193);
            }
            c_buttonXDetails.Refresh();
        }

        private void e_buttonXDetails_Click(object sender, EventArgs e)
        {
            m_SwitchWindowSize();
        }

        private void m_SwitchWindowSize()
        {
            g_LongWindow = !g_LongWindow;
            m_SetWindowSize();
            m_SetButtonDetailsText();
        }

        /// <summary>
        /// Window size mode and layout are saved per user for the next opening.
        /// </summary>
        private void FormSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            ValsaRix.ValsaRix.SetUserSetting("Search", "LongWindow", Convert.ToString(g_LongWindow));
            ValsaRix.ValsaRix.SaveFormAppeareance(this, "FormSearch");
        }

        private void e_checkBoxXInTasks_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        /// <summary>
        /// A running search is asked to stop, and closing does not wait for it.
        /// </summary>
        private void e_buttonXCancel_Click(object sender, EventArgs e)
        {
            if (g_SearchIsRunning)
            {
                g_BackgroundWorkerSearch.CancelAsync();
            }
            this.Close();
        }

        private void e_buttonXStart_Click(object sender, EventArgs e)
        {
            if (!m_IsInputOK()) return;
            m_FinishDialog();
        }

        private void m_FinishDialog()
        {
            m_GetInputValues();
            bool lb_Existing = false;
            gstr_ActualSearchCriteria.LastUsedDate = DateTime.Now;
            gstr_ActualSearchCriteria.IsStandard = false;
            // Matching an entry of the recent list updates that row instead of inserting a copy,
            // so the history holds no duplicates of the same criteria.
            foreach (SearchCriteria lstr_SearchCriteria in glst_LastSearches.Values)
            {
                if (pr_IsEqual(gstr_ActualSearchCriteria, lstr_SearchCriteria))
                {
                    gstr_ActualSearchCriteria.ID = lstr_SearchCriteria.ID;
                    lb_Existing = true;
                    break;
                }
            }
            if (lb_Existing)
            {
                OP_Data.Update("SearchCriteria", gstr_ActualSearchCriteria, OP_Data.ConnOP_User);
            }
            else
            {
                gstr_ActualSearchCriteria.CreationDate = DateTime.Now;
                OP_Data.Insert("SearchCriteria", gstr_ActualSearchCriteria, OP_Data.ConnOP_User);
            }
            m_StartSearch();
        }

        private bool pr_IsEqual(SearchCriteria pstr_SearchCriteria1, SearchCriteria pstr_SearchCriteria2)
        {
            return pr_IsEqual(pstr_SearchCriteria1, pstr_SearchCriteria2, true);
        }

        private bool pr_IsEqual(SearchCriteria pstr_SearchCriteria1, SearchCriteria pstr_SearchCriteria2, bool p_CheckPattern)
        {
            if (pstr_SearchCriteria1.SearchPattern != pstr_SearchCriteria2.SearchPattern)
            {
                if (p_CheckPattern)
                {
                    return false;
                }
            }
            if (pstr_SearchCriteria1.WholeWords == pstr_SearchCriteria2.WholeWords &&
                pstr_SearchCriteria1.UpperAndLowerCase == pstr_SearchCriteria2.UpperAndLowerCase &&
                pstr_SearchCriteria1.SearchInIssueNames == pstr_SearchCriteria2.SearchInIssueNames &&
                pstr_SearchCriteria1.SearchInDirectoryNames == pstr_SearchCriteria2.SearchInDirectoryNames &&
                pstr_SearchCriteria1.SearchInNotes == pstr_SearchCriteria2.SearchInNotes &&
                pstr_SearchCriteria1.SearchInLinkedObjects == pstr_SearchCriteria2.SearchInLinkedObjects &&
                pstr_SearchCriteria1.SearchInMessages == pstr_SearchCriteria2.SearchInMessages &&
                pstr_SearchCriteria1.SearchInMessagesSender == pstr_SearchCriteria2.SearchInMessagesSender &&
                pstr_SearchCriteria1.SearchInMessagesReceiver == pstr_SearchCriteria2.SearchInMessagesReceiver &&
                pstr_SearchCriteria1.SearchInMessagesSubject == pstr_SearchCriteria2.SearchInMessagesSubject &&
                pstr_SearchCriteria1.SearchInTasks == pstr_SearchCriteria2.SearchInTasks &&
                pstr_SearchCriteria1.SearchInAppointments == pstr_SearchCriteria2.SearchInAppointments &&
                pstr_SearchCriteria1.SearchInContacts == pstr_SearchCriteria2.SearchInContacts &&
                pstr_SearchCriteria1.SearchInDocuments == pstr_SearchCriteria2.SearchInDocuments &&
                pstr_SearchCriteria1.Suffix == pstr_SearchCriteria2.Suffix &&
                pstr_SearchCriteria1.SearchInContent == pstr_SearchCriteria2.SearchInContent &&
                m_IsSameFromDate(pstr_SearchCriteria1.FolderCreatedFrom, pstr_SearchCriteria2.FolderCreatedFrom) &&
                (
                (
                pstr_SearchCriteria1.FolderCreatedTo == pstr_SearchCriteria2.FolderCreatedTo ||
                (pstr_SearchCriteria1.IssueCreatedTo.Date == pstr_SearchCriteria1.LastUsedDate.Date && pstr_SearchCriteria2.IssueCreatedTo.Date == pstr_SearchCriteria2.LastUsedDate.Date)
                ) && (
                m_IsSameFromDate(pstr_SearchCriteria1.IssueChangedFrom, pstr_SearchCriteria2.IssueChangedFrom) &&
                ((pstr_SearchCriteria1.IssueCangedTo == pstr_SearchCriteria2.IssueCangedTo ||
                (pstr_SearchCriteria1.IssueCangedTo.Date == pstr_SearchCriteria1.LastUsedDate.Date &&
                pstr_SearchCriteria2.IssueCangedTo.Date == pstr_SearchCriteria2.LastUsedDate.Date)) && (
                m_IsSameFromDate(pstr_SearchCriteria1.IssueAccessedFrom, pstr_SearchCriteria2.IssueAccessedFrom) &&
                ((pstr_SearchCriteria1.IssueAccessedTo == pstr_SearchCriteria2.IssueAccessedTo ||
                (pstr_SearchCriteria1.IssueAccessedTo.Date == pstr_SearchCriteria1.LastUsedDate.Date &&
                pstr_SearchCriteria2.IssueAccessedTo.Date == pstr_SearchCriteria2.LastUsedDate.Date))  && (
                m_IsSameFromDate(pstr_SearchCriteria1.LinkedFrom, pstr_SearchCriteria2.LinkedFrom) &&
                ((pstr_SearchCriteria1.LinkedTo == pstr_SearchCriteria2.LinkedTo ||
                (pstr_SearchCriteria1.LinkedTo.Date == pstr_SearchCriteria1.LastUsedDate.Date &&
                pstr_SearchCriteria2.LinkedTo.Date == pstr_SearchCriteria2.LastUsedDate.Date))  && (
                m_IsSameFromDate(pstr_SearchCriteria1.MessageSentFrom, pstr_SearchCriteria2.MessageSentFrom) &&
                (pstr_SearchCriteria1.MessageSentTo == pstr_SearchCriteria2.MessageSentTo ||
                (
                pstr_SearchCriteria1.MessageSentTo.Date == pstr_SearchCriteria1.LastUsedDate.Date &&
                pstr_SearchCriteria2.MessageSentTo.Date == pstr_SearchCriteria2.LastUsedDate.Date
                ))))
                ))))))
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A "From" date before 1901 means no lower limit: held as DateTime.MinValue, it is stored
        /// as 1900-01-01, so both count as the same.
        /// </summary>
        private bool m_IsSameFromDate(DateTime p_From1, DateTime p_From2)
        {
            return p_From1 == p_From2 || (p_From1.Year < 1901 && p_From2.Year < 1901);
        }

        private void m_StartSearch()
        {
            c_UserControlSearchResult.m_NewSearch(gstr_ActualSearchCriteria);
            g_SearchIsRunning = true;
            m_StartBackgroundWorker();
        }

        private void m_StartBackgroundWorker()
        {
            this.g_BackgroundWorkerSearch = new BackgroundWorker();
            this.g_BackgroundWorkerSearch.WorkerReportsProgress = true;
            this.g_BackgroundWorkerSearch.WorkerSupportsCancellation = true;
            this.g_BackgroundWorkerSearch.DoWork += new DoWorkEventHandler(this.e_BackgroundWorkerSearch_DoWork);
            this.g_BackgroundWorkerSearch.ProgressChanged += new ProgressChangedEventHandler(this.e_BackgroundWorkerSearch_ProgressChanged);
            this.g_BackgroundWorkerSearch.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.e_BackgroundWorkerSearch_RunWorkerCompleted);
            this.g_BackgroundWorkerSearch.RunWorkerAsync();
        }

        /// <summary>
        /// The form closes itself when the search ends and is disposed even if it was never shown.
        /// Results stay in the results control.
        /// </summary>
        private void e_BackgroundWorkerSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            c_UserControlSearchResult.m_SearchEnded();
            if (this.Visible) this.Close();
            this.Dispose();
        }

        private void e_BackgroundWorkerSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            m_StartBackgroundSearch();
        }

        private void m_StartBackgroundSearch()
        {
            m_MakeLinkConditions();
            g_PatternLength = gstr_ActualSearchCriteria.SearchPattern.Length;
            // An empty pattern or a lone "*" switches to take-all mode. No Regex is built then,
            // and every visited object counts as a hit.
            if (gstr_ActualSearchCriteria.SearchPattern == string.Empty || gstr_ActualSearchCriteria.SearchPattern == "*")
            {
                g_TakeItAll = true;
            }
            else
            {
                // The options apply only to the search Regex. m_IsInputOK validates the pattern
                // with default options.
                RegexOptions lstr_RegexOptions = RegexOptions.Compiled;
                if (!gstr_ActualSearchCriteria.UpperAndLowerCase)
                {
                    lstr_RegexOptions |= RegexOptions.IgnoreCase;
                }
                try
                {
                    string ls_SearchPattern = gstr_ActualSearchCriteria.SearchPattern;
                    // Whole-word search adds \b at each end unless the pattern already has it
                    // there.
                    if (gstr_ActualSearchCriteria.WholeWords)
                    {
                        if (!ls_SearchPattern.StartsWith(@"\b"))
                        {
                            ls_SearchPattern = @"\b" + ls_SearchPattern;
                        }
                        if (!ls_SearchPattern.EndsWith(@"\b"))
                        {
                            ls_SearchPattern = ls_SearchPattern + @"\b";
                        }
                    }
                    this.g_Regex = new Regex(ls_SearchPattern, lstr_RegexOptions);
                }
                catch
                {
                    MessageBox.Show(OP_Data.GetText("Search", "PatternError", gstr_ActualSearchCriteria.SearchPattern), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    g_BackgroundWorkerSearch.CancelAsync();
                    g_BackgroundWorkerSearch.Dispose();
                    return;
                }
            }
            g_TimerToLetCancel = new System.Windows.Forms.Timer();
            g_TimerToLetCancel.Interval = 5000;
            g_TimerToLetCancel.Tick += new EventHandler(e_TimerToLetCancel_Tick);
            g_TimerToLetCancel.Start();
            switch ((enumSearchType)gstr_ActualSearchCriteria.SourceType)
            {
                case enumSearchType.ElvaNex:
                    m_ExecuteFolder(0, false);
                    break;
                case enumSearchType.Folder:
                    m_ExecuteFolder(gstr_Folder.ID, gstr_Folder.Archive);
                    break;
                case enumSearchType.Issue:
                    m_ExecuteIssue(gstr_Issue);
                    break;
            }
        }

        private void e_TimerToLetCancel_Tick(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(500);
        }

        private void m_MakeLinkConditions()
        {
            g_ConditionsFolders = string.Empty;
            if (gstr_ActualSearchCriteria.IssueStatus == (int)enumIssueStatus.ActualIssues)
            {
                g_ConditionsFolders = " AND Archive = FALSE";
            }
            g_ConditionsIssues = string.Empty;
            if (gstr_ActualSearchCriteria.IssueStatus == (int)enumIssueStatus.ActualIssues)
            {
                g_ConditionsIssues += " AND Archive = FALSE";
            }
            if (gstr_ActualSearchCriteria.IssueCreatedFrom != DateTime.MinValue)
            {
                g_ConditionsIssues += " AND CreationTime >= " + gstr_ActualSearchCriteria.IssueCreatedFrom.ToString("yyyy-MM-dd");
            }
            // A "To" date of today or later adds no upper bound, and a "From" date of
            // DateTime.MinValue adds no lower bound. These defaults match the values set in
            // m_InitializeSearchCriteria.
            if (gstr_ActualSearchCriteria.IssueCreatedTo < DateTime.Today)
            {
                g_ConditionsIssues += " AND CreationTime <= " + gstr_ActualSearchCriteria.IssueCreatedTo.ToString("yyyy-MM-dd");
            }
            if (gstr_ActualSearchCriteria.IssueChangedFrom != DateTime.MinValue)
            {
                g_ConditionsIssues += " AND ModificationTime >= " + gstr_ActualSearchCriteria.IssueChangedFrom.ToString("yyyy-MM-dd");
            }
            if (gstr_ActualSearchCriteria.IssueCangedTo < DateTime.Today)
            {
                g_ConditionsIssues += " AND ModificationTime <= " + gstr_ActualSearchCriteria.IssueCangedTo.ToString("yyyy-MM-dd");
            }
            if (gstr_ActualSearchCriteria.IssueAccessedFrom != DateTime.MinValue)
            {
                g_ConditionsIssues += " AND AccessionTime >= " + gstr_ActualSearchCriteria.IssueAccessedFrom.ToString("yyyy-MM-dd");
            }
            if (gstr_ActualSearchCriteria.IssueAccessedTo < DateTime.Today)
            {
                g_ConditionsIssues += " AND AccessionTime <= " + gstr_ActualSearchCriteria.IssueAccessedTo.ToString("yyyy-MM-dd");
            }
            g_ConditionsLinks = string.Empty;
            // Linked objects are switched off when no link type is chosen, so links are not
            // queried at all.
            if (gstr_ActualSearchCriteria.SearchInLinkedObjects && 
                !gstr_ActualSearchCriteria.SearchInMessages && 
                !gstr_ActualSearchCriteria.SearchInTasks && 
                !gstr_ActualSearchCriteria.SearchInAppointments && 
                !gstr_ActualSearchCriteria.SearchInContacts && 
                !gstr_ActualSearchCriteria.SearchInDocuments)
            {
                gstr_ActualSearchCriteria.SearchInLinkedObjects = false;
            }
            if (gstr_ActualSearchCriteria.SearchInLinkedObjects)
            {
                // A LinkType filter is added only when some link type is off or the message dates
                // are limited. With every type on and no date limit, all links of the issue are
                // read.
                if (!gstr_ActualSearchCriteria.SearchInMessages || 
                    !gstr_ActualSearchCriteria.SearchInTasks || 
                    !gstr_ActualSearchCriteria.SearchInAppointments || 
                    !gstr_ActualSearchCriteria.SearchInContacts || 
                    !gstr_ActualSearchCriteria.SearchInDocuments || 
                    gstr_ActualSearchCriteria.MessageSentFrom != DateTime.MinValue || 
                    gstr_ActualSearchCriteria.MessageSentTo < DateTime.Today)
                {
                    g_ConditionsLinks += " AND (";
                    if (gstr_ActualSearchCriteria.SearchInMessages)
                    {
                        if (gstr_ActualSearchCriteria.MessageSentFrom != DateTime.MinValue ||
                            gstr_ActualSearchCriteria.MessageSentTo < DateTime.Today)
                        {
                            // The message date limits are wrapped in brackets with the Message
                            // LinkType test, so they do not apply to tasks, appointments, contacts
                            // or documents within the OR list.
                            g_ConditionsLinks += "(";
                        }
                        g_ConditionsLinks += " LinkType = " + Convert.ToString(Convert.ToUInt16(enumLinkType.Message));
                        if (gstr_ActualSearchCriteria.MessageSentFrom != DateTime.MinValue)
                        {
                            g_ConditionsLinks += " AND Date >= " + gstr_ActualSearchCriteria.MessageSentFrom.ToString("yyyy-MM-dd");
                        }
                        if (gstr_ActualSearchCriteria.MessageSentTo < DateTime.Today)
                        {
                            g_ConditionsLinks += " AND Date <= " + gstr_ActualSearchCriteria.MessageSentTo.ToString("yyyy-MM-dd");
                        }
                        if (gstr_ActualSearchCriteria.MessageSentFrom != DateTime.MinValue ||
                            gstr_ActualSearchCriteria.MessageSentTo < DateTime.Today)
                        {
                            g_ConditionsLinks += ")";
                        }
                        g_ConditionsLinks += " OR ";
                    }
                    if (gstr_ActualSearchCriteria.SearchInTasks)
                    {
                        g_ConditionsLinks += " LinkType = " + Convert.ToString(Convert.ToUInt16(enumLinkType.Task)) + " OR ";
                    }
                    if (gstr_ActualSearchCriteria.SearchInAppointments)
                    {
                        g_ConditionsLinks += " LinkType = " + Convert.ToString(Convert.ToUInt16(enumLinkType.Appointment)) + " OR ";
                    }
                    if (gstr_ActualSearchCriteria.SearchInContacts)
                    {
                        g_ConditionsLinks += " LinkType = " + Convert.ToString(Convert.ToUInt16(enumLinkType.Contact)) + " OR ";
                    }
                    if (gstr_ActualSearchCriteria.SearchInDocuments)
                    {
                        g_ConditionsLinks += " LinkType = " + Convert.ToString(Convert.ToUInt16(enumLinkType.Document)) + " OR ";
                    }
                    // Removes the trailing " OR " (4 characters) and closes the bracket opened
                    // above. At least one type is known to be set here, because the block above
                    // switched linked objects off when none was.
                    g_ConditionsLinks = g_ConditionsLinks.Substring(0, g_ConditionsLinks.Length - 4) + ")";
                }
                if (gstr_ActualSearchCriteria.LinkedFrom != DateTime.MinValue)
                {
                    g_ConditionsLinks += " AND TimeStamp >= " + gstr_ActualSearchCriteria.LinkedFrom.ToString("yyyy-MM-dd");
                }
                if (gstr_ActualSearchCriteria.LinkedTo < DateTime.Today)
                {
                    g_ConditionsLinks += " AND TimeStamp <= " + gstr_ActualSearchCriteria.LinkedTo.ToString("yyyy-MM-dd");
                }
                // "*.*" means no suffix limit. Otherwise only the part from the first dot onwards
                // is kept in lower case, so "*.PDF" becomes ".pdf" and is compared with the end of
                // each document link.
                if (gstr_ActualSearchCriteria.Suffix != "*.*")
                {
                    g_Suffix = gstr_ActualSearchCriteria.Suffix.ToLower();
                    int li_Index = g_Suffix.IndexOf(".");
                    if (li_Index >= 0)
                    {
                        g_Suffix = g_Suffix.Substring(li_Index);
                    }
                }
            }
        }

        private void m_ExecuteFolder(int p_FolderID, bool p_ArchivedParentFolder)
        {
            // Cancellation is checked at each folder, issue list, link list and document, so a
            // stop takes effect at the next of these steps.
            if (g_BackgroundWorkerSearch.CancellationPending)
            {
                m_Cancelation();
                return;
            }
            // Issues directly in the folder are searched before its subfolders, which are then
            // visited in name order.
            m_ExecuteIssues(p_FolderID, p_ArchivedParentFolder);
            string ls_Conditions = "Active = TRUE AND FolderID = " + Convert.ToString(p_FolderID) + g_ConditionsFolders;
            Dictionary<int, Folder> lstr_Folders = (Dictionary<int, Folder>)OP_Data.Select<Folder>(ls_Conditions, "FolderName", 0, OP_Data.ConnOP_User);
            foreach (Folder lstr_Folder in lstr_Folders.Values)
            {
                // Skips a row that equals the folder itself, which stops endless recursion for the
                // root.
                if (lstr_Folder.ID == p_FolderID) continue;
                // In take-all mode folder names are never reported. Only issues and links are
                // listed then.
                if (gstr_ActualSearchCriteria.SearchInDirectoryNames &&
                    !g_TakeItAll && m_Match(lstr_Folder.FolderName))
                {
                    SearchMessage lstr_SearchMessage = new SearchMessage();
                    lstr_SearchMessage.OPObjectType = enumOPObject.Folder;
                    lstr_SearchMessage.SearchResult = g_SearchResult;
                    lstr_SearchMessage.ElvaNexObject = lstr_Folder;
                    g_BackgroundWorkerSearch.ReportProgress(0, lstr_SearchMessage);
                }
                // The archive state is passed down the tree, so any archived ancestor marks the
                // whole subtree as archived.
                m_ExecuteFolder(lstr_Folder.ID, p_ArchivedParentFolder || lstr_Folder.Archive);
            }
        }

        private void m_ExecuteIssues(int p_FolderID, bool p_ArchivedParentFolder)
        {
            if (g_BackgroundWorkerSearch.CancellationPending)
            {
                m_Cancelation();
                return;
            }
            string ls_Conditions = "Active = TRUE AND FolderID = " + Convert.ToString(p_FolderID) + g_ConditionsIssues;
            // The archive test is added only when no parent folder is archived. Issues below an
            // archived folder are all taken as archived.
            if (gstr_ActualSearchCriteria.IssueStatus == (int)enumIssueStatus.ArchivedIssues &&
                !p_ArchivedParentFolder)
            {
                ls_Conditions += " AND Archive = TRUE";
            }
            Dictionary<int, Issue> lstr_Issues = (Dictionary<int, Issue>)OP_Data.Select<Issue>(ls_Conditions, "Name", 0, OP_Data.ConnOP_User);
            foreach (Issue lstr_Issue in lstr_Issues.Values)
            {
                m_ExecuteIssue(lstr_Issue);
            }
        }

        /// <summary>
        /// This is also the entry point for a search limited to one issue.
        /// </summary>
        private void m_ExecuteIssue(Issue pstr_Issue)
        {
            if (g_BackgroundWorkerSearch.CancellationPending)
            {
                return;
            }
            // A note is stored as "RTF" plus a tab and its RTF; the text of the RTF is matched.
            string ls_Note = pstr_Issue.Note;
            if (gstr_ActualSearchCriteria.SearchInNotes && ls_Note != null && ls_Note.IndexOf("RTF" + "\t") == 0)
            {
                RichTextBox lstr_RichTextBox = new RichTextBox();
                lstr_RichTextBox.Rtf = ls_Note.Substring(4);
                ls_Note = lstr_RichTextBox.Text;
                lstr_RichTextBox.Dispose();
            }
            if ((gstr_ActualSearchCriteria.SearchInIssueNames &&
                m_Match(pstr_Issue.Name)) ||
                (gstr_ActualSearchCriteria.SearchInNotes && ls_Note != null &&
                m_Match(ls_Note)))
            {
                SearchMessage lstr_SearchMessage = new SearchMessage();
                lstr_SearchMessage.OPObjectType = enumOPObject.Issue;
                lstr_SearchMessage.SearchResult = g_SearchResult;
                lstr_SearchMessage.ElvaNexObject = pstr_Issue;
                g_BackgroundWorkerSearch.ReportProgress(0, lstr_SearchMessage);
            }
            if (gstr_ActualSearchCriteria.SearchInLinkedObjects)
            {
                m_ExecuteLinks(pstr_Issue.ID);
            }
        }

        private void m_ExecuteLinks(int p_IssueID)
        {
            if (g_BackgroundWorkerSearch.CancellationPending)
            {
                m_Cancelation();
                return;
            }
            string ls_Conditions = "Active = TRUE AND IssueID = " + Convert.ToString(p_IssueID) + g_ConditionsLinks;
            Dictionary<int, IssueLink> lstr_Links = (Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>(ls_Conditions, OP_Data.ConnOP_User);
            foreach (IssueLink lstr_Link in lstr_Links.Values)
            {
                // With a suffix limit set, documents with another ending are skipped before any
                // matching. Other link types are not affected.
                if (g_Suffix != string.Empty)
                {
                    if (lstr_Link.LinkType == (int)enumLinkType.Document &&
                        !lstr_Link.Link.ToLower().EndsWith(g_Suffix))
                    {
                        continue;
                    }
                }
                bool lb_IsFound = g_TakeItAll;
                // This is the same object as lstr_Link, so the matched fields below are
                // overwritten in place with the marked result text.
                IssueLink lstr_IssueLink = lstr_Link;
                if (!g_TakeItAll)
                {
                    // Subjects are matched for every non-document link type, but message subjects
                    // only when that option is on.
                    if (lstr_Link.Subject != null && lstr_Link.LinkType != (int)enumLinkType.Document)
                    {
                        if (lstr_Link.LinkType != (int)enumLinkType.Message || gstr_ActualSearchCriteria.SearchInMessagesSubject)
                        {
                            if (m_Match(lstr_Link.Subject))
                            {
                                lstr_IssueLink.Subject = g_SearchResult;
                                lb_IsFound = true;
                            }
                        }
                    }
                    if (lstr_Link.Recipient != null && lstr_Link.LinkType == (int)enumLinkType.Message && gstr_ActualSearchCriteria.SearchInMessagesReceiver)
                    {
                        if (m_Match(lstr_Link.Recipient))
                        {
                            lstr_IssueLink.Recipient = g_SearchResult;
                            lb_IsFound = true;
                        }
                    }
                    if (lstr_Link.Sender != null && lstr_Link.LinkType == (int)enumLinkType.Message && gstr_ActualSearchCriteria.SearchInMessagesSender)
                    {
                        if (m_Match(lstr_Link.Sender))
                        {
                            lstr_IssueLink.Sender = g_SearchResult;
                            lb_IsFound = true;
                        }
                    }
                    if (lstr_Link.Link != null && lstr_Link.LinkType == (int)enumLinkType.Document && gstr_ActualSearchCriteria.SearchInDocuments)
                    {
                        if (m_Match(lstr_Link.Link))
                        {
                            lstr_IssueLink.Name = g_SearchResult;
                            lb_IsFound = true;
                        }
                    }
                }
                if (lb_IsFound)
                {
                    SearchMessage lstr_SearchMessage = new SearchMessage();
                    lstr_SearchMessage.OPObjectType = enumOPObject.IssueLink;
                    lstr_SearchMessage.SearchResult = g_SearchResult;
                    lstr_SearchMessage.ElvaNexObject = lstr_IssueLink;
                    g_BackgroundWorkerSearch.ReportProgress(0, lstr_SearchMessage);
                }
                else if (gstr_ActualSearchCriteria.SearchInContent)
                { 
                    m_ExecuteContent(lstr_Link);
                }
            }
        }

        private void m_ExecuteContent(IssueLink pstr_IssueLink)
        {
            if (g_BackgroundWorkerSearch.CancellationPending)
            {
                m_Cancelation();
                return;
            }
            bool lb_IsFound = false;
            switch ((enumLinkType)pstr_IssueLink.LinkType)
            {
                case enumLinkType.Document:
                    lb_IsFound = m_SearchInAnyDocument(pstr_IssueLink.Link);
                    break;
                default:
                    if (pstr_IssueLink.Body != null)
                    {
                        lb_IsFound = m_Match(pstr_IssueLink.Body);
                    }
                    break;
            }
            if (lb_IsFound)
            {
                SearchMessage lstr_SearchMessage = new SearchMessage();
                lstr_SearchMessage.OPObjectType = enumOPObject.ContentIssueLink;
                lstr_SearchMessage.SearchResult = g_SearchResult;
                lstr_SearchMessage.ElvaNexObject = pstr_IssueLink;
                g_BackgroundWorkerSearch.ReportProgress(0, lstr_SearchMessage);
            }
        }

        private bool m_SearchInAnyDocument(string p_Document)
        {
            bool lb_IsFound = false;
            // Missing or unreachable documents count as no hit and are not reported as errors.
            if (!File.Exists(p_Document))
            {
                return false;
            }
            FileInfo lstr_FileInfo = new FileInfo(p_Document);
            // File extensions whose FilterReader construction threw ArgumentException are
            // remembered for this search, so later files of the same type are skipped without a
            // new attempt.
            if (glst_NoFilterAvailable.Contains(lstr_FileInfo.Extension))
            {
                return false;
            }
            FilterReader lstr_FilterReader = null;
            try
            {
                lstr_FilterReader = new FilterReader(p_Document);
            }
            catch (ArgumentException)
            {
                // ArgumentException is taken to mean there is no filter for this file type. Any
                // other failure skips only this one file.
                glst_NoFilterAvailable.Add(lstr_FileInfo.Extension);
                return false;
            }
            catch
            {
                return false;
            }
            int li_Start = 0;
            UTF8Encoding lstr_UTF8Encoding = new UTF8Encoding();
            string ls_Text = string.Empty;
            while (true)
            {
                char[] lstr_Char = new char[10240];
                int li_Length = lstr_FilterReader.Read(lstr_Char, li_Start, lstr_Char.Length);
                if (li_Length == 0)
                {
                    break;
                }
                byte[] lp_Bytes = lstr_UTF8Encoding.GetBytes(lstr_Char);
                ls_Text += lstr_UTF8Encoding.GetString(lp_Bytes);
                lb_IsFound = m_Match(ls_Text);
                // A read shorter than the buffer is taken as the end of the document, so the loop
                // stops without another read.
                if (lb_IsFound || li_Length < 10240)
                {
                    break;
                }
                else
                {
                    // Only the last g_PatternLength characters of the text read so far are kept
                    // for the next round, so a match that crosses a 10240-character block boundary
                    // can still be found. This holds only for patterns whose match is no longer
                    // than the pattern text.
                    int li_TextLength = ls_Text.Length;
                    if (li_TextLength > g_PatternLength)
                    {
                        ls_Text = ls_Text.Substring(li_TextLength - g_PatternLength);
                    }
                    else
                    {
                        ls_Text = string.Empty;
                    }
                }
            }
            lstr_FilterReader.Close();
            return lb_IsFound;
        }

        private bool m_Match(string p_SearchString)
        {
            if (!g_TakeItAll)
            {
                Match lstr_Match = g_Regex.Match(p_SearchString);
                if (lstr_Match.Success)
                {
                    g_SearchResult = p_SearchString;
                    // Wraps the first match only in <b> tags so the results view can show it in
                    // bold; later matches in the same string stay unmarked.
                    g_SearchResult = g_SearchResult.Substring(0, lstr_Match.Index) + "<b>" + g_SearchResult.Substring(lstr_Match.Index, lstr_Match.Length) + "</b>" + g_SearchResult.Substring(lstr_Match.Index + lstr_Match.Length);
                    // The marked string is cut to at most 57 characters around the match. For
                    // example, a match at index 30 drops everything before index 25, which puts
                    // the match at index 5 of the shortened text.
                    if (g_SearchResult.Length > 57)
                    {
                        int li_SearchStart = lstr_Match.Index;
                        if (lstr_Match.Index > 10)
                        {
                            g_SearchResult = g_SearchResult.Substring(li_SearchStart - 5);
                            li_SearchStart = 5;
                        }
                        if (g_SearchResult.Length > 57)
                        {
                            int li_SearchEnd = 57;
                            // If the match would end between characters 53 and 57, the cut is set
                            // from the match length instead of 57, so the closing tag is not
                            // split.
                            if (li_SearchStart + lstr_Match.Length > 53 && li_SearchStart + lstr_Match.Length < 57)
                            {
                                li_SearchEnd = lstr_Match.Length + 8;
                            }
                            g_SearchResult = g_SearchResult.Substring(0, li_SearchEnd);
                        }
                    }
                    // Text taken from filtered documents can contain NUL characters, and they are
                    // removed before the result is shown.
                    g_SearchResult = g_SearchResult.Replace("\0", string.Empty);
                }
                return lstr_Match.Success;
            }
            // In take-all mode every string counts as a hit, and the shown text is only cut to its
            // first 50 characters.
            g_SearchResult = p_SearchString;
            if (p_SearchString.Length > 50)
            {
                g_SearchResult = g_SearchResult.Substring(0,50);
            }
            return true;
        }

        /// <summary>
        /// Sends a Cancel message so the results view can mark the search as stopped.
        /// </summary>
        private void m_Cancelation()
        {
            SearchMessage lstr_CancelMessage = new SearchMessage();
            lstr_CancelMessage.OPObjectType = enumOPObject.Cancel;
            g_BackgroundWorkerSearch.ReportProgress(0, lstr_CancelMessage);
            this.g_BackgroundWorkerSearch.Dispose();
        }

        private void e_BackgroundWorkerSearch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_ShowSearchResult((SearchMessage)e.UserState);
        }

        private void m_ShowSearchResult(SearchMessage p_SearchResult)
        {
            c_UserControlSearchResult.m_MakeNodeSearchResult(p_SearchResult);
        }

        private bool m_IsInputOK()
        {
            string ls_Error = string.Empty;
            // An empty pattern is allowed only when some date or suffix limit is set.
            if (c_comboBoxExSearchFor.Text == string.Empty &&
                !pr_SearchCriteriaSet && !pr_SuffixLimitated)
            {
                ls_Error += OP_Data.GetText("Search", "ErrorStringEmpty") + "\n\r";
            }
            try
            {
                new System.Text.RegularExpressions.Regex(c_comboBoxExSearchFor.Text);
            }
            catch
            {
                ls_Error += OP_Data.GetText("Search", "PatternError", c_comboBoxExSearchFor.Text);
            }
            // Issue date ranges are checked only when issue names are searched, because the fields
            // are disabled otherwise.
            if (c_checkBoxXInIssueNames.Checked)
            {
                if (c_dateTimeInputAccessedFrom.Value > c_dateTimeInputIssueAccessedTo.Value)
                {
                    ls_Error += OP_Data.GetText("Search", "ErrorIssueAccessDate") + "\n\r";
                }
                if (c_dateTimeInputIssueChangedFrom.Value > c_dateTimeInputIssueChangedTo.Value)
                {
                    ls_Error += OP_Data.GetText("Search", "ErrorIssueChangedDate") + "\n\r";
                }
                if (c_dateTimeInputIssueCreatedFrom.Value > c_dateTimeInputIssueCreatedTo.Value)
                {
                    ls_Error += OP_Data.GetText("Search", "ErrorIssueCreationDate") + "\n\r";
                }
            }
            if (c_checkBoxXInLinkedObjects.Checked && c_dateTimeInputLinkedFrom.Value > c_dateTimeInputLinkedTo.Value)
            {
                ls_Error += OP_Data.GetText("Search", "ErrorLinkedDate") + "\n\r";
            }
            if (c_checkBoxXInLinkedObjects.Checked && c_checkBoxXInMessages.Checked && c_dateTimeInputMessageSentFrom.Value > c_dateTimeInputMessageSentTo.Value)
            {
                ls_Error += OP_Data.GetText("Search", "ErrorMessageSentDate") + "\n\r";
            }
            // At least one of the four main search targets must be on.
            if (!c_checkBoxXInDirectoryNames.Checked &&
                !c_checkBoxXInIssueNames.Checked &&
                !c_checkBoxXInNotes.Checked &&
                !c_checkBoxXInLinkedObjects.Checked)
            {
                ls_Error += OP_Data.GetText("Search", "ErrorNoSearchObjects") + "\n\r";
            }
            if (ls_Error != string.Empty)
            {
                MessageBox.Show(ls_Error, OP_Data.GetText("Error", "Error"));
                return false;
            }
            return true;
        }

        private void m_SetControlStatus()
        {
            // This flag also blocks re-entry, because the Checked changes below raise
            // CheckedChanged, which calls this method again.
            if (g_ControlInitializationStatus) return;

            g_ControlInitializationStatus = true;

            // Inside one issue there are no folders to search, so directory names are forced off.
            if (g_SearchType == enumSearchType.Issue)
            {
                c_checkBoxXInDirectoryNames.Checked = false;
                c_checkBoxXInDirectoryNames.Enabled = false;
            }
            else
            {
                c_checkBoxXInDirectoryNames.Enabled = true;
            }
            if (!c_checkBoxXInLinkedObjects.Checked)
            {
                c_checkBoxXInMessages.Enabled = false;
                c_checkBoxXInTasks.Enabled = false;
                c_checkBoxXInAppointments.Enabled = false;
                c_checkBoxXInContacts.Enabled = false;
                c_checkBoxXInOthers.Enabled = false;
                c_checkBoxXInContent.Enabled = false;
            }
            else
            {
                c_checkBoxXInMessages.Enabled = true;
                c_checkBoxXInTasks.Enabled = true;
                c_checkBoxXInAppointments.Enabled = true;
                c_checkBoxXInContacts.Enabled = true;
                c_checkBoxXInOthers.Enabled = true;
                c_checkBoxXInContent.Enabled = true;
            }
            if (!c_checkBoxXInLinkedObjects.Checked || !c_checkBoxXInMessages.Checked)
            {
                c_checkBoxXInMessagesSender.Enabled = false;
                c_checkBoxXInMessagesReceiver.Enabled = false;
                c_checkBoxXInMessagesSubject.Enabled = false;
            }
            else
            {
                c_checkBoxXInMessagesSender.Enabled = true;
                c_checkBoxXInMessagesReceiver.Enabled = true;
                c_checkBoxXInMessagesSubject.Enabled = true;
            }

            if (c_checkBoxXInIssueNames.Checked)
            {
                c_labelXIssueAccessedFrom.Enabled = true;
                c_labelXIssueAccessedTo.Enabled = true;
                c_labelXIssueChangedFrom.Enabled = true;
                c_labelXIssueChangedTo.Enabled = true;
                c_labelXIssueCreatedFrom.Enabled = true;
                c_labelXIssueCreatedTo.Enabled = true;
                c_labelXIssueStatus.Enabled = true;
                c_dateTimeInputAccessedFrom.Enabled = true;
                c_dateTimeInputIssueAccessedTo.Enabled = true;
                c_dateTimeInputIssueChangedFrom.Enabled = true;
                c_dateTimeInputIssueChangedTo.Enabled = true;
                c_dateTimeInputIssueCreatedFrom.Enabled = true;
                c_dateTimeInputIssueCreatedTo.Enabled = true;
                c_comboBoxExIssueStatus.Enabled = true;
            }
            else
            {
                c_labelXIssueAccessedFrom.Enabled = false;
                c_labelXIssueAccessedTo.Enabled = false;
                c_labelXIssueChangedFrom.Enabled = false;
                c_labelXIssueChangedTo.Enabled = false;
                c_labelXIssueCreatedFrom.Enabled = false;
                c_labelXIssueCreatedTo.Enabled = false;
                c_labelXIssueStatus.Enabled = false;
                c_dateTimeInputAccessedFrom.Enabled = false;
                c_dateTimeInputIssueAccessedTo.Enabled = false;
                c_dateTimeInputIssueChangedFrom.Enabled = false;
                c_dateTimeInputIssueChangedTo.Enabled = false;
                c_dateTimeInputIssueCreatedFrom.Enabled = false;
                c_dateTimeInputIssueCreatedTo.Enabled = false;
                c_comboBoxExIssueStatus.Enabled = false;
            }
            if (c_checkBoxXInLinkedObjects.Checked)
            {
                c_labelXLinkedFrom.Enabled = true;
                c_labelXLinkedTo.Enabled = true;
                c_dateTimeInputLinkedFrom.Enabled = true;
                c_dateTimeInputLinkedTo.Enabled = true;
            }
            else
            {
                c_labelXLinkedFrom.Enabled = false;
                c_labelXLinkedTo.Enabled = false;
                c_dateTimeInputLinkedFrom.Enabled = false;
                c_dateTimeInputLinkedTo.Enabled = false;
            }
            if (c_checkBoxXInMessages.Checked && c_checkBoxXInLinkedObjects.Checked)
            {
                c_labelXMessageSentFrom.Enabled = true;
                c_labelXMessagSentTo.Enabled = true;
                c_dateTimeInputMessageSentFrom.Enabled = true;
                c_dateTimeInputMessageSentTo.Enabled = true;
            }
            else
            {
                c_labelXMessageSentFrom.Enabled = false;
                c_labelXMessagSentTo.Enabled = false;
                c_dateTimeInputMessageSentFrom.Enabled = false;
                c_dateTimeInputMessageSentTo.Enabled = false;
            }
            if (c_checkBoxXInLinkedObjects.Checked && c_checkBoxXInOthers.Checked)
            {
                c_labelXSuffix.Enabled = true;
                c_textBoxXSuffix.Enabled = true;
            }
            else
            {
                c_labelXSuffix.Enabled = false;
                c_textBoxXSuffix.Enabled = false;
            }
            g_ControlInitializationStatus = false;
        }

        private void e_comboBoxExSearchFor_Click(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXUpperAndLowerCase_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXWholeWords_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInDirectoryNames_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInIssueNames_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInNotes_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInLinkedObjects_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInMessages_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInAppointments_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInContacts_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInOthers_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInContent_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInMessagesSender_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInMessagesReceiver_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        private void e_checkBoxXInMessagesSubject_CheckedChanged(object sender, EventArgs e)
        {
            m_SetControlStatus();
        }

        /// <summary>
        /// The date pickers take their captions from the "Search" text table, keyed by the
        /// control's own key.
        /// </summary>
        private void e_dateTimeInput_LocalizeString(object sender, LocalizeEventArgs e)
        {
            e.LocalizedValue = OP_Data.GetText("Search", e.Key);
            e.Handled = true;
        }

        private void e_comboBoxExSearchFor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (c_comboBoxExSearchFor.SelectedIndex < 0 || g_IgnoreComboBoxEvent)
            {
                return;
            }
            // Walks the values in the same order as they were added to the combo, to find the
            // entry behind the selected index.
            int li_index = 0;
            foreach (SearchCriteria lstr_SearchCriteria in glst_LastSearches.Values)
            {
                if (li_index == c_comboBoxExSearchFor.SelectedIndex)
                {
                    // Opens the detail area when the chosen entry differs from the current one in
                    // more than the pattern, so the restored limits are visible.
                    if (!pr_IsEqual(gstr_ActualSearchCriteria, lstr_SearchCriteria, false) && !g_LongWindow)
                    {
                        m_SwitchWindowSize();
                    }
                    gstr_ActualSearchCriteria = lstr_SearchCriteria;
                    // A stored search keeps its options but is run against the source this dialog
                    // was opened for.
                    gstr_ActualSearchCriteria.SourceType = (int)g_SearchType;
                    m_CheckToAndFromDates();
                    m_SetInputValues();
                    m_SetControlStatus();
                    break;
                }
                li_index++;
            }
        }

        /// <summary>
        /// Dates before 1901 are treated as "no lower limit" and reset to DateTime.MinValue. A
        /// stored "To" date equal to the day the entry was last used is taken as "up to today" and
        /// moved to the current day.
        /// </summary>
        private void m_CheckToAndFromDates()
        {
            DateTime d = gstr_ActualSearchCriteria.IssueAccessedFrom.Date;
            if (d.Year < 1901)
            {
                gstr_ActualSearchCriteria.IssueAccessedFrom = DateTime.MinValue;
            }
            d = gstr_ActualSearchCriteria.IssueChangedFrom.Date;
            if (d.Year < 1901)
            {
                gstr_ActualSearchCriteria.IssueChangedFrom = DateTime.MinValue;
            }
            d = gstr_ActualSearchCriteria.IssueCreatedFrom.Date;
            if (d.Year < 1901)
            {
                gstr_ActualSearchCriteria.IssueCreatedFrom = DateTime.MinValue;
            }
            d = gstr_ActualSearchCriteria.LinkedFrom.Date;
            if (d.Year < 1901)
            {
                gstr_ActualSearchCriteria.LinkedFrom = DateTime.MinValue;
            }

            if (gstr_ActualSearchCriteria.IssueAccessedTo.Date == gstr_ActualSearchCriteria.LastUsedDate.Date)
            {
                gstr_ActualSearchCriteria.IssueAccessedTo = DateTime.Today;
            }
            if (gstr_ActualSearchCriteria.IssueCangedTo.Date == gstr_ActualSearchCriteria.LastUsedDate.Date)
            {
                gstr_ActualSearchCriteria.IssueCangedTo = DateTime.Today;
            }
            if (gstr_ActualSearchCriteria.IssueCreatedTo.Date == gstr_ActualSearchCriteria.LastUsedDate.Date)
            {
                gstr_ActualSearchCriteria.IssueCreatedTo = DateTime.Today;
            }
            if (gstr_ActualSearchCriteria.MessageSentTo.Date == gstr_ActualSearchCriteria.LastUsedDate.Date)
            {
                gstr_ActualSearchCriteria.MessageSentTo = DateTime.Today;
            }
            if (gstr_ActualSearchCriteria.LinkedTo.Date == gstr_ActualSearchCriteria.LastUsedDate.Date)
            {
                gstr_ActualSearchCriteria.LinkedTo = DateTime.Today;
            }
        }

        private void e_buttonXClearAll_Click(object sender, EventArgs e)
        {
            gstr_ActualSearchCriteria.SearchInDirectoryNames = false;
            gstr_ActualSearchCriteria.SearchInIssueNames = false;
            gstr_ActualSearchCriteria.SearchInNotes = false;
            gstr_ActualSearchCriteria.SearchInLinkedObjects = false;
            gstr_ActualSearchCriteria.SearchInMessages = false;
            gstr_ActualSearchCriteria.SearchInMessagesSender = false;
            gstr_ActualSearchCriteria.SearchInMessagesReceiver = false;
            gstr_ActualSearchCriteria.SearchInMessagesSubject = false;
            gstr_ActualSearchCriteria.SearchInTasks = false;
            gstr_ActualSearchCriteria.SearchInAppointments = false;
            gstr_ActualSearchCriteria.SearchInContacts = false;
            gstr_ActualSearchCriteria.SearchInDocuments = false;
            gstr_ActualSearchCriteria.SearchInContent = false;
            m_SetInputValues();
            m_SetControlStatus();
        }

        private void e_buttonXSelectAll_Click(object sender, EventArgs e)
        {
            gstr_ActualSearchCriteria.SearchInDirectoryNames = true;
            gstr_ActualSearchCriteria.SearchInIssueNames = true;
            gstr_ActualSearchCriteria.SearchInNotes = true;
            gstr_ActualSearchCriteria.SearchInLinkedObjects = true;
            gstr_ActualSearchCriteria.SearchInMessages = true;
            gstr_ActualSearchCriteria.SearchInMessagesSender = true;
            gstr_ActualSearchCriteria.SearchInMessagesReceiver = true;
            gstr_ActualSearchCriteria.SearchInMessagesSubject = true;
            gstr_ActualSearchCriteria.SearchInTasks = true;
            gstr_ActualSearchCriteria.SearchInAppointments = true;
            gstr_ActualSearchCriteria.SearchInContacts = true;
            gstr_ActualSearchCriteria.SearchInDocuments = true;
            gstr_ActualSearchCriteria.SearchInContent = true;
            m_SetInputValues();
            m_SetControlStatus();
        }

        private void e_buttonXSetStandard_Click(object sender, EventArgs e)
        {
            m_GetInputValues();
            SearchCriteria lstr_SearchCriteria = gstr_ActualSearchCriteria;
            // The standard entry gets LastUsedDate DateTime.MinValue. At most one row with
            // IsStandard = TRUE is kept, and it is updated in place when it exists.
            lstr_SearchCriteria.LastUsedDate = DateTime.MinValue;
            lstr_SearchCriteria.IsStandard = true;
            SearchCriteria lstr_ExistingCriteria = (SearchCriteria)OP_Data.SelectSingle<SearchCriteria>("IsStandard = TRUE", OP_Data.ConnOP_User);
            if (lstr_ExistingCriteria.ID != 0)
            {
                lstr_SearchCriteria.ID = lstr_ExistingCriteria.ID;
                OP_Data.Update("SearchCriteria", lstr_SearchCriteria, OP_Data.ConnOP_User);
            }
            else
            {
                OP_Data.Insert("SearchCriteria", lstr_SearchCriteria, OP_Data.ConnOP_User);
            }
        }

        private void e_buttonXGetStandard_Click(object sender, EventArgs e)
        {
            gstr_ActualSearchCriteria = m_GetStandardSearchCriterias(gstr_ActualSearchCriteria);
            m_SetInputValues();
            m_SetControlStatus();
        }

        /// <summary>
        /// With no pattern typed, setting a limit clears the targets that the limit cannot apply
        /// to. Issue dates clear notes and, without link limits, linked objects. Link limits alone
        /// clear folder, issue and note targets and, when only one kind of link limit is set, the
        /// other link types.
        /// </summary>
        private void m_DeselectForLimitation()
        {
            if (c_comboBoxExSearchFor.Text == string.Empty)
            {
                if (pr_IssueSelectionLimitated)
                {
                    if (!pr_LinkSelectionLimitated)
                    {
                        c_checkBoxXInLinkedObjects.Checked = false;
                        c_checkBoxXInContent.Checked = false;
                    }
                    c_checkBoxXInNotes.Checked = false;
                }
                else if (pr_LinkSelectionLimitated)
                {
                    if (!pr_IssueSelectionLimitated)
                    {
                        c_checkBoxXInDirectoryNames.Checked = false;
                        c_checkBoxXInIssueNames.Checked = false;
                        c_checkBoxXInNotes.Checked = false;
                    }
                    if (pr_MessageSentLimitated && !pr_LinkDateLimitated && !pr_SuffixLimitated)
                    {
                        c_checkBoxXInTasks.Checked = false;
                        c_checkBoxXInAppointments.Checked = false;
                        c_checkBoxXInContacts.Checked = false;
                        c_checkBoxXInOthers.Checked = false;
                    }
                    else if (pr_SuffixLimitated && !pr_MessageSentLimitated && !pr_LinkDateLimitated)
                    {
                        c_checkBoxXInMessages.Checked = false;
                        c_checkBoxXInTasks.Checked = false;
                        c_checkBoxXInAppointments.Checked = false;
                        c_checkBoxXInContacts.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// A year of 1901 or later counts as a set lower limit, which matches the cut-off used in
        /// m_CheckToAndFromDates.
        /// </summary>
        private bool pr_IssueSelectionLimitated
        {
            get
            {
                if (c_dateTimeInputAccessedFrom.Value.Date.Year >= 1901 ||
                    c_dateTimeInputIssueAccessedTo.Value.Date != DateTime.Today.Date ||
                    c_dateTimeInputIssueChangedFrom.Value.Date.Year >= 1901 ||
                    c_dateTimeInputIssueChangedTo.Value.Date != DateTime.Today.Date ||
                    c_dateTimeInputIssueCreatedFrom.Value.Date.Year >= 1901 ||
                    c_dateTimeInputIssueCreatedTo.Value.Date != DateTime.Today.Date)
                {
                    return true;
                }
                return false;
            }
        }

        private bool pr_LinkSelectionLimitated
        {
            get
            {
                if (pr_LinkDateLimitated || pr_MessageSentLimitated || pr_SuffixLimitated)
                {
                    return true;
                }
                return false;
            }
        }

        private bool pr_LinkDateLimitated
        {
            get
            {
                if (c_dateTimeInputLinkedFrom.Value.Date.Year >= 1901 ||
                     c_dateTimeInputLinkedTo.Value.Date != DateTime.Today.Date)
                {
                    return true;
                }
                return false;
            }
        }

        private bool pr_MessageSentLimitated
        {
            get
            {
                if (c_dateTimeInputMessageSentFrom.Value.Date.Year >= 1901 ||
                     c_dateTimeInputMessageSentTo.Value.Date != DateTime.Today.Date)
                {
                    return true;
                }
                return false;
            }
        }

        private bool pr_SuffixLimitated
        {
            get
            {
                if (c_textBoxXSuffix.Text == "*.*")
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Ignored while m_Initialize loads values into the fields.
        /// </summary>
        private void e_InputFieldLimitation_ValueChanged(object sender, EventArgs e)
        {
            if (g_IgnoreLimitationFieldEvent)
            {
                return;
            }
            m_DeselectForLimitation();
        }

        private void e_comboBoxExSearchFor_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                if (m_IsInputOK())
                {
                    m_FinishDialog();
                }
            }
        }

        private void e_FormSearch_Activated(object sender, EventArgs e)
        {
            c_comboBoxExSearchFor.Focus();
        }
    }
}
