-- OP_User: the user's data of ElvaNex (folders, issues and their values, links, settings, undo log, searches). The
-- build turns this script into OP_User.sdf beside ElvaNex.exe (Database.targets); the program opens it through the
-- stand-in for SQL Server Compact. Tables are named like the structs of ValsaRix, columns like their fields. IDLog
-- holds the last ID handed out per table.
CREATE TABLE IDLog (TableName nvarchar(100) COLLATE NOCASE NOT NULL PRIMARY KEY, ID int);
CREATE TABLE TableInfo (ID int NOT NULL PRIMARY KEY, InfoKey nvarchar(50) COLLATE NOCASE, Info nvarchar(255) COLLATE NOCASE);
CREATE TABLE Folder (ID int NOT NULL PRIMARY KEY, FolderID int, FolderName nvarchar(255) COLLATE NOCASE, Active bit, Archive bit,
    IssueTypeID int);
CREATE TABLE Issue (ID int NOT NULL PRIMARY KEY, Name nvarchar(255) COLLATE NOCASE, FolderID int, IssueTypeID int, Active bit, Archive bit,
    ArchiveTime datetime, CreationTime datetime, ModificationTime datetime, AccessionTime datetime, Note ntext COLLATE NOCASE,
    Priority int, Urgency int);
CREATE TABLE IssueContent (ID int NOT NULL PRIMARY KEY, IssueID int, IssueTypeControlID int, Content ntext COLLATE NOCASE);
CREATE TABLE IssueLink (ID int NOT NULL PRIMARY KEY, IssueID int, IssueTypeControlID int, Active bit, LinkType int,
    Name nvarchar(255) COLLATE NOCASE, Subject nvarchar(255) COLLATE NOCASE, Link nvarchar(1000) COLLATE NOCASE,
    Folder nvarchar(1000) COLLATE NOCASE, ShortLink nvarchar(255) COLLATE NOCASE, Extension nvarchar(50) COLLATE NOCASE, Attachment bit,
    Body ntext COLLATE NOCASE, CreationTime bigint, Date datetime, DueDate datetime, Reminder datetime, EndDate datetime, Duration int,
    ElvaNexID bigint, EntryID nvarchar(1000) COLLATE NOCASE, FolderID nvarchar(1000) COLLATE NOCASE, FolderName nvarchar(255) COLLATE NOCASE,
    Owner nvarchar(255) COLLATE NOCASE, PhoneNumber nvarchar(100) COLLATE NOCASE, Role nvarchar(255) COLLATE NOCASE,
    Sender nvarchar(255) COLLATE NOCASE, Recipient ntext COLLATE NOCASE, MailDirection int, Priority int, Sensitivy int, Status int,
    Meeting bit, Unread bit, Size bigint, TimeStamp datetime);
CREATE TABLE UserSetting (ID int NOT NULL PRIMARY KEY, UserName nvarchar(100) COLLATE NOCASE, Area nvarchar(100) COLLATE NOCASE,
    SettingName nvarchar(100) COLLATE NOCASE, Setting nvarchar(4000) COLLATE NOCASE, TimeStamp datetime);
CREATE TABLE UndoLog (ID int NOT NULL PRIMARY KEY, ProcessType nvarchar(50) COLLATE NOCASE, ProcessText nvarchar(100) COLLATE NOCASE,
    Undo bit, IssueID int, IssueTypeControlID int, IssueLinkID int, OtherID int, UniqueControl bit, ColumnName nvarchar(100) COLLATE NOCASE,
    IssueName nvarchar(255) COLLATE NOCASE, OldContent ntext COLLATE NOCASE, NewContent ntext COLLATE NOCASE, TimeStamp datetime,
    ConnectedWithID int, FormFieldID int);
CREATE TABLE SearchCriteria (ID int NOT NULL PRIMARY KEY, SearchPattern nvarchar(255) COLLATE NOCASE, SourceType int, SourceID int,
    WholeWords bit, UpperAndLowerCase bit, SearchInIssueNames bit, SearchInDirectoryNames bit, SearchInNotes bit,
    SearchInLinkedObjects bit, SearchInMessages bit, SearchInTasks bit, SearchInAppointments bit, SearchInContacts bit,
    SearchInDocuments bit, Suffix nvarchar(255) COLLATE NOCASE, SearchInContent bit, FolderCreatedFrom datetime, FolderCreatedTo datetime,
    IssueStatus int, IssueCreatedFrom datetime, IssueCreatedTo datetime, IssueChangedFrom datetime, IssueCangedTo datetime,
    IssueAccessedFrom datetime, IssueAccessedTo datetime, LinkedFrom datetime, LinkedTo datetime, MessageSentFrom datetime,
    MessageSentTo datetime, CreationDate datetime, LastUsedDate datetime, TimeStamp datetime, SearchInMessagesSender bit,
    SearchInMessagesReceiver bit, SearchInMessagesSubject bit, IsStandard bit, IsAdvancedSearch bit);

-- Not below the major.minor of ElvaNex.exe's AssemblyVersion, so the start does not adjust the database.
INSERT INTO TableInfo (ID, InfoKey, Info) VALUES (1, 'Version', '1.2.1.0');

-- The root of the folder tree (top-level folders have FolderID 0); inactive, so the tree does not list it as its own
-- child.
INSERT INTO Folder (ID, FolderID, FolderName, Active, Archive, IssueTypeID) VALUES (0, 0, 'Dummy', 0, 0, 0);

INSERT INTO IDLog (TableName, ID) VALUES ('TableInfo', 1);
