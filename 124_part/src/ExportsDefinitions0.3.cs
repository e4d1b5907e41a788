internal static partial class ExportsDefinitions0
{
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aly(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    // The array length is fixed at one. Adding a second export would need a longer array, because
    // a write at index 1 would throw IndexOutOfRangeException.
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // exports is the same array object as result, not a copy, so the write through exports[index]
    // further down is what the method returns.
    System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
    int index = 0;
    // part refers to the same ComposablePartDefinition as @as; it is only a second name for the
    // argument.
    System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = @as;
    string contractNameKey = "ContractName";
    string contractName = "NationalInstruments.SourceModel.BatchRuleFactory";
    string metadataKey = "Metadata";
    // ExportTypeIdentity is given the same text as the contract name. MEF compares that metadata
    // key with an import's required type identity, so changing either string can stop existing
    // imports from matching. SupportedDefinitionTypes lists a single definition type name. The
    // Accessors number is passed through unchanged.
    exports[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes", "NationalInstruments.VI.SourceModel.VirtualInstrument", "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"), "Accessors", 33555782));
    return result;
  }
  /// <summary>
  /// Declares a method export rather than a type export under the XmlParserFactoryMethod contract.
  /// The XML element name and namespace in the metadata tie the method to one element kind.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> alz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // XmlLocalName and XmlNamespace each hold a one-element string array, not a plain string.
    // ExportTypeIdentity names a method signature whose only parameter is IElementCreateInfo, and
    // the extra MembertType pair carries MemberTypes.Method. Together these mark the exported
    // member as a method, so its identity has to keep the signature form.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SemaphoreAcquire"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreAcquire(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674695));
    return result;
  }
  /// <summary>
  /// Same shape as alz. Only the XML local name, the method named in ExportTypeIdentity and the
  /// Accessors number differ.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ama(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SemaphoreCreate"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreCreate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674709));
    return result;
  }
  /// <summary>
  /// Same shape as alz, for the SemaphoreRelease element in the same XML namespace.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SemaphoreRelease"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreRelease(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674718));
    return result;
  }
  /// <summary>
  /// Describes a document and file type through a large metadata dictionary filled entry by entry,
  /// and exports it under ExportDocumentAndFileTypeKey. amf exports a second entry with the same
  /// file extension. The two differ in their model definition type and in the values marked below.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
    int index = 0;
    System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = @as;
    string contractNameKey = "ContractName";
    string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
    string metadataKey = "Metadata";
    // The capacity of 34 equals exactly the 34 Add calls that follow, so the dictionary never
    // resizes. Dictionary.Add throws ArgumentException on a repeated key, so each key may appear
    // only once.
    System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(34);
    metadata.Add("Name", "クロック駆動論理");
    // The underscore before the letter in parentheses follows the WPF access-key convention for
    // menu text.
    metadata.Add("MenuName", "クロック駆動論理(_D)");
    // The model definition type is the short name ProtectedClockDrivenLogic. amd binds its envoy
    // service factory to the same string, so the two values must change together.
    metadata.Add("ModelDefinitionType", "ProtectedClockDrivenLogic");
    // The value 0.191 is slightly higher than the 0.19 that amf stores for the same .gcdl
    // extension. It is written as a double literal, so the dictionary holds a boxed double.
    metadata.Add("RelativeImportance", 0.191);
    metadata.Add("FileAssociationIcon", "Icons/NationalInstruments.LabVIEW.ProtectedSCL.ico");
    // The extension is the same .gcdl as in amf.
    metadata.Add("FileExtension", ".gcdl");
    metadata.Add("FileExtensionName", "");
    // The value is a composite format string with two placeholders. Whatever formats it must
    // supply two arguments, or String.Format throws FormatException.
    metadata.Add("FileDescription", "{0} for {1}");
    metadata.Add("DynamicFileTypeSupport", false);
    metadata.Add("DefaultFileName", "関数");
    // Zipped is true here and false in amf. That difference separates the two otherwise matching
    // registrations of .gcdl.
    metadata.Add("Zipped", true);
    metadata.Add("RegistersFileExtension", true);
    metadata.Add("RegisterAsDefaultEditor", true);
    // The value holds a single command with a {0} placeholder. amf lists two commands, separated
    // by a comma.
    metadata.Add("CommandLineArguments", "openCdl {0}");
    metadata.Add("AutoCreatesProject", false);
    metadata.Add("CanEditInProject", true);
    // default(...) stores the zero value of the CodeReadiness enum, not a named member chosen
    // here. The same holds for UserAddable and UserCreatableAtReadiness below.
    metadata.Add("CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness));
    // Each image value is a whole XML document kept as one string, with escaped quotes and \r\n.
    // It holds a pack URI and inline data inside CDATA. Edit it only as a whole unit.
    metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_protected_scl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACCSURBVDhPY/j//z9DVn4FkPoPZmPD+OSZGCgEjCBTKAFgF2QXVOI1BZ/8wHsBbAAuJ06d0M4IovHJs0DZRAGYgcgAxQB8NoLkgOILgMx4iAjDQqBYAqmBCNK8EIrBBpEcCyBbQRjKJc4AmNewAUZQOoeycYYBSBxXTNAvIdHIBQwMAKmrZ/AAZrEyAAAAAElFTkSuQmCC]]></CachedImage>");
    metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_protected_scl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADsSURBVFhHY/z//z8DOqioaQQLdrTUM4IFCABS1SMDJig9YGDUAVjTAD3B4IwCUKqGpWxiAKnqkcFoIhzNBYMzBIhJ0cjlPqnqkcFoImSB0jgBJUFNjPrRKKCHAz4CcSOEiQlo7YCPTByCvtwagQ7NSy79h+IDQCwAlae5AyZwKjg0A2mQhYFQDGJvAGIwoLUDDgCxPRA31MbobQBhEBsqBgY0dQAwS4IcwAC1GAbAYjBAj0SIAoCO+QBlggG8ICK1RUOqelyApiEASvUwGhkjy9E9CtABTRskMF/iAsD0wDjgITDqgAFulDIwAACc5WxJ7p4I2gAAAABJRU5ErkJggg==]]></CachedImage>");
    // The create-new and palette images are empty strings, and their resource paths are null. amf
    // fills all six entries, and null values are allowed in a Dictionary<string, object>.
    metadata.Add("CreateNewSmallImage", "");
    metadata.Add("CreateNewSmallImageResourcePath", null);
    metadata.Add("CreateNewLargeImage", "");
    metadata.Add("CreateNewLargeImageResourcePath", null);
    metadata.Add("PaletteImage", "");
    metadata.Add("PaletteImageResourcePath", null);
    // UserCreatable is false here, which fits the empty create-new images above. amf sets it to
    // true.
    metadata.Add("UserCreatable", false);
    metadata.Add("UserAddable", default(NationalInstruments.Shell.UserAddableState));
    metadata.Add("UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness));
    metadata.Add("CreateNewCommandParent", null);
    metadata.Add("ProvidesOverlayHelp", false);
    // Localizable is false here and true in amf.
    metadata.Add("Localizable", false);
    metadata.Add("Targetable", true);
    metadata.Add("SingleThreaded", false);
    // ExportTypeIdentity names the document type rather than the contract. It is added last, so
    // the count stays at the 34 the capacity assumes.
    metadata.Add("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ProtectedCdlDiagramDocumentType");
    // The filled dictionary becomes the value under the Metadata key, next to the contract name
    // and the Accessors number.
    exports[index] = CachingStub0.CreateExportDefinition((part), StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555788));
    return result;
  }
  /// <summary>
  /// Exports an IEnvoyServiceFactory whose metadata lists the interfaces it provides and the model
  /// definition type it binds to.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // ProvidedInterface is a two-element array. Its second element is a single string that holds
    // two interface names separated by a comma, so the array has two entries, not three.
    // BindsToModelDefinitionType matches the ModelDefinitionType written in amc.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy", "NationalInstruments.SourceModel.Envoys.IProtectedDocument,NationalInstruments.SourceModel.Envoys.ILockDocument"}, "BindsToModelDefinitionType", new string[]{"ProtectedClockDrivenLogic"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555790));
    return result;
  }
  /// <summary>
  /// Same shape as amd, with one provided interface. It binds to the full ClockDrivenLogic type
  /// name that amf uses as its ModelDefinitionType.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ame(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProtectedFileService"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555791));
    return result;
  }
  /// <summary>
  /// The second document and file type export for .gcdl. It follows amc's layout but adds palette
  /// and create-new images and the creation allow and deny lists.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = result;
    int index = 0;
    System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = @as;
    string contractNameKey = "ContractName";
    string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
    string metadataKey = "Metadata";
    // The capacity of 37 equals the entries added below: 33 direct Add calls, plus
    // CreationAllowedForModelDefinitionTypes, AllowableAsTypeFriend,
    // CreationDisallowedForModelDefinitionTypes and ExportTypeIdentity. Together these give 37, so
    // no resize happens.
    System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(37);
    metadata.Add("Name", "クロック駆動論理");
    metadata.Add("MenuName", "クロック駆動論理(_D)");
    // This full type name is the string that ame's BindsToModelDefinitionType must equal.
    metadata.Add("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic");
    metadata.Add("RelativeImportance", 0.19);
    metadata.Add("FileAssociationIcon", "Icons/NationalInstruments.LabVIEW.SCL.ico");
    metadata.Add("FileExtension", ".gcdl");
    metadata.Add("FileExtensionName", "");
    metadata.Add("FileDescription", "{0} for {1}");
    metadata.Add("DynamicFileTypeSupport", false);
    metadata.Add("DefaultFileName", "関数");
    // Zipped is false here, against true in amc.
    metadata.Add("Zipped", false);
    metadata.Add("RegistersFileExtension", true);
    metadata.Add("RegisterAsDefaultEditor", true);
    // The value holds two commands in one string, separated by a comma, and each command uses the
    // {0} placeholder.
    metadata.Add("CommandLineArguments", "openCdl {0}, openDocument {0}");
    // AutoCreatesProject is true here and false in amc.
    metadata.Add("AutoCreatesProject", true);
    metadata.Add("CanEditInProject", true);
    metadata.Add("CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness));
    metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_scl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABfSURBVDhPY/j//z9DVn4FkPoPZmPD+OSZGCgEjCBTKAFgF2QXVOI1BZ/8wHsBbAAuJ06d0M4IovHJU+wFFANAJsJsxQawyVPXBeQAig1gwZdIiElgFLuAOnmBfMDAAABXwFTaK5ZYMgAAAABJRU5ErkJggg==]]></CachedImage>");
    metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_scl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAB4SURBVFhHY/z//z8DOqioaQQLdrTUM4IFCABS1SMDJig9YGDUAVjTAD3B4IwCUKqGpWxiAKnqkcFoIhzNBYMzBIhJ0cjlPqnqkcFoImSB0jgBJUFNjPrRKBh1wKgDRh0AL4hIbdFQqh5WYI1GwWiDZNQBA+wABgYA/mc56YcdeB0AAAAASUVORK5CYII=]]></CachedImage>");
    // The create-new images come in pairs: the cached XML image, then the same pack URI on its own
    // under the ResourcePath key. The two must name the same resource.
    metadata.Add("CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABQSURBVDhPYwCBrPyK/2AGDoBPnglKDzAY2l5gBBG4nDhtYgdBeYq9gGIAyESYrdgANnnquoAcQLEBLPgSCTEJjGIXMP7/j9cSgoBCFzAwAAA/UyIGaXe1dAAAAABJRU5ErkJggg==]]></CachedImage>");
    metadata.Add("CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_16x16.png");
    metadata.Add("CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAAGaSURBVFhH7ZU9TsNAEIU3ETRUUNKFjg6LC0BuEMQBECegpKCIU1BQcgM4AIIbOCdAoUsHHWVcRUhIwHv2LjLWrCc/XllI/qTRzO7antmZ2bXxMXqYxNYMStdqiTOrgyIGgN1vQ/WsDkrH6gw4PIZ6g/QgCaTvxsPTaAxdO+UM0BkdD7NRrjnmfBCkDFxABtlEzhPkdv5MZbh+AIkgzJJEenMd71hbpctuhySQb4y526JzwnGydTigHEFe4GAPcyzPHR8okfXN5VXMIFVCZMAgwA4CmMHsw57kszJSD/DjruGoo8/3KW3XGwzO67wAM5FomSgHwA8ztaNsBA3n55u7+7SldGuoQfwpgQOl4Iuzj+n45GuePsKm83sIs6DCElhTxfsggnhF3enUHUmSQla9nMTTUXUV0zkbrsiqzon4rjcA3Hz8GS10lNahKgPkt9u1ui5T9yJaAMGpjBrHh7djbUhZWjgDbQnqQMrShtUqvhS7ILV1H42XYOkAuKOqXWnrZf5fBupGbcJ1z79b95WlvQfaJmw8gIYx5gcAp5LnE3no9AAAAABJRU5ErkJggg==]]></CachedImage>");
    metadata.Add("CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_32x32.png");
    // The palette image is vector path XML kept inside CDATA, starting with a byte-order mark,
    // instead of bitmap data. Like the other images, treat it as one opaque string.
    metadata.Add("PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewSCL_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M27.5,33.5L27.5,24.5L25.5,24.5L25.5,33.5L15.5,33.5L15.5,24.5L13.5,24.5L13.5,33.5L7.5,33.5L7.5,29.5L9.5,29.5L9.5,20.5L19.5,20.5L19.5,29.5L21.5,29.5L21.5,20.5L31.5,20.5L31.5,29.5L33.5,29.5L33.5,33.5 L27.5,33.5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M31,21v9h2v3h-5v-9h-3v9h-9v-9h-3v9H8v-3h2v-9h9v9h3v-9H31 M32,20h-1h-9h-1v1v8h-1v-8v-1h-1h-9H9v1    v8H8H7v1v3v1h1h5h1v-1v-8h1v8v1h1h9h1v-1v-8h1v8v1h1h5h1v-1v-3v-1h-1h-1v-8V20L32,20z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M9.5,15.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12,16v4h-2v-4H12 M13,15h-1h-2H9v1v4v1h1h2h1v-1v-4V15L13,15z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M9.5,9.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12,10v4h-2v-4H12 M13,9h-1h-2H9v1v4v1h1h2h1v-1v-4V9L13,9z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M21.5,15.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M24,16v4h-2v-4H24 M25,15h-1h-2h-1v1v4v1h1h2h1v-1v-4V15L25,15z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M21.5,9.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M24,10v4h-2v-4H24 M25,9h-1h-2h-1v1v4v1h1h2h1v-1v-4V9L25,9z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
    metadata.Add("PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewSCL_40x40.xml");
    // UserCreatable is true, so the create-new images above are used here, unlike amc.
    metadata.Add("UserCreatable", true);
    metadata.Add("UserAddable", default(NationalInstruments.Shell.UserAddableState));
    metadata.Add("UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness));
    metadata.Add("CreateNewCommandParent", null);
    metadata.Add("ProvidesOverlayHelp", false);
    metadata.Add("Localizable", true);
    metadata.Add("Targetable", true);
    metadata.Add("SingleThreaded", false);
    // allowedMetadata refers to the same dictionary as metadata, so the Add through it goes into
    // metadata and counts toward the 37.
    System.Collections.Generic.Dictionary<string, object> allowedMetadata = metadata;
    string allowedKey = "CreationAllowedForModelDefinitionTypes";
    // The allowed types are held in a one-element string array. Further types would need a longer
    // array.
    string[] allowedTypes = new string[1];
    allowedTypes[0] = "NationalInstruments.MocCommon.Modeling.TypeDefinition";
    allowedMetadata.Add(allowedKey, allowedTypes);
    metadata.Add("AllowableAsTypeFriend", true);
    // disallowedMetadata is also the same dictionary object as metadata, not a second dictionary.
    System.Collections.Generic.Dictionary<string, object> disallowedMetadata = metadata;
    string disallowedKey = "CreationDisallowedForModelDefinitionTypes";
    string[] disallowedTypes = new string[1];
    // This entry is written as a namespace in braces followed by a local name. The allowed list
    // above uses a dotted type name.
    disallowedTypes[0] = "{http://www.ni.com/PlatformFramework}Project";
    disallowedMetadata.Add(disallowedKey, disallowedTypes);
    // ExportTypeIdentity again names the document type and is added last, making the 37th entry.
    metadata.Add("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.CdlDiagramDocumentType");
    exports[index] = CachingStub0.CreateExportDefinition((part), StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555792));
    return result;
  }
  /// <summary>
  /// A method export for the DramRequestData element, with the same shape as alz.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DramRequestData"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramRequestData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674745));
    return result;
  }
  /// <summary>
  /// A method export for the DramRetrieveData element. Only the element name, the method identity
  /// and the Accessors number differ from amg.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DramRetrieveData"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramRetrieveData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674752));
    return result;
  }
  /// <summary>
  /// A method export for the DramWrite element in the same XML namespace as the other parser
  /// exports.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ami(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DramWrite"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674761));
    return result;
  }
  /// <summary>
  /// The smallest form of export in this class. Its metadata carries only ExportTypeIdentity, set
  /// to the same text as the contract name.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // The metadata is built with StandardDictionaryGeneratorStub.b from one key and value pair,
    // not with the larger calls used elsewhere.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo"), "Accessors", 33555798));
    return result;
  }
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // Same minimal form as amj, for a different contract. The contract name and ExportTypeIdentity
    // must stay equal for type-identity matching.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType"), "Accessors", 33555801));
    return result;
  }
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aml(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // NamespaceName equals the XmlNamespace string used by every parser export in this class.
    // SchemaVersion is stored as plain text. The System.ComponentModel.Composition.CreationPolicy
    // key is MEF's part creation policy metadata name, so Shared lets imports that require a
    // shared instance match this export.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.FPGA", "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555803));
    return result;
  }
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // Binds an envoy service factory that provides only IInitializeEnvoy to the VirtualInstrument
    // model definition type.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555804));
    return result;
  }
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // Weight is stored as the double 0.2. The CreationPolicy entry marks this ILiteralFactory
    // export as Shared, in the same way as aml.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "Metadata", StandardDictionaryGeneratorStub.d("Weight", 0.2, "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555806));
    return result;
  }
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> amo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    System.ComponentModel.Composition.Primitives.ExportDefinition[] result = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
    // A method export for the SclRemoteCall element, with the same shape as the other
    // XmlParserFactoryMethod exports. It pairs one element name with one method identity.
    result[0] = CachingStub0.CreateExportDefinition((@as), StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SclRemoteCall"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SclRemoteCall(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674853));
    return result;
  }
}
