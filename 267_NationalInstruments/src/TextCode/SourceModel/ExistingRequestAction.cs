namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Specifies what happens to an already existing parse request.
	/// </summary>
	public enum ExistingRequestAction
	{
		/// <summary> The existing request is flushed.</summary>
		Flush = 0,

		/// <summary> The existing request is cancelled.</summary>
		Cancel = 1,
	}
}
