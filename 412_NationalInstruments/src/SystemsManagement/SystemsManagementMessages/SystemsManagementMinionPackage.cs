/*
 * Defines the request and reply messages for a package built from a list of system configurations.
 * The request follows the JSON pattern: its body object is parsed once from BodyString, read and
 * written through properties, and serialized by GetMessageBodyAsBytes, and ToLv and FromLv convert
 * raw body bytes between converter sets. The reply differs in that its payload is a raw byte array
 * sent as "application/octet-stream", and its status is kept in a message property through
 * SetProperty and GetIntProperty rather than in a JSON body.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using NationalInstruments;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Runtime.CompilerServices;
using MongoDB.Bson;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// The attribute name equals the Name constant passed to the base constructor.
    /// </summary>
    [Message(Name = "SystemsManagementMinionPackageRequest")]
    public class SystemsManagementMinionPackageRequest : RequestMessage
    {

        public const string Name = "SystemsManagementMinionPackageRequest";
        private const string RoutingParam = "SystemsManagement";

        private SystemsManagementMinionPackageRequestBody _body;
        
        public SystemsManagementMinionPackageRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Sets both fields through the properties, so a single cached body holds the duplicates
        /// flag and the configuration list.
        /// </summary>
        public SystemsManagementMinionPackageRequest(bool returnDuplicates, System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.MinionPackageRequestData> systemConfigurations) : base(Name, "application/json", RoutingParam)
        {
            ReturnDuplicates = returnDuplicates;
            SystemConfigurations = systemConfigurations;
        }

        /// <summary>
        /// Reads and writes the flag held in the cached body, where it defaults to false when the
        /// body is empty.
        /// </summary>
        [JsonIgnore]
        public bool ReturnDuplicates
        {
            get
            {
                return MessageBody.ReturnDuplicates;
            }
            set
            {
                MessageBody.ReturnDuplicates = value;
            }
        }

        /// <summary>
        /// Returns the cached list reference, not a copy, so changes made to it are what gets
        /// serialized.
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<NationalInstruments.SystemsManagement.MessageObjects.MinionPackageRequestData> SystemConfigurations
        {
            get
            {
                return MessageBody.SystemConfigurations;
            }
            set
            {
                MessageBody.SystemConfigurations = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementMinionPackageRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string tempbody = BodyString;
                    // Parses the whole request body once with the default converters, or creates
                    // an empty body when BodyString is null or empty.
                    _body = string.IsNullOrEmpty(tempbody) ? new SystemsManagementMinionPackageRequestBody() : JsonConvert.DeserializeObject<SystemsManagementMinionPackageRequestBody>(tempbody, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes both the flag and the list from the cached body as UTF-8 JSON.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Rewrites BodyBytes in place, converting from the default converter form into the
            // LabviewJsonConverter form.
            SystemsManagementMinionPackageRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementMinionPackageRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Does the opposite of ToLv and writes the body bytes back in the default converter
            // form.
            SystemsManagementMinionPackageRequestBody messageObject = JsonConvert.DeserializeObject<SystemsManagementMinionPackageRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObject, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // A bool is formatted as "True" or "False", for example "ReturnDuplicates=True | ".
            result += string.Format(CultureInfo.InvariantCulture, "ReturnDuplicates={0} | ", ReturnDuplicates);
            result += string.Format(CultureInfo.InvariantCulture, "SystemConfigurations={0} | ", SystemConfigurations);
            return result;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }

    /// <summary>
    /// Declares a JSON shape with "status_code", but the response class below stores its status as
    /// a message property instead.
    /// </summary>
    public class SystemsManagementMinionPackageResponseBody
    {

        [JsonProperty("status_code")]
        public int StatusCode { get; set; }
    }

    [Message(Name = "SystemsManagementMinionPackageResponse")]
    public class SystemsManagementMinionPackageResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementMinionPackageResponse";
        
        public SystemsManagementMinionPackageResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The bytes are sent as-is under "application/octet-stream", and a null body is replaced
        /// with an empty array so BodyBytes is never null from this path.
        /// </summary>
        public SystemsManagementMinionPackageResponse(IRoutingSource routingSource, int statusCode, byte[] body) : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Body = body ?? new byte[0];
        }

        /// <summary>
        /// Error replies switch to "application/json" and set no Body or StatusCode.
        /// </summary>
        public SystemsManagementMinionPackageResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gives direct access to BodyBytes with no JSON step, so whatever bytes are set here are
        /// the payload.
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            get
            {
                return this.BodyBytes;
            }
            set
            {
                this.BodyBytes = value;
            }
        }

        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                // Reads the status back from the named message property and not from the payload
                // bytes.
                return GetIntProperty("StatusCode");
            }
            set
            {
                // Stores the number as invariant-culture text, so 200 becomes "200".
                SetProperty("StatusCode", Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns a new empty array each call, because this reply builds no JSON body.
            return new byte[0];
        }
    }
}
