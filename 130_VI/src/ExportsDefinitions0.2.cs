/*
 * Builds the export definitions that a composition container reads for a composable part. Each
 * method takes the part definition and returns a fresh array holding one export, or two in aay.
 * Each export is made by CachingStub0.CreateExportDefinition from a contract name, a metadata set
 * and an Accessors number. The methods share no state, do not depend on one another and can be
 * called in any order. Some values are repeated across methods: the catalog item name in aak also
 * appears in abf and abg, and the Vi namespace string appears in several methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Gives the catalog display info for the VI process item. Unlike the other methods, it fills
    /// the metadata with separate Dictionary.Add calls before creating the one export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aak(ComposablePartDefinition partDefinition)
    {
        // The array has exactly one slot, and it must be filled at index 0 before the return.
        // Otherwise the caller gets an enumerable whose only element is null.
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] target = exports;
        int index = 0;
        ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The capacity of 25 matches the 25 Add calls below, so the dictionary never resizes.
        // Adding another entry means raising this number. Dictionary.Add throws ArgumentException
        // on a repeated key, so every key here must stay unique.
        Dictionary<string, object> metadata = new Dictionary<string, object>(25);
        // Most display fields are stored as explicit nulls rather than left out, so the full set
        // of 25 keys is always present. Dictionary allows null values.
        metadata.Add("ErrorMessage", null);
        metadata.Add("DisplayName", null);
        metadata.Add("ShortName", null);
        // Synonyms is an empty string array rather than null. A reader that enumerates it gets
        // zero items instead of a null reference.
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", null);
        // The parent name uses a braced namespace followed by a local name. This form marks the
        // item as outside any palette.
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("DisplayNameResourceKey", null);
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        // This catalog item name must match ExpandedItemName and ExpandedKindName in abf and
        // FullyQualifiedKindName in abg. Changing it here alone would leave those exports pointing
        // at a different name.
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Vi}Process.Vi");
        metadata.Add("IconViewIconPath", null);
        metadata.Add("LargeIconPath", null);
        metadata.Add("PaletteIconPath", null);
        metadata.Add("PartsViewIconPath", null);
        metadata.Add("SmallIconPath", null);
        // Stored as a boxed double, so any reader must unbox it as double, not as float or int.
        metadata.Add("Weight", 0.5);
        metadata.Add("ModelDefinitionTypeLocalName", "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument");
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // The outer call receives three name/value pairs: the contract name, the metadata
        // dictionary built above, and the Accessors number.
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33554594));
        return exports;
    }

    /// <summary>
    /// Exports a shared process service builder associated with the Vi namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aal(ComposablePartDefinition partDefinition)
    {
        // Calls on StandardDictionaryGeneratorStub take a different member depending on how many
        // name/value pairs are passed. Across this class, b is called with one pair, c with two, d
        // with three, e with four, f with five, g with six and j with nine.
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]
{
"http://www.ni.com/SystemDesigner/Vi"
}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554595))
};
    }

    /// <summary>
    /// The contract and metadata are identical to aal; only the Accessors number differs. The
    /// container therefore sees three separate builders under the same contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aam(ComposablePartDefinition partDefinition)
    {
        // CreationPolicy.Shared asks the container for one shared instance rather than a new one
        // per import.
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]
{
"http://www.ni.com/SystemDesigner/Vi"
}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554597))
};
    }

    /// <summary>
    /// The third of the identical process service builder exports, distinguished from aal and aam
    /// only by its Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aan(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]
{
"http://www.ni.com/SystemDesigner/Vi"
}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554598))
};
    }

    /// <summary>
    /// Exports a trigger configuration pane content provider. CreationPolicy.NonShared makes the
    /// container create a new instance for each import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aao(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationPaneContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationPaneContentProvider", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554601))
};
    }

    /// <summary>
    /// Declares a trigger configuration type whose TriggerName is "AbortVirtualInstrument". Unlike
    /// aao, the metadata carries no creation-policy entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aap(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationType", "Metadata", StandardDictionaryGeneratorStub.c("TriggerName", "AbortVirtualInstrument", "ExportTypeIdentity", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationType"), "Accessors", 33554602))
};
    }

    /// <summary>
    /// Has the same contract and metadata as aao; only the Accessors value differs. The pair gives
    /// two pane providers under one contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aaq(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationPaneContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationPaneContentProvider", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554606))
};
    }

    /// <summary>
    /// Declares the run trigger configuration type, the counterpart of aap with TriggerName
    /// "RunVirtualInstrument".
    /// </summary>
    internal static IEnumerable<ExportDefinition> aar(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationType", "Metadata", StandardDictionaryGeneratorStub.c("TriggerName", "RunVirtualInstrument", "ExportTypeIdentity", "NationalInstruments.HelpServer.Triggers.ITriggerConfigurationType"), "Accessors", 33554607))
};
    }

    /// <summary>
    /// Exports a shared palette loader whose PaletteIdentifier is "Diagram". Consumers can select
    /// it by that metadata value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aas(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "Diagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554613))
};
    }

    /// <summary>
    /// Same as aas but for the "Panel" palette, so the diagram and the panel each get their own
    /// loader.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aat(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "Panel", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554614))
};
    }

    /// <summary>
    /// Exports an envoy service factory that provides IClipboardDataConverter and binds to the
    /// virtual instrument model definition type. Both values are passed as single-element string
    /// arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aau(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
{
"NationalInstruments.Design.IClipboardDataConverter"
}, "BindsToModelDefinitionType", new string[]
{
"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554615))
};
    }

    /// <summary>
    /// Exports a view model factory bound to two keywords, one for palette leaves and one for
    /// palette categories of unplaced items. Both keywords share a single export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aav(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IViewModelFactory", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]
{
"UnplacedItemsPaletteLeafKeyword",
"UnplacedItemsPaletteCategoryKeyword"
}, "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory"), "Accessors", 33554622))
};
    }

    /// <summary>
    /// Exports an envoy service factory providing IInitializeEnvoy for the TestPanelVIDocument
    /// model definition type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aaw(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
{
"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"
}, "BindsToModelDefinitionType", new string[]
{
"TestPanelVIDocument"
}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554627))
};
    }

    /// <summary>
    /// Exports a non-shared factory for test panel diagram preview providers. Each import receives
    /// its own instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aax(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.ITestPanelDiagramPreviewProviderFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Design.ITestPanelDiagramPreviewProviderFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554629))
};
    }

    /// <summary>
    /// Returns two exports for the same part under two contracts. Both carry the Accessors value
    /// 33554637, so both contracts are tied to the same accessor.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aay(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Compiler.IProbeValueObserverProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.VI.Compiler.IProbeValueObserverProvider"), "Accessors", 33554637)),
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.VI.Compiler.IVIProbeValueObserverProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.VI.Compiler.IVIProbeValueObserverProvider"), "Accessors", 33554637))
};
    }

    /// <summary>
    /// Exports an envoy service factory whose metadata holds six name/value pairs.
    /// ProvidedInterface lists two entries; the first packs two type names into one string
    /// separated by a comma. ImmediateBind and MustSignalModelLoadedFromUIThread are single-element
    /// bool arrays set to true. ExcludedIfKeywords names the HTML variant of the virtual
    /// instrument, so that variant is listed apart from the bound model definition type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aaz(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.g("ProvidedInterface", new string[]
{
"NationalInstruments.VI.VIWebServerEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService",
"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
}, "ImmediateBind", new bool[]
{
true
}, "MustSignalModelLoadedFromUIThread", new bool[]
{
true
}, "BindsToModelDefinitionType", new string[]
{
"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
}, "ExcludedIfKeywords", new string[]
{
"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554638))
};
    }

    /// <summary>
    /// Exports a trigger controller listing the run and abort triggers. These names are upper case,
    /// while aap and aar spell TriggerName in mixed case. Any match between them depends on how the
    /// consumer compares the strings.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aba(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.HelpServer.Triggers.ITriggerController", "Metadata", StandardDictionaryGeneratorStub.c("Triggers", new string[]
{
"RUNVIRTUALINSTRUMENT",
"ABORTVIRTUALINSTRUMENT"
}, "ExportTypeIdentity", "NationalInstruments.HelpServer.Triggers.ITriggerController"), "Accessors", 33554641))
};
    }

    /// <summary>
    /// Registers an XML parser factory method for the FloatToFixedVI element. The outer call has
    /// four pairs because it adds MemberTypes.Method under the key "MembertType", which marks the
    /// export as a method. Because of that fourth pair it uses e rather than d.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abb(ComposablePartDefinition partDefinition)
    {
        // ExportTypeIdentity names the method together with its IElementCreateInfo parameter. The
        // XmlLocalName and XmlNamespace arrays each hold one entry.
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"FloatToFixedVI"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.FloatToFixed.FloatToFixedVI(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666063))
};
    }

    /// <summary>
    /// Does the same as abb for the FloatToFixedManager element. The key spelling "MembertType" is
    /// kept as written, so a reader looking for that key finds it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abc(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"FloatToFixedManager"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.FloatToFixed.FloatToFixedManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666111))
};
    }

    /// <summary>
    /// Exports an envoy service factory that provides IUserSettingsManagerInitializer and binds to
    /// the ProjectSettings model definition type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abd(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
{
"NationalInstruments.SourceModel.IUserSettingsManagerInitializer"
}, "BindsToModelDefinitionType", new string[]
{
"ProjectSettings"
}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554676))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for FloatToFixedTerminal, completing the three
    /// float-to-fixed element parsers alongside abb and abc.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abe(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"FloatToFixedTerminal"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.FloatToFixed.FloatToFixedTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666157))
};
    }

    /// <summary>
    /// Exports a catalog item for the VI process. Keys, Types and SerializedValues are parallel:
    /// each holds one inner array of three entries matched by position. For example, position 0
    /// pairs the model definition type local name with typeof(string) and the virtual instrument
    /// type name. Position 1 pairs QualifiedNameString with string and "Function.gvi". Position 2
    /// pairs AlwaysCreateProcess with bool and "False". Adding a key means adding a type and a
    /// value at the same index in all three arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abf(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Vi}Process.Vi", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Vi}Process.Vi", "AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Public, "ErrorMessage", null, "Keys", new IEnumerable<string>[]
{
new string[]
{
"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName",
"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString",
"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"
}
}, "Types", new IEnumerable<Type>[]
{
new Type[]
{
typeof(string),
typeof(string),
typeof(bool)
}
}, "SerializedValues", new IEnumerable<string>[]
{
new string[]
{
"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument",
"Function.gvi",
"False"
}
}, "MetadataErrorMessages", new string[]
{
""
}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554682))
};
    }

    /// <summary>
    /// Declares the Vi process kind, with the software process kind as its base and IsAbstract
    /// false. Its FullyQualifiedKindName matches the name used in aak and abf.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abg(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Vi}Process.Vi", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "IsAbstract", false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554683))
};
    }

    /// <summary>
    /// Exports a shared namespace schema for the Vi namespace, with the schema version stored as a
    /// string in the metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abh(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Vi", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554684))
};
    }

    /// <summary>
    /// Exports a type service provider that provides ITypeAssetProvider for the AsyncChannel data
    /// type keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abi(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
{
"NationalInstruments.SourceModel.ITypeAssetProvider"
}, "BindsToKeywords", new string[]
{
"NationalInstruments.SourceModel.DataTypes.AsyncChannel"
}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider"), "Accessors", 33554686))
};
    }

    /// <summary>
    /// Exports the assembly resources entry, with AssemblyName and ProvidedResourcesPrefix as
    /// metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abj(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.d("AssemblyName", "NationalInstruments.VI", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", 33554693))
};
    }

    /// <summary>
    /// Registers an XML parser factory method in a different XML namespace from the other parser
    /// exports in this class. The element is named AutomaticErrorHandlingUserSetting, but
    /// ExportTypeIdentity names AutomaticErrorHandlingProjectSetting. Renaming the method does not
    /// change which element it parses, because the element name comes from XmlLocalName.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"AutomaticErrorHandlingUserSetting"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/PlatformFramework"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AutomaticErrorHandlingProjectSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666806))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for the NativeFrontPanel element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abl(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"NativeFrontPanel"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NativeFrontPanel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666895))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for the PathType element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abm(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"PathType"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PathType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666975))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for the PathToString element. The XML element name
    /// and the method name are the same.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"PathToString"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PathToString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666984))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for StringToPath, the reverse of the abn element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abo(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"StringToPath"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StringToPath(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666993))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for the OpenOrCreateOrReplaceFile element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abp(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"OpenOrCreateOrReplaceFile"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.OpenOrCreateOrReplaceFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667003))
};
    }

    /// <summary>
    /// Registers the XML parser factory method for ReadFromBinaryFile. Like every parser export
    /// here, it keys the method by one local name and one namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> abq(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"ReadFromBinaryFile"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.VI"
}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReadFromBinaryFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667013))
};
    }
}
