/*
 * Raises RetardEnded once after a delay. The constructor starts a WinForms timer with the given
 * interval in milliseconds, and its first tick raises the event and disposes the timer, so no
 * further ticks follow.
 */
using System;
using System.Windows.Forms;

namespace ValsaRix
{
    public class OPRetard
    {
        Timer c_Timer;
        public OPRetard(int p_RetardingTime)
        {
            c_Timer = new Timer();
            c_Timer.Tick += new EventHandler(e_Timer_Tick);
            c_Timer.Interval = p_RetardingTime;
            c_Timer.Start();
        }

        private void e_Timer_Tick(object sender, EventArgs e)
        {
            RetardEnded();
            c_Timer.Dispose();
        }
        public event delegateRetardEnded RetardEnded;
        public delegate void delegateRetardEnded();
    }
}
