using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsDiscoveryMessages
{
    ///<summary>
    /// Body definition for the <see cref="SystemsDiscoveryGetSystemInfoRequest"/>.
    /// Gets information from the minions (systems no longer used by 2020)
    ///</summary>
    public class SystemsDiscoveryGetSystemInfoRequestBody
    {
        ///<summary>
        /// List of system credentials for the new systems
        ///</summary>
        [JsonProperty("systems_credentials")]
        public List<RegisterMinionData> SystemsCredentials {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryGetSystemInfoRequestBody()
        {

        }
    }

    /// <summary>
    /// Request asking the systems discovery service for information about the given systems.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryGetSystemInfoRequest : RequestMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryGetSystemInfoRequest";
        /// <summary>
        /// Same routing parameter as the other requests to this service.
        /// </summary>
        private const string RoutingParam = "SystemsDiscovery";

        /// <summary>
        /// Stays null until the first property access. MessageBody then parses BodyString or
        /// creates a default.
        /// </summary>
        private SystemsDiscoveryGetSystemInfoRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        ///<summary>
        /// Constructor from already parsed message (request)
        ///</summary>
        public SystemsDiscoveryGetSystemInfoRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemsDiscoveryGetSystemInfoRequest(
            List<RegisterMinionData> systemsCredentials
            )
            : base(
            Name,
            "application/json",
            RoutingParam
            )
        {
            // Goes through MessageBody, so the body is created here. The list is kept by
            // reference, not copied.
            SystemsCredentials = systemsCredentials;
        }

        ///<summary>
        /// List of system credentials for the new systems
        ///</summary>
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


        ///<summary>
        /// The MessageBody property getter will return a message-specific
        /// message body that is parsed from the raw Json message body.
        ///</summary>
        [JsonIgnore]
        private SystemsDiscoveryGetSystemInfoRequestBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string bodyString = this.BodyString;
                    // An empty body gives null SystemsCredentials rather than an error.
                    this._body = string.IsNullOrEmpty(bodyString) ?
                        new SystemsDiscoveryGetSystemInfoRequestBody() :
                        JsonConvert.DeserializeObject<SystemsDiscoveryGetSystemInfoRequestBody>(bodyString, _converters);
                }

                return this._body;
            }
        }

        ///<summary>
        /// Called by the base message when it is time to flatten the message body into a
        /// byte array
        ///</summary> 
        protected override byte[] GetMessageBodyAsBytes()
        {
            // The credentials are written under "systems_credentials", the same field name the
            // register request uses.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, SystemsDiscoveryGetSystemInfoRequest._converters));
        }

        ///<summary>
        /// Converts a message from a 'CLR' Message Object to a 'LabVIEW' Message Object
        /// that can be passed to LabIVEW
        ///</summary>
        public static void ToLv(GenericMessage generic)
        {
            // BodyBytes must hold CLR JSON. It is rewritten in place into LabVIEW form.
            SystemsDiscoveryGetSystemInfoRequestBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryGetSystemInfoRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, LabviewJsonConverter.Instance));
        }

        ///<summary>
        /// Converts a message from a 'LabVIEW' Message Object to a 'CLR' Message Object
        ///</summary>
        public static void FromLv(GenericMessage generic)
        {
            // The mirror conversion: LabVIEW JSON in, CLR JSON written back into the same message.
            SystemsDiscoveryGetSystemInfoRequestBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryGetSystemInfoRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, _converters));
        }

        ///<summary>
        /// Called when the message is being logged; this method should return a string with
        /// every formatted with it's appropriate name separeted by pipes '|' and a new string for every new message body element.
        ///</summary>
        public string GetBodyLogString()
        {
            string returnString = "";
            // Logs the list's type name, so no credential values show in the log.
            returnString += String.Format(CultureInfo.InvariantCulture, "SystemsCredentials={0} | ", SystemsCredentials);
            return returnString;
        }
    }
}
