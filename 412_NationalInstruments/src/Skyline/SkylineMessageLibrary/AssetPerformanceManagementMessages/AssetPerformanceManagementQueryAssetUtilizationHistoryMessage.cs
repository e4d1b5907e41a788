using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Message used to query for Asset Utilization History
    /// </summary>
    [Message(Name = Name)]
    public class AssetPerformanceManagementQueryAssetUtilizationHistoryRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetUtilizationHistoryRequest";

        /// <summary>
        /// Routing parameter handed to the base constructor with the message name and content type,
        /// so every request built through the typed constructor is sent on the same route.
        /// </summary>
        private const string RoutingParam = "AssetPerformanceManagement";

        /// <summary>
        /// Captured once when the type initializes and shared by every instance, so the body always
        /// deserializes and serializes with the same converter set that the static ToLv and FromLv
        /// methods use.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Cached body. It stays null until MessageBody is first read, and from then on every
        /// property reads and writes this object instead of the raw body string.
        /// </summary>
        private AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody _body;

        /// <summary>
        /// Generic message constructor
        /// </summary>
        /// <param name="message">Message to use to create <see cref="AssetPerformanceManagementQueryAssetUtilizationHistoryRequest"/></param>
        public AssetPerformanceManagementQueryAssetUtilizationHistoryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Message constructor
        /// </summary>
        /// <param name="utilizationFilter">OData filter to narrow down results of the query based on different utilization properties</param>
        /// <param name="assetFilter">OData filter to narrow down results of the query based on different asset properties</param>
        /// <param name="continuationToken">Used to return the next set of results when a query exceeds the take result limit</param>
        /// <param name="take">The maximum number of results returned in a query. The default is either 1000 or the server-configured take limit, whichever is smaller</param>
        /// <param name="orderBy">Orders utilization items by the supplied property.</param>
        /// <param name="orderByDescending">If true orders by descending, otherwise ascending.</param>
        public AssetPerformanceManagementQueryAssetUtilizationHistoryRequest(string utilizationFilter, string assetFilter, string continuationToken, int take, string orderBy, bool orderByDescending)
            : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through a property setter into MessageBody. The first one
            // creates the body, and since a freshly built message has no body text, it starts as a
            // new default object.
            UtilizationFilter = utilizationFilter;
            AssetFilter = assetFilter;
            ContinuationToken = continuationToken;
            // Take is stored exactly as given, so zero or a negative value goes into the JSON
            // unchanged. This type applies no default and no limit.
            Take = take;
            OrderBy = orderBy;
            OrderByDescending = orderByDescending;
        }

        #region Properties

        /// <summary>
        /// OData filter to narrow down results of the query based on different utilization properties.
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
        /// OData filter to narrow down results of the query based on different asset properties. If null, returns all assets.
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
        /// Used to return the next set of results when a query exceeds the take result limit.
        /// </summary>
        [JsonIgnore]
        public string ContinuationToken
        {
            get
            {
                return MessageBody.ContinuationToken;
            }
            set
            {
                MessageBody.ContinuationToken = value;
            }
        }

        /// <summary>
        /// The maximum number of results returned in a query. The default is either 1000 or the server-configured take limit, whichever is smaller.
        /// </summary>
        [JsonIgnore]
        public int Take
        {
            get
            {
                return MessageBody.Take;
            }
            set
            {
                MessageBody.Take = value;
            }
        }

        /// <summary>
        /// Properties by which to order the query by.
        /// </summary>
        [JsonIgnore]
        public string OrderBy
        {
            get
            {
                return MessageBody.OrderBy;
            }
            set
            {
                MessageBody.OrderBy = value;
            }
        }
        
        /// <summary>
        /// If true sorts query in descending order, ascending if else.
        /// </summary>
        [JsonIgnore]
        public bool OrderByDescending
        {
            get
            {
                return MessageBody.OrderByDescending;
            }
            set
            {
                MessageBody.OrderByDescending = value;
            }
        }

        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;
                    // An empty or null body yields a default object with null strings, Take of 0
                    // and OrderByDescending false, instead of failing to deserialize. Because the
                    // result is cached, later changes to BodyString are not seen once the body has
                    // been read.
                    _body = string.IsNullOrEmpty(messageBody) ? new AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        #endregion

        /// <summary>
        /// Returns the message body as bytes
        /// </summary>
        /// <returns>The message body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through the properties are what go on the
            // wire. Reading MessageBody here also creates an empty body if none exists yet, which
            // serializes as all-default fields.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts between LabVIEW types and .NET types
        /// </summary>
        /// <param name="generic">Message to be converted</param>
        public static void ToLv(GenericMessage generic)
        {
            // Works only on the raw bytes of the generic message and never on a cached body. The
            // bytes are read with the default converters and rewritten in the LabVIEW JSON shape,
            // in place on the same message.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts between LabVIEW types and .NET types
        /// </summary>
        /// <param name="generic">Message to be converted</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: reads LabVIEW-shaped JSON and rewrites it with the default
            // converters. It must mirror ToLv so that a round trip produces the same body.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationHistoryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <inheritdoc />
        public string GetBodyLogString()
        {
            // Every field ends with the same separator, including the last. Reading these
            // properties forces the body to be deserialized if that has not happened yet.
            var logString =
                string.Empty +
                FormattableString.Invariant($"{nameof(UtilizationFilter)}={UtilizationFilter} | ") +
                FormattableString.Invariant($"{nameof(AssetFilter)}={AssetFilter} | ") +
                FormattableString.Invariant($"{nameof(ContinuationToken)}={ContinuationToken} | ") +
                FormattableString.Invariant($"{nameof(Take)}={Take} | ") +
                FormattableString.Invariant($"{nameof(OrderBy)}={OrderBy} | ") +
                FormattableString.Invariant($"{nameof(OrderByDescending)}={OrderByDescending} | ");

            return logString;
        }
    }

    /// <summary>
    /// Asset Pagination Query Response Body
    /// </summary>
    public class AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody
    {
        /// <summary>
        /// List of asset utilizations per asset.
        /// </summary>
        [JsonProperty("assetUtilizations")]
        public List<UtilizationHistoryModel> AssetUtilizations { get; set; }

        /// <summary>
        /// Optional clients can provide to be used for subsequent queries, ignored if not provided.
        /// </summary>
        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }
    }

    /// <summary>
    /// Message used to query for Asset Utilization History
    /// </summary>
    [Message(Name = Name)]
    public class AssetPerformanceManagementQueryAssetUtilizationHistoryResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "AssetPerformanceManagementQueryAssetUtilizationHistoryResponse";

        /// <summary>
        /// Shared by the typed properties and the static conversion methods, so the cached path and
        /// the raw-bytes path agree on the JSON format.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Stays null until first read. After that, AssetUtilizations and ContinuationToken read
        /// and write this instance.
        /// </summary>
        private AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody _body;

        /// <summary>
        /// Generic message constructor
        /// </summary>
        /// <param name="message">Message to use to create <see cref="AssetPerformanceManagementQueryAssetUtilizationHistoryResponse"/></param>
        public AssetPerformanceManagementQueryAssetUtilizationHistoryResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Message constructor
        /// </summary>
        /// <param name="routingSource">RoutingSource for constructing response</param>
        /// <param name="assetUtilizations">List of utilizations per asset</param>
        /// <param name="continuationToken">Optional clients can provide to be used for subsequent queries, ignored if not provided</param>
        public AssetPerformanceManagementQueryAssetUtilizationHistoryResponse(MessageBus.Interfaces.IRoutingSource routingSource, List<UtilizationHistoryModel> assetUtilizations, string continuationToken)
             : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The response takes the request's correlation id and is addressed to its ReplyTo, so
            // the requester can match the reply. A null routingSource fails in the base call
            // before this line runs.
            CorrelationId = routingSource.CorrelationId;
            AssetUtilizations = assetUtilizations;
            ContinuationToken = continuationToken;
        }

        /// <summary>
        /// Message constructor
        /// </summary>
        /// <param name="routingSource">RoutingSource for constructing response</param>
        /// <param name="error">Error in the case the query fails for any reason</param>
        public AssetPerformanceManagementQueryAssetUtilizationHistoryResponse(MessageBus.Interfaces.IRoutingSource routingSource, Error error)
           : base(Name, "application/json", routingSource.ReplyTo)
        {
            // This error form never sets AssetUtilizations or ContinuationToken, so the serialized
            // body carries them as null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// The attribute sits above the documentation comment, but it still applies to the property
        /// that follows.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// List of asset utilizations per asset.
        /// </summary>
        public List<UtilizationHistoryModel> AssetUtilizations
        {
            get
            {
                return MessageBody.AssetUtilizations;
            }

            set
            {
                MessageBody.AssetUtilizations = value;
            }
        }

        [JsonIgnore]
        /// <summary>
        /// Optional clients can provide to be used for subsequent queries, ignored if not provided.
        /// </summary>
        public string ContinuationToken
        {
            get
            {
                return MessageBody.ContinuationToken;
            }
            set
            {
                MessageBody.ContinuationToken = value;
            }
        }

        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var messageBody = BodyString;
                    // Same lazy path as the request. An empty body gives a response body whose
                    // list and token are both null, not an empty list.
                    _body = string.IsNullOrEmpty(messageBody) ? new AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Returns the message body as bytes
        /// </summary>
        /// <returns>The message body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // An unread response still serializes a default body object here, because MessageBody
            // creates one on first access.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Converts between LabVIEW types and .NET types
        /// </summary>
        /// <param name="generic">Message to be converted</param>
        public static void ToLv(GenericMessage generic)
        {
            // Like the request, this rewrites the generic message's bytes in place and never
            // touches a cached typed body.
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts between LabVIEW types and .NET types
        /// </summary>
        /// <param name="generic">Message to be converted</param>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetUtilizationHistoryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <inheritdoc />
        public string GetBodyLogString()
        {
            // The list is written through its ToString, so the log shows the list's type name and
            // not its items.
            var logString =
                string.Empty +
                FormattableString.Invariant($"{nameof(AssetUtilizations)}={AssetUtilizations} | ") +
                FormattableString.Invariant($"{nameof(ContinuationToken)}={ContinuationToken} | ");

            return logString;
        }

    }
}
#pragma warning restore 618
