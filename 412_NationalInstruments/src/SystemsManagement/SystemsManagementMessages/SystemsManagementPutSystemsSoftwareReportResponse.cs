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
    /// Body of the software put response, with status_code and result on the wire.
    /// </summary>
    public class SystemsManagementPutSystemsSoftwareReportResponseBody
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
    /// The attribute name must match the Name constant.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "SystemsManagementPutSystemsSoftwareReportResponse")]
    public class SystemsManagementPutSystemsSoftwareReportResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementPutSystemsSoftwareReportResponse";
        public SystemsManagementPutSystemsSoftwareReportResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Pairs the reply with its request through the copied CorrelationId.
        /// </summary>
        public SystemsManagementPutSystemsSoftwareReportResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Int32 statusCode, String result) : base (Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// Error variant; the body fields stay at their defaults.
        /// </summary>
        public SystemsManagementPutSystemsSoftwareReportResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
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
        private SystemsManagementPutSystemsSoftwareReportResponseBody MessageBody
        {
            get
            {
                // The body is cached, so a later change to BodyString is ignored.
                if (_body == null)
                {
                    string jsonString = BodyString;
                    _body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementPutSystemsSoftwareReportResponseBody() : JsonConvert.DeserializeObject<SystemsManagementPutSystemsSoftwareReportResponseBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        private SystemsManagementPutSystemsSoftwareReportResponseBody _body;

        /// <summary>
        /// Serializes the cached body with the default converters.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Parses incoming json string stored in GenericMessage, re-serializes with labview-specific details and stores result in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json content</param>
        public static void ToLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementPutSystemsSoftwareReportResponseBody>(jsonString, _converters);
            // In-place conversion to the LabVIEW form.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Parses incoming json string in GenericMessage, re-serializes to remove labview-specific peculiarities and stores in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json string containing labview peculiarities</param>
        public static void FromLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // In-place conversion from the LabVIEW form.
            var body = JsonConvert.DeserializeObject<SystemsManagementPutSystemsSoftwareReportResponseBody>(jsonString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        /// <summary>
        /// Returns the log string containing message body parameters.
        /// </summary>
        public string GetBodyLogString()
        {
            // Example: "StatusCode=200 | Result=ok | ".
            return  string.Empty +
                    string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ",StatusCode) +
                    string.Format(CultureInfo.InvariantCulture, "Result={0} | ",Result);
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
