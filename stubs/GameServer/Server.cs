// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// It listens on 127.0.0.1 only and speaks the client's own wire messages (NetProto.Proto).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NetProto.Api;
using NetProto.Proto;

namespace GameServer
{
    /// <summary>
    /// HTTP under /v1 (the agent list, and the avatars: the picture last posted for a uid, else a
    /// blank one) and the game's TCP protocol. Every request is answered at once, under one lock,
    /// from plain state kept in memory: accounts (Accounts.cs), the main menu, lobby and store
    /// (Menu.cs) and one table with a bot (Table.cs). A test makes the deal repeatable with Start's
    /// shuffle seed, or sets the next hand's cards with StackDeck.
    /// </summary>
    public partial class Server : IDisposable
    {
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mNkYAAAAAYAAjCB0C8AAAAASUVORK5CYII=");

        readonly TcpListener http;
        readonly TcpListener tcp;
        readonly List<Client> clients = new List<Client>();
        readonly Dictionary<ENetMsgId, Action<Client, byte[]>> requests = new Dictionary<ENetMsgId, Action<Client, byte[]>>();
        readonly Dictionary<uint, byte[]> avatars = new Dictionary<uint, byte[]>();
        readonly object sync = new object();
        bool stopped;

        /// <summary>
        /// One connected client; its account is set by the login.
        /// </summary>
        public class Client
        {
            public TcpClient tcp;
            public NetworkStream stream;
            public Account account;

            public void Send(ENetMsgId id, NetBase msg)
            {
                ByteArray w = new ByteArray();
                msg.Pack(w);
                byte[] body = w.ToArray();
                w.Dispose();
                byte[] frame = new byte[6 + body.Length];
                BinaryPrimitives.WriteInt32BigEndian(frame, 2 + body.Length);
                BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(4), (short)id);
                body.CopyTo(frame, 6);
                try
                {
                    lock (this) stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    tcp.Close();
                }
            }
        }

        Server(int httpPort, int tcpPort, int? shuffleSeed)
        {
            http = new TcpListener(IPAddress.Loopback, httpPort);
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            random = shuffleSeed.HasValue ? new Random(shuffleSeed.Value) : new Random();
            RegisterAccounts();
            RegisterMenu();
            RegisterTable();
        }

        /// <summary>
        /// Listens on 127.0.0.1 when it returns. A shuffle seed makes every deal the same run after run.
        /// </summary>
        public static Server Start(int httpPort = 50020, int tcpPort = 50040, int? shuffleSeed = null)
        {
            Server s = new Server(httpPort, tcpPort, shuffleSeed);
            s.http.Start();
            s.tcp.Start();
            Task.Run(s.ServeHttp);
            Task.Run(s.AcceptClients);
            return s;
        }

        public void Dispose()
        {
            lock (sync)
            {
                stopped = true;
                foreach (Client c in clients) c.tcp.Close();
                clients.Clear();
            }
            tcp.Stop();
            http.Stop();
        }

        /// <summary>
        /// Registers the answer to one request id: the body is unpacked with its message class.
        /// </summary>
        void On<T>(ENetMsgId id, Func<ByteArray, T> unpack, Action<Client, T> answer)
        {
            requests[id] = (c, body) =>
            {
                ByteArray r = new ByteArray(body);
                T msg = unpack(r);
                r.Dispose();
                answer(c, msg);
            };
        }

        async Task AcceptClients()
        {
            while (true)
            {
                Client c = new Client();
                try
                {
                    c.tcp = await tcp.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                c.stream = c.tcp.GetStream();
                lock (sync)
                {
                    if (stopped) c.tcp.Close();
                    else clients.Add(c);
                }
                _ = Task.Run(() => Serve(c));
            }
        }

        async Task Serve(Client c)
        {
            byte[] header = new byte[4];
            try
            {
                while (true)
                {
                    await c.stream.ReadExactlyAsync(header);
                    byte[] frame = new byte[BinaryPrimitives.ReadInt32BigEndian(header)];
                    await c.stream.ReadExactlyAsync(frame);
                    ENetMsgId id = (ENetMsgId)BinaryPrimitives.ReadInt16BigEndian(frame);
                    Action<Client, byte[]> answer;
                    lock (sync)
                    {
                        if (!requests.TryGetValue(id, out answer)) Console.WriteLine("game server stand-in: no answer for {0}", id);
                        else if (c.account == null && id != ENetMsgId.get_seed_req && id != ENetMsgId.user_login_req && id != ENetMsgId.heart_beat_req) Console.WriteLine("game server stand-in: {0} before login", id);
                        else
                        {
                            try
                            {
                                answer(c, frame[2..]);
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("game server stand-in: {0} failed, {1}", id, e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is EndOfStreamException || e is IOException || e is ObjectDisposedException)) Console.WriteLine(e);
            }
            lock (sync)
            {
                clients.Remove(c);
                if (c.account != null) Left(c);
            }
            c.tcp.Close();
        }

        /// <summary>
        /// Plain HTTP/1.1, one request per connection.
        /// </summary>
        async Task ServeHttp()
        {
            while (true)
            {
                TcpClient tcpClient;
                try
                {
                    tcpClient = await http.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => AnswerHttp(tcpClient));
            }
        }

        async Task AnswerHttp(TcpClient tcpClient)
        {
            using (tcpClient)
            {
                try
                {
                    NetworkStream stream = tcpClient.GetStream();
                    string[] head = (await ReadHead(stream)).Split("\r\n");
                    string[] request = head[0].Split(' ');
                    int length = 0;
                    string form = null;
                    foreach (string header in head)
                    {
                        if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
                        if (header.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase)) form = header.Substring(13).Trim();
                    }
                    byte[] body = new byte[length];
                    await stream.ReadExactlyAsync(body);
                    string path = request.Length > 1 ? request[1] : string.Empty;
                    string[] segments = path.Split('/');
                    uint uid = 0;
                    bool avatar = path.StartsWith("/v1/profiles/") && path.Contains("/avatar/") && uint.TryParse(segments[3], out uid);
                    string status = "200 OK", type = "application/json";
                    byte[] reply;
                    if (path == "/v1/agent/ips") reply = Encoding.UTF8.GetBytes("{\"result\":0,\"server\":[\"127.0.0.1\"]}");
                    else if (avatar && request[0] == "POST")
                    {
                        lock (sync) avatars[uid] = FormFile(body, form);
                        reply = Encoding.UTF8.GetBytes("{\"result\":0}");
                    }
                    else if (avatar)
                    {
                        lock (sync) if (!avatars.TryGetValue(uid, out reply)) reply = BlankPng;
                        type = "image/png";
                    }
                    else
                    {
                        reply = new byte[0];
                        status = "404 Not Found";
                    }
                    byte[] answer = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: {1}\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n", status, type, reply.Length));
                    await stream.WriteAsync(answer);
                    await stream.WriteAsync(reply);
                }
                catch (Exception e)
                {
                    Console.WriteLine("game server stand-in: http {0}", e.Message);
                }
            }
        }

        /// <summary>
        /// The request line and the headers, up to the blank line; the body is left in the stream.
        /// </summary>
        static async Task<string> ReadHead(NetworkStream stream)
        {
            MemoryStream head = new MemoryStream();
            byte[] one = new byte[1];
            while (!head.GetBuffer().AsSpan(0, (int)head.Length).EndsWith("\r\n\r\n"u8))
            {
                await stream.ReadExactlyAsync(one);
                head.WriteByte(one[0]);
            }
            return Encoding.ASCII.GetString(head.ToArray());
        }

        /// <summary>
        /// The first part of a multipart form: what lies between its headers and the next boundary.
        /// </summary>
        static byte[] FormFile(byte[] body, string contentType)
        {
            string boundary = MediaTypeHeaderValue.Parse(contentType).Parameters.First(p => p.Name == "boundary").Value.Trim('"');
            int start = body.AsSpan().IndexOf("\r\n\r\n"u8) + 4;
            int length = body.AsSpan(start).IndexOf(Encoding.ASCII.GetBytes("\r\n--" + boundary));
            return body.AsSpan(start, length).ToArray();
        }
    }
}
