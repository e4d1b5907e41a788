using System;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// LED States
	/// </summary>
	[Flags]
    public enum LedState : uint
    {
        /// <summary>
        /// LED is fully off
        /// </summary>
        Off = 0x00000000,

        /// <summary>
        /// LED is solid green
        /// </summary>
        SolidGreen = 0x00000001,

        /// <summary>
        /// LED is solid yellow
        /// </summary>
        SolidYellow = 0x00000002,

        /// <summary>
        /// LED is blinking green
        /// </summary>
        BlinkingGreen = 0x00000004,

        /// <summary>
        /// LED is blinking yellow
        /// </summary>
        BlinkingYellow = 0x00000008        
    }			
}
