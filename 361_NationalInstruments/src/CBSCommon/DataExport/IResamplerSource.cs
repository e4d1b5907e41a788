
/*
 * Reads a value series from a start time and step, one value at a time.
 */
namespace NationalInstruments.CBSCommon.DataExport
{
	internal interface IResamplerSource
	{
		PrecisionDateTime StartTime { get; }

		PrecisionTimeSpan Increment { get; }

		bool IsNext { get; }

		double GetNextValue();

		double GetCurrentValue();
	}
}
