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
    /// Request body holding the system ids for the software report put.
    /// </summary>
    public class SystemsManagementPutSystemsSoftwareReportRequestBody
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
    /// The attribute name must match the Name constant.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "SystemsManagementPutSystemsSoftwareReportRequest")]
    public class SystemsManagementPutSystemsSoftwareReportRequest : RequestMessage
    {
        public const string Name = "SystemsManagementPutSystemsSoftwareReportRequest";
        /// <summary>
        /// Routing parameter handed to the base RequestMessage.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";
        public SystemsManagementPutSystemsSoftwareReportRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// A null or empty list is sent as given, without any check.
        /// </summary>
        public SystemsManagementPutSystemsSoftwareReportRequest(List<String> ids) 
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
        /// Parses once on first access; an empty body gives a default instance.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementPutSystemsSoftwareReportRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    _body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementPutSystemsSoftwareReportRequestBody() : JsonConvert.DeserializeObject<SystemsManagementPutSystemsSoftwareReportRequestBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        private SystemsManagementPutSystemsSoftwareReportRequestBody _body;

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Parses incoming json string stored in GenericMessage, re-serializes with labview-specific details and stores result in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json content</param>
        public static void ToLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementPutSystemsSoftwareReportRequestBody>(jsonString, _converters);
            // Overwrites the body with the LabVIEW-form JSON.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Parses incoming json string in GenericMessage, re-serializes to remove labview-specific peculiarities and stores in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json string containing labview peculiarities</param>
        public static void FromLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Parses the LabVIEW form and stores the standard form.
            var body = JsonConvert.DeserializeObject<SystemsManagementPutSystemsSoftwareReportRequestBody>(jsonString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        /// <summary>
        /// Returns the log string containing message body parameters.
        /// </summary>
        public string GetBodyLogString()
        {
            // The list is logged through its ToString.
            return  string.Empty +
                    string.Format(CultureInfo.InvariantCulture, "Ids={0} | ",Ids);
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
