/*
 * Nine parameterless methods, k through s, each return one new part definition, and
 * GetCatalogIndex hands out their addresses. Each method builds part metadata with a PartType
 * integer, then calls CachingStub0.CreatePartDefinition with an imports pointer and the address of
 * its export method in ExportsDefinitions0. Only q passes a non-zero imports pointer. The rest
 * pass IntPtr.Zero, so their imports delegate is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static class PartDefinitions0
{
    public static unsafe ComposablePartDefinition k()
    {
        // This is the simplest shape: PartType is the only metadata entry.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554474), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.QualifiedNameConverterExports);
    }

    public static unsafe ComposablePartDefinition l()
    {
        // Same as k apart from its PartType and its export method.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554852), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.FeatureTogglesProviderExports);
    }

    public static unsafe ComposablePartDefinition m()
    {
        // IsDisposalRequired sits at the top level beside PartType; m, q and s are the parts that
        // set it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("PartType", 33554950, "IsDisposalRequired", true), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.CompositionHostExports);
    }

    public static unsafe ComposablePartDefinition n()
    {
        // Part-level metadata nests under a Metadata key holding RootContainer, while PartType
        // stays at the top level; r has the same shape.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("RootContainer", ""), "PartType", 33554954), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.CompositionHostManagerExports);
    }

    public static unsafe ComposablePartDefinition o()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554956), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.CoreEventLogExports);
    }

    public static unsafe ComposablePartDefinition p()
    {
        // The nested Metadata adds CreationPolicy.Shared, the same policy that this part's export
        // metadata carries.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create2("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33555053), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.EventSourceProviderExports);
    }

    public static unsafe ComposablePartDefinition q()
    {
        // Passes ScheduledActivityManagerImports as the imports pointer, so this part alone gets a
        // non-null imports delegate.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create3("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555103, "IsDisposalRequired", true), (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ImportDefinition>>) &ImportsDefinitions0.ScheduledActivityManagerImports, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ScheduledActivityManagerExports);
    }

    public static unsafe ComposablePartDefinition r()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("RootContainer", ""), "PartType", 33555105), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.ActivityDeferralManagerExports);
    }

    public static unsafe ComposablePartDefinition s()
    {
        // Nests both Shared and RootContainer and also sets IsDisposalRequired, hence Create3 on
        // the outside and Create2 on the inside.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create3("Metadata", StandardDictionaryGeneratorStub.Create2("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33555108, "IsDisposalRequired", true), IntPtr.Zero, (IntPtr)(delegate* <ComposablePartDefinition, IEnumerable<ExportDefinition>>) &ExportsDefinitions0.TaskSchedulerManagerExports);
    }
}
