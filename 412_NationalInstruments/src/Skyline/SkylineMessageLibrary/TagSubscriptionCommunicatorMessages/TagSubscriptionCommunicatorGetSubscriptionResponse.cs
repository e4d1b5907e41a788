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
    /// This is the response message for the TagSubscriptionCommunicator to request subscription information
    /// </SUMMARY>
    public class TagSubscriptionCommunicatorGetSubscriptionResponseBody
    {
        /// <summary>
        /// A bool defaults to false, so a reply without this field reads as an invalid
        /// subscription.
        /// </summary>
        [JsonProperty("validSubscription")]
        public Boolean ValidSubscription { get; set; }

        [JsonProperty("alias")]
        public String Alias { get; set; }

        /// <summary>
        /// The options use the same SubscriptionOptions type as the subscribe request, so both
        /// sides share one layout.
        /// </summary>
        [JsonProperty("options")]
        public SubscriptionOptions Options { get; set; }

        [JsonProperty("tags")]
        public List<String> Tags { get; set; }

        [JsonProperty("workspace")]
        public String Workspace { get; set; }

        /// <summary>
        /// Owner is sent only in this reply; the subscribe request has no owner field.
        /// </summary>
        [JsonProperty("owner")]
        public String Owner { get; set; }
    }
    #endregion // Body Implementation

    #region Message Implementation

    /// <SUMMARY>
    /// This is the response message for the TagSubscriptionCommunicator to request subscription information
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorGetSubscriptionResponse : ResponseMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.GetSubscription message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorGetSubscriptionResponse";

        #region Body Properties
        [JsonIgnore]
        public Boolean ValidSubscription
        {
            // If the body string is empty, this returns false rather than failing.
            get
            { return MessageBody.ValidSubscription; }
            set
            { MessageBody.ValidSubscription = value; }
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
        public SubscriptionOptions Options
        {
            get
            { return MessageBody.Options; }
            set
            { MessageBody.Options = value; }
        }

        [JsonIgnore]
        public List<String> Tags
        {
            get
            { return MessageBody.Tags; }
            set
            { MessageBody.Tags = value; }
        }

        [JsonIgnore]
        public String Workspace
        {
            get
            { return MessageBody.Workspace; }
            set
            { MessageBody.Workspace = value; }
        }

        [JsonIgnore]
        public String Owner
        {
            get
            { return MessageBody.Owner; }
            set
            { MessageBody.Owner = value; }
        }
        #endregion

        #region Constructor

        /// <SUMMARY>
        /// Constructs the Message from a generic message
        /// </SUMMARY>
        /// <PARAM name="message">The GenericMessage to be deserialized</PARAM>
        public TagSubscriptionCommunicatorGetSubscriptionResponse(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.GetSubscription message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorGetSubscriptionResponse(IRoutingSource routingSource, Boolean validSubscription, String alias, SubscriptionOptions options, List<String> tags, String workspace, String owner)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply goes to routingSource.ReplyTo and carries its correlation id; both must
            // come from the request being answered.
            this.CorrelationId = routingSource.CorrelationId;
            this.ValidSubscription = validSubscription;
            this.Alias = alias;
            this.Options = options;
            this.Tags = tags;
            this.Workspace = workspace;
            // Fields are set one by one through MessageBody, and the first set creates the body
            // lazily.
            this.Owner = owner;
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.GetSubscription error message specifying the reason for error
        /// </SUMMARY>
        public TagSubscriptionCommunicatorGetSubscriptionResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            // An error reply leaves the body empty, so ValidSubscription reads as false.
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

        private TagSubscriptionCommunicatorGetSubscriptionResponseBody _body = null;

        [JsonIgnore]
        private TagSubscriptionCommunicatorGetSubscriptionResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    var str = this.BodyString;
                    // An empty body string gives default values: false, and null for every
                    // reference field.
                    _body = string.IsNullOrEmpty(str) ? new TagSubscriptionCommunicatorGetSubscriptionResponseBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionResponseBody>(str, _converters);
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
            // Rewrites BodyBytes in place from the default JSON format into the LabVIEW format.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the message byte representation from LabVIEW-compatible (Flattened to String) to Json.NET
        /// </summary>
        /// <param name="generic">Message without whitespaces</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites BodyBytes in place from the LabVIEW format back into the default JSON
            // format.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetSubscriptionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a short selection of data from the message body to be printed in the logs
        /// </summary>
        /// <returns>The log string</returns>
        public string GetBodyLogString()
        {
            string logString = String.Empty;
            // With the invariant culture, the bool prints as True or False.
            logString += String.Format(CultureInfo.InvariantCulture, "ValidSubscription={0} | ", ValidSubscription);
            logString += String.Format(CultureInfo.InvariantCulture, "Alias={0} | ", Alias);
            logString += String.Format(CultureInfo.InvariantCulture, "Options={0} | ", Options);
            // Options and Tags print through their ToString, so the list shows as a type name, not
            // its entries.
            logString += String.Format(CultureInfo.InvariantCulture, "Tags={0} | ", Tags);
            logString += String.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);
            logString += String.Format(CultureInfo.InvariantCulture, "Owner={0} | ", Owner);
            return logString;
        }
    }
    #endregion // Message Implementation

}
