/*
 * Declares plain data holders and constants for the ValsaRix namespace: records made only of
 * public fields with no logic, two structures laid out for native interop, a change-notification
 * delegate and a set of enums. Because every record is a struct, assigning or passing one copies
 * all of its fields. A default instance holds 0, false, null strings and arrays, and
 * DateTime.MinValue. Many enums give several names to one value, so any of those names can be used
 * in code. Converting such a value back to text may return any one of its names.
 */
using System;
using System.Collections.Generic;

namespace ValsaRix
{
    public struct OPText
    {
        public int ID;
        public String Language;
        public Boolean Indiv;
        public String TextArea;
        public String TextID;
        public int Counter;
        public String Text;
    }
    public struct OP_Control
    {
        public int ID;
        public String Name;
        public Boolean IsUnique;
        public String Icon;
        public String TT_Key;
        public String ClassName;
    }
    public struct OP_Control_Text
    {
        public int ID;
        public int SourceID;
        public String Language;
        public String Name;
    }
    /// <summary>
    /// Explicit layout makes propid and lpwstr share the bytes after ulKind, like a C union, so
    /// writing one overwrites the other; in the Windows PROPSPEC structure ulKind tells which of
    /// the two holds the value.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct PROPSPEC
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public int ulKind;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public int propid;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public IntPtr lpwstr;
    }
    public struct PropertyGridText
    {
        public int ID;
        public String Language;
        public Boolean Indiv;
        public int TextType;
        public int Counter;
        public String ElementName;
        public String Text;
        public DateTime TimeStamp;
    }
    /// <summary>
    /// Handlers get the process name plus the control values from before and after the change; the
    /// delegate itself keeps no state between calls.
    /// </summary>
    public delegate void OPControlChangedDelegate(String Process, IssueTypeControls strOldIssueTypeControl, IssueTypeControls strNewIssueTypeControl);
    public enum enumMailPriority
    {
        Low = 0,
        Normal = 1,
        High = 2
    }
    public enum enumDurationType
    {
        Work = 0,
        Calender = 1
    }
    /// <summary>
    /// The values rise from the smallest unit to the largest, so comparing two units by number also
    /// compares their size, for example Hours (1) &lt; Weeks (3).
    /// </summary>
    public enum enumDurationUnit
    {
        Minutes=0,
        Hours=1,
        Days=2,
        Weeks=3,
        Month=4,
        Years=5
    }
    /// <summary>
    /// With the default sequential layout, the field order here is the memory order seen by native
    /// code, so fields must not be reordered or inserted.
    /// </summary>
    public struct STAT_CHUNK
    {
        public int idChunk;
        /// <summary>
        /// U4 marshals the enum as a 4-byte unsigned integer whatever its declared underlying type;
        /// the flags field below does the same.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public CHUNK_BREAKTYPE breakType;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
        public CHUNKSTATE flags;
        public int locale;
        public FULLPROPSPEC attribute;
        public int idChunkSource;
        public int cwcStartSource;
        public int cwcLenSource;
    }
    /// <summary>
    /// In a default instance every search flag is false and every From/To date is
    /// DateTime.MinValue, so an unset range looks the same as one that really starts at MinValue.
    /// </summary>
    public struct SearchCriteria
    {
        public int ID;
        public String SearchPattern;
        public int SourceType;
        public int SourceID;
        public Boolean WholeWords;
        public Boolean UpperAndLowerCase;
        public Boolean SearchInIssueNames;
        public Boolean SearchInDirectoryNames;
        public Boolean SearchInNotes;
        public Boolean SearchInLinkedObjects;
        public Boolean SearchInMessages;
        public Boolean SearchInTasks;
        public Boolean SearchInAppointments;
        public Boolean SearchInContacts;
        public Boolean SearchInDocuments;
        public String Suffix;
        public Boolean SearchInContent;
        public DateTime FolderCreatedFrom;
        public DateTime FolderCreatedTo;
        /// <summary>
        /// A plain int, so any number can be stored; nothing in this struct ties it to
        /// enumIssueStatus or enumIssueSource.
        /// </summary>
        public int IssueStatus;
        public DateTime IssueCreatedFrom;
        public DateTime IssueCreatedTo;
        public DateTime IssueChangedFrom;
        public DateTime IssueCangedTo;
        public DateTime IssueAccessedFrom;
        public DateTime IssueAccessedTo;
        public DateTime LinkedFrom;
        public DateTime LinkedTo;
        public DateTime MessageSentFrom;
        public DateTime MessageSentTo;
        public DateTime CreationDate;
        public DateTime LastUsedDate;
        public DateTime TimeStamp;
        public Boolean SearchInMessagesSender;
        public Boolean SearchInMessagesReceiver;
        public Boolean SearchInMessagesSubject;
        public Boolean IsStandard;
        public Boolean IsAdvancedSearch;
    }
    public struct SearchMessage
    {
        public enumOPObject OPObjectType;
        public String SearchResult;
        /// <summary>
        /// A value type stored here is boxed, and copying the struct copies only the reference to
        /// that object.
        /// </summary>
        public Object ElvaNexObject;
    }
    public struct Serial
    {
        public String Key;
        public String Status;
        public DateTime AssigningDate;
        public String User;
    }
    public struct Setting
    {
        public int ID;
        public String SettingGroup;
        public String SettingKey;
        public String SettingValue;
    }
    public struct TableInfo
    {
        public int ID;
        public String InfoKey;
        public String Info;
    }
    public struct Test
    {
        public int ID;
        /// <summary>
        /// Copying a Test copies the array reference, so both copies share the same bytes and see
        /// each other's changes.
        /// </summary>
        public Byte[] TestImage;
    }
    public struct TextDictionary
    {
        public int ID;
        public String Table;
        public String TextTable;
    }
    public struct Tooltips
    {
        public int ID;
        public String Language;
        public String Area;
        public String MainKey;
        public int Counter;
        public String Text;
        public String Type;
    }
    public struct typeColumnDetails
    {
        public int Index;
        public int Width;
    }
    public struct UndoLog
    {
        public int ID;
        public String ProcessType;
        public String ProcessText;
        public Boolean Undo;
        public int IssueID;
        public int IssueTypeControlID;
        public int IssueLinkID;
        public int OtherID;
        public Boolean UniqueControl;
        public String ColumnName;
        public String IssueName;
        public String OldContent;
        public String NewContent;
        public DateTime TimeStamp;
        public int ConnectedWithID;
        public int FormFieldID;
    }
    public struct UndoLogITD
    {
        public int ID;
        public String ProcessType;
        public int IssueTypeID;
        public int OPControlID;
        public String DataStruct;
        public Boolean Undo;
        public String ObjectText;
        public String IssueTypeText;
        public DateTime TimeStamp;
        /// <summary>
        /// OldImage and NewImage are references too, so a copied UndoLogITD shares its image arrays
        /// with the original.
        /// </summary>
        public Byte[] OldImage;
        public Byte[] NewImage;
    }
    public struct UndoProcesses
    {
        public int ID;
        public String ProcessType;
        public String ProcessText;
    }
    public struct UndoProcesses_Text
    {
        public int ID;
        public int SourceID;
        public String Language;
        public String ProcessText;
    }
    public struct UserSetting
    {
        public int ID;
        public String UserName;
        public String Area;
        public String SettingName;
        public String Setting;
        public DateTime TimeStamp;
    }
    public enum enumDragDropType
    {
        Message = 0,
        IssueLink = 1,
        Other = 2,
        Both = 3
    }
    /// <summary>
    /// Name, IssueName and Contents are all 1, and NoFormField and NONE are both 0; a switch may
    /// use only one name per value, because duplicate case labels do not compile.
    /// </summary>
    public enum enumFormField
    {
        NoFormField = 0,
        NONE = NoFormField,
        Name = 1,
        IssueName = Name,
        Contents = Name,
        Note = 2
    }
    public enum enumImageType
    {
        Priority = 0,
        Urgency = 1,
        IssueImage = 2
    }
    /// <summary>
    /// All, ElvaNex and InIssueBase are all 0, the default of an unassigned field, so an unset
    /// search type reads as All.
    /// </summary>
    public enum enumSearchType
    {
        All = 0,
        ElvaNex = All,
        InIssueBase = All,
        Directory = 1,
        Folder = Directory,
        InDirectory = Directory,
        Issue = 2,
        InIssue = Issue
    }
    public enum enumSelectionView
    {
        Tree = 0,
        List = 1
    }
    public enum enumToolTipSubItem
    {
        None = 0,
        Text = 1,
        FullText = Text,
        Tag = 2,
        ToolTip = 3
    }
    public enum enumPropertyGridElementType
    {
        PropertyName = 0,
        Category = 1,
        ErrorTooltip = 2,
        Tooltip = 3
    }
    public enum enumAddControls
    {
        /// <summary>
        /// TabControl is the only member and 0 has no name, so a default value prints as "0".
        /// </summary>
        TabControl = 105
    }
    public enum enumSizeAble
    {
        NotSizeAble = 0,
        WithOutDocking = 1,
        WithDocking = 2
    }
    /// <summary>
    /// Ok is 0, so a zero-initialized result reads Ok even if no check has set it.
    /// </summary>
    public enum enumActivationCheckType
    {
        Ok = 0,
        TestPhaseActive = 1,
        TestPhaseExpired = 2,
        UnvalidUser = 3,
        UnvalidVersion = 4,
        NotAvailable = 5
    }
    /// <summary>
    /// The numbering differs from enumIssueSource: Actual is 1 here but 0 there, and All is 0 here
    /// but 2 there, so converting through int changes the meaning, for example
    /// (enumIssueSource)(int)enumIssueStatus.Actual gives Archive.
    /// </summary>
    public enum enumIssueStatus
    {
        All = 0,
        Any = All,
        Actual = 1,
        ActualIssues = Actual,
        Archived = 2,
        ArchivedIssues = Archived
    }
    public enum enumMailDirection
    {
        In = 0,
        SendTo = In,
        Out = 1,
        Send = Out
    }
    /// <summary>
    /// Seven names share 0; a value from this enum printed as text may show any of them.
    /// </summary>
    public enum enumIssueSource
    {
        Actual = 0,
        ActualIssues = Actual,
        ActiveStructure = Actual,
        Issues = Actual,
        IssueSelection = Actual,
        LocalDatabase = Actual,
        CompleterIntern = Actual,
        Archive = 1,
        ArchivedIssues = Archive,
        All = 2,
        AllIssues = All
    }
    public enum enumUndoRedo
    {
        Undo = 0,
        UNDO = Undo,
        Redo = 1,
        REDO = Redo
    }

    public enum enumTaskStatus
    {
        NotStarted = 0,
        InProgress = 1,
        Completed = 2,
        Waiting = 3,
        Deferred = 4
    }
    /// <summary>
    /// None is 6 rather than 0, so a default enumLinkType is Mail; the trailing comment covers only
    /// 0 to 4, and Other (File, Document) and None come after it.
    /// </summary>
    public enum enumLinkType //0 = Message; 1 = Task; 2 = Contact; 3 = Note; 4 = Appointment
    {
        Mail = 0,
        Message = Mail,
        Task = 1,
        Project = Task,
        Contact = 2,
        Note = 3,
        Appointment = 4,
        Other = 5,
        File = Other,
        Document = Other,
        None = 6
    }
    
    /// <summary>
    /// Yes is 0, so an unassigned field of this type reads Yes.
    /// </summary>
    public enum enumIsSearchResult
    {
        Yes=0,
        No=1
    }
    public enum enumSideOrder
    {
        expandBottomAndTop=0,
        Bottom=expandBottomAndTop,
        expandLeftAndRight=1
    }
    /// <summary>
    /// ShowError and ShowErrorMsg are other names for Detailed (1); Global is the only value above
    /// it.
    /// </summary>
    public enum enumOpenErrorHandling
    {
        None=0,
        Detailed=1,
        ShowError=Detailed,
        ShowErrorMsg=Detailed,
        Global=2
    }
    /// <summary>
    /// Link and IssueLink are both 2, and ContentOfLinkedObject, ContentIssueLink and LinkContent
    /// are all 3; a default value is Folder.
    /// </summary>
    public enum enumOPObject
    {
        Folder=0,
        Issue=1,
        Link=2,
        IssueLink=Link,
        ContentOfLinkedObject=3,
        ContentIssueLink=ContentOfLinkedObject,
        LinkContent=ContentOfLinkedObject,
        Cancel=4,
        Canceled=Cancel
    }
}
