/*
 * Builds the composable part definition for each contract in CachingStub0.GetCatalogIndex. Each
 * part has one parameterless method, which is what lets the index point straight at it. Each
 * method passes a metadata dictionary with at least a PartType number, an imports pointer and an
 * exports pointer to CachingStub0.CreatePartDefinition. Only UserPreferencesProviderPart supplies
 * an imports pointer; the other five pass IntPtr.Zero, which becomes a null imports function.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static class PartDefinitions0
{
    /// <summary>
    /// Shared creation policy here comes with RootContainer and IsDisposalRequired set to true, the
    /// same combination used by LicenseCompliancePart and UsageDataLoggingPart.
    /// </summary>
    public static unsafe ComposablePartDefinition FeedbackUploaderPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create3("Metadata", StandardDictionaryGeneratorStub.Create2("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", (System.Object)""), "PartType", 33554435, "IsDisposalRequired", true), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.FeedbackUploaderExports));
    }
    /// <summary>
    /// Metadata is only the PartType number, with no Metadata sub-dictionary, creation policy or
    /// disposal flag.
    /// </summary>
    public static unsafe ComposablePartDefinition ShellWindowInitializerPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554437), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ShellWindowInitializerExports));
    }
    /// <summary>
    /// The only part whose Metadata sub-dictionary holds an ExportIdentifier, and the only one
    /// passing both pointers, so its imports delegate is non-null.
    /// </summary>
    public static unsafe ComposablePartDefinition UserPreferencesProviderPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("ExportIdentifier", "{A0529921-9519-4577-A0F1-CA450E285528}"), "PartType", 33554439), (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.UserPreferencesProviderImports), (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.UserPreferencesProviderExports));
    }
    /// <summary>
    /// Same metadata shape as FeedbackUploaderPart; only the PartType number and the exports
    /// function differ.
    /// </summary>
    public static unsafe ComposablePartDefinition LicenseCompliancePart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create3("Metadata", StandardDictionaryGeneratorStub.Create2("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", (System.Object)""), "PartType", 33554441, "IsDisposalRequired", true), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.LicenseComplianceExports));
    }
    /// <summary>
    /// Again the shared, disposal-required shape, tied to UsageDataLoggingExports.
    /// </summary>
    public static unsafe ComposablePartDefinition UsageDataLoggingPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create3("Metadata", StandardDictionaryGeneratorStub.Create2("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", (System.Object)""), "PartType", 33554443, "IsDisposalRequired", true), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.UsageDataLoggingExports));
    }
    /// <summary>
    /// Like ShellWindowInitializerPart, its metadata holds just PartType.
    /// </summary>
    public static unsafe ComposablePartDefinition PushCommandContentPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554444), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.PushCommandContentExports));
    }
}
