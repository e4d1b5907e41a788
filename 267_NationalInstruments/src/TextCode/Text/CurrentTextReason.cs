namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// The reason why the current text is highlighted.
	/// </summary>
	public enum CurrentTextReason
	{
		/// <summary> The text is a variable name.</summary>
		VariableName = 0,

		/// <summary> The text was found semantically.</summary>
		Semantic = 1,

		/// <summary> The text was found textually.</summary>
		Textual = 2,
	}
}
