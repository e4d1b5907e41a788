/*
 * Supplies MEF export definitions for one composable part. Each method takes the
 * ComposablePartDefinition, builds one or two ExportDefinition objects through
 * CachingStub0.CreateExportDefinition and returns them in a new array. Each call passes
 * alternating key/value pairs: a contract name, a nested metadata set and an Accessors number, and
 * exports of a method also pass MembertType. The methods share no state and need no call order, so
 * any one can be called alone. The "ExportTypeIdentity" and
 * "System.ComponentModel.Composition.CreationPolicy" keys are the names MEF itself reads when it
 * matches imports and decides whether a part instance is shared.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Declares one IEnvoyServiceFactory export bound to the SharedResourceCollection model
	/// definition type. Its ProvidedInterface array holds a single string with two type names
	/// separated by a comma, so a reader of that entry gets one element, not two. It has no
	/// creation-policy entry, unlike several later exports that mark Shared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00001(ComposablePartDefinition composablePartDefinition)
	{
		// In every call in this file, the helper letter matches the number of key/value pairs
		// passed: b one, c two, d three, e four, f five and j nine. For example, this outer d call
		// passes ContractName, Metadata and Accessors, and its inner d passes ProvidedInterface,
		// BindsToModelDefinitionType and ExportTypeIdentity.
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d(
				"ProvidedInterface",  new[]{"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"},
				"BindsToModelDefinitionType", new[] {"SharedResourceCollection"},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555337))
		};
	}
	/// <summary>
	/// Exports IProcessServiceBuilder for a single associated namespace URI, with
	/// IsRestrictedToInternalNamespaces false. The Shared creation policy tells MEF to hand every
	/// importer in a container the same part instance, not a new one per import.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00002(ComposablePartDefinition composablePartDefinition)
	{
		// AssociatedNamespaces is an array even with one URI, the form MEF uses for metadata that
		// may be given more than once. IsRestrictedToInternalNamespaces is a plain bool, so its
		// type differs from the array-valued keys.
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555340))
		};
	}
	/// <summary>
	/// Exports IFacadeFactory bound to SharedResourceCollection as a Shared part. Its contract name
	/// and ExportTypeIdentity are the same string, which an import of that type matches on both
	/// counts.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00003(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory", "Metadata", StandardDictionaryGeneratorStub.d(
				"BindsToModelDefinitionType", new[] {"SharedResourceCollection"},
				"ExportTypeIdentity", "NationalInstruments.MetaDiagram.SourceModel.IFacadeFactory",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555341))
		};
	}
	/// <summary>
	/// Same contract and keys as ExportsDef00002, but with a different namespace URI and Accessors
	/// value. The two remain separate exports of one contract, told apart only by their
	/// AssociatedNamespaces value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00004(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/SystemModelCore"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555342))
		};
	}
	/// <summary>
	/// Exports an IStringResourceProvider that names its resource dictionary by a plain string, not
	/// an array. With only two metadata pairs the inner call is c, and no creation policy is
	/// recorded.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00005(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c(
				"ResourceDictionary", "SharedResourceCollectionErrors",
				"ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"),
				"Accessors", 33555344))
		};
	}
	/// <summary>
	/// Follows the shape of ExportsDef00001, with the same binding to SharedResourceCollection, but
	/// its ProvidedInterface element names a single project-item interface. Only that value and
	/// Accessors differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00006(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d(
				"ProvidedInterface",  new[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"},
				"BindsToModelDefinitionType", new[] {"SharedResourceCollection"},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555348))
		};
	}
	/// <summary>
	/// The only method here that returns two exports. Both carry identical metadata and the same
	/// Accessors value and differ only in contract name, so the same member is offered under
	/// XmlParserFactoryMethod and under the plain string ExportDefinitionFactory.
	/// ExportTypeIdentity has the form name(parameter type), a method signature taking one
	/// IElementCreateInfo, not a bare type name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00007(ComposablePartDefinition composablePartDefinition)
	{
		// The outer call is e rather than d because it adds a fourth pair, MembertType set to
		// MemberTypes.Method. XmlLocalName, XmlNamespace and StaticBindingKeywords are parallel
		// one-element arrays, while ModelDefinitionType is a plain string. Keys are matched as
		// exact strings, so the two sets must be kept in step by hand.
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.e(  "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f(
				"XmlLocalName",  new[]{"SharedResourceCollection"},
				"XmlNamespace",  new[]{"http://www.ni.com/SharedResourceCollection"},
				"ModelDefinitionType", "SharedResourceCollection",
				"StaticBindingKeywords",  new[]{"NationalInstruments.SharedResourceCollection.Moc"},
				"ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100669452)),
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.e(  "ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f(
				"XmlLocalName",  new[]{"SharedResourceCollection"},
				"XmlNamespace",  new[]{"http://www.ni.com/SharedResourceCollection"},
				"ModelDefinitionType", "SharedResourceCollection",
				"StaticBindingKeywords",  new[]{"NationalInstruments.SharedResourceCollection.Moc"},
				"ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100669452))
		};
	}
	/// <summary>
	/// An envoy factory bound by keyword rather than by model definition type, with ImmediateBind
	/// wrapped as a one-element bool array. ProvidedInterface has two elements: the first is a
	/// comma-separated pair of type names and the second is IBindOnTargetedService alone.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00008(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e(
				"ProvidedInterface",  new[]{"NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},
				"ImmediateBind", new[] {true},
				"BindsToKeywords",  new[]{"NationalInstruments.SharedResource.Moc"},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555351))
		};
	}
	/// <summary>
	/// Has the same ProvidedInterface and ImmediateBind values as ExportsDef00008 but binds through
	/// BindsToModelDefinitionType to SharedResourceCollection, not through BindsToKeywords. The
	/// pair count, and so the e helper, is unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00009(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e(
				"ProvidedInterface",  new[]{"NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},
				"ImmediateBind", new[] {true},
				"BindsToModelDefinitionType", new[] {"SharedResourceCollection"},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555352))
		};
	}
	/// <summary>
	/// Its first ProvidedInterface element packs seven comma-separated type names into one string,
	/// and its second element is IBindOnTargetedService. It is bound by the same keyword as
	/// ExportsDef00008. Here BindsToKeywords is passed before ImmediateBind, the reverse of that
	/// method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef0000A(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e(
				"ProvidedInterface",  new[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},
				"BindsToKeywords",  new[]{"NationalInstruments.SharedResource.Moc"},
				"ImmediateBind", new[] {true},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555362))
		};
	}
	/// <summary>
	/// IProcessServiceBuilder with three inner pairs, so d. Unlike ExportsDef00002 and
	/// ExportsDef00004 it passes no CreationPolicy entry, so MEF receives no Shared marking for
	/// this export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef0000B(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.d(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SharedResourceCollection/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"),
				"Accessors", 33555363))
		};
	}
	/// <summary>
	/// Matches ExportsDef0000A in every value except the binding keyword and Accessors. A change to
	/// the seven-name interface list would have to be made in both methods to keep them alike.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef0000C(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e(
				"ProvidedInterface",  new[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},
				"BindsToKeywords",  new[]{"NationalInstruments.SharedResourceCollection.Moc"},
				"ImmediateBind", new[] {true},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555364))
		};
	}
	/// <summary>
	/// A Shared IProcessServiceBuilder for a SystemModel namespace URI. ExportsDef00013,
	/// ExportsDef00014 and ExportsDef00025 carry exactly the same contract and metadata, so four
	/// exports are told apart only by their Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef0000D(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555384))
		};
	}
	/// <summary>
	/// Has the same seven-name first ProvidedInterface element as ExportsDef0000A, but its second
	/// element is IImmediateBindService instead of IBindOnTargetedService. It binds by a system
	/// diagram keyword.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef0000E(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e(
				"ProvidedInterface",  new[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"},
				"BindsToKeywords",  new[]{"NationalInstruments.SystemDesigner.SystemDiagram.Moc"},
				"ImmediateBind", new[] {true},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555386))
		};
	}
	/// <summary>
	/// A second IStringResourceProvider, shaped like ExportsDef00005 but naming a different
	/// resource dictionary string and Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef0000F(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c(
				"ResourceDictionary", "SystemDiagramSourceModelErrors",
				"ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"),
				"Accessors", 33555387))
		};
	}
	/// <summary>
	/// The contract name here is a plain string that differs from ExportTypeIdentity. An import
	/// must ask for that exact string and expect the ILauncherLeafViewModel type identity to match.
	/// Only one metadata pair is passed, hence b.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00010(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "ProvidesLauncherTemplateContent", "Metadata", StandardDictionaryGeneratorStub.b(
				"ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILauncherLeafViewModel"),
				"Accessors", 33555391))
		};
	}
	/// <summary>
	/// An ILeafFactory tagged with a PageIdentifier and a Weight. The identifier is a braced GUID
	/// held as a string, not a Guid, so anything comparing it compares text. The Weight is the
	/// double 0.5.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00011(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.Shell.Launcher.View.ILeafFactory", "Metadata", StandardDictionaryGeneratorStub.d(
				"PageIdentifier", "{7B34A7FE-79F3-4ADD-AD7E-D434DBE33850}",
				"Weight", 0.5,
				"ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILeafFactory"),
				"Accessors", 33555395))
		};
	}
	/// <summary>
	/// Same shape as ExportsDef00011 with a different PageIdentifier. Both leaf factories carry an
	/// equal Weight of 0.5, so weight alone does not rank one above the other.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00012(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.Shell.Launcher.View.ILeafFactory", "Metadata", StandardDictionaryGeneratorStub.d(
				"PageIdentifier", "{7B498882-3276-4C51-A84A-D835178F080B}",
				"Weight", 0.5,
				"ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILeafFactory"),
				"Accessors", 33555396))
		};
	}
	/// <summary>
	/// Identical in contract and metadata to ExportsDef0000D, and it differs from it only in
	/// Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00013(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555403))
		};
	}
	/// <summary>
	/// Another copy of the ExportsDef0000D metadata with its own Accessors value, the third export
	/// of this exact form.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00014(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555409))
		};
	}
	/// <summary>
	/// An envoy factory bound to DistributionDefinition with five inner pairs, hence f.
	/// ImmediateBind and MustSignalModelLoadedFromUIThread are each one-element true arrays. The
	/// second ProvidedInterface element is IBindOnLoadedService.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00015(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f(
				"ProvidedInterface",  new[]{"NationalInstruments.SystemDiagram.SourceModel.SystemModelDistributionMemberObserver,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"},
				"BindsToModelDefinitionType", new[] {"DistributionDefinition"},
				"ImmediateBind", new[] {true},
				"MustSignalModelLoadedFromUIThread", new[] {true},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555416))
		};
	}
	/// <summary>
	/// A method export like ExportsDef00007 but with a single contract and only three inner pairs:
	/// ModelDefinitionType and StaticBindingKeywords are absent. ExportTypeIdentity again takes the
	/// name(IElementCreateInfo) signature form.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00016(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.e(  "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",  new[]{"HardwareCategoryDistributionMember"},
				"XmlNamespace",  new[]{"http://www.ni.com/SystemDesigner/HardwareDistribution"},
				"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.HardwareCategoryDistributionMember(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100669723))
		};
	}
	/// <summary>
	/// A parser method export sharing its namespace URI with ExportsDef00016 but with a different
	/// local name and signature.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00017(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.e(  "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",  new[]{"NonProjectDistributionMember"},
				"XmlNamespace",  new[]{"http://www.ni.com/SystemDesigner/HardwareDistribution"},
				"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.NonProjectDistributionMember(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100669773))
		};
	}
	/// <summary>
	/// The third parser for the same namespace URI as ExportsDef00016 and ExportsDef00017. The
	/// three differ only by XmlLocalName, ExportTypeIdentity and Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00018(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.e(  "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",  new[]{"SystemModelDistributionMember"},
				"XmlNamespace",  new[]{"http://www.ni.com/SystemDesigner/HardwareDistribution"},
				"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemModelDistributionMember(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100669801))
		};
	}
	/// <summary>
	/// Exports an IDistributionMemberContentType as a Shared part. It is the only export here with
	/// nine metadata pairs, which is why it alone uses j.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00019(ComposablePartDefinition composablePartDefinition)
	{
		// FileExtensions and BindingKeywords are passed as typed defaults, so both values are
		// null, and a reader must handle null rather than an empty collection.
		// SupportedRootLocations is one comma-separated string, not an array. MemberContentTypeId
		// uses the braced {namespace}local text form that System.Xml.Linq XName prints.
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.MocCommon.Distributions.SourceModel.IDistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.j(
				"HasInstallableLocation", false,
				"SupportedRootLocations", "AddonsAllUsers,HomeAllUsers,DesktopAllUsers,DocumentsAllUsers,AppDataAllUsers,ApplicationFiles_64,ApplicationFiles_32,System_32,System_64,Temp,SystemDrive,IxridexLicensesDirectory,NISharedDirectory64",
				"DisallowsSupportFileContentType", false,
				"FileExtensions", default(string),
				"BindingKeywords", default(ICollection<string>),
				"MemberContentTypeId", "{http://www.ni.com/SystemDesigner/HardwareDistribution}HardwareDistributionMemberContentType",
				"Weight", 0.5,
				"ExportTypeIdentity", "NationalInstruments.MocCommon.Distributions.SourceModel.IDistributionMemberContentType",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555427))
		};
	}
	/// <summary>
	/// A parser method export for PlaceholderMoveableTerminal whose XmlNamespace is a different URI
	/// from the distribution member parsers above.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00020(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.e(  "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",  new[]{"PlaceholderMoveableTerminal"},
				"XmlNamespace",  new[]{"http://www.ni.com/SystemDesigner/SystemDiagram"},
				"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.PlaceholderMoveableTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100669836))
		};
	}
	/// <summary>
	/// Exports a FilteredRule bound to one keyword. The NonShared creation policy makes MEF build a
	/// new part instance for each import instead of reusing one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00021(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d(
				"BindsToKeywords",  new[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
				"Accessors", 33555431))
		};
	}
	/// <summary>
	/// The same NonShared FilteredRule form as ExportsDef00021, with a second binding keyword added
	/// to the same array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00022(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d(
				"BindsToKeywords",  new[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SystemManagementDefinition"},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
				"Accessors", 33555436))
		};
	}
	/// <summary>
	/// An IProcessServiceBuilder whose AssociatedNamespaces lists two URIs: the one used alone by
	/// ExportsDef00004 and the one used by ExportsDef0000D.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00023(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/SystemModelCore", "http://www.ni.com/SystemDesigner/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555441))
		};
	}
	/// <summary>
	/// Has the same binding flags as ExportsDef00015, but BindsToModelDefinitionType lists two
	/// definition types. The first ProvidedInterface element names IHardwareDriverDetailsProvider.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00024(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f(
				"ProvidedInterface",  new[]{"NationalInstruments.SystemDiagram.SourceModel.IHardwareDriverDetailsProvider", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"},
				"BindsToModelDefinitionType", new[] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SystemManagementDefinition"},
				"ImmediateBind", new[] {true},
				"MustSignalModelLoadedFromUIThread", new[] {true},
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555447))
		};
	}
	/// <summary>
	/// The fourth export with exactly the ExportsDef0000D metadata, distinguished from the others
	/// only by its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00025(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e(
				"AssociatedNamespaces",  new[]{"http://www.ni.com/SystemDesigner/SystemModel"},
				"IsRestrictedToInternalNamespaces", false,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555454))
		};
	}
	/// <summary>
	/// The smallest metadata set here: only ExportTypeIdentity and the Shared policy, hence c. The
	/// contract name equals the type identity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ExportsDef00026(ComposablePartDefinition composablePartDefinition)
	{
		return new[]
		{
			CachingStub0.CreateExportDefinition(composablePartDefinition, StandardDictionaryGeneratorStub.d(  "ContractName", "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory", "Metadata", StandardDictionaryGeneratorStub.c(
				"ExportTypeIdentity", "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors", 33555459))
		};
	}
}
