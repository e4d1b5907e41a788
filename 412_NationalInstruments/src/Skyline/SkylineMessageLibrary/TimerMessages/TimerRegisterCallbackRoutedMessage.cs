using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TimerMessages
{
	/// <summary>
	/// LabVIEW create typedef: TimerRegisterCallback RoutedMessage body
	/// </summary>
	public class TimerRegisterCallbackRoutedMessageBody
	{
		/// <summary>
		/// LabVIEW create class property: callback type
		/// </summary>
		[JsonProperty("callbackType")]
		public TimerCallbackType CallbackType { get; set; }

		/// <summary>
		/// LabVIEW create class property: elapsed time
		/// </summary>
		[JsonProperty("elapsedMinutes")]
		public double ElapsedMinutes { get; set; }

		/// <summary>
		/// LabVIEW create class property: token
		/// </summary>
		[JsonProperty("token")]
		public string Token { get; set; }

		/// <summary>
		/// LabVIEW create class property: reply to origin
		/// </summary>
		[JsonProperty("replyToOrigin")]
		public bool ReplyToOrigin { get; set; }
	}

	/// <summary>
	/// Register a callback on the Skyline Timer, and optionally also provide the address to notify with a TimerCallbackResponse RoutedMessage
	/// </summary>
	[Message(Name = Name)]
	public class TimerRegisterCallbackRoutedMessage : RoutedMessage
	{
		/// <summary>
		/// The name of the message
		/// </summary>
		public const string Name = "TimerRegisterCallbackRoutedMessage";
		/// <summary>
		/// Register, unregister and callback messages all use the routing parameter "Timer", so
		/// they all route to the same place.
		/// </summary>
		private const string RoutingParam = "Timer";
		/// <summary>
		/// The default converters serve both the cached body and the LabVIEW round trip; changing
		/// them changes the wire format of every path.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;
		private TimerRegisterCallbackRoutedMessageBody _body;

		/// <summary>
		/// Constructor from a <see cref="GenericMessage" />
		/// </summary>
		/// <param name="message">The message</param>
		public TimerRegisterCallbackRoutedMessage(GenericMessage message) : base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="callbackType">LabVIEW create class property: callback type</param>
		/// <param name="elapsedMinutes">LabVIEW create class property: elapsed time</param>
		/// <param name="token">LabVIEW create class property: token</param>
		/// <param name="replyToOrigin">LabVIEW create class property: reply to origin</param>
		public TimerRegisterCallbackRoutedMessage(TimerCallbackType callbackType, double elapsedMinutes, string token, bool replyToOrigin) : base(Name, "application/json", RoutingParam)
		{
			// Each property setter writes through MessageBody, so the first assignment makes an
			// empty body that later assignments fill in.
			CallbackType = callbackType;
			ElapsedMinutes = elapsedMinutes;
			Token = token;
			// When ReplyToOrigin is false, the message gives no address to notify with a
			// TimerCallbackResponse RoutedMessage.
			ReplyToOrigin = replyToOrigin;
		}

		#region Body Properties
		/// <summary>
		/// Get/Set <see cref="TimerRegisterCallbackRoutedMessageBody.CallbackType">LabVIEW create class property: callback type</see>
		/// </summary>
		[JsonIgnore]
		public TimerCallbackType CallbackType
		{
			get { return MessageBody.CallbackType; }
			set { MessageBody.CallbackType = value; }
		}

		/// <summary>
		/// Get/Set <see cref="TimerRegisterCallbackRoutedMessageBody.ElapsedMinutes">LabVIEW create class property: elapsed time</see>
		/// </summary>
		[JsonIgnore]
		public double ElapsedMinutes
		{
			get { return MessageBody.ElapsedMinutes; }
			set { MessageBody.ElapsedMinutes = value; }
		}

		/// <summary>
		/// Get/Set <see cref="TimerRegisterCallbackRoutedMessageBody.Token">LabVIEW create class property: token</see>
		/// </summary>
		[JsonIgnore]
		public string Token
		{
			get { return MessageBody.Token; }
			set { MessageBody.Token = value; }
		}

		/// <summary>
		/// Get/Set <see cref="TimerRegisterCallbackRoutedMessageBody.ReplyToOrigin">LabVIEW create class property: reply to origin</see>
		/// </summary>
		[JsonIgnore]
		public bool ReplyToOrigin
		{
			get { return MessageBody.ReplyToOrigin; }
			set { MessageBody.ReplyToOrigin = value; }
		}
		#endregion
		#region Body Objects
		[JsonIgnore]
		private TimerRegisterCallbackRoutedMessageBody MessageBody
		{
			get
			{
				// The body is parsed lazily from BodyString the first time it is read, then
				// cached; after that, edits to the properties are what gets sent.
				if (_body == null)
				{
					var bodyString = BodyString;
					// An empty body string gives default values: the default callback type, zero
					// minutes, a null token and false.
					_body = string.IsNullOrEmpty(bodyString)
						? new TimerRegisterCallbackRoutedMessageBody()
						: JsonConvert.DeserializeObject<TimerRegisterCallbackRoutedMessageBody>(bodyString, _converters);
				}
				return _body;
			}
		}

		#endregion

		/// <inheritdoc />
		protected override byte[] GetMessageBodyAsBytes()
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
		}

		/// <summary>
		/// Convert the message to labview format in place.
		/// </summary>
		/// <param name="generic">The message to convert</param>
		public static void ToLv(GenericMessage generic)
		{
			// The whole body goes through a typed object, so JSON fields not declared on the body
			// class are dropped during conversion.
			var bodyObj = JsonConvert.DeserializeObject<TimerRegisterCallbackRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Convert the message from labview format in place
		/// </summary>
		/// <param name="generic">The message to convert</param>
		public static void FromLv(GenericMessage generic)
		{
			// The reverse of ToLv: parse with the LabVIEW converter, then write bus JSON with the
			// default converters.
			var bodyObj = JsonConvert.DeserializeObject<TimerRegisterCallbackRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, _converters));
		}

		/// <summary>
		/// Returns a string containing details about this message's body
		/// </summary>
		public string GetBodyLogString()
		{
			var result = string.Empty;
			// Invariant culture keeps the number format fixed, so ElapsedMinutes 2.5 always logs
			// as "ElapsedMinutes=2.5 | " and never with a comma.
			result += string.Concat(string.Format(CultureInfo.InvariantCulture, "CallbackType={0} | ", CallbackType),
			string.Format(CultureInfo.InvariantCulture, "ElapsedMinutes={0} | ", ElapsedMinutes),
			string.Format(CultureInfo.InvariantCulture, "Token={0} | ", Token),
			string.Format(CultureInfo.InvariantCulture, "ReplyToOrigin={0} | ", ReplyToOrigin));
			return result;
		}
	}
}
