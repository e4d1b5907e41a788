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
    /// Request for all TagCV's to return their current values.
    /// </summary>
    [Message(Name = "TagCvQueryCurrentValuesByPathRequest")]
    public class TagCvQueryCurrentValuesByPathRequest : RequestMessage
    {
        /// <summary>
        /// The name of this message class.
        /// </summary>
        public const string Name = "TagCvQueryCurrentValuesByPathRequest";
        /// <summary>
        /// This message is routed to the name listed below.
        /// </summary>
        private const string RoutingParam = "TagCurrentValue";

        /// <summary>
        /// The default converter set is shared by the body parsing and the standard side of the
        /// LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until first use, and then parsed from BodyString only once.
        /// </summary>
        private TagCvQueryCurrentValuesByPathRequestBody _body = null;

        /// <summary>
        /// Creates a new instance from a <see cref="GenericMessage"/>.
        /// </summary>
        /// <param name="message">The generic message.</param>
        public TagCvQueryCurrentValuesByPathRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Creates an instance with the specified parameters.
        /// </summary>
        /// <param name="paths">
        /// The fully-delimited path of the tags that currents values should be returned for.
        /// </param>
        /// <param name="allowStale">
        /// Whether stale values are allowed to be returned.
        /// </param>
        /// <param name="workspace">
        /// The workspace name.
        /// <para>Non-nullable.</para></param>
        public TagCvQueryCurrentValuesByPathRequest(List<string> paths, bool allowStale, string workspace)
          : base(Name, "application/json", RoutingParam)
        {
            // All three setters go through MessageBody. The first one creates an empty body, and
            // the others fill it in.
            Paths = paths;
            AllowStale = allowStale;
            Workspace = workspace;
        }

        /// <summary>
        /// Gets or sets
        /// <para>paths</para>
        /// </summary>
        /// <value>
        /// The fully-delimited path of the tags that currents values should be returned for.
        /// </value>
        [JsonIgnore]
        public List<string> Paths
        {
            // Returns the cached list itself, not a copy.
            get => MessageBody.Paths;
            set => MessageBody.Paths = value;
        }

        /// <summary>
        /// Gets or sets
        /// <para>allowStale</para>
        /// </summary>
        /// <value>
        /// Whether stale values are allowed to be returned.
        /// </value>
        [JsonIgnore]
        public bool AllowStale
        {
            // If the JSON omits allowStale, or the body is empty, this reads false because that is
            // the bool default.
            get => MessageBody.AllowStale;
            set => MessageBody.AllowStale = value;
        }

        /// <summary>
        /// Gets or sets
        /// <para>workspace</para>
        /// </summary>
        [JsonIgnore]
        public string Workspace
        {
            // Null when the body is empty, even though the constructor expects a non-null
            // workspace.
            get => MessageBody.Workspace;
            set => MessageBody.Workspace = value;
        }

        [JsonIgnore]
        private TagCvQueryCurrentValuesByPathRequestBody MessageBody
        {
            get
            {
                // After the first parse, later BodyString changes have no effect.
                if (_body == null)
                {
                    var body = BodyString;
                    // An empty body gives null Paths, false AllowStale and null Workspace.
                    _body = string.IsNullOrEmpty(body)
                        ? new TagCvQueryCurrentValuesByPathRequestBody()
                        : JsonConvert.DeserializeObject<TagCvQueryCurrentValuesByPathRequestBody>(body, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, including any changes made through the properties.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() =>
          Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// <para>Converts a standard JSON formatted message into an LV flattened JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // The conversion is done in place on generic.BodyBytes. A malformed body throws before
            // anything is overwritten.
            TagCvQueryCurrentValuesByPathRequestBody tmpBody = JsonConvert.DeserializeObject<TagCvQueryCurrentValuesByPathRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// <para>Converts a LV flattened JSON formatted message into a standard JSON formatted message in place.</para>
        /// <para>This will fail if IEnumUInt64 or ArrayCluster signature formatting is used, these types must be handled independently using signatures.</para>
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reads only with the LabVIEW converter and writes with the defaults, mirroring ToLv.
            TagCvQueryCurrentValuesByPathRequestBody tmpBody = JsonConvert.DeserializeObject<TagCvQueryCurrentValuesByPathRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tmpBody, _converters));
        }

        /// <summary>
        /// Gets a string based on the body parameters of this message suitable for logging.
        /// </summary>
        public string GetBodyLogString() =>
            $@"{String.Empty
                + Invariant($"{nameof(Paths)}={Paths} | ")

                + Invariant($"{nameof(AllowStale)}={AllowStale} | ")

                + Invariant($"{nameof(Workspace)}={Workspace} | ")
            }";
    }

    /// <summary>
    /// A body for a TagCvQueryCurrentValuesByPathRequest message.
    /// </summary>
    public class TagCvQueryCurrentValuesByPathRequestBody
    {
        /// <summary>
        /// The fully-delimited path of the tags that currents values should be returned for.
        /// </summary>
        [JsonProperty("paths")]
        public List<string> Paths { get; set; }
        /// <summary>
        /// Whether stale values are allowed to be returned.
        /// </summary>
        [JsonProperty("allowStale")]
        public bool AllowStale { get; set; }
        /// <summary>
        /// These three JSON names define the request contract that the receiver parses.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
