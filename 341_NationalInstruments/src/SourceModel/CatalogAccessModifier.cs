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
		Internal,

		// Named by the DAQmx plug-in's catalog items (their catalog export's AccessModifier): plain values of their own.
		Abstract,
		Catalog,
		CatalogOnly,
		Default,
		Device,
		Embedded,
		ExternallyLicensable,
		FeatureToggle,
		Free,
		FriendInternal,
		Global,
		HardCodedPublic,
		Hidden,
		HideFromSystemSpecificationEditor,
		Local,
		NonConfigurable,
		None,
		Package,
		PlugIn,
		PlugInOnly,
		Portable,
		PrivateCatalog,
		ProductInternal,
		ProductSku,
		Protected,
		PublicByPath,
		PublicIVINames,
		PublicTemplate,
		ReadOnly,
		Shared,
		Standard,
		System,
		// Named by the small system-designer plug-ins' module catalog items (402, 403).
		SystemDesigner,
		VersionedDto,
		// Named by the DMM (293) and function generator (297) plug-ins' catalog items and the MATLAB node's export cache (014).
		BuiltIn,
		Library,
		Product,
		UserAddableItem,
		// Named by the PXI platform plug-in's chassis and controller items (406).
		Legacy,
		Advanced,
		NoCatalog,
		NoContexts,
		// Named by the shared-library and .NET interface catalog items (295).
		Ingress,
		// Named by the GPIB plug-in's catalog items (299).
		Unlisted,
		// Named by the DAQmx plug-in's X series USB item (368's GALTAVO635664MS_7563).
		Baseline,
		// Named by the multirate diagram's DSP catalog item (238; next free value, number not in the tree).
		SpecArchitecture
	}
}
