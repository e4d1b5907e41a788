using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Specifies the accessibility of a catalog item.
	/// </summary>
	[StableApi]
	public enum CatalogAccessModifier
	{
		/// <summary>
		/// The catalog item is published.
		/// </summary>
		Published = 0,

		/// <summary>
		/// The catalog item is not published.
		/// </summary>
		Unpublished = 1,

		/// <summary>
		/// The catalog item is restricted.
		/// </summary>
		Restricted = 2
	}
}
