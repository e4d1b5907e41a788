/*
 * Describes, as fixed data, the MEF exports of composable parts: each method takes the part's
 * ComposablePartDefinition and returns a new array of one or two ExportDefinition objects, every
 * one built by CachingStub0.CreateExportDefinition from that part and a set of name/value entries
 * holding a ContractName, a Metadata collection and an Accessors number. The methods share no
 * state and read nothing but their argument, so they can be called in any order and any number of
 * times, each call allocating fresh arrays. In most entries ExportTypeIdentity repeats the
 * contract name. Where an entry carries a System.ComponentModel.Composition.CreationPolicy key,
 * that is the standard metadata name MEF checks when an import requires a Shared or NonShared
 * policy.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Shell;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// awz exports the IUserPreferencesProvider contract with Weight 0.55, a null Image and
	/// HasIncompleteFeatureToggles false; axx at the end of the class exports the same contract
	/// with Weight 0.1 and the toggle flag true, so a consumer of this contract sees two entries
	/// that differ only in those values and their Accessors numbers.
	/// </summary>
	internal static IEnumerable<ExportDefinition> awz(ComposablePartDefinition _)
	{
		// The argument _ is passed through unchanged, so the export definition is tied to
		// whichever part the caller supplies; this entry adds no CreationPolicy key, unlike the
		// Diagram palette loaders further down.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Image", null, "Weight", 0.55, "HasIncompleteFeatureToggles", false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", 33555983))
		};
	}

	/// <summary>
	/// axa is the only method that builds its metadata as a named Dictionary before the call,
	/// because its document-type description has 34 entries, far more than the inline calls
	/// elsewhere carry. Its ExportTypeIdentity names a document type rather than the
	/// ExportDocumentAndFileTypeKey contract it is exported under, one case where identity and
	/// contract name differ. SmallImage and LargeImage each hold a whole XML document string with a
	/// pack URI and inline CDATA image data; they are opaque values here and must be replaced as
	/// complete strings.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axa(ComposablePartDefinition _)
	{
		// The capacity of 34 equals the number of entries below, so the dictionary never resizes
		// while being filled; adding a key means raising it to keep that true. The collection
		// initializer calls Add, so a duplicated key throws ArgumentException when axa runs rather
		// than overwriting. FileDescription holds two composite-format placeholders and
		// CommandLineArguments one, so if either is passed to string.Format the caller must supply
		// that many arguments. The two default(...) values are the zero values of CodeReadiness
		// and UserAddableState. Empty strings and nulls stay distinct: CreateNewSmallImage is ""
		// while its resource path is null.
		var metadata = new Dictionary<string, object>(34)
		{
			{ "Name", "VI" },
			{ "MenuName", "_VI" },
			{ "ModelDefinitionType", "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument" },
			{ "RelativeImportance", 0.12 },
			{ "FileAssociationIcon", "Icons\\NationalInstruments.LabVIEW.ProtectedVI.ico" },
			{ "FileExtension", ".gvi" },
			{ "FileExtensionName", "" },
			{ "FileDescription", "{0} for {1}" },
			{ "DynamicFileTypeSupport", false },
			{ "DefaultFileName", "Fonction" },
			{ "Zipped", true },
			{ "RegistersFileExtension", true },
			{ "RegisterAsDefaultEditor", true },
			{ "CommandLineArguments", "openDocument {0}" },
			{ "AutoCreatesProject", false },
			{ "CanEditInProject", true },
			{ "CanEditInProjectAtReadiness", default(CodeReadiness) },
			{ "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADqSURBVDhPjZPBEQIhDEXBsQBKsATtwC3Fox70qFePnhy92IYdaAdagh24HbD/A8EdZIA3kyVkNp8QQFlrlbDe7mfBbUZTQGvN5C/mBvaEHW/XE8cqTmCzO8zhv3wo0iQ0CSNXTlnCHqiMRj+LCJQoCpUEujAKWaGWClKiECdTfhJk5TeMPht8ZgAwxsbe/fR3Ck7VhyJMTmMrGMWk6X1pC1w55QNj8gJGMVMSkLKFeB+wBW6FYk1NZGKHpPRUHNLEPoxjcjfR9QQnEB/Q+C3wKnPf7PAld4XHiUIUIPjBIDFXjaMqUONfQKkBz45gsW+uVK0AAAAASUVORK5CYII=]]></CachedImage>" },
			{ "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAHdSURBVFhHxVdBTsJAFC2sNC7EE4g7VwZPYHsAE7t3wRFwpYkaILhwWU8gJu7xBuANjCfAG8AJ6nszTJ1SSqdlpr7k8fkT6H/982Y69eI4zvD2ftDaNO6CDX4o3D0MBwg98FAMeN4nOHh+6s9kah+JABTvIryKJAsK6UHIl0ztQRcwRzgWST7eQHaEv7UCXcDfXBRjCEYQspBpdTRXsSz64Byi6ZedULUDOn5A+uNDpuVQtQM66JsJbmAG+nLIHDYEKFyAU4gYg205VAwbU5AHI6Pa7MA6jIxaugO4owZjyY7lGtVlB3ToRu3IIYm6BCjQqBRxJdP6BRB80HGltJgUekDNeRHy/r8FAa49+48OpFDXKljHEmzjWos6OsBi3JQCMARfwC6LIzo34bK5d3R5cBr64BScgB0wOWG5FhDtt/0RIh3Puyf5PdmQXD4LiIB3jhg+Xp+JoqP3b+4BE+TCSy47MOQy4xdVfIXUAdeFAJ4bT1CcJ+wMICb1dLQpgCdnbi50uPGh1YYHcp90mO+t16QPdukA1/cNCnNDyRQ3RVUB3FhYOJJpdegC2MoiJAYDd34nIHQBG127Ag12jqKlDGaCRAAuPEZgazm3CsrZPmj9vVCAq2Cd9b2ex94v5BqG9MqoUVQAAAAASUVORK5CYII=]]></CachedImage>" },
			{ "CreateNewSmallImage", "" },
			{ "CreateNewSmallImageResourcePath", null },
			{ "CreateNewLargeImage", "" },
			{ "CreateNewLargeImageResourcePath", null },
			{ "PaletteImage", "" },
			{ "PaletteImageResourcePath", null },
			{ "UserCreatable", false },
			{ "UserAddable", default(UserAddableState) },
			{ "UserCreatableAtReadiness", default(CodeReadiness) },
			{ "CreateNewCommandParent", null },
			{ "ProvidesOverlayHelp", false },
			{ "Localizable", true },
			{ "Targetable", true },
			{ "SingleThreaded", false },
			{ "ExportTypeIdentity", "NationalInstruments.VI.Design.ProtectedVIDocumentType" }
		};
		// The dictionary object itself goes in as the Metadata value, so this export's metadata is
		// exactly what the initializer above produced, with no entries added at this step.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33555988))
		};
	}

	/// <summary>
	/// axb has the plainest shape: one IFixedPointConfiguratorAnalysis export whose only metadata
	/// entry is its ExportTypeIdentity, with no creation policy or keywords.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axb(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IFixedPointConfiguratorAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IFixedPointConfiguratorAnalysis"), "Accessors", 33556004))
		};
	}

	/// <summary>
	/// BindsToKeywords holds two strings in different forms, one a namespace-qualified name written
	/// as {namespace}LocalName and one a dotted type name; both are plain literals, so they must
	/// match exactly the text they are compared against. axq exports the same IPushCommandContent
	/// contract with a single diagram-control keyword.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axc(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[2]
			{
				"{http://www.ni.com/LabVIEW.VI}VIDocument",
				"NationalInstruments.MocCommon.Design.DiagramDocumentEditControl"
			}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556006))
		};
	}

	/// <summary>
	/// axd exports the same part under two contracts, HitActions and IHitActionsMetadata, with
	/// identical Categories, a Shared policy and the same Accessors value; changing the category in
	/// one entry without the other would make the two contracts disagree. axe repeats this pattern
	/// for Palette::Diagram.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axd(ComposablePartDefinition _)
	{
		return new ExportDefinition[2]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[1]
			{
				"Palette::Panel"
			}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556012)),
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[1]
			{
				"Palette::Panel"
			}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556012))
		};
	}

	/// <summary>
	/// Apart from the Palette::Diagram category and its own Accessors number, axe matches axd, so
	/// edits to the shared shape of these entries belong in both methods.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axe(ComposablePartDefinition _)
	{
		return new ExportDefinition[2]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[1]
			{
				"Palette::Diagram"
			}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556013)),
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[1]
			{
				"Palette::Diagram"
			}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556013))
		};
	}

	/// <summary>
	/// axf pairs an IndexGeneratorNonPersistent export with an IIndexMetadata export for the
	/// Palette::Panel category, both carrying the same French-language DisplayName, ClientIds entry
	/// and Weight 0.9. The category string matches the one in axd, and the same ClientIds GUID
	/// string appears in all four entries of axf and axg, so it has to be changed in every place at
	/// once.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axf(ComposablePartDefinition _)
	{
		return new ExportDefinition[2]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Panel", "DisplayName", "Palette de l'interface G", "ClientIds", new string[1]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", 0.9, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33556014)),
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Panel", "DisplayName", "Palette de l'interface G", "ClientIds", new string[1]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", 0.9, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33556014))
		};
	}

	/// <summary>
	/// axg mirrors axf for Palette::Diagram, the category axe uses, with the diagram palette's
	/// display name and Weight 0.8 instead of 0.9; the same display string also appears as
	/// PaletteName in axl.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axg(ComposablePartDefinition _)
	{
		return new ExportDefinition[2]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Diagram", "DisplayName", "Palette du diagramme G", "ClientIds", new string[1]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", 0.8, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33556015)),
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Diagram", "DisplayName", "Palette du diagramme G", "ClientIds", new string[1]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", 0.8, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33556015))
		};
	}

	/// <summary>
	/// A single IContextHelpContentProvider export with identity-only metadata, the same shape as
	/// axb.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axh(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", 33556016))
		};
	}

	/// <summary>
	/// axi, axj and axk each export IPaletteLoader for the Diagram palette identifier with a Shared
	/// policy, and differ only in the one keyword they bind to, here Modes, and in their Accessors
	/// numbers.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axi(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1]
			{
				"Modes"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556017))
		};
	}

	/// <summary>
	/// Same as axi except that the loader binds to the Overloads keyword.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axj(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1]
			{
				"Overloads"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556018))
		};
	}

	/// <summary>
	/// Same as axi except that the loader binds to the Replacements keyword.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axk(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1]
			{
				"Replacements"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556019))
		};
	}

	/// <summary>
	/// axl is the one IPaletteType export here; its PaletteIdentifier Diagram is the same string
	/// the Diagram palette loaders use, and its PaletteTypeIdentifier, PaletteName, Weight 0.1 and
	/// UserCreatable true sit beside a three-keyword BindsToKeywords array, eight name/value pairs
	/// in one call.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axl(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.i("PaletteIdentifier", "Diagram", "PaletteTypeIdentifier", "DiagramPaletteType", "PaletteName", "Palette du diagramme G", "Weight", 0.1, "UserCreatable", true, "BindsToKeywords", new string[3]
			{
				"NativeTarget",
				"Fpga",
				"VireoBrowserTarget"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556020))
		};
	}

	/// <summary>
	/// axm marks its ProtectedVIDocument export NonShared, while the Diagram palette loaders are
	/// Shared; under MEF matching, an import that requires a Shared instance is not satisfied by
	/// this export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axm(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Design.ProtectedVIDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Design.ProtectedVIDocument", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", 33556023))
		};
	}

	/// <summary>
	/// The IProvideViewModels export binds to a diagram control type through DiagramType and gives
	/// PresentationTypes as an empty string rather than null or an array, with a NonShared policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axn(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", 33556095))
		};
	}

	/// <summary>
	/// The first ProvidedInterface entry is a single string containing a comma that joins two type
	/// names, so the array still holds two elements, not three. BindsToModelDefinitionType and
	/// ImmediateBind are one-element arrays, so the three arrays have different lengths as written,
	/// and adding an entry to one does not add to the others.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axo(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[2]
			{
				"NationalInstruments.VI.Design.NativeTargetRuntimeServices,NationalInstruments.SourceModel.Envoys.EnvoyService",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			}, "BindsToModelDefinitionType", new string[1]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
			}, "ImmediateBind", new bool[1]
			{
				true
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556187))
		};
	}

	/// <summary>
	/// axp's loader uses the PaletteEditor identifier and, unlike the Diagram loaders, carries no
	/// keywords and no CreationPolicy entry, so its metadata has just two entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axp(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.c("PaletteIdentifier", "PaletteEditor", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", 33556198))
		};
	}

	/// <summary>
	/// axq exports IPushCommandContent like axc but binds only to the diagram control keyword, and
	/// it also has no CreationPolicy entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axq(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[1]
			{
				"NationalInstruments.VI.Design.VIDiagramControl"
			}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556200))
		};
	}

	/// <summary>
	/// axr exports IProvideViewModels with the same DiagramType, empty PresentationTypes and
	/// NonShared policy as axn, under its own Accessors number, which both of its entries use.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axr(ComposablePartDefinition _)
	{
		return new ExportDefinition[2]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", 33556203)),
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", 33556203))
		};
	}

	/// <summary>
	/// axs, axt and axv each export a Shared Diagram palette loader bound to the NativeTarget and
	/// SCL keywords; their metadata is identical and only their Accessors numbers tell them apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axs(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[2]
			{
				"NativeTarget",
				"SCL"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556230))
		};
	}

	/// <summary>
	/// Same metadata as axs; only the Accessors number differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axt(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[2]
			{
				"NativeTarget",
				"SCL"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556231))
		};
	}

	/// <summary>
	/// axu's loader uses the VILibrary identifier with a Shared policy and no keywords, so it is
	/// the only Shared loader here without a BindsToKeywords entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axu(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "VILibrary", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556232))
		};
	}

	/// <summary>
	/// The third copy of the NativeTarget and SCL loader metadata from axs, told apart only by its
	/// Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axv(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[2]
			{
				"NativeTarget",
				"SCL"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556233))
		};
	}

	/// <summary>
	/// axw lists SCL under ExcludedIfKeywords, while axs, axt and axv list it under
	/// BindsToKeywords; axw binds instead to the VirtualInstrument model type name, the same string
	/// axo uses in BindsToModelDefinitionType.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axw(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[1]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
			}, "ExcludedIfKeywords", new string[1]
			{
				"SCL"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", 33556259))
		};
	}

	/// <summary>
	/// This is the second IUserPreferencesProvider export, paired with awz; its entries appear in a
	/// different order, with Weight before Image, and it sets HasIncompleteFeatureToggles to true.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axx(ComposablePartDefinition _)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Weight", 0.1, "Image", null, "HasIncompleteFeatureToggles", true, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", 33556260))
		};
	}
}
