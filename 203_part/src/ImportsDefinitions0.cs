/*
 * Builds the two imports of part q, the only part given an imports pointer. Each metadata
 * dictionary names a contract, repeats it as RequiredTypeIdentity and carries a two-element
 * Accessors int array, then goes to CachingStub0.CreateImportDefinition. The two contracts match
 * exports declared for parts m and s.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

static class ImportsDefinitions0
{
    internal static IEnumerable<ImportDefinition> ScheduledActivityManagerImports(ComposablePartDefinition definition)
    {
        return new ImportDefinition[2]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object)"NationalInstruments.Composition.ICompositionHost", "Accessors", (object)new int[2] { 100670659, 100670660 })),
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.TaskSchedulerManager", "RequiredTypeIdentity", (object)"NationalInstruments.Core.TaskSchedulerManager", "Accessors", (object)new int[2] { 100670661, 100670662 }))
        };
    }
}
