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
	/// JSON shape of the update request. The property names set here are the wire contract and must
	/// match the service.
	/// </summary>
	public class NotificationUpdateAddressGroupRequestBody
	{
		[JsonProperty("id")]
		public string Id { get; set; }
		
		[JsonProperty("updates")]
		public Updates Updates { get; set; }
		
		[JsonProperty("displayName")]
		public string DisplayName { get; set; }
		
		[JsonProperty("properties")]
		public Dictionary<string, string> Properties { get; set; }
		
		[JsonProperty("fields")]
		public Dictionary<string, List<string>> Fields { get; set; }
		}
	
	
	/// <summary>
	/// Encapsulates the request from Notification MType NotificationUpdateAddressGroup.
	/// 
	/// defines a function of Notification that sends a request to update an address group background
	/// </summary>
	[Message(Name = NotificationUpdateAddressGroupRequest.Name)]
	public class NotificationUpdateAddressGroupRequest : RequestMessage
	{
		public const string Name = "NotificationUpdateAddressGroupRequest";
		/// <summary>
		/// Requests are routed by this fixed parameter rather than by a reply address.
		/// </summary>
		private const string RoutingParam = "Notification";
        
		private static readonly JsonConverter[] _converters = DefaultConverters;
		
		private NotificationUpdateAddressGroupRequestBody _body;

		public NotificationUpdateAddressGroupRequest(GenericMessage message):base(message)
		{
		}

		/// <summary>
		/// Every value is written through the properties into the lazily created body. The body
		/// starts empty because a new message has no BodyString.
		/// </summary>
		public NotificationUpdateAddressGroupRequest(string id, Updates updates, string displayName, Dictionary<string, string> properties, Dictionary<string, List<string>> fields):base(Name, "application/json", RoutingParam)
		{
			// Null arguments are stored as given; they serialize as null values.
			Id = id;
            Updates = updates;
            DisplayName = displayName;
            Properties = properties;
            Fields = fields;
        }
        
        // !!!USE!!! getters and setters defined below as the source of truth for the values

        /// <summary>
        /// Identifier of the address group being updated
        /// </summary>
        [JsonIgnore]
		public string Id { get => MessageBody.Id; set => MessageBody.Id = value; }

        /// <summary>
        /// defines the update method, defaulting to replacement.
        /// </summary>
        [JsonIgnore]
		public Updates Updates { get => MessageBody.Updates; set => MessageBody.Updates = value; }

        /// <summary>
        /// display name of the AddressGroup, can be updated
        /// </summary>
        [JsonIgnore]
		public string DisplayName { get => MessageBody.DisplayName; set => MessageBody.DisplayName = value; }

        /// <summary>
        /// properties that further describe the AddressGroup, can be updated
        /// </summary>
        [JsonIgnore]
		public Dictionary<string, string> Properties { get => MessageBody.Properties; set => MessageBody.Properties = value; }

        /// <summary>
        /// the fields that define which addresses are matched by this AddressGroup, can be updated
        /// </summary>
        [JsonIgnore]
		public Dictionary<string, List<string>> Fields { get => MessageBody.Fields; set => MessageBody.Fields = value; }
        
		/// <summary>
		/// Parses the body once, on first access, and caches it. An empty BodyString yields an
		/// empty body, so the getters return null rather than throwing. Later changes to BodyString
		/// are not picked up.
		/// </summary>
		[JsonIgnore]
		private NotificationUpdateAddressGroupRequestBody MessageBody {
			get {
				if (_body == null)
				{
					var bodyString = BodyString;
					_body = string.IsNullOrEmpty(bodyString)
						? new NotificationUpdateAddressGroupRequestBody()
						: JsonConvert.DeserializeObject<NotificationUpdateAddressGroupRequestBody>(bodyString, _converters);
				}

				return _body;
			}
		}

        /// <summary>
        /// Update the MessageBus base class with a change to the BODY Json object captured
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
		{
			// Serializes the cached body, so property edits made after construction are included.
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		public static void ToLv(GenericMessage generic)
		{
			// Converts the raw bytes in place to the instrument-software form. The body must be
			// valid UTF-8 JSON.
			var msg = JsonConvert.DeserializeObject<NotificationUpdateAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
			// Inverse of ToLv, using the instrument-software converter to read.
			var msg = JsonConvert.DeserializeObject<NotificationUpdateAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg, _converters));
		}

		public string GetBodyLogString()
		{
			var logString = string.Empty;
			// The format is invariant, so logs do not vary with culture.
			logString += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
			logString += string.Format(CultureInfo.InvariantCulture, "Updates={0} | ", Updates);
			logString += string.Format(CultureInfo.InvariantCulture, "DisplayName={0} | ", DisplayName);
			// Only the counts of the dictionaries are logged, and null counts as 0. For example,
			// two properties and no fields give "Properties.Count=2 | Fields.Count=0 | ".
			logString += string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count ?? 0);
			logString += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ", Fields?.Count ?? 0);

			return logString;
		}
		}
}
