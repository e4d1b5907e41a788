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
    /// This class represents the body contents of AssetPerformanceManagementQueryAssetsResponse
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsResponseBody
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets: List of queried assets
        /// </summary>
        [JsonProperty("assets")]
        public List<AssetModel> Assets { get; set; }
        /// <summary>
        /// Gets or sets: Query's count for all the assets not skipped or taken. empty if total count not requested.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        public AssetPerformanceManagementQueryAssetsResponseBody()
        {
        }
        #endregion
    }
    /// <summary>
    /// This class represents the message schema of AssetPerformanceManagementQueryAssetsResponse.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class AssetPerformanceManagementQueryAssetsResponse : ResponseMessage
    {
        #region Public Constants

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetsResponse";
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets assets.
        /// </summary>
        [JsonIgnore]
        public List<AssetModel> Assets
        {
            // Returns the list held by the cached body; a response parsed from empty text has a
            // null list.
            get
            {
                return MessageBody.Assets;
            }

            set
            {
                MessageBody.Assets = value;
            }
        }
        /// <summary>
        /// Gets or sets totalCount.
        /// </summary>
        [JsonIgnore]
        public int TotalCount
        {
            get
            {
                // TotalCount is not nullable, so when it is absent from the JSON it reads as 0 and
                // cannot be told apart from a real zero.
                return MessageBody.TotalCount;
            }

            set
            {
                MessageBody.TotalCount = value;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the message body from the raw byte array that represents the message body if it hasn't been retrieved yet.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsResponseBody MessageBody
        {
            get
            {
                // The body is parsed once on first access and cached for later reads and writes.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty body, as an error response may carry, yields null Assets and
                    // TotalCount of 0.
                    if (string.IsNullOrEmpty(json))
                    {
                        _body = new AssetPerformanceManagementQueryAssetsResponseBody();
                    }
                    else
                    {
                        // Invalid JSON throws on first property access.
                        _body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsResponseBody>(json, _converters);
                    }
                }

                return _body;
            }
        }
        #endregion

        #region Private Members

        private static readonly JsonConverter[] _converters = DefaultConverters;
        private AssetPerformanceManagementQueryAssetsResponseBody _body;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for deserialize the message.
        /// </summary>
        /// <param name="message">The message object to create this message from.</param>
        public AssetPerformanceManagementQueryAssetsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The constructor that should be used to construct a message object.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsResponse(IRoutingSource routingSource, List<AssetModel> assets, int totalCount) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply is addressed to routingSource.ReplyTo and carries its correlation id so
            // the requester can match it; routingSource must not be null.
            CorrelationId = routingSource.CorrelationId;
            Assets = assets;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Constructor for the error response message.
        /// </summary>
        /// <param name="routingSource">The routing source to extract routing data from</param>
        /// <param name="error">The error object to send</param>
        public AssetPerformanceManagementQueryAssetsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set; the body is never touched, so it serializes as an empty body with
            // default values.
            Error = error;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the message body as a byte array
        /// </summary>
        /// <returns>Body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Reading MessageBody here creates an empty body if none has been set, so an error
            // response still has a JSON body.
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
            // Rewrites the message bytes in place into the LabVIEW format.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary> 
        /// Converts the message from a LabVIEW friendly format into the format required to send 
        /// </summary> 
        /// <param name="generic">Message to convert</param> 
        public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW-format bytes back into the standard converter format.
            var messageBody = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // Assets is logged as the list's type name, not as its items.
            sb += string.Format(CultureInfo.InvariantCulture, "Assets={0} | ", Assets);
            sb += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
            return sb;
        }
        #endregion
    }
}
