/*
 * Wraps the reply to a delete-address-groups request, reporting which ids were deleted and which
 * were not found. A reply carries either both lists or an Error. In both cases it takes its
 * routing value and correlation id from the request's routing source. The body is decoded lazily
 * from the message text and cached, and the two list properties and GetMessageBodyAsBytes share
 * it. ToLv and FromLv convert a raw body between default and LabVIEW JSON.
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
	/// Body shape: two string arrays, serialized under the exact keys deleted and notFound.
	/// </summary>
	public class NotificationDeleteAddressGroupsResponseBody
	{
		[JsonProperty("deleted")]
		public List<string> Deleted { get; set; }
		
		[JsonProperty("notFound")]
		public List<string> NotFound { get; set; }
		}
	
	
	/// <summary>
	/// Encapsulates the response from Notification MType NotificationDeleteAddressGroups.
	/// 
	/// defines a function of Notification that sends the response to a request to delete address groups
	/// </summary>
	[Message(Name = NotificationDeleteAddressGroupsResponse.Name)]
	public class NotificationDeleteAddressGroupsResponse : ResponseMessage
	{
		public const string Name = "NotificationDeleteAddressGroupsResponse";

		private static readonly JsonConverter[] _converters = DefaultConverters;
		
		private NotificationDeleteAddressGroupsResponseBody _body;

		public NotificationDeleteAddressGroupsResponse(GenericMessage message):base(message)
		{
		}

		/// <summary>
		/// The routing source supplies both the base constructor's routing value (its ReplyTo) and
		/// the CorrelationId copied below.
		/// </summary>
		public NotificationDeleteAddressGroupsResponse(IRoutingSource routingSource, List<string> deleted, List<string> notFound) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Deleted = deleted;
			NotFound = notFound;
		}

		/// <summary>
		/// Error form: only Error is set, so the lists stay unset and _body stays null until
		/// something reads MessageBody.
		/// </summary>
		public NotificationDeleteAddressGroupsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;
		}
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values
        
		[JsonIgnore]
		public List<string> Deleted { get => MessageBody.Deleted; set => MessageBody.Deleted = value; }
		
		[JsonIgnore]
		public List<string> NotFound { get => MessageBody.NotFound; set => MessageBody.NotFound = value; }
        
        [JsonIgnore]
        private NotificationDeleteAddressGroupsResponseBody MessageBody {
            get {
				// Loaded once: after the first read, later reads return this cached object and
				// ignore the body text.
				if (_body == null)
				{
					var bodyString = BodyString;
					// Empty body text gives an empty body whose lists are null, not empty lists.
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationDeleteAddressGroupsResponseBody()
						: JsonConvert.DeserializeObject<NotificationDeleteAddressGroupsResponseBody>(bodyString, _converters);
				}

				return _body;
            }
        }

        /// <summary>
        /// Update the MessageBus base class with a change to the BODY Json object captured
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts in place: parses with the default converters, then overwrites BodyBytes
            // with JSON from the LabVIEW converter.
            var msg = JsonConvert.DeserializeObject<NotificationDeleteAddressGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: parses LabVIEW-converter JSON, then writes default-converter JSON
            // back to BodyBytes.
            var msg = JsonConvert.DeserializeObject<NotificationDeleteAddressGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
        }

        public string GetBodyLogString()
        {
            var logString = string.Empty;
			logString += string.Format(CultureInfo.InvariantCulture, "Deleted={0} | ", Deleted);
			logString += string.Format(CultureInfo.InvariantCulture, "NotFound={0} | ", NotFound);

            return logString;
        }
        }
}
