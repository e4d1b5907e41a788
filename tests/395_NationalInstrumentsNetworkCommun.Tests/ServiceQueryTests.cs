using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    // Service queries against a classified ads directory that the test serves through the library itself,
    // on this machine's Logos port.
    [Collection("LogosXT")]
    public class ServiceQueryTests : IDisposable
    {
        /// <summary>
        /// Every answer the directory sends goes out under this message id.
        /// </summary>
        private const byte ClassAdsMessage = 221;
        private readonly ILogosXT _lib = Factory.LibraryInterfaceInstance;
        private readonly BlockingCollection<byte[]> _requests = new BlockingCollection<byte[]>();
        private readonly IServiceRegistration _directory;
        /// <summary>
        /// The default answer that the directory accepts; the failure test changes its last byte
        /// from 3 to 2 to make the library report VersionMismatch.
        /// </summary>
        private byte[] _versionAnswer = { 0xfe, 0, 3 };
        private byte[] _adsAnswer;

        public ServiceQueryTests()
        {
            _directory = _lib.RegisterService(ServiceTypes.ClassAdsServiceName, ServiceTypes.ClassAds, "vendor", "1", null,
                (socket, version) => new OnServiceConnectResult((id, flags, reader) =>
                {
                    // Reads the message to its end, so each request is recorded whole.
                    byte[] request = reader.ReadBytes((int)reader.BaseStream.Length);
                    _requests.Add(request);
                    byte[] answer = request[0] == 0xfd ? _versionAnswer : _adsAnswer;
                    var stream = new MemoryStream();
                    stream.Write(answer, 0, answer.Length);
                    // Uses the socket captured by this connect callback, so each answer goes back
                    // to the query that asked.
                    socket.Send(ClassAdsMessage, 0, stream, true, 1000);
                }, (status, error) => { }, 1));
        }

        public void Dispose()
        {
            // The registration is disposed before this instance's library handle.
            _directory.Dispose();
            _lib.Dispose();
        }

        /// <summary>The answer to a subscription: the ads, each a name, a type, then its ports and metadata.</summary>
        private static byte[] Ads(params Tuple<string, string, int, string, byte[]>[] ads)
        {
            // Writes 142, 0 and the ad count. Each ad then holds its name, type, vendor (Item4),
            // the version "2.0", one protocol entry (the value 1, the protocol type and the port
            // in big-endian order), and its metadata as a length and the bytes. The tuple gives
            // the port before the vendor, but the vendor is written first.
            return Frame.Bytes(w =>
            {
                w.Write((byte)142);
                w.Write((byte)0);
                w.Write((uint)ads.Length);
                foreach (var ad in ads)
                {
                    LittleEndian.Serialize(ad.Item1, w);
                    LittleEndian.Serialize(ad.Item2, w);
                    LittleEndian.Serialize(ad.Item4, w);
                    LittleEndian.Serialize("2.0", w);
                    w.Write((ushort)1);
                    w.Write((ushort)ProtocolType.LogosXT);
                    BigEndian.Serialize((ushort)ad.Item3, w);
                    w.Write((uint)ad.Item5.Length);
                    w.Write(ad.Item5);
                }
            });
        }

        private static ServiceQueryStatus WaitForAnswer(IServiceQuery query)
        {
            // 100 polls spaced 100 ms apart give the query about 10 s before the TimeoutException.
            for (int i = 0; i < 100; i++)
            {
                ServiceQueryStatus status = query.Status;
                // A subscription error also ends the wait, so failure tests get the error status
                // instead of a timeout.
                if (status.QueryComplete || status.QuerySubscriptionStatus.IsError) return status;
                Thread.Sleep(100);
            }
            throw new TimeoutException("the query got no answer");
        }

        [Fact]
        public void AQuerySubscribesToTheDirectoryAndLooksUpItsServices()
        {
            _adsAnswer = Ads(Tuple.Create("Scope", "DAQ", 6001, "NI", new byte[] { 1, 2 }),
                             Tuple.Create("Meter", "DMM", 6002, "Other", new byte[0]));
            using (IServiceQuery query = _lib.NewServiceQuery("127.0.0.1"))
            {
                Assert.True(WaitForAnswer(query).QueryComplete);
                // The query's first two requests reach the directory in this order, and each is
                // recorded byte for byte.
                Assert.Equal(new byte[] { 0xfd, 1, 3 }, Net.Take(_requests));
                Assert.Equal(new byte[] { 24, 0 }, Net.Take(_requests));

                // Sorting by name puts Meter at index 0 and Scope at index 1, whatever order the
                // directory gave.
                ServiceData[] services = query.GetServices(true, true).OrderBy(s => s.ServiceName).ToArray();
                Assert.Equal(new[] { "Meter/DMM", "Scope/DAQ" }, services.Select(s => s.ServiceName + "/" + s.ServiceType));
                Assert.Equal(new[] { ProtocolType.LogosXT }, services[1].Protocols);
                // The port comes back in network byte order; on a little-endian host 6001 (0x1771)
                // reads as 0x71170000.
                Assert.Equal(new[] { IPAddress.HostToNetworkOrder(6001) }, services[1].Ports);
                Assert.Equal(Tuple.Create("NI", "2.0"), Tuple.Create(services[1].Vendor, services[1].Version));
                Assert.Equal(new byte[] { 1, 2 }, services[1].Extra);
                // An ad with empty metadata comes back with a null Extra, not an empty array.
                Assert.Null(services[0].Extra);
                // With both flags false, GetServices leaves Ports unfilled.
                Assert.Null(query.GetServices(false, false)[0].Ports);

                // Names are looked up without regard to case; the address is the directory's host.
                var scope = new ServiceInfo("127.0.0.1", "scope", "daq");
                // LookupPort writes the address and port into the ServiceInfo it is given; the
                // lower-case "scope"/"daq" still match the ad "Scope"/"DAQ".
                query.LookupPort(scope, ProtocolType.LogosXT);
                Assert.Equal(Tuple.Create(IPAddress.Loopback, IPAddress.HostToNetworkOrder(6001)), Tuple.Create(scope.Address, scope.Port));

                var found = new BlockingCollection<Tuple<int, int>>();
                // The async lookup reports through the callback, and a result status of 0 comes
                // with the found port.
                query.LookupPortAsync(new ServiceInfo("127.0.0.1", "Meter", "DMM"), ProtocolType.LogosXT, (service, result) => found.Add(Tuple.Create(service.Port, result.Status)));
                Assert.Equal(Tuple.Create(IPAddress.HostToNetworkOrder(6002), 0), Net.Take(found));

                // A name that exists under a different type is not found.
                Assert.Throws<NoSuchServiceException>(() => query.LookupPort(new ServiceInfo("127.0.0.1", "Scope", "DMM"), ProtocolType.LogosXT));
                // A service that advertises only LogosXT is not found for the Silverlight
                // protocol.
                Assert.Throws<NoSuchServiceException>(() => query.LookupPort(new ServiceInfo("127.0.0.1", "Scope", "DAQ"), ProtocolType.LogosXTSilverlight));
            }
        }

        [Fact]
        public void ADirectoryThatIsTooOldOrAnswersWithAnErrorFailsTheQuery()
        {
            // With the last byte 2 instead of 3 the query fails with VersionMismatch; after that,
            // both LookupPort and GetServices throw.
            _versionAnswer = new byte[] { 0xfe, 0, 2 };
            using (IServiceQuery query = _lib.NewServiceQuery("127.0.0.1"))
            {
                Assert.Equal(ErrorCodes.VersionMismatch, WaitForAnswer(query).QuerySubscriptionStatus.Status);
                LogosXTErrorException e = Assert.Throws<LogosXTErrorException>(() => query.LookupPort(new ServiceInfo("127.0.0.1", "Scope", "DAQ"), ProtocolType.LogosXT));
                Assert.Equal(ErrorCodes.VersionMismatch, e.GetLabVIEWErrorCode());
                Assert.Throws<LogosXTErrorException>(() => query.GetServices(true, true));
            }

            _versionAnswer = new byte[] { 0xfe, 0, 3 };
            // The ads answer is now a 255 byte followed by an error code, and that code becomes
            // the subscription status.
            _adsAnswer = Frame.Bytes(w => { w.Write((byte)255); w.Write(ErrorCodes.NumberOfSubscriptionsExceeded); });
            using (IServiceQuery query = _lib.NewServiceQuery("127.0.0.1"))
            {
                Assert.Equal(ErrorCodes.NumberOfSubscriptionsExceeded, WaitForAnswer(query).QuerySubscriptionStatus.Status);
            }
        }
    }
}
