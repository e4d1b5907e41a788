using NationalInstruments.Core;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Common
{

	/// <summary>
	/// Converts between ButterworthFilterType and a string.
	/// </summary>
	[ExportTypeConverter(typeof(ButterworthFilterType), "ButterworthFilterType")]
	public class ButterworthFilterTypeConverter : EnumSerializer<ButterworthFilterType>
	{
	}
}
