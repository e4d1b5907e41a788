/*
 * Defines typed messages for starting an asset utilization record: the request wraps one
 * utilization model, and the response carries an error model. Public properties forward to a
 * private MessageBody. MessageBody builds the body from BodyString on first access, or empty when
 * there is none, and keeps it for GetMessageBodyAsBytes to serialize with the default converters.
 * The static ToLv and FromLv convert a GenericMessage's body bytes in place between the default
 * and LabVIEW JSON forms. Replies reuse the request's ReplyTo and CorrelationId.
 */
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
    /// The whole start record travels as one nested object under "startUtilizationRecord",
    /// serialized by whatever converters apply to AssetUtilizationModel.
    /// </summary>
    public class AssetPerformanceManagementRecordAssetUtilizationStartRequestBody
    {
        // Request ----------
        [JsonProperty("startUtilizationRecord")]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.AssetUtilizationModel StartUtilizationRecord { get; set; }
    }
    [Message(Name = "AssetPerformanceManagementRecordAssetUtilizationStartRequest")]
    public class AssetPerformanceManagementRecordAssetUtilizationStartRequest : RequestMessage
    {
        #region Message Name
        public const string Name = @"AssetPerformanceManagementRecordAssetUtilizationStartRequest";
        #endregion Message Name
        #region RoutingParams

        /// <summary>
        /// Given to the base class only by the typed constructor, as the routing parameter.
        /// </summary>
        private const string RoutingParam = @"AssetPerformanceManagement";

        #endregion RoutingParams
        #region Message Validation Configuration

        #endregion Message Validation Configuration

        #region Body & Message Creation

        /// <summary>
        /// Shared by every instance and by ToLv and FromLv, so the default form uses one converter
        /// set in both directions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Stays null until MessageBody first runs, then holds the one body that all property
        /// access uses.
        /// </summary>
        private AssetPerformanceManagementRecordAssetUtilizationStartRequestBody _body;

        #endregion Body & Message Creation

        #region Constructors

        /// <summary>
        /// Wraps a received message. Deserialization is deferred to the first property access,
        /// where a JSON error would throw.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationStartRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The single assignment creates or parses the body and stores the model by reference.
        /// Edits to that model made before serialization therefore appear in the sent bytes.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationStartRequest(
            NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.AssetUtilizationModel startUtilizationRecord)
            : base(Name, "application/json", RoutingParam)
        {
            StartUtilizationRecord = startUtilizationRecord;
        }

        #endregion Constructors

        #region Message body properties

        /// <summary>
        /// A JsonIgnore wrapper: the model reaches the wire only inside the body, never as a
        /// property of the message object.
        /// </summary>
        [JsonIgnore]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.AssetUtilizationModel StartUtilizationRecord
        {
            get
            {
                return MessageBody.StartUtilizationRecord;
            }
            set
            {
                MessageBody.StartUtilizationRecord = value;
            }
        }
        #endregion Message body properties

        #region LV conversion

        /// <summary>
        /// The first call decides the body. An empty or null BodyString gives a body whose record
        /// is null; otherwise the JSON is parsed with the default converters. The cache is returned
        /// from then on.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementRecordAssetUtilizationStartRequestBody MessageBody
        {
            get
            {
                if (_body != null)
                {
                    return _body;
                }
                var bodyString = BodyString;
                _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementRecordAssetUtilizationStartRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationStartRequestBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, so changes to StartUtilizationRecord after parsing are
        /// included.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationStartRequest
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationStartRequestBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Default form to LabVIEW form: parse with the default converters, write with
            // LabviewJsonConverter, replace BodyBytes. JSON members the body class does not
            // declare are dropped.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationStartRequestBody>(bodyString, _converters);
            bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationStartRequest
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationStartRequestBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // LabVIEW form to default form. The input must match the LabVIEW converter's layout
            // for this body type.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationStartRequestBody>(bodyString, LabviewJsonConverter.Instance);
            bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        #endregion LV conversion

        #region body log string override
        /// <summary>
        /// Produces "StartUtilizationRecord=X | ", where X is the model's ToString, or empty text
        /// when it is null, formatted with the invariant culture.
        /// </summary>
        public string GetBodyLogString()
        {
            var builder = string.Empty +
                string.Format(CultureInfo.InvariantCulture, "StartUtilizationRecord={0} | ", StartUtilizationRecord)
                ;
            return builder;
        }
        #endregion
    }
    /// <summary>
    /// Response body with a single error model under "errors"; it is null in a body created from an
    /// empty BodyString.
    /// </summary>
    public class AssetPerformanceManagementRecordAssetUtilizationStartResponseBody
    {
        // Response ----------
        [JsonProperty("errors")]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel Errors { get; set; }

    }

    [Message(Name = "AssetPerformanceManagementRecordAssetUtilizationStartResponse")]
    public class AssetPerformanceManagementRecordAssetUtilizationStartResponse : ResponseMessage
    {
        #region Message Name
        public const string Name = @"AssetPerformanceManagementRecordAssetUtilizationStartResponse";
        #endregion Message Name

        #region Message Validation Configuration

        #endregion Message Validation Configuration

        #region Body & Message Creation

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AssetPerformanceManagementRecordAssetUtilizationStartResponseBody _body;

        #endregion Body & Message Creation

        #region Constructors

        /// <summary>
        /// Wraps a received response. The body is parsed only when Errors is first used.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationStartResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Addresses the reply with the request's ReplyTo and CorrelationId, then writes errors
        /// into a newly created or parsed body.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationStartResponse(IRoutingSource routingSource,
            NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel errors
            )
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            Errors = errors;

        }

        /// <summary>
        /// Error-only reply: only the base Error is set, and the body is not created here.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationStartResponse(IRoutingSource routingSource, Error error)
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
        /// Same lazy parse-and-cache rule as the request: it is built once and never re-read from
        /// BodyString.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementRecordAssetUtilizationStartResponseBody MessageBody
        {
            get
            {
                if (_body != null)
                {
                    return _body;
                }
                var bodyString = BodyString;
                _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementRecordAssetUtilizationStartResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationStartResponseBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Writes the cached body. After the error-only constructor this is a body with a null
        /// errors field.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationStartResponse
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationStartResponseBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Rewrites generic.BodyBytes from the default form to the LabVIEW form.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationStartResponseBody>(bodyString, _converters);
            bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementRecordAssetUtilizationStartResponse
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            AssetPerformanceManagementRecordAssetUtilizationStartResponseBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Rewrites generic.BodyBytes from the LabVIEW form back to the default form.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationStartResponseBody>(bodyString, LabviewJsonConverter.Instance);
            bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        #endregion LV conversion

        #region body log string override
        /// <summary>
        /// Produces "Errors=X | ", with X from ErrorModel.ToString, or empty text when it is null.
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
