using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

using static System.FormattableString;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagIngestionMessages
{
    /// <summary>
    /// Message to update cached tag values.
    /// </summary>
    [Message(Name = "TagUpdateValuesRoutedMessage")]
    public class TagUpdateValuesRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagUpdateValuesRoutedMessage";
        /// <summary>
        /// This message is routed to the name listed below.
        /// </summary>
        private const string RoutingParam = "TagIngestion";

        /// <summary>
        /// The default converters are shared by the body and the standard side of ToLv and FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until first read, so a received message is parsed lazily and only once.
        /// </summary>
        private TagUpdateValuesRoutedMessageBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagUpdateValuesRoutedMessage(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="updates">The updates with new values.</param>
        public TagUpdateValuesRoutedMessage(List<Update> updates)
          : base(Name, "application/json", RoutingParam)
        {
            // The setter creates an empty body through MessageBody, then stores the list in it.
            Updates = updates;
        }

        /// <summary>
        /// Gets or sets
        /// <para>updates</para>
        /// </summary>
        /// <value>
        /// The updates with new values.
        /// </value>
        [JsonIgnore]
        public List<Update> Updates
        {
            // Returns the cached list directly, so changes to it are included when the body is
            // serialized.
            get => MessageBody.Updates;
            set => MessageBody.Updates = value;
        }

        [JsonIgnore]
        private TagUpdateValuesRoutedMessageBody MessageBody
        {
            get
            {
                // After the first parse, changes to BodyString are ignored.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body gives null Updates rather than an empty list.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagUpdateValuesRoutedMessageBody()
                        : JsonConvert.DeserializeObject<TagUpdateValuesRoutedMessageBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body with the default converters.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // The conversion is done in place. Parse errors leave BodyBytes unchanged.
            TagUpdateValuesRoutedMessageBody tmpBody = JsonConvert.DeserializeObject<TagUpdateValuesRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // This mirrors ToLv, reading with the LabVIEW converter and writing with the defaults.
            TagUpdateValuesRoutedMessageBody tmpBody = JsonConvert.DeserializeObject<TagUpdateValuesRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, _converters));
        }

        /// <summary>
        /// Gets a string based on the body parameters of this message suitable for logging.
        /// </summary>
        public string GetBodyLogString() =>
            $@"{String.Empty
                + Invariant($"{nameof(Updates)}={Updates} | ")
            }";
    }

    /// <summary>
    /// A body for a TagUpdateValuesRoutedMessage message.
    /// </summary>
    public class TagUpdateValuesRoutedMessageBody
    {
        /// <summary>
        /// The updates with new values.
        /// </summary>
        [JsonProperty("updates")]
        public List<Update> Updates { get; set; }
    }
}
