/*
 * Wraps the reply that carries one address group's details. It is built either from a received
 * GenericMessage or, as a reply, from the request's routing source plus an AddressGroup or an
 * Error. The AddressGroup property reads and writes a lazily loaded, cached body object, which
 * GetMessageBodyAsBytes serializes. ToLv and FromLv rewrite a raw message body between the default
 * and LabVIEW JSON forms.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Globalization;
using System.Text;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    /// <summary>
    /// Encapsulates the response from Notification MType NotificationGetAddressGroup.
    /// 
    /// defines a function of Notification that sends a request for an address group's details background
    /// </summary>
    [Message(Name = NotificationGetAddressGroupResponse.Name)]
    public class NotificationGetAddressGroupResponse : ResponseMessage
    {
        public const string Name = "NotificationGetAddressGroupResponse";

        private static readonly JsonConverter[] _converters = DefaultConverters;
        
        /// <summary>
        /// Null until MessageBody is first read; after that it holds the one body object that all
        /// accessors share.
        /// </summary>
        private NotificationGetAddressGroupResponseBody _body;

        public NotificationGetAddressGroupResponse(GenericMessage message):base(message)
        {
        }

        /// <summary>
        /// Reply form: the base constructor gets the request's ReplyTo, and the request's
        /// CorrelationId is copied onto this message.
        /// </summary>
        public NotificationGetAddressGroupResponse(IRoutingSource routingSource, AddressGroup addressGroup) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            AddressGroup = addressGroup;
        }

        public NotificationGetAddressGroupResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set here, and AddressGroup stays unset.
            Error = error;
        }
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values

        /// <summary>
        /// Retrieve the address group details
        /// </summary>
        [JsonIgnore]
        public AddressGroup AddressGroup { get => MessageBody.AddressGroup; set => MessageBody.AddressGroup = value; }
        
        [JsonIgnore]
        private NotificationGetAddressGroupResponseBody MessageBody {
            get {
				if (_body == null)
				{
					var bodyString = BodyString;
					// Null or empty body text yields a new body with AddressGroup null; otherwise
					// the text is parsed with the default converters.
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationGetAddressGroupResponseBody()
						: JsonConvert.DeserializeObject<NotificationGetAddressGroupResponseBody>(bodyString, _converters);
				}

				return _body;
            }
        }

        /// <summary>
        /// Update the MessageBus base class with a change to the BODY Json object captured
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Reading MessageBody here loads the body first if nothing has touched it yet, so an
            // unchanged received body is re-serialized from its parsed form.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // The bytes are replaced, not merged: the output is the serialization of the parsed
            // body object.
            var msg = JsonConvert.DeserializeObject<NotificationGetAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var msg = JsonConvert.DeserializeObject<NotificationGetAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
        }

        public string GetBodyLogString()
        {
            var logString = string.Empty;
            // AddressGroup is formatted with its own ToString, and a null group gives an empty
            // value after the equals sign.
            logString += string.Format(CultureInfo.InvariantCulture, "AddressGroup={0} | ", AddressGroup);

            return logString;
        }
        }
}
