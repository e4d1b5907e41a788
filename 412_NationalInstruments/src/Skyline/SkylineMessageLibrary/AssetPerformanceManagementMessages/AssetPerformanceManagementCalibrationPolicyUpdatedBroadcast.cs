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
    /// This class represents the message schema of AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast : BroadcastMessage
    {
        #region Public Constants

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets calibrationPolicy.
        /// </summary>
        [JsonIgnore]
        public CalibrationPolicy CalibrationPolicy
        {
            get
            {
                // Reading the property forces the body to be parsed from BodyString on first
                // access; later reads return the cached object.
                return MessageBody.CalibrationPolicy;
            }

            set
            {
                // Writes go to the cached body only, and reach the wire when GetMessageBodyAsBytes
                // serializes it.
                MessageBody.CalibrationPolicy = value;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the message body from the raw byte array that represents the message body if it hasn't been retrieved yet.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody MessageBody
        {
            get
            {
                // The body is parsed at most once per instance; after that, changes to BodyString
                // are not picked up.
                if (_body == null)
                {
                    var json = BodyString;
                    // A null or empty body yields a fresh body with every property left null,
                    // rather than a parse error.
                    if (string.IsNullOrEmpty(json))
                    {
                        _body = new AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody();
                    }
                    else
                    {
                        // Malformed JSON throws here, on first property access, not when the
                        // message is constructed.
                        _body = JsonConvert.DeserializeObject<AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody>(json, _converters);
                    }
                }

                return _body;
            }
        }
        #endregion

        #region Private Members

        private const string RoutingParam = "";
        /// <summary>
        /// The same converter set must be used for parsing and for serializing so the wire format
        /// round-trips.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody _body;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for deserialize the message.
        /// </summary>
        /// <param name="message">The message object to create this message from.</param>
        public AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The constructor that should be used to construct a message object.
        /// </summary>
        public AssetPerformanceManagementCalibrationPolicyUpdatedBroadcast(AssetPerformanceManagementMessageObjects.CalibrationPolicy calibrationPolicy) : base(Name, "application/json", RoutingParam)
        {
            // Assigning through the property creates an empty body first, because a new message
            // has no BodyString to parse.
            CalibrationPolicy = calibrationPolicy;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the message body as a byte array
        /// </summary>
        /// <returns>Body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so any property changes made after construction are
            // included.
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
            // Parses with the standard converters and rewrites with the LabVIEW converter; the
            // message's bytes are replaced in place.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary> 
        /// Converts the message from a LabVIEW friendly format into the format required to send 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: parses LabVIEW-format bytes and rewrites them in the standard
            // format before sending.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // The policy is formatted with its ToString, so the log shows only what that method
            // yields.
            sb += string.Format(CultureInfo.InvariantCulture, "CalibrationPolicy={0} | ", CalibrationPolicy);
            return sb;
        }
        #endregion
    }
}
