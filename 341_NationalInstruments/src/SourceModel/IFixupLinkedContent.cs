namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Fixes up content that is linked to a counterpart.
	/// </summary>
	internal interface IFixupLinkedContent
	{
		/// <summary>
		/// Fixes up the linked content between the source and its counterpart.
		/// </summary>
		/// <param name="source">The source content.</param>
		/// <param name="counterpart">The counterpart content.</param>
		void FixupLinkedContent(SystemModelContent source, SystemModelContent counterpart);
	}
}
