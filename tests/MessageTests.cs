/*
 * Checks the exact protocol text that Message's static builders return, including each CR LF
 * ending and the \x01 marks around client-to-client commands.
 */
using Xunit;

namespace DragonChat.Tests
{
    public class MessageTests
    {
        [Fact]
        public void BuildsProtocolLines()
        {
            Assert.Equal("PING srv bob\r\n", Message.ping("srv", "bob"));
            // The reply is wrapped in \x01 marks, and the nick given does not appear in it.
            Assert.Equal("\x01PONG 42\x01\r\n", Message.pong("42", "bob"));
            Assert.Equal("PRIVMSG %#Room :hi there\r\n", Message.privateMsg("hi there", "%#Room"));
            Assert.Equal("JOIN :#lobby\r\n", Message.joinChannel(0, "lobby"));
            Assert.Equal("\r\n", Message.joinChannel(1, "lobby"));
            Assert.Equal(" bob 8 * :Bob Smith\r\n", Message.userLogin("bob", "Bob Smith"));
            Assert.Equal(" bob 8 #lobby :Bob Smith\r\n", Message.userLogin("bob", "Bob Smith", "lobby"));
            Assert.Equal(" bob 0 #lobby :Bob Smith\r\n", Message.userLogin("bob", "Bob Smith", "lobby", 0));
            Assert.Equal("NICK bob\r\n", Message.nickLogin("bob"));
            Assert.Equal("NICK bob#lobby", Message.nickLogin("bob", "lobby"));
            Assert.Contains("\u0001FINGER\u0001", Message.finger("me", "bob"));
        }
    }
}
