/*
 * Shared test helpers. A collection definition makes the LogosXT test classes run one at a time
 * and share a HostLog fixture. Frame encodes and decodes single wire frames for tests that act as
 * the peer. Net finds free ports, builds loopback ServiceInfo values, converts strings to and from
 * the library's encoding, and waits for items from the callback collections.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NationalInstruments.NetworkCommunication.LogosXT;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    // The library is one shared instance per process, and a process has one listener: the tests run one at a time.
    [CollectionDefinition("LogosXT", DisableParallelization = true)]
    public class LogosXTCollection : ICollectionFixture<HostLog>
    {
    }

    /// <summary>The debug log that the host program starts before it loads the library.</summary>
    public class HostLog
    {
        /// <summary>
        /// xUnit builds this fixture once, before the first test of the "LogosXT" collection runs.
        /// </summary>
        public HostLog()
        {
            X3.Shared.X3Log.Initialize();
        }
    }

    /// <summary>One frame as it travels on the wire: a 14-byte big-endian header, then the body.</summary>
    internal sealed class Frame
    {
        internal const ushort Magic = 0x4337;
        internal const ushort HeartbeatContainsParameters = 1, HeartbeatParameterAck = 2;
        /// <summary>
        /// The frame types used by the handshake, heartbeats and service connects. Data frames use
        /// the message id as their type instead.
        /// </summary>
        internal const byte Heartbeat = 223, Auth = 224, AuthResponse = 225, ServiceConnect = 227, ServiceConnectResponse = 228, ServiceDisconnect = 229;

        /// <summary>
        /// Tests change this or Version to build frames the library must reject.
        /// </summary>
        internal ushort MagicValue = Magic;
        internal ushort Flags;
        internal byte Type;
        internal byte Version = 1;
        internal ushort Source;
        internal ushort Destination;
        internal byte[] Body = new byte[0];

        internal Frame(byte type, ushort source, ushort destination)
        {
            Type = type;
            Source = source;
            Destination = destination;
        }

        internal BinaryReader BodyReader { get { return new BinaryReader(new MemoryStream(Body)); } }

        /// <summary>
        /// Writes the 14-byte header: magic 2 bytes, body length 4, flags 2, type 1, version 1,
        /// source 2, destination 2. The multi-byte fields are big-endian, and the body follows the
        /// header.
        /// </summary>
        internal byte[] ToBytes()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            BigEndian.Serialize(MagicValue, w);
            BigEndian.Serialize((uint)Body.Length, w);
            BigEndian.Serialize(Flags, w);
            w.Write(Type);
            w.Write(Version);
            BigEndian.Serialize(Source, w);
            BigEndian.Serialize(Destination, w);
            w.Write(Body);
            return ms.ToArray();
        }

        internal static Frame Read(Stream stream)
        {
            // A null header means the stream ended before a full header arrived, which the
            // rejection tests treat as the library having closed the connection.
            byte[] header = ReadExactly(stream, 14);
            if (header == null) return null;
            var r = new BinaryReader(new MemoryStream(header));
            ushort magic, flags, source, destination;
            uint length;
            BigEndian.Deserialize(out magic, r);
            BigEndian.Deserialize(out length, r);
            BigEndian.Deserialize(out flags, r);
            byte type = r.ReadByte();
            byte version = r.ReadByte();
            BigEndian.Deserialize(out source, r);
            BigEndian.Deserialize(out destination, r);
            // The length field decides how many body bytes are read, so the next Read starts at
            // the following frame.
            return new Frame(type, source, destination) { MagicValue = magic, Flags = flags, Version = version, Body = ReadExactly(stream, (int)length) };
        }

        /// <summary>Null when the peer closed the connection first.</summary>
        internal static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int done = 0; done < count; )
            {
                // Stream.Read may return fewer bytes than asked for, so the loop keeps reading
                // until count bytes have arrived; a read of 0 means end of stream.
                int n = stream.Read(data, done, count - done);
                if (n == 0) return null;
                done += n;
            }
            return data;
        }

        /// <summary>The next frame of the given type; heartbeats the peer sends in between are skipped.</summary>
        internal static Frame ReadUntil(Stream stream, byte type)
        {
            for (;;)
            {
                Frame frame = Read(stream);
                // Frames of any other type are thrown away, and a closed stream ends the loop with
                // null.
                if (frame == null || frame.Type == type) return frame;
            }
        }

        internal static byte[] Bytes(Action<BinaryWriter> write)
        {
            var ms = new MemoryStream();
            write(new BinaryWriter(ms));
            return ms.ToArray();
        }
    }

    internal static class Net
    {
        internal static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, and the listener is stopped right
            // away. Another process can take the port before it is used, which is why
            // LoopbackTests.Service retries.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static ServiceInfo Loopback(string name, string type, int port)
        {
            // The port is stored in network byte order, as the library expects in ServiceInfo.
            return new ServiceInfo("localhost", name, type, IPAddress.Loopback, IPAddress.HostToNetworkOrder(port));
        }

        internal static MemoryStream Text(string text)
        {
            // The library sends from the stream's own buffer, so it must be one the stream exposes.
            var stream = new MemoryStream();
            // The stream is returned with its position at the end of the written text.
            LittleEndian.Serialize(text, new BinaryWriter(stream));
            return stream;
        }

        internal static string Text(BinaryReader reader)
        {
            string text;
            LittleEndian.Deserialize(out text, reader);
            return text;
        }

        internal static T Take<T>(BlockingCollection<T> items, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            T item;
            // Waits up to 10 s; the caller's line number, filled in by the compiler attribute,
            // shows which Take failed.
            Assert.True(items.TryTake(out item, 10000), "nothing arrived within 10 s (line " + line + ")");
            return item;
        }
    }
}
