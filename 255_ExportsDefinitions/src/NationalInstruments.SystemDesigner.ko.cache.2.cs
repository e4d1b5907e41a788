/*
 * Supplies MEF export definitions for composable parts through a set of static methods. Each
 * method takes a ComposablePartDefinition and returns a one-element ExportDefinition array built
 * by CachingStub0.CreateExportDefinition. Every method builds that call's argument from literal
 * name/value pairs: a ContractName, a nested Metadata set, an Accessors integer and, for the first
 * three methods, a MembertType of MemberTypes.Method. The methods share no fields and rely on no
 * call order. In every shown call, the StandardDictionaryGeneratorStub helper used matches the
 * number of pairs passed: b takes one, c two, d three, e four and f five. The one larger metadata
 * set is written as a Dictionary literal instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;


/// <summary>
/// A class for holding static definitions for Exports.
/// </summary>
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> xw(ComposablePartDefinition partDefinition)
    {
        // Declares a method export, marked by MembertType set to MemberTypes.Method, under the
        // XmlParserFactoryMethod contract. Its metadata gives the Mapping element local name and
        // its XML namespace, each as a one-element string array. ExportTypeIdentity is the
        // metadata key MEF compares with an import's required type identity. Here that identity is
        // a method signature taking IElementCreateInfo, so it has to stay in step with the
        // exported member's signature for a typed import to match it.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] { "Mapping" }, 
                            "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Mapping(NationalInstruments.SourceModel.IElementCreateInfo)"), 
                    "MembertType", MemberTypes.Method, "Accessors", 100668021))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> xx(ComposablePartDefinition partDefinition)
    {
        // Has the same shape as the Mapping export above, changing only the local name
        // MappingManager, the method identity string and the Accessors value. These first three
        // methods are the only ones with four outer pairs. In line with the pair-count pattern,
        // they call e where the type exports call d, so removing MembertType would leave three
        // pairs and a d call.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] { "MappingManager" }, 
                            "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.MappingManager(NationalInstruments.SourceModel.IElementCreateInfo)"), 
                    "MembertType", MemberTypes.Method, "Accessors", 100668062))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> xy(ComposablePartDefinition partDefinition)
    {
        // Third XmlParserFactoryMethod export. The XmlLocalName is Superimposition while the
        // exported method identity is SuperimpositionMapping, so the element name and the member
        // name are separate literals and need not match. MemberTypes comes from System.Reflection,
        // which is why that namespace is imported.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] { "Superimposition" }, 
                            "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.SuperimpositionMapping(NationalInstruments.SourceModel.IElementCreateInfo)"), 
                    "MembertType", MemberTypes.Method, "Accessors", 100668093))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> xz(ComposablePartDefinition partDefinition)
    {
        // Declares a type export under the ICatalogBuilder contract; with no MembertType pair, the
        // outer set has three pairs. This export and the next pass true for
        // IsRestrictedToInternalNamespaces, while all eight IProcessServiceBuilder exports pass
        // false under the same key, so the flag is set per export. AssociatedNamespaces is an
        // array even with one entry.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.ICatalogBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SoftFrontPanel/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", true, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogBuilder"), 
                    "Accessors", 33555154))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> ya(ComposablePartDefinition partDefinition)
    {
        // Exports ISystemDiagramCatalogDisplayInfoBuilder with the same namespace and restriction
        // flag as the ICatalogBuilder export. It adds one more pair under the key MEF uses for
        // part creation policy, set to CreationPolicy.Shared. That extra pair brings the inner set
        // to four pairs, so the call is e rather than the d used just above.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramCatalogDisplayInfoBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SoftFrontPanel/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", true, 
                            "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramCatalogDisplayInfoBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555155))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yb(ComposablePartDefinition partDefinition)
    {
        // Exports IPushCommandContent with two metadata pairs: a BindsToKeywords array holding
        // StudioWindow, and the type identity. It gives no creation-policy pair, unlike the Shared
        // entries elsewhere, so no policy is stated in this metadata.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IPushCommandContent", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.c(
                            "BindsToKeywords", new string[] { "StudioWindow" }, 
                            "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), 
                    "Accessors", 33555156))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yc(ComposablePartDefinition partDefinition)
    {
        // Has the smallest metadata set in the file: only ExportTypeIdentity, equal to the
        // SoftFrontPanelPage contract name, as in the other type exports where contract and
        // identity are the same type name. Adding a second pair here would, by the pair-count
        // pattern, mean calling c instead of b.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.SoftFrontPanel.Launcher.SoftFrontPanelPage", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.b(
                            "ExportTypeIdentity", "NationalInstruments.Restricted.SoftFrontPanel.Launcher.SoftFrontPanelPage"), 
                    "Accessors", 33555157))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yd(ComposablePartDefinition partDefinition)
    {
        // Exports SubpageFactory with a TopLevelPageIdentifier held as a braced GUID string and a
        // Weight of 0.2 as a double. The identifier stays a string, not a Guid value, so any
        // comparison with it is a string comparison unless a consumer parses it. The
        // ICatalogItemDisplayInfo export below also carries a double Weight, 0.5.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.Launcher.View.SubpageFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "TopLevelPageIdentifier", "{CAE9A952-83A3-4055-B413-D446F971A8F2}", 
                            "Weight", 0.2, 
                            "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.SubpageFactory"), 
                    "Accessors", 33555162))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> ye(ComposablePartDefinition partDefinition)
    {
        // First of several IEnvoyServiceFactory exports. ProvidedInterface is a one-element array
        // whose single string joins two type names with a comma. BindsToModelDefinitionType names
        // SharedResourceCollection. The later yj export binds to the same model definition type
        // with a different provided interface, so both factories are declared for that type.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "ProvidedInterface", new string[] { "NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService" }, 
                            "BindsToModelDefinitionType", new string[] { "SharedResourceCollection" }, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
                    "Accessors", 33555167))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yf(ComposablePartDefinition partDefinition)
    {
        // One of eight IProcessServiceBuilder exports, all with IsRestrictedToInternalNamespaces
        // false. They differ in AssociatedNamespaces, in Accessors and, for yr, in lacking the
        // creation-policy pair. This one, for the Common system-model namespace, has the same
        // metadata as yy; only their Accessors values, 33555169 and 33555242, tell them apart.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/Common/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555169))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yg(ComposablePartDefinition partDefinition)
    {
        // Exports IFacadeFactory for the SharedResourceCollection model definition type, with
        // Shared creation policy. The key here is ModelDefinitionType with a plain string value.
        // The envoy exports instead use BindsToModelDefinitionType with a string array, so the two
        // entries differ in both name and value shape.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.MetaDiagram.SourceModel.IFacadeFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "ModelDefinitionType", "SharedResourceCollection", 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.MetaDiagram.SourceModel.IFacadeFactory", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555170))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yh(ComposablePartDefinition partDefinition)
    {
        // IProcessServiceBuilder export for the SystemModelCore namespace, the same namespace the
        // three XmlParserFactoryMethod exports at the top give as XmlNamespace. It carries the
        // Shared creation-policy pair, so its inner set has four pairs like yf.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555171))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yi(ComposablePartDefinition partDefinition)
    {
        // Exports INamespaceSchema for the SharedResourceCollection namespace with Shared creation
        // policy and a SchemaVersion string. NamespaceName is a single string here, whereas the
        // builder exports list namespaces in arrays. The version is a literal that this file never
        // parses, so any version comparison is left to the code that reads the metadata.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "NamespaceName", "http://www.ni.com/SharedResourceCollection", 
                            "SchemaVersion", "5.2.0f0", 
                            "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555177))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yj(ComposablePartDefinition partDefinition)
    {
        // Second IEnvoyServiceFactory export bound to the SharedResourceCollection model
        // definition type, providing IProjectItemInfo. It has the same keys as ye and the same
        // binding value, differing only in ProvidedInterface and Accessors.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "ProvidedInterface", new string[] { "NationalInstruments.ProjectExplorer.IProjectItemInfo" }, 
                            "BindsToModelDefinitionType", new string[] { "SharedResourceCollection" }, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
                    "Accessors", 33555178))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yk(ComposablePartDefinition partDefinition)
    {
        // IProcessServiceBuilder export for the SharedResourceCollection system-model namespace.
        // Its metadata is the same as ym's, and differs from yr's only by the creation-policy
        // pair. Three exports thus share this contract and namespace, told apart by Accessors
        // 33555187, 33555191 and 33555204.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SharedResourceCollection/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555187))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yl(ComposablePartDefinition partDefinition)
    {
        // Builds the ICatalogItemDisplayInfo metadata as a Dictionary literal with capacity 25,
        // equal to its 25 entries, so no resize happens while it fills. Most values are null, but
        // each key is still present, so TryGetValue on DisplayName returns true with null rather
        // than false. Synonyms is an empty string array while SynonymResourceKeys is null, so
        // readers must handle both forms. The parent and item names use the braced
        // {namespace}local form.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", 
                    "Metadata", 
                        new Dictionary<string, object>(25)
                        {
                            { "ErrorMessage", null },
                            { "DisplayName", null },
                            { "ShortName", null },
                            { "Synonyms", new String[0] },
                            { "Tooltip", null },
                            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
                            { "DisplayNameResourceKey", null },
                            { "TooltipResourceKey", null },
                            { "ShortNameResourceKey", null },
                            { "SynonymResourceKeys", null },
                            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection" },
                            { "IconViewIconPath", null },
                            { "LargeIconPath", null },
                            { "PaletteIconPath", null },
                            { "PartsViewIconPath", null },
                            { "SmallIconPath", null },
                            { "Weight", 0.5 },
                            { "ModelDefinitionTypeLocalName", "SharedResourceCollection" },
                            { "ModelDefinitionTypeNamespace", null },
                            { "ContextHelpDomain", null },
                            { "ContextHelpId", null },
                            { "ContextHelpMoc", null },
                            { "ContextHelpDifferentiator", null },
                            { "ExampleIdentifier", null },
                            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
                        }, 
                    "Accessors", 33555190))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> ym(ComposablePartDefinition partDefinition)
    {
        // Has the same contract, namespace, flag and Shared policy as yk; only Accessors differs.
        // Nothing links the two literal sets, so an edit meant for both has to be made in each
        // method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SharedResourceCollection/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555191))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yn(ComposablePartDefinition partDefinition)
    {
        // Exports IProvideViewModels for the SharedResourceCollectionDocumentEditControl diagram
        // type. DiagramType is a full type name held as a string, not a Type, so renaming or
        // moving that control does not cause a compile error here. The string has to be updated by
        // hand.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IProvideViewModels", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "DiagramType", "NationalInstruments.Restricted.SharedResourceCollections.Design.SharedResourceCollectionDocumentEditControl", 
                            "PresentationTypes", "", 
                            "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), 
                    "Accessors", 33555194))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yo(ComposablePartDefinition partDefinition)
    {
        // IEnvoyServiceFactory export whose ProvidedInterface array has two elements, the first
        // comma-joining two names. Its ImmediateBind array holds a single true, so the two arrays
        // differ in length. It binds by keyword to the SharedResource Moc name. yp declares the
        // same interfaces and ImmediateBind but binds by model definition type instead.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "ProvidedInterface", new string[] { "NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, 
                            "ImmediateBind", new bool[] { true }, 
                            "BindsToKeywords", new string[] { "NationalInstruments.SharedResource.Moc" }, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
                    "Accessors", 33555196))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yp(ComposablePartDefinition partDefinition)
    {
        // Twin of yo, with BindsToKeywords replaced by BindsToModelDefinitionType set to
        // SharedResourceCollection. Together the two methods declare the same provided interfaces
        // once for a keyword binding and once for a model-type binding.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "ProvidedInterface", new string[] { "NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, 
                            "ImmediateBind", new bool[] { true }, 
                            "BindsToModelDefinitionType", new string[] { "SharedResourceCollection" }, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
                    "Accessors", 33555197))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yq(ComposablePartDefinition partDefinition)
    {
        // Envoy factory whose first ProvidedInterface element comma-joins seven compiler, observer
        // and composition type names, with the targeted-binding interface as a second element. It
        // binds to the same keyword as yo and sets ImmediateBind to true. Here the keyword pair is
        // passed before ImmediateBind, the reverse of yo's argument order.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, 
                            "BindsToKeywords", new string[] { "NationalInstruments.SharedResource.Moc" }, 
                            "ImmediateBind", new bool[] { true }, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
                    "Accessors", 33555203))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yr(ComposablePartDefinition partDefinition)
    {
        // The only IProcessServiceBuilder export without a creation-policy pair, so its inner set
        // has three pairs and goes through d rather than e. Otherwise it matches yk and ym in
        // namespace and restriction flag.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SharedResourceCollection/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"), 
                    "Accessors", 33555204))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> ys(ComposablePartDefinition partDefinition)
    {
        // Matches yq in ProvidedInterface and ImmediateBind. It differs only in the keyword, which
        // names the SharedResourceCollection Moc instead of the SharedResource Moc, and in
        // Accessors. The two keywords are separate literals, so editing one leaves the other
        // export unchanged.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, 
                            "BindsToKeywords", new string[] { "NationalInstruments.SharedResourceCollection.Moc" }, 
                            "ImmediateBind", new bool[] { true }, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
                    "Accessors", 33555205))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yt(ComposablePartDefinition partDefinition)
    {
        // Exports IDiagramContentPolicy with Shared creation policy for the
        // SystemDesignEditControl keyword. With the next three methods it forms a two-by-two set:
        // content policy and diagram policy, each declared for both the SystemDesignEditControl
        // and SystemManagementEditControl keywords.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramContentPolicy", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "BindsToKeywords", new string[] { "NI.SystemDesigner.SystemDesignEditControl" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramContentPolicy", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555227))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yu(ComposablePartDefinition partDefinition)
    {
        // Diagram-policy counterpart of yt for the same keyword and Shared policy, with Accessors
        // 33555228 following yt's 33555227.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramPolicy", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "BindsToKeywords", new string[] { "NI.SystemDesigner.SystemDesignEditControl" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramPolicy", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555228))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yv(ComposablePartDefinition partDefinition)
    {
        // Content policy for the SystemManagementEditControl keyword. It has the same shape as yt,
        // changing only the keyword string and the Accessors value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramContentPolicy", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "BindsToKeywords", new string[] { "NI.SystemDesigner.SystemManagementEditControl" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramContentPolicy", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555229))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yw(ComposablePartDefinition partDefinition)
    {
        // Diagram policy for SystemManagementEditControl, the last of the four policy exports. All
        // four pass three inner pairs ending in the Shared creation policy.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramPolicy", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.d(
                            "BindsToKeywords", new string[] { "NI.SystemDesigner.SystemManagementEditControl" }, 
                            "ExportTypeIdentity", "NationalInstruments.Restricted.MetaDiagram.Design.IDiagramPolicy", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555230))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yx(ComposablePartDefinition partDefinition)
    {
        // IProcessServiceBuilder export for the plain SystemModel namespace. yz repeats it pair
        // for pair, apart from Accessors: 33555238 here and 33555245 there.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555238))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yy(ComposablePartDefinition partDefinition)
    {
        // Repeats yf for the Common system-model namespace with its own Accessors value. Across
        // the eight IProcessServiceBuilder exports, the Common namespace appears twice, the plain
        // SystemModel namespace twice, SystemModelCore once and the SharedResourceCollection one
        // three times.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/Common/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555242))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> yz(ComposablePartDefinition partDefinition)
    {
        // Second export for the plain SystemModel namespace, matching yx in every pair except
        // Accessors.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.e(
                            "AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModel" }, 
                            "IsRestrictedToInternalNamespaces", false, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", 
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
                    "Accessors", 33555245))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> za(ComposablePartDefinition partDefinition)
    {
        // Exports ICatalogItemExport with five metadata pairs, the largest set passed to a helper
        // here, and the only call using f. AccessModifier is the CatalogAccessModifier.Public enum
        // value rather than a string. ExpandedItemName and ExpandedKindName use the braced
        // {namespace}local form, the kind adding a Process. prefix, and ErrorMessage is passed as
        // null.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.f(
                            "AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Public, 
                            "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}DocumentationNode", 
                            "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.DocumentationNode", 
                            "ErrorMessage", null, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), 
                    "Accessors", 33555248))
        };
    }

    /// <summary>
    /// Returns the export definitions for the ComposablePartDefinition.
    /// </summary>
    /// <param name="partDefinition">The definition for the part.</param>
    /// <returns>The list of export definitions.</returns>
    internal static IEnumerable<ExportDefinition> zb(ComposablePartDefinition partDefinition)
    {
        // Second catalog item export in the same Decoration namespace, with the same access
        // modifier and a null ErrorMessage. Its item local name is SystemHardwareLine while the
        // kind is Process.SystemHardwareArrow. The item and kind names are separate literals, so
        // changing one does not change the other.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", 
                    "Metadata", 
                        StandardDictionaryGeneratorStub.f(
                            "AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Public, 
                            "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}SystemHardwareLine", 
                            "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.SystemHardwareArrow", 
                            "ErrorMessage", null, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), 
                    "Accessors", 33555249))
        };
    }

}
