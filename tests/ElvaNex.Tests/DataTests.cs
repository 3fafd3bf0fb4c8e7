/*
 * Checks OP_Data against real database files. It covers how conditions written as plain text
 * become SQL with quoted values, and the round trip of a row through insert, typed read, update,
 * select and delete. It also covers the copying of the shipped databases, texts in two languages,
 * and the adjustment of an older database when the program opens it. The tests that touch data
 * call TestStart.Databases first and then work only through OP_Data's static connections and
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>OP_Data's statements and the databases the program ships.</summary>
    public class DataTests
    {
        [Fact]
        public void Conditions_get_their_values_quoted_unless_the_caller_quoted_them()
        {
            // Each value after an operator is wrapped in single quotes with an extra space in
            // front, so "Active = TRUE" becomes "Active =  'TRUE'". The order column is appended
            // after ORDER BY.
            Assert.Equal("SELECT * FROM Folder WHERE Active =  'TRUE' AND FolderID =  '0' ORDER BY FolderName",
                OP_Data.MakeSelect("Folder", "Active = TRUE AND FolderID = 0", "FolderName"));
            Assert.Equal("Status <>  '2' AND ColumnNumber >  '0'", OP_Data.AddApostrophe("Status <> 2 AND ColumnNumber > 0"));
            // A condition that already holds a quote comes back unchanged as a whole, so "ID = 5"
            // beside it stays unquoted too.
            Assert.Equal("Name = 'O''Neil' AND ID = 5", OP_Data.AddApostrophe("Name = 'O''Neil' AND ID = 5"));
            // With an empty condition and an empty order, neither WHERE nor ORDER BY is added.
            Assert.Equal("SELECT * FROM Issue", OP_Data.MakeSelect("Issue", "", ""));
        }

        [Fact]
        public void Rows_are_inserted_with_the_next_id_read_typed_updated_and_deleted()
        {
            TestStart.Databases();
            Issue l_Issue = new Issue { Name = "Roof", FolderID = 0, IssueTypeID = 22, Active = true, Priority = 3 };
            // Insert returns the ID it gave the new row. The same object inserted twice yields two
            // rows with consecutive IDs.
            int l_First = OP_Data.Insert("Issue", l_Issue, OP_Data.ConnOP_User);
            int l_Second = OP_Data.Insert("Issue", l_Issue, OP_Data.ConnOP_User);
            Assert.Equal(l_First + 1, l_Second);

            Issue l_Read = (Issue)OP_Data.SelectSingle<Issue>(l_First, OP_Data.ConnOP_User);
            Assert.Equal("Roof", l_Read.Name);
            Assert.True(l_Read.Active);
            Assert.Equal(3, l_Read.Priority);
            // ArchiveTime was never set on l_Issue, and it reads back as 1900-01-01 rather than
            // DateTime.MinValue.
            Assert.Equal(new DateTime(1900, 1, 1), l_Read.ArchiveTime);

            l_Read.Name = "Roof, walls";
            OP_Data.Update("Issue", l_Read, OP_Data.ConnOP_User);
            // The unquoted value "Roof, walls" still matches as one value despite its comma and
            // space. The result is keyed by row ID, so only l_First must be found.
            Dictionary<int, Issue> l_Active = (Dictionary<int, Issue>)OP_Data.Select<Issue>("Active = TRUE AND Name = Roof, walls", OP_Data.ConnOP_User);
            Assert.Equal(new[] { l_First }, l_Active.Keys);

            OP_Data.Delete<Issue>(l_First, OP_Data.ConnOP_User);
            // A deleted row is not returned as null; SelectSingle gives an empty Issue whose ID is
            // 0.
            Assert.Equal(0, ((Issue)OP_Data.SelectSingle<Issue>(l_First, OP_Data.ConnOP_User)).ID);
            // The next ID follows l_Second, which is still present after l_First is deleted.
            Assert.Equal(l_Second + 1, OP_Data.Insert("Issue", l_Issue, OP_Data.ConnOP_User));
        }

        [Fact]
        public void First_start_copies_the_shipped_databases_and_texts_come_in_each_language()
        {
            string l_Home = TestStart.Databases();
            foreach (string l_Name in new[] { "OP_System", "OP_Text", "OP_User" })
                Assert.True(File.Exists(l_Home + "/Database/" + l_Name + ".sdf"), l_Name);
            Assert.Equal("New issue", OP_Data.GetText("System", "NewIssue"));
            // The priority text for level 3 begins with its digit.
            Assert.Equal("3", OP_Data.GetText("ITD", "ContPrio3").Substring(0, 1));

            TestStart.Language("DE");
            Assert.Equal("Neues Issue", OP_Data.GetText("System", "NewIssue"));
            // English is set back so that texts read by later tests are English again.
            TestStart.Language("EN");
        }

        [Fact]
        public void An_older_database_is_adjusted_to_the_template_at_start()
        {
            string l_Home = TestStart.Databases();
            // The program's connections are closed before the database is changed through a
            // connection of its own, and they are reopened at the adjustment step.
            OP_Data.m_CloseDatabases();
            SqlCeConnection l_Old = new SqlCeConnection("Data Source=\"" + l_Home + "\\Database\\OP_System.sdf\"");
            l_Old.Open();
            Assert.True(OP_Data.SystemCommand("DROP TABLE LinkListExamples", l_Old));
            Assert.True(OP_Data.SystemCommand("ALTER TABLE IssueType DROP COLUMN NumberOfUses", l_Old));
            // The database is made to look older: it loses a table and a column, and its version
            // entry is set back.
            Assert.True(OP_Data.SystemCommand("UPDATE TableInfo SET Info = '1.1.0.0' WHERE InfoKey = 'Version'", l_Old));
            l_Old.Close();

            OP_Data.m_OpenDatabases();
            // Reopening raises the version to the template's version, restores the dropped column
            // and table, and leaves the issue type rows in place.
            Assert.Equal("1.2.1.0", ((TableInfo)OP_Data.SelectSingle<TableInfo>("InfoKey = Version", OP_Data.ConnOP_System)).Info);
            Assert.NotEmpty((Dictionary<int, ValsaRix.INFORMATION_SCHEMA.Columns>)OP_Data.Select<ValsaRix.INFORMATION_SCHEMA.Columns>(
                "TABLE_NAME = IssueType AND COLUMN_NAME = NumberOfUses", OP_Data.ConnOP_System));
            Assert.NotEmpty((Dictionary<int, ValsaRix.INFORMATION_SCHEMA.Tables>)OP_Data.Select<ValsaRix.INFORMATION_SCHEMA.Tables>(
                "TABLE_NAME = LinkListExamples", OP_Data.ConnOP_System));
            Assert.Equal("Standard", ((IssueType)OP_Data.SelectSingle<IssueType>(22, OP_Data.ConnOP_System)).Name);
        }
    }
}
