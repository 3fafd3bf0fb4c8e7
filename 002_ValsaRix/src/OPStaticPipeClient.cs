/*
 * Static front for one shared named-pipe client: m_Start forwards the client's incoming messages
 * to the static MessageReceived event, and m_SendMessage passes text to the client, by default
 * only when it reports a connection.
 */
using System;
using System.Windows.Forms;

namespace ValsaRix
{
    public class OPStaticPipeClient
    {


        private static OPNamedPipeClient g_NamedPipeClient = new OPNamedPipeClient();

        public delegate void delegateMessageReceived(string p_Message);
        public static event delegateMessageReceived MessageReceived;


        public static void m_Start()
        {
            try
            {
                // Each call adds another handler, so calling m_Start twice raises every message
                // twice; any exception during subscription is swallowed.
                g_NamedPipeClient.MessageReceived +=new OPNamedPipeClient.delegateMessageReceived(e_NamedPipeClient_MessageReceived);
            }
            catch (Exception)
            { }
        }

        public static void m_SendMessage(string p_Message)
        {
            m_SendMessage(p_Message, true);
        }

        public static void m_SendMessage(string p_Message, bool p_ConnectionCheck)
        {
            // With p_ConnectionCheck false a disconnected client is still handed the message; with
            // it true the user sees a warning and nothing is sent.
            if (g_NamedPipeClient.pr_Connected == false)
            {
                if (p_ConnectionCheck)
                {
                    MessageBox.Show("No Connection to ElvaNex available! Start ElvaNex if it's not done.",
                                "Can't do this request!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            g_NamedPipeClient.m_SendMessage(p_Message);
        }

        private static void e_NamedPipeClient_MessageReceived(string p_Message)
        {
            // Messages arriving while no handler is attached are dropped.
            if (MessageReceived != null)
                MessageReceived(p_Message);
        }

    }
}
