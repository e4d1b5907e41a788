/*
 * Wraps a request for address groups selected by a list of ids. The request body is parsed lazily
 * from the message text into a cached typed object. The Ids property reads and writes that object,
 * and GetMessageBodyAsBytes serializes it. ToLv and FromLv convert a raw GenericMessage body
 * between the default JSON form and the LabVIEW converter's form.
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
	public class NotificationGetAddressGroupsRequestBody
	{
		[JsonProperty("ids")]
		public List<string> Ids { get; set; }
		}
	
	
	/// <summary>
	/// Encapsulates the request from Notification MType NotificationGetAddressGroups.
	/// 
	/// defines a function of Notification that sends a request for address groups
	/// </summary>
	[Message(Name = NotificationGetAddressGroupsRequest.Name)]
	public class NotificationGetAddressGroupsRequest : RequestMessage
	{
		public const string Name = "NotificationGetAddressGroupsRequest";
		/// <summary>
		/// Routing value given to the base constructor when a new request is built from ids.
		/// </summary>
		private const string RoutingParam = "Notification";
        
		private static readonly JsonConverter[] _converters = DefaultConverters;
		
		private NotificationGetAddressGroupsRequestBody _body;

		public NotificationGetAddressGroupsRequest(GenericMessage message):base(message)
		{
		}

		public NotificationGetAddressGroupsRequest(List<string> ids):base(Name, "application/json", RoutingParam)
		{
			// Stored through MessageBody, which first creates or loads the body object.
			Ids = ids;
        }
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values
        
		[JsonIgnore]
		public List<string> Ids { get => MessageBody.Ids; set => MessageBody.Ids = value; }
        
		[JsonIgnore]
		private NotificationGetAddressGroupsRequestBody MessageBody {
			get {
				// Cached after the first call, so later edits go to this object and not to the
				// body text.
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationGetAddressGroupsRequestBody()
						: JsonConvert.DeserializeObject<NotificationGetAddressGroupsRequestBody>(bodyString, _converters);
				}

				return _body;
			}
		}

        /// <summary>
        /// Update the MessageBus base class with a change to the BODY Json object captured
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
		{
			// Serializes the cached body, including any changes made through Ids after
			// construction.
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			// Parses with the default converters, then overwrites BodyBytes with LabVIEW-converter
			// JSON.
			var msg = JsonConvert.DeserializeObject<NotificationGetAddressGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
			var msg = JsonConvert.DeserializeObject<NotificationGetAddressGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
		}

		public string GetBodyLogString()
		{
			var logString = string.Empty;
			// Formats the list object as a whole, so the text comes from its ToString rather than
			// from the ids.
			logString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);

			return logString;
		}
		}
}
