/*
 * Runs one-off data changes for an upgrade, chosen by the version being upgraded from; each task
 * runs when the old version is below the version it belongs to. A static flag turns every later
 * call in the same process into a no-op.
 */
using System;

namespace ValsaRix
{
    public class SetupTasks
    {
        static bool g_TasksDone = false;

        public static void m_DatabaseTasks(Version p_OldVersion)
        {
            if (g_TasksDone) { return; }
            if (p_OldVersion < new Version("1.1.0.0")) { m_InsertFolder0(); }
            if (p_OldVersion < new Version("1.2.1.0")) { m_InsertNoteField(); }   
             g_TasksDone = true;
        }

        private static void m_InsertFolder0()
        {
            // A null FolderName is taken to mean no folder with ID 0 exists. The insert assigns
            // its own ID, so the UPDATE that follows moves the new row to ID 0.
            Folder p_Folder = (Folder)OP_Data.SelectSingle<Folder>(0, OP_Data.ConnOP_User);
            if (p_Folder.FolderName == null)
            {
                p_Folder.FolderName = "Dummy";
                p_Folder.Active = false;
                int l_Id = OP_Data.Insert("Folder", p_Folder, OP_Data.ConnOP_User);
                string p_Command = "UPDATE Folder SET ID = 0 where ID = '" + Convert.ToString(l_Id) + "'";
                OP_Data.SystemCommand(p_Command, OP_Data.ConnOP_User);
            }
        }
        private static void m_InsertNoteField()
        {
            IssueType p_IssueType = (IssueType)OP_Data.SelectSingle<IssueType>(22, OP_Data.ConnOP_System);
            // An ID above zero means the record was found; otherwise nothing is updated.
            if (p_IssueType.ID > 0)
            {
                p_IssueType.NoteField = true;
                OP_Data.Update("IssueType", p_IssueType, OP_Data.ConnOP_System);
            }
        }
    }
}
