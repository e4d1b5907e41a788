/*
 * Defines the request and response messages for querying system utilization, each message class
 * paired with a body class that carries its JSON fields. A message class holds its body in a
 * private field that MessageBody creates on first use, either new or parsed from BodyString, and
 * all public properties delegate to that one object. GetMessageBodyAsBytes turns the same object
 * back into UTF-8 JSON, so property changes are what is serialized. The static ToLv and FromLv
 * helpers instead rewrite a GenericMessage's body bytes between the default converters and
 * LabviewJsonConverter. Responses are built either with the result list or with an Error, and
 * reuse the requester's correlation id.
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
    /// Has the same fields as the asset utilization query body: two filter strings and a list of
    /// date intervals, exposed through the request class's properties.
    /// </summary>
    public class AssetPerformanceManagementQuerySystemUtilizationRequestBody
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
    [Message(Name = "AssetPerformanceManagementQuerySystemUtilizationRequest")]
    public class AssetPerformanceManagementQuerySystemUtilizationRequest : RequestMessage
    {
        /// <summary>
        /// One converter array serves parsing, serialization and the non-LabVIEW side of ToLv and
        /// FromLv, which keeps the JSON format the same in both directions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        public const string Name = "AssetPerformanceManagementQuerySystemUtilizationRequest";
        /// <summary>
        /// Given to the base constructor for requests built in code; responses pass
        /// routingSource.ReplyTo in that argument instead.
        /// </summary>
        private const string RoutingParam = "AssetPerformanceManagement";
        
        /// <summary>
        /// Stays null until the first MessageBody access and is then reused for the life of the
        /// instance.
        /// </summary>
        private AssetPerformanceManagementQuerySystemUtilizationRequestBody _body;

        /// <summary>
        /// Keeps the received message as it is; parsing waits until a property or
        /// GetMessageBodyAsBytes needs the body.
        /// </summary>
        public AssetPerformanceManagementQuerySystemUtilizationRequest(GenericMessage message) : base(message) { }

        public AssetPerformanceManagementQuerySystemUtilizationRequest(
            string utilizationFilter,
            string assetFilter,
            System.Collections.Generic.List<DateIntervalModel> utilizationIntervals) : base(Name, "application/json", RoutingParam)
        {
            // The first of these assignments makes MessageBody create the cached body; the other
            // two write into that same object.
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
        private AssetPerformanceManagementQuerySystemUtilizationRequestBody MessageBody
        {
            get
            {
                // Checking for null means BodyString is read only once; a body changed afterwards
                // through BodyString would not be seen by the properties.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // When the body string is null or empty, a new body is made whose filters and
                    // interval list are all null; otherwise the JSON is parsed with the default
                    // converters.
                    _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementQuerySystemUtilizationRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQuerySystemUtilizationRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            // If no property was read or set beforehand, MessageBody first builds the body, then
            // this serializes it with the default converters.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        
        /// <summary>
        /// Rewrites the body bytes in place from default-format JSON to LabVIEW-format JSON by way
        /// of the typed body, so any field the body class does not declare is not written out.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQuerySystemUtilizationRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Converts LabVIEW-format body bytes back to default-format JSON, the inverse of ToLv; it
        /// works only on the given GenericMessage and not on a cached body.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQuerySystemUtilizationRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }

        /// <summary>
        /// Updates the body model and returns a formatted Body log string containing all body properties and their associated values 
        /// </summary>
        /// <returns>Formatted log string of the form: "C#PropertyName1=PropertyValue1 | C#PropertyName2=PropertyValue2...."</returns>
        public string GetBodyLogString()
        {
            // Each property read goes through MessageBody and so may parse the body. Nulls become
            // empty text; with no filters set, the first two entries read "UtilizationFilter= |
            // AssetFilter= | ", and each entry ends with " | ".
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
    /// Holds the result list of a system utilization query, written under the
    /// systemUtilizationsWithPercentage JSON name.
    /// </summary>
    public class AssetPerformanceManagementQuerySystemUtilizationResponseBody
    {
        /// <summary>
        /// <inheritdoc cref="SystemUtilizationsWithPercentage" />
        /// </summary>
        [JsonProperty("systemUtilizationsWithPercentage")]
        public System.Collections.Generic.List<UtilizationWithPercentageModel> SystemUtilizationsWithPercentage { get; set; }
    }
}

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    [Message(Name = "AssetPerformanceManagementQuerySystemUtilizationResponse")]
    public class AssetPerformanceManagementQuerySystemUtilizationResponse : ResponseMessage
    {
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        public const string Name = "AssetPerformanceManagementQuerySystemUtilizationResponse";
        
        private AssetPerformanceManagementQuerySystemUtilizationResponseBody _body;

        public AssetPerformanceManagementQuerySystemUtilizationResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds a success reply sent to routingSource.ReplyTo with the same CorrelationId, so it
        /// can be paired with its request; the list is stored in the body.
        /// </summary>
        public AssetPerformanceManagementQuerySystemUtilizationResponse(IRoutingSource routingSource,
            System.Collections.Generic.List<UtilizationWithPercentageModel> systemUtilizationsWithPercentage) : base(Name, "application/json",
             routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            SystemUtilizationsWithPercentage = systemUtilizationsWithPercentage;
        }
        /// <summary>
        /// Builds an error reply with the same addressing and correlation; only the base Error is
        /// set, and the body stays unbuilt until it is first read.
        /// </summary>
        public AssetPerformanceManagementQuerySystemUtilizationResponse(IRoutingSource routingSource,
            Error error) : base(Name, "application/json",
             routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// <inheritdoc cref="SystemUtilizationsWithPercentage" />
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<UtilizationWithPercentageModel> SystemUtilizationsWithPercentage
        {
            get
            {
                return MessageBody.SystemUtilizationsWithPercentage;
            }
            set
            {
                MessageBody.SystemUtilizationsWithPercentage = value;
            }
        }
        
        [JsonIgnore]
        private AssetPerformanceManagementQuerySystemUtilizationResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body string gives a body whose SystemUtilizationsWithPercentage is
                    // null rather than an empty list.
                    _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementQuerySystemUtilizationResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQuerySystemUtilizationResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        
        /// <summary>
        /// Converts default-format JSON to LabVIEW format in place, keeping only the result list
        /// that the body class declares.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQuerySystemUtilizationResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementQuerySystemUtilizationResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }

        /// <summary>
        /// Updates the body model and returns a formatted Body log string containing all body properties and their associated values 
        /// </summary>
        /// <returns>Formatted log string of the form: "C#PropertyName1=PropertyValue1 | C#PropertyName2=PropertyValue2...."</returns>
        public string GetBodyLogString()
        {
            // Yields one entry, "SystemUtilizationsWithPercentage=… | ", after any lazy parse the
            // property read triggers.
            string logString = string.Empty;
            logString += string.Format(CultureInfo.InvariantCulture, "SystemUtilizationsWithPercentage={0} | ", SystemUtilizationsWithPercentage);
                
            return logString;
        }
    }
}
