using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides everything required to create a new source model system.
	/// </summary>
	[StableApi]
	public interface ICurator
	{
		/// <summary>
		/// Gets the host.
		/// </summary>
		ICompositionHost Host { get; }

		/// <summary>
		/// Gets the kind for the kind name <typeparamref name="TKind"/>.
		/// </summary>
		/// <typeparam name="TKind">Type of Kind.</typeparam>
		/// <returns>KindInfo object corresponding to <typeparamref name="TKind"/></returns>
		KindInfo GetKind<TKind>() where TKind : Kind;

		/// <summary>
		/// Gets the catalog of content that is added to the model.
		/// </summary>
		ICatalog Catalog { get; }
	}
}
