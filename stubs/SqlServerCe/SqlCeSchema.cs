// Stand-in for SQL Server Compact (System.Data.SqlServerCe): the catalogue views INFORMATION_SCHEMA.* answered from
// SQLite's catalogue, and the SQL Server Compact DDL that DatabaseSetup sends, carried out in SQLite. Text columns are
// created COLLATE NOCASE, as SQL Server Compact compares text without regard to case.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed partial class SqlCeConnection
    {
        private const string c_From = " FROM main.sqlite_master m";
        private const string c_UserTables = " WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' ORDER BY m.rowid";

        private static readonly Regex c_DropIndex = new Regex(@"^\s*DROP\s+INDEX\s+\[[^\]]+\]\s*\.\s*(""[^""]+"")\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex c_CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+(\S+)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex c_AddColumn = new Regex(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?!CONSTRAINT\s)(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex c_AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ALTER\s+COLUMN\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex c_TextType = new Regex(@"^\s*\S+\s+(n?(var)?char|n?text)\b", RegexOptions.IgnoreCase);

        private bool g_SchemaAttached;

        /// <summary>
        /// Runs a statement without result rows. DDL in SQL Server Compact form is rewritten:
        /// DROP INDEX [T]."I", text columns in CREATE TABLE and ADD, and ALTER COLUMN or ADD of a
        /// NOT NULL column, which SQLite does by rebuilding the table.
        /// </summary>
        internal int m_ExecuteNonQuery(string p_Sql, List<KeyValuePair<string, object>> p_Parameters)
        {
            Match l_Match;
            if ((l_Match = c_DropIndex.Match(p_Sql)).Success)
            {
                p_Sql = "DROP INDEX " + l_Match.Groups[1].Value;
            }
            else if ((l_Match = c_CreateTable.Match(p_Sql)).Success)
            {
                List<string> l_Definitions = new List<string>();
                foreach (string l_Definition in m_SplitDefinitions(l_Match.Groups[2].Value))
                {
                    l_Definitions.Add(m_NoCase(l_Definition));
                }
                p_Sql = "CREATE TABLE " + l_Match.Groups[1].Value + " (" + string.Join(",", l_Definitions) + ")";
            }
            else if ((l_Match = c_AlterColumn.Match(p_Sql)).Success
                || ((l_Match = c_AddColumn.Match(p_Sql)).Success && Regex.IsMatch(l_Match.Groups[2].Value, @"\bNOT\s+NULL\b", RegexOptions.IgnoreCase)))
            {
                m_RebuildTable(l_Match.Groups[1].Value, l_Match.Groups[2].Value.Trim());
                return 0;
            }
            else if ((l_Match = c_AddColumn.Match(p_Sql)).Success)
            {
                p_Sql = "ALTER TABLE " + l_Match.Groups[1].Value + " ADD " + m_NoCase(l_Match.Groups[2].Value.Trim());
            }
            if (Regex.IsMatch(p_Sql, @"^\s*(CREATE|ALTER|DROP)\s", RegexOptions.IgnoreCase))
            {
                g_BitColumns = null;
            }
            using (SqliteCommand l_Command = m_Command(p_Sql, p_Parameters))
            {
                return l_Command.ExecuteNonQuery();
            }
        }

        private static string m_NoCase(string p_Definition)
        {
            if (c_TextType.IsMatch(p_Definition) && p_Definition.IndexOf(" COLLATE ", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return p_Definition + " COLLATE NOCASE";
            }
            return p_Definition;
        }

        /// <summary>
        /// Splits a column list at the commas outside parentheses.
        /// </summary>
        private static List<string> m_SplitDefinitions(string p_List)
        {
            List<string> l_Parts = new List<string>();
            int l_Depth = 0;
            int l_Start = 0;
            for (int l_Index = 0; l_Index < p_List.Length; l_Index++)
            {
                char l_Char = p_List[l_Index];
                if (l_Char == '(') { l_Depth++; }
                if (l_Char == ')') { l_Depth--; }
                if (l_Char == ',' && l_Depth == 0)
                {
                    l_Parts.Add(p_List.Substring(l_Start, l_Index - l_Start).Trim());
                    l_Start = l_Index + 1;
                }
            }
            l_Parts.Add(p_List.Substring(l_Start).Trim());
            return l_Parts;
        }

        /// <summary>
        /// Rebuilds the table with the column p_Definition (replaced, or added when new); the
        /// rows, the primary key and the indexes are kept. Rows that break the new definition
        /// (NULL in a NOT NULL column) make it fail and leave the table as it was.
        /// </summary>
        private void m_RebuildTable(string p_Table, string p_Definition)
        {
            string l_Table = p_Table.Trim('[', ']', '"');
            string l_NewColumn = p_Definition.Split(' ')[0].Trim('[', ']', '"');
            List<string> l_Definitions = new List<string>();
            List<string> l_Columns = new List<string>();
            SortedList<long, string> l_Keys = new SortedList<long, string>();
            bool l_Replaced = false;
            foreach (object[] l_Row in m_Query("PRAGMA main.table_info(\"" + l_Table + "\")"))
            {
                string l_Name = Convert.ToString(l_Row[1]);
                l_Columns.Add("\"" + l_Name + "\"");
                if (string.Equals(l_Name, l_NewColumn, StringComparison.OrdinalIgnoreCase))
                {
                    l_Definitions.Add(m_NoCase(p_Definition));
                    l_Replaced = true;
                }
                else
                {
                    l_Definitions.Add(m_NoCase("\"" + l_Name + "\" " + l_Row[2] + (Convert.ToInt64(l_Row[3]) != 0 ? " NOT NULL" : "")
                        + (l_Row[4] is DBNull ? "" : " DEFAULT " + l_Row[4])));
                }
                if (Convert.ToInt64(l_Row[5]) > 0)
                {
                    l_Keys.Add(Convert.ToInt64(l_Row[5]), "\"" + l_Name + "\"");
                }
            }
            if (!l_Replaced)
            {
                l_Definitions.Add(m_NoCase(p_Definition));
            }
            if (l_Keys.Count > 0)
            {
                l_Definitions.Add("PRIMARY KEY (" + string.Join(",", l_Keys.Values) + ")");
            }
            StringBuilder l_Sql = new StringBuilder("BEGIN; CREATE TABLE \"" + l_Table + "_rebuild\" (" + string.Join(",", l_Definitions) + "); ");
            l_Sql.Append("INSERT INTO \"" + l_Table + "_rebuild\" (" + string.Join(",", l_Columns) + ") SELECT " + string.Join(",", l_Columns) + " FROM \"" + l_Table + "\"; ");
            l_Sql.Append("DROP TABLE \"" + l_Table + "\"; ALTER TABLE \"" + l_Table + "_rebuild\" RENAME TO \"" + l_Table + "\"; ");
            SqlCeCommand l_Indexes = new SqlCeCommand("SELECT sql FROM main.sqlite_master WHERE type = 'index' AND sql IS NOT NULL AND tbl_name = @Table", this);
            l_Indexes.Parameters.Add("@Table", l_Table);
            SqlCeDataReader l_Reader = l_Indexes.ExecuteReader();
            while (l_Reader.Read())
            {
                l_Sql.Append(l_Reader[0] + "; ");
            }
            l_Sql.Append("COMMIT;");
            try
            {
                m_Execute(l_Sql.ToString());
            }
            catch
            {
                try { m_Execute("ROLLBACK"); } catch (SqliteException) { }
                throw;
            }
            g_BitColumns = null;
        }

        /// <summary>
        /// Fills the views Tables, Columns and Indexes from SQLite's catalogue, in the attached
        /// in-memory database INFORMATION_SCHEMA, so that the program's query runs on them. The
        /// foreign key views stay empty: the databases have no foreign keys.
        /// </summary>
        private void m_FillInformationSchema()
        {
            if (!g_SchemaAttached)
            {
                m_Execute("ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA; "
                    + "CREATE TABLE INFORMATION_SCHEMA.Tables (TABLE_NAME nvarchar(128) COLLATE NOCASE, TABLE_TYPE nvarchar(30) COLLATE NOCASE); "
                    + "CREATE TABLE INFORMATION_SCHEMA.Columns (TABLE_NAME nvarchar(128) COLLATE NOCASE, COLUMN_NAME nvarchar(128) COLLATE NOCASE, "
                    + "ORDINAL_POSITION int, IS_NULLABLE nvarchar(3) COLLATE NOCASE, DATA_TYPE nvarchar(128) COLLATE NOCASE, CHARACTER_MAXIMUM_LENGTH int); "
                    + "CREATE TABLE INFORMATION_SCHEMA.Indexes (TABLE_NAME nvarchar(128) COLLATE NOCASE, INDEX_NAME nvarchar(128) COLLATE NOCASE, "
                    + "PRIMARY_KEY bit, \"UNIQUE\" bit, COLUMN_NAME nvarchar(128) COLLATE NOCASE, ORDINAL_POSITION int); "
                    + "CREATE TABLE INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS (CONSTRAINT_NAME nvarchar(128) COLLATE NOCASE, "
                    + "CONSTRAINT_TABLE_NAME nvarchar(128) COLLATE NOCASE, UNIQUE_CONSTRAINT_TABLE_NAME nvarchar(128) COLLATE NOCASE, "
                    + "UNIQUE_CONSTRAINT_NAME nvarchar(128) COLLATE NOCASE, UPDATE_RULE nvarchar(30), DELETE_RULE nvarchar(30)); "
                    + "CREATE TABLE INFORMATION_SCHEMA.KEY_COLUMN_USAGE (CONSTRAINT_NAME nvarchar(128) COLLATE NOCASE, "
                    + "TABLE_NAME nvarchar(128) COLLATE NOCASE, COLUMN_NAME nvarchar(128) COLLATE NOCASE, ORDINAL_POSITION int);");
                g_SchemaAttached = true;
                g_BitColumns = null;
            }
            // The SQL Server Compact type is the declared type without its length: "nvarchar(50)" gives
            // nvarchar and 50. Indexes of UNIQUE constraints get the prefix UQ_, as there.
            m_Execute("DELETE FROM INFORMATION_SCHEMA.Tables; DELETE FROM INFORMATION_SCHEMA.Columns; DELETE FROM INFORMATION_SCHEMA.Indexes; "
                + "INSERT INTO INFORMATION_SCHEMA.Tables SELECT m.name, 'TABLE'" + c_From + c_UserTables + "; "
                + "INSERT INTO INFORMATION_SCHEMA.Columns SELECT m.name, p.name, p.cid + 1, CASE p.\"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END, "
                + "lower(trim(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END)), "
                + "CASE WHEN instr(p.type, '(') > 0 THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END"
                + c_From + ", pragma_table_info(m.name, 'main') p" + c_UserTables + ", p.cid; "
                + "INSERT INTO INFORMATION_SCHEMA.Indexes SELECT m.name, CASE l.origin WHEN 'u' THEN 'UQ_' || l.name ELSE l.name END, "
                + "l.origin = 'pk', l.\"unique\", i.name, i.seqno + 1"
                + c_From + ", pragma_index_list(m.name, 'main') l, pragma_index_info(l.name, 'main') i" + c_UserTables + ", l.name, i.seqno;");
        }
    }
}
