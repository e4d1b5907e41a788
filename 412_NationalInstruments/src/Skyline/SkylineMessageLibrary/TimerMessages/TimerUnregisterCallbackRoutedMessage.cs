using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TimerMessages
{
	/// <summary>
	/// LabVIEW create typedef: TimerUnregisterCallback RoutedMessage body
	/// </summary>
	public class TimerUnregisterCallbackRoutedMessageBody
	{
		/// <summary>
		/// LabVIEW create class property: token
		/// </summary>
		[JsonProperty("token")]
		public string Token { get; set; }
	}

	/// <summary>
	/// Unregister a callback on the Skyline Timer.
	/// </summary>
	[Message(Name = Name)]
	public class TimerUnregisterCallbackRoutedMessage : RoutedMessage
	{
		/// <summary>
		/// The name of the message
		/// </summary>
		public const string Name = "TimerUnregisterCallbackRoutedMessage";
		/// <summary>
		/// The routing parameter matches the register message, so the unregister request goes to
		/// the same destination.
		/// </summary>
		private const string RoutingParam = "Timer";
		/// <summary>
		/// The default converters are shared by serialization and the LabVIEW conversions, so every
		/// path produces the same bus JSON.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;
		private TimerUnregisterCallbackRoutedMessageBody _body;

		/// <summary>
		/// Constructor from a <see cref="GenericMessage" />
		/// </summary>
		/// <param name="message">The message</param>
		public TimerUnregisterCallbackRoutedMessage(GenericMessage message) : base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="token">LabVIEW create class property: token</param>
		public TimerUnregisterCallbackRoutedMessage(string token) : base(Name, "application/json", RoutingParam)
		{
			// The token is the only body field; it names the callback to remove and should match
			// the one given at registration.
			Token = token;
		}

		#region Body Properties
		/// <summary>
		/// Get/Set <see cref="TimerUnregisterCallbackRoutedMessageBody.Token">LabVIEW create class property: token</see>
		/// </summary>
		[JsonIgnore]
		public string Token
		{
			get { return MessageBody.Token; }
			set { MessageBody.Token = value; }
		}
		#endregion
		#region Body Objects
		[JsonIgnore]
		private TimerUnregisterCallbackRoutedMessageBody MessageBody
		{
			get
			{
				// The body is parsed only on first access and then cached; later changes to Token
				// are what GetMessageBodyAsBytes writes out.
				if (_body == null)
				{
					var bodyString = BodyString;
					// An empty body string gives a body whose Token is null, instead of a parse
					// error.
					_body = string.IsNullOrEmpty(bodyString)
						? new TimerUnregisterCallbackRoutedMessageBody()
						: JsonConvert.DeserializeObject<TimerUnregisterCallbackRoutedMessageBody>(bodyString, _converters);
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
			// Parse as bus JSON, then rewrite the bytes in LabVIEW format; the message is changed
			// in place.
			var bodyObj = JsonConvert.DeserializeObject<TimerUnregisterCallbackRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Convert the message from labview format in place
		/// </summary>
		/// <param name="generic">The message to convert</param>
		public static void FromLv(GenericMessage generic)
		{
			// Parse the LabVIEW-format JSON, then rewrite the bytes as bus JSON with the default
			// converters.
			var bodyObj = JsonConvert.DeserializeObject<TimerUnregisterCallbackRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, _converters));
		}

		/// <summary>
		/// Returns a string containing details about this message's body
		/// </summary>
		public string GetBodyLogString()
		{
			var result = string.Empty;
			result += string.Format(CultureInfo.InvariantCulture, "Token={0} | ", Token);
			return result;
		}
	}
}
