namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// A lexical state.
	/// </summary>
	public interface ITextCodeLexicalState
	{
		/// <summary> Gets the state id.</summary>
		int LexicalStateId { get; }

		/// <summary> Gets the state name.</summary>
		string LexicalStateName { get; }
	}
}
