/*
 * Defines two internal axis kinds; XAxis, being zero, is the enum's default value.
 */
using NationalInstruments;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal enum AxisTypes
	{
		XAxis,
		YAxis
	}
}
