/*
 * Maps SQL Server Compact tables onto public-field structs in the ValsaRix namespace by
 * reflection. A struct and its table share a name: Select and SelectSingle copy reader columns
 * into same-named fields, and Insert and Update build parameterized SQL from those fields, taking
 * new IDs from the IDLog table. Plain conditions such as "Name = Hans" are quoted by AddApostrophe
 * before use. Tables listed in glst_TextTable keep translatable fields in a separate text table
 * per display language: reads overlay those values, and writes store them there, leaving
 * non-English text out of the base row. m_OpenDatabases must run first, because it opens the three
 * shared connections, copies or updates database files by version, and then loads glst_TextTable.
 * Instance members attach delayed DotNetBar tooltips to tree nodes from the ToolTips table and
 * convert structs to and from separated strings.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;


namespace ValsaRix
{
    /// <summary>
    /// Static members carry all database work and share the three connections and glst_TextTable.
    /// An instance is needed only for the tooltip, struct-to-string and help-request members, which
    /// keep their own timer and tooltip components.
    /// </summary>
    public class OP_Data
    {
        #region Funktionen zu Datenbank

        #region Read_Data

        /// <summary>
        /// Reads rows of the table named after the struct type TableName into a Dictionary&lt;int,
        /// TableName&gt; keyed by each row's ID column and returns it as object, so callers cast it
        /// back. TableName must be a struct, because default of a class is null and GetType would
        /// throw. Where goes through MakeSelect and so through AddApostrophe, and Order is an ORDER
        /// BY list or empty.
        /// </summary>
        public static object Select<TableName>(string Where, string Order, int Count, SqlCeConnection Conn)
        {
            Dictionary<int, TableName> lstResult = new Dictionary<int, TableName>();
            TableName tb = default(TableName);
            // The table name is the struct's short type name without namespace, so a struct and
            // its table must share a name.
            string NameofTable = tb.GetType().Name;

            SqlCeCommand sc = new SqlCeCommand(OP_Data.MakeSelect(NameofTable, Where, Order), Conn);
            SqlCeDataReader scr = sc.ExecuteReader();

            int lstCount = 0;

            // Count 0 means no limit. A negative Count returns an empty dictionary, since the loop
            // condition fails at once.
            if (Count == 0)
            {
                Count = int.MaxValue;
            }

            int ID = 0;

            while (scr.Read() && lstCount < Count)
            {
                // Each row starts from a fresh default struct, so fields whose column is NULL or
                // missing keep their default rather than the previous row's value.
                tb = default(TableName);
                // ReaderInStructure fills a boxed copy of tb and returns that box, so the cast
                // back is what brings the filled values into tb; the language overlay then works
                // the same way.
                tb = (TableName)ReaderInStructure(scr, tb, ref ID);
                tb = (TableName)ChangeLaguageFields<TableName>(Conn, NameofTable, tb);

                // The key is the ID that ReaderInStructure reported for this row; Dictionary.Add
                // throws ArgumentException if two rows report the same ID.
                lstResult.Add(ID, tb);

                lstCount++;
            }

            scr.Close();
            sc.Dispose();
            scr.Dispose();
            return lstResult;
        }

        /// <summary>
        /// Same read loop as Select, but the table name is given explicitly instead of being taken
        /// from the type. Rows come back in reader order as a List&lt;TableName&gt; with no keying,
        /// so repeated IDs do not matter here. Count 0 again means no limit.
        /// </summary>
        public static object SystemSelect<TableName>(string NameOfTable, string Where, string Order, int Count, SqlCeConnection Conn)
        {
            List<TableName> lstResult = new List<TableName>();

            SqlCeCommand sc = new SqlCeCommand(OP_Data.MakeSelect(NameOfTable, Where, Order), Conn);
            SqlCeDataReader scr = sc.ExecuteReader();

            int lstCount = 0;

            if (Count == 0)
            {
                Count = int.MaxValue;
            }

            int ID = 0;

            while (scr.Read() && lstCount < Count)
            {
                TableName tb = default(TableName);
                tb = (TableName)ReaderInStructure(scr, tb, ref ID);
                tb = (TableName)ChangeLaguageFields<TableName>(Conn, NameOfTable, tb);

                lstResult.Add(tb);

                lstCount++;
            }
            scr.Close();

            return lstResult;
        }

        /// <summary>
        /// simple Select of Tables, Where-String has to be a Condtion-Argument like  Name = Hans
        /// </summary>
        /// <typeparam name="TableName"></typeparam>
        /// <param name="Where"></param>
        /// <param name="Conn"></param>
        /// <returns>Dictionary &lt; int, TableName &gt; </returns>
        public static object Select<TableName>(string Where, SqlCeConnection Conn)
        {
            // int.MaxValue behaves like Count 0 (no limit), and the empty order means no ORDER BY
            // is emitted.
            return (OP_Data.Select<TableName>(Where, "", int.MaxValue, Conn));
        }

        /// <summary>
        /// select the first record of a where condition and retruns it in a structure
        /// </summary>
        /// <typeparam name="TableName">structure type</typeparam>
        /// <param name="Where">sql where condition</param>
        /// <param name="Conn">connection</param>
        /// <returns>object : structure </returns>
        public static object SelectSingle<TableName>(string Where, SqlCeConnection Conn)
        {
            // The default struct both names the table through GetType and is the value returned
            // when no row matches.
            TableName StrTable = default(TableName);

            SqlCeCommand sc = new SqlCeCommand(OP_Data.MakeSelect(StrTable.GetType().Name, Where, ""), Conn);
            SqlCeDataReader scr = sc.ExecuteReader();

            int ID;

            // Every matching row overwrites the same struct, so with several matches the last row
            // read wins. ID is a required ref argument here, but its value is not used.
            while (scr.Read())
            {
                ID = -1;
                StrTable = (TableName)ReaderInStructure(scr, StrTable, ref ID);
            }
            scr.Close();

            TableName StrTableEmpty = default(TableName);
            // The language overlay runs even when nothing was found; it then looks up text rows
            // for the struct's ID field, which is 0.
            StrTable = (TableName)ChangeLaguageFields<TableName>(Conn, StrTableEmpty.GetType().Name, StrTable);
            return StrTable;
        }


        /// <summary>
        /// reads one record with a specific ID and retruns it in a structure
        /// </summary>
        /// <param name="p_ID">record-ID</param>
        /// <param name="p_Conn">SqlCeConnection</param>
        /// <typeparam name="TableName">Structur</typeparam>
        /// <returns>filled structure</returns>
        public static object SelectSingle<TableName>(int p_ID, SqlCeConnection p_Conn)
        {
            // Example: p_ID 5 gives "ID = 5", which AddApostrophe turns into "ID =  '5'" before it
            // reaches the SQL.
            string Condition = "ID = " + System.Convert.ToString(p_ID);
            return OP_Data.SelectSingle<TableName>(Condition, p_Conn);
        }

        private static string AddUserToWhere<TableName>(string Where)
        {
            Type StrType = typeof(TableName);

            FieldInfo fi = StrType.GetField("UserName");

            if (fi != null)
            {
                if (Where != "")
                {
                    Where = " AND (" + Where + ")";
                }

                Where = "UserName = " + OPConfiguration.pr_UserName + Where;

            }

            return Where;
        }

        private static object ReaderInStructureOld(SqlCeDataReader reader, object strTableStructure, ref int ID)
        {
            Type InStructType = strTableStructure.GetType();
            FieldInfo[] mi = InStructType.GetFields();

            foreach (FieldInfo fi in mi)
            {
                object xFieldValue;

                xFieldValue = reader[fi.Name];
                try
                {
                    fi.SetValue(strTableStructure, xFieldValue);
                }
                catch (ArgumentException ex)
                {
                    switch (fi.FieldType.Name)
                    {
                        case "Boolean":
                            fi.SetValue(strTableStructure, false);
                            break;
                        case "String":
                            fi.SetValue(strTableStructure, "");
                            break;
                        case "Int32":
                        case "Int64":
                            fi.SetValue(strTableStructure, 0);
                            break;
                        case "DateTime":
                            fi.SetValue(strTableStructure, DateTime.MinValue);
                            break;
                        case "Byte[]":
                            fi.SetValue(strTableStructure, null);
                            break;
                        default:
                            MessageBox.Show(ex.Message, "Error reading structure '" + InStructType.Name + "', field '" + fi.Name + "'", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }

                if (fi.Name == "ID")
                {
                    ID = (int)xFieldValue;
                }
            }

            return strTableStructure;
        }
        /// <summary>
        /// Copies the current reader row into the boxed struct by matching each column name to a
        /// public field of the same name. Columns without a field are ignored, and fields without a
        /// column keep their values. The value of a column named ID is also written to the ref
        /// parameter so callers can key the result.
        /// </summary>
        private static object ReaderInStructure(SqlCeDataReader reader, object strTableStructure, ref int ID)
        {
            Type InStructType = strTableStructure.GetType();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                string aktField = reader.GetName(i);
                // GetField with only a name matches public fields case-sensitively; a column whose
                // name differs in case is skipped.
                FieldInfo reflektionInfo = InStructType.GetField(aktField);

                if (reflektionInfo != null)
                {

                    object newValue = reader.GetValue(i);

                    try
                    {
                        // DBNull cannot be assigned to a typed field, so NULL columns are left
                        // untouched instead of raising the ArgumentException handled below.
                        if (newValue.GetType() != typeof(DBNull))
                        {
                            reflektionInfo.SetValue(strTableStructure, newValue);
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        // A type mismatch between column and field ends in a fixed fallback chosen
                        // by the field's type name: false, empty string, 0, DateTime.MinValue or
                        // null. Any other field type only shows a message and keeps its old value.
                        switch (reflektionInfo.FieldType.Name)
                        {
                            case "Boolean":
                                reflektionInfo.SetValue(strTableStructure, false);
                                break;
                            case "String":
                                reflektionInfo.SetValue(strTableStructure, "");
                                break;
                            case "Int32":
                            case "Int64":
                                reflektionInfo.SetValue(strTableStructure, 0);
                                break;
                            case "DateTime":
                                reflektionInfo.SetValue(strTableStructure, DateTime.MinValue);
                                break;
                            case "Byte[]":
                                reflektionInfo.SetValue(strTableStructure, null);
                                break;
                            default:
                                MessageBox.Show(ex.Message, "Error reading structure '" + InStructType.Name + "', field '" + reflektionInfo.Name + "'", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                        }
                    }

                    if (reflektionInfo.Name == "ID")
                    {
                        // The cast assumes the ID column holds an Int32.
                        ID = (int)newValue;
                    }
                }
            }

            return strTableStructure;

        }

        /// <summary>
        /// Overlays translated text on a record already read. If glst_TextTable maps NameOfTable to
        /// a text table, the text row whose SourceID equals the record's ID and whose Language
        /// equals the display language supplies values for every same-named field. Tables without
        /// an entry are returned unchanged.
        /// </summary>
        private static object ChangeLaguageFields<TableName>(SqlCeConnection conn, string NameOfTable, object strTableStructure)
        {
            string LanguageTableName;

            bool foundTable = glst_TextTable.TryGetValue(NameOfTable, out LanguageTableName);

            if (foundTable)
            {
                // The returned object is not used. The call still throws if the text table has no
                // struct type in ValsaRix, so that type must exist.
                OP_Data.MakeStructure(LanguageTableName);

                Type InStructType = strTableStructure.GetType();
                FieldInfo fi;
                fi = InStructType.GetField("ID");

                // The record must have an Int32 field named ID; it links the base row to its text
                // rows through SourceID.
                int ID = (int)fi.GetValue(strTableStructure);

                // Only the values are parameters; the table name comes from glst_TextTable and is
                // concatenated into the command.
                SqlCeCommand sc = new SqlCeCommand("Select * FROM " + LanguageTableName + " WHERE SourceID=@SourceID AND Language=@Language", conn);
                sc.Parameters.Add("@SourceID", ID);
                sc.Parameters.Add("@Language", OPConfiguration.pr_DisplayLanguage);
                SqlCeDataReader scr = sc.ExecuteReader();

                int cntFields = scr.FieldCount;


                // When several text rows match, they are applied in read order, and the last one
                // wins for each column.
                while (scr.Read())
                {
                    for (int i = 0; i < cntFields; i++)
                    {
                        string aktField = scr.GetName(i);
                        // These three columns are the link and language key of the text row and
                        // must not overwrite the record's own fields.
                        if (aktField != "ID" && aktField != "SourceID" && aktField != "Language")
                        {
                            try
                            {

                                // NULL text columns are skipped, so a missing translation leaves
                                // the base-table value in place. If the struct has no field of
                                // that name, GetField returns null and SetValue fails; the catch
                                // then reports the column.
                                if (!scr.IsDBNull(i))
                                {
                                    FieldInfo reflektionInfo = InStructType.GetField(aktField);
                                    reflektionInfo.SetValue(strTableStructure, scr[i]);
                                }

                            }
                            catch
                            {
                                MessageBox.Show("field " + aktField + " not in suource table", "Error in language table " + LanguageTableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }

                scr.Close();
                scr.Dispose();
                sc.Dispose();
            }
            return strTableStructure;
        }


        /// <summary>
        /// make empty structure with StructureName
        /// structure must be in ValsaRix namespace
        /// </summary>
        /// <param name="StructureName"> Name of Structure without namespace</param>
        /// <returns>object : Structure</returns>
        public static object MakeStructure(string StructureName)
        {
            // Loaded from the ValsaRix assembly with throwOnError set, so an unknown name throws
            // TypeLoadException and never returns null.
            Type StructType = Type.GetType("ValsaRix." + StructureName + ", ValsaRix", true);

            // CreateInstance needs a public parameterless constructor, which every struct has.
            object StructObj = Activator.CreateInstance(StructType);

            return StructObj;

        }

        /// <summary>
        /// makes a simple select from a given table name
        /// </summary>
        /// <param name="TableName">name of the databasetable</param>
        /// <param name="Condition">SQL where condition</param>
        /// <param name="SortCommand">sort order</param>
        /// <returns>"SELECT * FROM " + TableName + " WHERE " + Condition + " ORDER BY " + SortCommand</returns>
        public static string MakeSelect(string TableName, string Condition, string SortCommand)
        {
            // The condition is quoted first, and an empty string stays empty and produces no WHERE
            // clause. Example: MakeSelect("IssueType", "Name = Hans", "ID") gives "SELECT * FROM
            // IssueType WHERE Name =  'Hans' ORDER BY ID". Neither Condition nor SortCommand may
            // be null, since both are used as strings without a check.
            Condition = AddApostrophe(Condition);

            string EntireStringCommand = "SELECT * FROM " + TableName;

            if (Condition.Trim() != "")
            {
                EntireStringCommand = EntireStringCommand + " WHERE " + Condition;
            }

            if (SortCommand.Trim() != "")
            {
                EntireStringCommand = EntireStringCommand + " ORDER BY " + SortCommand;
            }

            return EntireStringCommand;

        }

        /// <summary>
        /// Puts apostrophes around the value after each comparison operator, so callers can write
        /// conditions like "Name = Hans". A condition that already contains any apostrophe is
        /// returned as is, so such a condition must quote all of its values itself. Example: "A = 1
        /// AND B = x" becomes "A =  '1' AND B =  'x'", and "(A = 1)" becomes "(A =  '1')".
        /// </summary>
        public static string AddApostrophe(string Text)
        {
            string TextNew = "";

            if (Text.IndexOf("'") != -1)
            {
                return Text;
            }

            // Beginn is the index of the first value character after an operator, or -1 when no
            // operator with a value remains.
            int Beginn = AddApostrophTextBeginn(Text);

            while (Beginn >= 0)
            {
                // A space is added after the operator part; this is why the results show two
                // spaces before the opening quote.
                TextNew += Text.Substring(0, Beginn) + " ";
                Text = Text.Substring(Beginn);
                // End is the last character of the value within the remaining text, so the closing
                // quote goes at End + 1 unless one is already there.
                int End = AddApostrophTextEnd(Text);
                if (Text.Substring(End, 1) != "'")
                {
                    Text = Text.Substring(0, End + 1) + "'" + Text.Substring(End + 1);
                    End++;
                }

                // The opening quote shifts the text right by one, so End is moved again to keep
                // pointing at the closing quote.
                if (Text.Substring(0, 1) != "'")
                {
                    Text = "'" + Text;
                    End++;
                }

                // Everything through the closing quote is final; the rest, for example " AND B =
                // x", is scanned again for the next operator.
                TextNew += Text.Substring(0, End + 1);
                Text = Text.Substring(End + 1);



                Beginn = AddApostrophTextBeginn(Text);
            }

            TextNew += Text;

            return TextNew;
        }

        /// <summary>
        /// Finds the earliest of '=', '&lt;' and '&gt;' and steps past any following run of '=',
        /// '&lt;', '&gt;', spaces and '(', so "&lt;&gt;", "&lt;=", "&gt;=" and "= (" count as one
        /// operator. Returns the index of the first value character, or -1 when there is no
        /// operator or the run reaches the end of the text. Example: "A &lt;&gt; 3" finds '&lt;' at
        /// 2, skips '&gt;' and the space, and returns 5.
        /// </summary>
        public static int AddApostrophTextBeginn(string Text)
        {
            int Index = Text.IndexOf('=');
            int IndexNext = Text.IndexOf('<');

            if (IndexNext >= 0)
            {
                if (Index == -1 || IndexNext < Index)
                    Index = IndexNext;
            }

            IndexNext = Text.IndexOf('>');

            if (IndexNext >= 0)
            {
                if (Index == -1 || IndexNext < Index)
                    Index = IndexNext;
            }


            if (Index != -1)
            {
                Index++;

                while (true)
                {
                    if ((Text.Length < Index + 1))
                    {
                        return -1;
                    }

                    if (!((Text.Substring(Index, 1) == "=" || Text.Substring(Index, 1) == "<" || Text.Substring(Index, 1) == ">" || Text.Substring(Index, 1) == " " || Text.Substring(Index, 1) == "(")))
                        break;

                    Index++;
                }
            }

            return Index;
        }
        /// <summary>
        /// Text starts at a value; returns the index of that value's last character. This is the
        /// end of the trimmed text, or the character before the first " AND " or " OR "
        /// (case-insensitive) if that comes earlier. Trailing spaces and ')' are then stepped back
        /// over, so in "1)" the value ends at 0 and the parenthesis stays outside the quotes. The
        /// result never goes below 0.
        /// </summary>
        public static int AddApostrophTextEnd(string Text)
        {
            Text = Text.TrimEnd();
            int Ende = Text.Length - 1;
            int Index = Text.ToUpper().IndexOf(" AND ");
            if (Index > 0 && Index < Ende)
                Ende = Index - 1;

            Index = Text.ToUpper().IndexOf(" OR ");
            if (Index > 0 && Index < Ende)
                Ende = Index - 1;

            while (true)
            {
                if ((Ende <= 0) || !(Text.Substring(Ende, 1) == " " || Text.Substring(Ende, 1) == ")"))
                    break;

                Ende--;
            }

            return Ende;

        }


        /// <summary>
        /// insert a record in a database table (table class and table-name must be the same)
        /// </summary>
        /// <param name="TableName">Table_Name of Database as well as Classname</param>
        /// <param name="strData">Structure of Table</param>
        /// <param name="Conn">SqlCeConnection</param>
        public static int Insert(string TableName, object strData, SqlCeConnection Conn)
        {
            // Writes strData as a new row of TableName and returns its ID, or 0 when the type has
            // no ID field. The struct type is resolved from the table name rather than from
            // strData, so the two must match. The ID always comes from IDLog, and any ID already
            // set in strData is ignored. Database errors are shown in a message box rather than
            // thrown.
            int lstID = 0;

            string xFieldNames = "";
            string xFieldValues = "";
            SqlCeCommand cmd = new SqlCeCommand();

            // The type is resolved from the table name. The struct must live in ValsaRix and be
            // named like the table.
            Type StrDataType = Type.GetType("ValsaRix." + TableName + ", ValsaRix", true);

            // set ID from IDLog
            if (StrDataType.GetField("ID") != null)
            {
                // GetNextID advances the IDLog counter before the INSERT runs, so a failed insert
                // still uses up that number and returns it.
                lstID = GetNextID(TableName, Conn);
                xFieldNames = "ID";
                xFieldValues = "@ID";
                cmd.Parameters.Add("@ID", lstID);
            }

            FieldInfo[] mi = StrDataType.GetFields();

            foreach (FieldInfo fi in mi)
            {
                // DefaultDatabaseSettings writes into the object passed in before its value is
                // read, so TimeStamp, UserName, Version and early dates are stored adjusted. A
                // struct passed by value was boxed at the call, so the caller's own variable does
                // not see these changes.
                DefaultDatabaseSettings(fi, strData);
                object aktFieldValue = fi.GetValue(strData);
                // Null fields, such as unset strings or byte arrays, are left out of the column
                // list so the column gets its database default. ID is skipped because it was
                // already added first from IDLog.
                if (aktFieldValue != null && fi.Name != "ID")
                {
                    if (xFieldNames.Length > 0)
                    {
                        xFieldNames += ",";
                        xFieldValues += ",";
                    }

                    xFieldNames += fi.Name;
                    xFieldValues += "@" + fi.Name;

                    cmd.Parameters.Add("@" + fi.Name, aktFieldValue);
                }
            }

            // write record in database
            cmd.CommandText = "INSERT INTO " + TableName + "(" + xFieldNames + ") VALUES (" + xFieldValues + ")";
            // Example: a struct with only ID, Name "A" and Note null yields "INSERT INTO
            // T(ID,Name) VALUES (@ID,@Name)" with ID taken from IDLog.
            cmd.Connection = Conn;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, "Datenbankfehler" + lstID, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            {
                Dictionary<string, bool> lstLanguageFields;

                // Runs after the base row is written, whether or not that write succeeded. The
                // returned field list is not used here, so on insert the base row gets every field
                // value in any display language.
                InsertLanguageFields(TableName, lstID, strData, StrDataType, Conn, out lstLanguageFields);

            }

            return lstID;
        }

        /// <summary>
        /// Fills fields by name and type before a row is written. TimeStamp always gets the current
        /// time, UserName always gets the configured user, and Version gets the entry assembly's
        /// version only when it is null. Any DateTime before the year 1753 becomes 1 January 1900;
        /// for example, an unset DateTime holds DateTime.MinValue (year 1) and is stored as
        /// 1900-01-01.
        /// </summary>
        private static void DefaultDatabaseSettings(FieldInfo AktField, object strData)
        {
            if (AktField.Name == "TimeStamp")
            {
                AktField.SetValue(strData, DateTime.Now);
            }

            if (AktField.FieldType.Name == "DateTime")
            {
                // The cast needs a non-null DateTime value; a nullable DateTime field has a
                // different type name and is not matched here.
                if (((DateTime)AktField.GetValue(strData)).Year < 1753)
                {
                    AktField.SetValue(strData, new DateTime(1900, 1, 1));
                }
            }

            if (AktField.Name == "UserName")
            {
                AktField.SetValue(strData, OPConfiguration.pr_UserName);
            }

            if (AktField.Name == "Version")
            {
                string sVersion = (string)AktField.GetValue(strData);

                if (sVersion == null)
                {
                    AktField.SetValue(strData, Assembly.GetEntryAssembly().GetName().Version.ToString());
                }

            }


        }
        private static void InsertLanguageFields(string TableName, int ID, object strData, Type RecordType, SqlCeConnection Conn, out Dictionary<string, bool> lstLanguageFields)
        {
            // Writes the translatable fields of a base record into its text table, if
            // glst_TextTable names one for TableName. A text-table struct is filled with ID and
            // SourceID set to the record's ID, Language set to the display language, and every
            // other field copied from the record's same-named field. An existing text row for that
            // SourceID and language is updated; otherwise a new one is inserted. When the display
            // language is not "EN", the copied field names are returned so that Update can leave
            // them out of the base row.
            lstLanguageFields = new Dictionary<string, bool>();

            string LanguageTableName;

            bool foundTable = glst_TextTable.TryGetValue(TableName, out LanguageTableName);

            if (foundTable)
            {
                // A text table without a struct of the same name in ValsaRix makes Type.GetType
                // throw here.
                Type strLangenageType = Type.GetType("ValsaRix." + LanguageTableName + ", ValsaRix", true);

                FieldInfo[] arFieldInfo = strLangenageType.GetFields();

                object LanguageData = Activator.CreateInstance(strLangenageType);

                foreach (FieldInfo AktField in arFieldInfo)
                {
                    try
                    {
                        // continue moves to the next field, so these three keys are never copied
                        // from the record or listed as language fields.
                        switch (AktField.Name)
                        {
                            case "ID":
                                AktField.SetValue(LanguageData, ID);
                                continue;

                            case "SourceID":
                                AktField.SetValue(LanguageData, ID);
                                continue;
                            case "Language":
                                AktField.SetValue(LanguageData, OPConfiguration.pr_DisplayLanguage);
                                continue;
                            default:
                                break;
                        }


                        // Every other field of the text table must exist on the record with an
                        // assignable type. Otherwise GetField returns null or SetValue throws, the
                        // catch shows a message, and break stops copying the remaining fields.
                        FieldInfo originalField = RecordType.GetField(AktField.Name);

                        AktField.SetValue(LanguageData, originalField.GetValue(strData));
                        // In English the base row holds the text itself and stays fully updated;
                        // in other languages these columns are written only to the text row.
                        if (OPConfiguration.pr_DisplayLanguage != "EN")
                        {
                            lstLanguageFields.Add(AktField.Name,true);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Record for language table " + LanguageTableName, "Error in language table for " + TableName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }


                // check if there is a record  to update
                SqlCeCommand sc = new SqlCeCommand("select ID from " + LanguageTableName + " WHERE SourceID = @SourceID AND Language = @Language", Conn);
                sc.Parameters.Add("@SourceID", ID);
                sc.Parameters.Add("@Language", OPConfiguration.pr_DisplayLanguage);
                SqlCeDataReader scr = sc.ExecuteReader();
                int TextID = -1;
                while (scr.Read())
                {
                    // The text row's own ID replaces the source ID set above, so that Update
                    // targets that text row.
                    TextID = (int)scr["ID"];
                    FieldInfo originalField = strLangenageType.GetField("ID");

                    originalField.SetValue(LanguageData, TextID);
                }

                // Insert ignores the ID in LanguageData and reserves a new one from IDLog for the
                // text table. It also calls back into this method for LanguageTableName, which
                // stops at the lookup when the text table has no entry of its own in
                // glst_TextTable.
                if (TextID < 0)
                {
                    // insert record
                    ID = Insert(LanguageTableName, LanguageData, Conn);
                }
                else
                {
                    // update record
                    Update(LanguageTableName, LanguageData, Conn);
                }

            }

        }
        /// <summary>
        /// update a database record
        /// </summary>
        /// <param name="TableName">Name of Database Table</param>
        /// <param name="strData">Structure of Table (ID must contain the ID of record)</param>
        /// <param name="Conn">Database-Connection</param>
        public static void Update(string TableName, object strData, SqlCeConnection Conn)
        {
            // Writes all non-null fields of strData back to the row of TableName whose ID equals
            // the struct's ID field, which must exist and be an Int32. Text fields are handled
            // first through InsertLanguageFields, and in a display language other than "EN" they
            // are kept out of the SET list so the base row keeps its English text. Only
            // InvalidOperationException is caught and shown; other database errors reach the
            // caller.
            SqlCeCommand cmd = new SqlCeCommand();

            string xFieldNames = "";
            Type StrDataType = Type.GetType("ValsaRix." + TableName + ", ValsaRix", true);

            // get all fields of structure
            FieldInfo[] mi = StrDataType.GetFields();
            FieldInfo miID = StrDataType.GetField("ID");

            int ID = (int)miID.GetValue(strData);
            Dictionary<string, bool> lstLanguageFields;

            // This must come before the loop below, which needs lstLanguageFields to know which
            // columns to skip.
            InsertLanguageFields(TableName, ID, strData, strData.GetType(), Conn, out lstLanguageFields);

            foreach (FieldInfo fi in mi)
            {
                DefaultDatabaseSettings(fi, strData);

                object aktFieldValue = fi.GetValue(strData);

                // @ID is added as a parameter like any other field but kept out of the SET list
                // because the WHERE clause uses it. Example: ID 7, Name "B" and Count 3, with Name
                // translated and a German display language, give "UPDATE T SET Count=@Count WHERE
                // ID=@ID".
                if (aktFieldValue != null && !lstLanguageFields.ContainsKey(fi.Name))
                {
                    cmd.Parameters.Add("@" + fi.Name, aktFieldValue);
                    if (fi.Name != "ID")
                    {
                        if (xFieldNames != "")
                        {
                            xFieldNames += ",";
                        }
                        xFieldNames = xFieldNames + fi.Name + "=@" + fi.Name;
                    }
                }
            }

            // write record in database
            cmd.CommandText = "UPDATE " + TableName + " SET " + xFieldNames + " WHERE ID=@ID";
            cmd.Connection = Conn;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// executes an SQL-String for an System-Database
        /// </summary>
        /// <param name="p_Command">SQl-Command-String</param>
        /// <param name="p_Connection">Database-Connection</param>
        /// <returns>true if SQL was success</returns>
        public static bool SystemCommand(string p_Command, SqlCeConnection p_Connection)
        {
            // Runs any command text on the given connection. Every kind of exception is shown in a
            // message box and turned into false instead of being thrown.
            SqlCeCommand cmd = new SqlCeCommand();

            cmd.CommandText = p_Command;
            cmd.Connection = p_Connection;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// deletes a record or records according to select condition
        /// </summary>
        /// <typeparam name="TypeTableName"></typeparam>
        /// <param name="Where"></param>
        /// <param name="Conn"></param>
        public static void Delete<TypeTableName>(string Where, SqlCeConnection Conn)
        {
            // Deletes from the table named after the struct type. Where passes through
            // AddApostrophe like a select condition, and an empty Where leaves out the WHERE
            // clause and so deletes every row of the table. Only InvalidOperationException is
            // caught.
            Type StrTable = typeof(TypeTableName);
            string TableName = StrTable.Name;
            Where = AddApostrophe(Where);
            string EntireStringCommand = "DELETE FROM " + TableName;

            if (Where.Trim() != "")
            {
                EntireStringCommand = EntireStringCommand + " WHERE " + Where;
            }

            SqlCeCommand cmd = new SqlCeCommand();

            cmd.CommandText = EntireStringCommand;
            cmd.Connection = Conn;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message, "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// deletes a record with specific ID
        /// </summary>
        /// <param name="p_ID">record-ID</param>
        /// <param name="Conn">SqlCeConnection</param>
        /// <typeparam name="TypeTableName">structure</typeparam>
        public static void Delete<TypeTableName>(int p_ID, SqlCeConnection Conn)
        {
            // Example: p_ID 12 deletes with the condition "ID =  '12'" after quoting.
            OP_Data.Delete<TypeTableName>("ID = " + System.Convert.ToString(p_ID), Conn);
        }



        /// <summary>
        /// get the next highest index of the table ID
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Connection"></param>
        /// <returns></returns>
        private static int GetNextID(string TableName, SqlCeConnection Connection)
        {
            // Reserves the next ID of TableName in the IDLog table and returns it. Example: a
            // stored value of 41 yields 42, which is written back; with no IDLog row for the
            // table, 1 is returned and a row (TableName, 1) is inserted. The INSERT names no
            // columns, so IDLog's column order must be table name, then ID.
            int IDs = 1;

            SqlCeCommand sc = new SqlCeCommand("Select * from IDLog where TableName = @tablename", Connection);
            sc.Parameters.Add("@tablename", TableName);
            SqlCeDataReader scr = sc.ExecuteReader();

            while (scr.Read())
            {
                // With several rows for the same table, the last one read decides.
                IDs = (int)scr["ID"] + 1;
            }


            // IDs stays 1 only when no row was read or when the stored value was 0; both cases
            // take the INSERT branch.
            if (IDs > 1)
            {
                sc = new SqlCeCommand("UPDATE IDLog SET ID = @ID where TableName = @tablename", Connection);
                sc.Parameters.Add("@ID", IDs);
                sc.Parameters.Add("@tablename", TableName);
            }
            else
            {
                sc = new SqlCeCommand("INSERT INTO IDLog VALUES (@tablename,@id)", Connection);
                sc.Parameters.Add("@tablename", TableName);
                sc.Parameters.Add("@id", IDs);
            }

            sc.ExecuteNonQuery();

            return IDs;
        }
        #endregion

        #endregion

        #region Funktionen für Struktur

        /// <summary>
        /// schreibt Feldinhalt einer Struktur in einem String und gibt den String zurück
        /// </summary>
        /// <param name="StrData">eingehende Struktur</param>
        /// <param name="sepChar">Feldtrennzeichen</param>
        /// <returns>zurückgegeben wird ein string mit Trennzeichen sepChar angefüllt mit den ausgelesenen Felddaten der Struktur</returns>
        public string StructToString(object StrData, string sepChar)//sepChar
        {
            // Joins the values of all public fields with sepChar in GetFields order; a null value
            // contributes an empty piece. Example: fields 3, "Hans" and true with a tab give
            // "3\tHans\tTrue".
            Type StrTable = StrData.GetType();

            FieldInfo[] mi = StrTable.GetFields();

            string Output = "";

            foreach (FieldInfo fi in mi)
            {
                Output = Output + sepChar + fi.GetValue(StrData);
            }

            if (Output != "")
            {
                // Substring(1) drops the separator placed before the first value. It removes
                // exactly one character, matching a one-character separator such as the default
                // tab.
                Output = Output.Substring(1);
            }

            return Output;
        }
        public string StructToString(object StrData)
        {
            return StructToString(StrData, "\t");
        }

        public string ArrayToString(string[] lstData, char Separator)
        {
            // Joins the strings with Separator. An empty array gives "".
            string StringAll = "";

            foreach (string strSinglel in lstData)
            {
                StringAll = StringAll + Separator + strSinglel;
            }

            if (StringAll != "")
            {
                StringAll = StringAll.Substring(1);
            }

            return StringAll;
        }

        public string ArrayToString(ArrayList lstData, char Separator)
        {
            string StringAll = "";

            foreach (object strSinglel in lstData)
            {
                // ToString is called on each item, so the list must not contain null.
                StringAll = StringAll + Separator + strSinglel.ToString();
            }

            if (StringAll != "")
            {
                StringAll = StringAll.Substring(1);
            }

            return StringAll;
        }


        public object StringToStruct<T>(string StructString, string sepChar)
        {
            // Rebuilds a struct from a string like the ones StructToString writes, assigning the
            // pieces between separators to the fields in GetFields order. T must be a struct:
            // default(T) is boxed into StrData, SetValue changes that box, and the box is returned
            // for the caller to cast.
            object StrData = default(T);
            Type StrTable = StrData.GetType();

            FieldInfo[] mi = StrTable.GetFields();

            // The added trailing separator lets the last piece be found the same way as the
            // others.
            StructString = StructString + sepChar;

            foreach (FieldInfo fi in mi)
            {

                int StrPos = StructString.IndexOf(sepChar);
                // Fewer pieces than fields leave the remaining fields at their defaults; extra
                // pieces are ignored.
                if (StrPos < 0)
                    break;
                Type FieldType = fi.FieldType;
                // Int32, Boolean and Double are converted from text. Any other field receives the
                // raw string, so this branch suits string fields only. Convert.ToBoolean accepts
                // the "True" and "False" that StructToString writes for bool.
                switch (FieldType.Name)
                {
                    case "Int32":
                        fi.SetValue(StrData, Convert.ToInt32(StructString.Substring(0, StrPos)));
                        break;
                    case "Boolean":
                        fi.SetValue(StrData, Convert.ToBoolean(StructString.Substring(0, StrPos)));
                        break;
                    case "Double":
                        fi.SetValue(StrData, Convert.ToDouble(StructString.Substring(0, StrPos)));
                        break;
                    default:
                        fi.SetValue(StrData, StructString.Substring(0, StrPos));
                        break;
                }
                // StrPos + 1 steps over a one-character separator.
                StructString = StructString.Substring(StrPos + 1);
            }

            return StrData;

        }
        public object StringToStruct<T>(string StructString)
        {
            return StringToStruct<T>(StructString, "\t");
        }

        #endregion

        #region Funktionen für TooTips

        /// <summary>
        /// Tooltip component shared by all nodes set up through ProvideTooltip.
        /// </summary>
        public DevComponents.DotNetBar.SuperTooltip ttipSystemTooltyp = new DevComponents.DotNetBar.SuperTooltip();
        /// <summary>
        /// Delays showing a tooltip: Node_MouseEnter starts the timer, and its tick shows the
        /// tooltip about one second later.
        /// </summary>
        private Timer timerTTDisplayDelay = new Timer();
        /// <summary>
        /// Provider of the node the mouse last entered; the timer tick shows it and Node_MouseLeave
        /// hides it.
        /// </summary>
        private NodeSuperTooltipProvider AktTooltip;


        /// <summary>
        /// Adapts a tree node to the tooltip provider interface. Show and Hide raise DisplayTooltip
        /// and HideTooltip when these have subscribers, and ComponentRectangle tells where the node
        /// is on screen.
        /// </summary>
        public class NodeSuperTooltipProvider : System.ComponentModel.Component, DevComponents.DotNetBar.ISuperTooltipInfoProvider
        {
            public NodeSuperTooltipProvider(DevComponents.AdvTree.Node node)
            {
                m_Node = node;
            }

            public void Show()
            {
                if (DisplayTooltip != null)
                    DisplayTooltip(this, new EventArgs());
            }

            public void Hide()
            {
                if (HideTooltip != null)
                    HideTooltip(this, new EventArgs());
            }

            public Rectangle ComponentRectangle
            {
                get
                {
                    // Node bounds are relative to the tree control, so the location is converted
                    // to screen coordinates.
                    Rectangle rectangle = m_Node.Bounds;
                    rectangle.Location = m_Node.TreeControl.PointToScreen(rectangle.Location);
                    return rectangle;
                }
            }

            public event EventHandler DisplayTooltip;

            public event EventHandler HideTooltip;

            private DevComponents.AdvTree.Node m_Node;

            private void InitializeComponent()
            {
            }

        }


        private DevComponents.DotNetBar.SuperTooltip c_superTooltipControls = new DevComponents.DotNetBar.SuperTooltip();

        public OP_Data()
        {

            // The timer is enabled at construction, so it ticks once after a second; the tick
            // stops it and, with no AktTooltip yet, shows nothing.
            timerTTDisplayDelay.Interval = 1000;
            timerTTDisplayDelay.Enabled = true;
            timerTTDisplayDelay.Tick += new EventHandler(timerTTDisplayDelay_Tick);

            // General settings
            Size sz = new Size(400, 24);
            this.ttipSystemTooltyp.MinimumTooltipSize = sz;

            this.c_superTooltipControls.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";


        }

        /// <summary>
        /// Time of the last help request; e_AllControls_HelpRequest ignores calls within 500 ms of
        /// it.
        /// </summary>
        private DateTime g_TimeLastDoubleClick = DateTime.MinValue;

        /// <summary>
        /// Builds a tooltip for Node from the ToolTips table and attaches it. Rows with a blank
        /// Counter from any key are appended to the header. Numbered rows of the header and main
        /// keys go to the text, and numbered rows of the footer key go to the footer. An empty
        /// TT_Key does nothing, and a miss on every key shows a message and throws. Otherwise the
        /// provider replaces any value in Node.Tag, and the mouse handlers are added again on each
        /// call.
        /// </summary>
        public void ProvideTooltip(DevComponents.AdvTree.Node Node, string TT_Area, string TT_Key, string TT_HeaderKey, string TT_FooterKey)
        {
            string TT_Header = "";
            string TT_Text = "";
            string TT_Footer = "";
            bool Found = false;

            if (TT_Key.Trim() == "")
            {
                return;
            }

            if (TT_HeaderKey.Trim() != "")
            {
                Found = ProvideTooltipText(TT_Area, TT_HeaderKey, ref TT_Header, ref TT_Text);
            }

            // |= keeps Found true if the header key already matched, so only a miss on every key
            // leads to the exception.
            Found |= ProvideTooltipText(TT_Area, TT_Key, ref TT_Header, ref TT_Text);

            if (TT_FooterKey.Trim() != "")
            {
                Found |= ProvideTooltipText(TT_Area, TT_FooterKey, ref TT_Header, ref TT_Footer);
            }

            if (!Found)
            {
                Exception ex = new Exception("Kein Tooltip zu Area " + TT_Area + " mit Key " + TT_Key + " vorhanden!");
                MessageBox.Show(ex.Message, "Error");
                throw ex;
            }

            NodeSuperTooltipProvider TooltipProvider = new NodeSuperTooltipProvider(Node);
            Node.Tag = TooltipProvider;
            ttipSystemTooltyp.SetSuperTooltip(TooltipProvider, new DevComponents.DotNetBar.SuperTooltipInfo(TT_Header, TT_Footer, TT_Text, null, null, DevComponents.DotNetBar.eTooltipColor.System));
            Node.NodeMouseEnter += new EventHandler(Node_MouseEnter);
            Node.NodeMouseLeave += new EventHandler(Node_MouseLeave);
        }

        /// <summary>
        /// Appends the ToolTips rows of one area and key, ordered by Counter, and returns whether
        /// any row existed. It reads ConnOP_Text, so the databases must be open. Blank-Counter rows
        /// go to TT_Header without a separator, and the others go to TT_Text separated by "\n\r".
        /// If TT_Text already held text from an earlier key, one extra "\n\r" is added first.
        /// Example: TT_Text "A" and one row "B" give "A\n\r\n\rB".
        /// </summary>
        private bool ProvideTooltipText(string TT_Area, string TT_Key, ref string TT_Header, ref string TT_Text)
        {
            bool Found = false;
            bool AddSeparator = false;

            SqlCeCommand sc = new SqlCeCommand("Select * from ToolTips where Area = @Area and MainKey = @MainKey order by Counter", ConnOP_Text);
            sc.Parameters.Add("@Area", TT_Area);
            sc.Parameters.Add("@MainKey", TT_Key);
            SqlCeDataReader scr = sc.ExecuteReader();

            if (TT_Text != "")
            {
                AddSeparator = true;
            }

            while (scr.Read())
            {
                // Counter is read as a string, so the column must be textual, and the ORDER BY
                // sorts it as text.
                string Counter = (string)scr["Counter"];
                string Text = (string)scr["Text"];
                Found = true;

                if (Counter.Trim() == "")
                {
                    TT_Header = TT_Header + Text;
                }
                else
                {
                    if (TT_Text != "")
                    {
                        TT_Text = TT_Text + "\n\r";
                    }

                    if (AddSeparator)
                    {
                        TT_Text = TT_Text + "\n\r";
                        AddSeparator = false;
                    }

                    TT_Text = TT_Text + Text;
                }
            }

            return Found;
        }

        private void ProvideTooltipTextKey()
        {
        }

        private void Node_MouseEnter(object sender, EventArgs e)
        {
            // Only nodes prepared by ProvideTooltip carry a provider in Tag; others are ignored.
            // The tooltip is not shown here but on the next timer tick.
            if (sender is DevComponents.AdvTree.Node)
            {
                DevComponents.AdvTree.Node node = sender as DevComponents.AdvTree.Node;
                if (node.Tag is NodeSuperTooltipProvider)
                {
                    AktTooltip = node.Tag as NodeSuperTooltipProvider;
                    timerTTDisplayDelay.Start();
                }
            }
        }

        private void Node_MouseLeave(object sender, EventArgs e)
        {
            // Hides and disposes the current provider and stops the timer so a pending tick cannot
            // show it. AktTooltip keeps pointing at the disposed provider until the next enter.
            if (AktTooltip != null)
            {
                AktTooltip.Hide();
                AktTooltip.Dispose();
                timerTTDisplayDelay.Stop();
            }
        }

        #endregion


        /// <summary>
        /// Maps a base table name to the name of its text table holding translated fields. Select,
        /// Insert and Update consult it, and m_OpenDatabases fills it once from TextDictionary.
        /// </summary>
        public static Dictionary<string, string> glst_TextTable = new Dictionary<string, string>();
        public OP_Control strOP_Control;
        public IssueType strIssueType;

        public IssueTypeControls strIssueTypeControl;

        /// <summary>
        /// The three connections are shared by all static members; m_OpenDatabases opens them and
        /// m_CloseDatabases closes them.
        /// </summary>
        public static SqlCeConnection ConnOP_System;
        public static SqlCeConnection ConnOP_Text;
        public static SqlCeConnection ConnOP_User;
        public bool OP_Indiv = false;

        public Dictionary<int, IssueTypeControls> GetIssueTypeControls(int _ID)
        {
            Dictionary<int, IssueTypeControls> lstIssueType = new Dictionary<int, IssueTypeControls>();
            string Where;

            // Example: _ID 4 gives "IssueTypeID = 4 AND active = 1", which AddApostrophe turns
            // into "IssueTypeID =  '4' AND active =  '1'" before the select on OP_System.
            Where = "IssueTypeID = " + _ID + " AND active = 1";
            lstIssueType = (Dictionary<int, IssueTypeControls>)OP_Data.Select<IssueTypeControls>(Where, ConnOP_System);
            return lstIssueType;

        }


        public static string GetText(string TextArea, string TextID)
        {
            // Returns the OPText rows for the display language, area and ID, ordered by Counter
            // and joined with "\n\r". It returns null when there is no row, so callers can tell a
            // missing text from an empty one.
            string TextOut = null;

            // Read translations of the display language
            Dictionary<int, OPText> lstTooltipps;
            // The condition already contains apostrophes, so AddApostrophe leaves it unchanged.
            // Apostrophes inside TextArea and TextID are doubled so they stay inside their
            // literals, and Count 0 reads all rows.
            lstTooltipps = (Dictionary<int, OPText>)OP_Data.Select<OPText>
                ("Language ='" + OPConfiguration.pr_DisplayLanguage + "' AND TextArea = '" + (TextArea ?? "").Replace("'", "''") + "' AND TextID = '" + (TextID ?? "").Replace("'", "''") + "'", "Counter", 0, ConnOP_Text);

            int intCount = 0;

            foreach (OPText tt in lstTooltipps.Values)
            {
                if (intCount > 0)
                {
                    TextOut += "\n\r";
                }
                else
                {
                    // The first row replaces the initial null with "", so any found row yields a
                    // string.
                    TextOut = "";
                }
                TextOut += tt.Text;

                intCount++;
            }

            return TextOut;
        }

        public static string GetText(string TextArea, string TextID, string Explanation1)
        {
            return GetText(TextArea, TextID, Explanation1, "", "", "");
        }

        public static string GetText(string TextArea, string TextID, string Explanation1, string Explanation2)
        {
            return GetText(TextArea, TextID, Explanation1, Explanation2, "", "");
        }

        public static string GetText(string TextArea, string TextID, string Explanation1, string Explanation2, string Explanation3)
        {
            return GetText(TextArea, TextID, Explanation1, Explanation2, Explanation3, "");
        }

        public static string GetText(string TextArea, string TextID, string Explanation1, string Explanation2, string Explanation3, string Explanation4)
        {
            // Looks up the text, then fills placeholders &1 to &4 in turn with the given
            // explanations.
            string Result = GetText(TextArea, TextID);
            Result = GetTextSetExplanation('1', Explanation1, Result);
            Result = GetTextSetExplanation('2', Explanation2, Result);
            Result = GetTextSetExplanation('3', Explanation3, Result);
            Result = GetTextSetExplanation('4', Explanation4, Result);

            return Result;
        }


        public static string GetTextSetExplanation(char p_Number, string p_Explanation, string p_Text)
        {
            // Replaces "&" plus p_Number with p_Explanation. If that is absent, the first "& " is
            // used instead, and only its "&" is replaced so the space remains. Null text is
            // returned unchanged. Example: "File &1 missing" with '1' and "a.txt" gives "File
            // a.txt missing", and "Value & missing" with '2' and "x" gives "Value x missing". The
            // shorter overloads pass "" for unused numbers, so they also remove a "& "
            // placeholder.
            if (p_Text != null)
            {
                int Pos = p_Text.IndexOf("&" + p_Number);
                int AddLen = 2;

                if (Pos < 0)
                {
                    Pos = p_Text.IndexOf("& ");
                    AddLen = 1;
                }

                if (Pos >= 0)
                {
                    p_Text = p_Text.Substring(0, Pos) + p_Explanation + p_Text.Substring(Pos + AddLen);
                }


            }
            return p_Text;

        }

        public static string SetControlText_NotEmpty(string oldText, string Area, string TextID)
        {
            // When no text row exists, GetText returns null, so the caller's current text is
            // returned unchanged.
            string NewText = OP_Data.GetText(Area, TextID);

            if (NewText != null)
            {
                return NewText;
            }

            return oldText;
        }

        public void e_AllControls_HelpRequest(object sender, EventArgs e)
        {
            // Handles a help request from any control. Calls within 500 ms of the previous one are
            // ignored; otherwise the sender's Name property is read by reflection and a
            // FormControlProperties window is opened. The sender must have a public Name property,
            // or GetValue is called on null.
            if (DateTime.Now - g_TimeLastDoubleClick < new TimeSpan(0, 0, 0, 0, 500))
            {
                return;
            }



            Type tpSender = sender.GetType();
            PropertyInfo piProrertyInfo = tpSender.GetProperty("Name");
            string xProperty;
            xProperty = (string)piProrertyInfo.GetValue(sender, null);
            FormControlProperties frmProperties = new FormControlProperties(new Form());

            frmProperties.Show();

            // The stamp is set after the window opens, so the 500 ms window starts from this
            // request.
            g_TimeLastDoubleClick = DateTime.Now;


        }


        #region Datenbankfunktionen


        public static void m_OpenDatabases()
        {

            // Opens OP_System, OP_Text and OP_User from the database directory. This must run
            // before anything uses the static connections or glst_TextTable. When opening fails,
            // m_DatabaseUpdate creates the folders and copies missing database files from
            // pr_ElvaNexDirectory. If it copied anything, opening is tried again; otherwise the
            // error is shown and rethrown. The loop ends because a copied file is no longer
            // missing on the next failure.
            while (true)
            {
                try
                {
                    ConnOP_System = new SqlCeConnection("Data Source=\"" + OPConfiguration.pr_DatabaseDirectory + "OP_System.sdf\"");
                    ConnOP_System.Open();
                    ConnOP_Text = new SqlCeConnection("Data Source=\"" + OPConfiguration.pr_DatabaseDirectory + "OP_Text.sdf\"");
                    ConnOP_Text.Open();
                    ConnOP_User = new SqlCeConnection("Data Source=\"" + OPConfiguration.pr_DatabaseDirectory + "OP_User.sdf\"");
                    // The size setting is appended before Open, since the connection string takes
                    // effect when the connection opens.
                    ConnOP_User.ConnectionString += "; Max Database Size = 4000"; // Megabytes
                    ConnOP_User.Open();
                }
                catch (Exception ex)
                {
                    bool bolRetry;
                    bolRetry = m_DatabaseUpdate();
                    if (bolRetry == true)
                    {
                        continue;
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "Datenbankverbindung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw ex;
                    }
                }
                break;
            }

            // Version checks run before glst_TextTable is filled, so on a first open the selects
            // and writes they make get no text-table handling.
            m_CheckVersion();

            // The Count check keeps a second call from adding the same keys again, which
            // Dictionary.Add would reject.
            if (glst_TextTable.Count == 0)
            {
                Dictionary<int, TextDictionary> lstDic = new Dictionary<int, TextDictionary>();

                lstDic = (Dictionary<int, TextDictionary>)OP_Data.Select<TextDictionary>("", ConnOP_System);

                foreach (KeyValuePair<int, TextDictionary> KeyValue in lstDic)
                {
                    glst_TextTable.Add(KeyValue.Value.Table, KeyValue.Value.TextTable);
                }
            }


        }

        public static void m_CloseDatabases()
        {
            // m_OpenDatabases must have run first; otherwise these connections are null.
            ConnOP_System.Close();
            ConnOP_Text.Close();
            ConnOP_User.Close();
        }


        /// <summary>
        /// upadate databases if needed
        /// </summary>
        private static void m_CheckVersion()
        {
            Version Actual = Assembly.GetEntryAssembly().GetName().Version;

            // first oP_Text than OP_System (setup of OP_text is read in m_UpdateVersionOfADatabase)
            // OP_User is done after OP_System

            m_UpdateVersionOfADatabase(ConnOP_Text, "OP_Text", Actual, enumDatabaseUpdate.CopyNew);

            m_UpdateVersionOfADatabase(ConnOP_System, "OP_System", Actual, enumDatabaseUpdate.UpdateOld);

            // make user-tasks
            Version oldVersion = m_UpdateVersionOfADatabase(ConnOP_User, "OP_User", Actual, enumDatabaseUpdate.UpdateOld);

            if (oldVersion < Actual)
            {
                SetupTasks.m_DatabaseTasks(oldVersion);
            }

        }
        /// <summary>
        /// Read Version of OP-Database, compare them with Version of App and copy or update Database if needed
        /// </summary>
        /// <param name="p_Connection">open database connection </param>
        /// <param name="p_DatabaseName">name of databsse WITHOUT EXTENSION</param>
        /// <param name="p_NewVersion">actual version of database (Assembly Version for OP - ElvaNex)</param>
        /// <param name="p_UdateType">Copy the whole database or update changes</param>
        /// <returns>old version of database</returns>
        private static Version m_UpdateVersionOfADatabase(SqlCeConnection p_Connection, string p_DatabaseName, Version p_NewVersion, enumDatabaseUpdate p_UdateType)
        {
            Version OldVersion = m_GetVersionOfADatabase(p_Connection);

            if (p_NewVersion.Major > OldVersion.Major || p_NewVersion.Major == OldVersion.Major && p_NewVersion.Minor > OldVersion.Minor)
            {
                try
                {
                    if (p_UdateType == enumDatabaseUpdate.CopyNew)
                    {
                        string DatabaseFile = OPConfiguration.pr_DatabaseDirectory + p_DatabaseName + ".sdf";
                        string BackupFile = DatabaseFile + ".bak";
                        bool bolBackup = false;

                        try
                        {
                            // The connection is closed first so the file can be copied and
                            // deleted. The backup lets the old file be restored if the fresh copy
                            // fails.
                            p_Connection.Close();
                            System.IO.File.Copy(DatabaseFile, BackupFile, true);
                            bolBackup = true;
                            System.IO.File.Delete(OPConfiguration.pr_DatabaseDirectory + p_DatabaseName + ".sdf");
                            // m_CopyDatabase copies only when the target is missing, which the
                            // delete above ensures; false means the source file in
                            // pr_ElvaNexDirectory is absent.
                            bool bolRetry = m_CopyDatabase(p_DatabaseName + ".sdf");
                            if (bolRetry == false)
                            {
                                throw new Exception("Could not Copy Database " + p_DatabaseName + " for Update!");
                            }
                            System.IO.File.Delete(BackupFile);
                        }
                        catch (Exception ex)
                        {
                            // Restores the old file and reopens the connection before rethrowing.
                            // The outer catch then shows the error a second time, and the old
                            // version is returned.
                            if (bolBackup && System.IO.File.Exists(BackupFile))
                            {
                                System.IO.File.Copy(BackupFile, DatabaseFile, true);
                                System.IO.File.Delete(BackupFile);
                            }
                            if (p_Connection.State != ConnectionState.Open)
                            {
                                p_Connection.Open();
                            }
                            MessageBox.Show(ex.Message, "Error");
                            throw ex;
                        }
                        // This path writes no version into the database.
                        p_Connection.Open();
                    }
                    else
                    {
                        // The template database of the same name in pr_ElvaNexDirectory is passed
                        // unopened to DatabaseSetup.m_Adjust together with the open connection.
                        // The new version is stored only after m_Adjust returns without an
                        // exception.
                        SqlCeConnection ConnTempDatabase = new SqlCeConnection("Data Source=\"" + OPConfiguration.pr_ElvaNexDirectory + "\\" + p_DatabaseName + ".sdf\"");

                        DatabaseSetup.m_Adjust(p_Connection, ConnTempDatabase, null);
                        m_SetVersionOfADataBase(p_NewVersion, p_Connection);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only shown, so startup continues with the database as it is.
                    MessageBox.Show(ex.Message, "Database-Update");
                }
            }
            return OldVersion;

        }



        private static Version m_GetVersionOfADatabase(SqlCeConnection p_Connection)
        {
            TableInfo strTableInfo = new TableInfo();
            try
            {
                strTableInfo = (TableInfo)OP_Data.SelectSingle<TableInfo>("InfoKey = Version", p_Connection);
            }
            catch
            {
            }
            if (strTableInfo.ID == 0)
            {
                strTableInfo.InfoKey = "Version";
                strTableInfo.Info = "1.0.0.0";
                OP_Data.Insert("TableInfo", strTableInfo, p_Connection);
            }
            Version OldVersion = new Version(strTableInfo.Info);
            return OldVersion;
        }

        private static void m_SetVersionOfADataBase(Version p_NewVersion, SqlCeConnection p_Connection)
        {
            // Re-reads the Version entry so that an existing row is updated by its ID; when the ID
            // is 0, a new row is inserted instead.
            TableInfo strTableInfo = new TableInfo();
            try
            {
                strTableInfo = (TableInfo)OP_Data.SelectSingle<TableInfo>("InfoKey = Version", p_Connection);
            }
            catch
            {
            }

            strTableInfo.Info = p_NewVersion.ToString();

            if (strTableInfo.ID == 0)
            {
                strTableInfo.InfoKey = "Version";
                OP_Data.Insert("TableInfo", strTableInfo, p_Connection);
            }
            else
            {
                OP_Data.Update("TableInfo", strTableInfo, p_Connection);
            }

        }

        private static bool m_DatabaseUpdate()
        {
            // Creates the database and working folders and copies each database file missing
            // there. It returns true if at least one file was copied, which tells m_OpenDatabases
            // to try opening again. |= does not short-circuit, so all three copies are attempted.
            Boolean bolFolderExists;
            // File.Exists is false for a folder, so CreateDirectory runs on each call; it does
            // nothing when the folder already exists.
            bolFolderExists = System.IO.File.Exists(OPConfiguration.pr_DatabaseDirectory);
            if (bolFolderExists == false)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(OPConfiguration.pr_DatabaseDirectory);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            bolFolderExists = System.IO.File.Exists(OPConfiguration.pr_WorkingDirectory);
            if (bolFolderExists == false)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(OPConfiguration.pr_WorkingDirectory);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                try
                {
                    // File.Copy without overwrite throws when the target already exists, and any
                    // error here is ignored.
                    System.IO.File.Copy(OPConfiguration.pr_ElvaNexDirectory + "BarLayoutLeftBottom.xml", OPConfiguration.pr_WorkingDirectory + "BarLayout22.xml");

                }
                catch
                {
                }
            }

            bool bolRetrun = false;
            bolRetrun |= m_CopyDatabase("OP_System.sdf");
            bolRetrun |= m_CopyDatabase("OP_Text.sdf");
            bolRetrun |= m_CopyDatabase("OP_User.sdf");
            return bolRetrun;
        }

        private static bool m_CopyDatabase(string p_DatabaseName)
        {
            // Copies one database file from pr_ElvaNexDirectory into the database directory only
            // when it is missing there and present in the source. Returns true after a copy and
            // false when nothing was to be copied; a failed copy is shown and rethrown. Paths are
            // built by plain concatenation, so both directory values must end with a separator.
            string DatabaseSource = OPConfiguration.pr_ElvaNexDirectory;
            Boolean bolCopy;
            if (System.IO.File.Exists(OPConfiguration.pr_DatabaseDirectory + p_DatabaseName) == false && System.IO.File.Exists(DatabaseSource + p_DatabaseName) == true)
            {
                try
                {
                    System.IO.File.Copy(DatabaseSource + p_DatabaseName, OPConfiguration.pr_DatabaseDirectory + p_DatabaseName);
                    bolCopy = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw ex;
                }
            }
            else
            {
                return false;
            }
            return bolCopy;
        }

        #endregion


        /// <summary>
        /// CopyNew replaces the whole file with the one from pr_ElvaNexDirectory; UpdateOld keeps
        /// the file and adjusts it through DatabaseSetup.
        /// </summary>
        public enum enumDatabaseUpdate
        {
            CopyNew,
            UpdateOld
        }

        #region smallFunctions

        private void timerTTDisplayDelay_Tick(object sender, EventArgs e)
        {
            // Works as a one-shot timer: it stops itself first, then shows the provider remembered
            // by Node_MouseEnter about a second after the mouse entered.
            timerTTDisplayDelay.Stop();
            if (AktTooltip != null)
            {
                AktTooltip.Show();
            }

        }

        #endregion

    }
}
