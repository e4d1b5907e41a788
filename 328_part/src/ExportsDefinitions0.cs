/*
 * Builds the export lists for the five cached parts. Each method takes the part being defined,
 * wraps one metadata dictionary in a single ExportDefinition through
 * CachingStub0.CreateExportDefinition, and returns it in a one-element array. Every dictionary has
 * three keys: ContractName, a nested Metadata dictionary of export attributes, and an Accessors
 * number. PartDefinitions0 passes these methods as function pointers, so their signature must stay
 * ComposablePartDefinition to IEnumerable<ExportDefinition>.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

internal static class ExportsDefinitions0
{
    /// <summary>
    /// Accessors equals the PartType that PartDefinitions0.k passes for this part. The nested
    /// Metadata repeats the contract name as ExportTypeIdentity and records a shared creation
    /// policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ProcessServiceBuilderExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{
          CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.Create4("AssociatedNamespaces", new string[]{
                "http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner"
            }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554435))
        };
    }

    /// <summary>
    /// Seven of the nine nested values are arrays with four entries each, so keeping them the same
    /// length means editing all seven together. LearnMoreLink holds four nulls and
    /// RequiredFeatureToggles holds four empty arrays. FeatureCategory repeats one category, so
    /// category values are not unique. Weight is stored as a boxed double.
    /// </summary>
    internal static IEnumerable<ExportDefinition> FeatureTogglesProviderExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{
          CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.Create9("Weight", 0.0, "FeatureCategory", new string[]{
                "Classes",
                "RT Execution",
                "RT Execution",
                "Remote Debugging"
            }, "FeatureName", new string[]{
                "Enable class support on a remote target without the type information",
                "Allow NI USRP shared libraries to run on a remote target",
                "Enables a prototype secure connection scheme when using Generic targets to test Real-Time",
                "Use RT protocol to detect local component debug file paths"
            }, "LearnMoreLink", new string[]{
                null,
                null,
                null,
                null
            }, "FeatureTogglePreferenceName", new string[]{
                "NI.RemoteNativeTarget.FeatureToggles.UserDefinedClassWithoutTypeInfo",
                "NI.RemoteNativeTarget.FeatureToggles.UsrpSharedLibraryAllowed",
                "NI.RemoteNativeTarget.FeatureToggles.SecureConnectionsAllowed",
                "NI.RemoteNativeTarget.FeatureToggles.UseProtocolToDetectLocalComponentDebugFilePaths"
            }, "RequiredFeatureToggles", new IEnumerable<string>[]{
                new String[0],
                new String[0],
                new String[0],
                new String[0]
            }, "EnabledAtReadiness", new int[]{
                2,
                3,
                3,
                0
            }, "UserVisibleAtReadiness", new int[]{
                2,
                2,
                2,
                2
            }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554436))
        };
    }

    /// <summary>
    /// Names the kind and its base kind as a braced namespace followed by a local name, and marks
    /// the kind abstract. ErrorMessage is null, which Create5 stores as an ordinary value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> KindExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{
          CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.Create5("FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner}Process.RemoteNativeTarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.RemoteTarget", "IsAbstract", true, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554443))
        };
    }

    /// <summary>
    /// Records only NamespaceName and ExportTypeIdentity, with the same namespace string that
    /// NamespaceSchemaExports uses.
    /// </summary>
    internal static IEnumerable<ExportDefinition> SymbolsExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{
          CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.Create2("NamespaceName", "http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554444))
        };
    }

    /// <summary>
    /// This is the one export whose part, built in PartDefinitions0.o, also has imports.
    /// SchemaVersion is kept as a plain string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> NamespaceSchemaExports(ComposablePartDefinition part)
    {
        return new ExportDefinition[]{
          CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.Create4("NamespaceName", "http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554445))
        };
    }
}
