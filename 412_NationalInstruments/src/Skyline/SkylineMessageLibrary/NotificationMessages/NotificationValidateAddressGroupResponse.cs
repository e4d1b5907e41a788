using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Message body for NotificationValidateAddressGroupResponse.
    /// </summary>
    public class NotificationValidateAddressGroupResponseBody {
        /// <summary>
        /// The wire key is "fields"; keep it stable for both readers and writers.
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, List<string>> Fields { get; set; }
        }

    /// <summary>
    /// Registers the response under its message name; must equal the Name constant.
    /// </summary>
    [Message(Name = NotificationValidateAddressGroupResponse.Name)]
    public class NotificationValidateAddressGroupResponse : ResponseMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationValidateAddressGroupResponse";

        /// <summary>
        /// Lazily populated body cache; null until MessageBody is first read.
        /// </summary>
        private NotificationValidateAddressGroupResponseBody _body;

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Response message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationValidateAddressGroupResponse( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor for a successful reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        public NotificationValidateAddressGroupResponse(  IRoutingSource routingSource, Dictionary<string, List<string>> fields ) : base( Name, "application/json", routingSource.ReplyTo ) {
            // Echoing the correlation id ties this reply to the originating request.
            CorrelationId = routingSource.CorrelationId;
            // Setting through the property builds an empty body before storing the value.
            this.Fields = fields;
        }

        /// <summary>
        /// Constructor for an error reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        /// <param name="error">Error object description the error.</param>
        public NotificationValidateAddressGroupResponse( IRoutingSource routingSource, Error error) : base( Name, "application/json", routingSource.ReplyTo ) {
            CorrelationId = routingSource.CorrelationId;
            // An error reply sets no fields, so Fields stays null unless the body string provides
            // it.
            Error = error;
        }

        #endregion

        #region PROPERTIES

        [JsonIgnore]
        public Dictionary<string, List<string>> Fields {
            get {
                return MessageBody.Fields;
            }

            set {
                MessageBody.Fields = value;
            }
        }

        [JsonIgnore]
        private NotificationValidateAddressGroupResponseBody MessageBody {
            get {
                // Parse once and cache; later changes to BodyString are not re-read.
                if( _body == null ) {
                    string json = this.BodyString;
                    // Empty body gives a new body object with Fields null, not an exception.
                    if( string.IsNullOrEmpty( json ) ) {
                        _body = new NotificationValidateAddressGroupResponseBody();
                    } else {
                        _body = JsonConvert.DeserializeObject<NotificationValidateAddressGroupResponseBody>( json, _converters );
                    }
                }
                return _body;
            }
        }
        #endregion

        #region CONVERSIONS

        /// <summary>
        /// Must implement this method to convert the message's body to bytes for sending.
        /// </summary>
        /// <returns>Body as a byte[].</returns>
        protected override byte[] GetMessageBodyAsBytes() {
            // Outgoing bytes come from the cached body, including values set after construction.
            return Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( MessageBody, _converters ) );
        }

        /// <summary>
        /// Converts from json to LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with the message body bytes being manipulated.</param>
        public static void ToLv( GenericMessage generic ) {
            // Overwrites the message body in place, converting standard JSON into LabVIEW form.
            NotificationValidateAddressGroupResponseBody body = JsonConvert.DeserializeObject<NotificationValidateAddressGroupResponseBody>( Encoding.UTF8.GetString( generic.BodyBytes ), _converters );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance ) );
        }

        /// <summary>
        /// Converts to json from LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with message body bytes being manipulated.</param>
        public static void FromLv( GenericMessage generic ) {
            // Parses LabVIEW-form JSON and writes standard JSON back into the same message.
            NotificationValidateAddressGroupResponseBody body = JsonConvert.DeserializeObject<NotificationValidateAddressGroupResponseBody>( Encoding.UTF8.GetString( generic.BodyBytes ), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, _converters ) );
        }
        #endregion

        #region LOG

        /// <summary>
        /// Returns a string representation of the message body.
        /// </summary>
        public string GetBodyLogString() {
            string str = string.Empty;
            // Fields is null for error replies built here, so it is logged as "null" then.
            str += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ",                Fields != null ? Fields.Count.ToString(CultureInfo.InvariantCulture) : "null");
            return str;
        }
        #endregion
    }
}
