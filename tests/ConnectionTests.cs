/*
 * Tests Connection against a real loopback TcpListener. Port 0 lets the system pick a free port,
 * and the tests read that port back from the listener. The connect, disconnect and data events are
 * caught with ManualResetEvents and awaited for up to five seconds. The tests cover a full
 * exchange, a server-side close, a refused connect and a host name that cannot be resolved.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace DragonChat.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void TalksBothWaysAndReportsConnectAndClose()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            ManualResetEvent connected = new ManualResetEvent(false);
            ManualResetEvent disconnected = new ManualResetEvent(false);
            ManualResetEvent arrived = new ManualResetEvent(false);
            StringBuilder received = new StringBuilder();

            Connection connection = new Connection();
            connection.OnConnect += () => connected.Set();
            connection.OnDisconnect += () => disconnected.Set();
            connection.OnDataArrival += data => { received.Append(data); arrived.Set(); };
            connection.Connect("127.0.0.1", port);

            using (TcpClient peer = server.AcceptTcpClient())
            {
                // The connect event is awaited before IsConnected is checked, because the event
                // can be raised after Connect has returned.
                Assert.True(connected.WaitOne(5000));
                Assert.True(connection.IsConnected);
                StreamReader reader = new StreamReader(peer.GetStream());
                connection.SendData("NICK bob\r\n");
                // SendData writes the text as it is given, so the CR LF the test supplies ends the
                // line the peer reads.
                Assert.Equal("NICK bob", reader.ReadLine());
                byte[] line = Encoding.ASCII.GetBytes(":srv 001 bob :Welcome\r\n");
                peer.GetStream().Write(line, 0, line.Length);
                Assert.True(arrived.WaitOne(5000));
                // The handler gets the raw text, CR LF included. Here that is one chunk holding
                // one line.
                Assert.Equal(":srv 001 bob :Welcome\r\n", received.ToString());

                connection.Close();
                Assert.True(disconnected.WaitOne(5000));
                Assert.False(connection.IsConnected);
                // After Close the peer reads the end of the stream, which shows the socket itself
                // was shut down and not just marked as closed.
                Assert.Null(reader.ReadLine());
            }
            server.Stop();
        }

        [Fact]
        public void ServerClosingReportsDisconnect()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            ManualResetEvent disconnected = new ManualResetEvent(false);
            Connection connection = new Connection();
            connection.OnDisconnect += () => disconnected.Set();
            connection.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            // Closing the accepted socket at once is enough for the client to raise its disconnect
            // event.
            server.AcceptTcpClient().Close();
            Assert.True(disconnected.WaitOne(5000));
            server.Stop();
        }

        [Fact]
        public void RefusedConnectReportsDisconnectNotConnect()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            // The listener is stopped after its port is read, so a connect to that port is
            // refused.
            server.Stop();
            bool connected = false;
            ManualResetEvent disconnected = new ManualResetEvent(false);
            Connection connection = new Connection();
            connection.OnConnect += () => connected = true;
            connection.OnDisconnect += () => disconnected.Set();
            connection.Connect("127.0.0.1", port);
            Assert.True(disconnected.WaitOne(5000));
            // A refused connect raises only the disconnect event, never the connect event.
            Assert.False(connected);
            Assert.False(connection.IsConnected);
        }

        [Fact]
        public void UnknownHostThrows()
        {
            // The ".invalid" name is reserved and never resolves, so the lookup fails. Connect
            // throws the SocketException to the caller instead of reporting it through an event.
            Assert.ThrowsAny<SocketException>(() => new Connection().Connect("no-such-host.invalid"));
        }
    }
}
