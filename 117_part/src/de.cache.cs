/*
 * Supplies export descriptions for composable parts: each method takes the
 * ComposablePartDefinition it describes and returns a new array of one or two ExportDefinition
 * objects, each built by CachingStub0.CreateExportDefinition from that part plus a ContractName, a
 * Metadata set and an Accessors integer. The methods keep no state and none calls another, so any
 * of them can be called in any order or repeatedly, getting freshly allocated arrays each time.
 * What ties them together is repeated literal text: binding keywords, model definition type names,
 * catalog kind names and file extensions declared in one method are named again in others. Those
 * strings must stay identical across methods, as the comments below point out case by case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.ComponentModel.Composition;

/// <summary>
/// Holds only internal static methods of the shape IEnumerable&lt;ExportDefinition&gt;
/// M(ComposablePartDefinition part) and no fields. Across this file the helper letter at each call
/// site tracks the number of name/value pairs passed: c gets two, d three, e four, f five and j
/// nine. Type exports pass ContractName, Metadata and Accessors to d; method exports add a
/// MembertType pair and so use e on the outside. Type exports carry Accessors values near 33554xxx
/// and method exports values near 100663xxx to 100664xxx.
/// </summary>
internal static class ExportsDefinitions0
{
  /// <summary>
  /// Envoy service factory bound by model definition type to ProjectSettings. Its ProvidedInterface
  /// array has length one, and that single element is one comma-joined string carrying five type
  /// names, so counting elements and counting interfaces give different answers.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata74_015C8E73_2B89_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    // Accessors 33554434 is the smallest value in the file; it and every other Accessors integer
    // here is passed as an explicit System.Int32 cast.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Resctricted.ExternalCode.SharedLibrary.SourceModel.SharedLibraryOverloadGroupEnvoyIndexUpdateService,NationalInstruments.SourceModel.FunctionSignatureEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.SourceFileEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[]{"ProjectSettings"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554434)) };
  }

  /// <summary>
  /// IProcessServiceBuilder export tied through AssociatedNamespaces to the DllLibrary system-model
  /// namespace, with IsRestrictedToInternalNamespaces false. The key
  /// System.ComponentModel.Composition.CreationPolicy is the metadata name MEF reads for a part's
  /// creation policy, and Shared there means one instance is handed to every importer.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata98_0446C3F4_F94B_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    // Apart from Accessors 33554446, the arguments are identical to those of
    // Metadata104_03150D89_3B43_0000_0F83_0050BA3B3553, which uses 33554447; the Accessors integer
    // is the only thing telling the two exports apart, so copying one without changing that value
    // produces two definitions from identical arguments.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/DllLibrary/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554446)) };
  }

  /// <summary>
  /// Second builder export for the same DllLibrary namespace and policy as the method above.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata104_03150D89_3B43_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/DllLibrary/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554447)) };
  }

  /// <summary>
  /// Supplies IDocumentNotEditableDialog for models whose definition type is the external-code
  /// SharedLibrary. Binding is by BindsToModelDefinitionType, so the qualified name must stay equal
  /// to the ModelDefinitionType declared by Metadata44_09B024A3_B342_0000_0F83_0050BA3B3555, the
  /// SharedLibrary parser export.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata79_046A2409_BF42_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IDocumentNotEditableDialog"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554448)) };
  }

  /// <summary>
  /// Provides IIconLayerProvider for SharedLibrary models unless the ContentReference keyword is
  /// present. This is the only envoy factory here with an ExcludedIfKeywords list; the palette
  /// loader Metadata90_09EF3D89_0147_0000_0F83_0050BA3B3553 uses the same key with Fpga.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata80_04619F7A_2842_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IIconLayerProvider"}, "ExcludedIfKeywords", new string[]{"ContentReference"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554449)) };
  }

  /// <summary>
  /// Execution-related envoy factory bound by keyword to SharedLibraryEntryPointContent.Moc with
  /// ImmediateBind given as a one-element bool array. Of its four ProvidedInterface elements, three
  /// are or contain ILockDocument, mixing comma-joined chains with single names. The keyword is the
  /// one Metadata85_00FA1E4C_D745_0000_0F83_0050BA3B3553 declares in StaticBindingKeywords, so the
  /// two strings must change together.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata83_047992E5_EB41_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    // Metadata117_09C4A1DD_1710_0000_0F83_0050BA3B3553 binds this same keyword for a
    // compiler-service chain; the two exports differ in interfaces and Accessors only.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554452)) };
  }

  /// <summary>
  /// Same shape as the entry-point execution factory above, but keyed on SharedLibrary.Moc, the
  /// first static keyword of the SharedLibrary parser export. Its three ProvidedInterface elements
  /// leave out IFunctionExecutionService.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata85_048D6C2E_8E44_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554454)) };
  }

  /// <summary>
  /// Catalog item for the DllDotNetInterface process kind. Keys, Types and SerializedValues each
  /// wrap one inner sequence, and the inner sequences line up by index: index 0 pairs
  /// ModelDefinitionTypeLocalName with String and DotNetInterface, index 3 pairs
  /// AlwaysCreateProcess with Boolean and the text False. A value only means something against the
  /// key and type at the same index, so all three must keep four entries in the same order.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata92_048D6C2E_8E44_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    // The QualifiedNameString value DotNetInterface.dni ends in .dni, the extension the
    // DotNetInterface document type registers. ExpandedKindName names the kind declared by the
    // next method, and AccessModifier is passed as a typed CatalogAccessModifier value rather than
    // text.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}Process.DllDotNetInterface", "ExpandedKindName", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}Process.DllDotNetInterface", "AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published, "ErrorMessage", null, "Keys", new IEnumerable<System.String>[]{new System.String[]{"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeNamespaceName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new IEnumerable<System.Type>[]{new System.Type[]{typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Boolean)}}, "SerializedValues", new IEnumerable<System.String>[]{new System.String[]{"DotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler", "DotNetInterface.dni", "False"}}, "MetadataErrorMessages", new System.String[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (System.Int32)33554460)) };
  }

  /// <summary>
  /// Declares the DllDotNetInterface kind as concrete, with IsAbstract false and base kind
  /// Process.Software in the system-model namespace. The catalog item above points at this kind
  /// through the identical qualified name.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata94_048D6C2E_8E44_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}Process.DllDotNetInterface", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "IsAbstract", false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (System.Int32)33554461)) };
  }

  /// <summary>
  /// IProcessServiceBuilder associated with the native back-end compiler namespace, Shared,
  /// Accessors 33554462.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata96_09322342_7843_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554462)) };
  }

  /// <summary>
  /// Same metadata as the previous method with Accessors 33554463, repeating the pattern of the two
  /// DllLibrary builders earlier, which also differ by one in Accessors and nothing else.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata73_09322342_7843_0000_0F83_0050BA3B3554(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554463)) };
  }

  /// <summary>
  /// Catalog item for the DllLibrary process kind, built like the DotNetInterface item but with
  /// AccessModifier passed first. Its SerializedValues give SharedLibrary as the local name, the
  /// external-code namespace, Library.sli and False. Library.sli carries the .sli extension of the
  /// SharedLibrary document type, and SharedLibrary is also the ModelDefinitionTypeLocalName in the
  /// display-info export near the end.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata105_096C052D_7F43_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/DllLibrary/SystemModel}Process.DllLibrary", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/DllLibrary/SystemModel}Process.DllLibrary", "ErrorMessage", null, "Keys", new IEnumerable<System.String>[]{new System.String[]{"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeNamespaceName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new IEnumerable<System.Type>[]{new System.Type[]{typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Boolean)}}, "SerializedValues", new IEnumerable<System.String>[]{new System.String[]{"SharedLibrary", "http://www.ni.com/ExternalCode", "Library.sli", "False"}}, "MetadataErrorMessages", new System.String[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (System.Int32)33554465)) };
  }

  /// <summary>
  /// Kind export for Process.DllLibrary with the same base kind and flags as the DllDotNetInterface
  /// kind. The DllLibrary catalog item's ExpandedKindName and the display info's
  /// FullyQualifiedCatalogItemName both spell this qualified name.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata102_096C052D_7F43_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/DllLibrary/SystemModel}Process.DllLibrary", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (System.Int32)33554466)) };
  }

  /// <summary>
  /// INamespaceSchema export giving a schema version string for the DllLibrary system-model
  /// namespace, Shared. Three other schema exports in this file follow the same four-pair pattern
  /// for other namespaces.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata80_097ED123_9348_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/DllLibrary/SystemModel", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554467)) };
  }

  /// <summary>
  /// Compiler-service envoy factory bound to DotNetEntryPoint.Moc with ImmediateBind. The first
  /// ProvidedInterface element chains seven names from CompilerService to EnvoyService; the second
  /// is IBindOnTargetedService alone. The keyword matches the StaticBindingKeywords entry of the
  /// DotNetEntryPoint parser export.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata97_09A95823_D16C_0000_0F83_0050BA3B3554(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetEntryPoint.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554476)) };
  }

  /// <summary>
  /// Same interface list as the previous method, keyed on DotNetInterface.Moc, the first static
  /// keyword of the DotNetInterface parser export. The four compiler-service factories in this file
  /// differ only in keyword and Accessors.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata79_09A95823_D16C_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554480)) };
  }

  /// <summary>
  /// Target compile handler factory for the InProcessNativeDesktopTarget keyword.
  /// Metadata74_094F16DC_E742_0000_0F83_0050BA3B3555 carries the same metadata with Accessors
  /// 33554503 instead of 33554483, so two exports name that keyword.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata93_09B554D7_F04B_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554483)) };
  }

  /// <summary>
  /// Third compiler-service factory, keyed on SharedLibraryEntryPointContent.Moc;
  /// Metadata83_047992E5_EB41_0000_0F83_0050BA3B3553 names the same keyword for execution services.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata117_09C4A1DD_1710_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554490)) };
  }

  /// <summary>
  /// Fourth compiler-service factory, keyed on SharedLibrary.Moc, the keyword
  /// Metadata85_048D6C2E_8E44_0000_0F83_0050BA3B3553 also uses, with Accessors 33554497.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata92_09C4A1DD_1710_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554497)) };
  }

  /// <summary>
  /// Target compile handler factory for RemoteExecutionTarget; of the three
  /// ITargetCompileHandlerFactory exports here, it is the only one not tied to
  /// InProcessNativeDesktopTarget.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata77_09C72B19_7510_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[]{"RemoteExecutionTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554502)) };
  }

  /// <summary>
  /// Repeats the metadata of Metadata93_09B554D7_F04B_0000_0F83_0050BA3B3555; only the Accessors
  /// value differs.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata74_094F16DC_E742_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554503)) };
  }

  /// <summary>
  /// Schema export for the external code interface namespace, Shared, with its own version text.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata130_09BA7CFC_2D71_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/ExtCodeInterface", "SchemaVersion", "4.8.0d1", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554511)) };
  }

  /// <summary>
  /// ITypeServiceProvider export that requires the ReferenceType keyword, supplying palette item
  /// and loader interfaces plus ITypeAssetProvider, with Shared creation policy.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata111_09C95425_9772_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IContextPaletteItemsProvider,NationalInstruments.SourceModel.IPaletteLoader", "NationalInstruments.SourceModel.ITypeAssetProvider"}, "RequiredKeywords", new string[]{"ReferenceType"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554517)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IContextPaletteItemsProvider,NationalInstruments.SourceModel.IPaletteLoader", "NationalInstruments.SourceModel.ITypeAssetProvider"}, "RequiredKeywords", new string[]{"ReferenceType"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554517)) };
  }

  /// <summary>
  /// Envoy factory bound by model definition type to DotNetEntryPoint. ImmediateBind and
  /// MustSignalModelLoadedFromUIThread are each a one-element bool array holding true, and the
  /// three ProvidedInterface elements pair IMethodCallTarget with IDependencyTargetExport and add
  /// IBindOnLoadedService. Metadata98_048AB93F_1148_0000_0F83_0050BA3B3550 gives
  /// SharedLibraryEntryPoint the same set.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata83_09C95823_D16C_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetEntryPoint"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554518)) };
  }

  /// <summary>
  /// Method-level export: MembertType is MemberTypes.Method and the contract is
  /// XmlParserFactoryMethod. It maps the XML element DotNetEntryPointDiagramParameterCacheInfo in
  /// the native back-end compiler namespace to a factory whose ExportTypeIdentity is written as a
  /// signature taking IElementCreateInfo.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata57_09C95E4A_9972_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    // When MEF matches a contract-based import that sets a required type identity, it compares
    // that identity with ExportTypeIdentity. Editing the signature text therefore changes which
    // imports accept this factory, even though the contract name stays XmlParserFactoryMethod for
    // every parser export.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetEntryPointDiagramParameterCacheInfo"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEntryPointDiagramParameterCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100663874)) };
  }

  /// <summary>
  /// Parser factory for DotNetEntryPointSignatureCache elements; Accessors 100663885 lies in the
  /// method-level range all parser exports here use.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata49_099E128A_1F73_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetEntryPointSignatureCache"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEntryPointSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100663885)) };
  }

  /// <summary>
  /// Maps the XML name DotNetEnumParameterType to a factory whose identity names
  /// DotNetEnumParameterDataType, so the element name and the type name differ and a search for one
  /// will not find the other.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata46_09B82F9C_A743_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetEnumParameterType"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEnumParameterDataType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100663899)) };
  }

  /// <summary>
  /// Parser factory for DotNetNamespaceModel elements; here the element name and the factory type
  /// name coincide.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata68_09E42536_7775_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetNamespaceModel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetNamespaceModel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100663936)) };
  }

  /// <summary>
  /// Parser factory for DotNetTypeModel elements in the native back-end compiler namespace.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata54_09F5373B_5269_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetTypeModel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetTypeModel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100663968)) };
  }

  /// <summary>
  /// Parser factory for DotNetEntryPointDiagramParameter elements, the sibling of the cache-info
  /// factory earlier.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata56_09997125_2944_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetEntryPointDiagramParameter"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEntryPointDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100663994)) };
  }

  /// <summary>
  /// DotNetEntryPoint parser factory that also declares ModelDefinitionType and
  /// StaticBindingKeywords, which is why its inner metadata has five pairs and uses f instead of d.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata89_09D23CC3_C945_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    // The array holds two definitions with identical metadata and Accessors 100664006, one under
    // XmlParserFactoryMethod and one under ExportDefinitionFactory. The static keyword
    // DotNetEntryPoint.Moc is the string Metadata97_09A95823_D16C_0000_0F83_0050BA3B3554 lists in
    // BindsToKeywords.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"DotNetEntryPoint"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ModelDefinitionType", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetEntryPoint", "StaticBindingKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetEntryPoint.Moc"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664006)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"DotNetEntryPoint"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ModelDefinitionType", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetEntryPoint", "StaticBindingKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetEntryPoint.Moc"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664006)) };
  }

  /// <summary>
  /// Parser factory for DotNetEntryPointParameter elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata76_093E4C4B_0374_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetEntryPointParameter"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetEntryPointParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664040)) };
  }

  /// <summary>
  /// Maps DotNetParameterType elements to a factory identified as DotNetParameterDataType, the same
  /// name split as the enum parameter factory.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata57_09604F54_C675_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DotNetParameterType"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetParameterDataType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664060)) };
  }

  /// <summary>
  /// DotNetInterface parser factory, issued under both contract names like the DotNetEntryPoint
  /// one, with two static keywords: DotNetInterface.Moc and ProjectItemInfoDefaultService.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata81_095D154E_746B_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    // The identity names DotNetInterfaceDefinition although the XML local name is DotNetInterface.
    // DotNetInterface.Moc is bound by Metadata79_09A95823_D16C_0000_0F83_0050BA3B3551, while
    // ProjectItemInfoDefaultService appears nowhere else in this file.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"DotNetInterface"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ModelDefinitionType", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface", "StaticBindingKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface.Moc", "ProjectItemInfoDefaultService"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664093)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"DotNetInterface"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ModelDefinitionType", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface", "StaticBindingKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface.Moc", "ProjectItemInfoDefaultService"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DotNetInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664093)) };
  }

  /// <summary>
  /// Schema export for the external-code namespace, the namespace every SharedLibrary-family parser
  /// export below gives as XmlNamespace.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata90_09D33654_1E42_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/ExternalCode", "SchemaVersion", "5.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554536)) };
  }

  /// <summary>
  /// IPaletteLoader identified as PaletteEditor and excluded whenever the Fpga keyword is present.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata90_09EF3D89_0147_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "PaletteEditor", "ExcludedIfKeywords", new string[]{"Fpga"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (System.Int32)33554541)) };
  }

  /// <summary>
  /// SharedLibrary parser factory under both contract names. Its static keywords are bound
  /// elsewhere: SharedLibrary.Moc by Metadata85_048D6C2E_8E44_0000_0F83_0050BA3B3553 and
  /// Metadata92_09C4A1DD_1710_0000_0F83_0050BA3B3552, ExternalLibraryPaletteSupport by
  /// Metadata117_0487F0F5_DE42_0000_0F83_0050BA3B3550.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata44_09B024A3_B342_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    // This ModelDefinitionType is repeated by the dialog, icon layer, project item and palette
    // content factories that use BindsToModelDefinitionType, and by the SharedLibrary document
    // type. Changing it here without them leaves those exports naming a type no parser export
    // declares.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"SharedLibrary"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ModelDefinitionType", "{http://www.ni.com/ExternalCode}SharedLibrary", "StaticBindingKeywords", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary.Moc", "ExternalLibraryPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664287)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"SharedLibrary"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ModelDefinitionType", "{http://www.ni.com/ExternalCode}SharedLibrary", "StaticBindingKeywords", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary.Moc", "ExternalLibraryPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664287)) };
  }

  /// <summary>
  /// Provides project explorer item info and context menu items for SharedLibrary models; each is
  /// its own array element holding a single interface name.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata74_09C44938_3536_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554544)) };
  }

  /// <summary>
  /// Parser factory for SharedLibraryDiagramParameterCacheInfo, the external-code counterpart of
  /// the DotNetEntryPoint cache-info factory.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata47_00FA1E4C_D745_0000_0F83_0050BA3B3554(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SharedLibraryDiagramParameterCacheInfo"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryDiagramParameterCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664311)) };
  }

  /// <summary>
  /// SharedLibraryEntryPoint parser factory under both contract names, with
  /// SharedLibraryEntryPointContent.Moc and ExternalEntryPointPaletteSupport as static keywords.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata85_00FA1E4C_D745_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    // ExternalEntryPointPaletteSupport is bound by the merge-script data factory
    // Metadata75_04ADA0F4_BF43_0000_0F83_0050BA3B3550. The Moc keyword is written as a dotted
    // type-style name, not the braced namespace form of the other Moc keywords, so a search for
    // the braced form misses it.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"SharedLibraryEntryPoint"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ModelDefinitionType", "{http://www.ni.com/ExternalCode}SharedLibraryEntryPoint", "StaticBindingKeywords", new string[]{"NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc", "ExternalEntryPointPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664343)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"SharedLibraryEntryPoint"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ModelDefinitionType", "{http://www.ni.com/ExternalCode}SharedLibraryEntryPoint", "StaticBindingKeywords", new string[]{"NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc", "ExternalEntryPointPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664343)) };
  }

  /// <summary>
  /// Mirror of Metadata83_09C95823_D16C_0000_0F83_0050BA3B3555 for SharedLibraryEntryPoint models,
  /// with the same interfaces and bool flags and Accessors 33554552.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata98_048AB93F_1148_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/ExternalCode}SharedLibraryEntryPoint"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554552)) };
  }

  /// <summary>
  /// Parser factory for SharedLibraryEntryPointSignatureCache, parallel to the DotNetEntryPoint
  /// signature cache factory.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata50_054748D6_9A43_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SharedLibraryEntryPointSignatureCache"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryEntryPointSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664381)) };
  }

  /// <summary>
  /// Parser factory for SharedLibraryParameter elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata59_0555BB52_9E44_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SharedLibraryParameter"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664398)) };
  }

  /// <summary>
  /// Parser factory for SharedLibraryDiagramParameter elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata70_0555BB52_9E44_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SharedLibraryDiagramParameter"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.SharedLibraryDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664413)) };
  }

  /// <summary>
  /// Supplies a palette content generator, chained with EnvoyService in one string, for
  /// SharedLibrary models by model definition type.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata90_0544EFD8_5143_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/ExternalCode}SharedLibrary"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554559)) };
  }

  /// <summary>
  /// Parser factory for VoidType elements; from here on the external-code data type factories use
  /// the same three-pair inner metadata.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata42_0527EA1F_B941_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"VoidType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.VoidType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664440)) };
  }

  /// <summary>
  /// Parser factory for InstanceDataPointType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata54_052D1F4A_3141_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InstanceDataPointType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.InstanceDataPointType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664445)) };
  }

  /// <summary>
  /// Parser factory for NumericType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata40_050756DD_553D_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NumericType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.NumericType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664455)) };
  }

  /// <summary>
  /// Parser factory for BooleanType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata44_0537EB45_1B42_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BooleanType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.BooleanType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664469)) };
  }

  /// <summary>
  /// Parser factory for ArrayType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata42_0553E64A_DA43_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ArrayType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.ArrayType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664484)) };
  }

  /// <summary>
  /// Parser factory for StringType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata44_054012AF_4F41_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"StringType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.StringType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664497)) };
  }

  /// <summary>
  /// Parser factory for PathType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata47_053D37DD_4443_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PathType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.PathType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664510)) };
  }

  /// <summary>
  /// Parser factory for WaveformType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata49_0543BB92_4841_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.WaveformType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664524)) };
  }

  /// <summary>
  /// Parser factory for DigitalWaveformType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata53_055B8781_1042_0000_0F83_0050BA3B3552(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DigitalWaveformType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.DigitalWaveformType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664534)) };
  }

  /// <summary>
  /// Parser factory for CustomType elements.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata44_051C73A3_6746_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CustomType"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.CustomType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664560)) };
  }

  /// <summary>
  /// Maps the XML name Refnum to a factory identified as RefnumType; the three refnum factories all
  /// append Type to the element name.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata42_050C52DF_6944_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"Refnum"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.RefnumType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664572)) };
  }

  /// <summary>
  /// Maps RefnumSession elements to RefnumSessionType.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata47_04B3E9E5_24A4_0000_0F83_0050BA3B3554(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RefnumSession"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.RefnumSessionType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664582)) };
  }

  /// <summary>
  /// Maps RefnumName elements to RefnumNameType, the highest method-level Accessors value here,
  /// 100664593.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata46_114739BF_9441_0000_0F83_0050BA3B3551(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RefnumName"}, "XmlNamespace", new string[]{"http://www.ni.com/ExternalCode"}, "ExportTypeIdentity", "NationalInstruments.ExternalCode.SourceModel.RefnumNameType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (System.Int32)100664593)) };
  }

  /// <summary>
  /// Project-based palette service bound with ImmediateBind to ExternalLibraryPaletteSupport, the
  /// SharedLibrary parser's second static keyword. Metadata129_0444D3E8_6143_0000_0F83_0050BA3B3553
  /// carries the same interface list under another keyword.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata117_0487F0F5_DE42_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService", "NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToKeywords", new string[]{"ExternalLibraryPaletteSupport"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554600)) };
  }

  /// <summary>
  /// Supplies IProvideMergeScriptData for models carrying ExternalEntryPointPaletteSupport, the
  /// SharedLibraryEntryPoint parser's second static keyword.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata75_04ADA0F4_BF43_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "BindsToKeywords", new string[]{"ExternalEntryPointPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554604)) };
  }

  /// <summary>
  /// Exports DotNetTypeDataAccessorMergeScriptCreator with its own type name as contract and
  /// identity, Shared; with no further metadata its inner set needs only two pairs and so uses c.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata69_04DD5089_9F43_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExternalCode.Design.DotNetTypeDataAccessorMergeScriptCreator", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.ExternalCode.Design.DotNetTypeDataAccessorMergeScriptCreator", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554611)) };
  }

  /// <summary>
  /// Supplies IPushDocumentAlert for models whose definition type is DotNetInterface.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata74_05436687_DB41_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Shell.IPushDocumentAlert"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554613)) };
  }

  /// <summary>
  /// Describes the DotNetInterface document and file type under ExportDocumentAndFileTypeKey:
  /// display names, the .dni extension, shell registration flags, cached images and creation flags.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata_DotNetInterfaceDocumentType(ComposablePartDefinition part)
  {
    // Capacity 34 equals the 34 entries, so filling never regrows the table; a smaller number
    // would only cost a resize. Each entry goes through Dictionary.Add, which throws
    // ArgumentException on a repeated key, so a duplicated line fails at call time.
    // FileDescription carries two format placeholders and CommandLineArguments one, so composite
    // formatting of them needs that many arguments. The two default(...) entries hold whatever
    // default those types have.
    Dictionary<string, object> documentTypeMetadata = new Dictionary<string, object>(34)
    {
      { "Name", ".NET-Schnittstellendokument" },
      { "MenuName", "._NET-Schnittstelle" },
      { "ModelDefinitionType", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface" },
      { "RelativeImportance", 0.9 },
      { "FileAssociationIcon", "Icons\\NationalInstruments.ExternalCode.DotNetInterfaceDocument.ico" },
      { "FileExtension", ".dni" },
      { "FileExtensionName", "" },
      { "FileDescription", "{0} for {1}" },
      { "DynamicFileTypeSupport", false },
      { "DefaultFileName", "DotNetSchnittstelle" },
      { "Zipped", false },
      { "RegistersFileExtension", true },
      { "RegisterAsDefaultEditor", true },
      { "CommandLineArguments", "openDocument {0}" },
      { "AutoCreatesProject", false },
      { "CanEditInProject", true },
      { "CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness) },
      { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h16V0H0z M4.18,12H2V9.82h2.18V12z M13,12h-2.187L7.077,6.51V12H5V4h2.714l3.209,4.59V4H13V12  z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z M0,0v32h32V0H0z M8,3h16v15H8V3z   M5.723,29H3.546v-2.178h2.178V29z M13.732,29h-1.991l-3.396-5.493V29H6.452v-8h2.471l2.916,4.587V21h1.893V29z M20.452,22.547  h-3.733v1.378h3.467v1.547h-3.467v1.982h3.733V29h-5.787v-8h5.787V22.547z M28.274,22.547h-2.498V29h-2.062v-6.453h-2.498V21h7.058  V22.547z M10,9h4V5h-4V9z M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h16V0H0z M4.18,12H2V9.82h2.18V12z M13,12h-2.187L7.077,6.51V12H5V4h2.714l3.209,4.59V4H13V12  z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_16x16.xml" },
      { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z M0,0v32h32V0H0z M8,3h16v15H8V3z   M5.723,29H3.546v-2.178h2.178V29z M13.732,29h-1.991l-3.396-5.493V29H6.452v-8h2.471l2.916,4.587V21h1.893V29z M20.452,22.547  h-3.733v1.378h3.467v1.547h-3.467v1.982h3.733V29h-5.787v-8h5.787V22.547z M28.274,22.547h-2.498V29h-2.062v-6.453h-2.498V21h7.058  V22.547z M10,9h4V5h-4V9z M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z M10,5v4h4V5H10z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_32x32.xml" },
      { "PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_40x40.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M13,6v5h5V6H13z M13,6v5h5V6H13z M13,6v5h5V6H13z M13,6v5h5V6H13z M0,0v40h40V0H0z M11,4h18v18H11V4z   M7.273,36H4.545v-2.727h2.727V36z M17.273,36h-2.482l-4.245-6.864V36H8.182V26h3.082l3.645,5.727V26h2.364V36z M25.682,27.936  h-4.673v1.727h4.336v1.927h-4.336v2.473h4.673V36h-7.236V26h7.236V27.936z M35.455,27.936h-3.127V36h-2.573v-8.064h-3.127V26h8.827  V27.936z M13,11h5V6h-5V11z M13,6v5h5V6H13z M13,6v5h5V6H13z M13,6v5h5V6H13z M13,6v5h5V6H13z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { "PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/DotNetInterface/Resources/DotNetInterfaceDocument_40x40.xml" },
      { "UserCreatable", true },
      { "UserAddable", default(NationalInstruments.Shell.UserAddableState) },
      { "UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness) },
      { "CreateNewCommandParent", null },
      { "ProvidesOverlayHelp", false },
      { "Localizable", false },
      { "Targetable", true },
      { "SingleThreaded", false },
      { "ExportTypeIdentity", "NationalInstruments.ExternalCode.Design.DotNetInterfaceDocumentType" }
    };
    // Unlike most type exports here, ExportTypeIdentity (DotNetInterfaceDocumentType) differs from
    // the contract name. Inside the dictionary, SmallImage matches CreateNewSmallImage and
    // LargeImage matches CreateNewLargeImage, and each ResourcePath entry repeats the Uri
    // attribute of its image markup, so replacing an icon means editing both.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", documentTypeMetadata, "Accessors", (System.Int32)33554619)) };
  }

  /// <summary>
  /// Push command content bound to two keywords, the VI diagram control and the external-code
  /// SharedLibraryDocument.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata114_059BE28F_BA72_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.VI.Design.VIDiagramControl", "{http://www.ni.com/ExternalCode}SharedLibraryDocument"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (System.Int32)33554649)) };
  }

  /// <summary>
  /// SourceFileDocument export with CreationPolicy NonShared, under which MEF creates a new
  /// instance for each request; Metadata130_04BD4B00_5E44_0000_0F83_0050BA3B3555 is the other such
  /// export.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata112_0411D4F3_9742_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (System.Int32)33554620)) };
  }

  /// <summary>
  /// View model provider whose DiagramType names the DotNetInterface document editor view.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata108_0404BFEB_8D42_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.ExternalCode.Design.DotNetInterfaceDocumentEditorView", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (System.Int32)33554625)) };
  }

  /// <summary>
  /// Palette service export matching the ExternalLibraryPaletteSupport one, but its keyword is the
  /// bare DotNetInterface qualified name, equal to that type's ModelDefinitionType rather than to
  /// any StaticBindingKeywords entry in this file.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata129_0444D3E8_6143_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService", "NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToKeywords", new string[]{"{http://www.ni.com/LabVIEW.NativeBackEndCompiler}DotNetInterface"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (System.Int32)33554635)) };
  }

  /// <summary>
  /// Counterpart of the DotNetInterface document type for .sli SharedLibrary files, using the same
  /// 34 keys and the SharedLibrary ModelDefinitionType.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata_SharedLibraryDocumentType(ComposablePartDefinition part)
  {
    // The 34-slot capacity again matches the entry count, and the same rule holds that a repeated
    // key throws. Here the small and large images point at PNG resources while the palette image
    // is vector markup, so those images use different formats.
    Dictionary<string, object> documentTypeMetadata = new Dictionary<string, object>(34)
    {
      { "Name", "DLL-Schnittstelle" },
      { "MenuName", "_Schnittstelle für gemeinsame Bibliotheken" },
      { "ModelDefinitionType", "{http://www.ni.com/ExternalCode}SharedLibrary" },
      { "RelativeImportance", 0.9 },
      { "FileAssociationIcon", "Icons\\NationalInstruments.ExternalCode.SharedLibrary.ico" },
      { "FileExtension", ".sli" },
      { "FileExtensionName", "" },
      { "FileDescription", "{0} for {1}" },
      { "DynamicFileTypeSupport", false },
      { "DefaultFileName", "Bibliothek" },
      { "Zipped", false },
      { "RegistersFileExtension", true },
      { "RegisterAsDefaultEditor", true },
      { "CommandLineArguments", "openDocument {0}" },
      { "AutoCreatesProject", false },
      { "CanEditInProject", true },
      { "CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness) },
      { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACMSURBVDhPY8zMK/7PQAFggtJkg8FtwAEgDgRiRyguBOIPQIwCcBmwYPqkXpCmB0AcD8QOQLwBiC8AMQrAFQuCQCwAxPfBPAQAuQAkDgfYXHABaDtIIchWdICiGQQoDkSaeAEE+oHeAAUgKCAXAHEjECsCMdGBCAKgUF8IxLCoA4VJPhCjuGA0LzAwAAA9sSRRHHfOewAAAABJRU5ErkJggg==]]></CachedImage>" },
      { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADWSURBVFhHY8zMK/7PMICACUoPGBhwBxCMgumTehmhTLIAIfOHThSAfIKMocIUg9FEOJoLRqNg1AGjDhh1wGiLiBIHbADiQCB2hOJEIL4AxCQBch1QCKwjQJYfAGIDKAaxNwIxSYAcB1wAWj4BmHYEgOz7QNwPxeeB2B+ISQLkOADmywQgBjkCBkBsUEiQBChJA8iWkw0occAHKE0RIMcBsHheAMTojqBLLjAAJsAEYEIEWa4IxIVQDGKTnAsoKQlBIQCyEBYKCkBcD6WJBqNF8QA7gIEBAMOpPMIAdnrPAAAAAElFTkSuQmCC]]></CachedImage>" },
      { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACMSURBVDhPY8zMK/7PQAFggtJkg8FtwAEgDgRiRyguBOIPQIwCcBmwYPqkXpCmB0AcD8QOQLwBiC8AMQrAFQuCQCwAxPfBPAQAuQAkDgfYXHABaDtIIchWdICiGQQoDkSaeAEE+oHeAAUgKCAXAHEjECsCMdGBCAKgUF8IxLCoA4VJPhCjuGA0LzAwAAA9sSRRHHfOewAAAABJRU5ErkJggg==]]></CachedImage>" },
      { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_16x16.png" },
      { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADWSURBVFhHY8zMK/7PMICACUoPGBhwBxCMgumTehmhTLIAIfOHThSAfIKMocIUg9FEOJoLRqNg1AGjDhh1wGiLiBIHbADiQCB2hOJEIL4AxCQBch1QCKwjQJYfAGIDKAaxNwIxSYAcB1wAWj4BmHYEgOz7QNwPxeeB2B+ISQLkOADmywQgBjkCBkBsUEiQBChJA8iWkw0occAHKE0RIMcBsHheAMTojqBLLjAAJsAEYEIEWa4IxIVQDGKTnAsoKQlBIQCyEBYKCkBcD6WJBqNF8QA7gIEBAMOpPMIAdnrPAAAAAElFTkSuQmCC]]></CachedImage>" },
      { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_32x32.png" },
      { "PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_40x40.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M13,6v5h5V6H13z M13,6v5h5V6H13z M0,0v40h40V0H0z M24.57,28.45h-0.3c-0.14-0.11-0.31-0.25-0.51-0.41  c-0.2-0.16-0.42-0.3-0.68-0.45c-0.27-0.16-0.55-0.28-0.86-0.39c-0.29-0.1-0.62-0.15-0.96-0.15c-0.39,0-0.76,0.05-1.1,0.17  c-0.34,0.13-0.66,0.33-0.95,0.6c-0.29,0.27-0.52,0.64-0.69,1.08c-0.17,0.44-0.26,0.99-0.26,1.61c0,0.67,0.09,1.22,0.29,1.66  c0.18,0.46,0.41,0.8,0.7,1.06s0.62,0.45,0.97,0.56c0.35,0.11,0.71,0.16,1.05,0.16c0.33,0,0.66-0.05,0.98-0.15  c0.33-0.1,0.63-0.23,0.9-0.4c0.24-0.14,0.46-0.28,0.65-0.44c0.2-0.15,0.37-0.28,0.49-0.41h0.28v2.55c-0.26,0.11-0.51,0.22-0.76,0.33  c-0.24,0.09-0.49,0.19-0.75,0.26c-0.35,0.1-0.68,0.18-0.98,0.24C21.77,35.98,21.36,36,20.83,36c-0.79,0-1.51-0.12-2.19-0.35  c-0.66-0.24-1.23-0.58-1.71-1.03c-0.47-0.47-0.85-1.04-1.11-1.72c-0.27-0.69-0.39-1.48-0.39-2.39c0-0.84,0.12-1.6,0.37-2.28  c0.25-0.69,0.62-1.27,1.1-1.76c0.46-0.47,1.02-0.83,1.71-1.09c0.68-0.26,1.41-0.38,2.22-0.38c0.45,0,0.86,0.02,1.21,0.07  c0.36,0.05,0.69,0.13,0.99,0.2c0.32,0.08,0.61,0.19,0.87,0.3c0.26,0.11,0.48,0.21,0.67,0.31V28.45z M29,22H11V4h18V22z M18,6h-5v5h5  V6z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { "PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.ExternalCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedLibrary/Resources/NewSharedLibrary_40x40.xml" },
      { "UserCreatable", true },
      { "UserAddable", default(NationalInstruments.Shell.UserAddableState) },
      { "UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness) },
      { "CreateNewCommandParent", null },
      { "ProvidesOverlayHelp", false },
      { "Localizable", false },
      { "Targetable", true },
      { "SingleThreaded", false },
      { "ExportTypeIdentity", "NationalInstruments.ExternalCode.Design.SharedLibraryDocumentType" }
    };
    // ExportTypeIdentity here is SharedLibraryDocumentType; the .sli FileExtension matches the
    // suffix of Library.sli in the DllLibrary catalog item's SerializedValues.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", documentTypeMetadata, "Accessors", (System.Int32)33554652)) };
  }

  /// <summary>
  /// Second NonShared SourceFileDocument export, with Accessors 33554653.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata130_04BD4B00_5E44_0000_0F83_0050BA3B3555(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (System.Int32)33554653)) };
  }

  /// <summary>
  /// View model provider whose DiagramType names the SharedLibrary document editor view.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata108_04E45CE2_CA44_0000_0F83_0050BA3B3554(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.ExternalCode.Design.SharedLibraryDocumentEditorView", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (System.Int32)33554672)) };
  }

  /// <summary>
  /// Display info for the DllLibrary catalog item: parent NotInPalette in the system-diagram
  /// namespace, Weight 0.5 and ModelDefinitionTypeLocalName SharedLibrary, with most name, tooltip,
  /// icon and help entries null.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata43_0455C113_B342_0000_0F83_0050BA3B3550(ComposablePartDefinition part)
  {
    // Capacity 25 matches the 25 entries. Synonyms is an empty string array while
    // SynonymResourceKeys is null, and ModelDefinitionTypeNamespace is null although the local
    // name is set, so readers meet both empty and missing values.
    Dictionary<string, object> displayInfoMetadata = new Dictionary<string, object>(25)
    {
      { "ErrorMessage", null },
      { "DisplayName", null },
      { "ShortName", null },
      { "Synonyms", new System.String[0] },
      { "Tooltip", null },
      { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
      { "DisplayNameResourceKey", null },
      { "TooltipResourceKey", null },
      { "ShortNameResourceKey", null },
      { "SynonymResourceKeys", null },
      { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/DllLibrary/SystemModel}Process.DllLibrary" },
      { "IconViewIconPath", null },
      { "LargeIconPath", null },
      { "PaletteIconPath", null },
      { "PartsViewIconPath", null },
      { "SmallIconPath", null },
      { "Weight", 0.5 },
      { "ModelDefinitionTypeLocalName", "SharedLibrary" },
      { "ModelDefinitionTypeNamespace", null },
      { "ContextHelpDomain", null },
      { "ContextHelpId", null },
      { "ContextHelpMoc", null },
      { "ContextHelpDifferentiator", null },
      { "ExampleIdentifier", null },
      { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
    };
    // FullyQualifiedCatalogItemName ties this record to the Process.DllLibrary catalog item from
    // Metadata105_096C052D_7F43_0000_0F83_0050BA3B3552; renaming that item without this string
    // leaves the display info naming an item no export in this file publishes.
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", displayInfoMetadata, "Accessors", (System.Int32)33554675)) };
  }

  /// <summary>
  /// Schema export for the DllLibrary system-diagram namespace, Shared, with the same version
  /// string as the DllLibrary system-model schema export.
  /// </summary>
  internal static IEnumerable<ExportDefinition> Metadata76_0457EE88_9043_0000_0F83_0050BA3B3553(ComposablePartDefinition part)
  {
    return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/DllLibrary/SystemDiagram", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Int32)33554676)) };
  }
}
