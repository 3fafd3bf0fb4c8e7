// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeDataReader over rows read in full when the command
// ran. Values are typed by the declared column type as Mono.Data.Sqlite reads them (int Int32, bigint Int64, bit
// Boolean, datetime DateTime, image byte[], NULL DBNull).
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Copies names and rows into memory, then walks them with a cursor from -1 that stops one past
    /// the last row.
    /// </summary>
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly string[] g_Names;
        private readonly List<object[]> g_Rows = new List<object[]>();
        private int g_Row = -1;

        internal SqlCeDataReader(SqliteDataReader p_Reader)
        {
            g_Names = new string[p_Reader.FieldCount];
            for (int l_Index = 0; l_Index < g_Names.Length; l_Index++)
            {
                g_Names[l_Index] = p_Reader.GetName(l_Index);
            }
            while (p_Reader.Read())
            {
                object[] l_Row = new object[g_Names.Length];
                p_Reader.GetValues(l_Row);
                g_Rows.Add(l_Row);
            }
        }

        public int FieldCount
        {
            get { return g_Names.Length; }
        }

        public object this[int p_Index]
        {
            get { return GetValue(p_Index); }
        }

        public object this[string p_Name]
        {
            get
            {
                for (int l_Index = 0; l_Index < g_Names.Length; l_Index++)
                {
                    if (string.Equals(g_Names[l_Index], p_Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return GetValue(l_Index);
                    }
                }
                throw new IndexOutOfRangeException(p_Name);
            }
        }

        public bool Read()
        {
            if (g_Row < g_Rows.Count)
            {
                g_Row++;
            }
            return g_Row < g_Rows.Count;
        }

        public string GetName(int p_Index)
        {
            return g_Names[p_Index];
        }

        public object GetValue(int p_Index)
        {
            if (g_Row < 0 || g_Row >= g_Rows.Count)
            {
                throw new InvalidOperationException("No data exists for the row/column.");
            }
            return g_Rows[g_Row][p_Index];
        }

        public bool IsDBNull(int p_Index)
        {
            return GetValue(p_Index) is DBNull;
        }

        /// <summary>
        /// Close does nothing here, so Read still works after it, unlike SQL Server Compact, which
        /// throws.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
