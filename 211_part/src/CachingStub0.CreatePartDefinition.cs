using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The part-definition wrapper the cache's part definitions call and its CachingStub0 lacks (written new): the
/// import and export lists come as addresses of static methods taking the part, and a zero address (a part with
/// no imports) hands the loader's factory no callback.
/// </summary>
public static partial class CachingStub0
{
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr imports, IntPtr exports)
    {
        var importsMethod = (delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)imports;
        var exportsMethod = (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exports;
        return PartDefinitionFactory(metadata,
                                     imports == IntPtr.Zero ? null : part => importsMethod(part),
                                     exports == IntPtr.Zero ? null : part => exportsMethod(part));
    }
}
