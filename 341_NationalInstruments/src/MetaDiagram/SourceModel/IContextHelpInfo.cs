namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Retrieves context help keywords for a particular catalog item or instance.
	/// </summary>
	/// <remarks>
	/// The <see cref="ContextHelpId"/> should be registered with the AF contextHelpPopup
	/// provider that is specified by <see cref="ContextHelpDomain"/>.
	/// </remarks>
	public interface IContextHelpInfo
	{
		/// <summary>
		/// The context help domain associated with the current instance or catalog item.
		/// </summary>
		string ContextHelpDomain { get; }

		/// <summary>
		/// The context help Id associated with the current instance or catalog item.
		/// </summary>
		string ContextHelpId { get; }

		/// <summary>
		/// The context help moc associated with the current instance or catalog item.
		/// </summary>
		string ContextHelpMoc { get; }

		/// <summary>
		/// The context help differentiator associated with the current instance or catalog item.
		/// </summary>
		string ContextHelpDifferentiator { get; }
	}
}
