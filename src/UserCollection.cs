/*
 * Keeps User objects in the order they are added and finds one by exact, case-sensitive nickname,
 * returning the first match or null.
 */
using System.Collections;

namespace DragonChat {
    public partial class UserCollection
    {
        ArrayList _Users;

        #region Public Methods

        public UserCollection()
        {
            _Users = new ArrayList();
        }

        public User this[int index]
        {
            get
            {
                return ((User)_Users[index]);
            }
        }

        public User GetbyNick(string value)
        {
            foreach (User user in _Users)
            {
                if (user.Nickname == value)
                {
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the references into a new array, so callers can loop over it while the collection
        /// changes.
        /// </summary>
        public User[] GetUsers()
        {
            int i = 0;

            User[] users = new User[_Users.Count];
            foreach (User user in _Users)
            {
                users[i++] = user;
            }

            return users;
        }

        public void Clear()
        {
            _Users.Clear();
        }

        /// <summary>
        /// Removes by reference; a user who is not present is ignored.
        /// </summary>
        public void Remove(User user)
        {
            _Users.Remove(user);
        }

        public int Count
        {
            get
            {
                return _Users.Count;
            }
        }
        #endregion
    }
}
