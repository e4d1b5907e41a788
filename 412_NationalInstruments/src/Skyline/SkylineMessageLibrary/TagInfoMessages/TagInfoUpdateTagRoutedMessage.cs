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
    /// Body for TagInfoUpdateTagRoutedMessage RoutedMessage
    /// </summary>
    public class TagInfoUpdateTagRoutedMessageBody
    {
        /// <summary>
        /// Path - Tag path.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// Keywords - List of strings.
        /// </summary>
        [JsonProperty("keywords")]
        public List<string> Keywords { get; set; }

        /// <summary>
        /// Properties - Dictionary mapping properties to strings.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// CollectAggregates - Records which properties and keywords should aggregate this tag.
        /// </summary>
        [JsonProperty("collectAggregates")]
        public Aggregation CollectAggregates { get; set; }

        /// <summary>
        /// Replace - Will update any aggregates under the tag.
        /// </summary>
        [JsonProperty("replace")]
        public bool Replace { get; set; }

        /// <summary>
        /// Workspace - Workspace to apply update to.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }

    }

    /// <summary>
    /// Routed message sent with the "TagInfo" routing parameter to update one tag in one workspace.
    /// </summary>
    [Message(Name = Name)]
    public class TagInfoUpdateTagRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of TagInfoUpdateTagRoutedMessage message
        /// </summary>
        public const string Name = "TagInfoUpdateTagRoutedMessage";

        // Routing param
        private const string RoutingParam = "TagInfo";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoUpdateTagRoutedMessage"/> class.
        /// </summary>
        /// <param name="message">Existing GenericMessage</param>
        public TagInfoUpdateTagRoutedMessage(GenericMessage message)
            : base(message)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoUpdateTagRoutedMessage"/> class.
        /// </summary>
        /// <param name="path">Path - Tag path.</param>
        /// <param name="keywords">Keywords - List of strings.</param>
        /// <param name="properties">Properties - Dictionary mapping properties to strings.</param>
        /// <param name="collectAggregates">CollectAggregates - Records which properties and keywords should aggregate this tag.</param>
        /// <param name="replace">Replace - Will update any aggregates under the tag.</param>
        /// <param name="workspace">Workspace - Workspace to apply update to.</param>
        public TagInfoUpdateTagRoutedMessage(string path, List<string> keywords, Dictionary<string, string> properties, Aggregation collectAggregates, bool replace, string workspace)
            : base(Name, "application/json", RoutingParam)
        {

            // Input Parameters
            Path = path;
            // Each assignment goes through MessageBody, so the first one triggers lazy creation of
            // an empty body.
            Keywords = keywords;
            Properties = properties;
            CollectAggregates = collectAggregates;
            // Replace is a bool and always serialized; false is sent explicitly rather than
            // omitted.
            Replace = replace;
            Workspace = workspace;
        }

        /// <summary>
        /// Path - Tag path
        /// </summary>
        /// <returns>string</returns>
        [JsonIgnore]
        public string Path
        {
            // Properties read and write the cached body object; lists and dictionaries are shared
            // with the caller, not copied.
            get => MessageBody.Path;
            set => MessageBody.Path = value;
        }

        /// <summary>
        /// Keywords - List of strings
        /// </summary>
        /// <returns>string</returns>
        [JsonIgnore]
        public List<string> Keywords
        {
            get => MessageBody.Keywords;
            set => MessageBody.Keywords = value;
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
        /// CollectAggregates - Records which properties and keywords should aggregate this tag
        /// </summary>
        /// <returns>Aggregation</returns>
        [JsonIgnore]
        public Aggregation CollectAggregates
        {
            get => MessageBody.CollectAggregates;
            set => MessageBody.CollectAggregates = value;
        }

        /// <summary>
        /// Replace - Will update any aggregates under the tag.
        /// </summary>
        /// <returns>bool</returns>
        [JsonIgnore]
        public bool Replace
        {
            get => MessageBody.Replace;
            set => MessageBody.Replace = value;
        }

        /// <summary>
        /// Workspace - Workspace to apply update to
        /// </summary>
        /// <returns>string</returns>
        [JsonIgnore]
        public string Workspace
        {
            get => MessageBody.Workspace;
            set => MessageBody.Workspace = value;
        }

        /// <summary>
        /// Parsed object from message body.
        /// </summary>
        [JsonIgnore]
        private TagInfoUpdateTagRoutedMessageBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // With an empty body every field is null and Replace is false.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagInfoUpdateTagRoutedMessageBody() : JsonConvert.DeserializeObject<TagInfoUpdateTagRoutedMessageBody>(bodyString, _converters);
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
            // The JSON written here reflects every property change made since the body was parsed.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        // Body
        private TagInfoUpdateTagRoutedMessageBody _body;


        /// <summary>
        /// Performs Json string to LV JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // A body that fails to parse throws from here and leaves BodyBytes unchanged.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoUpdateTagRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Performs LV JSON string to Json string JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reading with the LabVIEW converter and writing with the default converters turns a
            // LabVIEW-form body into the standard form.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoUpdateTagRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, _converters));
        }

        /// <summary>Gets Message body to display logs.</summary>
        /// <returns>Message body containing specific values</returns>
        public string GetBodyLogString()
        {
            var logString = String.Empty;
            logString += String.Format(CultureInfo.InvariantCulture, "Path={0} | ", Path);
            logString += String.Format(CultureInfo.InvariantCulture, "Keywords={0} | ", Keywords);
            // Only the count of Properties is logged; the null-conditional prints empty when
            // Properties is null, e.g. "Properties.Count= | ".
            logString += String.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count);
            // CollectAggregates is formatted with its own ToString; null prints as an empty value.
            logString += String.Format(CultureInfo.InvariantCulture, "CollectAggregates={0} | ", CollectAggregates);
            logString += String.Format(CultureInfo.InvariantCulture, "Replace={0} | ", Replace);
            logString += String.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);

            return logString;
        }

        // JsonConverter array
        private static readonly JsonConverter[] _converters = DefaultConverters;

    }
}
