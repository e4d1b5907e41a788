/*
 * Each internal static method takes a ComposablePartDefinition and returns a fixed array of MEF
 * ExportDefinition objects for that part. Each element comes from
 * CachingStub0.CreateExportDefinition, which receives the part and, through
 * StandardDictionaryGeneratorStub, a contract name, a metadata set and an "Accessors" integer. No
 * method reads shared state or branches, so the result depends only on the part passed in, and
 * each call builds its arrays anew from literals. In every entry but one, the metadata key
 * "ExportTypeIdentity" repeats the contract name, and many entries also set MEF's CreationPolicy
 * metadata key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one export for the IUserPreferencesProvider contract with a null Image, a Weight of
	/// 0.55 and HasIncompleteFeatureToggles false. axx exports the same contract with Weight 0.1
	/// and the flag true, so the two exports differ only in those metadata values, their key order
	/// and their Accessors numbers.
	/// </summary>
	internal static IEnumerable<ExportDefinition> awz(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserPreferencesProvider","Metadata",StandardDictionaryGeneratorStub.e("Image",null,"Weight",0.55,"HasIncompleteFeatureToggles",false,"ExportTypeIdentity","NationalInstruments.Shell.IUserPreferencesProvider"),"Accessors",33555983))
		};
	}
	/// <summary>
	/// Returns one export whose contract is ExportDocumentAndFileTypeKey while its
	/// ExportTypeIdentity names ProtectedVIDocumentType. This is the only entry in the class where
	/// those two values differ. The metadata is a Dictionary&lt;string, object&gt; initializer
	/// rather than a helper call. Its capacity of 34 equals the 34 entries written, so adding a key
	/// makes the dictionary grow past the preset size.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axa(ComposablePartDefinition part)
	{
		// The SmallImage and LargeImage values are each one XML string holding a CachedImage
		// element with a pack URI and inline image data, and must be kept as whole literals.
		// FileDescription and CommandLineArguments carry {0} and {1} placeholders that nothing
		// here fills. The two default(...) values take their types' default values, and
		// DefaultFileName holds a Korean word.
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey","Metadata",new Dictionary<string, object>(34) { { "Name","VI" }, { "MenuName","VI(_V)" }, { "ModelDefinitionType","NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument" }, { "RelativeImportance",0.12 }, { "FileAssociationIcon","Icons\\NationalInstruments.LabVIEW.ProtectedVI.ico" }, { "FileExtension",".gvi" }, { "FileExtensionName","" }, { "FileDescription","{0} for {1}" }, { "DynamicFileTypeSupport",false }, { "DefaultFileName","함수" }, { "Zipped",true }, { "RegistersFileExtension",true }, { "RegisterAsDefaultEditor",true }, { "CommandLineArguments","openDocument {0}" }, { "AutoCreatesProject",false }, { "CanEditInProject",true }, { "CanEditInProjectAtReadiness",default(NationalInstruments.Core.CodeReadiness) }, { "SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADqSURBVDhPjZPBEQIhDEXBsQBKsATtwC3Fox70qFePnhy92IYdaAdagh24HbD/A8EdZIA3kyVkNp8QQFlrlbDe7mfBbUZTQGvN5C/mBvaEHW/XE8cqTmCzO8zhv3wo0iQ0CSNXTlnCHqiMRj+LCJQoCpUEujAKWaGWClKiECdTfhJk5TeMPht8ZgAwxsbe/fR3Ck7VhyJMTmMrGMWk6X1pC1w55QNj8gJGMVMSkLKFeB+wBW6FYk1NZGKHpPRUHNLEPoxjcjfR9QQnEB/Q+C3wKnPf7PAld4XHiUIUIPjBIDFXjaMqUONfQKkBz45gsW+uVK0AAAAASUVORK5CYII=]]></CachedImage>" }, { "LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAHdSURBVFhHxVdBTsJAFC2sNC7EE4g7VwZPYHsAE7t3wRFwpYkaILhwWU8gJu7xBuANjCfAG8AJ6nszTJ1SSqdlpr7k8fkT6H/982Y69eI4zvD2ftDaNO6CDX4o3D0MBwg98FAMeN4nOHh+6s9kah+JABTvIryKJAsK6UHIl0ztQRcwRzgWST7eQHaEv7UCXcDfXBRjCEYQspBpdTRXsSz64Byi6ZedULUDOn5A+uNDpuVQtQM66JsJbmAG+nLIHDYEKFyAU4gYg205VAwbU5AHI6Pa7MA6jIxaugO4owZjyY7lGtVlB3ToRu3IIYm6BCjQqBRxJdP6BRB80HGltJgUekDNeRHy/r8FAa49+48OpFDXKljHEmzjWos6OsBi3JQCMARfwC6LIzo34bK5d3R5cBr64BScgB0wOWG5FhDtt/0RIh3Puyf5PdmQXD4LiIB3jhg+Xp+JoqP3b+4BE+TCSy47MOQy4xdVfIXUAdeFAJ4bT1CcJ+wMICb1dLQpgCdnbi50uPGh1YYHcp90mO+t16QPdukA1/cNCnNDyRQ3RVUB3FhYOJJpdegC2MoiJAYDd34nIHQBG127Ag12jqKlDGaCRAAuPEZgazm3CsrZPmj9vVCAq2Cd9b2ex94v5BqG9MqoUVQAAAAASUVORK5CYII=]]></CachedImage>" }, { "CreateNewSmallImage","" }, { "CreateNewSmallImageResourcePath",null }, { "CreateNewLargeImage","" }, { "CreateNewLargeImageResourcePath",null }, { "PaletteImage","" }, { "PaletteImageResourcePath",null }, { "UserCreatable",false }, { "UserAddable",default(NationalInstruments.Shell.UserAddableState) }, { "UserCreatableAtReadiness",default(NationalInstruments.Core.CodeReadiness) }, { "CreateNewCommandParent",null }, { "ProvidesOverlayHelp",false }, { "Localizable",true }, { "Targetable",true }, { "SingleThreaded",false }, { "ExportTypeIdentity","NationalInstruments.VI.Design.ProtectedVIDocumentType" }},"Accessors",33555988))
		};
	}
	/// <summary>
	/// Returns one export for IFixedPointConfiguratorAnalysis whose metadata holds only
	/// ExportTypeIdentity. It has no CreationPolicy entry, so no creation policy is stated in this
	/// metadata.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axb(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Design.IFixedPointConfiguratorAnalysis","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Design.IFixedPointConfiguratorAnalysis"),"Accessors",33556004))
		};
	}
	/// <summary>
	/// Returns one IPushCommandContent export whose BindsToKeywords array has two strings: a name
	/// qualified by a braced XML namespace, and a fully qualified type name. axq exports the same
	/// contract with a single keyword, and neither sets a CreationPolicy key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axc(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string[] { "{http://www.ni.com/LabVIEW.VI}VIDocument","NationalInstruments.MocCommon.Design.DiagramDocumentEditControl" },"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",33556006))
		};
	}
	/// <summary>
	/// Returns two exports that share identical metadata, Categories "Palette::Panel" with a Shared
	/// creation policy, and the same Accessors number. One is under the HitActions contract and one
	/// under IHitActionsMetadata, and each ExportTypeIdentity follows its own contract name. A
	/// change to the category must be made in both entries to keep them alike.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axd(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Palette::Panel" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556012)),
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Palette::Panel" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556012))
		};
	}
	/// <summary>
	/// Follows the same two-contract pattern as axd but with Categories "Palette::Diagram" and its
	/// own Accessors number. Those two values are the only differences between axd and axe.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axe(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Palette::Diagram" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556013)),
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Palette::Diagram" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556013))
		};
	}
	/// <summary>
	/// Returns two exports, under IndexGeneratorNonPersistent and under IIndexMetadata, with the
	/// same metadata in both: Category "Palette::Panel", a Korean DisplayName, a one-element
	/// ClientIds array holding a braced GUID string, and Weight 0.9. The Category string is the
	/// same text as the Categories value in axd.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axf(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Palette::Panel","DisplayName","G 패널 팔레트","ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.9,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33556014)),
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Palette::Panel","DisplayName","G 패널 팔레트","ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.9,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33556014))
		};
	}
	/// <summary>
	/// Mirrors axf for "Palette::Diagram", with a different Korean DisplayName and Weight 0.8. It
	/// keeps the same single ClientIds value, so axf and axg differ only in category, display name,
	/// weight and Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axg(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Palette::Diagram","DisplayName","G 다이어그램 팔레트","ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.8,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33556015)),
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Palette::Diagram","DisplayName","G 다이어그램 팔레트","ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.8,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33556015))
		};
	}
	/// <summary>
	/// Returns one IContextHelpContentProvider export whose only metadata is ExportTypeIdentity,
	/// like axb.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axh(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.ContextualHelp.IContextHelpContentProvider","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.ContextualHelp.IContextHelpContentProvider"),"Accessors",33556016))
		};
	}
	/// <summary>
	/// First of three IPaletteLoader exports, with axj and axk, that share PaletteIdentifier
	/// "Diagram" and a Shared creation policy. Each carries exactly one BindsToKeywords entry,
	/// "Modes" here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axi(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "Modes" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556017))
		};
	}
	/// <summary>
	/// Same shape as axi, with the single keyword "Overloads" and its own Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axj(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "Overloads" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556018))
		};
	}
	/// <summary>
	/// Same shape as axi, with the single keyword "Replacements" and its own Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axk(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "Replacements" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556019))
		};
	}
	/// <summary>
	/// Returns one Shared IPaletteType export with PaletteIdentifier "Diagram", the same value the
	/// Diagram loaders in this class use. PaletteTypeIdentifier is "DiagramPaletteType" and
	/// PaletteName is the same Korean string as axg's DisplayName. It sets Weight 0.1,
	/// UserCreatable true and three BindsToKeywords entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axl(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteType","Metadata",StandardDictionaryGeneratorStub.i("PaletteIdentifier","Diagram","PaletteTypeIdentifier","DiagramPaletteType","PaletteName","G 다이어그램 팔레트","Weight",0.1,"UserCreatable",true,"BindsToKeywords",new string[] { "NativeTarget","Fpga","VireoBrowserTarget" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteType","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556020))
		};
	}
	/// <summary>
	/// Returns one ProtectedVIDocument export whose metadata sets CreationPolicy.NonShared. Under
	/// MEF's creation-policy semantics this asks for a new instance for each import rather than one
	/// shared instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axm(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.VI.Design.ProtectedVIDocument","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.VI.Design.ProtectedVIDocument","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33556023))
		};
	}
	/// <summary>
	/// Returns one NonShared IProvideViewModels export with DiagramType set to the VIDiagramControl
	/// type name and a PresentationTypes entry. Its metadata is the same as each of the two entries
	/// axr returns, with a different Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axn(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels","Metadata",StandardDictionaryGeneratorStub.e("DiagramType","NationalInstruments.VI.Design.VIDiagramControl","PresentationTypes","","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33556095))
		};
	}
	/// <summary>
	/// Returns one IEnvoyServiceFactory export with three array-valued keys. ProvidedInterface has
	/// two elements, and its first element is a single string joining two type names with a comma.
	/// BindsToModelDefinitionType names one model type and ImmediateBind holds one true value. This
	/// entry sets no CreationPolicy key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axo(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[] { "NationalInstruments.VI.Design.NativeTargetRuntimeServices,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },"BindsToModelDefinitionType",new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" },"ImmediateBind",new bool[] { true },"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",33556187))
		};
	}
	/// <summary>
	/// Returns one IPaletteLoader export with PaletteIdentifier "PaletteEditor". Unlike the Diagram
	/// loaders, its metadata has no BindsToKeywords and no CreationPolicy key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axp(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.c("PaletteIdentifier","PaletteEditor","ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader"),"Accessors",33556198))
		};
	}
	/// <summary>
	/// Returns one IPushCommandContent export bound by keyword to the VIDiagramControl type name,
	/// the same name used as DiagramType in axn and axr.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string[] { "NationalInstruments.VI.Design.VIDiagramControl" },"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",33556200))
		};
	}
	/// <summary>
	/// Returns a two-element array whose entries are built from identical arguments, including the
	/// same Accessors number. Both use the IProvideViewModels metadata seen in axn.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axr(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels","Metadata",StandardDictionaryGeneratorStub.e("DiagramType","NationalInstruments.VI.Design.VIDiagramControl","PresentationTypes","","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33556203)),
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels","Metadata",StandardDictionaryGeneratorStub.e("DiagramType","NationalInstruments.VI.Design.VIDiagramControl","PresentationTypes","","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33556203))
		};
	}
	/// <summary>
	/// One of three IPaletteLoader exports, with axt and axv, whose metadata is identical:
	/// PaletteIdentifier "Diagram", keywords "NativeTarget" and "SCL", and a Shared creation
	/// policy. Only the Accessors numbers 33556230, 33556231 and 33556233 tell them apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axs(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "NativeTarget","SCL" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556230))
		};
	}
	/// <summary>
	/// Same metadata as axs and axv, and only the Accessors number differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axt(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "NativeTarget","SCL" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556231))
		};
	}
	/// <summary>
	/// Returns one Shared IPaletteLoader export with PaletteIdentifier "VILibrary" and no
	/// BindsToKeywords entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axu(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.d("PaletteIdentifier","VILibrary","ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556232))
		};
	}
	/// <summary>
	/// Same metadata as axs and axt, and only the Accessors number differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "NativeTarget","SCL" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556233))
		};
	}
	/// <summary>
	/// Returns one Shared Diagram IPaletteLoader export bound by keyword to the VirtualInstrument
	/// model type name. It also carries an ExcludedIfKeywords array holding "SCL", the same string
	/// found in the BindsToKeywords of axs, axt and axv. It is the only entry in this class with an
	/// ExcludedIfKeywords key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.f("PaletteIdentifier","Diagram","BindsToKeywords",new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" },"ExcludedIfKeywords",new string[] { "SCL" },"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33556259))
		};
	}
	/// <summary>
	/// Second IUserPreferencesProvider export, with Weight 0.1 and HasIncompleteFeatureToggles
	/// true, against awz's 0.55 and false. Its Weight key comes before Image, the reverse of awz's
	/// key order.
	/// </summary>
	internal static IEnumerable<ExportDefinition> axx(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
				CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserPreferencesProvider","Metadata",StandardDictionaryGeneratorStub.e("Weight",0.1,"Image",null,"HasIncompleteFeatureToggles",true,"ExportTypeIdentity","NationalInstruments.Shell.IUserPreferencesProvider"),"Accessors",33556260))
		};
	}
}
