/*
 * Keeps access entries in an untyped list, in the order they are added, and finds or removes them
 * by an exact match on both address and level. Duplicates are allowed, and lookup and removal act
 * on the first match.
 */
using System.Collections;

namespace DragonChat {
    public partial class AccessCollection
    {
        /// <summary>
        /// The list holds only AccessEntry objects; the indexer and the loops cast without
        /// checking.
        /// </summary>
        ArrayList _List;

        #region Public Methods

        public AccessCollection()
        {
            _List = new ArrayList();
        }

        public void Add(AccessEntry value)
        {
            _List.Add(value);
        }

        public AccessEntry this[int index]
        {
            get
            {
                return ((AccessEntry)_List[index]);
            }
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. When nothing matches, the result is null.
        /// </summary>
        public AccessEntry GetEntry(string address, string level)
        {
            foreach (AccessEntry entry in _List)
            {
                if (entry.Address == address && entry.Level == level)
                {
                    return entry;
                }
            }

            return null;
        }

        public bool RemoveEntry(string address, string level)
        {
            foreach (AccessEntry entry in _List)
            {
                if (entry.Address == address && entry.Level == level)
                {
                    // Removing inside the foreach works only because the method returns at once,
                    // before the enumerator moves again.
                    _List.Remove(entry);
                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
            _List.Clear();
        }

        public int Count
        {
            get
            {
                return _List.Count;
            }
        }

        #endregion
    }
}
