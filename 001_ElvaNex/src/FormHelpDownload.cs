/*
 * Lets the user either download the offline help file for the current display language or switch
 * to online help. The download button disables both buttons and starts an asynchronous WebClient
 * download into the working directory. Progress events update the percentage label. On completion
 * the handler either raises DownloadDone or, on error or cancellation, deletes the file and shows
 * an error, and the form closes in either case. The online-help button saves a user setting,
 * raises OnlineHelpChosen and closes.
 */
using System;
using System.ComponentModel;
using System.Net;

using ValsaRix;

namespace ElvaNex
{
    public partial class FormHelpDownload : FormOP
    {
        #region [PNR] Public: Delegate Declarations

        /// <summary>
        /// Raised only after a download that finished without error or cancellation, just before
        /// the form closes.
        /// </summary>
        public delegate void delegateDownloadDone();
        public event delegateDownloadDone DownloadDone;

        /// <summary>
        /// Raised after the UseOnlineHelp setting has been saved.
        /// </summary>
        public delegate void delegateOnlineHelpChosen();
        public event delegateOnlineHelpChosen OnlineHelpChosen;

        #endregion // [PNR] Public: Delegate Declarations

        public FormHelpDownload()
        {
            InitializeComponent();
            // Replaces the designer's placeholder text with the localized question.
            c_labelXQuestion.Text = OP_Data.GetText("HelpDownload", "Question"); // [PNR] DATA
        }

        private void FormHelpDownload_Load(object sender, EventArgs e)
        {
        }

        private void e_buttonXDoDownload_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled for good, since every outcome of the download closes the
            // form.
            c_buttonXDoDownload.Enabled = false;
            c_buttonXUseOnlinHelp.Enabled = false;

            WebClient _WebClient = new WebClient();

            _WebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(e_WebClient_DownloadProgressChanged);
            _WebClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(e_WebClient_DownloadFileCompleted);

            // For display language "en" this gives "ElvaNex_en.chm". Both paths are joined
            // by plain concatenation, so the URL setting needs its trailing slash and the working
            // directory its trailing separator.
            string _FileName = "ElvaNex_" + OPConfiguration.pr_DisplayLanguage + ".chm";
            Uri _Uri = new Uri("https://" + OPConfiguration.pr_URLElvaNex + "helpfiles/offline-help/" + _FileName);
            string _LocalFileName = OPConfiguration.pr_WorkingDirectory + _FileName;

            try
            {
                // The catch only covers exceptions thrown while starting the download; failures
                // during the transfer reach DownloadFileCompleted through e.Error instead.
                _WebClient.DownloadFileAsync(_Uri, _LocalFileName);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(OP_Data.GetText("HelpDownload", "DownloadError"), OP_Data.GetText("Error", "Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); // [PNR] DATA
                this.Close();
            }
        }

        private void e_WebClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download closes the form without raising DownloadDone, and
            // leaves no partial file that the next help call would take for the help.
            if (e.Error != null || e.Cancelled)
            {
                // Rebuilds the same path as the click handler by the same concatenation, so the
                // two must change together.
                System.IO.File.Delete(OPConfiguration.pr_WorkingDirectory + "ElvaNex_" + OPConfiguration.pr_DisplayLanguage + ".chm");
                System.Windows.Forms.MessageBox.Show(OP_Data.GetText("HelpDownload", "DownloadError"), OP_Data.GetText("Error", "Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); // [PNR] DATA
                this.Close();
                return;
            }

            if (this.DownloadDone != null)
            {
                this.DownloadDone();
            }
            this.Close();
        }

        private void e_WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage is an int, so a value of 42 shows as "42%".
            c_labelXPercentage.Text = Convert.ToString(e.ProgressPercentage) + "%";
        }

        private void e_buttonXUseOnlinHelp_Click(object sender, EventArgs e)
        {
            // Convert.ToString(true) stores the setting as the string "True".
            ValsaRix.ValsaRix.SetUserSetting("System", "UseOnlineHelp", Convert.ToString(true)); // [PNR] HRCODE

            if (this.OnlineHelpChosen != null)
            {
                this.OnlineHelpChosen();
            }

            this.Close();
        }
    }
}
