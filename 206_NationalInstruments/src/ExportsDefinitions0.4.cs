/*
 * Supplies fixed MEF export descriptions. Each static method takes a ComposablePartDefinition and
 * returns a new ExportDefinition array with one entry per contract name. Every entry comes from
 * CachingStub0.CreateExportDefinition, which gets that same part definition and a nested argument
 * list holding ContractName, Metadata and Accessors, plus MembertType for method exports. The
 * methods share no state and read nothing but their argument, so they can be called in any order
 * and any number of times. Metadata keys such as ExportTypeIdentity and
 * System.ComponentModel.Composition.CreationPolicy are the ones MEF checks when it matches imports
 * to exports.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Describes one IStorageType export. Its metadata carries a unique id string, a display name,
  /// null SmallImage and LargeImage values, and a Weight of 0.99f. The (object)0.99f cast stores a
  /// boxed System.Single, so code that unboxes Weight must cast to float; unboxing it as double
  /// throws InvalidCastException.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ry(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    // Arguments alternate between a key string and its value, so a key must stay directly before
    // its value when entries are edited. In every call in this class the helper letter matches the
    // pair count: b takes one pair, c two, and so on up to h with seven. Here d takes three pairs
    // and h takes seven, so adding or removing a pair means switching to the helper for the new
    // count.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IStorageType", "Metadata", StandardDictionaryGeneratorStub.h("UniqueId", "{E5888B3E-341F-48F5-B979-051ABE86182D}", "Scheme", "", "Name", "?: NationalInstruments.SourceModel.ZipFileStorageType", "SmallImage", null, "LargeImage", null, "Weight", (object)0.99f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IStorageType"), "Accessors", (object)33555893))
    };
  }
  /// <summary>
  /// Describes a method export under the XmlParserFactoryMethod contract for the NestedDiagram
  /// element. MembertType is MemberTypes.Method, and ExportTypeIdentity is a signature string in
  /// the form Name(ParameterType). An import only matches if it asks for that exact identity
  /// string.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> rz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    // The outer call uses e instead of d because method exports add a fourth pair, MembertType.
    // XmlLocalName and XmlNamespace are one-element string arrays, not plain strings. Code that
    // reads them must expect string[].
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NestedDiagram"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.NestedDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100679904))
    };
  }
  /// <summary>
  /// Has the same shape as rz, for the RootDiagram element. Only the local name, the identity
  /// signature and the Accessors value differ, so a change to the shared layout has to be repeated
  /// in each of these parser-factory methods.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RootDiagram"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.RootDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100679953))
    };
  }
  /// <summary>
  /// Describes a second IStorageType export with its own unique id. It sets Scheme to "file", uses
  /// a non-ASCII display name, and gives relative paths for the 16x16 and 32x32 images. Its Weight
  /// is a boxed float 1f, higher than the 0.99f in ry. Because both weights are Single, comparing
  /// them needs no type conversion.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IStorageType", "Metadata", StandardDictionaryGeneratorStub.h("UniqueId", "{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}", "Scheme", "file", "Name", "本计算机", "SmallImage", "Shell/Images/FileStorage_16x16.png", "LargeImage", "Shell/Images/FileStorage_32x32.png", "Weight", (object)1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IStorageType"), "Accessors", (object)33555951))
    };
  }
  /// <summary>
  /// Parser-factory method export for the BorderNodeTerminal element. It has the same layout as rz,
  /// and its identity signature names BorderNodeTerminal with an IElementCreateInfo parameter.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BorderNodeTerminal"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.BorderNodeTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100680372))
    };
  }
  /// <summary>
  /// The XML local name here is "Terminal", while the identity signature names NodeTerminal. A
  /// lookup by element name uses "Terminal", and type-identity matching uses the NodeTerminal
  /// signature. Renaming one therefore leaves the other unchanged.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"Terminal"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100680708))
    };
  }
  /// <summary>
  /// Parser-factory method export for the WireTerminal element. It has the same layout as rz, and
  /// the element name and the signature type name are the same here.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> se(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WireTerminal"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.WireTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100681323))
    };
  }
  /// <summary>
  /// Returns two entries with the same Accessors value and the same ExportType string, one under
  /// IWireAutoRouter and one under IWiringMetadata. This exposes one member under two contracts.
  /// Each entry's ExportTypeIdentity equals its own contract name, so an edit to one entry's
  /// ExportType or ComponentOrder needs the matching edit in the other.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    // CreationPolicy is NonShared, so MEF only pairs this export with imports that allow
    // non-shared instances. Each satisfied import gets its own new instance instead of a
    // container-wide one. ComponentOrder is a boxed int 0.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWireAutoRouter", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)0, "ExportType", "PlatformFrameworkManhattanRouter", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWireAutoRouter", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556050)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWiringMetadata", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)0, "ExportType", "PlatformFrameworkManhattanRouter", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWiringMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556050))
    };
  }
  /// <summary>
  /// Follows the same two-contract pattern as sf for IWireRoutingAlgorithm. The IWiringMetadata
  /// contract now has an export from sf and another from sg, both with ComponentOrder 0. Only their
  /// ExportType strings, PlatformFrameworkManhattanRouter and
  /// PlatformFrameworkManhattanRoutingAlgorithm, tell the two apart.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)0, "ExportType", "PlatformFrameworkManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556051)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWiringMetadata", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)0, "ExportType", "PlatformFrameworkManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWiringMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556051))
    };
  }
  /// <summary>
  /// Describes an IAssemblyResources export with an AssemblyName and a ProvidedResourcesPrefix. No
  /// CreationPolicy key is present. MEF treats a missing key as Any, so imports requiring either
  /// shared or non-shared instances can match this export.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.d("AssemblyName", "NationalInstruments.PlatformFramework", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", (object)33556068))
    };
  }
  /// <summary>
  /// Exports CustomDataValueSerializationManager with CreationPolicy Shared. One container hands
  /// the same instance to every importer. An import that explicitly requires NonShared will not
  /// match this export.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> si(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    // Uses c because there are two metadata pairs: the type identity and the creation policy.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Persistence.CustomDataValueSerializationManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.Persistence.CustomDataValueSerializationManager", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556077))
    };
  }
  /// <summary>
  /// Exports an ICustomTypeSerializer whose TypePrefix metadata is "DotNet". It has no
  /// creation-policy key, so MEF applies the Any default as in sh.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.ICustomTypeSerializer", "Metadata", StandardDictionaryGeneratorStub.c("TypePrefix", "DotNet", "ExportTypeIdentity", "NationalInstruments.CommonModel.ICustomTypeSerializer"), "Accessors", (object)33556084))
    };
  }
  /// <summary>
  /// Exports ParsableNamespaceSchemaManager as Shared, the same way si does. All importers in one
  /// container receive a single instance.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Persistence.ParsableNamespaceSchemaManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.Persistence.ParsableNamespaceSchemaManager", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556089))
    };
  }
  /// <summary>
  /// Exports an IEnvoyServiceFactory. Its ProvidedInterface array holds one string with three type
  /// names joined by commas, so code reading it has to split on commas to see each name. Weight is
  /// (object)0.5 with no f suffix, which makes it a boxed System.Double, unlike the float weights
  /// in ry and sb. CreationPolicy is NonShared, and this entry carries no BindsTo key.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Persistence.UserSettingsSerializer,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "Weight", (object)0.5, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556092))
    };
  }
  /// <summary>
  /// Exports IProvideProjectInformation with ExportTypeIdentity as its only metadata pair, which is
  /// why the single-pair helper b is used.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"), "Accessors", (object)33556094))
    };
  }
  /// <summary>
  /// Parser-factory method export for the ParsableNamespace element. Its identity signature names a
  /// type in the Persistence namespace, not the SourceModel root like the diagram and terminal
  /// factories.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ParsableNamespace"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Persistence.ParsableNamespace(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100682678))
    };
  }
  /// <summary>
  /// Exports an INamespaceSchema as Shared. NamespaceName holds the same string as every
  /// XmlNamespace value in this class. SchemaVersion is kept as a plain string, not a parsed
  /// version.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> so(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/PlatformFramework", "SchemaVersion", "6.2.0f2", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556101))
    };
  }
  /// <summary>
  /// Exports ParsedElementFactory with only its type identity, using the one-pair helper b as in
  /// sm.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Persistence.ParsedElementFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.Persistence.ParsedElementFactory"), "Accessors", (object)33556136))
    };
  }
  /// <summary>
  /// Exports an IEnvoyServiceFactory that provides IInitializeEnvoy. It is bound through
  /// BindsToModelDefinitionType to "SparseEnvoyManager", the same string that st sets as its
  /// ModelDefinitionType. Changing either string breaks the pairing between the two entries.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new string[]{"SparseEnvoyManager"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556504))
    };
  }
  /// <summary>
  /// Returns two entries with identical metadata and the same Accessors value. The first is under
  /// the XmlParserFactoryMethod contract, and the second is under the bare contract name
  /// "ExportDefinitionFactory", which has no namespace. The parser entry comes first, so
  /// enumeration yields it before the factory entry.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    // ModelDefinitionType adds a fourth metadata pair, which is why the inner helper here is e and
    // not the d used by the plain parser factories.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"EnvoyManagerFile"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "EnvoyManagerFile", "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.EnvoyManagerFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685231)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"EnvoyManagerFile"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "EnvoyManagerFile", "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.EnvoyManagerFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685231))
    };
  }
  /// <summary>
  /// Exports DefinitionFactory with only its type identity as metadata.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ss(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.DefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.DefinitionFactory"), "Accessors", (object)33556550))
    };
  }
  /// <summary>
  /// Describes SparseEnvoyManager under both the parser and factory contracts, in the same order as
  /// sr. StaticBindingKeywords is a one-element array, and EnableLinking is a boxed bool false.
  /// With six metadata pairs, the inner helper is g.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> st(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.g("XmlLocalName", new string[]{"SparseEnvoyManager"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "SparseEnvoyManager", "StaticBindingKeywords", new string[]{"SparseEnvoyManager"}, "EnableLinking", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.SparseEnvoyManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685546)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.g("XmlLocalName", new string[]{"SparseEnvoyManager"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "SparseEnvoyManager", "StaticBindingKeywords", new string[]{"SparseEnvoyManager"}, "EnableLinking", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.SparseEnvoyManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685546))
    };
  }
  /// <summary>
  /// Declares the NullTarget element under both contracts. Here the ExportDefinitionFactory entry
  /// comes first, the reverse of sr and st, and the metadata pairs start with ModelDefinitionType.
  /// The identity is the generic Element(IElementCreateInfo) signature, shared with sy and tb. Type
  /// identity alone therefore cannot separate these exports; ModelDefinitionType and XmlLocalName
  /// do.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> su(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "NullTarget", "StaticBindingKeywords", new string[]{"NullTarget"}, "XmlLocalName", new string[]{"NullTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685591)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "NullTarget", "StaticBindingKeywords", new string[]{"NullTarget"}, "XmlLocalName", new string[]{"NullTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685591))
    };
  }
  /// <summary>
  /// Service factory providing ITargetInfoService. BindsToKeywords is "NullTarget", the same value
  /// as su's StaticBindingKeywords, so this links the service to that element by keyword rather
  /// than by model definition type.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}, "BindsToKeywords", new string[]{"NullTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556574))
    };
  }
  /// <summary>
  /// Service factory providing ICreateItemsInScopeRules, bound to the NullTarget keyword in the
  /// same way as sv.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[]{"NullTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556575))
    };
  }
  /// <summary>
  /// Service factory whose single ProvidedInterface string joins three interface names with commas,
  /// as in sl. It is bound to the "SourceFileReference" keyword.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ISourceFileReferenceService,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToKeywords", new string[]{"SourceFileReference"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556601))
    };
  }
  /// <summary>
  /// Mirrors su for the DefaultTarget element. The factory entry comes first, the identity is the
  /// shared Element signature, and the model type, keyword and local name are all "DefaultTarget".
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "DefaultTarget", "StaticBindingKeywords", new string[]{"DefaultTarget"}, "XmlLocalName", new string[]{"DefaultTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685775)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "DefaultTarget", "StaticBindingKeywords", new string[]{"DefaultTarget"}, "XmlLocalName", new string[]{"DefaultTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685775))
    };
  }
  /// <summary>
  /// Provides ICreateItemsInScopeRules for the DefaultTarget keyword. Its metadata differs from sw
  /// only in BindsToKeywords, so that keyword decides which target each service applies to.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[]{"DefaultTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556606))
    };
  }
  /// <summary>
  /// Provides ITargetInfoService for the DefaultTarget keyword, matching sv's layout for
  /// NullTarget.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ta(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}, "BindsToKeywords", new string[]{"DefaultTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556607))
    };
  }
  /// <summary>
  /// Declares RepositoryManagerDefinition under both contracts, factory entry first, with
  /// EnableLinking false. Unlike su and sy, it carries no StaticBindingKeywords, so keyword-based
  /// service bindings do not apply to it. Service bindings reach it through its model definition
  /// type instead, as in tc.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "RepositoryManagerDefinition", "EnableLinking", (object)false, "XmlLocalName", new string[]{"RepositoryManagerDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685969)), 
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "RepositoryManagerDefinition", "EnableLinking", (object)false, "XmlLocalName", new string[]{"RepositoryManagerDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100685969))
    };
  }
  /// <summary>
  /// Service factory bound by BindsToModelDefinitionType to "RepositoryManagerDefinition", the
  /// model type set in tb. Here ProvidedInterface lists its two interfaces as separate array
  /// elements instead of one comma-joined string, so code reading this key sees both forms in this
  /// class.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
      CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IRepositoryManagerDefinitionService", "NationalInstruments.SourceModel.Envoys.IEnvoyOwnershipService"}, "BindsToModelDefinitionType", new string[]{"RepositoryManagerDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556639))
    };
  }
}
