/*
 * Supplies Managed Extensibility Framework export definitions for composable parts. Each method
 * takes the ComposablePartDefinition that owns the export and returns a new one-element array
 * holding one ExportDefinition from CachingStub0.CreateExportDefinition. Each export is described
 * by a contract name, a metadata set and an Accessors number. MEF matches imports by the contract
 * name and by the ExportTypeIdentity metadata entry, which is why each metadata set repeats a type
 * name. Two methods fill large catalog display-info dictionaries entry by entry, nineteen return
 * process service builder exports that differ only in their Accessors value and namespace list,
 * and the rest describe envoy service factories, a palette data factory, a member creator and
 * three XML parser factory methods. None of the methods reads or writes a field of this class, so
 * they can be called in any order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the single catalog display-info export for a derived clock. All of its presentation
    /// data travels as export metadata, so an importer can read names, icons and palette placement
    /// from the ExportDefinition without creating the part. The contract is the display-info
    /// interface and the Accessors value is 33555518.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetDerivedClockDisplayInfoExports(ComposablePartDefinition partDefinition)
    {
        // Capacity 25 equals the number of entries added below, so the dictionary never grows
        // while it is filled. Adding a key means raising this number or accepting one resize.
        // Dictionary.Add throws ArgumentException on a repeated key, so each key may appear only
        // once.
        var metadata = new Dictionary<string, object>(25);
        // Keys with a null value are still added rather than left out, so the key is present with
        // a null value. Dictionary accepts null values, and a lookup through the indexer returns
        // null here instead of throwing KeyNotFoundException.
        metadata.Add("DisplayNameResourceKey", null);
        // Icon locations are WPF pack URIs that name an image resource inside a referenced
        // assembly. The small icon points at the 16x16 image, while the large, palette, parts-view
        // and icon-view entries all share the same 32x32 image.
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_16x16");
        metadata.Add("LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32");
        metadata.Add("SynonymResourceKeys", null);
        // The literal 0.5 is boxed as a double, so a reader must unbox it as double. Unboxing it
        // as float or decimal throws InvalidCastException.
        metadata.Add("Weight", 0.5);
        metadata.Add("ErrorMessage", null);
        // DisplayName, ShortName and Tooltip carry literal text here, while their matching
        // ResourceKey entries stay null.
        metadata.Add("DisplayName", "Derived clock");
        metadata.Add("ShortName", "Derived clock");
        // Synonyms is an empty array rather than null, so code that enumerates it gets no items
        // without needing a null check.
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "Derived clock");
        // The parent and catalog item names use the {namespace}localName form of an XML expanded
        // name. The braces and the namespace part belong to the value and must be kept when it is
        // edited.
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        // Both display-info methods give the same parent name, so the catalog item name is what
        // tells their exports apart in the metadata.
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DerivedClock");
        // The model definition type stays null here. The second display-info method sets it
        // instead.
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        // MEF compares this entry with an import's required type identity. Changing it would hide
        // the export from imports that demand this type, even when the contract name still
        // matches.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");

        // The helper receives alternating key and value arguments: the contract name, the
        // dictionary built above under Metadata, and an Accessors number. Its result is wrapped in
        // a new one-element array to satisfy the IEnumerable return type.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555518))
        };
    }

    /// <summary>
    /// Has the same shape as the derived-clock method but describes another catalog item. Every
    /// text, tooltip, resource-key and icon entry is null, so a caller asking for a label or icon
    /// gets null. This export names a model definition type instead. The Accessors value is
    /// 33555519.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSclViDisplayInfoExports(ComposablePartDefinition partDefinition)
    {
        // The 25 keys are the same set as in the first method, added in a different order.
        // Capacity again equals the entry count, and lookups by key do not depend on insertion
        // order.
        var metadata = new Dictionary<string, object>(25);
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
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi");
        metadata.Add("IconViewIconPath", null);
        metadata.Add("LargeIconPath", null);
        metadata.Add("PaletteIconPath", null);
        metadata.Add("PartsViewIconPath", null);
        metadata.Add("SmallIconPath", null);
        // The value is the same boxed double as in the first method, so the same unboxing rule
        // applies.
        metadata.Add("Weight", 0.5);
        // The model type is written as a full dotted type name under the LocalName key, while the
        // Namespace key stays null, so the whole identifier lives in one entry.
        metadata.Add("ModelDefinitionTypeLocalName", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic");
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");

        // The contract and type identity are the same as in the first method. Only the metadata
        // and the Accessors value separate the two exports, so an import of this contract that
        // accepts many exports can match both.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555519))
        };
    }

    /// <summary>
    /// Exports a process service builder tied to one associated namespace and not restricted to
    /// internal namespaces. The CreationPolicy entry is Shared, so MEF matches it to imports that
    /// require Shared or Any, but not to an import that requires NonShared. The Accessors value is
    /// 33555523.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports1(ComposablePartDefinition partDefinition)
    {
        // The metadata argument lists four key and value pairs. AssociatedNamespaces is a string
        // array even with one element, so readers must treat it as a list.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555523)) };
    }

    /// <summary>
    /// Identical to GetProcessServiceBuilderExports1 except for the Accessors value 33555524. The
    /// contract, namespace, restriction flag and creation policy are the same, so the two exports
    /// differ only in that number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports2(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555524)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555527.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports3(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555527)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555528.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports4(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555528)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555529.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports5(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555529)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555530.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports6(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555530)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555531.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports7(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555531)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555532.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports8(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555532)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555534.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports9(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555534)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555540.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports10(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555540)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555542.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports11(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555542)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555544.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports12(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555544)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555552.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports13(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555552)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555557.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports14(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555557)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555559.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports15(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555559)) };
    }

    /// <summary>
    /// Same metadata as the previous builder exports. The Accessors value is 33555562.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports16(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555562)) };
    }

    /// <summary>
    /// Last of the numbered builder exports, with the same metadata and the Accessors value
    /// 33555564. Every Accessors number in this class is distinct, so an edit that copies a method
    /// must change that value as well.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetProcessServiceBuilderExports17(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555564)) };
    }

    /// <summary>
    /// Same contract, restriction flag and Shared policy as the numbered builder exports.
    /// AssociatedNamespaces here holds two entries rather than one: the system model namespace used
    /// above, plus a common system model namespace. The Accessors value is 33555573.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetCommonProcessServiceBuilderExports1(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555573)) };
    }

    /// <summary>
    /// Exports an envoy service factory keyed by model definition type. ProvidedInterface and
    /// BindsToModelDefinitionType are string arrays naming one type each. No creation policy entry
    /// is given, so MEF treats the export as Any and it can match imports that require either
    /// Shared or NonShared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetBitfileEnvoyServiceFactoryExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555599)) };
    }

    /// <summary>
    /// Uses the same contract as the bitfile factory, but binds to a different model definition
    /// type. ProvidedInterface lists two interfaces, so this one export advertises both. As above,
    /// no creation policy is given.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetIPIntegrationEnvoyServiceFactoryExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData", "NationalInstruments.SystemDiagram.Design.IProvideSystemDiagramPaletteContent" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555601)) };
    }

    /// <summary>
    /// The contract name is the factory's own type name rather than an interface, so only imports
    /// that ask for that exact contract see it. Its policy is NonShared, so it does not match
    /// imports that require Shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetExternalIPPaletteDataServiceFactoryExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555602)) };
    }

    /// <summary>
    /// Second common builder export. Its metadata is identical to
    /// GetCommonProcessServiceBuilderExports1, including both namespaces, and its Accessors value
    /// is 33555609.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetCommonProcessServiceBuilderExports2(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555609)) };
    }

    /// <summary>
    /// The metadata holds only ExportTypeIdentity, with no creation policy or namespace keys, so
    /// imports can select this member creator by contract and type alone.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetTypeDefinitionMemberCreatorExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator"), "Accessors", 33555613)) };
    }

    /// <summary>
    /// Exports a method rather than a type. MembertType is MemberTypes.Method, and the type
    /// identity is a method signature that takes one IElementCreateInfo parameter, the form MEF
    /// uses for a delegate-shaped export. XmlLocalName and XmlNamespace are one-element arrays that
    /// give the XML element name and namespace this parser factory is keyed by.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetApplySingleTwiddleFactorParserExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ApplySingleTwiddleFactor" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftApplySingleTwiddleFactor(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100673021)) };
    }

    /// <summary>
    /// Same parser contract and XML namespace as the previous method. It differs in the element
    /// local name, the method in the type identity and the Accessors value 100673043.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetApplyTwiddleFactorsParserExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ApplyTwiddleFactors" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftApplyTwiddleFactors(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100673043)) };
    }

    /// <summary>
    /// A third parser factory method export in the same XML namespace. The element name and method
    /// are its own, and its Accessors value is 100673066.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSimulationRuntimeErrorGeneratorParserExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SimulationRuntimeErrorGenerator" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SimulationRuntimeErrorGenerator(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100673066)) };
    }

    /// <summary>
    /// Envoy service factory keyed by a keyword rather than a model definition type, through
    /// BindsToKeywords. ImmediateBind and MustSignalModelLoadedFromUIThread are single-element bool
    /// arrays set to true, and ProvidedInterface is a two-element string array. As with the other
    /// envoy factories, no creation policy entry is given.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetComponentDefinitionBindOnLoadedExports(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "BindsToKeywords", new string[] { "ComponentDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555621)) };
    }
}
