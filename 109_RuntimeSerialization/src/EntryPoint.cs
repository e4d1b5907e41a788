/*
 * Exposes one static method that always returns the fixed string "0", alongside aliases for
 * export-and-integer tuples and their grouping by part definition.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;


using __ExportWithAccessors__ = System.Tuple<System.ComponentModel.Composition.Primitives.ExportDefinition, int>;
using __ExportsByPart__ = System.Linq.IGrouping<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Tuple<System.ComponentModel.Composition.Primitives.ExportDefinition, int>>;

public static class EntryPoint
{
    public static string GetRootStub()
    {
        // Convert.ToString on a string returns that same string, so the result is always "0".
        return System.Convert.ToString("0");
    }
}
