namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Registers callbacks and metadata with the catalog.
	/// </summary>
	public interface ICatalogBuilder
	{
		/// <summary>
		/// Registers the callbacks and metadata.
		/// </summary>
		/// <param name="helper">The helper.</param>
		void RegisterCallbacksAndMetadata(IRegisterCallbacksAndMetadataHelper helper);
	}
}
