/*
 * Wraps the reply that returns an address group after an update. The body holding the group is
 * parsed lazily from the message text and cached. The AddressGroup property and
 * GetMessageBodyAsBytes share that cached body. Replies are built from the request's routing
 * source with either the group or an Error. ToLv and FromLv rewrite a raw GenericMessage body
 * between default and LabVIEW JSON.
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
    /// Body shape: one addressGroup object under that key.
    /// </summary>
    public class NotificationUpdateAddressGroupResponseBody
    {
        [JsonProperty("addressGroup")]
        public AddressGroup AddressGroup { get; set; }
    }

    ///<summary>
    /// Message that returns the updated AddressGroup
    /// 
    /// defines a function of Notification that sends the response to update an address group background
    /// </summary>
    [Message(Name = NotificationUpdateAddressGroupResponse.Name)]
    public class NotificationUpdateAddressGroupResponse : ResponseMessage
    {
        public const string Name = "NotificationUpdateAddressGroupResponse";

        /// <summary>
        /// The same converter set parses the body text and serializes the cached body, so the two
        /// forms match.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        
        /// <summary>
        /// Null until first read through MessageBody; once set, it is never reloaded.
        /// </summary>
        private NotificationUpdateAddressGroupResponseBody _body;

        public NotificationUpdateAddressGroupResponse(GenericMessage message):base(message)
        {
        }

        public NotificationUpdateAddressGroupResponse(IRoutingSource routingSource, AddressGroup addressGroup) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Goes through MessageBody, so the body object exists before the group is stored.
            AddressGroup = addressGroup;
        }

        public NotificationUpdateAddressGroupResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set; AddressGroup is left unset and the body is not touched.
            Error = error;
        }
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values

        /// <summary>
        /// Retrieve the updated address group details
        /// </summary>
        [JsonIgnore]
        public AddressGroup AddressGroup { get => MessageBody.AddressGroup; set => MessageBody.AddressGroup = value; }
        
        [JsonIgnore]
        private NotificationUpdateAddressGroupResponseBody MessageBody {
            get {
				if (_body == null)
				{
					var bodyString = BodyString;
					// Null or empty body text gives a new body with AddressGroup null instead of a
					// parse.
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationUpdateAddressGroupResponseBody()
						: JsonConvert.DeserializeObject<NotificationUpdateAddressGroupResponseBody>(bodyString, _converters);
				}

				return _body;
            }
        }

        /// <summary>
        /// Update the MessageBus base class with a change to the BODY Json object captured
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Any change made through AddressGroup since loading is what gets written out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // The body bytes are replaced in place with the same group, written by the LabVIEW
            // converter.
            var msg = JsonConvert.DeserializeObject<NotificationUpdateAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv: LabVIEW-converter JSON comes in and default-converter JSON goes
            // out.
            var msg = JsonConvert.DeserializeObject<NotificationUpdateAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
        }

        public string GetBodyLogString()
        {
            var logString = string.Empty;
            // A null group gives nothing after the equals sign; otherwise its ToString is used.
            logString += string.Format(CultureInfo.InvariantCulture, "AddressGroup={0} | ", AddressGroup);

            return logString;
        }
        }
}
