using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Body for TagInfoQueryTagsRequest RequestMessage
    /// </summary>
    public class TagInfoQueryTagsRequestBody
    {
        /// <summary>
        /// SearchPaths - List of string.
        /// </summary>
        [JsonProperty("searchPaths")]
        public List<string> SearchPaths { get; set; }

        /// <summary>
        /// Properties - Dictionary mapping properties to strings.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Keywords - List of strings that must all be present on retrieved tags.
        /// </summary>
        [JsonProperty("keywords")]
        public List<string> Keywords { get; set; }

        /// <summary>
        /// Skip - How many found tags should be skipped as part of this query.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }

        /// <summary>
        /// Take - The number of found tags to take (counting from the value of Skip).
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }

        /// <summary>
        /// AllowStale - True if query should not wait for the most up-to-date aggregates to calculate.
        /// </summary>
        [JsonProperty("allowStale")]
        public bool AllowStale { get; set; }

        /// <summary>
        /// Workspaces - List of strings.
        /// </summary>
        [JsonProperty("workspaces")]
        public List<string> Workspaces { get; set; }

    }

    /// <summary>
    /// Paged query request: Skip and Take select a window of the matches, e.g. Skip 20 and Take 10
    /// ask for matches 21 to 30.
    /// </summary>
    [Message(Name = Name)]
    public class TagInfoQueryTagsRequest : RequestMessage
    {
        /// <summary>
        /// Name of TagInfoQueryTagsRequest message
        /// </summary>
        public const string Name = "TagInfoQueryTagsRequest";

        // Routing param
        private const string RoutingParam = "TagInfo";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoQueryTagsRequest"/> class.
        /// </summary>
        /// <param name="message">Existing GenericMessage</param>
        public TagInfoQueryTagsRequest(GenericMessage message)
            : base(message)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoQueryTagsRequest"/> class.
        /// </summary>
        /// <param name="searchPaths">SearchPaths - List of string.</param>
        /// <param name="properties">Properties - Dictionary mapping properties to strings.</param>
        /// <param name="keywords">Keywords - List of strings that must all be present on retrieved tags.</param>
        /// <param name="skip">Skip - How many found tags should be skipped as part of this query.</param>
        /// <param name="take">Take - The number of found tags to take (counting from the value of Skip).</param>
        /// <param name="allowStale">AllowStale - True if query should not wait for the most up-to-date aggregates to calculate.</param>
        /// <param name="workspaces">Workspaces - List of strings.</param>
        public TagInfoQueryTagsRequest(List<string> searchPaths, Dictionary<string, string> properties, List<string> keywords, int skip, int take, bool allowStale, List<string> workspaces)
            : base(Name, "application/json", RoutingParam)
        {

            // Input Parameters
            SearchPaths = searchPaths;
            // No range checks are made here; negative or zero Skip and Take are sent as given.
            Properties = properties;
            Keywords = keywords;
            // Skip and Take are ints, so they are always serialized; an unset value goes out as 0,
            // not as absent.
            Skip = skip;
            Take = take;
            // AllowStale defaults to false, so a query waits for up-to-date aggregates unless the
            // caller sets it.
            AllowStale = allowStale;
            Workspaces = workspaces;
        }

        /// <summary>
        /// SearchPaths - List of string
        /// </summary>
        /// <returns>string</returns>
        [JsonIgnore]
        public List<string> SearchPaths
        {
            get => MessageBody.SearchPaths;
            set => MessageBody.SearchPaths = value;
        }

        /// <summary>
        /// Properties - Dictionary mapping properties to strings
        /// </summary>
        /// <returns>Dictionary</returns>
        [JsonIgnore]
        public Dictionary<string, string> Properties
        {
            get => MessageBody.Properties;
            set => MessageBody.Properties = value;
        }

        /// <summary>
        /// Keywords - List of strings that must all be present on retrieved tags
        /// </summary>
        /// <returns>string</returns>
        [JsonIgnore]
        public List<string> Keywords
        {
            get => MessageBody.Keywords;
            set => MessageBody.Keywords = value;
        }

        /// <summary>
        /// Skip - How many found tags should be skipped as part of this query
        /// </summary>
        /// <returns>int</returns>
        [JsonIgnore]
        public int Skip
        {
            // Skip is held in the parsed body, so setting it before serialization changes the
            // request that is sent.
            get => MessageBody.Skip;
            set => MessageBody.Skip = value;
        }

        /// <summary>
        /// Take - The number of found tags to take (counting from the value of Skip)
        /// </summary>
        /// <returns>int</returns>
        [JsonIgnore]
        public int Take
        {
            get => MessageBody.Take;
            set => MessageBody.Take = value;
        }

        /// <summary>
        /// AllowStale - True if query should not wait for the most up-to-date aggregates to calculate
        /// </summary>
        /// <returns>bool</returns>
        [JsonIgnore]
        public bool AllowStale
        {
            get => MessageBody.AllowStale;
            set => MessageBody.AllowStale = value;
        }

        /// <summary>
        /// Workspaces - List of strings
        /// </summary>
        /// <returns>workspace</returns>
        [JsonIgnore]
        public List<string> Workspaces
        {
            get => MessageBody.Workspaces;
            set => MessageBody.Workspaces = value;
        }

        /// <summary>
        /// Parsed object from message body.
        /// </summary>
        [JsonIgnore]
        private TagInfoQueryTagsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body parses to null lists and Skip and Take of 0.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagInfoQueryTagsRequestBody() : JsonConvert.DeserializeObject<TagInfoQueryTagsRequestBody>(bodyString, _converters);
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
            // Writes out the cached body, so any property change made after construction is
            // included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        // Body
        private TagInfoQueryTagsRequestBody _body;


        /// <summary>
        /// Performs Json string to LV JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // An empty body deserializes to null, and the rewritten body becomes the literal null.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoQueryTagsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Performs LV JSON string to Json string JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoQueryTagsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, _converters));
        }

        /// <summary>Gets Message body to display logs.</summary>
        /// <returns>Message body containing specific values</returns>
        public string GetBodyLogString()
        {
            var logString = String.Empty;
            logString += String.Format(CultureInfo.InvariantCulture, "SearchPaths={0} | ", SearchPaths);
            // Properties logs only its count; the null-conditional prints empty for a null
            // dictionary.
            logString += String.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count);
            logString += String.Format(CultureInfo.InvariantCulture, "Keywords={0} | ", Keywords);
            logString += String.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            logString += String.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            logString += String.Format(CultureInfo.InvariantCulture, "AllowStale={0} | ", AllowStale);
            logString += String.Format(CultureInfo.InvariantCulture, "Workspaces={0} | ", Workspaces);

            return logString;
        }

        // JsonConverter array
        private static readonly JsonConverter[] _converters = DefaultConverters;

    }
}
