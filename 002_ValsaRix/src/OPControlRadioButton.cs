/*
 * Builds a grouped set of radio buttons from a control definition whose RowList holds the button
 * names and whose ColumnList holds the captions, both separated by ';'. The same definition can
 * then be edited in a property grid. Build creates the outer group panel, fills it through
 * SetButtons, passes it to CommonSettings and adds it to the given container. At run time a newly
 * checked button sends its name to m_FireSaveEvent, and m_SetValue checks the button whose name
 * matches a stored value. For editing, propertyGridConnect binds a panel and a definition into
 * panelRadioBG and g_strIssueTypeControl, the property setters change both and report each change
 * to UndoMessageForwarder, and the Chg methods replay those changes for undo and redo.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValsaRix
{
    public class OPControlRadioButton : OPControl
    {
        /// <summary>
        /// Group panel that holds the buttons; Build creates it, and the second propertyGridConnect
        /// overload replaces it with the panel the caller passes in.
        /// </summary>
        private GroupPanel panelOPControl;
        /// <summary>
        /// Holds only the most recently created button, because each pass of the loop in SetButtons
        /// overwrites it.
        /// </summary>
        private RadioButton radioButton;
        /// <summary>
        /// Panel that the Name, Text, RadioButtons and TextLeft setters act on; it is assigned only
        /// in ControlProperties, so one of the propertyGridConnect overloads must run before any
        /// setter.
        /// </summary>
        public GroupPanel panelRadioBG;
        /// <summary>
        /// Name/text pairs shown in the property grid; ControlProperties builds them from the
        /// definition and the RadioButtons setter replaces them.
        /// </summary>
        private ButtonStructure[] radioButtons;

        // Definition des Radio Sets, wird in AddToOP verwendet
        public override System.Drawing.Size GetStandardSize
        {
            // Matches what SetButtons gives the panel for the two default buttons: width 194,
            // height 2 * 30 + 30 = 90.
            get { return new System.Drawing.Size(194, 90); }
        }

        // Build wird vom Aufrufenden Element aufgerufen
        public override IssueTypeControls Build(DevComponents.DotNetBar.PanelEx BaseContainer,
                IssueTypeControls strIssueTypeControl)
        {
            IsAssigned = true;

            // A definition with no names gets two placeholder buttons; the captions are not
            // trimmed after the split, so the second one keeps its leading space.
            if ((strIssueTypeControl.RowList == "") || (strIssueTypeControl.RowList == null))
            {
                strIssueTypeControl.RowList = "radioButton1;radioButton2";
                strIssueTypeControl.ColumnList = "Radio Button 1; Radio Button 2";
            }

            panelOPControl = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelOPControl.SuspendLayout();
            panelOPControl.CanvasColor = System.Drawing.SystemColors.Control;
            panelOPControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            panelOPControl.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelOPControl.Style.BackColorGradientAngle = 90;
            panelOPControl.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelOPControl.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            panelOPControl.Style.BorderBottomWidth = 1;
            panelOPControl.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelOPControl.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            panelOPControl.Style.BorderLeftWidth = 1;
            panelOPControl.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            panelOPControl.Style.BorderRightWidth = 1;
            panelOPControl.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            panelOPControl.Style.BorderTopWidth = 1;
            panelOPControl.Style.CornerDiameter = 4;
            panelOPControl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            panelOPControl.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            panelOPControl.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelOPControl.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // Tab order, caption and caption font come from the definition and the base class
            // before the buttons are added.
            panelOPControl.TabIndex = strIssueTypeControl.TabIndex;
            panelOPControl.Text = strIssueTypeControl.Text;
            panelOPControl.Font = CaptionFont;
            // SetButtons clears and fills panelOPControl, so the panel must be created first, as
            // it is above.
            SetButtons(strIssueTypeControl);

            CommonSettings(panelOPControl, strIssueTypeControl, OPSystem);

            BaseContainer.Controls.Add(panelOPControl);

            // The definition is handed back, including any default lists filled in above.
            return strIssueTypeControl;
        }

        #region Panel
        // Die Erstellung des Radiosets
        public void SetButtons(IssueTypeControls strIssueTypeControl)
        {
            // The names decide how many buttons there are, and the texts only label them. For
            // example, "a;b;c" with "A;B" gives three buttons, and the third has no caption; texts
            // beyond the last name are ignored.
            string[] stArrayText = strIssueTypeControl.ColumnList.Split(';');
            string[] stArrayNames = strIssueTypeControl.RowList.Split(';');
            int intAnzahl = stArrayNames.GetLength(0);
            int intAnzahlTexte = stArrayText.GetLength(0);
            // Removes the previous buttons so that a rebuild from the RadioButtons setter does not
            // stack a new set on the old one.
            panelOPControl.Controls.Clear();

            for (int intCounter = 0; intCounter < intAnzahl; intCounter++)
            {
                radioButton = new RadioButton();
                radioButton.AutoSize = true;
                radioButton.BackColor = System.Drawing.Color.Transparent;
                // Buttons are stacked 23 px apart from y = 10, so the third button (counter 2)
                // sits at y = 56.
                radioButton.Location = new System.Drawing.Point(15, 10 + intCounter * 23);
                radioButton.Size = new System.Drawing.Size(strIssueTypeControl.Width - 50, 17);
                // Tab order restarts at 0 inside the panel and follows the list order.
                radioButton.TabIndex = intCounter;
                radioButton.TabStop = true;
                if (intAnzahlTexte > intCounter)
                {
                    radioButton.Text = stArrayText[intCounter];
                }
                // The name is the value that gets saved and later matched in m_SetValue, so
                // buttons that share a name cannot be told apart in the stored value.
                radioButton.Name = stArrayNames[intCounter];
                radioButton.UseVisualStyleBackColor = false;
                panelOPControl.Controls.Add(radioButton);
                // With TextLeft set, the caption is drawn to the left of the circle.
                if (strIssueTypeControl.TextLeft == true)
                {
                    radioButton.RightToLeft = RightToLeft.Yes;
                }
                radioButton.Font = this.StandardFont;
                // Every button reports to the same handler, which saves the value.
                radioButton.CheckedChanged += new EventHandler(e_radioButton_CheckedChanged);
            }
            // Height grows by 30 per button plus 30 for the caption and border; for example, three
            // buttons give 120.
            panelOPControl.Size = new System.Drawing.Size(194, intAnzahl * 30 + 30);
        }

        // The value is the name of the checked button; it is saved as soon as a button gets checked.
        private void e_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button that loses its check, so only the one that
            // became checked triggers a save, once per change.
            if (((RadioButton)sender).Checked)
                m_FireSaveEvent(((RadioButton)sender).Name);
        }

        public override void m_SetValue(Issue pstr_Issue, string p_Text)
        {
            // Exactly the button whose name equals p_Text ends up checked and all others are
            // cleared; a value that matches no name leaves the whole group unchecked.
            foreach (RadioButton genButton in panelOPControl.Controls)
            {
                genButton.Checked = genButton.Name == p_Text;
            }
            // Enabling here pairs with m_InitValue, which disables the panel again after calling
            // this method.
            panelOPControl.Enabled = true;
        }

        // Nothing checked and disabled until m_SetValue gives it an issue's value.
        public override void m_InitValue(Issue pstr_Issue)
        {
            m_SetValue(pstr_Issue, "");
            // Must come after m_SetValue, which would otherwise leave the panel enabled.
            panelOPControl.Enabled = false;
        }
        #endregion

        #region Eigenschaften

        // IssueTypesControls wird mit dem Objekt der Aktuellen IssueTypeControl-Definition geladen und angezeigt
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid,
                IssueTypeControls strAktIssueTypeControl)
        {
            // Selecting this object rather than the panel shows this class's public properties,
            // such as Name, Text, RadioButtons and TextLeft, in the grid.
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return strAktIssueTypeControl;
        }

        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, Object panelContainer, IssueTypeControls strAktIssueTypeControl)
        {
            // The caller's container must be a GroupPanel; any other type makes the cast throw
            // before anything is bound.
            panelOPControl = (GroupPanel)panelContainer;
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return strAktIssueTypeControl;
        }

        public void ControlProperties(ref GroupPanel panel_RadioBG, ref IssueTypeControls _strAktIssueTypeControl)
        {
            // These fields become the shared state that every property setter below reads and
            // changes.
            panelRadioBG = panel_RadioBG;
            g_strIssueTypeControl = _strAktIssueTypeControl;
            OPControlPanel = panel_RadioBG;

            // The entries pair names and texts by index in the same way SetButtons does; names
            // without a text keep a null Text.
            string[] stArrayNames = g_strIssueTypeControl.RowList.Split(';');
            radioButtons = new ButtonStructure[stArrayNames.GetLength(0)];
            string[] stArrayText = g_strIssueTypeControl.ColumnList.Split(';');
            int intAnzahlTexte = stArrayText.GetLength(0);
            int intCounter = 0;
            foreach (string stName in stArrayNames)
            {
                radioButtons[intCounter] = new ButtonStructure();
                radioButtons[intCounter].Name = stName;
                if (intCounter < intAnzahlTexte)
                {
                    radioButtons[intCounter].Text = stArrayText[intCounter];
                }
                ++intCounter;
            }
        }

        // Wenn einer der folgenden Werte im PropertyGrid geändert wird, wird dieser hier durchgeführt.
        // und nachfolgend auch in der Zuordnung

        [CategoryAttribute("Aussehen"), DescriptionAttribute("Ordnungsbegriff: Wird nur für die Definition benötigt.")]
            public string Name
        {
            get { return panelRadioBG.Name; }
            set
            {
                // A Name edit updates four places together: the panel, the definition, the
                // _NodeSelected caption and the treeIssueType display.
                panelRadioBG.Name = value;
                panelRadioBG.Refresh();         // Hintergrund
                // The previous definition is captured before the change and passed with the
                // changed one under the tag "ChgName", the same name as the replay method below.
                IssueTypeControls OldValues = g_strIssueTypeControl;
                g_strIssueTypeControl.Name = value; // Strukturwert
                _NodeSelected.Text = value;          // Überschrift
                treeIssueType.Refresh();
                UndoMessageForwarder("ChgName",
                    OldValues, g_strIssueTypeControl);
            }
        }

        [CategoryAttribute("Aussehen"), DescriptionAttribute("Bildet die Überschrift der Radio Button Gruppe")]
            public string Text
        {
            get { return panelRadioBG.Text; }
            set
            {
                // Changing the caption touches only the panel and the definition and does not
                // rebuild any button.
                panelRadioBG.Text = value;
                panelRadioBG.Refresh();     // Hintergrund
                IssueTypeControls OldValues = g_strIssueTypeControl;
                g_strIssueTypeControl.Text = value; // Strukturwert
                UndoMessageForwarder("ChgText",
                    OldValues, g_strIssueTypeControl);
            }
        }

        [CategoryAttribute("Aussehen"), DescriptionAttribute("Texte und Bezeichnungen der einzelnen Radio Button")]
            public ButtonStructure[] RadioButtons
        {
            get { return radioButtons; }
            set
            {
                // Undo Wartung
                IssueTypeControls OldValues = g_strIssueTypeControl;

                // Prüfung wegen Optimierung, ob auch ein neues SetButton notwendig ist
                string[] stArrayNames = g_strIssueTypeControl.RowList.Split(';');
                // The button count must be read from RowList before the loop below rewrites it.
                int intAnzahl = stArrayNames.GetLength(0);
                // Der Wert in radiobutton beinhaltet die neuen Felder der Radiobuttons
                ButtonStructure[] genRadioButtons = value;
                // The new count is compared with the old one to choose between relabelling the
                // buttons and rebuilding them.
                int intAnzahlNumRB = genRadioButtons.GetLength(0);

                // Zuweisung der Werte der RadioButtons auch in die IssiueTypeControls.RowList
                g_strIssueTypeControl.RowList = "";
                g_strIssueTypeControl.ColumnList = "";
                // Entries are joined back into the two lists. For example, (a, "Yes") and (b,
                // null) give RowList "a;b" and ColumnList "Yes;", because a null text concatenates
                // as empty.
                for (int intCounter = 0; intCounter < intAnzahlNumRB; ++intCounter)
                {
                    // A separator goes in before every entry but the first, so empty names keep
                    // their place in the lists.
                    if (intCounter > 0)
                    {
                        g_strIssueTypeControl.RowList = g_strIssueTypeControl.RowList + ";";
                        g_strIssueTypeControl.ColumnList = g_strIssueTypeControl.ColumnList + ";";
                    }
                    g_strIssueTypeControl.RowList = g_strIssueTypeControl.RowList + genRadioButtons[intCounter].Name;
                    g_strIssueTypeControl.ColumnList = g_strIssueTypeControl.ColumnList + genRadioButtons[intCounter].Text;
                }

                // Wenn die Körbe gleichbleiben nur neu beschriften!
                if (intAnzahlNumRB == intAnzahl)
                {
                    int intCounter = 0;
                    // With an unchanged count, the existing buttons are relabelled in panel order,
                    // which keeps their position, state and handlers; otherwise SetButtons builds
                    // a new set from the lists written above.
                    foreach (RadioButton genButton in panelRadioBG.Controls)
                    {
                        genButton.Text = genRadioButtons[intCounter].Text;
                        ++intCounter;
                    }
                    panelRadioBG.Refresh();
                }
                else
                {
                    // Löschen des bisherigen Radiosets und neuaufbau.
                    // Dazu wird die modifizierte Structure der RadioButtons an SetButtons gesendet.
                    SetButtons(g_strIssueTypeControl);
                }
                // The grid's array is replaced only after the definition and the panel already
                // reflect it.
                radioButtons = value;
                UndoMessageForwarder("ChgButtons",
                    OldValues, g_strIssueTypeControl);
            }
        }

        public bool TextLeft
        {
            get { return g_strIssueTypeControl.TextLeft; }
            set
            {
                // The new alignment is applied to every button already in the panel, and the
                // setting is then stored in the definition so that SetButtons applies it to later
                // rebuilds.
                foreach (RadioButton genButton in panelRadioBG.Controls)
                {
                    if (value == true)
                    {
                        genButton.RightToLeft = RightToLeft.Yes;
                        genButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    }
                    else
                    {
                        genButton.RightToLeft = RightToLeft.No;
                    }
                }
                {
                    // Undo Wartung
                    IssueTypeControls OldValues = g_strIssueTypeControl;
                    g_strIssueTypeControl.TextLeft = value;
                    panelRadioBG.Refresh();
                    UndoMessageForwarder("ChgTxtLeft",
                        OldValues, g_strIssueTypeControl);
                }
            }
        }
        #endregion

        #region Delegate
        // Formular wird immer dann, wenn sich Eigenschaften ändern, aktualisiert. der übergebene Paramter ist der
        // Control-Typ, auf den sich die Änderung bezieht.
        // dieser Wert wird bei der Referenz auf den Generic Type als IssueTypeControl übergeben

        // Operation Control Refresh Delegate wird später zum ausführen der Methode verwendet
        public delegate void OPControlRefreshDelegate(IssueTypeControls strIssueTypeControl);

        // Rückgängigmachungs-Routinen
        // Undo und Redo werden an diese Funktionen gesandt, um wieder den letzten Zustand herzustellen
        public void ChgText(string NewText)
        {
            // Goes through the property setter, so the panel, the definition and the undo report
            // all change just as they do for a grid edit.
            Text = NewText;
        }
        public void ChgName(string NewName)
        {
            Name = NewName;
        }
        public void ChgTxtLeft(bool NewPosition)
        {
            TextLeft = NewPosition;
        }
        /// <summary>
        /// Rebuilds the button array from stored ';' lists. Names without a matching text entry
        /// keep an empty caption.
        /// </summary>
        public void ChgButtons(string NewText, string NewNames)
        {
            // The argument order is texts first, then names. For example, names "a;b;c" with texts
            // "Yes;No" give three entries with c's Text null, and the setter then writes
            // ColumnList "Yes;No;".
            string[] stArrayNames = NewNames.Split(';');
            string[] stArrayText = NewText.Split(';');
            ButtonStructure[] genRadioButtons = new ButtonStructure[stArrayNames.GetLength(0)];
            int intCounter = 0;
            foreach (string genString in stArrayNames)
            {
                genRadioButtons[intCounter] = new ButtonStructure();
                genRadioButtons[intCounter].Name = genString;
                if (intCounter < stArrayText.GetLength(0))
                {
                    genRadioButtons[intCounter].Text = stArrayText[intCounter];
                }
                ++intCounter;
            }
            // Assigning through the property reuses the setter's choice between relabelling and
            // rebuilding.
            RadioButtons = genRadioButtons;
        }
        #endregion

        #region Hilfsarrays
        // Die Struktur, in der die RadioButtontexete und Namen gehalten werden.
        public class ButtonStructure
        {
            /// <summary>
            /// The public fields hold the same values as the properties, which are what the
            /// property grid edits.
            /// </summary>
            public string name;
            public string text;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public string Text
            {
                get { return text; }
                set { text = value; }
            }
        }
        #endregion
     }
}
