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
    /// This is the response message for the TagSubscriptionCommunicator to request a list of active subscription IDs
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorGetSubscriptionsResponseBody
    {
        /// <summary>
        /// The list of active subscription ids, as the JSON name says.
        /// </summary>
        [JsonProperty("subscriptionIds")]
        public List<String> SubscriptionIds { get; set; }
    }
    #endregion // Body Implementation

    #region Message Implementation

    /// <SUMMARY>
    /// This is the response message for the TagSubscriptionCommunicator to request a list of active subscription IDs
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorGetSubscriptionsResponse : ResponseMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.GetSubscriptions message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorGetSubscriptionsResponse";

        #region Body Properties
        [JsonIgnore]
        public List<String> SubscriptionIds
        {
            get
            { return MessageBody.SubscriptionIds; }
            set
            { MessageBody.SubscriptionIds = value; }
        }
        #endregion

        #region Constructor

        /// <SUMMARY>
        /// Constructs the Message from a generic message
        /// </SUMMARY>
        /// <PARAM name="message">The GenericMessage to be deserialized</PARAM>
        public TagSubscriptionCommunicatorGetSubscriptionsResponse(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.GetSubscriptions message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorGetSubscriptionsResponse(IRoutingSource routingSource, List<String> subscriptionIds)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id must be copied, or the requester cannot match the reply.
            this.CorrelationId = routingSource.CorrelationId;
            this.SubscriptionIds = subscriptionIds;
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.GetSubscriptions error message specifying the reason for error
        /// </SUMMARY>
        public TagSubscriptionCommunicatorGetSubscriptionsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            // On an error the id list stays null.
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

        /// <summary>
        /// This field and the getter below make the body lazy, so a received message is parsed only
        /// when a property is read.
        /// </summary>
        private TagSubscriptionCommunicatorGetSubscriptionsResponseBody _body = null;

        [JsonIgnore]
        private TagSubscriptionCommunicatorGetSubscriptionsResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    var str = this.BodyString;
                    // An empty body gives a null SubscriptionIds, not an empty list.
                    _body = string.IsNullOrEmpty(str) ? new TagSubscriptionCommunicatorGetSubscriptionsResponseBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionsResponseBody>(str, _converters);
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
            // Deserialization throws if BodyBytes is not valid JSON for this body type.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the message byte representation from LabVIEW-compatible (Flattened to String) to Json.NET
        /// </summary>
        /// <param name="generic">Message without whitespaces</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a short selection of data from the message body to be printed in the logs
        /// </summary>
        /// <returns>The log string</returns>
        public string GetBodyLogString()
        {
            string logString = String.Empty;
            // Only the list's type name is logged, so the number of ids is not visible here.
            logString += String.Format(CultureInfo.InvariantCulture, "SubscriptionIds={0} | ", SubscriptionIds);
            return logString;
        }
    }
    #endregion // Message Implementation

}
