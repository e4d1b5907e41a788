using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Restricted.Pxi.Platform.Conversion;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.Pxi.Platform.Conversion
{
	/// <summary>
	/// Converts a .LLB file target into a PXI target in the System Definition file.
	/// </summary>
	[ExportProjectItemConverter("RT PXI Chassis")]
	public class PxiTargetConversion : ConvertToRealTimePxiTarget
	{
	}
}
