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
		Restricted = 2,

		/// <summary>
		/// The catalog item is public.
		/// </summary>
		Public,

		/// <summary>
		/// The catalog item is private.
		/// </summary>
		Private,

		/// <summary>
		/// The catalog item is visible to friends.
		/// </summary>
		Friend,

		/// <summary>
		/// The catalog item is internal.
		/// </summary>
		Internal
	}
}
