using System;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;

namespace ValsaRix {
  class OPNamedPipeServer {
    public delegate void delegateConnected (int p_PipeNumber);
    public delegate void delegateMessageReceived (string p_Message);
    public delegate void delegatePipeBroken (int p_PipeNumber);

    #region Private Members
    private const int BUFFER_SIZE = 1024;
    private NamedPipeServerStream g_PipeServer;
    private BackgroundWorker g_BackGroundReader = new BackgroundWorker();
    private StreamReader g_StreamReader;
    private StreamWriter g_StreamWriter;
    private string g_PipeName = "ElvaNexPipe" + OPConfiguration.pr_UserName;
    private int g_PipeNumber;
    #endregion Private Members

    #region Public Events
    public event delegateConnected Connected;
    public event delegateMessageReceived MessageReceived;
    public event delegatePipeBroken PipeBroken;
    #endregion Public Events

    #region Konstruktor/Destruktor
    /// <summary>
    /// Returns at once. The wait for a client runs on a background worker.
    /// </summary>
    public OPNamedPipeServer (int p_PipeNumber) {
      g_PipeNumber = p_PipeNumber;
      BackgroundWorker Worker = new BackgroundWorker();
      Worker.DoWork += m_Start;
      Worker.RunWorkerCompleted += m_PipeServerStarted;

      Worker.RunWorkerAsync();
    }

    ~OPNamedPipeServer () {
      Dispose();
    }
    #endregion Konstruktor/Destruktor

    #region Callbacks
    /// <summary>
    /// Runs after m_Start returns. A start that failed (its exception was swallowed, so no writer
    /// was made) raises nothing. The reader is started only here, after the wait for a client.
    /// </summary>
    private void m_PipeServerStarted (object sender, RunWorkerCompletedEventArgs e) {
      if (g_StreamWriter == null) {
        return;
      }
      if (this.Connected != null) {
        Connected(g_PipeNumber);
      }
      g_BackGroundReader.WorkerReportsProgress = true;
      g_BackGroundReader.WorkerSupportsCancellation = true;
      g_BackGroundReader.DoWork += m_Listen;
      g_BackGroundReader.ProgressChanged += e_MessageFromServer;
      g_BackGroundReader.RunWorkerCompleted += e_BackGroundWorkerReader_RunWorkerCompleted;
      g_BackGroundReader.RunWorkerAsync();
    }

    /// <summary>
    /// The reader loop ends once the pipe is no longer connected, so this reports the disconnect.
    /// </summary>
    private void e_BackGroundWorkerReader_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e) {
      if (this.PipeBroken != null) {
        PipeBroken(g_PipeNumber);
      }
    }

    private void m_Start (object p_Worker, DoWorkEventArgs e) {
      try {
        g_PipeServer = new NamedPipeServerStream(g_PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, BUFFER_SIZE, 0);
        g_PipeServer.WaitForConnection();

        g_StreamReader = new StreamReader(g_PipeServer);
        g_StreamWriter = new StreamWriter(g_PipeServer, Encoding.UTF8, BUFFER_SIZE);
        // Each Write reaches the pipe without an explicit flush.
        g_StreamWriter.AutoFlush = true;
      }
      catch {
      }
    }

    private void m_Listen (object sender, DoWorkEventArgs e) { 
      BackgroundWorker t_Aktion = (BackgroundWorker)sender;
      UTF8Encoding t_Encoding = new UTF8Encoding();
      string t_Pending = "";
      while (g_PipeServer.IsConnected) {
        int t_CharsRead = 0;
        bool t_MoreMessages = false;
        try {
          char[] t_Buffer = new char[BUFFER_SIZE];
          // One character at a time: asked for more than it holds, Mono's StreamReader waits for new data even
          // while the end of a message is still in its buffer.
          t_CharsRead = g_StreamReader.Read(t_Buffer, 0, 1);
          byte[] t_Bytes = t_Encoding.GetBytes(t_Buffer, 0, t_CharsRead);
          t_Pending = t_Pending + t_Encoding.GetString(t_Bytes);
        }
        catch {
        }
        // Nothing read (or a failed read) means the client has gone: the loop ends and PipeBroken follows.
        if (t_CharsRead == 0) {
          break;
        }
             
        // Messages end with a form feed. Text after the last separator stays in t_Pending and is
        // completed by later reads, so a message may span several reads.
        if (t_Pending.IndexOf("\f") < 0) {
          t_MoreMessages = false;
        }
        else {
          t_MoreMessages = true;
          while ((t_Pending != null) && (t_Pending != String.Empty) && (t_MoreMessages != false)) {
            String ReceivedString = t_Pending;
            int Seperator = ReceivedString.IndexOf("\f");
            if (Seperator >= 0) {
              t_Pending = ReceivedString.Substring(Seperator + 1);
              ReceivedString = ReceivedString.Substring(0, Seperator);
              // A message counts as valid only if a ';' occurs at index 0 to 50. For example,
              // "A;B" passes, while text with no ';' is logged as corrupt and not passed on.
              if (ReceivedString.IndexOf(";") < 0 || (ReceivedString.IndexOf(";") > 50)) {
                ValsaRix.m_CreateLogFile("CorruptReceivedFromOffice", ReceivedString);
              }
              else {
                ValsaRix.m_CreateLogFile("ReceivedFromOffice", ReceivedString);
                // ProgressChanged runs on the context captured when the reader worker was started,
                // so MessageReceived is raised there and not on the pipe thread.
                t_Aktion.ReportProgress(0, ReceivedString);
              }
            }
            else {
              t_MoreMessages = false;
            }
          }
        }
      }
    }
    #endregion Callbacks

    #region Externe Methoden
    public void m_SendMessage (string p_Message) {
      #region Debug
      ValsaRix.m_CreateLogFile("SentToOffice", p_Message);
      #endregion
      BackgroundWorker Worker = new BackgroundWorker();
      Worker.DoWork += e_BackGroundSender_DoWork;
      Worker.RunWorkerAsync(p_Message);
    }

    private void e_BackGroundSender_DoWork (object sender, DoWorkEventArgs e) {
      while (!g_PipeServer.IsConnected) {
        try {
          g_PipeServer.WaitForConnection();
        }
        catch {
          // A broken or closed pipe takes no new connection: its client has gone, and the message with it.
          return;
        }
      }
      // Ich muss jetzt was an die Clients senden
      bool t_SentDone = false;
      // Retries every 100 ms until the write succeeds. If the client disconnects first, the
      // message is not sent.
      while ((g_PipeServer.IsConnected) && (!t_SentDone)) {
        try {
          string t_Massage = (string)e.Argument;
          int l = t_Massage.Length;
          // One message at a time: senders run on workers of their own and share the writer.
          lock (g_StreamWriter) {
            g_StreamWriter.Write((string)e.Argument);
            g_StreamWriter.Flush();
          }
          t_SentDone = true;
        }
        catch {
          System.Threading.Thread.Sleep(100);
        }
      }
    }

    private void e_MessageFromServer (object sender, ProgressChangedEventArgs e) {
      string t_Message = (string)e.UserState;
      // Wenn ich eine Nachricht empfange, dann setze ich das PLugin-Event ab
      MessageReceived(t_Message);
    }

    public void Dispose () {
      // WorkerReportsProgress is set only in m_PipeServerStarted, so it marks that the reader
      // worker has been started.
      if (g_BackGroundReader.WorkerReportsProgress) {
        g_BackGroundReader.CancelAsync();
      }
      if (g_StreamReader != null) { 
        g_StreamReader.Dispose();
      }
      if (g_PipeServer != null) {
        g_PipeServer.Dispose();
      }
    }
    #endregion Externe Methoden
  }
}
