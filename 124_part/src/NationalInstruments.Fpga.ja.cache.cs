internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Builds the one export for a service whose contract name and ExportTypeIdentity are the same
    /// type name, so it is matched by its own type rather than through an interface.
    /// CreationPolicy.NonShared is boxed as object, so the metadata value keeps its enum type.
    /// Under that policy the composition container gives each importer a new instance.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ass(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService", "System.ComponentModel.Composition.CreationPolicy", ((object)(System.ComponentModel.Composition.CreationPolicy.NonShared))), "Accessors", 33556535))};
    }
    
    /// <summary>
    /// Exports an envoy service factory. Its metadata carries three one-element string arrays: the
    /// provided interface, the model definition type and the keywords. A consumer reading these
    /// keys gets string arrays, not plain strings. Unlike ass and asu, there is no CreationPolicy
    /// key here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ast(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {
                                "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "BindsToModelDefinitionType", new string[] {
                                "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "BindsToKeywords", new string[] {
                                "NationalInstruments.LabVIEW.FPGA.HLS.Moc"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556536))};
    }
    
    /// <summary>
    /// Registers a process service builder whose AssociatedNamespaces array has two entries.
    /// IsRestrictedToInternalNamespaces is a boxed false. CreationPolicy.Shared means the container
    /// reuses one instance for every importer instead of building one per request.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/SystemModel",
                                "http://www.ni.com/Builders/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", ((object)(false)), "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", ((object)(System.ComponentModel.Composition.CreationPolicy.Shared))), "Accessors", 33556539))};
    }
    
    /// <summary>
    /// Palette loader export with a plain-string PaletteIdentifier and a one-element keyword array.
    /// ate exports the same contract with a different identifier and no keywords, so the two
    /// exports differ only by this metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                                "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", ((object)(System.ComponentModel.Composition.CreationPolicy.Shared))), "Accessors", 33556540))};
    }
    
    /// <summary>
    /// Builds the document-type export in steps instead of one inline call. First 35 metadata
    /// entries are added one by one. Then the dictionary is passed as the Metadata value, and the
    /// resulting definition is written into the one-slot array that is returned.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] tempVar = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // tempVar2 refers to the same array as tempVar, and tempVar3 is slot 0. The assignment at
        // the end goes through tempVar2 and is what fills tempVar. Without it the method would
        // return an array holding null.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] tempVar2 = tempVar;
        int tempVar3 = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition tempVar4 = owningPart;
        string tempVar5 = "ContractName";
        string tempVar6 = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
        string tempVar7 = "Metadata";
        // The capacity of 35 equals the number of Add calls below, counted key by key, so the
        // dictionary never has to grow; raise it when adding a key. Dictionary.Add throws
        // ArgumentException on a repeated key, so each key may appear only once.
        System.Collections.Generic.Dictionary<string, object> tempVar8 = new System.Collections.Generic.Dictionary<string, object>(35);
        // MenuName is the Name text plus a parenthesized suffix that starts with an underscore;
        // the rest of the text is identical.
        tempVar8.Add("Name", "外部FPGA IP");
        tempVar8.Add("MenuName", "外部FPGA IP(_F)");
        tempVar8.Add("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition");
        // RelativeImportance is boxed as a double. Unboxing needs the exact type, so casting it to
        // float or decimal would throw InvalidCastException.
        tempVar8.Add("RelativeImportance", 0.8);
        tempVar8.Add("FileAssociationIcon", "");
        tempVar8.Add("FileExtension", ".eip");
        tempVar8.Add("FileExtensionName", "");
        // FileDescription and CommandLineArguments keep the composite-format placeholders {1} and
        // {0} as literal text; nothing here fills them in. Formatting "{1}" with String.Format
        // needs at least two arguments, otherwise it throws FormatException.
        tempVar8.Add("FileDescription", "{1}");
        tempVar8.Add("DynamicFileTypeSupport", false);
        tempVar8.Add("DefaultFileName", "関数");
        tempVar8.Add("Zipped", false);
        tempVar8.Add("RegistersFileExtension", false);
        tempVar8.Add("RegisterAsDefaultEditor", true);
        tempVar8.Add("CommandLineArguments", "openDocument {0}");
        tempVar8.Add("AutoCreatesProject", false);
        tempVar8.Add("CanEditInProject", true);
        // The enum value is cast from the integer 0 and boxed as its enum type, not as int. A
        // boxed enum and a boxed int with the same number do not compare equal, so code matching
        // this entry has to use the enum type.
        tempVar8.Add("CanEditInProjectAtReadiness", ((NationalInstruments.Core.CodeReadiness)(0)));
        // SmallImage holds a serialized CachedImage element whose Uri attribute names the 16x16
        // resource. CreateNewSmallImage below is the same string, and
        // CreateNewSmallImageResourcePath repeats its URI. Changing the icon means editing all
        // three so they stay in step.
        tempVar8.Add("SmallImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADISURBVDhPY/z//z8DJYAJSpMNKDYA7IWs/Ap0fzROm9jRgEUcBBYCcQFQ/gOIA3OBIxBfhDDB7AUQJhgcBOJGKAax44H4ABCDATwQgbaBBO2BJjOCBYAA6gKwayAiCHVAbAgUv0BOGMBsFwAR5BgQAKUfgAgWMBM/cAA6G+aFBCCWB+KJQOeDDSDGBSD/1kMxSFMhUHMBkAYDYlyAEojogOKEBDYA6EcHIAUOVRAbiBVAbGIAzAX7gVgfwgSzQYFFFBjo3MjAAAAHUkBof4l05QAAAABJRU5ErkJggg==]]></CachedImage>");
        // LargeImage works like SmallImage, for the 32x32 resource. It is repeated word for word
        // in CreateNewLargeImage, and CreateNewLargeImageResourcePath carries the same pack URI
        // again.
        tempVar8.Add("LargeImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6VYLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHHOAdyLrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTIZSiaT5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU7Z/m632ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0GXC4Xm3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERFEaKYAzhIrdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sTIjo0DWAEt4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAAAASUVORK5CYII=]]></CachedImage>");
        tempVar8.Add("CreateNewSmallImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADISURBVDhPY/z//z8DJYAJSpMNKDYA7IWs/Ap0fzROm9jRgEUcBBYCcQFQ/gOIA3OBIxBfhDDB7AUQJhgcBOJGKAax44H4ABCDATwQgbaBBO2BJjOCBYAA6gKwayAiCHVAbAgUv0BOGMBsFwAR5BgQAKUfgAgWMBM/cAA6G+aFBCCWB+KJQOeDDSDGBSD/1kMxSFMhUHMBkAYDYlyAEojogOKEBDYA6EcHIAUOVRAbiBVAbGIAzAX7gVgfwgSzQYFFFBjo3MjAAAAHUkBof4l05QAAAABJRU5ErkJggg==]]></CachedImage>");
        tempVar8.Add("CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png");
        tempVar8.Add("CreateNewLargeImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6VYLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHHOAdyLrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTIZSiaT5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU7Z/m632ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0GXC4Xm3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERFEaKYAzhIrdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sTIjo0DWAEt4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAAAASUVORK5CYII=]]></CachedImage>");
        tempVar8.Add("CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png");
        // Unlike the PNG entries, PaletteImage puts XML inside its CDATA section: a nine-grid path
        // list for a 40x40 drawing. Its Uri attribute is the same string as
        // PaletteImageResourcePath in the next entry, so the two must be changed together.
        tempVar8.Add("PaletteImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/Palette/Images/ExternalIP_40x40.xml""><![CDATA[<?xml version=""1.0"" encoding=""utf-8""?>
<NineGridDictionary>
  <ColorTable />
  <Items>
    <NineGridPathList Height=""40"" Width=""40"">
      <Paths>
        <NineGridPath Color=""#FF4C4C4C"" Data=""F1 M16.252,33H3.954v-3.724h3.441V15.724H3.954V12h12.298v3.724H12.81v13.553h3.441V33z"" />
        <NineGridPath Color=""#FF4C4C4C"" Data=""F1 M38,18.628c0,0.94-0.165,1.859-0.494,2.757s-0.799,1.653-1.41,2.264    c-0.837,0.827-1.77,1.453-2.8,1.876c-1.03,0.423-2.311,0.635-3.843,0.635h-3.37V33h-5.416V12h8.913    c1.335,0,2.461,0.115,3.378,0.346c0.917,0.23,1.728,0.576,2.433,1.037c0.846,0.555,1.493,1.265,1.939,2.13    C37.777,16.377,38,17.415,38,18.628z M32.401,18.749c0-0.591-0.16-1.1-0.48-1.527c-0.32-0.427-0.691-0.725-1.114-0.893    c-0.564-0.226-1.114-0.35-1.65-0.373c-0.536-0.024-1.251-0.035-2.144-0.035h-0.93v6.275h1.551c0.921,0,1.681-0.055,2.278-0.168    c0.597-0.113,1.098-0.339,1.502-0.676c0.348-0.3,0.599-0.659,0.755-1.077S32.401,19.349,32.401,18.749z"" />
      </Paths>
    </NineGridPathList>
  </Items>
</NineGridDictionary>]]></CachedImage>");
        tempVar8.Add("PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/Palette/Images/ExternalIP_40x40.xml");
        tempVar8.Add("UserCreatable", true);
        tempVar8.Add("UserAddable", ((NationalInstruments.Shell.UserAddableState)(0)));
        tempVar8.Add("UserCreatableAtReadiness", ((NationalInstruments.Core.CodeReadiness)(0)));
        // CreateNewCommandParent is stored with a null value. Dictionary allows null values and
        // only rejects null keys, so the key exists and TryGetValue returns true but gives null,
        // which is not the same as a missing key.
        tempVar8.Add("CreateNewCommandParent", null);
        tempVar8.Add("ProvidesOverlayHelp", true);
        tempVar8.Add("Localizable", false);
        tempVar8.Add("Targetable", true);
        tempVar8.Add("SingleThreaded", false);
        // tempVar9 is the same dictionary as tempVar8, so the entry added through it lands in the
        // metadata passed on at the end.
        System.Collections.Generic.Dictionary<string, object> tempVar9 = tempVar8;
        string tempVar10 = "CreationDisallowedForModelDefinitionTypes";
        string[] tempVar11 = new string[1];
        // The one-element array holds one model definition type written as a brace-qualified
        // {namespace}Name. Because it is stored as string[], the value stays an array in the
        // metadata even with a single item.
        tempVar11[0] = "{http://www.ni.com/PlatformFramework}Project";
        tempVar9.Add(tempVar10, tempVar11);
        // ExportTypeIdentity is added last and is not the same as the contract name. The export is
        // offered under the document-and-file-type-key contract, while its identity names the
        // document type class.
        tempVar8.Add("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocumentType");
        // Passes the contract name, the metadata dictionary and the literal Accessors value to
        // CachingStub0.CreateExportDefinition, and stores the returned definition in slot 0.
        tempVar2[tempVar3] = CachingStub0.CreateExportDefinition(tempVar4, StandardDictionaryGeneratorStub.d(tempVar5, tempVar6, tempVar7, tempVar8, "Accessors", 33556559));
        // The returned ExportDefinition[] is exposed as IEnumerable, so callers see a sequence
        // with exactly one item.
        return tempVar;
    }
    
    /// <summary>
    /// Exports a document class under its own type name with NonShared policy, the same shape as
    /// ass, so each import gets a separate instance.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument", "System.ComponentModel.Composition.CreationPolicy", ((object)(System.ComponentModel.Composition.CreationPolicy.NonShared))), "Accessors", 33556560))};
    }
    
    /// <summary>
    /// Builds a tool-window export in the same steps as asw: a metadata dictionary sized exactly,
    /// filled, then wrapped into slot 0 of the returned one-element array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        // As in asw, tempVar2 refers to this same array, so the final write through it is what
        // puts the definition into the returned value.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] tempVar = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] tempVar2 = tempVar;
        int tempVar3 = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition tempVar4 = owningPart;
        string tempVar5 = "ContractName";
        string tempVar6 = "NationalInstruments.Shell.IToolWindowType";
        string tempVar7 = "Metadata";
        // The capacity of 13 equals the number of Add calls that follow; keep the two equal when
        // adding or removing keys.
        System.Collections.Generic.Dictionary<string, object> tempVar8 = new System.Collections.Generic.Dictionary<string, object>(13);
        // UniqueID is a GUID string in braces and is different from the one in atg. Name and
        // MenuName below hold the same text.
        tempVar8.Add("UniqueID", "{6512DE7D-649D-4403-A4FC-60CE55A60EC3}");
        tempVar8.Add("Name", "サンプリングプローブ");
        tempVar8.Add("MenuName", "サンプリングプローブ");
        tempVar8.Add("SmallImagePath", "pack://application:,,,/NationalInstruments.Fpga;component/Resources/SamplingProbesPane_16x16.png");
        tempVar8.Add("LargeImagePath", "");
        // Creation time, mode and location are enums cast from the integers 3, 0 and 4. atg uses
        // 3, 1 and 4, so of these three settings the two tool windows differ only in creation
        // mode.
        tempVar8.Add("DefaultCreationTime", ((NationalInstruments.Shell.ToolWindowCreationTime)(3)));
        tempVar8.Add("DefaultCreationMode", ((NationalInstruments.Shell.ToolWindowCreationMode)(0)));
        tempVar8.Add("DefaultLocation", ((NationalInstruments.Shell.ToolWindowLocation)(4)));
        tempVar8.Add("AssociatedDocumentType", "");
        // Weight is boxed as a double here (0.42; atg uses 0.41), while atf stores Weight as the
        // float 0.1F. A reader of Weight must unbox to whichever type the matching export used.
        tempVar8.Add("Weight", 0.42);
        tempVar8.Add("ForceOpenPinned", false);
        // VisibleInApplicationMenu is a VisibilityOption cast from 2, the same value atg uses.
        tempVar8.Add("VisibleInApplicationMenu", ((NationalInstruments.Shell.VisibilityOption)(2)));
        tempVar8.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
        // Same final step as asw: the definition goes into slot 0 through tempVar2, and tempVar is
        // returned.
        tempVar2[tempVar3] = CachingStub0.CreateExportDefinition(tempVar4, StandardDictionaryGeneratorStub.d(tempVar5, tempVar6, tempVar7, tempVar8, "Accessors", 33556582));
        return tempVar;
    }
    
    /// <summary>
    /// Envoy service factory export whose ProvidedInterface array has one element: a single string
    /// naming two types joined by a comma, not two elements. Unlike ast, it has no model definition
    /// type key and is bound by keyword only.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] {
                                "NationalInstruments.Restricted.Fpga.Design.EstimateDialogCacheService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToKeywords", new string[] {
                                "NationalInstruments.LabVIEW.FPGA.HLS.Moc"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556589))};
    }
    
    /// <summary>
    /// Exports a method rather than a type. MembertType, spelled as it stands, is
    /// MemberTypes.Method, and ExportTypeIdentity includes a parameter list, so the identity names
    /// a factory that takes IElementCreateInfo. XmlLocalName and XmlNamespace are one-element
    /// arrays that pair an element name with its namespace.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ata(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
                                "VISamplingProbeInstanceProperties"}, "XmlNamespace", new string[] {
                                "http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.VISamplingProbeInstanceProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100685167))};
    }
    
    /// <summary>
    /// Push-command content export bound to one diagram-control keyword. atj binds the same
    /// contract to three keywords, this one among them, and ath binds it to a document keyword.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> atb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                                "NationalInstruments.VI.Design.VIDiagramControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556636))};
    }
    
    /// <summary>
    /// Method export with the same shape as ata and atd. Its XmlNamespace differs from theirs, and
    /// its element name is a file-manager type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> atc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
                                "SamplingProbeTdmsFileManager"}, "XmlNamespace", new string[] {
                                "http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.SamplingProbeTdmsFileManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100685257))};
    }
    
    /// <summary>
    /// Third XML parser factory method export. It has the same XmlNamespace as ata, so the two are
    /// told apart only by XmlLocalName and their identities.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> atd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
                                "VISamplingProbe"}, "XmlNamespace", new string[] {
                                "http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.VISamplingProbe(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100685310))};
    }
    
    /// <summary>
    /// Second palette loader export. Its PaletteIdentifier differs from asv and it has no
    /// BindsToKeywords entry; both use CreationPolicy.Shared.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ate(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "Icon", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", ((object)(System.ComponentModel.Composition.CreationPolicy.Shared))), "Accessors", 33556650))};
    }
    
    /// <summary>
    /// Returns two definitions from one call, the only method here that does. The first uses the
    /// class's own name as its contract, the second the project-initialization interface. Both
    /// carry Weight 0.1F and the same Accessors value, so importers of either contract read the
    /// same weight.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> atf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.1F, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitialization"), "Accessors", 33556653)),
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.1F, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", 33556653))};
    }
    
    /// <summary>
    /// Second tool-window export, built in the same steps as asy with its own UniqueID.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> atg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] tempVar = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] tempVar2 = tempVar;
        int tempVar3 = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition tempVar4 = owningPart;
        string tempVar5 = "ContractName";
        string tempVar6 = "NationalInstruments.Shell.IToolWindowType";
        string tempVar7 = "Metadata";
        // The capacity of 13 matches the Add calls below, as in asy; keep them equal.
        System.Collections.Generic.Dictionary<string, object> tempVar8 = new System.Collections.Generic.Dictionary<string, object>(13);
        tempVar8.Add("UniqueID", "{EFCD08BE-3286-4F00-B10B-C64BBBCD7EDB}");
        tempVar8.Add("Name", "固定小数点に変換");
        tempVar8.Add("MenuName", "固定小数点に変換");
        tempVar8.Add("SmallImagePath", "pack://application:,,,/NationalInstruments.Fpga;component/Resources/ConvertToFixedPoint.png");
        tempVar8.Add("LargeImagePath", "");
        tempVar8.Add("DefaultCreationTime", ((NationalInstruments.Shell.ToolWindowCreationTime)(3)));
        // Creation mode is cast from 1 here where asy uses 0; time and location match asy.
        tempVar8.Add("DefaultCreationMode", ((NationalInstruments.Shell.ToolWindowCreationMode)(1)));
        tempVar8.Add("DefaultLocation", ((NationalInstruments.Shell.ToolWindowLocation)(4)));
        tempVar8.Add("AssociatedDocumentType", "");
        tempVar8.Add("Weight", 0.41);
        // ForceOpenPinned is true here where asy has false. It is a boxed bool, so a reader must
        // unbox it as bool.
        tempVar8.Add("ForceOpenPinned", true);
        tempVar8.Add("VisibleInApplicationMenu", ((NationalInstruments.Shell.VisibilityOption)(2)));
        tempVar8.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
        // The definition is written into slot 0 through tempVar2, which fills the tempVar array
        // returned below.
        tempVar2[tempVar3] = CachingStub0.CreateExportDefinition(tempVar4, StandardDictionaryGeneratorStub.d(tempVar5, tempVar6, tempVar7, tempVar8, "Accessors", 33556667));
        return tempVar;
    }
    
    /// <summary>
    /// Push-command content bound by a brace-qualified document type name, where atb and atj use
    /// plain dotted type names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ath(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                                "{http://www.ni.com/LabVIEW.VI}VIDocument"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556673))};
    }
    
    /// <summary>
    /// Envoy service factory offering a resource dictionary type service, bound by keyword only.
    /// ProvidedInterface and BindsToKeywords are one-element arrays, and there is no CreationPolicy
    /// key.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ati(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] {
                                "NationalInstruments.SourceModel.Envoys.IResourceDictionaryTypeService"}, "BindsToKeywords", new string[] {
                                "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556686))};
    }
    
    /// <summary>
    /// One push-command content export whose BindsToKeywords array holds three type names, instead
    /// of three separate exports. The first of them is the same keyword atb binds to.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> atj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition owningPart) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(owningPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                                "NationalInstruments.VI.Design.VIDiagramControl",
                                "NationalInstruments.VI.Design.VIPanelControl",
                                "NationalInstruments.MocCommon.Design.ControlDefinitionDocumentEditControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556690))};
    }
}
