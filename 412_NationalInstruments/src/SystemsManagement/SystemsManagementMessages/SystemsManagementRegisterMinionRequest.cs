/*
 * Request to register one or more systems, carrying a list of RegisterMinionData credentials, an
 * activate flag and a list of workspace names. The building constructor names the message, passes
 * the "SystemsManagement" routing value to the base, and assigns the three values through
 * properties. Those properties delegate to a body parsed lazily from BodyString, so the same
 * accessors serve both new and received requests. GetMessageBodyAsBytes serializes that body, and
 * ToLv and FromLv convert a GenericMessage body between the default converters and the LabVIEW
 * converter.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Wire form of the request. Absent "systems_credentials" or "workspaces" deserialize as null,
    /// and an absent "activate" deserializes as false.
    /// </summary>
    public class SystemsManagementRegisterMinionRequestBody
    {
        [JsonProperty("systems_credentials")]
        public List<RegisterMinionData> SystemsCredentials { get; set; }

        [JsonProperty("activate")]
        public bool Activate { get; set; }

        [JsonProperty("workspaces")]
        public List<string> Workspaces { get; set; }
    }

    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsManagementRegisterMinionRequest.Name)]
    public class SystemsManagementRegisterMinionRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsManagementRegisterMinionRequest";

        /// <summary>
        /// The converters used to serialize and deserialize the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Lazily filled body that every property and the serializer share.
        /// </summary>
        private SystemsManagementRegisterMinionRequestBody _body;
        /// <summary>
        /// Routing value given to the base constructor for each newly built request.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementRegisterMinionRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Each assignment goes through a property, so the first one creates the body via
        /// MessageBody. Both lists are stored by reference, so later changes to them by the caller
        /// show up when the body is serialized.
        /// </summary>
        public SystemsManagementRegisterMinionRequest(List<RegisterMinionData> systemsCredentials, bool activate, List<string> workspaces)
            : base(Name, "application/json", RoutingParam)
        {
            this.SystemsCredentials = systemsCredentials;
            this.Activate = activate;
            this.Workspaces = workspaces;
        }

        /// <summary>
        /// JsonIgnore keeps these wrappers out of any serialization of the message object. Only the
        /// body's "systems_credentials", "activate" and "workspaces" names reach the wire.
        /// </summary>
        [JsonIgnore]
        public List<RegisterMinionData> SystemsCredentials
        {
            get
            {
                return this.MessageBody.SystemsCredentials;
            }

            set
            {
                this.MessageBody.SystemsCredentials = value;
            }
        }

        [JsonIgnore]
        public bool Activate
        {
            get
            {
                return this.MessageBody.Activate;
            }

            set
            {
                this.MessageBody.Activate = value;
            }
        }

        [JsonIgnore]
        public List<string> Workspaces
        {
            get
            {
                return this.MessageBody.Workspaces;
            }

            set
            {
                this.MessageBody.Workspaces = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementRegisterMinionRequestBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string jsonString = this.BodyString;
                    // Parses the body only when the body string has content; otherwise it starts
                    // from a blank body with null lists and Activate false. The result is cached
                    // for the life of the message.
                    this._body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementRegisterMinionRequestBody() : JsonConvert.DeserializeObject<SystemsManagementRegisterMinionRequestBody>(jsonString, _converters);
                }

                return this._body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so it reflects the last values set through the
            // properties.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body bytes in place: UTF-8 JSON read with the default converters is
            // written back with the LabVIEW converter. Non-JSON input throws here because there is
            // no empty check.
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementRegisterMinionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementRegisterMinionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            // Reverses ToLv, reading with the LabVIEW converter and writing with the default
            // converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, _converters));
        }

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            // List values print their type name through ToString, so no credential contents appear
            // in this line. A null list prints as nothing.
            bodyString += string.Format(CultureInfo.InvariantCulture, "SystemsCredentials={0} | ", this.SystemsCredentials);
            // A bool formats as True or False, for example "Activate=True | ".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Activate={0} | ", this.Activate);
            bodyString += string.Format(CultureInfo.InvariantCulture, "Workspaces={0} | ", this.Workspaces);
            return bodyString;
        }
    }
}
