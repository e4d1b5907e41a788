/*
 * Builds composition export definitions from fixed data, one method per export. Each method takes
 * the part definition that owns the export and returns a new one-element array. The array's only
 * entry comes from CachingStub0.CreateExportDefinition, which is given a dictionary with a
 * contract name, a nested metadata dictionary and an integer stored under Accessors. The four XML
 * parser factory methods also pass MembertType set to MemberTypes.Method. The methods share no
 * state, so callers may invoke them in any order and more than once; each call allocates fresh
 * arrays and dictionaries rather than returning cached ones.
 */
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using NationalInstruments.Composition;

#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 414

/// <summary>
/// Holds no fields, so every result depends only on the literals below and on the _OwningPart
/// argument each method forwards.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Describes an envoy service factory export for application component definitions. Binding
    /// needs three things: the model definition type must be ComponentDefinition, the element must
    /// carry the given keyword, and the owning target must carry RemoteExecutionTarget.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aj(ComposablePartDefinition _OwningPart)
    {
        // The ProvidedInterface array below has a single element whose text joins three type names
        // with commas, unlike ao and bh, which list each name as its own element; code that reads
        // this metadata sees one string, not three.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument"} },
                    {"BindsToModelDefinitionType", new string[]{"ComponentDefinition"} },
                    {"BindsToKeywords", new string[]{"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"} },
                    {"BindsIfOwningTargetHasKeyword", new string[]{"RemoteExecutionTarget"} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554436}
            }),
        };
    }
    
    /// <summary>
    /// Exports the license type under its own full name, with no metadata beyond
    /// ExportTypeIdentity, so any import of that contract can bind to it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ak(ComposablePartDefinition _OwningPart)
    {
        // ExportTypeIdentity repeats the contract name because MEF compares an import's required
        // type identity against this key; if the two were changed apart, typed imports would stop
        // matching.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.Restricted.RealTime.AssemblyLicense"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ExportTypeIdentity", "NationalInstruments.Restricted.RealTime.AssemblyLicense"},
                }
                },
                {"Accessors", 33554437}
            }),
        };
    }
    
    /// <summary>
    /// Exports a palette loader tagged with the Diagram palette identifier and bound to the
    /// NativeTarget keyword, so a consumer can filter loaders by both values.
    /// </summary>
    internal static IEnumerable<ExportDefinition> al(ComposablePartDefinition _OwningPart)
    {
        // The CreationPolicy key uses the name MEF reads from export metadata; Shared means one
        // instance is reused for every import in a container rather than one per import.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.IPaletteLoader"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"PaletteIdentifier", "Diagram"},
                    {"BindsToKeywords", new string[]{"NativeTarget"} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554439}
            }),
        };
    }
    
    /// <summary>
    /// Exports a process service builder tied to a single associated namespace, with
    /// IsRestrictedToInternalNamespaces set to false and a shared creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> am(ComposablePartDefinition _OwningPart)
    {
        // AssociatedNamespaces is a string array even when it holds one entry, so consumers can
        // read this export and the two-namespace export in an the same way.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"IsRestrictedToInternalNamespaces", false},
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554441}
            }),
        };
    }
    
    /// <summary>
    /// Same contract and flags as am, but AssociatedNamespaces lists two namespaces, so this
    /// builder is offered for either of them.
    /// </summary>
    internal static IEnumerable<ExportDefinition> an(ComposablePartDefinition _OwningPart)
    {
        // Only the second namespace entry and the Accessors value set this export apart from am;
        // duplicating or trimming the array changes which namespaces can select it.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.RealTime", "http://www.ni.com/SystemDesigner/SystemModel"} },
                    {"IsRestrictedToInternalNamespaces", false},
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554442}
            }),
        };
    }
    
    /// <summary>
    /// Exports an envoy service factory bound to the RemoteExecutionTarget keyword that provides
    /// two interfaces, each as its own array element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ao(ComposablePartDefinition _OwningPart)
    {
        // ImmediateBind and MustSignalModelLoadedFromUIThread are each stored as one-element bool
        // arrays holding true, matching the array form used for the other multi-valued keys here.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.RealTime.SystemModel.IRealTimeTargetRegistrationListenerService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"} },
                    {"BindsToKeywords", new string[]{"RemoteExecutionTarget"} },
                    {"ImmediateBind", new bool[]{true} },
                    {"MustSignalModelLoadedFromUIThread", new bool[]{true} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554444}
            }),
        };
    }
    
    /// <summary>
    /// Exports a string resource provider whose ResourceDictionary metadata names the error
    /// dictionary it supplies, so a consumer can pick the provider by that name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ap(ComposablePartDefinition _OwningPart)
    {
        // Carries no creation policy key, so sharing for this export is left to whatever the
        // composition defaults are rather than fixed here.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.CommonModel.IStringResourceProvider"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ResourceDictionary", "RealTimeTargetErrors"},
                    {"ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"},
                }
                },
                {"Accessors", 33554446}
            }),
        };
    }
    
    /// <summary>
    /// Builds a process service builder export with the same contract, namespace, flags and policy
    /// as am; the Accessors value is the only field that differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aq(ComposablePartDefinition _OwningPart)
    {
        // Because the metadata matches am exactly, an import filtered on these keys will see this
        // export and am as equally eligible; only the Accessors value keeps them distinct.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"IsRestrictedToInternalNamespaces", false},
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554452}
            }),
        };
    }
    
    /// <summary>
    /// Another process service builder export identical to am and aq apart from its Accessors
    /// value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ar(ComposablePartDefinition _OwningPart)
    {
        // Keep the Accessors value unique, since it is the one entry that separates this
        // definition from the other single-namespace builders.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"IsRestrictedToInternalNamespaces", false},
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554453}
            }),
        };
    }
    
    /// <summary>
    /// Last of the single-namespace process service builder exports; like aq and ar it differs from
    /// am only in its Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> at(ComposablePartDefinition _OwningPart)
    {
        // Editing the shared metadata here without editing am, aq and ar would make these
        // otherwise interchangeable exports match different imports.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"IsRestrictedToInternalNamespaces", false},
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554457}
            }),
        };
    }
    
    /// <summary>
    /// Exports a method, not a type, as an XML parser factory registered for the element named
    /// RTFIFOCreate in the given namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition _OwningPart)
    {
        // ExportTypeIdentity here is a method signature taking one IElementCreateInfo argument,
        // unlike the plain type names used by the type exports, and MembertType tells the stub the
        // export is a method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"XmlLocalName", new string[]{"RTFIFOCreate"} },
                    {"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"ExportTypeIdentity", "NationalInstruments.Restricted.RealTime.SourceModel.RTFIFOCreate(NationalInstruments.SourceModel.IElementCreateInfo)"},
                }
                },
                {"MembertType", MemberTypes.Method},
                {"Accessors", 100663454}
            }),
        };
    }
    
    /// <summary>
    /// XML parser factory method export for the element named RTFIFODelete, built the same way as
    /// au.
    /// </summary>
    internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition _OwningPart)
    {
        // XmlLocalName and XmlNamespace together form the lookup key for this parser; a second
        // export with the same pair would give a reader two candidate factories for one element.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"XmlLocalName", new string[]{"RTFIFODelete"} },
                    {"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"ExportTypeIdentity", "NationalInstruments.Restricted.RealTime.SourceModel.RTFIFODelete(NationalInstruments.SourceModel.IElementCreateInfo)"},
                }
                },
                {"MembertType", MemberTypes.Method},
                {"Accessors", 100663463}
            }),
        };
    }
    
    /// <summary>
    /// XML parser factory method export for the element named RTFIFORead, in the same namespace as
    /// the other three factory exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition _OwningPart)
    {
        // The ExportTypeIdentity signature must name the same element type as XmlLocalName, since
        // the two together tie the parsed element to its factory method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"XmlLocalName", new string[]{"RTFIFORead"} },
                    {"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"ExportTypeIdentity", "NationalInstruments.Restricted.RealTime.SourceModel.RTFIFORead(NationalInstruments.SourceModel.IElementCreateInfo)"},
                }
                },
                {"MembertType", MemberTypes.Method},
                {"Accessors", 100663473}
            }),
        };
    }
    
    /// <summary>
    /// XML parser factory method export for the element named RTFIFOWrite, completing the set of
    /// four factory exports in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition _OwningPart)
    {
        // As in au, av and aw, MembertType is passed alongside Accessors; dropping it would leave
        // the stub with only the keys used for type exports.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"XmlLocalName", new string[]{"RTFIFOWrite"} },
                    {"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.RealTime"} },
                    {"ExportTypeIdentity", "NationalInstruments.Restricted.RealTime.SourceModel.RTFIFOWrite(NationalInstruments.SourceModel.IElementCreateInfo)"},
                }
                },
                {"MembertType", MemberTypes.Method},
                {"Accessors", 100663482}
            }),
        };
    }
    
    /// <summary>
    /// Exports an assembly resources provider whose AssemblyName metadata names the assembly the
    /// resources come from, along with a ProvidedResourcesPrefix value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition _OwningPart)
    {
        // No creation policy is given, so this export, like the license and resource exports,
        // relies on the composition defaults for sharing.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.Core.IAssemblyResources"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"AssemblyName", "NationalInstruments.RealTime"},
                    {"ProvidedResourcesPrefix", ""},
                    {"ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"},
                }
                },
                {"Accessors", 33554466}
            }),
        };
    }
    
    /// <summary>
    /// Exports an event source provider with a shared creation policy, so every import of this
    /// contract in a container receives the same instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition _OwningPart)
    {
        // Apart from ExportTypeIdentity and the policy, there is no metadata an import could
        // filter on, so any import of this contract can select this export.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.Core.IEventSourceProvider"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554504}
            }),
        };
    }
    
    /// <summary>
    /// Envoy service factory for component definitions on targets that carry RemoteExecutionTarget,
    /// providing the component operation command service.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition _OwningPart)
    {
        // As in aj, ProvidedInterface holds one comma-joined string rather than separate elements,
        // and binding depends on both the model definition type and the owning target's keyword.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.ComponentOperationCommandService,NationalInstruments.SourceModel.Envoys.EnvoyService"} },
                    {"BindsToModelDefinitionType", new string[]{"ComponentDefinition"} },
                    {"BindsIfOwningTargetHasKeyword", new string[]{"RemoteExecutionTarget"} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554505}
            }),
        };
    }
    
    /// <summary>
    /// Envoy service factory bound to RealTimeVILibBindingKeyword that provides the target display
    /// formatter interface, with no immediate-bind flag.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition _OwningPart)
    {
        // Omitting ImmediateBind here, unlike in bh and bi, means nothing in this metadata asks
        // for the service to be bound right away.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.MocCommon.Design.IProvideTargetDisplayFormatter"} },
                    {"BindsToKeywords", new string[]{"RealTimeVILibBindingKeyword"} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554508}
            }),
        };
    }
    
    /// <summary>
    /// Exports a view model provider tied to a diagram type by its full name, with a
    /// PresentationTypes value and a NonShared creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition _OwningPart)
    {
        // NonShared is the only such policy in this class; it makes MEF build a new instance for
        // each import instead of reusing one.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.Shell.IProvideViewModels"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"DiagramType", "NationalInstruments.VI.Design.VIDiagramControl"},
                    {"PresentationTypes", ""},
                    {"ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared},
                }
                },
                {"Accessors", 33554514}
            }),
        };
    }
    
    /// <summary>
    /// Exports a JSON serializer helper for refnums under its own interface name, with no metadata
    /// besides ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition _OwningPart)
    {
        // With no policy key and no filter metadata, any import of this contract may receive this
        // export under the default sharing rules.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper"},
                }
                },
                {"Accessors", 33554517}
            }),
        };
    }
    
    /// <summary>
    /// Exports a basic object conversion transformer under its interface name, with only
    /// ExportTypeIdentity in the metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition _OwningPart)
    {
        // No creation policy key is set, unlike the refnum converter in bf, so the two conversion
        // exports may be shared differently.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"},
                }
                },
                {"Accessors", 33554519}
            }),
        };
    }
    
    /// <summary>
    /// Exports a refnum converter with a shared creation policy, so one converter instance serves
    /// every import in a container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition _OwningPart)
    {
        // ExportTypeIdentity matches the contract name, which keeps typed imports of this
        // converter interface resolvable.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter"},
                    {"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared},
                }
                },
                {"Accessors", 33554520}
            }),
        };
    }
    
    /// <summary>
    /// Envoy service factory bound to the RemoteExecutionTarget keyword that provides the startup
    /// application manager interface.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition _OwningPart)
    {
        // Unlike aj and ba, binding here depends only on the element keyword, not on the model
        // definition type or the owning target.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.IStartupApplicationManager"} },
                    {"BindsToKeywords", new string[]{"RemoteExecutionTarget"} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554523}
            }),
        };
    }
    
    /// <summary>
    /// Envoy service factory bound to RealTimeVILibBindingKeyword that provides two interfaces as
    /// separate elements and asks to be bound immediately.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition _OwningPart)
    {
        // The two ProvidedInterface entries are listed one per element, so each interface name is
        // its own value in the metadata array.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"} },
                    {"BindsToKeywords", new string[]{"RealTimeVILibBindingKeyword"} },
                    {"ImmediateBind", new bool[]{true} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554526}
            }),
        };
    }
    
    /// <summary>
    /// Envoy service factory bound to RealTimeVILibBindingKeyword with ImmediateBind set, providing
    /// a repository manager service and a bind-on-targeted service.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition _OwningPart)
    {
        // The first ProvidedInterface element joins two type names with a comma while the second
        // stands alone, so this array has two elements even though it names three types.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(_OwningPart, new Dictionary<string,object>
            {
                {"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                {"Metadata", new Dictionary<string,object>
                {
                    {"ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.RegisterRepositoryManagerService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"} },
                    {"BindsToKeywords", new string[]{"RealTimeVILibBindingKeyword"} },
                    {"ImmediateBind", new bool[]{true} },
                    {"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"},
                }
                },
                {"Accessors", 33554528}
            }),
        };
    }
}
