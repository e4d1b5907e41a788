/*
 * Defines the message the bus tests send: a routed request whose Text and Flags live in a private
 * body object. The body is built on first access, either parsed from the received body string or
 * created empty. The base class asks for the bytes through GetMessageBodyAsBytes, which serializes
 * the cached body with the default converters.
 */
using System;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    [Flags]
    public enum PingFlags
    {
        /// <summary>
        /// Powers of two, so values combine with |, as Fast | Loud does in the tests.
        /// </summary>
        Fast = 1,
        Loud = 2
    }

    /// <summary>
    /// A routed message written the way the message libraries write theirs: a JSON body read lazily
    /// from the received bytes and written with the bus's default converters.
    /// </summary>
    [Message(Name = Name)]
    public class PingRequest : RoutedMessage
    {
        public const string Name = "PingRequest";

        private PingBody _body;

        public PingRequest(string routingParam, string text, PingFlags flags) : base(Name, "application/json", routingParam)
        {
            Text = text;
            Flags = flags;
        }

        /// <summary>
        /// Keeps the received body unparsed until Text or Flags is read.
        /// </summary>
        public PingRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Ignored so the accessors are not serialized as members of the message itself; their
        /// values travel in the body.
        /// </summary>
        [JsonIgnore]
        public string Text
        {
            get => Body.Text;
            set => Body.Text = value;
        }

        [JsonIgnore]
        public PingFlags Flags
        {
            get => Body.Flags;
            set => Body.Flags = value;
        }

        /// <summary>
        /// Cached after the first access, so later writes to Text and Flags change the same object
        /// that GetMessageBodyAsBytes serializes.
        /// </summary>
        private PingBody Body => _body ?? (_body = string.IsNullOrEmpty(BodyString)
            ? new PingBody()
            : JsonConvert.DeserializeObject<PingBody>(BodyString, DefaultConverters));

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Body, DefaultConverters));
        }

        private class PingBody
        {
            public string Text { get; set; }

            public PingFlags Flags { get; set; }
        }
    }
}
