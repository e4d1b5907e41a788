/*
 * Defines the bus messages for the tag historian: a reply to delete-by-id, a request and a reply
 * for delete-by-range, a request and a reply for flushing, and a broadcast of processed values.
 * The replies carry only a name, the requester's ReplyTo and CorrelationId, and an optional Error.
 * The range request and the values broadcast each keep a typed body object. That object is parsed
 * from the base BodyString on first access, edited through a public property, and turned back into
 * UTF-8 JSON by GetMessageBodyAsBytes. Their static ToLv and FromLv rewrite a GenericMessage's
 * body bytes between MessageBase.DefaultConverters and LabviewJsonConverter.Instance.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using MessageBodyLog = System.Collections.Generic.Dictionary<string, string>;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    #region skyline.tag.historian.deletevaluesbyid-response
#pragma warning disable 1591

    /// <summary>
    ///
    /// Response for deleting historical data by id.
    /// 
    /// </summary>
    /// <seealso cref="ResponseMessage"/>

    [Message(Name = Name)]
    public class TagHistorianDeleteValuesByIdResponse : ResponseMessage
    {

        /// <summary>
        /// Changing this value renames the message in two places at once: in the Message attribute
        /// and in the name passed to the base constructor.
        /// </summary>
        public const string Name = "TagHistorianDeleteValuesByIdResponse";

        /// <summary>
        /// JSON deserialization uses this constructor to rebuild a received reply from its header
        /// and raw body bytes; nothing is set here beyond what the base constructor does.
        /// </summary>
        [JsonConstructor]
        public TagHistorianDeleteValuesByIdResponse(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Builds a reply addressed to the request's ReplyTo rather than to a fixed routing value.
        /// </summary>
        public TagHistorianDeleteValuesByIdResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the request's CorrelationId ties this reply back to the request that
            // routingSource describes.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Works like the constructor above but also records an Error, so a failed delete is
        /// reported on the same reply path.
        /// </summary>
        public TagHistorianDeleteValuesByIdResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }

#pragma warning restore 1591
    #endregion skyline.tag.historian.deletevaluesbyid-response
    #region skyline.tag.historian.deletevaluesbyrange-request

#pragma warning disable 1591

    /// <summary>
    /// JSON payload of the range request; its only member is written under the key "ranges".
    /// </summary>
    public class TagHistorianDeleteValuesByRangeRequestBody
    {
        [JsonProperty("ranges")]
        public List<HistoricalTagQueryRange> Ranges { get; set; }
    }

    /// <summary>
    ///
    /// Request to delete historical data by range.
    /// 
    /// </summary>
    /// <seealso cref="RequestMessage"/>

    [Message(Name=Name)]
    public class TagHistorianDeleteValuesByRangeRequest : RequestMessage
    {
        public const string Name = "TagHistorianDeleteValuesByRangeRequest";
        /// <summary>
        /// Every request built by the ranges constructor passes this value to the base as its
        /// routing value; replies use the caller's ReplyTo instead.
        /// </summary>
        private const string RoutingParam = "TagHistorian";
        [JsonIgnore]
        public List<HistoricalTagQueryRange> Ranges
        {
            // Both accessors go through MessageBody, so the first read or write on a received
            // message parses its body.
            get { return MessageBody.Ranges; }
            set { MessageBody.Ranges = value; }
        }

        [JsonConstructor]
        public TagHistorianDeleteValuesByRangeRequest(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Assigning Ranges goes through MessageBody, which creates an empty body when BodyString
        /// is null or empty and then stores the list; the caller's list object is kept by
        /// reference, not copied.
        /// </summary>
        public TagHistorianDeleteValuesByRangeRequest(List<HistoricalTagQueryRange> ranges) 
            : base(Name, "application/json", RoutingParam)
        {
            Ranges = ranges;
        }

        /// <summary>
        /// Cache for the parsed body. It is only assigned while null, so once filled, Ranges and
        /// GetMessageBodyAsBytes all work on this same object.
        /// </summary>
        private TagHistorianDeleteValuesByRangeRequestBody _body;
        [JsonIgnore]
        private TagHistorianDeleteValuesByRangeRequestBody MessageBody
        {
            get
            {
                // Parsing happens only on first access; a null or empty BodyString yields a new
                // body whose Ranges is null instead of a parse error.
                if (_body == null)
                {
                    var str = BodyString;
                    _body = string.IsNullOrEmpty(str) ? new TagHistorianDeleteValuesByRangeRequestBody() :
                        JsonConvert.DeserializeObject<TagHistorianDeleteValuesByRangeRequestBody>(str, MessageBase.DefaultConverters);
                }
                return _body;
            }
        }
        /// <summary>
        /// Serializes the cached body, so a list set through Ranges is what goes out; if nothing
        /// has touched MessageBody yet, this call first parses BodyString and then writes it back.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Rewrites the generic message in place: the body is read with the default converters and
        /// written with LabviewJsonConverter.Instance; FromLv performs the opposite direction.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianDeleteValuesByRangeRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), MessageBase.DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reads with LabviewJsonConverter.Instance, writes with the default converters, and
        /// replaces BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianDeleteValuesByRangeRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, MessageBase.DefaultConverters));
        }
        /// <summary>
        /// Produces a single "Ranges=... | " segment; the list is handed to string.Format as one
        /// argument, and a null Ranges prints as an empty value.
        /// </summary>
        public string GetBodyLogString()
        {
            string msg = string.Empty;
            msg += string.Format(CultureInfo.InvariantCulture, "Ranges={0} | ", Ranges);
            return msg;
        }
    }
#pragma warning restore 1591
    #endregion skyline.tag.historian.deletevaluesbyrange-request

    #region skyline.tag.historian.deletevaluesbyrange-response
#pragma warning disable 1591

    public class TagHistorianDeleteValuesByRangeResponseBody
    {
    }

    /// <summary>
    ///
    /// Response for deleting historical data by range.
    /// 
    /// </summary>
    /// <seealso cref="ResponseMessage"/>

    [Message(Name = Name)]
    public class TagHistorianDeleteValuesByRangeResponse : ResponseMessage
    {

        public const string Name = "TagHistorianDeleteValuesByRangeResponse";

        [JsonConstructor]
        public TagHistorianDeleteValuesByRangeResponse(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Reply to the range request, built the same way as the delete-by-id reply: it is routed
        /// to ReplyTo with the request's CorrelationId and can carry an Error.
        /// </summary>
        public TagHistorianDeleteValuesByRangeResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }

        public TagHistorianDeleteValuesByRangeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }

#pragma warning restore 1591
    #endregion skyline.tag.historian.deletevaluesbyrange-response

    #region skyline.tag.historian.flushvalues-request

#pragma warning disable 1591

    public class TagHistorianFlushValuesRequestBody
    {
    }

    /// <summary>
    ///
    /// Requests tag history microservice to write batched historical values to storage.
    /// 
    /// </summary>
    /// <seealso cref="RequestMessage"/>

    [Message(Name=Name)]
    public class TagHistorianFlushValuesRequest : RequestMessage
    {
        public const string Name = "TagHistorianFlushValuesRequest";
        /// <summary>
        /// The flush request has no body property, no GetMessageBodyAsBytes override and no ToLv or
        /// FromLv, so only its name and routing value are sent.
        /// </summary>
        private const string RoutingParam = "TagHistorian";

        [JsonConstructor]
        public TagHistorianFlushValuesRequest(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Uses the same TagHistorian routing value as the range request.
        /// </summary>
        public TagHistorianFlushValuesRequest() 
            : base(Name, "application/json", RoutingParam)
        {
        }

    }
#pragma warning restore 1591
    #endregion skyline.tag.historian.flushvalues-request

    #region skyline.tag.historian.flushvalues-response
#pragma warning disable 1591

    public class TagHistorianFlushValuesResponseBody
    {
    }

    /// <summary>
    ///
    /// Response for flushing values.
    /// 
    /// </summary>
    /// <seealso cref="ResponseMessage"/>

    [Message(Name = Name)]
    public class TagHistorianFlushValuesResponse : ResponseMessage
    {

        public const string Name = "TagHistorianFlushValuesResponse";

        [JsonConstructor]
        public TagHistorianFlushValuesResponse(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// The flush reply constructors follow the other replies: ReplyTo is the destination, the
        /// request's CorrelationId is copied, and the second overload adds an Error.
        /// </summary>
        public TagHistorianFlushValuesResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }

        public TagHistorianFlushValuesResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }

#pragma warning restore 1591
    #endregion skyline.tag.historian.flushvalues-response
    #region skyline.tag.historian.valuesprocessed-broadcast

#pragma warning disable 1591

    /// <summary>
    /// Payload of the processed-values broadcast, serialized under the key "values".
    /// </summary>
    public class TagHistorianValuesProcessedBroadcastBody
    {
        [JsonProperty("values")]
        public List<HistoricalValue> Values { get; set; }
    }

    /// <summary>
    ///
    /// Broadcast informing tag history has processed values.
    /// 
    /// </summary>
    /// <seealso cref="BroadcastMessage"/>

    [Message(Name=Name)]
    public class TagHistorianValuesProcessedBroadcast : BroadcastMessage
    {
        public const string Name = "TagHistorianValuesProcessedBroadcast";
        private const string RoutingParam = "";
        [JsonIgnore]
        public List<HistoricalValue> Values
        {
            // The accessors share the lazy MessageBody, as in the range request.
            get { return MessageBody.Values; }
            set { MessageBody.Values = value; }
        }

        [JsonConstructor]
        public TagHistorianValuesProcessedBroadcast(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Stores values in a body created on demand; the caller's list object is kept, so later
        /// changes to it appear when the body is serialized.
        /// </summary>
        public TagHistorianValuesProcessedBroadcast(List<HistoricalValue> values) 
            : base(Name, "application/json", RoutingParam)
        {
            Values = values;
        }

        private TagHistorianValuesProcessedBroadcastBody _body;
        [JsonIgnore]
        private TagHistorianValuesProcessedBroadcastBody MessageBody
        {
            get
            {
                // A null or empty BodyString gives an empty body whose Values is null; otherwise
                // the JSON is parsed once and cached in _body.
                if (_body == null)
                {
                    var str = BodyString;
                    _body = string.IsNullOrEmpty(str) ? new TagHistorianValuesProcessedBroadcastBody() :
                        JsonConvert.DeserializeObject<TagHistorianValuesProcessedBroadcastBody>(str, MessageBase.DefaultConverters);
                }
                return _body;
            }
        }
        /// <summary>
        /// Encodes the cached body as UTF-8 JSON with the default converters.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Performs the same conversion as the range request's ToLv, but typed to this body, so the
        /// HistoricalValue list is re-serialized with LabviewJsonConverter.Instance.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianValuesProcessedBroadcastBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), MessageBase.DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: reads with LabviewJsonConverter.Instance and writes with the default
        /// converters.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianValuesProcessedBroadcastBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, MessageBase.DefaultConverters));
        }
        /// <summary>
        /// Produces one "Values=... | " segment, formatted with the invariant culture.
        /// </summary>
        public string GetBodyLogString()
        {
            string msg = string.Empty;
            msg += string.Format(CultureInfo.InvariantCulture, "Values={0} | ", Values);
            return msg;
        }
    }
#pragma warning restore 1591
    #endregion skyline.tag.historian.valuesprocessed-broadcast
}
