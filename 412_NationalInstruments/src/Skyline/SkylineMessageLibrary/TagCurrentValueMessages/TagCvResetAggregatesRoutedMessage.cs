using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

using static System.FormattableString;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagCurrentValueMessages
{
    /// <summary>
    /// A message to reset aggregates for the the fields minimum, maximum, and change count
    /// of a set of tags.
    /// </summary>
    [Message(Name = "TagCvResetAggregatesRoutedMessage")]
    public class TagCvResetAggregatesRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagCvResetAggregatesRoutedMessage";
        /// <summary>
        /// This message is routed to the name listed below.
        /// </summary>
        private const string RoutingParam = "TagCurrentValue";

        /// <summary>
        /// One converter set is shared by all instances and by the standard side of ToLv and
        /// FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Left null until first access, so the body is parsed lazily and only once.
        /// </summary>
        private TagCvResetAggregatesRoutedMessageBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagCvResetAggregatesRoutedMessage(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="paths">
        /// The fully-delimited path of each tag to reset values.
        /// </param>
        /// <param name="workspace">
        /// The workspace name which all tags are in.
        /// </param>
        public TagCvResetAggregatesRoutedMessage(List<string> paths, string workspace)
          : base(Name, "application/json", RoutingParam)
        {
            // Paths is assigned before Workspace. Either setter would create the empty body, so
            // the order does not matter.
            Paths = paths;
            Workspace = workspace;
        }

        /// <summary>
        /// Gets or sets
        /// <para>paths</para>
        /// </summary>
        /// <value>
        /// The fully-delimited path of each tag to reset values.
        /// </value>
        [JsonIgnore]
        public List<string> Paths
        {
            // Returns the cached list itself, so changes made to it through this property go into
            // the serialized body.
            get => MessageBody.Paths;
            set => MessageBody.Paths = value;
        }

        /// <summary>
        /// Gets or sets
        /// <para>workspace</para>
        /// </summary>
        [JsonIgnore]
        public string Workspace
        {
            get => MessageBody.Workspace;
            set => MessageBody.Workspace = value;
        }

        [JsonIgnore]
        private TagCvResetAggregatesRoutedMessageBody MessageBody
        {
            get
            {
                // Once the body is cached, edits to BodyString are never seen.
                if (_body == null)
                {
                    var body = BodyString;
                    // A message with no body parses to null Paths and Workspace. Callers that
                    // expect a list must allow for null.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagCvResetAggregatesRoutedMessageBody()
                        : JsonConvert.DeserializeObject<TagCvResetAggregatesRoutedMessageBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serialization goes through MessageBody, so the body is created if it was never read.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // A failed parse throws before BodyBytes is reassigned, so the message bytes are left
            // as they were.
            TagCvResetAggregatesRoutedMessageBody tmpBody = JsonConvert.DeserializeObject<TagCvResetAggregatesRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reverses ToLv. Only the LabVIEW converter is used for reading, and the defaults for
            // writing.
            TagCvResetAggregatesRoutedMessageBody tmpBody = JsonConvert.DeserializeObject<TagCvResetAggregatesRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, _converters));
        }

        /// <summary>
        /// Gets a string based on the body parameters of this message suitable for logging.
        /// </summary>
        public string GetBodyLogString() =>
            $@"{String.Empty
                + Invariant($"{nameof(Paths)}={Paths} | ")

                + Invariant($"{nameof(Workspace)}={Workspace} | ")
            }";
    }

    /// <summary>
    /// A body for a TagCvResetAggregatesRoutedMessage message.
    /// </summary>
    public class TagCvResetAggregatesRoutedMessageBody
    {
        /// <summary>
        /// The fully-delimited path of each tag to reset values.
        /// </summary>
        [JsonProperty("paths")]
        public List<string> Paths { get; set; }
        /// <summary>
        /// The workspace travels with the list of paths under this JSON name, which receivers match
        /// on.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
