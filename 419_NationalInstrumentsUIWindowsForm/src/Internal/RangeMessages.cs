/*
 * Composite format message; {0} takes the name of the empty value.
 */
namespace NationalInstruments.UI.WindowsForms.Internal
{
	internal class RangeMessages
	{
		internal const string RangeEmptyFormat = "{0} must not be Range.Empty.";
	}
}
