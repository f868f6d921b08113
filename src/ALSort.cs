/*
 * Orders Windows Forms list view items by the AccessEntry in each item's Tag: first by level rank,
 * OWNER first, then by setter nickname ignoring case. An item whose Tag is not an AccessEntry
 * makes the cast throw.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DragonChat
{
    public class ALSort : IComparer
    {
        private CaseInsensitiveComparer ObjectCompare;

        public ALSort()
        {
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(Object x, Object y)
        {
            int result = 0;

            AccessEntry first = (AccessEntry)((ListViewItem)x).Tag;
            AccessEntry second = (AccessEntry)((ListViewItem)y).Tag;

            result = ObjectCompare.Compare(first.Order, second.Order);

            if (result == 0)    //zelfde access level, alphabetisch sorten
            {
                return ObjectCompare.Compare(first.SetbyNick, second.SetbyNick);
            }

            return result;
        }
    }
}
