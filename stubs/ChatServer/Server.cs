/*
 * Part of the chat server stand-in (see Program.cs): the commands. Each line a client sends is
 * handled under one lock, and answered in the forms that Client.Parse and Client.OnNumeric read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ChatServer
{
    /// <summary>
    /// Answers each line a client sends. Handle splits the line into words and, under one lock it
    /// shares with Drop, passes it to the command methods. Those methods change the shared nick and
    /// channel tables and reply through Numeric, Broadcast or Session.Send. AUTHTYPE, CLIENTMODE,
    /// PONG, PING and LOGINH are answered at any time. Any other command gets 451 until LOGINH
    /// succeeds, and after that only NICK and USER are allowed until USER registers the session.
    /// Member ranks decide who may act. Kicks, most modes, access entries and properties need rank
    /// 3. Rank 4 is needed for the q and Q modes, OWNER entries, clearing every entry, and the
    /// OWNERKEY, HOSTKEY and CATEGORY properties.
    /// </summary>
    class Server
    {
        private const string Name = "ChatServer";
        private readonly object sync = new object();
        private readonly Dictionary<string, Session> nicks = new Dictionary<string, Session>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Channel> channels = new Dictionary<string, Channel>(StringComparer.OrdinalIgnoreCase);

        public void Handle(Session s, string line)
        {
            lock (sync)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string command = words[0].ToUpperInvariant();
                switch (command)
                {
                    case "AUTHTYPE":
                    case "CLIENTMODE":
                    case "PONG":
                        return;
                    case "PING":
                        s.Send(":" + Name + " PONG " + Name + " :" + (words.Length > 1 ? words[1] : Name));
                        return;
                    case "LOGINH":
                        Login(s, words);
                        return;
                }
                if (!s.LoggedIn || (!s.Registered && command != "NICK" && command != "USER"))
                {
                    Numeric(s, "451", ":You have not registered");
                    return;
                }
                switch (command)
                {
                    case "NICK": ChangeNick(s, Arg(words, 1)); break;
                    case "USER": Register(s); break;
                    case "JOIN": Join(s, Arg(words, 1), Arg(words, 2), false); break;
                    case "CREATE": Join(s, Arg(words, 1), Arg(words, 2), true); break;
                    case "PART": Part(s, Arg(words, 1)); break;
                    case "PRIVMSG": Privmsg(s, line); break;
                    case "WHISPER": Whisper(s, line); break;
                    case "NOTICE": Whisper(s, line); break;
                    case "AWAY": SetAway(s, Rest(line, 2)); break;
                    case "KICK": Kick(s, Arg(words, 1), Arg(words, 2), Rest(line, 3)); break;
                    case "MODE": Mode(s, words); break;
                    case "WHO": Who(s, Arg(words, 1)); break;
                    case "PID": Pid(s, Arg(words, 1)); break;
                    case "ACCESS": AccessCommand(s, line, words); break;
                    case "PROP": Prop(s, Arg(words, 1), Arg(words, 2), Rest(line, 3)); break;
                    default: Numeric(s, "421", command + " :Unknown command"); break;
                }
            }
        }

        // A client that goes away leaves its channels as if it had parted them.
        public void Drop(Session s)
        {
            lock (sync)
            {
                foreach (Channel c in s.Channels.ToList())
                {
                    Leave(s, c);
                }
                Session holder;
                if (nicks.TryGetValue(s.Nick, out holder) && holder == s)
                {
                    nicks.Remove(s.Nick);
                }
            }
        }

        #region Sign-in and nicknames

        private void Login(Session s, string[] words)
        {
            string email = Arg(words, 1), hash = Arg(words, 2);
            if (s.LoggedIn)
            {
                Numeric(s, "462", ":You may not reregister");
                return;
            }
            if (email.IndexOf('@') < 1 || !Regex.IsMatch(hash, "^[0-9a-fA-F]{32}$"))
            {
                s.Send(":" + Name + " NOTICE AUTH :*** authentication failed: LOGINH takes an email and the MD5 of the password");
                return;
            }
            s.LoggedIn = true;
            s.User = new string(email.Substring(0, email.IndexOf('@')).Where(char.IsLetterOrDigit).Take(10).ToArray());
            if (s.User == "")
            {
                s.User = "user";
            }
            string nick = s.User;
            for (int i = 1; nicks.ContainsKey(nick); i++)
            {
                nick = s.User + i;
            }
            s.Nick = nick;
            nicks[nick] = s;
            s.Send(":!" + s.User + "@" + s.Host + " NICK :" + nick);
        }

        private void ChangeNick(Session s, string nick)
        {
            if (!Regex.IsMatch(nick, @"^[A-Za-z\[\]\\`_{|}][^\s!@,:*?%#.'^>]{0,31}$"))
            {
                Numeric(s, "432", nick + " :Erroneous nickname");
                return;
            }
            Session holder;
            if (nicks.TryGetValue(nick, out holder) && holder != s)
            {
                Numeric(s, "433", nick + " :Nickname is already in use");
                return;
            }
            string line = ":" + s.Prefix + " NICK :" + nick;
            s.Send(line);
            foreach (Session other in s.Channels.SelectMany(c => c.Members).Select(m => m.Session).Where(o => o != s).Distinct())
            {
                other.Send(line);
            }
            nicks.Remove(s.Nick);
            s.Nick = nick;
            nicks[nick] = s;
        }

        private void Register(Session s)
        {
            if (s.Registered)
            {
                Numeric(s, "462", ":You may not reregister");
                return;
            }
            s.Registered = true;
            Numeric(s, "001", ":Welcome to the chat server stand-in, " + s.Nick);
            Numeric(s, "265", ":Current local users: " + nicks.Count);
            s.Send("PING :" + Name);
        }

        #endregion

        #region Channels and members

        private void Join(Session s, string name, string key, bool create)
        {
            Channel c;
            bool creator = false;
            if (!channels.TryGetValue(name, out c))
            {
                if (!create)
                {
                    Numeric(s, "403", name + " :No such channel");
                    return;
                }
                if (!Regex.IsMatch(name, @"^%#[^\s,%#]+$"))
                {
                    Numeric(s, "706", name + " :Channel name is not valid");
                    return;
                }
                c = new Channel(name);
                channels[name] = c;
                creator = true;
            }
            if (c.Find(s) != null)
            {
                return;
            }
            bool owner = creator || (key != "" && key == c.Prop("OWNERKEY")) || c.HasAccess("OWNER", s.Prefix);
            bool host = !owner && ((key != "" && key == c.Prop("HOSTKEY")) || c.HasAccess("HOST", s.Prefix));
            bool granted = owner || host || c.HasAccess("GRANT", s.Prefix);
            string error = null;
            if (!owner && !host && c.HasAccess("DENY", s.Prefix))
            {
                error = "474";
            }
            else if (!granted && c.InviteOnly)
            {
                error = "473";
            }
            else if (!granted && c.Key != "" && key != c.Key)
            {
                error = "475";
            }
            else if (!owner && !host && c.Limit > 0 && c.Members.Count >= c.Limit)
            {
                error = "471";
            }
            if (error != null)
            {
                Numeric(s, error, c.Name + " :Cannot join channel");
                return;
            }
            Member m = new Member(s) { Owner = owner, Host = host, Voice = c.HasAccess("VOICE", s.Prefix) };
            c.Members.Add(m);
            s.Channels.Add(c);
            Broadcast(c, ":" + s.Prefix + " JOIN " + m.Pdata + " :" + c.Name, null);
            if (owner || host)
            {
                Broadcast(c, ":" + s.Prefix + " MODE " + c.Name + (owner ? " +q " : " +o ") + s.Nick, s);
            }
            Numeric(s, "353", "= " + c.Name + " :" + string.Join(" ", c.Members.Select(x => x.Pdata + "," + x.RankPrefix + x.Session.Nick)));
            Numeric(s, "366", c.Name + " :End of /NAMES list.");
            if (c.Prop("TOPIC") != "")
            {
                Numeric(s, "332", c.Name + " :" + c.Prop("TOPIC"));
            }
            if (c.Prop("ONJOIN") != "")
            {
                s.Send(":" + c.Name + " PRIVMSG " + c.Name + " :" + c.Prop("ONJOIN"));
            }
        }

        private void Part(Session s, string name)
        {
            Channel c = Membership(s, name);
            if (c != null)
            {
                Leave(s, c);
            }
        }

        private void Leave(Session s, Channel c)
        {
            Broadcast(c, ":" + s.Prefix + " PART " + c.Name, null);
            c.Members.Remove(c.Find(s));
            s.Channels.Remove(c);
        }

        private void Kick(Session s, string name, string nick, string reason)
        {
            Channel c = Membership(s, name);
            if (c == null)
            {
                return;
            }
            Member actor = c.Find(s), target = c.Find(nick);
            if (target == null)
            {
                Numeric(s, "441", nick + " " + c.Name + " :They aren't on that channel");
            }
            else if (actor.Rank < 3 || actor.Rank < target.Rank)
            {
                Numeric(s, "482", c.Name + " :You're not channel operator");
            }
            else
            {
                Broadcast(c, ":" + s.Prefix + " KICK " + c.Name + " " + target.Session.Nick + " :" + reason, null);
                c.Members.Remove(target);
                target.Session.Channels.Remove(c);
            }
        }

        private void SetAway(Session s, string text)
        {
            s.Away = text != "";
            foreach (Channel c in s.Channels)
            {
                Broadcast(c, ":" + s.Prefix + (s.Away ? " 822 " + c.Name + " :" + text : " 821 " + c.Name + " :User unaway"), null);
            }
        }

        private void Who(Session s, string name)
        {
            Channel c;
            if (channels.TryGetValue(name, out c))
            {
                foreach (Member m in c.Members)
                {
                    Session o = m.Session;
                    Numeric(s, "352", c.Name + " " + o.User + " " + o.Host + " " + Name + " " + o.Nick + " " + (o.Away ? "G" : "H") + m.RankPrefix + " :0 " + o.Nick);
                }
            }
            Numeric(s, "315", name + " :End of /WHO list.");
        }

        // The stand-in's sign-in keeps no profiles, so every member answers -1, none.
        private void Pid(Session s, string nick)
        {
            Session o;
            if (nicks.TryGetValue(nick, out o))
            {
                s.Send(":" + Name + " DATA " + s.Nick + " PID :" + o.Nick + " -1");
            }
            else
            {
                Numeric(s, "401", nick + " :No such nick/channel");
            }
        }

        #endregion

        #region Messages

        // PRIVMSG <channel> :text goes to the channel; PRIVMSG <channel> <nick> :text to one member.
        private void Privmsg(Session s, string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 3);
            Channel c = Membership(s, Arg(parts, 1));
            if (c == null || parts.Length < 3)
            {
                return;
            }
            if (parts[2].StartsWith(":"))
            {
                if (c.Moderated && c.Find(s).Rank == 0)
                {
                    Numeric(s, "404", c.Name + " :Cannot send to channel");
                    return;
                }
                Broadcast(c, ":" + s.Prefix + " PRIVMSG " + c.Name + " " + parts[2], s);
            }
            else
            {
                ToMember(s, c, "PRIVMSG", parts[2]);
            }
        }

        // WHISPER <channel> <nick> :text, and NOTICE <channel> <nick> :text the same way.
        private void Whisper(Session s, string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 3);
            Channel c = Membership(s, Arg(parts, 1));
            if (c != null && parts.Length == 3)
            {
                ToMember(s, c, parts[0].ToUpperInvariant(), parts[2]);
            }
        }

        private void ToMember(Session s, Channel c, string command, string rest)
        {
            int space = rest.IndexOf(' ');
            Member target = c.Find(space < 0 ? rest : rest.Substring(0, space));
            if (target == null || space < 0 || rest[space + 1] != ':')
            {
                Numeric(s, "401", (space < 0 ? rest : rest.Substring(0, space)) + " :No such nick/channel");
                return;
            }
            target.Session.Send(":" + s.Prefix + " " + command + " " + c.Name + " " + target.Session.Nick + rest.Substring(space));
        }

        #endregion

        #region Modes

        private void Mode(Session s, string[] words)
        {
            Channel c;
            if (!channels.TryGetValue(Arg(words, 1), out c))
            {
                Numeric(s, "403", Arg(words, 1) + " :No such channel");
                return;
            }
            if (words.Length < 3)
            {
                Numeric(s, "324", c.Name + " " + c.Modes);
                return;
            }
            Member actor = c.Find(s);
            if (actor == null)
            {
                Numeric(s, "442", c.Name + " :You're not on that channel");
                return;
            }
            StringBuilder applied = new StringBuilder();
            List<string> values = new List<string>();
            char sign = '+', shown = ' ';
            int next = 3;
            bool refused = false;
            foreach (char mode in words[2])
            {
                if (mode == '+' || mode == '-')
                {
                    sign = mode;
                    continue;
                }
                bool on = sign == '+';
                string value = null;
                if ("qQohv".IndexOf(mode) >= 0 || (on && (mode == 'k' || mode == 'l')))
                {
                    if (next >= words.Length)
                    {
                        continue;
                    }
                    value = words[next++];
                }
                if (actor.Rank < ("qQ".IndexOf(mode) >= 0 ? 4 : 3))
                {
                    refused = true;
                    continue;
                }
                switch (mode)
                {
                    case 'q':
                    case 'Q':
                    case 'o':
                    case 'h':
                    case 'v':
                        Member target = c.Find(value);
                        if (target == null)
                        {
                            Numeric(s, "441", value + " " + c.Name + " :They aren't on that channel");
                            continue;
                        }
                        if (mode == 'q') target.Owner = on;
                        if (mode == 'Q') target.Superowner = on;
                        if (mode == 'o') target.Host = on;
                        if (mode == 'h') target.HelpOp = on;
                        if (mode == 'v') target.Voice = on;
                        value = target.Session.Nick;
                        break;
                    case 'm':
                        c.Moderated = on;
                        break;
                    case 'i':
                        c.InviteOnly = on;
                        break;
                    case 'k':
                        c.Key = on ? value : "";
                        break;
                    case 'l':
                        int limit = 0;
                        if (on && (!int.TryParse(value, out limit) || limit < 1))
                        {
                            continue;
                        }
                        c.Limit = limit;
                        break;
                    default:
                        Numeric(s, "472", mode + " :is unknown mode char to me");
                        continue;
                }
                if (shown != sign)
                {
                    applied.Append(sign);
                    shown = sign;
                }
                applied.Append(mode);
                if (value != null)
                {
                    values.Add(value);
                }
            }
            if (refused)
            {
                Numeric(s, "482", c.Name + " :You're not channel operator");
            }
            if (applied.Length > 0)
            {
                Broadcast(c, ":" + s.Prefix + " MODE " + c.Name + " " + applied + (values.Count > 0 ? " " + string.Join(" ", values) : ""), null);
            }
        }

        #endregion

        #region Access lists and properties

        private void AccessCommand(Session s, string line, string[] words)
        {
            Channel c = Membership(s, Arg(words, 1));
            if (c == null)
            {
                return;
            }
            int rank = c.Find(s).Rank;
            string action = Arg(words, 2).ToUpperInvariant(), level = Arg(words, 3).ToUpperInvariant();
            if (rank < 3 || ((level == "OWNER" || (action == "CLEAR" && level == "")) && rank < 4))
            {
                Numeric(s, "913", c.Name + " :No access");
                return;
            }
            switch (action)
            {
                case "LIST":
                    Numeric(s, "803", c.Name + " :Start of access entries");
                    foreach (Access a in c.AccessList)
                    {
                        Numeric(s, "804", AccessLine(c, a));
                    }
                    Numeric(s, "805", c.Name + " :End of access entries");
                    break;
                case "ADD":
                case "DELETE":
                    string mask = Arg(words, 4);
                    if (Array.IndexOf(Channel.Levels, level) < 0 || mask == "")
                    {
                        Numeric(s, "903", c.Name + " :Bad level or mask");
                        return;
                    }
                    Access old = c.AccessList.FirstOrDefault(a => a.Level == level && string.Equals(a.Mask, mask, StringComparison.OrdinalIgnoreCase));
                    if (action == "DELETE")
                    {
                        if (old == null)
                        {
                            Numeric(s, "915", c.Name + " :Unknown access entry");
                            return;
                        }
                        c.AccessList.Remove(old);
                        Numeric(s, "802", c.Name + " " + old.Level + " " + old.Mask + " :Deleted");
                        return;
                    }
                    // ADD <level> <mask> [<minutes>] [: <comment>]
                    string after = Rest(line, 5);
                    int colon = after.IndexOf(':');
                    int minutes;
                    int.TryParse((colon < 0 ? after : after.Substring(0, colon)).Trim(), out minutes);
                    Access entry = new Access
                    {
                        Level = level,
                        Mask = mask,
                        Setter = s.Prefix,
                        Comment = colon < 0 ? "" : after.Substring(colon + 1).Trim(),
                        Expires = minutes > 0 ? DateTime.UtcNow.AddMinutes(minutes) : (DateTime?)null
                    };
                    c.AccessList.Remove(old);
                    c.AccessList.Add(entry);
                    Numeric(s, "801", AccessLine(c, entry));
                    break;
                case "CLEAR":
                    c.AccessList.RemoveAll(a => level == "" || a.Level == level);
                    Numeric(s, "820", c.Name + " " + (level == "" ? "*" : level) + " :Clear");
                    break;
                default:
                    Numeric(s, "900", action + " :Bad command");
                    break;
            }
        }

        private static string AccessLine(Channel c, Access a)
        {
            return c.Name + " " + a.Level + " " + a.Mask + " " + a.MinutesLeft + " " + a.Setter + " :" + a.Comment;
        }

        // PROP <channel> * lists the properties; PROP <channel> <name> <value> sets one.
        private void Prop(Session s, string name, string prop, string value)
        {
            Channel c = Membership(s, name);
            if (c == null)
            {
                return;
            }
            Member m = c.Find(s);
            prop = prop.ToUpperInvariant();
            if (prop == "*" || value == "")
            {
                Dictionary<string, string> shown = new Dictionary<string, string>(c.Props);
                shown["NAME"] = c.Name;
                shown["CREATION"] = ((long)(c.Created - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                foreach (KeyValuePair<string, string> p in shown.Where(p => (prop == "*" || p.Key == prop) && CanSee(m, p.Key)))
                {
                    Numeric(s, "818", c.Name + " " + p.Key + " :" + p.Value);
                }
                Numeric(s, "819", c.Name + " :End of properties");
                return;
            }
            if (prop == "NAME" || prop == "CREATION" || m.Rank < (prop == "OWNERKEY" || prop == "HOSTKEY" || prop == "CATEGORY" ? 4 : 3))
            {
                Numeric(s, "908", ":No permissions to perform command");
                return;
            }
            c.Props[prop] = value;
            foreach (Member other in c.Members.Where(o => CanSee(o, prop)))
            {
                other.Session.Send(":" + s.Prefix + " PROP " + c.Name + " " + prop + " :" + value);
            }
        }

        // Only owners see the owner key; hosts and owners see the host key.
        private static bool CanSee(Member m, string prop)
        {
            return prop == "OWNERKEY" ? m.Rank >= 4 : prop == "HOSTKEY" ? m.Rank >= 3 : true;
        }

        #endregion

        #region Helpers

        private Channel Membership(Session s, string name)
        {
            Channel c;
            if (!channels.TryGetValue(name, out c))
            {
                Numeric(s, "403", name + " :No such channel");
                return null;
            }
            if (c.Find(s) == null)
            {
                Numeric(s, "442", c.Name + " :You're not on that channel");
                return null;
            }
            return c;
        }

        private static void Broadcast(Channel c, string line, Session except)
        {
            foreach (Member m in c.Members.Where(m => m.Session != except))
            {
                m.Session.Send(line);
            }
        }

        private static void Numeric(Session s, string number, string rest)
        {
            s.Send(":" + Name + " " + number + " " + (s.Nick == "" ? "*" : s.Nick) + " " + rest);
        }

        private static string Arg(string[] words, int index)
        {
            return index < words.Length ? words[index] : "";
        }

        // The line from its index-th word on, with one leading ':' taken off.
        private static string Rest(string line, int index)
        {
            string[] parts = line.Split(new[] { ' ' }, index + 1, StringSplitOptions.RemoveEmptyEntries);
            string rest = parts.Length > index ? parts[index].Trim() : "";
            return rest.StartsWith(":") ? rest.Substring(1) : rest;
        }

        #endregion
    }
}
