/*
 * Checks that requests whose answer never comes end in an error: disposing a separate
 * SystemsManager fails its pending query with ObjectDisposedException, and an unregistration whose
 * completion broadcast lists no ids runs out the client's shortened timeout.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus;
using Xunit;

namespace NationalInstruments.SystemsManagement.Tests
{
    /// <summary>
    /// Requests whose answer does not come: the client fails them instead of waiting for ever.
    /// </summary>
    public class UnansweredRequestTests : IClassFixture<SystemsManagerTests.Connection>
    {
        private readonly SystemsManager _client;
        private readonly SystemsManagementServer _server;

        public UnansweredRequestTests(SystemsManagerTests.Connection connection)
        {
            _client = connection.Client;
            _server = connection.Server;
        }

        [Fact]
        public async Task DisposingTheManagerFailsAQueryStillWaitingForItsAnswer()
        {
            using (var bus = new MessageService("SystemsManagementUnanswered"))
            {
                // A manager on a bus of its own, so disposing it leaves the shared client usable.
                var manager = SystemsManager.Create(bus);
                _server.Silent = true;
                try
                {
                    var minions = manager.GetMinionsAsync();
                    // Dispose runs while the query is still waiting for an answer, since the
                    // server is silent.
                    manager.Dispose();

                    Assert.Same(minions, await Task.WhenAny(minions, Task.Delay(10000)));
                    await Assert.ThrowsAsync<ObjectDisposedException>(() => minions);
                }
                finally
                {
                    _server.Silent = false;
                }
            }
        }

        [Fact]
        public async Task AnUnregistrationWhoseCompletionNeverComesTimesOut()
        {
            // The service answers an unknown minion's unregistration but completes none.
            _client.AmqpMessageTimeout = 500;
            try
            {
                // The server removes nothing for this id, so the completion broadcast it sends
                // lists no ids and the client keeps waiting until the 500 timeout.
                var unregistration = _client.UnregisterMinionAsync("minion-nowhere", false);

                Assert.Same(unregistration, await Task.WhenAny(unregistration, Task.Delay(10000)));
                var timeout = await Assert.ThrowsAsync<SystemsManagementException>(() => unregistration);
                Assert.Equal(ErrorCode.Timeout, timeout.ErrorCode);
            }
            finally
            {
                _client.AmqpMessageTimeout = 180000;
            }
        }
    }
}
