/*
 * Holds one access record as raw strings and formats it for display: the duration in minutes
 * becomes short text, the level becomes the rank ALSort sorts by, and the setter is split at its
 * last '!' into nickname and address.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace DragonChat
{
    public partial class AccessEntry
    {
        private string _entry = string.Empty;
        private string _setby = string.Empty;
        private string _tag = string.Empty;
        private string _level = string.Empty;
        private string _duration = string.Empty;
 
        public AccessEntry(string entry, string setby, string level, string duration, string tag)
        {
            _entry = entry;
            _duration = duration;
            _level = level;
            _setby = setby;
            _tag = tag;
            Date = DateTime.Now;
        }

        public string Entry
        {
            get { return this._entry; }
        }

        public string Level
        {
            get { return this._level; }
        }

        public string Duration
        {
            get
            {
                // '0' means permanent. Other values are read as minutes: '90' gives '1hrs30min'
                // and '1500' gives '1day1hrs'. Zero units are left out, so under one minute or a
                // negative value gives an empty string.
                if (_duration == "0")
                {
                    return "Permanent";
                }

                StringBuilder time = new StringBuilder();

                try
                {
                    TimeSpan t = TimeSpan.FromMinutes(Convert.ToDouble(_duration));

                    if (t.Days > 0)
                    {
                        time.Append(t.Days);
                        time.Append("day");
                    }

                    if (t.Hours > 0)
                    {
                        time.Append(t.Hours);
                        time.Append("hrs");
                    }

                    if (t.Minutes > 0)
                    {
                        time.Append(t.Minutes);
                        time.Append("min");
                    }
                }
                catch (Exception)
                {
                    // Text that does not convert to a number is returned as given.
                    return _duration;
                }

                return time.ToString();
            }
        }

        public string Tag
        {
            get
            {
                return _tag;
            }
        }

        public int Order
        {
            get
            {
                // Matching is exact and case-sensitive; any other level, including lower-case
                // forms, ranks last with 5.
                if (_level == "OWNER")
                {
                    return 0;
                }
                else if (_level == "HOST")
                {
                    return 1;
                }
                else if (_level == "VOICE")
                {
                    return 2;
                }
                else if (_level == "GRANT")
                {
                    return 3;
                }
                else if (_level == "DENY")
                {
                    return 4;
                }
                else
                {
                    return 5;
                }
            }
        }

        public string SetbyNick
        {
            get
            {
                try
                {
                    // For 'nick!user@host' this gives 'nick'. Without a '!' the index is -1,
                    // Substring throws, and 'Unknown User' is returned.
                    return _setby.Substring(0, _setby.LastIndexOf('!'));
                }
                catch (Exception)
                {
                    return "Unknown User";
                }
            }
        }

        public string SetbyAddress
        {
            get
            {
                try
                {
                    // Without a '!' the index is -1, so the whole string is returned; only a null
                    // setter reaches the catch.
                    return _setby.Substring(_setby.LastIndexOf('!') + 1);
                }
                catch
                {
                    return "Unknown User";
                }
            }
        }
    }
}
