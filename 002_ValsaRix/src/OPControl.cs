using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Collections.Generic;
using ValsaRix.Properties;

namespace ValsaRix
{
	public  class OPControl
	{
		/// <summary>
		/// Marks "no drag in progress". Compared against OPControlLocation on mouse up and mouse
		/// move.
		/// </summary>
		private Point C_EmptyPoint = new Point(-1, -1);
		/// <summary>
		/// Serves both as the drag threshold in pixels and as the grid step that positions snap to.
		/// </summary>
		private const int C_RecognizeMove = 5;

		// Knotentypen im AdvTree
		private const int C_NodeTypeControl = 1;
		private const int C_NodeTypeTabControl = 3;
		private const int C_NodeTypeTabPage = 4;

		/// <summary>
		/// Auswahl eines Steuerelementes auf dem OPFormular
		/// </summary>
		/// <param name="IssueTypeControlID">ID des ausgewählten IssueTypeControls</param>
		public delegate void OPControlDelegate(int IssueTypeControlID);
		public event OPControlDelegate OPControlSelected;

		/// <summary>
		/// Verlegen eines Steuerelementes auf dem OPFormular
		/// </summary>
		/// <param name="NewLocation">Position des verschobenen OPControls</param>
		public delegate void OPControlMoveDelegate(System.Drawing.Point NewLocation);
		public event OPControlMoveDelegate OPControlMoved;

		public delegate void delegateSaveValue(int p_OP_ControlID, int p_IssueTypeControlID, enumFormField p_FormFieldID, string p_NewValue);
		public event delegateSaveValue eventSaveValue;

		protected void m_FireSaveEvent(string p_NewValue)
		{
			// Uses the static DesignMode flag of this class, not the component's designer state.
			// The event fires only outside design mode.
			if (DesignMode == false)									// Verhindern im Design-Modus
				this.eventSaveValue(this.gstr_IssueTypeControl.OP_ControlID, gstr_IssueTypeControl.ID, enumFormField.NoFormField, p_NewValue);

		}

		/// <summary>
		/// UndoMessageForwarder
		/// Im Designmodus wird das OPControlChanged-Event ausgelöst, sonst wird die Änderung in der Datenbank gespeichert.
		/// </summary>
		/// <param name="Process">Name der vom Anwender durchgeführten Aktion</param>
		public event OPControlChangedDelegate OPControlChanged;
		protected void UndoMessageForwarder(string Process, IssueTypeControls strOldIssueTypeControl, IssueTypeControls strNewIssueTypeControl)
		{
			// In design mode the change goes to the undo handler. Otherwise it is written straight
			// to the IssueTypeControls table.
			if (DesignMode == true)
				OPControlChanged(Process, strOldIssueTypeControl, strNewIssueTypeControl);
			else
			{
				OP_Data.Update("IssueTypeControls", strNewIssueTypeControl, OP_Data.ConnOP_System);
			}

		}

		public System.Drawing.Font StandardFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
		public System.Drawing.Font CaptionFont = new Font("Microsoft Sans Serif", 10.0F, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));

		protected static ButtonX btnMove;

		public bool IsAssigned = false;

		public OP_Control _strOP_Control;

		private bool _ControlIsMoved;

		protected bool _DontRedraw;

		protected Issue gstr_Issue;

		// Basismethode wird überschrieben
		virtual public IssueTypeControls Build(PanelEx BaseContainer, IssueTypeControls strIssueTypeControl)
		{ return default(IssueTypeControls);  }

		// Standardgröße des OPControls
		[Browsable(false)]
		virtual public Size GetStandardSize
		{
			get
			{
				return new Size();
			}		// Basismethode wird in abgeleiteten Klassen überschrieben
		}

		// The same row as g_strIssueTypeControl, so that both names read and write one copy.
		public IssueTypeControls gstr_IssueTypeControl { get { return g_strIssueTypeControl; } set { g_strIssueTypeControl = value; } }

		// Hole IssueTypeControl
		public IssueTypeControls GetIssueTypeControl()
		{
			return g_strIssueTypeControl;
		}

		// Setze IssueTypeControl
		public void SetIssueTypeControl(IssueTypeControls strSetIssueTypeControl)
		{
			g_strIssueTypeControl = strSetIssueTypeControl;
		}


		// Liste aller IssueTypes
		public static AdvTree treeIssueType;

		public static DotNetBarManager dotNetBarManager;

		// current node
		protected static Node _NodeSelected;

		// Reference of tabulator field
		protected static PanelEx panelTab;

		// Container (either form or tabulator
		protected static PanelEx panelContainer;

		public static Panel OPControlPanel;					// Eigentliches Steuerelement

		public static OP_Data OPSystem;

		public static DevComponents.DotNetBar.AdvPropertyGrid _propertyGrid;

		[Description("Horizontale Entfernung vom linken Rand in Pixel")]
		[Category("Position")]
		public int Horizontal
		{
			get { return g_strIssueTypeControl.PosH; }
			set
			{
				g_strIssueTypeControl.PosH = value;
				// During a drag the panel is already placed by DoMoveControl, so only the stored
				// position is updated here.
				if (_ControlIsMoved == false)
				{
					OPControlPanel.Location = new System.Drawing.Point(value, g_strIssueTypeControl.PosV);
					OPControlPanel.Refresh();
				}

			}
		}

		[Category("Position")]
		[Description("Vertikale Entfernung vom oberen Rand in Pixel")]
		public int Vertical
		{
			get { return g_strIssueTypeControl.PosV; }
			set
			{
				g_strIssueTypeControl.PosV = value;
				if (_ControlIsMoved == false)
				{
					OPControlPanel.Location = new System.Drawing.Point(g_strIssueTypeControl.PosH, value);
					OPControlPanel.Refresh();
				}
			}
		}

		/// <summary>
		/// Tabulatorreihenfolge des Steuerelementes auf dem Formular
		/// </summary>
		[Category("Misc")]
		public int TabIndex
		{
			get
			{return g_strIssueTypeControl.TabIndex;}
			set
			{
				IssueTypeControls strOldIssueTypeControl = g_strIssueTypeControl;
				g_strIssueTypeControl.TabIndex = value;
				this.UndoMessageForwarder("TabIndex", strOldIssueTypeControl, g_strIssueTypeControl);
			}
		}

		public void ChgTabIndex(int NewTabIndex)
		{
			TabIndex = NewTabIndex;
		}

		/// <summary>
		/// unabhängige Steuerung des Anzeigens und Ausblendens der bewegbarer Items
		/// </summary>
		protected bool _Moveable = true;

		public IssueTypeControls g_strIssueTypeControl;

		public IssueType gstr_IssueType;

		/// <summary>
		/// Befindet sich das Formular im Build-Modus ?
		/// </summary>
		static public bool g_BuildMode = false;

		/// <summary>
		/// Handelt es sich um den Designmodus ?
		/// </summary>
		static public bool DesignMode = false;

		public static IssueTypeControls strSelectedIssueTypeControl = default(IssueTypeControls);

		public OPControl()
		{ }

		#region Properties
		public virtual IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, IssueTypeControls strAktIssueTypeControl)
		{
			return strAktIssueTypeControl;
		}

		public virtual IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, object panelContainer, IssueTypeControls strAktIssueTypeControl)
		{
			return strAktIssueTypeControl;
		}

		protected void CommonSettings(Panel panel, IssueTypeControls strIssueTypeControl, OP_Data OPSystem)
		{
			// Grundlage OPControls formatieren
			System.Drawing.Point oPControlDefaultPosition = new System.Drawing.Point();
			oPControlDefaultPosition.X = strIssueTypeControl.PosH;
			oPControlDefaultPosition.Y = strIssueTypeControl.PosV;

			panel.Location = oPControlDefaultPosition;
			// The ID in Tag is how mouse handlers map a panel back to its IssueTypeControl.
			panel.Tag = strIssueTypeControl.ID;			// IssueTypeControl mit Panel verknüpfen

			panel.Name = strIssueTypeControl.Name;

			// Click handlers are attached only in design mode, and only to direct children present
			// at this point.
			if (DesignMode)
			{
				panel.MouseClick += new MouseEventHandler(this.panel_MouseClick);
				foreach (Control ctControl in panel.Controls)
				{
					ctControl.MouseClick += new MouseEventHandler(this.panel_MouseClick);
				}
			}
			panel.Visible = true;

			// OPControlPanel is static, so the control built most recently becomes the one that
			// moving, resizing and redrawing act on.
			OPControlPanel = panel;

			// IssueTypeControl mit OPControl verknüpfen
			this.gstr_IssueTypeControl = strIssueTypeControl;
		}
		#endregion

		#region Labels Fonts etc.

		/// <summary>
		/// Eigenschaftsnamen im PropertyGrid in der Anzeigesprache darstellen
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Lokalisierungsdaten</param>
		static public void e_propertyGrid_Localize(object sender, AdvPropertyGridLocalizeEventArgs e)
		{
			// Only property names are localized. Other localization types keep their default text.
			if (e.LocalizationType == DevComponents.DotNetBar.ePropertyGridLocalizationType.PropertyName)
			{
				PropertyGridText strPropertyGridText = (PropertyGridText)OP_Data.SelectSingle<PropertyGridText>("Language = " + OPConfiguration.pr_DisplayLanguage + " AND TextType = "
							+ (int)enumPropertyGridElementType.PropertyName + " AND ElementName = " + e.Key, OP_Data.ConnOP_Text);
				// An ID above 0 means a text was found. Otherwise the grid keeps the property's
				// own name.
				if (strPropertyGridText.ID > 0)
				{
					e.LocalizedValue = strPropertyGridText.Text;
				}
			}
		}

		#endregion

		#region TreeView

		/// <summary>
		/// IssueTypes ins Node, Control verlinken
		/// Control suchen, ausdifferenzieren
		/// MakeMoveItems
		/// </summary>
		/// <param name="strIssueTypeControl"></param>
		/// <param name="strOP_Control"></param>
		public void SelectionSetting(IssueTypeControls strIssueTypeControl, OP_Control strOP_Control)
		{
			// Kept static so that mouse up stores the dragged position into this selection.
			strSelectedIssueTypeControl = strIssueTypeControl;

			// IssueType im Tree setzen und zugehörige Controls anzeigen
			Node SelectedIssueTypeNode = this.FindIssueTypeNode("IssueTypeID", strIssueTypeControl.IssueTypeID);
			SelectedIssueTypeNode.ExpandAll();

			_NodeSelected = this.FindIssueTypeControlNode(SelectedIssueTypeNode, strIssueTypeControl);

			treeIssueType.SelectNode(_NodeSelected, DevComponents.AdvTree.eTreeAction.Mouse);
			_strOP_Control = strOP_Control;

			// Schon einmal initialisierten Linien löschen
			if (_Resize != null)
				_Resize.Finish();

			// Uns neu aufbauen (gehört zur Basisklasse)
			_Resize = new Resize((PanelEx)OPControlPanel.Parent, this, this.g_strIssueTypeControl);
			// Resize_eventResized passes the change on through eventResized after repositioning
			// the handles.
			_Resize.eventResized += this.Resize_eventResized;

			// zum Bewegen des Items eine Stelle zur Verfügung stellen
			if (_Moveable)
				MakeMoveItems(strIssueTypeControl);

		}

		/// <summary>
		/// ButtonX mit Verschieben-Symbol anlegen
		/// </summary>
		protected void MakeMoveItems(IssueTypeControls strIssueTypeControl)
		{

			// btnMove is static and shared by all OPControls. Its mouse handlers are bound only to
			// the instance that first created it.
			if (btnMove == null)
			{
				btnMove = new ButtonX();
				btnMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
				btnMove.BackColor = System.Drawing.Color.White;
				btnMove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
				btnMove.Image = global::ValsaRix.Properties.Resources.Move15;
				btnMove.Name = "btnMove";
				btnMove.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
				btnMove.Size = new System.Drawing.Size(21, 17);

				btnMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
				btnMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_MouseUp);
				btnMove.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_MouseMove);
			}
			SetMoveButtonPosition();
			// Re-added to the current panel's parent on every selection, so the button follows the
			// selected control between containers.
			OPControlPanel.Parent.Controls.Add(btnMove);
			btnMove.BringToFront();
		}
		#endregion

		#region MouseEvents

		protected void panel_MouseClick(object sender, System.EventArgs e)
		{
			Control ctContainer = (Control)sender;
			// Walks up from the clicked child to the field's panel, whose Tag holds the
			// IssueTypeControl ID.
			while (!(ctContainer is System.Windows.Forms.Panel))
			{
				ctContainer = ctContainer.Parent;
			}
			// A Tag of 0 or null means the panel is not linked to an IssueTypeControl, so no
			// selection is raised.
			if (ctContainer.Tag != null && (int)ctContainer.Tag != 0)
				OPControlSelected((int)ctContainer.Tag);						// Event auslösen: Control zwischen Sender und Empfänger zugreifen lassen

			ctContainer.BringToFront();
		}

		protected void panel_MouseDown(object sender, MouseEventArgs e)
		{
			// Aktuelles Control bestimmen
			Control ctControl = OPControlPanel;

			// Selection is raised only when the panel belongs to a different IssueTypeControl than
			// this instance.
			if (ctControl.Tag != null && (int)ctControl.Tag != 0 && (int)ctControl.Tag != g_strIssueTypeControl.ID)
			{		
				OPControlSelected((int)ctControl.Tag);						// Event auslösen: Control zwischen Sender und Empfänger zugreifen lassen
				ctControl.BringToFront();
			}

			// Startpunkt für das Verschieben des Controls festlegen
			if (e.Button == MouseButtons.Left)
			{
				// Stores the press point in btnMove coordinates as the reference for the drag
				// threshold.
				OPControlLocation = new System.Drawing.Point(e.X, e.Y);
			}
		}

		protected Point OPControlLocation = new System.Drawing.Point(-1, -1);

		protected void panel_MouseUp(object sender, MouseEventArgs e)
		{

			Control ctControl;

			if (e.Button != MouseButtons.Left || OPControlLocation == C_EmptyPoint)
			{
				return;
			}

			// Returns without clearing OPControlLocation, so the press point stays set when no
			// real move happened.
			if (_ControlIsMoved == false)													// ControlWurde nicht wirklich verschoben
				return;

			OPControlLocation = C_EmptyPoint;

			ctControl = OPControlPanel;
			// Writes into the static selection, not into g_strIssueTypeControl, so the selection
			// must point at this control's entry before the drag ends.
			strSelectedIssueTypeControl.PosH = ctControl.Location.X;
			strSelectedIssueTypeControl.PosV = ctControl.Location.Y;
			OPControlMoved(ctControl.Location);						// Event auslösen: Control zwischen Sender und Empfänger zugreifen lassen

			// Cleared last so the Horizontal and Vertical setters reposition the panel again once
			// the drag is finished.
			_ControlIsMoved = false;
		}

		protected void panel_MouseMove(object sender, MouseEventArgs e)
		{

			if (e.Button != MouseButtons.Left || OPControlLocation == C_EmptyPoint)
			{
				return;
			}

			int iDiffX;
			int iDiffY;

			// e is relative to btnMove, which follows the panel after each step, so the difference
			// is measured against the moved button and not against the form.
			System.Drawing.Point newPoint = new Point(e.X, e.Y);

			iDiffX = newPoint.X - OPControlLocation.X;
			iDiffY = newPoint.Y - OPControlLocation.Y;

			// Nothing moves until the pointer is at least C_RecognizeMove pixels from the press
			// point on either axis, so a plain click on the move button does not shift the
			// control.
			if (Math.Abs(iDiffX) >= C_RecognizeMove || Math.Abs(iDiffY) >= C_RecognizeMove)
				{
				Control ctControl;

				int iNewLocationX;
				int iNewLocationY;

				ctControl = OPControlPanel;
				if ((ctControl is System.Windows.Forms.Panel) == false)
					{
					return;
				}

				// Integer division truncates toward zero, so a positive position rounds down to a
				// multiple of C_RecognizeMove. For example, 37 + 6 = 43 becomes 40. A small
				// negative sum such as -3 becomes 0, and the clamp below catches larger negatives.
				iNewLocationX = ctControl.Location.X + iDiffX;				// Die neue Position wird festgelegt und
				iNewLocationX /= C_RecognizeMove;							// gleich an die C_RecognizeMove-Einheiten angepasst
				iNewLocationX *= C_RecognizeMove;
				if (iNewLocationX < 0) iNewLocationX = 0;

				iNewLocationY = ctControl.Location.Y + iDiffY;
				iNewLocationY /= C_RecognizeMove;
				iNewLocationY *= C_RecognizeMove;
				if (iNewLocationY < 0) iNewLocationY = 0;

				newPoint = new Point(iNewLocationX, iNewLocationY);
				DoMoveControl(ctControl, newPoint);

				// Hintergrund dieses Controls (auf dem auch der Button liegt) wurde verschoben
				this._ControlIsMoved = true;
			}
		}

		private bool GetForeignPoint(ref int X, ref int Y)
		{
			bool ret = false;

			if (strSelectedIssueTypeControl.Page > 0)															// Controls im Tabpage
				ret = GetForeignPointFromTab(ref X, ref Y);

			return ret;

		}

		protected const int C_TabHeadersize = 25;

		private bool GetForeignPointFromTab(ref int X, ref int Y)
		{
			bool ret = false;
			if (panelTab == null) return ret;
			// A negative Y beyond the tab header height is treated as lying outside the tab page
			// and is shifted by the tab panel's offset. For example, Y = -40 with panelTab at (10,
			// 60) gives Y = 20 and X + 10.
			if (Y < 0)															// Koordinatensprung im linken oberen Eck, hier mit Offset
			{
				Point strPoint;
				strPoint = panelTab.Location;
				// A tab panel at Y 0 has no offset to apply, so the point is left unchanged.
				if (strPoint.Y != 0)
					if (Math.Abs(Y) > C_TabHeadersize)
					{
						Y = panelTab.Location.Y + Y;
						X = panelTab.Location.X + X;
						ret = true;
					}
			}
			return ret;
		}
		#endregion

		#region DoMoveControl
		/// <summary>
		/// DoMoveControl: Control verschieben und den Verschieben-Button nachführen
		/// </summary>
		/// <param name="control">Control</param>
		/// <param name="NewLocation">Point</param>
		protected void DoMoveControl(Control control, Point NewLocation)
		{
			control.Location = NewLocation;
			control.Refresh();

			SetMoveButtonPosition();
		}
		#endregion

		#region MouseFunctions
		private bool _MoveButtonOnBottom;

		/// <summary>
		/// SetMoveButtonPosition
		/// </summary>
		protected void SetMoveButtonPosition()
		{
			// Once _MoveButtonOnBottom is set, nothing shown resets it, so the button stays below
			// the control from then on. With Height 17 the button goes above when Y >= 15. For
			// example, Y = 20 puts the button at Y 3.
			if (!_MoveButtonOnBottom && OPControlPanel.Location.Y >= btnMove.Height - 2)
			{
				// normal oberhalb des Controls
				btnMove.Location = new Point(OPControlPanel.Location.X, OPControlPanel.Location.Y - btnMove.Height);
			}
			else
			{
				// sitzt das Control ganz oben am Rand des Panels, dann muss der Button darunter sitzen
				btnMove.Location = new Point(OPControlPanel.Location.X, OPControlPanel.Location.Y + OPControlPanel.Height);
				_MoveButtonOnBottom = true;
			}
		}
		#endregion

		#region Node-Handling
		/// <summary>
		/// FindIssueTypeNode
		/// </summary>
		/// <param name="KeyType">Schlüssel im DataKey des Knotens</param>
		/// <param name="IssueTypeID">IssueTypeID</param>
		/// <returns>gefundener Knoten vom Typ IssueType</returns>
		public Node FindIssueTypeNode(string KeyType,  int IssueTypeID)
		{
			Dictionary<string, object> Key;

			// Only the top-level nodes are searched. A node whose DataKey lacks KeyType is
			// skipped.
			foreach (Node ctNode in treeIssueType.Nodes)
			{
				Key = (Dictionary<string, object>)ctNode.DataKey;
				if (Key.ContainsKey(KeyType)
					&& (int)Key[KeyType] == IssueTypeID)
				{
					return ctNode;
				}
			}
			// Reached when no top-level node matches. The caller gets null after the message box.
			MessageBox.Show("OPControl in TreeView nicht gefunden!", "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			return null;
		}

		/// <summary>
		/// FindIssueTypeControlNode
		/// Anhängig von IssueTypeID wird der diesbezügliche Node im AdvTree gesucht
		///		wenn IssueTypeControl Page enthält, wird dann zusätzlich nach dem Node relativ zu den TabPage gesucht.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="IssueTypeControl"></param>
		/// <returns>
		/// gefundener Knoten vom Typ IssueType
		/// </returns>
		public Node FindIssueTypeControlNode(Node node, IssueTypeControls IssueTypeControl)
		{
			Dictionary<string, object> Key;

			// Sonderbehandlung wenn ein TabPage gefunden wird
			Key = (Dictionary<string, object>)node.DataKey;
			// Type 0 is the issue type node. For controls on a tab page, the search first descends
			// to the matching tab page node.
			if ((int)Key["Type"] == 0
				&& IssueTypeControl.Page > 0)
			{

				foreach (Node ctNode in node.Nodes)
				{
					Key = (Dictionary<string, object>)ctNode.DataKey;
					if ((int)Key["ControlID"] == (int)enumAddControls.TabControl)
					{
						foreach (Node tabSubPage in ctNode.Nodes)
						{
							Key = (Dictionary<string, object>)tabSubPage.DataKey;
							if ((int)Key["TabPage"] == IssueTypeControl.Page)
							{
								node = tabSubPage;
								// The break leaves only the inner loop. The outer loop goes on
								// over the original children, so a later matching tab control
								// overrides an earlier one.
								break;
							}
						}

					}
				}

			}

			foreach (Node ctNode in node.Nodes)
			{
				Key = (Dictionary<string, object>)ctNode.DataKey;
				if ((int)Key["ControlID"] == IssueTypeControl.OP_ControlID)
				{
					switch ((int)Key["Type"])
					{
						case C_NodeTypeControl:
							// Fields of the same control type share the OP_ControlID, so the
							// IssueTypeControl ID tells them apart.
							if ((int)Key["IssueTypeControlID"] == IssueTypeControl.ID)
							{
								return ctNode;
							}

							break;

						case C_NodeTypeTabControl:
							// A tab control node holds its own children, so the search recurses
							// into it.
							return FindIssueTypeControlNode(ctNode, IssueTypeControl);

						// OPControls tragen als gemeinsamen Key die OP_ControlID und IssueTypeControl.ID
						case C_NodeTypeTabPage:
							// Nodes of this type share the OP_ControlID, so the IssueTypeControl
							// ID is needed to tell them apart.
							if ((int)Key["IssueTypeControlID"] == IssueTypeControl.ID)
							{
								return ctNode;
							}

							break;

					}
				}
			}
			// Reached when no child matches. The caller gets null after the message box.
			MessageBox.Show("OPControl in TreeView nicht gefunden!", "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			return null;
		}
		#endregion
		#region Size and Resize


		// Erfüllt der Control die Eigenschaft, in der Größe änderbar zu sein
		public enumSizeAble _SizeAble;

		protected Resize _Resize;

		public delegate void Resized(IssueTypeControls strIssueTypeControl);
		public event Resized eventResized;

		#region Misc gemeinsame Mehoden

		/// <summary>
		/// Finish
		/// </summary>
		public void Finish()
		{
			if (_Resize != null)
				_Resize.Finish();
		}

		private void Resize_eventResized(IssueTypeControls strIssueTypeControl)
		{
			_Resize.ReplaceButtons();
			eventResized(strIssueTypeControl);
		}

		/// <summary>
		/// ResizeRefresh
		/// </summary>
		public void ResizeRefresh()
		{
			// The resize handles and the move button are both placed from the current panel
			// bounds, so they are refreshed together.
			_Resize.ReplaceButtons(g_strIssueTypeControl);
			this.SetMoveButtonPosition();
		}

		#endregion
		#endregion

		#region Überlagerter Code von OPControl selbst

		/// <summary>
		/// Steuerelement aus dem Container entfernen und neu aufbauen
		/// </summary>
		protected void Redraw()
		{

			// One-shot suppression: a single set flag skips exactly one rebuild, then resets.
			if (_DontRedraw == true)								// Das Zeichnen einmalig verhindern
			{
				_DontRedraw = false;
				return;
			}

			PanelEx pnlContainer;

			// The parent must be a PanelEx, or the cast throws. The panel is removed first so that
			// Build can add a fresh one to the same container.
			pnlContainer = (PanelEx)OPControlPanel.Parent;
			OPControlPanel.Controls.Clear();
			pnlContainer.Controls.Remove(OPControlPanel);
			this.Build(pnlContainer, g_strIssueTypeControl);
		}

		#region m_SetValue

		/// <summary>
		/// Wert setzen (wird in abgeleiteten Klassen überschrieben)
		/// </summary>
		/// <param name="pstr_Issue">Issue</param>
		public virtual void m_SetValue(Issue pstr_Issue)
		{ }

		/// <summary>
		/// Wert beim Laden des OPForm's aus der Datenbank wird hiermit gesetzt (wird in abgeleiteten Klassen überschrieben)
		/// </summary>
		/// <param name="pstr_Issue">Issue</param>
		/// <param name="p_Text">Text</param>
		public virtual void m_SetValue(Issue pstr_Issue, string p_Text)
		{ }

		/// <summary>
		/// Wert aus Ordner und Herkunft setzen
		/// </summary>
		/// <param name="pstr_Folder"></param>
		/// <param name="p_IssueSource"></param>
		public void m_SetValue(Folder pstr_Folder, enumIssueSource p_IssueSource) { }

		/// <summary>
		/// Wert initialisieren (wird in abgeleiteten Klassen überschrieben)
		/// </summary>
		/// <param name="pstr_Issue"></param>
		public virtual void m_InitValue(Issue pstr_Issue) { }

		#endregion
		#endregion


		/// <summary>
		/// ChangeSize
		/// </summary>
		/// <param name="strIssueTypeControls"></param>
		public void chgSize(IssueTypeControls strIssueTypeControls) { }

	}
}
