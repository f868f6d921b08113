/*
 * Removes a channel's access entries from the collection's list and copies them out as an array;
 * GetList returns null rather than an empty array when there are none.
 */
namespace DragonChat
{
    public partial class AccessCollection
    {
        public void Remove(AccessEntry user)
        {
            _List.Remove(user);
        }

        public AccessEntry[] GetList()
        {
            if (_List.Count == 0) return null;

            AccessEntry[] us = new AccessEntry[_List.Count];

            int i = 0;

            foreach (AccessEntry u in _List)
            {
                us[i] = u;
                i++;
            }

            return us;
        }
    }
}
