// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeConnection opens the .sdf file as a SQLite database
// through Mono.Data.Sqlite and turns the program's SQL Server Compact SQL into SQLite SQL ('TRUE'/'FALSE' on bit columns,
// INFORMATION_SCHEMA, the DDL of DatabaseSetup). No pool is kept; one lock per connection serialises its commands.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed partial class SqlCeConnection
    {
        private static readonly Regex c_BoolLiteral = new Regex(@"(\w+)(\s*(?:=|<>|!=)\s*)'(TRUE|FALSE)'", RegexOptions.IgnoreCase);

        private SqliteConnection g_Sqlite;
        private HashSet<string> g_BitColumns;
        internal readonly object g_Lock = new object();

        public SqlCeConnection(string p_ConnectionString)
        {
            ConnectionString = p_ConnectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return g_Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        /// <summary>
        /// Opens the file named by Data Source; other keys (Max Database Size) are ignored. A
        /// missing file is an error, never created.
        /// </summary>
        public void Open()
        {
            if (g_Sqlite != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            DbConnectionStringBuilder l_Keys = new DbConnectionStringBuilder();
            l_Keys.ConnectionString = ConnectionString;
            object l_Source;
            if (!l_Keys.TryGetValue("Data Source", out l_Source))
            {
                throw new ArgumentException("The connection string names no Data Source.");
            }
            string l_Path = Convert.ToString(l_Source);
            if (Path.DirectorySeparatorChar == '/')
            {
                l_Path = l_Path.Replace('\\', '/');
            }
            if (!File.Exists(l_Path))
            {
                throw new FileNotFoundException("The database file cannot be found. Check the path to the database. [ File name = " + l_Path + " ]", l_Path);
            }
            SqliteConnectionStringBuilder l_Sqlite = new SqliteConnectionStringBuilder();
            l_Sqlite.DataSource = l_Path;
            l_Sqlite.Pooling = false;
            l_Sqlite.FailIfMissing = true;
            SqliteConnection l_Connection = new SqliteConnection(l_Sqlite.ToString());
            l_Connection.Open();
            g_Sqlite = l_Connection;
            g_BitColumns = null;
            g_SchemaAttached = false;
        }

        public void Close()
        {
            lock (g_Lock)
            {
                if (g_Sqlite != null)
                {
                    g_Sqlite.Close();
                    g_Sqlite = null;
                }
            }
        }

        /// <summary>
        /// Builds the SQLite command for the program's SQL: bit columns compared with 'TRUE' or
        /// 'FALSE' get 1 or 0, INFORMATION_SCHEMA is refreshed first when named, and parameters
        /// are bound as SQLite stores them (bool 1/0, DateTime as ISO text).
        /// </summary>
        internal SqliteCommand m_Command(string p_Sql, List<KeyValuePair<string, object>> p_Parameters)
        {
            if (g_Sqlite == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            if (p_Sql.IndexOf("INFORMATION_SCHEMA.", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                m_FillInformationSchema();
            }
            if (c_BoolLiteral.IsMatch(p_Sql))
            {
                HashSet<string> l_Bits = m_BitColumns();
                p_Sql = c_BoolLiteral.Replace(p_Sql, m => l_Bits.Contains(m.Groups[1].Value)
                    ? m.Groups[1].Value + m.Groups[2].Value + (m.Groups[3].Value.ToUpperInvariant() == "TRUE" ? "1" : "0")
                    : m.Value);
            }
            SqliteCommand l_Command = new SqliteCommand(p_Sql, g_Sqlite);
            foreach (KeyValuePair<string, object> l_Parameter in p_Parameters)
            {
                object l_Value = l_Parameter.Value ?? DBNull.Value;
                if (l_Value is bool)
                {
                    l_Value = (bool)l_Value ? 1 : 0;
                }
                else if (l_Value is DateTime)
                {
                    l_Value = ((DateTime)l_Value).ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (l_Value is Enum)
                {
                    l_Value = Convert.ToInt64(l_Value);
                }
                l_Command.Parameters.Add(new SqliteParameter(l_Parameter.Key, l_Value));
            }
            return l_Command;
        }

        /// <summary>
        /// Names of the columns declared bit in any table of the connection (main and the
        /// attached INFORMATION_SCHEMA); dropped after DDL.
        /// </summary>
        private HashSet<string> m_BitColumns()
        {
            if (g_BitColumns != null)
            {
                return g_BitColumns;
            }
            HashSet<string> l_Bits = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            List<string> l_Schemas = new List<string>();
            foreach (object[] l_Row in m_Query("PRAGMA database_list"))
            {
                l_Schemas.Add(Convert.ToString(l_Row[1]));
            }
            foreach (string l_Schema in l_Schemas)
            {
                foreach (object[] l_Row in m_Query("SELECT p.name FROM \"" + l_Schema + "\".sqlite_master m, pragma_table_info(m.name, '" + l_Schema
                    + "') p WHERE m.type = 'table' AND lower(p.type) = 'bit'"))
                {
                    l_Bits.Add(Convert.ToString(l_Row[0]));
                }
            }
            g_BitColumns = l_Bits;
            return l_Bits;
        }

        /// <summary>
        /// Reads all rows of a catalogue query, values as SQLite returns them.
        /// </summary>
        private List<object[]> m_Query(string p_Sql)
        {
            List<object[]> l_Rows = new List<object[]>();
            using (SqliteCommand l_Command = new SqliteCommand(p_Sql, g_Sqlite))
            using (SqliteDataReader l_Reader = l_Command.ExecuteReader())
            {
                while (l_Reader.Read())
                {
                    object[] l_Row = new object[l_Reader.FieldCount];
                    l_Reader.GetValues(l_Row);
                    l_Rows.Add(l_Row);
                }
            }
            return l_Rows;
        }

        private void m_Execute(string p_Sql)
        {
            using (SqliteCommand l_Command = new SqliteCommand(p_Sql, g_Sqlite))
            {
                l_Command.ExecuteNonQuery();
            }
        }
    }
}
