using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Creates data that describes a catalog item.
	/// </summary>
	/// <remarks>
	/// This export is discoverable and indicates that it provides the implementation for a catalog item.
	/// </remarks>
	[StableApi]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface ICatalogItemExport
	{
		/// <summary>
		/// Builds the model and catalog entries registered by this export.
		/// </summary>
		/// <param name="builder">The catalog item builder.</param>
		void Build(ICatalogItemBuilder builder);
	}
}
