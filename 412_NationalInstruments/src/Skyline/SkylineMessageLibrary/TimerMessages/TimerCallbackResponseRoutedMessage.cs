using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TimerMessages
{
	/// <summary>
	/// LabVIEW create typedef: TimerCallbackResponse RoutedMessage body
	/// </summary>
	public class TimerCallbackResponseRoutedMessageBody
	{
		/// <summary>
		/// LabVIEW create class property: token
		/// </summary>
		[JsonProperty("token")]
		public string Token { get; set; }
	}

	/// <summary>
	/// Notification of a callback registered on the Skyline Timer, identified by its token.
	/// </summary>
	[Message(Name = Name)]
	public class TimerCallbackResponseRoutedMessage : RoutedMessage
	{
		/// <summary>
		/// The name of the message
		/// </summary>
		public const string Name = "TimerCallbackResponseRoutedMessage";
		/// <summary>
		/// The routing parameter is the same as for the other timer messages.
		/// </summary>
		private const string RoutingParam = "Timer";
		/// <summary>
		/// Converter set shared by the cached body and both LabVIEW conversions, which keeps bus
		/// JSON the same on every path.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;
		private TimerCallbackResponseRoutedMessageBody _body;

		/// <summary>
		/// Constructor from a <see cref="GenericMessage" />
		/// </summary>
		/// <param name="message">The message</param>
		public TimerCallbackResponseRoutedMessage(GenericMessage message) : base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="token">LabVIEW create class property: token</param>
		public TimerCallbackResponseRoutedMessage(string token) : base(Name, "application/json", RoutingParam)
		{
			// The token lets the receiver tell which registered callback fired.
			Token = token;
		}

		#region Body Properties
		/// <summary>
		/// Get/Set <see cref="TimerCallbackResponseRoutedMessageBody.Token">LabVIEW create class property: token</see>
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
		private TimerCallbackResponseRoutedMessageBody MessageBody
		{
			get
			{
				// The body is parsed once from BodyString, then cached, so property edits show up
				// when the message is serialized.
				if (_body == null)
				{
					var bodyString = BodyString;
					// An empty body gives a null Token rather than failing to parse.
					_body = string.IsNullOrEmpty(bodyString)
						? new TimerCallbackResponseRoutedMessageBody()
						: JsonConvert.DeserializeObject<TimerCallbackResponseRoutedMessageBody>(bodyString, _converters);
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
			// Converts bus JSON into the LabVIEW format and replaces BodyBytes in place.
			var bodyObj = JsonConvert.DeserializeObject<TimerCallbackResponseRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Convert the message from labview format in place
		/// </summary>
		/// <param name="generic">The message to convert</param>
		public static void FromLv(GenericMessage generic)
		{
			// Converts LabVIEW-format JSON back into bus JSON and replaces BodyBytes in place.
			var bodyObj = JsonConvert.DeserializeObject<TimerCallbackResponseRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
