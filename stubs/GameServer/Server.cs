// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// It listens on 127.0.0.1 only and speaks the client's own wire messages (NetProto.Proto).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NetProto.Api;
using NetProto.Proto;

namespace GameServer
{
    /// <summary>
    /// HTTP under /v1 (the agent list and the avatars) and the game's TCP protocol. Every request is
    /// answered at once, under one lock, from the plain state in State.cs; the table is in Table.cs.
    /// A test makes the deal repeatable with Start's shuffle seed.
    /// </summary>
    public partial class Server : IDisposable
    {
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mNkYAAAAAYAAjCB0C8AAAAASUVORK5CYII=");

        readonly HttpListener http = new HttpListener();
        readonly TcpListener tcp;
        readonly List<Client> clients = new List<Client>();
        readonly Dictionary<ENetMsgId, Action<Client, byte[]>> requests = new Dictionary<ENetMsgId, Action<Client, byte[]>>();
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
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/v1/");
            tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            random = shuffleSeed.HasValue ? new Random(shuffleSeed.Value) : new Random();
            RegisterAccounts();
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
            http.Close();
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
                        if (requests.TryGetValue(id, out answer)) answer(c, frame[2..]);
                        else Console.WriteLine("game server stand-in: no answer for {0}", id);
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

        async Task ServeHttp()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await http.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                string path = ctx.Request.Url.AbsolutePath;
                byte[] reply;
                if (path == "/v1/agent/ips")
                {
                    reply = Encoding.UTF8.GetBytes("{\"result\":0,\"server\":[\"127.0.0.1\"]}");
                    ctx.Response.ContentType = "application/json";
                }
                else if (path.StartsWith("/v1/profiles/") && path.Contains("/avatar/") && ctx.Request.HttpMethod == "POST")
                {
                    ctx.Request.InputStream.CopyTo(Stream.Null);
                    reply = Encoding.UTF8.GetBytes("{\"result\":0}");
                    ctx.Response.ContentType = "application/json";
                }
                else if (path.StartsWith("/v1/profiles/") && path.Contains("/avatar/"))
                {
                    reply = BlankPng;
                    ctx.Response.ContentType = "image/png";
                }
                else
                {
                    reply = new byte[0];
                    ctx.Response.StatusCode = 404;
                }
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }
    }
}
