/*
 * Builds the MEF export definitions for a set of composable parts. Each static method takes a
 * part's ComposablePartDefinition and returns a fresh one-element array holding the single
 * ExportDefinition that part offers. The export comes from passing the part and a key/value
 * dictionary to CachingStub0.CreateExportDefinition. That dictionary always carries ContractName,
 * Metadata and Accessors, and two methods also add MembertType. Most exports use the
 * IEnvoyServiceFactory contract, and their nested Metadata lists the interfaces the factory
 * provides and the keywords, model types or owning-target keywords it binds to. The methods share
 * no state and can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;

/// <summary>
/// Holds one static method per export, and all of them have the same shape: they differ only in the
/// dictionaries they build. At each call site the StandardDictionaryGeneratorStub call receives
/// alternating keys and values. b appears with one pair, c with two, d with three, e with four and
/// f with five. Warnings CS0618 and CS0612 (use of obsolete members) and CS0168 (a local declared
/// but never used) are turned off for the class body and restored before its closing brace. Code
/// added here therefore builds without those warnings.
/// </summary>
internal static class ExportsDefinitions0
{
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 168

	/// <summary>
	/// Export under the IDocumentCloseHandlerProvider contract, whose metadata holds only
	/// ExportTypeIdentity. That value is the same name as the contract, so MEF matching by contract
	/// name and by type identity points at the same type. No keywords, model types or creation
	/// policy are attached.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bo(ComposablePartDefinition partDefinition)
	{
		// The array is allocated anew on each call. partDefinition is handed straight to
		// CreateExportDefinition as the part the export belongs to, and the method never reads it
		// itself.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IDocumentCloseHandlerProvider","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.IDocumentCloseHandlerProvider"),"Accessors",(object)33554434))
		};
	}

	/// <summary>
	/// Envoy service factory providing ITargetCompileHandlerFactory, with BindsToKeywords set to
	/// RemoteExecutionTarget. df, dg, dh and di carry exactly the same contract name and Metadata
	/// dictionary, and differ only in their Accessors number. That makes five exports that answer
	/// the same query.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bp(ComposablePartDefinition partDefinition)
	{
		// ExportTypeIdentity repeats IEnvoyServiceFactory, matching ContractName. This holds for
		// every envoy factory export in the class, so an import of that contract sees all of them
		// together.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554435))
		};
	}

	/// <summary>
	/// Envoy service factory providing ITargetNavigator, bound to the BuiltApplicationDebugTarget
	/// keyword. Keyword fields throughout the class write this keyword in braced {namespace}Name
	/// form, and a keyword written without the braces would be a different string.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.SystemDiagram.Design.ITargetNavigator"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554436))
		};
	}

	/// <summary>
	/// Export under the ITargetSelectorSection contract, with ExportTypeIdentity as its only
	/// metadata. bo, bu and cy use the same one-pair shape.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> br(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.ITargetSelectorSection","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.ITargetSelectorSection"),"Accessors",(object)33554437))
		};
	}

	/// <summary>
	/// Describes a method rather than a type. MembertType is MemberTypes.Method, the contract name
	/// is ExportDefinitionFactory, and ExportTypeIdentity is written as a signature,
	/// Element(IElementCreateInfo). That is the form MEF uses for an exported method's type
	/// identity: the return type followed by the parameter types in parentheses. The metadata names
	/// BuiltApplicationDebugTarget both as ModelDefinitionType and as the only
	/// StaticBindingKeywords entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bs(ComposablePartDefinition partDefinition)
	{
		// The outer dictionary takes four pairs here instead of the usual three because
		// MembertType sits beside ContractName, Metadata and Accessors. MembertType is boxed as a
		// MemberTypes enum value, not as a string.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory","Metadata",StandardDictionaryGeneratorStub.d("ModelDefinitionType","{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget","StaticBindingKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",(object)System.Reflection.MemberTypes.Method,"Accessors",(object)100663315))
		};
	}

	/// <summary>
	/// Provides breakpoint-related services for both RemoteExecutionTarget and
	/// BuiltApplicationDebugTarget. The ProvidedInterface array holds one element: two type names
	/// joined by a comma. The array length is therefore 1, and a reader that compares whole entries
	/// sees one combined string.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bt(ComposablePartDefinition partDefinition)
	{
		// BindsToKeywords lists two keywords in a single array, so this one export covers both
		// targets. Other services in the class are instead split into one export per keyword.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]
			{
				"NationalInstruments.MocCommon.SourceModel.BreakpointConditionFactoryProvider,NationalInstruments.SourceModel.Envoys.EnvoyService"
			},"BindsToKeywords",new string[]
			{
				"RemoteExecutionTarget",
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554439))
		};
	}

	/// <summary>
	/// Export under IBuiltApplicationDebugTargetFactory, with only ExportTypeIdentity as metadata.
	/// No keyword or model-type filters are attached.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bu(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.RemoteNativeTarget.SourceModel.IBuiltApplicationDebugTargetFactory","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.RemoteNativeTarget.SourceModel.IBuiltApplicationDebugTargetFactory"),"Accessors",(object)33554442))
		};
	}

	/// <summary>
	/// Exports an INamespaceSchema. NamespaceName holds the namespace identifier and SchemaVersion
	/// a version string, and both are literal strings, so changing either means editing this line.
	/// The System.ComponentModel.Composition.CreationPolicy key is the metadata name MEF reads for
	/// part creation policy. Shared there means the container keeps one instance of the part for
	/// all importers.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bv(ComposablePartDefinition partDefinition)
	{
		// The inner dictionary has four pairs because the creation policy is stored as metadata
		// alongside the schema details. It is boxed as the CreationPolicy enum, not as text.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.INamespaceSchema","Metadata",StandardDictionaryGeneratorStub.e("NamespaceName","http://www.ni.com/LabVIEW.RemoteNativeTarget","SchemaVersion","4.5.0f0","ExportTypeIdentity","NationalInstruments.DynamicProperties.INamespaceSchema","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554445))
		};
	}

	/// <summary>
	/// Envoy factory with ImmediateBind set as a one-element bool array holding true, and
	/// BindsToKeywords set to ComponentBaseType_Application. It also adds
	/// BindsIfOwningTargetHasKeyword set to BuiltApplicationDebugTarget. dc has the same
	/// ProvidedInterface, ImmediateBind and BindsToKeywords but no owning-target entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bw(ComposablePartDefinition partDefinition)
	{
		// In this class the exports that list IBindOnTargetedService are exactly the ones that
		// carry ImmediateBind true: bw, bx, bz, ca, cb, cc, cd, db, dc, dd and ds. A new export
		// that had one without the other would be the first to do so.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]{"","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"ImmediateBind",new bool[]
			{
				true
			},"BindsToKeywords",new string[]
			{
				"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"
			},"BindsIfOwningTargetHasKeyword",new string[]
			{
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554450))
		};
	}

	/// <summary>
	/// Envoy factory bound to the VirtualInstrument keyword. It provides document locking,
	/// execution-command availability and a remote execution state cache, alongside
	/// IBindOnTargetedService, and binds immediately. It is the only IEnvoyServiceFactory export
	/// here that also sets CreationPolicy to Shared in its metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bx(ComposablePartDefinition partDefinition)
	{
		// The f call carries five pairs. The creation policy goes last, after ExportTypeIdentity,
		// and the order of pairs in these calls varies between methods without any visible effect
		// on the keys.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]
			{
				"NationalInstruments.SourceModel.Envoys.ILockDocument",
				"NationalInstruments.MocCommon.Design.IExecutionCommandsAvailability",
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteExecutionStateCacheService",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsToKeywords",new string[]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
			},"ImmediateBind",new bool[]
			{
				true
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554452))
		};
	}

	/// <summary>
	/// Immediate-binding envoy factory for RemoteExecutionTarget. Its two-entry ProvidedInterface
	/// array, ending in IBindOnTargetedService, is the same array that bw and dc use.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> bz(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554457))
		};
	}

	/// <summary>
	/// Provides an attach strategy plus interactive-session state and connection services for
	/// BuiltApplicationDebugTarget, and binds immediately. cg lists the same first three interfaces
	/// for RemoteExecutionTarget, but without IBindOnTargetedService and without ImmediateBind.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ca(ComposablePartDefinition partDefinition)
	{
		// The four interface names are separate array elements here, unlike the comma-joined
		// strings in bt, ch, cl and cw.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy",
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IInteractiveSessionStateService",
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IInteractiveSessionConnectionService",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554460))
		};
	}

	/// <summary>
	/// Immediate-binding conflict presenter for BuiltApplicationDebugTarget. ds offers the same
	/// IConflictPresenter interface for RemoteExecutionTarget, together with run preparation.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cb(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IConflictPresenter",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554469))
		};
	}

	/// <summary>
	/// Pull-sync service and conflict handler for BuiltApplicationDebugTarget. cd repeats this
	/// metadata exactly except for the keyword, so the two targets get this pair of services from
	/// separate exports.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cc(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetPullSyncService",
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IConflictHandler",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554472))
		};
	}

	/// <summary>
	/// RemoteExecutionTarget counterpart of cc. Apart from BindsToKeywords and the Accessors
	/// number, the two dictionaries are identical, so a change to the provided interfaces usually
	/// needs making in both.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cd(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetPullSyncService",
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IConflictHandler",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554487))
		};
	}

	/// <summary>
	/// First of two IPullSyncStrategy providers bound to both RemoteExecutionTarget and
	/// BuiltApplicationDebugTarget. ce and cf match in every metadata entry except Weight: 0.75
	/// here against 0.5 in cf. Anything choosing between them from metadata has only Weight and
	/// Accessors to tell them apart.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ce(ComposablePartDefinition partDefinition)
	{
		// Weight is boxed as a double. Unboxing it straight to float or decimal throws
		// InvalidCastException, so a reader has to unbox it as double.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IPullSyncStrategy"
			},"BindsToKeywords",new string[]
			{
				"RemoteExecutionTarget",
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"Weight",(object)0.75,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554490))
		};
	}

	/// <summary>
	/// Second IPullSyncStrategy provider, weighted 0.5 (see ce). Which of the two wins depends on
	/// how the consumer orders by Weight, and this class does not decide that.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cf(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IPullSyncStrategy"
			},"BindsToKeywords",new string[]
			{
				"RemoteExecutionTarget",
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"Weight",(object)0.5,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554496))
		};
	}

	/// <summary>
	/// RemoteExecutionTarget version of ca's attach and interactive-session services. It has
	/// neither IBindOnTargetedService nor ImmediateBind, which fits the pairing of those two
	/// entries seen across the class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cg(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachStrategy","NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IInteractiveSessionStateService","NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IInteractiveSessionConnectionService"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554500))
		};
	}

	/// <summary>
	/// Communication service for both remote keywords. The second ProvidedInterface entry is one
	/// string with two comma-joined names. The array therefore holds two strings although three
	/// names appear, and the communication service name appears twice.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ch(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]
			{
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetCommunicationService",
				"NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolChannelManagementService,NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IRemoteNativeTargetCommunicationService"
			},"BindsToKeywords",new string[]
			{
				"RemoteExecutionTarget",
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554517))
		};
	}

	/// <summary>
	/// Provides IBuiltApplicationAttachService. Unlike most exports here it filters only by model
	/// type: BindsToModelDefinitionType is EnvoyManagerRootEnvoy, and no BindsToKeywords entry is
	/// given.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ci(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.MocCommon.Components.Execution.IBuiltApplicationAttachService"},"BindsToModelDefinitionType",new string[]{"EnvoyManagerRootEnvoy"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554519))
		};
	}

	/// <summary>
	/// Debug-attachable provider bound to the LocalDesktopDebugTarget keyword. That keyword's
	/// braced prefix is a URI-style namespace rather than a dotted one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.MocCommon.Components.Execution.IDebugAttachableProviderService"},"BindsToKeywords",new string[]{"{http://www.ni.com/LabVIEW.RemoteNativeTarget}LocalDesktopDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554530))
		};
	}

	/// <summary>
	/// Debug files locator provider for LocalDesktopDebugTarget. cj and ck are the only exports in
	/// the class bound to that keyword.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ck(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Restricted.RemoteNativeTarget.Execution.IComponentDebugFilesLocatorProviderService"},"BindsToKeywords",new string[]{"{http://www.ni.com/LabVIEW.RemoteNativeTarget}LocalDesktopDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554532))
		};
	}

	/// <summary>
	/// Application execution service for ComponentDefinition model elements. It combines three
	/// filters: the model type ComponentDefinition, the keyword
	/// ComponentExecution_NativeApplication, and the owning-target keyword
	/// InProcessNativeDesktopTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cl(ComposablePartDefinition partDefinition)
	{
		// The single ProvidedInterface string joins three interface names with commas. cw uses the
		// identical string, so editing one without the other makes the two exports advertise
		// different interfaces.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]
			{
				"NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument"
			},"BindsToModelDefinitionType",new string[]
			{
				"ComponentDefinition"
			},"BindsToKeywords",new string[]
			{
				"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}ComponentExecution_NativeApplication"
			},"BindsIfOwningTargetHasKeyword",new string[]
			{
				"InProcessNativeDesktopTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554538))
		};
	}

	/// <summary>
	/// ITargetCompileHandlerFactory for BuiltApplicationDebugTarget. The RemoteExecutionTarget
	/// equivalents are bp, df, dg, dh and di.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cm(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554541))
		};
	}

	/// <summary>
	/// IUserDialogService provider that names BuiltApplicationDebugTarget under
	/// BindsToModelDefinitionType, not under BindsToKeywords as most exports for that name do. cq
	/// provides the same interface for RemoteExecutionTarget through BindsToKeywords.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cn(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.RemoteNativeTarget.Compiler.IUserDialogService"},"BindsToModelDefinitionType",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554542))
		};
	}

	/// <summary>
	/// Envoy factory providing ITargetCompilerServices for BuiltApplicationDebugTarget. cp exports
	/// ITargetCompilerServices itself with TargetModel BuiltApplicationDebugTarget, and dq and dr
	/// form the same pair for RemoteExecutionTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> co(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompilerServices"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554544))
		};
	}

	/// <summary>
	/// Exports directly under the ITargetCompilerServices contract instead of through an envoy
	/// factory. TargetModel is the bare name BuiltApplicationDebugTarget, without the braced prefix
	/// the keyword fields use. UserFriendlyName is Remote.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cp(ComposablePartDefinition partDefinition)
	{
		// DefaultDefaultWeighting is a boxed int 0, so a reader must unbox it as int. dp and dr
		// use the same three values and change only TargetModel to RemoteExecutionTarget, and for
		// dp the contract as well.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Compiler.ITargetCompilerServices","Metadata",StandardDictionaryGeneratorStub.e("TargetModel","BuiltApplicationDebugTarget","UserFriendlyName","Remote","DefaultDefaultWeighting",(object)0,"ExportTypeIdentity","NationalInstruments.Compiler.ITargetCompilerServices"),"Accessors",(object)33554545))
		};
	}

	/// <summary>
	/// IUserDialogService for RemoteExecutionTarget. See cn for the BuiltApplicationDebugTarget
	/// counterpart, which filters by model type instead.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.RemoteNativeTarget.Compiler.IUserDialogService"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554558))
		};
	}

	/// <summary>
	/// Bundles three target-information interfaces for BuiltApplicationDebugTarget, among them a
	/// debug port lookup and a mutable target-information interface.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cr(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.RemoteNativeTarget.SystemModel.IRemoteNativeTargetInformationService","NationalInstruments.Restricted.RemoteNativeTarget.Protocol.IRemoteDebugPortLookup","NationalInstruments.RemoteNativeTarget.SystemModel.IMutableTargetInformation"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554565))
		};
	}

	/// <summary>
	/// ITargetInfoService for BuiltApplicationDebugTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cs(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554568))
		};
	}

	/// <summary>
	/// IProvideNameScopingInfo for BuiltApplicationDebugTarget. cr, cs and ct share that single
	/// keyword and differ only in their provided interfaces.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ct(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554569))
		};
	}

	/// <summary>
	/// Export under IEventSourceProvider with CreationPolicy Shared in its metadata, so MEF keeps
	/// one instance of the part per container for every import of it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cu(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Core.IEventSourceProvider","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Core.IEventSourceProvider","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554576))
		};
	}

	/// <summary>
	/// IApplicationAttachDebugService for BuiltApplicationDebugTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cv(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.MocCommon.Components.Execution.IApplicationAttachDebugService"},"BindsToKeywords",new string[]{"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554692))
		};
	}

	/// <summary>
	/// Application execution service for ComponentDefinition elements with the
	/// ComponentBaseType_Application keyword. It provides the same comma-joined interface string as
	/// cl, but keys on a different keyword and has no owning-target condition.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cw(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument"
			},"BindsToModelDefinitionType",new string[]{"ComponentDefinition"},"BindsToKeywords",new string[]{"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554693))
		};
	}

	/// <summary>
	/// The contract name is an attribute type, ExposeExportedPropertySymbolsAttribute, and the
	/// metadata points at a property class. AssemblyQualifiedTypeName holds that class's full
	/// assembly-qualified name, and ExportTypeIdentity repeats its plain type name. BindingKeyword
	/// is a single comma-separated string ending in a trailing comma.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cx(ComposablePartDefinition partDefinition)
	{
		// The assembly-qualified name is a literal string. Renaming the property class or changing
		// its assembly identity leaves this value stale unless it is edited too, and
		// ExportTypeIdentity must change with it.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute","Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string[]
			{
				"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/LabVIEW.RemoteNativeTarget,"
			},"AssemblyQualifiedTypeName",new string[]
			{
				"NationalInstruments.Restricted.RemoteNativeTarget.Design.BuiltApplicationDebugProjectProperties, NationalInstruments.RemoteNativeTarget, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"
			},"ExportTypeIdentity","NationalInstruments.Restricted.RemoteNativeTarget.Design.BuiltApplicationDebugProjectProperties"),"Accessors",(object)33554694))
		};
	}

	/// <summary>
	/// IPushCommandContent export with ExportTypeIdentity as its only metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cy(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",(object)33554695))
		};
	}

	/// <summary>
	/// Presentation resources export with DictionaryType StudioWindow. PresentationTypes is stored
	/// as null, so the key exists but a reader gets null rather than an empty collection and must
	/// check for it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> cz(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvidePresentationResources","Metadata",StandardDictionaryGeneratorStub.d("DictionaryType","StudioWindow","PresentationTypes",null,"ExportTypeIdentity","NationalInstruments.Shell.IProvidePresentationResources"),"Accessors",(object)33554696))
		};
	}

	/// <summary>
	/// IDebuggingCommandsAvailability for both RemoteExecutionTarget and
	/// BuiltApplicationDebugTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> da(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.MocCommon.Design.IDebuggingCommandsAvailability"},"BindsToKeywords",new string[]
			{
				"RemoteExecutionTarget",
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554697))
		};
	}

	/// <summary>
	/// Immediate-binding model observer for VirtualInstrument elements. It is selected by model
	/// type and by BindsIfOwningTargetHasKeyword, which lists both remote keywords, and has no
	/// BindsToKeywords entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> db(ComposablePartDefinition partDefinition)
	{
		// Both keywords sit under BindsIfOwningTargetHasKeyword in one array, so this export
		// covers both targets without a second copy.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]
			{
				"NationalInstruments.SourceModel.IModelObserver",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsIfOwningTargetHasKeyword",new string[]
			{
				"RemoteExecutionTarget",
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"BindsToModelDefinitionType",new string[]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
			},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554699))
		};
	}

	/// <summary>
	/// Immediate-binding factory for the ComponentBaseType_Application keyword with no
	/// owning-target keyword. bw is the same export plus BindsIfOwningTargetHasKeyword.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dc(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"ImmediateBind",new bool[]
			{
				true
			},"BindsToKeywords",new string[]
			{
				"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554701))
		};
	}

	/// <summary>
	/// Document-locking factory that binds immediately. It is the only envoy factory here with
	/// neither BindsToKeywords nor a model type: its sole filter is BindsIfOwningTargetHasKeyword
	/// set to BuiltApplicationDebugTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dd(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.SourceModel.Envoys.ILockDocument",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"ImmediateBind",new bool[]
			{
				true
			},"BindsIfOwningTargetHasKeyword",new string[]
			{
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554705))
		};
	}

	/// <summary>
	/// Debug map and debug state info services for both remote keywords, listed as two separate
	/// array elements.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> de(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.NativeTarget.Runtime.IDebugMapService","NationalInstruments.RemoteNativeTarget.Compiler.IDebugStateInfoService"},"BindsToKeywords",new string[]{"RemoteExecutionTarget","{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554712))
		};
	}

	/// <summary>
	/// ITargetCompileHandlerFactory for RemoteExecutionTarget, with metadata identical to bp, dg,
	/// dh and di.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> df(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554713))
		};
	}

	/// <summary>
	/// A further copy of df's contract and metadata. Only its Accessors number tells it apart.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dg(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554716))
		};
	}

	/// <summary>
	/// A further copy of df's contract and metadata, distinguished only by its Accessors number.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dh(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554718))
		};
	}

	/// <summary>
	/// The last of the five identical ITargetCompileHandlerFactory exports for
	/// RemoteExecutionTarget. Its Accessors number is again the only difference.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> di(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554721))
		};
	}

	/// <summary>
	/// ITargetPlatformService for BuiltApplicationDebugTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.MocCommon.Components.SourceModel.ITargetPlatformService"},"BindsToKeywords",new string[]
			{
				"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"
			},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554722))
		};
	}

	/// <summary>
	/// String resource provider export whose ResourceDictionary metadata names
	/// RemoteNativeTargetErrors. Its two-pair dictionary has no creation policy.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dk(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.CommonModel.IStringResourceProvider","Metadata",StandardDictionaryGeneratorStub.c("ResourceDictionary","RemoteNativeTargetErrors","ExportTypeIdentity","NationalInstruments.CommonModel.IStringResourceProvider"),"Accessors",(object)33554725))
		};
	}

	/// <summary>
	/// IRemoteErrorsService, bound to RemoteExecutionTarget only.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dl(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Restricted.RemoteNativeTarget.Compiler.IRemoteErrorsService"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554749))
		};
	}

	/// <summary>
	/// ISymbolTableProvider for both remote keywords.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dm(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ISymbolTableProvider"},"BindsToKeywords",new string[]{"RemoteExecutionTarget","{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554757))
		};
	}

	/// <summary>
	/// Envoy factory providing IDebugTarget for both remote keywords. dp exports IDebugTarget
	/// directly for RemoteExecutionTarget.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dn(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.ExecutionFramework.IDebugTarget"},"BindsToKeywords",new string[]{"RemoteExecutionTarget","{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554806))
		};
	}

	/// <summary>
	/// Direct IDebugTarget export with TargetModel RemoteExecutionTarget, UserFriendlyName Remote
	/// and DefaultDefaultWeighting 0. Unlike the ITargetCompilerServices pair cp and dr, there is
	/// no direct IDebugTarget export for BuiltApplicationDebugTarget in this class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dp(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.ExecutionFramework.IDebugTarget","Metadata",StandardDictionaryGeneratorStub.e("TargetModel","RemoteExecutionTarget","UserFriendlyName","Remote","DefaultDefaultWeighting",(object)0,"ExportTypeIdentity","NationalInstruments.ExecutionFramework.IDebugTarget"),"Accessors",(object)33554807))
		};
	}

	/// <summary>
	/// ITargetCompilerServices provided through an envoy factory for RemoteExecutionTarget. It
	/// pairs with dr.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.Compiler.ITargetCompilerServices"},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554816))
		};
	}

	/// <summary>
	/// Direct ITargetCompilerServices export for RemoteExecutionTarget. cp is the
	/// BuiltApplicationDebugTarget version.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> dr(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Compiler.ITargetCompilerServices","Metadata",StandardDictionaryGeneratorStub.e("TargetModel","RemoteExecutionTarget","UserFriendlyName","Remote","DefaultDefaultWeighting",(object)0,"ExportTypeIdentity","NationalInstruments.Compiler.ITargetCompilerServices"),"Accessors",(object)33554817))
		};
	}

	/// <summary>
	/// Run preparation and conflict presenter for RemoteExecutionTarget, binding immediately.
	/// MembertType here is MemberTypes.NestedType, so the outer dictionary takes four pairs, as in
	/// bs. This is the only export in the class marked with NestedType.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<ExportDefinition> ds(ComposablePartDefinition partDefinition)
	{
		// Both the outer dictionary and the Metadata dictionary are built from four pairs here.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]
			{
				"NationalInstruments.Compiler.IInteractiveRunPreparationService",
				"NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.IConflictPresenter",
				"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
			},"BindsToKeywords",new string[]{"RemoteExecutionTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"MembertType",(object)System.Reflection.MemberTypes.NestedType,"Accessors",(object)33554876))
		};
	}

#pragma warning restore 168
#pragma warning restore 612
#pragma warning restore 618
}
