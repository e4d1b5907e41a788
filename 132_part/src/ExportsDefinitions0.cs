/*
 * Provides ready-made MEF export definitions for a composable part, one static method per group of
 * exports. Each method receives the part's ComposablePartDefinition and returns a new
 * ExportDefinition array with one element per export. Each element comes from
 * CachingStub0.CreateExportDefinition, given that same part plus a value built from alternating
 * key and value arguments: ContractName, Metadata, Accessors and, for method exports, MembertType.
 * The class holds no state, so the methods can be called in any order and any number of times.
 * Contract names and metadata keys are plain string literals, so the compiler does not check their
 * spelling.
 */
using System;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

internal static class ExportsDefinitions0
{
    /// <summary>
    /// Returns one export for the IFeatureTogglesProvider contract. Its metadata has two pairs: a
    /// Weight of 0.0 written as a double, and the ExportTypeIdentity. In MEF, ExportTypeIdentity is
    /// the value a contract-based import compares with its required type identity, so it must match
    /// the type an importer asks for, not only the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aq(ComposablePartDefinition @as)
    {
        // Accessors is the literal 33554436, which is 33554432 (2^25) plus 4. The arithmetic is
        // all the code shows about it, so copy it unchanged when editing this entry.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.0, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554436))
        };
    }

    /// <summary>
    /// Returns two exports from the same part, for the HitActions and IHitActionsMetadata
    /// contracts. Their Categories, CreationPolicy and Accessors are identical; only the contract
    /// name and ExportTypeIdentity differ. Nothing in code ties the two metadata sets together, so
    /// an edit to one does not reach the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ar(ComposablePartDefinition @as)
    {
        // Accessors here ORs 1, 4 and 33554432. The bits do not overlap, so the value is 33554437
        // (1|4 = 5, plus 2^25). The CreationPolicy entry is stored under the full enum type name,
        // which is the key MEF reads for a part's creation policy. Shared means an import that
        // requires NonShared will not match.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new System.String[]{"Data"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (int)1| (int)4| (int)33554432)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new System.String[]{"Data"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (int)1| (int)4| (int)33554432))
        };
    }

    /// <summary>
    /// Returns two exports that share one metadata shape: an index-generator contract and
    /// IIndexMetadata. Both carry Category, a DisplayName, a one-element ClientIds array, a Weight
    /// of 0.5 and their own ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> at(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Data", "DisplayName", "\u00c9l\u00e9ments de donn\u00e9es", "ClientIds", new System.String[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.5, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (int)2| (int)4| (int)33554432)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Data", "DisplayName", "\u00c9l\u00e9ments de donn\u00e9es", "ClientIds", new System.String[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.5, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", (int)2| (int)4| (int)33554432))
        };
    }

    /// <summary>
    /// Returns one IEnvoyServiceFactory export. Its metadata names a single provided interface,
    /// lists three BindsToKeywords model names and sets a Weight of 0.75 as a double.
    /// </summary>
    internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition @as)
    {
        // Accessors is 33554440, which is 33554432 plus 8. Adding or removing a name in the
        // keyword array changes the keywords this factory's metadata carries, and nothing checks
        // their spelling.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new System.String[]{"NationalInstruments.ProjectExplorer.IProjectDragDropSupport"}, "BindsToKeywords", new System.String[]{"TDMSDataItemDefinition","TDMSGroupDefinition","TDMSRootDefinition"}, "Weight", 0.75, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554440))
        };
    }

    /// <summary>
    /// Returns one IEnvoyServiceFactory export for an IPreProjectCloseService provider bound to two
    /// keywords. Unlike au it has no Weight key at all, so a lookup of that key on this export's
    /// metadata finds nothing.
    /// </summary>
    internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition @as)
    {
        // The second keyword is a namespace-qualified name in {namespace}Name form, while the
        // first is a bare name; both are passed as plain strings. Accessors is 33554442, which is
        // 33554432 plus 10.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new System.String[]{"NationalInstruments.SourceModel.Envoys.IPreProjectCloseService"}, "BindsToKeywords", new System.String[]{"DataDepot","{http://www.ni.com/Data}DataIndexDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554442))
        };
    }

    /// <summary>
    /// Returns one method export. The outer call gets a fourth pair, MembertType set to
    /// MemberTypes.Method, alongside ContractName, Metadata and Accessors. The metadata pairs one
    /// XML local name with one XML namespace, each in a single-element string array.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition @as)
    {
        // ExportTypeIdentity is written as ReturnType(ParameterType), the form MEF uses for an
        // exported method's signature, so it names a delegate shape rather than a class. Accessors
        // is 100663547, which is 3 × 2^25 (100663296) plus 251. The same larger base appears in
        // az, the other MemberTypes.Method export here.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new System.String[]{"DataPanePresentationConfigurationSettings"}, "XmlNamespace", new System.String[]{"http://www.ni.com/Data"}, "ExportTypeIdentity", "NationalInstruments.Restricted.DataManagement.Design.PresentationConfigurationSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663547))
        };
    }

    /// <summary>
    /// Returns one IToolWindowType export. Its metadata dictionary is built inline with a
    /// collection initializer rather than through the metadata helper call. The capacity of 13
    /// equals the 13 entries, so the dictionary does not resize while it is filled.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition @as)
    {
        // A collection initializer calls Add, which throws ArgumentException on a repeated key, so
        // every key in the block must stay unique. Enum-typed entries are casts from integers, and
        // C# accepts the cast even if no member has that value. Weight 0.40000000000000002 is the
        // round-trip text of the double nearest 0.4 and compares equal to 0.4.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Shell.IToolWindowType",
                    "Metadata",
                    new System.Collections.Generic.Dictionary<string, object>(13)
                    {
                        {
                            "UniqueID",
                            "{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}"
                        },
                        {
                            "Name",
                            "Donn\u00e9es captur\u00e9es"
                        },
                        {
                            "MenuName",
                            "Donn\u00e9es _captur\u00e9es"
                        },
                        {
                            "SmallImagePath",
                            "Resources/DataPane_16x16.png"
                        },
                        {
                            "LargeImagePath",
                            "Resources/DataPane_32x32.png"
                        },
                        {
                            "DefaultCreationTime",
                            (ToolWindowCreationTime)1
                        },
                        {
                            "DefaultCreationMode",
                            (ToolWindowCreationMode)2
                        },
                        {
                            "DefaultLocation",
                            (ToolWindowLocation)0
                        },
                        {
                            "AssociatedDocumentType",
                            ""
                        },
                        {
                            "Weight",
                            0.40000000000000002
                        },
                        {
                            "ForceOpenPinned",
                            false
                        },
                        {
                            "VisibleInApplicationMenu",
                            (VisibilityOption)1
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Shell.IToolWindowType"
                        }
                    },
                    "Accessors",
                    33554461))
        };
    }

    /// <summary>
    /// Returns one DataIOHelper export whose metadata holds only ExportTypeIdentity and a Shared
    /// creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition @as)
    {
        // Accessors is 33554465, which is 33554432 plus 33. Because the policy is Shared, MEF
        // gives every importer in a container the same instance, and an import that requires
        // NonShared will not match it.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.IO.DataIOHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.DataManagement.IO.DataIOHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554465))
        };
    }

    /// <summary>
    /// Returns two method exports that differ only in contract name: ExportDefinitionFactory versus
    /// XmlParserFactoryMethod. Their metadata, MembertType and Accessors value of 100664009 are
    /// identical.
    /// </summary>
    internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition @as)
    {
        // ModelDefinitionType is the namespace-qualified DataIndexDefinition name. XmlLocalName
        // and XmlNamespace split that same name into its local part and its namespace, each as a
        // one-element array, so editing one form without the others makes them disagree. 100664009
        // is 3 × 2^25 plus 713.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "{http://www.ni.com/Data}DataIndexDefinition", "XmlLocalName", new System.String[]{"DataIndexDefinition"}, "XmlNamespace", new System.String[]{"http://www.ni.com/Data"}, "ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.DataIndexDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664009)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "{http://www.ni.com/Data}DataIndexDefinition", "XmlLocalName", new System.String[]{"DataIndexDefinition"}, "XmlNamespace", new System.String[]{"http://www.ni.com/Data"}, "ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.DataIndexDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664009))
        };
    }

    /// <summary>
    /// Returns one IProjectMutationFactory export keyed by a NamespaceName and a Version string. bg
    /// exports the same contract with the same NamespaceName and a different Version, so the two
    /// differ in metadata only by that string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition @as)
    {
        // Accessors is 33554473, which is 33554432 plus 41. Version is stored as a plain string,
        // so this code imposes no ordering between versions.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProjectMutationFactory", "Metadata", StandardDictionaryGeneratorStub.d("NamespaceName", "http://www.ni.com/Data", "Version", "6.2.0d0", "ExportTypeIdentity", "NationalInstruments.SourceModel.IProjectMutationFactory"), "Accessors", 33554473))
        };
    }

    /// <summary>
    /// Returns one IFileType export for the file type named Data Index, bound to the
    /// namespace-qualified DataIndexDefinition model name. Its 17 metadata entries go into a
    /// dictionary sized for exactly 17.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition @as)
    {
        // RelativeImportance 0.10000000000000001 is the round-trip text of the double nearest 0.1
        // and equals 0.1. FileDescription and CommandLineArguments hold the composite-format
        // placeholders {1} and {0}. Passed to String.Format, the first needs at least two
        // arguments and the second at least one, or FormatException is thrown.
        // RegistersFileExtension is true here and false in bm. Accessors is 33554486.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.IFileType",
                    "Metadata",
                    new System.Collections.Generic.Dictionary<string, object>(17)
                    {
                        {
                            "Name",
                            "Data Index"
                        },
                        {
                            "ModelDefinitionType",
                            "{http://www.ni.com/Data}DataIndexDefinition"
                        },
                        {
                            "RelativeImportance",
                            0.10000000000000001
                        },
                        {
                            "FileAssociationIcon",
                            ""
                        },
                        {
                            "FileExtension",
                            ""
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
                            "data.xml"
                        },
                        {
                            "Zipped",
                            false
                        },
                        {
                            "Localizable",
                            false
                        },
                        {
                            "Targetable",
                            false
                        },
                        {
                            "RegistersFileExtension",
                            true
                        },
                        {
                            "RegisterAsDefaultEditor",
                            true
                        },
                        {
                            "SingleThreaded",
                            false
                        },
                        {
                            "CommandLineArguments",
                            "openDocument {0}"
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.SourceModel.Envoys.IFileType"
                        }
                    },
                    "Accessors",
                    33554486))
        };
    }

    /// <summary>
    /// Returns one IEnvoyServiceFactory export bound to two model definition types: the
    /// namespace-qualified DataIndexDefinition and DataDepot. ImmediateBind and
    /// MustSignalModelLoadedFromUIThread are each a one-element Boolean array holding true.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition @as)
    {
        // The metadata call receives five key/value pairs. Where bj carries a Weight, this export
        // carries the two Boolean flags instead, so no Weight key is present. The second
        // ProvidedInterface element names IBindOnLoadedService. Accessors is 33554487, which is
        // 33554432 plus 55.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new System.String[]{"","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new System.String[]{"{http://www.ni.com/Data}DataIndexDefinition","DataDepot"}, "ImmediateBind", new System.Boolean[]{true}, "MustSignalModelLoadedFromUIThread", new System.Boolean[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554487))
        };
    }

    /// <summary>
    /// Returns one DataPaneObserver export with a Shared creation policy, so all its importers
    /// within one MEF container share a single instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition @as)
    {
        // Accessors is 33554489, which is 33554432 plus 57. The metadata holds only
        // ExportTypeIdentity and the policy, with no Weight or keyword entries.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.DataPaneObserver", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.DataPaneObserver", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554489))
        };
    }

    /// <summary>
    /// Returns one IDataCaptureTypeTransform export whose metadata is just its ExportTypeIdentity.
    /// bi exports the identical contract and metadata, so this contract has two exports here. In
    /// MEF, an ExactlyOne or ZeroOrOne import of a contract with several matching exports fails
    /// with a cardinality mismatch, while ImportMany receives both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition @as)
    {
        // Accessors is 33554490. bi's is 33554512, which is 22 higher, and that literal is the
        // only argument that differs between the two exports.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"), "Accessors", 33554490))
        };
    }

    /// <summary>
    /// Returns one IProjectInitialization export carrying a Weight and its ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition @as)
    {
        // Weight is written 0.9f, so it is boxed as System.Single, while the other Weight entries
        // in this class are double literals. Code that unboxes this value must use float, because
        // unboxing a boxed float straight to double throws InvalidCastException. Accessors is
        // 33554499.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.9f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", 33554499))
        };
    }

    /// <summary>
    /// Returns the second IProjectMutationFactory export. It has the same NamespaceName as ba but a
    /// different Version string and Accessors 33554500.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition @as)
    {
        // Because ba and bg share the contract and NamespaceName, anything choosing between them
        // by metadata can go only by Version. Keep each Version string with its own Accessors
        // value when editing.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProjectMutationFactory", "Metadata", StandardDictionaryGeneratorStub.d("NamespaceName", "http://www.ni.com/Data", "Version", "4.5.0f1", "ExportTypeIdentity", "NationalInstruments.SourceModel.IProjectMutationFactory"), "Accessors", 33554500))
        };
    }

    /// <summary>
    /// Returns one DataItemUsageDataLogging export whose metadata holds only ExportTypeIdentity. No
    /// creation policy key is given, and MEF treats a missing policy as Any when matching imports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition @as)
    {
        // Accessors is 33554502, which is 33554432 plus 70.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.DataItemUsageDataLogging", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.DataItemUsageDataLogging"), "Accessors", 33554502))
        };
    }

    /// <summary>
    /// Returns the second IDataCaptureTypeTransform export, with metadata identical to be's; the
    /// comment on be covers how the pair behaves under single and ImportMany imports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition @as)
    {
        // Accessors is 33554512, which is 33554432 plus 80.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"), "Accessors", 33554512))
        };
    }

    /// <summary>
    /// Returns one IEnvoyServiceFactory export bound to the namespace-qualified DataIndexDefinition
    /// model type, with a Weight of 0.75.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition @as)
    {
        // ProvidedInterface holds one string that itself lists two interface names separated by a
        // comma. The comma is data inside the string, not an array separator. bn uses this same
        // string as its first element. Accessors is 33554514.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new System.String[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToModelDefinitionType", new System.String[]{"{http://www.ni.com/Data}DataIndexDefinition"}, "Weight", 0.75, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554514))
        };
    }

    /// <summary>
    /// Returns one IEnvoyServiceFactory export bound to TDMSDataItemDefinition with ImmediateBind
    /// true. Its ProvidedInterface array has four elements, two of which are long comma-separated
    /// lists of interface and class names.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition @as)
    {
        // bl repeats this shape for TDMSGroupDefinition. Its third element starts with
        // TDMSGroupProjectItemInfo instead of TDMSDataProjectItemInfo, while the first, second and
        // fourth elements are the same strings. Editing one of those in only one method makes the
        // two diverge. Accessors is 33554516.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new System.String[]{"NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor","NationalInstruments.DataManagement.SourceModel.TDMSDataProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new System.String[]{"TDMSDataItemDefinition"}, "ImmediateBind", new System.Boolean[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554516))
        };
    }

    /// <summary>
    /// Returns the group counterpart of bk: one IEnvoyServiceFactory export bound to
    /// TDMSGroupDefinition, with ImmediateBind true and a four-element ProvidedInterface array.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition @as)
    {
        // Accessors is 33554522, six above bk's 33554516.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new System.String[]{"NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor","NationalInstruments.DataManagement.SourceModel.TDMSGroupProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new System.String[]{"TDMSGroupDefinition"}, "ImmediateBind", new System.Boolean[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554522))
        };
    }

    /// <summary>
    /// Returns one IFileType export for the TDMSRootDefinition model type. It fills a 17-slot
    /// dictionary with the same 17 keys, in the same order, as bb.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition @as)
    {
        // The values that differ from bb are Name, ModelDefinitionType, DefaultFileName and
        // RegistersFileExtension, which is false here and true there. The rest match, including
        // the {1} and {0} format strings and RelativeImportance 0.1. Accessors is 33554525.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.IFileType",
                    "Metadata",
                    new System.Collections.Generic.Dictionary<string, object>(17)
                    {
                        {
                            "Name",
                            "TDMS Root Project Item"
                        },
                        {
                            "ModelDefinitionType",
                            "TDMSRootDefinition"
                        },
                        {
                            "RelativeImportance",
                            0.10000000000000001
                        },
                        {
                            "FileAssociationIcon",
                            ""
                        },
                        {
                            "FileExtension",
                            ""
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
                            "NotARealFile.xml"
                        },
                        {
                            "Zipped",
                            false
                        },
                        {
                            "Localizable",
                            false
                        },
                        {
                            "Targetable",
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
                            "SingleThreaded",
                            false
                        },
                        {
                            "CommandLineArguments",
                            "openDocument {0}"
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.SourceModel.Envoys.IFileType"
                        }
                    },
                    "Accessors",
                    33554525))
        };
    }

    /// <summary>
    /// Returns one IEnvoyServiceFactory export bound to TDMSRootDefinition with ImmediateBind true.
    /// This method and bm are the two entries that name TDMSRootDefinition as a model definition
    /// type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition @as)
    {
        // ProvidedInterface has three elements, the first being the same two-name string bj uses.
        // Unlike bk and bl, it has no separate IDataPaneItemAccessor element. Accessors is
        // 33554546.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new System.String[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService","NationalInstruments.DataManagement.SourceModel.TDMSRootProjectItemInfo,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new System.String[]{"TDMSRootDefinition"}, "ImmediateBind", new System.Boolean[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554546))
        };
    }

    /// <summary>
    /// Returns one IExportData export whose metadata holds only its ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition @as)
    {
        // Accessors is 33554549, which is 33554432 plus 117.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IExportData", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IExportData"), "Accessors", 33554549))
        };
    }

    /// <summary>
    /// Returns one IPushCommandContent export whose BindsToKeywords array holds the single keyword
    /// StudioWindow.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition @as)
    {
        // Accessors is 33554562, which is 33554432 plus 130. No Weight or creation policy key is
        // present.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new System.String[]{"StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554562))
        };
    }

    /// <summary>
    /// Returns one IProjectExplorerInitialization export. It is spread over several lines but
    /// passes contract, metadata and Accessors in the same order as the single-line methods.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition @as)
    {
        // Accessors is 33554605, which is 33554432 plus 173. The metadata holds only
        // ExportTypeIdentity.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization",
                    "Metadata",
                    StandardDictionaryGeneratorStub.b(
                        "ExportTypeIdentity",
                        "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"),
                    "Accessors",
                    33554605))
        };
    }

    /// <summary>
    /// Returns one IDataPaneProvider export carrying only its ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition @as)
    {
        // Accessors is 33554636, which is 33554432 plus 204.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataPaneProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataPaneProvider"), "Accessors", 33554636))
        };
    }

    /// <summary>
    /// Returns one DataViewerDocument export with a NonShared creation policy, the only NonShared
    /// entry in this class. MEF creates a new instance for each import it satisfies from a
    /// NonShared export, and imports that require Shared do not match it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition @as)
    {
        // Accessors is 33554638, two below bt's 33554640.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.DataViewerDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.DataManagement.Design.DataViewerDocument", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554638))
        };
    }

    /// <summary>
    /// Returns one ExportDocumentAndFileTypeKey export for the TDMSDataItemDefinition model type,
    /// with a dictionary sized for its 34 keys. Its ExportTypeIdentity names a document-type class
    /// that differs from the contract name, so type-identity matching goes by that class name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition @as)
    {
        // SmallImage is built from adjacent literals joined with +, which the C# compiler folds
        // into one constant, so it behaves like LargeImage's single literal. Both hold a
        // CachedImage XML element with a pack URI and a CDATA payload. Several keys map to null,
        // which Dictionary accepts as a value; ContainsKey still returns true for them.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
                    "Metadata",
                    new System.Collections.Generic.Dictionary<string, object>(34)
                    {
                        {
                            "Name",
                            "Afficheur de donn\u00e9es"
                        },
                        {
                            "MenuName",
                            "Afficheur de donn\u00e9es"
                        },
                        {
                            "ModelDefinitionType",
                            "TDMSDataItemDefinition"
                        },
                        {
                            "RelativeImportance",
                            0.5
                        },
                        {
                            "FileAssociationIcon",
                            ""
                        },
                        {
                            "FileExtension",
                            ""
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
                            "Afficheur de donn\u00e9es"
                        },
                        {
                            "Zipped",
                            false
                        },
                        {
                            "RegistersFileExtension",
                            true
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
                            (CodeReadiness)0
                        },
                        {
                            "SmallImage",
                            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pa" +
                            "ck://application:,,,/NationalInstruments.DataManagement, Version" +
                            "=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;compo" +
                            "nent/Resources/DataPane_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhE" +
                            "UgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8" +
                            "YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAEySURBVDhP1ZIxL0NRGIbvVSRU" +
                            "WAwVJMIgwmJoDP6ASfwNg6SLX2E0NGYxE1MHiR9gYCBiIBJtSGOgwUCb9nnc" +
                            "e6WtWpou3uTJ951zzznf+d57wgBtbm0vE9ZgCRYhAyOQBvUOb/AEV3AJhfzu" +
                            "znnI5kMGG9CNjvripGv1pIU5ButQhBsowSsfq3wLiXXGFuknjMEkzMMUHHvA" +
                            "Qzxo1xd8RGkwDANR2qKiHtSi/JesOBpj3kk1bzBEYv9ZmIUZGIdBcLOqwCc8" +
                            "wz3cwRkUPFmjNOwErun5kfinKDhBWAC9SHsDzXOQyJZ03KrNHngbC6WciFXq" +
                            "9A5c4OJp0G0xd65587dS2ZXVfeItlOHFSeTBtpcUqIK3sr0LOIU9yLnI/+xV" +
                            "D6DFA9r7eQeJ2jyo/3sPglwD7T1qds3w9/oAAAAASUVORK5CYII=]]></CachedImage>"
                        },
                        {
                            "LargeImage",
                            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.DataManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/DataPane_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAARYSURBVFhHxddLqFV1FMfxa1qmlWmp0Qt7YIiZYKG9GxRRNmgUTZo0bVA6qEFBURE2FZ1Is6AIVBoUZClE7ygIJcoeFhmVpqWZr55qv8/xrOu+p3NuJ/HoD77sffc9Z//Xf63fWnufMffd/+BQh04JZ4cLwsxwWbg4TA+unxF8Znw4KdDB8Ef4M+wJP4ftYXP4KnwRvg87gs8MqxnAWWFOuCPcFC4ME9ucGo5Ggtof9oXvwlvhlfBJ2BlaAdjFwrA4LAiTwiC1O3wYloY1Y+dffd2jOXkqzA3SOmhZ45JwS5hg93Z+TjjesuZiAaxr/XlitE4Ai8ITYUv4Owxa1rCWNRfxwN6cvBleDpx6ehgb6OQw5vDpUUuLWkNrcv/y8Eh4MeztNgcmh4sCU14ezAIzYWrQjoIaFwRWc+BA+2h3f4XfgwX1/qZg4Y/Dt2FXGJYA7slRW/hgpzj2tDChfTQTtKlhJBDXSa8LQouhev+39tE86JSNzRfAtpzgyfBBMK3cYBCyAdP0mvBYmCYAaVNzUX4Z3g1vh0+DwGoHI0ZoH6pxLXNa7opwfRvj3f8OCMCi0tHUr22MS/McgjHffwlM1ZlWN2TgKWFaODfMCPxkzJ/ZpqlNArg3Jw8HUY0mGWAwGVNv7m6KIWWSQflDBkaTjT+tDTfk5I3A1SKXsmrDplxzU53AfPWgKlzzP5/p9n2yAa3+QngorJWBHFvyxUvDteHmMC8wjJvWjfudCYeCEkFLMvb68Hp4P3wdWp4SgP7Ws02pJdSOPzw81NRn1VgtK9VkZ/UuwCPuZ9p9E7Q3L/ENmpoqgOdzsiasDKM5vRaEFKt5ZcSOeYI/ahg59pJs3h0WCqCi8lBaHd4JOkD7udGxkKB5S+ZuCHeFW0OrBCaXyUYGkHqZAR+FjUEKpdVUq07QBXZdI1hGZMOxOoAplUsJZ4ergtHOV0xLewQg/bcf/vtfkgVBqa06Ck4wrkuxI9mdEjlalFf4h48s5no3vSoAEZoDdwbR/R/JAvXbHSUbeSksMQfs7LWg9tJcj2M76tXPJQv3s7iy8ZWJuip4DjwTtstAjsOyqEevml0Z6nFslkul/1dg3bqAJ6oTlO7H4LW8PPVZ+CEMm1sAN+b4efipdeWILNKsodoqkdo2fxtYnDlrDnR6RSA6rQxbMnVnC8BU8rKwJHD8iBeGAag6w1vRXAGITDo97aRpbTAuTTHRG6Wd0fcrWTTGZdGvK2P+tqC8ynpQAGpyXihZUBaksH5WeZXaGgTpuhnfOaT0v5LYoZvX43hW8Ixx3euegEpbBCAVDwRf6qVasIYQk3Vmpdk5NbIF1Es2s0wbvpcTLmUKdPuSG9d0k07m9G7YpAzrMz7rO91k8noLt/FnBcDFzOdHo+eBbnAD1+2UP3rd7L8kcxbUFTrtufB4WBEY/5AS5DhCFtdu5wdvSVDLehzbqTpKcVPKU2/BHsc8wzvefMBrAmk8cYeG/gEzwDcf/mUCBAAAAABJRU5ErkJggg==]]></CachedImage>"
                        },
                        {
                            "CreateNewSmallImage",
                            ""
                        },
                        {
                            "CreateNewSmallImageResourcePath",
                            null
                        },
                        {
                            "CreateNewLargeImage",
                            ""
                        },
                        {
                            "CreateNewLargeImageResourcePath",
                            null
                        },
                        {
                            "PaletteImage",
                            ""
                        },
                        {
                            "PaletteImageResourcePath",
                            null
                        },
                        {
                            "UserCreatable",
                            false
                        },
                        {
                            "UserAddable",
                            (UserAddableState)0
                        },
                        {
                            "UserCreatableAtReadiness",
                            (CodeReadiness)0
                        },
                        {
                            "CreateNewCommandParent",
                            null
                        },
                        {
                            "ProvidesOverlayHelp",
                            false
                        },
                        {
                            "Localizable",
                            false
                        },
                        {
                            "Targetable",
                            false
                        },
                        {
                            "SingleThreaded",
                            false
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.DataManagement.Design.DataViewerDocumentType"
                        }
                    },
                    "Accessors",
                    33554640))
        };
    }

    /// <summary>
    /// Returns the TDMSGroupDefinition twin of bt: the same contract and 34 keys, with equal values
    /// except ModelDefinitionType, ExportTypeIdentity and Accessors. Shared entries such as the
    /// images and flags must be edited in both methods to stay alike.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition @as)
    {
        // Accessors is 33554641, one above bt's 33554640. CanEditInProjectAtReadiness, UserAddable
        // and UserCreatableAtReadiness are enum casts from 0, which give the enum's zero value
        // whether or not a member is declared for it.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
                    "Metadata",
                    new System.Collections.Generic.Dictionary<string, object>(34)
                    {
                        {
                            "Name",
                            "Afficheur de donn\u00e9es"
                        },
                        {
                            "MenuName",
                            "Afficheur de donn\u00e9es"
                        },
                        {
                            "ModelDefinitionType",
                            "TDMSGroupDefinition"
                        },
                        {
                            "RelativeImportance",
                            0.5
                        },
                        {
                            "FileAssociationIcon",
                            ""
                        },
                        {
                            "FileExtension",
                            ""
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
                            "Afficheur de donn\u00e9es"
                        },
                        {
                            "Zipped",
                            false
                        },
                        {
                            "RegistersFileExtension",
                            true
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
                            (CodeReadiness)0
                        },
                        {
                            "SmallImage",
                            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pa" +
                            "ck://application:,,,/NationalInstruments.DataManagement, Version" +
                            "=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;compo" +
                            "nent/Resources/DataPane_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhE" +
                            "UgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8" +
                            "YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAEySURBVDhP1ZIxL0NRGIbvVSRU" +
                            "WAwVJMIgwmJoDP6ASfwNg6SLX2E0NGYxE1MHiR9gYCBiIBJtSGOgwUCb9nnc" +
                            "e6WtWpou3uTJ951zzznf+d57wgBtbm0vE9ZgCRYhAyOQBvUOb/AEV3AJhfzu" +
                            "znnI5kMGG9CNjvripGv1pIU5ButQhBsowSsfq3wLiXXGFuknjMEkzMMUHHvA" +
                            "Qzxo1xd8RGkwDANR2qKiHtSi/JesOBpj3kk1bzBEYv9ZmIUZGIdBcLOqwCc8" +
                            "wz3cwRkUPFmjNOwErun5kfinKDhBWAC9SHsDzXOQyJZ03KrNHngbC6WciFXq" +
                            "9A5c4OJp0G0xd65587dS2ZXVfeItlOHFSeTBtpcUqIK3sr0LOIU9yLnI/+xV" +
                            "D6DFA9r7eQeJ2jyo/3sPglwD7T1qds3w9/oAAAAASUVORK5CYII=]]></CachedImage>"
                        },
                        {
                            "LargeImage",
                            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.DataManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/DataPane_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAARYSURBVFhHxddLqFV1FMfxa1qmlWmp0Qt7YIiZYKG9GxRRNmgUTZo0bVA6qEFBURE2FZ1Is6AIVBoUZClE7ygIJcoeFhmVpqWZr55qv8/xrOu+p3NuJ/HoD77sffc9Z//Xf63fWnufMffd/+BQh04JZ4cLwsxwWbg4TA+unxF8Znw4KdDB8Ef4M+wJP4ftYXP4KnwRvg87gs8MqxnAWWFOuCPcFC4ME9ucGo5Ggtof9oXvwlvhlfBJ2BlaAdjFwrA4LAiTwiC1O3wYloY1Y+dffd2jOXkqzA3SOmhZ45JwS5hg93Z+TjjesuZiAaxr/XlitE4Ai8ITYUv4Owxa1rCWNRfxwN6cvBleDpx6ehgb6OQw5vDpUUuLWkNrcv/y8Eh4MeztNgcmh4sCU14ezAIzYWrQjoIaFwRWc+BA+2h3f4XfgwX1/qZg4Y/Dt2FXGJYA7slRW/hgpzj2tDChfTQTtKlhJBDXSa8LQouhev+39tE86JSNzRfAtpzgyfBBMK3cYBCyAdP0mvBYmCYAaVNzUX4Z3g1vh0+DwGoHI0ZoH6pxLXNa7opwfRvj3f8OCMCi0tHUr22MS/McgjHffwlM1ZlWN2TgKWFaODfMCPxkzJ/ZpqlNArg3Jw8HUY0mGWAwGVNv7m6KIWWSQflDBkaTjT+tDTfk5I3A1SKXsmrDplxzU53AfPWgKlzzP5/p9n2yAa3+QngorJWBHFvyxUvDteHmMC8wjJvWjfudCYeCEkFLMvb68Hp4P3wdWp4SgP7Ws02pJdSOPzw81NRn1VgtK9VkZ/UuwCPuZ9p9E7Q3L/ENmpoqgOdzsiasDKM5vRaEFKt5ZcSOeYI/ahg59pJs3h0WCqCi8lBaHd4JOkD7udGxkKB5S+ZuCHeFW0OrBCaXyUYGkHqZAR+FjUEKpdVUq07QBXZdI1hGZMOxOoAplUsJZ4ergtHOV0xLewQg/bcf/vtfkgVBqa06Ck4wrkuxI9mdEjlalFf4h48s5no3vSoAEZoDdwbR/R/JAvXbHSUbeSksMQfs7LWg9tJcj2M76tXPJQv3s7iy8ZWJuip4DjwTtstAjsOyqEevml0Z6nFslkul/1dg3bqAJ6oTlO7H4LW8PPVZ+CEMm1sAN+b4efipdeWILNKsodoqkdo2fxtYnDlrDnR6RSA6rQxbMnVnC8BU8rKwJHD8iBeGAag6w1vRXAGITDo97aRpbTAuTTHRG6Wd0fcrWTTGZdGvK2P+tqC8ynpQAGpyXihZUBaksH5WeZXaGgTpuhnfOaT0v5LYoZvX43hW8Ixx3euegEpbBCAVDwRf6qVasIYQk3Vmpdk5NbIF1Es2s0wbvpcTLmUKdPuSG9d0k07m9G7YpAzrMz7rO91k8noLt/FnBcDFzOdHo+eBbnAD1+2UP3rd7L8kcxbUFTrtufB4WBEY/5AS5DhCFtdu5wdvSVDLehzbqTpKcVPKU2/BHsc8wzvefMBrAmk8cYeG/gEzwDcf/mUCBAAAAABJRU5ErkJggg==]]></CachedImage>"
                        },
                        {
                            "CreateNewSmallImage",
                            ""
                        },
                        {
                            "CreateNewSmallImageResourcePath",
                            null
                        },
                        {
                            "CreateNewLargeImage",
                            ""
                        },
                        {
                            "CreateNewLargeImageResourcePath",
                            null
                        },
                        {
                            "PaletteImage",
                            ""
                        },
                        {
                            "PaletteImageResourcePath",
                            null
                        },
                        {
                            "UserCreatable",
                            false
                        },
                        {
                            "UserAddable",
                            (UserAddableState)0
                        },
                        {
                            "UserCreatableAtReadiness",
                            (CodeReadiness)0
                        },
                        {
                            "CreateNewCommandParent",
                            null
                        },
                        {
                            "ProvidesOverlayHelp",
                            false
                        },
                        {
                            "Localizable",
                            false
                        },
                        {
                            "Targetable",
                            false
                        },
                        {
                            "SingleThreaded",
                            false
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.DataManagement.Design.CaptureDataViewerDocumentType"
                        }
                    },
                    "Accessors",
                    33554641))
        };
    }

    /// <summary>
    /// Returns one IDataViewFactory export with the Identifier Graph, bound to two keywords:
    /// DataDepotItem and DataDepotViewer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition @as)
    {
        // bw exports the same contract with the Identifier VITable and only the DataDepotViewer
        // keyword, so the Identifier string separates the two factories in their metadata.
        // Accessors is 33554645.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "Graph", "BindsToKeywords", new System.String[]{"DataDepotItem","DataDepotViewer"}, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554645))
        };
    }

    /// <summary>
    /// Returns the VITable IDataViewFactory export, bound only to the DataDepotViewer keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition @as)
    {
        // Accessors is 33554655, ten above bv's 33554645.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "VITable", "BindsToKeywords", new System.String[]{"DataDepotViewer"}, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554655))
        };
    }
}
