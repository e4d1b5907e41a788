/*
 * Supplies a composition catalog from fixed data held in code. GetCatalogIndex maps each contract
 * name to the addresses of part factories, and GetCatalogMetadata describes the source assembly.
 * The three static factory delegates turn description dictionaries into composition definitions.
 * Part factories call CreatePartDefinition with pointers to export and import builders, and those
 * builders later call CreateExportDefinition and CreateImportDefinition. The host must assign all
 * three delegates before any part is built, because each Create method invokes its delegate
 * without a null check.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.Reflection;
public static class CachingStub0
{
    /// <summary>
    /// Turns an owning part and an export description (ContractName, Metadata, Accessors, and for
    /// method exports a member-type entry) into an ExportDefinition; while it is null,
    /// CreateExportDefinition throws NullReferenceException.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Import counterpart; the descriptions it receives carry ContractName, RequiredTypeIdentity
    /// and an Accessors map keyed by position strings.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Builds a part from its metadata plus two callbacks that produce the part's imports and
    /// exports from the part itself; either callback is null when CreatePartDefinition receives a
    /// zero pointer.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
    
    /// <summary>
    /// The export builders pass the part being described as routingPart, so each export is tied to
    /// its owner; this only forwards to the delegate.
    /// </summary>
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition routingPart, IDictionary<string, object> exportData)
    {
        return ExportDefinitionFactory(routingPart, exportData);
    }
    
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition routingPart, IDictionary<string, object> importData)
    {
        return ImportDefinitionFactory(routingPart, importData);
    }
    
    /// <summary>
    /// Wraps the raw pointers in managed delegates, so the factory never handles function pointers
    /// itself. A zero pointer becomes a null callback, which is how every part except the
    /// namespace-schema part reports that it has no imports. Each pointer must address a static
    /// method with exactly the signature it is cast to, because the cast is unchecked and a
    /// mismatch fails only when the callback runs.
    /// </summary>
    internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr fnImports, IntPtr fnExports)
    {
        // The lambdas capture the pointer values, so the builders run when the factory invokes the
        // callbacks, not during this call.
        return PartDefinitionFactory(metadata, (fnImports == default(IntPtr)) ? null : new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)fnImports)(part)), (fnExports == default(IntPtr)) ? null : new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)fnExports)(part)));
    }
    
    /// <summary>
    /// Builds new dictionaries on each call: an Assembly entry describing the source assembly by
    /// location, timestamp and full name, and a catalog-type entry holding
    /// typeof(CachedAssemblyCatalog).
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Assembly", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.LabVIEW.DspDiagram.Nodes.LinearAlgebra.dll", "TimeStamp", 636882824878727420L, "FullName", "NationalInstruments.LabVIEW.DspDiagram.Nodes.LinearAlgebra, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }
    
    /// <summary>
    /// Builds a new index on each call, mapping contract names to the addresses of the
    /// PartDefinitions0 factories whose parts export them. Six contracts are indexed: five map to
    /// one factory each, and the XML parser factory contract maps to three. The nint arrays serve
    /// as IEnumerable&lt;IntPtr&gt; because nint and IntPtr are the same type. A consumer must cast
    /// each address back to a parameterless function returning ComposablePartDefinition before
    /// calling it.
    /// </summary>
    public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        Dictionary<string, IEnumerable<IntPtr>> index = new Dictionary<string, IEnumerable<IntPtr>>();
        // Every such local aliases index, so each Add below goes into the same dictionary; Add
        // throws ArgumentException on a repeated contract key, so a new part for an existing
        // contract belongs in that key's array.
        Dictionary<string, IEnumerable<IntPtr>> licenseIndex = index;
        string licenseKey = "NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.AssemblyLicense";
        nint[] licenseParts = new nint[1];
        // The cast fixes the expected signature, so changing a factory's parameters or return type
        // breaks compilation here; taking the address requires the unsafe context.
        licenseParts[0] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateAssemblyLicensePart));
        licenseIndex.Add(licenseKey, licenseParts);
        Dictionary<string, IEnumerable<IntPtr>> schemaIndex = index;
        string schemaKey = "NationalInstruments.DynamicProperties.INamespaceSchema";
        nint[] schemaParts = new nint[1];
        schemaParts[0] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateNamespaceSchemaPart));
        schemaIndex.Add(schemaKey, schemaParts);
        Dictionary<string, IEnumerable<IntPtr>> resourcesIndex = index;
        string resourcesKey = "NationalInstruments.Core.IAssemblyResources";
        nint[] resourcesParts = new nint[1];
        resourcesParts[0] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateAssemblyResourcesPart));
        resourcesIndex.Add(resourcesKey, resourcesParts);
        Dictionary<string, IEnumerable<IntPtr>> paletteIndex = index;
        string paletteKey = "NationalInstruments.SourceModel.IPaletteLoader";
        nint[] paletteParts = new nint[1];
        paletteParts[0] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreatePaletteLoaderPart));
        paletteIndex.Add(paletteKey, paletteParts);
        Dictionary<string, IEnumerable<IntPtr>> viewModelsIndex = index;
        string viewModelsKey = "NationalInstruments.Shell.IProvideViewModels";
        nint[] viewModelsParts = new nint[1];
        viewModelsParts[0] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateViewModelProviderPart));
        viewModelsIndex.Add(viewModelsKey, viewModelsParts);
        Dictionary<string, IEnumerable<IntPtr>> parserIndex = index;
        string parserKey = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod";
        nint[] parserParts = new nint[3];
        parserParts[0] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateMatrixMultiplyParserPart));
        parserParts[1] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateMatrixTransposeParserPart));
        parserParts[2] = (nint)((delegate*<ComposablePartDefinition>)(&PartDefinitions0.CreateDotProductParserPart));
        parserIndex.Add(parserKey, parserParts);
        return index;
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
/// Each overload adds exactly n key/value pairs, in argument order, to a dictionary presized to n;
/// calls nest these overloads to build multi-level descriptions.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    internal static Dictionary<string, object> KeyValuePairsToDictionary()
    {
        return new Dictionary<string, object>(0);
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        dictionary.Add(key, value);
        return dictionary;
    }
    
    /// <summary>
    /// Because pairs are added in order, a repeated key throws ArgumentException at its second
    /// occurrence, and a null key throws ArgumentNullException.
    /// </summary>
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(6);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(7);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(8);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        return dictionary;
    }
    
    internal static Dictionary<string, object> KeyValuePairsToDictionary(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(9);
        dictionary.Add(key, value);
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
    
    /// <summary>
    /// Because the class is abstract, this constructor runs only as part of a derived type's
    /// construction.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
