// Stand-in for the class that the MEF composition-caching tool writes into every cache assembly it generates
// (the tool and its loader are not in the tree). Several cache parts hold only their import, export or part
// definitions and not their own copy of this class; their projects compile this file in its place. It holds
// what those definitions call: the three factories that the loader hands in, and the wrappers over them.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

public static class CachingStub0
{
    /// <summary>Builds an export definition of a part from its cached description; set by the loader.</summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

    /// <summary>Builds an import definition of a part from its cached description; set by the loader.</summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

    /// <summary>Builds a part definition from its cached metadata and the callbacks that list its imports and exports; set by the loader.</summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>,
                       Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> cached)
    {
        return ExportDefinitionFactory(part, cached);
    }

    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> cached)
    {
        return ImportDefinitionFactory(part, cached);
    }

    /// <summary>
    /// The import and export lists come as addresses of static methods taking the part; a zero address (a part
    /// with no imports) hands the loader no callback.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr imports, IntPtr exports)
    {
        var importsMethod = (delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)imports;
        var exportsMethod = (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exports;
        return PartDefinitionFactory(metadata,
                                     imports == IntPtr.Zero ? null : part => importsMethod(part),
                                     exports == IntPtr.Zero ? null : part => exportsMethod(part));
    }
}
