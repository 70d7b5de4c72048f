// Stand-in for the game server: accepts ClientSession's connections on 127.0.0.1, reads its frames
// (4-byte big-endian length N, 2-byte big-endian message id, N-2 bytes of body) and answers each
// registered request with its paired reply id, sending the request's body back as it came. The
// body is not decrypted: sent back unchanged, the client's own key turns it into the plain text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
    public sealed class GameServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly TextWriter log;
        private readonly Dictionary<ushort, ushort> pairs = new Dictionary<ushort, ushort>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<KeyValuePair<ushort, byte[]>> received = new List<KeyValuePair<ushort, byte[]>>();

        private GameServer(int port, TextWriter log)
        {
            this.log = log;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // C2S_EnterGame and C2S_HeartBeat with their replies (Proto/MSGID.cs).
            pairs[101] = 102;
            pairs[108] = 109;
        }

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0 picks a free one, see Port) until Dispose.
        /// </summary>
        public static GameServer Start(int port)
        {
            GameServer server = new GameServer(port, TextWriter.Synchronized(Console.Out));
            new Thread(server.Accept) { IsBackground = true, Name = "game server" }.Start();
            return server;
        }

        public int Port { get; private set; }

        public void RegisterPair(ushort request, ushort reply)
        {
            lock (pairs)
            {
                pairs[request] = reply;
            }
        }

        /// <summary>
        /// The messages read so far, in order: message id and body as they came.
        /// </summary>
        public List<KeyValuePair<ushort, byte[]>> Received
        {
            get
            {
                lock (received)
                {
                    return new List<KeyValuePair<ushort, byte[]>>(received);
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    log.WriteLine("[game server] client " + client.Client.RemoteEndPoint + " connected");
                    new Thread(() => Serve(client)) { IsBackground = true, Name = "game server client" }.Start();
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // Stopped before the first accept.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[4];
                while (ReadFully(stream, header))
                {
                    int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
                    byte[] frame = new byte[length];
                    if (length < 2 || !ReadFully(stream, frame))
                    {
                        break;
                    }
                    ushort id = (ushort)((frame[0] << 8) | frame[1]);
                    byte[] body = new byte[length - 2];
                    Buffer.BlockCopy(frame, 2, body, 0, body.Length);
                    lock (received)
                    {
                        received.Add(new KeyValuePair<ushort, byte[]>(id, body));
                    }

                    ushort reply;
                    bool paired;
                    lock (pairs)
                    {
                        paired = pairs.TryGetValue(id, out reply);
                    }
                    if (!paired)
                    {
                        log.WriteLine("[game server] got message " + id + " (" + body.Length + " bytes), no reply registered");
                        continue;
                    }
                    log.WriteLine("[game server] got message " + id + " (" + body.Length + " bytes), answering " + reply);
                    byte[] answer = new byte[frame.Length + 4];
                    answer[0] = header[0];
                    answer[1] = header[1];
                    answer[2] = header[2];
                    answer[3] = header[3];
                    answer[4] = (byte)(reply >> 8);
                    answer[5] = (byte)reply;
                    Buffer.BlockCopy(body, 0, answer, 6, body.Length);
                    stream.Write(answer, 0, answer.Length);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            log.WriteLine("[game server] client disconnected");
            lock (clients)
            {
                clients.Remove(client);
            }
            client.Close();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int count = stream.Read(buffer, offset, buffer.Length - offset);
                if (count == 0)
                {
                    return false;
                }
                offset += count;
            }
            return true;
        }
    }
}
