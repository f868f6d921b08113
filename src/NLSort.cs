/*
 * Orders nick-list items by the User stored in each item's Tag: lower Order first, then nickname
 * compared case-insensitively. For example, Order 4 "zed" sorts before Order 6 "amy".
 */
using System;
using System.Collections;
using BZN = DragonChat;

namespace DragonChat {
    public class NLSort : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            BZN.User user = (BZN.User)(((System.Windows.Forms.ListViewItem)x).Tag);
            BZN.User user2 = (BZN.User)(((System.Windows.Forms.ListViewItem)y).Tag);

            if (user.Order > user2.Order)
            {
                return 1;
            }
            else if (user.Order < user2.Order)
            {
                return -1;
            }
            else
            {
                return String.Compare(user.Nickname, user2.Nickname, true);
            }

        }

        #endregion
    }
}
