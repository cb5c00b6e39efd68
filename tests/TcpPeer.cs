/*
 * Plays the server side of one client connection on a loopback port that the system picks. Each
 * frame is a four-byte big-endian length, then a two-byte big-endian message id, then the packed
 * body; the length counts the id and the body. Accept must run before Expect, Send or Write,
 * because those use the stream it opens. Dispose closes any accepted client and stops the
 * listener.
 */
using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using NetProto.Api;
using NetProto.Proto;

namespace Tests
{
    /// <summary>
    /// The server's end of one client connection, on 127.0.0.1, framing as the protocol does.
    /// </summary>
    public class TcpPeer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; Port reads the chosen one back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        TcpClient client;
        NetworkStream stream;

        public TcpPeer()
        {
            listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Accept()
        {
            client = listener.AcceptTcpClient();
            stream = client.GetStream();
            // A read that takes longer than five seconds throws instead of leaving the test
            // hanging.
            stream.ReadTimeout = 5000;
        }

        public byte[] Expect(ENetMsgId id)
        {
            byte[] header = new byte[4];
            stream.ReadExactly(header);
            // The frame length includes the id, so a length of 10 means a 2-byte id followed by 8
            // body bytes.
            byte[] frame = new byte[BinaryPrimitives.ReadInt32BigEndian(header)];
            stream.ReadExactly(frame);
            Xunit.Assert.Equal(id, (ENetMsgId)BinaryPrimitives.ReadInt16BigEndian(frame));
            // Returns only the body, with the two id bytes stripped off.
            return frame[2..];
        }

        public static byte[] Frame(ENetMsgId id, NetBase msg)
        {
            ByteArray w = new ByteArray();
            msg.Pack(w);
            byte[] body = w.ToArray();
            byte[] frame = new byte[6 + body.Length];
            // For an 8-byte body, this writes a length of 10 into a frame of 14 bytes.
            BinaryPrimitives.WriteInt32BigEndian(frame, 2 + body.Length);
            BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(4), (short)id);
            body.CopyTo(frame, 6);
            return frame;
        }

        public void Send(ENetMsgId id, NetBase msg)
        {
            Write(Frame(id, msg));
        }

        public void Write(byte[] bytes)
        {
            stream.Write(bytes);
            stream.Flush();
        }

        public void Dispose()
        {
            if (client != null) client.Close();
            listener.Stop();
        }
    }
}
