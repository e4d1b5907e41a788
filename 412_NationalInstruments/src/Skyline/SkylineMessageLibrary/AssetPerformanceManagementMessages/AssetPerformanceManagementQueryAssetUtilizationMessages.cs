/*
 * Defines the request and response messages for querying asset utilization, pairing each message
 * class with a plain body class that maps its JSON. Each message class keeps its body in a private
 * field that MessageBody fills on first use, either as a new object or parsed from BodyString, and
 * every public property reads and writes through that cached object. GetMessageBodyAsBytes
 * serializes the same cached body, so whatever was set through the properties is what gets sent.
 * The static ToLv and FromLv helpers work on a GenericMessage instead and rewrite its body bytes
 * between the default converter format and the LabviewJsonConverter format. A response carries
 * either the result list or an Error, and takes its correlation id from the routing source it
 * answers.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Carries two filter strings and a list of date intervals; the request class below exposes
    /// these through its own properties and holds no separate copies.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetUtilizationRequestBody
    {
        /// <summary>
        /// <inheritdoc cref="UtilizationFilter" />
        /// </summary>
        [JsonProperty("utilizationFilter")]
        public string UtilizationFilter { get; set; }

        /// <summary>
        /// <inheritdoc cref="AssetFilter" />
        /// </summary>
        [JsonProperty("assetFilter")]
        public string AssetFilter { get; set; }

        /// <summary>
        /// <inheritdoc cref="UtilizationIntervals" />
        /// </summary>
        [JsonProperty("utilizationIntervals")]
        public System.Collections.Generic.List<DateIntervalModel> UtilizationIntervals { get; set; }
    }
}

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    [Message(Name = "AssetPerformanceManagementQueryAssetUtilizationRequest")]
    public class AssetPerformanceManagementQueryAssetUtilizationRequest : RequestMessage
    {
        /// <summary>
        /// The lazy parse in MessageBody and GetMessageBodyAsBytes both use this array, so the body
        /// is read and written with the same converter set; ToLv and FromLv use it for the
        /// non-LabVIEW side.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        public const string Name = "AssetPerformanceManagementQueryAssetUtilizationRequest";
        /// <summary>
        /// Passed to the base constructor as routing information when a new request is built; the
        /// response constructors pass the caller's ReplyTo in that position instead.
        /// </summary>
        private const string RoutingParam = "AssetPerformanceManagement";
        
        /// <summary>
        /// Null until MessageBody first runs; after that it is the only store behind every property
        /// and behind serialization, and nothing in this class resets it.
        /// </summary>
        private AssetPerformanceManagementQueryAssetUtilizationRequestBody _body;

        /// <summary>
        /// Wraps a received message; the body is not parsed here but on the first access to any
        /// body property.
        /// </summary>
        public AssetPerformanceManagementQueryAssetUtilizationRequest(GenericMessage message) : base(message) { }

        public AssetPerformanceManagementQueryAssetUtilizationRequest(
            string utilizationFilter,
            string assetFilter,
            System.Collections.Generic.List<DateIntervalModel> utilizationIntervals) : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one creates the cached body
            // before the three values are stored in it.
            UtilizationFilter = utilizationFilter;
            AssetFilter = assetFilter;
            UtilizationIntervals = utilizationIntervals;
        }

        /// <summary>
        /// <inheritdoc cref="UtilizationFilter" />
        /// </summary>
        [JsonIgnore]
        public string UtilizationFilter
        {
            get
            {
                return MessageBody.UtilizationFilter;
            }
            set
            {
                MessageBody.UtilizationFilter = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="AssetFilter" />
        /// </summary>
        [JsonIgnore]
        public string AssetFilter
        {
            get
            {
                return MessageBody.AssetFilter;
            }
            set
            {
                MessageBody.AssetFilter = value;
            }
        }

        /// <summary>
        /// <inheritdoc cref="UtilizationIntervals" />
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<DateIntervalModel> UtilizationIntervals
        {
            get
            {
                return MessageBody.UtilizationIntervals;
            }
            set
            {
                MessageBody.UtilizationIntervals = value;
            }
        }
        
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetUtilizationRequestBody MessageBody
        {
            get
            {
                // The null check makes the parse happen at most once per instance; later changes
                // to BodyString are not picked up once _body is set.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a new body with null filters and a null
                    // interval list rather than an error; any other string is parsed as JSON with
                    // the default converters.
                    _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementQueryAssetUtilizationRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body as UTF-8 JSON, creating it first through MessageBody if
            // no property was ever touched.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        
        /// <summary>
        /// Re-encodes the message's UTF-8 JSON body in place: it is parsed with the default
        /// converters into the typed body and written back with the LabVIEW converter, so only the
        /// three declared properties are carried over.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// The reverse of ToLv, reading LabVIEW-format JSON and writing it back with the default
        /// converters; neither helper touches any instance's cached _body.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }

        /// <summary>
        /// Updates the body model and returns a formatted Body log string containing all body properties and their associated values 
        /// </summary>
        /// <returns>Formatted log string of the form: "C#PropertyName1=PropertyValue1 | C#PropertyName2=PropertyValue2...."</returns>
        public string GetBodyLogString()
        {
            // The properties are read through MessageBody, so on a received message this call
            // triggers the parse. A null value formats as empty text: a filter of "a" with no
            // asset filter gives "UtilizationFilter=a | AssetFilter= | " followed by the interval
            // entry, and every entry, the last included, ends with " | ".
            string logString = string.Empty;
            logString += string.Format(CultureInfo.InvariantCulture, "UtilizationFilter={0} | ", UtilizationFilter);
            logString += string.Format(CultureInfo.InvariantCulture, "AssetFilter={0} | ", AssetFilter);
            logString += string.Format(CultureInfo.InvariantCulture, "UtilizationIntervals={0} | ", UtilizationIntervals);
                
            return logString;
        }
    }
}

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Holds the result list of an asset utilization query under the
    /// assetUtilizationsWithPercentage JSON name.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetUtilizationResponseBody
    {
        /// <summary>
        /// <inheritdoc cref="AssetUtilizationsWithPercentage" />
        /// </summary>
        [JsonProperty("assetUtilizationsWithPercentage")]
        public System.Collections.Generic.List<UtilizationWithPercentageModel> AssetUtilizationsWithPercentage { get; set; }
    }
}

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    [Message(Name = "AssetPerformanceManagementQueryAssetUtilizationResponse")]
    public class AssetPerformanceManagementQueryAssetUtilizationResponse : ResponseMessage
    {
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        public const string Name = "AssetPerformanceManagementQueryAssetUtilizationResponse";
        
        private AssetPerformanceManagementQueryAssetUtilizationResponseBody _body;

        public AssetPerformanceManagementQueryAssetUtilizationResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds a success reply addressed to routingSource.ReplyTo, copying its CorrelationId so
        /// the requester can match the reply to its request; the list is stored in the body.
        /// </summary>
        public AssetPerformanceManagementQueryAssetUtilizationResponse(IRoutingSource routingSource,
            System.Collections.Generic.List<UtilizationWithPercentageModel> assetUtilizationsWithPercentage) : base(Name, "application/json",
             routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            AssetUtilizationsWithPercentage = assetUtilizationsWithPercentage;
        }
        /// <summary>
        /// Builds a failure reply with the same addressing; it sets only the base Error, so the
        /// body is not created here and is built from BodyString when something first reads it.
        /// </summary>
        public AssetPerformanceManagementQueryAssetUtilizationResponse(IRoutingSource routingSource,
            Error error) : base(Name, "application/json",
             routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// <inheritdoc cref="AssetUtilizationsWithPercentage" />
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<UtilizationWithPercentageModel> AssetUtilizationsWithPercentage
        {
            get
            {
                return MessageBody.AssetUtilizationsWithPercentage;
            }
            set
            {
                MessageBody.AssetUtilizationsWithPercentage = value;
            }
        }
        
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetUtilizationResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // Same lazy parse as the request; an empty body string gives a body whose list
                    // is null, not an empty list.
                    _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementQueryAssetUtilizationResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        
        /// <summary>
        /// Turns the default-format JSON in the generic message into LabVIEW-format JSON in place,
        /// keeping only the result list.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }

        /// <summary>
        /// Updates the body model and returns a formatted Body log string containing all body properties and their associated values 
        /// </summary>
        /// <returns>Formatted log string of the form: "C#PropertyName1=PropertyValue1 | C#PropertyName2=PropertyValue2...."</returns>
        public string GetBodyLogString()
        {
            // Yields a single entry of the form "AssetUtilizationsWithPercentage=… | ", and
            // reading the property parses the body first if that has not happened yet.
            string logString = string.Empty;
            logString += string.Format(CultureInfo.InvariantCulture, "AssetUtilizationsWithPercentage={0} | ", AssetUtilizationsWithPercentage);
                
            return logString;
        }
    }
}
