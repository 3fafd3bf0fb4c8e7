/*
 * Hides the ribbon bar outside development systems and applies the stored control settings for
 * this form, keyed by its Name. Settings are applied once on the first Load, and again whenever
 * the ribbon bar reports that the control items changed.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ValsaRix;

namespace ValsaRix
{
    public partial class FormOP:DevComponents.DotNetBar.Office2007Form
    {
        public FormOP()
        {
            InitializeComponent();

            // The ribbon bar is still wired up below when hidden, so the change event stays
            // subscribed.
            if (!OPConfiguration.pr_IsDevelopmentSystem)
            {
                c_controlOPRibbonBar.Hide();
            }

            c_controlOPRibbonBar.g_SourceForm = this;
            c_controlOPRibbonBar.ControlItemsChanged += new ControlOPRibbonBar.ControlItemsChangedDelegate(e_controlOPRibbonBar_ControlItemsChanged);
        }

        private void c_controlOPRibbonBar_Load(object sender, EventArgs e)
        {

        }

        private void FormOP_Load(object sender, EventArgs e)
        {
            // g_shown stays set after the first Load, so this block runs at most once per
            // instance; when ConnOP_System is null the settings are skipped but the flag is still
            // set, so they are not retried on a later Load.
            if (!g_shown)
            {
                if (OP_Data.ConnOP_System != null)
                {
                    OPControlSettings.m_SetControlItems(this.Name, this);
                }

                g_shown = true;
            }
        }

        public bool g_shown = false;
        private void FormOP_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Re-applies the settings by form name so the form reflects the ribbon bar's edits right
        /// away.
        /// </summary>
        private void e_controlOPRibbonBar_ControlItemsChanged()
        {
            OPControlSettings.m_SetControlItems(this.Name, this);
        }
    }
}
