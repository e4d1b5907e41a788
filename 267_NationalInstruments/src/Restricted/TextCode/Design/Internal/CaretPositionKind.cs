namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
	/// <summary>
	/// Specifies which part of the caret position is meant.
	/// </summary>
	internal enum CaretPositionKind
	{
		/// <summary> The line of the caret.</summary>
		Line = 0,

		/// <summary> The column of the caret.</summary>
		Column = 1,
	}
}
