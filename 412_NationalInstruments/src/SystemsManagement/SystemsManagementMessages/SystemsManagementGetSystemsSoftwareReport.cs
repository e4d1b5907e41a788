using System;
using System.Collections.Generic;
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
    /// Request body holding the system ids whose software report is requested; it serializes as
    /// "ids".
    /// </summary>
    public class SystemsManagementGetSystemsSoftwareReportRequestBody
    {
        /// <summary>
        /// Gets or sets the message payload parameter ids
        /// </summary>
        [JsonProperty("ids")]
        public List<String> Ids { get; set; }
    }
}


namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// The attribute name must match the Name constant that is passed to the base constructor.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "SystemsManagementGetSystemsSoftwareReportRequest")]
    public class SystemsManagementGetSystemsSoftwareReportRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetSystemsSoftwareReportRequest";
        /// <summary>
        /// Routing parameter passed to the base RequestMessage along with the name and content
        /// type.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";
        public SystemsManagementGetSystemsSoftwareReportRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// A null ids list is stored as is and is serialized as a null "ids" value.
        /// </summary>
        public SystemsManagementGetSystemsSoftwareReportRequest(List<String> ids) 
            : base(Name
                     , "application/json"
                     , RoutingParam
                     )
        {
            this.Ids = ids;
        }
        /// <summary>
        /// message body parameter ids
        /// </summary>
        [JsonIgnore]
        public List<String> Ids { get => MessageBody.Ids; set => MessageBody.Ids = value; }

        /// <summary>
        /// Parses on first access and caches; an empty body gives a new instance whose Ids is null.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetSystemsSoftwareReportRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    _body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementGetSystemsSoftwareReportRequestBody() : JsonConvert.DeserializeObject<SystemsManagementGetSystemsSoftwareReportRequestBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        private SystemsManagementGetSystemsSoftwareReportRequestBody _body;

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Parses incoming json string stored in GenericMessage, re-serializes with labview-specific details and stores result in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json content</param>
        public static void ToLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemsSoftwareReportRequestBody>(jsonString, _converters);
            // Rewrites the body bytes in place into the LabVIEW form; the input must be in the
            // standard form.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Parses incoming json string in GenericMessage, re-serializes to remove labview-specific peculiarities and stores in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json string containing labview peculiarities</param>
        public static void FromLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Expects LabVIEW-form JSON; the output is in the standard form.
            var body = JsonConvert.DeserializeObject<SystemsManagementGetSystemsSoftwareReportRequestBody>(jsonString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        /// <summary>
        /// Returns the log string containing message body parameters.
        /// </summary>
        public string GetBodyLogString()
        {
            // The list is formatted with its ToString, so the log shows the type name and not the
            // ids.
            return  string.Empty +
                    string.Format(CultureInfo.InvariantCulture, "Ids={0} | ",Ids);
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
