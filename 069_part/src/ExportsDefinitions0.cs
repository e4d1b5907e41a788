/*
 * Builds MEF export definitions for composable parts. Each static method takes a part definition
 * and returns a new array, holding one export (two in cb). It builds each export by passing
 * CachingStub0.CreateExportDefinition the part plus a dictionary with a contract name, a nested
 * metadata dictionary and an Accessors number. No state is shared, and every call builds new
 * arrays and dictionaries, so nothing carries over between calls. Most methods export
 * IEnvoyServiceFactory and differ only in ProvidedInterface, binding keywords and ImmediateBind. A
 * few export a service contract directly with TargetModel metadata, pairing with an envoy export
 * that provides the same interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.Versioning;

/// <summary>
/// Every method is static, reads nothing but its cp argument, and can run any number of times in
/// any order. The CA2214 suppression attribute on each method only affects code analysis and has no
/// run-time effect.
/// </summary>
internal static class ExportsDefinitions0
{

/// <summary>
/// Returns a single export whose contract name and ExportTypeIdentity are the same feature-toggles
/// provider interface name, with the whole toggle list carried in metadata.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition cp)
{
	// The six array-valued entries each hold three items in the same order, so index i across them
	// describes one toggle. For example, index 1 pairs category "RT Interactive Run" with
	// EnabledAtReadiness 0 and UserVisibleAtReadiness 2, so adding a toggle means appending to
	// every array. RequiredFeatureToggles gives each toggle an empty prerequisite list. Weight is
	// cast to Double so it boxes as a double, since unboxing a boxed int as double throws
	// InvalidCastException. The Metadata capacity of 6 is only an initial size, and the dictionary
	// grows to hold its eight entries.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"},
{"Metadata", new Dictionary<string, object>(6) {
{"Weight", (Double)0},
{"FeatureCategory", new String[]{
"Classes",
"RT Interactive Run",
"RT Execution"}},
{"FeatureName", new String[]{
"Enable class support on a remote target without the type information",
"Enable interactive run improvement on a remote target",
"Allow NI USRP shared libraries to run on a remote target"}},
{"FeatureTogglePreferenceName", new String[]{
"NI.RemoteNativeTarget.FeatureToggles.UserDefinedClassWithoutTypeInfo",
"NI.RemoteNativeTarget.FeatureToggles.InteractiveRunImprovement",
"NI.RemoteNativeTarget.FeatureToggles.UsrpSharedLibraryAllowed"}},
{"RequiredFeatureToggles", new IEnumerable<String>[]{
new String[0],
new String[0],
new String[0]}},
{"EnabledAtReadiness", new Int32[]{
2,
0,
3}},
{"UserVisibleAtReadiness", new Int32[]{
2,
2,
2}},
{"ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"},
}},{"Accessors", 33554434},
})
	};
}

/// <summary>
/// Exports a method rather than a type: besides ContractName, Metadata and Accessors, the outer
/// dictionary carries a MemberTypes.Method entry. That makes it the only top-level dictionary in
/// the class with four keys.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition cp)
{
	// ModelDefinitionType and the single StaticBindingKeywords element are the same braced
	// qualified name. ExportTypeIdentity is written as a signature string, Element taking
	// IElementCreateInfo, rather than a plain type name. The outer capacity of 3 is below the four
	// entries it receives, which only costs a resize.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "ExportDefinitionFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ModelDefinitionType", "{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},
{"StaticBindingKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"},
        }},{"MembertType", MemberTypes.Method},{"Accessors", 100663317},        
		})
	};
}

/// <summary>
/// Exports a namespace schema description, with metadata carrying the namespace name and a schema
/// version string alongside the type identity.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition cp)
{
	// The creation policy is stored as a CreationPolicy enum value, not a string, under the full
	// key name that MEF reads from export metadata when an import requires a specific policy. Only
	// this method and bl set it.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
{"Metadata", new Dictionary<string, object>(3) {        
{"NamespaceName", "http://www.ni.com/LabVIEW.RemoteNativeTarget"},
{"SchemaVersion", "4.5.0f0"},
        {"ExportTypeIdentity",  "NationalInstruments.DynamicProperties.INamespaceSchema"},
                {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
        }},{"Accessors", 33554443},
		})
	};
}

/// <summary>
/// Envoy factory providing execution and document-lock services for component definitions tagged
/// with the application base type keyword. BindsIfOwningTargetHasKeyword adds a condition on the
/// owning target's in-process desktop keyword. bm matches this export except for that condition.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition cp)
{
	// The first ProvidedInterface element is one string naming three interfaces separated by
	// commas, not three array elements, whereas bh lists its two interfaces as separate elements.
	// Splitting or merging such strings changes the array length readers see.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument"}},
{"BindsToModelDefinitionType", new String[]{
"ComponentDefinition"}},
{"BindsToKeywords", new String[]{
"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"}},
{"BindsIfOwningTargetHasKeyword", new String[]{
"InProcessNativeDesktopTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554459},        
		})
	};
}

/// <summary>
/// Envoy factory for the target information service, keyed only by the braced
/// BuiltApplicationDebugTarget keyword, with no model type or ImmediateBind entry.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.RemoteNativeTarget.SystemModel.IRemoteNativeTargetInformationService"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554471},
		})
	};
}

/// <summary>
/// Same shape as bb, with the target-info service as the one provided interface and its own
/// Accessors number.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554474},
		})
	};
}

/// <summary>
/// Same shape as bb, providing the name-scoping information service.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554475},
		})
	};
}

/// <summary>
/// Same shape as bb, providing the attach strategy. bh also provides that interface, but for the
/// bare remote execution target keyword.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554476},
		})
	};
}

/// <summary>
/// Provides the interactive-run preparation service wherever the bare RemoteExecutionTarget keyword
/// applies. bg exports that same service directly, with TargetModel set to this keyword.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.IInteractiveRunPreparationService"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554483},
		})
	};
}

/// <summary>
/// Direct export of the interactive-run preparation service under its own contract name, matched to
/// the remote execution target through TargetModel.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition cp)
{
	// DefaultDefaultWeighting is cast to Int32 so the boxed type is fixed as int. The same zero
	// weighting recurs in bt, ch and cj, which use a different UserFriendlyName string from the
	// one here.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.Compiler.IInteractiveRunPreparationService"},
{"Metadata", new Dictionary<string, object>(4) {        
{"TargetModel", "RemoteExecutionTarget"},
{"UserFriendlyName", "?"},
{"DefaultDefaultWeighting", (Int32)0},
        {"ExportTypeIdentity",  "NationalInstruments.Compiler.IInteractiveRunPreparationService"},
        }},{"Accessors", 33554484},
		})
	};
}

/// <summary>
/// Provides the attach strategy and the interactive session state service as two separate elements,
/// for the remote execution target keyword.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy",
"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IInteractiveSessionStateService"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554492},
		})
	};
}

/// <summary>
/// Provides the interactive session state service plus the bind-on-targeted interface for the built
/// application debug target, and sets ImmediateBind.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition cp)
{
	// ImmediateBind is a one-element Boolean array holding true. Each export in the class that
	// lists IBindOnTargetedService also carries this flag, and no other export does.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IInteractiveSessionStateService",
"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
{"ImmediateBind", new Boolean[]{
true}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554493},        
		})
	};
}

/// <summary>
/// Provides the pull-sync service with the bind-on-targeted interface. BindsToKeywords lists two
/// keywords: the bare remote execution target and the braced built application debug target.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetPullSyncService",
"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget",
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
{"ImmediateBind", new Boolean[]{
true}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554501},        
		})
	};
}

/// <summary>
/// Provides the communication service for both target keywords. The second ProvidedInterface
/// element is one comma-joined string naming the channel management service and the communication
/// service.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetCommunicationService",
"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolChannelManagementService,NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetCommunicationService"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget",
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554545},
		})
	};
}

/// <summary>
/// Exports an event source provider whose metadata holds only the type identity and the Shared
/// creation policy. The capacity of 2 exactly fits those two entries.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.Core.IEventSourceProvider"},
{"Metadata", new Dictionary<string, object>(2) {        
        {"ExportTypeIdentity",  "NationalInstruments.Core.IEventSourceProvider"},
                {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
        }},{"Accessors", 33554584},
		})
	};
}

/// <summary>
/// Same provided interfaces, model definition type and keyword as ba, but without the owning-target
/// keyword condition, so its metadata has four entries instead of five.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument"}},
{"BindsToModelDefinitionType", new String[]{
"ComponentDefinition"}},
{"BindsToKeywords", new String[]{
"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554586},        
		})
	};
}

/// <summary>
/// Provides debugging-command availability and targeted envoy initialization for both target
/// keywords, without an ImmediateBind flag.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.MocCommon.Design.IDebuggingCommandsAvailability",
"NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget",
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554605},
		})
	};
}

/// <summary>
/// Provides a model observer plus the bind-on-targeted interface. It binds through both a
/// RemoteTargetVI keyword and a VirtualInstrument model definition type, and sets ImmediateBind.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.SourceModel.IModelObserver",
"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}},
{"BindsToKeywords", new String[]{
"RemoteTargetVI"}},
{"BindsToModelDefinitionType", new String[]{
"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}},
{"ImmediateBind", new Boolean[]{
true}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554607},        
		})
	};
}

/// <summary>
/// Binds immediately through the application base type keyword and, unlike ba and bm, gives no
/// BindsToModelDefinitionType entry.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"",
"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}},
{"ImmediateBind", new Boolean[]{
true}},
{"BindsToKeywords", new String[]{
"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554609},        
		})
	};
}

/// <summary>
/// Provides five interfaces as separate elements: document lock, debugging and execution command
/// availability, the execution state cache and the bind-on-targeted interface. Its only keyword is
/// written as a full type name.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(4) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.SourceModel.Envoys.ILockDocument",
"NationalInstruments.MocCommon.Design.IDebuggingCommandsAvailability",
"NationalInstruments.MocCommon.Design.IExecutionCommandsAvailability",
"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteExecutionStateCacheService",
"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}},
{"BindsToKeywords", new String[]{
"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}},
{"ImmediateBind", new Boolean[]{
true}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554613},        
		})
	};
}

/// <summary>
/// Provides document locking with immediate binding but has neither BindsToKeywords nor
/// BindsToModelDefinitionType. Nothing in its metadata narrows which elements it applies to.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.SourceModel.Envoys.ILockDocument",
"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}},
{"ImmediateBind", new Boolean[]{
true}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554614},        
		})
	};
}

/// <summary>
/// Provides target compiler services for the braced built application debug target keyword. bt
/// exports that service directly with TargetModel "BuiltApplicationDebugTarget", written without
/// the braced prefix.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompilerServices"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554618},
		})
	};
}

/// <summary>
/// Direct export of target compiler services for the built application debug target. cj exports the
/// same contract with the same zero weighting, but for the remote execution target.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.Compiler.ITargetCompilerServices"},
{"Metadata", new Dictionary<string, object>(4) {        
{"TargetModel", "BuiltApplicationDebugTarget"},
{"UserFriendlyName", "Déportée"},
{"DefaultDefaultWeighting", (Int32)0},
        {"ExportTypeIdentity",  "NationalInstruments.Compiler.ITargetCompilerServices"},
        }},{"Accessors", 33554619},
		})
	};
}

/// <summary>
/// Provides the debug-map and debug-state-info services as two separate elements, for both target
/// keywords.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.NativeTarget.Runtime.IDebugMapService",
"NationalInstruments.RemoteNativeTarget.Compiler.IDebugStateInfoService"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget",
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554623},
		})
	};
}

/// <summary>
/// One of five envoy exports (bv, bw, bx, bz, ce) with identical metadata: the compile-handler
/// factory bound to the remote execution target keyword. They differ only in their Accessors
/// numbers.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554624},
		})
	};
}

/// <summary>
/// Metadata identical to bv; only the Accessors value sets this export apart.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554627},
		})
	};
}

/// <summary>
/// Metadata identical to bv; only the Accessors value sets this export apart.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554629},
		})
	};
}

/// <summary>
/// Metadata identical to bv; only the Accessors value sets this export apart.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554632},
		})
	};
}

/// <summary>
/// Provides the target platform service for the braced built application debug target keyword only.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.ComponentEditor.SourceModel.ITargetPlatformService"}},
{"BindsToKeywords", new String[]{
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554633},
		})
	};
}

/// <summary>
/// Returns two exports from the same part, one per prompt contract, built with the same Accessors
/// number: project close first, then document close.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition cp)
{
	// Each definition's metadata holds only ExportTypeIdentity, equal to its own contract name.
	// The capacity of 2 leaves room for one unused entry.
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.Shell.IPromptForProjectClose"},
{"Metadata", new Dictionary<string, object>(2) {        
        {"ExportTypeIdentity",  "NationalInstruments.Shell.IPromptForProjectClose"},
        }},{"Accessors", 33554636},        
		}),	
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.Shell.IPromptForDocumentClose"},
{"Metadata", new Dictionary<string, object>(2) {        
        {"ExportTypeIdentity",  "NationalInstruments.Shell.IPromptForDocumentClose"},
        }},{"Accessors", 33554636},        
		})
	};
}

/// <summary>
/// Exports a string resource provider whose ResourceDictionary metadata names the error resource
/// dictionary it is tied to.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.CommonModel.IStringResourceProvider"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ResourceDictionary", "RemoteNativeTargetErrors"},
        {"ExportTypeIdentity",  "NationalInstruments.CommonModel.IStringResourceProvider"},
        }},{"Accessors", 33554637},        
		})
	};
}

/// <summary>
/// Provides the remote errors service for the remote execution target keyword.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Restricted.RemoteNativeTarget.Compiler.IRemoteErrorsService"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554663},        
		})
	};
}

/// <summary>
/// The fifth export with metadata identical to bv, told apart only by its Accessors value.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554668},
		})
	};
}

/// <summary>
/// Provides the symbol table provider for both target keywords.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ISymbolTableProvider"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget",
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554674},
		})
	};
}

/// <summary>
/// Provides the debug target interface for both target keywords. ch exports that interface
/// directly, with TargetModel RemoteExecutionTarget.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.ExecutionFramework.IDebugTarget"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget",
"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554728},
		})
	};
}

/// <summary>
/// Direct export of the debug target contract, with the same TargetModel, UserFriendlyName and zero
/// weighting as cj.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.ExecutionFramework.IDebugTarget"},
{"Metadata", new Dictionary<string, object>(4) {        
{"TargetModel", "RemoteExecutionTarget"},
{"UserFriendlyName", "Déportée"},
{"DefaultDefaultWeighting", (Int32)0},
        {"ExportTypeIdentity",  "NationalInstruments.ExecutionFramework.IDebugTarget"},
        }},{"Accessors", 33554729},
		})
	};
}

/// <summary>
/// Provides target compiler services like bs, but for the remote execution target keyword instead
/// of the built application debug target. cj is the matching direct export.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
{"Metadata", new Dictionary<string, object>(3) {        
{"ProvidedInterface", new String[]{
"NationalInstruments.Compiler.ITargetCompilerServices"}},
{"BindsToKeywords", new String[]{
"RemoteExecutionTarget"}},
        {"ExportTypeIdentity",  "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
        }},{"Accessors", 33554737},
		})
	};
}

/// <summary>
/// Direct export of target compiler services for the remote execution target. Together with bt, two
/// exports of this contract exist, told apart by their TargetModel strings.
/// </summary>
[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition cp)
{
	return new ExportDefinition[]
	{
		CachingStub0.CreateExportDefinition(cp, new Dictionary<string, object>(3) {
{"ContractName", "NationalInstruments.Compiler.ITargetCompilerServices"},
{"Metadata", new Dictionary<string, object>(4) {        
{"TargetModel", "RemoteExecutionTarget"},
{"UserFriendlyName", "Déportée"},
{"DefaultDefaultWeighting", (Int32)0},
        {"ExportTypeIdentity",  "NationalInstruments.Compiler.ITargetCompilerServices"},
        }},{"Accessors", 33554738},
		})
	};
}

}
