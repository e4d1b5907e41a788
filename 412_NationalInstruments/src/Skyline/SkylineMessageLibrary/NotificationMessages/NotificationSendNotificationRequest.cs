using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Message body for NotificationSendNotificationRequest.
    /// </summary>
    public class NotificationSendNotificationRequestBody {
        /// <summary>
        /// Sent as "addressGroup"; the value maps keys to lists of strings.
        /// </summary>
        [JsonProperty("addressGroup")]
        public Dictionary<string, List<string>> AddressGroup { get; set; }

        /// <summary>
        /// Sent as "messageTemplate"; a flat string map.
        /// </summary>
        [JsonProperty("messageTemplate")]
        public Dictionary<string, string> MessageTemplate { get; set; }
        }

    /// <summary>
    /// Registers the request under its message name; must match the Name constant.
    /// </summary>
    [Message(Name = NotificationSendNotificationRequest.Name)]
    public class NotificationSendNotificationRequest : RequestMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationSendNotificationRequest";

        /// <summary>
        /// Cached body holding both maps; built on first access.
        /// </summary>
        private NotificationSendNotificationRequestBody _body;

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Request message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationSendNotificationRequest( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor non-default parameters.
        /// </summary>
        /// <param name="sendTo">Endpoint/queue name used as this message's ReplyTo queue name.</param>
        public NotificationSendNotificationRequest(  string sendTo, Dictionary<string, List<string>> addressGroup, Dictionary<string, string> messageTemplate ) : base( Name, "application/json", sendTo ) {
            // The first assignment creates the empty body; the second reuses the same cached
            // object.
            this.AddressGroup = addressGroup;
            this.MessageTemplate = messageTemplate;
        }

        #endregion

        #region PROPERTIES

        [JsonIgnore]
        public Dictionary<string, List<string>> AddressGroup {
            get {
                return MessageBody.AddressGroup;
            }

            set {
                MessageBody.AddressGroup = value;
            }
        }

        [JsonIgnore]
        public Dictionary<string, string> MessageTemplate {
            get {
                return MessageBody.MessageTemplate;
            }

            set {
                MessageBody.MessageTemplate = value;
            }
        }

        [JsonIgnore]
        private NotificationSendNotificationRequestBody MessageBody {
            get {
                // Parse once; an empty body string gives both maps null.
                if( _body == null ) {
                    string json = this.BodyString;
                    if( string.IsNullOrEmpty( json ) ) {
                        _body = new NotificationSendNotificationRequestBody();
                    } else {
                        _body = JsonConvert.DeserializeObject<NotificationSendNotificationRequestBody>( json, _converters );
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
            // Serializes both maps from the cached body.
            return Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( MessageBody, _converters ) );
        }

        /// <summary>
        /// Converts from json to LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with the message body bytes being manipulated.</param>
        public static void ToLv( GenericMessage generic ) {
            // Rewrites the message bytes in place to LabVIEW-form JSON.
            NotificationSendNotificationRequestBody body = JsonConvert.DeserializeObject<NotificationSendNotificationRequestBody>( Encoding.UTF8.GetString( generic.BodyBytes ), _converters );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance ) );
        }

        /// <summary>
        /// Converts to json from LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with message body bytes being manipulated.</param>
        public static void FromLv( GenericMessage generic ) {
            // Rewrites LabVIEW-form bytes back to standard JSON in the same message.
            NotificationSendNotificationRequestBody body = JsonConvert.DeserializeObject<NotificationSendNotificationRequestBody>( Encoding.UTF8.GetString( generic.BodyBytes ), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, _converters ) );
        }
        #endregion

        #region LOG

        /// <summary>
        /// Returns a string representation of the message body.
        /// </summary>
        public string GetBodyLogString() {
            string str = string.Empty;
            // Throws if AddressGroup is null; the next line likewise needs MessageTemplate set.
            str += string.Format(CultureInfo.InvariantCulture, "AddressGroup.Count={0} | ",                this.AddressGroup.Count);
            str += string.Format(CultureInfo.InvariantCulture, "MessageTemplate.Count={0} | ",                this.MessageTemplate.Count);
            return str;
        }
        #endregion
    }
}
