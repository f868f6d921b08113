/*
 * Adds a channel's users to the collection's list and finds them by ToString text using a linear
 * scan. It can set the Moderated flag on all of them.
 */
namespace DragonChat
{
    /// <summary>
    /// Collection of all users of a channel
    /// </summary>
    public partial class UserCollection
    {
        /// <summary>
        /// Add user to a channel
        /// </summary>
        /// <param name="user"></param>
        public void Add(User user)
        {
            _Users.Add(user);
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
            _Users.Add(user);
        }

        public void SetModerated(bool moderated)
        {
            foreach (User u in _Users)
            {
                u.Moderated = moderated;
            }
        }

        public User GetbyUTF8(string utf8)
        {
            foreach (User u in _Users)
            {
                if (u.ToString() == utf8)
                {
                    return u;
                }
            }

            return null;
        }
    }
}
