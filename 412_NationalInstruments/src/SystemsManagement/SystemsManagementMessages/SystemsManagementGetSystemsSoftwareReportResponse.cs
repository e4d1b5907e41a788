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
    /// Body of the software report response; the status_code and result names are the wire
    /// contract.
    /// </summary>
    public class SystemsManagementGetSystemsSoftwareReportResponseBody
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
    /// The attribute name must match the Name constant used when building replies.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "SystemsManagementGetSystemsSoftwareReportResponse")]
    public class SystemsManagementGetSystemsSoftwareReportResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetSystemsSoftwareReportResponse";
        public SystemsManagementGetSystemsSoftwareReportResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Copies CorrelationId from the request so the caller can pair this reply with its
        /// request.
        /// </summary>
        public SystemsManagementGetSystemsSoftwareReportResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Int32 statusCode, String result) : base (Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// Error reply; the body keeps its defaults, with StatusCode 0 and Result null.
        /// </summary>
        public SystemsManagementGetSystemsSoftwareReportResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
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
        

        [JsonIgnore]
        private SystemsManagementGetSystemsSoftwareReportResponseBody MessageBody
        {
            get
            {
                // Cached after the first read, so a later change to BodyString is ignored.
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // An empty body string gives a default body rather than a parse failure.
                    _body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementGetSystemsSoftwareReportResponseBody() : JsonConvert.DeserializeObject<SystemsManagementGetSystemsSoftwareReportResponseBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        private SystemsManagementGetSystemsSoftwareReportResponseBody _body;

        /// <summary>
        /// Sends whatever the cached body holds, including values set after construction.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Parses incoming json string stored in GenericMessage, re-serializes with labview-specific details and stores result in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json content</param>
        public static void ToLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemsSoftwareReportResponseBody>(jsonString, _converters);
            // Converts in place; running it twice would mix the two forms.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Parses incoming json string in GenericMessage, re-serializes to remove labview-specific peculiarities and stores in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json string containing labview peculiarities</param>
        public static void FromLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverses ToLv by parsing the LabVIEW form and writing the standard one.
            var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemsSoftwareReportResponseBody>(jsonString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        /// <summary>
        /// Returns the log string containing message body parameters.
        /// </summary>
        public string GetBodyLogString()
        {
            // Example output: "StatusCode=500 | Result=failed | ".
            return  string.Empty +
                    string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ",StatusCode) +
                    string.Format(CultureInfo.InvariantCulture, "Result={0} | ",Result);
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
