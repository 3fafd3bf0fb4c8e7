/*
 * Keeps one named pipe server waiting for a connection, plus a numbered table of connected
 * servers, and forwards every server's incoming messages through one static event. m_Start must be
 * called first; it creates server 1. Each time the waiting server connects, it is stored under its
 * number and a new waiting server with the next number is created. Broken pipes are disposed and
 * removed from the table, and outgoing messages go either to one server by number or to all
 * connected ones.
 */
using ValsaRix;
using System.Collections.Generic;

namespace ValsaRix
{
    public class OPStaticPipeServer
    {
        #region private members

        /// <summary>
        /// The server currently waiting for a client; it is not in glst_PipeStreams until it
        /// connects.
        /// </summary>
        private static OPNamedPipeServer g_UnConnectedPipeStream;
        private static Dictionary<int, OPNamedPipeServer> glst_PipeStreams;
        /// <summary>
        /// Starts at 0 and is incremented before each use, so server numbers begin at 1 and are
        /// never reused.
        /// </summary>
        private static int g_LastServerNumber;

        #endregion
        #region public events
        public delegate void delegateMessageReceiced(string p_Message);
        public static event delegateMessageReceiced MessageReceived;
        #endregion

        #region public methods
        #region static constructor
        static OPStaticPipeServer()
        {
            glst_PipeStreams = new Dictionary<int, OPNamedPipeServer>();
        }
        #endregion
        public static void m_Start()
        {
            m_StartNewServer();
        }

        public static void m_SendMessage(string p_Message)
        {
            // Only connected servers receive the message; the waiting server is not in this table.
            foreach (OPNamedPipeServer l_PipeStream in glst_PipeStreams.Values)
            {
                l_PipeStream.m_SendMessage(p_Message);
            }
        }

        public static void m_SendMessage(int p_ServerNumber, string p_Message)
        {
            // An unknown or already removed number is silently ignored.
            if (glst_PipeStreams.ContainsKey(p_ServerNumber))
            {
                glst_PipeStreams[p_ServerNumber].m_SendMessage(p_Message);
            }
        }
        #endregion
        #region private methods
        private static void m_StartNewServer()
        {
            g_LastServerNumber++;
            g_UnConnectedPipeStream = new OPNamedPipeServer(g_LastServerNumber);
            g_UnConnectedPipeStream.Connected += new OPNamedPipeServer.delegateConnected(e_UnConnectedPipeStream_Connected);
            g_UnConnectedPipeStream.PipeBroken += new OPNamedPipeServer.delegatePipeBroken(e_UnConnectedPipeStream_PipeBroken);
            g_UnConnectedPipeStream.MessageReceived += new OPNamedPipeServer.delegateMessageReceived(e_UnConnectedPipeStream_MessageReceived);
        }

        private static void e_UnConnectedPipeStream_MessageReceived(string p_Message)
        {
            if (MessageReceived != null)
            {
                MessageReceived(p_Message);
            }
        }
        private static void e_UnConnectedPipeStream_PipeBroken(int p_ServerNumber)
        {
            glst_PipeStreams[p_ServerNumber].Dispose();
            glst_PipeStreams.Remove(p_ServerNumber);
        }

        private static void e_UnConnectedPipeStream_Connected(int p_ServerNumber)
        {
            // The waiting server is stored under the reported number and then replaced by a fresh
            // waiting server, so one server is always listening for the next client.
            glst_PipeStreams.Add(p_ServerNumber, g_UnConnectedPipeStream);
            m_StartNewServer();
        }
        #endregion
    }
}
