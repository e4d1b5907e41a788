using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// This class represents the body contents of AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast
    /// </summary>
    public class AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets: Indicate assets with updated policies
        /// </summary>
        [JsonProperty("assetsWithCalibrationsUpdated")]
        public List<AssetCalibrationUpdate> AssetsWithCalibrationsUpdated { get; set; }
        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        public AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody()
        {
        }
        #endregion
    }
    /// <summary>
    /// This class represents the message schema of AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast : BroadcastMessage
    {
        #region Public Constants

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets  assetsWithCalibrationsUpdated.
        /// </summary>
        [JsonIgnore]
        public List<AssetCalibrationUpdate> AssetsWithCalibrationsUpdated
        {
            get
            {
                // Returns the same list instance held by the body, so changes to it are serialized
                // with the message.
                return MessageBody.AssetsWithCalibrationsUpdated;
            }

            set
            {
                MessageBody.AssetsWithCalibrationsUpdated = value;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the message body from the raw byte array that represents the message body if it hasn't been retrieved yet.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody MessageBody
        {
            get
            {
                // The body is parsed lazily and cached; the first access to any property triggers
                // the parse.
                if (_body == null)
                {
                    var json = BodyString;
                    // With no body text, an empty body is used and the list stays null until it is
                    // set.
                    if (string.IsNullOrEmpty(json))
                    {
                        _body = new AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody();
                    }
                    else
                    {
                        // Invalid JSON throws on first property access, not in the constructor
                        // that wraps the GenericMessage.
                        _body = JsonConvert.DeserializeObject<AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody>(json, _converters);
                    }
                }

                return _body;
            }
        }
        #endregion

        #region Private Members

        private const string RoutingParam = "";
        /// <summary>
        /// Parsing and serializing share this converter set, keeping the JSON format symmetric.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody _body;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for deserialize the message.
        /// </summary>
        /// <param name="message">The message object to create this message from.</param>
        public AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The constructor that should be used to construct a message object.
        /// </summary>
        public AssetPerformanceManagementAssetCalibrationsUpdatedBroadcast(List<AssetCalibrationUpdate> assetsWithCalibrationsUpdated) : base(Name, "application/json", RoutingParam)
        {
            // The list reference is stored as given, and a null list is serialized as null.
            AssetsWithCalibrationsUpdated = assetsWithCalibrationsUpdated;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the message body as a byte array
        /// </summary>
        /// <returns>Body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Always serializes the cached body, including edits made after construction.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion
        #region Public Static Methods

        /// <summary> 
        /// Converts the message into an LabVIEW friendly format 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void ToLv(GenericMessage generic)
        {
            // Replaces the bytes of the given message; a body that is not valid JSON throws before
            // anything is replaced.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary> 
        /// Converts the message from a LabVIEW friendly format into the format required to send 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void FromLv(GenericMessage generic)
        {
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementAssetCalibrationsUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            // Rewrites the LabVIEW-format body into the standard converter format expected on the
            // bus.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }
        #endregion
        #region MessageBase Members

        /// <summary>
        /// Generate a string representation of the message body. Should be used for debugging or logging purposes.
        /// </summary>
        /// <returns>String representation of the body contents of the message</returns>
        public string GetBodyLogString()
        {
            var sb = string.Empty;
            // A List formats as its type name, not as its items, so the log does not show the
            // individual updates.
            sb += string.Format(CultureInfo.InvariantCulture, "AssetsWithCalibrationsUpdated={0} | ", AssetsWithCalibrationsUpdated);
            return sb;
        }
        #endregion
    }
}
