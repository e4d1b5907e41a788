/*
 * Supplies the import definitions for a composable part by passing the part and a set of
 * alternating key and value arguments to CachingStub0.CreateImportDefinition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;



using __ExportWithAccessors__ = System.Tuple<System.ComponentModel.Composition.Primitives.ExportDefinition, int>;
using __ExportsByPart__ = System.Linq.IGrouping<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Tuple<System.ComponentModel.Composition.Primitives.ExportDefinition, int>>;

internal static class ImportsDefinitions0
{
    /// <summary>
    /// Builds a new one-element array on each call; the contract name and required type identity
    /// are the same interface name, and two integer accessors are passed alongside them.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ev(ComposablePartDefinition partDefinition)
    {
        return
        new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new[] {100663347, 100663348}))
        };
    }
}
