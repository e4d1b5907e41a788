using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Describes the token ids of a language.
	/// </summary>
	public interface ITextCodeTokenIdProvider : INamedLanguageService
	{
		/// <summary> Gets the highest id.</summary>
		int MaxId { get; }

		/// <summary> Gets the lowest id.</summary>
		int MinId { get; }

		/// <summary> Returns whether the id exists.</summary>
		bool ContainsId(int id);

		/// <summary> Gets the description of the id.</summary>
		string GetDescription(int id);

		/// <summary> Gets the key of the id.</summary>
		string GetKey(int id);
	}
}
