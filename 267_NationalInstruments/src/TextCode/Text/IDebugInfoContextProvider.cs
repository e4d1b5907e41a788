using NationalInstruments.TextCode.Editor.Text.CodeAssist;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides debug information for a location in the document.
	/// </summary>
	public interface IDebugInfoContextProvider
	{
		/// <summary>
		/// Gets the debug information at the requested offset.
		/// </summary>
		DebugInfoContext GetDebugInfoContext(TextCodeDebugger debugger, int requestedOffset, DocumentRange selectedRange, ITextCodeTokenReader reader);
	}
}
