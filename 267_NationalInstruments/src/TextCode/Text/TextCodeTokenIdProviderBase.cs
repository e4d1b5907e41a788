using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides base implementation for providing information about tokens.
	/// </summary>
	public abstract class TextCodeTokenIdProviderBase : ITextCodeTokenIdProvider, INamedLanguageService
	{
		/// <summary>
		/// Represents the id of the Document End Token.
		/// </summary>
		public const int DocumentEnd = -1;
		
		/// <summary>
		/// Represents the id of a token that is not valid for the provider.
		/// </summary>
		public const int Invalid = -2;

		/// <summary>
		/// See <see cref="ITextCodeTokenIdProvider"/>.
		/// </summary>
		public abstract int MaxId { get; }

		/// <summary>
		/// See <see cref="ITextCodeTokenIdProvider"/>.
		/// </summary>
		public abstract int MinId { get; }

		/// <summary>
		/// See <see cref="ITextCodeTokenIdProvider"/>.
		/// </summary>
		public abstract string LanguageIdentifier { get; }

		/// <summary>
		/// See <see cref="ITextCodeTokenIdProvider"/>.
		/// </summary>
		public abstract bool ContainsId(int id);

		/// <summary>
		/// See <see cref="ITextCodeTokenIdProvider"/>.
		/// </summary>
		public abstract string GetDescription(int id);

		/// <summary>
		/// See <see cref="ITextCodeTokenIdProvider"/>.
		/// </summary>
		public abstract string GetKey(int id);
	}
}
