/*
 * Orders IssueLink objects for a tree: links first group by LinkType, then within a type compare
 * by the field and direction that two dictionaries assign to that type. The field is looked up by
 * reflection on each call, equal values short-circuit to 0, and the other cases map to 1 or -1
 * before the direction flag may flip them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace ValsaRix
{
    public class LinkListComparerTree : IComparer
    {
        /// <summary>
        /// The caller's dictionaries are kept by reference, so later changes affect sorting; both
        /// need an entry for every LinkType compared, or the lookups throw KeyNotFoundException.
        /// </summary>
        public LinkListComparerTree(Dictionary<int, string> plst_SortField, Dictionary<int, bool> plst_SortOrder)
        {
            glst_SortField = plst_SortField;
            glst_SortOrder = plst_SortOrder;
            g_RecordType = typeof(IssueLink);
        }

        public int Compare(object x, object y) // IComparer Member      
        {
            //Get Fields with Reflection

            int intResult = 0;

            // With a null x, y is compared against itself, which yields 0 unless its field value
            // is null.
            if (x == null) x = y; // Just to avoid Warnings

            IssueLink linkLeft = (IssueLink)x;
            IssueLink linkRight = (IssueLink)y;

            // First Test LinkTypes:
            if (linkLeft.LinkType != linkRight.LinkType)
            {
                // The smaller LinkType returns 1, so larger types come first; this return skips
                // the direction flag.
                if (linkLeft.LinkType < linkRight.LinkType)
                    return 1;
                else
                    return -1;
            }

            // ok, now we're comparing the info fields
            string Sortfield = glst_SortField[linkLeft.LinkType];
            bool SortOrder = glst_SortOrder[linkLeft.LinkType];

            FieldInfo pi = g_RecordType.GetField(Sortfield);

            object oLeft = pi.GetValue(linkLeft);
            if (oLeft == null)
                return 1;
            object oRight = pi.GetValue(linkRight);
            if (oRight == null)
                return -1;
            if (oLeft.Equals(oRight))
                return 0;

            // cast only if possible, so we save cpu time
            switch (pi.FieldType.Name)
            {
                case "Boolean":
                    // Values are already known unequal here, so a true left value gives 1 and a
                    // false one gives -1.
                    if ((bool)pi.GetValue(linkLeft))
                        intResult = 1;
                    else
                        if ((bool)pi.GetValue(linkLeft) == (bool)pi.GetValue(linkRight))
                            intResult = 1;
                        else
                            intResult = -1;
                    break;
                default:
                    intResult = ((string)pi.GetValue(linkLeft)).CompareTo(pi.GetValue(linkRight));
                    break;
                case "Int32":
                case "Int64":
                    // Equality was ruled out above, so a smaller left number gives 1, e.g. 2 vs 5
                    // gives 1, and anything else gives -1.
                    if (Convert.ToInt64(oLeft) < Convert.ToInt64(oRight)) 
                        intResult = 1;
                    else
                        intResult = -1; 
                    break;
                case "DateTime":
                    DateTime dtLeft = (DateTime)pi.GetValue(linkLeft);
                    intResult = dtLeft.CompareTo(pi.GetValue(linkRight));
                    break;
            }

            if ((SortOrder == true))
            {
                // Every result other than 1 becomes 1 here, including 0 from the string or date
                // cases.
                if (intResult == 1)
                {
                    intResult = -1;
                }
                else
                {
                    intResult = 1;
                }
            }

            return intResult;
            
        }//Compare

        // local vars
        Type g_RecordType;
        Dictionary<int, string> glst_SortField = new Dictionary<int, string>();
        Dictionary<int, bool> glst_SortOrder = new Dictionary<int, bool>();
    }
}
