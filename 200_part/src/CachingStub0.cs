/*
 * Supplies a composition catalog with cached part data: assembly metadata, a fixed identifier, and
 * an index from type-name strings to static method addresses. It also has three Create methods
 * that do nothing but invoke the public delegate fields ExportDefinitionFactory,
 * ImportDefinitionFactory and PartDefinitionFactory. Those fields must be assigned before any
 * Create call, because invoking a null delegate throws NullReferenceException.
 * CreatePartDefinition and GetCatalogIndex both carry static method addresses as IntPtr values
 * rather than as delegates. CreatePartDefinition turns its pointers into delegates before handing
 * them on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

public static class  CachingStub0
   {
/// <summary>
/// Hook that builds an ExportDefinition from a part definition and a metadata dictionary.
/// CreateExportDefinition adds nothing around the call, so whatever this returns, null included, is
/// the result.
/// </summary>
public static Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
internal static ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, System.Collections.Generic.IDictionary<string, object>  metadata)
{
	  return ExportDefinitionFactory(partDefinition, metadata);
}
/// <summary>
/// Import counterpart of ExportDefinitionFactory, read the same way by CreateImportDefinition, and
/// it must likewise be assigned first.
/// </summary>
public static Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
internal static ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, System.Collections.Generic.IDictionary<string, object>  metadata)
{
	  return ImportDefinitionFactory(partDefinition, metadata);
}
/// <summary>
/// Receives the metadata and two optional callbacks that yield a part's imports and exports.
/// CreatePartDefinition passes null for any callback whose pointer is zero, so an implementation
/// must accept null in either position.
/// </summary>
public static Func<System.Collections.Generic.IDictionary<string, object>, Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
/// <summary>
/// Each non-zero pointer must be the address of a static method that takes a
/// ComposablePartDefinition and returns the matching sequence, because the cast to a function
/// pointer is unchecked. Example: importsFactory = IntPtr.Zero with a valid exportsFactory gives
/// PartDefinitionFactory a null imports callback and an exports callback that calls the method at
/// exportsFactory.
/// </summary>
internal static unsafe ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object>  metadata, System.IntPtr importsFactory, System.IntPtr exportsFactory)
{
	  // The pointers are captured here, not called. Each wrapper calls its target anew every time
	  // it is invoked, passing along the part it receives.
	  return PartDefinitionFactory(metadata, (importsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsFactory)(part)) : null, (exportsFactory != IntPtr.Zero) ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsFactory)(part)) : null);
}
/// <summary>
/// Builds a new two-level dictionary on each call. The outer one, built by c, holds an "Assembly"
/// entry and a catalog-type entry. The inner one, built by d, holds three values: a path string, a
/// long and a full-name string.
/// </summary>
public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata() {
	// All values are literals in this code, not read from the running assembly. The catalog type
	// is stored as a Type object rather than as a name.
	return StandardDictionaryGeneratorStub.c("Assembly",StandardDictionaryGeneratorStub.d("Location",@"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-zh-CN\win32U\allproc\mscs-14.0\release\NationalInstruments.PackageManagement.DLL","TimeStamp",636754272458521617L,"FullName",@"NationalInstruments.PackageManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"),"System.ComponentModel.Composition.Caching.CatalogType",typeof(CachedAssemblyCatalog)
	);
}
/// <summary>
/// Builds a fresh map on each call from a type-name string to one or more function pointers. The
/// keys are plain strings, so no type has to be loaded to build or search the map.
/// </summary>
public static unsafe System.Collections.Generic.IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex() {
	// Dictionary.Add throws ArgumentException on a repeated key, so every key added below must
	// stay distinct or the whole call fails.
	var __reflectionTypeIndex = new Dictionary<string, IEnumerable<IntPtr>>();

	// Each value is an array of addresses of PartDefinitions0 members, cast to functions that take
	// nothing and return a ComposablePartDefinition. Here the addresses are only taken, never
	// called.
	__reflectionTypeIndex.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k});
	__reflectionTypeIndex.Add("NationalInstruments.Restricted.PackageManagement.IVelleviaCoreSessionInitializer", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l});
	__reflectionTypeIndex.Add("NationalInstruments.Restricted.PackageManagement.IPackageManagerCoreApiWrapper", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m});
	// Two keys can share an entry: this key and the one above hold the same single address, so a
	// lookup by either name reaches the same function.
	__reflectionTypeIndex.Add("NationalInstruments.Restricted.PackageManagement.PackageManagerCoreApiWrapper", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m});
	__reflectionTypeIndex.Add("NationalInstruments.Restricted.PackageManagement.VelleviaPackageCache", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.IPackageManagerUserInterface", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o});
	__reflectionTypeIndex.Add("NationalInstruments.Restricted.PackageManagement.RestartComputerHandler", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p});
	__reflectionTypeIndex.Add("NationalInstruments.Restricted.PackageManagement.IStoreApiConfiguration", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q});
	// A key can carry several addresses. This one lists seven, and callers see them in array
	// order.
	__reflectionTypeIndex.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.v, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ad, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ae, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ag, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ak});
	__reflectionTypeIndex.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t});
	__reflectionTypeIndex.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.IPackageDeploymentOptionsFactory", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.PackageManagerWrapper", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.x});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.StoreApiWrapper", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.y});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.z});
	// An address can also recur under different keys. The second address here appears again as the
	// only entry of the next two keys.
	__reflectionTypeIndex.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aa, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ah, (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ai});
	__reflectionTypeIndex.Add("NationalInstruments.SourceModel.Envoys.IProjectInitialization", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ab});
	__reflectionTypeIndex.Add("NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac});
	__reflectionTypeIndex.Add("ExportDefinitionFactory", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.SourceModel.PackageDependencyDescriptorCatalog", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.af});
	__reflectionTypeIndex.Add("NationalInstruments.Shell.IPushCommandContent", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aj});
	__reflectionTypeIndex.Add("NationalInstruments.PackageManagement.Design.PackageDependenciesDocument", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.al});

	return __reflectionTypeIndex;
}
/// <summary>
/// Returns the same constant string on every call; no other member of this class reads it.
/// </summary>
public static System.String GetCatalogIdentifier()
{
	return "0";
}
}
