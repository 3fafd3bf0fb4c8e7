/*
 * Draws a thin bar across its host: a panel fills it and a small "T" button is anchored to the
 * right edge. The button opens a FormControlProperties window for the control held in
 * g_SourceForm, stepping up to the parent when that control is a PanelOP. When that window raises
 * ControlItemChanged, the bar raises its own ControlItemsChanged event, so owners can react to
 * edits without referring to the window. g_SourceForm has to be set before the button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ValsaRix
{
    public class ControlOPRibbonBar : UserControl
    {
        //Event Declaration
        public event ControlItemsChangedDelegate ControlItemsChanged;
        public delegate void ControlItemsChangedDelegate();

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        private PanelEx c_panelEx;
        private ButtonX c_buttonXControlItems;

        private void InitializeComponent()
        {
            this.c_panelEx = new DevComponents.DotNetBar.PanelEx();
            this.c_buttonXControlItems = new DevComponents.DotNetBar.ButtonX();
            this.c_panelEx.SuspendLayout();
            this.SuspendLayout();
            // c_panelEx
            this.c_panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.c_panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.c_panelEx.Controls.Add(this.c_buttonXControlItems);
            this.c_panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_panelEx.Location = new System.Drawing.Point(0, 0);
            this.c_panelEx.Name = "c_panelEx";
            this.c_panelEx.Size = new System.Drawing.Size(534, 15);
            this.c_panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.c_panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.c_panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.c_panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.c_panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.c_panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.c_panelEx.Style.GradientAngle = 90;
            this.c_panelEx.TabIndex = 0;
            this.c_panelEx.Click += new System.EventHandler(this.c_panelEx_Click);
            // c_buttonXControlItems
            this.c_buttonXControlItems.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXControlItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.c_buttonXControlItems.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXControlItems.Location = new System.Drawing.Point(515, 0);
            this.c_buttonXControlItems.Name = "c_buttonXControlItems";
            this.c_buttonXControlItems.Size = new System.Drawing.Size(19, 15);
            this.c_buttonXControlItems.TabIndex = 0;
            this.c_buttonXControlItems.TabStop = false;
            this.c_buttonXControlItems.Text = "T";
            this.c_buttonXControlItems.Click += new System.EventHandler(this.e_buttonXControlItems_Click);
            // ControlOPRibbonBar
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_panelEx);
            this.Name = "ControlOPRibbonBar";
            this.Size = new System.Drawing.Size(534, 15);
            this.c_panelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Constructor
        public ControlOPRibbonBar()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void c_panelEx_Click(object sender, EventArgs e)
        {
        }

        public Control g_SourceForm;
        /// <summary>
        /// Each click builds a new properties window with its own subscription, so several windows
        /// can be open at once.
        /// </summary>
        private void e_buttonXControlItems_Click(object sender, EventArgs e)
        {
            // If g_SourceForm was never set, null is passed on, because the "is" test below is
            // false for null.
            Control l_Source = g_SourceForm;
            //If the source is a PanelOP, its parent is used
            if (l_Source is PanelOP)
            {
                // Only one level is climbed; the PanelOP's direct parent is used as the source.
                l_Source = l_Source.Parent;
            }
            FormControlProperties FCP = new FormControlProperties(l_Source);
            // Subscribing before Show means no change made in the window is missed.
            FCP.ControlItemChanged += new FormControlProperties.ControlItemChangedDelegate(this.e_FormControlProperties_ControlItemChanged);
            FCP.Show();
        }

        private void e_FormControlProperties_ControlItemChanged()
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException.
            if (ControlItemsChanged != null)
            {
                ControlItemsChanged();
            }
        }
        #endregion
    }
}
