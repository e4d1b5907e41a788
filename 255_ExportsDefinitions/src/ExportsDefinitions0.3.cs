/*
 * Builds MEF export definitions for a series of composable parts. Each internal static method
 * passes the part definition it receives, together with a flat list of alternating keys and
 * values, to CachingStub0.CreateExportDefinition, and returns the results in a new array. The keys
 * give the contract name, a nested metadata set, in two cases a member kind, and an Accessors
 * number that is passed through without being read here. No state is shared and no call order is
 * needed, because each method stands alone and builds a fresh array on every call. Across every
 * call in this file, c receives two key/value pairs, d three and e four.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Returns one INamespaceSchema export with Shared policy, so within one container MEF gives
  /// every importer the same instance; its metadata pairs a namespace name with a SchemaVersion
  /// that is held as a string, not a number.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zc(ComposablePartDefinition @as)
  {
    // ExportTypeIdentity and the System.ComponentModel.Composition.CreationPolicy key are MEF's
    // own metadata names, so they take part in import matching, and the identity must equal the
    // contract's full type name for typed imports to bind.
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555251))
    };
  }

  /// <summary>
  /// One IProcessServiceBuilder export whose AssociatedNamespaces holds a single namespace; the
  /// value is an array even with one element, so code reading the metadata gets a string[] rather
  /// than a string.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zd(ComposablePartDefinition @as)
  {
    // IsRestrictedToInternalNamespaces is stored as a boxed bool false, so a reader must unbox it
    // as bool; giving it another type here would make that cast throw.
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555252))
    };
  }

  /// <summary>
  /// Same shape as zd but with a different single associated namespace and its own Accessors
  /// number; the ContractName and ExportTypeIdentity strings must stay identical to the builder
  /// interface's full name or imports of it will not match.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ze(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555253))
    };
  }

  /// <summary>
  /// The AssociatedNamespaces array here has two entries, so this export carries both namespaces in
  /// the order written.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zf(ComposablePartDefinition @as)
  {
    // zp builds exactly this metadata with the same two namespaces in the same order, so the
    // Accessors value is the only argument that tells the two apart.
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555255))
    };
  }

  /// <summary>
  /// One of seven builder exports here with the identical single-namespace metadata (zg, zk, zn,
  /// zu, zx, zz, aae); only the Accessors number differs, so any edit to that shared metadata has
  /// to be repeated in each.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zg(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555256))
    };
  }

  /// <summary>
  /// Exports an accessory helper contract with NonShared policy, so MEF creates a new instance for
  /// each import instead of reusing one; the metadata holds only the type identity and that policy,
  /// hence the two-pair c call.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zh(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IAccessoryHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IAccessoryHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555257))
    };
  }

  /// <summary>
  /// Chassis helper export, built like zh: two metadata pairs, NonShared, and a contract name equal
  /// to its ExportTypeIdentity.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zi(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IChassisHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IChassisHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555258))
    };
  }

  /// <summary>
  /// Connector helper export, also NonShared; the helpers zh, zi, zj, zl and zm and the two
  /// FilteredRule exports near the end are the only NonShared exports in this file.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zj(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IConnectorHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IConnectorHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555259))
    };
  }

  /// <summary>
  /// Another single-namespace builder export with zg's metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zk(ComposablePartDefinition @as)
  {
    // Accessors is 33555260 here, one above zj's and two below zl's; the type exports' values rise
    // through the file but with gaps, so a new method's value cannot be worked out from its
    // position.
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555260))
    };
  }

  /// <summary>
  /// Module helper export, NonShared like the other helpers, with the same two-pair metadata shape.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zl(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IModuleHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IModuleHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555262))
    };
  }

  /// <summary>
  /// Device helper export; only the names and the Accessors number differ from zl.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zm(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IDeviceHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IDeviceHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555263))
    };
  }

  /// <summary>
  /// Single-namespace builder export, identical in metadata to zg.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zn(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555265))
    };
  }

  /// <summary>
  /// Exports a method rather than a type, so the outer call takes four pairs: it adds a MembertType
  /// entry set to MemberTypes.Method, and any code looking up that key must spell it exactly as it
  /// appears here.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zo(ComposablePartDefinition @as)
  {
    // ExportTypeIdentity names a type followed by a parenthesized parameter type under the
    // XmlParserFactoryMethod contract; XmlLocalName and XmlNamespace are one-element arrays
    // pairing one element name with one XML namespace, and the Accessors number lies in a
    // different range from the type exports.
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[] {"EnvoySuperimpositionContainer"}, "XmlNamespace", new[] {"http://www.ni.com/SystemDesigner/EnvoyManagement"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemModel.Envoys.EnvoySuperimpositionContainer(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100668657))
    };
  }

  /// <summary>
  /// Two-namespace builder export whose metadata matches zf entry for entry.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zp(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555271))
    };
  }

  /// <summary>
  /// Envoy service factory export with no creation-policy entry; ProvidedInterface and
  /// BindsToModelDefinitionType are one-element string arrays that name types by full name, so
  /// renaming those types means updating these strings too.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zq(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[] {"NationalInstruments.SourceModel.Envoys.IInitializeMirroringEnvoys"}, "BindsToModelDefinitionType", new[] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555278))
    };
  }

  /// <summary>
  /// Returns four exports instead of one, each under a different contract but built from the same
  /// part definition, Accessors value and Weight, so callers enumerating the result get four
  /// definitions in the order listed.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zr(ComposablePartDefinition @as)
  {
    // Weight is the float 0.03f in every entry; a reader must unbox it as float, because unboxing
    // a boxed float as double throws InvalidCastException, and aad stores its Weight as a double
    // instead.
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SystemModel.Envoys.SystemDesignerProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.03f, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemModel.Envoys.SystemDesignerProjectInitialization"), "Accessors", 33555281)),
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.03f, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", 33555281)),
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProjectCreationParticipant", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.03f, "ExportTypeIdentity", "NationalInstruments.Shell.IProjectCreationParticipant"), "Accessors", 33555281)),
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.03f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", 33555281))
    };
  }

  /// <summary>
  /// A second Shared INamespaceSchema export, for another namespace and with SchemaVersion again a
  /// string; this file alone holds two exports of that contract, so only a collection import can
  /// receive both without a cardinality failure.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zs(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/EnvoyManagement", "SchemaVersion", "5.0.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555282))
    };
  }

  /// <summary>
  /// Envoy service factory export that offers a dirty-state notification interface and binds to one
  /// model definition type; like zq, it has no creation-policy entry.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zt(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[] {"NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToModelDefinitionType", new[] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555284))
    };
  }

  /// <summary>
  /// Single-namespace builder export with zg's metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zu(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555285))
    };
  }

  /// <summary>
  /// The contract name carries a parenthesized type argument in the same form as its
  /// ExportTypeIdentity, so an import must use that full string, not the bare interface name, to
  /// match; SupportedTags is a one-element array.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zv(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemManagement.INetworkConfigurationBackEnd)", "Metadata", StandardDictionaryGeneratorStub.d("SupportedTags", new[] {"NetworkConfiguration"}, "ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemManagement.INetworkConfigurationBackEnd)", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555297))
    };
  }

  /// <summary>
  /// Builder export tied only to the common namespace, as ze is; the two differ only in their
  /// Accessors number.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zw(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555301))
    };
  }

  /// <summary>
  /// Same single-namespace builder metadata as zg.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zx(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555303))
    };
  }

  /// <summary>
  /// Network hardware discovery export, Shared, with only type identity and policy in its metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zy(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.INetworkHardwareDiscovery", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.INetworkHardwareDiscovery", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555305))
    };
  }

  /// <summary>
  /// The last of the seven builder exports that share zg's metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> zz(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555310))
    };
  }

  /// <summary>
  /// Returns two Shared exports under different contracts whose arguments are identical apart from
  /// the contract and identity strings, including one shared Accessors value.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aaa(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555326)),
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDeploymentManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDeploymentManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555326))
    };
  }

  /// <summary>
  /// Discovery back-end factory export; aac builds identical metadata, so this contract has two
  /// exports and only the Accessors number separates them.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aab(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555329))
    };
  }

  /// <summary>
  /// Duplicate of aab's metadata with the next Accessors value.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aac(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555330))
    };
  }

  /// <summary>
  /// Welcome card view model export whose Weight is the double 0.2d and which has no
  /// creation-policy entry; code that reads Weight from both this export and zr's has to handle a
  /// double here and a float there.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aad(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.2d, "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.IWelcomeCardViewModel"), "Accessors", 33555331))
    };
  }

  /// <summary>
  /// Single-namespace builder export with zg's metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aae(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555352))
    };
  }

  /// <summary>
  /// Envoy service factory export with four metadata pairs: ProvidedInterface holds two strings,
  /// the first joining several type names with commas, BindsToKeywords holds one keyword, and
  /// ImmediateBind is a one-element bool array.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aaf(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new[] {"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToKeywords", new[] {"NationalInstruments.SystemDesigner.SystemDiagram.Moc"}, "ImmediateBind", new[] {true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555353))
    };
  }

  /// <summary>
  /// Second method export, built like zo: the outer call adds the MembertType pair, and the
  /// identity names a terminal type with a parenthesized create-info parameter, registered for one
  /// XML element name and namespace.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aag(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[] {"PlaceholderMoveableTerminal"}, "XmlNamespace", new[] {"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.SourceModel.PlaceholderMoveableTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100669228))
    };
  }

  /// <summary>
  /// FilteredRule export with NonShared policy, so each import gets a fresh rule instance, bound to
  /// one keyword.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aah(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("BindsToKeywords", new[] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555358))
    };
  }

  /// <summary>
  /// Same contract and policy as aah, but BindsToKeywords has two entries, the second a short name
  /// with no namespace prefix.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aai(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.d("BindsToKeywords", new[] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555361))
    };
  }

  /// <summary>
  /// Builder export associated with two namespaces in the order written, including a core namespace
  /// that appears nowhere else in this file.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aaj(ComposablePartDefinition @as)
  {
    return new[]
    {
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new[] {"http://www.ni.com/SystemDesigner/SystemModelCore", "http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555366))
    };
  }
}
