/*
 * Brings the schema of the database behind the old connection into line with the schema read from
 * the new connection, and issues DDL only against the old one. m_Adjust stores both connections
 * and the optional log list in static fields that the passes read, opens the connections, then
 * runs six passes in a fixed order: drop foreign keys, drop tables, drop indexes, create or alter
 * tables, create indexes, add foreign keys. Each pass reads INFORMATION_SCHEMA views from both
 * databases through OP_Data.SystemSelect and compares them. It runs each resulting statement
 * through OP_Data.SystemCommand and calls Application.Exit when that call returns false.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace ValsaRix
{
    public class DatabaseSetup
    {
        /// <summary>
        /// Target of every generated DDL statement and the source of the old-side schema reads;
        /// assigned by m_Adjust.
        /// </summary>
        static SqlCeConnection g_ConnectionOld;
        /// <summary>
        /// Only read for its schema, which serves as the reference that the old database is changed
        /// to match.
        /// </summary>
        static SqlCeConnection g_ConnectionNew;

        /// <summary>
        /// Entry point; it must run before any other member, since every pass relies on the static
        /// connections it assigns. Foreign keys and indexes are dropped before tables and columns
        /// change and recreated last, so a drop or alter does not fail on an object still tied to a
        /// key or index. The add passes also see what was dropped as missing and recreate it in its
        /// new form.
        /// </summary>
        public static void m_Adjust(SqlCeConnection p_ConnectionOld, SqlCeConnection p_ConnectionNew, ListView p_ListViewLog)
        {
            g_ConnectionOld = p_ConnectionOld;
            g_ConnectionNew = p_ConnectionNew;
            c_ListViewLog = p_ListViewLog;
            if (c_ListViewLog != null) { g_Log = true; }

            // Connections that are already open are reused as they are; closed ones are opened
            // here and this class never closes them again.
            if (g_ConnectionOld.State!= System.Data.ConnectionState.Open)
            { g_ConnectionOld.Open(); }
            if (g_ConnectionNew.State != System.Data.ConnectionState.Open)
            { g_ConnectionNew.Open(); }

            m_RemoveContraints();
            m_RemoveTable();
            m_RemoveIndex();
            m_UpdateTables();
            m_AddIndex();
            m_AddContraints();

        }
        /// <summary>
        /// For each table in the new schema, a name lookup in the old database picks the path: zero
        /// matches creates the whole table, and any match compares it column by column.
        /// </summary>
        static void m_UpdateTables()
        {
            List<INFORMATION_SCHEMA.Tables> s_Tables = (List<INFORMATION_SCHEMA.Tables>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Tables>("INFORMATION_SCHEMA.Tables", "TABLE_TYPE = TABLE", "", 0,g_ConnectionNew);
            List<INFORMATION_SCHEMA.Tables> l_Tables;
            foreach (INFORMATION_SCHEMA.Tables p_Table in s_Tables)
            {
                l_Tables = (List<INFORMATION_SCHEMA.Tables>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Tables>("INFORMATION_SCHEMA.Tables", "TABLE_NAME = " + p_Table.TABLE_NAME, "", 0, g_ConnectionOld);
                if (l_Tables.Count == 0)
                {
                    m_CreateTable(p_Table.TABLE_NAME);
                }
                else { m_CompareTable(p_Table.TABLE_NAME); }
            }
        }
        /// <summary>
        /// Drops old-only columns first, then adds new-only columns and alters columns whose type,
        /// length or nullability differ. Example: old Title nvarchar(50) against new Title
        /// nvarchar(100) issues ALTER TABLE T ALTER COLUMN Title nvarchar(100); a column with equal
        /// values on both sides issues nothing.
        /// </summary>
        static void m_CompareTable(string p_TableName)
        {
            Dictionary<string, INFORMATION_SCHEMA.Columns> l_OldColumns = m_GetSortedColumns(p_TableName, g_ConnectionOld);
            Dictionary<string, INFORMATION_SCHEMA.Columns> p_NewColumns = m_GetSortedColumns(p_TableName, g_ConnectionNew);

            string l_Command;

            // remove obsolete columns
            foreach (INFORMATION_SCHEMA.Columns l_Column in l_OldColumns.Values)
            {
                // Membership is an exact, case-sensitive dictionary key match, so a column renamed
                // in the new schema is dropped here and then added again below.
                if (!p_NewColumns.ContainsKey(l_Column.COLUMN_NAME))
                {
                    l_Command = "ALTER TABLE " + p_TableName + " DROP COLUMN " + l_Column.COLUMN_NAME;
                    m_ExecuteCommand(l_Command);
                }
            }


            INFORMATION_SCHEMA.Columns s_Column;
            string s_Command;
            foreach (INFORMATION_SCHEMA.Columns p_Column in p_NewColumns.Values)
            {
                if (!l_OldColumns.ContainsKey(p_Column.COLUMN_NAME))
                {
                    s_Command = "ALTER TABLE " + p_TableName + " ADD " + m_PrepareColumn(p_Column);
                    m_ExecuteCommand(s_Command);
                }
                else
                {
                    s_Column = l_OldColumns[p_Column.COLUMN_NAME];
                    // Only these three properties are compared, so a column that differs in
                    // anything else issues no statement.
                    if (s_Column.DATA_TYPE != p_Column.DATA_TYPE || s_Column.CHARACTER_MAXIMUM_LENGTH != p_Column.CHARACTER_MAXIMUM_LENGTH || s_Column.IS_NULLABLE != p_Column.IS_NULLABLE)
                    {
                        s_Command = "ALTER TABLE " + p_TableName + " ALTER COLUMN " + m_PrepareColumn(p_Column);
                        m_ExecuteCommand(s_Command);
                    }


                }

            }

        }
        /// <summary>
        /// Logs the statement text before it runs, so the log list shows a statement even when it
        /// fails; a false result from SystemCommand leads to Application.Exit.
        /// </summary>
        static void m_ExecuteCommand(string l_Command)
        {
            if (c_ListViewLog != null) { c_ListViewLog.Items.Add(l_Command); }
            bool l_Error = OP_Data.SystemCommand(l_Command, g_ConnectionOld);
            if (!l_Error)
            {
                Application.Exit(); 
            }

         
        }

        /// <summary>
        /// Builds one CREATE TABLE from the new schema's column definitions in ORDINAL_POSITION
        /// order and runs it on the old connection. Example: columns Id int NOT NULL and Name
        /// nvarchar(20) with a primary key on Id give CREATE TABLE T (Id int NOT NULL,Name
        /// nvarchar(20), PRIMARY KEY (Id)).
        /// </summary>
        static void m_CreateTable(string p_TableName)
        {
            List<string> l_Columns = m_GetColumns(p_TableName, g_ConnectionNew);
            List<INFORMATION_SCHEMA.Indexes> p_Indexes = (List<INFORMATION_SCHEMA.Indexes>)(OP_Data.SystemSelect<INFORMATION_SCHEMA.Indexes>("INFORMATION_SCHEMA.Indexes", "TABLE_NAME = " + p_TableName + " AND PRIMARY_KEY = TRUE", "", 0,g_ConnectionNew));
                
            string l_Command = "CREATE TABLE " + p_TableName + " (";
            int l_Count = 0;
            foreach (string l_Column in l_Columns)
            {
                // The comma goes before every column but the first, so no trailing separator
                // appears.
                if (l_Count > 0) { l_Command += ","; }
                l_Command += l_Column;
                l_Count++;
            }
            // Only the first primary-key index row supplies a column; with no such row, the table
            // is created without a primary key clause.
            if (p_Indexes.Count > 0)
            {
                l_Command = l_Command + ", PRIMARY KEY (" + p_Indexes[0].COLUMN_NAME + ")";
            }
            l_Command += ")";

            if (c_ListViewLog != null) { c_ListViewLog.Items.Add(l_Command); }
            bool l_Error = OP_Data.SystemCommand(l_Command, g_ConnectionOld);
            if (!l_Error)
             {
                 Application.Exit();
             }
        }

        /// <summary>
        /// Keys each column by name for the membership tests in m_CompareTable; Dictionary.Add
        /// throws if the same name comes back twice.
        /// </summary>
        static Dictionary<string, INFORMATION_SCHEMA.Columns> m_GetSortedColumns(string p_TableName, SqlCeConnection p_Connection)
        {
            List<INFORMATION_SCHEMA.Columns> p_Columns = (List<INFORMATION_SCHEMA.Columns>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Columns>("INFORMATION_SCHEMA.Columns", "TABLE_NAME = " + p_TableName, "ORDINAL_POSITION", 0,p_Connection);

            Dictionary<string, INFORMATION_SCHEMA.Columns> n_Columns
                = new Dictionary<string, INFORMATION_SCHEMA.Columns>();
            foreach (INFORMATION_SCHEMA.Columns p_Column in p_Columns)
            {
                n_Columns.Add(p_Column.COLUMN_NAME, p_Column);
            }
            return n_Columns;
        }
        /// <summary>
        /// Runs the same query as m_GetSortedColumns but returns finished definition strings, kept
        /// in ORDINAL_POSITION order for CREATE TABLE.
        /// </summary>
        static List<string> m_GetColumns(string p_TableName, SqlCeConnection p_Connection)
        {
            List<INFORMATION_SCHEMA.Columns> p_Columns = (List<INFORMATION_SCHEMA.Columns>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Columns>("INFORMATION_SCHEMA.Columns", "TABLE_NAME = " + p_TableName, "ORDINAL_POSITION", 0,p_Connection);
            
            List<string> n_Columns
                = new List<string>();
            foreach (INFORMATION_SCHEMA.Columns p_Column in p_Columns)
            {
                n_Columns.Add(m_PrepareColumn(p_Column));
            }
            return n_Columns;
      }
        /// <summary>
        /// Example: nvarchar column Title with length 50 and IS_NULLABLE "NO" gives "Title
        /// nvarchar(50) NOT NULL"; an int column Id that allows nulls gives "Id int".
        /// </summary>
        static string m_PrepareColumn(INFORMATION_SCHEMA.Columns pstr_Column)
        {
            string l_Definition = pstr_Column.COLUMN_NAME + " " + pstr_Column.DATA_TYPE;
            // Only these four character types get a length suffix; every other type is written by
            // name alone.
            if (pstr_Column.DATA_TYPE == "nchar"
                || pstr_Column.DATA_TYPE == "nvarchar"
                || pstr_Column.DATA_TYPE == "char"
                || pstr_Column.DATA_TYPE == "varchar")
            {
                l_Definition += "(" + System.Convert.ToString(pstr_Column.CHARACTER_MAXIMUM_LENGTH) + ")";
            }
            // Any IS_NULLABLE value other than "NO" adds nothing, so the column is defined as
            // nullable.
            if (pstr_Column.IS_NULLABLE == "NO")
            {
                l_Definition = l_Definition + " NOT NULL";
            }
            return l_Definition;
        }
        /// <summary>
        /// Drops each old table that a name lookup in the new database cannot find. It runs after
        /// the foreign-key drop pass, so keys that pointed at such a table are already gone.
        /// </summary>
        static void m_RemoveTable()
        {
            List<INFORMATION_SCHEMA.Tables> l_TablesOld = (List<INFORMATION_SCHEMA.Tables>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Tables>("INFORMATION_SCHEMA.Tables", "TABLE_TYPE = TABLE", "", 0,g_ConnectionOld);

            List<INFORMATION_SCHEMA.Tables> l_TablesNew;
            foreach(INFORMATION_SCHEMA.Tables p_Table in l_TablesOld)
            {
                l_TablesNew = (List<INFORMATION_SCHEMA.Tables>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Tables>("INFORMATION_SCHEMA.Tables", "TABLE_NAME = " + p_Table.TABLE_NAME, "", 0,g_ConnectionNew);
                if (l_TablesNew.Count == 0)
                {
                    string l_Command = "DROP TABLE " + p_Table.TABLE_NAME;

                    if (c_ListViewLog != null) { c_ListViewLog.Items.Add(l_Command); }
                    bool l_Error = OP_Data.SystemCommand(l_Command, g_ConnectionOld);
                    if (!l_Error)
                    {
                        Application.Exit();
                    }
              

                }

            }

        }

        /// <summary>
        /// Creates each new-schema index whose table.index key is absent from the old database. The
        /// old side is read again here, after m_RemoveIndex, so indexes dropped there for differing
        /// are now missing and get recreated. Example: unique index IX_A on T with columns C1, C2
        /// gives CREATE UNIQUE INDEX "IX_A" ON T(C1,C2).
        /// </summary>
        static void m_AddIndex()
        {

            Dictionary<string, PreparedIndex> l_OldIndexes = m_ReadIndexes(g_ConnectionOld);
            Dictionary<string, PreparedIndex> g_NewIndexes = m_ReadIndexes(g_ConnectionNew);

            foreach (KeyValuePair<string, PreparedIndex> l_Index in g_NewIndexes)
            {
                if (!l_OldIndexes.ContainsKey(l_Index.Key))
                {
                    string l_Command = "CREATE INDEX ";
                    if (l_Index.Value.UNIQUE)
                    {
                        l_Command = "CREATE UNIQUE INDEX ";
                    }
                    // The index name is double-quoted so the database takes it as a delimited
                    // identifier.
                    l_Command = l_Command + "\"" + l_Index.Value.INDEX_NAME + "\" ON " + l_Index.Value.TABLE_NAME + "(";
                    int l_Count = 0;
                    foreach (string l_Column in l_Index.Value.COLUMN_NAME)
                    {
                        if (l_Count > 0) { l_Command += ","; }
                        l_Command += l_Column;
                        l_Count++;
                    }
                    l_Command += ")";
                    m_ExecuteCommand(l_Command);
               }
           }
        }

        /// <summary>
        /// An old index is kept only when the new schema has the same table.index key with the same
        /// UNIQUE flag and the same set of columns; otherwise it is dropped.
        /// </summary>
        static void m_RemoveIndex()
        {
            Dictionary<string, PreparedIndex> l_OldIndexes = m_ReadIndexes(g_ConnectionOld);
            Dictionary<string, PreparedIndex> g_NewIndexes = m_ReadIndexes(g_ConnectionNew);

            foreach (KeyValuePair<string, PreparedIndex> l_Index in l_OldIndexes)
            {
                bool n_Exist = false;
                if (g_NewIndexes.ContainsKey(l_Index.Key))
                {
                    PreparedIndex s_Index = g_NewIndexes[l_Index.Key];
                    // Column order is not compared, so (C1, C2) matches (C2, C1), because each old
                    // column is only checked for presence in the new list.
                    if(s_Index.UNIQUE == l_Index.Value.UNIQUE && s_Index.COLUMN_NAME.Count == l_Index.Value.COLUMN_NAME.Count)
                    {
                        n_Exist = true;
                        foreach(string l_Column in l_Index.Value.COLUMN_NAME)
                        {
                            if(!s_Index.COLUMN_NAME.Contains(l_Column))
                            {
                                n_Exist = false;
                            }
                        }
                    }

                }
                if (!n_Exist)
                {
                    // DROP INDEX takes the table-qualified name, with the table in brackets and
                    // the index name quoted.
                    string l_Command = "DROP INDEX [" + l_Index.Value.TABLE_NAME + "].\"" + l_Index.Value.INDEX_NAME + "\"";
                    m_ExecuteCommand(l_Command);
                }
            }
        }


        /// <summary>
        /// Turns the per-column rows of INFORMATION_SCHEMA.Indexes into one PreparedIndex per
        /// index, keyed "table.index". The query leaves out primary keys, and names that begin with
        /// UQ_ are skipped.
        /// </summary>
        private static Dictionary<string, PreparedIndex> m_ReadIndexes(SqlCeConnection p_Connection)
        {
            List<INFORMATION_SCHEMA.Indexes> l_OldIndexes = (List<INFORMATION_SCHEMA.Indexes>)OP_Data.SystemSelect<INFORMATION_SCHEMA.Indexes>("INFORMATION_SCHEMA.Indexes", "PRIMARY_KEY = FALSE", "", 0,p_Connection);

            Dictionary<string, PreparedIndex> g_OldIndexes = new Dictionary<string, PreparedIndex>();

            // Starts with null names, so the first kept row always opens a new group.
            PreparedIndex l_Index = new PreparedIndex();

            foreach (INFORMATION_SCHEMA.Indexes p_Index in l_OldIndexes)
            {
                if (p_Index.INDEX_NAME.IndexOf("UQ_") != 0)
                {
                    // Rows are grouped only while they arrive one after another; if the rows of
                    // one index were split by another index, the second Add of the same key would
                    // throw. Example: rows (T, IX_A, C1), (T, IX_A, C2) give key "T.IX_A" with
                    // columns C1, C2.
                    if (p_Index.TABLE_NAME != l_Index.TABLE_NAME || p_Index.INDEX_NAME != l_Index.INDEX_NAME)
                    {
                        l_Index = new PreparedIndex();
                        l_Index.TABLE_NAME = p_Index.TABLE_NAME;
                        l_Index.INDEX_NAME = p_Index.INDEX_NAME;
                        l_Index.UNIQUE = p_Index.UNIQUE;
                        l_Index.COLUMN_NAME = new List<string>();

                        g_OldIndexes.Add(p_Index.TABLE_NAME + "." + p_Index.INDEX_NAME, l_Index);;
                    }
 
                    // Runs for every kept row, including the one that opened the group, so each
                    // row adds its column once, in row order.
                    l_Index.COLUMN_NAME.Add(p_Index.COLUMN_NAME);
                }

            }


            return g_OldIndexes;
        }
        /// <summary>
        /// One non-primary index of one table, with its columns collected across rows.
        /// </summary>
        class PreparedIndex
        {
            public string TABLE_NAME;
            public string INDEX_NAME;
            public bool UNIQUE;
            public List<string> COLUMN_NAME;
        }


        /// <summary>
        /// Adds each foreign key from the new schema that the old database lacks under the same
        /// constraint name, table, referenced table and referenced key. l_Last skips a row that
        /// repeats the name of the constraint added just before it.
        /// </summary>
        static void m_AddContraints()
        {
            List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS> l_NewConstraints
                = (List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>)OP_Data.SystemSelect<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>("INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS", "", "", 0,g_ConnectionNew);
            string l_Last = string.Empty;

            foreach (INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS p_REFERENTIAL_CONSTRAINTS in l_NewConstraints)
            {
                if (p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME != l_Last)
                {
                    List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS> l_Constraints
                     = (List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>)OP_Data.SystemSelect<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>("INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS", "CONSTRAINT_NAME = " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME + " AND CONSTRAINT_TABLE_NAME = " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_TABLE_NAME + " AND UNIQUE_CONSTRAINT_TABLE_NAME = " + p_REFERENTIAL_CONSTRAINTS.UNIQUE_CONSTRAINT_TABLE_NAME + " AND UNIQUE_CONSTRAINT_NAME = " +p_REFERENTIAL_CONSTRAINTS.UNIQUE_CONSTRAINT_NAME, "", 0, g_ConnectionOld);

                    if (l_Constraints.Count == 0)
                    {
                        string l_Command = "ALTER TABLE " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_TABLE_NAME + " ADD CONSTRAINT " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME + " FOREIGN KEY (";

                        List<INFORMATION_SCHEMA.KEY_COLUMN_USAGE> p_Constraints = (List<INFORMATION_SCHEMA.KEY_COLUMN_USAGE>)OP_Data.SystemSelect<INFORMATION_SCHEMA.KEY_COLUMN_USAGE>("INFORMATION_SCHEMA.KEY_COLUMN_USAGE", "CONSTRAINT_NAME = " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME, "", 0,g_ConnectionNew);
                        // Only the first key-column row is used on each side, so the statement
                        // names one column per side. If either usage lookup returns nothing, the
                        // partial command is dropped and nothing runs. Example: ALTER TABLE Child
                        // ADD CONSTRAINT FK_X FOREIGN KEY (ParentId) REFERENCES Parent(Id) ON
                        // UPDATE CASCADE ON DELETE NO ACTION.
                        if (p_Constraints.Count != 0)
                        {
                            foreach (INFORMATION_SCHEMA.KEY_COLUMN_USAGE l_KEY_COLUMN_USAGE in p_Constraints)
                            {
                                l_Command = l_Command + l_KEY_COLUMN_USAGE.COLUMN_NAME + ")";
                                break;
                            }
                            l_Command = l_Command + " REFERENCES " + p_REFERENTIAL_CONSTRAINTS.UNIQUE_CONSTRAINT_TABLE_NAME + "(";

                            List<INFORMATION_SCHEMA.KEY_COLUMN_USAGE> g_Constraints = (List<INFORMATION_SCHEMA.KEY_COLUMN_USAGE>)OP_Data.SystemSelect<INFORMATION_SCHEMA.KEY_COLUMN_USAGE>("INFORMATION_SCHEMA.KEY_COLUMN_USAGE", "CONSTRAINT_NAME = " + p_REFERENTIAL_CONSTRAINTS.UNIQUE_CONSTRAINT_NAME, "", 0,g_ConnectionNew);
                            if (g_Constraints.Count != 0)
                            {
                                foreach (INFORMATION_SCHEMA.KEY_COLUMN_USAGE l_KEY_COLUMN_USAGE in g_Constraints)
                                {
                                    l_Command = l_Command + l_KEY_COLUMN_USAGE.COLUMN_NAME + ")";
                                    break;
                                }
                                l_Command = l_Command + " ON UPDATE " + p_REFERENTIAL_CONSTRAINTS.UPDATE_RULE + " ON DELETE " + p_REFERENTIAL_CONSTRAINTS.DELETE_RULE;
                                m_ExecuteCommand(l_Command);
                                // Set only after a command has run, so a skipped constraint does
                                // not suppress the next row with its name.
                                l_Last = p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME;
                            }
                        }
                    }
                }
            }
		}
        /// <summary>
        /// Mirrors m_AddContraints against the old database: each old foreign key with no exact
        /// match in the new schema is dropped. It runs first in m_Adjust, so the later table,
        /// column and index drops are not held back by these keys.
        /// </summary>
        static void m_RemoveContraints()
        {
            List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS> p_OldConstraints
                 = (List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>)OP_Data.SystemSelect<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>("INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS", "", "", 0,g_ConnectionOld);
            string l_Last = string.Empty;

            foreach (INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS p_REFERENTIAL_CONSTRAINTS in p_OldConstraints)
            {
                if (p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME != l_Last)
                {
                    List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS> n_Constraints
                     = (List<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>)OP_Data.SystemSelect<INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS>("INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS", "CONSTRAINT_NAME = " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME + " AND CONSTRAINT_TABLE_NAME = " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_TABLE_NAME + " AND UNIQUE_CONSTRAINT_TABLE_NAME = " + p_REFERENTIAL_CONSTRAINTS.UNIQUE_CONSTRAINT_TABLE_NAME + " AND UNIQUE_CONSTRAINT_NAME = " +p_REFERENTIAL_CONSTRAINTS.UNIQUE_CONSTRAINT_NAME, "", 0, g_ConnectionNew);

                    if (n_Constraints.Count == 0)
                    {
                        // Runs inline with the same log, run and exit-on-false steps as
                        // m_ExecuteCommand.
                        string l_Command = "ALTER TABLE " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_TABLE_NAME + " DROP CONSTRAINT " + p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME;

                        if (c_ListViewLog != null) { c_ListViewLog.Items.Add(l_Command); }
                        bool l_Error = OP_Data.SystemCommand(l_Command, g_ConnectionOld);
                        if (!l_Error)
                        {
                            Application.Exit();
                        }

                        l_Last = p_REFERENTIAL_CONSTRAINTS.CONSTRAINT_NAME;
                    }
                }
            }
        }

        /// <summary>
        /// Optional log target; when null, statements run without being listed.
        /// </summary>
        static ListView c_ListViewLog = null;
        static bool g_Log = false;
    }

}
