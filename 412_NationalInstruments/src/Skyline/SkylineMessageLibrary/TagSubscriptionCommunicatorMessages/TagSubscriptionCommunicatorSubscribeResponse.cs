#pragma warning disable SA1507
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    #region Body Implementation

    /// <SUMMARY>
    /// This is the body of the response message for the TagSubscriptionCommunicator to subscribe to push tag updates
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorSubscribeResponseBody
    {
        /// <summary>
        /// The JSON names here are the wire contract; renaming them breaks peers that read these
        /// bodies.
        /// </summary>
        [JsonProperty("subscriptionId")]
        public String SubscriptionId { get; set; }

        [JsonProperty("alias")]
        public String Alias { get; set; }

        /// <summary>
        /// Holds tags from the request that did not exist. It is null when the sender leaves it
        /// unset.
        /// </summary>
        [JsonProperty("nonexistentTags")]
        public List<String> NonexistentTags { get; set; }
    }
    #endregion // Body Implementation

    #region Message Implementation

    /// <SUMMARY>
    /// This is the response message for the TagSubscriptionCommunicator to subscribe to push tag updates
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorSubscribeResponse : ResponseMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.Subscribe message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorSubscribeResponse";

        #region Body Properties
        [JsonIgnore]
        public String SubscriptionId
        {
            get
            { return MessageBody.SubscriptionId; }
            set
            { MessageBody.SubscriptionId = value; }
        }

        [JsonIgnore]
        public String Alias
        {
            get
            { return MessageBody.Alias; }
            set
            { MessageBody.Alias = value; }
        }

        [JsonIgnore]
        public List<String> NonexistentTags
        {
            get
            { return MessageBody.NonexistentTags; }
            set
            { MessageBody.NonexistentTags = value; }
        }
        #endregion

        #region Constructor

        /// <SUMMARY>
        /// Constructs the Message from a generic message
        /// </SUMMARY>
        /// <PARAM name="message">The GenericMessage to be deserialized</PARAM>
        public TagSubscriptionCommunicatorSubscribeResponse(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.Subscribe message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorSubscribeResponse(IRoutingSource routingSource, String subscriptionId, String alias, List<String> nonexistentTags)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this reply to its request.
            this.CorrelationId = routingSource.CorrelationId;
            this.SubscriptionId = subscriptionId;
            this.Alias = alias;
            // The list reference is stored as given, so later changes to the caller's list show up
            // when the message is serialized.
            this.NonexistentTags = nonexistentTags;
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.Subscribe error message specifying the reason for error
        /// </SUMMARY>
        public TagSubscriptionCommunicatorSubscribeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The body fields stay unset on an error reply. If read, MessageBody falls back to an
            // empty body.
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }
        #endregion // Constructor

        /// <SUMMARY>
        /// Gets the message body serialized as a byte array
        /// </SUMMARY>
        /// <RETURNS>The message body as a byte array</RETURNS>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        #region Private

        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private TagSubscriptionCommunicatorSubscribeResponseBody _body = null;

        [JsonIgnore]
        private TagSubscriptionCommunicatorSubscribeResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    var str = this.BodyString;
                    // An absent body gives an empty object, so every field reads as null instead
                    // of throwing.
                    _body = string.IsNullOrEmpty(str) ? new TagSubscriptionCommunicatorSubscribeResponseBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscribeResponseBody>(str, _converters);
                }
                return this._body;
            }
        }
        #endregion

        /// <summary>
        /// Converts the message byte representation from Json.NET to LabVIEW-compatible (Flattened to String)
        /// </summary>
        /// <param name="generic">Message in flattened to string</param>
        public static void ToLv(GenericMessage generic)
        {
            // Works in place on the generic message; BodyBytes must hold valid JSON or
            // deserialization throws.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscribeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the message byte representation from LabVIEW-compatible (Flattened to String) to Json.NET
        /// </summary>
        /// <param name="generic">Message without whitespaces</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscribeResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a short selection of data from the message body to be printed in the logs
        /// </summary>
        /// <returns>The log string</returns>
        public string GetBodyLogString()
        {
            string logString = String.Empty;
            logString += String.Format(CultureInfo.InvariantCulture, "SubscriptionId={0} | ", SubscriptionId);
            logString += String.Format(CultureInfo.InvariantCulture, "Alias={0} | ", Alias);
            // A null or list value prints without its elements; only the type name or an empty
            // string appears.
            logString += String.Format(CultureInfo.InvariantCulture, "NonexistentTags={0} | ", NonexistentTags);
            return logString;
        }
    }
    #endregion // Message Implementation

}
