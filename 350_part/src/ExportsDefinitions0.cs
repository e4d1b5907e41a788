/*
 * Supplies, for each of six parts, the list of exports that part offers; every function returns a
 * one-element array built by CachingStub0.CreateExportDefinition. Each dictionary passed in has
 * three keys, ContractName, Metadata and Accessors, and Metadata repeats the contract name as
 * ExportTypeIdentity. PartDefinitions0 passes these methods as function pointers, so each
 * signature must stay exactly ComposablePartDefinition to IEnumerable<ExportDefinition>.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static class ExportsDefinitions0
{
    /// <summary>
    /// The Accessors number equals the PartType number in FeedbackUploaderPart, and the Shared
    /// creation policy here matches the policy in that part's own metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> FeedbackUploaderExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.UsageDataLogging.IFeedbackUploader", "Metadata", StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", "NationalInstruments.UsageDataLogging.IFeedbackUploader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554435))};
    }
    /// <summary>
    /// Metadata holds only the type identity and no creation policy, in line with
    /// ShellWindowInitializerPart, whose metadata holds only PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ShellWindowInitializerExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IShellWindowInitializer", "Metadata", StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", "NationalInstruments.Shell.IShellWindowInitializer"), "Accessors", 33554437))};
    }
    /// <summary>
    /// Metadata carries Image set to null, Weight 0.65 and HasIncompleteFeatureToggles false beside
    /// the type identity, which is why the four-pair Create4 is used.
    /// </summary>
    internal static IEnumerable<ExportDefinition> UserPreferencesProviderExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.Create4("Image", null, "Weight", 0.65, "HasIncompleteFeatureToggles", false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", 33554439))};
    }
    /// <summary>
    /// Built like FeedbackUploaderExports, with Shared policy and an Accessors value equal to
    /// LicenseCompliancePart's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> LicenseComplianceExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.UsageDataLogging.ILicenseCompliance", "Metadata", StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", "NationalInstruments.UsageDataLogging.ILicenseCompliance", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554441))};
    }
    /// <summary>
    /// Same shape again, with an Accessors value equal to UsageDataLoggingPart's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> UsageDataLoggingExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.UsageDataLogging.IUsageDataLogging", "Metadata", StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", "NationalInstruments.UsageDataLogging.IUsageDataLogging", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554443))};
    }
    /// <summary>
    /// BindsToKeywords holds a one-element string array; the Accessors value equals
    /// PushCommandContentPart's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> PushCommandContentExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.Create2("BindsToKeywords", new System.String[]{"StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554444))};
    }
}
