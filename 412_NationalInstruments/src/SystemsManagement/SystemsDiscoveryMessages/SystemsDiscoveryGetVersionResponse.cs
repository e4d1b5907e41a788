using System;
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
    /// Body definition for the <see cref="SystemsDiscoveryGetVersionResponse"/>.
    /// Get the current version of the micro service
    ///</summary>
    public class SystemsDiscoveryGetVersionResponseBody
    {
        ///<summary>
        /// HTTP status code
        ///</summary>
        [JsonProperty("status_code")]
        public int StatusCode {get; set;}

        ///<summary>
        /// Version of the micro service
        ///</summary>
        [JsonProperty("version")]
        public string Version {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryGetVersionResponseBody()
        {

        }
    }

    /// <summary>
    /// Response to a <see cref="SystemsDiscoveryGetVersionRequest"/>.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryGetVersionResponse : ResponseMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryGetVersionResponse";

        /// <summary>
        /// Stays null until first use. MessageBody then fills it from BodyString or creates a
        /// default.
        /// </summary>
        private SystemsDiscoveryGetVersionResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        ///<summary>
        /// Constructor from already parsed message
        ///</summary>
        public SystemsDiscoveryGetVersionResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor ('Model')
        /// </summary>
        public SystemsDiscoveryGetVersionResponse(IRoutingSource routingSource, int statusCode, string version)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id ties this reply to the version request.
            CorrelationId = routingSource.CorrelationId;

            StatusCode = statusCode;
            // A null version is stored as it is. It is serialized as JSON null and logs as empty.
            Version = version;
        }


        ///<summary>
        /// This response contains an unexpected error.
        ///</summary>
        public SystemsDiscoveryGetVersionResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Sets only the error. A body created later holds status 0 and a null version.
            CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }


        ///<summary>
        /// HTTP status code
        ///</summary>
        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return this.MessageBody.StatusCode;
            }
            set
            {
                this.MessageBody.StatusCode = value;
            }
        }


        ///<summary>
        /// Version of the micro service
        ///</summary>
        [JsonIgnore]
        public string Version
        {
            get
            {
                return this.MessageBody.Version;
            }
            set
            {
                this.MessageBody.Version = value;
            }
        }


        ///<summary>
        /// The MessageBody property getter will return a message-specific
        /// message body that is parsed from the raw Json message body.
        ///</summary>
        [JsonIgnore]
        private SystemsDiscoveryGetVersionResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string bodyString = this.BodyString;
                    // An empty body string gives status 0 and a null version, not an exception.
                    this._body = string.IsNullOrEmpty(bodyString) ?
                        new SystemsDiscoveryGetVersionResponseBody() :
                        JsonConvert.DeserializeObject<SystemsDiscoveryGetVersionResponseBody>(bodyString, _converters);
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
            // The output field names come from the JsonProperty attributes: "status_code" and
            // "version".
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, SystemsDiscoveryGetVersionResponse._converters));
        }

        ///<summary>
        /// Converts a message from a 'CLR' Message Object to a 'LabVIEW' Message Object
        /// that can be passed to LabIVEW
        ///</summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts CLR JSON to LabVIEW JSON by rewriting BodyBytes in place.
            SystemsDiscoveryGetVersionResponseBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryGetVersionResponseBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, LabviewJsonConverter.Instance));
        }

        ///<summary>
        /// Converts a message from a 'LabVIEW' Message Object to a 'CLR' Message Object
        ///</summary>
        public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW JSON back to CLR JSON by rewriting BodyBytes in place.
            SystemsDiscoveryGetVersionResponseBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryGetVersionResponseBody>(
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
            returnString += String.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            returnString += String.Format(CultureInfo.InvariantCulture, "Version={0} | ", Version);
            return returnString;
        }
    }
}
