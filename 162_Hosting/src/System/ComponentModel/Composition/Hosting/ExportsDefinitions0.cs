#pragma warning disable 1591

namespace System.ComponentModel.Composition.Hosting
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Primitives;
    using System.Reflection;

    internal static partial class ExportsDefinitions0
    {
        /// <summary>
        /// Returns one catalog display-info export whose metadata is a literal
        /// Dictionary&lt;string, object&gt; of 25 entries rather than a labelled list. The
        /// collection initializer calls Add once per pair, so a repeated key would throw
        /// ArgumentException on every call of this method. Null values are stored as ordinary
        /// entries, so a key with a null value is still present in the dictionary.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555518(ComposablePartDefinition part)
        {
            // In this dictionary the small icon path uses the 16x16 image, and the large, palette,
            // parts-view and icon-view paths all share one 32x32 image. DisplayName, ShortName and
            // Tooltip hold one identical text, and every resource-key entry is null. Synonyms is
            // an empty string array rather than null, and Weight is the double 0.5, boxed because
            // the value type is object.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo",
                    "Metadata",
                    new Dictionary<string, object>
                    {
                        {
                            "DisplayNameResourceKey",
                            null
                        },
                        {
                            "SmallIconPath",
                            "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_16x16"
                        },
                        {
                            "LargeIconPath",
                            "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32"
                        },
                        {
                            "PaletteIconPath",
                            "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32"
                        },
                        {
                            "PartsViewIconPath",
                            "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32"
                        },
                        {
                            "IconViewIconPath",
                            "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDerivedClock_32x32"
                        },
                        {
                            "SynonymResourceKeys",
                            null
                        },
                        {
                            "Weight",
                            0.5
                        },
                        {
                            "ErrorMessage",
                            null
                        },
                        {
                            "DisplayName",
                            "衍生时钟"
                        },
                        {
                            "ShortName",
                            "衍生时钟"
                        },
                        {
                            "Synonyms",
                            new string[]
                            {}
                        },
                        {
                            "Tooltip",
                            "衍生时钟"
                        },
                        {
                            "FullyQualifiedParentName",
                            "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"
                        },
                        {
                            "TooltipResourceKey",
                            null
                        },
                        {
                            "ShortNameResourceKey",
                            null
                        },
                        {
                            "FullyQualifiedCatalogItemName",
                            "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DerivedClock"
                        },
                        {
                            "ModelDefinitionTypeLocalName",
                            null
                        },
                        {
                            "ModelDefinitionTypeNamespace",
                            null
                        },
                        {
                            "ContextHelpDomain",
                            null
                        },
                        {
                            "ContextHelpId",
                            null
                        },
                        {
                            "ContextHelpMoc",
                            null
                        },
                        {
                            "ContextHelpDifferentiator",
                            null
                        },
                        {
                            "ExampleIdentifier",
                            null
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"
                        }
                    },
                    "Accessors",
                    33555518))
            };
        }
        
        /// <summary>
        /// Builds the same 25 keys as Export33555518 in a different order, which has no effect on
        /// dictionary lookup. Here the display texts, every icon path and all resource keys are
        /// null. ModelDefinitionTypeLocalName carries a type name instead of null, and
        /// FullyQualifiedCatalogItemName names a different catalog item.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555519(ComposablePartDefinition part)
        {
            // Both display-info exports use the same contract name, ExportTypeIdentity, Weight,
            // FullyQualifiedParentName and empty Synonyms array. Within this file they are told
            // apart only by FullyQualifiedCatalogItemName and by which of the remaining fields are
            // filled in.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo",
                    "Metadata",
                    new Dictionary<string, object>
                    {
                        {
                            "ErrorMessage",
                            null
                        },
                        {
                            "DisplayName",
                            null
                        },
                        {
                            "ShortName",
                            null
                        },
                        {
                            "Synonyms",
                            new string[]
                            {}
                        },
                        {
                            "Tooltip",
                            null
                        },
                        {
                            "FullyQualifiedParentName",
                            "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"
                        },
                        {
                            "DisplayNameResourceKey",
                            null
                        },
                        {
                            "TooltipResourceKey",
                            null
                        },
                        {
                            "ShortNameResourceKey",
                            null
                        },
                        {
                            "SynonymResourceKeys",
                            null
                        },
                        {
                            "FullyQualifiedCatalogItemName",
                            "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi"
                        },
                        {
                            "IconViewIconPath",
                            null
                        },
                        {
                            "LargeIconPath",
                            null
                        },
                        {
                            "PaletteIconPath",
                            null
                        },
                        {
                            "PartsViewIconPath",
                            null
                        },
                        {
                            "SmallIconPath",
                            null
                        },
                        {
                            "Weight",
                            0.5
                        },
                        {
                            "ModelDefinitionTypeLocalName",
                            "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic"
                        },
                        {
                            "ModelDefinitionTypeNamespace",
                            null
                        },
                        {
                            "ContextHelpDomain",
                            null
                        },
                        {
                            "ContextHelpId",
                            null
                        },
                        {
                            "ContextHelpMoc",
                            null
                        },
                        {
                            "ContextHelpDifferentiator",
                            null
                        },
                        {
                            "ExampleIdentifier",
                            null
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"
                        }
                    },
                    "Accessors",
                    33555519))
            };
        }

        /// <summary>
        /// First of 19 exports under the process service builder contract, all passing the same
        /// four label/value pairs as metadata. This one and the sixteen copies after it list a
        /// single associated namespace, while Export33555573 and Export33555609 list two.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555523(ComposablePartDefinition part)
        {
            // CreationPolicy.Shared is stored under the key string MEF uses for creation-policy
            // metadata. In MEF, Shared means one instance of the part serves every importer in the
            // container.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555523))
            };
        }
        
        /// <summary>
        /// Same contract and metadata as Export33555523; the number after the Accessors label is
        /// the only token that differs in its text.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555524(ComposablePartDefinition part)
        {
            // The AssociatedNamespaces value is a new one-element string array built on each call,
            // so two calls of this method never hand out the same array object.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555524))
            };
        }
        
        /// <summary>
        /// Another copy identical to the two methods above apart from its number. Nothing in the
        /// file shares the metadata between copies, so a change such as a new namespace has to be
        /// made in each one.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555527(ComposablePartDefinition part)
        {
            // ExportTypeIdentity repeats the ContractName string, but the two are separate
            // literals, so editing one leaves the other unchanged.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555527))
            };
        }
        
        /// <summary>
        /// Single-namespace builder export with its own number. The method never reads part and
        /// passes it straight through as the first argument.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555528(ComposablePartDefinition part)
        {
            // The labels are plain string literals, so the compiler does not check their spelling;
            // a mistyped label still compiles.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555528))
            };
        }
        
        /// <summary>
        /// Single-namespace builder export; like every method here it returns a newly created array
        /// on each call.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555529(ComposablePartDefinition part)
        {
            // The four metadata pairs appear in the same order in every builder export:
            // namespaces, restriction flag, type identity, then creation policy.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555529))
            };
        }
        
        /// <summary>
        /// Builder export 33555530, part of the unbroken run of numbers that starts at 33555527;
        /// its metadata is unchanged from the copies above.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555530(ComposablePartDefinition part)
        {
            // new[] infers its element type from the single element, so the array has exactly one
            // slot.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555530))
            };
        }
        
        /// <summary>
        /// Builder export 33555531. The nested helper call that produces the metadata runs before
        /// CreateExportDefinition is invoked, because C# evaluates arguments before making the
        /// outer call.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555531(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555531))
            };
        }
        
        /// <summary>
        /// Builder export 33555532, the last of the consecutive run; the next method jumps to
        /// 33555534.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555532(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555532))
            };
        }
        
        /// <summary>
        /// Builder export 33555534 with CreationPolicy.Shared, in contrast to Export33555602, the
        /// one export in this file that passes NonShared.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555534(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555534))
            };
        }
        
        /// <summary>
        /// Builder export 33555540. No builder export carries ProvidedInterface or BindsTo entries;
        /// those appear only in the envoy factory exports further down.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555540(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555540))
            };
        }
        
        /// <summary>
        /// Builder export 33555542; the returned sequence holds exactly one element, so a caller
        /// enumerating it sees a single export definition.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555542(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555542))
            };
        }
        
        /// <summary>
        /// Builder export 33555544. The array's element type comes from what CreateExportDefinition
        /// returns, and that type must be ExportDefinition or derive from it for the return
        /// statement to compile.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555544(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555544))
            };
        }
        
        /// <summary>
        /// Builder export 33555552. IsRestrictedToInternalNamespaces is false in every builder
        /// export of this file; no copy sets it to true.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555552(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555552))
            };
        }
        
        /// <summary>
        /// Builder export 33555557. Unlike the two display-info exports, these metadata carry no
        /// Weight, display text or icon entries.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555557(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555557))
            };
        }
        
        /// <summary>
        /// Builder export 33555559. Its Metadata argument is textually identical to the other
        /// single-namespace copies; only the Accessors number sets it apart.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555559(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555559))
            };
        }
        
        /// <summary>
        /// Builder export 33555562, one of the seventeen copies with exactly one associated
        /// namespace.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555562(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555562))
            };
        }
        
        /// <summary>
        /// Builder export 33555564, the last single-namespace copy; the next builder export adds a
        /// second namespace.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555564(ComposablePartDefinition part)
        {
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555564))
            };
        }
        
        /// <summary>
        /// Builder export listing two associated namespaces instead of one. The first entry equals
        /// the single namespace used by the earlier copies, the second is an additional one, and
        /// the array keeps them in the written order.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555573(ComposablePartDefinition part)
        {
            // Apart from the two-entry namespace array and its number, this call matches the
            // single-namespace copies pair for pair, including CreationPolicy.Shared.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel",
                            "http://www.ni.com/SystemDesigner/Common/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555573))
            };
        }
        
        /// <summary>
        /// Envoy service factory export bound to one model definition type. Its three metadata
        /// pairs are ProvidedInterface and BindsToModelDefinitionType, each a one-element string
        /// array, plus ExportTypeIdentity. Unlike the builder exports, it passes no creation-policy
        /// pair.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555599(ComposablePartDefinition part)
        {
            // BindsToModelDefinitionType holds a full type name as a string, so renaming that type
            // elsewhere does not update this value.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface",
                        new string[]
                        {
                            "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"
                        },
                        "BindsToModelDefinitionType",
                        new string[]
                        {
                            "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition"
                        },
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors",
                    33555599))
            };
        }
        
        /// <summary>
        /// Second envoy factory export with the same shape as Export33555599. Here
        /// ProvidedInterface lists two interface names, and the bound model definition type is a
        /// different one.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555601(ComposablePartDefinition part)
        {
            // The interface names keep their written order, and the first matches the single entry
            // of Export33555599.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface",
                        new string[]
                        {
                            "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData",
                            "NationalInstruments.SystemDiagram.Design.IProvideSystemDiagramPaletteContent"
                        },
                        "BindsToModelDefinitionType",
                        new string[]
                        {
                            "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition"
                        },
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors",
                    33555601))
            };
        }
        
        /// <summary>
        /// Export whose contract name and ExportTypeIdentity are the same type name. Its two-pair
        /// metadata sets CreationPolicy.NonShared, which in MEF means a new instance of the part
        /// for each request.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555602(ComposablePartDefinition part)
        {
            // The only export in this file with NonShared; it carries no namespace or interface
            // lists.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory",
                    "Metadata",
                    StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity",
                        "NationalInstruments.Restricted.Fpga.SystemDiagram.Design.ExternalIPPaletteDataServiceFactory",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.NonShared),
                    "Accessors",
                    33555602))
            };
        }
        
        /// <summary>
        /// Second builder export with two associated namespaces, textually the same as
        /// Export33555573 except for its number. It sits after the envoy exports, but the
        /// declaration order of static methods has no effect on how they are called.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555609(ComposablePartDefinition part)
        {
            // The two namespace strings appear in the same order as in Export33555573.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel",
                            "http://www.ni.com/SystemDesigner/Common/SystemModel"
                        },
                        "IsRestrictedToInternalNamespaces",
                        false,
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.IProcessServiceBuilder",
                        "System.ComponentModel.Composition.CreationPolicy",
                        CreationPolicy.Shared),
                    "Accessors",
                    33555609))
            };
        }
        
        /// <summary>
        /// Smallest metadata in the file: a single pair, ExportTypeIdentity, passed to
        /// StandardDictionaryGeneratorStub.b with the same type name as the contract. It has no
        /// creation policy, namespaces or interface lists.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555613(ComposablePartDefinition part)
        {
            // Across the file the helper letter tracks the number of label/value pairs it
            // receives: b one, c two, d three, e four, f five. The outer calls use d for their
            // three pairs, and e where MembertType makes four.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator",
                    "Metadata",
                    StandardDictionaryGeneratorStub.b(
                        "ExportTypeIdentity",
                        "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator"),
                    "Accessors",
                    33555613))
            };
        }
        
        /// <summary>
        /// Method-level export. The outer call takes four pairs, adding MembertType with
        /// MemberTypes.Method, which is the only use of the System.Reflection directive in this
        /// file. Its Accessors number lies in a different range from the type-level exports.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export100673021(ComposablePartDefinition part)
        {
            // ExportTypeIdentity here is a method signature, a qualified method name followed by
            // its parameter type in parentheses, rather than the contract name. XmlLocalName and
            // XmlNamespace each hold a one-element string array.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
                    "ContractName",
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                    StandardDictionaryGeneratorStub.d(
                        "XmlLocalName",
                        new string[]
                        {
                            "ApplySingleTwiddleFactor"
                        },
                        "XmlNamespace",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA"
                        },
                        "ExportTypeIdentity",
                        "NationalInstruments.Restricted.Fpga.SourceModel.FftApplySingleTwiddleFactor(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType",
                    MemberTypes.Method,
                    "Accessors",
                    100673021))
            };
        }
        
        /// <summary>
        /// Second method export, built like Export100673021 but with a different XmlLocalName and
        /// method signature. The XmlNamespace string is the same.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export100673043(ComposablePartDefinition part)
        {
            // The XmlLocalName value is a separate literal from the method name inside
            // ExportTypeIdentity, so renaming the method leaves the XML name untouched.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
                    "ContractName",
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                    StandardDictionaryGeneratorStub.d(
                        "XmlLocalName",
                        new string[]
                        {
                            "ApplyTwiddleFactors"
                        },
                        "XmlNamespace",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA"
                        },
                        "ExportTypeIdentity",
                        "NationalInstruments.Restricted.Fpga.SourceModel.FftApplyTwiddleFactors(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType",
                    MemberTypes.Method,
                    "Accessors",
                    100673043))
            };
        }
        
        /// <summary>
        /// Third method export with the same shape. All three share the contract name and
        /// XmlNamespace, and differ only in local name, signature and number.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export100673066(ComposablePartDefinition part)
        {
            // The signature string spells out the parameter's full type name as text, so it does
            // not follow if that type is moved or renamed.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
                    "ContractName",
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                    StandardDictionaryGeneratorStub.d(
                        "XmlLocalName",
                        new string[]
                        {
                            "SimulationRuntimeErrorGenerator"
                        },
                        "XmlNamespace",
                        new string[]
                        {
                            "http://www.ni.com/LabVIEW.FPGA"
                        },
                        "ExportTypeIdentity",
                        "NationalInstruments.Restricted.Fpga.SourceModel.SimulationRuntimeErrorGenerator(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType",
                    MemberTypes.Method,
                    "Accessors",
                    100673066))
            };
        }
        
        /// <summary>
        /// Envoy factory export with the largest metadata here: five pairs passed to
        /// StandardDictionaryGeneratorStub.f. They are a two-entry ProvidedInterface array,
        /// ImmediateBind and MustSignalModelLoadedFromUIThread as one-element bool arrays set to
        /// true, BindsToKeywords with one keyword in place of a model definition type, and
        /// ExportTypeIdentity.
        /// </summary>
        internal static IEnumerable<ExportDefinition> Export33555621(ComposablePartDefinition part)
        {
            // Its number, 33555621, follows the method exports numbered 100673xxx, so the methods
            // in this file are not sorted by number.
            return new[] {
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    StandardDictionaryGeneratorStub.f(
                        "ProvidedInterface",
                        new string[]
                        {
                            "",
                            "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
                        },
                        "ImmediateBind",
                        new bool[]
                        {
                            true
                        },
                        "MustSignalModelLoadedFromUIThread",
                        new bool[]
                        {
                            true
                        },
                        "BindsToKeywords",
                        new string[]
                        {
                            "ComponentDefinition"
                        },
                        "ExportTypeIdentity",
                        "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors",
                    33555621))
            };
        }
    }
}
#pragma warning restore 1591
