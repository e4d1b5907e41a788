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
    /// Request body listing the system ids for the hardware report put; it serializes as "ids".
    /// </summary>
    public class SystemsManagementPutSystemsHardwareReportRequestBody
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
    /// The attribute name and the Name constant must stay equal.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = "SystemsManagementPutSystemsHardwareReportRequest")]
    public class SystemsManagementPutSystemsHardwareReportRequest : RequestMessage
    {
        public const string Name = "SystemsManagementPutSystemsHardwareReportRequest";
        /// <summary>
        /// Routing parameter given to the base RequestMessage.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";
        public SystemsManagementPutSystemsHardwareReportRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The list reference is stored in the body; later changes to the caller's list show up
        /// when the body is serialized.
        /// </summary>
        public SystemsManagementPutSystemsHardwareReportRequest(List<String> ids) 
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
        /// Lazy parse with caching; a missing body gives null Ids.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementPutSystemsHardwareReportRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    _body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementPutSystemsHardwareReportRequestBody() : JsonConvert.DeserializeObject<SystemsManagementPutSystemsHardwareReportRequestBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        private SystemsManagementPutSystemsHardwareReportRequestBody _body;

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Parses incoming json string stored in GenericMessage, re-serializes with labview-specific details and stores result in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json content</param>
        public static void ToLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementPutSystemsHardwareReportRequestBody>(jsonString, _converters);
            // Replaces the body bytes with the LabVIEW-form JSON.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Parses incoming json string in GenericMessage, re-serializes to remove labview-specific peculiarities and stores in GenericMessage
        /// </summary>
        /// <param name="generic">GenericMessage populated with json string containing labview peculiarities</param>
        public static void FromLv(GenericMessage generic)
        {
            var jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // The input must already be in the LabVIEW form.
            var body = JsonConvert.DeserializeObject<SystemsManagementPutSystemsHardwareReportRequestBody>(jsonString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        /// <summary>
        /// Returns the log string containing message body parameters.
        /// </summary>
        public string GetBodyLogString()
        {
            // The list prints through its ToString, not element by element.
            return  string.Empty +
                    string.Format(CultureInfo.InvariantCulture, "Ids={0} | ",Ids);
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
