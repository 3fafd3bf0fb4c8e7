// Stand-in for Microsoft Outlook's interop assembly (namespace Microsoft.Office.Interop.Outlook). Outlook is a host
// program that is not rebuilt here: this is a plain Outlook in memory with only the members ElvaNex and ValsaRix
// call. Items keep what is set on them; SaveAs writes the item to a file that OpenSharedItem reads back; Display
// prints one line. The folders are the user's store on disk ($HOME/Outlook: each directory a folder, each *.msg file
// in it an item as SaveAs writes one), the account is the user's own (the user name at this computer). Every
// Application shares one session, as every COM client of one running Outlook does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3 }
    // A default folder holds the item type of the same number.
    public enum OlDefaultFolders { olFolderCalendar = 1, olFolderContacts = 2, olFolderTasks = 3 }
    public enum OlSaveAsType { olMSGUnicode }
    public enum OlUserPropertyType { olText, olYesNo }
    public enum OlFormatText { olFormatTextText }
    public enum OlFormatYesNo { olFormatYesNoYesNo }
    // ValsaRix shows 0 as low, 1 as normal and above as high priority.
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }
    public enum OlSensitivity { olNormal = 0 }
    // The "TaskStatus" message sends 2 for a task that is done.
    public enum OlTaskStatus { olTaskNotStarted = 0, olTaskComplete = 2 }

    public class Application
    {
        private static readonly NameSpace g_Session = new NameSpace();
        internal static Inspector g_Inspector;
        private static readonly Explorer g_Explorer = new Explorer();

        public NameSpace Session { get { return g_Session; } }
        /// <summary>
        /// Type is ignored, so every name gives the shared session; Outlook supports only "MAPI".
        /// </summary>
        public NameSpace GetNamespace(string Type) { return g_Session; }
        // The window of the item displayed last, or null when none was displayed.
        public Inspector ActiveInspector() { return g_Inspector; }
        /// <summary>
        /// The explorer is one fixed object. Its Selection is an empty list until code adds to it,
        /// whereas in Outlook it holds what the user has selected.
        /// </summary>
        public Explorer ActiveExplorer() { return g_Explorer; }
        public object CreateItem(OlItemType ItemType) { return OutlookItem.m_Create(ItemType); }
    }

    public class ApplicationClass : Application { }

    public class NameSpace
    {
        public Recipient CurrentUser { get; } = new Recipient { Name = Environment.UserName };
        public Accounts Accounts { get; } = new Accounts { new Account { SmtpAddress = Environment.UserName + "@" + Environment.MachineName } };
        public Stores Stores { get; } = new Stores();
        public Folders Folders { get; } = Folders.m_Load(new Folders(), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Outlook"));

        // The first folder holding items of this type, or null.
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return m_AllFolders(Folders).FirstOrDefault(p_Folder => (int)p_Folder.DefaultItemType == (int)FolderType);
        }

        /// <summary>
        /// EntryIDStore is ignored here. The item is looked up by its EntryID alone across every
        /// folder loaded from disk.
        /// </summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            object l_Item = m_AllFolders(Folders).SelectMany(p_Folder => p_Folder.Items.glst_Items)
                .FirstOrDefault(p_Item => p_Item.EntryID == EntryIDItem);
            if (l_Item == null)
            {
                throw new System.Exception("Outlook: no item with the EntryID " + EntryIDItem + ".");
            }
            return l_Item;
        }

        public object OpenSharedItem(string Path) { return OutlookItem.m_Load(Path); }

        private static IEnumerable<MAPIFolder> m_AllFolders(Folders plst_Folders)
        {
            foreach (MAPIFolder l_Folder in plst_Folders)
            {
                yield return l_Folder;
                foreach (MAPIFolder l_SubFolder in m_AllFolders(l_Folder.Folders))
                {
                    yield return l_SubFolder;
                }
            }
        }
    }

    public class Recipient { public string Name { get; set; } }
    public class Recipients : List<Recipient> { }
    public class Account { public string SmtpAddress { get; set; } }
    public class Accounts : List<Account> { }
    public class Store { public string StoreID { get; set; } }
    public class Stores : List<Store> { }
    public class Inspector { public object CurrentItem { get; internal set; } }
    public class Explorer { public Selection Selection { get; } = new Selection(); }
    public class Selection : List<object> { }

    public class Folders : List<MAPIFolder>
    {
        // Each directory under p_Path as a folder holding its *.msg items and its subfolders.
        internal static Folders m_Load(Folders plst_Folders, string p_Path)
        {
            foreach (string l_Directory in Directory.Exists(p_Path) ? Directory.GetDirectories(p_Path).OrderBy(p_Name => p_Name) : Enumerable.Empty<string>())
            {
                MAPIFolder l_Folder = new MAPIFolder(System.IO.Path.GetFileName(l_Directory));
                plst_Folders.Add(l_Folder);
                m_Load(l_Folder.Folders, l_Directory);
                foreach (string l_File in Directory.GetFiles(l_Directory, "*.msg").OrderBy(p_Name => p_Name))
                {
                    OutlookItem l_Item = OutlookItem.m_Load(l_File);
                    l_Item.Parent = l_Folder;
                    l_Folder.Items.glst_Items.Add(l_Item);
                }
            }
            return plst_Folders;
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string p_Name)
        {
            Name = p_Name;
            Items = new Items(this, new List<OutlookItem>());
        }

        public string Name { get; set; }
        /// <summary>
        /// A new ID is made each time the store is loaded, so a folder's EntryID differs from run
        /// to run. Outlook keeps a folder's EntryID for as long as the folder exists.
        /// </summary>
        public string EntryID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        // The type of the folder's first item (olMailItem for a MailItem ...); an empty folder holds mails.
        public OlItemType DefaultItemType
        {
            // In Outlook a folder's item type is fixed when the folder is made. Here it follows
            // the folder's first item: a folder whose first file holds a TaskItem reads as
            // olTaskItem, since Enum.Parse gets "ol" + "TaskItem".
            get { return Items.glst_Items.Select(p_Item => (OlItemType)Enum.Parse(typeof(OlItemType), "ol" + p_Item.GetType().Name)).DefaultIfEmpty(OlItemType.olMailItem).First(); }
        }
        public Items Items { get; private set; }
        public Folders Folders { get; } = new Folders();
        public UserDefinedProperties UserDefinedProperties { get; } = new UserDefinedProperties();
    }

    public class Items : IEnumerable
    {
        private readonly MAPIFolder g_Folder;
        internal readonly List<OutlookItem> glst_Items;

        internal Items(MAPIFolder p_Folder, List<OutlookItem> plst_Items) { g_Folder = p_Folder; glst_Items = plst_Items; }

        public int Count { get { return glst_Items.Count; } }
        public IEnumerator GetEnumerator() { return glst_Items.GetEnumerator(); }

        // Filters are "[Property] op 'value'" terms joined by And; op is =, <>, <, <=, > or >=.
        public Items Restrict(string Filter) { return new Items(g_Folder, glst_Items.FindAll(p_Item => p_Item.m_Matches(Filter))); }
        public object Find(string Filter) { return glst_Items.Find(p_Item => p_Item.m_Matches(Filter)); }
    }

    public class UserDefinedProperty { public string Name { get; internal set; } }
    public class UserDefinedProperties
    {
        private readonly List<UserDefinedProperty> glst_Properties = new List<UserDefinedProperty>();
        public UserDefinedProperty this[string Name] { get { return glst_Properties.Find(p_Property => p_Property.Name == Name); } }
        public UserDefinedProperty Add(string Name, OlUserPropertyType Type, object DisplayFormat = null, object Formula = null)
        {
            UserDefinedProperty l_Property = new UserDefinedProperty { Name = Name };
            glst_Properties.Add(l_Property);
            return l_Property;
        }
    }

    // A field of an item; its value is the item's own.
    public class ItemProperty
    {
        internal OutlookItem g_Item;
        public string Name { get; internal set; }
        public virtual object Value { get { return g_Item.g_Values[Name]; } set { g_Item.g_Values[Name] = value; } }
    }

    public class UserProperty : ItemProperty
    {
        private object g_Value;
        public override object Value { get { return g_Value; } set { g_Value = value; } }
    }

    public class UserProperties : IEnumerable
    {
        private readonly List<UserProperty> glst_Properties = new List<UserProperty>();
        public int Count { get { return glst_Properties.Count; } }
        public IEnumerator GetEnumerator() { return glst_Properties.GetEnumerator(); }
        public UserProperty this[string Name] { get { return Find(Name); } }
        public UserProperty Find(string Name, object Custom = null) { return glst_Properties.Find(p_Property => p_Property.Name == Name); }
        // Index counts from 1.
        public void Remove(int Index) { glst_Properties.RemoveAt(Index - 1); }

        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            UserProperty l_Property = new UserProperty { Name = Name };
            glst_Properties.Add(l_Property);
            return l_Property;
        }
    }

    // The fields set on an item, then its user properties.
    public class ItemProperties : IEnumerable
    {
        private readonly OutlookItem g_Item;
        internal ItemProperties(OutlookItem p_Item) { g_Item = p_Item; }

        /// <summary>
        /// Outlook's ItemProperties lists every built-in property of the item, set or not. Here
        /// only fields that have been set appear, so the indexer gives null for an unset one such
        /// as Subject.
        /// </summary>
        private IEnumerable<ItemProperty> m_All()
        {
            return g_Item.g_Values.Keys.ToList().Select(p_Name => new ItemProperty { g_Item = g_Item, Name = p_Name })
                .Concat(g_Item.UserProperties.Cast<ItemProperty>());
        }

        public IEnumerator GetEnumerator() { return m_All().GetEnumerator(); }
        public ItemProperty this[string Name] { get { return m_All().FirstOrDefault(p_Property => p_Property.Name == Name); } }
        public ItemProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            return g_Item.UserProperties.Add(Name, Type);
        }
    }

    public class Attachment
    {
        internal byte[] g_Data;
        public string FileName { get; internal set; }
        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, g_Data); }
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> glst_Attachments = new List<Attachment>();
        public int Count { get { return glst_Attachments.Count; } }
        public IEnumerator GetEnumerator() { return glst_Attachments.GetEnumerator(); }
        // Source is the path of the file to attach.
        public Attachment Add(object Source) { return m_Add(Path.GetFileName((string)Source), File.ReadAllBytes((string)Source)); }

        internal Attachment m_Add(string p_FileName, byte[] p_Data)
        {
            Attachment l_Attachment = new Attachment { FileName = p_FileName, g_Data = p_Data };
            glst_Attachments.Add(l_Attachment);
            return l_Attachment;
        }
    }

    public interface _MailItem
    {
        void Display(object Modal = null);
    }

    // What mails, tasks, appointments and contacts share. The fields set on an item are kept by name.
    public abstract class OutlookItem
    {
        private const string c_FileMark = "Outlook stand-in item";
        internal readonly Dictionary<string, object> g_Values = new Dictionary<string, object>();

        private readonly DateTime g_Created = DateTime.Now;

        protected T m_Get<T>(T p_Default = default(T), [CallerMemberName] string p_Name = null)
        {
            object l_Value;
            return g_Values.TryGetValue(p_Name, out l_Value) ? (T)l_Value : p_Default;
        }

        protected void m_Set(object p_Value, [CallerMemberName] string p_Name = null) { g_Values[p_Name] = p_Value; }

        /// <summary>
        /// Each object gets a new ID, and SaveAs doesn't write it, so items read from disk or by
        /// OpenSharedItem get a fresh one. Outlook keeps a saved item's EntryID.
        /// </summary>
        public string EntryID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public object Parent { get; internal set; }
        public Attachments Attachments { get; } = new Attachments();
        public UserProperties UserProperties { get; } = new UserProperties();
        public ItemProperties ItemProperties { get { return new ItemProperties(this); } }
        /// <summary>
        /// Settable here, while Outlook's CreationTime is read-only. Unset, it is the moment the
        /// object was constructed.
        /// </summary>
        public DateTime CreationTime { get { return m_Get(g_Created); } set { m_Set(value); } }
        public string Subject { get { return m_Get<string>(); } set { m_Set(value); } }
        public string Body { get { return m_Get<string>(); } set { m_Set(value); } }
        public bool UnRead { get { return m_Get<bool>(); } set { m_Set(value); } }
        public OlImportance Importance { get { return m_Get(OlImportance.olImportanceNormal); } set { m_Set(value); } }
        public OlSensitivity Sensitivity { get { return m_Get<OlSensitivity>(); } set { m_Set(value); } }

        /// <summary>
        /// Modal is ignored and nothing opens or waits; in Outlook, Display(true) shows a modal
        /// window.
        /// </summary>
        public void Display(object Modal = null)
        {
            Application.g_Inspector = new Inspector { CurrentItem = this };
            Console.WriteLine("Outlook: " + GetType().Name + " displayed: " + string.Join(" ", g_Values.Select(
                p_Pair => p_Pair.Key + "=" + Convert.ToString(p_Pair.Value, CultureInfo.InvariantCulture).Replace("\r", "").Replace("\n", "\\n"))));
        }

        // Writes the item's fields, user properties and attachments; OpenSharedItem reads the file back.
        public void SaveAs(string Path, object Type = null)
        {
            // Type is ignored: the file is always this tab-separated text and never an Outlook
            // .msg, so it is read back through m_Load alone.
            List<string> llst_Lines = new List<string> { c_FileMark + "\t" + GetType().Name, m_Line("Field", "CreationTime", CreationTime) };
            llst_Lines.AddRange(g_Values.Select(p_Pair => m_Line("Field", p_Pair.Key, p_Pair.Value)));
            llst_Lines.AddRange(UserProperties.Cast<UserProperty>().Select(p_Property => m_Line("User", p_Property.Name, p_Property.Value)));
            llst_Lines.AddRange(Attachments.Cast<Attachment>().Select(p_Attachment => "Attachment\t" + p_Attachment.FileName + "\t\t" + Convert.ToBase64String(p_Attachment.g_Data)));
            File.WriteAllLines(Path, llst_Lines);
        }

        private static string m_Line(string p_Kind, string p_Name, object p_Value)
        {
            if (p_Value == null)
            {
                return p_Kind + "\t" + p_Name + "\t\t";
            }
            string l_Text = p_Value is DateTime ? ((DateTime)p_Value).ToString("o") : Convert.ToString(p_Value, CultureInfo.InvariantCulture);
            return p_Kind + "\t" + p_Name + "\t" + p_Value.GetType().FullName + "\t" + Regex.Escape(l_Text);
        }

        internal static OutlookItem m_Load(string p_Path)
        {
            string[] l_Lines = File.ReadAllLines(p_Path);
            string[] l_Head = l_Lines.Length > 0 ? l_Lines[0].Split('\t') : new string[0];
            Type l_Kind = l_Head.Length == 2 && l_Head[0] == c_FileMark ? typeof(OutlookItem).Assembly.GetType(typeof(OutlookItem).Namespace + "." + l_Head[1]) : null;
            if (l_Kind == null || !l_Kind.IsSubclassOf(typeof(OutlookItem)))
            {
                // A real .msg written by Outlook ends here, because files are read only when their
                // first line is this stub's mark followed by a type name.
                throw new System.Exception("Outlook: '" + p_Path + "' is not an Outlook item file.");
            }
            OutlookItem l_Item = (OutlookItem)Activator.CreateInstance(l_Kind);
            foreach (string[] l_Part in l_Lines.Skip(1).Select(p_Line => p_Line.Split('\t')))
            {
                if (l_Part[0] == "Attachment")
                {
                    l_Item.Attachments.m_Add(l_Part[1], Convert.FromBase64String(l_Part[3]));
                    continue;
                }
                object l_Value = null;
                if (l_Part[2] != "")
                {
                    Type l_Type = Type.GetType(l_Part[2], true);
                    string l_Text = Regex.Unescape(l_Part[3]);
                    l_Value = l_Type == typeof(DateTime) ? DateTime.Parse(l_Text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
                        : l_Type.IsEnum ? Enum.Parse(l_Type, l_Text) : Convert.ChangeType(l_Text, l_Type, CultureInfo.InvariantCulture);
                }
                if (l_Part[0] == "Field")
                {
                    l_Item.g_Values[l_Part[1]] = l_Value;
                }
                else
                {
                    l_Item.UserProperties.Add(l_Part[1], OlUserPropertyType.olText).Value = l_Value;
                }
            }
            return l_Item;
        }

        internal static OutlookItem m_Create(OlItemType p_Type)
        {
            switch (p_Type)
            {
                case OlItemType.olAppointmentItem: return new AppointmentItem();
                case OlItemType.olContactItem: return new ContactItem();
                case OlItemType.olTaskItem: return new TaskItem();
                default: return new MailItem();
            }
        }

        // True when every "[Property] op 'value'" term of the filter holds for this item.
        internal bool m_Matches(string p_Filter)
        {
            // Text outside the "[Property] op 'value'" terms is skipped, so a filter joined by Or
            // is taken as And here, while Outlook honours Or.
            foreach (Match l_Term in Regex.Matches(p_Filter, @"\[([^\]]+)\]\s*(<>|>=|<=|=|<|>)\s*'([^']*)'"))
            {
                string l_Name = l_Term.Groups[1].Value;
                System.Reflection.PropertyInfo l_Property = GetType().GetProperty(l_Name);
                UserProperty l_UserProperty = UserProperties.Find(l_Name);
                object l_Value = l_Property != null ? l_Property.GetValue(this) : l_UserProperty != null ? l_UserProperty.Value : null;
                if (l_Value == null)
                {
                    return false;
                }
                // Apart from dates, values are compared as case-blind text, unlike Outlook's
                // numeric comparison. For example, [Importance] = '2' fails because the enum reads
                // olImportanceHigh, and [TotalWork] > '9' fails for 10 because "10" sorts before
                // "9".
                int l_Compare = l_Value is DateTime
                    ? ((DateTime)l_Value).CompareTo(DateTime.Parse(l_Term.Groups[3].Value, CultureInfo.CurrentCulture))
                    : string.Compare(Convert.ToString(l_Value, CultureInfo.CurrentCulture), l_Term.Groups[3].Value, StringComparison.OrdinalIgnoreCase);
                switch (l_Term.Groups[2].Value)
                {
                    case "=": if (l_Compare != 0) return false; break;
                    case "<>": if (l_Compare == 0) return false; break;
                    case "<": if (l_Compare >= 0) return false; break;
                    case "<=": if (l_Compare > 0) return false; break;
                    case ">": if (l_Compare <= 0) return false; break;
                    default: if (l_Compare < 0) return false; break;
                }
            }
            return true;
        }
    }

    public class MailItem : OutlookItem, _MailItem
    {
        public string To { get { return m_Get<string>(); } set { m_Set(value); } }
        /// <summary>
        /// An unset SentOn reads as DateTime.MinValue here, not as Outlook's far-future "none"
        /// date. SentOn, SenderName and SenderEmailAddress are also settable here, though read-only
        /// in Outlook.
        /// </summary>
        public DateTime SentOn { get { return m_Get<DateTime>(); } set { m_Set(value); } }
        public string SenderName { get { return m_Get<string>(); } set { m_Set(value); } }
        public string SenderEmailAddress { get { return m_Get<string>(); } set { m_Set(value); } }
        public Account SendUsingAccount { get; set; }
    }

    public class TaskItem : OutlookItem
    {
        /// <summary>
        /// An unset DueDate, ReminderTime, Start or End reads as DateTime.MinValue here, not as
        /// Outlook's "none" date.
        /// </summary>
        public DateTime DueDate { get { return m_Get<DateTime>(); } set { m_Set(value); } }
        public DateTime ReminderTime { get { return m_Get<DateTime>(); } set { m_Set(value); } }
        public OlTaskStatus Status { get { return m_Get<OlTaskStatus>(); } set { m_Set(value); } }
        public int TotalWork { get { return m_Get<int>(); } set { m_Set(value); } }
    }

    public class AppointmentItem : OutlookItem
    {
        public DateTime Start { get { return m_Get<DateTime>(); } set { m_Set(value); } }
        public DateTime End { get { return m_Get<DateTime>(); } set { m_Set(value); } }
        public Recipients Recipients { get; } = new Recipients();
    }

    public class ContactItem : OutlookItem
    {
        public string JobTitle { get { return m_Get<string>(); } set { m_Set(value); } }
        public string PrimaryTelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
        public string MobileTelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
        public string BusinessTelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
        public string CompanyMainTelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
        public string HomeTelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
        public string Home2TelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
        public string OtherTelephoneNumber { get { return m_Get<string>(); } set { m_Set(value); } }
    }
}
