/*
 * Part of the chat server stand-in (see Program.cs): one connected client. Reads its lines and
 * hands each to the server; sends lines back as UTF-8 ended by CR LF, as Client reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ChatServer
{
    class Session
    {
        private readonly Server server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object writing = new object();

        public string Nick = "";
        public string User = "";
        public readonly string Host;
        public bool LoggedIn, Registered, Away;
        public readonly List<Channel> Channels = new List<Channel>();

        public Session(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
            Host = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
        }

        public string Prefix
        {
            get { return Nick + "!" + User + "@" + Host; }
        }

        public void Run()
        {
            try
            {
                StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0)
                    {
                        server.Handle(this, line.Trim());
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.WriteLine(Prefix + ": " + e);
            }
            finally
            {
                server.Drop(this);
                client.Close();
            }
        }

        public void Send(string line)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\r\n");
            lock (writing)
            {
                try
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                }
            }
        }
    }
}
