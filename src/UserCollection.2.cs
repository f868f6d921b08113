/*
 * Keeps a channel's users in a CollectionBase list and finds them by nickname or by ToString text
 * using linear scans. It can set the Moderated flag on all of them and returns the users ordered
 * by their ToString text.
 */
using System.Collections;

namespace DragonChat
{
    /// <summary>
    /// Collection of all users of a channel
    /// </summary>
    public class UserCollection : CollectionBase
    {
        /// <summary>
        /// Add user to a channel
        /// </summary>
        /// <param name="user"></param>
        public void Add(User user)
        {
            this.List.Add(user);
        }

        /// <summary>
        /// Add user to a channel : this overload can be used when importing users.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="moderated"></param>
        public void Add(User user , bool moderated)
        {
            // Overwrites any Moderated value the user already had before storing it.
            user.Moderated = moderated;
            this.List.Add(user);
        }

        /// <summary>
        /// Remove a user from a channel
        /// </summary>
        /// <param name="user"></param>
        public void Remove(User user)
        {
            List.Remove(user);
        }

        public void SetModerated(bool moderated)
        {
            foreach (User u in List)
            {
                u.Moderated = moderated;
            }
        }

        public User GetbyNick(string nickname)
        {
            foreach (User u in List)
            {
                // Exact, case-sensitive comparison; null is returned when no user matches.
                if (u.Nickname == nickname)
                {
                    return u;
                }
            }

            return null;
        }

        public User GetbyUTF8(string utf8)
        {
            foreach (User u in List)
            {
                if (u.ToString() == utf8)
                {
                    return u;
                }
            }

            return null;
        }

        public User[] GetUsers()
        {
            // An empty channel gives null, not an empty array.
            if (this.List.Count == 0) return null;

            string[] usernames = new string[this.List.Count];

            User[] sortedUsers = new User[this.List.Count];

            int i = 0;

            foreach (User u in this.List)
            {
                usernames[i] = u.ToString();
                i++;
            }

            // Sorts the ToString texts with the default culture-aware comparison. Each text is
            // then mapped back through GetbyUTF8, which scans the list and returns the first user
            // with that text, so there is one full scan per user.
            System.Array.Sort(usernames);

            //sorted usernames
            for (i = 0; i < usernames.Length; i++)
            {
                sortedUsers[i] = GetbyUTF8(usernames[i]);
            }

            return sortedUsers;
        }
    }
}
