/*
 * Wraps one TCP socket to a chat server. Connect resolves the host and starts an asynchronous
 * connect; the Connected callback raises OnConnect and starts a receive loop (or, when the attempt
 * failed, raises OnDisconnect), in which each DataArrival raises OnDataArrival with the received
 * text and queues the next receive. SendData writes synchronously on the same socket. Connect,
 * Close and the finalizer all consult the m_IsConnected flag, and Close raises OnDisconnect. The
 * callbacks, and so the events, run on thread-pool threads rather than the UI thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace DragonChat {
    public class Connection {
        public delegate void ConnectionHandler();
        public event ConnectionHandler OnConnect;
        public event ConnectionHandler OnDisconnect;

        public delegate void DataArrivalHandler(string data);
        public event DataArrivalHandler OnDataArrival;

        private Socket client;

        private bool m_IsConnected = false;

        /// <summary>
        /// One buffer serves every receive: only one receive is outstanding at a time, and the
        /// bytes become a string before the next one is queued, so reuse never overwrites unread
        /// data.
        /// </summary>
        private byte[] buffer = new byte[1024];
        private int size = 1024;

        /// <summary>
        /// These are the defaults for the parameterless Connect, and every Connect call overwrites
        /// them.
        /// </summary>
        private int m_Port = 6667;
        private string m_Server = "irc.buzzen.net";

        public Connection() {
        }

        ~Connection() {
            // A socket still flagged as connected is closed here, which also raises OnDisconnect.
            if (m_IsConnected) {
                Close();
            }
        }

        public bool IsConnected {
            get {
                return (m_IsConnected);
            }
        }

        public string ServerAddress {
            get {
                return (m_Server);
            }
        }

        public int Port {
            get {
                return (m_Port);
            }
        }


        private void Connected(IAsyncResult ar) {
            // This runs once the connect attempt completes. A failed attempt closes the socket and
            // raises OnDisconnect; a successful one raises OnConnect before the first receive is
            // queued.
            try {
                client.EndConnect(ar);
            } catch (SocketException) {
                client.Close();
                if (this.OnDisconnect != null) {
                    this.OnDisconnect();
                }
                return;
            }
            m_IsConnected = true;
            if (this.OnConnect != null) {
                this.OnConnect();
            }
            try {
                client.BeginReceive(buffer, 0, size, SocketFlags.None, new AsyncCallback(DataArrival), client);
            } catch (SocketException exc) {
                this.Close();
                MessageBox.Show(exc.Message, "Connected");
            }
        }

        private void DataArrival(IAsyncResult ar) {
            try {
                Socket srv = (Socket)ar.AsyncState;
                int bytesRead = srv.EndReceive(ar);
                // Zero bytes means the server closed its side, so the loop ends here.
                if (bytesRead == 0) {
                    this.Close();
                    return;
                }
                if (this.OnDataArrival != null) {
                    // A chunk is whatever the socket returned, up to 1024 bytes. It may hold
                    // several protocol lines or part of one, so handlers must split and join lines
                    // themselves.
                    this.OnDataArrival(Encoding.Default.GetString(buffer, 0, bytesRead));
                }
                // Queuing the next receive only after the event handlers return is what keeps the
                // read loop going.
                srv.BeginReceive(buffer, 0, size, SocketFlags.None, new AsyncCallback(DataArrival), srv);
            }
            catch (ObjectDisposedException) {
                // Ignore object disposed exceptions.
            }
            catch (SocketException) {
                this.Close();
            }
        }

        public void Connect() {
            this.Connect(m_Server, m_Port);
        }

        public void Connect(string server) {
            this.Connect(server, m_Port);
        }

        public void Connect(string server, int port) {
            // When already connected, the else branch closes first and then calls this again once,
            // with the flag now false.
            if (!m_IsConnected) {
                this.m_Server = server;
                this.m_Port = port;
                try {
                    client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Only the first address returned by DNS is tried.
                    IPAddress[] ip = Dns.GetHostAddresses(server);
                    client.BeginConnect(new IPEndPoint(ip[0], this.m_Port), new AsyncCallback(this.Connected), client);
                }
                catch (SocketException exc) {
                    // Close does nothing unless the flag is set, so the new socket is closed here
                    // and the state is left unchanged.
                    client.Close();
                    this.Close();
                    // Socket errors, including a failed DNS lookup, go to the caller; any other
                    // error is shown in a message box instead.
                    throw (exc);
                }
                catch (Exception exc) {
                    client.Close();
                    this.Close();
                    MessageBox.Show(exc.Message, "Connect");
                }
            } else {
                this.Close();
                this.Connect(server, port);
            }
        }


        public void SendData(string text) {
            try {
                // Text is sent as UTF-8, while received bytes are decoded with Encoding.Default.
                byte[] sendBuffer = Encoding.UTF8.GetBytes(text);
                client.Send(sendBuffer, 0, sendBuffer.Length, SocketFlags.None);
            }
            catch (SocketException) {
                this.Close();
            }
            catch (ObjectDisposedException) {}
        }

        public void Close() {
            if (m_IsConnected) {
                try {
                    // OnDisconnect fires before the shutdown, while IsConnected still reads true.
                    if (this.OnDisconnect != null) {
                        this.OnDisconnect();
                    }
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                    m_IsConnected = false;
                }
                catch (SocketException) {
                    // A socket error during shutdown still clears the flag, so a later Connect
                    // opens a fresh socket.
                    m_IsConnected = false;
                }
                catch (ObjectDisposedException) {}
            }
        }
    }
}
