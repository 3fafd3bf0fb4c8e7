/*
 * A user control that stacks a bold header label on a filled panel above a bottom-docked ribbon
 * bar, which stays visible only when pr_IsDevelopmentSystem is true. The ribbon bar is given this
 * control as g_SourceForm. On the first Load, and on each of the bar's ControlItemsChanged events,
 * the parent's name and the parent itself are passed to OPControlSettings.m_SetControlItems. The
 * Text property reads and writes the header label.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.SqlServerCe;
using DevComponents;
using DevComponents.DotNetBar;

namespace ValsaRix
{
    public class PanelOP : UserControl
    {
        #region VarDeclaration
        private System.ComponentModel.IContainer components = null;
        private ControlOPRibbonBar c_controlOPRibbonBar;
        private LabelX c_labelXHeader;
        private PanelEx c_panelEx;
        /// <summary>
        /// Set only after the settings have been applied once in Load; while OP_Data.ConnOP_Text is
        /// null it stays false, so a later Load still applies them.
        /// </summary>
        private bool g_shown;        
        #endregion

        #region MethodDeclaration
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
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.c_labelXHeader = new DevComponents.DotNetBar.LabelX();
            this.c_controlOPRibbonBar = new ControlOPRibbonBar();
            this.c_panelEx = new DevComponents.DotNetBar.PanelEx();
            this.c_panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // c_labelXHeader
            // 
            this.c_labelXHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c_labelXHeader.Location = new System.Drawing.Point(5, 3);
            this.c_labelXHeader.Name = "c_labelXHeader";
            this.c_labelXHeader.Size = new System.Drawing.Size(433, 21);
            this.c_labelXHeader.TabIndex = 1;
            this.c_labelXHeader.Text = "Headertext";
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 261);
            this.c_controlOPRibbonBar.Name = "c_controlOPRibbonBar";
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(446, 13);
            this.c_controlOPRibbonBar.TabIndex = 0;
            this.c_controlOPRibbonBar.Load += new System.EventHandler(this.c_controlOPRibbonBar_Load);
            // 
            // c_panelEx
            // 
            this.c_panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_panelEx.Controls.Add(this.c_labelXHeader);
            this.c_panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_panelEx.Location = new System.Drawing.Point(0, 0);
            this.c_panelEx.Name = "c_panelEx";
            this.c_panelEx.Size = new System.Drawing.Size(446, 261);
            this.c_panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.c_panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.c_panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_panelEx.Style.GradientAngle = 90;
            this.c_panelEx.TabIndex = 0;
            // 
            // PanelOP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_panelEx);
            this.Controls.Add(this.c_controlOPRibbonBar);
            this.Name = "PanelOP";
            this.Size = new System.Drawing.Size(446, 274);
            this.Load += new System.EventHandler(this.e_PanelOP_Load);
            this.c_panelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public PanelOP()
        {
            InitializeComponent();
            if (!OPConfiguration.pr_IsDevelopmentSystem)
                c_controlOPRibbonBar.Hide();
            // The bar must exist before this runs, so InitializeComponent comes first.
            c_controlOPRibbonBar.g_SourceForm = this;
            c_controlOPRibbonBar.ControlItemsChanged += new ControlOPRibbonBar.ControlItemsChangedDelegate(e_controlOPRibbonBar_ControlItemsChanged);
        }       

        private void e_PanelOP_Load(object sender, EventArgs e)
        {
            if (!g_shown && OP_Data.ConnOP_Text != null)
            {                
                OPControlSettings.m_SetControlItems(this.Parent.Name, this.Parent);
                g_shown = true;
            }
        }

        /// <summary>
        /// Unlike Load, this applies the settings again on every event, without checking g_shown or
        /// ConnOP_Text.
        /// </summary>
        private void e_controlOPRibbonBar_ControlItemsChanged()
        {
            OPControlSettings.m_SetControlItems(this.Parent.Name, this.Parent);
        }

        [System.ComponentModel.Description("Sets the header text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appeareace")]
        public override string Text
        {
            get { return c_labelXHeader.Text; }
            set 
            { 
                c_labelXHeader.Text = value;
                // Only an exactly empty string hides the label; a null or " " value leaves it
                // visible.
                if(value == "")
                {
                    c_labelXHeader.Hide();
                    return;
                }
                // An earlier empty value hid the label, so setting "A" after "" has to show it
                // again.
                if (!c_labelXHeader.Visible)
                    c_labelXHeader.Show();
            }
        }

        private void c_controlOPRibbonBar_Load(object sender, EventArgs e)
        {

        }
    }
}
