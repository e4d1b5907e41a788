using System;
using System.Text;

using Newtonsoft.Json;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

using static System.FormattableString;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Broadcast that a tag has been updated with new metadata.
    /// </summary>
    [Message(Name = "TagInfoTagMetadataUpdatedBroadcast")]
    public class TagInfoTagMetadataUpdatedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagInfoTagMetadataUpdatedBroadcast";
        /// <summary>
        /// This message isn't routed, so RoutingParam should be an empty string.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// The same converter set is used for the body and for the standard side of the LabVIEW
        /// conversions, so both stay consistent.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until first use, so a received message parses its JSON only when UpdatedTag is
        /// read.
        /// </summary>
        private TagInfoTagMetadataUpdatedBroadcastBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagInfoTagMetadataUpdatedBroadcast(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="updatedTag">
        /// The updated tag with new metadata.
        /// <para>Non-nullable.</para></param>
        public TagInfoTagMetadataUpdatedBroadcast(Tag updatedTag)
          : base(Name, "application/json", RoutingParam)
        {
            // The setter reaches MessageBody first, which creates an empty body here because
            // BodyString is empty.
            UpdatedTag = updatedTag;
        }

        /// <summary>
        /// Gets or sets
        /// <para>updatedTag</para>
        /// </summary>
        [JsonIgnore]
        public Tag UpdatedTag
        {
            get => MessageBody.UpdatedTag;
            set => MessageBody.UpdatedTag = value;
        }

        [JsonIgnore]
        private TagInfoTagMetadataUpdatedBroadcastBody MessageBody
        {
            get
            {
                // The body is parsed once and reused, so later changes to BodyString are ignored.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body gives a null UpdatedTag rather than an exception, and readers
                    // must allow for that.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagInfoTagMetadataUpdatedBroadcastBody()
                        : JsonConvert.DeserializeObject<TagInfoTagMetadataUpdatedBroadcastBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Sends the cached body object, so changes made to UpdatedTag after construction are
        /// included.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites generic.BodyBytes in place. A malformed body throws here and leaves the
            // bytes unchanged, because the assignment is never reached.
            TagInfoTagMetadataUpdatedBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagInfoTagMetadataUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // The LabVIEW form is read only with the LabVIEW converter, and the standard form is
            // then written with the defaults.
            TagInfoTagMetadataUpdatedBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagInfoTagMetadataUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, _converters));
        }

        /// <summary>
        /// Gets a string based on the body parameters of this message suitable for logging.
        /// </summary>
        public string GetBodyLogString() =>
            $@"{String.Empty
                + Invariant($"{nameof(UpdatedTag)}={UpdatedTag} | ")
            }";
    }

    /// <summary>
    /// A body for a TagInfoTagMetadataUpdatedBroadcast message.
    /// </summary>
    public class TagInfoTagMetadataUpdatedBroadcastBody
    {
        /// <summary>
        /// The nested Tag is serialized under this name, and changing it breaks compatibility on
        /// the wire.
        /// </summary>
        [JsonProperty("updatedTag")]
        public Tag UpdatedTag { get; set; }
    }
}
