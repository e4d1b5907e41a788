/*
 * Builds cached MEF export definitions for one composable part. The methods are independent, and
 * none of them reads shared state. Each one takes the owning ComposablePartDefinition and returns
 * a one-element array. Its single ExportDefinition comes from CachingStub0.CreateExportDefinition,
 * which is given the part and a set of alternating key and value arguments: a ContractName, a
 * Metadata dictionary and an integer under "Accessors". The contracts are catalog display info,
 * process service builders, envoy service factories, a palette data service factory, a type
 * definition member creator and XML parser factory methods. Calls can come in any order, and each
 * call builds new dictionaries and arrays.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes one catalog entry through the ICatalogItemDisplayInfo contract. Its metadata
    /// dictionary is filled by hand with 25 keys, and the display text and icon paths are set while
    /// the help keys are left null.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition0(ComposablePartDefinition partDefinition)
    {
        // The capacity of 25 equals the number of Add calls that follow, so the dictionary never
        // has to grow. Dictionary.Add throws ArgumentException on a repeated key, so any new key
        // must be unique and the capacity should be raised to match.
        Dictionary<string, object> metadata = new Dictionary<string, object>(25);
        // Keys with no value are still added with null rather than left out, so the full key set
        // is always present. A reader using TryGetValue gets true and a null value, not a missing
        // key.
        metadata.Add("DisplayNameResourceKey", null);
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_16x16");
        metadata.Add("LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("SynonymResourceKeys", null);
        // Stored as a boxed double, so a consumer has to unbox it as double; unboxing it as float
        // or decimal would throw InvalidCastException.
        metadata.Add("Weight", 0.5);
        metadata.Add("ErrorMessage", null);
        // DisplayName, ShortName and Tooltip all carry the same literal Japanese text, while their
        // *ResourceKey counterparts stay null.
        metadata.Add("DisplayName", "派生クロック");
        metadata.Add("ShortName", "派生クロック");
        // Synonyms is an empty array rather than null, so code that enumerates it finds zero items
        // instead of failing. SynonymResourceKeys above is null, though, so the two keys are not
        // handled alike.
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "派生クロック");
        // The name is written as "{namespace-URI}localName", the same expanded-name form LINQ to
        // XML uses for XName strings.
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DerivedClock");
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        // The value matches the ContractName passed on the next line. MEF compares
        // ExportTypeIdentity against the type identity an import asks for, so the two must change
        // together.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // The result is a new single-element array, typed as the IEnumerable the method signature
        // asks for. The integer after "Accessors" is different in every method here and is passed
        // through exactly as written.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555518) ) };
    }

    /// <summary>
    /// Another ICatalogItemDisplayInfo entry, for the "Process.SclVi" catalog item. Unlike
    /// ExportDefinition0, it leaves the display text and every icon path null and sets
    /// ModelDefinitionTypeLocalName instead.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition1(ComposablePartDefinition partDefinition)
    {
        // It has the same 25 keys as ExportDefinition0, added in a different order. Lookups by key
        // do not depend on insertion order, but the capacity still has to equal the key count.
        Dictionary<string, object> metadata = new Dictionary<string, object>(25);
        metadata.Add("ErrorMessage", null);
        metadata.Add("DisplayName", null);
        metadata.Add("ShortName", null);
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", null);
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("DisplayNameResourceKey", null);
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        // The local part after the closing brace contains a dot ("Process.SclVi"), so anything
        // that splits this value must split at the brace, not at the dot.
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi");
        metadata.Add("IconViewIconPath", null);
        metadata.Add("LargeIconPath", null);
        metadata.Add("PaletteIconPath", null);
        metadata.Add("PartsViewIconPath", null);
        metadata.Add("SmallIconPath", null);
        metadata.Add("Weight", 0.5);
        // This "local name" holds a full dot-separated type name, while
        // ModelDefinitionTypeNamespace on the next line stays null.
        metadata.Add("ModelDefinitionTypeLocalName", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic");
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // It has the same contract as ExportDefinition0 and differs only in metadata and the
        // Accessors value (33555519 against 33555518).
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555519) ) };
    }

    /// <summary>
    /// This method and ExportDefinition3 to ExportDefinition18 export IProcessServiceBuilder with
    /// identical metadata. They differ only in the integer under "Accessors", so each of them needs
    /// its own value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition2(ComposablePartDefinition partDefinition)
    {
        // The CreationPolicy metadata key is the one MEF reads for the part's creation policy.
        // Shared means a container hands out a single instance to every importer.
        // AssociatedNamespaces is a new one-item string array on each call, so callers never share
        // it.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555523) ) };
    }

    /// <summary>
    /// Same shape as ExportDefinition2, with Accessors 33555524.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition3(ComposablePartDefinition partDefinition)
    {
        // The metadata keys and values match ExportDefinition2 exactly, so a metadata change meant
        // for all process service builders must be repeated in every one of these methods.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555524) ) };
    }
    /// <summary>
    /// Same shape as ExportDefinition2, with Accessors 33555527. The integers are not consecutive
    /// from one method to the next.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition4(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555527) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition5(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555528) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition6(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555529) ) };
    }
    /// <summary>
    /// Same shape as ExportDefinition2, with Accessors 33555530.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition7(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555530) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition8(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555531) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition9(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555532) ) };
    }
    /// <summary>
    /// Same shape as ExportDefinition2, with Accessors 33555534.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition10(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555534) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition11(ComposablePartDefinition partDefinition)
    {
        // IsRestrictedToInternalNamespaces is the boxed bool false here, as in every process
        // service builder in this class.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555540) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition12(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555542) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition13(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555544) ) };
    }
    /// <summary>
    /// Same shape as ExportDefinition2, with Accessors 33555552.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition14(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555552) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition15(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555557) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition16(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555559) ) };
    }
    internal static IEnumerable<ExportDefinition> ExportDefinition17(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555562) ) };
    }
    /// <summary>
    /// This is the last builder with the single-namespace metadata; ExportDefinition19 and
    /// ExportDefinition23 differ from it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition18(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555564) ) };
    }

    /// <summary>
    /// Also an IProcessServiceBuilder, but its AssociatedNamespaces array has two entries: the FPGA
    /// system-model namespace and the common system-model namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition19(ComposablePartDefinition partDefinition)
    {
        // The order of the two namespace strings is kept exactly as it is in ExportDefinition23,
        // so the two exports carry equal arrays.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555573) ) };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory. Its metadata says which interface the factory provides and
    /// which model definition type it binds to, each as a one-element string array.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition20(ComposablePartDefinition partDefinition)
    {
        // This metadata has no CreationPolicy key, unlike the process service builder exports.
        // ExportTypeIdentity again repeats the contract name.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555599) ) };
    }

    /// <summary>
    /// The same contract as ExportDefinition20, bound to a different model definition type. It
    /// lists two provided interfaces, merge script data and system diagram palette content.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition21(ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface is a two-element array here but has one element in ExportDefinition20,
        // so consumers must accept arrays of any length.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData", "NationalInstruments.SystemDiagram.Design.IProvideSystemDiagramPaletteContent" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555601) ) };
    }
    /// <summary>
    /// The contract name is a concrete type name, not an interface, and it equals the
    /// ExportTypeIdentity value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition22(ComposablePartDefinition partDefinition)
    {
        // CreationPolicy.NonShared tells MEF to create a new instance for each import instead of
        // reusing one. This is the only NonShared export here.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555602) ) };
    }
    /// <summary>
    /// The same two-namespace metadata as ExportDefinition19, with Accessors 33555609.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition23(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555609) ) };
    }

    /// <summary>
    /// Exports ITypeDefinitionMemberCreator. Its only metadata entry is ExportTypeIdentity, and it
    /// carries no creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition24(ComposablePartDefinition partDefinition)
    {
        // This metadata holds one key-value pair, against three to five in the other exports.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator"), "Accessors", 33555613) ) };
    }
    /// <summary>
    /// Exports a method through the XmlParserFactoryMethod contract. Its XmlLocalName and
    /// XmlNamespace entries give the XML element name ("ApplySingleTwiddleFactor") and its
    /// namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition25(ComposablePartDefinition partDefinition)
    {
        // ExportTypeIdentity here is a method signature, the type-qualified method name followed
        // by its IElementCreateInfo parameter type in parentheses. The outer call also adds a
        // "MembertType" pair holding MemberTypes.Method; this key appears only on the three method
        // exports.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ApplySingleTwiddleFactor" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftApplySingleTwiddleFactor(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100673021) ) };
    }

    /// <summary>
    /// The same pattern as ExportDefinition25 for the "ApplyTwiddleFactors" element and its method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition26(ComposablePartDefinition partDefinition)
    {
        // The XmlLocalName value and the method name in ExportTypeIdentity agree, so both must
        // change together.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ApplyTwiddleFactors" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftApplyTwiddleFactors(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100673043) ) };
    }
    /// <summary>
    /// The same pattern as ExportDefinition25 for the "SimulationRuntimeErrorGenerator" element and
    /// its method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition27(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SimulationRuntimeErrorGenerator" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SimulationRuntimeErrorGenerator(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100673066) ) };
    }
    /// <summary>
    /// An IEnvoyServiceFactory export bound by keyword ("ComponentDefinition") rather than by model
    /// definition type. It also carries ImmediateBind and MustSignalModelLoadedFromUIThread flags.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportDefinition28(ComposablePartDefinition partDefinition)
    {
        // Both bool flags are one-element arrays holding true, stored as arrays just like the
        // string entries. ProvidedInterface has two entries, so consumers must not assume each of
        // these arrays has the same length.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "BindsToKeywords", new string[] { "ComponentDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555621) ) };
    }
}
