/*
 * Covers message headers and the path a typed message takes through its generic form. A
 * PingRequest is built, wrapped with its header and body bytes in a GenericMessage, sent through
 * JSON and rebuilt, and its identifying fields must match. Other tests check how the header builds
 * routing keys, stores flags and the reply address as string properties, and carries an error as
 * properties that a header rebuilt from a copy of them reads back. The last test checks that only
 * a message named as a generic response converts to one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Skyline.MessageBus.Errors;
using Newtonsoft.Json;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    public class MessageTests
    {
        [Fact]
        public void MessageBodyAndHeaderSurviveTheTripThroughAGenericMessage()
        {
            var sent = new PingRequest("Pinger", "hello", PingFlags.Fast | PingFlags.Loud);
            // The routing key joins the fixed prefix, the routing parameter and the message name
            // with dots.
            Assert.Equal("Skyline.Pinger.PingRequest", sent.RoutingKey);
            // A new PingRequest expects no response by default.
            Assert.True(sent.IgnoreResponse);
            // A fresh message correlates to itself: its correlation id is its own message id.
            Assert.Equal(sent.Header.MessageId, sent.CorrelationId);
            // BodyBytes goes through the default converters, so the flags appear as a name array.
            Assert.Contains("\"Flags\":[\"Fast\",\"Loud\"]", Encoding.UTF8.GetString(sent.BodyBytes));

            // The generic form is what travels; as JSON it keeps header properties and body bytes.
            var json = JsonConvert.SerializeObject(new GenericMessage(sent.Header, sent.BodyBytes));
            var generic = JsonConvert.DeserializeObject<GenericMessage>(json);
            // The body is not parsed here; PingRequest reads it on first access to Text or Flags.
            var received = new PingRequest(generic);

            Assert.Equal("hello", received.Text);
            Assert.Equal(PingFlags.Fast | PingFlags.Loud, received.Flags);
            Assert.Equal(PingRequest.Name, received.MessageName);
            Assert.Equal(sent.CorrelationId, received.CorrelationId);
            Assert.Equal(sent.MessageId, received.MessageId);
            // IgnoreResponse survives because it travels as a header property.
            Assert.True(received.IgnoreResponse);
        }

        [Fact]
        public void HeaderRoutingAndPropertyRules()
        {
            // A null routing parameter is left out, giving two parts instead of three.
            Assert.Equal("Skyline.Name", MessageHeader.GetRoutingKey(null, "Name"));
            var header = new MessageHeader("Name", "application/json", "Svc");
            Assert.Equal(DateTimeKind.Utc, header.Timestamp.Kind);

            header.IgnoreResponse = true;
            header.IgnoreResponse = false;
            // Clearing the flag removes the property rather than storing false.
            Assert.False(header.Properties.ContainsKey("IgnoreResponse"));

            Assert.Equal(string.Empty, header.ReplyTo);
            // EnsureProperties fills ReplyTo only while it is empty; the second call leaves
            // Caller_1 in place.
            header.EnsureProperties("Caller_1");
            Assert.Equal("Caller_1", header.ReplyTo);
            header.EnsureProperties("Other");
            Assert.Equal("Caller_1", header.ReplyTo);
            // The log form shows only the last eight characters of the message id.
            Assert.Contains("Id=" + header.MessageId.GetLast(8), header.LogString);
        }

        [Fact]
        public void ErrorsTravelInHeaderProperties()
        {
            var header = new MessageHeader("Name", "application/json", null);
            Assert.Null(header.Error);
            Assert.False(header.HasError);

            header.Error = new Error(SkylineErrorCodes.InternalServiceError, "Broker gone", new List<string> { "a", "b" });
            // Only the property dictionary is copied, so the error must live entirely in header
            // properties.
            var copy = new MessageHeader { Properties = new Dictionary<string, string>(header.Properties) };
            Assert.True(copy.HasError);
            Assert.Same(SkylineErrorCodes.InternalServiceError, copy.Error.Code);
            Assert.Equal("Broker gone", copy.Error.Info);
            Assert.Equal(new[] { "a", "b" }, copy.Error.Args);

            // A code nobody registered in this process still reads back under its qualified name.
            copy.SetProperty("ErrorCode", "Elsewhere.Some.Code");
            // An unregistered qualified name splits at its first dot: category Elsewhere, name
            // Some.Code.
            Assert.Equal("Elsewhere", copy.Error.Code.Category);
            Assert.Equal("Some.Code", copy.Error.Code.Name);
            // Reading the code back does not register it.
            Assert.Null(ErrorCode.Lookup("Elsewhere.Some.Code"));
        }

        [Fact]
        public void ANewErrorReplacesTheInfoAndArgsOfTheOldOne()
        {
            var header = new MessageHeader("Name", "application/json", null);
            header.Error = new Error(SkylineErrorCodes.InternalServiceError, "Broker gone", new List<string> { "a", "b" });
            // The null info of the new error clears the old text, and the new args list replaces
            // the old one rather than adding to it.
            header.Error = new Error(SkylineErrorCodes.NotFound, null, new List<string> { "c" });

            Assert.Same(SkylineErrorCodes.NotFound, header.Error.Code);
            Assert.True(string.IsNullOrEmpty(header.Error.Info));
            Assert.Equal(new[] { "c" }, header.Error.Args);
        }

        [Fact]
        public void OnlyAGenericResponseConvertsToOne()
        {
            var header = new MessageHeader(GenericResponse.Name, "application/json", "Caller_1");
            // The header's name is GenericResponse.Name, so the body is parsed as a generic
            // response.
            var response = new GenericMessage(header, Encoding.UTF8.GetBytes("{\"RequestName\":\"PingRequest\"}")).ToGenericResponse();
            Assert.Equal("PingRequest", response.RequestName);

            var ping = new PingRequest("Pinger", "x", PingFlags.Fast);
            // Any other message name gives null rather than an exception.
            Assert.Null(new GenericMessage(ping.Header, ping.BodyBytes).ToGenericResponse());
        }
    }
}
