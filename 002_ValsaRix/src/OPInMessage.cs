/*
 * Parses a serialized message received over the IPC channel into a name plus three keyed
 * collections of raw package strings: tables, structs and fields. The constructor splits the text
 * into packages, sorts each by the three-letter prefix of its head and stores the payload under
 * the rest of the head. The getters look those payloads up by key and pass tables and structs
 * through ValsaRix conversion helpers.
 */
using System;

namespace ValsaRix
{
    /// <summary>
    /// used to construct messages, which we receive via the IPC channel.
    /// </summary>
    public class OPInMessage : OPMessage
    {
        static String g_LastMessage;
        public OPInMessage(String p_SerializedMessage)
        {
            // The message name comes before the first semicolon; without one, the constructor
            // returns with no name set and no packages stored.
            Int32 l_ItemIndex = p_SerializedMessage.IndexOf(";");
            //no item found, exiting
            if (l_ItemIndex < 0)
            {
                return;
            }
            g_Name = p_SerializedMessage.Substring(0, l_ItemIndex);
            // Static, so it holds the name from whichever instance was constructed most recently.
            g_LastMessage = g_Name;
            p_SerializedMessage = p_SerializedMessage.Substring(l_ItemIndex + 1);
            while ((p_SerializedMessage != "") && (p_SerializedMessage != "\f"))
            {
                Int32 l_Trenner = p_SerializedMessage.IndexOf("\u000B");
                if (l_Trenner < 0)
                {
                    throw (new Exception("Package separator is missing"));
                }
                String l_MessagePackage = p_SerializedMessage.Substring(0, l_Trenner);
                p_SerializedMessage = p_SerializedMessage.Substring(l_Trenner + 1);
                l_Trenner = l_MessagePackage.IndexOf(";");
                // Requiring an index of at least 1 also rejects a package whose head is empty.
                if (l_Trenner < 1)
                {
                    throw (new Exception("Package Header or separator is missing"));
                }
                String PackageHead = l_MessagePackage.Substring(0, l_Trenner);
                l_MessagePackage = l_MessagePackage.Substring(l_Trenner + 1);
                switch (PackageHead.Substring(0, 3))
                {
                    case "lst":
                        g_SerializedTables.Add(PackageHead.Substring(3), l_MessagePackage);
                        break;
                    case "str":
                        g_SerializedStructs.Add(PackageHead.Substring(3), l_MessagePackage);
                        break;
                    case "fld":
                        // A "%SendingWindow" field is copied to pr_SendingWindow and also kept
                        // among the fields.
                        if ((PackageHead.Substring(3, 1) == "%") && (PackageHead.Substring(4) == "SendingWindow"))
                        {
                            pr_SendingWindow = l_MessagePackage;
                        }
                        if (g_SerializedFields.ContainsKey(PackageHead.Substring(3)))
                        {
                            throw (new Exception("double Key in serialized item"));
                        }
                        g_SerializedFields.Add(PackageHead.Substring(3), l_MessagePackage);
                        break;
                    default:
                        throw (new Exception("Unhandled package type " + PackageHead.Substring(0, 3)));
                }
            }
        }

        public Object m_GetStruct<T>(String p_StructName)
        {
            // Returns null when no struct of that name was received; m_GetTable does the same for
            // tables.
            Object mRC = null;
            if (g_SerializedStructs.ContainsKey(p_StructName))
            {
                mRC = ValsaRix.XMLToStruct<T>(g_SerializedStructs[p_StructName]);
            }
            return mRC;
        }
        public Object m_GetTable<T>(String p_TableName)
        {
            Object mRC = null;
            if (g_SerializedTables.ContainsKey(p_TableName))
            {
                mRC = ValsaRix.XMLToDictionary<T>(g_SerializedTables[p_TableName]);
            }
            return mRC;
        }

        public String m_GetField(String p_FieldName)
        {
            // A missing field gives an empty string, not null.
            String mRC = "";
            if (g_SerializedFields.ContainsKey(p_FieldName))
            {
                mRC = g_SerializedFields[p_FieldName];
            }
            return mRC;
        }
    }
}
