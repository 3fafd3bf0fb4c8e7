-- OP_System: the system database of ElvaNex (issue types and their controls, settings, undo processes, link list
-- columns). The build turns this script into OP_System.sdf beside ElvaNex.exe (Database.targets); the program opens it
-- through the stand-in for SQL Server Compact. Tables are named like the structs of ValsaRix, columns like their
-- fields. IDLog holds the last ID handed out per table.
CREATE TABLE IDLog (TableName nvarchar(100) COLLATE NOCASE NOT NULL PRIMARY KEY, ID int);
CREATE TABLE TableInfo (ID int NOT NULL PRIMARY KEY, InfoKey nvarchar(50) COLLATE NOCASE, Info nvarchar(255) COLLATE NOCASE);
CREATE TABLE TextDictionary (ID int NOT NULL PRIMARY KEY, "Table" nvarchar(100) COLLATE NOCASE, TextTable nvarchar(100) COLLATE NOCASE);
CREATE TABLE OP_Control (ID int NOT NULL PRIMARY KEY, Name nvarchar(50) COLLATE NOCASE, IsUnique bit, Icon nvarchar(100) COLLATE NOCASE,
    TT_Key nvarchar(50) COLLATE NOCASE, ClassName nvarchar(50) COLLATE NOCASE);
CREATE TABLE IssueType (ID int NOT NULL PRIMARY KEY, Name nvarchar(50) COLLATE NOCASE, Usable bit, Active bit, NoteField bit, IconType int,
    IssueImage image, SelectionSideOrder int, SuffixList nvarchar(1000) COLLATE NOCASE, HasMailList bit, HasTaskList bit, HasNotesList bit,
    HasContactList bit, HasAppointmentList bit, HasOthersList bit, TimeCreated datetime, TimeLastUsed datetime, NumberOfUses int);
CREATE TABLE IssueTypeControls (ID int NOT NULL PRIMARY KEY, IssueTypeID int, OP_ControlID int, Active bit, Name nvarchar(50) COLLATE NOCASE,
    Text nvarchar(255) COLLATE NOCASE, Page int, PosH int, PosV int, Width int, Height int, TabIndex int, Docking int,
    DefaultValue nvarchar(255) COLLATE NOCASE, RowList nvarchar(1000) COLLATE NOCASE, ColumnList nvarchar(1000) COLLATE NOCASE,
    TextList nvarchar(1000) COLLATE NOCASE, ColumnData nvarchar(1000) COLLATE NOCASE, LabelLength int, MaxLength int, MultiLine bit,
    RightToLeft int, TextLeft bit, PlaceOnTabs bit, MailsPosition int, TasksPosition int, NotesPosition int, ContactsPosition int,
    AppointmentsPosition int, OthersPosition int);
CREATE TABLE Setting (ID int NOT NULL PRIMARY KEY, SettingGroup nvarchar(50) COLLATE NOCASE, SettingKey nvarchar(50) COLLATE NOCASE,
    SettingValue nvarchar(1000) COLLATE NOCASE);
CREATE TABLE UndoProcesses (ID int NOT NULL PRIMARY KEY, ProcessType nvarchar(50) COLLATE NOCASE, ProcessText nvarchar(100) COLLATE NOCASE);
CREATE TABLE LinkListHeader (ID int NOT NULL PRIMARY KEY, TableName nvarchar(50) COLLATE NOCASE, ColumnNumber int,
    ColumnName nvarchar(50) COLLATE NOCASE, Width int, Image nvarchar(50) COLLATE NOCASE, ColumnKey nvarchar(50) COLLATE NOCASE);
CREATE TABLE LinkListExamples (ID int NOT NULL PRIMARY KEY, TableName nvarchar(50) COLLATE NOCASE, ExampleNumber int, ColumnNumber int,
    Text nvarchar(255) COLLATE NOCASE);

-- Not below the major.minor of ElvaNex.exe's AssemblyVersion, so the start does not adjust the database.
INSERT INTO TableInfo (ID, InfoKey, Info) VALUES (1, 'Version', '1.2.1.0');

-- One row per control class (ValsaRix.OPControl<ClassName>); 0 stands for the form's own fields (name, note), 109 is
-- the link list. IsUnique: the value lives in the Issue row (Priority, Urgency) instead of IssueContent.
INSERT INTO OP_Control (ID, Name, IsUnique, ClassName) VALUES
    (0, 'Form', 1, 'Form'),
    (101, 'TextBox', 0, 'TextBox'),
    (102, 'Priority', 1, 'Priority'),
    (103, 'Urgency', 1, 'Urgency'),
    (104, 'RadioButton', 0, 'RadioButton'),
    (105, 'Tab', 0, 'Tab'),
    (109, 'LinkList', 0, 'LinkList');

-- 22 is the type of every new issue (ValsaRix.m_GetIssueTypeForFolder) and shows a control of each kind. 23 has the
-- note editor (NoteField), which shows only the link lists besides; it is chosen in the New button's type list.
INSERT INTO IssueType (ID, Name, Usable, Active, NoteField, IconType, SelectionSideOrder, SuffixList, HasMailList, HasTaskList,
    HasNotesList, HasContactList, HasAppointmentList, HasOthersList, TimeCreated, TimeLastUsed, NumberOfUses) VALUES
    (22, 'Standard', 1, 1, 0, 0, 0, '*.*;', 1, 1, 1, 1, 1, 1, '2024-01-01 00:00:00.000', '2024-01-01 00:00:00.000', 0),
    (23, 'Note', 1, 1, 1, 0, 0, '*.*;', 1, 1, 1, 1, 1, 1, '2024-01-01 00:00:00.000', '2024-01-01 00:00:00.000', 0);

-- Page 0 is the main panel, page n the n-th tab of the Tab control. Docking 2 docks the link list at the bottom.
-- Priority and urgency defaults begin with the level's digit. The option group is 30 pixels high per button plus 30,
-- so the tabs begin below it.
INSERT INTO IssueTypeControls (ID, IssueTypeID, OP_ControlID, Active, Name, Text, Page, PosH, PosV, Width, Height, TabIndex,
    Docking, DefaultValue, RowList, ColumnList, TextList, ColumnData, LabelLength, MultiLine, MailsPosition, TasksPosition,
    NotesPosition, ContactsPosition, AppointmentsPosition, OthersPosition) VALUES
    (1415, 22, 101, 1, 'Notes', 'Notes', 0, 10, 10, 500, 60, 1, 0, '', '', '', '', '', 100, 1, 0, 0, 0, 0, 0, 0),
    (2201, 22, 102, 1, 'Priority', 'Priority', 0, 10, 80, 231, 27, 2, 0, '3', '', '', '', '', 0, 0, 0, 0, 0, 0, 0, 0),
    (2202, 22, 103, 1, 'Urgency', 'Urgency', 0, 260, 80, 231, 27, 3, 0, '3', '', '', '', '', 0, 0, 0, 0, 0, 0, 0, 0),
    (2203, 22, 104, 1, 'State', 'State', 0, 10, 115, 480, 50, 4, 0, '', 'rbOpen;rbWaiting;rbDone', 'Open;Waiting;Done', '', '',
        0, 0, 0, 0, 0, 0, 0, 0),
    (2204, 22, 105, 1, 'Details', 'Details', 0, 10, 245, 480, 160, 5, 0, '0', '', ';', 'General;More', '', 0, 0, 0, 0, 0, 0, 0, 0),
    (2205, 22, 101, 1, 'Remark', 'Remark', 1, 10, 10, 440, 60, 6, 0, '', '', '', '', '', 100, 1, 0, 0, 0, 0, 0, 0),
    (2206, 22, 109, 1, 'Links', 'Links', 0, 0, 0, 700, 220, 7, 2, '', '*.*;', '', '', '', 0, 0, 1, 2, 3, 4, 5, 6),
    (2301, 23, 109, 1, 'Links', 'Links', 0, 0, 0, 700, 220, 1, 2, '', '*.*;', '', '', '', 0, 0, 1, 2, 3, 4, 5, 6);

-- Connection values are True or False. FolderImages is read by every link list; '.' is the folder the program runs in.
INSERT INTO Setting (ID, SettingGroup, SettingKey, SettingValue) VALUES
    (1, 'Technical', 'FolderImages', '.'),
    (2, 'Connection', 'StartOP', 'False'),
    (3, 'Connection', 'StartOutlook', 'False'),
    (4, 'Connection', 'AddToOPMails', 'True'),
    (5, 'Connection', 'AddToOPTasks', 'False'),
    (6, 'Connection', 'AddToOPAppointments', 'False'),
    (7, 'Connection', 'AddToOPContacts', 'True'),
    (8, 'Connection', 'AddToOPWord', 'True'),
    (9, 'Connection', 'AddToOPExcel', 'True'),
    (10, 'Connection', 'AddToOPPP', 'True'),
    (11, 'Connection', 'HoldOnForeground', 'False'),
    (12, 'Connection', 'ChangeFormOnNew', 'False');

-- Every process type the program stores in UndoLog; ProcessText is shown in the undo and redo lists.
INSERT INTO UndoProcesses (ID, ProcessType, ProcessText) VALUES
    (1, 'ChangeValue', 'Change value'),
    (2, 'ChgNote', 'Change note'),
    (3, 'NewIssue', 'New issue'),
    (4, 'DeleteIssue', 'Delete issue'),
    (5, 'ArchiveIssue', 'Archive issue'),
    (6, 'DeArchiveIssue', 'Restore issue from archive'),
    (7, 'IssueMoved', 'Move issue'),
    (8, 'IssueCopied', 'Copy issue'),
    (9, 'NewFolder', 'New folder'),
    (10, 'DeleteFolder', 'Delete folder'),
    (11, 'RenameFolder', 'Rename folder'),
    (12, 'ArchiveFolder', 'Archive folder'),
    (13, 'DeArchiveFolder', 'Restore folder from archive'),
    (14, 'FolderMoved', 'Move folder'),
    (15, 'FolderCopied', 'Copy folder'),
    (16, 'AddLink', 'Add link'),
    (17, 'RemoveLink', 'Remove link'),
    (18, 'MoveLink', 'Move link'),
    (19, 'RenameLink', 'Rename link'),
    (20, 'ExtractAttachments', 'Extract attachments'),
    (21, 'TaskStatus', 'Change task status'),
    (22, 'ImportFromFileSystem', 'Import from directory');

-- The columns of each link list area (ValsaRix.m_GetTableName): row 0 is the area's header, columns 1..n follow
-- without gaps. ColumnKey names an IssueLink field or a column the program draws itself (Status, DueDate, Duration,
-- Size, Attachment, Priority).
INSERT INTO LinkListHeader (ID, TableName, ColumnNumber, ColumnName, Width, Image, ColumnKey) VALUES
    (1, 'Mails', 0, 'Mails', 0, '', ''),
    (2, 'Mails', 1, 'Subject', 250, '', 'Subject'),
    (3, 'Mails', 2, 'From', 150, '', 'Sender'),
    (4, 'Mails', 3, 'Date', 120, '', 'Date'),
    (5, 'Mails', 4, 'Attachment', 30, '', 'Attachment'),
    (6, 'Tasks', 0, 'Tasks', 0, '', ''),
    (7, 'Tasks', 1, 'Subject', 250, '', 'Subject'),
    (8, 'Tasks', 2, 'Due', 100, '', 'DueDate'),
    (9, 'Tasks', 3, 'Status', 100, '', 'Status'),
    (10, 'Tasks', 4, 'Priority', 30, '', 'Priority'),
    (11, 'Notes', 0, 'Notes', 0, '', ''),
    (12, 'Notes', 1, 'Subject', 300, '', 'Subject'),
    (13, 'Notes', 2, 'Date', 120, '', 'Date'),
    (14, 'Contacts', 0, 'Contacts', 0, '', ''),
    (15, 'Contacts', 1, 'Name', 200, '', 'Name'),
    (16, 'Contacts', 2, 'Phone', 120, '', 'PhoneNumber'),
    (17, 'Contacts', 3, 'Role', 120, '', 'Role'),
    (18, 'Appoints', 0, 'Appointments', 0, '', ''),
    (19, 'Appoints', 1, 'Subject', 250, '', 'Subject'),
    (20, 'Appoints', 2, 'Start', 120, '', 'Date'),
    (21, 'Appoints', 3, 'End', 120, '', 'EndDate'),
    (22, 'Appoints', 4, 'Duration', 80, '', 'Duration'),
    (23, 'Others', 0, 'Files and others', 0, '', ''),
    (24, 'Others', 1, 'Name', 250, '', 'Name'),
    (25, 'Others', 2, 'Folder', 200, '', 'Folder'),
    (26, 'Others', 3, 'Size', 80, '', 'Size'),
    (27, 'Others', 4, 'Date', 120, '', 'Date');

INSERT INTO IDLog (TableName, ID) VALUES
    ('TableInfo', 1), ('OP_Control', 109), ('IssueType', 23), ('IssueTypeControls', 2301), ('Setting', 12),
    ('UndoProcesses', 22), ('LinkListHeader', 27);
