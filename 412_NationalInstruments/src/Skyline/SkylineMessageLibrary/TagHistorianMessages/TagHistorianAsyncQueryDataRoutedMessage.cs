using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{    
    /// <summary>
    /// The body for TagHistorianAsyncQueryDataRoutedMessage
    /// </summary>
    public class TagHistorianAsyncQueryDataRoutedMessageBody {
        /// <summary>
        /// Gets or sets TagHistorianAsyncValues.</summary>
        [JsonProperty("tagHistorianAsyncValues")]
        public TagHistorianAsyncValues TagHistorianAsyncValues { get; set; }
    }

    /// <summary>
    /// Message for routed message TagHistorianAsyncQueryDataRoutedMessage
    /// </summary>
    [Message(Name = TagHistorianAsyncQueryDataRoutedMessage.Name)]
    public class TagHistorianAsyncQueryDataRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The message name
        /// </summary>
        public const string Name = "TagHistorianAsyncQueryDataRoutedMessage";

        /// <summary>
        /// Cached body, parsed lazily at most once.
        /// </summary>
        private TagHistorianAsyncQueryDataRoutedMessageBody _body;
        
        /// <summary>
        /// default strongly typed constructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="body"></param>
        [JsonConstructor]
        public TagHistorianAsyncQueryDataRoutedMessage(MessageHeader header, Byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="routingSource"></param>
        /// <param name="tagHistorianAsyncValues">
        /// Maximum of 10 KB per message. So if the total amount of data becomes too much, then break it up into smaller chunks.</param>
        public TagHistorianAsyncQueryDataRoutedMessage(IRoutingSource routingSource, TagHistorianAsyncValues tagHistorianAsyncValues)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Unlike the responses, no correlation id is copied; only ReplyTo from the routing
            // source is used as the destination. The data size limit is not enforced here.
            this.TagHistorianAsyncValues = tagHistorianAsyncValues;
        }


       /// <summary>
        /// Gets or sets TagHistorianAsyncValues.</summary>
        [JsonIgnore]
        public TagHistorianAsyncValues TagHistorianAsyncValues {
            get { return MessageBody.TagHistorianAsyncValues; }
            set { MessageBody.TagHistorianAsyncValues = value; }
        }

        /// <summary>
        /// Gets the deserialized message body.
        /// </summary>
        [JsonIgnore]
        private TagHistorianAsyncQueryDataRoutedMessageBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body yields null TagHistorianAsyncValues.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagHistorianAsyncQueryDataRoutedMessageBody() : JsonConvert.DeserializeObject<TagHistorianAsyncQueryDataRoutedMessageBody>(bodyString, DefaultConverters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Returns a serialized body in byte form.
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body however large it is; splitting the data into chunks is up
            // to the sender.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
        }

       /// <summary>
        /// Static converter to go to labview
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the body in place to the LabVIEW JSON form.
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryDataRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Static converter from labview
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv, from LabVIEW JSON back to the default converters.
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryDataRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        /// <summary>
        /// Get the body as a log string.
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var result = string.Empty
                + string.Format(CultureInfo.InvariantCulture, "TagHistorianAsyncValues={0} | ", TagHistorianAsyncValues);
            return result;
        }
    }
}
