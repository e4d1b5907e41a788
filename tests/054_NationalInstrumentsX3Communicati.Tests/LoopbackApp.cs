using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NationalInstruments.X3.Shared;
using X3.Shared;
using Xunit;

namespace NationalInstruments.X3.Communication.SocketServer.Tests
{
    /// <summary>
    /// The app's end of the launcher socket, joined as the app's socket client joins it: a loopback
    /// socket handed to a client-side SocketSendReceiveHelper. Sockets are left open: closing one under
    /// a running loop would leave the helper's loop spinning.
    /// </summary>
    internal sealed class LoopbackApp
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        private static readonly Lazy<string> LogHome = new Lazy<string>(() =>
        {
            // The launcher starts its log before any socket; Mono reads XDG_DATA_HOME for the app data folder.
            var dir = Path.Combine(Path.GetTempPath(), "x3socketserver-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            X3Log.Initialize();
            return dir;
        });

        private readonly SimpleBlockingQueue<Tuple<byte[], Guid>> _outgoing = new SimpleBlockingQueue<Tuple<byte[], Guid>>();
        private readonly BlockingCollection<Tuple<Guid, byte[]>> _received = new BlockingCollection<Tuple<Guid, byte[]>>();

        public LoopbackApp(int port, Guid secret)
        {
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(new IPEndPoint(IPAddress.Loopback, port));
            new SocketSendReceiveHelper().Start(socket, _outgoing, (id, data) => _received.Add(Tuple.Create(id, data)), secret, false);
        }

        /// <summary>
        /// Starts the log and returns a loopback port that is free now.
        /// </summary>
        public static int PrepareLauncher()
        {
            Assert.NotNull(LogHome.Value);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public Guid Send(byte[] data)
        {
            return Send(data, Guid.NewGuid());
        }

        public Guid Send(byte[] data, Guid id)
        {
            _outgoing.Enqueue(Tuple.Create(data, id));
            return id;
        }

        public Tuple<Guid, byte[]> Take()
        {
            Tuple<Guid, byte[]> item;
            Assert.True(_received.TryTake(out item, Timeout), "no message arrived");
            return item;
        }

        public void AssertNothingMore()
        {
            Tuple<Guid, byte[]> item;
            Assert.False(_received.TryTake(out item, 300), "unexpected message");
        }
    }
}
