/*
 * Sorts ListView rows by one public field of the IssueLink stored in each row's Tag, read through
 * reflection. The constructor resolves the field once, and Compare reads it from both links,
 * compares by the field's type name, then applies the descending flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;


namespace ValsaRix
{
    public class LinkListComparerListView : IComparer
    {
        /// <summary>
        /// p_FieldName must name a public instance field of IssueLink; otherwise GetField yields
        /// null and every later Compare fails on g_FieldInfo.
        /// </summary>
        public LinkListComparerListView(string p_FieldName, bool p_Descending, int p_ColumnNo)
        {
            Type l_RecordType;
            l_RecordType = typeof(IssueLink);

            g_FieldInfo = l_RecordType.GetField(p_FieldName);
            g_Descending = p_Descending;

            g_ColumnNo = p_ColumnNo;
        }

        public int Compare(object p_x, object p_y) // IComparer Member      
        {
            //Get Fields with Reflection

            int intResult = 1;

            // Both items must carry an IssueLink in Tag; the same variable is reused for the
            // right-hand item.
            ListViewItem lviX = (ListViewItem)p_x;

            IssueLink linkLeft = (IssueLink)lviX.Tag;
            lviX = (ListViewItem)p_y;
            IssueLink linkRight = (IssueLink)lviX.Tag;

            object oLeft = g_FieldInfo.GetValue(linkLeft);
            // A null value returns before the descending flip, so nulls sort after non-null values
            // in both directions; when both are null the result is still 1.
            if (oLeft == null)
                return 1;
            object oRight = g_FieldInfo.GetValue(linkRight);
            if (oRight == null)
                return -1;

            // cast only if possible, so we save cpu time
            switch (g_FieldInfo.FieldType.Name)
            {
                // Equal values give 0; otherwise a true left value gives 1.
                case "Boolean":
                    if ((bool)oLeft == (bool)oRight)
                        intResult = 0;
                    else
                        if ((bool)oLeft)
                        intResult = 1;
                    else
                        intResult = -1;
                    break;
                default:
                    // Any field type not named in the cases must hold a string, or this cast
                    // throws.
                    intResult = ((string)oLeft).CompareTo(oRight);
                    break;
                case "Int32":
                case "Int64":
                    // A smaller left value gives 1, so without the descending flag larger numbers
                    // come first, e.g. 3 vs 7 gives 1.
                    if (Convert.ToInt64(oLeft) < Convert.ToInt64(oRight))
                        intResult = 1;
                    else if (Convert.ToInt64(oLeft) == Convert.ToInt64(oRight))
                        intResult = 0;
                    else
                        intResult = -1;
                    break;
                case "DateTime":
                    // schmutzig:
                    // minimal datetimes b枚rken alles
                    DateTime dtLeft = (DateTime)oLeft;
                    // Dates in year 4501 become DateTime.MinValue, so they sort together with the
                    // earliest dates.
                    if (dtLeft.Year == 4501)
                        dtLeft = DateTime.MinValue;
                    DateTime dtRight = (DateTime)oRight;
                    if (dtRight.Year == 4501)
                        dtRight = DateTime.MinValue;

                    intResult = dtLeft.CompareTo(dtRight);
                    break;
            }

            // This maps 1 to -1 and every other nonzero result to 1; 0 stays 0.
            if ((g_Descending == true))
            {
                if (intResult == 1)
                {
                    intResult = -1;
                }
                else if (intResult != 0)
                {
                    intResult = 1;
                }
            }

            return intResult;

        }//Compare

        // local vars
        bool g_Descending;
        FieldInfo g_FieldInfo;
        int g_ColumnNo;

    }
}
