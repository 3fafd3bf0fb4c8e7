/*
 * Base ribbon form that links its embedded ControlOPRibbonBar back to itself and shows the bar
 * only on development systems. Control-item settings keyed by the form's Name are applied on the
 * first Load, if OP_Data.ConnOP_System is set, and again each time the bar raises
 * ControlItemsChanged.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Word;
using TXTextControl;

namespace ValsaRix
{
    public partial class FormOPRibbon : DevComponents.DotNetBar.Office2007RibbonForm
    {
        public FormOPRibbon()
        {
            // Must run first, because it creates c_controlOPRibbonBar, which the next lines use.
            this.InitializeComponent();

            if (!OPConfiguration.pr_IsDevelopmentSystem) { this.c_controlOPRibbonBar.Hide(); }

            this.c_controlOPRibbonBar.g_SourceForm = this;

            this.c_controlOPRibbonBar.ControlItemsChanged += new ControlOPRibbonBar.ControlItemsChangedDelegate(this.e_controlOPRibbonBar_ControlItemsChanged);

        } // public FormOPRibbon()

        public bool g_shown;

        /// <summary>
        /// Wraps the public field g_shown; once true, Load skips applying settings and refreshing.
        /// </summary>
        public bool pr_TextShown
        {
            get { return g_shown; }

            set { g_shown = value; }
        }

        private void FormOPRibbon_Load(object sender, EventArgs e)
        {
            if(!this.pr_TextShown)
            { 
                if (OP_Data.ConnOP_System != null)
                {
                    OPControlSettings.m_SetControlItems(this.Name, this);

                } // if (OP_Data.ConnOP_System != null)

                this.Refresh();

                // Set even when no connection existed, so settings are not retried on a later
                // Load.
                this.pr_TextShown = true;

            } // if(!this.pr_TextShown)

        } // private void FormOPRibbon_Load(object sender, System.EventArgs e)

        /// <summary>
        /// Re-applies settings with no check of OP_Data.ConnOP_System, unlike Load.
        /// </summary>
        private void e_controlOPRibbonBar_ControlItemsChanged()
        {
            OPControlSettings.m_SetControlItems(this.Name, this);

        } // private void e_controlOPRibbonBar_ControlItemsChanged()

    } // public partial class FormOPRibbon : DevComponents.DotNetBar.Office2007RibbonForm

} // namespace ValsaRix
