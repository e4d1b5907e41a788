internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Builds the export list for a document part. A 33-entry metadata dictionary is filled with
    /// literal values, then passed along with the part, a contract name and an integer under
    /// "Accessors" to CachingStub0.CreateExportDefinition. Every call returns the single resulting
    /// ExportDefinition in a new one-element array. Unlike every other method in this class, the
    /// contract name differs from the "ExportTypeIdentity" value in the metadata, so a lookup by
    /// contract and a filter by type identity use different strings.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The capacity of 33 equals the number of Add calls below, so the dictionary fills without
        // growing; keep the two in step when keys change. Dictionary.Add throws ArgumentException
        // if any key is added twice, so a repeated key stops the method before any export is
        // returned.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(33);
        metadata.Add("Name", "?: NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument");
        metadata.Add("MenuName", "?: NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument");
        metadata.Add("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition");
        // The literal 0.2 makes this a boxed double. A reader must unbox it as double, because
        // unboxing a boxed value to any other numeric type throws InvalidCastException.
        metadata.Add("RelativeImportance", 0.2);
        // The three file-extension entries are empty strings rather than null, so a reader that
        // only tests for null finds a value in each of them.
        metadata.Add("FileAssociationIcon", "");
        metadata.Add("FileExtension", "");
        metadata.Add("FileExtensionName", "");
        // "{1}" here and "{0}" in "CommandLineArguments" are composite-format placeholders stored
        // as literal text. Nothing in this method substitutes them, so whoever reads this metadata
        // receives the braces unchanged.
        metadata.Add("FileDescription", "{1}");
        metadata.Add("DefaultFileName", "?: NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocumentType");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        // default(CodeReadiness) is the enum value whose underlying number is zero, whatever that
        // member is named; the same holds for "UserAddable" and "UserCreatableAtReadiness" below.
        metadata.Add("CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness));
        // Each image entry is a whole XML document held in one string: an XML declaration, then a
        // CachedImage element whose Uri attribute names a pack resource and whose CDATA section
        // carries the encoded image. The escaped quotes and the \r\n must survive any edit, or the
        // text stops being well-formed XML.
        metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/ShowSystemDiagram_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABvSURBVDhPY8zMKzZgYGCYAMT20yb2MGbll/wHsnECJDUHgbiACUiANQMxqQCkZwLIAHI0w4A9yACKwDAwgPH/f9RYIyYaoUwwYEHWgC6JCyDrGY0FiAGgTEEuOAgyoADEAHNJAyA9ARjpgDTAwAAATKMhwB8EVToAAAAASUVORK5CYII=]]></CachedImage>");
        metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/ShowSystemDiagram_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACzSURBVFhHYxgFAw0YoTQKyMwrTgBS9UCsMH1SLyOQ/x8sQSJA0vsAiBuB/AVgCSTABKXhAKihH0jNB2IFsAB1AMis+VCzUQCGA4CgAErTAmCYjc0BdAWjDhh1wKgDRh2AtS5AB5TUBVAmToChAN0yKlVGcIDuqNE0MOqAUQeMOgCbAw5AaVoADLOxOSAQiC9AmFQFIDNBZqMADAcAi8oPQMoRiKkZEiCzHKFmj4JRgAQYGACxFi9QJIjSPAAAAABJRU5ErkJggg==]]></CachedImage>");
        // The small and large create-new image entries hold identical text, and the two
        // ResourcePath entries after them name the same resource.
        metadata.Add("CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png");
        metadata.Add("CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png");
        // "PaletteImage" is an empty string while "PaletteImageResourcePath" and
        // "CreateNewCommandParent" are null. A reader sees these as different values, so swapping
        // one form for the other changes what consumers observe.
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        metadata.Add("UserCreatable", false);
        metadata.Add("UserAddable", default(NationalInstruments.Shell.UserAddableState));
        metadata.Add("UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness));
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", true);
        metadata.Add("Localizable", true);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        // No creation-policy entry is added to this dictionary, unlike the later methods that pass
        // a CreationPolicy value with their metadata.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocumentType");
        // The contract name, the metadata dictionary and the integer go to
        // StandardDictionaryGeneratorStub.d as alternating key and value arguments. Its result is
        // passed with the part to CreateExportDefinition.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33555077))};
    }
    /// <summary>
    /// Exports the part under a contract whose name equals its "ExportTypeIdentity" entry, passing
    /// two metadata pairs to StandardDictionaryGeneratorStub.c. Under MEF's
    /// CreationPolicy.NonShared, each import of this export gets its own new instance, unlike the
    /// Shared policy of the service exports further down.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555079))};
    }
    /// <summary>
    /// Describes one catalog item for display under the ICatalogItemDisplayInfo contract. Its 25
    /// entries give labels, resource keys, parent and item names, icon paths, and help and example
    /// fields. The four methods that follow fill the same 25 keys in another order. Only the
    /// labels, display-name resource key, catalog item name, icon paths and "Accessors" integer
    /// differ among the five, so a key added to one should be added to all of them.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("ErrorMessage", null);
        // DisplayName, ShortName and Tooltip all carry the same literal text. Only the display
        // name has a resource key; the tooltip and short-name keys are null.
        metadata.Add("DisplayName", "USB");
        metadata.Add("ShortName", "USB");
        // Synonyms is an empty array rather than null, so a reader can enumerate it without a null
        // check. SynonymResourceKeys below is null instead.
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "USB");
        // The parent is written in "{namespace}localName" form. The braces are part of the value,
        // so any comparison against it must use the same form.
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_USBDisplayName");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector");
        // IconViewIconPath, PartsViewIconPath and SmallIconPath share the 16x16 resource, and only
        // PaletteIconPath uses the 40x40 one. LargeIconPath is an empty string, not null.
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml");
        metadata.Add("LargeIconPath", "");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB40x40.xml");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml");
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml");
        // A double literal, so the boxed value unboxes only as double. Writing 0 would store an
        // Int32 and break a reader that casts the entry to double.
        metadata.Add("Weight", 0.2);
        // From here down, the model-definition, context-help and example entries are all null for
        // this item.
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // The contract name and ExportTypeIdentity are the same string in all five connector
        // methods, so this call's integer under "Accessors" is one of the few things that sets it
        // apart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555080))};
    }
    /// <summary>
    /// Same 25-key layout as the USB item, for the item whose labels read "Network adapters" and
    /// whose catalog name ends in EthernetConnector. The keys are added in a different order, which
    /// does not affect lookup by key.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Capacity 25 matches the 25 Add calls, as in each connector method. A duplicated key
        // would make Add throw before the export is built.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_EthernetDisplayName");
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml");
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet40x40.xml");
        metadata.Add("Weight", 0.2);
        metadata.Add("ErrorMessage", null);
        // The literal labels and the display-name resource key are set independently, so editing
        // one leaves the other as it was.
        metadata.Add("DisplayName", "Network adapters");
        metadata.Add("ShortName", "Network adapters");
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "Network adapters");
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}EthernetConnector");
        metadata.Add("LargeIconPath", "");
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555081))};
    }
    /// <summary>
    /// Same layout as the other connector methods, for the serial connector item. Its icons follow
    /// the same 16x16 and 40x40 naming, with the 40x40 file used only for the palette.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_SerialConnectorDisplayName");
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml");
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector40x40.xml");
        metadata.Add("Weight", 0.2);
        metadata.Add("ErrorMessage", null);
        metadata.Add("DisplayName", "Serial ports");
        metadata.Add("ShortName", "Serial ports");
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "Serial ports");
        // All five connector items use the same parent, whose local name is NotInPalette.
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialConnector");
        metadata.Add("LargeIconPath", "");
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555082))};
    }
    /// <summary>
    /// Same layout for the GPIB connector item. Its DisplayName, ShortName and Tooltip are the same
    /// short literal.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_GpibConnectorDisplayName");
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml");
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector40x40.xml");
        metadata.Add("Weight", 0.2);
        metadata.Add("ErrorMessage", null);
        metadata.Add("DisplayName", "GPIB");
        metadata.Add("ShortName", "GPIB");
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "GPIB");
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        // Each of the five methods uses a different local name in the same namespace here, which
        // is what keeps their catalog item names distinct.
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibConnector");
        metadata.Add("LargeIconPath", "");
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555083))};
    }
    /// <summary>
    /// Same layout for the Thunderbolt connector item, the last of the five catalog entries in this
    /// class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_ThunderboltDisplayName");
        metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml");
        metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml");
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml");
        metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt40x40.xml");
        metadata.Add("Weight", 0.2);
        metadata.Add("ErrorMessage", null);
        metadata.Add("DisplayName", "Thunderbolt");
        metadata.Add("ShortName", "Thunderbolt");
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "Thunderbolt");
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", null);
        metadata.Add("ShortNameResourceKey", null);
        metadata.Add("SynonymResourceKeys", null);
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}ThunderboltConnector");
        metadata.Add("LargeIconPath", "");
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // As in every method here, a new array is created per call, so two callers never receive
        // the same array instance.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555084))};
    }
    /// <summary>
    /// Exports a process service builder with MEF's Shared creation policy, under which a container
    /// hands one instance to all of its imports. The metadata lists one associated namespace in a
    /// one-element string array and sets IsRestrictedToInternalNamespaces to false.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555087))};
    }
    /// <summary>
    /// Exports a palette loader for the palette identified as "SystemDiagram", with Shared policy.
    /// ExcludedIfKeywords is a two-element array holding "Modes" and "Replace", built anew on each
    /// call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> zz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "SystemDiagram", "ExcludedIfKeywords", new string[]{"Modes", "Replace"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555098))};
    }
    /// <summary>
    /// Exports a palette type with the same "SystemDiagram" identifier as the loader above. It adds
    /// a type identifier, a display name, Weight and UserCreatable false, passed as seven key and
    /// value pairs to StandardDictionaryGeneratorStub.h. The 0d suffix keeps Weight a double,
    /// matching the 0.2 weights of the catalog items.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.h("PaletteIdentifier", "SystemDiagram", "PaletteTypeIdentifier", "SystemDiagramPaletteType", "PaletteName", "SystemDesigner palette", "Weight", 0d, "UserCreatable", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555099))};
    }
    /// <summary>
    /// Exports an event source provider whose type name serves as both contract name and
    /// ExportTypeIdentity, with Shared policy and no other metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aab(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555110))};
    }
    /// <summary>
    /// Same two-entry pattern for the remote systems support checker: the contract name repeated as
    /// ExportTypeIdentity, plus a Shared creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aac(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.RemoteSystemsSupportChecker", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.RemoteSystemsSupportChecker", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555115))};
    }
    /// <summary>
    /// Same two-entry pattern for the device status updater contract, again with Shared policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aad(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDeviceStatusUpdater", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDeviceStatusUpdater", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555127))};
    }
    /// <summary>
    /// Passes the same contract name, namespace array and flags as zy and differs only in its
    /// "Accessors" integer. That integer is therefore all that tells the two export definitions
    /// apart.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aae(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555144))};
    }
}
