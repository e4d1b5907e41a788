namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Interface for resolving content references whose targets are in the freestanding source model.
	/// </summary>
	internal interface IContentReferenceResolver
	{
		/// <summary>
		/// Resolves the <see cref="Content"/> object for this <see cref="IContentReferenceResolver"/> from a freestanding <see cref="IElementServices"/> instance.
		/// </summary>
		/// <param name="services">The freestanding element services.</param>
		/// <returns>The resolved model content.</returns>
		Content Resolve(IElementServices services = null);
	}
}
