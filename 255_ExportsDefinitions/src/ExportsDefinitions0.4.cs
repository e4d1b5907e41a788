internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Returns a one-element array whose single export is built by
    /// CachingStub0.CreateExportDefinition from the given part definition, with keys and values
    /// passed alternately. A new array is allocated on each call, so no two calls share a
    /// collection. Here d receives three key/value pairs and e receives four.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ack(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The metadata gives the export a Shared creation policy under the MEF key
        // "System.ComponentModel.Composition.CreationPolicy". In MEF, Shared means one instance is
        // reused within a container. ExportTypeIdentity also uses the MEF metadata key and here
        // equals the contract name. The false value is boxed as bool, so readers must unbox it as
        // bool.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555495))};
    }
    /// <summary>
    /// Produces one export under the XML parser factory-method contract. Unlike ack, the outer
    /// argument list carries a fourth pair, MembertType, set to MemberTypes.Method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // XmlLocalName and XmlNamespace are each a one-element string array even though each holds
        // one value. The ExportTypeIdentity string ends with a parameter type in parentheses,
        // giving a method-style signature rather than a bare type name.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemDiagramFacadeElement"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramFacadeElement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670236))};
    }
    /// <summary>
    /// Builds a single export under the envoy service factory contract. Unlike ack, its metadata
    /// supplies no creation-policy pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // ProvidedInterface lists two strings. The first holds comma-separated type names as one
        // array element, and nothing here splits it. BindsToModelDefinitionType has two entries,
        // and ImmediateBind is a one-element bool array holding true.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Restricted.SystemDiagram.SourceModel.InteractiveAutoLayoutSystemDiagramServiceFactory+InteractiveAutoLayoutSystemDiagramService,NationalInstruments.SourceModel.InteractiveAutoLayoutEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SystemManagementDefinition"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555502))};
    }
    /// <summary>
    /// Has the same shape as acl; only the local name, the identity string and the Accessors value
    /// differ.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemDiagramNestedDiagram"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramNestedDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670250))};
    }
    /// <summary>
    /// Has the same shape as acl and acn, for the root-diagram element. Each of the three repeats
    /// the metadata layout literally, so a layout change has to be made in all of them.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aco(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemDiagramRootDiagram"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramRootDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670272))};
    }
    /// <summary>
    /// The metadata is identical to ack's apart from the Accessors value, so these two exports
    /// differ only in that number.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555506))};
    }
    /// <summary>
    /// Returns two exports from one part definition. Both carry the same metadata apart from
    /// ContractName and ExportTypeIdentity, and the same Accessors value, so one part answers two
    /// contracts.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // ComponentOrder is boxed as int 1. CreationPolicy is NonShared, which in MEF gives each
        // request its own instance. The two definitions are built from separate argument lists, so
        // editing a pair in one leaves the other unchanged.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)1, "ExportType", "CableManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555510)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWiringMetadata", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)1, "ExportType", "CableManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWiringMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555510))};
    }
    /// <summary>
    /// This is an envoy service factory export like acm, but with a single ProvidedInterface entry
    /// and no ImmediateBind pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Weight is boxed as double 0.9, so a consumer must unbox it as double. Unboxing it as
        // float or decimal throws InvalidCastException.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IDiagramAutoLayoutFacade"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SystemManagementDefinition"}, "Weight", (object)0.9, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555517))};
    }
    /// <summary>
    /// This is a parser factory-method export like acl, but its XmlNamespace differs from the
    /// namespace shared by acl, acn, aco, acw and acz.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CableWireTerminal"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.CableWireTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670396))};
    }
    /// <summary>
    /// Builds a single namespace-schema export with Shared creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> act(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // NamespaceName and SchemaVersion are plain strings rather than arrays. The version text
        // is stored as given and not parsed here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "SchemaVersion", "5.1.0f1", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555522))};
    }
    /// <summary>
    /// Returns three exports from one part. The first carries only an identity and a NonShared
    /// policy, while the other two share identical metadata under different contract names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The second and third definitions repeat the same seven metadata pairs and the same
        // Accessors value literally, so a change to one does not reach the other. The first passes
        // two metadata pairs through c, while the other two use h and add a MembertType pair in
        // the outer call. EnableLinking is boxed as bool false.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramTargetModel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramTargetModel", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555525)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.h("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", "EnableLinking", (object)false, "StaticBindingKeywords", new string[]{"SystemDiagramEnumerateTargetService"}, "XmlLocalName", new string[]{"SystemDiagramTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramTargetModel(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670463)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.h("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", "EnableLinking", (object)false, "StaticBindingKeywords", new string[]{"SystemDiagramEnumerateTargetService"}, "XmlLocalName", new string[]{"SystemDiagramTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramTargetModel(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670463))};
    }
    /// <summary>
    /// This is the only export in this file whose IsRestrictedToInternalNamespaces is true. Its
    /// metadata, like acm's, carries no creation-policy pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogBuilder", "Metadata", StandardDictionaryGeneratorStub.d("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "IsRestrictedToInternalNamespaces", (object)true, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogBuilder"), "Accessors", (object)33555527))};
    }
    /// <summary>
    /// Builds a parser factory-method export for the wire-joint element, with the same shape as
    /// acl.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CableWireJoint"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.CableWireJoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670472))};
    }
    /// <summary>
    /// DiagramType names an editor control type only as a string, so nothing here checks that such
    /// a type exists.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.ComponentEditor.Design.DistributionDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object)33555531))};
    }
    /// <summary>
    /// Matches ack except that AssociatedNamespaces holds two namespaces and the Accessors value
    /// differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555546))};
    }
    /// <summary>
    /// This parser factory-method export's identity points into a Design namespace, whereas the
    /// other parser exports here point into SourceModel.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemDocumentSctUserSetting"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDocumentSctUserSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670738))};
    }
    /// <summary>
    /// Builds the same kind of one-element result as the other methods. It first fills its 34
    /// metadata entries one by one into a Dictionary&lt;string, object&gt;, then passes that
    /// dictionary as the Metadata value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ada(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The array has exactly one slot, so adding a second export needs a larger length and
        // another index assignment.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // target refers to the same array as exports, so writing through target fills the array
        // that is returned.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        // Index 0 is the only valid slot of the length-1 array; any other value would throw
        // IndexOutOfRangeException at the assignment below.
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner = partDefinition;
        // The key strings and contract name are held in locals and each is used once, at the
        // CreateExportDefinition call.
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
        string metadataKey = "Metadata";
        // Capacity 34 equals the number of Add calls below, so the dictionary never resizes while
        // filling. Add throws ArgumentException on a duplicate key, so each key may appear only
        // once.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(34);
        // Name and MenuName hold the same text, stored exactly as written.
        metadata.Add("Name", (object)"?: NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument");
        metadata.Add("MenuName", (object)"?: NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument");
        metadata.Add("ModelDefinitionType", (object)"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition");
        // RelativeImportance is boxed as double 0.2, so readers must unbox it as double rather
        // than float or decimal.
        metadata.Add("RelativeImportance", (object)0.2);
        metadata.Add("FileAssociationIcon", (object)"");
        metadata.Add("FileExtension", (object)"");
        metadata.Add("FileExtensionName", (object)"");
        // FileDescription here and CommandLineArguments below hold brace placeholders as literal
        // text; nothing in this method substitutes them.
        metadata.Add("FileDescription", (object)"{1}");
        metadata.Add("DynamicFileTypeSupport", (object)false);
        metadata.Add("DefaultFileName", (object)"?: NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocumentType");
        metadata.Add("Zipped", (object)false);
        metadata.Add("RegistersFileExtension", (object)true);
        metadata.Add("RegisterAsDefaultEditor", (object)true);
        metadata.Add("CommandLineArguments", (object)"openDocument {0}");
        metadata.Add("AutoCreatesProject", (object)false);
        metadata.Add("CanEditInProject", (object)true);
        // default(...) supplies the zero value of that type, the same form used for
        // UserCreatableAtReadiness further down.
        metadata.Add("CanEditInProjectAtReadiness", (object)default(NationalInstruments.Core.CodeReadiness));
        // SmallImage and LargeImage are XML strings carrying a pack URI and embedded image data.
        // Both are kept verbatim as metadata values.
        metadata.Add("SmallImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/ShowSystemDiagram_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABvSURBVDhPY8zMKzZgYGCYAMT20yb2MGbll/wHsnECJDUHgbiACUiANQMxqQCkZwLIAHI0w4A9yACKwDAwgPH/f9RYIyYaoUwwYEHWgC6JCyDrGY0FiAGgTEEuOAgyoADEAHNJAyA9ARjpgDTAwAAATKMhwB8EVToAAAAASUVORK5CYII=]]></CachedImage>");
        metadata.Add("LargeImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/ShowSystemDiagram_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACzSURBVFhHYxgFAw0YoTQKyMwrTgBS9UCsMH1SLyOQ/x8sQSJA0vsAiBuB/AVgCSTABKXhAKihH0jNB2IFsAB1AMis+VCzUQCGA4CgAErTAmCYjc0BdAWjDhh1wKgDRh2AtS5AB5TUBVAmToChAN0yKlVGcIDuqNE0MOqAUQeMOgCbAw5AaVoADLOxOSAQiC9AmFQFIDNBZqMADAcAi8oPQMoRiKkZEiCzHKFmj4JRgAQYGACxFi9QJIjSPAAAAABJRU5ErkJggg==]]></CachedImage>");
        // CreateNewSmallImage and CreateNewLargeImage are the same string, and each resource-path
        // entry repeats the Uri attribute found inside it. Changing this image means updating all
        // four entries together.
        metadata.Add("CreateNewSmallImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewSmallImageResourcePath", (object)"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png");
        metadata.Add("CreateNewLargeImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewLargeImageResourcePath", (object)"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png");
        metadata.Add("PaletteImage", (object)"");
        // A Dictionary<string, object> accepts null values and requires only non-null keys. So
        // PaletteImageResourcePath here and CreateNewCommandParent below are present keys whose
        // values are null.
        metadata.Add("PaletteImageResourcePath", (object)null);
        metadata.Add("UserCreatable", (object)false);
        // Each default(...) value is boxed as its own type, so a reader has to unbox it as that
        // exact type.
        metadata.Add("UserAddable", (object)default(NationalInstruments.Shell.UserAddableState));
        metadata.Add("UserCreatableAtReadiness", (object)default(NationalInstruments.Core.CodeReadiness));
        metadata.Add("CreateNewCommandParent", (object)null);
        metadata.Add("ProvidesOverlayHelp", (object)true);
        metadata.Add("Localizable", (object)true);
        metadata.Add("Targetable", (object)true);
        metadata.Add("SingleThreaded", (object)false);
        // ExportTypeIdentity names a type that differs from the contract name, as with the
        // factory-method exports above.
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocumentType");
        // The filled dictionary becomes the value for the "Metadata" key, alongside the contract
        // name and the Accessors number. The resulting export is stored in the array's single
        // slot.
        target[index] = CachingStub0.CreateExportDefinition(owner, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555569));
        // Returns the same array that was just filled through target.
        return exports;
    }
}
