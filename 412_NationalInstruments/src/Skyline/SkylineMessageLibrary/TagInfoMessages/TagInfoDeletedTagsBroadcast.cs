using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;

using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

using static System.FormattableString;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Broadcast that a set of Tags have been deleted.
    /// </summary>
    [Message(Name = "TagInfoDeletedTagsBroadcast")]
    public class TagInfoDeletedTagsBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagInfoDeletedTagsBroadcast";
        /// <summary>
        /// This message isn't routed, so RoutingParam should be an empty string.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Every instance uses this one converter set for its own body and for the standard side of
        /// ToLv and FromLv, so both forms are read and written the same way.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Stays null until MessageBody is first read, so a message built from a GenericMessage
        /// parses its body only on first use.
        /// </summary>
        private TagInfoDeletedTagsBroadcastBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagInfoDeletedTagsBroadcast(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="tags">
        /// The tags.
        /// <para>Non-nullable.</para></param>
        /// <param name="workspace">
        /// The workspace name.
        /// <para>Non-nullable.</para></param>
        public TagInfoDeletedTagsBroadcast(List<string> tags, string workspace)
          : base(Name, "application/json", RoutingParam)
        {
            // Each setter goes through MessageBody, and on a message made with this constructor
            // that first read creates an empty body.
            Tags = tags;
            Workspace = workspace;
        }

        /// <summary>
        /// Gets or sets
        /// <para>tags</para>
        /// </summary>
        [JsonIgnore]
        public List<string> Tags
        {
            get => MessageBody.Tags;
            set => MessageBody.Tags = value;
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
        private TagInfoDeletedTagsBroadcastBody MessageBody
        {
            get
            {
                // Parses once and caches the result. Later changes to BodyString are not seen once
                // this field is set.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty or null body yields a body object with null Tags and Workspace
                    // instead of a parse error.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagInfoDeletedTagsBroadcastBody()
                        : JsonConvert.DeserializeObject<TagInfoDeletedTagsBroadcastBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, so values set through the properties are what get sent.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // The standard form is read with the default converters and written with only the
            // LabVIEW converter. Any converter the standard form needs is dropped on output.
            TagInfoDeletedTagsBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagInfoDeletedTagsBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // This mirrors ToLv, so a ToLv followed by FromLv should give back an equivalent
            // standard body.
            TagInfoDeletedTagsBroadcastBody tmpBody = JsonConvert.DeserializeObject<TagInfoDeletedTagsBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, _converters));
        }

        /// <summary>
        /// Gets a string based on the body parameters of this message suitable for logging.
        /// </summary>
        public string GetBodyLogString() =>
            $@"{String.Empty
                + Invariant($"{nameof(Tags)}={Tags} | ")

                + Invariant($"{nameof(Workspace)}={Workspace} | ")
            }";
    }

    /// <summary>
    /// A body for a TagInfoDeletedTagsBroadcast message.
    /// </summary>
    public class TagInfoDeletedTagsBroadcastBody
    {
        /// <summary>
        /// These JSON names make up the wire contract, and renaming them breaks existing senders
        /// and receivers.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
