/*
 * Stand-in for the chat server that the chat client was written for, which can't be had. A small
 * console program that listens on 127.0.0.1, port 6667 unless another is given, and speaks the
 * protocol the way Client.cs does: a stand-in sign-in (any well-formed LOGINH is accepted; the
 * password is not checked), nicknames, channels with ranks and modes, access lists, properties,
 * channel and private messages, whispers, notices, a PING once signed in, and away. Everything
 * is kept in memory until it stops.
 *
 *     dotnet run --project stubs/ChatServer [port]
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ChatServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 6667;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Chat server stand-in listening on 127.0.0.1:" + port);
            Server server = new Server();
            while (true)
            {
                Session session = new Session(server, listener.AcceptTcpClient());
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
