/*
 * Part of the chat server stand-in (see Program.cs): a channel with its members and their ranks,
 * its modes, access entries and properties, all kept in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ChatServer
{
    class Member
    {
        public Session Session;
        public bool Superowner, Owner, Host, HelpOp, Voice;

        public Member(Session session)
        {
            Session = session;
        }

        // 5 superowner, 4 owner, 3 host, 2 helpop, 1 voice, 0 none.
        public int Rank
        {
            get { return Superowner ? 5 : Owner ? 4 : Host ? 3 : HelpOp ? 2 : Voice ? 1 : 0; }
        }

        // The rank prefix that Client's User strips from a 353 name.
        public string RankPrefix
        {
            get { return Superowner ? "'" : Owner ? "." : Host ? "@" : HelpOp ? "%" : ""; }
        }

        // Four letters as Client's JOIN regex reads them: away, gender, picture, voice. The
        // stand-in's sign-in keeps no profiles, so gender is unknown and there is no picture.
        public string Pdata
        {
            get { return (Session.Away ? "A" : "U") + "UN" + (Voice ? "V" : "N"); }
        }
    }

    class Access
    {
        public string Level, Mask, Setter, Comment;
        public DateTime? Expires;

        public int MinutesLeft
        {
            get { return Expires == null ? 0 : Math.Max(1, (int)Math.Ceiling((Expires.Value - DateTime.UtcNow).TotalMinutes)); }
        }

        public bool Matches(string prefix)
        {
            string pattern = "^" + Regex.Escape(Mask).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(prefix, pattern, RegexOptions.IgnoreCase);
        }
    }

    class Channel
    {
        public static readonly string[] Levels = { "OWNER", "HOST", "VOICE", "GRANT", "DENY" };

        public readonly string Name;
        public readonly DateTime Created = DateTime.UtcNow;
        public readonly List<Member> Members = new List<Member>();
        public readonly Dictionary<string, string> Props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Access> access = new List<Access>();
        public bool Moderated, InviteOnly;
        public string Key = "";
        public int Limit;

        public Channel(string name)
        {
            Name = name;
        }

        public Member Find(Session session)
        {
            return Members.FirstOrDefault(m => m.Session == session);
        }

        public Member Find(string nick)
        {
            return Members.FirstOrDefault(m => string.Equals(m.Session.Nick, nick, StringComparison.OrdinalIgnoreCase));
        }

        public string Prop(string name)
        {
            string value;
            return Props.TryGetValue(name, out value) ? value : "";
        }

        // Entries whose time has run out are dropped before every use.
        public List<Access> AccessList
        {
            get
            {
                access.RemoveAll(a => a.Expires != null && a.Expires <= DateTime.UtcNow);
                return access;
            }
        }

        public bool HasAccess(string level, string prefix)
        {
            return AccessList.Any(a => a.Level == level && a.Matches(prefix));
        }

        // As the 324 reply and Client's title show them: letters, then the limit, then the key.
        public string Modes
        {
            get
            {
                string modes = "+" + (InviteOnly ? "i" : "") + (Key != "" ? "k" : "") + (Limit > 0 ? "l" : "") + (Moderated ? "m" : "");
                if (Limit > 0)
                {
                    modes += " " + Limit;
                }
                if (Key != "")
                {
                    modes += " " + Key;
                }
                return modes;
            }
        }
    }
}
