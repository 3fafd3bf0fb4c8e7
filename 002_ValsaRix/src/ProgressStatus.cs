/*
 * Runs a progress window on a BackgroundWorker thread that the constructor starts immediately.
 * That thread copies the stored settings into a FormProgressStatus, shows it, and pumps its
 * messages until the window is disposed. For the Standard type the window gets a GetProperties
 * callback that reports the current value and texts, which callers change through the pr_ setters.
 * Dispose requests cancellation, and ClosingCheck then reports true to the window, so the usual
 * order is construct, update values, then call Dispose.
 */
using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.DotNetBar;

namespace ValsaRix
{
    public class ProgressStatus
    {
        /// <summary>
        /// One worker per instance; it owns the thread on which the window is created and shown.
        /// </summary>
        BackgroundWorker g_BackgroundWorker = new BackgroundWorker();
        private FormProgressStatus c_FormProgressStatus;

        private eProgressItemType g_ProgressType;
        private string g_Formtext;
        private string g_Header;
        private int g_Maximum;
        private string g_Unit;
        private bool g_ShowPercentage;
        private bool g_ShowProgressAsText;
        /// <summary>
        /// Starts at 0 and is reported only through e_FormProgressStatus_GetValue, so for
        /// non-Standard types later changes never reach the window from here.
        /// </summary>
        private int g_Value;

        public string pr_Formtext
        {
            set
            {
                g_Formtext = value;
            }
        }

        public string pr_Header
        {
            set
            {
                g_Header = value;
            }
        }

        public eProgressItemType pr_ProgressType
        {
            get
            {
                return g_ProgressType;
            }
            set
            {
                g_ProgressType = value;
            }
        }

        public int pr_Maximum
        {
            get
            {
                return g_Maximum;
            }
            set
            {
                g_Maximum = value;
            }
        }

        public int pr_Value
        {
            get
            {
                return g_Value;
            }
            set
            {
                g_Value = value;
            }
        }

        public string pr_Unit
        {
            get
            {
                return g_Unit;
            }
            set
            {
                g_Unit = value;
            }
        }

        /// <summary>
        /// The worker starts before this returns, so later property changes reach the window only
        /// through the GetProperties callback.
        /// </summary>
        public ProgressStatus(eProgressItemType p_ProcessType, string p_FormText, string p_Header, int p_Maximum, string p_Unit, bool p_ShowPercentage, bool p_ShowProgressAsText)
        {
            g_ProgressType = p_ProcessType;
            g_Formtext = p_FormText;
            g_Header = p_Header;
            g_Maximum = p_Maximum;
            g_Unit = p_Unit;
            g_ShowPercentage = p_ShowPercentage;
            g_ShowProgressAsText = p_ShowProgressAsText;

            g_Value = 0;
            m_InitializeBackgroundWorker();
        }



        //Progressbarstatus:

        private void m_InitializeBackgroundWorker()
        {
            g_BackgroundWorker.DoWork += new DoWorkEventHandler(e_BackgroundWorker_DoWork);
            g_BackgroundWorker.WorkerSupportsCancellation = true;
            g_BackgroundWorker.RunWorkerAsync();
        }

        private void e_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            c_FormProgressStatus = new FormProgressStatus();

            c_FormProgressStatus.pr_ProgressType = g_ProgressType;
            c_FormProgressStatus.pr_Formtext = g_Formtext;
            c_FormProgressStatus.pr_Header = g_Header;
            c_FormProgressStatus.pr_Maximum = g_Maximum;
            c_FormProgressStatus.pr_Unit = g_Unit;
            c_FormProgressStatus.pr_ShowPercentage = g_ShowPercentage;
            c_FormProgressStatus.pr_ShowProgressAsText = g_ShowProgressAsText;
            c_FormProgressStatus.pr_Maximum = g_Maximum;

            c_FormProgressStatus.pr_Value = 0;

            c_FormProgressStatus.ClosingCheck += new FormProgressStatus.delegateClosingCheck(e_FormProgressStatus_ClosingCheck);
            // Only Standard progress registers the value callback; other types keep the values
            // copied above.
            if (g_ProgressType == eProgressItemType.Standard)
            {
                c_FormProgressStatus.GetProperties += new FormProgressStatus.delegateGetValue(e_FormProgressStatus_GetValue);
            }
                
            // The window's messages are handled on the worker thread until it closes, which blocks
            // DoWork; it is not modal, so a message box of the main thread stays answerable (under
            // Mono a modal window blocks the windows of every thread).
            c_FormProgressStatus.Show();
            // Keeps DoWork alive while polling every 20 ms; once the window is disposed the loop
            // ends and the worker completes.
            while (!c_FormProgressStatus.IsDisposed)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Copies the current fields into the window's ref arguments each time the window asks for
        /// them.
        /// </summary>
        private void e_FormProgressStatus_GetValue(ref int p_Value, ref string p_Formtext, ref string p_Header, ref string p_Unit)
        {
            p_Value = g_Value;
            p_Formtext = g_Formtext;
            p_Header = g_Header;
            p_Unit = g_Unit;
        }

        /// <summary>
        /// Only ever sets p_Closing to true, and only after Dispose has called CancelAsync;
        /// otherwise the window's value is left as it was.
        /// </summary>
        private void e_FormProgressStatus_ClosingCheck(ref bool p_Closing)
        {
            if (g_BackgroundWorker.CancellationPending)
            {
                p_Closing = true;
            }
        }

        /// <summary>
        /// The class does not implement IDisposable, so a using block will not call this. The
        /// method does not close the window itself; it only sets CancellationPending for
        /// ClosingCheck to report.
        /// </summary>
        public void Dispose()
        {
            g_BackgroundWorker.CancelAsync();
        }

    }
}
