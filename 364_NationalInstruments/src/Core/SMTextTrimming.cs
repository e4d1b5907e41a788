namespace NationalInstruments.Core
{
	/// <summary>
	/// Specifies how text is trimmed when it overflows.
	/// </summary>
	[StableApi]
	public enum SMTextTrimming
	{
		/// <summary>
		/// Text is not trimmed.
		/// </summary>
		None = 0,

		/// <summary>
		/// Text is trimmed at a character boundary.
		/// </summary>
		CharacterEllipsis = 1,

		/// <summary>
		/// Text is trimmed at a word boundary.
		/// </summary>
		WordEllipsis = 2,

		/// <summary>
		/// Text is trimmed as a path.
		/// </summary>
		PathEllipsis = 3,

		/// <summary>
		/// Text is trimmed in the center.
		/// </summary>
		CenterEllipsis = 4,

		/// <summary>
		/// Text is trimmed in the center of an identifier.
		/// </summary>
		CenterIdentifierEllipsis = 5,

		/// <summary>
		/// Leading identifiers are hidden, then text is trimmed in the center.
		/// </summary>
		HideBeginningIdentifiersThenCenterCharacterEllipsis = 6,
	}
}
