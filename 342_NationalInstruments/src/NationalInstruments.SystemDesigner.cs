internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Each method in this class takes the part definition it describes and returns that part's
	/// exports. The outer call's arguments alternate a string key and its value: ContractName,
	/// Metadata and Accessors. The partDefinition is only forwarded to
	/// CachingStub0.CreateExportDefinition and never read here.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ach(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Each call allocates a new one-element array, so anyone enumerating the result gets
		// exactly one ExportDefinition, for the FilteredRule contract. RequiredKeywords is an
		// array holding the full SystemDiagramDefinition type name. CreationPolicy NonShared means
		// that in MEF each satisfied import gets its own fresh instance rather than one instance
		// for the whole container.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555466))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aci(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports IProcessServiceBuilder with an AssociatedNamespaces array holding one
		// entry, the Common SystemModel XML namespace. IsRestrictedToInternalNamespaces is boxed
		// false. With CreationPolicy Shared, the container hands every importer the same instance.
		// adi, adj and adk carry this exact contract and metadata and differ only in their
		// Accessors number, so the metadata alone cannot tell the four apart.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555480))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is a FilteredRule export like ach, but without a RequiredKeywords entry, so its
		// metadata holds only the type identity and the NonShared policy. Any reader that looks up
		// RequiredKeywords finds no key here rather than an empty array. adh has the same shape.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555481))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ack(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This matches ach except that RequiredKeywords holds the short string
		// SystemManagementDefinition instead of a namespace-qualified type name. The two forms are
		// different strings, so any exact string comparison treats them as different keywords.
		// Changing one form to the other changes which exports share a keyword.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555483))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports SymbolsExport with a NamespaceName that names the SystemDiagram XML
		// namespace. It has no CreationPolicy entry, which MEF treats as Any, so the importer or
		// the part itself decides whether the instance is shared. Its metadata is a plain string
		// value, not an array, unlike the keyword and namespace entries elsewhere in this class.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (object)33555485))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the same contract and metadata as acl; only the Accessors value differs. MEF
		// allows any number of exports under one contract name, and a collection import receives
		// all of them, while a single-value import fails when more than one export matches.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (object)33555499))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// MembertType is boxed MemberTypes.Method, so this export describes a method, not a type.
		// Four key/value pairs are passed here instead of three. ExportTypeIdentity is a method
		// signature with one IElementCreateInfo parameter, whereas the type exports in this class
		// repeat the contract name. XmlLocalName LeafContent and XmlNamespace are each one-element
		// string arrays.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LeafContent"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.LeafContent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670133))};
	}

	/// <summary>
	/// This is the third SymbolsExport in the class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aco(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Its metadata is identical to acl and acm, and all three sit under the same contract.
		// Editing NamespaceName here alone would split this export from the other two for any
		// reader that groups exports by that value.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (object)33555501))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is an envoy service factory export. ProvidedInterface has two elements. The first
		// is one string that joins two type names with a comma; its plus sign is the CLR separator
		// for a nested type. The second is IBindOnLoadedService. ImmediateBind and
		// MustSignalModelLoadedFromUIThread are bool arrays holding true, so readers get arrays,
		// not plain bools. The factory binds to SystemManagementDefinition.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.SystemDiagram.SourceModel.LiveSystemErrorDetectorRunnerFactory+LiveSystemErrorDetectorRunner,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"SystemManagementDefinition"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555507))};
	}

	/// <summary>
	/// This is one of two IFacadeFactory exports; acr is the other.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// It binds to the full SystemDiagramDefinition type name and is Shared, so one factory
		// instance serves every importer in the container. The value is a one-element string
		// array, like the other BindsToModelDefinitionType entries here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory", "Metadata", StandardDictionaryGeneratorStub.d("BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555515))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the counterpart of acq for the short SystemManagementDefinition name. Together
		// the two give one Shared IFacadeFactory export for each definition name used in this
		// class, and they differ in nothing else except Accessors.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory", "Metadata", StandardDictionaryGeneratorStub.d("BindsToModelDefinitionType", new string[]{"SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555516))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This envoy factory provides one comma-joined string, FacadeBehaviorStrategy plus
		// EnvoyService, for SystemManagementDefinition. Unlike acp and adl it has no ImmediateBind
		// or MustSignalModelLoadedFromUIThread keys, so any reader that requires those flags finds
		// them absent rather than false.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.FacadeBehaviorStrategy,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[]{"SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555540))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> act(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This FilteredRule export is identical to ach apart from Accessors. It is NonShared and
		// keyed to the full SystemDiagramDefinition name.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555542))};
	}

	/// <summary>
	/// This is a method export for the UnknownSystemHardware element.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// It follows the same shape as acn: a one-element XmlLocalName and XmlNamespace, a
		// signature-style ExportTypeIdentity, and MembertType Method. All six method exports in
		// this class have Accessors values in a different numeric range from the type exports.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"UnknownSystemHardware"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.UnknownSystemHardware(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670442))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports IHardwareMatchmakerControllerFactory under the key BindsToKeywords, not
		// BindsToModelDefinitionType. A reader looking up one key therefore never sees the other.
		// The value is the short SystemManagementDefinition name, and the policy is Shared.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IHardwareMatchmakerControllerFactory", "Metadata", StandardDictionaryGeneratorStub.d("BindsToKeywords", new string[]{"SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.SystemManagement.IHardwareMatchmakerControllerFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555545))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the only export here with a Weight value, a boxed double 0.75. ProvidedInterface
		// is a single array element whose string holds two interface names joined by a comma. acp
		// instead lists IBindOnLoadedService as a separate element, so the two exports do not
		// share a shape.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToModelDefinitionType", new string[]{"SystemManagementDefinition"}, "Weight", (object)0.75, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555546))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This process service builder is associated with the SystemModelCore namespace. That is a
		// different string from the Common SystemModel namespace used by aci, adi, adj and adk, so
		// it falls in a different namespace group for any namespace lookup.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555548))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is another FilteredRule, identical in metadata to ach, act and adb. Four exports in
		// this class carry this exact keyword and policy combination.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555549))};
	}

	/// <summary>
	/// This is the second IHardwareMatchmakerControllerFactory export.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> acz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is acv's counterpart, using the same BindsToKeywords key but the full
		// SystemDiagramDefinition type name, and also Shared. Between them the two exports cover
		// both definition name forms used in this class.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IHardwareMatchmakerControllerFactory", "Metadata", StandardDictionaryGeneratorStub.d("BindsToKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SystemManagement.IHardwareMatchmakerControllerFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555552))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ada(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports SystemDiagramFeatureVisibilityEnabled as a Shared part. Its metadata holds
		// only the type identity and the creation policy, so importers can match it by contract
		// and policy alone.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555554))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the fourth FilteredRule bound to SystemDiagramDefinition; only its Accessors
		// value differs from ach.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555557))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports ISystemDiagramLayoutProvider with Shared policy, so every importer receives
		// the same instance. No keyword or namespace metadata narrows where it applies.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555558))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ade(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This envoy factory provides IProvideMergeScriptData. It is the only binding here written
		// as a braced namespace followed by a local name, the expanded-name form that
		// System.Xml.Linq uses for XName. It is therefore a different string from the dotted type
		// names and short names bound elsewhere.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/PlatformFramework}ExternalFile"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555559))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports IAnchoringMap as Shared, with only the type identity and creation policy in
		// its metadata.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IAnchoringMap", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IAnchoringMap", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555560))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This process service builder uses the Decoration SystemModel namespace under Common.
		// That is a separate AssociatedNamespaces value from the plain Common SystemModel one, and
		// IsRestrictedToInternalNamespaces is again boxed false.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555562))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This FilteredRule has no RequiredKeywords, the same shape as acj, and is NonShared.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555566))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This has the same contract and metadata as aci; only the Accessors value differs.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555571))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the third Common SystemModel process service builder and is identical to aci
		// apart from Accessors.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555573))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the fourth of the identical Common SystemModel process service builders.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555574))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This envoy factory has the same layout as acp: a nested-type string joined by a comma
		// with EnvoyService, then IBindOnLoadedService, and ImmediateBind and
		// MustSignalModelLoadedFromUIThread set to true. It binds to SystemDiagramDefinition
		// rather than SystemManagementDefinition.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.SystemDiagram.SourceModel.ImageManagementEnvoyServiceFactory+ImageManagementEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555581))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This exports IImageUsageRegister as a Shared part, so one instance is handed to every
		// importer in the container.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IImageUsageRegister", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IImageUsageRegister", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555582))};
	}

	/// <summary>
	/// This is the parser factory method export for MoveableCablingTerminal.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Its XmlLocalName is MoveableCablingTerminal, and its identity string names the same
		// method with an IElementCreateInfo parameter. The element name and the signature are
		// separate strings, so a rename must update both.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"MoveableCablingTerminal"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.MoveableCablingTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670704))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ado(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is a parser factory method for the SystemHardware element. Its local name is a
		// prefix of UnknownSystemHardware and SystemHardwareGroupDiagram, so only an exact
		// comparison tells these entries apart.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemHardware"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemHardware(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670818))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is a parser factory method for SystemHardwareGroupDiagram in the SystemDiagram
		// namespace, with the same four-pair layout as the other method exports.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemHardwareGroupDiagram"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemHardwareGroupDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670914))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This is the last method export, for SystemHardwareMoveableTerminal. It has the same four
		// keys and the same XmlNamespace value as the other five.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemHardwareMoveableTerminal"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemHardwareMoveableTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100670955))};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This envoy factory provides IWiringBehavior for SystemManagementDefinition. Like acs and
		// ade it has no ImmediateBind, Weight or CreationPolicy entries, so MEF treats its
		// creation policy as Any.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IWiringBehavior"}, "BindsToModelDefinitionType", new string[]{"SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555605))};
	}
}
