/// <summary>
/// Builds part, export and import definitions for a cached composition catalog by forwarding to
/// three delegate fields, which the host must assign before any Create method runs. GetCatalogIndex
/// hands out raw function pointers to part creators, keyed by contract name. Those creators call
/// CreatePartDefinition, which turns their export-method pointers back into delegates. The catalog
/// metadata and the identifier are fixed values.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// This field is set by the host; if it is still null, invoking it in CreateExportDefinition
    /// throws a NullReferenceException.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Takes the part metadata plus optional import and export enumerator factories; either factory
    /// is null when CreatePartDefinition receives a zero pointer for it.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;
    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata) => ExportDefinitionFactory(part, metadata);
    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata) => ImportDefinitionFactory(part, metadata);
    /// <summary>
    /// A zero pointer becomes a null Func rather than a wrapper, so every part from
    /// PartDefinitions0 reaches the factory with no import factory, because it always passes 0. A
    /// nonzero pointer must address a static method with exactly the cast signature, since the
    /// lambda reinterprets it on each call and a mismatch is undefined behavior.
    /// </summary>
    internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, nint importsFactory, nint exportsFactory) => PartDefinitionFactory(metadata, importsFactory != 0 ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)importsFactory)(part)) : null, exportsFactory != 0 ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)exportsFactory)(part)) : null);
    /// <summary>
    /// Describes the catalog with a nested Assembly entry holding its location, timestamp and full
    /// name, plus the catalog type, and builds new dictionaries on every call.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata() => StandardDictionaryGeneratorStub.Create("Assembly", StandardDictionaryGeneratorStub.Create("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Sct\\Distribution\\NationalInstruments.SCT.dll", "TimeStamp", 637221470509364380L, "FullName", "NationalInstruments.SCT, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    /// <summary>
    /// Maps each contract name to pointers of parameterless methods that return a
    /// ComposablePartDefinition, so callers must cast each nint back to that exact signature before
    /// calling it. Each of the two contracts has one creator, and each call returns a fresh
    /// dictionary.
    /// </summary>
    public static unsafe System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<nint>> GetCatalogIndex()
    {
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>> index = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<nint>>();
        index.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new nint[] { (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CreateFeatureTogglesProviderPart });
        index.Add("System.ComponentModel.TypeConverter", new nint[] { (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.CreateGroupPathDataConverterPart });
        return index;
    }
    /// <summary>
    /// Returns the same constant as EntryPoint.GetRootStub.
    /// </summary>
    public static string GetCatalogIdentifier() => "0";
}
