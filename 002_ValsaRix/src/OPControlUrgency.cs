/*
 * Provides the urgency field of an issue form: a panel with a label and a combo box of five
 * levels, whose texts come from OP_Data under "ITD" with keys "ItemUrg1" to "ItemUrg5". Build
 * creates the controls at runtime and preselects the level named by the first character of the
 * configured default. The propertyGridConnect overloads rebind the fields to an existing panel so
 * that DefaultValue can be edited in a property grid, where changes are passed on for undo. At
 * runtime m_SetValue shows an issue's urgency, m_InitValue clears the box, and leaving the box
 * saves the chosen level.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Data.SqlServerCe;

// Auswahl der Liste mit den Prioritäten.
namespace ValsaRix
{
    public class OPControlUrgency : OPControl
    {
        private DevComponents.DotNetBar.PanelEx panelOPControl;
        private ComboBoxEx comboControlUrgency;
        private LabelX labelControlUrgency;
        private DevComponents.Editors.ComboItem comboItemUrgency1;
        private DevComponents.Editors.ComboItem comboItemUrgency2;
        private DevComponents.Editors.ComboItem comboItemUrgency3;
        private DevComponents.Editors.ComboItem comboItemUrgency4;
        private DevComponents.Editors.ComboItem comboItemUrgency5;

        /// <summary>
        /// Matches the panel size set in Build.
        /// </summary>
        public override System.Drawing.Size GetStandardSize
        {
            get
            {
                return new System.Drawing.Size(231, 27);
            }
        }
        /// <summary>
        /// Builds a fresh set of controls on each call and adds the panel to BaseContainer; the
        /// possibly updated strIssueTypeControl is returned so that the caller keeps the filled-in
        /// default.
        /// </summary>
        public override IssueTypeControls Build(PanelEx BaseContainer, IssueTypeControls strIssueTypeControl)
        {

            System.Drawing.Point point = new System.Drawing.Point(strIssueTypeControl.PosH, strIssueTypeControl.PosV);
            IsAssigned = true;
            this.panelOPControl = new DevComponents.DotNetBar.PanelEx();
            this.labelControlUrgency = new DevComponents.DotNetBar.LabelX();
            this.comboControlUrgency = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItemUrgency1 = new DevComponents.Editors.ComboItem();
            this.comboItemUrgency2 = new DevComponents.Editors.ComboItem();
            this.comboItemUrgency3 = new DevComponents.Editors.ComboItem();
            this.comboItemUrgency4 = new DevComponents.Editors.ComboItem();
            this.comboItemUrgency5 = new DevComponents.Editors.ComboItem();
            this.panelOPControl.SuspendLayout();
            // 
            // panelOPControl
            // 
            this.panelOPControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelOPControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelOPControl.Controls.Add(this.comboControlUrgency);
            this.panelOPControl.Controls.Add(this.labelControlUrgency);
            this.panelOPControl.Location = new System.Drawing.Point(24, 38);
            this.panelOPControl.Name = "panelControlUrgency";
            this.panelOPControl.Size = new System.Drawing.Size(231, 27);
            this.panelOPControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelOPControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelOPControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelOPControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelOPControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelOPControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelOPControl.Style.GradientAngle = 90;
            this.panelOPControl.TabIndex = 0;
            this.panelOPControl.Text = "";
            // 
            // labelControlUrgency
            // 
            this.labelControlUrgency.Font = StandardFont;
            this.labelControlUrgency.Location = new System.Drawing.Point(5, 3);
            this.labelControlUrgency.Name = "labelControlUrgency";
            this.labelControlUrgency.Size = new System.Drawing.Size(78, 21);
            this.labelControlUrgency.TabIndex = 0;
            this.labelControlUrgency.Text = OP_Data.GetText("ITD", "Urgency");
            // 
            // comboControlUrgency
            // 
            this.comboControlUrgency.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.comboControlUrgency.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboControlUrgency.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboControlUrgency.DisplayMember = "Text";
            this.comboControlUrgency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboControlUrgency.FormattingEnabled = true;
            this.comboControlUrgency.ItemHeight = 14;
            this.comboControlUrgency.Items.AddRange(new object[] {
            this.comboItemUrgency1,
            this.comboItemUrgency2,
            this.comboItemUrgency3,
            this.comboItemUrgency4,
            this.comboItemUrgency5});
            this.comboControlUrgency.Location = new System.Drawing.Point(82, 3);
            this.comboControlUrgency.Name = "comboControlUrgency";
            this.comboControlUrgency.Size = new System.Drawing.Size(146, 20);
            this.comboControlUrgency.TabIndex = 1;
            this.comboControlUrgency.Leave += new System.EventHandler(this.e_comboControlUrgency_Leave);
            this.comboItemUrgency1.Text = OP_Data.GetText("ITD", "ItemUrg1");
            this.comboItemUrgency2.Text = OP_Data.GetText("ITD", "ItemUrg2");
            this.comboItemUrgency3.Text = OP_Data.GetText("ITD", "ItemUrg3");
            this.comboItemUrgency4.Text = OP_Data.GetText("ITD", "ItemUrg4");
            this.comboItemUrgency5.Text = OP_Data.GetText("ITD", "ItemUrg5");
            // Without a default, level 3's text is stored. Only its first character selects the
            // level, so a default such as "3 ..." chooses "ItemUrg3".
            if ((strIssueTypeControl.DefaultValue == null)
              || (strIssueTypeControl.DefaultValue.Length < 1))
            { strIssueTypeControl.DefaultValue = comboItemUrgency3.Text; }
            this.comboControlUrgency.Text = OP_Data.GetText("ITD", "ItemUrg" + strIssueTypeControl.DefaultValue.Substring(0, 1));


            CommonSettings(panelOPControl, strIssueTypeControl, OPSystem);

            BaseContainer.Controls.Add(this.panelOPControl);

            return strIssueTypeControl;
        }
        /// <summary>
        /// Takes the panel already held in this object, binds the combo and label inside it, and
        /// shows this object in the grid so that its public properties such as DefaultValue become
        /// editable.
        /// </summary>
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, IssueTypeControls strAktIssueTypeControl)
        {
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return g_strIssueTypeControl;
        }
        /// <summary>
        /// Same as the other overload, but the panel to bind to is supplied by the caller.
        /// </summary>
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, object panelContainer, IssueTypeControls strAktIssueTypeControl)
        {
            this.panelOPControl = (DevComponents.DotNetBar.PanelEx)panelContainer;
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return g_strIssueTypeControl;
        }
        /// <summary>
        /// An urgency of 0 counts as unset and is replaced in the issue itself by the default's
        /// first digit. For example, a default of "4 ..." writes 4 and shows the "ItemUrg4" text.
        /// </summary>
        public override void m_SetValue(Issue pstr_Issue)
        {
            if (pstr_Issue.Urgency == 0)
            { pstr_Issue.Urgency = Convert.ToInt32(gstr_IssueTypeControl.DefaultValue.Substring(0, 1)); }

            this.comboControlUrgency.Text = OP_Data.GetText("ITD", "ItemUrg" + Convert.ToString(pstr_Issue.Urgency));
            this.comboControlUrgency.Enabled = true;
        }
        public override void m_InitValue(Issue pstr_Issue)
        {
            // The box stays empty and disabled until m_SetValue shows an issue.
            this.comboControlUrgency.Text = "";
            this.comboControlUrgency.Enabled = false;
        }
        /// <summary>
        /// Saves the chosen level, as OPControlPriority does: blank text saves nothing, a text that is not in the
        /// list is refused, and of a level text only the number before the first space is saved.
        /// </summary>
        private void e_comboControlUrgency_Leave(object sender, EventArgs e)
        {
            if (this.comboControlUrgency.Text.Trim() == "") return;
            foreach (DevComponents.Editors.ComboItem item in this.comboControlUrgency.Items)
            {
                // The trimmed texts must match exactly, including case; for example "3 Medium"
                // saves "3".
                if (this.comboControlUrgency.Text.Trim() == item.Text.Trim())
                { m_FireSaveEvent(item.Text.Trim().Split(' ')[0]); return; }
            }
            // Focus is put back on the box before the error appears, so the user stays on the
            // invalid entry.
            this.comboControlUrgency.Focus();
            MessageBox.Show(OP_Data.GetText("Error", "ComboBoxNotInList"), OP_Data.GetText("Error", "InputError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #region user functions
        /// <summary>
        /// Finds the combo box and label among the panel's children by type; if several children
        /// share a type, the last one found is used. It then shows the stored default text.
        /// </summary>
        public void ControlProperties(ref DevComponents.DotNetBar.PanelEx panelOPControl, ref IssueTypeControls strAktIssueTypeControl)
        {
            this.panelOPControl = panelOPControl;
            this.g_strIssueTypeControl = strAktIssueTypeControl;
            OPControlPanel = panelOPControl;
            foreach (Control item in OPControlPanel.Controls)
            {
                if (item is DevComponents.DotNetBar.Controls.ComboBoxEx)
                { this.comboControlUrgency = (DevComponents.DotNetBar.Controls.ComboBoxEx)item; }
                if (item is DevComponents.DotNetBar.LabelX)
                { this.labelControlUrgency = (DevComponents.DotNetBar.LabelX)item; }
            }
            this.comboControlUrgency.Text = g_strIssueTypeControl.DefaultValue;
        }

        #region Object properties
        /// <summary>
        /// Reads the level from the first character of the stored text, e.g. "5 ..." gives 5; an
        /// empty or non-numeric text gives 1.
        /// </summary>
        public int DefaultValue
        {
            get
            {
                if (g_strIssueTypeControl.DefaultValue.Length < 1) return 1;
                try { return Convert.ToInt32(g_strIssueTypeControl.DefaultValue.Substring(0, 1)); }
                catch { return 1; }
            }
            set
            {
                // Values outside 1 to 5 are ignored without any change or undo entry.
                if (value != 1
                &&  value != 2
                &&  value != 3 
                &&  value != 4 
                &&  value != 5) return;

                // The localized level text, not the number, is what gets stored as the default,
                // and the getter reads its first character back.
                String strDefval = OP_Data.GetText("ITD", "ItemUrg" + Convert.ToString(value));

                this.comboControlUrgency.Text = strDefval;
                this.comboControlUrgency.Refresh();

                // The prior settings are captured before the change, so that both states can be
                // passed on with the action name "ChgDefault".
                IssueTypeControls strIssueTypeControlOld = g_strIssueTypeControl;
                g_strIssueTypeControl.DefaultValue = strDefval;
                UndoMessageForwarder("ChgDefault", strIssueTypeControlOld, g_strIssueTypeControl);
            }
        }
        #endregion Object properties
        /// <summary>
        /// Its name matches the action string used by the DefaultValue setter. It takes the first
        /// character of the given text as the level; empty or non-numeric input selects level 1.
        /// </summary>
        public void ChgDefault(string NewDefaultValue)
        {
            if (NewDefaultValue.Length < 1)
            { this.DefaultValue = 1; return; }

            try { this.DefaultValue = Convert.ToInt32(NewDefaultValue.Substring(0, 1)); }
            catch { this.DefaultValue = 1; }
        }
        #endregion user functions
    }
}
