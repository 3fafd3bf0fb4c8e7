/*
 * Builds outbound messages from named groups of serialized structs, tables and plain fields,
 * flattens them into one string and sends it through a pipe. OPMessage holds the name, the three
 * key-to-text dictionaries and a sending-window value. OPOutMessage fills the dictionaries through
 * its m_Add methods, serializes them with m_Serialize, and passes the result to OPStaticPipeServer
 * or OPStaticPipeClient.
 */
using System;
using System.Collections.Generic;

namespace ValsaRix
{
    public abstract class OPMessage
    {
        #region public Property
        public string g_Name;
        public string Name
        {
            get { return g_Name; }
            set { g_Name = value; }
        }
        #endregion
        #region protected members
        /// <summary>
        /// Each dictionary maps a name to text that is already serialized; m_Serialize writes the
        /// three groups with the prefixes str, lst and fld.
        /// </summary>
        protected Dictionary<string, string> g_SerializedTables = new Dictionary<string, string>();
        protected Dictionary<string, string> g_SerializedStructs = new Dictionary<string, string>();
        protected Dictionary<string, string> g_SerializedFields = new Dictionary<string, string>();
        #endregion
        #region provate members
        private object g_SendingWindow;
        public object pr_SendingWindow
        {
            get
            {
                // An unset sending window reads as a boxed 0, so this getter never returns null.
                if (g_SendingWindow == null)
                {
                    return 0;
                }
                else
                {
                    return g_SendingWindow;
                }
            }
            set
            {
                g_SendingWindow = value;
            }
        }
        #endregion
    }

    public class OPOutMessage : OPMessage
    {
        #region public Members
        #region public Methods
        /// <summary>
        /// Unlike structs and fields, a table added under an existing name is appended to the
        /// earlier text rather than replacing it, so that entry holds both serialized dictionaries
        /// back to back.
        /// </summary>
        public void m_AddTable<T>(string p_TableName, Dictionary<int, T> plst_Table)
        {

            string l_SerializedTable = ValsaRix.DictionaryToXML(plst_Table);
            if (g_SerializedTables.ContainsKey(p_TableName))
            {
                g_SerializedTables[p_TableName] += l_SerializedTable;
            }
            else
            {
                g_SerializedTables.Add(p_TableName, l_SerializedTable);
            }
        }
        public void m_AddStruct<T>(string p_StructureName, T plst_Stucture)
        {
            string l_SerializedStruct = ValsaRix.StructToXML(plst_Stucture);
            if (g_SerializedStructs.ContainsKey(p_StructureName))
            {
                g_SerializedStructs[p_StructureName] = l_SerializedStruct;
            }
            else
            {
                g_SerializedStructs.Add(p_StructureName, l_SerializedStruct);
            }
        }

        public void m_AddField(string p_FieldName, string p_Field)
        {            
            if (g_SerializedFields.ContainsKey(p_FieldName))
            {
                g_SerializedFields[p_FieldName] = p_Field;
            }
            else
            {
                g_SerializedFields.Add(p_FieldName, p_Field);
            }
        }

        /// <summary>
        /// Seriializes the current message into a string.
        /// </summary>
        /// <returns>Returns a serialized string</returns>
        public string m_Serialize()
        {
            // The layout is Name followed by ";", then the SendingWindow field, all structs, all
            // tables and all fields. Each entry is written as prefix, key, ";" and value, ended
            // with char 11, and the whole message ends with char 12. Example: name Open with field
            // Id = 5 and no sending window gives Open;fld%SendingWindow;0, char 11, fldId;5, char
            // 11, char 12.
            string l_Output = g_Name + ";";
            // Because the getter substitutes 0, this check always passes and the SendingWindow
            // entry is always written.
            if (pr_SendingWindow != null)
            {
                l_Output = l_Output + "fld%SendingWindow;" + Convert.ToString(pr_SendingWindow)+ (char)11; 
            }
            foreach (var l_Struct in g_SerializedStructs)
            {
                l_Output = l_Output + "str" + l_Struct.Key + ";" + l_Struct.Value + (char)11;
            }
            foreach (var l_Table in g_SerializedTables)
            {
                l_Output = l_Output + "lst" + l_Table.Key + ";" + l_Table.Value + (char)11;
            }
            foreach (var l_Field in g_SerializedFields)
            {
                l_Output = l_Output + "fld" + l_Field.Key + ";" + l_Field.Value + (char)11;
            }
            return l_Output + (char)12;
        }
        
        #endregion
        public void m_SendToOffice()
        {
            // Sends through OPStaticPipeServer, which passes the string to every connected server
            // pipe.
            OPStaticPipeServer.m_SendMessage(this.m_Serialize());
        }
        public void m_SendToElvaNex()
        {
            // Passes true as the connection-check flag; the overload below lets the caller choose
            // the flag.
            OPStaticPipeClient.m_SendMessage(this.m_Serialize(),true);
        }
        public void m_SendToElvaNex(bool p_ConnectionCheck)
        {
            OPStaticPipeClient.m_SendMessage(this.m_Serialize(), p_ConnectionCheck);
        }
        #region public Constructors
        public OPOutMessage(string p_Name)
        {
            g_Name = p_Name;
        }
        public OPOutMessage()
        {
            g_Name = "";
        }
        #endregion
        #endregion
    }
}
