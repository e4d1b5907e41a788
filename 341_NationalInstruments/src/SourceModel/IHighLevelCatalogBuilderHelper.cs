namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A high-level helper built on top of a <see cref="ICatalogBuilderHelper"/>.
	/// </summary>
	public interface IHighLevelCatalogBuilderHelper
	{
		/// <summary>
		/// Gets the underlying catalog builder helper.
		/// </summary>
		ICatalogBuilderHelper Helper { get; }
	}
}
