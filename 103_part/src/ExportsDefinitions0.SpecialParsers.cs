/*
 * Describes, for the composition library, what parts export. Each static method takes a
 * ComposablePartDefinition and returns a new array of ExportDefinition objects, each built by
 * CachingStub0.CreateExportDefinition. Every call passes the same part along with a flat sequence
 * of key strings and values: a contract name, a nested metadata set holding the export type
 * identity and CreationPolicy.Shared, and an integer under the Accessors key. The methods keep no
 * state and read nothing but their argument, so they can be called in any order and more than
 * once. Each returns one definition, except rh, which returns two for one part.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Returns one definition whose contract name and type identity are both the ClassicFileType
    /// type name. rd, re and rf repeat this contract and identity and differ from rc only in the
    /// Accessors integer: 33555909 here, then 33555910, 33555911 and 33555912.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rc(ComposablePartDefinition partDefinition) {
        // A fresh single-element array is allocated on every call, so a caller that writes into
        // the returned array does not change what later calls return.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555909)
            )
        };
    }
    /// <summary>
    /// The composition library matches an import on its contract name and on the ExportTypeIdentity
    /// metadata. To an importer, rc through rf therefore look the same. If several of them sit in
    /// one container, an import that expects exactly one match on this contract finds more than
    /// one. Only a collection import takes them all.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rd(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555910)
            )
        };
    }
    /// <summary>
    /// The Accessors values never fall from one method to the next in this file, but they skip
    /// numbers. For example, rf's 33555912 is followed by rg's 33555915. They cannot be rebuilt by
    /// counting methods, so each literal is kept exactly as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> re(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555911)
            )
        };
    }
    /// <summary>
    /// Last of the four ClassicFileType definitions. The CreationPolicy.Shared entry in the
    /// metadata lets the library refuse this export to an import that requires a non-shared
    /// instance. An import that accepts any policy, or requires shared, still matches.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rf(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555912)
            )
        };
    }
    /// <summary>
    /// Exports ExistingProjectCompatibilityVICacheContainer with its full type name as both
    /// contract and identity. A plain import of that type takes the type's full name as its default
    /// contract, so it matches without naming a contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rg(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.Runner.ExistingProjectCompatibilityVICacheContainer", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Runner.ExistingProjectCompatibilityVICacheContainer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555915)
            )
        };
    }
    /// <summary>
    /// Returns two definitions for the same part, both with Accessors 33555923. One is under the
    /// FileHeaderTypeCache type and one is under the IResetState interface, so this one part
    /// answers imports of either contract. The two entries differ only in contract name and
    /// identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rh(ComposablePartDefinition partDefinition) {
        // The FileHeaderTypeCache entry comes first in the array, so a caller that enumerates the
        // result sees it before the IResetState entry.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.Runner.FileHeaderTypeCache", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Runner.FileHeaderTypeCache", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555923)
            ), 
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Conversion.Classic.Runner.IResetState", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.IResetState", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555923)
            )
        };
    }
    /// <summary>
    /// Exports the IPasswordPrompt interface under its full name as both contract and identity, so
    /// an import typed as that interface binds to this export without giving a name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ri(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordPrompt", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordPrompt", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555939)
            )
        };
    }
    /// <summary>
    /// Starts the named-parser pattern. The contract name DDOOrDCOValueTypeParserIndexArray is a
    /// plain label, while the type identity is the ISpecialParser interface. A match needs both: an
    /// import must give this label and be typed as ISpecialParser. An ISpecialParser import with no
    /// name uses the interface's full name as its contract, so it does not match here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rj(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "DDOOrDCOValueTypeParserIndexArray", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555948)
            )
        };
    }
    /// <summary>
    /// Contract names are compared as whole, case-sensitive strings.
    /// DDOOrDCOValueTypeParserStdNumeric here, DDOOrDCOValueTypeParserIndexArray in rj and
    /// DDOOrDCOValueTypeParser in sn are therefore three separate contracts, despite their shared
    /// stem. Each import that names one reaches only that export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rk(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "DDOOrDCOValueTypeParserStdNumeric", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555949)
            )
        };
    }
    /// <summary>
    /// Worked match: an import with contract ArrayStringParser and required identity ISpecialParser
    /// finds this export. An import naming ArrayStringsSpecialParser finds rm's export instead.
    /// Changing either label without also changing the importer's name leaves that import with no
    /// match.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rl(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ArrayStringParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555968)
            )
        };
    }
    /// <summary>
    /// Every named-parser export in this file carries the same ISpecialParser identity, but no two
    /// share a contract name. An import typed as ISpecialParser therefore still selects only the
    /// exports whose label it states. No single contract here gathers them all.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rm(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ArrayStringsSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555969)
            )
        };
    }
    /// <summary>
    /// ColorPair is a bare label with no parser suffix, yet its identity is still ISpecialParser.
    /// The type check treats it like the other named parsers, and only the label decides which
    /// import it serves.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rn(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ColorPair", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555970)
            )
        };
    }
    /// <summary>
    /// CommentSelectorInfoArrayParser is a named ISpecialParser, while rp exports
    /// CommentSelectorInfoParser under its own type name. An import for one never reaches the
    /// other, because both the contract name and the identity differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ro(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "CommentSelectorInfoArrayParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555971)
            )
        };
    }
    /// <summary>
    /// Unlike the named parsers around it, CommentSelectorInfoParser uses its full type name for
    /// both contract and identity. It is reached by importing that concrete type, not the
    /// ISpecialParser interface.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rp(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.Heap.CommentSelectorInfoParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Heap.CommentSelectorInfoParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555972)
            )
        };
    }
    /// <summary>
    /// ExpressionInfoParser also uses its own type name for contract and identity. A default import
    /// of the type checks both against that one full name, so the two strings must stay equal for
    /// such an import to match.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rq(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.Heap.ExpressionInfoParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Heap.ExpressionInfoParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555973)
            )
        };
    }
    /// <summary>
    /// ExpressionInfoTreeObjectParser follows the same type-name pattern as rq, with the next
    /// Accessors value, 33555974.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rr(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.Heap.ExpressionInfoTreeObjectParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Heap.ExpressionInfoTreeObjectParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555974)
            )
        };
    }
    /// <summary>
    /// Returns to the named ISpecialParser pattern, with the label CursorButtonRecordSpecialParser.
    /// The Accessors value jumps from rr's 33555974 to 33555980 here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rs(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "CursorButtonRecordSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555980)
            )
        };
    }
    /// <summary>
    /// GraphBusOrgPre2013SpecialParser here and GraphBusOrgPre2013ArrayParser in ru share a stem
    /// but are separate contracts. GraphBusOrgArrayParser in rv, which lacks Pre2013, is a third.
    /// Each importer must give the exact label.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rt(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphBusOrgPre2013SpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555982)
            )
        };
    }
    /// <summary>
    /// The Metadata argument is itself a key/value sequence, passed as one value of the outer call.
    /// Its keys, ExportTypeIdentity and the CreationPolicy key, therefore sit under Metadata rather
    /// than beside ContractName and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ru(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphBusOrgPre2013ArrayParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555983)
            )
        };
    }
    /// <summary>
    /// The identity string is written out in full in each named-parser method. A change to it in
    /// this entry alone would take only this export out of reach of ISpecialParser-typed imports
    /// that name GraphBusOrgArrayParser.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rv(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphBusOrgArrayParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555985)
            )
        };
    }
    /// <summary>
    /// GraphCursorDataSpecialParser here and GraphCursorsSpecialParser in rx differ in spelling
    /// near the middle. Because matching is exact and case-sensitive, each must agree character for
    /// character with its importer's name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rw(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphCursorDataSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555987)
            )
        };
    }
    /// <summary>
    /// Plural-label counterpart of rw, with Accessors 33555988, one above rw's 33555987.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rx(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphCursorsSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555988)
            )
        };
    }
    /// <summary>
    /// ry and rz carry the Pre2013 labels for plot data and multi-plot, and sa and sb carry the
    /// same labels without Pre2013. The four are distinct contracts, and their Accessors values run
    /// from 33555990 to 33555993 in that order.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ry(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphPlotDataPre2013SpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555990)
            )
        };
    }
    /// <summary>
    /// GraphMPlotPre2013SpecialParser export with Accessors 33555991. Like every method here, it
    /// passes ContractName first, then Metadata, then Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rz(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphMPlotPre2013SpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555991)
            )
        };
    }
    /// <summary>
    /// GraphPlotDataSpecialParser is the label without Pre2013, so an importer naming the Pre2013
    /// label from ry does not receive this export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sa(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphPlotDataSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555992)
            )
        };
    }
    /// <summary>
    /// GraphMPlotSpecialParser, with Accessors 33555993, closes the run of four plot labels that
    /// began at ry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sb(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "GraphMPlotSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555993)
            )
        };
    }
    /// <summary>
    /// MultipleBooleanSpecialParser here and MultipleInt32SpecialParser in sd are adjacent exports,
    /// with Accessors 33555994 and 33555995.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sc(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "MultipleBooleanSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555994)
            )
        };
    }
    /// <summary>
    /// After this method the Accessors values leap from 33555995 to 33556002 for se. Nothing in
    /// this file derives them, so they stay literals.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sd(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "MultipleInt32SpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33555995)
            )
        };
    }
    /// <summary>
    /// PageInfoSpecialParser, a named ISpecialParser with Accessors 33556002.
    /// </summary>
    internal static IEnumerable<ExportDefinition> se(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "PageInfoSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556002)
            )
        };
    }
    /// <summary>
    /// ReadAndIgnoreIntArraySpecialParser here and ReadAndIgnoreStructArraySpecialParser in sg
    /// share the ReadAndIgnore stem. They remain separate contracts, with Accessors 33556004 and
    /// 33556005.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sf(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ReadAndIgnoreIntArraySpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556004)
            )
        };
    }
    /// <summary>
    /// Struct-array counterpart of sf, under its own label and Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sg(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ReadAndIgnoreStructArraySpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556005)
            )
        };
    }
    /// <summary>
    /// ReadArrayOfReferencesSpecialParser begins with Read but is unrelated, as a contract, to the
    /// ReadAndIgnore labels, since matching never looks at prefixes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sh(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ReadArrayOfReferencesSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556006)
            )
        };
    }
    /// <summary>
    /// RingSparseValuesSpecialParser, a named ISpecialParser with Accessors 33556007.
    /// </summary>
    internal static IEnumerable<ExportDefinition> si(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "RingSparseValuesSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556007)
            )
        };
    }
    /// <summary>
    /// ScaleDataSpecialParser, with Accessors 33556008, one above si's.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sj(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "ScaleDataSpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556008)
            )
        };
    }
    /// <summary>
    /// SpecialParser2dInt8Array puts SpecialParser at the front of the label rather than the end.
    /// An importer must use this exact order, because the label is a single string, not a pattern.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sk(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "SpecialParser2dInt8Array", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556009)
            )
        };
    }
    /// <summary>
    /// SpecialParserReadAndIgnoreRecursive also puts SpecialParser first. It is a different
    /// contract from the ReadAndIgnore labels in sf and sg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sl(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "SpecialParserReadAndIgnoreRecursive", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556010)
            )
        };
    }
    /// <summary>
    /// TreeNodeArraySpecialParser, with Accessors 33556015, after a gap from sl's 33556010.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sm(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "TreeNodeArraySpecialParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556015)
            )
        };
    }
    /// <summary>
    /// The plain DDOOrDCOValueTypeParser label sits apart from its IndexArray and StdNumeric
    /// variants in rj and rk. An import naming this label receives only this export, not those two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sn(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "DDOOrDCOValueTypeParser", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556016)
            )
        };
    }
    /// <summary>
    /// HeapParserFactory is exported under its own full type name as contract and identity. It is
    /// reached by importing that type directly, not through ISpecialParser.
    /// </summary>
    internal static IEnumerable<ExportDefinition> so(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.Heap.HeapParserFactory", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Heap.HeapParserFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556018)
            )
        };
    }
    /// <summary>
    /// SystemDiagramFileType is exported by its own type name, so it does not take part in the
    /// ClassicFileType contract shared by rc through rf.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sp(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Restricted.Conversion.Classic.FileTypes.ProjectFiles.SystemDiagramFileType", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.FileTypes.ProjectFiles.SystemDiagramFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556023)
            )
        };
    }
    /// <summary>
    /// Exports the IBasicObjectConversionTransformer interface under its full name as both contract
    /// and identity, with Accessors 33556026, the largest value in this file.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sq(ComposablePartDefinition partDefinition) {
        // As in every method here, the result is a new array holding one definition for the given
        // part.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d( "ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c( "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared ), "Accessors", 33556026)
            )
        };
    }
}
