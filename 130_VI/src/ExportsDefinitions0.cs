/*
 * Supplies Managed Extensibility Framework export definitions. Each internal static method
 * receives the ComposablePartDefinition that owns the export and returns a new one-element
 * ExportDefinition array made by CachingStub0.CreateExportDefinition. The second argument is a
 * call to one of StandardDictionaryGeneratorStub's one-letter methods. Its arguments alternate key
 * names and values and always include ContractName, a nested Metadata call and an Accessors
 * integer. Metadata always carries ExportTypeIdentity and, depending on the contract, binding
 * keywords, model types, weights, identifiers or feature-toggle tables. The methods share no state
 * and need no call order, and each call builds a fresh array and argument set.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

using ComposablePartDefinition = System.ComponentModel.Composition.Primitives.ComposablePartDefinition;
using ExportDefinition = System.ComponentModel.Composition.Primitives.ExportDefinition;

static partial class ExportsDefinitions0
{
	/// <summary>
	/// Exports under the XmlParserFactoryMethod contract for the XML element named
	/// PlaceholderBorderNode. Unlike the type-level exports, the outer call takes four key/value
	/// pairs because it adds MembertType set to MemberTypes.Method. Its ExportTypeIdentity is a
	/// signature string with one IElementCreateInfo parameter rather than a bare type name.
	/// XmlLocalName and XmlNamespace are each one-element arrays, so the element name and its
	/// namespace line up by position.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ze(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PlaceholderBorderNode" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.PlaceholderBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663346)),
	};
	
	/// <summary>
	/// Same shape as ze, with PlaceholderTunnel as both the XML local name and the type in the
	/// identity signature. The namespace string is repeated verbatim rather than shared, so editing
	/// it here leaves ze and zy unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zf(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PlaceholderTunnel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.PlaceholderTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663368)),
	};
	
	/// <summary>
	/// Exports the IRefnumNativeExecutionJSONSerializerHelper contract with minimal metadata: the
	/// Metadata call has a single pair, ExportTypeIdentity, equal to the contract name. zi produces
	/// the identical contract and metadata and differs only in Accessors, 33554444 here and
	/// 33554447 there, so that value is all that tells the two exports apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zg(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper"), "Accessors", 33554444)),
	};
	
	/// <summary>
	/// Pairs with zj the same way zg pairs with zi. The contract name
	/// IRefnumNativeDataTypeToValriTorExecutionHelper and its matching ExportTypeIdentity are
	/// identical in both, and only Accessors changes, from 33554445 here to 33554448 there.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zh(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"), "Accessors", 33554445)),
	};
	
	/// <summary>
	/// Second export of the serializer-helper contract, matching zg in every string literal.
	/// Renaming the contract therefore means editing two literals in each of the two methods, four
	/// places in all.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zi(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper"), "Accessors", 33554447)),
	};
	
	/// <summary>
	/// Second export of the data-type helper contract, matching zh in every string; only the
	/// Accessors value 33554448 sets it apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zj(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"), "Accessors", 33554448)),
	};
	
	/// <summary>
	/// Exports IFeatureTogglesProvider with Weight 0.0 and six arrays of equal length, 23, aligned
	/// by index. For example, entry 20 has preference VI.FeatureToggle.RetainWireValues, category
	/// BlockDiagram, name "Enable showing values on wires when hovering", an empty required-toggle
	/// list, EnabledAtReadiness 0 and UserVisibleAtReadiness 2. Entries 0 through 13 have null
	/// category and name, and entries 14 through 22 have both. Every RequiredFeatureToggles entry
	/// is empty, EnabledAtReadiness ranges from -1 to 3, and UserVisibleAtReadiness is 2
	/// throughout. A new toggle keeps the arrays aligned only if every array gains an entry at the
	/// same index.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zk(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", 0.0, "FeatureCategory", new string[] { null, null, null, null, null, null, null, null, null, null, null, null, null, null, "WebVIs", "FrontPanel", "FrontPanel", "FrontPanel", "FrontPanel", "FrontPanel", "BlockDiagram", "IONameConstants/Controls", "User Defined Refnums" }, "FeatureName", new string[] { null, null, null, null, null, null, null, null, null, null, null, null, null, null, "Verbose Logging of WebVI JavaScript", "Enable Remote Panels", "Disable Soft Selection", "Disable Layout Mode", "Enable Native HTML Panel", "Enable Data Entry Model", "Enable showing values on wires when hovering", "Enable resource registration and dynamic open", "Persist only the qualified name of udr types" }, "FeatureTogglePreferenceName", new string[] { "VI.FeatureToggle.ReserveUdrClassSignatureDependencies", "VI.FeatureToggle.EventConfigurationForContainerControlsChildren", "VI.FeatureToggle.OpenVIReferenceNodeInPalette", "VI.FeatureToggle.ConvertFileClipboardDataService", "VI.FeatureToggle.EventStructureConfigurationFlyOut", "VI.FeatureToggle.ComponentReference", "VI.FeatureToggle.EventPropertyNodeRightRailContent", "VI.FeatureToggle.ActiveXRefnum", "VI.FeatureToggle.VIServerRemoteExecution", "VI.FeatureToggle.VIActsAsPrimitiveCommand", "VI.FeatureToggle.ConvertVIDocumentToProtected", "VI.FeatureToggle.NativeWindowConfigurationCommands", "VI.FeatureToggle.NativeMethodCallConfigurationDialog", "VI.FeatureToggle.ConfigureVIReferenceNodesFromRightRail", "VI.FeatureToggle.JavaScriptVerboseLogging", "VI.FeatureToggle.RemotePanels", "VI.FeatureToggle.DisablePanelSoftSelection", "VI.FeatureToggle.DisablePanelLayoutMode", "VI.FeatureToggle.NativeHtmlPanel", "VI.FeatureToggle.DataEntryMode", "VI.FeatureToggle.RetainWireValues", "VI.FeatureToggle.IONameConstantResourceRegistration", "VI.FeatureToggle.PersistOnlyQualifiedNameForUdrTypes" }, "RequiredFeatureToggles", new IEnumerable<string>[] { new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { }, new string[] { } }, "EnabledAtReadiness", new int[] { -1, -1, 0, 0, 0, 2, 2, 3, 3, 3, 3, 3, 3, 0, -1, -1, -1, -1, -1, -1, 0, -1, -1 }, "UserVisibleAtReadiness", new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554449)),
	};
	
	/// <summary>
	/// Exports IDataCaptureTypeTransform with only ExportTypeIdentity as metadata. This is the same
	/// single-pair Metadata form used by zg, zh, aaa and aac.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zl(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"), "Accessors", 33554458)),
	};
	
	/// <summary>
	/// First of the IDataViewFactory exports; each carries an Identifier string, here RefnumValue,
	/// and most add BindsToKeywords. The Identifier values across zm, zn, zq, zr, zs, zt, zu, zv,
	/// zw, zx and aaf are all different. A new view-factory export that reused one would duplicate
	/// an existing identifier.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zm(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "RefnumValue", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554467)),
	};
	
	/// <summary>
	/// Binds the VIBoolean view factory to two keywords, the VirtualInstrument model type name and
	/// DataDepotViewer. zw is the only other view factory here with both.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zn(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "VIBoolean", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", "DataDepotViewer" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554470)),
	};
	
	/// <summary>
	/// Exports an IEnvoyServiceFactory with Weight 0.75 for three keywords. ProvidedInterface is a
	/// one-element array whose single string holds two interface names joined by a comma,
	/// IDataPaneItemCopyPasteService and IProjectCopyPasteSupport. The array length, 1, is
	/// therefore not the number of interfaces named.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zo(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.DataManagement.SourceModel.IDataPaneItemCopyPasteService,NationalInstruments.ProjectExplorer.IProjectCopyPasteSupport" }, "BindsToKeywords", new string[] { "DataDepot", "TDMSDataItemDefinition", "TDMSGroupDefinition" }, "Weight", 0.75, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554482)),
	};
	
	/// <summary>
	/// Companion to zo with the same Weight 0.75 and metadata layout, naming
	/// IProjectDragDropSupport. Its keyword list shares TDMSDataItemDefinition and
	/// TDMSGroupDefinition with zo but has TDMSRootDefinition where zo has DataDepot.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zp(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.ProjectExplorer.IProjectDragDropSupport" }, "BindsToKeywords", new string[] { "TDMSDataItemDefinition", "TDMSGroupDefinition", "TDMSRootDefinition" }, "Weight", 0.75, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554484)),
	};
	
	/// <summary>
	/// The CreateFromDefault view factory has no BindsToKeywords, so its Metadata call takes two
	/// pairs, four arguments, instead of three; zu and aaf use the same reduced form.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zq(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "CreateFromDefault", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554486)),
	};
	
	/// <summary>
	/// The LVControl factory binds only to DataDepotViewer and not to the VirtualInstrument model
	/// type name that most other view factories carry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zr(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "LVControl", "BindsToKeywords", new string[] { "DataDepotViewer" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554489)),
	};
	
	/// <summary>
	/// VIDigitalGraph factory, bound to the VirtualInstrument type name alone. zm, zs, zt, zv and
	/// zx share exactly this metadata shape and differ only in Identifier and Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zs(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "VIDigitalGraph", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554494)),
	};
	
	/// <summary>
	/// VIGraph factory, with Accessors 33554496, two above zs's 33554494. The values near 33.5
	/// million rise strictly from zg to aaj, as do the three values above 100 million on the
	/// XmlParserFactoryMethod exports, so no Accessors value repeats in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zt(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "VIGraph", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554496)),
	};
	
	/// <summary>
	/// Numeric2DArray factory; like zq it omits BindsToKeywords and uses the two-pair Metadata
	/// form.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zu(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "Numeric2DArray", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554497)),
	};
	
	/// <summary>
	/// VINumeric factory with the same shape as zs and zt; only Identifier and Accessors change.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zv(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "VINumeric", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554498)),
	};
	
	/// <summary>
	/// VIString factory with the same two-keyword BindsToKeywords array as zn, listed in the same
	/// order. Its Accessors value jumps from zv's 33554498 to 33554527, a gap of 29.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zw(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "VIString", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", "DataDepotViewer" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554527)),
	};
	
	/// <summary>
	/// Table factory, the last of the view factories bound to the VirtualInstrument type name
	/// alone; it shares zs's metadata shape.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zx(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "Table", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554529)),
	};
	
	/// <summary>
	/// Third XmlParserFactoryMethod export, for VIReferenceLiteral. It differs from ze and zf in
	/// its XML namespace string and in the identity's type path, which sits under MocCommon. The
	/// single IElementCreateInfo parameter in the signature stays the same.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zy(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "VIReferenceLiteral" }, "XmlNamespace", new string[] { "http://www.ni.com/MocCommon" }, "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.VIReferenceLiteral(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664227)),
	};
	
	/// <summary>
	/// Envoy service factory bound through BindsToModelDefinitionType to ProjectSettings rather
	/// than by keyword. Its single ProvidedInterface string lists three comma-separated names:
	/// UdrClassTypePickerEnvoyIndexUpdateService, EnvoyIndexUpdateService and EnvoyService.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zz(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.Restricted.LabVIEW.VI.UserDefinedRefnums.UdrClassTypePickerEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToModelDefinitionType", new string[] { "ProjectSettings" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554535)),
	};
	
	/// <summary>
	/// Exports INumericProfiler with only ExportTypeIdentity as metadata.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaa(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.NumericProfiling.INumericProfiler", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.VI.NumericProfiling.INumericProfiler"), "Accessors", 33554538)),
	};
	
	/// <summary>
	/// Envoy service factory with two ProvidedInterface entries, one of them
	/// IBindOnTargetedService. It is bound to the VirtualInstrument model type, with ImmediateBind
	/// given as a one-element bool array holding true. aag and aai use the same pairing of
	/// IBindOnTargetedService with ImmediateBind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aab(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.INumericProfilingService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554561)),
	};
	
	/// <summary>
	/// Exports IProjectExplorerInitialization with only ExportTypeIdentity as metadata, the same
	/// minimal form as aaa.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aac(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", 33554562)),
	};
	
	/// <summary>
	/// Envoy service factory for the ProtectedVirtualInstrument model type. ProvidedInterface has
	/// two entries, and the second joins IProtectedDocument and ILockDocument in one
	/// comma-separated string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aad(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IInitializeEnvoy", "NationalInstruments.SourceModel.Envoys.IProtectedDocument,NationalInstruments.SourceModel.Envoys.ILockDocument" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554578)),
	};
	
	/// <summary>
	/// Offers IProtectedFileService for the plain VirtualInstrument model type, while aad targets
	/// ProtectedVirtualInstrument. Both use the three-pair Metadata form without ImmediateBind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aae(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProtectedFileService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554580)),
	};
	
	/// <summary>
	/// ValriTor view factory, the last IDataViewFactory export in this class, with no
	/// BindsToKeywords.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaf(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "ValriTor", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554582)),
	};
	
	/// <summary>
	/// The only export here whose metadata combines a BindsToKeywords filter, RemoteTargetVI, with
	/// a BindsToModelDefinitionType filter, VirtualInstrument. That is why its Metadata call takes
	/// five pairs, including ImmediateBind, alongside IModelObserver and IBindOnTargetedService.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aag(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IModelObserver", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "RemoteTargetVI" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554584)),
	};

	/// <summary>
	/// Binds by keyword to RemoteExecutionTarget and to a second keyword written with a braced
	/// namespace prefix, which stays exactly as the literal shows. It names
	/// IDebuggingCommandsAvailability and ITargetedEnvoyInitialization and sets no ImmediateBind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aah(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.MocCommon.Design.IDebuggingCommandsAvailability", "NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization" }, "BindsToKeywords", new string[] { "RemoteExecutionTarget", "{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554586)),
	};

	/// <summary>
	/// Targets the UdrClass model type. ProvidedInterface has four entries, and
	/// IDependencyTargetExport appears twice: once inside the comma-joined second entry and once on
	/// its own as the third. ImmediateBind is true, as in aab and aag.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aai(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Design.IProvideDataType", "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.VI.SourceModel.UdrClass" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554589)),
	};
	
	/// <summary>
	/// Exports INamespaceSchema with a NamespaceName URI and a SchemaVersion string. It is the only
	/// export here that adds a System.ComponentModel.Composition.CreationPolicy entry;
	/// CreationPolicy.Shared is the MEF setting for one instance reused by every importer. Here
	/// ExportTypeIdentity is the third of four Metadata pairs rather than the last.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaj(ComposablePartDefinition _) => new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(_, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Vi/SystemDiagram", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554593)),
	};
}
