using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	///  An enumeration type which serves to describe the strategies that may be employed by the optical character recognition engine in reading.
	/// </summary>
	[Guid("75BE9616-2731-4039-9C25-DF529986A78D")]
	public enum NIOCRReadStrategies
	{
		/// <summary>
		/// Ordinal values 0 and 1 are passed to the engine.
		/// </summary>
		niocrAggressive,
		niocrConservative
	}
}
