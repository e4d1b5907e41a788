public static partial class CachingStub0
{
    /// <summary>
    /// These three hooks are public static fields that this class never assigns, so they stay null
    /// until other code sets them. Any Create method called before its hook is set throws
    /// NullReferenceException when it invokes the null delegate.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Takes the owning part and its metadata and builds one import, in the same way the export
    /// hook builds one export.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Receives the part's metadata plus two functions that, given the finished part, produce its
    /// imports and exports, so those lists can be built after the part object exists.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Forwards to the export hook and returns whatever it returns, null included, adding no checks
    /// of its own.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition, System.Collections.Generic.IDictionary<string, object> metadata)
    {
            return ExportDefinitionFactory(definition, metadata);
    }

    /// <summary>
    /// Forwards to the import hook unchanged.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition, System.Collections.Generic.IDictionary<string, object> metadata)
    {
            return ImportDefinitionFactory(definition, metadata);
    }

    /// <summary>
    /// getImports and getExports are raw addresses of static methods that take a
    /// ComposablePartDefinition and return its imports or exports. IntPtr.Zero means there is no
    /// such method, and the factory then receives null in that position.
    /// </summary>
    internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, System.IntPtr getImports, System.IntPtr getExports)
    {
            // Each non-zero address is wrapped in a lambda that captures it and casts it back to a
            // managed function pointer only when the factory calls the Func. The address must
            // point to a method with exactly this signature, because the cast is not checked.
            return PartDefinitionFactory(metadata,
                getImports != System.IntPtr.Zero ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(void*)getImports)(part)) : null,
                getExports != System.IntPtr.Zero ? new System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(void*)getExports)(part)) : null);
    }
}
