/*
 * Builds and runs a priority picker, made of a bordered panel holding a label and a five-item
 * combo box, that is placed into an issue-type layout and bound to an issue's priority. Build
 * creates the controls and must run first, because the other members use the combo field it sets.
 * propertyGridConnect and ControlProperties re-point that field at an existing panel's combo so a
 * property grid can edit DefaultValue. The stored default is a display text whose first character
 * is read as the level digit. m_SetValue and m_InitValue fill or clear the combo for one issue,
 * and leaving the combo saves a validated entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace ValsaRix
{
    public class OPControlPriority : OPControl
    {

        private PanelEx c_panelOPControl;
        private ComboBoxEx c_comboControlPriority;
        private ComboItem c_comboItemControlPriority1;
        private ComboItem c_comboItemControlPriority2;
        private ComboItem c_comboItemControlPriority3;
        private ComboItem c_comboItemControlPriority4;
        private ComboItem c_comboItemControlPriority5;
        private LabelX c_labelControlPriority;

        public override System.Drawing.Size GetStandardSize
        {

            get
            {
                return new System.Drawing.Size(231, 27);
            }
        }

        /// <summary>
        /// Returns the same IssueTypeControls it was given, with DefaultValue filled in when it was
        /// empty, so the caller should keep the returned value.
        /// </summary>
        public override IssueTypeControls Build(PanelEx p_PanelEx, IssueTypeControls pstr_IssueTypeControl)
        {

            if (g_strIssueTypeControl.Name == "")
            {
                g_strIssueTypeControl.Text = OP_Data.GetText("ITD", "TextBoxText");
            }
            System.Drawing.Point StartPosition = new System.Drawing.Point(pstr_IssueTypeControl.PosH, pstr_IssueTypeControl.PosV);

            IsAssigned = true;

            // A new panel and child controls are made on every call, and they replace whatever the
            // fields held before.
            c_panelOPControl = new PanelEx();
            c_comboControlPriority = new ComboBoxEx();
            c_comboItemControlPriority1 = new ComboItem();
            c_comboItemControlPriority2 = new ComboItem();
            c_comboItemControlPriority3 = new ComboItem();
            c_comboItemControlPriority4 = new ComboItem();
            c_comboItemControlPriority5 = new ComboItem();
            c_labelControlPriority = new LabelX();
            c_panelOPControl.SuspendLayout();

            // Panel
            c_panelOPControl.CanvasColor = System.Drawing.SystemColors.Control;
            c_panelOPControl.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            c_panelOPControl.Controls.Add(this.c_comboControlPriority);
            c_panelOPControl.Controls.Add(this.c_labelControlPriority);
            c_panelOPControl.Name = "panelControllPriority";
            c_panelOPControl.Size = new System.Drawing.Size(231, 27);
            c_panelOPControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            c_panelOPControl.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            c_panelOPControl.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            c_panelOPControl.Style.Border = eBorderType.SingleLine;
            c_panelOPControl.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            c_panelOPControl.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            c_panelOPControl.Style.GradientAngle = 90;

            // ComboBox
            c_comboControlPriority.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            c_comboControlPriority.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            c_comboControlPriority.AutoCompleteSource = AutoCompleteSource.ListItems;
            c_comboControlPriority.DisplayMember = "Text";
            c_comboControlPriority.DrawMode = DrawMode.OwnerDrawFixed;
            c_comboControlPriority.FormattingEnabled = true;
            c_comboControlPriority.ItemHeight = 17;
            // The list order matches the level numbers, so item n shows the text looked up under
            // "ContPrio" followed by n.
            c_comboControlPriority.Items.AddRange(new object[] { c_comboItemControlPriority1, c_comboItemControlPriority2, c_comboItemControlPriority3, c_comboItemControlPriority4, c_comboItemControlPriority5 });
            c_comboControlPriority.Location = new System.Drawing.Point(82, 3);
            c_comboControlPriority.Name = "comboControlPriority";
            c_comboControlPriority.Size = new System.Drawing.Size(146, 23);
            c_comboControlPriority.TabIndex = pstr_IssueTypeControl.TabIndex;
            c_comboControlPriority.Cursor = Cursors.Default;
            c_comboControlPriority.Leave += new System.EventHandler(e_comboControlPriority_Leave);

            // Combo Priority
            c_comboItemControlPriority1.Text = OP_Data.GetText("ITD", "ContPrio1");
            c_comboItemControlPriority2.Text = OP_Data.GetText("ITD", "ContPrio2");
            c_comboItemControlPriority3.Text = OP_Data.GetText("ITD", "ContPrio3");
            c_comboItemControlPriority4.Text = OP_Data.GetText("ITD", "ContPrio4");
            c_comboItemControlPriority5.Text = OP_Data.GetText("ITD", "ContPrio5");

            // Initial Text
            if (pstr_IssueTypeControl.DefaultValue == null || pstr_IssueTypeControl.DefaultValue.Length == 0)
            {
                // An empty default becomes the text of the third level, so the lookup below then
                // takes that text's first character.
                pstr_IssueTypeControl.DefaultValue = c_comboItemControlPriority3.Text;
            }
            // Only the first character of the default picks the level. For example, a default of
            // "4 Low" looks up "ContPrio4". A default that starts with a non-digit looks up a key
            // outside the five levels.
            c_comboControlPriority.Text = OP_Data.GetText("ITD", "ContPrio" + pstr_IssueTypeControl.DefaultValue.Substring(0, 1));

            // Label
            c_labelControlPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            c_labelControlPriority.Location = new System.Drawing.Point(5, 3);
            c_labelControlPriority.Name = "labelControlPriority";
            c_labelControlPriority.Size = new System.Drawing.Size(78, 21);
            c_labelControlPriority.Text = OP_Data.GetText("ITD", "ContPrio");

            CommonSettings(c_panelOPControl, pstr_IssueTypeControl, OPSystem);

            // The panel is attached to the host panel only after CommonSettings has run on it.
            p_PanelEx.Controls.Add(c_panelOPControl);

            return pstr_IssueTypeControl;

        }

        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, IssueTypeControls strAktIssueTypeControl)
        {
            ControlProperties(ref c_panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return g_strIssueTypeControl;
        }

        /// <summary>
        /// panelContainer must be a PanelEx, or the cast throws before any field changes.
        /// </summary>
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, object panelContainer, IssueTypeControls strAktIssueTypeControl)
        {
            c_panelOPControl = (PanelEx)panelContainer;
            ControlProperties(ref c_panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return g_strIssueTypeControl;
        }

        public override void m_SetValue(Issue pstr_Issue)
        {
            if (pstr_Issue.Priority == 0)
            {
                // A priority of 0 is replaced with the leading digit of the default, and the issue
                // object itself is changed. Convert.ToInt32 throws if that character is not a
                // digit.
                pstr_Issue.Priority = Convert.ToInt32(gstr_IssueTypeControl.DefaultValue.Substring(0, 1));
            }
            c_comboControlPriority.Text = OP_Data.GetText("ITD", "ContPrio" + System.Convert.ToString(pstr_Issue.Priority));
            c_comboControlPriority.Enabled = true;
        }

        /// <summary>
        /// The issue argument is not read. The combo is emptied and disabled until m_SetValue
        /// enables it again.
        /// </summary>
        public override void m_InitValue(Issue pstr_Issue)
        {
            c_comboControlPriority.Text = "";
            c_comboControlPriority.Enabled = false;
        }

        /// <summary>
        /// Rebinds this object to an existing panel and its settings instead of building new
        /// controls. Afterwards the combo field points to the panel's ComboBoxEx child, and that
        /// child shows the stored default text.
        /// </summary>
        public void ControlProperties(ref PanelEx panelOPControl, ref IssueTypeControls strAktIssueTypeControl)
        {
            c_panelOPControl = panelOPControl;
            g_strIssueTypeControl = strAktIssueTypeControl;
            OPControl.OPControlPanel = panelOPControl;
            foreach (Control Ctrl in panelOPControl.Controls)
            {
                if (Ctrl is ComboBoxEx)
                {
                    c_comboControlPriority = (ComboBoxEx)Ctrl;
                }
                // This runs for each child control, so the text is set again on every pass, using
                // whichever combo the field holds at that point.
                c_comboControlPriority.Text = g_strIssueTypeControl.DefaultValue;
            }
        }

        [Category("Misc")]
        public int DefaultValue
        {

            get
            {
                // An empty default reads as level 1. A first character that is not a digit also
                // reads as 1, through the catch below.
                if (g_strIssueTypeControl.DefaultValue.Length < 1)
                {
                    return 1;
                }
                try
                {
                    return Convert.ToInt32(g_strIssueTypeControl.DefaultValue.Substring(0, 1));
                }
                catch (Exception)
                {
                    return 1;
                }
            }

            set
            {
                string NewValue = "";
                // Values outside 1 to 5 are ignored, with no change and no undo entry.
                if (value == 1 || value == 2 || value == 3 || value == 4 || value == 5)
                {
                    // The stored default becomes the looked-up display text, not the number. The
                    // getter reads back the same level only when that text begins with its digit.
                    NewValue = OP_Data.GetText("ITD", "ContPrio" + value.ToString());
                    c_comboControlPriority.Text = NewValue;
                    c_comboControlPriority.Refresh();
                    IssueTypeControls OldValue = g_strIssueTypeControl;
                    g_strIssueTypeControl.DefaultValue = NewValue;
                    // The undo forwarder receives the settings from before and after the new
                    // default text is assigned.
                    UndoMessageForwarder("ChgDefault", OldValue, g_strIssueTypeControl);
                }
            }

        }

        /// <summary>
        /// Turns a default string back into a level by its first character and passes it to the
        /// DefaultValue setter. An empty or non-numeric string sets level 1. A digit of 0 or 6 to 9
        /// passes the parse, but the setter ignores it. For example, "7" changes nothing.
        /// </summary>
        public void ChgDefault(string NewDefaultValue)
        {
            if (NewDefaultValue.Length < 1)
            {
                DefaultValue = 1;
                return;
            }
            else
            {
                try
                {
                    DefaultValue = Convert.ToInt32(NewDefaultValue.Substring(0, 1));
                }
                catch (Exception)
                {
                    DefaultValue = 1;
                }
            }

        }

        private void e_comboControlPriority_Leave(object sender, EventArgs e)
        {
            bool okval = false;

            // An empty or blank entry is left as it is and nothing is saved.
            if (c_comboControlPriority.Text.Trim() == "")
            {
                return;
            }
            else
            {
                foreach (ComboItem item1 in c_comboControlPriority.Items)
                {
                    // Both sides are trimmed, so leading or trailing spaces in typed text still
                    // match a list item.
                    if (c_comboControlPriority.Text.Trim() == item1.Text.Trim())
                    {
                        okval = true;
                        break;
                    }
                }
                if (okval == false)
                {
                    // Focus is sent back to the combo before the error box appears, so the user
                    // stays on the field, and the invalid text is not saved.
                    c_comboControlPriority.Focus();
                    MessageBox.Show(OP_Data.GetText("Error", "ComboBoxNotInList"), OP_Data.GetText("Error", "InputError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                else
                {
                    string Text = c_comboControlPriority.Text.Trim();
                    // Only the part before the first space is saved. For example, " 2 High" saves
                    // "2". Text with no space is saved whole.
                    int PosEntry = Text.IndexOf(" ");
                    if (PosEntry > 0)
                    {
                        Text = Text.Substring(0, PosEntry);
                    }
                    m_FireSaveEvent(Text);
                }

            }

        }

    }

}
