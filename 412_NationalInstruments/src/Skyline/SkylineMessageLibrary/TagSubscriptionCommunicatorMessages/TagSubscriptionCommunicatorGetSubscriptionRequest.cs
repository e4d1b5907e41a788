#pragma warning disable SA1507
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    #region Body Implementation

    /// <SUMMARY>
    /// This is the request message for the TagSubscriptionCommunicator to request subscription information
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorGetSubscriptionRequestBody
    {
        /// <summary>
        /// Serialized in camel case to match the JSON names the other side uses.
        /// </summary>
        [JsonProperty("subscriptionId")]
        public String SubscriptionId { get; set; }
    }
    #endregion // Body Implementation

    #region Message Implementation

    /// <SUMMARY>
    /// This is the request message for the TagSubscriptionCommunicator to request subscription information
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorGetSubscriptionRequest : RequestMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.GetSubscription message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorGetSubscriptionRequest";

        #region Body Properties

        [JsonIgnore]
        public String SubscriptionId
        {
            get
            { return MessageBody.SubscriptionId; }
            set
            { MessageBody.SubscriptionId = value; }
        }
        #endregion

        #region Constructor
        /// <SUMMARY>
        /// Constructs the Message from a generic message
        /// </SUMMARY>
        /// <PARAM name="message">The GenericMessage to be deserialized</PARAM>
        public TagSubscriptionCommunicatorGetSubscriptionRequest(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.GetSubscription message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorGetSubscriptionRequest(string subscriptionId)
            : base(Name, "application/json", RoutingParam)
        {
            // The body is built lazily on this first write, starting from an empty object because
            // no body string exists yet.
            this.SubscriptionId = subscriptionId;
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
        /// The request is routed by this fixed name, the same one used by the other requests here.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";

        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        private TagSubscriptionCommunicatorGetSubscriptionRequestBody _body = null;

        [JsonIgnore]
        private TagSubscriptionCommunicatorGetSubscriptionRequestBody MessageBody
        {
            get
            {
                // Caching keeps the property getters from parsing the JSON again on every read.
                if (this._body == null)
                {
                    var str = this.BodyString;
                    // A missing body gives an object whose SubscriptionId is null.
                    _body = string.IsNullOrEmpty(str) ? new TagSubscriptionCommunicatorGetSubscriptionRequestBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionRequestBody>(str, _converters);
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
            // Round-trips through the typed body, so JSON members the body class does not declare
            // are dropped.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the message byte representation from LabVIEW-compatible (Flattened to String) to Json.NET
        /// </summary>
        /// <param name="generic">Message without whitespaces</param>
        public static void FromLv(GenericMessage generic)
        {
            // Input is expected in the LabVIEW converter's format. Members the body class does not
            // declare are dropped.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            return logString;
        }
    }
    #endregion // Message Implementation

}
