internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Returns the one export description for the document-type contract. Each call allocates a new
  /// array and a new 34-entry metadata dictionary, so the outer collections are never shared
  /// between calls. The metadata's ExportTypeIdentity is the SystemManagementDocumentType name, not
  /// the contract name. This is the only method in the class where the two differ. MEF compares
  /// that entry against an import's required type identity, so this export matches imports that
  /// expect the document-type identity.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // An array with an explicit length must have exactly that many initializers, so adding a
    // second export means raising the length to 2 in the same edit. The dictionary below holds 34
    // entries, which matches its initial capacity of 34, so it never resizes while it is filled. A
    // collection initializer calls Add, so repeating any key throws ArgumentException on every
    // call. RelativeImportance is a boxed double (0.9D), so unboxing it as float or decimal throws
    // InvalidCastException. The CreateNew image entries embed the same URI that their ResourcePath
    // entries hold as plain strings, and the small and large CreateNew images carry identical
    // payloads.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.Envoys.ExportDocumentAndFileTypeKey
    ///  SystemDiagram.Design.SystemManagementDocument
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
        "Metadata",
        new global::System.Collections.Generic.Dictionary<string, object>(/* initialCapacity = */ 34)
        {
          {"Name", "?: NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument"},
          {"MenuName", "?: NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument"},
          {"ModelDefinitionType", "SystemManagementDefinition"},
          {"RelativeImportance", 0.9D},
          {"FileAssociationIcon", string.Empty},
          {"FileExtension", string.Empty},
          {"FileExtensionName", string.Empty},
          {"FileDescription", "{1}"},
          {"DynamicFileTypeSupport", false},
          {"DefaultFileName", "?: NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocumentType"},
          {"Zipped", false},
          {"RegistersFileExtension", true},
          {"RegisterAsDefaultEditor", true},
          {"CommandLineArguments", "openDocument {0}"},
          {"AutoCreatesProject", false},
          {"CanEditInProject", true},
          {"CanEditInProjectAtReadiness", default(global::NationalInstruments.Core.CodeReadiness)},
          {"SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/SE_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M2,7.398L9.575,15h-1.48L1.042,8H1V4.908C0.419,4.702,0,4.152,0,3.5C0,2.672,0.672,2,1.5,2   S3,2.672,3,3.5c0,0.652-0.419,1.202-1,1.408V7.398z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M4,12l3,3H5.586l-2-2H2.908c-0.207,0.581-0.756,1-1.408,1C0.672,14,0,13.328,0,12.5S0.672,11,1.5,11   c0.652,0,1.202,0.419,1.408,1H4z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M9,11.439L12.539,15H11.06l-3.039-3H8V9.908C7.419,9.702,7,9.152,7,8.5C7,7.672,7.672,7,8.5,7   S10,7.672,10,8.5c0,0.652-0.419,1.202-1,1.408V11.439z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M12,11.189L15.811,15h-1.414l-3.396-3.396H11V6.811L9.077,4.884C8.899,4.958,8.705,5,8.5,5   C7.672,5,7,4.328,7,3.5S7.672,2,8.5,2S10,2.672,10,3.5c0,0.191-0.039,0.371-0.104,0.539L11.957,6H12V11.189z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M13,9.5C13,8.672,13.672,8,14.5,8S16,8.672,16,9.5S15.328,11,14.5,11S13,10.328,13,9.5z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
          {"LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/SE_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M16,23.439L23.539,31H22.06l-7.039-7H15v-6.071c-0.861-0.223-1.5-0.998-1.5-1.929   c0-1.105,0.895-2,2-2s2,0.895,2,2c0,0.931-0.639,1.706-1.5,1.929V23.439z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M3,14.398L19.575,31h-1.48L2.042,15H2V5.929C1.139,5.706,0.5,4.931,0.5,4c0-1.105,0.895-2,2-2   s2,0.895,2,2c0,0.931-0.639,1.706-1.5,1.929V14.398z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M21,25.189L26.811,31h-1.414l-5.396-5.396H20V9.811l-4.057-4.063C15.661,5.9,15.343,5.989,15,5.989   c-1.105,0-2-0.906-2-2.011s0.895-2.022,2-2.022s2,0.851,2,1.956c0,0.398-0.119,0.677-0.319,0.989L20.957,9H21V25.189z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M8,23l8,8h-1.414l-7-7H4.429c-0.223,0.861-0.998,1.5-1.929,1.5c-1.105,0-2-0.895-2-2s0.895-2,2-2   c0.931,0,1.706,0.639,1.929,1.5H8z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M32,22.896v1.414l-6.266-6.145c-0.317,0.211-0.817,0.334-1.226,0.334c-1.105,0-1.992-0.895-1.992-2   s0.911-2,2.016-2s2.031,0.895,2.031,2c0,0.332-0.026,0.64-0.169,0.915L32,22.896z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
          {"CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>" },
          {"CreateNewSmallImageResourcePath", @"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png"},
          {"CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>" },
          {"CreateNewLargeImageResourcePath", @"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDiagram/Design/Images/Document/placeholder.png"},
          {"PaletteImage", string.Empty},
          {"PaletteImageResourcePath", default(string)},
          {"UserCreatable", false},
          {"UserAddable", global::NationalInstruments.Shell.UserAddableState.NotAddable},
          {"UserCreatableAtReadiness", default(global::NationalInstruments.Core.CodeReadiness)},
          {"CreateNewCommandParent", default(string)},
          {"ProvidesOverlayHelp", true},
          {"Localizable", true},
          {"Targetable", true},
          {"SingleThreaded", false},
          {"ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocumentType"}
        }
        , "Accessors", 33555571
      ))
    };
  }
  
  /// <summary>
  /// Exports an IEnvoyServiceFactory whose metadata has three name/value pairs: two provided
  /// interface names, one model-definition binding and the type identity. The binding string
  /// SystemManagementDefinition equals adb's ModelDefinitionType value, and the same string is the
  /// keyword in adj.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // The metadata here is not a literal dictionary as in adb. It comes from
    // StandardDictionaryGeneratorStub.d, called with alternating name and value arguments. The
    // string arrays passed as values are created new on each call.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.Envoys.IEnvoyServiceFactory
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
        "Metadata",
        StandardDictionaryGeneratorStub.d
        (
          "ProvidedInterface",
          new string[]
          {
            "NationalInstruments.ProjectExplorer.IProjectItemInfo",
            "NationalInstruments.ProjectExplorer.IProjectItemFileSupport"
          },
          "BindsToModelDefinitionType",
          new string[]{"SystemManagementDefinition"},
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
        )
        , "Accessors", 33555572
      ))
    };
  }
  
  /// <summary>
  /// Describes an IProcessServiceBuilder export tied to one namespace URI. ade, adk and ado pass
  /// the same contract and metadata and differ only in their Accessors integer, so a change meant
  /// for all three must be made in each.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ade(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Eight arguments form four name/value pairs. The CreationPolicy entry uses the exact key name
    // MEF reads for a part's creation policy, so renaming the key changes how the export is
    // matched. Shared means the container gives every importer the same instance, and imports that
    // require NonShared will not match this export.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.IProcessServiceBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.IProcessServiceBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.e
        (
          "AssociatedNamespaces",
          new string[]{"http://www.ni.com/SystemDesigner/SystemModel"},
          "IsRestrictedToInternalNamespaces",
          false,
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.IProcessServiceBuilder",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555574
      ))
    };
  }
  
  /// <summary>
  /// Exports an ITypeServiceProvider that lists one provided interface and binds to one keyword. As
  /// in every method here except adb, ExportTypeIdentity repeats the contract name, and that is the
  /// value MEF compares with an import's required type identity.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // BindsToKeywords holds a one-element string array, not a bare string, the same form adj uses
    // for that key. Keep the array form if more keywords are added.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.ITypeServiceProvider
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.ITypeServiceProvider",
        "Metadata",
        StandardDictionaryGeneratorStub.d
        (
          "ProvidedInterface",
          new string[]{"NationalInstruments.SourceModel.ITypeAssetProvider"},
          "BindsToKeywords",
          new string[]{"SystemDiagramCable"},
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.ITypeServiceProvider"
        )
        , "Accessors", 33555576
      ))
    };
  }
  
  /// <summary>
  /// Same contract and policy as ade, but associated with three namespace URIs at once. The
  /// Accessors value differs from every other method's, as it does throughout the class.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Of the three URIs listed, adp and adq each carry only the first, and ade, adk and ado carry
    // only the second. Every IProcessServiceBuilder export in this class sets
    // IsRestrictedToInternalNamespaces to false.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.IProcessServiceBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.IProcessServiceBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.e
        (
          "AssociatedNamespaces",
          new string[]
          {
            "http://www.ni.com/SystemDesigner/Common/SystemModel",
            "http://www.ni.com/SystemDesigner/SystemModel",
            "http://www.ni.com/SystemDesigner/SystemModelCore"
          },
          "IsRestrictedToInternalNamespaces",
          false,
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.IProcessServiceBuilder",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555583
      ))
    };
  }
  
  /// <summary>
  /// Exports under the DocumentSwitcher contract with a single metadata pair, the type identity.
  /// adh and adi are identical except for the Accessors integer. If both reach the same container,
  /// an import that demands exactly one DocumentSwitcher would find two and fail to compose.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Only one name and one value are passed, to StandardDictionaryGeneratorStub.b. No
    // creation-policy pair is supplied, unlike adl and adm.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SystemDiagram.Design.DocumentSwitcher
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.Restricted.SystemDiagram.Design.DocumentSwitcher",
        "Metadata",
        StandardDictionaryGeneratorStub.b
        (
          "ExportTypeIdentity",
          "NationalInstruments.Restricted.SystemDiagram.Design.DocumentSwitcher"
        )
        , "Accessors", 33555593
      ))
    };
  }
  
  /// <summary>
  /// Twin of adh. The only difference is the Accessors value, 33555594 instead of 33555593.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // MEF matches on the contract name and on ExportTypeIdentity. Keep both strings equal to those
    // in adh if the two exports are meant to satisfy the same imports.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SystemDiagram.Design.DocumentSwitcher
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.Restricted.SystemDiagram.Design.DocumentSwitcher",
        "Metadata",
        StandardDictionaryGeneratorStub.b
        (
          "ExportTypeIdentity",
          "NationalInstruments.Restricted.SystemDiagram.Design.DocumentSwitcher"
        )
        , "Accessors", 33555594
      ))
    };
  }
  
  /// <summary>
  /// Exports IPushCommandContent bound by keyword instead of by model-definition type. The keyword
  /// is SystemManagementDefinition, the string adb uses as its ModelDefinitionType and adc uses as
  /// its binding.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Two pairs are passed to StandardDictionaryGeneratorStub.c: the keyword array and the type
    // identity. No creation policy is given.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  Shell.IPushCommandContent
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.Shell.IPushCommandContent",
        "Metadata",
        StandardDictionaryGeneratorStub.c
        (
          "BindsToKeywords",
          new string[]{"SystemManagementDefinition"},
          "ExportTypeIdentity",
          "NationalInstruments.Shell.IPushCommandContent"
        )
        , "Accessors", 33555602
      ))
    };
  }
  
  /// <summary>
  /// Identical to ade in contract and metadata. It differs only in Accessors: 33555607 here against
  /// 33555574 there.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Across the IProcessServiceBuilder exports, only the namespace array and the Accessors
    // integer vary. The contract, the identity, the internal-namespace flag and the Shared policy
    // are repeated verbatim.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.IProcessServiceBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.IProcessServiceBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.e
        (
          "AssociatedNamespaces",
          new string[]{"http://www.ni.com/SystemDesigner/SystemModel"},
          "IsRestrictedToInternalNamespaces",
          false,
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.IProcessServiceBuilder",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555607
      ))
    };
  }
  
  /// <summary>
  /// Exports SystemDesignDocument. It is the only export in this class marked NonShared, so the
  /// container builds a new instance for each import that requests one instead of reusing a single
  /// object.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Switching this to Shared would give every importer one common instance, and imports that
    // require NonShared would then stop matching.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SystemDiagram.Design.SystemDesignDocument
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument",
        "Metadata",
        StandardDictionaryGeneratorStub.c
        (
          "ExportTypeIdentity",
          "NationalInstruments.Restricted.SystemDiagram.Design.SystemDesignDocument",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.NonShared
        )
        , "Accessors", 33555612
      ))
    };
  }
  
  /// <summary>
  /// Exports AnchoringHelper with Shared policy, so one instance serves all of its importers within
  /// a container.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // The metadata has the same shape as adl's, an identity plus a creation policy. Only the
    // contract string and the policy value differ.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SystemDiagram.Design.AnchoringHelper
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.Restricted.SystemDiagram.Design.AnchoringHelper",
        "Metadata",
        StandardDictionaryGeneratorStub.c
        (
          "ExportTypeIdentity",
          "NationalInstruments.Restricted.SystemDiagram.Design.AnchoringHelper",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555618
      ))
    };
  }
  
  /// <summary>
  /// Exports an IShapeBuilder described by a shape-type name and a panel type. The panel type is
  /// the full name of the WPF Panel class, given as a string rather than a Type object.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // PanelType is stored as text, so the compiler never checks it against the Panel class. A
    // misspelling here compiles cleanly and would only surface at run time.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  Design.IShapeBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.Design.IShapeBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.d
        (
          "ShapeType",
          "SystemHardwareArrow",
          "PanelType",
          "System.Windows.Controls.Panel",
          "ExportTypeIdentity",
          "NationalInstruments.Design.IShapeBuilder"
        )
        , "Accessors", 33555624
      ))
    };
  }
  
  /// <summary>
  /// Third copy of ade's metadata, with Accessors 33555629.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ado(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Identical exports under one contract can coexist. An import that gathers all
    // IProcessServiceBuilder exports would receive this one separately, alongside ade, adg, adk,
    // adp and adq.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.IProcessServiceBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.IProcessServiceBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.e
        (
          "AssociatedNamespaces",
          new string[]{"http://www.ni.com/SystemDesigner/SystemModel"},
          "IsRestrictedToInternalNamespaces",
          false,
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.IProcessServiceBuilder",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555629
      ))
    };
  }
  
  /// <summary>
  /// An IProcessServiceBuilder tied only to the first of adg's namespaces. adq carries the same
  /// metadata with Accessors 33555632.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // This one-element array has the same shape as adg's three-element array under the same key.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.IProcessServiceBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.IProcessServiceBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.e
        (
          "AssociatedNamespaces",
          new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"},
          "IsRestrictedToInternalNamespaces",
          false,
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.IProcessServiceBuilder",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555630
      ))
    };
  }
  
  /// <summary>
  /// Duplicate of adp except for its Accessors value.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Accessors values rise through the class, from 33555571 in adb to 33555634 in ads, with gaps,
    // and no two methods share one. Keep each value with its own method when moving code.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SourceModel.IProcessServiceBuilder
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SourceModel.IProcessServiceBuilder",
        "Metadata",
        StandardDictionaryGeneratorStub.e
        (
          "AssociatedNamespaces",
          new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"},
          "IsRestrictedToInternalNamespaces",
          false,
          "ExportTypeIdentity",
          "NationalInstruments.SourceModel.IProcessServiceBuilder",
          "System.ComponentModel.Composition.CreationPolicy",
          global::System.ComponentModel.Composition.CreationPolicy.Shared
        )
        , "Accessors", 33555632
      ))
    };
  }
  
  /// <summary>
  /// Catalog display information for the USB connector item. The dictionary holds 25 entries,
  /// matching its initial capacity of 25, so it does not grow while the initializer runs.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // Several keys hold null through default(string) or default(object) but are still present, so
    // ContainsKey returns true and TryGetValue succeeds with a null value. IconViewIconPath,
    // PartsViewIconPath and SmallIconPath all point to the same 16x16 file, while LargeIconPath is
    // empty.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SystemDiagram.SourceModel.ICatalogItemDisplayInfo
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo",
        "Metadata",
        new global::System.Collections.Generic.Dictionary<string, object>(/* initialCapacity = */ 25)
        {
          {"DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_USBDisplayName"},
          {"ShortNameResourceKey", default(string)},
          {"PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB40x40.xml"},
          {"IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml"},
          {"Weight", 0.2D},
          {"ErrorMessage", default(object)},
          {"DisplayName", "USB"},
          {"ShortName", "USB"},
          {"Synonyms", new string[]{}},
          {"Tooltip", "USB"},
          {"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
          {"TooltipResourceKey", default(object)},
          {"SynonymResourceKeys", default(object)},
          {"FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"},
          {"LargeIconPath", string.Empty},
          {"PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml"},
          {"SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml"},
          {"ModelDefinitionTypeLocalName", default(string)},
          {"ModelDefinitionTypeNamespace", default(string)},
          {"ContextHelpDomain", default(string)},
          {"ContextHelpId", default(string)},
          {"ContextHelpMoc", default(string)},
          {"ContextHelpDifferentiator", default(object)},
          {"ExampleIdentifier", default(string)},
          {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}
        }
        , "Accessors", 33555633
      ))
    };
  }
  
  /// <summary>
  /// Catalog display information for the Ethernet connector item, with the same 25-key layout as
  /// adr. Only the resource key, the icon paths, the display strings and the catalog item name
  /// differ. Weight 0.2 and the parent name are the same as in adr.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ads(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
  {
    // DisplayName, ShortName and Tooltip hold the same literal text here, just as adr's all hold
    // USB. Both methods also set DisplayNameResourceKey alongside that literal, so changing one
    // without the other can make the two disagree.
    return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1]
    /// <summary>Buckets:
    ///  SystemDiagram.SourceModel.ICatalogItemDisplayInfo
    /// 1 total</summary>
    {
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d
      (
        "ContractName",
        "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo",
        "Metadata",
        new global::System.Collections.Generic.Dictionary<string, object>(/* initialCapacity = */ 25)
        {
          {"DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_EthernetDisplayName"},
          {"ShortNameResourceKey", default(string)},
          {"PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet40x40.xml"},
          {"IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml"},
          {"Weight", 0.2D},
          {"ErrorMessage", default(object)},
          {"DisplayName", "네트워크 어댑터"},
          {"ShortName", "네트워크 어댑터"},
          {"Synonyms", new string[]{}},
          {"Tooltip", "네트워크 어댑터"},
          {"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
          {"TooltipResourceKey", default(object)},
          {"SynonymResourceKeys", default(object)},
          {"FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}EthernetConnector"},
          {"LargeIconPath", string.Empty},
          {"PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml"},
          {"SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml"},
          {"ModelDefinitionTypeLocalName", default(string)},
          {"ModelDefinitionTypeNamespace", default(string)},
          {"ContextHelpDomain", default(string)},
          {"ContextHelpId", default(string)},
          {"ContextHelpMoc", default(string)},
          {"ContextHelpDifferentiator", default(object)},
          {"ExampleIdentifier", default(string)},
          {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}
        }
        , "Accessors", 33555634
      ))
    };
  }
}
