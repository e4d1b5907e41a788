/*
 * Builds composition catalog data from hard-coded dictionaries. GetCatalogIndex maps each contract
 * name to function pointers of part factory methods. Each part factory passes a metadata
 * dictionary, plus pointers to its import and export builders, into CreatePartDefinition. Those
 * builders then hand one dictionary per import or export to CreateImportDefinition or
 * CreateExportDefinition. All object construction goes through the three delegate fields on
 * CachingStub0, which nothing here assigns, so a caller must set them before invoking any part
 * factory or indexed pointer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.Hosting;
    
/// <summary>
/// Offers Create overloads for zero through nine key/value pairs, ten overloads in all. Passing one
/// Create call as another's value gives the nested dictionaries used below. The class is abstract
/// and has only static members, so it serves purely as a namespace for these helpers.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    internal static Dictionary<string, object> Create()
    {
        // The empty overload starts at capacity zero; the dictionary allocates storage only on its
        // first Add.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(0);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1)
    {
        // Each overload presizes the dictionary to exactly its pair count, so the Adds that follow
        // never trigger a resize.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        // Add rather than the indexer is used, so a repeated key throws ArgumentException instead
        // of overwriting, and a null key throws ArgumentNullException; null values are accepted.
        dictionary.Add(key1, value1);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(7);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(8);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        return dictionary;
    }
    internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        // This is the largest overload, so a dictionary needing ten or more entries cannot be
        // built by one Create call.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(9);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        dictionary.Add(key9, value9);
        return dictionary;
    }
}

/// <summary>
/// Routes every definition through caller-supplied delegates and publishes the catalog-level
/// metadata and contract index. The two Create wrappers take plain dictionaries, and
/// CreatePartDefinition takes raw method pointers.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Receives the owning part definition and an export dictionary with ContractName, Metadata and
    /// Accessors keys, and returns the built ExportDefinition; the field stays null until a caller
    /// assigns it.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Receives the owning part definition and an import dictionary with ContractName,
    /// RequiredTypeIdentity and Accessors keys.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Receives the part dictionary and two callbacks, either of which may be null; each callback
    /// is later given the part definition so it can build that part's imports or exports.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
    
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition cpd, IDictionary<string, object> dict)
    {
        // This is a pure pass-through with no null check, so calling it before
        // ExportDefinitionFactory is set throws NullReferenceException.
        return ExportDefinitionFactory(cpd, dict);
    }
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition cpd, IDictionary<string, object> dict)
    {
        // Same pass-through rule as CreateExportDefinition, applied to ImportDefinitionFactory.
        return ImportDefinitionFactory(cpd, dict);
    }
    /// <summary>
    /// Each pointer must address a static method whose signature matches the one it is cast to
    /// below; a mismatched pointer is called anyway, because function pointer calls are not
    /// type-checked at run time.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> dict, nint importMethod, nint exportMethod)
    {
        // A zero pointer becomes a null callback, so a part with no imports passes null rather
        // than an empty list. A nonzero pointer is wrapped in a lambda that casts it back and
        // calls it with the part, so the builder runs only when the factory invokes the callback.
        return PartDefinitionFactory(dict, (importMethod == 0) ? null : (cpd) => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importMethod)(cpd), (exportMethod == 0) ? null : (cpd) => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportMethod)(cpd));
    }
    
    /// <summary>
    /// Returns a two-key dictionary: "Assembly" holds a nested dictionary describing the source
    /// assembly by Location, TimeStamp and FullName, and the catalog-type key holds a Type object
    /// instead of a string.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.Create("Assembly", StandardDictionaryGeneratorStub.Create("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.LabVIEW.DspDiagram.Nodes.Memory.DLL", "TimeStamp", 636883049939412824L, "FullName", "NationalInstruments.LabVIEW.DspDiagram.Nodes.Memory, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }
    
    /// <summary>
    /// Keys are contract names and values are arrays of parameterless part factory pointers stored
    /// as nint. A caller must cast each entry back to delegate*&lt;ComposablePartDefinition&gt;
    /// before invoking it, and no part definition exists until that call.
    /// </summary>
    public static unsafe IDictionary<string, IEnumerable<nint>> GetCatalogIndex()
    {
        Dictionary<string, IEnumerable<nint>> result = new Dictionary<string, IEnumerable<nint>>();
        result.Add("NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.AssemblyLicense", new nint[] { (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.AssemblyLicensePart });
        result.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new nint[] { (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.NamespaceSchemaPart });
        result.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new nint[] { (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.XmlParserFactoryPart });
        // Of the six contracts, IPaletteLoader alone maps to two parts, so one lookup can yield
        // more than one part definition.
        result.Add("NationalInstruments.SourceModel.IPaletteLoader", new nint[] { (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.PaletteLoaderPart, (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.KeywordPaletteLoaderPart });
        result.Add("NationalInstruments.Shell.IProvideViewModels", new nint[] { (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ViewModelProviderPart });
        result.Add("NationalInstruments.Core.IAssemblyResources", new nint[] { (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.AssemblyResourcesPart });
        return result;
    }
    
    /// <summary>
    /// Returns the same constant string as EntryPoint.GetRootStub.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}

/// <summary>
/// Each method builds one part definition; GetCatalogIndex refers to each by pointer and calls none
/// of them directly. The part dictionary nests the part's own metadata under "Metadata" beside an
/// integer "PartType".
/// </summary>
public static class PartDefinitions0
{
    public static unsafe ComposablePartDefinition AssemblyLicensePart()
    {
        // IntPtr.Zero as the import pointer yields a null import callback. The PartType value here
        // equals the Accessors value in AssemblyLicenseExports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("AssemblyLicense", "{2640BA7B-49C8-4391-9C71-E7FD86991272}"), "PartType", 33554434), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.AssemblyLicenseExports);
    }
    
    public static unsafe ComposablePartDefinition NamespaceSchemaPart()
    {
        // This is the one part that receives a nonzero import pointer, so its factory gets both
        // callbacks; its Shared creation policy is repeated in NamespaceSchemaExports' metadata.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554435), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.NamespaceSchemaImports, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.NamespaceSchemaExports);
    }
    
    public static unsafe ComposablePartDefinition XmlParserFactoryPart()
    {
        // This part dictionary holds PartType alone, with no "Metadata" entry, and its PartType
        // differs from the Accessors value its export uses.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("PartType", 33554439), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.XmlParserFactoryExports);
    }
    
    public static unsafe ComposablePartDefinition PaletteLoaderPart()
    {
        // This part and KeywordPaletteLoaderPart carry identical metadata and differ only in
        // PartType and in the export builder they point to.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33554442), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.PaletteLoaderExports);
    }
    
    public static unsafe ComposablePartDefinition KeywordPaletteLoaderPart()
    {
        // Its export differs from PaletteLoaderPart's only by the added BindsToKeywords entry.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33554443), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.KeywordPaletteLoaderExports);
    }
    
    public static unsafe ComposablePartDefinition ViewModelProviderPart()
    {
        // This part alone uses CreationPolicy.NonShared, and its exports repeat that policy.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("Metadata", StandardDictionaryGeneratorStub.Create("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554445), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ViewModelProviderExports);
    }
    
    public static unsafe ComposablePartDefinition AssemblyResourcesPart()
    {
        // Like XmlParserFactoryPart, this has no "Metadata" entry; its PartType matches the
        // Accessors value in AssemblyResourcesExports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("PartType", 33554447), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.AssemblyResourcesExports);
    }
}

/// <summary>
/// Each method receives the part definition through the callback created in CreatePartDefinition
/// and returns a new array of its exports. Every export dictionary nests ExportTypeIdentity inside
/// "Metadata".
/// </summary>
internal static class ExportsDefinitions0
{
    internal static IEnumerable<ExportDefinition> AssemblyLicenseExports(ComposablePartDefinition cpd)
    {
        // This is a one-element array whose contract name and ExportTypeIdentity are the same
        // string.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.Create("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.AssemblyLicense"), "Accessors", 33554434))
        };
    }
    
    internal static IEnumerable<ExportDefinition> NamespaceSchemaExports(ComposablePartDefinition cpd)
    {
        // The export metadata repeats the part's CreationPolicy alongside the namespace name and
        // schema version.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.Create("NamespaceName", "http://www.ni.com/LabVIEW.DspDiagram.Nodes.Memory", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554435))
        };
    }
    
    internal static IEnumerable<ExportDefinition> XmlParserFactoryExports(ComposablePartDefinition cpd)
    {
        // The metadata values are one-element string arrays, not plain strings. This is the only
        // export with a "MembertType" key, here holding MemberTypes.Method, and its
        // ExportTypeIdentity has a parameter list in parentheses, unlike the others.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.Create("XmlLocalName", new string[] { "Memory" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram.Nodes.Memory" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663335))
        };
    }
    
    internal static IEnumerable<ExportDefinition> PaletteLoaderExports(ComposablePartDefinition cpd)
    {
        // PaletteIdentifier is the same as in KeywordPaletteLoaderExports, so both parts export
        // under one contract name and one palette identifier.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.Create("PaletteIdentifier", "DspDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554442))
        };
    }
    
    internal static IEnumerable<ExportDefinition> KeywordPaletteLoaderExports(ComposablePartDefinition cpd)
    {
        // BindsToKeywords is a one-element string array; it is the only metadata that tells this
        // export apart from PaletteLoaderExports.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.Create("PaletteIdentifier", "DspDiagram", "BindsToKeywords", new string[] { "Modes" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554443))
        };
    }
    
    internal static IEnumerable<ExportDefinition> ViewModelProviderExports(ComposablePartDefinition cpd)
    {
        // The array has two elements built from equal keys and values, with each call to Create
        // producing its own dictionary instance.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.Create("DiagramType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554445)), 
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.Create("DiagramType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554445))
        };
    }
    
    internal static IEnumerable<ExportDefinition> AssemblyResourcesExports(ComposablePartDefinition cpd)
    {
        // The metadata names the providing assembly by simple name rather than by full name.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.Create("AssemblyName", "NationalInstruments.LabVIEW.DspDiagram.Nodes.Memory", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", 33554447))
        };
    }
    
}

/// <summary>
/// The one import builder here is reached only through NamespaceSchemaPart's import pointer.
/// </summary>
internal static class ImportsDefinitions0
{
    internal static IEnumerable<ImportDefinition> NamespaceSchemaImports(ComposablePartDefinition cpd)
    {
        // A single import whose Accessors value is a dictionary keyed by the strings "0" and "1".
        // Each entry pairs a distinct MetadataToken with a nested assembly dictionary, and those
        // assembly dictionaries hold equal values.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create("0", StandardDictionaryGeneratorStub.Create("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.Create("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.Create("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
}

/// <summary>
/// Holds one static accessor and no state.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        // Returns the same constant string as CachingStub0.GetCatalogIdentifier.
        return "0";
    }
}
