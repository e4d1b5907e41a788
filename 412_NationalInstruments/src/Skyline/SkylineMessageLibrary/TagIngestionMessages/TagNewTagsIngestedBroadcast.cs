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
    /// Broadcast containing values that have been newly ingested.
    /// </summary>
    [Message(Name = "TagNewTagsIngestedBroadcast")]
    public class TagNewTagsIngestedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagNewTagsIngestedBroadcast";
        /// <summary>
        /// This message isn't routed, so RoutingParam should be an empty string.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// One converter set is used for the body and for the standard side of the LabVIEW
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until first use, so the JSON is parsed lazily and then cached.
        /// </summary>
        private TagNewTagsIngestedBroadcastBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagNewTagsIngestedBroadcast(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="updates">
        /// The updated values.
        /// <para>Non-nullable.</para></param>
        public TagNewTagsIngestedBroadcast(List<UpdateWithAggregatesAndMetadata> updates)
          : base(Name, "application/json", RoutingParam)
        {
            // The setter reaches MessageBody, which creates an empty body for a newly built
            // message.
            Updates = updates;
        }

        /// <summary>
        /// Gets or sets
        /// <para>updates</para>
        /// </summary>
        [JsonIgnore]
        public List<UpdateWithAggregatesAndMetadata> Updates
        {
            // Returns the cached list itself, not a copy.
            get => MessageBody.Updates;
            set => MessageBody.Updates = value;
        }

        [JsonIgnore]
        private TagNewTagsIngestedBroadcastBody MessageBody
        {
            get
            {
                // Parsed once. Later changes to BodyString are not seen.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body produces null Updates instead of throwing.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagNewTagsIngestedBroadcastBody()
                        : JsonConvert.DeserializeObject<TagNewTagsIngestedBroadcastBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Sends whatever the cached body currently holds.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites BodyBytes in place. A malformed body throws before the bytes are replaced.
            TagNewTagsIngestedBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagNewTagsIngestedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // This is the inverse of ToLv and uses the same body type on both sides.
            TagNewTagsIngestedBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagNewTagsIngestedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
    /// A body for a TagNewTagsIngestedBroadcast message.
    /// </summary>
    public class TagNewTagsIngestedBroadcastBody
    {
        /// <summary>
        /// The JSON name "updates" is part of this broadcast's contract on the wire.
        /// </summary>
        [JsonProperty("updates")]
        public List<UpdateWithAggregatesAndMetadata> Updates { get; set; }
    }
}
