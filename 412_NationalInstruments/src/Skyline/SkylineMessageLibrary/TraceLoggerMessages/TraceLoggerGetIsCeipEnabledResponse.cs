using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages
{
	/// <summary>
	/// LabVIEW create class property: Is CEIP enabled
	/// </summary>
	[Message(Name = Name)]
	public class TraceLoggerGetIsCeipEnabledResponse : ResponseMessage
	{
		/// <summary>
		/// The name of the message
		/// </summary>
		public const string Name = "TraceLoggerGetIsCeipEnabledResponse";
		/// <summary>
		/// The same converter set is used for the body cache, GetMessageBodyAsBytes and both
		/// LabVIEW conversions, so bus JSON stays the same whichever path built it.
		/// </summary>
		private static readonly JsonConverter[] _converters = DefaultConverters;
		private TraceLoggerGetIsCeipEnabledResponseBody _body;

		/// <summary>
		/// Constructor from a <see cref="GenericMessage" />
		/// </summary>
		/// <param name="message">The message</param>
		public TraceLoggerGetIsCeipEnabledResponse(GenericMessage message) : base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="routingSource">The routing source</param>
		/// <param name="enabled">LabVIEW create class property: Is CEIP enabled</param>
		public TraceLoggerGetIsCeipEnabledResponse(IRoutingSource routingSource, bool enabled) : base(Name, "application/json", routingSource.ReplyTo)
		{
			// The correlation id is copied from the request so the sender can match this reply to
			// what it asked.
			CorrelationId = routingSource.CorrelationId;
			Enabled = enabled;
		}

		/// <summary>
		/// Error constructor
		/// </summary>
		/// <param name="routingSource">The routing source</param>
		/// <param name="error">The error</param>
		public TraceLoggerGetIsCeipEnabledResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
		{
			// The error reply carries the request's correlation id too, so a failure reaches the
			// same waiting caller as a success.
			CorrelationId = routingSource.CorrelationId;
			Error = error;
		}

		#region Body Properties
		/// <summary>
		/// Get/Set <see cref="TraceLoggerGetIsCeipEnabledResponseBody.Enabled" />
		/// </summary>
		[JsonIgnore]
		public bool Enabled
		{
			get { return MessageBody.Enabled; }
			set { MessageBody.Enabled = value; }
		}

		#endregion
		#region Body Objects
		[JsonIgnore]
		private TraceLoggerGetIsCeipEnabledResponseBody MessageBody
		{
			get
			{
				// The body is parsed only once; later reads and writes go through the cached
				// object, and GetMessageBodyAsBytes serializes that object.
				if (_body == null)
				{
					var bodyString = BodyString;
					// An empty or missing body gives a fresh body whose Enabled is false, rather
					// than failing to parse.
					_body = string.IsNullOrEmpty(bodyString)
						? new TraceLoggerGetIsCeipEnabledResponseBody()
						: JsonConvert.DeserializeObject<TraceLoggerGetIsCeipEnabledResponseBody>(bodyString, _converters);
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
			// Bytes are read as bus JSON with the default converters and rewritten with the
			// LabVIEW converter; FromLv runs the same steps in reverse.
			var bodyObj = JsonConvert.DeserializeObject<TraceLoggerGetIsCeipEnabledResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, LabviewJsonConverter.Instance));
		}

		/// <summary>
		/// Convert the message from labview format in place
		/// </summary>
		/// <param name="generic">The message to convert</param>
		public static void FromLv(GenericMessage generic)
		{
			var bodyObj = JsonConvert.DeserializeObject<TraceLoggerGetIsCeipEnabledResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
			generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bodyObj, _converters));
		}

		/// <summary>
		/// Returns a string containing details about this message's body
		/// </summary>
		public string GetBodyLogString()
		{
			var result = string.Empty;
			// Invariant culture keeps the log text the same on every machine locale.
			result += string.Format(CultureInfo.InvariantCulture, "Enabled={0} | ", Enabled);
			return result;
		}

	}
}
