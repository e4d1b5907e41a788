using System;
using System.Runtime.InteropServices;
namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	///  Determines the algorithm that is to be used to calculate the threshold value(s).
	/// </summary>
	[Guid("2366162D-D7BE-4093-B224-A603EBFC6EA7")]
	public enum NIOCRThresholdModes
	{
		/// <summary>
		/// Ordinal values 0 to 3 are passed to native code.
		/// </summary>
		niocrFixedThresholdRange,
		niocrUniformThreshold,
		niocrLinearThreshold,
		niocrNonLinearThreshold
	}
}
