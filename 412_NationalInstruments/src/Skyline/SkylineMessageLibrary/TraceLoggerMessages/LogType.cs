using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages
{
	/// <summary>
	/// the different message log types
	/// </summary>
	public enum LogType
	{
		/// <summary>
		/// this is to log data in simple line based logs
		/// </summary>
		[EnumMember(Value = "LOG")]
		Log = 0,

		/// <summary>
		/// this is to log error data in simple line based logs
		/// </summary>
		[EnumMember(Value = "ERROR")]
		Error = 1,

		/// <summary>
		/// this is to log info data in simple line based logs
		/// </summary>
		[EnumMember(Value = "INFO")]
		Info = 2
	}
}
