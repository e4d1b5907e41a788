/*
 * Supplies ready-made Managed Extensibility Framework export descriptions. Every method takes a
 * ComposablePartDefinition and returns an array holding exactly one ExportDefinition built by
 * CachingStub0.CreateExportDefinition. The methods share no state, and callers may use them in any
 * order. Each passes a contract name, a metadata argument and an integer under the "Accessors"
 * key, and no two methods pass the same integer. The metadata declares model kinds and their base
 * kinds, namespace schemas with their versions, process service builders, envoy service factories,
 * an XML parser factory method and a hand-written catalog-item dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Declares the concrete kind Process.Chassis (IsAbstract false), whose base kind is
    /// Process.Hardware. Both names carry the SystemModel namespace in braces ahead of the local
    /// name, the same form every kind export here uses, so a base kind name has to match its
    /// parent's FullyQualifiedKindName character for character.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xu(ComposablePartDefinition partDefinition)
    {
        // Arguments to the StandardDictionaryGeneratorStub calls alternate a key string and its
        // value. A missing or extra argument shifts every later key onto the wrong value.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Chassis", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554946)),
        };
    }

    /// <summary>
    /// Declares the concrete kind Process.ChassisSlot, whose base kind is Process.Slot in the
    /// SystemModel namespace. ErrorMessage is set explicitly to null, as in every kind export here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xv(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.ChassisSlot", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Slot", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554947)),
        };
    }

    /// <summary>
    /// Declares the concrete kind Process.Module, whose base kind is Process.Device.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xw(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Module", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Device", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554948)),
        };
    }

    /// <summary>
    /// Declares the concrete kind Process.Connector. Its base kind sits directly on the root
    /// Process kind of the SystemModelCore namespace, not on another SystemModel kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xx(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554949)),
        };
    }

    /// <summary>
    /// Declares Process.ModuleResource as abstract (IsAbstract true), derived straight from the
    /// SystemModelCore Process kind. Process.Software in xz names it as its base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xy(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.ModuleResource", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554950)),
        };
    }

    /// <summary>
    /// Declares the abstract kind Process.Software on top of Process.ModuleResource from xy. The
    /// concrete Process.ExternalReferenceFile in ye derives from it, giving the chain
    /// ExternalReferenceFile, then Software, then ModuleResource, then the core Process kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xz(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.ModuleResource", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554951)),
        };
    }

    /// <summary>
    /// Declares the abstract root of the target kinds, Process.TargetBase, derived from the
    /// SystemModelCore Process kind. Both Process.Target (yb) and Process.Subtarget (yd) name it as
    /// their base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ya(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.TargetBase", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554952)),
        };
    }

    /// <summary>
    /// Declares the abstract kind Process.Target on Process.TargetBase. Process.RemoteTarget in yc
    /// builds on it, making RemoteTarget two steps below TargetBase.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yb(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Target", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.TargetBase", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554953)),
        };
    }

    /// <summary>
    /// Declares the abstract kind Process.RemoteTarget with Process.Target as its base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yc(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.RemoteTarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Target", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554954)),
        };
    }

    /// <summary>
    /// Declares the abstract kind Process.Subtarget. It is a sibling of Process.Target, because
    /// both list Process.TargetBase as their base kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yd(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Subtarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.TargetBase", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554955)),
        };
    }

    /// <summary>
    /// Declares the concrete kind Process.ExternalReferenceFile beneath the abstract
    /// Process.Software. It is the only concrete kind here whose base is itself abstract in this
    /// group.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ye(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.ExternalReferenceFile", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554956)),
        };
    }

    /// <summary>
    /// Declares the concrete kind Process.ModuleFunction directly on the SystemModelCore Process
    /// kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yf(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.ModuleFunction", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554957)),
        };
    }

    /// <summary>
    /// Declares the concrete kind Process.Decoration directly on the SystemModelCore Process kind.
    /// It is the last kind export before the schema and service exports begin.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yg(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Decoration", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554958)),
        };
    }

    /// <summary>
    /// Exports an INamespaceSchema for the SystemModel namespace, the same namespace that qualifies
    /// the kinds above, together with a SchemaVersion string. The CreationPolicy entry set to
    /// Shared uses the metadata key by which MEF carries a part's creation policy, so all importers
    /// get one shared instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yh(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel", "SchemaVersion", "7.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554959)),
        };
    }

    /// <summary>
    /// Exports the IDfirBuilderRegistry contract with only its type identity and a Shared creation
    /// policy. With two key/value pairs, it is the smallest metadata argument among the methods
    /// here, alongside ys.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yi(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554962)),
        };
    }

    /// <summary>
    /// Exports an IProcessServiceBuilder associated with the SystemModelCore namespace alone.
    /// IsRestrictedToInternalNamespaces is false here, as in every builder export in this group.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yj(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new []{"http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554969)),
        };
    }

    /// <summary>
    /// Exports a FilteredRule bound by keyword to the system diagram definition type. It is the
    /// only export here with CreationPolicy NonShared, so under MEF each import gets a fresh
    /// instance and none is shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("BindsToKeywords", new []{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554970)),
        };
    }

    /// <summary>
    /// Exports an IProcessServiceBuilder associated with three namespaces, the Common SystemModel,
    /// SharedResourceCollection SystemModel and SystemModelCore namespaces. It covers the widest
    /// namespace list of the four builder exports in this group (yj, yl, yq, yv).
    /// </summary>
    internal static IEnumerable<ExportDefinition> yl(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new []{"http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SharedResourceCollection/SystemModel", "http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554971)),
        };
    }

    /// <summary>
    /// Exports an envoy service factory bound by model definition type to the system diagram
    /// definition, with ImmediateBind set. Values such as ImmediateBind are written as
    /// single-element arrays, the shape MEF gives metadata that may repeat, even when only one
    /// value is present.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ym(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new []{"", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new []{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ImmediateBind", new []{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554973)),
        };
    }

    /// <summary>
    /// Exports an envoy service factory that provides ITargetInfoService. It matches the system
    /// diagram target model through BindsToKeywords rather than BindsToModelDefinitionType, and it
    /// carries a Weight of 1.0, twice the 0.5 that yw uses.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new []{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}, "BindsToKeywords", new []{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554978)),
        };
    }

    /// <summary>
    /// Describes a method export, not a type export. The outer call adds a "MembertType" key set to
    /// MemberTypes.Method, which is why it receives four pairs instead of the usual three.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yo(ComposablePartDefinition partDefinition)
    {
        // The contract is XmlParserFactoryMethod, and ExportTypeIdentity holds a method signature
        // taking an IElementCreateInfo rather than the contract name. XmlLocalName and
        // XmlNamespace are parallel one-element arrays naming the XML element that the method
        // handles in the EnvoyManagement namespace.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new []{"EnvoySuperimpositionContainer"}, "XmlNamespace", new []{"http://www.ni.com/SystemDesigner/EnvoyManagement"}, "ExportTypeIdentity", "NationalInstruments.SystemModel.Envoys.EnvoySuperimpositionContainer(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665975)),
        };
    }

    /// <summary>
    /// Exports an envoy service factory that provides three interfaces and binds by keyword to the
    /// Signature kind of the EnvoyManagement namespace. Its first ProvidedInterface entry joins two
    /// interface names with a comma into one string, and the factory also asks for an immediate
    /// bind and for the model-loaded signal to come from the UI thread.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yp(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new []{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToKeywords", new []{"{http://www.ni.com/SystemDesigner/EnvoyManagement}Signature"}, "ImmediateBind", new []{true}, "MustSignalModelLoadedFromUIThread", new []{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554987)),
        };
    }

    /// <summary>
    /// Exports an IProcessServiceBuilder for the SystemModel and Common SystemModel namespaces with
    /// Shared creation.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yq(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new []{"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554988)),
        };
    }

    /// <summary>
    /// Exports an envoy service factory that provides IInitializeMirroringEnvoys for the system
    /// diagram target model. Unlike yn, it matches that name as a model definition type, not as a
    /// keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yr(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new []{"NationalInstruments.SourceModel.Envoys.IInitializeMirroringEnvoys"}, "BindsToModelDefinitionType", new []{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555002)),
        };
    }

    /// <summary>
    /// Uses the separate IDynamicEnvoyServiceFactory contract, so importers of IEnvoyServiceFactory
    /// do not see this export. It binds by keyword to a process-backed meta-factory kind in the
    /// EnvoyManagement namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ys(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new []{"{http://www.ni.com/SystemDesigner/EnvoyManagement}ProcessBackedEnvoyServiceMetaFactory"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory"), "Accessors", 33555008)),
        };
    }

    /// <summary>
    /// Exports an envoy service factory that provides IDirtyStateNotificationService for the system
    /// diagram definition type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yt(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new []{"NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToModelDefinitionType", new []{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555009)),
        };
    }

    /// <summary>
    /// Exports an envoy service factory that provides three interfaces and binds to two model
    /// definition types. The second type is the bare name SharedResourceCollection with no
    /// namespace, the same local name that yw records with a null ModelDefinitionTypeNamespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yu(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new []{"NationalInstruments.SystemModel.Envoys.IResourceParentingRegistrar", "NationalInstruments.SystemModel.Envoys.ISystemDiagramProcessChangedObserverRegistrar", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new []{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SharedResourceCollection"}, "ImmediateBind", new []{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555013)),
        };
    }

    /// <summary>
    /// Exports an IProcessServiceBuilder for the SystemModel namespace alone, the namespace whose
    /// schema yh exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yv(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new []{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555016)),
        };
    }

    /// <summary>
    /// Builds the catalog-item metadata by hand as a Dictionary instead of through a generator
    /// helper. The capacity of 25 equals the 25 entries listed, so the dictionary never grows while
    /// it is filled. A duplicate key would make the initializer's Add call throw ArgumentException
    /// at run time.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yw(ComposablePartDefinition partDefinition)
    {
        // Most display, icon, resource-key and help entries are explicitly null, but the keys
        // themselves are present. Synonyms is an empty string array rather than null. Weight is
        // 0.5, FullyQualifiedParentName places the item under NotInPalette, and the catalog item
        // points at the Process.SharedResourceCollection kind.
        var metadata = new Dictionary<string, object>(25)
        {
            { "ErrorMessage", null },
            { "DisplayName", null },
            { "ShortName", null },
            { "Synonyms", new string[0] },
            { "Tooltip", null },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "DisplayNameResourceKey", null },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "SynonymResourceKeys", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection" },
            { "IconViewIconPath", null },
            { "LargeIconPath", null },
            { "PaletteIconPath", null },
            { "PartsViewIconPath", null },
            { "SmallIconPath", null },
            { "Weight", 0.5 },
            { "ModelDefinitionTypeLocalName", "SharedResourceCollection" },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" },
        };
        // The hand-built dictionary goes into the outer call as the "Metadata" value, just like
        // the helper results in the other methods. The contract name matches the
        // ExportTypeIdentity entry inside it.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555029)),
        };
    }

    /// <summary>
    /// Exports an INamespaceSchema for the SharedResourceCollection namespace with its own
    /// SchemaVersion. It is one of four schema exports here, with yh, yy and yz, and each names a
    /// different namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yx(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SharedResourceCollection", "SchemaVersion", "5.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555032)),
        };
    }

    /// <summary>
    /// Exports an INamespaceSchema for the Common Decoration SystemModel namespace with Shared
    /// creation.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yy(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555034)),
        };
    }

    /// <summary>
    /// Exports an INamespaceSchema for the EnvoyManagement namespace. That namespace also qualifies
    /// the Signature keyword in yp, the meta-factory keyword in ys and the XML namespace in yo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yz(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/EnvoyManagement", "SchemaVersion", "5.0.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555037)),
        };
    }
}
