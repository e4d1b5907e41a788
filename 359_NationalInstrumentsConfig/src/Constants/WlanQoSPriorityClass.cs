/*
 * Wireless QoS priority classes as single-bit flags that can be combined; no member has the value
 * zero.
 */
using System;

namespace NationalInstruments.Config.Constants
{
	[Flags]
	public enum WlanQoSPriorityClass : uint
	{
		Disabled			= 0x01,
		LowBackground		= 0x02,
		NormalBestEffort	= 0x04,
		HighVideo			= 0x08,
		CriticalVoice		= 0x10,
	}
}
