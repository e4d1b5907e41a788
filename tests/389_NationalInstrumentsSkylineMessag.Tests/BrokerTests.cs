/*
 * Every test shares one AmqpConnectionManager, built from configuration set through the
 * SYSTEMLINK_AMQP variables, and creates its services on that connection. The constructor resets
 * the cached configuration before filling the variables, and Dispose closes the connection and
 * resets it again. The tests cover a synchronous request answered through the caller's reply
 * queue, routed messages keeping the caller's response options, header values of different types
 * being read back as strings, and publishing an error reply to a request that ignores responses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Errors;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    /// <summary>
    /// Services talking through the RabbitMQ broker that .ci/run starts on this machine
    /// (SYSTEMLINK_AMQP_HOST, default localhost, as guest).
    /// </summary>
    public class BrokerTests : IDisposable
    {
        private readonly AmqpConnectionManager _connection;

        public BrokerTests()
        {
            // The configuration is cached, so it is reset before the variables change or the new
            // host would not be read.
            AmqpConfigurationManager.Reset();
            ConfigurationTests.SetEnvironment(Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            _connection = new AmqpConnectionManager(AmqpConfigurationManager.GetConfiguration());
#pragma warning disable 618
            _connection.MsecsToWaitForConnection = 10000;
#pragma warning restore 618
        }

        public void Dispose()
        {
            _connection.Dispose();
            // Reset again so later test classes do not inherit this broker configuration.
            AmqpConfigurationManager.Reset();
        }

        private MessageService CreateService(string name)
        {
            // Each service built here uses the shared connection.
            return new MessageService(new MessageServiceBuilder(name) { ConnectionManager = _connection });
        }

        [Fact]
        public void ARequestIsAnsweredThroughTheCallersReplyQueue()
        {
            using (var server = CreateService("PingServer"))
            using (var client = CreateService("PingClient"))
            {
                server.Subscriber.RegisterBinding("PingServer", PingRequest.Name);
                server.RegisterCallback(typeof(PingRequest), message =>
                {
                    var request = new PingRequest(message);
                    // The text "fail" produces a NotFound error reply; any other text gets a reply
                    // with no error.
                    server.PublishGenericResponse(request, request.Text == "fail" ? new Error(SkylineErrorCodes.NotFound) : null);
                });

                var answer = client.PublishSynchronousMessage(new PingRequest("PingServer", "hello", PingFlags.Fast), 10000);
                Assert.NotNull(answer);
                Assert.Equal(PingRequest.Name, answer.RequestName);
                Assert.False(answer.HasError);
                // Origin carries the answering service's name.
                Assert.Equal(server.ServiceName, answer.Origin);

                var failed = client.PublishSynchronousMessage(new PingRequest("PingServer", "fail", PingFlags.Fast), 10000);
                // Error codes are compared by reference, so the reply's code must be the same
                // shared NotFound instance.
                Assert.Same(SkylineErrorCodes.NotFound, failed.Error.Code);
                Assert.Equal("Not found.", failed.Error.Info);

                server.UnregisterCallback(typeof(PingRequest));
                // With the callback gone nothing answers, and the synchronous call returns null
                // when its 500 ms timeout ends.
                Assert.Null(client.PublishSynchronousMessage(new PingRequest("PingServer", "late", PingFlags.Fast), 500));
            }
        }

        [Fact]
        public async Task RoutedMessagesCarryTheCallersChoiceOfResponse()
        {
            using (var server = CreateService("RoutedServer"))
            using (var client = CreateService("RoutedClient"))
            {
                var received = new TaskCompletionSource<GenericMessage>();
                // TrySetResult keeps only the first delivery and ignores any later ones.
                server.RegisterCallback(typeof(PingRequest), message => received.TrySetResult(message));
                var communicator = new AmqpServiceCommunicator(client.Subscriber, client.Subscriber, client);

                // The false and "key-1" arguments come back as IgnoreResponse false and the
                // header's ApiKey, and ReplyTo is set to the client's full name.
                communicator.PublishRouted(new PingRequest(server.FullName, "routed", PingFlags.Loud), false, "key-1");
                // Task.Delay works as a 10-second timeout: the test fails if the delay finishes
                // first.
                Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(10000)));
                var message = new PingRequest(received.Task.Result);
                Assert.False(message.IgnoreResponse);
                Assert.Equal("key-1", message.Header.ApiKey);
                Assert.Equal(PingFlags.Loud, message.Flags);
                Assert.Equal(client.FullName, message.ReplyTo);

                using (var cancel = new CancellationTokenSource())
                {
                    // "Nobody" never answers, so only the cancel can end this 60-second wait.
                    var waiting = client.PublishSynchronousMessageAsync(new PingRequest("Nobody", "x", PingFlags.Fast), 60000, cancel.Token);
                    cancel.Cancel();
                    await Assert.ThrowsAnyAsync<OperationCanceledException>(() => waiting);
                }
            }
        }

        [Fact]
        public void ADeliveryWithANumberInItsHeadersReachesTheCallback()
        {
            // A unique queue name keeps runs from reading each other's deliveries.
            var queue = "HeaderValues." + Guid.NewGuid().ToString("N");
            var received = new BlockingCollection<GenericMessage>();
            using (var consumer = new AmqpConsumer(new AmqpConsumerBuilder(queue, received.Add) { ConnectionManager = _connection }))
            using (var channel = _connection.CreateChannel())
            {
                consumer.StartHandlingMessages();
                var properties = channel.CreateBasicProperties();
                properties.Type = "Ping";
                // An integer and a UTF-8 byte array as header values; both must reach the message
                // header as strings.
                properties.Headers = new Dictionary<string, object> { { "Attempt", 3 }, { "Text", Encoding.UTF8.GetBytes("plain") } };
                // Publishing to the default exchange "" with the queue name as routing key
                // delivers straight to that queue.
                channel.BasicPublish("", queue, false, properties, Encoding.UTF8.GetBytes("{}"));

                Assert.True(received.TryTake(out var message, 10000));
                Assert.Equal("3", message.Header.GetProperty("Attempt"));
                Assert.Equal("plain", message.Header.GetProperty("Text"));
            }
        }

        [Fact]
        public void AnIgnoredResponseWithAnErrorIsNotAFailureWithoutATraceLogger()
        {
            using (var service = CreateService("QuietServer"))
            {
                var request = new PingRequest("QuietServer", "x", PingFlags.Fast);
                // A request built with PingFlags.Fast is marked to ignore responses.
                Assert.True(request.IgnoreResponse);
                // The test passes as long as this call does not throw, even though there is no
                // trace logger to record the error.
                service.PublishGenericResponse(request, new Error(SkylineErrorCodes.NotFound));
            }
        }
    }
}
