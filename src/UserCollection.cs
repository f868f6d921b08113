using System.Collections;

namespace DragonChat {
    public class UserCollection
    {
        ArrayList _Users;

        #region Public Methods

        public UserCollection()
        {
            _Users = new ArrayList();
        }

        public void Add(User user, bool moderated)
        {
            if (moderated && !CanSpeak(user))
            {
                user.ImageIndex = 12;
            }
            _Users.Add(user);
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

        #region Private Methods

        private bool CanSpeak(User user)
        {
            if (user.Owner)
            {
                return true;
            }
            if (user.Superowner)
            {
                return true;
            }
            if (user.Host)
            {
                return true;
            }
            if (user.HelpOp)
            {
                return true;
            }
            if (user.Voice)
            {
                return true;
            }
            return false;
        }

        public void SetModerated(bool moderated)
        {
            for (int i = 0; i < _Users.Count; i++)
            {
                if (moderated)
                {
                    if (!CanSpeak(this[i]))
                    {
                        this[i].ImageIndex = 12;
                    }
                }
                else
                {
                    if (this[i].ImageIndex == 12)
                    {
                        this[i].ImageIndex = User.GetProfile(this[i].IgnorePDATA);
                    }
                }
            }
        }

        #endregion
    }
}
