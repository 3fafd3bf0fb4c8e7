/*
 * Provides the text-box form control: a label and a RichTextBox side by side inside a styled
 * PanelEx, laid out from one IssueTypeControls record. Build fills in defaults for a record with
 * zero height, stores it as g_strIssueTypeControl and creates the widgets; the property-grid
 * properties then read and write that record. Each property setter forwards an undo message and
 * calls Redraw. Leaving the text box passes its text to m_FireSaveEvent, while m_SetValue and
 * m_InitValue fill or clear and disable the box.
 */
using System;
using TXTextControl;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;


using System.ComponentModel;
using System.Drawing.Design;
using Outlook=Microsoft.Office.Interop.Outlook;
using Word=Microsoft.Office.Interop.Word;

namespace ValsaRix
{
    public class OPControlTextBox : OPControl
    {
        /// <summary>
        /// These instances are replaced on each Build call, and propertyGridConnect with a
        /// container replaces the panel.
        /// </summary>
        private PanelEx panelOPControl = new PanelEx();
        private LabelX labelX = new LabelX();
        private RichTextBox richTextBox = new RichTextBox();

        /// <summary>
        /// Values match WinForms RightToLeft: 0 is No, 1 is Yes, which Build relies on when it
        /// casts the stored int.
        /// </summary>
        public enum enumRightToLeft : int { LeftAligned = 0, RightAligned = 1 }   //For programming convenience only
        public override Size GetStandardSize
        {
            get
            {
                return new Size(300, 0);
            }
        }
        /// <summary>
        /// A record with Height 0 is treated as new and gets defaults. With those defaults the
        /// label is 100x23 at (0,0) and the text box sits at x = 102 with size 195x22, i.e. width
        /// 300-100-5 and height 27-5.
        /// </summary>
        public override IssueTypeControls Build(PanelEx BaseContainer, IssueTypeControls strIssueTypeControl)
        {
            if (strIssueTypeControl.Height == 0)
            {
                strIssueTypeControl.Name = OP_Data.GetText("ITD", "TextBoxTxt");
                // This still reads the name from the previous g_strIssueTypeControl, not the one
                // just set; the assignment of the localized text below overwrites it anyway.
                strIssueTypeControl.Text = g_strIssueTypeControl.Name;
                strIssueTypeControl.Width = 300;
                strIssueTypeControl.Height = 27;
                strIssueTypeControl.LabelLength = 100;
                strIssueTypeControl.MaxLength = 30;
                strIssueTypeControl.MultiLine = false;
                strIssueTypeControl.Text = OP_Data.GetText("ITD", "TextBoxTxt");
            }
            g_strIssueTypeControl = strIssueTypeControl;
            Point Pos = new Point(strIssueTypeControl.PosH, strIssueTypeControl.PosV);
            this.IsAssigned = true;

            this.panelOPControl = new DevComponents.DotNetBar.PanelEx();
            // Layout is suspended while the panel and its children are configured, and resumed
            // only after the panel is added to BaseContainer.
            this.panelOPControl.SuspendLayout();

            this.panelOPControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelOPControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelOPControl.Name = "panel" + g_strIssueTypeControl.Name;
            this.panelOPControl.Size = new System.Drawing.Size(g_strIssueTypeControl.Width, g_strIssueTypeControl.Height);
            this.panelOPControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelOPControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelOPControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.panelOPControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelOPControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelOPControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelOPControl.Style.GradientAngle = 90;

            this.labelX = new DevComponents.DotNetBar.LabelX();
            this.richTextBox = new System.Windows.Forms.RichTextBox();

            this.labelX.Location = new System.Drawing.Point(0, 0);
            this.labelX.Name = "label" + g_strIssueTypeControl.Name;
            // The stored int becomes the label's WinForms RightToLeft value.
            this.labelX.RightToLeft = (RightToLeft)g_strIssueTypeControl.RightToLeft;
            this.labelX.Size = new System.Drawing.Size(strIssueTypeControl.LabelLength, 23);
            this.labelX.Text = strIssueTypeControl.Text;

            this.richTextBox.EnableAutoDragDrop = true;
            this.richTextBox.MaxLength = g_strIssueTypeControl.MaxLength;
            this.richTextBox.Multiline = g_strIssueTypeControl.MultiLine;
            // Two pixels of gap between label and text box.
            int iLeft = g_strIssueTypeControl.LabelLength + 2;
            this.richTextBox.Location = new System.Drawing.Point(iLeft, 0);
            this.richTextBox.Name = "richTextBox" + g_strIssueTypeControl.Name;
            int iHei = g_strIssueTypeControl.Height - 5;
            int iWid = g_strIssueTypeControl.Width - g_strIssueTypeControl.LabelLength - 5;
            this.richTextBox.Size = new System.Drawing.Size(iWid, iHei);
            this.richTextBox.Text = g_strIssueTypeControl.DefaultValue;
            // Losing focus saves the current text through m_StoreText.
            this.richTextBox.Leave += new EventHandler(this.richTextBox_Leave);

            this.panelOPControl.Controls.Add(this.labelX);
            this.panelOPControl.Controls.Add(this.richTextBox);


            // Applied before the panel is added to BaseContainer.
            CommonSettings(this.panelOPControl, strIssueTypeControl,OPControl.OPSystem);

            BaseContainer.Controls.Add(this.panelOPControl);
            this.panelOPControl.Visible = true;
            this.panelOPControl.ResumeLayout();
            return strIssueTypeControl;
        }
        private void richTextBox_Leave(object sender, EventArgs e)
        {
            m_StoreText();
        }

        /// <summary>
        /// Public so callers can save the current text without waiting for a focus change.
        /// </summary>
        public void m_StoreText()
        {
            m_FireSaveEvent(this.richTextBox.Text);
        }
        /// <summary>
        /// Binds this control to the grid so the properties below are edited. ControlProperties has
        /// just stored strAktIssueTypeControl, so that is the record returned.
        /// </summary>
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, IssueTypeControls strAktIssueTypeControl)
        {

            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);

            propertyGrid.SelectedObject = this;
            return g_strIssueTypeControl;
        }
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, object panelContainer, IssueTypeControls strAktIssueTypeControl)
        {
            // Adopts the given container as this control's panel before binding; the container
            // must be a PanelEx or the cast throws.
            panelOPControl = (PanelEx)panelContainer;
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return g_strIssueTypeControl;
        }

        /// <summary>
        /// Shows a value and makes the box editable.
        /// </summary>
        public override void m_SetValue(Issue pstr_Issue, string p_Text)
        {
            this.richTextBox.Text = p_Text;
            this.richTextBox.Enabled = true;
        }
        /// <summary>
        /// Clears the box and disables it until m_SetValue supplies a value.
        /// </summary>
        public override void m_InitValue(Issue pstr_Issue)
        {
            this.richTextBox.Text = "";
            this.richTextBox.Enabled = false;
        }
        /// <summary>
        /// Points the field, the record and the base OPControlPanel at the given objects and marks
        /// the control as resizable without docking. The parameter shares the field's name, so
        /// this.panelOPControl is the field.
        /// </summary>
        public void ControlProperties(ref PanelEx panelOPControl, ref IssueTypeControls strAktIssueTypeControl)
        {
            this.panelOPControl = panelOPControl;
            g_strIssueTypeControl = strAktIssueTypeControl;
            OPControlPanel = panelOPControl;
            this._SizeAble = enumSizeAble.WithOutDocking;
        }

        #region Properties
        /// <summary>
        /// Unlike the other setters, this one resizes and refreshes the panel at once, and tags its
        /// undo message "ChgSize".
        /// </summary>
        [Description("set fixed position of the tab strip")]
        [Category("Appeareance")]
        public Size Size
        {
            get
            {
                return new Size(g_strIssueTypeControl.Width, g_strIssueTypeControl.Height);
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                this.panelOPControl.Size = value;
                this.panelOPControl.Refresh();                
                g_strIssueTypeControl.Width = value.Width;
                g_strIssueTypeControl.Height = value.Height;
                
                UndoMessageForwarder("ChgSize", lastControl, g_strIssueTypeControl);
                Redraw();
            }
        }
        /// <summary>
        /// Besides the record, renames the selected tree node and refreshes the issue-type tree.
        /// </summary>
        [Description("name for the control only for definition purposes")]
        [ParenthesizePropertyName(true)]
        [Category("Appeareance")]
        public string Name
        {
            get
            {
                return g_strIssueTypeControl.Name;
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.Name = value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);
                Redraw();
                OPControl._NodeSelected.Text = value;
                OPControl.treeIssueType.Refresh();
            }
        }

        /// <summary>
        /// The label text; Build copies it into the label.
        /// </summary>
        [Category("Appeareance")]
        [Description("Label text of the control")]
        public string Text
        {
            get
            {
                return g_strIssueTypeControl.Text;
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.Text = value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);
                
                Redraw();
                
            }
        }
        [Description("input only in one line or over more lines")]
        [Category("Appeareance")]
        public bool MultiLine
        {
            get
            {
                return g_strIssueTypeControl.MultiLine;
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.MultiLine = value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);

                Redraw();
            }
        }
        /// <summary>
        /// Also sets the text box layout in Build. Example: Width 300 and LabelLength 120 place the
        /// box at x = 122 with width 175.
        /// </summary>
        [Category("Appeareance")]
        [Description("Length of the description in pixel")]
        public int LabelLenght
        {
            get
            {
                return g_strIssueTypeControl.LabelLength;
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.LabelLength = value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);
                Redraw();
            }
        }

        /// <summary>
        /// Exposes the stored int as enumRightToLeft and writes it back as its int value.
        /// </summary>
        [DisplayName("Label Alignment")]
        [Category("Appeareance")]
        [Description("Position of the label")]
        public enumRightToLeft RightToLeft
        {
            get
            {
                return ((OPControlTextBox.enumRightToLeft)g_strIssueTypeControl.RightToLeft );
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.RightToLeft = (int)value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);
                Redraw();
            }
        }

        /// <summary>
        /// Build puts this text into the box as its initial content.
        /// </summary>
        [Category("Content")]
        [Description("prefilled text")]
        public string DefaultValue
        {
            get
            {
                return g_strIssueTypeControl.DefaultValue;
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.DefaultValue = value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);
                Redraw();
            }
        }
        /// <summary>
        /// Build passes this value to the RichTextBox's MaxLength.
        /// </summary>
        [Category("Content")]
        [Description("Maximum number of characters")]
        [DisplayName("Maximum Length")]
        public int MaxLength
        {
            get
            {
                return g_strIssueTypeControl.MaxLength;
            }
            set
            {
                IssueTypeControls lastControl = g_strIssueTypeControl;
                g_strIssueTypeControl.MaxLength = value;
                UndoMessageForwarder("ChgTextBox", lastControl, g_strIssueTypeControl);
                Redraw();
            }
        }


        #endregion
        #region UndoRedoMethods
        /// <summary>
        /// Goes through the DefaultValue setter, so it also forwards an undo message and redraws.
        /// </summary>
        public void ChgDefault(string NewDefaultValue)
        {
            this.DefaultValue = NewDefaultValue;
        }
        /// <summary>
        /// Replaces the whole record with the given one and redraws, without forwarding a new undo
        /// message.
        /// </summary>
        public void MakeUndo(IssueTypeControls strIssueTypeControl)
        {
            g_strIssueTypeControl = strIssueTypeControl;
            Redraw();
        }
        /// <summary>
        /// Applies a stored size and position. Assigning Size runs its setter, which also forwards
        /// a "ChgSize" message and redraws. Position fields are copied into the record before
        /// _Resize receives it, so the resize buttons are placed for the new bounds.
        /// </summary>
        public void ChgSize(IssueTypeControls strIssueTypeControl)
        {
            this.panelOPControl.Size = new Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
            Size = new Size(strIssueTypeControl.Width, strIssueTypeControl.Height);

            g_strIssueTypeControl.Width = strIssueTypeControl.Width;
            g_strIssueTypeControl.Height = strIssueTypeControl.Height;
            g_strIssueTypeControl.PosH = strIssueTypeControl.PosH;
            g_strIssueTypeControl.PosV = strIssueTypeControl.PosV;

            panelOPControl.Width = strIssueTypeControl.Width;
            panelOPControl.Height = strIssueTypeControl.Height;
            panelOPControl.Location = new Point(strIssueTypeControl.PosH, strIssueTypeControl.PosV);
            // Position des Elements (Buttonanzeige)
            Horizontal = strIssueTypeControl.PosH;
            Vertical = strIssueTypeControl.PosV;
            // The resize helper gets the updated record before its buttons are replaced.
            base._Resize._strIssueTypeControl = g_strIssueTypeControl;
            base._Resize.ReplaceButtons(g_strIssueTypeControl);
            this.SetMoveButtonPosition();
        }
        #endregion
    }
}
