using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValsaRix
{
	/// <summary>
	/// Non-modal warning, for example "link already exists": a small window in the lower right
	/// corner of the screen that stays on top and closes itself after a few seconds or on a click.
	/// </summary>
	public class OPAlert : Form
	{
		private const int C_ShowTime = 5000;
		private Timer c_Timer = new Timer();

		private OPAlert(string p_Caption, string p_Text)
		{
			Label l_Label = new Label();
			l_Label.Dock = DockStyle.Fill;
			l_Label.Padding = new Padding(8);
			l_Label.Text = p_Text;
			l_Label.Click += new EventHandler(this.e_Close);
			this.Controls.Add(l_Label);
			this.Text = p_Caption;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			this.Size = new Size(300, 120);
			Rectangle l_Area = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point(l_Area.Right - this.Width, l_Area.Bottom - this.Height);
			c_Timer.Interval = C_ShowTime;
			c_Timer.Tick += new EventHandler(this.e_Close);
			c_Timer.Start();
		}

		public static void Show(string p_Caption, string p_Text)
		{
			new OPAlert(p_Caption, p_Text).Show();
		}

		private void e_Close(object sender, EventArgs e)
		{
			c_Timer.Dispose();
			this.Close();
		}
	}
}
