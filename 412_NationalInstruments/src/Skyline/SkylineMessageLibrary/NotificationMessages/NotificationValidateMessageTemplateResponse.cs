using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Message body for NotificationValidateMessageTemplateResponse.
    /// </summary>
    public class NotificationValidateMessageTemplateResponseBody {
        /// <summary>
        /// Wire key "fields" holding a flat string-to-string map.
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }
        }

    /// <summary>
    /// Registers this response under its message name; must match the Name constant.
    /// </summary>
    [Message(Name = NotificationValidateMessageTemplateResponse.Name)]
    public class NotificationValidateMessageTemplateResponse : ResponseMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationValidateMessageTemplateResponse";

        /// <summary>
        /// Lazily created body; null until first read through MessageBody.
        /// </summary>
        private NotificationValidateMessageTemplateResponseBody _body;

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Response message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationValidateMessageTemplateResponse( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor for a successful reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        public NotificationValidateMessageTemplateResponse(  IRoutingSource routingSource, Dictionary<string, string> fields ) : base( Name, "application/json", routingSource.ReplyTo ) {
            // Reply inherits the request's correlation id so the caller can match it.
            CorrelationId = routingSource.CorrelationId;
            // Goes through the property so an empty body exists before the value is stored.
            this.Fields = fields;
        }

        /// <summary>
        /// Constructor for an error reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        /// <param name="error">Error object description the error.</param>
        public NotificationValidateMessageTemplateResponse( IRoutingSource routingSource, Error error) : base( Name, "application/json", routingSource.ReplyTo ) {
            CorrelationId = routingSource.CorrelationId;
            // Error replies carry no fields; Fields stays null unless parsed from a body string.
            Error = error;
        }

        #endregion

        #region PROPERTIES

        [JsonIgnore]
        public Dictionary<string, string> Fields {
            get {
                return MessageBody.Fields;
            }

            set {
                MessageBody.Fields = value;
            }
        }

        [JsonIgnore]
        private NotificationValidateMessageTemplateResponseBody MessageBody {
            get {
                // Parsed once and cached; a later BodyString change is not picked up.
                if( _body == null ) {
                    string json = this.BodyString;
                    // An empty body gives a new body object rather than a parse error.
                    if( string.IsNullOrEmpty( json ) ) {
                        _body = new NotificationValidateMessageTemplateResponseBody();
                    } else {
                        _body = JsonConvert.DeserializeObject<NotificationValidateMessageTemplateResponseBody>( json, _converters );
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
            // Bytes are built from the cached body, reflecting later property sets.
            return Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( MessageBody, _converters ) );
        }

        /// <summary>
        /// Converts from json to LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with the message body bytes being manipulated.</param>
        public static void ToLv( GenericMessage generic ) {
            // Replaces the body bytes with LabVIEW-form JSON.
            NotificationValidateMessageTemplateResponseBody body = JsonConvert.DeserializeObject<NotificationValidateMessageTemplateResponseBody>( Encoding.UTF8.GetString( generic.BodyBytes ), _converters );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance ) );
        }

        /// <summary>
        /// Converts to json from LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with message body bytes being manipulated.</param>
        public static void FromLv( GenericMessage generic ) {
            // Replaces LabVIEW-form body bytes with standard JSON.
            NotificationValidateMessageTemplateResponseBody body = JsonConvert.DeserializeObject<NotificationValidateMessageTemplateResponseBody>( Encoding.UTF8.GetString( generic.BodyBytes ), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, _converters ) );
        }
        #endregion

        #region LOG

        /// <summary>
        /// Returns a string representation of the message body.
        /// </summary>
        public string GetBodyLogString() {
            string str = string.Empty;
            // Fields may be null, which holds for error replies; Count is then logged as empty.
            str += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ",                Fields?.Count);
            return str;
        }
        #endregion
    }
}
