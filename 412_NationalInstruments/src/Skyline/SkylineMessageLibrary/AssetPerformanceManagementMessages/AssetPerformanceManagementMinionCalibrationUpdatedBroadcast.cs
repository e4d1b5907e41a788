/*
 * Carries calibration data for a minion's assets as a broadcast whose body is JSON. The message
 * class reads and writes the body class's fields through properties backed by one lazily built
 * body object. That object is parsed from BodyString on first access, or created empty when there
 * is no text. It is then reused until GetMessageBodyAsBytes serializes it to UTF-8. ToLv and
 * FromLv are static helpers that reshape a GenericMessage's bytes between the default JSON
 * converters and the LabVIEW converter.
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
    /// Message body for AssetPerformanceManagementMinioncalibrationupdatedbroadcast
    /// </summary>
    public class AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody
    {
        [JsonProperty("minionId")]
        public string MinionId { get; set; }

        [JsonProperty("assets")]
        public List<AssetData> Assets { get; set; }

        [JsonProperty("messageVersion")]
        public int MessageVersion { get; set; }
    }

    /// <summary>
    /// Provides calibration data update from a minion
    /// </summary>
    [Message(Name = AssetPerformanceManagementMinionCalibrationUpdatedBroadcast.Name)]
    public class AssetPerformanceManagementMinionCalibrationUpdatedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The same constant names the message in the Message attribute and in the base constructor
        /// call, which keeps the two in step.
        /// </summary>
        public const string Name = "AssetPerformanceManagementMinionCalibrationUpdatedBroadcast";
        private const string RoutingParam = "";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody _body;

        /// <summary>
        /// Used for incoming messages; parsing waits until a property is first read or written.
        /// </summary>
        public AssetPerformanceManagementMinionCalibrationUpdatedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The parameter order (minionId, assets, messageVersion) matches the body's field order
        /// but differs from the assets-updated broadcast, so positional calls are not
        /// interchangeable between the two.
        /// </summary>
        public AssetPerformanceManagementMinionCalibrationUpdatedBroadcast(string minionId, List<AssetData> assets, int messageVersion)
            : base(Name, "application/json", RoutingParam)
        {
            MinionId = minionId;
            Assets = assets;
            MessageVersion = messageVersion;
        }

        [JsonIgnore]
        public string MinionId
        {
            get { return MessageBody.MinionId; }
            set { MessageBody.MinionId = value; }
        }

        [JsonIgnore]
        public List<AssetData> Assets
        {
            get { return MessageBody.Assets; }
            set { MessageBody.Assets = value; }
        }

        [JsonIgnore]
        public int MessageVersion
        {
            get { return MessageBody.MessageVersion; }
            set { MessageBody.MessageVersion = value; }
        }

        [JsonIgnore]
        private AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody MessageBody
        {
            get
            {
                // Parsed at most once per instance; later reads and all setters work on this
                // cached object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body string gives a body with a null MinionId, null Assets
                    // and MessageVersion 0.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody()
                        : JsonConvert.DeserializeObject<AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Always reserializes through MessageBody, so property changes made after construction
        /// reach the outgoing bytes.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Round-trips the raw bytes: it parses them with the default converters and rewrites them
        /// with LabviewJsonConverter, while FromLv reverses the two converters.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementMinionCalibrationUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Assets prints through List.ToString, which gives the type name and not the entries, for
        /// example "MinionId=m1 | Assets=System.Collections.Generic.List`1[...] | MessageVersion=3
        /// | ".
        /// </summary>
        public string GetBodyLogString()
        {
            var log = new StringBuilder();
            log.AppendFormat(CultureInfo.InvariantCulture, "MinionId={0} | ", MinionId);
            log.AppendFormat(CultureInfo.InvariantCulture, "Assets={0} | ", Assets);
            log.AppendFormat(CultureInfo.InvariantCulture, "MessageVersion={0} | ", MessageVersion);
            return log.ToString();
        }
    }
}
