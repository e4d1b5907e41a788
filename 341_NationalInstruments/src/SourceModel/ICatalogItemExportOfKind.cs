using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A catalog item export whose root is of the kind <typeparamref name="TKind"/>: the catalog reads the kind's
	/// name from the <see cref="ExportKindAttribute"/> on <typeparamref name="TKind"/>.
	/// </summary>
	/// <typeparam name="TKind">The kind of the catalog item's root.</typeparam>
	[StableApi]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface ICatalogItemExport<TKind> : ICatalogItemExport
	{
	}
}
