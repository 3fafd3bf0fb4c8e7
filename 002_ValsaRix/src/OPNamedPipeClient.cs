/*
 * Runs a client for a local named pipe whose name is built per user, passing text messages in both
 * directions. The constructor creates the pipe and its reader and writer on a worker, then starts
 * a one-second timer that keeps trying to connect whenever the pipe is not connected. When
 * creation completes, a listening worker reads characters, splits them into messages at form-feed
 * (char 12) delimiters and reports each one, and MessageReceived is raised from that report.
 * m_SendMessage hands each message to a worker of its own, which waits for a connection before
 * writing. The pipe, reader and writer fields are shared by all these threads and are replaced
 * when the listener recreates the pipe.
 */
using System;
using System.ComponentModel;
using System.IO.Pipes;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ValsaRix
{
    class OPNamedPipeClient
    {
        /// <summary>
        /// Also the writer's buffer size in m_Start. The listener allocates an array of this size
        /// but asks for one character per read.
        /// </summary>
        private const int BUFFER_SIZE = 1024;

        public delegate void delegateConnected();
        public delegate void delegateMessageReceived(String p_Message);

        public event OPNamedPipeClient.delegateConnected Connected;
        public event OPNamedPipeClient.delegateMessageReceived MessageReceived;

        /// <summary>
        /// A Windows Forms timer, so each tick, and the connect attempt made in it, runs on the
        /// thread that pumps messages.
        /// </summary>
        private System.Windows.Forms.Timer g_Timer = new System.Windows.Forms.Timer();

        private NamedPipeClientStream g_PipeClient;

        /// <summary>
        /// Started only once pipe creation has finished, so its loop never sees a null
        /// g_PipeClient.
        /// </summary>
        private System.ComponentModel.BackgroundWorker g_BackGroundWorkerListen = new BackgroundWorker();

        // Pipe name
        private string g_PipeName = "ElvaNexPipe" + OPConfiguration.pr_UserName;

        private StreamReader g_StreamReader;
        private StreamWriter g_StreamWriter;

        /// <summary>
        /// True only while a pipe object exists and reports a live connection.
        /// </summary>
        public Boolean pr_Connected 
        {
            get { 
                return (g_PipeClient != null && g_PipeClient.IsConnected); 
            }
        }

        public OPNamedPipeClient()
        {
            // Pipe creation runs off the calling thread; m_PipeServerStarted continues the setup
            // once it is done.
            BackgroundWorker p_Worker = new BackgroundWorker();
            p_Worker.DoWork += m_Start;
            p_Worker.RunWorkerCompleted += m_PipeServerStarted;
            p_Worker.RunWorkerAsync();

            // A tick every 1000 ms retries the connection for as long as the pipe is unconnected.
            g_Timer.Interval = 1000;
            g_Timer.Tick += new EventHandler(e_Timer_Tick);
            g_Timer.Start();
        }

        /// <summary>
        /// Destructor to close the pipe
        /// </summary>
        ~OPNamedPipeClient()
        {
            Dispose();
        }

        /// <summary>
        /// Runs when the creating worker completes, so Connected fires here as soon as the pipe
        /// exists, before any connection is made.
        /// </summary>
        private void m_PipeServerStarted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Connected != null)
                Connected();

            // Progress reporting is enabled because ReportProgress is how the listener passes each
            // message to e_MessageFromServer.
            g_BackGroundWorkerListen.WorkerReportsProgress = true;
            g_BackGroundWorkerListen.WorkerSupportsCancellation = true;
            g_BackGroundWorkerListen.DoWork += new DoWorkEventHandler(m_Listen);
            g_BackGroundWorkerListen.ProgressChanged += new ProgressChangedEventHandler(e_MessageFromServer);
            g_BackGroundWorkerListen.RunWorkerAsync();
        }

        /// <summary>
        /// Never returns: each pass reads at most one character while connected, or sleeps for a
        /// second while not. Text accumulates in l_Line across passes until a delimiter arrives.
        /// </summary>
        private void m_Listen(object sender, DoWorkEventArgs e)
        {
            var l_Worker = (BackgroundWorker)sender;

            UTF8Encoding l_Encoding = new UTF8Encoding();
            String l_Line = "";
            while (true)
            {
                if (g_PipeClient.IsConnected)
                {
                    int l_Count = 0;

                    try
                    {
                        // Synchronous read. 
                        Char[] l_Chars = new Char[BUFFER_SIZE];
                        // One character at a time: asked for more than it holds, Mono's StreamReader waits for new
                        // data even while the end of a message is still in its buffer.
                        l_Count = g_StreamReader.Read(l_Chars, 0, 1);
                        // The characters read go through UTF-8 and back before being appended to
                        // the pending text.
                        Byte[] l_Bytes = l_Encoding.GetBytes(l_Chars, 0, l_Count);
                        l_Line += l_Encoding.GetString(l_Bytes);
                    }
                    catch
                    {
                    }
                    // Nothing read (or a failed read) means ElvaNex has gone: a new pipe is made,
                    // which the timer connects again.
                    if (l_Count == 0)
                    {
                        g_PipeClient.Dispose();
                        m_Start(null, null);
                    }

                    // Example: pending "A;1\fB;2\f" gives "A;1" with "B;2\f" left over, then
                    // "B;2", after which l_Line is empty and the inner loop stops. A trailing part
                    // with no delimiter stays pending for later reads.
                    if (l_Line.IndexOf((char)12) >= 0)
                    {
                        Boolean l_DoContinue = true;
                        String l_Temp = l_Line;
                        while (l_Line != null && l_Line != String.Empty && l_DoContinue != false)
                        {
                            // Each round takes the next message from what is still pending.
                            l_Temp = l_Line;
                            int l_Del = l_Temp.IndexOf((char)12);

                            if (l_Del < 0)
                                l_DoContinue = false;
                            else
                            {
                                l_Line = l_Temp.Substring(l_Del + 1);
                                // A message must have a semicolon within its first 51 characters.
                                // Otherwise it is logged, and everything still pending is
                                // discarded along with it.
                                if (l_Temp.IndexOf(";") < 0 || l_Temp.IndexOf(";") > 50)
                                {
                                    ValsaRix.m_CreateLogFile("CorruptReceivedFromOP", l_Temp);
                                    l_Line = String.Empty;
                                    break;
                                }

                                // Code 65279 is the Unicode byte-order mark.
                                if (Convert.ToChar(l_Temp.Substring(0, 1)) == 65279)          // Handle "UTF byte-order-mark" -> remove in front of a received string
                                    l_Temp = l_Temp.Substring(1);

                                l_Temp = l_Temp.Substring(0, l_Del);
                                ValsaRix.m_CreateLogFile("ReceivedFromOP", l_Temp);
                                l_Worker.ReportProgress(0, l_Temp);
                            }
                        }
                    }
                }
                else
                {
                    // Check every second if pipe has disconnected
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// A null pipe is skipped here, because m_Start has not produced one yet.
        /// </summary>
        private void e_Timer_Tick(object sender, EventArgs e)
        {
            if (g_PipeClient != null && g_PipeClient.IsConnected == false)
                m_Connect();
        }

        /// <summary>
        /// Runs through the context captured when the listening worker was started, not on the
        /// thread that read the text.
        /// </summary>
        private void e_MessageFromServer(object sender, ProgressChangedEventArgs e)
        {
            var l_message = (String)e.UserState;

            MessageReceived(l_message);
        }

        /// <summary>
        /// Also called from the listener after a lost connection. It replaces all three shared
        /// fields, so senders and the timer pick up the new pipe.
        /// </summary>
        private void m_Start(object p_Worker, DoWorkEventArgs e)
        {
            // "." is the local machine. The asynchronous option allows reads and writes to overlap
            // on one handle.
            g_PipeClient = new NamedPipeClientStream(".", g_PipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            g_StreamReader = new StreamReader(g_PipeClient);
            g_StreamWriter = new StreamWriter(g_PipeClient, System.Text.Encoding.UTF8, BUFFER_SIZE);
        }

        private void m_Connect()
        {
            try
            {
                // Waits at most 10 ms. A timeout or any other failure is swallowed, and the next
                // tick tries again.
                g_PipeClient.Connect(10);

                if (Connected != null)
                    Connected();
            }
            catch (TimeoutException)
            {
                // do nothing
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns at once. The message is logged before it is sent, even if the pipe is not
        /// connected yet.
        /// </summary>
        public void m_SendMessage(String p_Message)
        {
            ValsaRix.m_CreateLogFile("SentToOP", p_Message);

            BackgroundWorker l_BackGroundSender = new BackgroundWorker();
            l_BackGroundSender.DoWork += e_BackGroundSender_DoWork;
            l_BackGroundSender.RunWorkerAsync(p_Message);
        }

        private void e_BackGroundSender_DoWork(object sender, DoWorkEventArgs e)
        {
            // Polls once a second, so a message may wait indefinitely until a connection exists.
            while (g_PipeClient == null || g_PipeClient.IsConnected == false)
            {
                System.Threading.Thread.Sleep(1000);
            }

            while (g_StreamWriter == null)
            {
                Thread.Sleep(10);
            }

            if (g_PipeClient.IsConnected)
            {
                // One message at a time: senders run on workers of their own and share the writer.
                lock (g_StreamWriter)
                {
                    g_StreamWriter.Write((String)e.Argument);
                    g_StreamWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Methode clears the used ressources.
        /// </summary>
        public void Dispose()
        {
            // The listener's loop does not check for cancellation, so this only sets the request
            // flag.
            if (g_BackGroundWorkerListen != null)
                g_BackGroundWorkerListen.CancelAsync();

            if (g_StreamReader != null)
                g_StreamReader.Dispose();

            if (g_PipeClient != null)
                g_PipeClient.Dispose();
        }  
   }
}
