using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Handler;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    public class Issue109Share6Tests
    {
        private static AmqpConnectionManager Broker()
        {
            AmqpConfigurationManager.Reset();
            ConfigurationTests.SetEnvironment(Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            var connection = new AmqpConnectionManager(AmqpConfigurationManager.GetConfiguration());
#pragma warning disable 618
            connection.MsecsToWaitForConnection = 10000;
#pragma warning restore 618
            return connection;
        }

        [Fact]
        public void ADeliveryWithANumberInItsHeadersReachesTheCallback()
        {
            var queue = "Issue109Share6." + Guid.NewGuid().ToString("N");
            var received = new BlockingCollection<GenericMessage>();
            try
            {
                using (var connection = Broker())
                using (var consumer = new AmqpConsumer(new AmqpConsumerBuilder(queue, received.Add) { ConnectionManager = connection }))
                using (var channel = connection.CreateChannel())
                {
                    consumer.StartHandlingMessages();
                    var properties = channel.CreateBasicProperties();
                    properties.Type = "Ping";
                    properties.Headers = new Dictionary<string, object> { { "Attempt", 3 }, { "Text", Encoding.UTF8.GetBytes("plain") } };
                    channel.BasicPublish("", queue, false, properties, Encoding.UTF8.GetBytes("{}"));

                    Assert.True(received.TryTake(out var message, 10000));
                    Assert.Equal("3", message.Header.GetProperty("Attempt"));
                    Assert.Equal("plain", message.Header.GetProperty("Text"));
                }
            }
            finally
            {
                AmqpConfigurationManager.Reset();
            }
        }

        [Fact]
        public void AnIgnoredResponseWithAnErrorIsNotAFailureWithoutATraceLogger()
        {
            try
            {
                using (var connection = Broker())
                using (var service = new MessageService(new MessageServiceBuilder("Issue109Server") { ConnectionManager = connection }))
                {
                    var request = new PingRequest("Issue109Server", "x", PingFlags.Fast);
                    Assert.True(request.IgnoreResponse);
                    service.PublishGenericResponse(request, new Error(SkylineErrorCodes.NotFound));
                }
            }
            finally
            {
                AmqpConfigurationManager.Reset();
            }
        }

        [Fact]
        public void ANewErrorReplacesTheInfoAndArgsOfTheOldOne()
        {
            var header = new MessageHeader("Name", "application/json", null);
            header.Error = new Error(SkylineErrorCodes.InternalServiceError, "Broker gone", new List<string> { "a", "b" });
            header.Error = new Error(SkylineErrorCodes.NotFound, null, new List<string> { "c" });

            Assert.Same(SkylineErrorCodes.NotFound, header.Error.Code);
            Assert.True(string.IsNullOrEmpty(header.Error.Info));
            Assert.Equal(new[] { "c" }, header.Error.Args);
        }

        private sealed class Unavailable : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.ServiceUnavailable));
            }
        }

        [Fact]
        public void TheWaitBetweenRetriesEndsWhenTheCallerCancels()
        {
            var waits = new[] { TimeSpan.FromSeconds(20) };
            var handler = new HttpClientWaitAndRetryHandler("test", (ITraceLogger)null, waits, new Unavailable());
            using (var cancel = new CancellationTokenSource())
            using (var invoker = new HttpMessageInvoker(handler))
            {
                var sending = invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://localhost/"), cancel.Token);
                cancel.CancelAfter(100);

                Assert.True(((Task)sending).ContinueWith(t => { }).Wait(5000));
                Assert.True(sending.IsCanceled);
            }
        }
    }
}
