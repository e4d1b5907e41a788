using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Message body for NotificationValidateAddressGroupRequest.
    /// </summary>
    public class NotificationValidateAddressGroupRequestBody {
        /// <summary>
        /// Maps to the lower-case "fields" key; renaming the property must keep this key for the
        /// wire format.
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, List<string>> Fields { get; set; }
        }

    /// <summary>
    /// Message name registration; must match the Name constant used by the receiving side.
    /// </summary>
    [Message(Name = NotificationValidateAddressGroupRequest.Name)]
    public class NotificationValidateAddressGroupRequest : RequestMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationValidateAddressGroupRequest";

        /// <summary>
        /// Cached body, built on first access from BodyString and reused afterwards.
        /// </summary>
        private NotificationValidateAddressGroupRequestBody _body;

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Request message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationValidateAddressGroupRequest( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor non-default parameters.
        /// </summary>
        /// <param name="sendTo">Endpoint/queue name used as this message's ReplyTo queue name.</param>
        public NotificationValidateAddressGroupRequest(  string sendTo, Dictionary<string, List<string>> fields ) : base( Name, "application/json", sendTo ) {
            // Assigning through the property creates the empty body first, since the request has
            // no body string yet.
            this.Fields = fields;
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
        private NotificationValidateAddressGroupRequestBody MessageBody {
            get {
                // Deserializes only on first access; an empty body string gives a body whose
                // Fields is null.
                if( _body == null ) {
                    string json = this.BodyString;
                    if( string.IsNullOrEmpty( json ) ) {
                        _body = new NotificationValidateAddressGroupRequestBody();
                    } else {
                        _body = JsonConvert.DeserializeObject<NotificationValidateAddressGroupRequestBody>( json, _converters );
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
            // Sends the cached body, so edits made through Fields are reflected in the outgoing
            // bytes.
            return Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( MessageBody, _converters ) );
        }

        /// <summary>
        /// Converts from json to LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with the message body bytes being manipulated.</param>
        public static void ToLv( GenericMessage generic ) {
            // Replaces the message's body bytes in place, converting standard JSON to LabVIEW
            // form.
            NotificationValidateAddressGroupRequestBody body = JsonConvert.DeserializeObject<NotificationValidateAddressGroupRequestBody>( Encoding.UTF8.GetString( generic.BodyBytes ), _converters );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance ) );
        }

        /// <summary>
        /// Converts to json from LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with message body bytes being manipulated.</param>
        public static void FromLv( GenericMessage generic ) {
            // Reverses ToLv, turning LabVIEW-form JSON back into standard JSON in the same
            // message.
            NotificationValidateAddressGroupRequestBody body = JsonConvert.DeserializeObject<NotificationValidateAddressGroupRequestBody>( Encoding.UTF8.GetString( generic.BodyBytes ), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, _converters ) );
        }
        #endregion

        #region LOG

        /// <summary>
        /// Returns a string representation of the message body.
        /// </summary>
        public string GetBodyLogString() {
            string str = string.Empty;
            // Fields is null, for example when the received body was empty or lacked "fields";
            // a count of 0 is logged then.
            str += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ",                Fields != null ? Fields.Count : 0);
            return str;
        }
        #endregion
    }
}
