namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Outcome of a find operation.
	/// </summary>
	internal enum SearchResult
	{
		/// <summary> No match was found.</summary>
		NoMatchFound = 0,

		/// <summary> The regular expression is invalid.</summary>
		InvalidRegex = 1,

		/// <summary> The search wrapped around.</summary>
		Wrapped = 2,

		/// <summary> A match was found.</summary>
		Success = 3,
	}
}
