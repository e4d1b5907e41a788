/*
 * Wraps the reply that carries a list of address groups. A reply takes its routing value and
 * correlation id from the request's routing source and carries either the group list or an Error.
 * The list lives in a lazily decoded, cached body object. The AddressGroups property and
 * GetMessageBodyAsBytes both use it. ToLv and FromLv convert raw bodies between default and
 * LabVIEW JSON.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
	/// <summary>
	/// Body shape: an addressGroups array of AddressGroup objects.
	/// </summary>
	public class NotificationGetAddressGroupsResponseBody
	{
		[JsonProperty("addressGroups")]
		public List<AddressGroup> AddressGroups { get; set; }
		}
	
	
	/// <summary>
	/// Encapsulates the response from Notification MType NotificationGetAddressGroups.
	/// 
	/// defines a function of Notification that sends the requested address groups
	/// </summary>
	[Message(Name = NotificationGetAddressGroupsResponse.Name)]
	public class NotificationGetAddressGroupsResponse : ResponseMessage
	{
		public const string Name = "NotificationGetAddressGroupsResponse";

		private static readonly JsonConverter[] _converters = DefaultConverters;
		
		/// <summary>
		/// Stays null until MessageBody is first read, including in the error form, where nothing
		/// touches the body.
		/// </summary>
		private NotificationGetAddressGroupsResponseBody _body;

		public NotificationGetAddressGroupsResponse(GenericMessage message):base(message)
		{
		}

		/// <summary>
		/// The routing source's ReplyTo goes to the base constructor, and its CorrelationId goes to
		/// this message.
		/// </summary>
		public NotificationGetAddressGroupsResponse(IRoutingSource routingSource, List<AddressGroup> addressGroups) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			AddressGroups = addressGroups;
		}

		public NotificationGetAddressGroupsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			// AddressGroups is left unset in this form.
			Error = error;
		}
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values
        
		[JsonIgnore]
		public List<AddressGroup> AddressGroups { get => MessageBody.AddressGroups; set => MessageBody.AddressGroups = value; }
        
        [JsonIgnore]
        private NotificationGetAddressGroupsResponseBody MessageBody {
            get {
				if (_body == null)
				{
					var bodyString = BodyString;
					// No body text gives an empty body with AddressGroups null; otherwise the text
					// is parsed once with the default converters.
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationGetAddressGroupsResponseBody()
						: JsonConvert.DeserializeObject<NotificationGetAddressGroupsResponseBody>(bodyString, _converters);
				}

				return _body;
            }
        }

        /// <summary>
        /// Update the MessageBus base class with a change to the BODY Json object captured
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Goes through MessageBody, so an untouched message body is parsed first and then
            // re-serialized.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Each AddressGroup in the list is rebuilt through the typed body, then written into
            // BodyBytes by the LabVIEW converter.
            var msg = JsonConvert.DeserializeObject<NotificationGetAddressGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var msg = JsonConvert.DeserializeObject<NotificationGetAddressGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
        }

        public string GetBodyLogString()
        {
            var logString = string.Empty;
			// The list is a single format argument, so its ToString result is logged, not each
			// group.
			logString += string.Format(CultureInfo.InvariantCulture, "AddressGroups={0} | ", AddressGroups);

            return logString;
        }
        }
}
