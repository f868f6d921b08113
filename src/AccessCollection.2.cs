/*
 * Keeps a channel's access entries in a CollectionBase list and copies them out as an array;
 * GetList returns null rather than an empty array when there are none.
 */
using System.Collections;

namespace DragonChat
{
    public class AccessCollection : CollectionBase
    {
        public void Add(AccessEntry user)
        {
            this.List.Add(user);
        }

        public void Remove(AccessEntry user)
        {
            List.Remove(user);
        }

        public bool RemoveEntry(string entry , string level)
        {
            foreach (AccessEntry ac in List)
            {
                if (entry == ac.Entry && level == ac.Level)
                {
                    // Only the first entry with both exact matches is removed, and returning at
                    // once avoids continuing the loop over the changed list.
                    List.Remove(ac);
                    return true;
                }
            }

            return false;
        }

        public AccessEntry[] GetList()
        {
            if (this.List.Count == 0) return null;

            AccessEntry[] us = new AccessEntry[this.List.Count];

            int i = 0;

            foreach (AccessEntry u in this.List)
            {
                us[i] = u;
                i++;
            }

            return us;
        }
    }
}
