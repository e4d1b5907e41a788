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
    /// Body definition for the <see cref="SystemsDiscoveryDiscoveredSystemsResponse"/>.
    /// Responds with a list of system entries or an empty list
    ///</summary>
    public class SystemsDiscoveryDiscoveredSystemsResponseBody
    {
        ///<summary>
        /// HTTP status code
        ///</summary>
        [JsonProperty("status_code")]
        public int StatusCode {get; set;}

        ///<summary>
        /// List of the discovered system entries
        ///</summary>
        [JsonProperty("result")]
        public List<SystemData> Result {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsResponseBody()
        {

        }
    }

    /// <summary>
    /// Response to a <see cref="SystemsDiscoveryDiscoveredSystemsRequest"/>.
    /// </summary>
    [Message(Name=Name)]
    public class SystemsDiscoveryDiscoveredSystemsResponse : ResponseMessage
    {
        ///<summary> Message name</summary>
        public const string Name = "SystemsDiscoveryDiscoveredSystemsResponse";

        /// <summary>
        /// Stays null until the first property access. An empty received body then gives a default
        /// body.
        /// </summary>
        private SystemsDiscoveryDiscoveredSystemsResponseBody _body;
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        ///<summary>
        /// Constructor from already parsed message
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor ('Model')
        /// </summary>
        public SystemsDiscoveryDiscoveredSystemsResponse(IRoutingSource routingSource, int statusCode, List<SystemData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id pairs this reply with the request. Leaving it out leaves
            // the reply unmatched.
            CorrelationId = routingSource.CorrelationId;

            StatusCode = statusCode;
            // Stores the caller's list as it is. Later changes to that list before serialization
            // show up in the output.
            Result = result;
        }


        ///<summary>
        /// This response contains an unexpected error.
        ///</summary>
        public SystemsDiscoveryDiscoveredSystemsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Sets only the error. The body, if serialized later, holds status code 0 and a null
            // result.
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
        /// List of the discovered system entries
        ///</summary>
        [JsonIgnore]
        public List<SystemData> Result
        {
            get
            {
                // A null result is possible when the body was empty or had no "result" field.
                // Callers must tell that apart from an empty list.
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
        private SystemsDiscoveryDiscoveredSystemsResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string bodyString = this.BodyString;
                    // An empty body string gives a default body, so StatusCode reads as 0 rather
                    // than throwing.
                    this._body = string.IsNullOrEmpty(bodyString) ?
                        new SystemsDiscoveryDiscoveredSystemsResponseBody() :
                        JsonConvert.DeserializeObject<SystemsDiscoveryDiscoveredSystemsResponseBody>(bodyString, _converters);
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
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, SystemsDiscoveryDiscoveredSystemsResponse._converters));
        }

        ///<summary>
        /// Converts a message from a 'CLR' Message Object to a 'LabVIEW' Message Object
        /// that can be passed to LabIVEW
        ///</summary>
        public static void ToLv(GenericMessage generic)
        {
            // BodyBytes must hold CLR-form JSON. It is replaced in place with the LabVIEW form.
            SystemsDiscoveryDiscoveredSystemsResponseBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryDiscoveredSystemsResponseBody>(
                Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(parsedBody, LabviewJsonConverter.Instance));
        }

        ///<summary>
        /// Converts a message from a 'LabVIEW' Message Object to a 'CLR' Message Object
        ///</summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reads with the LabVIEW converter, then writes with the defaults. Swapping them would
            // break the round trip.
            SystemsDiscoveryDiscoveredSystemsResponseBody parsedBody = JsonConvert.DeserializeObject<SystemsDiscoveryDiscoveredSystemsResponseBody>(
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
            // Logs the list's type name, not its entries.
            returnString += String.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
            return returnString;
        }
    }
}
