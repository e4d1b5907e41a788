using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Message body for NotificationValidateMessageTemplateRequest.
    /// </summary>
    public class NotificationValidateMessageTemplateRequestBody {
        /// <summary>
        /// Serialized under the "fields" key; the value is a flat string map, unlike the address
        /// group's list values.
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }
        }

    /// <summary>
    /// Bus name registration; keep it equal to the Name constant.
    /// </summary>
    [Message(Name = NotificationValidateMessageTemplateRequest.Name)]
    public class NotificationValidateMessageTemplateRequest : RequestMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationValidateMessageTemplateRequest";

        /// <summary>
        /// Body cache; created on first MessageBody access.
        /// </summary>
        private NotificationValidateMessageTemplateRequestBody _body;

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Request message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationValidateMessageTemplateRequest( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor non-default parameters.
        /// </summary>
        /// <param name="sendTo">Endpoint/queue name used as this message's ReplyTo queue name.</param>
        public NotificationValidateMessageTemplateRequest(  string sendTo, Dictionary<string, string> fields ) : base( Name, "application/json", sendTo ) {
            // Property assignment creates an empty body first because no body string exists yet.
            this.Fields = fields;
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
        private NotificationValidateMessageTemplateRequestBody MessageBody {
            get {
                // Only the first access parses BodyString; an empty string gives a body with
                // Fields null.
                if( _body == null ) {
                    string json = this.BodyString;
                    if( string.IsNullOrEmpty( json ) ) {
                        _body = new NotificationValidateMessageTemplateRequestBody();
                    } else {
                        _body = JsonConvert.DeserializeObject<NotificationValidateMessageTemplateRequestBody>( json, _converters );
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
            // Serializes the cached body, so property edits are what gets transmitted.
            return Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( MessageBody, _converters ) );
        }

        /// <summary>
        /// Converts from json to LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with the message body bytes being manipulated.</param>
        public static void ToLv( GenericMessage generic ) {
            // Converts the body bytes to LabVIEW-form JSON, replacing them in the given message.
            NotificationValidateMessageTemplateRequestBody body = JsonConvert.DeserializeObject<NotificationValidateMessageTemplateRequestBody>( Encoding.UTF8.GetString( generic.BodyBytes ), _converters );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance ) );
        }

        /// <summary>
        /// Converts to json from LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with message body bytes being manipulated.</param>
        public static void FromLv( GenericMessage generic ) {
            // Converts LabVIEW-form JSON back to standard JSON in place.
            NotificationValidateMessageTemplateRequestBody body = JsonConvert.DeserializeObject<NotificationValidateMessageTemplateRequestBody>( Encoding.UTF8.GetString( generic.BodyBytes ), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, _converters ) );
        }
        #endregion

        #region LOG

        /// <summary>
        /// Returns a string representation of the message body.
        /// </summary>
        public string GetBodyLogString() {
            string str = string.Empty;
            // Fields is null, such as for an empty received body; a count of 0 is logged then.
            str += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ",                Fields != null ? Fields.Count : 0);
            return str;
        }
        #endregion
    }
}
