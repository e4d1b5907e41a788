using NationalInstruments.Restricted.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
	/// <summary>
	/// Interface for accessing the TextCodeContent.
	/// </summary>
	internal interface ITextCodeContentDocumentProvider
	{
		/// <summary> Pass through to <see cref="TextCodeContentDocument"/>'s ReferencedFileLoaded</summary>
		bool ReferencedFileLoaded { get; }

		/// <summary>
		/// Gets the <see cref="TextCodeParseData"/>.
		/// </summary>
		TextCodeParseData ParseData { get; }

		/// <summary>
		/// Updates Parse data and performs error handling
		/// </summary>
		/// <param name="parseData"></param>
		void UpdateParseData(TextCodeParseData parseData);
		
		/// <summary>
		/// Guaranteed to return a non-null valid object for the time between 
		/// when the language service id discovered and that node is destroyed.
		/// </summary>
		TextCodeContentDocument TextCodeContentDocument { get; }
	}
}
