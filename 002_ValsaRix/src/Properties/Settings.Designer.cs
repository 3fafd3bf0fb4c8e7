namespace ValsaRix.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection LastLinkedIssued {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LastLinkedIssued"]));
            }
            set {
                this["LastLinkedIssued"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FolderMessageFiles {
            get {
                return ((string)(this["FolderMessageFiles"]));
            }
            set {
                this["FolderMessageFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartOP {
            get {
                return ((bool)(this["StartOP"]));
            }
            set {
                this["StartOP"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddToOPMails {
            get {
                return ((bool)(this["AddToOPMails"]));
            }
            set {
                this["AddToOPMails"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddToOPWord {
            get {
                return ((bool)(this["AddToOPWord"]));
            }
            set {
                this["AddToOPWord"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddToOPExcel {
            get {
                return ((bool)(this["AddToOPExcel"]));
            }
            set {
                this["AddToOPExcel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddToOPPP {
            get {
                return ((bool)(this["AddToOPPP"]));
            }
            set {
                this["AddToOPPP"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StartOutlook {
            get {
                return ((bool)(this["StartOutlook"]));
            }
            set {
                this["StartOutlook"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WorkingDirectory {
            get {
                return ((string)(this["WorkingDirectory"]));
            }
            set {
                this["WorkingDirectory"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FolderImages {
            get {
                return ((string)(this["FolderImages"]));
            }
            set {
                this["FolderImages"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddToOPTasks {
            get {
                return ((bool)(this["AddToOPTasks"]));
            }
            set {
                this["AddToOPTasks"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddToOPAppointments {
            get {
                return ((bool)(this["AddToOPAppointments"]));
            }
            set {
                this["AddToOPAppointments"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddToOPContacts {
            get {
                return ((bool)(this["AddToOPContacts"]));
            }
            set {
                this["AddToOPContacts"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Test-Wert")]
        public string TestAppSetting {
            get {
                return ((string)(this["TestAppSetting"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verknüpfung zu neuem Thema")]
        public string txtDELinkToNew {
            get {
                return ((string)(this["txtDELinkToNew"]));
            }
            set {
                this["txtDELinkToNew"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verknüpfung zu")]
        public string txtDELinkTo {
            get {
                return ((string)(this["txtDELinkTo"]));
            }
            set {
                this["txtDELinkTo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("In Aufgabe umwandeln")]
        public string txtDETurnToTask {
            get {
                return ((string)(this["txtDETurnToTask"]));
            }
            set {
                this["txtDETurnToTask"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("In Termin umwandeln")]
        public string txtDETurnToAppointment {
            get {
                return ((string)(this["txtDETurnToAppointment"]));
            }
            set {
                this["txtDETurnToAppointment"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verknüpfung zu ElvaNex")]
        public string txtDEAddLink {
            get {
                return ((string)(this["txtDEAddLink"]));
            }
            set {
                this["txtDEAddLink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verknüpfung zu Thema")]
        public string txtDEAddLinkToLast {
            get {
                return ((string)(this["txtDEAddLinkToLast"]));
            }
            set {
                this["txtDEAddLinkToLast"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Verknüpfung in ElvaNex zeigen")]
        public string txtDEShowLink {
            get {
                return ((string)(this["txtDEShowLink"]));
            }
            set {
                this["txtDEShowLink"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Anforderung nicht ausführbar!")]
        public string txtDENoConnectionHeader {
            get {
                return ((string)(this["txtDENoConnectionHeader"]));
            }
            set {
                this["txtDENoConnectionHeader"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Keine Verbindung zu ElvaNex vorhanden! Soll ElvaNex gestartet" +
            " werden?")]
        public string txtDENoConnectionBody {
            get {
                return ((string)(this["txtDENoConnectionBody"]));
            }
            set {
                this["txtDENoConnectionBody"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldOnForeground {
            get {
                return ((bool)(this["HoldOnForeground"]));
            }
            set {
                this["HoldOnForeground"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChangeFormOnNew {
            get {
                return ((bool)(this["ChangeFormOnNew"]));
            }
            set {
                this["ChangeFormOnNew"] = value;
            }
        }
    }
}
