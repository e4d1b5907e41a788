using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsDiscoveryMessages
{
    ///<summary>
    /// Body definition for the <see cref="SystemsDiscoveryDiscoveredSystemsBroadcast"/>.
    /// Updates with a list of system entries or an empty list as systems become
    /// available/unavailable
    ///</summary>
    public class SystemsDiscoveryDiscoveredSystemsBroadcastBody
    {
        ///<summary>
        /// List of the discovered system entries
        ///</summary>
        [JsonProperty("result")]
        public List<SystemData> Result {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsBroadcastBody()
        {

        }
    }

    /// <summary>
    /// Broadcast sent when the set of discovered systems changes.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryDiscoveredSystemsBroadcast : BroadcastMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryDiscoveredSystemsBroadcast";
        /// <summary>
        /// An empty routing parameter, unlike the "SystemsDiscovery" used by requests. Setting one
        /// could narrow who receives the broadcast.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Stays null until first use. It is then parsed from BodyString, or a default body is
        /// created if that is empty.
        /// </summary>
        private SystemsDiscoveryDiscoveredSystemsBroadcastBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        ///<summary>
        /// Constructor from already parsed message
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemsDiscoveryDiscoveredSystemsBroadcast(
            List<SystemData> result
            )
            : base(
            Name,
            "application/json",
            RoutingParam
            )
        {
            // Stores the list as given. An empty list and null are both allowed and serialize
            // differently, as [] and as null.
            Result = result;
        }

        ///<summary>
        /// List of the discovered system entries
        ///</summary>
        [JsonIgnore]
        public List<SystemData> Result
        {
            get
            {
                return this.MessageBody.Result;
            }
            set
            {
                this.MessageBody.Result = value;
            }
        }


        ///<summary>
        /// The MessageBody property getter will return a message-specific
        /// message body that is parsed from the raw Json message body.
        ///</summary>
        [JsonIgnore]
        private SystemsDiscoveryDiscoveredSystemsBroadcastBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string bodyString = this.BodyString;
                    // An empty received body gives a null Result, which readers must handle.
                    this._body = string.IsNullOrEmpty(bodyString) ?
                        new SystemsDiscoveryDiscoveredSystemsBroadcastBody() :
                        JsonConvert.DeserializeObject<SystemsDiscoveryDiscoveredSystemsBroadcastBody>(bodyString, _converters);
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
            // Only the "result" field is written. A broadcast has no status code.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, SystemsDiscoveryDiscoveredSystemsBroadcast._converters));
        }

        ///<summary>
        /// Converts a message from a 'CLR' Message Object to a 'LabVIEW' Message Object
        /// that can be passed to LabIVEW
        ///</summary>
        public static void ToLv(GenericMessage generic)
        {
            // BodyBytes must hold CLR-form JSON. The bytes are replaced with the LabVIEW form.
            SystemsDiscoveryDiscoveredSystemsBroadcastBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryDiscoveredSystemsBroadcastBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, LabviewJsonConverter.Instance));
        }

        ///<summary>
        /// Converts a message from a 'LabVIEW' Message Object to a 'CLR' Message Object
        ///</summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reads LabVIEW JSON and writes CLR JSON back into the same message.
            SystemsDiscoveryDiscoveredSystemsBroadcastBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryDiscoveredSystemsBroadcastBody>(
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
            returnString += String.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
            return returnString;
        }
    }
}
