using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages {
    /// <summary>
    /// Binds this class to the message name on the bus; the attribute and the Name constant must
    /// stay equal to what peers send.
    /// </summary>
    [Message(Name = NotificationApplyNotificationStrategiesResponse.Name)]
    public class NotificationApplyNotificationStrategiesResponse : ResponseMessage {
        #region FIELDS

        /// <summary>
        /// Name of this type of message.
        /// </summary>
        public const string Name = "NotificationApplyNotificationStrategiesResponse";

        /// <summary>
        /// Lazily built from BodyString on first access, then cached; later property sets change
        /// only this cached object.
        /// </summary>
        private NotificationApplyNotificationStrategiesResponseBody _body;

        /// <summary>
        /// Shared default converters; the same array is used both to read and to write the plain
        /// JSON body.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Construct a Response message out of a GenericMessage.
        /// </summary>
        /// <param name="message">GenericMessage to convert.</param>
        public NotificationApplyNotificationStrategiesResponse( GenericMessage message ) : base( message ) {
        }

        /// <summary>
        /// Constructor for a successful reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        public NotificationApplyNotificationStrategiesResponse(  IRoutingSource routingSource, List<string> applied, List<string> notFound ) : base( Name, "application/json", routingSource.ReplyTo ) {
            // Copying the sender's correlation id lets the requester match this reply to its
            // request.
            CorrelationId = routingSource.CorrelationId;
            // Writing through the properties forces MessageBody to build an empty body first,
            // since no body string exists yet.
            this.Applied = applied;
            this.NotFound = notFound;
        }

        /// <summary>
        /// Constructor for an error reponse.
        /// </summary>
        /// <param name="routingSource">Routing informatin from the sender.</param>
        /// <param name="error">Error object description the error.</param>
        public NotificationApplyNotificationStrategiesResponse( IRoutingSource routingSource, Error error) : base( Name, "application/json", routingSource.ReplyTo ) {
            CorrelationId = routingSource.CorrelationId;
            // An error reply leaves the body lists unset, so Applied and NotFound read as null
            // unless the body string supplies them.
            Error = error;
        }

        #endregion

        #region PROPERTIES

        [JsonIgnore]
        public List<string> Applied {
            get {
                // May be null when the body JSON has no matching entry.
                return MessageBody.Applied;
            }

            set {
                MessageBody.Applied = value;
            }
        }

        [JsonIgnore]
        public List<string> NotFound {
            get {
                return MessageBody.NotFound;
            }

            set {
                MessageBody.NotFound = value;
            }
        }

        [JsonIgnore]
        private NotificationApplyNotificationStrategiesResponseBody MessageBody {
            get {
                // Parses only once; if BodyString changes after the first access, the cached body
                // is not refreshed.
                if( _body == null ) {
                    string json = this.BodyString;
                    // An empty or missing body yields a fresh body object with null lists rather
                    // than a parse failure.
                    if( string.IsNullOrEmpty( json ) ) {
                        _body = new NotificationApplyNotificationStrategiesResponseBody();
                    } else {
                        _body = JsonConvert.DeserializeObject<NotificationApplyNotificationStrategiesResponseBody>( json, _converters );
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
            // Serializes the cached body, so values set through properties are what gets sent, not
            // the original bytes.
            return Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( MessageBody, _converters ) );
        }

        /// <summary>
        /// Converts from json to LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with the message body bytes being manipulated.</param>
        public static void ToLv( GenericMessage generic ) {
            // Reads standard JSON, then rewrites the bytes in place in LabVIEW form; the caller's
            // message body is replaced.
            NotificationApplyNotificationStrategiesResponseBody body = JsonConvert.DeserializeObject<NotificationApplyNotificationStrategiesResponseBody>( Encoding.UTF8.GetString( generic.BodyBytes ), _converters );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance ) );
        }

        /// <summary>
        /// Converts to json from LabVIEW json.
        /// </summary>
        /// <param name="generic">Input message with message body bytes being manipulated.</param>
        public static void FromLv( GenericMessage generic ) {
            // Inverse of ToLv: parses LabVIEW-form JSON and writes standard JSON back into the
            // same message.
            NotificationApplyNotificationStrategiesResponseBody body = JsonConvert.DeserializeObject<NotificationApplyNotificationStrategiesResponseBody>( Encoding.UTF8.GetString( generic.BodyBytes ), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance );
            generic.BodyBytes = Encoding.UTF8.GetBytes( JsonConvert.SerializeObject( body, _converters ) );
        }
        #endregion

        #region LOG

        /// <summary>
        /// Returns a string representation of the message body.
        /// </summary>
        public string GetBodyLogString() {
            string str = string.Empty;
            // Formats the list object itself, so the log shows the type name rather than the
            // items; a null list gives an empty value.
            str += string.Format(CultureInfo.InvariantCulture, "Applied={0} | ",                Applied);
            str += string.Format(CultureInfo.InvariantCulture, "NotFound={0} | ",                NotFound);
            return str;
        }
        #endregion
    }
}
