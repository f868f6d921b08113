using System;
using System.Text;

namespace DragonChat
{
    public partial class User
    {
        private bool _staff = false;
        private bool _guest = false;
        private bool _super = false;
        private bool _owner = false;
        private bool _host = false;
        private bool _helpop = false;
        private bool _ignore = false;
        private bool _away = false;
        private bool _voice = false;
        private bool _moderated = false;

        private string _nickname = "";
        private string _utf8 = "";
        private string _address = "";

        private ProfileType _profile = ProfileType.NoProfile;

        /// <summary>
        /// Add a user to our list
        /// </summary>
        /// <param name="nick">User's nickname (if guest, name is stored in profile</param>
        /// <param name="pdata">Pdata</param>
        public User(string nick, string pdata)
        {
            Nickname = nick;
            if (!_guest)
                SetProfile(pdata);
        }

        /// <summary>
        /// Add a user to our list
        /// </summary>
        /// <param name="nick">User's nickname (if guest, name is stored in profile</param>
        /// <param name="addr">User's IP address or subscriber ID</param>
        /// <param name="pdata">Pdata</param>
        public User(string nick, string addr, string pdata)
        {
            Nickname = nick;
            Address = addr;
            if (!_guest)
                SetProfile(pdata);
        }

        /// <summary>
        /// What order should this user appear (1 is first)
        /// </summary>
        public int Order
        {
            get
            {
                if (_staff)
                    return 1;

                if (_super)
                {
                    if (!_guest)
                        return 2;
                    else
                        return 3;
                }

                if (_owner)
                {
                    if (!_guest)
                        return 4;
                    else
                        return 5;
                }

                if (_host)
                {
                    if (!_guest)
                        return 6;
                    else
                        return 7;
                }

                if (_helpop)
                {
                    if (!_guest)
                        return 8;
                    else
                        return 9;
                }

                if (_moderated && _voice)
                {
                    if (!_guest)
                        return 10;
                    else
                        return 11;
                }

                if (!_guest)
                    return 12;

                return 13;
            }
        }
	
        /// <summary>
        /// Sets the user's profile information based on pdata
        /// </summary>
        /// <param name="pdata"></param>
        private void SetProfile(string pdata)
        {
            if (pdata.Substring(0, 1) == "A")
                _away = true;

            if (pdata.Substring(3, 1) == "V")
                _voice = true;

            switch (pdata.Substring(1, 2))
            {
                case "MN":
                    _profile = ProfileType.MaleNoPic;
                    break;
                case "MP":
                    _profile = ProfileType.MaleWithPic;
                    break;
                case "FN":
                    _profile = ProfileType.FemaleNoPic;
                    break;
                case "FP":
                    _profile = ProfileType.FemaleWithPic;
                    break;
                case "UN":
                    _profile = ProfileType.UnknownNoPic;
                    break;
                case "UP":
                    _profile = ProfileType.UnknownWithPic;
                    break;
                default:
                    _profile = ProfileType.NoProfile;
                    break;
            }
        }

        /// <summary>
        /// Gets/sets the user's nickname, along with its UTF8 encoding
        /// </summary>
        public string Nickname
        {
            get
            {
                return _nickname;
            }
            set
            {
                _utf8 = ToUTF8(value);
                _nickname = value;
                foreach (char u in value.ToCharArray())
                {
                    bool plus = false;
                    switch (u)
                    {
                        case '\'':
                            _super = true;
                            _nickname = _nickname.Substring(1);
                            break;

                        case '.':
                            _owner = true;
                            _nickname = _nickname.Substring(1);
                            break;

                        case '@':
                            _host = true;
                            _nickname = _nickname.Substring(1);
                            break;

                        case '%':
                            _helpop = true;
                            _nickname = _nickname.Substring(1);
                            break;

                        default:
                            plus = true;
                            break;
                    }
                    if (plus)
                        break;
                }
                if (_nickname.Substring(0, 1) == "^")
                    _staff = true;

                if (_nickname.Substring(0, 1) == ">")
                    _guest = true;
            }

        }

        /// <summary>
        /// Gets/sets profile type
        /// </summary>
        public ProfileType Profile
        {
            get
            {
                return _profile;
            }
            set
            {
                _profile = value;
            }
        }

        /// <summary>
        /// Gets/sets address of the user
        /// </summary>
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

        /// <summary>
        /// Gets bool if user is a guest.
        /// </summary>
        public bool Guest
        {
            get
            {
                return _guest;
            }
        }

        /// <summary>
        /// Gets bool if user is a superowner
        /// </summary>
        public bool Superowner
        {
            get
            {
                return _super;
            }
            set
            {
                _super = value;
            }
        }

        /// <summary>
        /// Gets bool if user is an owner
        /// </summary>
        public bool Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// Gets bool if user is a host
        /// </summary>
        public bool Host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }

        /// <summary>
        /// Gets bool if user is a helpop
        /// </summary>
        public bool HelpOp
        {
            get
            {
                return _helpop;
            }
            set
            {
                _helpop = value;
            }
        }

        /// <summary>
        /// Gets bool if user is staff
        /// </summary>
        public bool Staff
        {
            get
            {
                return _staff;
            }
        }

        /// <summary>
        /// Gets/sets bool if user is away
        /// </summary>
        public bool Away
        {
            get
            {
                return _away;
            }
            set
            {
                _away = value;
            }
        }

        /// <summary>
        /// Gets/sets bool if user is ignored
        /// </summary>
        public bool Ignore
        {
            get
            {
                return _ignore;
            }
            set
            {
                _ignore = value;
            }
        }

        /// <summary>
        /// Gets/sets if user is in a moderated room
        /// </summary>
        public bool Moderated
        {
            get
            {
                return _moderated;
            }
            set
            {
                _moderated = value;
            }
        }

        /// <summary>
        /// Gets/sets if user has voice
        /// </summary>
        public bool Voice
        {
            get
            {
                return _voice;
            }
            set
            {
                _voice = value;
            }
        }

        /// <summary>
        /// Gets the ImageIndex of the user, which changes depending on status
        /// </summary>
        public int ImageIndex
        {
            get
            {
                if (_ignore) return 14;
                if (_away) return 12;
                if (_staff) return 0;
                if (_super) return 1;
                if (_owner) return 2;
                if (_host) return 3;
                if (_helpop) return 4;
                if (_moderated && !_voice) return 13;
                return (int)_profile;
            }
        }

        /// <summary>
        /// Converts text to UTF-8 encoding and returns the UTF-8 encoded string
        /// </summary>
        /// <param name="text">Text to convert to UTF-8</param>
        /// <returns>UTF-8 encoded string</returns>
        private string ToUTF8(string text)
        {
            byte[] unicodeBytes = Encoding.Unicode.GetBytes(text);
            byte[] utf8Bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, unicodeBytes);
            return Encoding.Default.GetString(utf8Bytes);
        }

        /// <summary>
        /// Gets the UTF-8 encoded string of the nickname
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _utf8;
        }

        public enum ProfileType
        {
            MaleNoPic = 5,
            MaleWithPic = 6,
            FemaleNoPic = 7,
            FemaleWithPic = 8,
            UnknownNoPic = 9,
            UnknownWithPic = 10,
            NoProfile = 11
        }
    }
}
