namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// What triggered a formatting operation.
	/// </summary>
	public enum FormatterTriggerType
	{
		/// <summary> The full document is formatted.</summary>
		FullDocument = 0,

		/// <summary> The selection is formatted.</summary>
		Selection = 1,

		/// <summary> A character was typed.</summary>
		CharacterTyped = 2,
	}
}
