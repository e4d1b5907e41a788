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
    /// The body for TagHistorianQueryResponse
    /// </summary>
    public class TagHistorianQueryResponseBody {
        /// <summary>
        /// Gets or sets TagHistorianValues.</summary>
        [JsonProperty("tagHistorianValues")]
        public TagHistorianValues TagHistorianValues { get; set; }
    }

    /// <summary>
    /// Class represents message TagHistorianQueryResponse
    /// </summary>
    [Message(Name = TagHistorianQueryResponse.Name)]
    public class TagHistorianQueryResponse : ResponseMessage
    {
        /// <summary>
        /// Message name for TagHistorianQueryResponse
        /// </summary>
        public const string Name = "TagHistorianQueryResponse";

        /// <summary>
        /// Cached body, filled lazily from BodyString on first access and shared by the getter, the
        /// setter and the serializer.
        /// </summary>
        private TagHistorianQueryResponseBody _body;

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="body"></param>
        [JsonConstructor]
        public TagHistorianQueryResponse(MessageHeader header, Byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="routingSource"></param>
        /// <param name="tagHistorianValues"></param>
        public TagHistorianQueryResponse(IRoutingSource routingSource, TagHistorianValues tagHistorianValues)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the correlation id from the request so the caller can match this reply; the
            // reply address comes from routingSource.ReplyTo.
            CorrelationId = routingSource.CorrelationId;
            this.TagHistorianValues = tagHistorianValues;
        }

        /// <summary>
        /// preconfigured default contructor with an error attached
        /// </summary>
        /// <param name="routingSource"></param>
        /// <param name="error"></param>
        public TagHistorianQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error form never touches MessageBody, so TagHistorianValues stays unset and
            // serializes as null if it is read later.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

       /// <summary>
        /// Gets or sets TagHistorianValues.</summary>
        [JsonIgnore]
        public TagHistorianValues TagHistorianValues {
            get { return MessageBody.TagHistorianValues; }
            set { MessageBody.TagHistorianValues = value; }
        }

        /// <summary>
        /// Gets the deserialized message body.
        /// </summary>
        [JsonIgnore]
        private TagHistorianQueryResponseBody MessageBody
        {
            get
            {
                // It deserializes only once; an empty body gives a body whose TagHistorianValues
                // is null.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TagHistorianQueryResponseBody() : JsonConvert.DeserializeObject<TagHistorianQueryResponseBody>(bodyString, DefaultConverters);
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
            // Sends the cached body, so values assigned after construction are included.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
        }

       /// <summary>
        /// Static converter to go to labview
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the body in place into the LabVIEW JSON form; it throws if BodyBytes is
            // null or is not valid JSON.
            var body = JsonConvert.DeserializeObject<TagHistorianQueryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Static converter from labview
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // This reverses ToLv, and members not declared on the body class are dropped.
            var body = JsonConvert.DeserializeObject<TagHistorianQueryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        /// <summary>
        /// Get the body as a log string.
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var result = string.Empty
                + string.Format(CultureInfo.InvariantCulture, "TagHistorianValues={0} | ", TagHistorianValues);
            return result;
        }
    }
}
