// Stand-in for Microsoft Word's interop assembly (namespace Microsoft.Office.Interop.Word). Word is a host program
// that is not rebuilt here: a plain document list with the members ValsaRix calls. SaveAs writes the document's
// text to its file; Save writes it again and refuses a document that has no file yet.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Documents Documents { get; } = new Documents();
    }

    public class Documents : List<Document>
    {
        private int g_Count;

        public Document Add()
        {
            Document l_Document = new Document("Document" + (++g_Count));
            Add(l_Document);
            return l_Document;
        }
    }

    public class Range
    {
        public string Text { get; set; } = "";
    }

    public class Document
    {
        internal Document(string p_Name) { Name = p_Name; }

        public string Name { get; private set; }
        // The folder of the document's file; empty while it has none.
        public string Path { get; private set; } = "";
        public string FullName { get { return Path == "" ? Name : System.IO.Path.Combine(Path, Name); } }
        public Range Content { get; } = new Range();
        public object BuiltInDocumentProperties { get; } = new DocumentProperties(new DocumentProperty("Author", Environment.UserName));

        public void Save()
        {
            if (Path == "")
            {
                throw new InvalidOperationException("Word: " + Name + " has no file yet; use SaveAs.");
            }
            File.WriteAllText(FullName, Content.Text);
        }

        public void SaveAs(object FileName, object FileFormat = null)
        {
            string l_File = System.IO.Path.GetFullPath((string)FileName);
            Path = System.IO.Path.GetDirectoryName(l_File);
            Name = System.IO.Path.GetFileName(l_File);
            Save();
        }
    }
}
