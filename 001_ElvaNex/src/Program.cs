using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaNex
{
    /// <summary>
    /// Entry point. The splash screen stays up while OP_ApplicationContext opens the databases and
    /// builds FormMain; FormMain closes it when it is first shown (e_FormMain_Shown).
    /// </summary>
    static class Program
    {
        // Created here (no window yet), so that FormMain's Shown handler finds it also when FormMain
        // is built without Main.
        public static Form SplashScreen = new Form();

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashScreen.FormBorderStyle = FormBorderStyle.None;
            SplashScreen.StartPosition = FormStartPosition.CenterScreen;
            SplashScreen.ShowInTaskbar = false;
            SplashScreen.Size = new Size(360, 120);
            Label l_Label = new Label();
            l_Label.Dock = DockStyle.Fill;
            l_Label.TextAlign = ContentAlignment.MiddleCenter;
            l_Label.Text = Application.ProductName + " " + Application.ProductVersion;
            SplashScreen.Controls.Add(l_Label);
            SplashScreen.Show();
            SplashScreen.Refresh();

            // The context does the whole start-up in its constructor; the program ends through
            // FormMain (m_Exit) or Application.Restart.
            Application.Run(new OP_ApplicationContext(args));
        }
    }
}
