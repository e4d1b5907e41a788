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
    #region Message Implementation

    /// <SUMMARY>
    /// This is the request message for the TagSubscriptionCommunicator to subscribe to push tag updates
    /// </SUMMARY>
    [Message(Name = Name)]
    public class TagSubscriptionCommunicatorSubscribeRequest : RequestMessage
    {
        /// <SUMMARY>
        /// The TagSubscriptionCommunicator.Subscribe message name
        /// </SUMMARY>
        public const string Name = "TagSubscriptionCommunicatorSubscribeRequest";

        #region Body Properties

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
        #endregion

        #region Constructor
        /// <SUMMARY>
        /// Constructs the Message from a generic message
        /// </SUMMARY>
        /// <PARAM name="message">The GenericMessage to be deserialized</PARAM>
        public TagSubscriptionCommunicatorSubscribeRequest(GenericMessage message) : base(message)
        {
        }

        /// <SUMMARY>
        /// Constructs a TagSubscriptionCommunicator.Subscribe message specifying the required properties
        /// </SUMMARY>
        public TagSubscriptionCommunicatorSubscribeRequest(string alias, SubscriptionOptions options, List<string> tags, string workspace)
            : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one builds the body object,
            // empty because no body string exists yet.
            this.Alias = alias;
            this.Options = options;
            this.Tags = tags;
            this.Workspace = workspace;
        }

        #endregion // Constructor

        /// <SUMMARY>
        /// Gets the message body serialized as a byte array
        /// </SUMMARY>
        /// <RETURNS>The message body as a byte array</RETURNS>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body object, so values set through the properties are what
            // goes on the wire.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        #region Private

        /// <summary>
        /// Every request in this group routes to the same destination; responses route to the
        /// caller's ReplyTo instead.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";

        private static readonly JsonConverter[] _converters =
            MessageBase.DefaultConverters;

        /// <summary>
        /// Stays null until MessageBody is first read; after that all property reads and writes
        /// share this one object.
        /// </summary>
        private TagSubscriptionCommunicatorSubscribeRequestBody _body = null;

        [JsonIgnore]
        private TagSubscriptionCommunicatorSubscribeRequestBody MessageBody
        {
            get
            {
                // The body string is parsed only once; later changes to BodyString are not seen
                // after the first access.
                if (this._body == null)
                {
                    var str = this.BodyString;
                    // An empty or null body gives a default body with all fields null rather than
                    // a parse error. Malformed JSON throws from here on first property access.
                    _body = string.IsNullOrEmpty(str) ? new TagSubscriptionCommunicatorSubscribeRequestBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscribeRequestBody>(str, _converters);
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
            // Reads the bytes with the default converters, then rewrites them with the LabVIEW
            // converter, so the same message can be read on the LabVIEW side.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscribeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the message byte representation from LabVIEW-compatible (Flattened to String) to Json.NET
        /// </summary>
        /// <param name="generic">Message without whitespaces</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: parses with the LabVIEW converter and writes back with the
            // default converters.
            var body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscribeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a short selection of data from the message body to be printed in the logs
        /// </summary>
        /// <returns>The log string</returns>
        public string GetBodyLogString()
        {
            string logString = String.Empty;
            logString += String.Format(CultureInfo.InvariantCulture, "Alias={0} | ", Alias);
            logString += String.Format(CultureInfo.InvariantCulture, "Options={0} | ", Options);
            // Tags is a list, so this prints the list's type name and not its contents, and a null
            // list prints as empty.
            logString += String.Format(CultureInfo.InvariantCulture, "Tags={0} | ", Tags);
            logString += String.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);
            return logString;
        }
    }
    #endregion // Message Implementation

}
