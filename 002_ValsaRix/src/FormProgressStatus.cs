using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ValsaRix
{
    public partial class FormProgressStatus : Office2007Form
    {
        #region events

        // Die Events zur übernahme von Werten aus diesem Formular

        // Events, die geschmissen werden sollen
        #region Ereignisdeklaration

        /// <summary>
        /// Wird ausgelöst, wenn das Fenster geschlossen werden soll<br />
        /// </summary>
        public event delegateClosingCheck ClosingCheck;
        /// <summary>
        /// Handlers set p_Closing to true to request closing; it starts false on every poll, so a
        /// handler that leaves it untouched keeps the dialog open.
        /// </summary>
        public delegate void delegateClosingCheck(ref bool p_Closing);

        /// <summary>
        /// Wird ausgelöst, um die aktuellen Werte für das Fenster abzufragen<br />
        /// </summary>
        public event delegateGetValue GetProperties;
        /// <summary>
        /// Each argument arrives holding the current displayed value; a handler changes only what
        /// it wants updated, and unchanged values cause no property write.
        /// </summary>
        public delegate void delegateGetValue( ref int p_Value
                                             , ref string p_Formtext
                                             , ref string p_Header
                                             , ref string p_Unit);

        #endregion Ereignisdeklaration

        #endregion events

        #region Eigenschaften

        string g_Unit = string.Empty;
        string g_TextOf = string.Empty;
        #region pr_Formtext
        /// <summary>
        /// liefert/bestimmt den Titel<br />
        /// </summary>
        public string pr_Formtext
        {
            set { this.Text = value; }
            get { return this.Text; }
        }
        #endregion pr_Formtext
        #region pr_Header
        /// <summary>
        /// liefert/bestimmt den Titel<br />
        /// </summary>
        public string pr_Header
        {
            set { c_labelXHeader.Text = value; }
            get { return c_labelXHeader.Text; }
        }
        #endregion pr_Header

        #region pr_ProgressType
        /// <summary>
        /// liefert/bestimmt den Progresstypen<br />
        /// </summary>
        public eProgressItemType pr_ProgressType
        {
            set
            {
                c_progressBarX.ProgressType = value;
                // Marquee only animates with a nonzero speed, so one is set every time that type
                // is chosen.
                if (value == eProgressItemType.Marquee) c_progressBarX.MarqueeAnimationSpeed = 100;
            }
            get { return c_progressBarX.ProgressType; }
        }
        #endregion pr_ProgressType
        #region pr_Maximum
        /// <summary>
        /// liefert/bestimmt das Maximum der Progressbar<br />
        /// </summary>
        public int pr_Maximum
        {
            set { c_progressBarX.Maximum = value; }
            get { return c_progressBarX.Maximum; }
        }
        #endregion pr_Maximum
        #region pr_Value
        /// <summary>
        /// liefert/bestimmt den Wert der Progressbar<br />
        /// </summary>
        public int pr_Value
        {
            set
            {
                c_progressBarX.Value = value;
                c_progressBarX.Refresh();

                // Only Standard bars get text updates; Marquee has no meaningful position, so its
                // label shows just the unit.
                switch (pr_ProgressType)
                {
                    case eProgressItemType.Standard:
                        {
                            // Builds text such as "3 of 10 files", using the localized word cached
                            // when pr_ShowProgressAsText was set. If the type was not Standard at
                            // that moment, g_TextOf is still empty.
                            if (pr_ShowProgressAsText) c_labelXStatustext.Text = Convert.ToString(value) + " " + g_TextOf + " " + Convert.ToString(pr_Maximum) + " " + pr_Unit;
                            // Integer math truncates: 2 of 3 shows "66%". A maximum of zero throws
                            // DivideByZeroException, so set pr_Maximum before any value. value *
                            // 100 overflows int above about 21 million.
                            if (pr_ShowPercentage) c_progressBarX.Text = Convert.ToString(value * 100 / pr_Maximum) + "%";
                            break;
                        }
                }
            }
            get { return c_progressBarX.Value; }
        }
        #endregion pr_Value
        #region pr_Unit
        /// <summary>
        /// liefert/bestimmt die Einheit der Progressbar<br />
        /// </summary>
        public string pr_Unit
        {
            set
            {
                g_Unit = value;
                // In Marquee mode the status label shows only the unit text, so it must follow
                // every unit change.
                if (pr_ShowProgressAsText && pr_ProgressType == eProgressItemType.Marquee) c_labelXStatustext.Text = g_Unit;
            }
            get { return g_Unit; }
        }
        #endregion pr_Unit
        #region pr_ShowProgressAsText
        bool g_ShowProgressAsText = false;
        /// <summary>
        /// liefert/bestimmt ob die Label unter der Progressbar sichbar ist<br />
        /// oder nicht<br />
        /// </summary>
        public bool pr_ShowProgressAsText
        {
            set
            {
                g_ShowProgressAsText = value;
                // Order matters: set pr_ProgressType before this property, because the type chosen
                // here decides whether the "of" word or the unit is loaded.
                if (g_ShowProgressAsText)
                {
                    switch (pr_ProgressType)
                    {
                        case eProgressItemType.Standard:
                            {
                                g_TextOf = OfficeTools.m_GetOfficeText("Of", "Of");
                                break;
                            }
                        default:
                            {
                                c_labelXStatustext.Text = g_Unit;
                                break;
                            }
                    }
                }
            }
            get { return g_ShowProgressAsText; }
        }
        #endregion pr_ShowProgressAsText
        #region pr_ShowPercentage
        /// <summary>
        /// liefert/bestimmt ob im Progressbar Prozente angezeigt werden sollen<br />
        /// oder nicht<br />
        /// </summary>
        /// <returns>
        /// true, false<br />
        /// </returns>
        public bool pr_ShowPercentage
        {
            set { c_progressBarX.TextVisible = value; }
            get { return c_progressBarX.TextVisible; }
        }
        #endregion pr_ShowPercentage
        #endregion Eigenschaften

        #region Timer
        /// <summary>
        /// Wird beim Laden des Formulares gestartet und überprüft ob das<br />
        /// Formular geschlossen werden soll.
        /// </summary>
        System.Windows.Forms.Timer g_TimerClosingCheck;
        #endregion Timer

        #region Konstruktor
        /// <summary>
        /// Einfacher Konstruktor.<br />
        /// </summary>
        public FormProgressStatus()
        {
            InitializeComponent();
        }
        #endregion Konstruktor

        #region Methoden
        #region Delegates und Eventhandler
        /// <summary>
        /// Lädt die Einstellungen beim Anzeigen des Dialoges<br />
        /// </summary>
        private void e_FormProgressStatus_Shown(object sender, EventArgs e)
        {
            // The closing poll runs for every progress type, so even a Marquee dialog can be
            // closed by its caller.
            g_TimerClosingCheck = new System.Windows.Forms.Timer();
            g_TimerClosingCheck.Tick += new System.EventHandler(this.e_TimerClosingCheck_Tick);
            g_TimerClosingCheck.Interval = 200;
            g_TimerClosingCheck.Start();

            // Values are pulled only for Standard bars; a Marquee dialog never calls
            // GetProperties.
            switch (pr_ProgressType)
            {
                case eProgressItemType.Standard:
                    {
                        g_TimerGetValue = new System.Windows.Forms.Timer();
                        g_TimerGetValue.Tick += new System.EventHandler(this.e_TimerGetProperties_Tick);
                        g_TimerGetValue.Interval = 100;
                        g_TimerGetValue.Start();
                        break;
                    }
            }
        }
        System.Windows.Forms.Timer g_TimerGetValue;

        /// <summary>
        /// Holt sich den gerade gesetzen Value für die Progressbar von der<br />
        /// externen Anwendung und setzt ihn hier.<br />
        /// </summary>
        private void e_TimerGetProperties_Tick(object sender, EventArgs e)
        {
            if (GetProperties != null)
            {
                int IntValue = pr_Value;
                string StrFormtext = pr_Formtext;
                string StrHeader = pr_Header;
                string StrUnit = pr_Unit;
                GetProperties(ref IntValue, ref StrFormtext, ref StrHeader, ref StrUnit);

                // Setters run only on real changes, which avoids a redraw and label rebuild every
                // 100 ms.
                if (IntValue != pr_Value) pr_Value = IntValue;
                if (StrFormtext != pr_Formtext) pr_Formtext = StrFormtext;
                if (StrHeader != pr_Header) pr_Header = StrHeader;
                if (StrUnit != pr_Unit) pr_Unit = StrUnit;
            }
        }

        /// <summary>
        /// Überprüft ob gerade Progressbar zu Ende ist und ob dieses Formular geschlossen<br />
        /// werden soll.
        /// </summary>
        private void e_TimerClosingCheck_Tick(object sender, EventArgs e)
        {
            if (ClosingCheck != null)
            {
                bool boo_Closing = false;
                ClosingCheck(ref boo_Closing);
                if (boo_Closing)
                {
                    // Both timers are stopped and released here, so no further poll reaches a
                    // closed form.
                    g_TimerClosingCheck.Stop();
                    g_TimerClosingCheck.Dispose();
                    if (g_TimerGetValue != null) { g_TimerGetValue.Stop(); g_TimerGetValue.Dispose(); }
                    this.Close();
                    this.Dispose();
                }
            }
        }
        #endregion Delegates und Eventhandler
        #region UserFunktionen
        /// <summary>
        /// For callers driving the dialog directly instead of through GetProperties; Refresh
        /// repaints at once even while the caller keeps the UI thread busy.
        /// </summary>
        public void m_SetValue(int p_Value)
        {
            pr_Value = p_Value;
            this.Refresh();
            this.Focus();
        }

        #endregion UserFunktionen
        #endregion Methoden
    }
}
