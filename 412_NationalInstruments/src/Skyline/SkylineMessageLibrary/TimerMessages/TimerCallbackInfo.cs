using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.TimerMessages
{
	/// <summary>
	/// Component TimerCallbackInfo
	/// </summary>
	public class TimerCallbackInfo
	{
		/// <summary>
		/// Constructor
		/// </summary>
		[JsonConstructor]
		public TimerCallbackInfo()
		{
		}

		/// <summary>
		/// LabVIEW Create Class Property: reply to
		/// </summary>
		[JsonProperty("replyTo")]
		public string ReplyTo { get; set; }

		/// <summary>
		/// LabVIEW Create Class Property: token
		/// </summary>
		[JsonProperty("token")]
		public string Token { get; set; }

		/// <summary>
		/// LabVIEW Create Class Property: callback type
		/// </summary>
		[JsonProperty("callbackType")]
		public TimerCallbackType CallbackType { get; set; }

		/// <summary>
		/// LabVIEW Create Class Property: elapsed minutes
		/// </summary>
		[JsonProperty("elapsedMinutes")]
		public double ElapsedMinutes { get; set; }
	}
}
