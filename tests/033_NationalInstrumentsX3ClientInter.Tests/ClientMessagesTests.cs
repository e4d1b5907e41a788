/*
 * Checks that client request and response lists survive XmlSerializer round trips, that a
 * serializer refuses a request type it was not given, and how RequestCompletedEventArgs guards its
 * Response. RoundTrip writes a value to bytes and reads it back through an XmlReader, and each
 * test compares what comes out with what went in. Each serializer is given the concrete message
 * types as extra types, which lets it write and read the derived requests and responses held in a
 * list.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

namespace NationalInstruments.X3.ClientInterfaces.Tests
{
    public class ClientMessagesTests
    {
        private static T RoundTrip<T>(XmlSerializer serializer, T value)
        {
            // The socket client's way: serialize to a byte stream, read back through an XmlReader.
            using (var byteStream = new MemoryStream())
            {
                serializer.Serialize(byteStream, value);
                using (var readStream = new MemoryStream(byteStream.ToArray()))
                using (var xmlReader = XmlReader.Create(readStream))
                {
                    // CanDeserialize checks that the reader is at the serializer's root element
                    // before Deserialize reads it.
                    Assert.True(serializer.CanDeserialize(xmlReader));
                    return (T)serializer.Deserialize(xmlReader);
                }
            }
        }

        [Fact]
        public void RequestAndResponseListsRoundTripThroughTheXmlSerializer()
        {
            var requestSerializer = new XmlSerializer(typeof(ClientRequestList),
                new[] { typeof(AppShutdownRequest), typeof(ReceiveServerMessagesOnConnectionRequest) });
            var sent = new AppShutdownRequest
            {
                IPAddress = "localhost",
                CatchExceptionAndSendBackAsExceptionResponse = true,
                CrashAppOtherThread = true,
                CrashAppExceptionString = "boom <&>"
            };

            // The markup characters in the exception string must come back unchanged, which
            // XmlSerializer achieves by escaping them on write.
            var received = RoundTrip(requestSerializer, new ClientRequestList(sent));

            var request = Assert.IsType<AppShutdownRequest>(Assert.Single(received.List));
            Assert.Equal("localhost", request.IPAddress);
            Assert.True(request.CatchExceptionAndSendBackAsExceptionResponse);
            // KillApp was never set, so it reads back as false.
            Assert.False(request.KillApp);
            Assert.True(request.CrashAppOtherThread);
            Assert.Equal("boom <&>", request.CrashAppExceptionString);

            // ExceptionResponse is the known type every response serializer adds.
            var responseSerializer = new XmlSerializer(typeof(ClientResponseList),
                new[] { typeof(AppShutdownResponse), typeof(ExceptionResponse) });
            var responses = RoundTrip(responseSerializer, new ClientResponseList(new ExceptionResponse { ExceptionString = "desktop failed" }));
            Assert.Equal("desktop failed", Assert.IsType<ExceptionResponse>(Assert.Single(responses.List)).ExceptionString);
            Assert.IsType<AppShutdownResponse>(Assert.Single(RoundTrip(responseSerializer, new ClientResponseList(new AppShutdownResponse())).List));
        }

        [Fact]
        public void RequestOfATypeTheSerializerDoesNotKnowIsRefused()
        {
            var requestSerializer = new XmlSerializer(typeof(ClientRequestList), new[] { typeof(AppShutdownRequest) });
            // Serializing an instance of a type that was not passed to the serializer throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() =>
                requestSerializer.Serialize(new MemoryStream(), new ClientRequestList(new ReceiveServerMessagesOnConnectionRequest())));
        }

        [Fact]
        public void ResponseIsReadableOnlyOnSuccess()
        {
            var response = new AppShutdownResponse();
            // With no error and no cancellation, Response returns the object that was passed in.
            Assert.Same(response, new RequestCompletedEventArgs(null, false, null, response).Response);

            var failed = new RequestCompletedEventArgs(new ObjectDisposedException("client"), false, "state", null);
            // An error makes Response throw TargetInvocationException wrapping that error, while
            // UserState stays readable.
            var thrown = Assert.Throws<TargetInvocationException>(() => failed.Response);
            Assert.IsType<ObjectDisposedException>(thrown.InnerException);
            Assert.Equal("state", failed.UserState);

            // A cancelled request drops its error and reports the cancellation.
            var cancelled = new RequestCompletedEventArgs(new Exception("ignored"), true, null, response);
            Assert.Null(cancelled.Error);
            Assert.Throws<InvalidOperationException>(() => cancelled.Response);
        }
    }
}
