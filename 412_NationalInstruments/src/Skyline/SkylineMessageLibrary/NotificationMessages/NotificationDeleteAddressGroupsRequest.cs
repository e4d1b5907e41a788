/*
 * Wraps a request to delete address groups by id as a bus message. The typed body holding the id
 * list is parsed lazily from the message's body text on first access and then cached. Ids reads
 * and writes through that cache, and GetMessageBodyAsBytes serializes it back. ToLv and FromLv
 * rewrite a raw GenericMessage body between the default JSON form and the LabVIEW converter's
 * form.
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
	/// The serialized shape of the body is a single ids array.
	/// </summary>
	public class NotificationDeleteAddressGroupsRequestBody
	{
		[JsonProperty("ids")]
		public List<string> Ids { get; set; }
		}
	
	
	/// <summary>
	/// Encapsulates the request from Notification MType NotificationDeleteAddressGroups.
	/// 
	/// defines a function of Notification that sends a request to delete address groups.
	/// </summary>
	[Message(Name = NotificationDeleteAddressGroupsRequest.Name)]
	public class NotificationDeleteAddressGroupsRequest : RequestMessage
	{
		public const string Name = "NotificationDeleteAddressGroupsRequest";
		/// <summary>
		/// Routing value passed to the base constructor when a new request is built from ids; the
		/// GenericMessage constructor does not use it.
		/// </summary>
		private const string RoutingParam = "Notification";
        
		private static readonly JsonConverter[] _converters = DefaultConverters;
		
		/// <summary>
		/// Cached typed body; it stays null until MessageBody is first read and is never reloaded
		/// after that.
		/// </summary>
		private NotificationDeleteAddressGroupsRequestBody _body;

		public NotificationDeleteAddressGroupsRequest(GenericMessage message):base(message)
		{
		}

		public NotificationDeleteAddressGroupsRequest(List<string> ids):base(Name, "application/json", RoutingParam)
		{
			// The setter goes through MessageBody, so the body object is created or loaded before
			// the list is stored.
			Ids = ids;
        }
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values
        
		[JsonIgnore]
		public List<string> Ids { get => MessageBody.Ids; set => MessageBody.Ids = value; }
        
		[JsonIgnore]
		private NotificationDeleteAddressGroupsRequestBody MessageBody {
			get {
				// Null or empty body text yields an empty body whose Ids is null, instead of a
				// parse.
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationDeleteAddressGroupsRequestBody()
						: JsonConvert.DeserializeObject<NotificationDeleteAddressGroupsRequestBody>(bodyString, _converters);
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
			// Reads with the default converters, then writes with the LabVIEW converter, so the
			// bytes are rebuilt from the typed body.
			var msg = JsonConvert.DeserializeObject<NotificationDeleteAddressGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
			var msg = JsonConvert.DeserializeObject<NotificationDeleteAddressGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
		}

		public string GetBodyLogString()
		{
			var logString = string.Empty;
			// The list object itself is the format argument, so the text comes from its ToString
			// and not from the individual ids.
			logString += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);

			return logString;
		}
		}
}
