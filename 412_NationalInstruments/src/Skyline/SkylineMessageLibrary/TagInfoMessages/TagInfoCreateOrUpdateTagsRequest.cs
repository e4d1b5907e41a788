using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Body for TagInfoCreateOrUpdateTagsRequest RequestMessage
    /// </summary>
    public class TagInfoCreateOrUpdateTagsRequestBody
    {
        /// <summary>
        /// Tags - List of PartialTagInfo.
        /// </summary>
        [JsonProperty("tags")]
        public List<PartialTagInfo> Tags { get; set; }

        /// <summary>
        /// True if this update is a merge with existing Tags or replaces all tags.
        /// </summary>
        [JsonProperty("merge")]
        public bool Merge { get; set; }

    }

    /// <summary>
    /// Request message on the bus; its body is parsed lazily from BodyString and written back as
    /// JSON through DefaultConverters.
    /// </summary>
    [Message(Name = Name)]
    public class TagInfoCreateOrUpdateTagsRequest : RequestMessage
    {
        /// <summary>
        /// Name of TagInfoCreateOrUpdateTagsRequest message
        /// </summary>
        public const string Name = "TagInfoCreateOrUpdateTagsRequest";

        // Routing param
        private const string RoutingParam = "TagInfo";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoCreateOrUpdateTagsRequest"/> class.
        /// </summary>
        /// <param name="message">Existing GenericMessage</param>
        public TagInfoCreateOrUpdateTagsRequest(GenericMessage message)
            : base(message)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoCreateOrUpdateTagsRequest"/> class.
        /// </summary>
        /// <param name="tags">Tags - List of PartialTagInfo.</param>
        /// <param name="merge">True if this update is a merge with existing Tags or replaces all tags.</param>
        public TagInfoCreateOrUpdateTagsRequest(List<PartialTagInfo> tags, bool merge)
            : base(Name, "application/json", RoutingParam)
        {

            // Input Parameters
            Tags = tags;
            // Setting Tags or Merge forces the body to be parsed first, so the constructor always
            // writes into a fresh empty body.
            Merge = merge;
        }

        /// <summary>
        /// Tags - List of PartialTagInfo
        /// </summary>
        /// <returns>PartialTagInfo</returns>
        [JsonIgnore]
        public List<PartialTagInfo> Tags
        {
            // Reading or writing a property goes through MessageBody, which parses the body on
            // first use; a malformed body makes the first property access throw.
            get => MessageBody.Tags;
            set => MessageBody.Tags = value;
        }

        /// <summary>
        /// True if this update is a merge with existing Tags or replaces all tags.
        /// </summary>
        /// <returns>bool</returns>
        [JsonIgnore]
        public bool Merge
        {
            get => MessageBody.Merge;
            set => MessageBody.Merge = value;
        }

        /// <summary>
        /// Parsed object from message body.
        /// </summary>
        [JsonIgnore]
        private TagInfoCreateOrUpdateTagsRequestBody MessageBody
        {
            get
            {
                // The parsed body is cached: after the first access, later changes to BodyString
                // are not seen by these properties.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body yields a body object with default values (null Tags,
                    // Merge false) instead of failing to parse.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagInfoCreateOrUpdateTagsRequestBody() : JsonConvert.DeserializeObject<TagInfoCreateOrUpdateTagsRequestBody>(bodyString, _converters);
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
            // Serialization reads MessageBody, so a message that was never accessed is still
            // parsed and re-serialized here.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        // Body
        private TagInfoCreateOrUpdateTagsRequestBody _body;


        /// <summary>
        /// Performs Json string to LV JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // ToLv and FromLv rewrite BodyBytes in place and do not touch the cached _body of any
            // instance already built on the same GenericMessage.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoCreateOrUpdateTagsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Performs LV JSON string to Json string JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // The LabVIEW converter is used only on the read side here, so the output is always in
            // the standard JSON form.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoCreateOrUpdateTagsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, _converters));
        }

        /// <summary>Gets Message body to display logs.</summary>
        /// <returns>Message body containing specific values</returns>
        public string GetBodyLogString()
        {
            var logString = String.Empty;
            // Tags is formatted with its default ToString, so the log shows the list type name,
            // not its contents; a null list prints as empty.
            logString += String.Format(CultureInfo.InvariantCulture, "Tags={0} | ", Tags);
            logString += String.Format(CultureInfo.InvariantCulture, "Merge={0} | ", Merge);

            return logString;
        }

        // JsonConverter array
        private static readonly JsonConverter[] _converters = DefaultConverters;

    }
}
