using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TimerMessages
{
	///<summary>Indicates if the timer callback is a one time or repeating callback</summary>
	public enum TimerCallbackType
	{
		///<summary>Timer Callback is one time only.  The timer callback will delete itself when the callback is invoked.</summary>
		[EnumMember(Value = "SINGLE")]
		Single = 0,

		///<summary>Timer Callback will repeat indefinitely.</summary>
		[EnumMember(Value = "REPEAT")]
		Repeat = 1

	}
}
