/*
 * Builds the export definitions that System.ComponentModel.Composition (MEF) uses to advertise
 * what a composable part offers. Each method takes the part definition and returns a newly built
 * array of ExportDefinition. Each element comes from CachingStub0.CreateExportDefinition, given
 * the part and a description holding a contract name, a metadata set and an Accessors number. Two
 * metadata keys are standard MEF names: ExportTypeIdentity and
 * System.ComponentModel.Composition.CreationPolicy. The other keys are stored for readers
 * elsewhere. The methods share no state, can be called in any order, and each returns one
 * definition except atf, which returns two.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Shell;

internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Exports the merge-script service under its own type name as both contract and
  /// ExportTypeIdentity. CreationPolicy.NonShared tells MEF to give each import its own new
  /// instance rather than one instance held by the container.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ass(ComposablePartDefinition partDefinition)
  {
    // A new one-element array is built on every call, so no export list is shared between callers.
    // partDefinition goes unchanged to CachingStub0.CreateExportDefinition, and the metadata comes
    // from the nested StandardDictionaryGeneratorStub call.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33556535))};
  }

  /// <summary>
  /// Registers an envoy service factory whose ProvidedInterface, BindsToModelDefinitionType and
  /// BindsToKeywords entries narrow which model elements it is offered for. Unlike asz and ati, it
  /// also names a model definition type.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ast(ComposablePartDefinition partDefinition)
  {
    // Every filter value is a string array even when it holds one name. atj shows the same keys
    // carrying three names, so edits should keep the array shape instead of switching to a bare
    // string.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[1]
    {
      "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"
    }, "BindsToModelDefinitionType", new string[1]
    {
      "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
    }, "BindsToKeywords", new string[1]
    {
      "NationalInstruments.LabVIEW.FPGA.HLS.Moc"
    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33556536))};
  }

  /// <summary>
  /// Exports a process service builder tied to two associated namespaces.
  /// IsRestrictedToInternalNamespaces is false, and CreationPolicy.Shared lets MEF hand every
  /// importer the one instance the container keeps.
  /// </summary>
  internal static IEnumerable<ExportDefinition> asu(ComposablePartDefinition partDefinition)
  {
    // The declared length 2 must equal the number of namespace strings in the initializer, or the
    // compiler rejects the array. Adding a namespace means raising both together.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[2]
    {
      "http://www.ni.com/SystemDesigner/SystemModel",
      "http://www.ni.com/Builders/SystemDesigner/SystemModel"
    }, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33556539))};
  }

  /// <summary>
  /// Palette loader export with PaletteIdentifier "Diagram", limited by BindsToKeywords to the
  /// single keyword "SCL". ate exports the same contract for "Icon" with no keyword filter.
  /// </summary>
  internal static IEnumerable<ExportDefinition> asv(ComposablePartDefinition partDefinition)
  {
    // CreationPolicy.Shared means MEF keeps one loader instance per container and gives it to
    // every import of this contract.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1]
    {
      "SCL"
    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33556540))};
  }

  /// <summary>
  /// Describes the document and file type for ".eip" files. The contract name is
  /// ExportDocumentAndFileTypeKey, but ExportTypeIdentity names ExternalIPDocumentType. An import
  /// that checks type identity must therefore ask for the latter. CreateNewCommandParent is stored
  /// as a null value, so the key exists even though it holds nothing, which differs from leaving
  /// the key out. Creation is blocked only for the single model definition type listed under
  /// CreationDisallowedForModelDefinitionTypes.
  /// </summary>
  internal static IEnumerable<ExportDefinition> asw(ComposablePartDefinition partDefinition)
  {
    // The capacity 35 equals the 35 entries below, so the dictionary never resizes while it fills.
    // A repeated key makes the collection initializer throw ArgumentException every time this
    // method runs. Each image entry's Uri attribute repeats the pack URI held in the matching
    // ResourcePath entry, and the small and large CreateNew images copy SmallImage and LargeImage,
    // so changing an image means editing every copy together. The "{0}" and "{1}" text in
    // CommandLineArguments and FileDescription is stored verbatim here.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", new Dictionary<string, object>(35)
    {
      {
        "Name",
        (object) "External FPGA IP"
      },
      {
        "MenuName",
        (object) "External _FPGA IP"
      },
      {
        "ModelDefinitionType",
        (object) "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition"
      },
      {
        "RelativeImportance",
        (object) 0.8
      },
      {
        "FileAssociationIcon",
        (object) ""
      },
      {
        "FileExtension",
        (object) ".eip"
      },
      {
        "FileExtensionName",
        (object) ""
      },
      {
        "FileDescription",
        (object) "{1}"
      },
      {
        "DynamicFileTypeSupport",
        (object) false
      },
      {
        "DefaultFileName",
        (object) "Function"
      },
      {
        "Zipped",
        (object) false
      },
      {
        "RegistersFileExtension",
        (object) false
      },
      {
        "RegisterAsDefaultEditor",
        (object) true
      },
      {
        "CommandLineArguments",
        (object) "openDocument {0}"
      },
      {
        "AutoCreatesProject",
        (object) false
      },
      {
        "CanEditInProject",
        (object) true
      },
      {
        "CanEditInProjectAtReadiness",
        (object) CodeReadiness.Release
      },
      {
        "SmallImage",
        (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADISURBVDhPY/z//z8DJYAJSpMNKDYA7IWs/Ap0fzROm9jRgEUcBBYCcQFQ/gOIA3OBIxBfhDDB7AUQJhgcBOJGKAax44H4ABCDATwQgbaBBO2BJjOCBYAA6gKwayAiCHVAbAgUv0BOGMBsFwAR5BgQAKUfgAgWMBM/cAA6G+aFBCCWB+KJQOeDDSDGBSD/1kMxSFMhUHMBkAYDYlyAEojogOKEBDYA6EcHIAUOVRAbiBVAbGIAzAX7gVgfwgSzQYFFFBjo3MjAAAAHUkBof4l05QAAAABJRU5ErkJggg==]]></CachedImage>"
      },
      {
        "LargeImage",
        (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6VYLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHHOAdyLrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTIZSiaT5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU7Z/m632ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0GXC4Xm3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERFEaKYAzhIrdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sTIjo0DWAEt4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAAAASUVORK5CYII=]]></CachedImage>"
      },
      {
        "CreateNewSmallImage",
        (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADISURBVDhPY/z//z8DJYAJSpMNKDYA7IWs/Ap0fzROm9jRgEUcBBYCcQFQ/gOIA3OBIxBfhDDB7AUQJhgcBOJGKAax44H4ABCDATwQgbaBBO2BJjOCBYAA6gKwayAiCHVAbAgUv0BOGMBsFwAR5BgQAKUfgAgWMBM/cAA6G+aFBCCWB+KJQOeDDSDGBSD/1kMxSFMhUHMBkAYDYlyAEojogOKEBDYA6EcHIAUOVRAbiBVAbGIAzAX7gVgfwgSzQYFFFBjo3MjAAAAHUkBof4l05QAAAABJRU5ErkJggg==]]></CachedImage>"
      },
      {
        "CreateNewSmallImageResourcePath",
        (object) "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png"
      },
      {
        "CreateNewLargeImage",
        (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6VYLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHHOAdyLrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTIZSiaT5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU7Z/m632ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0GXC4Xm3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERFEaKYAzhIrdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sTIjo0DWAEt4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAAAASUVORK5CYII=]]></CachedImage>"
      },
      {
        "CreateNewLargeImageResourcePath",
        (object) "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png"
      },
      {
        "PaletteImage",
        (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/Palette/Images/ExternalIP_40x40.xml\"><![CDATA[<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M16.252,33H3.954v-3.724h3.441V15.724H3.954V12h12.298v3.724H12.81v13.553h3.441V33z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M38,18.628c0,0.94-0.165,1.859-0.494,2.757s-0.799,1.653-1.41,2.264    c-0.837,0.827-1.77,1.453-2.8,1.876c-1.03,0.423-2.311,0.635-3.843,0.635h-3.37V33h-5.416V12h8.913    c1.335,0,2.461,0.115,3.378,0.346c0.917,0.23,1.728,0.576,2.433,1.037c0.846,0.555,1.493,1.265,1.939,2.13    C37.777,16.377,38,17.415,38,18.628z M32.401,18.749c0-0.591-0.16-1.1-0.48-1.527c-0.32-0.427-0.691-0.725-1.114-0.893    c-0.564-0.226-1.114-0.35-1.65-0.373c-0.536-0.024-1.251-0.035-2.144-0.035h-0.93v6.275h1.551c0.921,0,1.681-0.055,2.278-0.168    c0.597-0.113,1.098-0.339,1.502-0.676c0.348-0.3,0.599-0.659,0.755-1.077S32.401,19.349,32.401,18.749z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"
      },
      {
        "PaletteImageResourcePath",
        (object) "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagram/Palette/Images/ExternalIP_40x40.xml"
      },
      {
        "UserCreatable",
        (object) true
      },
      {
        "UserAddable",
        (object) UserAddableState.DefaultToUserCreatable
      },
      {
        "UserCreatableAtReadiness",
        (object) CodeReadiness.Release
      },
      {
        "CreateNewCommandParent",
        (object) (string) null
      },
      {
        "ProvidesOverlayHelp",
        (object) true
      },
      {
        "Localizable",
        (object) false
      },
      {
        "Targetable",
        (object) true
      },
      {
        "SingleThreaded",
        (object) false
      },
      {
        "CreationDisallowedForModelDefinitionTypes",
        (object) new string[1]
        {
          "{http://www.ni.com/PlatformFramework}Project"
        }
      },
      {
        "ExportTypeIdentity",
        (object) "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocumentType"
      }
    }, "Accessors", (object) 33556559))};
  }

  /// <summary>
  /// Exports the ExternalIPDocument type under its own name with NonShared creation, the same shape
  /// as ass. Each importer therefore receives a separate instance.
  /// </summary>
  internal static IEnumerable<ExportDefinition> asx(ComposablePartDefinition partDefinition)
  {
    // The metadata carries only the type identity and creation policy. It has no keyword or
    // namespace filter, so any import of this contract name can match it.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33556560))};
  }

  /// <summary>
  /// Declares the "Sampling Probes" tool window. Its UniqueID string must stay different from the
  /// one atg uses, since both export the same IToolWindowType contract and differ only by metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> asy(ComposablePartDefinition partDefinition)
  {
    // The capacity 13 matches the 13 entries. Weight is a double literal (0.42), so it is boxed as
    // double. atg uses 0.41 and atf uses a float, and the boxed types differ, so code that unboxes
    // the value must match the literal's type. The empty strings for LargeImagePath and
    // AssociatedDocumentType are stored as-is.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", new Dictionary<string, object>(13)
    {
      {
        "UniqueID",
        (object) "{6512DE7D-649D-4403-A4FC-60CE55A60EC3}"
      },
      {
        "Name",
        (object) "Sampling Probes"
      },
      {
        "MenuName",
        (object) "Sampling Probes"
      },
      {
        "SmallImagePath",
        (object) "pack://application:,,,/NationalInstruments.Fpga;component/Resources/SamplingProbesPane_16x16.png"
      },
      {
        "LargeImagePath",
        (object) ""
      },
      {
        "DefaultCreationTime",
        (object) ToolWindowCreationTime.UserRequested
      },
      {
        "DefaultCreationMode",
        (object) ToolWindowCreationMode.Pinned
      },
      {
        "DefaultLocation",
        (object) ToolWindowLocation.Bottom
      },
      {
        "AssociatedDocumentType",
        (object) ""
      },
      {
        "Weight",
        (object) 0.42
      },
      {
        "ForceOpenPinned",
        (object) false
      },
      {
        "VisibleInApplicationMenu",
        (object) VisibilityOption.Visible
      },
      {
        "ExportTypeIdentity",
        (object) "NationalInstruments.Shell.IToolWindowType"
      }
    }, "Accessors", (object) 33556582))};
  }

  /// <summary>
  /// Envoy service factory bound only by keyword, with no model definition type. This is why its
  /// metadata call takes three key/value pairs where ast passes four.
  /// </summary>
  internal static IEnumerable<ExportDefinition> asz(ComposablePartDefinition partDefinition)
  {
    // ProvidedInterface holds one element whose text joins two type names with a comma. The split
    // into two names is not done here, so the array length stays 1.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1]
    {
      "NationalInstruments.Restricted.Fpga.Design.EstimateDialogCacheService,NationalInstruments.SourceModel.Envoys.EnvoyService"
    }, "BindsToKeywords", new string[1]
    {
      "NationalInstruments.LabVIEW.FPGA.HLS.Moc"
    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33556589))};
  }

  /// <summary>
  /// Registers a method, not a type, as an XML parser factory for the element named by XmlLocalName
  /// and XmlNamespace. MembertType is set to MemberTypes.Method to mark this, and the outer call
  /// therefore gets a fourth key/value pair.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ata(ComposablePartDefinition partDefinition)
  {
    // ExportTypeIdentity holds a method signature string taking IElementCreateInfo instead of a
    // plain type name. The key is spelled "MembertType", and any code looking it up must use that
    // exact spelling.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
    {
      "VISamplingProbeInstanceProperties"
    }, "XmlNamespace", new string[1]
    {
      "http://www.ni.com/LabVIEW.FPGA"
    }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.VISamplingProbeInstanceProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100685167))};
  }

  /// <summary>
  /// Push-command content offered where the keyword names the VI diagram control type. It carries
  /// no CreationPolicy entry, so no policy is recorded in this metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> atb(ComposablePartDefinition partDefinition)
  {
    // The single keyword is a CLR type name. ath uses the "{namespace}LocalName" form instead, so
    // the two exports match differently written keywords.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[1]
    {
      "NationalInstruments.VI.Design.VIDiagramControl"
    }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object) 33556636))};
  }

  /// <summary>
  /// Second XML parser factory method, same shape as ata, for the SamplingProbeTdmsFileManager
  /// element.
  /// </summary>
  internal static IEnumerable<ExportDefinition> atc(ComposablePartDefinition partDefinition)
  {
    // Its XmlNamespace differs from the one used by ata and atd, so an element with this local
    // name in their namespace would not select this factory.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
    {
      "SamplingProbeTdmsFileManager"
    }, "XmlNamespace", new string[1]
    {
      "http://www.ni.com/PlatformFramework"
    }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.SamplingProbeTdmsFileManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100685257))};
  }

  /// <summary>
  /// Third XML parser factory method, for the VISamplingProbe element. It shares its namespace with
  /// ata but has a different local name.
  /// </summary>
  internal static IEnumerable<ExportDefinition> atd(ComposablePartDefinition partDefinition)
  {
    // The local name, namespace and method signature together describe one factory. Changing the
    // element name means updating XmlLocalName and the signature text in ExportTypeIdentity
    // together.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
    {
      "VISamplingProbe"
    }, "XmlNamespace", new string[1]
    {
      "http://www.ni.com/LabVIEW.FPGA"
    }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.VISamplingProbe(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100685310))};
  }

  /// <summary>
  /// Palette loader for the "Icon" palette. Unlike asv it has no BindsToKeywords entry, so its
  /// metadata adds no keyword restriction.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ate(ComposablePartDefinition partDefinition)
  {
    // Shared creation policy, so one loader instance serves every importer in the container.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "Icon", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33556650))};
  }

  /// <summary>
  /// The only method here that returns two exports for one part: one under the
  /// FloatToFixedProjectInitialization type's own contract and one under the general
  /// IProjectInitialization contract.
  /// </summary>
  internal static IEnumerable<ExportDefinition> atf(ComposablePartDefinition partDefinition)
  {
    // The array length 2 must match its two elements. Both elements pass the same Accessors value
    // (33556653) and the same Weight 0.1f, a float rather than the double weights used by the tool
    // windows. Changing one export's weight without the other makes the two contracts report
    // different orderings.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[2]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object) 0.1f, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitialization"), "Accessors", (object) 33556653)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object) 0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object) 33556653))};
  }

  /// <summary>
  /// This second tool window starts OnActivation with ForceOpenPinned set to true, whereas the sampling
  /// probes pane starts Pinned with ForceOpenPinned false.
  /// </summary>
  internal static IEnumerable<ExportDefinition> atg(ComposablePartDefinition partDefinition)
  {
    // The capacity 13 matches the 13 entries, just as in asy. Weight 0.41 sits just below the
    // sampling probes pane's 0.42, and the UniqueID must remain distinct from that pane's.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", new Dictionary<string, object>(13)
    {
      {
        "UniqueID",
        (object) "{EFCD08BE-3286-4F00-B10B-C64BBBCD7EDB}"
      },
      {
        "Name",
        (object) "Convert to Fixed-Point"
      },
      {
        "MenuName",
        (object) "Convert to Fixed-Point"
      },
      {
        "SmallImagePath",
        (object) "pack://application:,,,/NationalInstruments.Fpga;component/Resources/ConvertToFixedPoint.png"
      },
      {
        "LargeImagePath",
        (object) ""
      },
      {
        "DefaultCreationTime",
        (object) ToolWindowCreationTime.UserRequested
      },
      {
        "DefaultCreationMode",
        (object) ToolWindowCreationMode.OnActivation
      },
      {
        "DefaultLocation",
        (object) ToolWindowLocation.Bottom
      },
      {
        "AssociatedDocumentType",
        (object) ""
      },
      {
        "Weight",
        (object) 0.41
      },
      {
        "ForceOpenPinned",
        (object) true
      },
      {
        "VisibleInApplicationMenu",
        (object) VisibilityOption.Visible
      },
      {
        "ExportTypeIdentity",
        (object) "NationalInstruments.Shell.IToolWindowType"
      }
    }, "Accessors", (object) 33556667))};
  }

  /// <summary>
  /// Push-command content keyed by the VI document type in "{namespace}LocalName" form rather than
  /// by a control type name.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ath(ComposablePartDefinition partDefinition)
  {
    // This has the same two-pair metadata shape as atb. Only the keyword differs, so both exports
    // share one contract and are told apart by BindsToKeywords alone.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[1]
    {
      "{http://www.ni.com/LabVIEW.VI}VIDocument"
    }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object) 33556673))};
  }

  /// <summary>
  /// Envoy service factory providing the resource dictionary type service, bound only by keyword to
  /// the single-cycle-loop model keyword.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ati(ComposablePartDefinition partDefinition)
  {
    // Like asz, it uses three key/value pairs and no model definition type, so the keyword alone
    // decides where the factory is offered.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1]
    {
      "NationalInstruments.SourceModel.Envoys.IResourceDictionaryTypeService"
    }, "BindsToKeywords", new string[1]
    {
      "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc"
    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33556686))};
  }

  /// <summary>
  /// Push-command content shared by three bindings: the VI diagram control, the VI panel control
  /// and the control definition document edit control.
  /// </summary>
  internal static IEnumerable<ExportDefinition> atj(ComposablePartDefinition partDefinition)
  {
    // The declared length 3 must equal the three keywords listed. Adding a binding means raising
    // the length with it, or the compiler rejects the array.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[3]{ "NationalInstruments.VI.Design.VIDiagramControl", "NationalInstruments.VI.Design.VIPanelControl", "NationalInstruments.MocCommon.Design.ControlDefinitionDocumentEditControl" }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object) 33556690))};
  }
}
