using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ValsaRix
{
	/// <summary>
	/// Sizing handles of the OPControl selected in the issue type designer: three small squares at
	/// the right edge, the bottom edge and the lower right corner of OPControl.OPControlPanel.
	/// Dragging one sizes the panel; on release the new Width and Height are written into
	/// _strIssueTypeControl and eventResized is raised. A control that is not sizeable gets none.
	/// </summary>
	public class Resize
	{
		private const int C_HandleSize = 7;

		public IssueTypeControls _strIssueTypeControl;
		public event OPControl.Resized eventResized;

		private PanelEx g_Container;
		private Panel[] g_Handles = new Panel[3];					// right, bottom, corner
		private Point g_StartPoint;
		private Size g_StartSize;

		public Resize(PanelEx p_Container, OPControl p_Owner, IssueTypeControls p_IssueTypeControl)
		{
			g_Container = p_Container;
			_strIssueTypeControl = p_IssueTypeControl;
			if (p_Owner._SizeAble == enumSizeAble.NotSizeAble)
				return;
			Cursor[] l_Cursors = { Cursors.SizeWE, Cursors.SizeNS, Cursors.SizeNWSE };
			for (int i = 0; i < g_Handles.Length; i++)
			{
				g_Handles[i] = new Panel();
				g_Handles[i].Size = new Size(C_HandleSize, C_HandleSize);
				g_Handles[i].BackColor = Color.Black;
				g_Handles[i].Cursor = l_Cursors[i];
				g_Handles[i].Tag = i;
				g_Handles[i].MouseDown += new MouseEventHandler(this.e_Handle_MouseDown);
				g_Handles[i].MouseMove += new MouseEventHandler(this.e_Handle_MouseMove);
				g_Handles[i].MouseUp += new MouseEventHandler(this.e_Handle_MouseUp);
				g_Container.Controls.Add(g_Handles[i]);
			}
			ReplaceButtons();
		}

		public void ReplaceButtons(IssueTypeControls p_IssueTypeControl)
		{
			_strIssueTypeControl = p_IssueTypeControl;
			ReplaceButtons();
		}

		/// <summary>
		/// Puts the handles onto the current bounds of OPControl.OPControlPanel.
		/// </summary>
		public void ReplaceButtons()
		{
			Rectangle l_Bounds = OPControl.OPControlPanel.Bounds;
			Point[] l_Centers = { new Point(l_Bounds.Right, l_Bounds.Top + l_Bounds.Height / 2),
				new Point(l_Bounds.Left + l_Bounds.Width / 2, l_Bounds.Bottom), new Point(l_Bounds.Right, l_Bounds.Bottom) };
			for (int i = 0; i < g_Handles.Length; i++)
			{
				if (g_Handles[i] == null)
					continue;
				g_Handles[i].Location = new Point(l_Centers[i].X - C_HandleSize / 2, l_Centers[i].Y - C_HandleSize / 2);
				g_Handles[i].BringToFront();
			}
		}

		/// <summary>
		/// Removes the handles from the container.
		/// </summary>
		public void Finish()
		{
			for (int i = 0; i < g_Handles.Length; i++)
			{
				if (g_Handles[i] == null)
					continue;
				g_Container.Controls.Remove(g_Handles[i]);
				g_Handles[i].Dispose();
				g_Handles[i] = null;
			}
		}

		private void e_Handle_MouseDown(object sender, MouseEventArgs e)
		{
			g_StartPoint = Control.MousePosition;
			g_StartSize = OPControl.OPControlPanel.Size;
		}

		private void e_Handle_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			int l_Handle = (int)((Control)sender).Tag;
			Size l_NewSize = g_StartSize;
			// The right handle changes the width only, the bottom handle the height only.
			if (l_Handle != 1)
				l_NewSize.Width = Math.Max(C_HandleSize, g_StartSize.Width + Control.MousePosition.X - g_StartPoint.X);
			if (l_Handle != 0)
				l_NewSize.Height = Math.Max(C_HandleSize, g_StartSize.Height + Control.MousePosition.Y - g_StartPoint.Y);
			OPControl.OPControlPanel.Size = l_NewSize;
			ReplaceButtons();
		}

		private void e_Handle_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || OPControl.OPControlPanel.Size == g_StartSize)
				return;
			_strIssueTypeControl.Width = OPControl.OPControlPanel.Width;
			_strIssueTypeControl.Height = OPControl.OPControlPanel.Height;
			if (eventResized != null)
				eventResized(_strIssueTypeControl);
		}
	}
}
