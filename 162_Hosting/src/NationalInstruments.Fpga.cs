/*
 * Describes, as plain data, the exports that a set of composable parts offer to a composition
 * container built on System.ComponentModel.Composition. Each method takes the
 * ComposablePartDefinition it is asked about and returns a newly allocated array of
 * ExportDefinition objects. Each element is built by passing that part definition, plus nested
 * argument pairs, to CachingStub0.CreateExportDefinition. The pairs give a contract name, a
 * metadata collection and an "Accessors" integer. The metadata always carries an
 * "ExportTypeIdentity", plus contract-specific settings such as bindings, palette identifiers,
 * creation policies or UI descriptions. None of the methods keeps state of its own, so they can be
 * called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Shell;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Exports one definition under the merge-script service's own contract name, with an
    /// ExportTypeIdentity that repeats that name. Its CreationPolicy of NonShared tells a MEF
    /// container to hand out a new instance on every request rather than one instance per
    /// container. This is the same shape asx uses for the external IP document.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ass(ComposablePartDefinition partDefinition)
    {
        // The outer call to StandardDictionaryGeneratorStub.d gets three pairs: "ContractName",
        // "Metadata" and "Accessors". Metadata here goes through StandardDictionaryGeneratorStub.c
        // with two pairs. Every method in this class passes a different Accessors integer, except
        // atf, whose two entries share one. When an entry is copied or moved, its integer has to
        // travel with it unchanged.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "ExportTypeIdentity",
                    "NationalInstruments.Restricted.Fpga.Design.AlgorithmIntegrationNodeMergeScriptService",
                    "System.ComponentModel.Composition.CreationPolicy",
                    System.ComponentModel.Composition.CreationPolicy.NonShared),
                "Accessors",
                33556535))
        };
    }

    /// <summary>
    /// Registers an envoy service factory under the IEnvoyServiceFactory contract, the first of
    /// three such exports alongside asz and ati. ProvidedInterface, BindsToModelDefinitionType and
    /// BindsToKeywords each hold a one-element string array, not a bare string. A reader that casts
    /// these values to string[] therefore gets the same form here as in the other two factory
    /// exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ast(ComposablePartDefinition partDefinition)
    {
        // Metadata goes through StandardDictionaryGeneratorStub.e with four pairs.
        // BindsToModelDefinitionType appears in this export and in no other entry of the class,
        // which is what sets it apart from asz. asz uses the same keyword but omits the
        // model-definition binding.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                "Metadata",
                StandardDictionaryGeneratorStub.e(
                    "ProvidedInterface",
                    new string[]
                    {
                        "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"
                    },
                    "BindsToModelDefinitionType",
                    new string[]
                    {
                        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
                    },
                    "BindsToKeywords",
                    new string[]
                    {
                        "NationalInstruments.LabVIEW.FPGA.HLS.Moc"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                "Accessors",
                33556536))
        };
    }

    /// <summary>
    /// Exports a process service builder whose AssociatedNamespaces is a two-element string array,
    /// the only multi-value namespace list in this class. IsRestrictedToInternalNamespaces is
    /// stored as a boxed bool false, not a string, so a reader has to unbox it as bool.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asu(ComposablePartDefinition partDefinition)
    {
        // CreationPolicy.Shared lets a MEF container create one instance and reuse it for every
        // import of this contract within that container. In contrast, ass and asx ask for
        // NonShared.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.IProcessServiceBuilder",
                "Metadata",
                StandardDictionaryGeneratorStub.e(
                    "AssociatedNamespaces",
                    new string[]
                    {
                        "http://www.ni.com/SystemDesigner/SystemModel",
                        "http://www.ni.com/Builders/SystemDesigner/SystemModel"
                    },
                    "IsRestrictedToInternalNamespaces",
                    false,
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "System.ComponentModel.Composition.CreationPolicy",
                    System.ComponentModel.Composition.CreationPolicy.Shared),
                "Accessors",
                33556539))
        };
    }

    /// <summary>
    /// One of two palette-loader exports. This one uses PaletteIdentifier "Diagram" and a
    /// one-element BindsToKeywords array. The other loader, in ate, uses "Icon" and has no keyword
    /// list at all. Both request the Shared creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asv(ComposablePartDefinition partDefinition)
    {
        // The metadata takes four pairs, so it goes through StandardDictionaryGeneratorStub.e,
        // whereas ate's three-pair metadata uses d. The outer call keeps the same three pairs as
        // every other export.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.IPaletteLoader",
                "Metadata",
                StandardDictionaryGeneratorStub.e(
                    "PaletteIdentifier",
                    "Diagram",
                    "BindsToKeywords",
                    new string[]
                    {
                        "SCL"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.IPaletteLoader",
                    "System.ComponentModel.Composition.CreationPolicy",
                    System.ComponentModel.Composition.CreationPolicy.Shared),
                "Accessors",
                33556540))
        };
    }

    /// <summary>
    /// Describes a document and file type: display names, the ".eip" extension, editor and project
    /// behaviour, readiness levels and images. Its metadata is the largest in the class and is
    /// built inline as a Dictionary with an ordinal comparer, so key lookups are case-sensitive.
    /// The initial capacity of 35 equals the number of entries, 35, so construction never resizes.
    /// The collection initializer calls Add for each entry, so a duplicated key throws
    /// ArgumentException as soon as this method runs. Unlike most exports here, ExportTypeIdentity
    /// names a document-type class that differs from the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asw(ComposablePartDefinition partDefinition)
    {
        // Values are boxed objects of mixed types, and a reader must unbox each as its exact
        // stored type. RelativeImportance is a double, 0.8, so unboxing it as float throws
        // InvalidCastException. The flags are bools, the two readiness entries hold
        // CodeReadiness.Spike, UserAddable holds UserAddableState.NotAddable, and
        // CreateNewCommandParent is null. Each CreateNew image and the palette image has a
        // matching "ResourcePath" entry that repeats the pack URI inside the image's CachedImage
        // wrapper. Change both together, or the two will disagree.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
                "Metadata",
                new Dictionary<string, object>(35, StringComparer.Ordinal)
                {
                    {
                        "Name",
                        "外部FPGA IP"
                    },
                    {
                        "MenuName",
                        "外部FPGA IP (_F)"
                    },
                    {
                        "ModelDefinitionType",
                        "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition"
                    },
                    {
                        "RelativeImportance",
                        0.8
                    },
                    {
                        "FileAssociationIcon",
                        ""
                    },
                    {
                        "FileExtension",
                        ".eip"
                    },
                    {
                        "FileExtensionName",
                        ""
                    },
                    {
                        "FileDescription",
                        "{1}"
                    },
                    {
                        "DynamicFileTypeSupport",
                        false
                    },
                    {
                        "DefaultFileName",
                        "函数"
                    },
                    {
                        "Zipped",
                        false
                    },
                    {
                        "RegistersFileExtension",
                        false
                    },
                    {
                        "RegisterAsDefaultEditor",
                        true
                    },
                    {
                        "CommandLineArguments",
                        "openDocument {0}"
                    },
                    {
                        "AutoCreatesProject",
                        false
                    },
                    {
                        "CanEditInProject",
                        true
                    },
                    {
                        "CanEditInProjectAtReadiness",
                        CodeReadiness.Spike
                    },
                    {
                        "SmallImage",
                        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstrume" +
"nts.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;comp" +
"onent/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png\"><!" +
"[CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BA" +
"ACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADISURBVDhPY/z//z8DJYAJSpMNKDYA7IWs/A" +
"p0fzROm9jRgEUcBBYCcQFQ/gOIA3OBIxBfhDDB7AUQJhgcBOJGKAax44H4ABCDATwQgbaBBO2BJjOC" +
"BYAA6gKwayAiCHVAbAgUv0BOGMBsFwAR5BgQAKUfgAgWMBM/cAA6G+aFBCCWB+KJQOeDDSDGBSD/1k" +
"MxSFMhUHMBkAYDYlyAEojogOKEBDYA6EcHIAUOVRAbiBVAbGIAzAX7gVgfwgSzQYFFFBjo3MjAAAAHUk" +
"Bof4l05QAAAABJRU5ErkJggg==]]></CachedImage>"
                    },
                    {
                        "LargeImage",
                        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstrume" +
"nts.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;comp" +
"onent/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png\"><!" +
"[CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BA" +
"ACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6" +
"AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg" +
"8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6" +
"VYLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHH" +
"OAdyLrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTI" +
"ZSiaT5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU" +
"7Z/m632ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0" +
"GXC4Xm3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERF" +
"EaKYAzhIrdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sT" +
"Ijo0DWAEt4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAA" +
"AASUVORK5CYII=]]></CachedImage>"
                    },
                    {
                        "CreateNewSmallImage",
                        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstrume" +
"nts.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;comp" +
"onent/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_16x16.png\"><!" +
"[CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BA" +
"ACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADISURBVDhPY/z//z8DJYAJSpMNKDYA7IWs/A" +
"p0fzROm9jRgEUcBBYCcQFQ/gOIA3OBIxBfhDDB7AUQJhgcBOJGKAax44H4ABCDATwQgbaBBO2BJjOCB" +
"YAA6gKwayAiCHVAbAgUv0BOGMBsFwAR5BgQAKUfgAgWMBM/cAA6G+aFBCCWB+KJQOeDDSDGBSD/1kMxS" +
"FMhUHMBkAYDYlyAEojogOKEBDYA6EcHIAUOVRAbiBVAbGIAzAX7gVgfwgSzQYFFFBjo3MjAAAAHUkBof" +
"4l05QAAAABJRU5ErkJggg==]]></CachedImage>"
                    },
                    {
                        "CreateNewSmallImageResourcePath",
                        "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Cultu" +
"re=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiagr" +
"am/View/Images/Config_External_IP_16x16.png"
                    },
                    {
                        "CreateNewLargeImage",
                        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstrume" +
"nts.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;comp" +
"onent/SystemDesigner/SystemDiagram/View/Images/Config_External_IP_32x32.png\"><!" +
"[CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BA" +
"ACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6" +
"AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg" +
"8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6V" +
"YLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHHOAdy" +
"LrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTIZSia" +
"T5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU7Z/m6" +
"32ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0GXC4X" +
"m3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERFEaKYAzhI" +
"rdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sTIjo0DWA" +
"Et4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAAAASUVO" +
"RK5CYII=]]></CachedImage>"
                    },
                    {
                        "CreateNewLargeImageResourcePath",
                        "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Cult" +
"ure=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiag" +
"ram/View/Images/Config_External_IP_32x32.png"
                    },
                    {
                        "PaletteImage",
                        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstrume" +
"nts.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;comp" +
"onent/SystemDesigner/SystemDiagram/Palette/Images/ExternalIP_40x40.xml\"><![CDAT" +
"A[<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>" +
"\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <" +
"NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M16.252,33H3.954v-3.724h3.441V15.724H3.954V" +
"12h12.298v3.724H12.81v13.553h3.441V33z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Da" +
"ta=\"F1 M38,18.628c0,0.94-0.165,1.859-0.494,2.757s-0.799,1.653-1.41,2.264    c-0" +
".837,0.827-1.77,1.453-2.8,1.876c-1.03,0.423-2.311,0.635-3.843,0.635h-3.37V33h-5.4" +
"16V12h8.913    c1.335,0,2.461,0.115,3.378,0.346c0.917,0.23,1.728,0.576,2.433,1.037c0.846,0" +
".555,1.493,1.265,1.939,2.13    C37.777,16.377,38,17.415,38,18.628z M32.401,18.749" +
"c0-0.591-0.16-1.1-0.48-1.527c-0.32-0.427-0.691-0.725-1.114-0.893    c-0.564-0.226-1" +
".114-0.35-1.65-0.373c-0.536-0.024-1.251-0.035-2.144-0.035h-0.93v6.275h1.551c0.921," +
"0,1.681-0.055,2.278-0.168    c0.597-0.113,1.098-0.339,1.502-0.676c0.348-0.3,0.599-0.65" +
"9,0.755-1.077S32.401,19.349,32.401,18.749z\"/>\r\n      </Paths>\r\n    </NineGridPathList>" +
"\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"
                    },
                    {
                        "PaletteImageResourcePath",
                        "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Cult" +
"ure=neutral, PublicKeyToken=2eaa5af0834e221d;component/SystemDesigner/SystemDiag" +
"ram/Palette/Images/ExternalIP_40x40.xml"
                    },
                    {
                        "UserCreatable",
                        true
                    },
                    {
                        "UserAddable",
                        UserAddableState.NotAddable
                    },
                    {
                        "UserCreatableAtReadiness",
                        CodeReadiness.Spike
                    },
                    {
                        "CreateNewCommandParent",
                        null
                    },
                    {
                        "ProvidesOverlayHelp",
                        true
                    },
                    {
                        "Localizable",
                        false
                    },
                    {
                        "Targetable",
                        true
                    },
                    {
                        "SingleThreaded",
                        false
                    },
                    {
                        "CreationDisallowedForModelDefinitionTypes",
                        new string[]
                        {
                            "{http://www.ni.com/PlatformFramework}Project"
                        }
                    },
                    {
                        "ExportTypeIdentity",
                        "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocumentType"
                    }
                },
                "Accessors",
                33556559))
        };
    }

    /// <summary>
    /// Exports the external IP document under its own contract name with CreationPolicy NonShared.
    /// A MEF container therefore builds a separate instance for each import or request, unlike the
    /// Shared builders and loaders elsewhere in the class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asx(ComposablePartDefinition partDefinition)
    {
        // This has the same construction as ass: StandardDictionaryGeneratorStub.c gets two
        // metadata pairs, and StandardDictionaryGeneratorStub.d gets the three outer pairs with
        // this export's own Accessors integer.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "ExportTypeIdentity",
                    "NationalInstruments.Restricted.Fpga.Design.ExternalIPDocument",
                    "System.ComponentModel.Composition.CreationPolicy",
                    System.ComponentModel.Composition.CreationPolicy.NonShared),
                "Accessors",
                33556560))
        };
    }

    /// <summary>
    /// Describes a tool window type through an inline ordinal Dictionary whose capacity, 13, equals
    /// its 13 entries. It opens only when the user requests it, allows a single instance, docks at
    /// the bottom, and has ForceOpenPinned false. The other tool window, in atg, differs in
    /// instance mode, pinning and weight.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asy(ComposablePartDefinition partDefinition)
    {
        // UniqueID is a braced GUID string that must stay distinct from the one in atg, since the
        // two exports otherwise share the IToolWindowType contract. Weight is stored as a double,
        // 0.42, against 0.41 in atg. Any code ordering tool windows by weight would compare these
        // two values.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IToolWindowType",
                "Metadata",
                new Dictionary<string, object>(13, StringComparer.Ordinal)
                {
                    {
                        "UniqueID",
                        "{6512DE7D-649D-4403-A4FC-60CE55A60EC3}"
                    },
                    {
                        "Name",
                        "采样探针"
                    },
                    {
                        "MenuName",
                        "采样探针"
                    },
                    {
                        "SmallImagePath",
                        "pack://application:,,,/NationalInstruments.Fpga;component/Resources/Sam" +
"plingProbesPane_16x16.png"
                    },
                    {
                        "LargeImagePath",
                        ""
                    },
                    {
                        "DefaultCreationTime",
                        ToolWindowCreationTime.UserRequested
                    },
                    {
                        "DefaultCreationMode",
                        ToolWindowCreationMode.SingleInstance
                    },
                    {
                        "DefaultLocation",
                        ToolWindowLocation.Bottom
                    },
                    {
                        "AssociatedDocumentType",
                        ""
                    },
                    {
                        "Weight",
                        0.42
                    },
                    {
                        "ForceOpenPinned",
                        false
                    },
                    {
                        "VisibleInApplicationMenu",
                        VisibilityOption.Visible
                    },
                    {
                        "ExportTypeIdentity",
                        "NationalInstruments.Shell.IToolWindowType"
                    }
                },
                "Accessors",
                33556582))
        };
    }

    /// <summary>
    /// Second IEnvoyServiceFactory export. It binds to the same keyword as ast, but has no
    /// BindsToModelDefinitionType entry. Its ProvidedInterface array holds a single element whose
    /// text joins two type names with a comma, rather than two separate elements. Keep that in mind
    /// when splitting or counting the provided names.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asz(ComposablePartDefinition partDefinition)
    {
        // The metadata has three pairs, so it uses StandardDictionaryGeneratorStub.d, whereas ast
        // needs e for four. The outer pairs follow the usual contract, metadata and Accessors
        // order.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "ProvidedInterface",
                    new string[]
                    {
                        "NationalInstruments.Restricted.Fpga.Design.EstimateDialogCacheService" +
",NationalInstruments.SourceModel.Envoys.EnvoyService"
                    },
                    "BindsToKeywords",
                    new string[]
                    {
                        "NationalInstruments.LabVIEW.FPGA.HLS.Moc"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                "Accessors",
                33556589))
        };
    }

    /// <summary>
    /// Exports a factory method for XML parsing, tied to one XmlLocalName and one XmlNamespace,
    /// each held as a one-element array. Here ExportTypeIdentity is a method signature: a type name
    /// followed by a parameter list that takes IElementCreateInfo. This is why it differs from the
    /// shared XmlParserFactoryMethod contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ata(ComposablePartDefinition partDefinition)
    {
        // The outer call uses StandardDictionaryGeneratorStub.e with four pairs, not d with three,
        // because these method exports add a "MembertType" pair holding MemberTypes.Method between
        // the metadata and Accessors. The same layout repeats in atc and atd.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
                "ContractName",
                "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "XmlLocalName",
                    new string[]
                    {
                        "VISamplingProbeInstanceProperties"
                    },
                    "XmlNamespace",
                    new string[]
                    {
                        "http://www.ni.com/LabVIEW.FPGA"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.Restricted.Fpga.Design.VISamplingProbeInstanceProp" +
"erties(NationalInstruments.SourceModel.IElementCreateInfo)"),
                "MembertType",
                MemberTypes.Method,
                "Accessors",
                100685167))
        };
    }

    /// <summary>
    /// Exports push-command content bound to a single keyword, the diagram control type name. ath
    /// and atj use the same IPushCommandContent contract but bind to a qualified document keyword
    /// and to three controls respectively.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atb(ComposablePartDefinition partDefinition)
    {
        // The metadata has two pairs, BindsToKeywords and ExportTypeIdentity, passed through
        // StandardDictionaryGeneratorStub.c. The keyword stays wrapped in a one-element string
        // array, matching the other push-command exports.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IPushCommandContent",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "BindsToKeywords",
                    new string[]
                    {
                        "NationalInstruments.VI.Design.VIDiagramControl"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.Shell.IPushCommandContent"),
                "Accessors",
                33556636))
        };
    }

    /// <summary>
    /// A second XML parser factory method export, with the same four-pair outer layout and
    /// "MembertType" entry as ata. It reads a different local name and uses a different
    /// XmlNamespace value from ata and atd. Its ExportTypeIdentity is the constructor-style
    /// signature of a TDMS file manager that takes IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atc(ComposablePartDefinition partDefinition)
    {
        // As in ata, the XmlLocalName and XmlNamespace arrays each hold one element, and the
        // signature string is split across two concatenated literals. The compiler joins these
        // into one constant, so the break point does not change the value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
                "ContractName",
                "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "XmlLocalName",
                    new string[]
                    {
                        "SamplingProbeTdmsFileManager"
                    },
                    "XmlNamespace",
                    new string[]
                    {
                        "http://www.ni.com/PlatformFramework"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.Restricted.Fpga.Design.SamplingProbeTdmsFileManage" +
"r(NationalInstruments.SourceModel.IElementCreateInfo)"),
                "MembertType",
                MemberTypes.Method,
                "Accessors",
                100685257))
        };
    }

    /// <summary>
    /// A third XML parser factory method export. It shares ata's XmlNamespace value but has its own
    /// local name, and its ExportTypeIdentity is a signature taking IElementCreateInfo. ata, atc
    /// and atd all use the same contract name, so these two metadata arrays are what tell the three
    /// exports apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atd(ComposablePartDefinition partDefinition)
    {
        // The outer call follows the ata layout: StandardDictionaryGeneratorStub.e with contract,
        // metadata, "MembertType" set to MemberTypes.Method, and a distinct Accessors integer.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
                "ContractName",
                "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "XmlLocalName",
                    new string[]
                    {
                        "VISamplingProbe"
                    },
                    "XmlNamespace",
                    new string[]
                    {
                        "http://www.ni.com/LabVIEW.FPGA"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.Restricted.Fpga.Design.VISamplingProbe(NationalIns" +
"truments.SourceModel.IElementCreateInfo)"),
                "MembertType",
                MemberTypes.Method,
                "Accessors",
                100685310))
        };
    }

    /// <summary>
    /// The second palette loader. It uses PaletteIdentifier "Icon" and, unlike asv, carries no
    /// BindsToKeywords entry. It shares the IPaletteLoader contract and the Shared creation policy
    /// with asv.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ate(ComposablePartDefinition partDefinition)
    {
        // The metadata has three pairs, so it is built with StandardDictionaryGeneratorStub.d,
        // whereas asv's four pairs go through e.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.IPaletteLoader",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "PaletteIdentifier",
                    "Icon",
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.IPaletteLoader",
                    "System.ComponentModel.Composition.CreationPolicy",
                    System.ComponentModel.Composition.CreationPolicy.Shared),
                "Accessors",
                33556650))
        };
    }

    /// <summary>
    /// This is the only method that returns two export definitions for one part. The part is
    /// offered once under its own float-to-fixed initialization contract and once under the
    /// IProjectInitialization contract. Both entries carry the same Accessors integer and the same
    /// Weight, so an importer of either contract reaches the same export data.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atf(ComposablePartDefinition partDefinition)
    {
        // Weight here is a boxed float, 0.1f, while the tool-window weights in asy and atg are
        // doubles. A reader that unboxes this value as double would throw InvalidCastException, so
        // the float type matters if the value is edited.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitializat" +
"ion",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "Weight",
                    0.1f,
                    "ExportTypeIdentity",
                    "NationalInstruments.Restricted.Fpga.Design.FloatToFixedProjectInitiali" +
"zation"),
                "Accessors",
                33556653)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "Weight",
                    0.1f,
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.Envoys.IProjectInitialization"),
                "Accessors",
                33556653))
        };
    }

    /// <summary>
    /// Describes the second tool window type, using the same 13-entry, capacity-13 ordinal
    /// Dictionary shape as asy. It differs from asy in allowing multiple instances, forcing the
    /// pane open pinned, and having weight 0.41. It too opens only when the user requests it and
    /// docks at the bottom.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atg(ComposablePartDefinition partDefinition)
    {
        // The UniqueID braced GUID differs from asy's. It is the one metadata value that tells the
        // two IToolWindowType exports apart by identity rather than by display text.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IToolWindowType",
                "Metadata",
                new Dictionary<string, object>(13, StringComparer.Ordinal)
                {
                    {
                        "UniqueID",
                        "{EFCD08BE-3286-4F00-B10B-C64BBBCD7EDB}"
                    },
                    {
                        "Name",
                        "转换为定点"
                    },
                    {
                        "MenuName",
                        "转换为定点"
                    },
                    {
                        "SmallImagePath",
                        "pack://application:,,,/NationalInstruments.Fpga;component/Resources/Co" +
"nvertToFixedPoint.png"
                    },
                    {
                        "LargeImagePath",
                        ""
                    },
                    {
                        "DefaultCreationTime",
                        ToolWindowCreationTime.UserRequested
                    },
                    {
                        "DefaultCreationMode",
                        ToolWindowCreationMode.MultipleInstances
                    },
                    {
                        "DefaultLocation",
                        ToolWindowLocation.Bottom
                    },
                    {
                        "AssociatedDocumentType",
                        ""
                    },
                    {
                        "Weight",
                        0.41
                    },
                    {
                        "ForceOpenPinned",
                        true
                    },
                    {
                        "VisibleInApplicationMenu",
                        VisibilityOption.Visible
                    },
                    {
                        "ExportTypeIdentity",
                        "NationalInstruments.Shell.IToolWindowType"
                    }
                },
                "Accessors",
                33556667))
        };
    }

    /// <summary>
    /// Exports push-command content bound to one keyword written in the qualified
    /// "{namespace}LocalName" form, the same form the document type in asw uses for
    /// CreationDisallowedForModelDefinitionTypes. atb and atj instead bind to plain type names.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ath(ComposablePartDefinition partDefinition)
    {
        // The two metadata pairs go through StandardDictionaryGeneratorStub.c, and the keyword
        // sits in a one-element string array.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IPushCommandContent",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "BindsToKeywords",
                    new string[]
                    {
                        "{http://www.ni.com/LabVIEW.VI}VIDocument"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.Shell.IPushCommandContent"),
                "Accessors",
                33556673))
        };
    }

    /// <summary>
    /// The third IEnvoyServiceFactory export. It provides a resource-dictionary type service and
    /// binds to a keyword different from the one ast and asz share.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ati(ComposablePartDefinition partDefinition)
    {
        // The metadata has three pairs through StandardDictionaryGeneratorStub.d, matching asz's
        // shape: a one-element ProvidedInterface array, a one-element BindsToKeywords array, and
        // ExportTypeIdentity.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "ProvidedInterface",
                    new string[]
                    {
                        "NationalInstruments.SourceModel.Envoys.IResourceDictionaryTypeServic" +
"e"
                    },
                    "BindsToKeywords",
                    new string[]
                    {
                        "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                "Accessors",
                33556686))
        };
    }

    /// <summary>
    /// Exports push-command content bound to three keywords: the diagram control, the panel
    /// control, and a control-definition edit control. This is the only BindsToKeywords array in
    /// the class with more than one element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atj(ComposablePartDefinition partDefinition)
    {
        // Even with three keywords, the metadata still has only two pairs, so it goes through
        // StandardDictionaryGeneratorStub.c. The third keyword string is split across two
        // concatenated literals that form a single value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IPushCommandContent",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "BindsToKeywords",
                    new string[]
                    {
                        "NationalInstruments.VI.Design.VIDiagramControl",
                        "NationalInstruments.VI.Design.VIPanelControl",
                        "NationalInstruments.MocCommon.Design.ControlDefinitionDocumentEditCo" +
"ntrol"
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.Shell.IPushCommandContent"),
                "Accessors",
                33556690))
        };
    }
}
