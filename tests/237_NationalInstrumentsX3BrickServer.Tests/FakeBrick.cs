using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Casper;
using NationalInstruments.X3.Shared;
using Xunit;

// One test at a time: under Mono, fake-brick sessions opening and closing loopback sockets in several
// tests at once now and then crashed the test host in native code.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.X3.BrickServerService.Core.Tests
{
    /// <summary>
    /// Starts the product log once (the TCP transport logs through it); Mono reads XDG_DATA_HOME for
    /// the app data folder.
    /// </summary>
    internal static class TestLog
    {
        private static readonly Lazy<bool> Started = new Lazy<bool>(() =>
        {
            var dir = Path.Combine(Path.GetTempPath(), "brickserver-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            X3Log.Initialize();
            return true;
        });

        public static void Start()
        {
            var started = Started.Value;
        }
    }

    /// <summary>
    /// A brick on a loopback TCP port (no UDP announcement), reached as the brick server reaches one:
    /// a discovery service hands its TcpTransport to a DiscoveryManager, whose CasperDevice connects.
    /// Each framed message ([Int16 length][Int16 sequence][payload]) is recorded and answered with
    /// what the test's function returns for it, under the same sequence id; null sends no answer.
    /// </summary>
    internal sealed class FakeBrick : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<byte[], byte[]> _answer;
        private readonly List<byte[]> _received = new List<byte[]>();
        private DiscoveryManager _manager;

        public FakeBrick(Func<byte[], byte[]> answer)
        {
            TestLog.Start();
            _answer = answer;
            _listener.Start();
            Task.Run(() => Serve());
        }

        public List<byte[]> Received
        {
            get { lock (_received) return _received.ToList(); }
        }

        public CasperDevice Connect()
        {
            var discovery = new HandingDiscoveryService();
            _manager = new DiscoveryManager(discovery);
            discovery.OnNewTransportFound(new TcpTransport((IPEndPoint)_listener.LocalEndpoint, "0016533F0C1E"));
            var device = _manager.KnownDevices.Single();
            Assert.Equal(CasperErrorCode.NoError, device.Connect());
            return device;
        }

        private void Serve()
        {
            using (var client = _listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                var request = new StringBuilder();
                while (!request.ToString().EndsWith("\r\n\r\n", StringComparison.Ordinal))
                    request.Append((char)stream.ReadByte());
                var header = Encoding.ASCII.GetBytes("Accept:EV340\r\n\r\n");
                stream.Write(header, 0, header.Length);

                var reader = new BinaryReader(stream);
                try
                {
                    while (true)
                    {
                        short length = reader.ReadInt16();
                        short sequence = reader.ReadInt16();
                        var payload = reader.ReadBytes(length - 2);
                        lock (_received) _received.Add(payload);
                        var reply = _answer(payload);
                        if (reply != null)
                        {
                            var frame = BitConverter.GetBytes((short)(reply.Length + 2)).Concat(BitConverter.GetBytes(sequence)).Concat(reply).ToArray();
                            stream.Write(frame, 0, frame.Length);
                        }
                    }
                }
                catch (IOException)
                {
                    // The device hung up.
                }
            }
        }

        public void Dispose()
        {
            if (_manager != null)
                _manager.Dispose();
            _listener.Stop();
        }

        private sealed class HandingDiscoveryService : IDiscoveryService
        {
            public string DiscoveryServiceName { get { return "TCP"; } }
            public IEnumerable<string> KnownTransportTypes { get { return new[] { "TCP" }; } }
            public IEnumerable<string> SupportedTransportTypes { get { return new[] { "TCP" }; } }
            public OnNewTransportFound OnNewTransportFound { get; set; }
            public void EnablePassiveScan(IEnumerable<string> transports) { }
            public void DisablePassiveScan(IEnumerable<string> transports) { }
            public void ForceActiveScan(IEnumerable<string> transports) { }
            public void Dispose() { }
        }
    }
}
