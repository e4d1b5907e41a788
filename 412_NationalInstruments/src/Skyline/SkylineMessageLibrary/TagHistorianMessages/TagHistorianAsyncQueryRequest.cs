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
    /// The body for TagHistorianAsyncQueryRequest
    /// </summary>
    public class TagHistorianAsyncQueryRequestBody
    {
        /// <summary>
        /// Gets or sets Queries.    
        /// These queries must not exceed 100 kB when served to the labview extension</summary>
        [JsonProperty("queries")]
        public List<HistoricalTagQuery> Queries { get; set; }
    }

    /// <summary>
    /// Class represents message TagHistorianAsyncQueryRequest
    /// </summary>
    [Message(Name = TagHistorianAsyncQueryRequest.Name)]
    public class TagHistorianAsyncQueryRequest : RequestMessage
    {
        /// <summary>
        /// Message name for TagHistorianAsyncQueryRequest
        /// </summary>
        public const string Name = "TagHistorianAsyncQueryRequest";

        /// <summary>
        /// Same routing key as the direct query, so both request kinds go to the tag historian.
        /// </summary>
        private const string RoutingParam = "TagHistorian";

        /// <summary>
        /// Cached body that the Queries accessors and serialization share; it is parsed from
        /// BodyString at most once.
        /// </summary>
        private TagHistorianAsyncQueryRequestBody _body;

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="body"></param>
        [JsonConstructor]
        public TagHistorianAsyncQueryRequest(MessageHeader header, Byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// preconfigured default contructor
        /// </summary>
        /// <param name="queries">
        /// These queries must not exceed 100 kB when served to the labview extension</param>
        public TagHistorianAsyncQueryRequest(List<HistoricalTagQuery> queries)
            : base(Name, "application/json", RoutingParam)
        {
            // This goes through MessageBody, so on a new message it first creates an empty body
            // and then stores the list by reference.
            this.Queries = queries;
        }

        /// <summary>
        /// Gets or sets Queries.    
        /// These queries must not exceed 100 kB when served to the labview extension</summary>
        [JsonIgnore]
        public List<HistoricalTagQuery> Queries
        {
            get { return MessageBody.Queries; }
            set { MessageBody.Queries = value; }
        }

        /// <summary>
        /// Gets the deserialized message body.
        /// </summary>
        [JsonIgnore]
        private TagHistorianAsyncQueryRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body yields null Queries, not an empty list, so readers must handle
                    // null.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagHistorianAsyncQueryRequestBody() : JsonConvert.DeserializeObject<TagHistorianAsyncQueryRequestBody>(bodyString, DefaultConverters);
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
            // The size limit on queries is not checked here; the whole list is serialized however
            // large it is.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
        }

       /// <summary>
        /// Static converter to go to labview
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts to the LabVIEW form in place; any size limit on the result is left to the
            // code that calls this.
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Static converter from labview
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Restores the default JSON form from LabVIEW JSON, keeping only the queries field.
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        /// <summary>
        /// Get the body as a log string.
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            var result = string.Empty
                + string.Format(CultureInfo.InvariantCulture, "Queries={0} | ", Queries);
            return result;
        }
    }
}
