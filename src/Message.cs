/*
 * Builds the protocol's text lines as strings: a command word and its arguments, usually ended by
 * CR LF (chars 13 and 10), which closes a line on the wire. The methods are static, keep no state
 * and send nothing themselves. The overloads of userLogin differ only in what fills the middle
 * slots of the line.
 */
using System;

namespace DragonChat
{
    public class Message
    {

		public static string ping(String to,String nick)
		{
			// Example: ping("srv","bob") gives "PING srv bob" followed by CR LF.
			return "PING "+to+" "+nick+(char)13+(char)10;
		}

		public static string pong(String id,String nick)
		{
			String pongmes="";
			// The PONG text is wrapped in char 1 on both sides, the CTCP delimiter, so it reads as
			// a CTCP-style reply; only id goes into the line.
			pongmes+=(char)1;
			pongmes+="PONG "+id;
			pongmes+=(char)1;
			pongmes+=(char)13;
			pongmes+=(char)10;
			return pongmes;
}

        public static string privateMsg(String text, String to)
        {
            return "PRIVMSG " + to + " :" + text + (char)13 + (char)10;
        }

        public static string finger(string nick,string to)
        {
            // The FINGER query, wrapped in control characters, travels as the text of a PRIVMSG
            // sent to the target.
            return "PRIVMSG "+to+" :\x040\u0001FINGER\u0001\x0F"+(char)13+(char)10;
        }
        public static string globalMesg(String text)
        {
            return "PRIVMSG :" + text + "\x0F"+(char)13 + (char)10;
        }

        public static string joinChannel(int version, String channel)
        {
            string joinout="";
            // Only version 0 writes a command: joinChannel(0,"lobby") gives "JOIN :#lobby" plus CR
            // LF, and any other version yields a bare CR LF. The '#' is added here, so callers
            // pass the channel name without it.
            switch(version)
            {
                case 0:
                    joinout="JOIN :#"+channel;
                    break;
            }
            joinout+=(char)13;
            joinout+=(char)10;
		    return joinout;
        }

        public static string userLogin(String nick, String fullName)
        {
            // Example: userLogin("bob","Bob Smith") gives " bob 8 * :Bob Smith" plus CR LF; the
            // line begins with a space and has no command word of its own.
            return " " + nick + " 8 * :" + fullName + (char)13 + (char)10;
        }

        public static string userLogin(String nick, String fullName, String channel)
        {
            // Same shape as above, with "#" plus channel in place of '*'.
            return " " + nick + " 8 #" + channel + " :" + fullName + (char)13 + (char)10;
        }

		public static string userLogin(String nick, String fullName, string channel,int mode)
		{
			// The mode is written as a decimal number, so mode 0 gives " bob 0 #lobby :Bob Smith"
			// plus CR LF.
			return " " + nick + " "+mode+" #" + channel + " :" + fullName + (char)13 + (char)10;
		}
		/* modes:
		 * 8=invisible
		 * 4=receive wallops
		 * 0=normal
		 * */

        // NickName try to login, he must do this before he join the Chat Server.

        public static string nickLogin(String nick)
        {
            return "NICK " + nick + (char)13 + (char)10;
        }

        // NickName try to login, he must do this before he join the Chat Server.
        public static String nickLogin(String nick, String channel)
        {
            // Nick and channel are joined by '#' with no space, and no CR LF is appended.
            return "NICK " + nick + "#" + channel;
        }

    }
}
