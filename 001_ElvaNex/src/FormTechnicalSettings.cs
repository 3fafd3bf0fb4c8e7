/*
 * Lets the user change the database directory and the working directory, and carries out the
 * resulting file moves when OK is pressed. The OK handler first asks for confirmation of each
 * change, then moves the three databases, then moves the remaining files of the working directory
 * and repoints stored links, and finally saves the working directory. The database directory is
 * saved only inside m_MoveDatabases, and only after all three databases have been handled without
 * error. The g_Restart flag is set while moving databases and decides whether Restart is raised
 * before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValsaRix;

namespace ElvaNex
{
    public partial class FormTechnicalSettings : ValsaRix.FormOP
    {
        #region "Delegates"
        public delegate void delegateRestart();
        /// <summary>
        /// Raised at the end of a successful OK only when g_Restart is set, that is, when a
        /// database was left in place because the target folder already held a file of that name.
        /// </summary>
        public event delegateRestart Restart;
        #endregion

        #region "Datenfelder"
        /// <summary>
        /// These three file names are both the files moved by m_MoveDatabases and the names that
        /// m_MoveMsgFiles skips in the working directory.
        /// </summary>
        const string g_DatabaseNameUser = "OP_User.sdf";
        const string g_DatabaseNameSystem = "OP_System.sdf";
        const string g_DatabaseNameText = "OP_Text.sdf";

        /// <summary>
        /// NotMoved means the target file already existed, so the source file stayed in place. Only
        /// Moved databases are moved back when a later database fails.
        /// </summary>
        private enum enumMoveStatus { NotMoved, Moved, ErrorOnMove };

        private Dictionary<int, ValsaRix.Setting> glst_Setting;
        /// <summary>
        /// Set by m_MoveDatabase whenever it skips a move because the target exists. It is read
        /// once, at the end of the OK handler.
        /// </summary>
        private bool g_Restart;

        private string g_DatabaseDirectoryAtBeginning;
        private string g_WorkingDirectoryAtBeginning;
        #endregion

        #region "Properties"
        /// <summary>
        /// The text box value passed through m_FolderString. It is used both for the change test in
        /// the OK handler and as the prefix joined directly with file names.
        /// </summary>
        private string pr_NewWorkingDirectory
        {
            get
            {
                return ValsaRix.ValsaRix.m_FolderString(c_textBoxXWorkingDirectory.Text);
            }
        }
        private string pr_NewDataBaseDirectory
        {
            get 
            {
                return ValsaRix.ValsaRix.m_FolderString(c_textBoxXDatabaseDirectory.Text);
            }
        }
        #endregion

        #region "Konstruktor"
        public FormTechnicalSettings()
        {
            InitializeComponent();
            this.m_GetSettings();
            // Captured after m_GetSettings, so these fields hold the configured directories rather
            // than the designer defaults.
            g_DatabaseDirectoryAtBeginning = this.c_textBoxXDatabaseDirectory.Text;
            g_WorkingDirectoryAtBeginning = this.c_textBoxXWorkingDirectory.Text;
        }
        #endregion

        #region "Events"
        private void m_GetSettings()
        {
            this.c_textBoxXWorkingDirectory.Text = ValsaRix.OPConfiguration.pr_WorkingDirectory;
            this.c_textBoxXDatabaseDirectory.Text = ValsaRix.OPConfiguration.pr_DatabaseDirectory;
        }
        private void e_buttonXOK_Click(object sender, EventArgs e)
        {
            #region "Datenbanken verschieben oder Kopieren"
            bool l_ChangeDatabases = false;
            // The comparison ignores case, so changing only the letter case of the path is not
            // treated as a move. Cancelling the prompt returns before anything is moved or saved.
            if (this.pr_NewDataBaseDirectory.ToUpper() != ValsaRix.OPConfiguration.pr_DatabaseDirectory.ToUpper())
            {
                if (!m_DatabaseChangeOK())
                {
                    return;
                }
                l_ChangeDatabases = true;
            }
            #endregion

            #region "Mitteilungsdateien verschieben"
            bool l_MoveMsgFiles = false;
            if (this.pr_NewWorkingDirectory.ToUpper() != ValsaRix.OPConfiguration.pr_WorkingDirectory.ToUpper())
            {
                // Yes moves the files and No leaves them where they are, but both still switch the
                // working directory below. Cancel abandons the whole OK without saving anything.
                DialogResult tr_Result = MessageBox.Show(OP_Data.GetText("Information", "MsgMoveBody", ValsaRix.OPConfiguration.pr_WorkingDirectory, this.pr_NewWorkingDirectory), OP_Data.GetText("Information", "MsgMoveHeader"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (tr_Result == DialogResult.Cancel)
                {
                    return;
                }
                if (tr_Result == DialogResult.Yes)
                {
                    l_MoveMsgFiles = true;
                }
            }
            #endregion

            #region "Datenbanken verschieben"
            // Databases are moved before message files. A failed database move has already
            // closed the form, so nothing else is moved or saved then.
            if (l_ChangeDatabases)
            {
                if (!m_MoveDatabases()) { return; }
            }
            #endregion

            #region "Mitteilungsdateien verschieben"
            if (l_MoveMsgFiles)
            {
                // This must run before the setting is saved below, because m_MoveMsgFiles reads
                // the configured working directory as its source folder.
                m_MoveMsgFiles();
            }
            #endregion

            // Saved whether or not the files were moved.
            ValsaRix.OPConfiguration.pr_WorkingDirectory = pr_NewWorkingDirectory;

            #region "Abschlußbehandlung"
            if (g_Restart)
            {
                Restart();
            }
            this.Close();
            #endregion
        }

        /// <summary>
        /// Works in three passes over the old working directory: a check for name clashes, the
        /// moves with a progress bar, then rewriting stored links that pointed into the old folder.
        /// The three database files are skipped in every pass.
        /// </summary>
        private void m_MoveMsgFiles()
        {
            int l_SizeMB = 0;               //Summe der FGröße in MB
            int l_NumFile = 0;				//Anzahl der Dateien
            //Eintragsdatein der Datenbanken werden ausgelesen
            foreach (string tr_File in System.IO.Directory.GetFiles(ValsaRix.OPConfiguration.pr_WorkingDirectory))
            {
                System.IO.FileInfo tr_FileInfo = new System.IO.FileInfo(tr_File);

                if (tr_FileInfo.Name != g_DatabaseNameSystem && tr_FileInfo.Name != g_DatabaseNameText && tr_FileInfo.Name != g_DatabaseNameUser)
                {
                    // A single name clash in the target aborts the whole method before any file
                    // has been moved.
                    if (System.IO.File.Exists(this.pr_NewWorkingDirectory + tr_FileInfo.Name))
                    {
                        MessageBox.Show(ValsaRix.OP_Data.GetText("Warning", "NoMsgMoveBody", ValsaRix.OPConfiguration.pr_WorkingDirectory, this.pr_NewWorkingDirectory), ValsaRix.OP_Data.GetText("Warning", "NoMsgMoveHeader"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    l_NumFile++;
                    // Progress counts one step per file plus its whole megabytes, dividing by
                    // 1,000,000 and truncating. For example, files of 2,500,000, 400,000 and 0
                    // bytes give 3 + 2 + 0 = 5 steps.
                    l_SizeMB += (int)tr_FileInfo.Length / 1000000;
                }
            }

            int l_ErrorNum = 0;
            int l_FileNum = 0;

            ValsaRix.ProgressStatus tr_Status = new ValsaRix.ProgressStatus(DevComponents.DotNetBar.eProgressItemType.Standard, ValsaRix.OP_Data.GetText("Status", "MoveWorkingFiles"), ValsaRix.OP_Data.GetText("Status", "MoveWorkingFilesHeader"), l_SizeMB + l_NumFile, "", true, false);
            foreach (string tr_File in System.IO.Directory.GetFiles(ValsaRix.OPConfiguration.pr_WorkingDirectory))
            {
                try
                {
                    System.IO.FileInfo tr_FileInfo = new System.IO.FileInfo(tr_File);

                    if (tr_FileInfo.Name == g_DatabaseNameSystem || tr_FileInfo.Name == g_DatabaseNameText || tr_FileInfo.Name == g_DatabaseNameUser)
                    {
                        continue;
                    }
                    
                    long l_Size = tr_FileInfo.Length;

                    // The file's step is counted before the move and its megabytes after, so a
                    // failed move advances the bar by one step only.
                    tr_Status.pr_Value = tr_Status.pr_Value + 1;
                    
                    System.IO.File.Move(tr_File, pr_NewWorkingDirectory + tr_FileInfo.Name);
                    tr_Status.pr_Value = tr_Status.pr_Value + (int)l_Size / 1000000;
                    
                    l_FileNum++;
                }
                catch (System.Exception)
                {
                    // A failed move is counted, and the loop continues with the next file.
                    l_ErrorNum++;
                }
            }
            tr_Status.Dispose();

            ValsaRix.ProgressStatus tr_LinkStatus = new ValsaRix.ProgressStatus(DevComponents.DotNetBar.eProgressItemType.Marquee, ValsaRix.OP_Data.GetText("Status", "LinkUpdateForm"), ValsaRix.OP_Data.GetText("Status", "LinkUpdateHeader"), 0, "", false, false);

            // This is read before the setting changes, so it is still the old directory. It is
            // uppercased so that the prefix test below ignores case.
            string l_OldDirectory = ValsaRix.OPConfiguration.pr_WorkingDirectory.ToUpper();
            string l_NewDirectory = pr_NewWorkingDirectory;
            int l_OldDirectoryLenght = l_OldDirectory.Length;

            int l_MinID = 0;

            Dictionary<int, ValsaRix.IssueLink> tr_IssueLinks;

            // Pages through IssueLink rows 1000 at a time in ID order, using the last ID seen as
            // the lower bound. An empty page ends the loop.
            while (true)
            {
                tr_IssueLinks = (Dictionary<int, ValsaRix.IssueLink>)ValsaRix.OP_Data.Select<ValsaRix.IssueLink>("ID > " + System.Convert.ToString(l_MinID), "ID", 1000, ValsaRix.OP_Data.ConnOP_User);
                if (tr_IssueLinks.Count == 0)
		        {
                    break;
		        }
                //Alle Eintragsverweise prüfen
                foreach (ValsaRix.IssueLink pr_IssueLinkRecord in tr_IssueLinks.Values)
                {
                    try
                    {
                        // Updated first, so a record that throws still advances the paging bound.
                        l_MinID = pr_IssueLinkRecord.ID;
                        //Wenn der Pfad mit dem aktuellen Rootpfad übereinstimmt wird der Verweis auf den neuen Rootpfad umgestellt
                        if (System.IO.File.Exists(pr_IssueLinkRecord.Link))
                        {
                            continue;
                        }
                        // Only links directly inside the old folder are rewritten, because the
                        // rest after the prefix must contain no backslash. With old folder
                        // C:\WORK\, a link c:\Work\a.msg becomes the new folder plus a.msg, while
                        // c:\Work\sub\b.msg is kept.
                        if (pr_IssueLinkRecord.Link != null && pr_IssueLinkRecord.Link.ToUpper().IndexOf(l_OldDirectory) == 0 && pr_IssueLinkRecord.Link.Substring(l_OldDirectoryLenght).IndexOf("\\") < 0)
                        {
                            ValsaRix.IssueLink tr_IssueLink;
                            tr_IssueLink = pr_IssueLinkRecord;
                            tr_IssueLink.Link = l_NewDirectory + pr_IssueLinkRecord.Link.Substring(l_OldDirectoryLenght);
                            // ShortLink is recomputed from the rewritten link.
                            tr_IssueLink.ShortLink = ValsaRix.ValsaRix.m_MakeShortLink(tr_IssueLink.Link);
                            // For file links (enumLinkType.Other) the Folder column is also
                            // repointed to the new directory.
                            if (pr_IssueLinkRecord.LinkType == (int)enumLinkType.Other)
                            {
                                tr_IssueLink.Folder = l_NewDirectory;
                            }
                            ValsaRix.OP_Data.Update("IssueLink", tr_IssueLink, ValsaRix.OP_Data.ConnOP_User);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            tr_LinkStatus.Dispose();
        }

        /// <summary>
        /// Moves the user, text and system databases in that order while all databases are closed.
        /// If one fails, earlier databases with status Moved are moved back, the databases are
        /// reopened, the form closes and false is returned.
        /// </summary>
        private bool m_MoveDatabases()
        {
            string l_ErrorTextUser = ValsaRix.OP_Data.GetText("Error", "DatabaseCopy", g_DatabaseNameUser);
            string l_ErrorTextText = ValsaRix.OP_Data.GetText("Error", "DatabaseCopy", g_DatabaseNameText);
            string l_ErrorTextSystem = ValsaRix.OP_Data.GetText("Error", "DatabaseCopy", g_DatabaseNameSystem);
            string l_UndoText = ValsaRix.OP_Data.GetText("Error", "UndoOfDataBaseMoving");

            //Nutzer Datenbank
            ValsaRix.ProgressStatus tr_Status = new ValsaRix.ProgressStatus(DevComponents.DotNetBar.eProgressItemType.Marquee, ValsaRix.OP_Data.GetText("Status", "MoveDatabaseFormHeader"), ValsaRix.OP_Data.GetText("Status", "MoveDatabaseHeader"), 0, g_DatabaseNameUser, false, true);

            ValsaRix.OP_Data.m_CloseDatabases();

            enumMoveStatus lt_StatusUser = m_MoveDatabase(ValsaRix.OPConfiguration.pr_DatabaseDirectory + g_DatabaseNameUser, pr_NewDataBaseDirectory + g_DatabaseNameUser, l_ErrorTextUser);
            if (lt_StatusUser == enumMoveStatus.ErrorOnMove)
            {
                tr_Status.Dispose();
                ValsaRix.OP_Data.m_OpenDatabases();
                // On failure the form closes here, and the OK handler stops.
                this.Close();
                return false;
            }

            //Text Datenbank
            tr_Status.pr_Unit = g_DatabaseNameText;
            enumMoveStatus lt_StatusText = m_MoveDatabase(ValsaRix.OPConfiguration.pr_DatabaseDirectory + g_DatabaseNameText, pr_NewDataBaseDirectory + g_DatabaseNameText, l_ErrorTextText);
            if (lt_StatusText == enumMoveStatus.ErrorOnMove)
            {
                // Only a database with status Moved is moved back; a NotMoved one never left its
                // old place.
                if (lt_StatusUser == enumMoveStatus.Moved)
                {
                    tr_Status.pr_Header = l_UndoText;
                    tr_Status.pr_Unit = g_DatabaseNameUser;
                    m_MoveDatabase(pr_NewDataBaseDirectory + g_DatabaseNameUser, ValsaRix.OPConfiguration.pr_DatabaseDirectory + g_DatabaseNameUser, l_ErrorTextUser);
                }
                ValsaRix.OP_Data.m_OpenDatabases();
                this.Close();
                return false;
            }

            //System Datenbank
            tr_Status.pr_Unit = g_DatabaseNameSystem;
            enumMoveStatus lt_StatusSystem = m_MoveDatabase(ValsaRix.OPConfiguration.pr_DatabaseDirectory + g_DatabaseNameSystem, pr_NewDataBaseDirectory + g_DatabaseNameSystem, l_ErrorTextSystem);
            if (lt_StatusSystem == enumMoveStatus.ErrorOnMove)
            {
                if (lt_StatusUser == enumMoveStatus.Moved)
                {
                    tr_Status.pr_Header = l_UndoText;
                    tr_Status.pr_Unit = g_DatabaseNameUser;
                    m_MoveDatabase(pr_NewDataBaseDirectory + g_DatabaseNameUser, ValsaRix.OPConfiguration.pr_DatabaseDirectory + g_DatabaseNameUser, l_ErrorTextUser);
                }
                if (lt_StatusText == enumMoveStatus.Moved)
                {
                    tr_Status.pr_Header = l_UndoText;
                    tr_Status.pr_Unit = g_DatabaseNameText;
                    m_MoveDatabase(pr_NewDataBaseDirectory + g_DatabaseNameText, ValsaRix.OPConfiguration.pr_DatabaseDirectory + g_DatabaseNameText, l_ErrorTextText);
                }
                ValsaRix.OP_Data.m_OpenDatabases();
                this.Close();
                return false;
            }

            tr_Status.Dispose();

            // The new directory is stored only on this success path, before the databases are
            // reopened.
            ValsaRix.OPConfiguration.pr_DatabaseDirectory = pr_NewDataBaseDirectory;
            ValsaRix.OP_Data.m_OpenDatabases();

            return true;
        }

        /// <summary>
        /// Never overwrites: an existing target leaves the source in place, sets g_Restart and
        /// reports NotMoved. Otherwise a failed File.Move shows the exception message under
        /// p_ErrorText and reports ErrorOnMove.
        /// </summary>
        private enumMoveStatus m_MoveDatabase(string p_OldName, string p_NewName, string p_ErrorText)
        {
            if (!System.IO.File.Exists(p_NewName))
            {
                try
                {
                    System.IO.File.Move(p_OldName, p_NewName);
                }
                catch (Exception tr_Ex)
                {
                    MessageBox.Show(tr_Ex.Message, p_ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return enumMoveStatus.ErrorOnMove;
                }
                return enumMoveStatus.Moved;
            }

            g_Restart = true;

            return enumMoveStatus.NotMoved;
        }

        private bool m_DatabaseChangeOK()
        {
            // Only the user database file decides which prompt appears: the DatabaseChange texts
            // if it already exists in the target, otherwise the DatabaseCopy texts. Both prompts
            // show the raw text box value, and Cancel returns false.
            if (System.IO.File.Exists(pr_NewDataBaseDirectory + g_DatabaseNameUser))
            {
                DialogResult tr_Result = MessageBox.Show(OP_Data.GetText("Information", "DatabaseChangeBody", ValsaRix.OPConfiguration.pr_DatabaseDirectory, this.c_textBoxXDatabaseDirectory.Text), OP_Data.GetText("Information", "DatabaseChangeHeader"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (tr_Result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                DialogResult tr_Result = MessageBox.Show(OP_Data.GetText("Information", "DatabaseCopyBody", ValsaRix.OPConfiguration.pr_DatabaseDirectory, this.c_textBoxXDatabaseDirectory.Text), OP_Data.GetText("Information", "DatabaseCopyHeader"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (tr_Result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        private void e_buttonXCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void e_buttonXWorkingDirectory_Click(object sender, EventArgs e)
        {
            // Both Browse buttons share this dialog, and the text box changes only when the dialog
            // returns OK.
            DialogResult tr_Result = c_folderBrowserDialog.ShowDialog();
            if (tr_Result == DialogResult.OK)
            {
                this.c_textBoxXWorkingDirectory.Text = c_folderBrowserDialog.SelectedPath;
            }
        }

        private void e_buttonXDatabaseDirectory_Click(object sender, EventArgs e)
        {
            DialogResult tr_Result = c_folderBrowserDialog.ShowDialog();
            if (tr_Result == DialogResult.OK)
            {
                this.c_textBoxXDatabaseDirectory.Text = c_folderBrowserDialog.SelectedPath;
            }
        }
        #endregion
    }
}
