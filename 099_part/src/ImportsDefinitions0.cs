/// <summary>
/// Supplies fixed MEF import definitions for composable parts. Each method takes a
/// ComposablePartDefinition and passes it, with a list of alternating key and value arguments, to
/// CachingStub0.CreateImportDefinition. It returns the results in a new array, one element per
/// import. The keys name the contract and the required type identity. Some imports also set
/// cardinality, creation policy, required metadata or member kind, and every import carries
/// accessor data. The methods share no state and need no call order, and every call builds a new
/// array.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns one import for a filter contract that accepts zero or more exports, each of which
	/// must carry two metadata keys. The key names and the type names line up by position, so the
	/// first key pairs with the first "string" and the second with the second. Unlike the other
	/// methods, ks passes its two accessor values as a plain int array.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ks(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return 
			new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
			{
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.g("ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter", "RequiredTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter", "RequiredMetadataKeys", new string[]
				{
					"SupportedProxyTypeName",
					"UniqueIdentifier"
				}, "RequiredMetadataTypes", new string[]
				{
					"string",
					"string"
				}, "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[]
				{
					100664520,
					100664521
				}))
			};
	}
	/// <summary>
	/// Returns one import of the composition host contract with nested accessor data: entries keyed
	/// "0" and "1", each pairing a metadata token with the location, time stamp and full name of
	/// the assembly that holds it. Both entries point into the same assembly and differ only in
	/// their token, which is one higher for "1" (100665942 then 100665943).
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> kt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return 
			new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
			{
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100665942, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PanelCommon.dll", "TimeStamp", 636725551918001120L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100665943, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PanelCommon.dll", "TimeStamp", 636725551918001120L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
			};
	}
	/// <summary>
	/// Returns one import of the composition host contract tagged with MemberTypes.Field. Unlike
	/// kt, it passes a single int as its accessor instead of nested entries.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ku(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return 
			new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
			{
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "MembertType", global::System.Reflection.MemberTypes.Field, "Accessors", 67109687))
			};
	}
	/// <summary>
	/// Builds the same shape of import as ku, for the same contract and member kind. The only
	/// difference is the accessor value passed.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> kv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return 
			new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
			{
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "MembertType", global::System.Reflection.MemberTypes.Field, "Accessors", 67109717))
			};
	}
	/// <summary>
	/// Follows the same nested accessor layout as kt, with entries "0" and "1" holding consecutive
	/// tokens, but both entries refer to a different assembly from kt's.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> kw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return 
			new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
			{
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100682653, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636725551492060750L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100682654, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636725551492060750L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
			};
	}
	/// <summary>
	/// Returns two imports, one per grouped-control contract, and both use the same settings: any
	/// number of matching exports may satisfy them, and those exports must have shared creation.
	/// Their accessor tokens run on from one import to the next, 100665711 and 100665712 for the
	/// first and 100665713 and 100665714 for the second, all in the same assembly.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> kx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The array keeps the order in which the two definitions are written, so callers
		// enumerating the result see the first contract before the second.
		return 
			new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
			{
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.f("ContractName", "NationalInstruments.SourceModel.IGroupedControl", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IGroupedControl", "RequiredCreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared, "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100665711, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PanelCommon.dll", "TimeStamp", 636725551918001120L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100665712, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PanelCommon.dll", "TimeStamp", 636725551918001120L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.f("ContractName", "NationalInstruments.SourceModel.IHasGroupedControls", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IHasGroupedControls", "RequiredCreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared, "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100665713, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PanelCommon.dll", "TimeStamp", 636725551918001120L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100665714, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PanelCommon.dll", "TimeStamp", 636725551918001120L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
			};
	}
}
