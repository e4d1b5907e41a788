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
    /// This is the request message for the TagSubscriptionCommunicator to remove subscriptions
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorUnsubscribeRequestBody
    {
        /// <summary>
        /// The ids of the subscriptions to remove, as listed by GetSubscriptions.
        /// </summary>
        [JsonProperty("subscriptionIds")]
        public List<String> SubscriptionIds { get; set; }
    }
    #endregion // Body Implementation

    #region Message Implementation

    /// <SUMMARY>
    /// This is the request message for the TagSubscriptionCommunicator to remove subscriptions
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorUnsubscribeRequest : RequestMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.Unsubscribe message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorUnsubscribeRequest";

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
        public TagSubscriptionCommunicatorUnsubscribeRequest(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.Unsubscribe message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorUnsubscribeRequest(List<string> subscriptionIds)
            : base(Name, "application/json", RoutingParam)
        {
            // The given list is stored by reference; it is serialized as it stands when the body
            // bytes are taken.
            this.SubscriptionIds = subscriptionIds;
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

        /// <summary>
        /// Uses the same routing name as the other requests in this group.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";

        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private TagSubscriptionCommunicatorUnsubscribeRequestBody _body = null;

        [JsonIgnore]
        private TagSubscriptionCommunicatorUnsubscribeRequestBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    var str = this.BodyString;
                    // An empty body string gives a null id list.
                    _body = string.IsNullOrEmpty(str) ? new TagSubscriptionCommunicatorUnsubscribeRequestBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorUnsubscribeRequestBody>(str, _converters);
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
            // Converts the body in place into the LabVIEW format.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorUnsubscribeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the message byte representation from LabVIEW-compatible (Flattened to String) to Json.NET
        /// </summary>
        /// <param name="generic">Message without whitespaces</param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts the body in place from the LabVIEW format back into the default JSON
            // format.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorUnsubscribeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a short selection of data from the message body to be printed in the logs
        /// </summary>
        /// <returns>The log string</returns>
        public string GetBodyLogString()
        {
            string logString = String.Empty;
            logString += String.Format(CultureInfo.InvariantCulture, "SubscriptionIds={0} | ", SubscriptionIds);
            return logString;
        }
    }
    #endregion // Message Implementation

}
