/*
 * Static helpers shared by a WinForms front end for issues and their links. m_InitImages must run
 * first: it replaces the four empty image lists, which every icon lookup here reads by key. Issue
 * links become list-view rows. m_MakeListViewItemFromIssueLink asks the text, image-key and
 * tooltip helpers for each column, and m_FindListViewItem and m_UpdateLinkListView find rows again
 * by the name "Link"+ID. Link opening either starts a link through the shell or batches it into
 * one "OpenItems" message. Settings read and written through OP_Data also store form placement,
 * and the rest converts objects to delimited strings or XML and builds file names and cached file
 * icons.
 */
using DevComponents.DotNetBar;
using Microsoft.Win32;
using OPControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ValsaRix
{
	public class ValsaRix
	{
		public const string constOFFICE_PANORAMA_ID = "ElvaNexID";
		public const string constLINKED_PROPERTY = "OPLink";
		public const string constPIPE_NAME = "ElvaNexPipe";
		public const int constBUFFER_SIZE = 1024;
		public const int constMAX_PATH_LENGTH = 259;

		/// <summary>
		/// These lists start empty; m_InitImages swaps in filled lists, and key lookups made before
		/// that find no images.
		/// </summary>
		public static System.Windows.Forms.ImageList imageList16 = new System.Windows.Forms.ImageList();
		public static System.Windows.Forms.ImageList imageList8 = new System.Windows.Forms.ImageList();
		public static System.Windows.Forms.ImageList imageList12 = new System.Windows.Forms.ImageList();
		public static System.Windows.Forms.ImageList imageList24 = new System.Windows.Forms.ImageList();

		public static UserControlOPDebug c_DebugWindow = new UserControlOPDebug();

		public const Keys constShortCutCut = Keys.Control | Keys.X;
		public const Keys constShortCutCopy = Keys.Control | Keys.C;
		public const Keys constShortCutPaste = Keys.Control | Keys.V;
		public const Keys constShortCutUndo = Keys.Control | Keys.Z;
		public const Keys constShortCutRedo = Keys.Control | Keys.Y;
		public const Keys constShortBackToCallingProgram = Keys.F6;
		public const Keys constShortCutNewFolder = Keys.Control | Keys.Shift | Keys.N;
		public const Keys constShortCutNewIssue = Keys.Control | Keys.N;
		public const Keys constShortCutDeleteIssue = Keys.Control | Keys.RButton | Keys.MButton | Keys.Back | Keys.Space;
		public const Keys constShortCutIssueArchive = Keys.F3;
		public const Keys constShortCutIssueDearchive = Keys.F3 | Keys.Control;
		public const Keys constShortCutNewTask = Keys.Control | Keys.Shift | Keys.T;
		public const Keys constShortCutNewMail = Keys.Control | Keys.Shift | Keys.M;
		public const Keys constShortCutNewAppointment = Keys.Control | Keys.Shift | Keys.A;
		public const Keys constShortCutNewContact = Keys.Control | Keys.Shift | Keys.C;
		public const Keys constShortCutNewWord = Keys.Control | Keys.Shift | Keys.W;
		public const Keys constShortCutNewExcel = Keys.Control | Keys.Shift | Keys.E;
		public const Keys constShortCutNewPowerPoint = Keys.Control | Keys.Shift | Keys.P;
		public const Keys constShortCutOpenLink = Keys.Control | Keys.LButton | Keys.MButton | Keys.Back;
		public const Keys constShortCutDeleteLink = Keys.Delete;
		public const Keys constShortCutRenameLink = Keys.F2;
		public const Keys constShortCutFinishTask = Keys.Control | Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift;

		public static Dictionary<int, IssueType> glst_IssueType;
		public static Dictionary<int, IssueTypeControls> glst_IssueTypeControls = new Dictionary<int, IssueTypeControls>();

		public const string constRegKey = @"HKEY_CURRENT_USER\Software\ElvaNex";

		/// <summary>
		/// Maps a link type to a key in imageList16; types with no case here, such as File or Note,
		/// leave the key empty and get null.
		/// </summary>
		public static Image pr_LinkTypeImage(enumLinkType p_LinkType)
		{
			string t_Key = "";
			switch (p_LinkType)
			{
				case enumLinkType.Mail:
					t_Key = "C&M011_16.bmp";
					break;
				case enumLinkType.Task:
					t_Key = "Window007_16.bmp";
					break;
				case enumLinkType.Appointment:
					t_Key = "C&M016_16.bmp";
					break;
				case enumLinkType.Contact:
					t_Key = "C&M036_16.bmp";
					break;
				case enumLinkType.Other:
					t_Key = "App037_16.bmp";
					break;
			}
			if (t_Key == "")
			{
				return null;
			}
			return imageList16.Images[t_Key];
		}

		/// <summary>
		/// Finds a popup position near the cursor, shifted 20 px up and left and clamped at 0.
		/// Example: cursor (15, 500), popup height 200, control height 600: X becomes 0; 500+200
		/// &gt; 600, so Y becomes 600-200-5 = 395, then 375.
		/// </summary>
		public static Point m_GetPopUpPoint(ButtonItem p_buttonItem, Control p_Control)
		{
			int X;
			int Y;

			Point t_Point = Cursor.Position;
			X = t_Point.X;
			if (X >= 20)
			{
				X -= 20;
			}
			else
			{
				X = 0;
			}
			Y = Cursor.Position.Y;
			// Pulls Y up so the popup's bottom stays 5 px inside the control's height; a popup
			// taller than the control drives Y negative, and the clamp below turns that into 0.
			if ((Y + p_buttonItem.PopupSize.Height) > p_Control.Height)
			{
				Y = p_Control.Height - p_buttonItem.PopupSize.Height - 5;
			}
			if (Y > 20)
			{
				Y -= 20;
			}
			else
			{
				Y = 0;
			}
			return new Point(X, Y);
		}

		public static int m_GetIssueTypeForFolder(Folder pstr_Folder)
		{
			return 22;
		}

		public static void m_CreateLogFile(string p_FileName, string p_Message)
		{
		}

		/// <summary>
		/// Ensures a trailing backslash, so "C:\Temp" becomes "C:\Temp\" and "C:\Temp\" is returned
		/// unchanged.
		/// </summary>
		public static string m_FolderString(string p_FolderName)
		{
			if (!p_FolderName.EndsWith("\\"))
			{
				p_FolderName = p_FolderName + "\\";
			}
			return p_FolderName;
		}

		/// <summary>
		/// True picks the descending sort image, false the ascending one.
		/// </summary>
		public static string m_GetSortedSignListView(bool p_Descending)
		{
			if (p_Descending)
			{
				return "Sorted Descending.bmp";
			}
			return "Sorted Ascending.bmp";
		}

		/// <summary>
		/// Only SortOrder.Ascending gets the ascending image; None and Descending both get the
		/// descending one.
		/// </summary>
		public static string m_GetSortedSignListView(SortOrder p_SortOrder)
		{
			if (p_SortOrder == SortOrder.Ascending)
			{
				return "Sorted Ascending.bmp";
			}
			return "Sorted Descending.bmp";
		}

		/// <summary>
		/// Fills the shared image lists from a new image-list control; it must run before any image
		/// key lookup.
		/// </summary>
		public static void m_InitImages()
		{
			UserControlOPImageList t_ImageListControl = new UserControlOPImageList();

			imageList16 = t_ImageListControl.m_GetImageList16();
			imageList8 = t_ImageListControl.m_GetImageList8();
			imageList12 = t_ImageListControl.m_GetImageList12();
			imageList24 = t_ImageListControl.m_GetImageList24();
		}

		/// <summary>
		/// Rebuilds the row for a link in place and returns false if no row is named "Link"+ID.
		/// Only the text, name, tag and sub-items are copied over, and layout is suspended while
		/// the row changes.
		/// </summary>
		public static bool m_UpdateLinkListView(OPListView p_ListView, IssueLink pstr_IssueLink)
		{
			ListViewItem t_FoundItem = m_FindListViewItem(pstr_IssueLink.ID, p_ListView);
			if (t_FoundItem == null)
			{
				return false;
			}
			ListViewItem t_UpdatedItem = m_MakeListViewItemFromIssueLink(p_ListView, pstr_IssueLink);

			p_ListView.SuspendLayout();

			// The new sub-items are copied from index 1 because index 0 of a ListViewItem's
			// SubItems is the item's own text, already set through Text.
			t_FoundItem.SubItems.Clear();
			t_FoundItem.Text = t_UpdatedItem.Text;
			t_FoundItem.Name = t_UpdatedItem.Name;
			t_FoundItem.Tag = t_UpdatedItem.Tag;
			for (int i = 1; i < t_UpdatedItem.SubItems.Count; i++)
			{
				t_FoundItem.SubItems.Add(t_UpdatedItem.SubItems[i]);
			}
			p_ListView.ResumeLayout();
			return true;
		}

		/// <summary>
		/// Linear scan that returns the first row whose Name is "Link" plus the ID, or null; the
		/// name format must match m_MakeListViewItemFromIssueLink.
		/// </summary>
		public static ListViewItem m_FindListViewItem(int p_IssueLinkID, ListView p_ListView)
		{
			ListViewItem t_Result = null;
			foreach (ListViewItem l_LvItem in p_ListView.Items)
			{
				if (l_LvItem.Name == "Link" + p_IssueLinkID)
				{
					t_Result = l_LvItem;
					break;
				}
			}
			return t_Result;
		}

		/// <summary>
		/// Opens a batch of links. More than 100 are refused with an error, and more than 10 need
		/// the user to confirm. Links the shell can start are opened at once. The rest are gathered
		/// by ID and sent as one "OpenItems" message with the IssueLinks table.
		/// </summary>
		public static void m_OpenLinks(List<IssueLink> plst_IssueLinksToOpen)
		{
			string t_Question;
			DialogResult t_Answer;
			Dictionary<int, IssueLink> t_IssueLinksToSend;
			enumOpenErrorHandling t_OpenErrorHandling;
			OPOutMessage t_Package;

			// The limit is checked before the warning, so 150 links get only the error and 50
			// links get the OK/Cancel question.
			if (plst_IssueLinksToOpen.Count > 100)
			{
				MessageBox.Show(OP_Data.GetText("Error", "ToMuchOpen", Convert.ToString(plst_IssueLinksToOpen.Count)), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (plst_IssueLinksToOpen.Count > 10)
			{
				t_Question = OP_Data.GetText("Warning", "ToMuchOpen", Convert.ToString(plst_IssueLinksToOpen.Count));
				t_Answer = MessageBox.Show(t_Question, OP_Data.GetText("Warning", "Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
				if (t_Answer == DialogResult.Cancel)
				{
					return;
				}
			}
			t_IssueLinksToSend = new Dictionary<int, IssueLink>();
			// A single link reports its own failure in detail; a batch uses Global, which
			// m_OpenLink switches to None after the first failure so later failures stay silent.
			if (plst_IssueLinksToOpen.Count == 1)
			{
				t_OpenErrorHandling = enumOpenErrorHandling.Detailed;
			}
			else
			{
				t_OpenErrorHandling = enumOpenErrorHandling.Global;
			}
			foreach (IssueLink t_IssueLink in plst_IssueLinksToOpen)
			{
				switch (t_IssueLink.LinkType)
				{
					// Mail links with a null or empty FolderID are started like files; mail links
					// with a folder go into the message.
					case (int)enumLinkType.Mail:
						if (t_IssueLink.FolderID == "" || t_IssueLink.FolderID == null)
						{
							ValsaRix.m_OpenLink(t_IssueLink.Link, ref t_OpenErrorHandling);
							continue;
						}
						// Dictionary.Add throws if two links in the list share an ID, so the list
						// must hold each ID once.
						t_IssueLinksToSend.Add(t_IssueLink.ID, t_IssueLink);
						continue;
					case (int)enumLinkType.File:
						{
							ValsaRix.m_OpenLink(t_IssueLink.Link, ref t_OpenErrorHandling);
							continue;
						}
					default:
						t_IssueLinksToSend.Add(t_IssueLink.ID, t_IssueLink);
						continue;
				}
			}
			// The message is built and sent only when at least one link could not be started
			// locally.
			if (t_IssueLinksToSend.Count > 0)
			{
				t_Package = new OPOutMessage("OpenItems");
				t_Package.m_AddTable<IssueLink>("IssueLinks", t_IssueLinksToSend);
				t_Package.m_SendToOffice();
			}
		}

		/// <summary>
		/// Starts the link through the shell and does nothing for an empty string. On failure,
		/// Detailed shows a message naming the link, Global shows a general message once and then
		/// sets the caller's mode to None, and None shows nothing.
		/// </summary>
		public static void m_OpenLink(string p_Link, ref enumOpenErrorHandling p_OpenErrorHandling)
		{
			if (p_Link != "")
			{
				try
				{
					System.Diagnostics.Process.Start(p_Link);
				}
				catch
				{
					switch (p_OpenErrorHandling)
					{
						case enumOpenErrorHandling.Detailed:
							MessageBox.Show(OP_Data.GetText("Error", "FileOpenDetail", p_Link), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						case enumOpenErrorHandling.Global:
							MessageBox.Show(OP_Data.GetText("Error", "FileOpenGlobal", p_Link), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							p_OpenErrorHandling = enumOpenErrorHandling.None;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Builds a row from the list view's columns. Each column's Tag must be a
		/// ColumnHeaderInfoListView, because the cast throws otherwise. The first column fills the
		/// item's own text, image key and tooltip, and every other column adds a sub-item named by
		/// its column key.
		/// </summary>
		public static ListViewItem m_MakeListViewItemFromIssueLink(OPListView p_ListView, IssueLink pstr_IssueLink)
		{
			ListViewItem t_LvItem;
			int t_Index;
			ColumnHeaderInfoListView t_ColumnInfo;
			OpListViewSubItem t_Item;

			t_LvItem = new ListViewItem();
			// This name is the key m_FindListViewItem searches for.
			t_LvItem.Name = "Link" + Convert.ToString(pstr_IssueLink.ID);
			t_LvItem.Tag = pstr_IssueLink;
			t_Index = 0;
			foreach (ColumnHeader t_ColumnHeader in p_ListView.Columns)
			{
				t_ColumnInfo = (ColumnHeaderInfoListView)t_ColumnHeader.Tag;
				if (t_Index == 0)
				{
					t_LvItem.Text = m_MakeLinkText(t_ColumnInfo.ColumnKey, pstr_IssueLink);
					t_LvItem.ImageKey = m_GetImageKey(t_ColumnInfo.ColumnKey, pstr_IssueLink);
					t_LvItem.ToolTipText = m_MakeToolTipText(t_ColumnInfo.ColumnKey, pstr_IssueLink);
				}
				else
				{
					t_Item = new OpListViewSubItem();
					t_Item.Name = t_ColumnInfo.ColumnKey;
					t_Item.Text = m_MakeLinkText(t_ColumnInfo.ColumnKey, pstr_IssueLink);
					t_Item.Image = m_MakeLinkImage(t_ColumnInfo.ColumnKey, pstr_IssueLink);
					t_Item.ToolTipText = m_MakeToolTipText(t_ColumnInfo.ColumnKey, pstr_IssueLink);
					t_LvItem.SubItems.Add(t_Item);
				}
				t_Index++;
			}
			return t_LvItem;
		}

		/// <summary>
		/// Returns a cell's display text for a column key. Icon-only columns give empty text, and
		/// any other key is read by reflection from the public IssueLink field of the same name.
		/// </summary>
		public static string m_MakeLinkText(string p_ColumnKey, IssueLink pstr_IssueLink)
		{
			string t_Value = "";

			switch (p_ColumnKey)
			{
				case "Status":
					t_Value = OP_Data.GetText("Value", "TaskStatus" + Convert.ToString(pstr_IssueLink.Status));
					break;
				// Due dates outside the years 1901 to 3999 are shown as blank.
				case "DueDate":
					if (pstr_IssueLink.DueDate.Year > 1900 && pstr_IssueLink.DueDate.Year < 4000)
					{
						t_Value = pstr_IssueLink.DueDate.ToShortDateString();
					}
					break;
				case "Duration":
					// Appointments count durations in 24-hour days and everything else in 8-hour
					// work days; see m_MakeFieldDuration.
					if (pstr_IssueLink.LinkType == (int)enumLinkType.Appointment)
					{
						t_Value = ValsaRix.m_MakeFieldDuration(pstr_IssueLink.Duration, enumDurationType.Calender);
					}
					else
					{
						t_Value = ValsaRix.m_MakeFieldDuration(pstr_IssueLink.Duration, enumDurationType.Work);
					}
					break;
				case "Size":
					t_Value = ValsaRix.m_MakeFieldSize(pstr_IssueLink.Size);
					break;
				case "Attachment":
				case "Priority":
				case "Meeting":
				case "MailDirection":
				case "Body":
					break;
				// GetField returns null when no public field has the column key's name, so a
				// column key must match an IssueLink field exactly.
				default:
					Type t_Type = pstr_IssueLink.GetType();
					FieldInfo t_FieldInfo = t_Type.GetField(p_ColumnKey);
					t_Value = Convert.ToString(t_FieldInfo.GetValue(pstr_IssueLink));
					// Date fields outside the years 1901 to 4000 are blanked, so unset default
					// dates do not show.
					if (t_FieldInfo.FieldType.Name == "DateTime")
					{
						DateTime t_Date = Convert.ToDateTime(t_FieldInfo.GetValue(pstr_IssueLink));
						if (t_Date.Year < 1901 || t_Date.Year > 4000)
						{
							t_Value = string.Empty;
						}
					}
					break;
			}
			return t_Value;
		}

		/// <summary>
		/// Gives a sub-item its image. A file link's Name column gets the file's own icon, and
		/// other columns look up m_GetImageKey's key in imageList16. A file link with no icon, and
		/// any column without a key, get null.
		/// </summary>
		public static Image m_MakeLinkImage(string p_ColumnKey, IssueLink pstr_IssueLink)
		{
			switch (p_ColumnKey)
			{
				case "Name":
					if (pstr_IssueLink.LinkType == (int)enumLinkType.File)
					{
						return m_GetBitmapFromFile(pstr_IssueLink.Link);
					}
					break;
				default:
					string t_Key = m_GetImageKey(p_ColumnKey, pstr_IssueLink);
					if (t_Key != "")
					{
						return imageList16.Images[t_Key];
					}
					break;
			}
			return null;
		}

		/// <summary>
		/// Returns an imageList16 key for icon columns, or "" for no icon.
		/// </summary>
		private static string m_GetImageKey(string p_ColumnKey, IssueLink pstr_IssueLink)
		{
			switch (p_ColumnKey)
			{
				case "Attachment":
					if (pstr_IssueLink.Attachment)
					{
						return "PaperClip_16.bmp";
					}
					break;
				// Priority 0 gets one image, priority 1 (or below) returns null, and anything
				// above 1 gets the other image.
				case "Priority":
					if (pstr_IssueLink.Priority == 0)
					{
						return "Sign014_16.bmp";
					}
					if (pstr_IssueLink.Priority <= 1)
					{
						return null;
					}
					return "CallingSign_16.bmp";
				case "Meeting":
					if (pstr_IssueLink.Meeting)
					{
						return "User001_16.bmp";
					}
					break;
				case "Body":
					if (pstr_IssueLink.Body != null && pstr_IssueLink.Body != "")
					{
						return "ShowBody_16.bmp";

					}
					break;
				case "MailDirection":
					// Any direction other than In is shown with the outgoing image.
					if (pstr_IssueLink.MailDirection == (int)enumMailDirection.In)
					{
						return "MailIn_16.bmp";
					}
					return "MailOut_16.bmp";
			}
			return "";
		}

		/// <summary>
		/// Gives a localized mail direction or the wrapped body text; other columns get an empty
		/// tooltip.
		/// </summary>
		public static string m_MakeToolTipText(string p_ColumnKey, IssueLink pstr_IssueLink)
		{
			switch (p_ColumnKey)
			{
				case "MailDirection":
					if (pstr_IssueLink.MailDirection == (int)enumMailDirection.In)
					{
						return OP_Data.GetText("General", "MailIn");
					}
					return OP_Data.GetText("General", "MailOut");
				case "Body":
					return ValsaRix.m_ProvideToolTipText(pstr_IssueLink.Body);
			}
			return "";
		}

		/// <summary>
		/// Wraps long text for a tooltip. Text of up to 150 characters, or null, is returned as it
		/// is. Longer text is split on '\n' and each paragraph is trimmed. The loop stops after a
		/// paragraph once 20 lines are counted, and the result is capped at 1500 characters plus
		/// "...".
		/// </summary>
		public static string m_ProvideToolTipText(string p_Text)
		{
			int t_SinglePosition;
			char[] t_SingleSeperatorChars;

			if (p_Text == null)
			{
				return p_Text;
			}
			if (p_Text.Length <= 150)
			{
				return p_Text;
			}

			string t_ProvidedText = "";
			int t_Lines = 0;
			string[] t_Paragraphs;
			t_Paragraphs = p_Text.Split('\n');

			foreach (String t_Par in t_Paragraphs)
			{
				string t_Paragraph = t_Par.Trim();
				while (t_Paragraph.Length > 150)
				{
					t_SingleSeperatorChars = new char[] { ' ', '-' };
					// Breaks at the last space or hyphen in the first 150 characters. Example: a
					// 300-character paragraph whose last space there is at index 140 gives a
					// 140-character line; the remainder drops its leading space, leaving 159
					// characters to wrap again.
					t_SinglePosition = t_Paragraph.Substring(0, 150).LastIndexOfAny(t_SingleSeperatorChars);
					// A break point before index 50 would leave a very short line, so the cut is
					// made hard at 150 instead.
					if (t_SinglePosition < 50)
					{
						t_SinglePosition = 150;
					}
					t_ProvidedText = t_ProvidedText + "\n" + t_Paragraph.Substring(0, t_SinglePosition);
					t_Lines++;
					t_Paragraph = t_Paragraph.Substring(t_SinglePosition);
					if (t_Paragraph.Substring(0, 1) == " ")
					{
						t_Paragraph = t_Paragraph.Substring(1);
					}
				}
				if (t_Paragraph != "")
				{
					t_ProvidedText = t_ProvidedText + "\n" + t_Paragraph;
					t_Lines++;
				}
				// The count is checked only after a whole paragraph, so the "..." marker is added
				// only if the count equals exactly 20 at that point.
				if (t_Lines == 20)
				{
					t_ProvidedText = t_ProvidedText + "\n" + "...";
					break;
				}
			}
			// Every line was added with a leading "\n", so the first character is removed here.
			if (t_ProvidedText != "")
			{
				t_ProvidedText = t_ProvidedText.Substring(1);
			}
			if (t_ProvidedText.Length > 1500)
			{
				t_ProvidedText = t_ProvidedText.Substring(0, 1500) + "...";
			}
			return t_ProvidedText;
		}

		/// <summary>
		/// Turns a duration in minutes into one unit. Work durations use 8-hour days with a 40-hour
		/// threshold, and calendar durations use 24-hour days with a 168-hour threshold. 0 gives ""
		/// and 1 gives the singular minute.
		/// </summary>
		public static string m_MakeFieldDuration(int p_Duration, enumDurationType l_DurationType)
		{
			string t_Result;

			int t_UnitTime = 24;
			int t_Nearness = t_UnitTime * 7;
			if (l_DurationType == enumDurationType.Work)
			{
				t_UnitTime = 8;
				t_Nearness = 5 * t_UnitTime;
			}
			t_Result = "";
			if (p_Duration == 0)
			{
				return t_Result;
			}
			if (p_Duration == 1)
			{
				t_Result = (Convert.ToString(p_Duration) + " " + OP_Data.GetText("Value", "UnitSingleMinute"));
				return t_Result;
			}
			// Values under 120 stay in minutes except exactly 60: 90 gives "90 minutes", while 60
			// falls through to "1 hour".
			if (p_Duration < 60 || p_Duration < 120 && p_Duration != 60)
			{
				t_Result = (Convert.ToString(p_Duration) + " " + OP_Data.GetText("Value", "UnitMinutes"));
				return t_Result;
			}

			long t_HoursOrDays = p_Duration / 60;
			if (t_HoursOrDays == 1)
			{
				t_Result = "1 " + OP_Data.GetText("Value", "UnitSingleHour");
				return t_Result;
			}
			// Hours stay hours below 8, or below the threshold unless they are a whole number of
			// days or 4 hours past one. Work: 600 min gives 10 hours, but 720 min (12 h, 12 % 8 =
			// 4) becomes days. Calendar: 36 h stays "36 hours".
			if (t_HoursOrDays < 8 || t_HoursOrDays < t_Nearness && t_HoursOrDays % t_UnitTime != 0 && t_HoursOrDays % t_UnitTime != 4)
			{
				t_Result = (Convert.ToString(t_HoursOrDays) + " " + OP_Data.GetText("Value", "UnitHours"));
				return t_Result;
			}

			// Integer division drops the remainder: work 720 min gives 12/8 = "1 day", and 45 work
			// hours give 5 days.
			t_HoursOrDays = t_HoursOrDays / t_UnitTime;
			if (t_HoursOrDays == 1)
			{
				t_Result = "1" + " " + OP_Data.GetText("Value", "UnitSingleDay");
				return t_Result;
			}
			t_Result = (Convert.ToString(t_HoursOrDays) + " " + OP_Data.GetText("Value", "UnitDays"));
			return t_Result;
		}

		/// <summary>
		/// Formats a byte count in binary steps. Under 1024 it shows plain bytes. Under 128 KiB it
		/// shows kB with one decimal, and under 1 MiB whole kB. MB follow the same split at 128
		/// MiB, and GB always get one decimal. Example: 1536 shows as 1.5 kB, and 200000 as 195 kB.
		/// </summary>
		public static string m_MakeFieldSize(Int64 p_Size)
		{
			if (p_Size < 1024)
			{
				return Convert.ToString(p_Size) + " Bytes";
			}
			if (p_Size < 128 * 1024)
			{
				return string.Format("{0:F1}", (float)p_Size / 1024) + " kB";

			}
			if (p_Size < 1024 * 1024)
			{
				return string.Format("{0:D}", p_Size / 1024) + " kB";
			}
			if (p_Size < 128 * 1024 * 1024)
			{
				return string.Format("{0:F1}", (float)p_Size / (1024 * 1024)) + " MB";
			}
			if (p_Size < 1024 * 1024 * 1024)
			{
				return Convert.ToString(p_Size / (1024 * 1024)) + " MB";
			}
			return string.Format("{0:F1}", (float)p_Size / (1024 * 1024 * 1024)) + " GB";
		}

		/// <summary>
		/// Builds an active File link for a URL dated now; the whole URL becomes Link and Folder,
		/// and Name is cut to 50 characters.
		/// </summary>
		public static IssueLink m_GetMetaDataOfUrl(string p_Url)
		{
			IssueLink t_IssueLink = new IssueLink();
			t_IssueLink.Active = true;
			t_IssueLink.LinkType = (int)enumLinkType.File;
			t_IssueLink.Date = DateTime.Now;
			t_IssueLink.Name = p_Url;
			if (t_IssueLink.Name.Length > 50)
			{
				t_IssueLink.Name = t_IssueLink.Name.Substring(0, 50);
			}
			t_IssueLink.Folder = p_Url;
			t_IssueLink.Link = p_Url;
			t_IssueLink.ShortLink = m_MakeShortLink(p_Url);
			return t_IssueLink;
		}

		/// <summary>
		/// Builds an active File link from a path, taking the date, name, folder, size and
		/// extension from FileInfo; Name is cut to 50 characters.
		/// </summary>
		public static IssueLink m_GetMetaDataOfFile(string p_FileName)
		{
			IssueLink t_IssueLink = new IssueLink();

			FileInfo t_FileInfo = new FileInfo(p_FileName);
			t_IssueLink.Active = true;
			t_IssueLink.LinkType = (int)enumLinkType.File;
			t_IssueLink.Date = t_FileInfo.LastWriteTime;
			t_IssueLink.Name = t_FileInfo.Name;
			if (t_IssueLink.Name.Length > 50)
			{
				t_IssueLink.Name = t_IssueLink.Name.Substring(0, 50);
			}
			t_IssueLink.Folder = t_FileInfo.DirectoryName;
			// FileInfo.Length throws for a missing file; the exception is swallowed, so Size keeps
			// the value it had when the link was created.
			try
			{
				t_IssueLink.Size = t_FileInfo.Length;
			}
			catch
			{
			}
			t_IssueLink.Link = p_FileName;
			t_IssueLink.ShortLink = m_MakeShortLink(p_FileName);
			t_IssueLink.Extension = t_FileInfo.Extension;
			return t_IssueLink;
		}

		/// <summary>
		/// Joins strings with ';' after turning any ';' inside an item into ',', so {"a;b", "c"}
		/// gives "a,b;c".
		/// </summary>
		public static string StringArrayToString(string[] StringArray)
		{
			string t_ResultString;
			string t_AddString;
			int t_Index;

			t_ResultString = "";
			
			int t_Length = StringArray.GetLength(0);
			foreach (string t_String in StringArray)
			{
				// A separator is added only once something has been written, so leading empty
				// items leave no trace: {"", "x"} gives "x".
				if (t_ResultString != "")
				{
					t_ResultString += ";";
				}
				t_AddString = t_String;
				while (t_AddString.IndexOf(";") >= 0)
				{
					t_Index = t_AddString.IndexOf(";");
					t_AddString = t_AddString.Substring(0, t_Index) + "," + t_AddString.Substring(t_Index + 1);
				}
				t_ResultString += t_AddString;
			}
			return t_ResultString;
		}

		/// <summary>
		/// Each get builds a new ElementStyle: a white background without borders and a 9.5 pt
		/// font; callers can change their copy without affecting others.
		/// </summary>
		public static ElementStyle elementStyleNodeMain
		{
			get
			{
				ElementStyle t_ElementStyleWindows10 = new ElementStyle();

				t_ElementStyleWindows10.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
				t_ElementStyleWindows10.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 255);
				t_ElementStyleWindows10.BackColorGradientAngle = 90;
				t_ElementStyleWindows10.BorderBottom = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderBottomWidth = 1;
				t_ElementStyleWindows10.BorderColor = System.Drawing.Color.DarkGray;
				t_ElementStyleWindows10.BorderLeft = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderLeftWidth = 1;
				t_ElementStyleWindows10.BorderRight = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderRightWidth = 1;
				t_ElementStyleWindows10.BorderTop = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderTopWidth = 1;
				t_ElementStyleWindows10.CornerDiameter = 4;
				t_ElementStyleWindows10.Description = "Blue";
				t_ElementStyleWindows10.Name = "style";
				t_ElementStyleWindows10.PaddingBottom = 1;
				t_ElementStyleWindows10.PaddingLeft = 1;
				t_ElementStyleWindows10.PaddingRight = 1;
				t_ElementStyleWindows10.PaddingTop = 1;
				t_ElementStyleWindows10.TextColor = System.Drawing.Color.Black;
				t_ElementStyleWindows10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

				return t_ElementStyleWindows10;
			}
		}

		/// <summary>
		/// A new mouse-over style on each get: a vertical gray gradient with solid 1 px borders; no
		/// font is set.
		/// </summary>
		public static ElementStyle elementStyleNodeMouseOver
		{
			get
			{
				ElementStyle t_ElementStyleWindows10 = new ElementStyle();

				t_ElementStyleWindows10.BackColor = System.Drawing.Color.FromArgb(225, 225, 232);
				t_ElementStyleWindows10.BackColor2 = System.Drawing.Color.FromArgb(149, 149, 170);
				t_ElementStyleWindows10.BackColorGradientAngle = 90;
				t_ElementStyleWindows10.BorderBottom = eStyleBorderType.Solid;
				t_ElementStyleWindows10.BorderBottomWidth = 1;
				t_ElementStyleWindows10.BorderColor = System.Drawing.Color.DarkGray;
				t_ElementStyleWindows10.BorderLeft = eStyleBorderType.Solid;
				t_ElementStyleWindows10.BorderLeftWidth = 1;
				t_ElementStyleWindows10.BorderRight = eStyleBorderType.Solid;
				t_ElementStyleWindows10.BorderRightWidth = 1;
				t_ElementStyleWindows10.BorderTop = eStyleBorderType.Solid;
				t_ElementStyleWindows10.BorderTopWidth = 1;
				t_ElementStyleWindows10.CornerDiameter = 4;
				t_ElementStyleWindows10.Description = "Silver";
				t_ElementStyleWindows10.Name = "elementStyle5";
				t_ElementStyleWindows10.PaddingBottom = 1;
				t_ElementStyleWindows10.PaddingLeft = 1;
				t_ElementStyleWindows10.PaddingRight = 1;
				t_ElementStyleWindows10.PaddingTop = 1;
				t_ElementStyleWindows10.TextColor = System.Drawing.Color.Black;

				return t_ElementStyleWindows10;
			}
		}

		/// <summary>
		/// Same white, borderless style as elementStyleNodeMain, but without setting a font.
		/// </summary>
		public static ElementStyle elementStyleNodeList
		{
			get
			{
				ElementStyle t_ElementStyleWindows10 = new ElementStyle();

				t_ElementStyleWindows10.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
				t_ElementStyleWindows10.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 255);
				t_ElementStyleWindows10.BackColorGradientAngle = 90;
				t_ElementStyleWindows10.BorderBottom = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderBottomWidth = 1;
				t_ElementStyleWindows10.BorderColor = System.Drawing.Color.DarkGray;
				t_ElementStyleWindows10.BorderLeft = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderLeftWidth = 1;
				t_ElementStyleWindows10.BorderRight = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderRightWidth = 1;
				t_ElementStyleWindows10.BorderTop = eStyleBorderType.None;
				t_ElementStyleWindows10.BorderTopWidth = 1;
				t_ElementStyleWindows10.CornerDiameter = 4;
				t_ElementStyleWindows10.Description = "Blue";
				t_ElementStyleWindows10.Name = "style";
				t_ElementStyleWindows10.PaddingBottom = 1;
				t_ElementStyleWindows10.PaddingLeft = 1;
				t_ElementStyleWindows10.PaddingRight = 1;
				t_ElementStyleWindows10.PaddingTop = 1;
				t_ElementStyleWindows10.TextColor = System.Drawing.Color.Black;

				return t_ElementStyleWindows10;
			}
		}

		/// <summary>
		/// Joins the values of the object's public fields in reflection order, each prefixed by
		/// sepChar; the first character is then removed to drop the leading separator.
		/// </summary>
		public static string StructToString(object StrData, string sepChar)
		{
			Type t_ObjectType = StrData.GetType();
			FieldInfo[] t_FieldInfo = t_ObjectType.GetFields();
			Type t_ReferenceType = (new Issue()).GetType();
			FieldInfo[] t_ReferenceFieldInfo = t_ReferenceType.GetFields();

			string t_ReturnString = "";
			foreach (FieldInfo l_FieldInfo in t_FieldInfo)
			{
				t_ReturnString += sepChar + l_FieldInfo.GetValue(StrData);
			}
			if (t_ReturnString != "")
			{
				t_ReturnString = t_ReturnString.Substring(1);
			}

			return t_ReturnString;
		}

		/// <summary>
		/// Serializes the object with XmlSerializer, using its runtime type, into memory and
		/// decodes the bytes as UTF-8.
		/// </summary>
		public static string StructToXML(object pstr_Data)
		{
			String t_ReturnString;
			XmlSerializer t_Serializer;
			MemoryStream t_MemoryStream;
			UTF8Encoding t_UToF;

			t_Serializer = new XmlSerializer(pstr_Data.GetType());
			t_MemoryStream = new MemoryStream();
			t_Serializer.Serialize(t_MemoryStream, pstr_Data);
			t_UToF = new UTF8Encoding();
			t_ReturnString = t_UToF.GetString(t_MemoryStream.ToArray());
			return t_ReturnString;
		}

		/// <summary>
		/// Copies the dictionary's values into an array in enumeration order and serializes it as
		/// T[]; the keys are not written.
		/// </summary>
		public static string DictionaryToXML<T>(Dictionary<int, T> plst_Data)
		{
			String t_ReturnString;
			T[] lst_DataArray;
			int t_Index;

			t_Index = 0;
			lst_DataArray = new T[plst_Data.Count];
			foreach (T l_Data in plst_Data.Values)
			{
				lst_DataArray[t_Index] = l_Data;
				t_Index++;
			}

			t_ReturnString = StructToXML(lst_DataArray);

			return t_ReturnString;
		}

		/// <summary>
		/// Parses the string as UTF-8 and deserializes one T; the reader refuses DTDs and resolves
		/// no external resources.
		/// </summary>
		public static object XMLToStruct<T>(string pstr_XMLString)
		{
			UTF8Encoding t_FToU = new UTF8Encoding();
			byte[] t_ByteArray = t_FToU.GetBytes(pstr_XMLString);

			MemoryStream t_MemoryStream = new MemoryStream(t_ByteArray);
			XmlReader t_Reader = XmlReader.Create(t_MemoryStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });

			XmlSerializer t_SerializerIn = new XmlSerializer(typeof(T));
			return t_SerializerIn.Deserialize(t_Reader);
		}

		/// <summary>
		/// Deserializes a T[] and rebuilds a dictionary keyed 1, 2, 3… in array order, so keys
		/// written by DictionaryToXML come back renumbered.
		/// </summary>
		public static object XMLToDictionary<T>(string pstr_XMLString)
		{
			UTF8Encoding t_FToU = new UTF8Encoding();
			byte[] t_ByteArray = t_FToU.GetBytes(pstr_XMLString);

			MemoryStream t_MemoryStream = new MemoryStream(t_ByteArray);
			XmlReader t_Reader = XmlReader.Create(t_MemoryStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });

			XmlSerializer t_SerializerIn = new XmlSerializer(typeof(T[]));
			T[] lst_DataArray = (T[])t_SerializerIn.Deserialize(t_Reader);

			FieldInfo t_IndexField = null;
			Dictionary<int, T> t_ReturnDictionary = new Dictionary<int, T>();
			int t_Key = 0;

			foreach (T l_T in lst_DataArray)
			{
				if (t_IndexField == null)
				{
					t_Key++;
				}
				else
				{
					t_Key = (int)t_IndexField.GetValue(l_T);
				}
				t_ReturnDictionary.Add(t_Key, l_T);
			}
			return t_ReturnDictionary;
		}


		/// <summary>
		/// Tab-separated form of StructToString.
		/// </summary>
		public static string StructToString(object StrData)
		{
			return StructToString(StrData, "\t");
		}

		/// <summary>
		/// Prefixes every item with the separator and then removes the first character: {"a", "b"}
		/// with ',' gives "a,b", and an empty array gives "".
		/// </summary>
		public static string ArrayToString(string[] lstData, char Separator)
        {
			string t_String = "";
			foreach (string t_Item in lstData)
			{
				t_String = t_String + Separator + t_Item;
			}
			if (t_String != "")
			{
				t_String = t_String.Substring(1);
			}
			return t_String;
		}

		public static string ArrayToString(ArrayList lstData, char Separator)
		{
			return ArrayToString(lstData, Convert.ToString(Separator));
		}

		/// <summary>
		/// Uses each element's ToString, so null elements in the list throw.
		/// </summary>
		public static string ArrayToString(ArrayList lstData, string Separator)
		{
			String t_String="";
            foreach (Object t_O in lstData)
            {
				t_String = t_String + Separator + t_O.ToString();
            }
			if (t_String != "")
			{
				t_String = t_String.Substring(1);
			}
			return t_String;
		}

		/// <summary>
		/// Fills the public fields of a boxed default T in declaration order, one
		/// separator-delimited piece per field. Int, long, bool, double and DateTime pieces are
		/// converted, and any other field type gets the raw string.
		/// </summary>
		public static Object StringToStruct<T>(string StructString, string sepChar)
		{
			int t_Index;
			Type t_FieldType;

			object t_Struct = default(T);
			Type t_ObjectType = t_Struct.GetType();
			FieldInfo[] t_FieldInfo = t_ObjectType.GetFields();

			// The extra separator lets the last piece be found like the others; when the pieces
			// run out, the remaining fields keep their defaults.
			StructString += sepChar;
			foreach (FieldInfo l_FieldInfo in t_FieldInfo)
			{
				t_Index = StructString.IndexOf(sepChar);
				if (t_Index < 0)
				{
					break;
				}

				t_FieldType = l_FieldInfo.FieldType;
				switch (t_FieldType.Name)
				{
					case "Int32":
						l_FieldInfo.SetValue(t_Struct, Convert.ToInt32(StructString.Substring(0, t_Index)));
						break;
					case "Int64":
						l_FieldInfo.SetValue(t_Struct, Convert.ToInt64(StructString.Substring(0, t_Index)));
						break;
					case "Boolean":
						l_FieldInfo.SetValue(t_Struct, Convert.ToBoolean(StructString.Substring(0, t_Index)));
						break;
					case "Double":
						l_FieldInfo.SetValue(t_Struct, Convert.ToDouble(StructString.Substring(0, t_Index)));
						break;
					case "DateTime":
						l_FieldInfo.SetValue(t_Struct, DateTime.Parse(StructString.Substring(0, t_Index)));
						break;
					default:
						l_FieldInfo.SetValue(t_Struct, StructString.Substring(0, t_Index));
						break;
				}
				StructString = StructString.Substring(t_Index + 1);
			}
			return t_Struct;
		}

		public static Object StringToStruct<T>(string StructString)
		{
			return StringToStruct<T>(StructString, "\t");
		}
		/// <summary>
		/// Splits on a separator of any length and keeps empty pieces: "a;;b" with ";" gives ["a",
		/// "", "b"], and "" gives one empty item.
		/// </summary>
		public static ArrayList StringToArray(string ArrayString, string Separator)
        {
			int t_Index;
			int t_Length;
			string t_String;
			ArrayList t_Result;

			t_Length = Separator.Length;
			// The added separator ensures the last piece is returned before the loop stops.
			ArrayString += Separator;
			t_Result = new ArrayList();
			while (true)
			{
				t_Index = ArrayString.IndexOf(Separator);
				if (t_Index < 0)
				{
					break;
				}
				t_String = ArrayString.Substring(0, t_Index);
				ArrayString = ArrayString.Substring(t_Index + t_Length);
				t_Result.Add(t_String);
			}
			return t_Result;
		}

		/// <summary>
		/// Chooses an issue's 16 px icon by the type's IconType. A stored image is decoded and
		/// scaled to 16x16, or a priority or urgency image is taken from imageList16; any other
		/// case gives null.
		/// </summary>
		public static Image MakeIssueImage(IssueType pstr_IssueType, int p_Priority, int p_Urgency)
		{
			switch ((enumImageType)pstr_IssueType.IconType)
			{
				case enumImageType.IssueImage:
					if (pstr_IssueType.IssueImage != null)
					{
						MemoryStream t_Stream = new MemoryStream();
						t_Stream.Write(pstr_IssueType.IssueImage, 0, pstr_IssueType.IssueImage.Length);
						t_Stream.Position = 0;
						Bitmap t_Bitmap1 = new Bitmap(t_Stream);
						Bitmap t_Bitmap2 = new Bitmap(t_Bitmap1, 16, 16);
						return t_Bitmap2;
					}
					break;
				case enumImageType.Priority:
					return imageList16.Images["Priority" + Convert.ToString(p_Priority)];
				case enumImageType.Urgency:
					// Urgency 0 is shown with the image for urgency 1.
					int t_Urgency = p_Urgency;
					if (t_Urgency == 0)
					{
						t_Urgency = 1;
					}
					return imageList16.Images["Urgency" + Convert.ToString(t_Urgency) + ".bmp"];
			}
			return null;
		}

		/// <summary>
		/// Saves a user setting: it loads the row for area and name, overwrites its fields, and
		/// inserts or updates depending on whether the row existed.
		/// </summary>
		public static void SetUserSetting(string p_Area, string p_SettingName, string p_Setting)
		{
			UserSetting t_UserSetting;

			t_UserSetting = (UserSetting)OP_Data.SelectSingle<UserSetting>("Area = " + p_Area
					+ " AND SettingName = " + p_SettingName, OP_Data.ConnOP_User);
			t_UserSetting.Area = p_Area;
			t_UserSetting.SettingName = p_SettingName;
			t_UserSetting.Setting = p_Setting;
			// ID 0 marks a row not found in the store, so it is inserted; otherwise the existing
			// row is updated.
			if (t_UserSetting.ID == 0)
			{
				OP_Data.Insert("UserSetting", t_UserSetting, OP_Data.ConnOP_User);
				return;
			}
			OP_Data.Update("UserSetting", t_UserSetting, OP_Data.ConnOP_User);
		}

		public static void SetUserSetting(string p_Area, string p_SettingName, int p_Setting)
		{
			SetUserSetting(p_Area, p_SettingName, Convert.ToString(p_Setting));
		}

		/// <summary>
		/// Returns the stored setting, or "" when no row exists or its value is null.
		/// </summary>
		public static string GetUserSetting(string p_Area, string p_SettingName)
		{
			UserSetting t_UserSetting;

			t_UserSetting = (UserSetting)OP_Data.SelectSingle<UserSetting>("Area = " + p_Area
					+ " AND SettingName = " + p_SettingName, OP_Data.ConnOP_User);
			if (t_UserSetting.Setting == null)
			{
				t_UserSetting.Setting = string.Empty;
			}
			return t_UserSetting.Setting;
		}

		/// <summary>
		/// Reports whether a row exists by its ID being above 0; the returned value can be null
		/// when none exists.
		/// </summary>
		public static string GetUserSetting(string p_Area, string p_SettingName, out bool p_HasBeenFound)
		{
			UserSetting t_UserSetting;

			t_UserSetting = (UserSetting)OP_Data.SelectSingle<UserSetting>("Area = " + p_Area
					+ " AND SettingName = " + p_SettingName, OP_Data.ConnOP_User);
			if (t_UserSetting.ID > 0)
			{
				p_HasBeenFound = true;
			}
			else
			{
				p_HasBeenFound = false;
			}
			return t_UserSetting.Setting;
		}

		/// <summary>
		/// Returns p_Default only when no row exists; an existing row with an empty value still
		/// returns its own value.
		/// </summary>
		public static string GetUserSetting(string p_Area, string p_SettingName, string p_Default)
		{
			bool t_HasBeenFound;
			string t_Setting;

			t_Setting = GetUserSetting(p_Area, p_SettingName, out t_HasBeenFound);
			if (t_HasBeenFound)
			{
				return t_Setting;
			}
			else
			{
				return p_Default;
			}
		}

		/// <summary>
		/// Missing or empty settings read as 0; any other non-numeric text makes Convert.ToInt32
		/// throw.
		/// </summary>
		public static int GetUserSettingInt(string p_Area, string p_SettingName)
		{
			string t_String = GetUserSetting(p_Area, p_SettingName);
			if (t_String == null || t_String == "")
			{
				t_String = "0";
			}
			return Convert.ToInt32(t_String);
		}

		/// <summary>
		/// Found here means a non-empty value, not merely an existing row; an empty stored value
		/// reports false and returns 0.
		/// </summary>
		public static int GetUserSettingInt(string p_Area, string p_SettingName, out bool p_HasBeenFound)
		{
			string t_String = GetUserSetting(p_Area, p_SettingName);
			if (t_String == null || t_String == "")
			{
				t_String = "0";
				p_HasBeenFound = false;
			}
			else
			{
				p_HasBeenFound = true;
			}
			return Convert.ToInt32(t_String);
		}

		/// <summary>
		/// Reads a system setting from the system connection and returns "" if it is missing or
		/// null; p_MustExist only adds a message box and does not stop the call.
		/// </summary>
		public static string GetSetting(string p_SettingGroup, string p_SettingKey, bool p_MustExist)
		{
			Setting t_Setting = (Setting)OP_Data.SelectSingle<Setting>("SettingGroup = " + p_SettingGroup
					+ " AND SettingKey = " + p_SettingKey, OP_Data.ConnOP_System);
			if (t_Setting.ID == 0)
			{
				if (p_MustExist)
				{
					MessageBox.Show(OP_Data.GetText("Error", "SettingMissing", p_SettingKey, p_SettingKey)
						, OP_Data.GetText("Error", "SettingError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			if (t_Setting.SettingValue == null)
			{
				t_Setting.SettingValue = string.Empty;
			}
			return t_Setting.SettingValue;
		}

		public static string GetSetting(string p_SettingGroup, string p_SettingKey)
		{
			return GetSetting(p_SettingGroup, p_SettingKey, false);
		}

		/// <summary>
		/// Restores a form's placement saved by SaveFormAppeareance; with no saved values the
		/// location reads as 0,0 and is applied, while the size is left alone.
		/// </summary>
		public static void GetFormAppeareance(Form p_Form, string p_FormName)
		{
			Point t_Location;
			Size t_Size;
			FormWindowState t_WindowState;

			t_Location = new Point(ValsaRix.GetUserSettingInt(p_FormName, "WindowLocationX")
				, ValsaRix.GetUserSettingInt(p_FormName, "WindowLocationY"));
			// A location of -32000,-32000 is what Windows reports for a minimized form, so that
			// pair is not restored.
			if (t_Location.X != -32000 || t_Location.Y != -32000)
			{
				p_Form.Location = t_Location;
			}

			t_Size = new Size(ValsaRix.GetUserSettingInt(p_FormName, "WindowSizeWidth")
				, ValsaRix.GetUserSettingInt(p_FormName, "WindowSizeHeight"));
			// A height of 0 means no size was saved, so the form keeps its designer size.
			if (t_Size.Height != 0)
			{
				p_Form.Size = t_Size;
			}

			// Forms without a maximize box never have their window state restored.
			if (!p_Form.MaximizeBox)
			{
				return;
			}
			string t_WindowStateString = ValsaRix.GetUserSetting(p_FormName, "WindowState");
			t_WindowState = FormWindowState.Normal;
			// The form named "FormMain" opens maximized unless a saved state says otherwise; other
			// forms default to Normal.
			if (p_Form.Name == "FormMain")
			{
				t_WindowState = FormWindowState.Maximized;
			}
			if (t_WindowStateString != string.Empty)
			{
				t_WindowState = (FormWindowState)Convert.ToInt32(t_WindowStateString);
			}
			// A saved Minimized state is ignored so the form never reopens minimized.
			if (t_WindowState != FormWindowState.Minimized)
			{
				p_Form.WindowState = t_WindowState;
			}
		}

		/// <summary>
		/// Stores location, size and window state under the form's name as the area for
		/// GetFormAppeareance.
		/// </summary>
		public static void SaveFormAppeareance(Form p_Form, string p_FormName)
		{
			ValsaRix.SetUserSetting(p_FormName, "WindowLocationX", p_Form.Location.X);
			ValsaRix.SetUserSetting(p_FormName, "WindowLocationY", p_Form.Location.Y);
			// When maximized or minimized, RestoreBounds supplies the normal size, so restoring
			// later does not store the maximized size as the normal one.
			if (p_Form.WindowState == FormWindowState.Normal)
			{
				ValsaRix.SetUserSetting(p_FormName, "WindowSizeWidth", p_Form.Size.Width);
				ValsaRix.SetUserSetting(p_FormName, "WindowSizeHeight", p_Form.Size.Height);
			}
			else
			{
				ValsaRix.SetUserSetting(p_FormName, "WindowSizeWidth", p_Form.RestoreBounds.Width);
				ValsaRix.SetUserSetting(p_FormName, "WindowSizeHeight", p_Form.RestoreBounds.Height);
			}
			// The state is not saved while minimized, so the last non-minimized state remains
			// stored.
			if (p_Form.WindowState != FormWindowState.Minimized)
			{
				ValsaRix.SetUserSetting(p_FormName, "WindowState", (int)p_Form.WindowState);
			}
		}


		/// <summary>
		/// Builds a path to a file that does not exist yet. Invalid file-name characters become
		/// spaces, and the suffix is added unless the name already ends with it, ignoring case.
		/// Example: folder "C:\Temp\", name "Report", suffix "pdf" gives "C:\Temp\Report.pdf", or
		/// "C:\Temp\Report(1).pdf" if that file exists.
		/// </summary>
		public static string m_MakeFileName(string p_Folder, string p_FileName, string p_Suffix)
		{
			string t_FileName;
			int t_SuffixPosition;
			string t_TestName;
			int t_Attempt;

			t_FileName = p_FileName;
			char[] t_InvalidCharacters = Path.GetInvalidFileNameChars();
			foreach (char l_Char in t_InvalidCharacters)
			{
				p_FileName = p_FileName.Replace(l_Char, ' ');
			}

			{
				if (p_Folder.EndsWith(@"\"))
				{
					p_Folder = p_Folder.Substring(0, p_Folder.Length - 1);
				}
				t_SuffixPosition = 0;
				string t_AddSuffix;
				bool t_HasSuffix;

				t_AddSuffix = p_Folder + "\\" + p_FileName;
				if (p_Suffix != "")
				{
					t_HasSuffix = p_FileName.EndsWith(("." + p_Suffix), StringComparison.CurrentCultureIgnoreCase);
					if (!t_HasSuffix)
					{
						t_AddSuffix = t_AddSuffix + "." + p_Suffix;
					}
				}
				t_Attempt = 0;
				t_TestName = t_AddSuffix;
				// The counter goes before the last dot of the full path, so "(1)", "(2)" and so on
				// are tried until no such file exists.
				while (File.Exists(t_TestName))
				{
					if (t_SuffixPosition == 0)
					{
						t_SuffixPosition = t_AddSuffix.LastIndexOf(".");
						if (t_SuffixPosition < 0)
						{
							t_SuffixPosition = t_AddSuffix.Length;
						}
					}
					t_Attempt++;
					t_TestName = t_AddSuffix.Substring(0, t_SuffixPosition) + "(" + Convert.ToString(t_Attempt) + ")" + t_AddSuffix.Substring(t_SuffixPosition);
				}
				// A path longer than 259 characters is shortened by cutting the same number of
				// characters from the unsanitized name and rebuilding; e.g. 270 characters cuts
				// 11.
				if (t_TestName.Length > constMAX_PATH_LENGTH)
				{
					int t_Length = t_FileName.Length - (t_TestName.Length - constMAX_PATH_LENGTH);
					t_TestName = m_MakeFileName(p_Folder, t_FileName.Substring(0, t_Length), p_Suffix);
				}
				return t_TestName;
			}
		}

		/// <summary>
		/// Returns a 16x16 icon for a URL, folder or file. URL and file icons are cached as
		/// ApplIcon_&lt;ext&gt;.bmp in the working directory, so a cached bitmap is returned before
		/// any icon is looked up. Failures give null.
		/// </summary>
		public static System.Drawing.Bitmap m_GetBitmapFromFile(string p_FileName)
		{
			System.Drawing.Icon t_Icon = null;
			System.Drawing.Bitmap t_Bitmap = null;
			string t_Extension = string.Empty;

			// URLs share the "URL" cache name; when that file cannot be loaded, the default
			// browser's icon is used and saved under it.
			if (OPDragDrop.m_IsUrl(p_FileName))
			{
				try
				{
					t_Bitmap = new System.Drawing.Bitmap(OPConfiguration.pr_WorkingDirectory + @"ApplIcon_URL.bmp");
					return t_Bitmap;
				}
				catch
				{
				}
				t_Icon = m_GetIconForBrowser();
				t_Extension = "URL";
			}
			else if (Directory.Exists(p_FileName))
			{
				// Folders always take the stock folder image and are never cached.
				t_Bitmap = new System.Drawing.Bitmap(imageList16.Images["Folder079_16.bmp"], new Size(16, 16));
			}
			else
			{
				try
				{
					// The extension loses its dot, so "a.docx" uses ApplIcon_docx.bmp and a file
					// with no extension uses ApplIcon_.bmp.
					FileInfo t_FileInfo = new FileInfo(p_FileName);
					t_Extension = t_FileInfo.Extension;
					if (t_Extension.IndexOf(".") == 0)
					{
						t_Extension = t_Extension.Substring(1);
					}
					try
					{
						t_Bitmap = new System.Drawing.Bitmap(OPConfiguration.pr_WorkingDirectory + "ApplIcon_" + t_Extension + ".bmp");
						return t_Bitmap;
					}
					catch
					{
					}
					// Only existing files get a shell icon; an uncached extension of a missing
					// file gives null.
					if (File.Exists(p_FileName))
					{
						t_Icon = m_GetIconFromFile(p_FileName);
					}
				}

				catch
				{
				}
			}
			// A newly found icon is scaled and written to the cache, so the next call for the same
			// extension loads the file instead.
			if (t_Icon != null)
			{
				Bitmap t_Bitmap1 = t_Icon.ToBitmap();
				t_Bitmap = new Bitmap(t_Bitmap1, new Size(16, 16));
				t_Bitmap.Save(OPConfiguration.pr_WorkingDirectory + "ApplIcon_" + t_Extension + ".bmp");
			}
			return t_Bitmap;
		}

		/// <summary>
		/// Reads the command behind the default value of HKEY_CLASSES_ROOT\HTTP\shell\open\command,
		/// lowercased, and extracts the icon of the program it names; errors are not caught here,
		/// and the key is always closed.
		/// </summary>
		private static Icon m_GetIconForBrowser()
		{
			Icon t_Icon = null;
			string t_Path = string.Empty;
			RegistryKey t_Registry = null;

			try
			{
				t_Registry = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command");
				if (t_Registry != null)
				{
					t_Path = t_Registry.GetValue(null).ToString().ToLower();
				}
				// A command with arguments is cut just after its last ".exe" and its first
				// character is dropped; e.g. "\"c:\apps\browser.exe\" -url \"%1\"" becomes
				// c:\apps\browser.exe.
				if (!t_Path.EndsWith("exe"))
				{
					t_Path = t_Path.Substring(0, t_Path.LastIndexOf(".exe") + 4);
					t_Path = t_Path.Substring(1);
				}
				t_Icon = Icon.ExtractAssociatedIcon(t_Path);
			}
			finally
			{
				if (t_Registry != null)
				{
					t_Registry.Close();
				}
			}
			return t_Icon;
		}

		/// <summary>
		/// Asks the shell for the file's small icon and wraps the returned handle; an exception
		/// gives null.
		/// </summary>
		public static Icon m_GetIconFromFile(string p_FileName)
		{
			try
			{
				SHFILEINFO shinfo = new SHFILEINFO();
				Win32.SHGetFileInfo(p_FileName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON);
				return System.Drawing.Icon.FromHandle(shinfo.hIcon);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static byte[] m_IconToByte(Icon p_Icon)
		{
			MemoryStream t_MemoryStream = new MemoryStream();
			p_Icon.Save(t_MemoryStream);
			byte[] t_Bytes = t_MemoryStream.GetBuffer();
			return t_Bytes;
		}

		/// <summary>
		/// Keeps the text after the last backslash and cuts it to 20 characters, so
		/// "C:\Docs\AnnualReportFinalVersion.docx" gives "AnnualReportFinalVer"; null returns null.
		/// </summary>
		public static string m_MakeShortLink(string p_FullLink)
		{
			string t_ShortLink = p_FullLink;
			if (p_FullLink == null)
			{
				return t_ShortLink;
			}
			int t_Index = p_FullLink.LastIndexOf(@"\");
			if (t_Index >= 0)
			{
				t_ShortLink = p_FullLink.Substring(t_Index + 1);
			}
			if (t_ShortLink.Length > 20)
			{
				t_ShortLink = t_ShortLink.Substring(0, 20);
			}
			return t_ShortLink;
		}

		/// <summary>
		/// True when m_FindIssueLink finds a stored link, signalled by an ID other than 0.
		/// </summary>
		public static bool m_IfLinkExists(IssueLink pstr_IssueLink)
		{
			if (m_FindIssueLink(pstr_IssueLink).ID == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Looks for an active stored link of the same issue. If ElvaNexID is set, it matches on
		/// that. Otherwise it matches on ShortLink, ignores the link's own ID, and then compares
		/// the full Link text. It returns a new IssueLink, with ID 0, when nothing matches.
		/// </summary>
		public static IssueLink m_FindIssueLink(IssueLink pstr_IssueLink)
		{
			IssueLink t_IssueLink;
			Dictionary<int, IssueLink> t_IssueLinks;

			if (pstr_IssueLink.ElvaNexID != 0L)
			{
				t_IssueLink = (IssueLink)OP_Data.SelectSingle<IssueLink>("IssueID = " + Convert.ToString(pstr_IssueLink.IssueID)
							+ " AND ElvaNexID = " + Convert.ToString(pstr_IssueLink.ElvaNexID)
							+ " AND Active = TRUE", OP_Data.ConnOP_User);
				if (t_IssueLink.ID != 0)
				{
					return t_IssueLink;
				}
			}
			else
			{
				t_IssueLinks = (Dictionary<int, IssueLink>)OP_Data.Select<IssueLink>("IssueID = " + Convert.ToString(pstr_IssueLink.IssueID)
							+ " AND ID <> " + Convert.ToString(pstr_IssueLink.ID)
							+ " AND ShortLink = " + pstr_IssueLink.ShortLink
							+ " AND Active = TRUE"
							, OP_Data.ConnOP_User);
				foreach (IssueLink l_IssueLink in t_IssueLinks.Values)
				{
					if (l_IssueLink.Link == pstr_IssueLink.Link)
					{
						return l_IssueLink;
					}
				}
			}
			return new IssueLink();
		}

		/// <summary>
		/// Maps a link type to its table name; File, Other and any other type go to "Others".
		/// </summary>
		public static string m_GetTableName(enumLinkType p_LinkType)
		{
			switch (p_LinkType)
			{
				case enumLinkType.Mail:
					return "Mails";
				case enumLinkType.Task:
					return "Tasks";
				case enumLinkType.Contact:
					return "Contacts";
				case enumLinkType.Note:
					return "Notes";
				case enumLinkType.Appointment:
					return "Appoints";
				default:
					return "Others";
			}
		}

		/// <summary>
		/// P/Invoke entry for SHGetFileInfo and the flag values m_GetIconFromFile combines to get a
		/// small icon handle.
		/// </summary>
		private class Win32
		{
			[DllImport("shell32.dll")]
			public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

			public const uint SHGFI_ICON = 0x100;
			public const uint SHGFI_LARGEICON = 0x0; // 'Large icon
			public const uint SHGFI_SMALLICON = 0x1; // 'Small icon
		}

		/// <summary>
		/// Sequential layout with fixed 260- and 80-character buffers and CharSet.Auto, so
		/// SHGetFileInfo can fill this struct in place.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		};

		/// <summary>
		/// Uppercases the configured user name and keeps only A–Z and 0–9, so "j.doe-2" gives
		/// "JDOE2" and accented letters are dropped.
		/// </summary>
		public static string pr_WindowsUser
		{
			get
			{
				string t_WindowsUser = string.Empty;
				string t_FullUserName = OPConfiguration.pr_UserName.ToUpper();
				string t_Legal = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";

				for (int t_Index = 0; t_Index < t_FullUserName.Length; t_Index++)
				{
					if (t_Legal.Contains(t_FullUserName.Substring(t_Index, 1)))
					{
						t_WindowsUser += t_FullUserName.Substring(t_Index, 1);
					}
				}
				return t_WindowsUser;
			}
		}
	}
}
