/*
 * Describes a composition catalog entirely as data. GetCatalogIndex maps each contract name to a
 * pointer to a method that builds the part exporting it. Each part builder passes metadata and an
 * export-building callback to CachingStub0. The real ExportDefinition, ImportDefinition and
 * ComposablePartDefinition objects come from the factory delegates that a host stores on
 * CachingStub0, so those three fields must be assigned before any pointer from the index is
 * invoked. All metadata, nested levels included, is built with the fixed-size dictionary helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Builds metadata dictionaries with exactly N entries. The capacity is set to the entry count, so
/// a dictionary never grows. Because each method uses Add, a null name or a name repeated within
/// one call throws instead of overwriting.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    internal static Dictionary<string, object> CreateMetadata0()
    {
        return new Dictionary<string, object>(0);
    }

    /// <summary>
    /// With one pair, the result holds just that name and value. CreateMetadata1("PartType", n) is
    /// the form both part builders use.
    /// </summary>
    internal static Dictionary<string, object> CreateMetadata1(string name, object value)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(1);
        metadata.Add(name, value);
        return metadata;
    }

    /// <summary>
    /// CreateMetadata2 through CreateMetadata9 follow the same pattern. Pairs are added in argument
    /// order, and the order of the arguments matters only for which duplicate name throws first.
    /// </summary>
    internal static Dictionary<string, object> CreateMetadata2(string name1, object value1, string name2, object value2)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(2);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata3(string name1, object value1, string name2, object value2, string name3, object value3)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(3);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata4(string name1, object value1, string name2, object value2, string name3, object value3, string name4, object value4)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(4);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        metadata.Add(name4, value4);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata5(string name1, object value1, string name2, object value2, string name3, object value3, string name4, object value4, string name5, object value5)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(5);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        metadata.Add(name4, value4);
        metadata.Add(name5, value5);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata6(string name1, object value1, string name2, object value2, string name3, object value3, string name4, object value4, string name5, object value5, string name6, object value6)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(6);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        metadata.Add(name4, value4);
        metadata.Add(name5, value5);
        metadata.Add(name6, value6);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata7(string name1, object value1, string name2, object value2, string name3, object value3, string name4, object value4, string name5, object value5, string name6, object value6, string name7, object value7)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(7);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        metadata.Add(name4, value4);
        metadata.Add(name5, value5);
        metadata.Add(name6, value6);
        metadata.Add(name7, value7);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata8(string name1, object value1, string name2, object value2, string name3, object value3, string name4, object value4, string name5, object value5, string name6, object value6, string name7, object value7, string name8, object value8)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(8);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        metadata.Add(name4, value4);
        metadata.Add(name5, value5);
        metadata.Add(name6, value6);
        metadata.Add(name7, value7);
        metadata.Add(name8, value8);
        return metadata;
    }

    internal static Dictionary<string, object> CreateMetadata9(string name1, object value1, string name2, object value2, string name3, object value3, string name4, object value4, string name5, object value5, string name6, object value6, string name7, object value7, string name8, object value8, string name9, object value9)
    {
        Dictionary<string, object> metadata = new Dictionary<string, object>(9);
        metadata.Add(name1, value1);
        metadata.Add(name2, value2);
        metadata.Add(name3, value3);
        metadata.Add(name4, value4);
        metadata.Add(name5, value5);
        metadata.Add(name6, value6);
        metadata.Add(name7, value7);
        metadata.Add(name8, value8);
        metadata.Add(name9, value9);
        return metadata;
    }

    /// <summary>
    /// The class is abstract and every member used here is static, so this constructor runs only as
    /// part of a derived type.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
/// <summary>
/// Holds the host-supplied factories and exposes the catalog's metadata, contract index and
/// identifier.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Nothing here assigns these three fields. The Create methods below invoke them directly, so a
    /// call made while a field is still null throws NullReferenceException.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata) {return ExportDefinitionFactory(part, metadata);}
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata) {return ImportDefinitionFactory(part, metadata);}
    /// <summary>
    /// A zero pointer becomes a null callback. That is why both parts here, which pass IntPtr.Zero
    /// for imports, give the part factory no import callback. A nonzero pointer is cast back to a
    /// managed function pointer that takes the part, and is wrapped in a lambda, so the factory
    /// receives an ordinary Func.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr imports, IntPtr exports) {return PartDefinitionFactory(metadata, imports != IntPtr.Zero ? (ComposablePartDefinition t) => ((delegate* managed<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)imports)(t) : null, exports != IntPtr.Zero ? (ComposablePartDefinition t) => ((delegate* managed<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exports)(t) : null);}

    /// <summary>
    /// The top level has two entries. "Assembly" is a nested three-entry dictionary with the
    /// assembly's location, a long timestamp and its full name. The catalog-type key maps to the
    /// CachedAssemblyCatalog type object.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.CreateMetadata2("Assembly", StandardDictionaryGeneratorStub.CreateMetadata3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.VersionManagement.Comparison.MrdCompare.DLL", "TimeStamp", 636883046787208902L, "FullName", "NationalInstruments.VersionManagement.Comparison.MrdCompare, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }

    /// <summary>
    /// Each value is a one-element array holding a pointer to a parameterless part builder.
    /// Pointers are stored as IntPtr, so a consumer must cast one back to delegate*
    /// managed&lt;ComposablePartDefinition&gt; before calling it. A contract name not listed here
    /// has no part in this catalog.
    /// </summary>
    public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        Dictionary<string, IEnumerable<IntPtr>> _packageIndex = new Dictionary<string, IEnumerable<IntPtr>>();
        _packageIndex.Add("NationalInstruments.Comparison.IDefinitionCompareEngineType", new IntPtr[1] { (IntPtr)(delegate* managed<ComposablePartDefinition>)(&PartDefinitions0.CreateDefinitionCompareEngineTypePart) });
        _packageIndex.Add("NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", new IntPtr[1] {(IntPtr)(delegate* managed<ComposablePartDefinition>)(&PartDefinitions0.CreateCompareWrapperFactoryPart) });
        return _packageIndex;
    }

    /// <summary>
    /// The value matches the one EntryPoint.GetRootStub gives.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }

}
/// <summary>
/// One builder per indexed contract. Each declares no imports and supplies a pointer to the
/// matching method in ExportsDefinitions0.
/// </summary>
public static class PartDefinitions0
{
    public static unsafe ComposablePartDefinition CreateDefinitionCompareEngineTypePart()
    {
        // The PartType number given here reappears as the "Accessors" value in this part's export
        // metadata. Changing one without the other makes them disagree.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateMetadata1("PartType", 33554437), IntPtr.Zero, (IntPtr)(delegate* managed<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetDefinitionCompareEngineTypeExports));
    }

    /// <summary>
    /// The same arrangement as the other part, with its own PartType number, which pairs with the
    /// "Accessors" value in GetCompareWrapperFactoryExports.
    /// </summary>
    public static unsafe ComposablePartDefinition CreateCompareWrapperFactoryPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateMetadata1("PartType", 33554439), IntPtr.Zero, (IntPtr)(delegate* managed<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetCompareWrapperFactoryExports));
    }

}
/// <summary>
/// Export builders that the part factory calls back with the part being defined. Each returns a
/// fresh one-element array.
/// </summary>
static class ExportsDefinitions0
{
    /// <summary>
    /// The export metadata has three keys. "ContractName" is the index key of this part. "Metadata"
    /// is nested: it holds a one-element string array under "BindsToModelDefinitionType" and an
    /// "ExportTypeIdentity" equal to the contract name. "Accessors" equals this part's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetDefinitionCompareEngineTypeExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.CreateMetadata3("ContractName", "NationalInstruments.Comparison.IDefinitionCompareEngineType", "Metadata", StandardDictionaryGeneratorStub.CreateMetadata2("BindsToModelDefinitionType", new string[1] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.Comparison.IDefinitionCompareEngineType"), "Accessors", 33554437))};
    }

    /// <summary>
    /// This export has the same shape as the one above, but its nested "Metadata" holds only
    /// "ExportTypeIdentity", again equal to the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetCompareWrapperFactoryExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.CreateMetadata3("ContractName", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory", "Metadata", StandardDictionaryGeneratorStub.CreateMetadata1("ExportTypeIdentity", "NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"), "Accessors", 33554439))};
    }

}
/// <summary>
/// Gives the root identifier for the catalog defined above.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// The value matches the one CachingStub0.GetCatalogIdentifier gives, which ties this root to
    /// that catalog.
    /// </summary>
    public static string GetRootStub()
    {
        return "0";
    }
}
