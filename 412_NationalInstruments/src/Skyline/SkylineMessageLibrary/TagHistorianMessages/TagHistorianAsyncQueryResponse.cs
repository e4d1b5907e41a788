using System;
using System.Collections.Generic;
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
    /// The body for TagHistorianAsyncQueryResponse
    /// </summary>
    public class TagHistorianAsyncQueryResponseBody {
        /// <summary>
        /// Gets or sets QueryJobs.    
        /// One per queried tag.</summary>
        [JsonProperty("queryJobs")]
        public List<HistoricalTagAsyncQueryJob> QueryJobs { get; set; }
    }

    /// <summary>
    /// Class represents message TagHistorianAsyncQueryResponse
    /// </summary>
    [Message(Name = TagHistorianAsyncQueryResponse.Name)]
    public class TagHistorianAsyncQueryResponse : ResponseMessage
    {
        /// <summary>
        /// Message name for TagHistorianAsyncQueryResponse
        /// </summary>
        public const string Name = "TagHistorianAsyncQueryResponse";

        /// <summary>
        /// Cached body, built from BodyString on first access and reused afterwards.
        /// </summary>
        private TagHistorianAsyncQueryResponseBody _body;

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="body"></param>
        [JsonConstructor]
        public TagHistorianAsyncQueryResponse(MessageHeader header, Byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="routingSource"></param>
        /// <param name="queryJobs">
        /// One per queried tag.</param>
        public TagHistorianAsyncQueryResponse(IRoutingSource routingSource, List<HistoricalTagAsyncQueryJob> queryJobs)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the correlation id so the requester can pair this reply with its async query.
            CorrelationId = routingSource.CorrelationId;
            // No check is made that there is one job per queried tag; the list is stored as given.
            this.QueryJobs = queryJobs;
        }

        /// <summary>
        /// preconfigured default contructor with an error attached
        /// </summary>
        /// <param name="routingSource"></param>
        /// <param name="error"></param>
        public TagHistorianAsyncQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error form leaves QueryJobs unset, so it reads as null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

       /// <summary>
        /// Gets or sets QueryJobs.    
        /// One per queried tag.</summary>
        [JsonIgnore]
        public List<HistoricalTagAsyncQueryJob> QueryJobs {
            get { return MessageBody.QueryJobs; }
            set { MessageBody.QueryJobs = value; }
        }

        /// <summary>
        /// Gets the deserialized message body.
        /// </summary>
        [JsonIgnore]
        private TagHistorianAsyncQueryResponseBody MessageBody
        {
            get
            {
                // Parses once; an empty body gives null QueryJobs.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TagHistorianAsyncQueryResponseBody() : JsonConvert.DeserializeObject<TagHistorianAsyncQueryResponseBody>(bodyString, DefaultConverters);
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
            // Serializes the cached body, including any jobs assigned after construction.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
        }

       /// <summary>
        /// Static converter to go to labview
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the body in place to the LabVIEW JSON form.
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Static converter from labview
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv, back to the default converters.
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        /// <summary>
        /// Get the body as a log string.
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var result = string.Empty
                + string.Format(CultureInfo.InvariantCulture, "QueryJobs={0} | ", QueryJobs);
            return result;
        }
    }
}
