/*
 * Carries a minion's list of asset updates over the message bus as a broadcast with a JSON body.
 * The body class holds the serialized fields. The message class exposes those fields through
 * pass-through properties, and every one of them goes through MessageBody. MessageBody builds the
 * body once, either by parsing BodyString or by creating an empty body when BodyString is null or
 * empty, and then caches it. GetMessageBodyAsBytes writes the cached body back out as UTF-8 JSON.
 * The static ToLv and FromLv rewrite a raw GenericMessage's bytes between the default JSON form
 * and the LabVIEW converter's form without building a message object.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Message body for AssetPerformanceManagementMinionassetsupdatedbroadcast
    /// </summary>
    public class AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody
    {
        [JsonProperty("messageVersion")]
        public int MessageVersion { get; set; }

        [JsonProperty("minionId")]
        public string MinionId { get; set; }

        [JsonProperty("assets")]
        public List<AssetUpdateProperties> Assets { get; set; }
    }

    /// <summary>
    /// Provides asset data updates from a minion
    /// </summary>
    [Message(Name = AssetPerformanceManagementMinionAssetsUpdatedBroadcast.Name)]
    public class AssetPerformanceManagementMinionAssetsUpdatedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// Used both by the Message attribute and as the name passed to the base constructor, so
        /// the registered name and the sent name stay identical.
        /// </summary>
        public const string Name = "AssetPerformanceManagementMinionAssetsUpdatedBroadcast";
        private const string RoutingParam = "";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody _body;

        /// <summary>
        /// Wraps a received message; the body is not parsed here but on the first property access.
        /// </summary>
        public AssetPerformanceManagementMinionAssetsUpdatedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The first assignment makes MessageBody create the body object, and the later setters
        /// fill in that same cached instance.
        /// </summary>
        public AssetPerformanceManagementMinionAssetsUpdatedBroadcast(int messageVersion, string minionId, List<AssetUpdateProperties> assets)
            : base(Name, "application/json", RoutingParam)
        {
            MessageVersion = messageVersion;
            MinionId = minionId;
            Assets = assets;
        }

        [JsonIgnore]
        public int MessageVersion
        {
            get { return MessageBody.MessageVersion; }
            set { MessageBody.MessageVersion = value; }
        }

        [JsonIgnore]
        public string MinionId
        {
            get { return MessageBody.MinionId; }
            set { MessageBody.MinionId = value; }
        }

        [JsonIgnore]
        public List<AssetUpdateProperties> Assets
        {
            get { return MessageBody.Assets; }
            set { MessageBody.Assets = value; }
        }

        [JsonIgnore]
        private AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody MessageBody
        {
            get
            {
                // Cached after the first read; the property setters change this object, and it is
                // what GetMessageBodyAsBytes serializes.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // Null or empty body text gives defaults (MessageVersion 0, null MinionId and
                    // Assets) instead of a parse attempt.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody()
                        : JsonConvert.DeserializeObject<AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Calling MessageBody here means that a received message whose properties were never
        /// touched is still parsed and reserialized, not passed through byte for byte.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts in place: the body is parsed with the default converters and written with
        /// LabviewJsonConverter, and FromLv runs the same two steps the other way round.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementMinionAssetsUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Assets is formatted with List.ToString, so the log shows the list's type name rather
        /// than its items, and a null list prints as nothing after "Assets=".
        /// </summary>
        public string GetBodyLogString()
        {
            var log = new StringBuilder();
            log.AppendFormat(CultureInfo.InvariantCulture, "MessageVersion={0} | ", MessageVersion);
            log.AppendFormat(CultureInfo.InvariantCulture, "MinionId={0} | ", MinionId);
            log.AppendFormat(CultureInfo.InvariantCulture, "Assets={0} | ", Assets);
            return log.ToString();
        }
    }
}
