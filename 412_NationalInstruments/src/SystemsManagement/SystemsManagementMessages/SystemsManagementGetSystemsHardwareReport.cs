using System;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

#pragma warning disable CS1573
// ReSharper disable once CheckNamespace

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Body of the hardware report response, serialized to JSON under the snake_case names given by
    /// the JsonProperty attributes, so renaming a C# property does not change the wire format.
    /// </summary>
    public class SystemsManagementGetSystemsHardwareReportResponseBody
    {
        /// <summary>
        /// Gets or sets the message payload parameter status_code
        /// </summary>
        [JsonProperty("status_code")]
        public Int32 StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the message payload parameter result
        /// </summary>
        [JsonProperty("result")]
        public String Result { get; set; }
    }
}


namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// The attribute name must match the Name constant; both identify this message type on the bus.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "SystemsManagementGetSystemsHardwareReportResponse")]
    public class SystemsManagementGetSystemsHardwareReportResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetSystemsHardwareReportResponse";
        public SystemsManagementGetSystemsHardwareReportResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Builds a reply by copying the routing source's ReplyTo and CorrelationId, so the
        /// requester can match this response to its request.
        /// </summary>
        public SystemsManagementGetSystemsHardwareReportResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Int32 statusCode, String result) : base (Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// Error reply: the body fields are left unset, so StatusCode reads 0 and Result reads null
        /// unless the body is filled later.
        /// </summary>
        public SystemsManagementGetSystemsHardwareReportResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        /// <summary>
        /// message body parameter status_code
        /// </summary>
        [JsonIgnore]
        public Int32 StatusCode { get => MessageBody.StatusCode; set => MessageBody.StatusCode = value; }

        /// <summary>
        /// message body parameter result
        /// </summary>
        [JsonIgnore]
        public String Result { get => MessageBody.Result; set => MessageBody.Result = value; }
        

        /// <summary>
        /// Lazily parses BodyString once and caches it in _body; an empty or null body yields a
        /// default instance instead of a parse.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetSystemsHardwareReportResponseBody MessageBody
        {
            get
            {
                // After the first access, later changes to BodyString are not seen, because the
                // cached body is returned as is.
                if (_body == null)
                {
                    string jsonString = BodyString;
                    _body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementGetSystemsHardwareReportResponseBody() : JsonConvert.DeserializeObject<SystemsManagementGetSystemsHardwareReportResponseBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        private SystemsManagementGetSystemsHardwareReportResponseBody _body;

        /// <summary>
        /// Serializes the cached body, so values set through the properties are what get sent.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Parses incoming json string stored in GenericMessage, re-serializes with labview-specific details and stores result in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json content</param>
        public static void ToLv(GenericMessage generic)
        {
            // The body bytes are taken to be UTF-8 JSON in the standard form.
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemsHardwareReportResponseBody>(jsonString, _converters);
            // Overwrites the GenericMessage body in place; calling it twice would feed
            // LabVIEW-form JSON to the standard parser.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Parses incoming json string in GenericMessage, re-serializes to remove labview-specific peculiarities and stores in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json string containing labview peculiarities</param>
        public static void FromLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Inverse of ToLv: it parses with the LabVIEW converter and writes the standard form
            // back.
            var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemsHardwareReportResponseBody>(jsonString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        /// <summary>
        /// Returns the log string containing message body parameters.
        /// </summary>
        public string GetBodyLogString()
        {
            // Produces, for example, "StatusCode=200 | Result=ok | " with a trailing separator; a
            // null Result prints as empty.
            return  string.Empty +
                    string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ",StatusCode) +
                    string.Format(CultureInfo.InvariantCulture, "Result={0} | ",Result);
        }
        /// <summary>
        /// Shared default converters, used both to read and to write the standard JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
