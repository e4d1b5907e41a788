using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

using static System.FormattableString;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagCurrentValueMessages
{
    /// <summary>
    /// Broadcast containing values that have been updated with reset aggregates.
    /// </summary>
    [Message(Name = "TagCvAggregatesResetBroadcast")]
    public class TagCvAggregatesResetBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagCvAggregatesResetBroadcast";
        /// <summary>
        /// This message isn't routed, so RoutingParam should be an empty string.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// The default converters are shared by the body and the standard side of the LabVIEW
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until first read, so a received broadcast is parsed only when Updates is accessed.
        /// </summary>
        private TagCvAggregatesResetBroadcastBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagCvAggregatesResetBroadcast(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="updates">
        /// The updated values.
        /// <para>Non-nullable.</para></param>
        public TagCvAggregatesResetBroadcast(List<UpdateWithAggregates> updates)
          : base(Name, "application/json", RoutingParam)
        {
            // Setting Updates reaches MessageBody, which creates an empty body because a new
            // message has no BodyString.
            Updates = updates;
        }

        /// <summary>
        /// Gets or sets
        /// <para>updates</para>
        /// </summary>
        [JsonIgnore]
        public List<UpdateWithAggregates> Updates
        {
            // Hands out the cached list directly, so any change to it is sent when the body is
            // serialized.
            get => MessageBody.Updates;
            set => MessageBody.Updates = value;
        }

        [JsonIgnore]
        private TagCvAggregatesResetBroadcastBody MessageBody
        {
            get
            {
                // The parse result is cached, and a body that changes afterwards is not parsed
                // again.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body produces null Updates, not an empty list.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagCvAggregatesResetBroadcastBody()
                        : JsonConvert.DeserializeObject<TagCvAggregatesResetBroadcastBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Always serializes the cached body object with the default converters.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // The body is converted in place. Parse errors propagate and leave BodyBytes
            // unchanged.
            TagCvAggregatesResetBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagCvAggregatesResetBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // This is the inverse of ToLv and uses the same body type on both sides.
            TagCvAggregatesResetBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagCvAggregatesResetBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
    /// A body for a TagCvAggregatesResetBroadcast message.
    /// </summary>
    public class TagCvAggregatesResetBroadcastBody
    {
        /// <summary>
        /// The JSON name "updates" is part of the message contract.
        /// </summary>
        [JsonProperty("updates")]
        public List<UpdateWithAggregates> Updates { get; set; }
    }
}
