using System;
using System.Collections.Concurrent;
using NationalInstruments.NetworkCommunication.LogosXT;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    [Collection("LogosXT")]
    public class Issue109Share6Tests : IDisposable
    {
        private readonly ILogosXT _lib = Factory.LibraryInterfaceInstance;

        public void Dispose()
        {
            _lib.Dispose();
        }

        [Fact]
        public void AReceiveCallbackThatThrowsDoesNotStopLaterMessages()
        {
            var serviceGot = new BlockingCollection<string>();
            var clientStatus = new BlockingCollection<ConnectionStatus>();
            int port = Net.FreePort();
            using (_lib.CreatePrivateService("Echo", "TEST", port, "vendor", "1.0", null, (socket, version) =>
                new OnServiceConnectResult(
                    (id, flags, reader) =>
                    {
                        string text = Net.Text(reader);
                        serviceGot.Add(text);
                        if (text == "first")
                        {
                            throw new InvalidOperationException("the owner's handler failed");
                        }
                    },
                    (status, error) => { },
                    2)))
            using (ISocket client = _lib.Connect(Net.Loopback("Echo", "TEST", port), 3, (id, flags, reader) => { }, (status, error) => clientStatus.Add(status)))
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(clientStatus));
                client.Send(7, 0, Net.Text("first"), true, 1000);
                Assert.Equal("first", Net.Take(serviceGot));
                client.Send(7, 0, Net.Text("second"), true, 1000);
                Assert.Equal("second", Net.Take(serviceGot));
            }
        }
    }
}
