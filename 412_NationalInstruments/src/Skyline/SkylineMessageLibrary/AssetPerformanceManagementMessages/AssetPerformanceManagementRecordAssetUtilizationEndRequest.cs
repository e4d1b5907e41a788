/*
 * Defines typed messages for ending an asset utilization record: the request carries a utilization
 * id and a timestamp, and the response carries an error model. Each typed property delegates to a
 * private MessageBody. MessageBody parses BodyString once, or starts from an empty body, and
 * caches the result for GetMessageBodyAsBytes to serialize with the default converters. The static
 * ToLv and FromLv rewrite a GenericMessage's body bytes between the default JSON form and the
 * LabVIEW converter's form. Responses take their destination and CorrelationId from the request's
 * routing source.
 */
using System;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Wire shape of the end request; the properties map to "utilizationId" and
    /// "utilizationTimestamp".
    /// </summary>
    public class AssetPerformanceManagementRecordAssetUtilizationEndRequestBody
    {
        // Request ----------
        [JsonProperty("utilizationId")]
        public string UtilizationId { get; set; }
        /// <summary>
        /// DateTime is a value type, so a body created from an empty BodyString holds
        /// default(DateTime) here rather than null. That value is serialized unless something
        /// overwrites it.
        /// </summary>
        [JsonProperty("utilizationTimestamp")]
        public System.DateTime UtilizationTimestamp { get; set; }
    }
    [Message(Name = "AssetPerformanceManagementRecordAssetUtilizationEndRequest")]
    public class AssetPerformanceManagementRecordAssetUtilizationEndRequest : RequestMessage
    {
        #region Message Name
        public const string Name = @"AssetPerformanceManagementRecordAssetUtilizationEndRequest";
        #endregion Message Name
        #region RoutingParams

        /// <summary>
        /// Only the typed constructor passes this routing parameter to the base class.
        /// </summary>
        private const string RoutingParam = @"AssetPerformanceManagement";

        #endregion RoutingParams
        #region Message Validation Configuration

        #endregion Message Validation Configuration

        #region Body & Message Creation

        /// <summary>
        /// The converter array is shared by all instances and by the static ToLv and FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body. It stays null until MessageBody is first read.
        /// </summary>
        private AssetPerformanceManagementRecordAssetUtilizationEndRequestBody _body;

        #endregion Body & Message Creation

        #region Constructors

        /// <summary>
        /// Wraps an incoming message. Its body is parsed only when a property is first used, so bad
        /// JSON throws from that access.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationEndRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The first assignment triggers the lazy creation in MessageBody. The timestamp is stored
        /// exactly as given, DateTimeKind included, and the default converters decide how it is
        /// written.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationEndRequest(
            System.String utilizationId,
            System.DateTime utilizationTimestamp)
            : base(Name, "application/json", RoutingParam)
        {
            UtilizationId = utilizationId;
            UtilizationTimestamp = utilizationTimestamp;
        }

        #endregion Constructors

        #region Message body properties

        /// <summary>
        /// Both properties are JsonIgnore wrappers; their values reach the wire only through the
        /// body.
        /// </summary>
        [JsonIgnore]
        public System.String UtilizationId
        {
            get
            {
                return MessageBody.UtilizationId;
            }
            set
            {
                MessageBody.UtilizationId = value;
            }
        }
        [JsonIgnore]
        public System.DateTime UtilizationTimestamp
        {
            get
            {
                return MessageBody.UtilizationTimestamp;
            }
            set
            {
                MessageBody.UtilizationTimestamp = value;
            }
        }
        #endregion Message body properties

        #region LV conversion

        /// <summary>
        /// On first access it parses BodyString with the default converters. If BodyString is null
        /// or empty, it creates a body with a null id and a default timestamp instead. After that
        /// the cached object is returned every time.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementRecordAssetUtilizationEndRequestBody MessageBody
        {
            get
            {
                if (_body != null)
                {
                    return _body;
                }
                var bodyString = BodyString;
                _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementRecordAssetUtilizationEndRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationEndRequestBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Writes the current cached body, so values set after construction or parsing are
        /// included.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationEndRequest
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationEndRequestBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts to the LabVIEW form: parse the default JSON, re-serialize it with
            // LabviewJsonConverter and replace BodyBytes in place. Any JSON member the body class
            // does not declare is lost in this round trip.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationEndRequestBody>(bodyString, _converters);
            bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationEndRequest
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationEndRequestBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse direction: the bytes must already be in the LabVIEW converter's form, and
            // the result is written with the default converters.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationEndRequestBody>(bodyString, LabviewJsonConverter.Instance);
            bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        #endregion LV conversion

        #region body log string override
        /// <summary>
        /// Produces "UtilizationId=X | UtilizationTimestamp=Y | ". The invariant culture keeps the
        /// timestamp text independent of the machine's culture, and a null id prints as empty text.
        /// </summary>
        public string GetBodyLogString()
        {
            var builder = string.Empty +
                string.Format(CultureInfo.InvariantCulture, "UtilizationId={0} | ", UtilizationId) +
                string.Format(CultureInfo.InvariantCulture, "UtilizationTimestamp={0} | ", UtilizationTimestamp)
                ;
            return builder;
        }
        #endregion
    }
    /// <summary>
    /// Response body with one error model under "errors". A body created from an empty BodyString
    /// has it null.
    /// </summary>
    public class AssetPerformanceManagementRecordAssetUtilizationEndResponseBody
    {
        // Response ----------
        [JsonProperty("errors")]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel Errors { get; set; }

    }

    [Message(Name = "AssetPerformanceManagementRecordAssetUtilizationEndResponse")]
    public class AssetPerformanceManagementRecordAssetUtilizationEndResponse : ResponseMessage
    {
        #region Message Name
        public const string Name = @"AssetPerformanceManagementRecordAssetUtilizationEndResponse";
        #endregion Message Name

        #region Message Validation Configuration

        #endregion Message Validation Configuration

        #region Body & Message Creation

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AssetPerformanceManagementRecordAssetUtilizationEndResponseBody _body;

        #endregion Body & Message Creation

        #region Constructors

        /// <summary>
        /// Wraps a received response; parsing waits until the first property access.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationEndResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Sends the reply to the request's ReplyTo with its CorrelationId, then stores errors
        /// through MessageBody, which creates the body.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationEndResponse(IRoutingSource routingSource,
            NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel errors
            )
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            Errors = errors;

        }

        /// <summary>
        /// Sets only the base Error and leaves MessageBody uncreated. A later read of Errors parses
        /// or creates the body at that point and returns null for an empty one.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationEndResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion Constructors

        #region Message body properties
        [JsonIgnore]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel Errors
        {
            get
            {
                return MessageBody.Errors;
            }
            set
            {
                MessageBody.Errors = value;
            }
        }
        #endregion Message body properties

        #region LV conversion

        /// <summary>
        /// Same lazy parse-and-cache rule as the request: the first access decides the body, and
        /// later BodyString changes are not seen.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementRecordAssetUtilizationEndResponseBody MessageBody
        {
            get
            {
                if (_body != null)
                {
                    return _body;
                }
                var bodyString = BodyString;
                _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementRecordAssetUtilizationEndResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationEndResponseBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body. For an error-only reply this is a body whose errors field is
        /// null.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationEndResponse
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationEndResponseBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts the default JSON form to the LabVIEW form, in place on generic.BodyBytes.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationEndResponseBody>(bodyString, _converters);
            bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationEndResponse
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationEndResponseBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts the LabVIEW form back to the default form, in place.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationEndResponseBody>(bodyString, LabviewJsonConverter.Instance);
            bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        #endregion LV conversion

        #region body log string override
        /// <summary>
        /// Produces "Errors=X | ", where X is ErrorModel.ToString, or empty text when it is null.
        /// </summary>
        public string GetBodyLogString()
        {
            var builder = string.Empty +
                string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors)
                ;
            return builder;
        }
        #endregion
    }
}
