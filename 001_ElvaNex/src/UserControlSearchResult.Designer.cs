namespace ElvaNex
{
	partial class UserControlSearchResult : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private DevComponents.DotNetBar.PanelEx c_panelExHeader;
		private DevComponents.DotNetBar.PanelEx c_panelExMain;
		private DevComponents.DotNetBar.Bar c_barHeader;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemClose;
		private OPControls.OPAdvTree c_advTreeSearch;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.Node node1;
		private DevComponents.AdvTree.Node c_nodeNoSearch;
		private DevComponents.AdvTree.Node node2;
		private DevComponents.AdvTree.Node c_nodeNoResult;
		private DevComponents.DotNetBar.TextBoxItem c_textBoxItemSearchPattern;
		private DevComponents.DotNetBar.ButtonItem c_buttonItemSearch;
		private DevComponents.DotNetBar.LabelItem c_labelItemStatus;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSearchResult));
			this.c_panelExHeader = new DevComponents.DotNetBar.PanelEx();
			this.c_barHeader = new DevComponents.DotNetBar.Bar();
			this.c_buttonItemClose = new DevComponents.DotNetBar.ButtonItem();
			this.c_textBoxItemSearchPattern = new DevComponents.DotNetBar.TextBoxItem();
			this.c_buttonItemSearch = new DevComponents.DotNetBar.ButtonItem();
			this.c_labelItemStatus = new DevComponents.DotNetBar.LabelItem();
			this.c_panelExMain = new DevComponents.DotNetBar.PanelEx();
			this.c_advTreeSearch = new OPControls.OPAdvTree();
			this.c_nodeNoSearch = new DevComponents.AdvTree.Node();
			this.c_nodeNoResult = new DevComponents.AdvTree.Node();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.node1 = new DevComponents.AdvTree.Node();
			this.node2 = new DevComponents.AdvTree.Node();
			this.c_panelExHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c_barHeader)).BeginInit();
			this.c_panelExMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c_advTreeSearch)).BeginInit();
			this.SuspendLayout();
			// 
			// c_panelExHeader
			// 
			this.c_panelExHeader.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_panelExHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.c_panelExHeader.Controls.Add(this.c_barHeader);
			this.c_panelExHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.c_panelExHeader.Location = new System.Drawing.Point(0, 0);
			this.c_panelExHeader.Name = "c_panelExHeader";
			this.c_panelExHeader.Size = new System.Drawing.Size(632, 25);
			this.c_panelExHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelExHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_panelExHeader.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_panelExHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.c_panelExHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_panelExHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_panelExHeader.Style.GradientAngle = 90;
			this.c_panelExHeader.TabIndex = 0;
			// 
			// c_barHeader
			// 
			this.c_barHeader.AntiAlias = true;
			this.c_barHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_barHeader.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.c_barHeader.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.c_textBoxItemSearchPattern,
			this.c_buttonItemSearch,
			this.c_labelItemStatus,
			this.c_buttonItemClose});
			this.c_barHeader.Location = new System.Drawing.Point(0, 0);
			this.c_barHeader.Name = "c_barHeader";
			this.c_barHeader.Size = new System.Drawing.Size(632, 25);
			this.c_barHeader.Stretch = true;
			this.c_barHeader.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.c_barHeader.TabIndex = 0;
			this.c_barHeader.TabStop = false;
			this.c_barHeader.Text = "bar1";
			// 
			// c_buttonItemClose
			// 
			this.c_buttonItemClose.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemClose.Image")));
			this.c_buttonItemClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.c_buttonItemClose.Name = "c_buttonItemClose";
			this.c_buttonItemClose.Text = "X: Close";
			this.c_buttonItemClose.Click += new System.EventHandler(this.e_buttonItemClose_Click);
			// 
			// c_textBoxItemSearchPattern
			// 
			this.c_textBoxItemSearchPattern.Name = "c_textBoxItemSearchPattern";
			this.c_textBoxItemSearchPattern.TextBoxWidth = 150;
			this.c_textBoxItemSearchPattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.c_textBoxItemSearchPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c_textBoxItemSearchPattern_KeyDown);
			// 
			// c_buttonItemSearch
			// 
			this.c_buttonItemSearch.Image = ((System.Drawing.Image)(resources.GetObject("c_buttonItemSearch.Image")));
			this.c_buttonItemSearch.Name = "c_buttonItemSearch";
			this.c_buttonItemSearch.Click += new System.EventHandler(this.e_buttonItemSearch_Click);
			// 
			// c_labelItemStatus
			// 
			this.c_labelItemStatus.Name = "c_labelItemStatus";
			this.c_labelItemStatus.Text = "Status";
			// 
			// c_panelExMain
			// 
			this.c_panelExMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.c_panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.c_panelExMain.Controls.Add(this.c_advTreeSearch);
			this.c_panelExMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_panelExMain.Location = new System.Drawing.Point(0, 25);
			this.c_panelExMain.Name = "c_panelExMain";
			this.c_panelExMain.Size = new System.Drawing.Size(632, 790);
			this.c_panelExMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.c_panelExMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.c_panelExMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.c_panelExMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.c_panelExMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.c_panelExMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.c_panelExMain.Style.GradientAngle = 90;
			this.c_panelExMain.TabIndex = 1;
			// 
			// c_advTreeSearch
			// 
			this.c_advTreeSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.c_advTreeSearch.AllowDrop = true;
			this.c_advTreeSearch.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.c_advTreeSearch.BackgroundStyle.Class = "TreeBorderKey";
			this.c_advTreeSearch.CellLayout = DevComponents.AdvTree.eCellLayout.TextBox;
			this.c_advTreeSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_advTreeSearch.DoubleClickTogglesNode = false;
			this.c_advTreeSearch.DragDropEnabled = false;
			this.c_advTreeSearch.DragDropNodeCopyEnabled = false;
			this.c_advTreeSearch.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.c_advTreeSearch.Location = new System.Drawing.Point(0, 0);
			this.c_advTreeSearch.Name = "c_advTreeSearch";
			this.c_advTreeSearch.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
			this.c_nodeNoSearch,
			this.c_nodeNoResult});
			this.c_advTreeSearch.NodesConnector = this.nodeConnector1;
			this.c_advTreeSearch.NodeStyle = this.elementStyle1;
			this.c_advTreeSearch.PathSeparator = ";";
			this.c_advTreeSearch.Size = new System.Drawing.Size(632, 790);
			this.c_advTreeSearch.Styles.Add(this.elementStyle1);
			this.c_advTreeSearch.TabIndex = 1;
			this.c_advTreeSearch.ToolTipCell = ValsaRix.enumToolTipSubItem.None;
			this.c_advTreeSearch.DoubleClick += new System.EventHandler(this.e_advTreeSearch_DoubleClick);
			this.c_advTreeSearch.SelectionChanged += new System.EventHandler(this.e_advTreeSearch_SelectionChanged);
			// 
			// c_nodeNoSearch
			// 
			this.c_nodeNoSearch.Expanded = true;
			this.c_nodeNoSearch.Name = "c_nodeNoSearch";
			// 
			// c_nodeNoResult
			// 
			this.c_nodeNoResult.Name = "c_nodeNoResult";
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.Class = "";
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// node1
			// 
			this.node1.Expanded = true;
			this.node1.Name = "node1";
			this.node1.Text = "X: No search results available";
			// 
			// node2
			// 
			this.node2.Name = "node2";
			this.node2.Text = "X: No Search Results";
			// 
			// UserControlSearchResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.c_panelExMain);
			this.Controls.Add(this.c_panelExHeader);
			this.Name = "UserControlSearchResult";
			this.Size = new System.Drawing.Size(632, 815);
			this.Load += new System.EventHandler(this.UserControlSearchResult_Load);
			this.c_panelExHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c_barHeader)).EndInit();
			this.c_panelExMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c_advTreeSearch)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	} 
} 
