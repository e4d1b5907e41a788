using NationalInstruments.Shell;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	///  Determines a  document highlight text range
	/// </summary>
	public interface IHighlightTextRangeDeterminer
	{
		/// <summary>
		/// Gets the range to highlight for the given find options.
		/// </summary>
		/// <param name="options">The find options.</param>
		/// <returns>The range to highlight.</returns>
		DocumentRange GetHighlightTextRangeFromFindOptions(FindViewModelOptions options);

		/// <summary>
		/// Gets the range to highlight described by the given JSON string.
		/// </summary>
		/// <param name="subpartId">The JSON string describing the range.</param>
		/// <returns>The range to highlight.</returns>
		DocumentRange GetHighlightTextRangeFromJsonString(string subpartId);
	}
}
