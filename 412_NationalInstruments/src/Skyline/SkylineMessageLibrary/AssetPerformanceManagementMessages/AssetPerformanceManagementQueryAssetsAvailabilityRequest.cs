/*
 * Wraps the asset-availability query request and its response as typed messages whose fields live
 * in a JSON body that is parsed lazily. Each public property reads or writes through the private
 * MessageBody. MessageBody parses BodyString once on first use, or creates an empty body, and
 * caches the result. GetMessageBodyAsBytes then serializes that same cached object with the
 * default converters. The static ToLv and FromLv rewrite a GenericMessage's body bytes in place,
 * converting between the default JSON form and the LabVIEW converter's form. Responses are sent to
 * the request's ReplyTo and carry its CorrelationId.
 */
using System;
using System.Collections.Generic;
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
    /// The Message attribute and the Name constant hold identical text, and the typed constructor
    /// passes Name to the base class as the message name.
    /// </summary>
    [Message(Name = "AssetPerformanceManagementQueryAssetsAvailabilityRequest")]
    public class AssetPerformanceManagementQueryAssetsAvailabilityRequest : RequestMessage
    {
        #region Message Name
        public const string Name = @"AssetPerformanceManagementQueryAssetsAvailabilityRequest";
        #endregion Message Name
        #region RoutingParams

        /// <summary>
        /// Only the typed constructor hands this routing parameter to the base class; the
        /// GenericMessage constructor does not use it.
        /// </summary>
        private const string RoutingParam = @"AssetPerformanceManagement";

        #endregion RoutingParams
        #region Message Validation Configuration

        #endregion Message Validation Configuration

        #region Body & Message Creation

        /// <summary>
        /// Shared by all instances and by the static ToLv and FromLv. It refers to
        /// MessageBase.DefaultConverters, so one converter set both parses and writes the default
        /// JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body. It stays null until MessageBody is first read, and from then on every
        /// property reads and writes this one object.
        /// </summary>
        private AssetPerformanceManagementQueryAssetsAvailabilityRequestBody _body;

        #endregion Body & Message Creation

        #region Constructors

        /// <summary>
        /// Wraps a received message without touching its body. Parsing waits until a property is
        /// first read or written, so malformed JSON throws from that access rather than from here.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsAvailabilityRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing request. Each assignment goes through MessageBody: the first one
        /// creates or parses the body and the second reuses it. The lists are stored by reference,
        /// so later changes to the caller's lists appear when the body is serialized.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsAvailabilityRequest(
            List<System.String> assetIds,
            List<NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.DateIntervalModel> intervals)
            : base(Name, "application/json", RoutingParam)
        {
            AssetIds = assetIds;
            Intervals = intervals;
        }

        #endregion Constructors

        #region Message body properties

        /// <summary>
        /// JsonIgnore keeps these wrapper properties out of Newtonsoft serialization of the message
        /// object itself; the values reach the wire only inside the body.
        /// </summary>
        [JsonIgnore]
        public List<System.String> AssetIds
        {
            get
            {
                return MessageBody.AssetIds;
            }
            set
            {
                MessageBody.AssetIds = value;
            }
        }
        [JsonIgnore]
        public List<NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.DateIntervalModel> Intervals
        {
            get
            {
                return MessageBody.Intervals;
            }
            set
            {
                MessageBody.Intervals = value;
            }
        }
        #endregion Message body properties

        #region LV conversion

        /// <summary>
        /// On the first call it reads BodyString. A null or empty string yields a new body whose
        /// lists are null; otherwise the JSON is deserialized with the default converters. The
        /// result is cached, so later reads never re-parse, even if BodyString changes.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsAvailabilityRequestBody MessageBody
        {
            get
            {
                if (_body != null)
                {
                    return _body;
                }
                var bodyString = BodyString;
                _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementQueryAssetsAvailabilityRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsAvailabilityRequestBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body as UTF-8 JSON, including any property changes made since
        /// parsing. If no property has been touched yet, this call triggers the lazy parse itself.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementQueryAssetsAvailabilityRequest
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Round trip on the raw bytes: parse with the default converters, write with the
            // LabVIEW converter, and replace BodyBytes. The method is static, so no wrapper's
            // cached body takes part. The bytes must hold JSON for this body type.
            AssetPerformanceManagementQueryAssetsAvailabilityRequestBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsAvailabilityRequestBody>(bodyString, _converters);
            bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementQueryAssetsAvailabilityRequest
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reverses ToLv: it reads the bytes with the LabVIEW converter and rewrites them in
            // the default form. A body passed through ToLv and then FromLv returns in the default
            // form, provided both converters handle every field.
            AssetPerformanceManagementQueryAssetsAvailabilityRequestBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsAvailabilityRequestBody>(bodyString, LabviewJsonConverter.Instance);
            bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        #endregion LV conversion

        #region body log string override
        /// <summary>
        /// Builds "AssetIds=X | Intervals=Y | " with the invariant culture. A null property prints
        /// as empty text. A list prints through ToString, which for List&lt;T&gt; gives the type
        /// name rather than the items.
        /// </summary>
        public string GetBodyLogString()
        {
            var builder = string.Empty +
                string.Format(CultureInfo.InvariantCulture, "AssetIds={0} | ", AssetIds) +
                string.Format(CultureInfo.InvariantCulture, "Intervals={0} | ", Intervals)
                ;
            return builder;
        }
        #endregion
    }
    /// <summary>
    /// JSON shape of the response: a list of assets with availability under
    /// "assetsWithAvailability" and an error model under "queryError". Nothing here forces one of
    /// them to be null when the other is set.
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsAvailabilityResponseBody
    {
        // Response ----------
        [JsonProperty("assetsWithAvailability")]
        public List<NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.AssetWithAvailabilityModel> AssetsWithAvailability { get; set; }
        // Error Response ----------
        [JsonProperty("queryError")]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel QueryError { get; set; }

    }

    [Message(Name = "AssetPerformanceManagementQueryAssetsAvailabilityResponse")]
    public class AssetPerformanceManagementQueryAssetsAvailabilityResponse : ResponseMessage
    {
        #region Message Name
        public const string Name = @"AssetPerformanceManagementQueryAssetsAvailabilityResponse";
        #endregion Message Name

        #region Message Validation Configuration

        #endregion Message Validation Configuration

        #region Body & Message Creation

        /// <summary>
        /// The same shared default converters as the request, used by MessageBody,
        /// GetMessageBodyAsBytes, ToLv and FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AssetPerformanceManagementQueryAssetsAvailabilityResponseBody _body;

        #endregion Body & Message Creation

        #region Constructors

        /// <summary>
        /// Wraps a received response; the body is not parsed until a property is accessed.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsAvailabilityResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Sends the reply to the request's ReplyTo and copies its CorrelationId so the reply can
        /// be matched to its request. Both body fields are then written through MessageBody. A null
        /// routingSource throws NullReferenceException while the base arguments are evaluated,
        /// before anything is set.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsAvailabilityResponse(IRoutingSource routingSource,
            List<NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.AssetWithAvailabilityModel> assetsWithAvailability,
            NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel queryError)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            AssetsWithAvailability = assetsWithAvailability;
            QueryError = queryError;
        }

        /// <summary>
        /// Error-only reply: it sets the base Error and never touches MessageBody. The body stays
        /// uncreated until a body property is read or the message is serialized, and then it is
        /// empty.
        /// </summary>
        public AssetPerformanceManagementQueryAssetsAvailabilityResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion Constructors

        #region Message body properties

        [JsonIgnore]
        public List<NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.AssetWithAvailabilityModel> AssetsWithAvailability
        {
            get
            {
                return MessageBody.AssetsWithAvailability;
            }
            set
            {
                MessageBody.AssetsWithAvailability = value;
            }
        }
        [JsonIgnore]
        public NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects.ErrorModel QueryError
        {
            get
            {
                return MessageBody.QueryError;
            }
            set
            {
                MessageBody.QueryError = value;
            }
        }
        #endregion Message body properties

        #region LV conversion

        /// <summary>
        /// Same lazy parse-and-cache rule as the request: a null or empty BodyString gives a body
        /// with both fields null.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementQueryAssetsAvailabilityResponseBody MessageBody
        {
            get
            {
                if (_body != null)
                {
                    return _body;
                }
                var bodyString = BodyString;
                _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementQueryAssetsAvailabilityResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsAvailabilityResponseBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Writes the cached body. For an error-only reply this is an empty body, because no body
        /// field was ever set.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementQueryAssetsAvailabilityResponse
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            AssetPerformanceManagementQueryAssetsAvailabilityResponseBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts a response body from the default JSON form to the LabVIEW form, directly in
            // generic.BodyBytes.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsAvailabilityResponseBody>(bodyString, _converters);
            bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        /// <summary>
        /// Enables support to handle generic message of type AssetPerformanceManagementQueryAssetsAvailabilityResponse
        /// to have message body serialized or deserialized using Labview converters
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            AssetPerformanceManagementQueryAssetsAvailabilityResponseBody body;
            var bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts from the LabVIEW form back to the default form, in place.
            body = JsonConvert.DeserializeObject<AssetPerformanceManagementQueryAssetsAvailabilityResponseBody>(bodyString, LabviewJsonConverter.Instance);
            bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }
        #endregion LV conversion

        #region body log string override
        /// <summary>
        /// Produces "AssetsWithAvailability=X | QueryError=Y | ". The list prints its type name
        /// through List&lt;T&gt;.ToString. QueryError prints what ErrorModel.ToString returns, or
        /// empty text when it is null.
        /// </summary>
        public string GetBodyLogString()
        {
            var builder = string.Empty +
                string.Format(CultureInfo.InvariantCulture, "AssetsWithAvailability={0} | ", AssetsWithAvailability) +
                string.Format(CultureInfo.InvariantCulture, "QueryError={0} | ", QueryError)
                ;
            return builder;
        }
        #endregion
    }
}
