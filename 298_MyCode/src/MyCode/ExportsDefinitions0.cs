/*
 * Supplies composition export definitions for a set of parts. Each static method receives the
 * ComposablePartDefinition that owns the exports and returns a new array of one or two
 * ExportDefinition objects, each built by CachingStub0.CreateExportDefinition. Every call passes
 * the part plus an argument list in which the labels ContractName, Metadata and Accessors are each
 * followed by their value, and the metadata is itself given as another such list. The methods keep
 * no fields and read no shared state, so they can be called in any order and as often as needed.
 * The exports differ mainly in contract name and in keyword metadata such as BindsToKeywords and
 * ExcludedIfKeywords.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Resources;
namespace MyCode {
	internal static partial class ExportsDefinitions0 {
		/// <summary>
		/// Declares one export of the IPushCommandContent contract for the given part, so a
		/// composition container can offer it to imports of that contract name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetPushCommandContentExports(ComposablePartDefinition partDefinition) {
			// BindsToKeywords holds two control type names, for the diagram and the panel control,
			// in one string array. ExportTypeIdentity repeats the contract name because MEF checks
			// it against the type an import asks for. No creation-policy pair is given here.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[2] { "NationalInstruments.VI.Design.VIDiagramControl", "NationalInstruments.VI.Design.VIPanelControl" }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556720))
			};
		}

		/// <summary>
		/// Declares a single IProvidePresentationResources export tied to the diagram control type.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetPresentationResourcesExports(ComposablePartDefinition partDefinition) {
			// The metadata key here is DictionaryType, and PresentationTypes is passed as null;
			// the view-model exports further down pass an empty string for the same key.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33556772))
			};
		}

		/// <summary>
		/// First of three SCL diagram palette loaders; all three carry the same metadata and differ
		/// only in Accessors: 33556773, 33556775 and 33556778.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetSclPaletteLoaderExports1(ComposablePartDefinition partDefinition) {
			// CreationPolicy.Shared under MEF's creation-policy metadata name asks the container
			// for one shared instance rather than a new one for each import.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1] { "SCL" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556773))
			};
		}

		/// <summary>
		/// Palette loader for the Diagram palette, bound to the outside-single-cycle-loop keyword
		/// string.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetOutsideSingleCycleLoopPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// Same shape as the SCL loaders, with one keyword and Shared policy.
			// GetNonClockDrivenPaletteLoaderExports binds to this same keyword but also lists
			// ExcludedIfKeywords.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556774))
			};
		}

		/// <summary>
		/// Second SCL diagram palette loader; its metadata matches GetSclPaletteLoaderExports1
		/// entry for entry.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetSclPaletteLoaderExports2(ComposablePartDefinition partDefinition) {
			// Only the Accessors value, 33556775, sets this export apart from the other two SCL
			// loaders.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1] { "SCL" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556775))
			};
		}

		/// <summary>
		/// Palette loader that shares the outside-single-cycle-loop keyword with
		/// GetOutsideSingleCycleLoopPaletteLoaderExports but also names keywords that exclude it.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetNonClockDrivenPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// The metadata list has one more pair than the other diagram loaders:
			// ExcludedIfKeywords, holding the clock-driven logic editor type name and
			// ProtectedClockDrivenLogic.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" }, "ExcludedIfKeywords", new string[2] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic", "ProtectedClockDrivenLogic" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556776))
			};
		}

		/// <summary>
		/// Diagram palette loader bound to the NativeTarget keyword.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetNativeTargetPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// Single keyword and Shared policy; otherwise the same form as the SCL loaders.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1] { "NativeTarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556777))
			};
		}

		/// <summary>
		/// Third SCL diagram palette loader, with the same metadata as the first two.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetSclPaletteLoaderExports3(ComposablePartDefinition partDefinition) {
			// Accessors 33556778 is the only argument that differs from the other SCL loaders.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1] { "SCL" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556778))
			};
		}

		/// <summary>
		/// Diagram palette loader for the Hls keywords.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetHlsDiagramPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// BindsToKeywords has two entries: the short keyword Hls and a longer namespaced Moc
			// name. The panel loader below repeats both and adds a third.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[2] { "Hls", "NationalInstruments.LabVIEW.FPGA.HLS.Moc" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556779))
			};
		}

		/// <summary>
		/// Panel counterpart of the Hls diagram loader.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetHlsPanelPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// PaletteIdentifier is Panel instead of Diagram, and the keyword array grows to three
			// entries by adding Fpga.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Panel", "BindsToKeywords", new string[3] { "Hls", "NationalInstruments.LabVIEW.FPGA.HLS.Moc", "Fpga" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556780))
			};
		}

		/// <summary>
		/// Diagram palette loader bound to three keywords: Modes, Overloads and Replacements.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetModesPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// Its keyword array contains every entry of the one in
			// GetOverloadsPaletteLoaderExports plus Modes; apart from that, only the Accessors
			// value differs.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[3] { "Modes", "Overloads", "Replacements" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556781))
			};
		}

		/// <summary>
		/// Diagram palette loader bound to Overloads and Replacements.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetOverloadsPaletteLoaderExports(ComposablePartDefinition partDefinition) {
			// Shares two of the three keywords of the Modes loader above and otherwise has the
			// same metadata shape.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[2] { "Overloads", "Replacements" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556782))
			};
		}

		/// <summary>
		/// Declares a palette type, not a loader. The contract is IPaletteType, and the metadata
		/// describes the palette itself.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetCdlDiagramPaletteTypeExports(ComposablePartDefinition partDefinition) {
			// Eight metadata pairs: PaletteIdentifier Diagram, a type identifier, a display name,
			// Weight 0.4, UserCreatable true, the Fpga keyword, the type identity and Shared
			// policy.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.i("PaletteIdentifier", "Diagram", "PaletteTypeIdentifier", "CdlDiagramPaletteType", "PaletteName", "Clock-Driven Logic diagram palette", "Weight", 0.4, "UserCreatable", true, "BindsToKeywords", new string[1] { "Fpga" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556783))
			};
		}

		/// <summary>
		/// Panel palette type paired with the diagram palette type above.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetCdlPanelPaletteTypeExports(ComposablePartDefinition partDefinition) {
			// Differs from the diagram palette type in PaletteIdentifier Panel, in its identifier
			// and display name, and in Weight 0.5 instead of 0.4.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.i("PaletteIdentifier", "Panel", "PaletteTypeIdentifier", "CdlPanelPaletteType", "PaletteName", "Clock-Driven Logic panel palette", "Weight", 0.5, "UserCreatable", true, "BindsToKeywords", new string[1] { "Fpga" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556784))
			};
		}

		/// <summary>
		/// Palette loader for the PaletteEditor palette that lists RealTime under
		/// ExcludedIfKeywords.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetPaletteEditorLoaderExports(ComposablePartDefinition partDefinition) {
			// Unlike the other palette loaders in this class, it has no BindsToKeywords and no
			// creation-policy entry, so its metadata list has only three pairs.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "PaletteEditor", "ExcludedIfKeywords", new string[1] { "RealTime" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", 33556785))
			};
		}

		/// <summary>
		/// Returns two IProvideViewModels exports for the diagram control, bound to the
		/// UserSettings keyword.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetUserSettingsViewModelExports(ComposablePartDefinition partDefinition) {
			// CreationPolicy.NonShared asks MEF for a new instance for every import, unlike the
			// Shared palette loaders. PresentationTypes is an empty string here.
			return new ExportDefinition[2] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.f("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "BindsToKeywords", new string[1] { "UserSettings" }, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556790)),
				CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.f("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "BindsToKeywords", new string[1] { "UserSettings" }, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556790))
			};
		}

		/// <summary>
		/// Returns two IProvideViewModels exports for the document edit control.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetDocumentEditViewModelExports(ComposablePartDefinition partDefinition) {
			// There is no BindsToKeywords here, so the metadata list has four pairs. The policy is
			// NonShared, as with the user-settings view models.
			return new ExportDefinition[2] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.Shell.DocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556791)),
				CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.Shell.DocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556791))
			};
		}

		/// <summary>
		/// Exports the part under two contracts, the general ClassicFileType and the more specific
		/// ExternalIPSourceFileType, so imports of either contract name can find it.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetExternalIPSourceFileTypeExports(ComposablePartDefinition partDefinition) {
			// Both entries share Accessors 33556822 and Shared policy; only the contract name and
			// its matching ExportTypeIdentity change between them.
			return new ExportDefinition[2] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556822)),
				CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Conversion.ExternalIPSourceFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Conversion.ExternalIPSourceFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556822))
			};
		}

		/// <summary>
		/// Same two-contract pattern as GetExternalIPSourceFileTypeExports, for the in-memory
		/// external IP document type.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetInMemoryExternalIPDocumentTypeExports(ComposablePartDefinition partDefinition) {
			// Both entries use Accessors 33556824. In each entry, ContractName and
			// ExportTypeIdentity name the same type, which keeps MEF's type-identity match
			// consistent for importers of that type.
			return new ExportDefinition[2] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556824)),
				CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Conversion.InMemoryExternalIPDocumentType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Conversion.InMemoryExternalIPDocumentType", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556824))
			};
		}

		/// <summary>
		/// Envoy service factory export providing ITargetCompilerServices for the bitfile model
		/// definition type.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetBitfileTargetCompilerServicesExports(ComposablePartDefinition partDefinition) {
			// ProvidedInterface and BindsToKeywords are both one-element string arrays. There is
			// no creation-policy or ImmediateBind entry, unlike the bitfile compiler service
			// export further down.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] { "NationalInstruments.Compiler.ITargetCompilerServices" }, "BindsToKeywords", new string[1] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556827))
			};
		}

		/// <summary>
		/// Exports a method rather than a type: the contract is DfirDependencyFactoryMethod and the
		/// metadata names the linking dependency type.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetLinkingDependencyExports(ComposablePartDefinition partDefinition) {
			// The outer argument list has an extra MembertType pair set to MemberTypes.Method and
			// is the only one passed to e instead of d. ExportTypeIdentity is a signature string
			// that takes DfirDependencyCreationArgs and returns DfirDependency.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.Fpga.LinkingDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), "MembertType", MemberTypes.Method, "Accessors", 100687271))
			};
		}

		/// <summary>
		/// Envoy service factory bound to the inside-single-cycle-loop keyword, declaring two
		/// provided-interface strings.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetInsideSingleCycleLoopExecutionServiceExports(ComposablePartDefinition partDefinition) {
			// The first ProvidedInterface string packs three comma-separated interface names into
			// one element. ImmediateBind is a one-element bool array holding true.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[2] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[1] { "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc" }, "ImmediateBind", new bool[1] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556832))
			};
		}

		/// <summary>
		/// Counterpart of the inside-single-cycle-loop execution service, for the outside keyword.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetOutsideSingleCycleLoopExecutionServiceExports(ComposablePartDefinition partDefinition) {
			// Its metadata is the same as the inside variant except for the BindsToKeywords
			// string; the Accessors value is 33556833.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[2] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[1] { "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc" }, "ImmediateBind", new bool[1] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556833))
			};
		}

		/// <summary>
		/// Envoy service factory providing the target compiler services for the InProcessFPGATarget
		/// keyword.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetInProcessTargetCompilerServicesExports(ComposablePartDefinition partDefinition) {
			// ProvidedInterface is a single string listing six comma-separated type names, not six
			// array elements.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] { "NationalInstruments.Restricted.Fpga.Compiler.TargetCompilerServices,NationalInstruments.Compiler.ITargetCompilerServices,NationalInstruments.Fpga.Compiler.Simulation.IResourceDfirCreatorFactory,NationalInstruments.Restricted.Fpga.Compiler.FpgaTargetCompilerServiceBase,NationalInstruments.Compiler.TargetServices,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToKeywords", new string[1] { "InProcessFPGATarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556834))
			};
		}

		/// <summary>
		/// Plain export of IKnownTemplateNameProvider with no keywords or policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetKnownTemplateNameProviderExports(ComposablePartDefinition partDefinition) {
			// The metadata holds only ExportTypeIdentity, the smallest metadata list in this
			// class.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Compiler.IKnownTemplateNameProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.IKnownTemplateNameProvider"), "Accessors", 33556837))
			};
		}

		/// <summary>
		/// Envoy service factory providing ITargetedEnvoyInitialization, bound to the AnyTarget
		/// keyword.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetTargetedEnvoyInitializationExports(ComposablePartDefinition partDefinition) {
			// Same two-array form as GetBitfileTargetCompilerServicesExports, with AnyTarget as
			// the only keyword.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] { "NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization" }, "BindsToKeywords", new string[1] { "AnyTarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556839))
			};
		}

		/// <summary>
		/// Export of IProbeValueObserverProvider that carries only its type identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetProbeValueObserverProviderExports(ComposablePartDefinition partDefinition) {
			// Apart from the contract name and the Accessors value, this call matches
			// GetKnownTemplateNameProviderExports.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Compiler.IProbeValueObserverProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.VI.Compiler.IProbeValueObserverProvider"), "Accessors", 33556841))
			};
		}

		/// <summary>
		/// Envoy compiler service factory bound to the bitfile model definition type and marked to
		/// bind immediately.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetBitfileCompilerServiceExports(ComposablePartDefinition partDefinition) {
			// The first ProvidedInterface element lists seven comma-separated type names, and the
			// second adds IBindOnTargetedService. GetIPIntegrationCompilerServiceExports uses the
			// same two strings.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[2] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[1] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" }, "ImmediateBind", new bool[1] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556842))
			};
		}

		/// <summary>
		/// Shared export of IFpgaCompileSettings whose metadata holds only the type identity and
		/// the policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetCompileSettingsExports(ComposablePartDefinition partDefinition) {
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Compiler.IFpgaCompileSettings", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Compiler.IFpgaCompileSettings", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556846))
			};
		}

		/// <summary>
		/// Shared export of IComponentMocPluginPlugin, with the same two-pair metadata as the
		/// compile settings export.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetComponentMocPluginExports(ComposablePartDefinition partDefinition) {
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556853))
			};
		}

		/// <summary>
		/// Envoy compiler service factory for the IP integration model, with the same provided
		/// interfaces as the bitfile compiler service.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetIPIntegrationCompilerServiceExports(ComposablePartDefinition partDefinition) {
			// Binding uses BindsToModelDefinitionType instead of BindsToKeywords, the only export
			// in this class to do so, and names the IP integration model definition type.
			// ImmediateBind is again true.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[2] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[1] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ImmediateBind", new bool[1] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556873))
			};
		}

		/// <summary>
		/// Envoy service factory providing ISymbolTableProvider for two in-process keywords.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GetSymbolTableProviderExports(ComposablePartDefinition partDefinition) {
			// BindsToKeywords repeats the InProcessFPGATarget keyword used by
			// GetInProcessTargetCompilerServicesExports and adds InProcessFPGASimulationTarget.
			return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] { "NationalInstruments.Compiler.ISymbolTableProvider" }, "BindsToKeywords", new string[2] { "InProcessFPGATarget", "InProcessFPGASimulationTarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556882))
			};
		}
	}
}
