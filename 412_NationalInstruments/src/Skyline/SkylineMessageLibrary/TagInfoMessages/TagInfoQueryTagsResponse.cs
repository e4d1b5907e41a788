using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Body for TagInfoQueryTagsResponse ResponseMessage
    /// </summary>
    public class TagInfoQueryTagsResponseBody
    {
        /// <summary>
        /// Tags - List of tags returned.
        /// </summary>
        [JsonProperty("tags")]
        public List<Tag> Tags { get; set; }

        /// <summary>
        /// TotalCount - Total items found, not limited by Take.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// Response to a tag query; TotalCount counts all matches while Tags holds only the requested
    /// page.
    /// </summary>
    [Message(Name = Name)]
    public class TagInfoQueryTagsResponse : ResponseMessage
    {
        /// <summary>
        /// Name of TagInfoQueryTagsResponse message
        /// </summary>
        public const string Name = "TagInfoQueryTagsResponse";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoQueryTagsResponse"/> class.
        /// </summary>
        /// <param name="message">Existing GenericMessage</param>
        public TagInfoQueryTagsResponse(GenericMessage message)
            : base(message)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoQueryTagsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing Source for Response Configuration</param>
        /// <param name="tags">Tags - List of tags returned.</param>
        /// <param name="totalCount">TotalCount - Total items found, not limited by Take.</param>
        public TagInfoQueryTagsResponse(IRoutingSource routingSource, List<Tag> tags, int totalCount)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The CorrelationId ties this page of results to the query that asked for it.
            CorrelationId = routingSource.CorrelationId;

            // Output Parameters
            Tags = tags;
            // TotalCount can be larger than Tags.Count, e.g. 57 matches with Take 10 gives 10 tags
            // and TotalCount 57.
            TotalCount = totalCount;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoQueryTagsResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing Source for Response Configuration</param>
        /// <param name="error">Error of the response</param>
        public TagInfoQueryTagsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // On error the body is left empty, so Tags reads null and TotalCount reads 0.
            Error = error;
        }

        /// <summary>
        /// Tags - List of tags returned
        /// </summary>
        /// <returns>Tag</returns>
        [JsonIgnore]
        public List<Tag> Tags
        {
            get => MessageBody.Tags;
            set => MessageBody.Tags = value;
        }

        /// <summary>
        /// TotalCount - Total items found, not limited by Take
        /// </summary>
        /// <returns>int</returns>
        [JsonIgnore]
        public int TotalCount
        {
            get => MessageBody.TotalCount;
            set => MessageBody.TotalCount = value;
        }

        /// <summary>
        /// Parsed object from message body.
        /// </summary>
        [JsonIgnore]
        private TagInfoQueryTagsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body gives null Tags and a TotalCount of 0.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagInfoQueryTagsResponseBody() : JsonConvert.DeserializeObject<TagInfoQueryTagsResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Gets the message body as an array of bytes. Uses JsonConvert.SerializeObject()
        /// to write body object as json string in message body.
        /// </summary>
        /// <returns>Body in bytes.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        // Body
        private TagInfoQueryTagsResponseBody _body;


        /// <summary>
        /// Performs Json string to LV JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Conversion rewrites BodyBytes only; an instance that has already parsed its body
            // keeps its old values.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoQueryTagsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Performs LV JSON string to Json string JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoQueryTagsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, _converters));
        }

        /// <summary>Gets Message body to display logs.</summary>
        /// <returns>Message body containing specific values</returns>
        public string GetBodyLogString()
        {
            var logString = String.Empty;
            // Tags is logged by type name, so log size does not grow with the number of results.
            logString += String.Format(CultureInfo.InvariantCulture, "Tags={0} | ", Tags);
            logString += String.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);

            return logString;
        }

        // JsonConverter array
        private static readonly JsonConverter[] _converters = DefaultConverters;

    }
}
