/*
 * Provides a constant root string and, for a given composable part definition, an MEF import list
 * holding exactly one import of the ICompositionHost contract.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;

public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}

namespace NationalInstruments.Composition
{
    internal static class ImportsDefinitions0
    {
        internal static IEnumerable<ImportDefinition> ez(ComposablePartDefinition partDefinition)
        {
            // Arguments alternate key then value: ContractName and RequiredTypeIdentity both name
            // ICompositionHost, and Accessors carries two integers.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100663347, 100663348 })) };
        }
    }
}
