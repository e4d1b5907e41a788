using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Describes methods used by the parser and TextBuffer to determine if a parse should be delayed.
	/// </summary>
	public interface IDelayedParseRequestConfiguration : INamedLanguageService
	{
		/// <summary>
		/// The time over which to delay a parse request.
		/// </summary>
		int ParseDelayTime { get; }

		/// <summary>
		/// With the given parameters, a parse request scheduled for a given element should be delayed.
		/// </summary>
		/// <param name="forWho">The TextCode language element that initiated the request.</param>
		/// <param name="delayIsDesiredByFramework">
		/// This boolean is true by default. Custom language providers can ignore this value.
		/// </param>
		/// <returns>Ture if parsing this element should be delayed. False otherwise.</returns>
		bool ShouldDelayParseForElement(ITextCodeLanguageProvider forWho, bool delayIsDesiredByFramework);
	}
}
