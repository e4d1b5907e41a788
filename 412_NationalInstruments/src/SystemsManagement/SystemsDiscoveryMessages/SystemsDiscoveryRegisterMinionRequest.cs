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
    /// Body definition for the <see cref="SystemsDiscoveryRegisterMinionRequest"/>.
    /// Registers minions that the SD should connect to and monitor
    ///</summary>
    public class SystemsDiscoveryRegisterMinionRequestBody
    {
        ///<summary>
        /// List of system credentials for the new systems
        ///</summary>
        [JsonProperty("systems_credentials")]
        public List<RegisterMinionData> SystemsCredentials {get; set;}

        ///<summary>
        /// Flag saying to activate the systems after registering them or not
        ///</summary>
        [JsonProperty("activate")]
        public bool Activate {get; set;}

        ///<summary>
        /// List of workspaces that this call will effect
        ///</summary>
        [JsonProperty("workspaces")]
        public List<string> Workspaces {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryRegisterMinionRequestBody()
        {

        }
    }

    /// <summary>
    /// Request asking the systems discovery service to register minions.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryRegisterMinionRequest : RequestMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryRegisterMinionRequest";
        /// <summary>
        /// Every request in this service routes with the same parameter, so changing it here alone
        /// would send this request somewhere the other requests do not go.
        /// </summary>
        private const string RoutingParam = "SystemsDiscovery";

        /// <summary>
        /// Filled lazily by MessageBody; it stays null until a property is first read or written,
        /// so a message built from a GenericMessage is not parsed until then.
        /// </summary>
        private SystemsDiscoveryRegisterMinionRequestBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        ///<summary>
        /// Constructor from already parsed message (subject)
        ///</summary>
        public SystemsDiscoveryRegisterMinionRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemsDiscoveryRegisterMinionRequest(
            List<RegisterMinionData> systemsCredentials,
            bool activate,
            List<string> workspaces
            )
            : base(
            Name,
            "application/json",
            RoutingParam
            )
        {
            // Each assignment goes through MessageBody, so the first one creates an empty body;
            // BodyString is read at that point, before any field is set.
            SystemsCredentials = systemsCredentials;
            Activate = activate;
            Workspaces = workspaces;
        }

        ///<summary>
        /// List of system credentials for the new systems
        ///</summary>
        [JsonIgnore]
        public List<RegisterMinionData> SystemsCredentials
        {
            get
            {
                // Returns the list held by the body rather than a copy, so changes made to it by
                // the caller end up in the serialized bytes.
                return this.MessageBody.SystemsCredentials;
            }
            set
            {
                this.MessageBody.SystemsCredentials = value;
            }
        }


        ///<summary>
        /// Flag saying to activate the systems after registering them or not
        ///</summary>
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


        ///<summary>
        /// List of workspaces that this call will effect
        ///</summary>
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


        ///<summary>
        /// The MessageBody property getter will return a message-specific
        /// message body that is parsed from the raw Json message body.
        ///</summary>
        [JsonIgnore]
        private SystemsDiscoveryRegisterMinionRequestBody MessageBody
        {
            get
            {
                // The parse runs only once. If BodyString changes after the first access, this
                // cached body is not updated.
                if (this._body == null)
                {
                    string bodyString = this.BodyString;
                    // An empty or null body gives a default body: the lists are null and Activate
                    // is false. The request is not rejected.
                    this._body = string.IsNullOrEmpty(bodyString) ?
                        new SystemsDiscoveryRegisterMinionRequestBody() :
                        JsonConvert.DeserializeObject<SystemsDiscoveryRegisterMinionRequestBody>(bodyString, _converters);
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
            // The wire format depends on the JsonProperty names on the body class, such as
            // "systems_credentials". Renaming the C# properties has no effect on it.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, SystemsDiscoveryRegisterMinionRequest._converters));
        }

        ///<summary>
        /// Converts a message from a 'CLR' Message Object to a 'LabVIEW' Message Object
        /// that can be passed to LabIVEW
        ///</summary>
        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters first, so the body must already be in CLR JSON
            // form. LabVIEW JSON given here can fail or lose fields.
            SystemsDiscoveryRegisterMinionRequestBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryRegisterMinionRequestBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Overwrites the body bytes in place. The GenericMessage itself is changed and nothing
            // new is returned.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, LabviewJsonConverter.Instance));
        }

        ///<summary>
        /// Converts a message from a 'LabVIEW' Message Object to a 'CLR' Message Object
        ///</summary>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv. The parse uses the LabVIEW converter and the write uses the
            // default ones, so the order of the two converters matters.
            SystemsDiscoveryRegisterMinionRequestBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryRegisterMinionRequestBody>(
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
            // A list is formatted with its ToString, which gives the type name and not the
            // entries, so credentials do not show in the log. A null list prints as an empty
            // value.
            returnString += String.Format(CultureInfo.InvariantCulture, "SystemsCredentials={0} | ", SystemsCredentials);
            returnString += String.Format(CultureInfo.InvariantCulture, "Activate={0} | ", Activate);
            returnString += String.Format(CultureInfo.InvariantCulture, "Workspaces={0} | ", Workspaces);
            return returnString;
        }
    }
}
