/*
 * Describes, for MEF (System.ComponentModel.Composition), which contracts a composable part
 * offers: each method takes the part definition and passes it, with a contract name, a metadata
 * argument and an Accessors number, to CachingStub0.CreateExportDefinition. The results go into a
 * new ExportDefinition array. In every entry the metadata names an ExportTypeIdentity equal to the
 * contract name. Most entries also pass CreationPolicy.Shared, and two runs of methods add an
 * ItemType or TypeCode pair as well. The methods share no state and can be called in any order.
 */
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Offers the part under two contracts, TypeDefinitionCreationCache and IResetState. Under MEF
    /// a Shared part is created once per container, so imports of either contract get that one
    /// instance. Both entries pass the same Accessors value, 33555285.
    /// </summary>
    internal static IEnumerable<ExportDefinition> my(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array is built eagerly, so both CreateExportDefinition calls run when my is called,
        // not when the result is enumerated, and any exception they raise comes out of this call.
        // Each call allocates a new array, so a caller that changes it does not affect later
        // calls.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.TypeDefinitionCreationCache", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.TypeDefinitionCreationCache", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555285)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.IResetState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.IResetState", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555285))
        };
    }

    /// <summary>
    /// A single Shared export for TypeMappingManager. It passes 33555292 as its Accessors value,
    /// which is the only argument besides the contract strings that sets it apart from other
    /// single-contract methods here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> mz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The contract name and the ExportTypeIdentity string are written out twice and must stay
        // identical. MEF matches a typed import against the ExportTypeIdentity entry, so a change
        // to only one of them would stop typed imports of this contract from finding the export.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.VI.TypeMappingManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.VI.TypeMappingManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555292))};
    }

    /// <summary>
    /// Offers the part under the general ClassicFileType contract and under its own
    /// ClassicClassType contract. nb and nc also offer ClassicFileType, so three of these methods
    /// export it. If those parts sit in one container, an import of ClassicFileType has to accept
    /// many exports, because MEF rejects a single-valued import that matches more than one export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> na(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Worked case: for a part definition P the result holds two entries, both built from P and
        // both passing 33555300. The first is for ClassicFileType and the second for
        // ClassicClassType, in the order written.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555300)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.ClassFiles.ClassicClassType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.ClassFiles.ClassicClassType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555300))
        };
    }

    /// <summary>
    /// Same shape as na, pairing ClassicFileType with SharedResourceCollectionFileType, with
    /// 33555305 as the shared Accessors value for both entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The general contract comes first and the specific one second. Callers that only
        // enumerate the result do not depend on that order, but it is kept the same across na, nb
        // and nc.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555305)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles.SharedResourceCollectionFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles.SharedResourceCollectionFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555305))
        };
    }

    /// <summary>
    /// Third method offering ClassicFileType, here paired with ClassicProjectType and the Accessors
    /// value 33555307. Adding a further file type in this pattern adds one more export to the
    /// ClassicFileType collection.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Both entries are marked CreationPolicy.Shared. One part instance therefore answers both
        // the ClassicFileType and the ClassicProjectType imports within a container.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555307)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles.ClassicProjectType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles.ClassicProjectType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555307))
        };
    }

    /// <summary>
    /// nd and ne export the IBasicObjectConversionTransformer contract with identical metadata.
    /// Only the Accessors value differs: 33555322 here and 33555323 in ne.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // No metadata pair tells these two transformer exports apart. An importer of this contract
        // receives both and cannot choose between them through metadata.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555322))
        };
    }

    /// <summary>
    /// Second IBasicObjectConversionTransformer export. See nd for how the two relate.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ne(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555323))
        };
    }

    /// <summary>
    /// Single Shared export for OutlinedXNodeVirtualInstrumentType, with the Accessors value
    /// 33555343.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.OutlinedXNodeVirtualInstrumentType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.OutlinedXNodeVirtualInstrumentType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555343))
        };
    }

    /// <summary>
    /// Single Shared export for PackageLocatorServiceHelper, with the Accessors value 33555367.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ng(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.PackageLocatorServiceHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.PackageLocatorServiceHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555367))};
    }

    /// <summary>
    /// Single Shared export for WireConverter, with the Accessors value 33555376.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.WireConverter", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.WireConverter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555376))};
    }

    /// <summary>
    /// Unlike the methods above, the metadata argument is a single ExportTypeIdentity pair passed
    /// through b. It has no CreationPolicy pair, so this IMethodCallScripter export does not
    /// advertise Shared the way the earlier entries do.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ni(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The call takes one name/value pair, where c elsewhere takes two and d takes three.
        // Adding a creation policy here means moving to the two-pair form.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IMethodCallScripter", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IMethodCallScripter"), "Accessors", 33555404))};
    }

    /// <summary>
    /// Starts a run of fourteen IProjectItemConverter exports, nj through nw, each passing a
    /// different ItemType string. Here the string is Build. ItemType is the only metadata entry
    /// that varies across the run, so it is the only way an importer can tell these converters
    /// apart by metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The metadata goes through c with two pairs, ItemType and ExportTypeIdentity, and no
        // creation-policy pair. The same holds for all fourteen converters, so none of them
        // advertises Shared.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Build", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555409))};
    }

    /// <summary>
    /// ItemType Dependencies, with the Accessors value 33555410, one above nj's 33555409.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Dependencies", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555410))};
    }

    /// <summary>
    /// ItemType Document, with the Accessors value 33555411.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Document", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555411))};
    }

    /// <summary>
    /// ItemType Folder, with the Accessors value 33555412.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Folder", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555412))};
    }

    /// <summary>
    /// ItemType Library, with the Accessors value 33555413.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Library", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555413))};
    }

    /// <summary>
    /// ItemType LVClass, with the Accessors value 33555414. The strings are literals taken as they
    /// stand, so case and spelling are only checked where they are compared at run time.
    /// </summary>
    internal static IEnumerable<ExportDefinition> no(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "LVClass", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555414))};
    }

    /// <summary>
    /// ItemType contains a space, My Computer. Any comparison against it has to keep the space
    /// exactly.
    /// </summary>
    internal static IEnumerable<ExportDefinition> np(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "My Computer", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555415))};
    }

    /// <summary>
    /// ItemType LVLibp. The Accessors values step from 33555415 in np to 33555417 here, and then to
    /// 33555421 in nr. Nothing here computes these numbers; each is passed exactly as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "LVLibp", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555417))};
    }

    /// <summary>
    /// ItemType VI, with the Accessors value 33555421.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "VI", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555421))};
    }

    /// <summary>
    /// ItemType Method VI. This and the next two strings differ only in their first word, so a
    /// change to one must not collide with another.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ns(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Method VI", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555422))};
    }

    /// <summary>
    /// ItemType Ability VI, with the Accessors value 33555423.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Ability VI", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555423))};
    }

    /// <summary>
    /// ItemType Property VI, with the Accessors value 33555424.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Property VI", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555424))};
    }

    /// <summary>
    /// ItemType LVStatechartVIItem, with the Accessors value 33555425.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "LVStatechartVIItem", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555425))};
    }

    /// <summary>
    /// Last of the fourteen converters, ItemType Class Private Data. A new item type added to this
    /// run needs a string not used by any of the others, or two exports would carry the same
    /// ItemType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", StandardDictionaryGeneratorStub.c("ItemType", "Class Private Data", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33555426))};
    }

    /// <summary>
    /// Single Shared export for TypeParserFactory, with the Accessors value 33555460. It returns to
    /// the Shared, single-contract shape used by mz and nf.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.TypeParserFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.TypeParserFactory", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555460))
        };
    }

    /// <summary>
    /// Starts a run of twelve IParseType exports, ny through oj, one per TypeCode from Void to
    /// Single. The three metadata pairs, TypeCode, ExportTypeIdentity and CreationPolicy, go
    /// through d, the same three-pair call used for the outer ContractName, Metadata and Accessors
    /// arguments.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ny(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // TypeCode is the only metadata entry that varies across the twelve, so it alone
        // distinguishes the parsers by metadata. Because every one passes CreationPolicy.Shared,
        // each parser part is created once per container.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Void", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555472))
        };
    }

    /// <summary>
    /// TypeCode Picture, with the Accessors value 33555473.
    /// </summary>
    internal static IEnumerable<ExportDefinition> nz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Picture", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555473))
        };
    }

    /// <summary>
    /// TypeCode Boolean, with the Accessors value 33555474.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Boolean", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555474))
        };
    }

    /// <summary>
    /// TypeCode Int8 begins the signed integer codes, which run through Int64 in oe with
    /// consecutive Accessors values from 33555475 to 33555478.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ob(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Int8", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555475))
        };
    }

    /// <summary>
    /// TypeCode Int16, with the Accessors value 33555476.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Int16", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555476))
        };
    }

    /// <summary>
    /// TypeCode Int32, with the Accessors value 33555477.
    /// </summary>
    internal static IEnumerable<ExportDefinition> od(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Int32", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555477))
        };
    }

    /// <summary>
    /// TypeCode Int64, with the Accessors value 33555478.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Int64", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555478))
        };
    }

    /// <summary>
    /// TypeCode UInt8 begins the unsigned codes, which run through UInt64 in oi with the Accessors
    /// values 33555479 to 33555482.
    /// </summary>
    internal static IEnumerable<ExportDefinition> of(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // TypeCode is a string literal rather than a typed value, so the compiler does not check
        // it. A renamed type code has to be copied into these strings by hand.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "UInt8", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555479))
        };
    }

    /// <summary>
    /// TypeCode UInt16, with the Accessors value 33555480.
    /// </summary>
    internal static IEnumerable<ExportDefinition> og(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "UInt16", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555480))
        };
    }

    /// <summary>
    /// TypeCode UInt32, with the Accessors value 33555481.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "UInt32", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555481))
        };
    }

    /// <summary>
    /// TypeCode UInt64, with the Accessors value 33555482.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "UInt64", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555482))
        };
    }

    /// <summary>
    /// TypeCode Single, the last of the twelve, with the Accessors value 33555483. Any TypeCode
    /// string other than these twelve has no IParseType export from this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "Single", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555483))
        };
    }
}
