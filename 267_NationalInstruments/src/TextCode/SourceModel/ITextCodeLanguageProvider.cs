namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Models a <see cref="ITextCodeElement"/> object that can have language services attached to it.
	/// </summary>
	public interface ITextCodeLanguageProvider : ITextCodeElement
	{
		/// <summary>
		/// Gets the TextCode language provider's language identifier.
		/// </summary>
		string LanguageIdentifier { get; }

		/// <summary> Name of language.</summary>
		string LanguageName { get; }

		/// <summary>
		/// Gets the services via the language provider.
		/// </summary>
		ILanguageServiceProvider LanguageServiceProvider { get; }

		/// <summary>
		/// Gets a TextCode language service provider whose services are scoped to the language provider.
		/// </summary>
		TextCodeLanguage TextCodeLanguage { get; }
	}
}
