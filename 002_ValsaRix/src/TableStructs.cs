using System;

namespace ValsaRix
{
    // Rows of the database tables. OP_Data maps them by reflection: each struct is named like its
    // table and each public field like a column.
    public struct Issue
    {
        public int ID;
        public String Name;
        public int FolderID;
        public int IssueTypeID;
        public Boolean Active;
        public Boolean Archive;
        public DateTime ArchiveTime;
        public DateTime CreationTime;
        public DateTime ModificationTime;
        public DateTime AccessionTime;
        public String Note;
        public int Priority;
        public int Urgency;
    }
    /// <summary>
    /// CreationTime holds ticks, and FolderID is the Outlook folder's ID, not a Folder row.
    /// Serializable, as lists of links go on the clipboard ("ElvaNexLinkList").
    /// </summary>
    [Serializable]
    public struct IssueLink
    {
        public int ID;
        public int IssueID;
        public int IssueTypeControlID;
        public Boolean Active;
        public int LinkType;
        public String Name;
        public String Subject;
        public String Link;
        public String Folder;
        public String ShortLink;
        public String Extension;
        public Boolean Attachment;
        public String Body;
        public Int64 CreationTime;
        public DateTime Date;
        public DateTime DueDate;
        public DateTime Reminder;
        public DateTime EndDate;
        public int Duration;
        public Int64 ElvaNexID;
        public String EntryID;
        public String FolderID;
        public String FolderName;
        public String Owner;
        public String PhoneNumber;
        public String Role;
        public String Sender;
        public String Recipient;
        public int MailDirection;
        public int Priority;
        public int Sensitivy;
        public int Status;
        public Boolean Meeting;
        public Boolean Unread;
        public Int64 Size;
        public DateTime TimeStamp;
    }
    public struct Folder
    {
        public int ID;
        public int FolderID;
        public String FolderName;
        public Boolean Active;
        public Boolean Archive;
        public int IssueTypeID;
    }
    public struct IssueType
    {
        public int ID;
        public String Name;
        public Boolean Usable;
        public Boolean Active;
        public Boolean NoteField;
        public int IconType;
        public Byte[] IssueImage;
        public int SelectionSideOrder;
        public String SuffixList;
        public Boolean HasMailList;
        public Boolean HasTaskList;
        public Boolean HasNotesList;
        public Boolean HasContactList;
        public Boolean HasAppointmentList;
        public Boolean HasOthersList;
        public DateTime TimeCreated;
        public DateTime TimeLastUsed;
        public int NumberOfUses;
    }
    /// <summary>
    /// One control placed on the form of an issue type; OP_ControlID names its kind.
    /// </summary>
    public struct IssueTypeControls
    {
        public int ID;
        public int IssueTypeID;
        public int OP_ControlID;
        public Boolean Active;
        public String Name;
        public String Text;
        public int Page;
        public int PosH;
        public int PosV;
        public int Width;
        public int Height;
        public int TabIndex;
        public int Docking;
        public String DefaultValue;
        public String RowList;
        public String ColumnList;
        public String TextList;
        public String ColumnData;
        public int LabelLength;
        public int MaxLength;
        public Boolean MultiLine;
        public int RightToLeft;
        public Boolean TextLeft;
        public Boolean PlaceOnTabs;
        public int MailsPosition;
        public int TasksPosition;
        public int NotesPosition;
        public int ContactsPosition;
        public int AppointmentsPosition;
        public int OthersPosition;
    }
    public struct IssueContent
    {
        public int ID;
        public int IssueID;
        public int IssueTypeControlID;
        public String Content;
    }
    public struct LinkListHeader
    {
        public int ID;
        public String TableName;
        public int ColumnNumber;
        public String ColumnName;
        public int Width;
        public String Image;
        public String ColumnKey;
    }
    public struct LinkListExamples
    {
        public int ID;
        public String TableName;
        public int ExampleNumber;
        public int ColumnNumber;
        public String Text;
    }
    public struct ControlImage
    {
        public int ID;
        public String FormName;
        public String ControlName;
        public String ImageName;
        public String ImageSize;
    }
    /// <summary>
    /// Kept in the Tag of a link tree's column header; not a table.
    /// </summary>
    public struct ColumnHeaderInfoTree
    {
        public String ColumnKey;
        public DevComponents.AdvTree.Node BaseNode;
        public int ColumnIndex;
    }
    /// <summary>
    /// Kept in the Tag of a task bar's column header; not a table.
    /// </summary>
    public struct ColumnHeaderInfoListView
    {
        public String ColumnKey;
        public Boolean HasImage;
        public int ColumnNumber;
    }
}

namespace ValsaRix.INFORMATION_SCHEMA
{
    /// <summary>
    /// Rows of the database's catalogue views, read by DatabaseSetup.
    /// </summary>
    public struct Tables
    {
        public String TABLE_NAME;
        public String TABLE_TYPE;
    }
    public struct Columns
    {
        public String COLUMN_NAME;
        public String DATA_TYPE;
        public int CHARACTER_MAXIMUM_LENGTH;
        public String IS_NULLABLE;
    }
    public struct Indexes
    {
        public String TABLE_NAME;
        public String INDEX_NAME;
        public Boolean PRIMARY_KEY;
        public Boolean UNIQUE;
        public String COLUMN_NAME;
    }
    public struct REFERENTIAL_CONSTRAINTS
    {
        public String CONSTRAINT_NAME;
        public String CONSTRAINT_TABLE_NAME;
        public String UNIQUE_CONSTRAINT_TABLE_NAME;
        public String UNIQUE_CONSTRAINT_NAME;
        public String UPDATE_RULE;
        public String DELETE_RULE;
    }
    public struct KEY_COLUMN_USAGE
    {
        public String COLUMN_NAME;
    }
}
