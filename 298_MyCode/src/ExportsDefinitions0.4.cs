#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{

    /// <summary>
    /// Returns one export under the BatchRuleFactory contract. Arguments to the
    /// StandardDictionaryGeneratorStub methods alternate key then value. At every call in this file
    /// b gets one pair, c two, d three and e four, so each call site's letter tracks its pair
    /// count. Here c carries SupportedDefinitionTypes and ExportTypeIdentity.
    /// SupportedDefinitionTypes is a single string, not the one-element string array that the XML
    /// parser entries use for their keys.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aly(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SourceModel.BatchRuleFactory"
                ,"Metadata", StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes", "NationalInstruments.VI.SourceModel.VirtualInstrument", "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory")
                ,"Accessors", 33555782))
        };

    /// <summary>
    /// First XML parser factory export. It has four top-level pairs (ContractName, Metadata,
    /// MembertType, Accessors), hence e rather than d. XmlLocalName and XmlNamespace are each
    /// wrapped in a one-element string array. ExportTypeIdentity is written as a method signature
    /// with one IElementCreateInfo parameter, which fits the MemberTypes.Method value under the
    /// MembertType key. In every parser entry here the local name equals the method name inside the
    /// identity: SemaphoreAcquire here, and …SemaphoreAcquire(…) in the identity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> alz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"SemaphoreAcquire"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreAcquire(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674695))
        };

    /// <summary>
    /// Same parser-entry shape as alz, for SemaphoreCreate. Only the local name, the method name
    /// inside the identity and the Accessors value differ. When copying this block for a new
    /// element, all three must change together. No two exports in this file repeat an Accessors
    /// value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ama(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"SemaphoreCreate"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreCreate(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674709))
        };

    /// <summary>
    /// Parser entry for SemaphoreRelease. The XmlNamespace string is identical in every parser
    /// entry here and equals the NamespaceName in aml. Editing it in one place leaves the others
    /// unequal.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"SemaphoreRelease"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreRelease(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674718))
        };

    /// <summary>
    /// One ExportDocumentAndFileTypeKey export whose metadata is a Dictionary sized to its 34
    /// entries. Adding an entry without raising the capacity only costs a resize. Repeating a key
    /// makes the collection initializer's Add throw ArgumentException on every call.
    /// ModelDefinitionType equals amd's BindsToModelDefinitionType, so the two change together.
    /// RelativeImportance is the exact expansion of the double nearest 0.191, which is 0.001 above
    /// amf's 0.19. FileDescription has two placeholders in String.Format style, so A and B give "A
    /// for B".
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
             new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                 "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey"
                 ,"Metadata", new global::System.Collections.Generic.Dictionary<string, object>(34)
                 {
                {"Name", "Clock-Driven Logic"},
                {"MenuName", "Clock-_Driven Logic"},
                {"ModelDefinitionType", "ProtectedClockDrivenLogic"},
                {"RelativeImportance", 0.190999999999999991673860093241648888215422630310058593750},
                {"FileAssociationIcon", "Icons/NationalInstruments.LabVIEW.ProtectedSCL.ico"},
                {"FileExtension", ".gcdl"},
                {"FileExtensionName", ""},
                {"FileDescription", "{0} for {1}"},
                {"DynamicFileTypeSupport", false},
                {"DefaultFileName", "Function"},
                {"Zipped", true},
                {"RegistersFileExtension", true},
                {"RegisterAsDefaultEditor", true},
                {"CommandLineArguments", "openCdl {0}"},
                {"AutoCreatesProject", false},
                {"CanEditInProject", true},
                {"CanEditInProjectAtReadiness", global::NationalInstruments.Core.CodeReadiness.Explore},
                {"SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_protected_scl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACCSURBVDhPY/j//z9DVn4FkPoPZmPD+OSZGCgEjCBTKAFgF2QXVOI1BZ/8wHsBbAAuJ06d0M4IovHJs0DZRAGYgcgAxQB8NoLkgOILgMx4iAjDQqBYAqmBCNK8EIrBBpEcCyBbQRjKJc4AmNewAUZQOoeycYYBSBxXTNAvIdHIBQwMAKmrZ/AAZrEyAAAAAElFTkSuQmCC]]></CachedImage>"},
                {"LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_protected_scl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADsSURBVFhHY/z//z8DOqioaQQLdrTUM4IFCABS1SMDJig9YGDUAVjTAD3B4IwCUKqGpWxiAKnqkcFoIhzNBYMzBIhJ0cjlPqnqkcFoImSB0jgBJUFNjPrRKKCHAz4CcSOEiQlo7YCPTByCvtwagQ7NSy79h+IDQCwAlae5AyZwKjg0A2mQhYFQDGJvAGIwoLUDDgCxPRA31MbobQBhEBsqBgY0dQAwS4IcwAC1GAbAYjBAj0SIAoCO+QBlggG8ICK1RUOqelyApiEASvUwGhkjy9E9CtABTRskMF/iAsD0wDjgITDqgAFulDIwAACc5WxJ7p4I2gAAAABJRU5ErkJggg==]]></CachedImage>"},
                {"CreateNewSmallImage", ""},
                {"CreateNewSmallImageResourcePath", null},
                {"CreateNewLargeImage", ""},
                {"CreateNewLargeImageResourcePath", null},
                {"PaletteImage", ""},
                {"PaletteImageResourcePath", null},
                {"UserCreatable", false},
                {"UserAddable", global::NationalInstruments.Shell.UserAddableState.DefaultToUserCreatable},
                {"UserCreatableAtReadiness", global::NationalInstruments.Core.CodeReadiness.Explore},
                {"CreateNewCommandParent", null},
                {"ProvidesOverlayHelp", false},
                {"Localizable", false},
                {"Targetable", true},
                {"SingleThreaded", false},
                {"ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ProtectedCdlDiagramDocumentType"}
               }
                  ,"Accessors", 33555788))
        };

    /// <summary>
    /// Envoy service factory bound to the ProtectedClockDrivenLogic model type from amc.
    /// ProvidedInterface is a two-element array. The first string names IInitializeEnvoy. The
    /// second holds two interface names joined by a comma inside one string, so reading the array
    /// yields two items, not three, unless the second is split. BindsToModelDefinitionType is a
    /// one-element array, and this exact string is the only link to amc.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                ,"Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy", "NationalInstruments.SourceModel.Envoys.IProtectedDocument,NationalInstruments.SourceModel.Envoys.ILockDocument"}, "BindsToModelDefinitionType", new[]{"ProtectedClockDrivenLogic"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                ,"Accessors", 33555790))
        };

    /// <summary>
    /// Companion to amf. It binds IProtectedFileService to the full ClockDrivenLogic type name, the
    /// same string amf uses as its ModelDefinitionType. Renaming that type in one method without
    /// the other breaks the textual match.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ame(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                ,"Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.SourceModel.Envoys.IProtectedFileService"}, "BindsToModelDefinitionType", new[]{"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                ,"Accessors", 33555791))
        };

    /// <summary>
    /// Counterpart of amc with 37 entries: amc's 34 keys plus
    /// CreationAllowedForModelDefinitionTypes, AllowableAsTypeFriend and
    /// CreationDisallowedForModelDefinitionTypes. The capacity of 37 matches that count. Both
    /// entries claim .gcdl and register as default editor, but they differ in Zipped,
    /// AutoCreatesProject, UserCreatable and Localizable, among others. Where amc has empty
    /// create-new and palette images with null paths, this entry gives the cached image XML and
    /// repeats its pack URI as the path. CommandLineArguments reuses {0}, so x.gcdl gives "openCdl
    /// x.gcdl, openDocument x.gcdl".
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
             new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                 "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey"
                 ,"Metadata", new global::System.Collections.Generic.Dictionary<string, object>(37)
                 {
                {"Name", "Clock-Driven Logic"},
                {"MenuName", "Clock-_Driven Logic"},
                {"ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic"},
                {"RelativeImportance", 0.190000000000000002220446049250313080847263336181640625000},
                {"FileAssociationIcon", "Icons/NationalInstruments.LabVIEW.SCL.ico"},
                {"FileExtension", ".gcdl"},
                {"FileExtensionName", ""},
                {"FileDescription", "{0} for {1}"},
                {"DynamicFileTypeSupport", false},
                {"DefaultFileName", "Function"},
                {"Zipped", false},
                {"RegistersFileExtension", true},
                {"RegisterAsDefaultEditor", true},
                {"CommandLineArguments", "openCdl {0}, openDocument {0}"},
                {"AutoCreatesProject", true},
                {"CanEditInProject", true},
                {"CanEditInProjectAtReadiness", global::NationalInstruments.Core.CodeReadiness.Explore},
                {"SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_scl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABfSURBVDhPY/j//z9DVn4FkPoPZmPD+OSZGCgEjCBTKAFgF2QXVOI1BZ/8wHsBbAAuJ06d0M4IovHJU+wFFANAJsJsxQawyVPXBeQAig1gwZdIiElgFLuAOnmBfMDAAABXwFTaK5ZYMgAAAABJRU5ErkJggg==]]></CachedImage>"},
                {"LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_scl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAB4SURBVFhHY/z//z8DOqioaQQLdrTUM4IFCABS1SMDJig9YGDUAVjTAD3B4IwCUKqGpWxiAKnqkcFoIhzNBYMzBIhJ0cjlPqnqkcFoImSB0jgBJUFNjPrRKBh1wKgDRh0AL4hIbdFQqh5WYI1GwWiDZNQBA+wABgYA/mc56YcdeB0AAAAASUVORK5CYII=]]></CachedImage>"},
                {"CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABQSURBVDhPYwCBrPyK/2AGDoBPnglKDzAY2l5gBBG4nDhtYgdBeYq9gGIAyESYrdgANnnquoAcQLEBLPgSCTEJjGIXMP7/j9cSgoBCFzAwAAA/UyIGaXe1dAAAAABJRU5ErkJggg==]]></CachedImage>"},
                {"CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_16x16.png"},
                {"CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAAGaSURBVFhH7ZU9TsNAEIU3ETRUUNKFjg6LC0BuEMQBECegpKCIU1BQcgM4AIIbOCdAoUsHHWVcRUhIwHv2LjLWrCc/XllI/qTRzO7antmZ2bXxMXqYxNYMStdqiTOrgyIGgN1vQ/WsDkrH6gw4PIZ6g/QgCaTvxsPTaAxdO+UM0BkdD7NRrjnmfBCkDFxABtlEzhPkdv5MZbh+AIkgzJJEenMd71hbpctuhySQb4y526JzwnGydTigHEFe4GAPcyzPHR8okfXN5VXMIFVCZMAgwA4CmMHsw57kszJSD/DjruGoo8/3KW3XGwzO67wAM5FomSgHwA8ztaNsBA3n55u7+7SldGuoQfwpgQOl4Iuzj+n45GuePsKm83sIs6DCElhTxfsggnhF3enUHUmSQla9nMTTUXUV0zkbrsiqzon4rjcA3Hz8GS10lNahKgPkt9u1ui5T9yJaAMGpjBrHh7djbUhZWjgDbQnqQMrShtUqvhS7ILV1H42XYOkAuKOqXWnrZf5fBupGbcJ1z79b95WlvQfaJmw8gIYx5gcAp5LnE3no9AAAAABJRU5ErkJggg==]]></CachedImage>"},
                {"CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_32x32.png"},
                {"PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewSCL_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M27.5,33.5L27.5,24.5L25.5,24.5L25.5,33.5L15.5,33.5L15.5,24.5L13.5,24.5L13.5,33.5L7.5,33.5L7.5,29.5L9.5,29.5L9.5,20.5L19.5,20.5L19.5,29.5L21.5,29.5L21.5,20.5L31.5,20.5L31.5,29.5L33.5,29.5L33.5,33.5 L27.5,33.5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M31,21v9h2v3h-5v-9h-3v9h-9v-9h-3v9H8v-3h2v-9h9v9h3v-9H31 M32,20h-1h-9h-1v1v8h-1v-8v-1h-1h-9H9v1    v8H8H7v1v3v1h1h5h1v-1v-8h1v8v1h1h9h1v-1v-8h1v8v1h1h5h1v-1v-3v-1h-1h-1v-8V20L32,20z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M9.5,15.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12,16v4h-2v-4H12 M13,15h-1h-2H9v1v4v1h1h2h1v-1v-4V15L13,15z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M9.5,9.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12,10v4h-2v-4H12 M13,9h-1h-2H9v1v4v1h1h2h1v-1v-4V9L13,9z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M21.5,15.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M24,16v4h-2v-4H24 M25,15h-1h-2h-1v1v4v1h1h2h1v-1v-4V15L25,15z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M21.5,9.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M24,10v4h-2v-4H24 M25,9h-1h-2h-1v1v4v1h1h2h1v-1v-4V9L25,9z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
                {"PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewSCL_40x40.xml"},
                {"UserCreatable", true},
                {"UserAddable", global::NationalInstruments.Shell.UserAddableState.DefaultToUserCreatable},
                {"UserCreatableAtReadiness", global::NationalInstruments.Core.CodeReadiness.Explore},
                {"CreateNewCommandParent", null},
                {"ProvidesOverlayHelp", false},
                {"Localizable", true},
                {"Targetable", true},
                {"SingleThreaded", false},
                {"CreationAllowedForModelDefinitionTypes", new[]{"NationalInstruments.MocCommon.Modeling.TypeDefinition"}},
                {"AllowableAsTypeFriend", true},
                {"CreationDisallowedForModelDefinitionTypes", new[]{"{http://www.ni.com/PlatformFramework}Project"}},
                {"ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.CdlDiagramDocumentType"}
               }
                  ,"Accessors", 33555792))
        };

    /// <summary>
    /// Parser entry for DramRequestData, with the same four-pair shape. As with every entry that
    /// carries MembertType, its Accessors value lies in the 100674xxx range; the other exports sit
    /// in the 33555xxx range. The value goes to CachingStub0.CreateExportDefinition unchanged, and
    /// this file gives it no further meaning.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"DramRequestData"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramRequestData(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674745))
        };

    /// <summary>
    /// Parser entry for DramRetrieveData. MEF compares ExportTypeIdentity metadata with an import's
    /// required type identity as strings. Any edit to the namespace or parameter text inside this
    /// signature therefore changes which imports the export can satisfy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"DramRetrieveData"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramRetrieveData(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674752))
        };

    /// <summary>
    /// Parser entry for DramWrite. The body is an allocating expression, so each call yields a new
    /// one-element array. A caller that overwrites the array's slot affects only its own copy,
    /// never later calls.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ami(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"DramWrite"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramWrite(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674761))
        };

    /// <summary>
    /// Single contract export whose only metadata pair is ExportTypeIdentity, hence b with one
    /// pair. The identity string is the contract name itself. Unlike aml and amn, it states no
    /// creation policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo"
                ,"Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo")
                ,"Accessors", 33555798))
        };

    /// <summary>
    /// Same minimal shape as amj, for the ICacheRioSessionDataType contract. The contract name and
    /// the identity are the same literal written twice, so renaming the interface means editing
    /// both strings.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType"
                ,"Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType")
                ,"Accessors", 33555801))
        };

    /// <summary>
    /// Namespace schema export with four metadata pairs, hence e. NamespaceName is the same string
    /// the parser entries use as XmlNamespace. SchemaVersion is kept as a literal string. MEF reads
    /// the System.ComponentModel.Composition.CreationPolicy key as the part's creation policy.
    /// Shared means a container hands every importer the same instance.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aml(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"
                ,"Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.FPGA", "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared)
                ,"Accessors", 33555803))
        };

    /// <summary>
    /// Envoy service factory binding only IInitializeEnvoy, where amd also lists the
    /// protected-document interfaces. The target is a VirtualInstrument model type given as a
    /// one-element array. The d call has the same three-pair shape as amd and ame.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                ,"Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                ,"Accessors", 33555804))
        };

    /// <summary>
    /// Literal factory export. Weight is the exact decimal expansion of the double nearest 0.2, so
    /// comparing it with a 0.2 literal in code gives equality. Like aml, it asks for the Shared
    /// creation policy, so importers share one instance.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory"
                ,"Metadata", StandardDictionaryGeneratorStub.d("Weight", 0.200000000000000011102230246251565404236316680908203125000, "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared)
                ,"Accessors", 33555806))
        };

    /// <summary>
    /// Last parser entry, for SclRemoteCall. Its Accessors value is the largest in this file. It
    /// keeps the rule that the XmlLocalName equals the method name inside ExportTypeIdentity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition source) =>
            new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(source, StandardDictionaryGeneratorStub.e(
                "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                ,"Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"SclRemoteCall"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SclRemoteCall(NationalInstruments.SourceModel.IElementCreateInfo)")
                ,"MembertType", global::System.Reflection.MemberTypes.Method
                ,"Accessors", 100674853))
        };
}
