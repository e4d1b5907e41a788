/*
 * Defines a request and response message pair for a get-properties call on the message bus. The
 * request carries a channel specifier and skip/take limits, and the response carries properties
 * with a count or an error. Each message holds its JSON body in a body object that is built lazily
 * and cached: the typed properties read and write through it, and GetMessageBodyAsBytes turns it
 * into UTF-8 JSON. The static ToLv and FromLv methods rewrite a GenericMessage body in place,
 * moving it between the default JSON converters and the LabVIEW converter.
 */
using Newtonsoft.Json;
using System.Text;
using System.Globalization;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
	public class TDMReaderGetPropertiesRequestBody
	{
		[JsonProperty("channelSpecifier")]
		public OneChannelSpecifier ChannelSpecifier { get; set; }
		[JsonProperty("limits")]
		public SkipTakeReturnCount Limits { get; set; }
	}

	[Message(Name = Name)]
	public class TDMReaderGetPropertiesRequest : RequestMessage
	{
		public const string Name = "TDMReaderGetPropertiesRequest";
		private const string RoutingParam = "TDMReader";
		/// <summary>
		/// Stays null until MessageBody is first read, then holds the parsed body for the life of
		/// the message.
		/// </summary>
		private TDMReaderGetPropertiesRequestBody _body;

		[JsonConstructor]
		public TDMReaderGetPropertiesRequest(MessageHeader header, byte[] body) :
			base(header, body) 
		{
		}

		/// <summary>
		/// Setting the two properties goes through MessageBody, so the values land in the cached
		/// body object that GetMessageBodyAsBytes later serializes.
		/// </summary>
		public TDMReaderGetPropertiesRequest(OneChannelSpecifier channelSpecifier,
			SkipTakeReturnCount limits) :
			base(Name, "application/json", RoutingParam)
		{
			ChannelSpecifier = channelSpecifier;
			Limits = limits;
		}

		[JsonIgnore]
		public OneChannelSpecifier ChannelSpecifier
		{
			get => MessageBody.ChannelSpecifier ;
			set => MessageBody.ChannelSpecifier = value;
		}

		[JsonIgnore]
		public SkipTakeReturnCount Limits
		{
			get => MessageBody.Limits ;
			set => MessageBody.Limits = value;
		}

		[JsonIgnore]
		private TDMReaderGetPropertiesRequestBody MessageBody
		{
			get
			{
				// A null or empty BodyString gives a new empty body; otherwise the string is
				// parsed once with DefaultConverters. After that, later changes to BodyString are
				// not seen.
				if (_body == null)
				{
					var body = BodyString;
					_body = string.IsNullOrEmpty(body) ? new TDMReaderGetPropertiesRequestBody() : JsonConvert.DeserializeObject<TDMReaderGetPropertiesRequestBody>(body, DefaultConverters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			// Serializes the cached body object, so values set through ChannelSpecifier and Limits
			// show up in the outgoing bytes.
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
		}

		public static void ToLv(GenericMessage generic)
		{
					// Parses the bytes into the typed body and re-serializes them with the LabVIEW
					// converter. JSON members not on the body class are dropped on the way.
					var body = JsonConvert.DeserializeObject<TDMReaderGetPropertiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
					generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
					// The reverse of ToLv: it parses LabVIEW-formatted JSON and writes it back
					// with DefaultConverters.
					var body = JsonConvert.DeserializeObject<TDMReaderGetPropertiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
					generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
		}

		public string GetBodyLogString()
		{
			// Each field is added as "Name=value | ", with a trailing separator. Values are
			// formatted through their own ToString.
			var str = string.Empty;
			str += string.Format(CultureInfo.InvariantCulture, "ChannelSpecifier={0} | ", ChannelSpecifier);
			str += string.Format(CultureInfo.InvariantCulture, "Limits={0} | ", Limits);
			return str;
		}
	}

	public class TDMReaderGetPropertiesResponseBody
	{
		[JsonProperty("properties")]
		public PropertiesAndCount Properties { get; set; }
	}

	[Message(Name = Name)]
	public class TDMReaderGetPropertiesResponse : ResponseMessage
	{
		public const string Name = "TDMReaderGetPropertiesResponse";
		private TDMReaderGetPropertiesResponseBody _body;

		[JsonConstructor]
		public TDMReaderGetPropertiesResponse(MessageHeader header, byte[] body) :
			base(header, body) 
		{
		}

		public TDMReaderGetPropertiesResponse(IRoutingSource routingSource,
			PropertiesAndCount properties) :
			base(Name, "application/json", routingSource.ReplyTo)
		{
			// Copying the request's CorrelationId and sending to its ReplyTo address lets the
			// requester match this reply to its request.
			CorrelationId = routingSource.CorrelationId;
			Properties = properties;
		}

		/// <summary>
		/// The error form sets only Error, so Properties stays unset in the body.
		/// </summary>
		public TDMReaderGetPropertiesResponse(IRoutingSource routingSource, Error error) :
			base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;
		}

		[JsonIgnore]
		public PropertiesAndCount Properties
		{
			get => MessageBody.Properties ;
			set => MessageBody.Properties = value;
		}

		[JsonIgnore]
		private TDMReaderGetPropertiesResponseBody MessageBody
		{
			get
			{
				if (_body == null)
				{
					var body = BodyString;
					_body = string.IsNullOrEmpty(body) ? new TDMReaderGetPropertiesResponseBody() : JsonConvert.DeserializeObject<TDMReaderGetPropertiesResponseBody>(body, DefaultConverters);
				}
				return _body;
			}
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, DefaultConverters));
		}

		public static void ToLv(GenericMessage generic)
		{
					var body = JsonConvert.DeserializeObject<TDMReaderGetPropertiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
					generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
					var body = JsonConvert.DeserializeObject<TDMReaderGetPropertiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
					generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
		}

		public string GetBodyLogString()
		{
			var str = string.Empty;
			// The result has the same "Name=value | " shape as the request's log string.
			str += string.Format(CultureInfo.InvariantCulture, "Properties={0} | ", Properties);
			return str;
		}
	}
}
