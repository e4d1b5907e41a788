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
    /// Body definition for the <see cref="SystemsDiscoveryRegisterMinionResponse"/>.
    /// Responds with the result of the registration
    ///</summary>
    public class SystemsDiscoveryRegisterMinionResponseBody
    {
        ///<summary>
        /// HTTP status code
        ///</summary>
        [JsonProperty("status_code")]
        public int StatusCode {get; set;}

        ///<summary>
        /// HTTP status code result
        ///</summary>
        [JsonProperty("result")]
        public RegistrationResult Result {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryRegisterMinionResponseBody()
        {

        }
    }

    /// <summary>
    /// Response to a <see cref="SystemsDiscoveryRegisterMinionRequest"/>.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryRegisterMinionResponse : ResponseMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryRegisterMinionResponse";

        /// <summary>
        /// Stays null until the first property access, which triggers the parse of BodyString in
        /// MessageBody.
        /// </summary>
        private SystemsDiscoveryRegisterMinionResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        ///<summary>
        /// Constructor from already parsed message
        ///</summary>
        public SystemsDiscoveryRegisterMinionResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor ('Model')
        /// </summary>
        public SystemsDiscoveryRegisterMinionResponse(IRoutingSource routingSource, int statusCode, RegistrationResult result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this reply to its request.
            // Without it the reply could not be paired.
            CorrelationId = routingSource.CorrelationId;

            // The setter creates an empty body on first use, so the status and result always sit
            // in a body built from scratch, not one parsed from a message.
            StatusCode = statusCode;
            Result = result;
        }


        ///<summary>
        /// This response contains an unexpected error.
        ///</summary>
        public SystemsDiscoveryRegisterMinionResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error constructor never touches MessageBody. If it is serialized later, the body
            // is created then, with status code 0 and a null result.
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
        /// HTTP status code result
        ///</summary>
        [JsonIgnore]
        public RegistrationResult Result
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
        private SystemsDiscoveryRegisterMinionResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string bodyString = this.BodyString;
                    // With no body text, StatusCode reads as 0 and Result as null, not as a
                    // failure.
                    this._body = string.IsNullOrEmpty(bodyString) ?
                        new SystemsDiscoveryRegisterMinionResponseBody() :
                        JsonConvert.DeserializeObject<SystemsDiscoveryRegisterMinionResponseBody>(bodyString, _converters);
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
            // The body is serialized even for an error response, so the receiver still gets a
            // status_code field, 0 unless it was set.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, SystemsDiscoveryRegisterMinionResponse._converters));
        }

        ///<summary>
        /// Converts a message from a 'CLR' Message Object to a 'LabVIEW' Message Object
        /// that can be passed to LabIVEW
        ///</summary>
        public static void ToLv(GenericMessage generic)
        {
            // Expects CLR-form JSON in BodyBytes. The bytes are replaced with the LabVIEW form in
            // place.
            SystemsDiscoveryRegisterMinionResponseBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryRegisterMinionResponseBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, LabviewJsonConverter.Instance));
        }

        ///<summary>
        /// Converts a message from a 'LabVIEW' Message Object to a 'CLR' Message Object
        ///</summary>
        public static void FromLv(GenericMessage generic)
        {
            // The mirror of ToLv: it reads LabVIEW JSON and writes CLR JSON back into the same
            // message.
            SystemsDiscoveryRegisterMinionResponseBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryRegisterMinionResponseBody>(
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
            // Result is formatted with its own ToString, so what gets logged depends on
            // RegistrationResult.
            returnString += String.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
            return returnString;
        }
    }
}
