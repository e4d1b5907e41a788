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
    /// Body for TagInfoDeleteTagsRoutedMessage RoutedMessage
    /// </summary>
    public class TagInfoDeleteTagsRoutedMessageBody
    {
        /// <summary>
        /// Paths - List of tag paths.
        /// </summary>
        [JsonProperty("paths")]
        public List<string> Paths { get; set; }

        /// <summary>
        /// Workspace - Name or GUID of workspace.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }

    }

    /// <summary>
    /// Routed message that asks for the listed tag paths to be deleted from one workspace.
    /// </summary>
    [Message(Name = Name)]
    public class TagInfoDeleteTagsRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of TagInfoDeleteTagsRoutedMessage message
        /// </summary>
        public const string Name = "TagInfoDeleteTagsRoutedMessage";

        // Routing param
        private const string RoutingParam = "TagInfo";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoDeleteTagsRoutedMessage"/> class.
        /// </summary>
        /// <param name="message">Existing GenericMessage</param>
        public TagInfoDeleteTagsRoutedMessage(GenericMessage message)
            : base(message)
        { }


        /// <summary>
        /// Initializes a new instance of the <see cref="TagInfoDeleteTagsRoutedMessage"/> class.
        /// </summary>
        /// <param name="paths">Paths - List of tag paths.</param>
        /// <param name="workspace">Workspace - Name or GUID of workspace.</param>
        public TagInfoDeleteTagsRoutedMessage(List<string> paths, string workspace)
            : base(Name, "application/json", RoutingParam)
        {

            // Input Parameters
            Paths = paths;
            // Paths and Workspace are stored in the body as given; null, empty or duplicate paths
            // are sent unchanged.
            Workspace = workspace;
        }

        /// <summary>
        /// Paths - List of tag paths
        /// </summary>
        /// <returns>Paths</returns>
        [JsonIgnore]
        public List<string> Paths
        {
            // Returns the same list instance held in the body, so changing it changes what is
            // serialized.
            get => MessageBody.Paths;
            set => MessageBody.Paths = value;
        }

        /// <summary>
        /// Workspace - Name or GUID of workspace
        /// </summary>
        /// <returns>Workspace</returns>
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
        private TagInfoDeleteTagsRoutedMessageBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body gives null Paths and null Workspace.
                    _body = string.IsNullOrEmpty(bodyString) ? new TagInfoDeleteTagsRoutedMessageBody() : JsonConvert.DeserializeObject<TagInfoDeleteTagsRoutedMessageBody>(bodyString, _converters);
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
            // Serialization goes through MessageBody, so an unread incoming body is parsed and
            // rewritten here.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }


        // Body
        private TagInfoDeleteTagsRoutedMessageBody _body;


        /// <summary>
        /// Performs Json string to LV JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Conversion works on BodyBytes directly and never updates an instance's cached body.
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoDeleteTagsRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Performs LV JSON string to Json string JSON string translation.
        /// </summary>
        /// <param name="generic">Message container for this message.</param>
        public static void FromLv(GenericMessage generic)
        {
            var dotNetBody = JsonConvert.DeserializeObject<TagInfoDeleteTagsRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dotNetBody, _converters));
        }

        /// <summary>Gets Message body to display logs.</summary>
        /// <returns>Message body containing specific values</returns>
        public string GetBodyLogString()
        {
            var logString = String.Empty;
            // The list is logged by type name, not by the paths it contains.
            logString += String.Format(CultureInfo.InvariantCulture, "Paths={0} | ", Paths);
            logString += String.Format(CultureInfo.InvariantCulture, "Workspace={0} | ", Workspace);

            return logString;
        }

        // JsonConverter array
        private static readonly JsonConverter[] _converters = DefaultConverters;

    }
}
