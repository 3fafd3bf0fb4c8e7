/*
 * Builds and maintains a tabbed panel inside a container panel. Build creates a bordered PanelEx
 * that holds a DotNetBar TabStrip, stores it in shared static fields of OPControl, and fills it
 * through SetTabs from the semicolon-separated TextList of an IssueTypeControls record. The
 * propertyGridConnect overloads call ControlProperties, which binds the instance to an existing
 * panel and record, finds its TabStrip and fills the Tabs array shown in the property grid. The
 * Tabs, Docking and Size setters write the edited values back into the record, update the controls
 * and pass the record captured before the change and the updated one to UndoMessageForwarder under
 * the names of the public ChgTabs, ChgDocking and ChgSize methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

namespace ValsaRix
{
    public class OPControlTab : OPControl
    {
        /// <summary>
        /// One entry of the Tabs property edited in the property grid: the text and the optional
        /// icon of a single tab.
        /// </summary>
        public class TabStructure
        {
            public string text;
            public Icon icon;

            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }
            public System.Drawing.Icon Icon 
            {
                get 
                {
                    return icon;
                }
                set
                {
                     icon = value;
                }
            }
        }

        // Variables specific to the OPControlTab
        private DevComponents.DotNetBar.TabStrip tabStrip;
        private DevComponents.DotNetBar.PanelEx panelOPControl;
        /// <summary>
        /// Filled by ControlProperties and replaced by the Tabs setter; it stays null until one of
        /// them runs.
        /// </summary>
        private TabStructure[] tabs;

        /// <summary>
        /// Owns the TabItem objects that SetTabs creates.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        // Initialized the tabstrip control on the panel
        // Set the tabs
        public override IssueTypeControls Build(PanelEx BaseContainer, IssueTypeControls strIssueTypeControl)
        {
            // With no tab texts the record gets two default tabs, each the localized label plus "
            // 1" or " 2" (label L gives "L 1;L 2"). It also gets a ColumnList of ";", which is two
            // empty icon entries, a size 20 pixels smaller than the container in each dimension,
            // and bottom docking.
            if(strIssueTypeControl.TextList == null || strIssueTypeControl.TextList == "")
            {
                string strLabel=OP_Data.GetText("ITD","tabPage");
                strIssueTypeControl.TextList = strLabel + " " + "1" + ";" + strLabel + " " + "2";
                strIssueTypeControl.ColumnList = ";";
                strIssueTypeControl.Width = BaseContainer.Size.Width - 20;
                strIssueTypeControl.Height = BaseContainer.Size.Height - 20;
                strIssueTypeControl.Docking = (int)DockStyle.Bottom;
            }
            this.tabStrip = new TabStrip();
            this.panelOPControl = new PanelEx();

            // Layout stays suspended while both controls are configured and tabs are added; it
            // resumes at the end of Build.
            this.panelOPControl.SuspendLayout();
            this.tabStrip.SuspendLayout();

            // 
            // tabStrip Layout
            // 
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CanReorderTabs = true;
            this.tabStrip.CloseButtonVisible = true;
            this.tabStrip.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip.Location = new System.Drawing.Point(0, 0);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // Only a starting size: SetTabs later gives the strip the panel's size and docks it
            // with Fill.
            this.tabStrip.Size = new System.Drawing.Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
            this.tabStrip.Style = eTabStripStyle.SimulatedTheme;
            this.tabStrip.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;

            // 
            // panelOPControl
            // 
            this.panelOPControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelOPControl.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelOPControl.Controls.Add(this.tabStrip);
            this.panelOPControl.Dock = (DockStyle)strIssueTypeControl.Docking;
            this.panelOPControl.Location = new System.Drawing.Point(0, 194);
            this.panelOPControl.Name = "panelOPControl";
            this.panelOPControl.Size = new System.Drawing.Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
            this.panelOPControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelOPControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelOPControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelOPControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelOPControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelOPControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelOPControl.Style.GradientAngle = 90;
            CommonSettings(panelOPControl, strIssueTypeControl, OPControl.OPSystem);

            // These are static fields, so each Build overwrites the panel and container that other
            // code reads from them.
            OPControl.panelTab = this.panelOPControl;
            OPControl.panelContainer = BaseContainer;
            BaseContainer.Controls.Add(this.panelOPControl);

            // Must run after tabStrip and panelOPControl exist, because SetTabs sizes the strip
            // from the panel and adds pages to it.
            SetTabs(strIssueTypeControl);

            // The click handler on the strip is attached only in design mode.
            if (OPControl.DesignMode)
            {
                this.tabStrip.MouseClick += new System.Windows.Forms.MouseEventHandler(panel_MouseClick);
            }

            this.panelOPControl.ResumeLayout(true);
            this.tabStrip.ResumeLayout(true);

            // Returns the record, which may now hold the defaults set above.
            return strIssueTypeControl;
        }

        /// <summary>
        /// Rebuilds the tab items from TextList. New tab i reuses the page control of old tab i;
        /// tabs beyond the old count get a fresh PanelEx page. Pages of old tabs beyond the new
        /// count are not re-added. Example: three old tabs and TextList "A;B" give A and B with the
        /// first two pages. A non-empty DefaultValue is read as the zero-based index of the tab to
        /// select, so a non-numeric value makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public void SetTabs(IssueTypeControls strIssueTypeControl)
        {
            tabStrip.Size = panelOPControl.Size;
            tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            // Save current tabs and the attached control
            int TabCount = tabStrip.Tabs.Count;
            TabItem[] tempTabItem = new TabItem[TabCount];
            int count = 0;
            foreach(TabItem item in tabStrip.Tabs)
            {
                tempTabItem[count] = item ;
                tabStrip.Controls.Clear();
                count++;
            }
            tabStrip.Tabs.Clear();
 
            //Split strDataText and strIconFilename and set tabs with text
            string[] strTextsArray=strIssueTypeControl.TextList.Split(';');
            string strIconsFilename = strIssueTypeControl.ColumnList;
            string[] strIconArray = strIconsFilename.Split(';');

            int arrayLength = strTextsArray.GetLength(0);
            int iconsLength = strIconArray.GetLength(0);

            // Add Tabs
            for (int i = 0; i < arrayLength; i++)
            {
                TabItem newTab = new TabItem(this.components);
                newTab.Text = strTextsArray[i];
                if (strIssueTypeControl.DefaultValue != "" && i == System.Convert.ToInt32(strIssueTypeControl.DefaultValue))
                {
                    tabStrip.SelectedTab = newTab;
                }
                tabStrip.Tabs.Add(newTab);
                if (TabCount>i)
                {
                    newTab.AttachedControl = tempTabItem[i].AttachedControl;
                    // Pages sit under a 25-pixel tab row. For example, a 300x200 strip gives a
                    // 300x175 page at (0,25).
                    newTab.AttachedControl.Size = new System.Drawing.Size(tabStrip.Size.Width, tabStrip.Size.Height - 25);
                    newTab.AttachedControl.Location = new System.Drawing.Point(0, 25);
                    tabStrip.Controls.Add(tempTabItem[i].AttachedControl);
                }
                else
                {
                    PanelEx tabControlPanel = new PanelEx();
                    // Anchored to the bottom, left and right, so the page follows the strip's
                    // width and bottom edge.
                    tabControlPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
                    tabControlPanel.Cursor = System.Windows.Forms.Cursors.Default;
                    tabControlPanel.CanvasColor = System.Drawing.SystemColors.Control;
                    tabControlPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
                    tabControlPanel.Location = new System.Drawing.Point(0, 25);
                    tabControlPanel.Name = "Panel " + strTextsArray[i];
                    tabControlPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
                    tabControlPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                    tabControlPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                    tabControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                    tabControlPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                    tabControlPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                    tabControlPanel.Style.GradientAngle = 90;
                    tabControlPanel.Size = new System.Drawing.Size(tabStrip.Size.Width, tabStrip.Size.Height - 25);
                    tabStrip.Controls.Add(tabControlPanel);
                    newTab.AttachedControl = tabControlPanel;
                }
            }

            panelOPControl.Cursor = System.Windows.Forms.Cursors.Default;
            // Shows the move cursor when the control is not docked and the hand cursor when it is.
            if (strIssueTypeControl.Docking == (int)DockStyle.None)
            {
                tabStrip.Cursor = System.Windows.Forms.Cursors.SizeAll;
            }
            else
            {
                tabStrip.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        /// <summary>
        /// Uses the panel this instance already holds. Selecting this object shows the Tabs,
        /// Docking and Size properties in the grid.
        /// </summary>
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, IssueTypeControls strAktIssueTypeControl)
        {
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return strAktIssueTypeControl;
        }

        /// <summary>
        /// The supplied container replaces the current panel. The cast throws InvalidCastException
        /// if it is not a PanelEx.
        /// </summary>
        public override IssueTypeControls propertyGridConnect(AdvPropertyGrid propertyGrid, object panelContainer, IssueTypeControls strAktIssueTypeControl)
        {
            panelOPControl = (PanelEx)panelContainer;
            ControlProperties(ref panelOPControl, ref strAktIssueTypeControl);
            propertyGrid.SelectedObject = this;
            return strAktIssueTypeControl;
        }

        /// <summary>
        /// Binds this instance to an existing panel and record and publishes the panel through
        /// OPControl.OPControlPanel. It rebuilds the tabs array with one entry per TextList part
        /// and leaves every icon null. It then marks the control as sizable with docking.
        /// </summary>
        public void ControlProperties(ref PanelEx panelOPControl, ref IssueTypeControls strAktIssueTypeControl)
        {
            this.panelOPControl = panelOPControl;
            g_strIssueTypeControl = strAktIssueTypeControl;
            OPControl.OPControlPanel = panelOPControl;
            foreach (Control control in panelOPControl.Controls)
            {
                // The as-cast writes null for any child that is not a TabStrip, so tabStrip ends
                // up null when the panel has none, even if it was set before.
                tabStrip = control as TabStrip;
                if (tabStrip != null)
                {
                    break;
                }
            }
            //Split strDataText and set the tab texts
            string[] strTextsArray = g_strIssueTypeControl.TextList.Split(';');
            int arrayLength = strTextsArray.GetLength(0);
            // For example, "A;B;C" gives three entries with texts A, B and C.
            this.tabs = new TabStructure[strTextsArray.GetLength(0)];
            int count = 0;
            foreach (string tabText in strTextsArray)
            {
                this.Tabs[count] = new TabStructure();
                this.Tabs[count].Text = tabText;
                
                count++;

            }
            _SizeAble = enumSizeAble.WithDocking;
        }

        [Category("Appeareance")]
        [Description("Text and icons of the tab items")]
        public TabStructure[] Tabs
        {
            get { return tabs; }
            // Rebuilds TextList and ColumnList from the new array. Each icon is stored as handle,
            // width and height joined by commas, and a tab without an icon leaves an empty slot.
            // Example: "A" with a 16x16 icon whose handle is h, plus "B" with no icon, gives "A;B"
            // and "h,16,16;". A null value throws when its length is read.
            set 
            {
                IssueTypeControls strAkt = g_strIssueTypeControl;
                //Split strDataText 
                string[] strOldTexts = g_strIssueTypeControl.TextList.Split(';');
                int oldTabCount = strOldTexts.GetLength(0);
                //and set tabs with text and icons
                TabStructure[] strArrayTab = value;
                int arrayLength = strArrayTab.GetLength(0);
                
                // Generation new tab strings and new icons
                g_strIssueTypeControl.TextList = "";
                g_strIssueTypeControl.ColumnList = "";
                for (int i = 0; i < arrayLength; i++)
                {
                    if (i > 0)
                    {
                        g_strIssueTypeControl.TextList = g_strIssueTypeControl.TextList + ";";
                        g_strIssueTypeControl.ColumnList = g_strIssueTypeControl.ColumnList + ";";
                    }
                    g_strIssueTypeControl.TextList = g_strIssueTypeControl.TextList + strArrayTab[i].Text;
                    if (strArrayTab[i].Icon != null)
                    {
                        g_strIssueTypeControl.ColumnList = g_strIssueTypeControl.ColumnList + strArrayTab[i].Icon.Handle + "," + strArrayTab[i].Icon.Width + "," + strArrayTab[i].Icon.Height;
                    }
                }
                
                // Set new tabstrip values
                if (arrayLength == oldTabCount)
                {
                    foreach (Control control in panelOPControl.Controls)
                    {
                        if (control is TabStrip)
                        {
                            tabStrip = (TabStrip)control;
                            break;
                        }
                    }
                    int count = 0;
                    // Matches strip tabs to array entries by position, which relies on the strip
                    // holding exactly arrayLength tabs.
                    foreach (TabItem tab in tabStrip.Tabs)
                    {
                        tab.Text = strArrayTab[count].Text;
                        tab.Icon = strArrayTab[count].Icon;
                        count++;
                    }
                    panelOPControl.Refresh();
                }
                else
                {
                    // Acutualize tab count
                    
                    SetTabs(g_strIssueTypeControl);
                }
                tabs = value;

                // The undo entry names ChgTabs, the method that takes the tab texts.
                UndoMessageForwarder("ChgTabs",strAkt,g_strIssueTypeControl);
            }
        }

        /// <summary>
        /// Rebuilds the tab entries from the semicolon-separated texts alone. Assigning Tabs runs
        /// its setter, so the record and strip are updated and a new ChgTabs undo message is sent.
        /// </summary>
        public void ChgTabs(string NewText, string NewIcons)
        {
            //Split strDataText and strIconFilename and set tabs with text
            string[] strTextsArray = NewText.Split(';');
            string[] strIconArray = NewIcons.Split(';');
            TabStructure[] strNewTextIcons = new TabStructure[strTextsArray.GetLength(0)];
            int count = 0;
            foreach (string tabText in strTextsArray)
            {
                strNewTextIcons[count] = new TabStructure();
                strNewTextIcons[count].Text = tabText;

                count++;

            }
            Tabs = strNewTextIcons;
        }

        [Category("Appeareance")]
        [Description("set fixed position of the tab strip")]
        public DockStyle Docking
        {
            get { return (DockStyle)g_strIssueTypeControl.Docking; }
            // Ends the current resize handling, docks the panel and records the new style. It then
            // adjusts the record to the parent panel and creates a new Resize object for the
            // parent, which must be a PanelEx.
            set 
            {
                IssueTypeControls strAkt = g_strIssueTypeControl;
                _Resize.Finish();
                panelOPControl.Dock = value;
                panelOPControl.Refresh();
                g_strIssueTypeControl.Docking = (int)value;
                if (value == DockStyle.Bottom || value == DockStyle.Top)
                {
                    // Top and bottom docking take the full parent width; left and right docking
                    // take the full parent height.
                    g_strIssueTypeControl.Width = panelOPControl.Parent.Size.Width; ;
                }
                if (value == DockStyle.Left || value == DockStyle.Right)
                {
                    g_strIssueTypeControl.Height = panelOPControl.Parent.Size.Height;
                }
                if (value == DockStyle.Bottom)
                {
                    // Places the control against the bottom edge. For example, a parent 600 high
                    // and a control 150 high give PosV 450. Right docking does the same
                    // horizontally, while Fill and None leave position and size unchanged.
                    g_strIssueTypeControl.PosV = panelOPControl.Parent.Size.Height - (g_strIssueTypeControl.Height);
                }
                if (value == DockStyle.Top)
                {
                    g_strIssueTypeControl.PosV = 0;
                }
                if (value == DockStyle.Left)
                {
                    g_strIssueTypeControl.PosH = 0;
                }
                if (value == DockStyle.Right)
                {
                    g_strIssueTypeControl.PosH = panelOPControl.Parent.Size.Width - (g_strIssueTypeControl.Width); ;
                }
                UndoMessageForwarder("ChgDocking", strAkt, g_strIssueTypeControl);
                _Resize = new Resize(((PanelEx)panelOPControl.Parent), this, g_strIssueTypeControl);
            }
        }

        /// <summary>
        /// Replays a docking change from its integer form through the Docking setter, which sends
        /// another ChgDocking undo message.
        /// </summary>
        public void ChgDocking(int docking)
        {
            Docking = (DockStyle)docking;
        }

        [Category("Appeareance")]
        [Description("set fixed position of the tab strip")]
        public Size Size
        {
            get { return new Size(g_strIssueTypeControl.Width, g_strIssueTypeControl.Height); }

            // Resizes the panel, stores the new size in the record and sends the ChgSize undo
            // message. SetTabs then refits the strip and every page to the new size before
            // ResizeRefresh runs.
            set
            {
                IssueTypeControls strAkt = g_strIssueTypeControl;
                this.panelOPControl.Size = value;
                panelOPControl.Refresh();
                g_strIssueTypeControl.Width = value.Width;
                g_strIssueTypeControl.Height = value.Height;
                UndoMessageForwarder("ChgSize", strAkt, g_strIssueTypeControl);

                SetTabs(g_strIssueTypeControl);
                ResizeRefresh();
            }
        }

        /// <summary>
        /// Applies a stored size and position. Assigning this.Size runs the Size setter, which
        /// rebuilds the tabs and sends a ChgSize undo message. The position from the record is then
        /// copied into the record and the panel's Location.
        /// </summary>
        public void ChgSize(IssueTypeControls strIssueTypeControl)
        {
            panelOPControl.Size = new Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
            this.Size = new Size(strIssueTypeControl.Width, strIssueTypeControl.Height);
            g_strIssueTypeControl.Width = strIssueTypeControl.Width;
            g_strIssueTypeControl.Height = strIssueTypeControl.Height;
            g_strIssueTypeControl.PosH = strIssueTypeControl.PosH;
            g_strIssueTypeControl.PosV = strIssueTypeControl.PosV;
            panelOPControl.Width = strIssueTypeControl.Width;
            panelOPControl.Height = strIssueTypeControl.Height;
            panelOPControl.Location = new Point(strIssueTypeControl.PosH, strIssueTypeControl.PosV);
        }
    }
}
