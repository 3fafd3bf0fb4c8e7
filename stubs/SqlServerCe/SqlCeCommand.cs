// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeCommand and its parameter collection. A command runs
// under its connection's lock; ExecuteReader reads every row at once, so no SQLite statement stays open behind a
// reader the program never closes.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Commands go through SqlCeConnection, which builds and runs the SQLite statement; parameters
    /// travel as name and value pairs in the order added.
    /// </summary>
    public sealed class SqlCeCommand : IDisposable
    {
        public SqlCeCommand()
        {
            Parameters = new SqlCeParameterCollection();
        }

        public SqlCeCommand(string p_CommandText, SqlCeConnection p_Connection) : this()
        {
            CommandText = p_CommandText;
            Connection = p_Connection;
        }

        public string CommandText { get; set; }

        public SqlCeConnection Connection { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader()
        {
            m_CheckConnection();
            lock (Connection.g_Lock)
            {
                using (SqliteCommand l_Command = Connection.m_Command(CommandText, Parameters.g_Parameters))
                using (SqliteDataReader l_Reader = l_Command.ExecuteReader())
                {
                    return new SqlCeDataReader(l_Reader);
                }
            }
        }

        public int ExecuteNonQuery()
        {
            m_CheckConnection();
            lock (Connection.g_Lock)
            {
                return Connection.m_ExecuteNonQuery(CommandText, Parameters.g_Parameters);
            }
        }

        public void Dispose()
        {
        }

        private void m_CheckConnection()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command needs an open connection.");
            }
        }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> g_Parameters = new List<KeyValuePair<string, object>>();

        public void Add(string p_ParameterName, object p_Value)
        {
            g_Parameters.Add(new KeyValuePair<string, object>(p_ParameterName, p_Value));
        }
    }
}
