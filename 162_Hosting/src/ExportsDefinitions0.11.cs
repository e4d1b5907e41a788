/*
 * Each method turns one ComposablePartDefinition from the MEF primitives API into a fresh
 * ExportDefinition array, one element per export. Each element comes from
 * CachingStub0.CreateExportDefinition, which receives the part and a list of name/value pairs: a
 * ContractName, a nested Metadata pair list and an integer Accessors value. The metadata describes
 * contract identity, keyword binding lists, palette descriptors, envoy service interface lists and
 * sometimes a creation policy. The methods share no state and read nothing but their argument, so
 * they can be called in any order and more than once. Warning CS0436 is disabled just before the
 * class, so a type declared in source that clashes with an imported one of the same name doesn't
 * raise that warning.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition.Primitives;

#pragma warning disable 0436

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns a single export under the IPushCommandContent contract. Its BindsToKeywords array
    /// names two controls, the diagram control and the panel control. There is no CreationPolicy
    /// pair, so this metadata needs only two pairs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atk(ComposablePartDefinition partDefinition)
    {
        // The outer list has three pairs: ContractName, Metadata and Accessors. In this file each
        // letter of StandardDictionaryGeneratorStub is only ever called with one count of pairs: b
        // with one, c two, d three, e four, f five, i eight. A change to how many pairs a call
        // passes should keep that pattern.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IPushCommandContent",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "BindsToKeywords", new [] { "NationalInstruments.VI.Design.VIDiagramControl", "NationalInstruments.VI.Design.VIPanelControl" },
                        "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" ),
                    "Accessors", 33556720
                )
            )
        };
    }
    /// <summary>
    /// Exports IProvidePresentationResources for VIDiagramControl. The key here is DictionaryType,
    /// not the DiagramType used by atz and aua. PresentationTypes is null, while atz and aua pass
    /// String.Empty, so any reader of that key gets a different value from this export than from
    /// those two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atl(ComposablePartDefinition partDefinition)
    {
        // Accessors is 33556772 here, distinct from atk's 33556720. Each method passes its own
        // number, except aub and auc, which reuse one number across their two entries.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IProvidePresentationResources",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "DictionaryType", "NationalInstruments.VI.Design.VIDiagramControl",
                        "PresentationTypes", null,
                        "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources" ),
                    "Accessors", 33556772
                )
            )
        };
    }
    /// <summary>
    /// A Diagram palette loader bound to the keyword SCL with Shared policy. ato and atr carry
    /// exactly the same metadata pairs, so the three exports differ only in their Accessors value:
    /// 33556773, 33556775 and 33556778.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atm(ComposablePartDefinition partDefinition)
    {
        // The creation policy key is the full name of MEF's CreationPolicy type, and its value is
        // the enum member itself. In MEF, Shared means a container hands out one reused instance
        // instead of a new one each time.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "SCL" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556773
                )
            )
        };
    }
    /// <summary>
    /// Has the same shape as atm but is bound to the OutsideSingleCycleLoop.Moc keyword. atp binds
    /// that same keyword and adds ExcludedIfKeywords, so these two loaders differ only in that
    /// exclusion list and in Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556774
                )
            )
        };
    }
    /// <summary>
    /// Its pairs match atm's except for Accessors 33556775. Folding it into atm or atr would remove
    /// one of the three SCL diagram loader exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ato(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "SCL" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556775
                )
            )
        };
    }
    /// <summary>
    /// The only palette loader here that has both BindsToKeywords and ExcludedIfKeywords. That
    /// fifth metadata pair is why this call uses f instead of the e used by its neighbours.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atp(ComposablePartDefinition partDefinition)
    {
        // ExcludedIfKeywords holds two separate strings, one a dotted ClockDrivenLogic name and
        // one the plain word ProtectedClockDrivenLogic. They stay two array elements, not one
        // joined string.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.f(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" },
                        "ExcludedIfKeywords", new [] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic", "ProtectedClockDrivenLogic" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556776
                )
            )
        };
    }
    /// <summary>
    /// A Diagram palette loader bound only to the NativeTarget keyword. Apart from that keyword and
    /// Accessors 33556777, it matches atm's shape and Shared policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atq(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "NativeTarget" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556777
                )
            )
        };
    }
    /// <summary>
    /// The third SCL Diagram loader, with pairs identical to atm and ato apart from Accessors
    /// 33556778.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atr(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "SCL" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556778
                )
            )
        };
    }
    /// <summary>
    /// BindsToKeywords holds two separate entries, the short Hls keyword and the dotted HLS.Moc
    /// name. The loader is for the Diagram palette.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ats(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "Hls", "NationalInstruments.LabVIEW.FPGA.HLS.Moc" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556779
                )
            )
        };
    }
    /// <summary>
    /// The only IPaletteLoader export in this file whose PaletteIdentifier is Panel. Its keyword
    /// list is ats's two entries plus Fpga, three in all.
    /// </summary>
    internal static IEnumerable<ExportDefinition> att(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Panel",
                        "BindsToKeywords", new [] { "Hls", "NationalInstruments.LabVIEW.FPGA.HLS.Moc", "Fpga" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556780
                )
            )
        };
    }
    /// <summary>
    /// Its keyword list is Modes, Overloads and Replacements. atv's list is the same minus Modes,
    /// and otherwise the two exports share every pair except Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atu(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "Modes", "Overloads", "Replacements" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556781
                )
            )
        };
    }
    /// <summary>
    /// A Diagram loader bound to the two keywords Overloads and Replacements, with Shared policy
    /// and Accessors 33556782.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atv(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "PaletteIdentifier", "Diagram",
                        "BindsToKeywords", new [] { "Overloads", "Replacements" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556782
                )
            )
        };
    }
    /// <summary>
    /// Declares a palette type rather than a loader. It uses i with eight metadata pairs:
    /// identifiers, a display name, a weight, a creatable flag, the Fpga keyword, the type identity
    /// and Shared policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atw(ComposablePartDefinition partDefinition)
    {
        // The casts fix the boxed types as Double and Boolean (0.4 is a double literal in any
        // case). atx mirrors this export for the Panel palette, differing in PaletteIdentifier,
        // PaletteTypeIdentifier, PaletteName and Weight, 0.4 here against 0.5 there.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteType",
                    "Metadata", StandardDictionaryGeneratorStub.i(
                        "PaletteIdentifier", "Diagram",
                        "PaletteTypeIdentifier", "CdlDiagramPaletteType",
                        "PaletteName", "CDL程序框图选板",
                        "Weight", (System.Double) 0.4,
                        "UserCreatable", (System.Boolean) true,
                        "BindsToKeywords", new [] { "Fpga" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556783
                )
            )
        };
    }
    /// <summary>
    /// The Panel counterpart of atw. It carries the same UserCreatable true, the same Fpga keyword
    /// and the same Shared policy. Its PaletteName string is kept exactly as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atx(ComposablePartDefinition partDefinition)
    {
        // Weight is 0.5 here against atw's 0.4. Both are passed as Double, so readers of this key
        // see one runtime type for both palette types.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteType",
                    "Metadata", StandardDictionaryGeneratorStub.i(
                        "PaletteIdentifier", "Panel",
                        "PaletteTypeIdentifier", "CdlPanelPaletteType",
                        "PaletteName", "CDL前面板选板",
                        "Weight", (System.Double) 0.5,
                        "UserCreatable", (System.Boolean) true,
                        "BindsToKeywords", new [] { "Fpga" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556784
                )
            )
        };
    }
    /// <summary>
    /// A loader for the PaletteEditor identifier that is excluded by the RealTime keyword. It has
    /// no BindsToKeywords and no creation policy pair, so its metadata needs only the three pairs
    /// of a d call.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aty(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "PaletteIdentifier", "PaletteEditor",
                        "ExcludedIfKeywords", new [] { "RealTime" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader" ),
                    "Accessors", 33556785
                )
            )
        };
    }
    /// <summary>
    /// Returns two IProvideViewModels exports built from identical pairs, including the same
    /// Accessors 33556790. The array therefore holds two definitions with equal contents, both tied
    /// to partDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atz(ComposablePartDefinition partDefinition)
    {
        // Policy here is NonShared, which in MEF asks a container for a new instance on each
        // request instead of one reused instance. The UserSettings keyword and the String.Empty
        // PresentationTypes appear in both entries.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IProvideViewModels",
                    "Metadata", StandardDictionaryGeneratorStub.f(
                        "DiagramType", "NationalInstruments.VI.Design.VIDiagramControl",
                        "PresentationTypes", String.Empty,
                        "BindsToKeywords", new [] { "UserSettings" },
                        "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared ),
                    "Accessors", 33556790
                )
            ),
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IProvideViewModels",
                    "Metadata", StandardDictionaryGeneratorStub.f(
                        "DiagramType", "NationalInstruments.VI.Design.VIDiagramControl",
                        "PresentationTypes", String.Empty,
                        "BindsToKeywords", new [] { "UserSettings" },
                        "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared ),
                    "Accessors", 33556790
                )
            )
        };
    }
    /// <summary>
    /// Follows atz's two-entry pattern for DocumentEditControl. Because there is no BindsToKeywords
    /// pair, the metadata drops from f to e with four pairs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aua(ComposablePartDefinition partDefinition)
    {
        // Both entries repeat DiagramType, PresentationTypes, ExportTypeIdentity and NonShared
        // policy, and share Accessors 33556791.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IProvideViewModels",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "DiagramType", "NationalInstruments.Shell.DocumentEditControl",
                        "PresentationTypes", String.Empty,
                        "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared ),
                    "Accessors", 33556791
                )
            ),
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.IProvideViewModels",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "DiagramType", "NationalInstruments.Shell.DocumentEditControl",
                        "PresentationTypes", String.Empty,
                        "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared ),
                    "Accessors", 33556791
                )
            )
        };
    }
    /// <summary>
    /// Two exports under different contracts share Accessors 33556822, so one accessor is published
    /// as both ClassicFileType and ExternalIPSourceFileType. Each entry's ExportTypeIdentity equals
    /// its own contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aub(ComposablePartDefinition partDefinition)
    {
        // Both entries use c with just the type identity and Shared policy, with no keywords.
        // Nothing limits which consumers can import either contract.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556822
                )
            ),
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.Fpga.Conversion.ExternalIPSourceFileType",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Conversion.ExternalIPSourceFileType",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556822
                )
            )
        };
    }
    /// <summary>
    /// Uses the same pairing as aub. Here ClassicFileType and InMemoryExternalIPDocumentType share
    /// Accessors 33556824.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auc(ComposablePartDefinition partDefinition)
    {
        // Both entries again carry Shared policy and an identity equal to the contract name. Only
        // the second contract name differs from aub's layout.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556824
                )
            ),
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.Fpga.Conversion.InMemoryExternalIPDocumentType",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Conversion.InMemoryExternalIPDocumentType",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556824
                )
            )
        };
    }
    /// <summary>
    /// An envoy service factory whose ProvidedInterface array names one interface,
    /// ITargetCompilerServices. It is bound to the FpgaBitfileModelDefinition keyword and has no
    /// ImmediateBind pair, unlike aul, which binds the same keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aud(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new [] { "NationalInstruments.Compiler.ITargetCompilerServices" },
                        "BindsToKeywords", new [] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556827
                )
            )
        };
    }
    /// <summary>
    /// The only export here with a MembertType pair, spelled as it stands and set to
    /// MemberTypes.Method. That extra fourth outer pair is why this outer call is e instead of d.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aue(ComposablePartDefinition partDefinition)
    {
        // ExportTypeIdentity here is a signature-like string, DfirDependency taking
        // DfirDependencyCreationArgs, not the contract name as in every other export. Its
        // Accessors value, 100687271, lies outside the 3355xxxx range the other methods use.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "DependencyType", "NI.Dfir.Fpga.LinkingDependency",
                        "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)" ),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100687271
                )
            )
        };
    }
    /// <summary>
    /// ProvidedInterface has two elements. The first is one string joining three interface names
    /// with commas, and the second names IBindOnTargetedService, so counting elements gives two,
    /// not four.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auf(ComposablePartDefinition partDefinition)
    {
        // ImmediateBind is an array holding one Boolean true rather than a bare Boolean, like the
        // other list-valued keys. The keyword is InsideSingleCycleLoop.Moc.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "ProvidedInterface", new [] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },
                        "BindsToKeywords", new [] { "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc" },
                        "ImmediateBind", new [] { (System.Boolean) true },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556832
                )
            )
        };
    }
    /// <summary>
    /// Identical to auf apart from the keyword, OutsideSingleCycleLoop.Moc instead of
    /// InsideSingleCycleLoop.Moc, and Accessors 33556833.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aug(ComposablePartDefinition partDefinition)
    {
        // Keeps auf's two-element ProvidedInterface layout, with the three comma-joined names in
        // the first string, and the single true in ImmediateBind.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "ProvidedInterface", new [] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },
                        "BindsToKeywords", new [] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" },
                        "ImmediateBind", new [] { (System.Boolean) true },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556833
                )
            )
        };
    }
    /// <summary>
    /// ProvidedInterface is one element whose string joins six names with commas. The keyword
    /// InProcessFPGATarget also appears in aup's list, where it sits alongside
    /// InProcessFPGASimulationTarget.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auh(ComposablePartDefinition partDefinition)
    {
        // There is no ImmediateBind pair here, so the metadata stays at three pairs and uses d.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new [] { "NationalInstruments.Restricted.Fpga.Compiler.TargetCompilerServices,NationalInstruments.Compiler.ITargetCompilerServices,NationalInstruments.Fpga.Compiler.Simulation.IResourceDfirCreatorFactory,NationalInstruments.Restricted.Fpga.Compiler.FpgaTargetCompilerServiceBase,NationalInstruments.Compiler.TargetServices,NationalInstruments.SourceModel.Envoys.EnvoyService" },
                        "BindsToKeywords", new [] { "InProcessFPGATarget" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556834
                )
            )
        };
    }
    /// <summary>
    /// The smallest metadata shape in this file: only ExportTypeIdentity, passed through b. It has
    /// no keywords and no creation policy pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aui(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.Fpga.Compiler.IKnownTemplateNameProvider",
                    "Metadata", StandardDictionaryGeneratorStub.b(
                        "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.IKnownTemplateNameProvider" ),
                    "Accessors", 33556837
                )
            )
        };
    }
    /// <summary>
    /// An envoy service factory bound to the AnyTarget keyword. It provides
    /// ITargetedEnvoyInitialization and has no ImmediateBind pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auj(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new [] { "NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization" },
                        "BindsToKeywords", new [] { "AnyTarget" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556839
                )
            )
        };
    }
    /// <summary>
    /// Has the same one-pair metadata shape as aui, here for IProbeValueObserverProvider with
    /// Accessors 33556841.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.VI.Compiler.IProbeValueObserverProvider",
                    "Metadata", StandardDictionaryGeneratorStub.b(
                        "ExportTypeIdentity", "NationalInstruments.VI.Compiler.IProbeValueObserverProvider" ),
                    "Accessors", 33556841
                )
            )
        };
    }
    /// <summary>
    /// The first ProvidedInterface element joins seven names with commas, and the second is
    /// IBindOnTargetedService. It binds the same FpgaBitfileModelDefinition keyword as aud but adds
    /// ImmediateBind, which needs e.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aul(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "ProvidedInterface", new [] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },
                        "BindsToKeywords", new [] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" },
                        "ImmediateBind", new [] { (System.Boolean) true },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556842
                )
            )
        };
    }
    /// <summary>
    /// Exports IFpgaCompileSettings with Shared policy and no keywords, using c with two pairs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aum(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Restricted.Fpga.Compiler.IFpgaCompileSettings",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.IFpgaCompileSettings",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556846
                )
            )
        };
    }
    /// <summary>
    /// Has the same two-pair shape as aum for IComponentMocPluginPlugin, with Accessors 33556853.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aun(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared ),
                    "Accessors", 33556853
                )
            )
        };
    }
    /// <summary>
    /// Carries the same ProvidedInterface list as aul. It binds through a
    /// BindsToModelDefinitionType key naming IPIntegrationModelDefinition instead of
    /// BindsToKeywords, so consumers reading BindsToKeywords find no such pair here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> auo(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "ProvidedInterface", new [] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },
                        "BindsToModelDefinitionType", new [] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" },
                        "ImmediateBind", new [] { (System.Boolean) true },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556873
                )
            )
        };
    }
    /// <summary>
    /// Provides ISymbolTableProvider under two keywords, InProcessFPGATarget and
    /// InProcessFPGASimulationTarget. The first is shared with auh.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aup(ComposablePartDefinition partDefinition)
    {
        // The keywords are two separate array strings, not one comma-joined entry like the
        // ProvidedInterface values above.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new [] { "NationalInstruments.Compiler.ISymbolTableProvider" },
                        "BindsToKeywords", new [] { "InProcessFPGATarget", "InProcessFPGASimulationTarget" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" ),
                    "Accessors", 33556882
                )
            )
        };
    }
}
