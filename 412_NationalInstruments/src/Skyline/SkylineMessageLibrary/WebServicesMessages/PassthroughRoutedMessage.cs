using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
	#region WebSocketReceiveMessage

	/// <summary>
	/// Message denoting an incoming Web Socket message.
	/// </summary>
	[Message(Name = Name)]
	public class WebSocketReceiveMessageRoutedMessage : RoutedMessage
	{
		#region Constructors

		/// <summary>
		/// Constructor that uses a generic message.
		/// </summary>
		/// <param name="message">The generic message.</param>
		public WebSocketReceiveMessageRoutedMessage(GenericMessage message) : base(message) { }

		/// <summary>
		/// Constructor that populates the message from given data.
		/// </summary>
		/// <param name="routingSource">The routing source to attach as the reply to value.</param>
		/// <param name="connectionId">The web socket connection identifier this is for.</param>
		/// <param name="messageType">The type of message this is.</param>
		/// <param name="body">The byte array to include in the message body.</param>
		public WebSocketReceiveMessageRoutedMessage(IRoutingSource routingSource, string connectionId, MessageType messageType, byte[] body)
			: base(Name, "application/octet-stream", routingSource.ReplyTo)
		{
			ConnectionId = connectionId;
			MessageType = messageType;
			// A null body is stored as an empty array, so Body never returns null for messages
			// built here.
			Body = body ?? new byte[0];
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The body is raw bytes, so connection id and message type travel as message properties
		/// rather than inside a JSON body.
		/// </summary>
		[JsonIgnore]
		public byte[] Body
		{
			get => BodyBytes;
			set => BodyBytes = value;
		}

		[JsonIgnore]
		public string ConnectionId
		{
			get => GetStringProperty("ConnectionId");
			set => SetProperty("ConnectionId", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
		}

		[JsonIgnore]
		public MessageType MessageType
		{
			// Parsing ignores case and throws if the property is absent or names no MessageType
			// member.
			get => (MessageType) Enum.Parse(typeof(MessageType), GetStringProperty("MessageType"), true);
			set => SetProperty("MessageType", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
		}

		#endregion Properties

		#region Private Methods

		/// <see cref="Message.GetMessageBodyAsBytes"/>
		protected override byte[] GetMessageBodyAsBytes()
		{
			// Returns an empty array because the payload already sits in BodyBytes through the
			// Body setter and needs no serialization.
			return new byte[0];
		}

		#endregion Private Methods

		#region Constants

		public const string Name = "WebSocketReceiveMessageRoutedMessage";

		#endregion Constants
	}

	#endregion WebSocketReceiveMessage

	#region WebSocketSendMessage

	/// <summary>
	/// Not used by the send message below, which keeps its message type as a property and its
	/// payload as raw bytes.
	/// </summary>
	public class WebSocketSendMessageRoutedMessageBody
	{
		[JsonProperty("messageType")]
		public MessageType MessageType { get; set; }
	}

	/// <summary>
	/// Message denoting a Web Socket message to send.
	/// </summary>
	[Message(Name = Name)]
	public class WebSocketSendMessageRoutedMessage : RoutedMessage
	{
		#region Constructors

		/// <summary>
		/// Constructor that uses a generic message.
		/// </summary>
		/// <param name="message">The generic message.</param>
		public WebSocketSendMessageRoutedMessage(GenericMessage message) : base(message) { }

		/// <summary>
		/// Constructor that populates the message from given data.
		/// </summary>
		/// <param name="routingSource">The routing source to attach as the reply to value.</param>
		/// <param name="messageType">The type of message this is.</param>
		/// <param name="body">The byte array to include in the message body.</param>
		public WebSocketSendMessageRoutedMessage(IRoutingSource routingSource, MessageType messageType, byte[] body)
			: base(Name, "application/octet-stream", routingSource.ReplyTo)
		{
			MessageType = messageType;
			// A null body is stored as an empty array, so Body never returns null for messages
			// built here.
			Body = body ?? new byte[0];
		}

		#endregion Constructors

		#region Properties

		[JsonIgnore]
		public byte[] Body
		{
			get => BodyBytes;
			set => BodyBytes = value;
		}

		[JsonIgnore]
		public MessageType MessageType
		{
			// Parsing ignores case and throws if the property is absent or names no MessageType
			// member.
			get => (MessageType)Enum.Parse(typeof(MessageType), GetStringProperty("MessageType"), true);
			set => SetProperty("MessageType", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
		}

		#endregion Properties

		#region Private Methods

		/// <see cref="Message.GetMessageBodyAsBytes"/>
		protected override byte[] GetMessageBodyAsBytes()
		{
			return new byte[0];
		}

		#endregion Private Methods

		#region Constants

		public const string Name = "WebSocketSendMessageRoutedMessage";

		#endregion Constants
	}

	#endregion WebSocketSendMessage

	#region WebSocketSendClose

	public class WebSocketSendCloseRoutedMessageBody
	{
		[JsonProperty("code")]
		public int Code { get; set; }

		[JsonProperty("reason")]
		public string Reason { get; set; }
	}

	/// <summary>
	/// Message denoting a Web Socket closure request.
	/// </summary>
	[Message(Name = Name)]
	public class WebSocketSendCloseRoutedMessage : RoutedMessage
	{
		#region Constructors

		/// <summary>
		/// Constructor that uses a generic message.
		/// </summary>
		/// <param name="message">The generic message.</param>
		public WebSocketSendCloseRoutedMessage(GenericMessage message) : base(message) { }

		/// <summary>
		/// Constructor that populates the message from given data.
		/// </summary>
		/// <param name="routingSource">The routing source to attach as the reply to value.</param>
		/// <param name="code">The close code.</param>
		/// <param name="reason">The reason the Web Socket is closing.</param>
		public WebSocketSendCloseRoutedMessage(IRoutingSource routingSource, int code, string reason)
			: base(Name, "application/json", routingSource.ReplyTo)
		{
			Code = code;
			Reason = reason;
		}

		#endregion Constructors

		#region Properties

		[JsonIgnore]
		public int Code
		{
			get => MessageBody.Code;
			set => MessageBody.Code = value;
		}

		[JsonIgnore]
		public string Reason
		{
			get => MessageBody.Reason;
			set => MessageBody.Reason = value;
		}

		/// <summary>
		/// The body is parsed from BodyString on first access and cached; later changes to
		/// BodyString are not seen once _body is set.
		/// </summary>
		[JsonIgnore]
		private WebSocketSendCloseRoutedMessageBody MessageBody
		{
			get
			{
				if (this._body == null)
				{
					string body = this.BodyString;
					// An empty or missing body yields a fresh object with Code 0 and a null Reason
					// instead of a parse error.
					this._body = string.IsNullOrEmpty(body)
						? new WebSocketSendCloseRoutedMessageBody()
						: JsonConvert.DeserializeObject<WebSocketSendCloseRoutedMessageBody>(body, _converters);
				}

				return this._body;
			}
		}

		#endregion Properties

		/// <see cref="Message.GetMessageBodyAsBytes"/>
		protected override byte[] GetMessageBodyAsBytes() =>
			Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));

		#region Message conversions

		/// <summary>
		/// Rewrites the body in place from the default bus JSON to the LabVIEW JSON form; FromLv
		/// does the reverse, and both must use the same body type so no field is lost.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var messageBody = JsonConvert.DeserializeObject<WebSocketSendCloseRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
			var messageBody = JsonConvert.DeserializeObject<WebSocketSendCloseRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), MessageBus.JsonConverters.LabviewJsonConverter.Instance);

			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
		}

		#endregion Message conversions

		#region Log string

		/// <summary>
		/// Produces "Code=1000 | Reason=done | " for code 1000 and reason "done"; a null reason
		/// prints as empty.
		/// </summary>
		public string GetBodyLogString()
		{
			string bodyLogString = string.Empty;
			bodyLogString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Code={0} | ", Code);
			bodyLogString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Reason={0} | ", Reason);
			return bodyLogString;
		}
		#endregion Log string

		#region Constants

		public const string Name = "WebSocketSendCloseRoutedMessage";

		#endregion Constants
		/// <summary>
		/// Must be declared with the other static fields; MessageBody and the conversions all
		/// depend on it being set before first use.
		/// </summary>
		private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

		private WebSocketSendCloseRoutedMessageBody _body;
	}

	#endregion WebSocketSendClose

	#region WebSocketClosedRequest

	public class WebSocketClosedRequestBody
	{
		[JsonProperty("connectionId")]
		public string ConnectionId { get; set; }

		[JsonProperty("code")]
		public int Code { get; set; }

		[JsonProperty("reason")]
		public string Reason { get; set; }
	}

	/// <summary>
	/// Message denoting a Web Socket closure request.
	/// </summary>
	[Message(Name = Name)]
	public class WebSocketClosedRequest : RequestMessage
	{
		#region Constructors

		/// <summary>
		/// Constructor that uses a generic message.
		/// </summary>
		/// <param name="message">The generic message.</param>
		public WebSocketClosedRequest(GenericMessage message) : base(message) { }

		/// <summary>
		/// Constructor that populates the message from given data.
		/// </summary>
		/// <param name="routingSource">The routing source to attach as the reply to value.</param>
		/// <param name="connectionId">The web socket connection identifier this is for.</param>
		/// <param name="code">The close code given from the client.</param>
		/// <param name="reason">The reason the Web Socket is closing.</param>
		public WebSocketClosedRequest(IRoutingSource routingSource, string connectionId, int code, string reason)
			: base(Name, "application/json", routingSource.ReplyTo)
		{
			ConnectionId = connectionId;
			Code = code;
			Reason = reason;
		}

		#endregion Constructors

		#region Properties

		[JsonIgnore]
		public string ConnectionId
		{
			get => MessageBody.ConnectionId;
			set => MessageBody.ConnectionId = value;
		}

		[JsonIgnore]
		public int Code
		{
			get => MessageBody.Code;
			set => MessageBody.Code = value;
		}

		[JsonIgnore]
		public string Reason
		{
			get => MessageBody.Reason;
			set => MessageBody.Reason = value;
		}

		/// <summary>
		/// Same lazy cache as the close message: parsed once from BodyString, then all property
		/// setters write into the cached object.
		/// </summary>
		[JsonIgnore]
		private WebSocketClosedRequestBody MessageBody
		{
			get
			{
				if (this._body == null)
				{
					string body = this.BodyString;
					// An empty body gives null ConnectionId and Reason and Code 0.
					this._body = string.IsNullOrEmpty(body)
						? new WebSocketClosedRequestBody()
						: JsonConvert.DeserializeObject<WebSocketClosedRequestBody>(body, _converters);
				}

				return this._body;
			}
		}

		#endregion Properties

		/// <see cref="Message.GetMessageBodyAsBytes"/>
		protected override byte[] GetMessageBodyAsBytes() =>
			Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));

		#region Message conversions

		/// <summary>
		/// Body bytes are decoded as UTF-8 and re-encoded as UTF-8 after the converter swap.
		/// </summary>
		public static void ToLv(GenericMessage generic)
		{
			var messageBody = JsonConvert.DeserializeObject<WebSocketClosedRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, MessageBus.JsonConverters.LabviewJsonConverter.Instance));
		}

		public static void FromLv(GenericMessage generic)
		{
			var messageBody = JsonConvert.DeserializeObject<WebSocketClosedRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), MessageBus.JsonConverters.LabviewJsonConverter.Instance);

			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
		}

		#endregion Message conversions

		#region Log string

		public string GetBodyLogString()
		{
			string bodyLogString = string.Empty;
			bodyLogString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "ConnectionId={0} | ", ConnectionId);
			bodyLogString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Code={0} | ", Code);
			bodyLogString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Reason={0} | ", Reason);
			return bodyLogString;
		}
		#endregion Log string

		#region Constants

		public const string Name = "WebSocketClosedRequest";

		#endregion Constants
		private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

		private WebSocketClosedRequestBody _body;
	}

	#endregion WebSocketClosedRequest

	#region WebSocketClosedResponse

	/// <summary>
	/// Empty because the response carries only a correlation id and an optional error.
	/// </summary>
	public class WebSocketClosedResponseBody
	{
	}

	/// <summary>
	/// Message denoting a Web Socket closed other side.
	/// </summary>
	[Message(Name = Name)]
	public class WebSocketClosedResponse : ResponseMessage
	{
		#region Constructors

		/// <summary>
		/// Constructor that uses a generic message.
		/// </summary>
		/// <param name="message">The generic message.</param>
		public WebSocketClosedResponse(GenericMessage message) : base(message) { }

		/// <summary>
		/// Constructor that populates the message from given data.
		/// </summary>
		/// <param name="routingSource">The reply to value to route back to.</param>
		public WebSocketClosedResponse(IRoutingSource routingSource)
			: base(Name, "application/json", routingSource.ReplyTo)
		{
			// Copying the correlation id lets the requester match this response to its
			// WebSocketClosedRequest.
			CorrelationId = routingSource.CorrelationId;
		}

		/// <summary>
		/// Constructor that populates the message from given data.
		/// </summary>
		/// <param name="routingSource">The reply to value to route back to.</param>
		/// <param name="error">The error to encapsulate and route back to the client.</param>
		public WebSocketClosedResponse(IRoutingSource routingSource, Error error)
			: base(Name, "application/json", routingSource.ReplyTo)
		{
			CorrelationId = routingSource.CorrelationId;
			Error = error;
		}

		#endregion Constructors

		#region Constants

		public const string Name = "WebSocketClosedResponse";

		#endregion Constants
	}

	#endregion WebSocketClosedResponse
}
