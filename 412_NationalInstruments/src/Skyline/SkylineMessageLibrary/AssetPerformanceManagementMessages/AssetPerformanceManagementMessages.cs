using System;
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
        /// Bus message for recording a heartbeat in running utilization records; the body is parsed
        /// only on first access and cached in _body.
        /// </summary>
        [Message(Name = "AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest")]
        public class AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest : RequestMessage
        {
            /// <summary>
            /// Shared by all instances; the same converters read and write the bus JSON, so both
            /// sides agree on the wire format.
            /// </summary>
            private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
            public const string Name = "AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest";
            /// <summary>
            /// Routing parameter passed to the base constructor, shared by every request in this
            /// service, so all of them reach the same handler.
            /// </summary>
            private const string RoutingParam = "AssetPerformanceManagement";
        
            private AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody _body;

            /// <summary>
            /// Wraps a received message; the body stays unparsed until a property is first read.
            /// </summary>
            public AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest(GenericMessage message) : base(message) { }

            /// <summary>
            /// Builds an outgoing request; each assignment goes through MessageBody, which creates
            /// an empty body because a new message has no body string yet.
            /// </summary>
            public AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequest(
                System.Collections.Generic.List<string> utilizationIds,
                System.DateTime utilizationTimestamp) : base(Name, "application/json", RoutingParam)
            {
                // A null or empty list is stored as given; this message does not check it.
                UtilizationIds = utilizationIds;
                // The value is stored as given, so a caller passing local time must convert to UTC
                // first, as the documentation requires.
                UtilizationTimestamp = utilizationTimestamp;
            }

            /// <summary>
            /// [Non-Version Controlled. Changes typically do not constitute major or minor version changes.]
            /// IDs of zero or more utilization records for which a heartbeat should be recorded as long as they occurred in the past, present, or up to one hour in the future. If some or all of the IDs are not found, these failures are returned in the Errors property of the response. Otherwise the API call is performed.
            /// </summary>
            [JsonIgnore]
            public System.Collections.Generic.List<string> UtilizationIds
            {
                get
                {
                    return MessageBody.UtilizationIds;
                }
                set
                {
                    MessageBody.UtilizationIds = value;
                }
            }
            /// <summary>
            /// [Non-Version Controlled. Changes typically do not constitute major or minor version changes.]
            /// Timestamp in UTC, measured in the past, present, or up to one hour in the future, for which a heartbeat should be recorded in the given utilization(s)
            /// </summary>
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
        
            /// <summary>
            /// Lazy body: an empty or null body string yields a fresh body object instead of a
            /// parse, so reading a property of an empty message returns defaults rather than
            /// throwing.
            /// </summary>
            [JsonIgnore]
            private AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody MessageBody
            {
                get
                {
                    // After the first access the cached object is the source of truth; later
                    // changes to the raw body string are not seen here.
                    if (_body == null)
                    {
                        var bodyString = BodyString;
                        _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody>(bodyString, _converters);
                    }

                    return _body;
                }
            }
        
            /// <summary>
            /// Serializes the cached body, so property setters take effect on send even if the body
            /// was never parsed from text.
            /// </summary>
            protected override byte[] GetMessageBodyAsBytes()
            {
                return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
            }
        
            /// <summary>
            /// Rewrites the body in place from bus JSON to the LabVIEW JSON form; BodyBytes must
            /// hold valid JSON for this body type.
            /// </summary>
            public static void ToLv(GenericMessage generic)
            {
                var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
                generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
            }
            /// <summary>
            /// Inverse of ToLv: reads the LabVIEW form and writes back standard bus JSON, replacing
            /// BodyBytes.
            /// </summary>
            public static void FromLv(GenericMessage generic)
            {
                var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
                generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
            }
        
            /// <summary>
            /// Updates the body model and returns a formatted Body log string containing all body properties and their associated values 
            /// </summary>
            /// <returns>Formatted log string of the form: "C#PropertyName1=PropertyValue1 | C#PropertyName2=PropertyValue2...."</returns>
            public string GetBodyLogString()
            {
                // Each field is written as "Name=value | " with a trailing separator, so the
                // string always ends in " | ".
                string logString = string.Empty;
                // A list is formatted with its ToString, so this logs the type name, not the IDs.
                logString += string.Format(CultureInfo.InvariantCulture, "UtilizationIds={0} | ", UtilizationIds);
                // InvariantCulture keeps the timestamp format the same whatever the host culture
                // is.
                logString += string.Format(CultureInfo.InvariantCulture, "UtilizationTimestamp={0} | ", UtilizationTimestamp);
                
                return logString;
            }
        }
    }

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Wire body of the heartbeat response; the "errors" name must match what the service sends.
    /// </summary>
    public class AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody
    {
        /// <summary>
        /// [Non-Version Controlled. Changes typically do not constitute major or minor version changes.]
        /// Possibly empty list of errors associated with recording the heartbeat in the utilization records. A separate Error object is given for each utilization ID that had a failure.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorModel Errors { get; set; }
    }
}

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Reply to the heartbeat request; it carries either per-ID errors or a single overall error.
    /// </summary>
    [Message(Name = "AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse")]
    public class AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse : ResponseMessage
    {
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        public const string Name = "AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse";
        
        private AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody _body;

        /// <summary>
        /// Wraps a received reply; the body is parsed lazily on first property access.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Addresses the reply to routingSource.ReplyTo and copies its CorrelationId so the
        /// requester can match it to its request.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse(IRoutingSource routingSource,
            ErrorModel errors) : base(Name, "application/json",
             routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Errors = errors;
        }
        /// <summary>
        /// Failure reply: sets the message-level Error instead of the per-ID Errors list in the
        /// body.
        /// </summary>
        public AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponse(IRoutingSource routingSource,
            Error error) : base(Name, "application/json",
             routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// [Non-Version Controlled. Changes typically do not constitute major or minor version changes.]
        /// Possibly empty list of errors associated with recording the heartbeat in the utilization records. A separate Error object is given for each utilization ID that had a failure.
        /// </summary>
        [JsonIgnore]
        public ErrorModel Errors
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
        
        /// <summary>
        /// Same lazy parse-and-cache pattern as the request: an empty body yields an empty body
        /// object with Errors left null.
        /// </summary>
        [JsonIgnore]
        private AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody() : JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }
        
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        
        /// <summary>
        /// Converts bus JSON to the LabVIEW form in place.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Converts the LabVIEW form back to bus JSON in place.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var bodyObject = JsonConvert.DeserializeObject<AssetPerformanceManagementRecordAssetUtilizationHeartbeatResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObject, _converters));
        }

        /// <summary>
        /// Updates the body model and returns a formatted Body log string containing all body properties and their associated values 
        /// </summary>
        /// <returns>Formatted log string of the form: "C#PropertyName1=PropertyValue1 | C#PropertyName2=PropertyValue2...."</returns>
        public string GetBodyLogString()
        {
            // Output looks like "Errors=<value> | "; the value comes from the ToString of
            // ErrorModel.
            string logString = string.Empty;
            logString += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
                
            return logString;
        }
    }
}
