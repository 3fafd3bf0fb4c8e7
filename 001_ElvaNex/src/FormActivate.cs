/*
 * Checks an activation key typed into this dialog against an online licensing service, claims the
 * key for the current Windows user when needed, and records the activation under the current
 * user's registry key. The Activate button first calls m_KeyIsValid, which sends a "check" query.
 * It then calls m_MakeActivation, which sends a "consume" query, but only when the key is not yet
 * used. Both XML responses are turned into a Serial by m_GetSerialFromXML. A Serial with a
 * non-empty Key is passed to m_SetRegistry, and then the Activated event is raised. Failures are
 * reported through message boxes whose texts come from OP_Data.GetText.
 */
namespace ElvaNex
{
    using System;
    using System.Drawing;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using SeriousBit.Licensing;
    using System.ComponentModel;
    using System.IO;
    using System.Xml;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ValsaRix;

    public class FormActivate : FormOP
    {        
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX c_labelXInformation;
        private DevComponents.DotNetBar.LabelX c_labelXActivationKey;
        private DevComponents.DotNetBar.Controls.TextBoxX c_textBoxXKey;
        private DevComponents.DotNetBar.ButtonX c_buttonXCancel;
        private DevComponents.DotNetBar.ButtonX c_buttonXActivate;
        private DevComponents.DotNetBar.LabelX c_labelXOnline;
        /// <summary>
        /// Backing delegate for Activated. e_buttonXActivate_Click invokes it without a null check,
        /// so a handler must be subscribed before an activation can succeed.
        /// </summary>
        private delegateActivated m_Activated;

        public event delegateActivated Activated
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
            // handler while Delegate.Combine or Delegate.Remove builds the new multicast delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_Activated = (delegateActivated) Delegate.Combine(m_Activated, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_Activated = (delegateActivated) Delegate.Remove(m_Activated, value);
            }
        }

        public FormActivate()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels have to exist before their
            // designer texts are replaced with localized ones.
            m_GetText();
        }


        private void m_GetText()
        {
            c_labelXInformation.Text = OP_Data.GetText("Activation", "ActivationInstruction");
            c_labelXOnline.Text = OP_Data.GetText("Activation", "ActivationOnline");
        }

        private void e_buttonXCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void e_buttonXActivate_Click(object sender, EventArgs e)
        {
            // Only a placeholder: m_KeyIsValid resets it and may replace it through its ref
            // parameter.
            Serial p_Serial = new Serial();

            bool IsUsed = false;
            // On failure, m_KeyIsValid has already shown its message, so the handler returns and
            // the dialog stays open for a corrected key.
            if (!m_KeyIsValid(c_textBoxXKey.Text.Trim(), ref IsUsed, ref p_Serial))
                {
                return;
                }

            // Falls die Version noch gar nicht auf dem Server erfasst war
            if (!IsUsed)
                {
                // An "assigned" key leaves IsUsed false, so it is claimed here. A key already
                // "used" by this user keeps the Serial from the check response, which makes
                // reactivation possible without a second claim. A failed claim returns an empty
                // Serial, whose null Key skips the registry step below.
                p_Serial = m_MakeActivation();
                }

            // Nur mit einem vorhandenen Key aktivieren
            if (!string.IsNullOrEmpty(p_Serial.Key))
                {
                m_SetRegistry(p_Serial);
                MessageBox.Show(OP_Data.GetText("Activation", "Success"), OP_Data.GetText("Information", "Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_Activated();
                }

            // Reached both after success and after a failed claim whose error has already been
            // shown.
            Close();
        }


        /// <summary>
        /// Server wird angesprochen und mit dem Status der Serial abgefragt. Ist die Serial noch nicht über Windowsuser verteilt, wird die Serial für den aktuellen Windowsuser reserviert.
        /// </summary>
        private Serial m_MakeActivation()
        {
            // The key and the Windows user go through Uri.EscapeDataString, so characters such as
            // '&' or spaces cannot split the query string.
            string WebAdress = "http://www.licensing-portal.example/index.php?option=com_hikaserial&ctrl=serial&task=consume&hikaserial[serial_data]=" + Uri.EscapeDataString(c_textBoxXKey.Text.Trim()) + "&hikaserial[serial_extra_data][user]=" + Uri.EscapeDataString(ValsaRix.pr_WindowsUser) + "&hikaserial[format]=xml";
            
            WebRequest req;
            
            try
                {
                req = WebRequest.Create(WebAdress);
                }
            // Keine Connection zur offl. Web verfügbar
            catch (Exception)
                {
                MessageBox.Show(OP_Data.GetText("Activation", "NoConnection"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new Serial();
                }

            // Anfrage abschicken und Antwort kommt in einem Stream
            WebResponse res = req.GetResponse();
            Stream stream = res.GetResponseStream();

            // XML der Anfrage wird analysiert
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities referenced by
            // the response.
            doc.XmlResolver = null;
            doc.Load(stream);

            // Response aus XML holen
            Serial p_Serial = m_GetSerialFromXML(doc);

            // Mit der zugewiesenen Serial wurde etwas nicht in Ordnung gebracht
            if (p_Serial.Status != "used" || p_Serial.User != ValsaRix.pr_WindowsUser)
                {
                // The claim counts only when the server reports "used" and its user matches
                // pr_WindowsUser exactly. Otherwise an empty Serial is returned.
                MessageBox.Show(OP_Data.GetText("Activation", "Failed"), OP_Data.GetText("Information", "Information"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new Serial();
                }

            return p_Serial;
        }


        /// <summary>
        /// Writes four plain values and one signed summary under HKCU\Software\ElvaNex.
        /// Registry.SetValue creates the key if it is missing.
        /// </summary>
        public static void m_SetRegistry(Serial pstr_Serial)
        {
            // 'CurrentUser' wird benutzt, da die Aktivierung für den aktuellen User gelten soll.
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "ActivationKey", pstr_Serial.Key);

            // The expiry is stored as an OLE Automation day number. For example, an OADate of
            // 40000.0 becomes 40368. Convert.ToString uses the current culture, so a fractional
            // value is written with the local decimal separator.
            double Value = pstr_Serial.AssigningDate.ToOADate() + 368;
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "ActivationExpire", Convert.ToString(Value));
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "ActivatedVersion", Application.ProductVersion.ToString());
            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "ActivatedUser", pstr_Serial.User);

            // Die Aktivierungsdaten zusätzlich signiert in der Registry sichern
            string DecodedPass = pstr_Serial.Key + "/" + ValsaRix.pr_WindowsUser + "/" + Convert.ToString(Value) + "/" + Application.ProductVersion.ToString();
            SerialsManager m_SerialManager = new SeriousBit.Licensing.SerialsManager("Example Licensee", "YOUR-LICENSE-KEY");
            m_SerialManager.PrivateKey = "YOUR-PRIVATE-KEY";
            Random rand = new Random();
            // rand.Next() yields 0 through Int32.MaxValue - 1, widened to long.
            long Seed = Convert.ToInt64(rand.Next()); // Random number to be embedded in the key's signature checksum. This number will have no affect on the key generation process - it will just ensure that every new generated key will be unique.
            string EncodedPass = m_SerialManager.CreateSerial(Seed, DecodedPass);

            Microsoft.Win32.Registry.SetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", "ActivationData", EncodedPass);
        }


        /// <summary>
        /// Returns true in two cases: for an "assigned" key (p_IsUsed false, pstr_Serial left
        /// empty), and for a key "used" by the current user (p_IsUsed true, pstr_Serial filled).
        /// Every false return comes after a message box.
        /// </summary>
        public static bool m_KeyIsValid(string p_SerialToCheck, ref bool p_IsUsed, ref Serial pstr_Serial)
        {
            p_IsUsed = false;
            pstr_Serial = new Serial();

            // Falls überhaupt ein key angegeben wurde
            if (p_SerialToCheck == string.Empty)
                {
                MessageBox.Show(OP_Data.GetText("Activation", "NoKeyEntered"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }
            // Keys shorter than 10 characters are rejected without any network call; for example,
            // "ABC123" fails here.
            if (p_SerialToCheck.Length < 10)
                {
                MessageBox.Show(OP_Data.GetText("Activation", "NoValidKeyEntered"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }

            // Abfrage an den Server, ob der Key aktiv ist (evt. noch gar nicht abgebucht ist)
            string WebAdress = "http://www.licensing-portal.example/index.php?option=com_hikaserial&ctrl=serial&task=check&hikaserial[serial]=" + Uri.EscapeDataString(p_SerialToCheck) + "&hikaserial[format]=xml";
            
            // Starting at null lets the check below detect a Create that threw, because the empty
            // catch swallows the exception.
            WebRequest req = null;
            
            try
                {
                req = WebRequest.Create(WebAdress);
                }
            // Keine Connection zur offl. Web verfügbar
            catch (Exception)
                {
                }

            if (req == null)
                {
                MessageBox.Show(OP_Data.GetText("Activation", "NoConnection"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }

            // Anfrage abschicken und Antwort kommt in einem Stream
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            // A failed request and unparsable XML both end here and show the same NoConnection
            // text.
            try
                {
                WebResponse res = req.GetResponse();
                Stream stream = res.GetResponseStream();

                // XML der Anfrage wird analysiert
                doc.Load(stream);
                }
            catch
                {
                MessageBox.Show(OP_Data.GetText("Activation", "NoConnection"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }

            // Response aus XML holen
            Serial p_Serial = m_GetSerialFromXML(doc);

            // Key ist generell nicht gültig
            if (p_Serial.Key == null)
                {
                MessageBox.Show(OP_Data.GetText("Activation", "NoValidKeyEntered"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }
            // Der Status des Keys ist nicht 'assigned' aber auch nicht gleich 'used' vom aktuellen User
            if (p_Serial.Status != "assigned")
                {            
                // The server's user is upper-cased before comparison, so "user1" from the server
                // matches only a pr_WindowsUser of "USER1".
                if (p_Serial.Status == "used" && p_Serial.User.ToUpper() != ValsaRix.pr_WindowsUser)
                    {
                    MessageBox.Show(OP_Data.GetText("Activation", "UsedByOther"), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                    }
                if (p_Serial.Status == "used")
                    {
                    p_IsUsed = true;
                    pstr_Serial = p_Serial;
                    }
                else
                    {
                    // Any other status, such as "available", is inserted into the NotAssigned
                    // message.
                    MessageBox.Show(OP_Data.GetText("Activation", "NotAssigned", p_Serial.Status), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                    }
                }

            // Der erfasste Key ist evt. abgelaufen (nur gültig bis max 367 Tage ab Kaufdatum)
            TimeSpan AgeKey = DateTime.Today - p_Serial.AssigningDate;
            // Only keys more than 368 whole days old reach the release-date test; a key assigned
            // 400 days ago enters it.
            if (AgeKey.Days > 368)
                {
                // Releasedatum aus der Datenbank holen
                TableInfo RelDat = (TableInfo) OP_Data.SelectSingle<TableInfo>("InfoKey = ReleaseDate", OP_Data.ConnOP_Text);

                if (RelDat.ID > 0)
                    {
                    double Value = p_Serial.AssigningDate.ToOADate() + 368;  // Gültigkeit des Keys: 367 Tage + 1 Tag (da Zusammenrechnung von Tag/Monat/Jahr falsche Ergebnisse liefert)
                    // An old key is rejected only when its expiry falls before the release date,
                    // so it stays valid for builds released within its term. For example,
                    // assigning OADate 40000 gives 40368: Info "40500" rejects the key and "40300"
                    // accepts it.
                    if (Value < Convert.ToDouble(RelDat.Info))
                        {
                        DateTime ExpireDate = p_Serial.AssigningDate.AddDays(366);
                        MessageBox.Show(OP_Data.GetText("Activation", "Expired", ExpireDate.ToShortDateString()), OP_Data.GetText("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                        }
                    }
                }

            return true;
        }

        /// <summary>
        /// Walks hikaserial, then serials or consume, then serial. Any missing node leaves the
        /// matching Serial field at its default, so callers test Key and Status instead of catching
        /// errors.
        /// </summary>
        private static Serial m_GetSerialFromXML(XmlDocument p_XmlDocument)
        {
            Serial p_Serial = new Serial();

            // XML-Inhalt auxlösen
            XmlNode doc = p_XmlDocument.SelectSingleNode("hikaserial");
            if (doc != null)
                {
                // serial für neuen key
                XmlNode s1 = doc.SelectSingleNode("serials");

                // serial für verbrauchten key
                if (s1 == null) s1 = doc.SelectSingleNode("consume");

                if (s1 != null)
                    {
                    XmlNode s2 = s1.SelectSingleNode("serial");
                    if (s2 != null)
                        {
                        // Status holen z.B. assigned
                        XmlAttribute Attrb = s2.Attributes["status"];
                        if (Attrb != null) p_Serial.Status = Attrb.Value;  // Status of the serial (possible values are "available", "assigned" and "used")

                        // Datum holen
                        Attrb = s2.Attributes["date"];
                        if (Attrb != null)
                            {
                            string Data = Attrb.Value;
                            // The date attribute holds seconds since 1970-01-01; a value of 86400
                            // yields one day after that base. Convert.ToInt64 throws on
                            // non-numeric text.
                            long SecSince1970 = Convert.ToInt64(Data);
                            DateTime BeginDate = new System.DateTime(1970, 1, 1);
                            p_Serial.AssigningDate = BeginDate.AddSeconds(SecSince1970);
                            }

                        // Key holen
                        XmlNode s3 = s2.SelectSingleNode("data");
                        if (s3 != null)
                            {
                            // FirstChild is expected to be the text node, whose Value is the key
                            // string.
                            XmlNode s4 = s3.FirstChild;
                            if (s4 != null)
                                p_Serial.Key = s4.Value; //data
                            }

                        // User holen
                        XmlNode s5 = s2.SelectSingleNode("extradata");
                        if (s5 != null)
                            {
                            XmlNode s6 = s5.SelectSingleNode("user");
                            if (s6 != null)
                                {
                                XmlNode s7 = s6.FirstChild;
                                if (s7 != null)
                                    p_Serial.User = s7.Value;
                                }
                            }
                        }
                    }
                }
            return p_Serial;
            }

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also repositions the inherited c_controlOPRibbonBar. Each
        /// SetChildIndex(…, 0) call brings a control to the front, so the ribbon bar, set last,
        /// ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActivate));
            this.c_labelXInformation = new DevComponents.DotNetBar.LabelX();
            this.c_labelXActivationKey = new DevComponents.DotNetBar.LabelX();
            this.c_textBoxXKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.c_buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.c_buttonXActivate = new DevComponents.DotNetBar.ButtonX();
            this.c_labelXOnline = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // c_controlOPRibbonBar
            // 
            this.c_controlOPRibbonBar.Location = new System.Drawing.Point(0, 371);
            this.c_controlOPRibbonBar.Size = new System.Drawing.Size(684, 15);
            this.c_controlOPRibbonBar.TabStop = false;
            // 
            // c_labelXInformation
            // 
            this.c_labelXInformation.BackgroundStyle.Class = "";
            this.c_labelXInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.c_labelXInformation.Location = new System.Drawing.Point(22, 25);
            this.c_labelXInformation.Name = "c_labelXInformation";
            this.c_labelXInformation.Size = new System.Drawing.Size(633, 199);
            this.c_labelXInformation.TabIndex = 5;
            this.c_labelXInformation.Text = "Dear ElvaNex user,";
            this.c_labelXInformation.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.c_labelXInformation.WordWrap = true;
            // 
            // c_labelXActivationKey
            // 
            this.c_labelXActivationKey.BackgroundStyle.Class = "";
            this.c_labelXActivationKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.c_labelXActivationKey.Location = new System.Drawing.Point(22, 289);
            this.c_labelXActivationKey.Name = "c_labelXActivationKey";
            this.c_labelXActivationKey.Size = new System.Drawing.Size(174, 29);
            this.c_labelXActivationKey.TabIndex = 6;
            this.c_labelXActivationKey.Text = "Activation Key";
            // 
            // c_textBoxXKey
            // 
            this.c_textBoxXKey.Border.Class = "TextBoxBorder";
            this.c_textBoxXKey.Location = new System.Drawing.Point(202, 293);
            this.c_textBoxXKey.Name = "c_textBoxXKey";
            this.c_textBoxXKey.Size = new System.Drawing.Size(453, 22);
            this.c_textBoxXKey.TabIndex = 0;
            // 
            // c_buttonXCancel
            // 
            this.c_buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXCancel.Location = new System.Drawing.Point(267, 333);
            this.c_buttonXCancel.Name = "c_buttonXCancel";
            this.c_buttonXCancel.Size = new System.Drawing.Size(181, 24);
            this.c_buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXCancel.TabIndex = 2;
            this.c_buttonXCancel.Text = "Cancel";
            this.c_buttonXCancel.Click += new System.EventHandler(this.e_buttonXCancel_Click);
            // 
            // c_buttonXActivate
            // 
            this.c_buttonXActivate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.c_buttonXActivate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.c_buttonXActivate.Location = new System.Drawing.Point(474, 333);
            this.c_buttonXActivate.Name = "c_buttonXActivate";
            this.c_buttonXActivate.Size = new System.Drawing.Size(181, 24);
            this.c_buttonXActivate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.c_buttonXActivate.TabIndex = 1;
            this.c_buttonXActivate.Text = "Activate";
            this.c_buttonXActivate.Click += new System.EventHandler(this.e_buttonXActivate_Click);
            // 
            // c_labelXOnline
            // 
            this.c_labelXOnline.BackgroundStyle.Class = "";
            this.c_labelXOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.c_labelXOnline.Location = new System.Drawing.Point(22, 237);
            this.c_labelXOnline.Name = "c_labelXOnline";
            this.c_labelXOnline.Size = new System.Drawing.Size(630, 37);
            this.c_labelXOnline.TabIndex = 5;
            this.c_labelXOnline.Text = "Acces to the Internet is necessary for activation!";
            // 
            // FormActivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 386);
            this.Controls.Add(this.c_buttonXCancel);
            this.Controls.Add(this.c_labelXOnline);
            this.Controls.Add(this.c_buttonXActivate);
            this.Controls.Add(this.c_labelXInformation);
            this.Controls.Add(this.c_textBoxXKey);
            this.Controls.Add(this.c_labelXActivationKey);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormActivate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Online Key Activation";
            this.Load += new System.EventHandler(this.FormActivate_Load);
            this.Controls.SetChildIndex(this.c_labelXActivationKey, 0);
            this.Controls.SetChildIndex(this.c_textBoxXKey, 0);
            this.Controls.SetChildIndex(this.c_labelXInformation, 0);
            this.Controls.SetChildIndex(this.c_buttonXActivate, 0);
            this.Controls.SetChildIndex(this.c_labelXOnline, 0);
            this.Controls.SetChildIndex(this.c_buttonXCancel, 0);
            this.Controls.SetChildIndex(this.c_controlOPRibbonBar, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Takes no arguments: subscribers learn only that an activation was stored.
        /// </summary>
        public delegate void delegateActivated();

        /// <summary>
        /// Wired to Load in InitializeComponent but does nothing.
        /// </summary>
        private void FormActivate_Load(object sender, EventArgs e)
        {
            return;
        }
    }
}
