/*
 * Pairs an Office command bar button with an integer identifier, both public fields that callers
 * assign after the empty constructor runs.
 */
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace ValsaRix
{
    public class LastLinkedIssue
    {
        public CommandBarButton g_CommandBarButton = null;
        public int g_IssueID = 0;

        public LastLinkedIssue()
        {
        }
    }
}
