/*
 * Builds MEF export definitions, one small method per exported part, so the composition container
 * gets each part's contract name and metadata as ready-made values. Every method takes a
 * ComposablePartDefinition and hands it unchanged to CachingStub0.CreateExportDefinition along
 * with nested key/value pairs, then returns the results in a new ExportDefinition array. The outer
 * pairs are always ContractName, Metadata and Accessors. They also carry MembertType set to
 * MemberTypes.Method whenever ExportTypeIdentity is a method signature with a parenthesised
 * IElementCreateInfo parameter. The methods share no state and may be called in any order; seven
 * return two definitions, and four build their metadata as a pre-sized Dictionary instead of
 * through the pair helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using Primitives = System.ComponentModel.Composition.Primitives;

[assembly: AssemblyVersion("0.0.0.0")]

/// <summary>
/// Static container of independent export-describing methods. None reads or writes a field, so any
/// method can be called alone, repeatedly or concurrently, and each call allocates a new result
/// array from literals. At every call site in this class, the helper letter chosen from
/// StandardDictionaryGeneratorStub rises with the number of pairs passed: one pair goes to b, two
/// to c, three to d, four to e, five to f and eight to i. Keep that correspondence when a key is
/// added or removed. Accessors values differ between methods; the only repeats occur inside ft, gg,
/// ic and im, where both definitions reuse one value.
/// </summary>
static class ExportsDefinitions0
   {
   /// <summary>
   /// Describes the IFeatureTogglesProvider export. Its metadata is a table stored as parallel
   /// arrays, and entry k of every array describes the same toggle. Each of the six arrays holds
   /// exactly eleven entries. Adding, removing or reordering a toggle therefore means editing all
   /// six at the same position, or every later column falls out of step. Weight is written 0d, so
   /// the boxed value is a double zero rather than an int zero.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ec(Primitives.ComposablePartDefinition @as)
      {
   // Worked example of the column layout. At position 4 the preference name ends in
   // InheritIconFromParent, the category is Classes, FeatureName is the icon-layer sentence,
   // RequiredFeatureToggles is an empty string array, EnabledAtReadiness is 0 and
   // UserVisibleAtReadiness is 2. At position 7, LiteralsVisualUpdate pairs with category Literals
   // and EnabledAtReadiness 3. Positions 0 to 3, 5, 6, 9 and 10 have null in both category and
   // name and carry only a preference name.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.FeatureToggles.IFeatureTogglesProvider", @"Metadata", StandardDictionaryGeneratorStub.i(@"Weight", (object)(0d), @"FeatureCategory", new string[]{null, null, null, null, @"Classes", null, null, @"Literals", @"Editor", null, null}, @"FeatureName", new string[]{null, null, null, null, @"Allow users to inherit/not-inherit icon layers from parent class", null, null, @"Enable updated visuals for constants.", @"Enable split run-button to allow multiple run modes.", null, null}, @"FeatureTogglePreferenceName", new string[]{@"NI.MocCommon.FeatureToggles.RemoveClassFunctionality", @"NI.MocCommon.FeatureToggles.FriendsAndCommunityAccessScope", @"NI.MocCommon.FeatureToggles.TimeStampImprovements", @"NI.MocCommon.FeatureToggles.DesktopTreeControl", @"NI.MocCommon.FeatureToggles.InheritIconFromParent", @"NI.MocCommon.FeatureToggles.CreateChildClass", @"NI.MocCommon.FeatureToggles.SubPanelControl", @"NI.MocCommon.FeatureToggles.LiteralsVisualUpdate", @"NI.MocCommon.FeatureToggles.SplitRunButton", @"NI.MocCommon.FeatureToggles.InterfaceDocument", @"NI.MocCommon.FeatureToggles.ChooseDynamicImplementation"}, @"RequiredFeatureToggles", new IEnumerable<string>[]{new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0]}, @"EnabledAtReadiness", new int[]{1, 0, 0, 0, 0, 0, 0, 3, 0, 2, 2}, @"UserVisibleAtReadiness", new int[]{2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2}, @"ExportTypeIdentity", @"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), @"Accessors", (object)(33554437)))};
      }
   /// <summary>
   /// Registers an IEnvoyServiceFactory bound to the TypeDefinition model type. ProvidedInterface
   /// is an array of three strings, and its first string is itself a comma-joined list of three
   /// interface names. The array length therefore counts entries, not interfaces: three entries
   /// here hold five interface names.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ed(Primitives.ComposablePartDefinition @as)
      {
   // The metadata here has four pairs because of the Weight of 0.9. ee, bound to the same model
   // type, has no Weight pair and so passes three. A reader of ee's metadata finds no Weight key
   // at all rather than a zero.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.ISourceFileReferenceService,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService", @"NationalInstruments.SourceModel.IExportsChangedDeferralApprover", @"NationalInstruments.PanelCommon.SourceModel.ITypeDefinitionReferencedFileService"}, @"Weight", (object)(0.9), @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554438)))};
      }
   /// <summary>
   /// Second IEnvoyServiceFactory for TypeDefinition. It provides only
   /// IFindEnvoyForStoragePathService, so its ProvidedInterface array has a single entry naming a
   /// single interface.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ee(Primitives.ComposablePartDefinition @as)
      {
   // BindsToModelDefinitionType uses the full namespaced type name as a plain string. Renaming the
   // TypeDefinition type does not update this text, and the same holds for every binding string in
   // this class.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.IFindEnvoyForStoragePathService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554439)))};
      }
   /// <summary>
   /// Factory bound to the model type named by the bare string ProjectSettings, which has no
   /// namespace prefix, unlike the TypeDefinition and ControlDefinition bindings.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ef(Primitives.ComposablePartDefinition @as)
      {
   // The single ProvidedInterface entry is a five-name comma-joined chain. It starts at an
   // overload-group index update service in a Restricted namespace and ends at EnvoyService; the
   // middle names are the function-signature, source-file and base index update services.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.Restricted.MocCommon.SourceModel.FunctionDefinitionOverloadGroupEnvoyIndexUpdateService,NationalInstruments.SourceModel.FunctionSignatureEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.SourceFileEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, @"BindsToModelDefinitionType", new string[]{@"ProjectSettings"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554440)))};
      }
   /// <summary>
   /// Also bound to ProjectSettings, but its chain has three names and starts at
   /// TypePickerEnvoyIndexUpdateService. The last two names, EnvoyIndexUpdateService and
   /// EnvoyService, match the tail of ef's chain.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> eg(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.Restricted.MocCommon.SourceModel.TypePickerEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, @"BindsToModelDefinitionType", new string[]{@"ProjectSettings"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554442)))};
      }
   /// <summary>
   /// The only IEnvoyServiceFactory in this class whose metadata has neither a binding key nor a
   /// Weight or flag array. Just ProvidedInterface (ITypeNotification) and ExportTypeIdentity are
   /// passed, which is why the two-pair helper is used.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> eh(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.c(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.ITypeNotification"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554444)))};
      }
   /// <summary>
   /// Provides IIconLayerProvider for TypeDefinition models, with three metadata pairs and no
   /// Weight.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ei(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.IIconLayerProvider"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554446)))};
      }
   /// <summary>
   /// Binds to the ControlDefinition model type and adds two flags, ImmediateBind and
   /// MustSignalModelLoadedFromUIThread. Each flag is a one-element bool array holding true, not a
   /// plain boxed bool, so a reader of this metadata receives a bool[].
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ej(Primitives.ComposablePartDefinition @as)
      {
   // IDependencyTargetExport appears twice in ProvidedInterface: once at the end of the first
   // comma-joined chain after IMethodCallTarget, and once as its own entry. The third entry,
   // IBindOnLoadedService, sits beside the MustSignalModelLoadedFromUIThread flag.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.f(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", @"NationalInstruments.SourceModel.IDependencyTargetExport", @"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.PanelCommon.SourceModel.ControlDefinition"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"MustSignalModelLoadedFromUIThread", new bool[]{(bool)(true)}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554447)))};
      }
   /// <summary>
   /// Exports a factory method rather than a type. The outer pairs gain MembertType, so the outer
   /// helper takes four pairs, and ExportTypeIdentity is a signature whose single parameter is
   /// IElementCreateInfo.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ek(Primitives.ComposablePartDefinition @as)
      {
   // XmlLocalName and XmlNamespace are one-element string arrays that together name the XML
   // element this factory is registered under, here ControlDefinitionCache in the MocCommon
   // namespace. The cast to object boxes the MemberTypes value for the object-typed slot.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ControlDefinitionCache"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.Restricted.MocCommon.SourceModel.ControlDefinitionCache(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663368)))};
      }
   /// <summary>
   /// Parser factory export for the DataItemCacheInfo element. Apart from the element and type
   /// names and the Accessors value, it has the same shape as ek.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> el(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DataItemCacheInfo"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.Restricted.MocCommon.SourceModel.DataItemCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663391)))};
      }
   /// <summary>
   /// IViewModelFactory export with two keyword lists. RequiredKeywords holds ProjectItem, and
   /// BindsToKeywords holds the full TypeDefinition type name as text, so here a type name is used
   /// as a keyword.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> em(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IViewModelFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"RequiredKeywords", new string[]{@"ProjectItem"}, @"BindsToKeywords", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.Shell.IViewModelFactory"), @"Accessors", (object)(33554456)))};
      }
   /// <summary>
   /// IProvideViewModels export whose DiagramType names the type-definition member edit control.
   /// PresentationTypes is passed as an empty string, whereas im passes null for the same key.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> en(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvideViewModels", @"Metadata", StandardDictionaryGeneratorStub.d(@"DiagramType", @"NationalInstruments.MocCommon.Design.TypeDefinitionMemberEditControl", @"PresentationTypes", @"", @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvideViewModels"), @"Accessors", (object)(33554457)))};
      }
   /// <summary>
   /// ITypeServiceProvider export offering ITypeAssetProvider, gated by the RequiredKeywords entry
   /// gObject. gu has the same ProvidedInterface under a different contract and keyword.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> eo(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.ITypeServiceProvider", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.ITypeAssetProvider"}, @"RequiredKeywords", new string[]{@"gObject"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.ITypeServiceProvider"), @"Accessors", (object)(33554458)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory providing the seven-name compiler service chain plus
   /// IBindOnTargetedService. It binds by keyword rather than by model type, and its keyword string
   /// equals the StaticBindingKeywords entry in ft, so the two must be edited together to stay
   /// textually equal.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ep(Primitives.ComposablePartDefinition @as)
      {
   // ImmediateBind is a one-element bool array set to true, the same shape used by ej, ex, gh, gl,
   // hz and id.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, @"BindsToKeywords", new string[]{@"NationalInstruments.PanelCommon.SourceModel.ControlDefinition.Moc"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554464)))};
      }
   /// <summary>
   /// Exports a DfirDependencyFactoryMethod. DependencyType is the sole distinguishing metadata
   /// value, and ExportTypeIdentity is a method signature taking DfirDependencyCreationArgs. The
   /// four methods that follow share this exact shape.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> eq(Primitives.ComposablePartDefinition @as)
      {
   // The metadata passes two pairs, DependencyType and ExportTypeIdentity, so the two-pair helper
   // is used while the outer call still needs four pairs because of MembertType.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.Dfir.DfirDependencyFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.c(@"DependencyType", @"NI.TypeDefinitions.Compiler.MemberFunctionDependency", @"ExportTypeIdentity", @"NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663563)))};
      }
   /// <summary>
   /// Same shape as eq, with the dependency type string taken as it stands from the literal.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> er(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.Dfir.DfirDependencyFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.c(@"DependencyType", @"NI.Dfir.NotSavedTypdefLinkingDependency", @"ExportTypeIdentity", @"NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663573)))};
      }
   /// <summary>
   /// Same shape as eq; this DependencyType string ends in
   /// MemberFunctionCompileSignatureDependency.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> es(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.Dfir.DfirDependencyFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.c(@"DependencyType", @"NI.Dfir.MemberFunctionCompileSignatureDependency", @"ExportTypeIdentity", @"NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663591)))};
      }
   /// <summary>
   /// Same shape as eq; this dependency type refers to property accessors.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> et(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.Dfir.DfirDependencyFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.c(@"DependencyType", @"NI.TypeDefinitions.Compiler.PropertyAccessorDependency", @"ExportTypeIdentity", @"NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663601)))};
      }
   /// <summary>
   /// Same shape as eq; this is the compile-signature counterpart of the property accessor
   /// dependency in et.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> eu(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.Dfir.DfirDependencyFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.c(@"DependencyType", @"NI.Dfir.PropertyAccessorCompileSignatureDependency", @"ExportTypeIdentity", @"NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100663617)))};
      }
   /// <summary>
   /// ILinkingMessageHandler export with CreationPolicy Shared. In MEF that means one instance per
   /// container serves every import of this contract.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ev(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Compiler.ILinkingMessageHandler", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.Compiler.ILinkingMessageHandler", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554479)))};
      }
   /// <summary>
   /// IPropertyNodeDecomposition export, also with a Shared creation policy and no other metadata
   /// besides ExportTypeIdentity.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ew(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554480)))};
      }
   /// <summary>
   /// Carries the same seven-name compiler chain and IBindOnTargetedService as ep, but binds by
   /// BindsToModelDefinitionType to TypeDefinition instead of by keyword. The key name differs, not
   /// just its value.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ex(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554482)))};
      }
   /// <summary>
   /// IAssemblyResources export naming the MocCommon assembly. ProvidedResourcesPrefix is an empty
   /// string.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ey(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Core.IAssemblyResources", @"Metadata", StandardDictionaryGeneratorStub.d(@"AssemblyName", @"NationalInstruments.MocCommon", @"ProvidedResourcesPrefix", @"", @"ExportTypeIdentity", @"NationalInstruments.Core.IAssemblyResources"), @"Accessors", (object)(33554492)))};
      }
   /// <summary>
   /// IElementPackageDependencyDescriptor export. SupportedModelTypeNames holds one interface name,
   /// INameElement, rather than a concrete class name.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ez(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor", @"Metadata", StandardDictionaryGeneratorStub.c(@"SupportedModelTypeNames", new string[]{@"NationalInstruments.MocCommon.SourceModel.INameElement"}, @"ExportTypeIdentity", @"NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor"), @"Accessors", (object)(33554528)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory for TypeDefinition providing a two-name chain, from
   /// ComponentItemPaletteContentGenerator to EnvoyService.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fa(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554531)))};
      }
   /// <summary>
   /// IProjectMutationFactory export. Its metadata carries a namespace name and a version string as
   /// plain text, and both sit alongside ExportTypeIdentity in a three-pair set.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fb(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IProjectMutationFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"NamespaceName", @"http://www.ni.com/PlatformFramework", @"Version", @"5.0.0d12", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IProjectMutationFactory"), @"Accessors", (object)(33554534)))};
      }
   /// <summary>
   /// IDynamicComposition export for files with the .gtypetemplates extension. The composition
   /// manager type is named by string, and IsOwner is a plain boxed false, not wrapped in an array
   /// like the ImmediateBind flags.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fc(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.IDynamicComposition", @"Metadata", StandardDictionaryGeneratorStub.e(@"FileExtensions", new string[]{@".gtypetemplates"}, @"DynamicCompositionType", @"NationalInstruments.MocCommon.SourceModel.GTypeTemplateSourceCompositionManager", @"IsOwner", (object)(false), @"ExportTypeIdentity", @"NationalInstruments.Composition.IDynamicComposition"), @"Accessors", (object)(33554536)))};
      }
   /// <summary>
   /// IConnectionProviderForInsert export whose SupportedModelDefinitionType and NamespaceName are
   /// both empty strings. fk produces identical metadata and differs only in its Accessors value.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fd(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IConnectionProviderForInsert", @"Metadata", StandardDictionaryGeneratorStub.d(@"SupportedModelDefinitionType", @"", @"NamespaceName", @"", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IConnectionProviderForInsert"), @"Accessors", (object)(33554551)))};
      }
   /// <summary>
   /// ControlBinder exported under its own class name as the contract, with a Shared creation
   /// policy.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fe(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.ControlBinder", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ControlBinder", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554557)))};
      }
   /// <summary>
   /// Parser factory export for the DataValueReferenceBehavior element in the MocCommon namespace.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ff(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DataValueReferenceBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DataValueReferenceBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100664572)))};
      }
   /// <summary>
   /// IControlHierarchyValidator export tied to the palette identifier Panel. Here CreationPolicy
   /// follows ExportTypeIdentity in the pair order, so code reading this metadata must look keys up
   /// rather than rely on position.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fg(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator", @"Metadata", StandardDictionaryGeneratorStub.d(@"PanelPaletteIdentifier", @"Panel", @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554577)))};
      }
   /// <summary>
   /// Parser factory export for the PropertyItemTerminal element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fh(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"PropertyItemTerminal"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100664630)))};
      }
   /// <summary>
   /// Parser factory export for the PropertyNode element. Element name and constructed type name
   /// match here, unlike in hf, gx, hh and ib.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fi(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"PropertyNode"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.PropertyNode(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100664786)))};
      }
   /// <summary>
   /// BatchRuleFactory export. SupportedDefinitionTypes is a single string naming
   /// FunctionDefinition, not a string array like the binding lists elsewhere. gb repeats this
   /// metadata with a different Accessors value.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fj(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.BatchRuleFactory", @"Metadata", StandardDictionaryGeneratorStub.c(@"SupportedDefinitionTypes", @"NationalInstruments.MocCommon.SourceModel.FunctionDefinition", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.BatchRuleFactory"), @"Accessors", (object)(33554590)))};
      }
   /// <summary>
   /// Same contract and same two empty strings as fd; only the Accessors value tells these two
   /// exports apart.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fk(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IConnectionProviderForInsert", @"Metadata", StandardDictionaryGeneratorStub.d(@"SupportedModelDefinitionType", @"", @"NamespaceName", @"", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IConnectionProviderForInsert"), @"Accessors", (object)(33554599)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory offering IProvideMergeScriptData with Weight 0.25 and no binding key. gn
   /// has the same interface and weight but binds to TypeDefinition.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fl(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, @"Weight", (object)(0.25), @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554601)))};
      }
   /// <summary>
   /// Exports TypeDefinitionMergeScriptCache under its own class name with a Shared creation
   /// policy, so one cache instance is reused per container.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fm(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionMergeScriptCache", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionMergeScriptCache", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554603)))};
      }
   /// <summary>
   /// Parser factory export for the ColorBoxBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fn(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ColorBoxBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ColorBoxBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100664879)))};
      }
   /// <summary>
   /// Parser factory export for the FixedConstantFacade element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fo(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"FixedConstantFacade"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.FixedConstantFacade(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100664935)))};
      }
   /// <summary>
   /// LiteralBuilder exported under its own class name with a Shared creation policy.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fp(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.MocCommon.SourceModel.LiteralBuilder", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.LiteralBuilder", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554624)))};
      }
   /// <summary>
   /// Parser factory export for the LiteralBuilderDiagram element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fq(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"LiteralBuilderDiagram"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.LiteralBuilderDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665018)))};
      }
   /// <summary>
   /// Parser factory export for the LiteralBuilderDiagramDefinition element. Its name extends fq's
   /// by Definition, so both exports have to keep exact, distinct element names.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fr(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"LiteralBuilderDiagramDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.LiteralBuilderDiagramDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665021)))};
      }
   /// <summary>
   /// IControlFactory export for the Panel palette with Weight 0.1 and a Shared creation policy.
   /// Four metadata pairs go to the four-pair helper.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fs(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IControlFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"PanelPaletteIdentifier", @"Panel", @"Weight", (object)(0.1), @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IControlFactory", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554629)))};
      }
   /// <summary>
   /// Returns two definitions that differ only in ContractName. One is the XML parser factory
   /// contract and the other is the contract string ExportDefinitionFactory. Both carry the same
   /// five metadata pairs and the same Accessors value.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ft(Primitives.ComposablePartDefinition @as)
      {
   // ModelDefinitionType names ControlDefinition, and StaticBindingKeywords holds the string also
   // used as ep's BindsToKeywords. Both definitions repeat the whole metadata literally, so an
   // edit to one copy must be mirrored in the other.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.f(@"XmlLocalName", new string[]{@"ControlDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ModelDefinitionType", @"NationalInstruments.PanelCommon.SourceModel.ControlDefinition", @"StaticBindingKeywords", new string[]{@"NationalInstruments.PanelCommon.SourceModel.ControlDefinition.Moc"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ControlDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665062))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.f(@"XmlLocalName", new string[]{@"ControlDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ModelDefinitionType", @"NationalInstruments.PanelCommon.SourceModel.ControlDefinition", @"StaticBindingKeywords", new string[]{@"NationalInstruments.PanelCommon.SourceModel.ControlDefinition.Moc"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ControlDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665062)))};
      }
   /// <summary>
   /// Parser factory export for the DataAccessor element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fu(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DataAccessor"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DataAccessor(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665115)))};
      }
   /// <summary>
   /// Parser factory export for the DataItem element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fv(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DataItem"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DataItem(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665187)))};
      }
   /// <summary>
   /// IMarkupExtensionExpression export whose Name is DataItemBinding, with no creation policy in
   /// its metadata.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fw(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IMarkupExtensionExpression", @"Metadata", StandardDictionaryGeneratorStub.c(@"Name", @"DataItemBinding", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IMarkupExtensionExpression"), @"Accessors", (object)(33554640)))};
      }
   /// <summary>
   /// Parser factory for the BreakpointManager element. Its XmlNamespace is the PlatformFramework
   /// namespace rather than the MocCommon one used by most parser exports here.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fx(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"BreakpointManager"}, @"XmlNamespace", new string[]{@"http://www.ni.com/PlatformFramework"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.BreakpointManager(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665499)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory offering IUserSettingsManagerInitializer, bound to ProjectSettings. ga
   /// has identical metadata and differs only in Accessors.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fy(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.IUserSettingsManagerInitializer"}, @"BindsToModelDefinitionType", new string[]{@"ProjectSettings"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554656)))};
      }
   /// <summary>
   /// Parser factory for the ProbeManager element, also in the PlatformFramework XML namespace like
   /// fx.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> fz(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ProbeManager"}, @"XmlNamespace", new string[]{@"http://www.ni.com/PlatformFramework"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ProbeManager(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665543)))};
      }
   /// <summary>
   /// Same metadata as fy: IUserSettingsManagerInitializer bound to ProjectSettings. Only the
   /// Accessors value differs.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ga(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.IUserSettingsManagerInitializer"}, @"BindsToModelDefinitionType", new string[]{@"ProjectSettings"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554661)))};
      }
   /// <summary>
   /// Same BatchRuleFactory metadata as fj, naming FunctionDefinition; only the Accessors value
   /// differs.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gb(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.BatchRuleFactory", @"Metadata", StandardDictionaryGeneratorStub.c(@"SupportedDefinitionTypes", @"NationalInstruments.MocCommon.SourceModel.FunctionDefinition", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.BatchRuleFactory"), @"Accessors", (object)(33554663)))};
      }
   /// <summary>
   /// Parser factory export for the DiagramUnplacedItems element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gc(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DiagramUnplacedItems"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DiagramUnplacedItems(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665573)))};
      }
   /// <summary>
   /// Parser factory export for the DigitalTableBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gd(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DigitalTableBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DigitalTableBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665578)))};
      }
   /// <summary>
   /// Parser factory export for the DigitalWaveformBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ge(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DigitalWaveformBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DigitalWaveformBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665595)))};
      }
   /// <summary>
   /// Parser factory export for the FunctionDefinitionSignatureCache element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gf(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"FunctionDefinitionSignatureCache"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665748)))};
      }
   /// <summary>
   /// Two definitions, under the XML parser factory contract and under ExportDefinitionFactory,
   /// with identical metadata and Accessors. The element is named TypeDefinition, the
   /// ModelDefinitionType is the Modeling TypeDefinition, and the method built is GTypeDefinition,
   /// so the three names do not line up one to one.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gg(Primitives.ComposablePartDefinition @as)
      {
   // Four metadata pairs here, because ModelDefinitionType is present and ft's
   // StaticBindingKeywords is not.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[]{@"TypeDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ModelDefinitionType", @"NationalInstruments.MocCommon.Modeling.TypeDefinition", @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.GTypeDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665773))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[]{@"TypeDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ModelDefinitionType", @"NationalInstruments.MocCommon.Modeling.TypeDefinition", @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.GTypeDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665773)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory for TypeDefinition with four ProvidedInterface entries:
   /// IProvideDataType, the method-call-target chain, IDependencyTargetExport alone and
   /// IBindOnTargetedService. ImmediateBind is true.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gh(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.Design.IProvideDataType", @"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", @"NationalInstruments.SourceModel.IDependencyTargetExport", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554677)))};
      }
   /// <summary>
   /// Parser factory for the TypeDefinitionCache element. The built method is GTypeDefinitionCache,
   /// mirroring gg's naming.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gi(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"TypeDefinitionCache"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.GTypeDefinitionCache(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100665923)))};
      }
   /// <summary>
   /// Parser factory export for the GenericRefnumBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gj(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"GenericRefnumBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.GenericRefnumBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666017)))};
      }
   /// <summary>
   /// ILiteralFactory export with Weight 1d, a boxed double one, and a Shared creation policy.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gk(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.MocCommon.SourceModel.ILiteralFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"Weight", (object)(1d), @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ILiteralFactory", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554700)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory for TypeDefinition providing IExecutionService chained with
   /// ILockDocument. ILockDocument is also listed alone as the second entry, followed by
   /// IBindOnTargetedService, with ImmediateBind true.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gl(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", @"NationalInstruments.SourceModel.Envoys.ILockDocument", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554711)))};
      }
   /// <summary>
   /// Parser factory for TypeDefinitionMemberFunction, registered in the PlatformFramework XML
   /// namespace. gs, its property counterpart, uses the MocCommon namespace.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gm(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"TypeDefinitionMemberFunction"}, @"XmlNamespace", new string[]{@"http://www.ni.com/PlatformFramework"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberFunction(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666181)))};
      }
   /// <summary>
   /// Bound counterpart of fl: IProvideMergeScriptData with Weight 0.25, restricted to
   /// TypeDefinition. The extra binding pair moves it to the four-pair helper.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gn(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"Weight", (object)(0.25), @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554716)))};
      }
   /// <summary>
   /// Parser factory export for the ControlDefinitionPanel element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> go(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ControlDefinitionPanel"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ControlDefinitionPanel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666245)))};
      }
   /// <summary>
   /// Parser factory export for TypeDefinitionPlaceholderControl. gq exports property info keyed on
   /// the same type name.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gp(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"TypeDefinitionPlaceholderControl"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionPlaceholderControl(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666263)))};
      }
   /// <summary>
   /// IModelPropertyInfo export whose ModelType string names the placeholder control type built by
   /// gp.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gq(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", @"Metadata", StandardDictionaryGeneratorStub.c(@"ModelType", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionPlaceholderControl", @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"), @"Accessors", (object)(33554721)))};
      }
   /// <summary>
   /// Parser factory export for the TypeDefinitionPlaceholderLiteral element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gr(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"TypeDefinitionPlaceholderLiteral"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionPlaceholderLiteral(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666271)))};
      }
   /// <summary>
   /// Parser factory for TypeDefinitionMemberProperty in the MocCommon XML namespace. Contrast gm,
   /// whose member-function element lives in the PlatformFramework namespace.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gs(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"TypeDefinitionMemberProperty"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberProperty(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666301)))};
      }
   /// <summary>
   /// IPaletteLoader export with palette identifier TypeDefinitionResources and a Shared creation
   /// policy. ih exports the same contract for the Panel palette.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gt(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IPaletteLoader", @"Metadata", StandardDictionaryGeneratorStub.d(@"PaletteIdentifier", @"TypeDefinitionResources", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IPaletteLoader", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554728)))};
      }
   /// <summary>
   /// IElementTypeServiceProvider export offering ITypeAssetProvider when the keyword
   /// UserDefinedClassType is present, with a Shared creation policy. eo pairs the same interface
   /// with another contract and keyword.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gu(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IElementTypeServiceProvider", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.ITypeAssetProvider"}, @"RequiredKeywords", new string[]{@"UserDefinedClassType"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IElementTypeServiceProvider", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554732)))};
      }
   /// <summary>
   /// Parser factory export for the ValueClassLiteral element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gv(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ValueClassLiteral"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ValueClassLiteral(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666348)))};
      }
   /// <summary>
   /// Parser factory export for the ValueClassLiteralBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gw(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ValueClassLiteralBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ValueClassLiteralBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666352)))};
      }
   /// <summary>
   /// The element name ValueClassControl maps to a method named ValueClassModel. Searching by
   /// element name will not find the type name, and gy's ModelType refers to the latter.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gx(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ValueClassControl"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ValueClassModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666362)))};
      }
   /// <summary>
   /// IModelPropertyInfo export keyed on ValueClassModel, the type built by gx's factory.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gy(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", @"Metadata", StandardDictionaryGeneratorStub.c(@"ModelType", @"NationalInstruments.MocCommon.SourceModel.ValueClassModel", @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"), @"Accessors", (object)(33554736)))};
      }
   /// <summary>
   /// Parser factory export for the VariantBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> gz(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"VariantBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.VariantBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666392)))};
      }
   /// <summary>
   /// Parser factory export for the OpaqueRefnumLiteral element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ha(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"OpaqueRefnumLiteral"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.OpaqueRefnumLiteral(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666407)))};
      }
   /// <summary>
   /// Parser factory export for the OpaqueRefnumLiteralBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hb(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"OpaqueRefnumLiteralBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.OpaqueRefnumLiteralBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666412)))};
      }
   /// <summary>
   /// Parser factory export for the PlaceholderNode element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hc(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"PlaceholderNode"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.PlaceholderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666446)))};
      }
   /// <summary>
   /// Parser factory export for the ComboBoxBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hd(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ComboBoxBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ComboBoxBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666460)))};
      }
   /// <summary>
   /// Parser factory export for the ComboBoxConstantInfo element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> he(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ComboBoxConstantInfo"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ComboBoxConstantInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666492)))};
      }
   /// <summary>
   /// Element name DockedConstantFacade maps to a method named DockedConstantBehavior, so element
   /// and type names differ here, whereas fo's FixedConstantFacade keeps the same name for both.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hf(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"DockedConstantFacade"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.DockedConstantBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666514)))};
      }
   /// <summary>
   /// Parser factory export for the EnumConstantInfo element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hg(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"EnumConstantInfo"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.EnumConstantInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666530)))};
      }
   /// <summary>
   /// Element name InstanceDataEntry maps to a method named InstanceDataEntryModel.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hh(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"InstanceDataEntry"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.InstanceDataEntryModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666554)))};
      }
   /// <summary>
   /// Returns two unrelated-contract definitions for one type. The first is
   /// ExposeExportedPropertySymbolsAttribute keyed to the search symbol service, with an
   /// assembly-qualified type name. The second is the usual XML parser factory for IONameConstant.
   /// Their Accessors values differ.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hi(Primitives.ComposablePartDefinition @as)
      {
   // The assembly-qualified name embeds assembly version, culture and key token as text, so a
   // change to the assembly identity leaves this string stale. hp and hr carry the same embedded
   // identity.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.d(@"BindingKeyword", new string[]{@"NationalInstruments.Search.SearchableSymbolService"}, @"AssemblyQualifiedTypeName", new string[]{@"NationalInstruments.MocCommon.SourceModel.IONameConstant, NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.IONameConstant"), @"Accessors", (object)(33554763))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"IONameConstant"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.IONameConstant(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666586)))};
      }
   /// <summary>
   /// Parser factory export for the IONameConstantBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hj(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"IONameConstantBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.IONameConstantBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666615)))};
      }
   /// <summary>
   /// Parser factory export for the ArrayBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hk(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ArrayBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ArrayBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666625)))};
      }
   /// <summary>
   /// Parser factory export for the ArrayLiteral element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hl(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ArrayLiteral"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ArrayLiteral(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666666)))};
      }
   /// <summary>
   /// Parser factory export for the BooleanBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hm(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"BooleanBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.BooleanBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666711)))};
      }
   /// <summary>
   /// Parser factory export for the ClusterBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hn(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ClusterBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ClusterBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666716)))};
      }
   /// <summary>
   /// Parser factory export for the ClusterLiteral element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ho(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"ClusterLiteral"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.ClusterLiteral(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666727)))};
      }
   /// <summary>
   /// Same two-definition pattern as hi, applied to the Comment type: a searchable symbol export
   /// plus a parser factory for the Comment element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hp(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.d(@"BindingKeyword", new string[]{@"NationalInstruments.Search.SearchableSymbolService"}, @"AssemblyQualifiedTypeName", new string[]{@"NationalInstruments.MocCommon.SourceModel.Comment, NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.Comment"), @"Accessors", (object)(33554774))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"Comment"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.Comment(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666780)))};
      }
   /// <summary>
   /// Parser factory export for the EnumBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hq(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"EnumBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.EnumBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666788)))};
      }
   /// <summary>
   /// Same two-definition pattern as hi and hp, applied to the Literal type.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hr(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.d(@"BindingKeyword", new string[]{@"NationalInstruments.Search.SearchableSymbolService"}, @"AssemblyQualifiedTypeName", new string[]{@"NationalInstruments.MocCommon.SourceModel.Literal, NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.Literal"), @"Accessors", (object)(33554785))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"Literal"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.Literal(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100666851)))};
      }
   /// <summary>
   /// INamespaceSchema export for the MocCommon namespace with a schema version string and a Shared
   /// creation policy. This is the only export here that pairs a namespace with SchemaVersion.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hs(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"Metadata", StandardDictionaryGeneratorStub.e(@"NamespaceName", @"http://www.ni.com/MocCommon", @"SchemaVersion", @"6.2.0f1", @"ExportTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554791)))};
      }
   /// <summary>
   /// Parser factory export for the NumericBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ht(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"NumericBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.NumericBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667009)))};
      }
   /// <summary>
   /// Parser factory export for the PathBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hu(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"PathBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.PathBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667048)))};
      }
   /// <summary>
   /// Parser factory export for the RingBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hv(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"RingBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.RingBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667059)))};
      }
   /// <summary>
   /// Parser factory export for the RingConstantInfo element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hw(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"RingConstantInfo"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.RingConstantInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667103)))};
      }
   /// <summary>
   /// Parser factory export for the StringBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hx(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"StringBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.StringBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667113)))};
      }
   /// <summary>
   /// Parser factory export for the TimestampBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hy(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"TimestampBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.TimestampBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667124)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory for ControlDefinition providing the web-server envoy service chain and
   /// IBindOnLoadedService. ImmediateBind and MustSignalModelLoadedFromUIThread are both true, and
   /// the flags come before the binding key in pair order, unlike in ej.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> hz(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.f(@"ProvidedInterface", new string[]{@"NationalInstruments.MocCommon.SourceModel.ControlDefinitionPanelWebServerEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"MustSignalModelLoadedFromUIThread", new bool[]{(bool)(true)}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.PanelCommon.SourceModel.ControlDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554801)))};
      }
   /// <summary>
   /// Parser factory export for the WaveformBehavior element.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ia(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"WaveformBehavior"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.WaveformBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667262)))};
      }
   /// <summary>
   /// Element name MethodCall maps to a method named MocCommonMethodCall.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ib(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new string[]{@"MethodCall"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ExportTypeIdentity", @"NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667268)))};
      }
   /// <summary>
   /// Two definitions, for the parser factory contract and ExportDefinitionFactory, for
   /// LicenseDefinition. ModelDefinitionType here is a braced XML-qualified name, namespace in
   /// braces then local name, not a dotted type name.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ic(Primitives.ComposablePartDefinition @as)
      {
   // The two definitions repeat identical metadata and one Accessors value, as in ft and gg.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[]{@"LicenseDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ModelDefinitionType", @"{http://www.ni.com/MocCommon}LicenseDefinition", @"ExportTypeIdentity", @"NationalInstruments.MocCommon.Licensing.LicenseDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667300))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[]{@"LicenseDefinition"}, @"XmlNamespace", new string[]{@"http://www.ni.com/MocCommon"}, @"ModelDefinitionType", @"{http://www.ni.com/MocCommon}LicenseDefinition", @"ExportTypeIdentity", @"NationalInstruments.MocCommon.Licensing.LicenseDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)(100667300)))};
      }
   /// <summary>
   /// Compiler-chain envoy factory bound to the braced LicenseDefinition name from ic. The strings
   /// must match exactly. Its second interface is IImmediateBindService where ep and ex list
   /// IBindOnTargetedService.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> id(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[]{@"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, @"BindsToModelDefinitionType", new string[]{@"{http://www.ni.com/MocCommon}LicenseDefinition"}, @"ImmediateBind", new bool[]{(bool)(true)}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33554813)))};
      }
   /// <summary>
   /// IPushCommandContent export with no metadata but ExportTypeIdentity, the only call that uses
   /// the one-pair helper b.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ie(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.b(@"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", (object)(33554827)))};
      }
   /// <summary>
   /// Registers the class flavour of the .gtype document and file type under the
   /// ExportDocumentAndFileTypeKey contract. Its metadata is too large for the pair helpers, so it
   /// is built as a Dictionary literal and passed directly as the Metadata value.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ig(Primitives.ComposablePartDefinition @as)
      {
   // Capacity 36 equals the 36 entries listed, so the dictionary does not resize while the
   // initializer fills it. The initializer calls Add, so a repeated key throws ArgumentException
   // on every call of ig. The underscore in MenuName marks the WPF access-key letter, here C.
   // FileDescription and CommandLineArguments hold composite-format placeholders stored as literal
   // text. Each image value is a CachedImage XML string whose Uri names its pack resource, and the
   // ResourcePath keys repeat those Uris verbatim.
   var metadata = new Dictionary<string, object>(36)
      {
      { @"Name", @"Classe (Type G)" },
      { @"MenuName", @"_Classe (Type G)" },
      { @"ModelDefinitionType", @"NationalInstruments.MocCommon.Modeling.ClassTypeDefinition" },
      { @"RelativeImportance", (object)(0.751) },
      { @"FileAssociationIcon", @"Resources/NationalInstruments.LabVIEW.TypeDefinition.ico" },
      { @"FileExtension", @".gtype" },
      { @"FileExtensionName", @"" },
      { @"FileDescription", @"{1}" },
      { @"DynamicFileTypeSupport", (object)(false) },
      { @"DefaultFileName", @"Classe.gtype" },
      { @"Zipped", (object)(false) },
      { @"RegistersFileExtension", (object)(true) },
      { @"RegisterAsDefaultEditor", (object)(true) },
      { @"CommandLineArguments", @"openDocument {0}" },
      { @"AutoCreatesProject", (object)(false) },
      { @"CanEditInProject", (object)(true) },
      { @"CanEditInProjectAtReadiness", (object)(NationalInstruments.Core.CodeReadiness.Release) },
      { @"SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>" },
      { @"LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>" },
      { @"CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>" },
      { @"CreateNewSmallImageResourcePath", @"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png" },
      { @"CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>" },
      { @"CreateNewLargeImageResourcePath", @"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png" },
      { @"PaletteImage", @"" },
      { @"PaletteImageResourcePath", null },
      { @"UserCreatable", (object)(true) },
      { @"UserAddable", (object)(NationalInstruments.Shell.UserAddableState.NotAddable) },
      { @"UserCreatableAtReadiness", (object)(NationalInstruments.Core.CodeReadiness.Release) },
      { @"CreateNewCommandParent", null },
      { @"ProvidesOverlayHelp", (object)(true) },
      { @"Localizable", (object)(true) },
      { @"Targetable", (object)(true) },
      { @"SingleThreaded", (object)(false) },
      { @"ChildFileTypeCreationPolicy", (object)(NationalInstruments.SourceModel.Envoys.FileTypeCreationPolicy.AllowChildFileTypeCreation) },
      { @"RequiresItemFolder", (object)(true) },
      { @"ExportTypeIdentity", @"NationalInstruments.MocCommon.Design.ClassTypeDefinitionDocumentType" }
      };
   // ModelDefinitionType is ClassTypeDefinition and RelativeImportance 0.751, just above ip's 0.75
   // for the same .gtype extension. Both register as default editor, so these two values and
   // ExportTypeIdentity are what set the two entries apart.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", @"Metadata", metadata, @"Accessors", (object)(33554828)))};
      }
   /// <summary>
   /// IPaletteLoader for the Panel palette, bound to four target keywords given as a string array,
   /// with a Shared creation policy.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ih(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IPaletteLoader", @"Metadata", StandardDictionaryGeneratorStub.e(@"PaletteIdentifier", @"Panel", @"BindsToKeywords", new string[]{@"NativeTarget", @"Hls", @"Fpga", @"VireoBrowserTarget"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IPaletteLoader", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554877)))};
      }
   /// <summary>
   /// IDocumentType export for Control Definition, built with a Dictionary like ig. It registers no
   /// file extension, and UserCreatable is false where ig and ip set true.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ii(Primitives.ComposablePartDefinition @as)
      {
   // Capacity 22 matches the 22 entries. The image keys hold empty strings and their ResourcePath
   // keys hold null, and Add accepts null values for an object-typed dictionary.
   var metadata = new Dictionary<string, object>(22)
      {
      { @"Name", @"Control Definition" },
      { @"MenuName", @"Control Definition" },
      { @"ModelDefinitionType", @"NationalInstruments.PanelCommon.SourceModel.ControlDefinition" },
      { @"RelativeImportance", (object)(0.1) },
      { @"AutoCreatesProject", (object)(false) },
      { @"CanEditInProject", (object)(true) },
      { @"CanEditInProjectAtReadiness", (object)(NationalInstruments.Core.CodeReadiness.Release) },
      { @"SmallImage", @"" },
      { @"LargeImage", @"" },
      { @"CreateNewSmallImage", @"" },
      { @"CreateNewSmallImageResourcePath", null },
      { @"CreateNewLargeImage", @"" },
      { @"CreateNewLargeImageResourcePath", null },
      { @"PaletteImage", @"" },
      { @"PaletteImageResourcePath", null },
      { @"UserCreatable", (object)(false) },
      { @"UserAddable", (object)(NationalInstruments.Shell.UserAddableState.NotAddable) },
      { @"UserCreatableAtReadiness", (object)(NationalInstruments.Core.CodeReadiness.Release) },
      { @"CreateNewCommandParent", null },
      { @"ProvidesOverlayHelp", (object)(false) },
      { @"Localizable", (object)(false) },
      { @"ExportTypeIdentity", @"NationalInstruments.Shell.IDocumentType" }
      };
   // Unlike ig and ip, the contract here is IDocumentType itself, equal to the ExportTypeIdentity
   // string in the metadata.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IDocumentType", @"Metadata", metadata, @"Accessors", (object)(33554882)))};
      }
   /// <summary>
   /// IPushCommandContent bound by keyword to the document edit control. it exports identical
   /// metadata and differs only in Accessors.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ij(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.c(@"BindsToKeywords", new string[]{@"NationalInstruments.Shell.DocumentEditControl"}, @"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", (object)(33554913)))};
      }
   /// <summary>
   /// IToolWindowType export for a debugging tool window with a French display name, built as a
   /// 12-entry Dictionary.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ik(Primitives.ComposablePartDefinition @as)
      {
   // Capacity 12 matches the entries. UniqueID is a braced GUID string, the window defaults to
   // user-requested creation, pinned at the bottom, and Weight is 0.45. AssociatedDocumentType and
   // LargeImagePath are empty strings.
   var metadata = new Dictionary<string, object>(12)
      {
      { @"UniqueID", @"{EF8E9C49-58C8-42F3-B808-8B7AE53B5293}" },
      { @"Name", @"Mise au point" },
      { @"MenuName", @"_Mise au point" },
      { @"SmallImagePath", @"Resources/DebuggingWindow.xml" },
      { @"LargeImagePath", @"" },
      { @"DefaultCreationTime", (object)(NationalInstruments.Shell.ToolWindowCreationTime.UserRequested) },
      { @"DefaultCreationMode", (object)(NationalInstruments.Shell.ToolWindowCreationMode.Pinned) },
      { @"DefaultLocation", (object)(NationalInstruments.Shell.ToolWindowLocation.Bottom) },
      { @"AssociatedDocumentType", @"" },
      { @"Weight", (object)(0.45) },
      { @"ForceOpenPinned", (object)(false) },
      { @"ExportTypeIdentity", @"NationalInstruments.Shell.IToolWindowType" }
      };
   // The contract name equals the ExportTypeIdentity value, IToolWindowType.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IToolWindowType", @"Metadata", metadata, @"Accessors", (object)(33554935)))};
      }
   /// <summary>
   /// Exports DebuggingPaneHasBeenShown under its own class name with a Shared creation policy, so
   /// one instance is held per container.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> il(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.MocCommon.Design.DebuggingPaneHasBeenShown", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.MocCommon.Design.DebuggingPaneHasBeenShown", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33554995)))};
      }
   /// <summary>
   /// Returns two IProvidePresentationResources definitions built from the same arguments and
   /// Accessors value, each keyed on the TypeDefinition dictionary type, with PresentationTypes
   /// null and a Shared creation policy.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> im(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvidePresentationResources", @"Metadata", StandardDictionaryGeneratorStub.e(@"DictionaryType", @"NationalInstruments.MocCommon.Modeling.TypeDefinition", @"PresentationTypes", null, @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvidePresentationResources", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33555004))), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvidePresentationResources", @"Metadata", StandardDictionaryGeneratorStub.e(@"DictionaryType", @"NationalInstruments.MocCommon.Modeling.TypeDefinition", @"PresentationTypes", null, @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvidePresentationResources", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)(33555004)))};
      }
   /// <summary>
   /// TypeDefinitionDocument exported under its own name with CreationPolicy NonShared. This is the
   /// only NonShared policy in the class, so MEF creates a new instance for every request.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> io(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.MocCommon.Design.TypeDefinitionDocument", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.MocCommon.Design.TypeDefinitionDocument", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.NonShared)), @"Accessors", (object)(33555005)))};
      }
   /// <summary>
   /// Registers the plain TypeDefinition flavour of the .gtype document type, with the same 36-key
   /// layout as ig.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ip(Primitives.ComposablePartDefinition @as)
      {
   // Differences from ig, traced key by key: Name and MenuName (access key G),
   // ModelDefinitionType, RelativeImportance 0.75, DefaultFileName Type without an extension, and
   // a filled PaletteImage. The order of RequiresItemFolder and ChildFileTypeCreationPolicy is
   // swapped, which Dictionary lookup ignores. The PaletteImage CDATA is itself an XML document
   // starting with an escaped byte-order mark and declaring utf-8 inside the outer utf-16 wrapper.
   var metadata = new Dictionary<string, object>(36)
      {
      { @"Name", @"Type G" },
      { @"MenuName", @"Type _G" },
      { @"ModelDefinitionType", @"NationalInstruments.MocCommon.Modeling.TypeDefinition" },
      { @"RelativeImportance", (object)(0.75) },
      { @"FileAssociationIcon", @"Resources/NationalInstruments.LabVIEW.TypeDefinition.ico" },
      { @"FileExtension", @".gtype" },
      { @"FileExtensionName", @"" },
      { @"FileDescription", @"{1}" },
      { @"DynamicFileTypeSupport", (object)(false) },
      { @"DefaultFileName", @"Type" },
      { @"Zipped", (object)(false) },
      { @"RegistersFileExtension", (object)(true) },
      { @"RegisterAsDefaultEditor", (object)(true) },
      { @"CommandLineArguments", @"openDocument {0}" },
      { @"AutoCreatesProject", (object)(false) },
      { @"CanEditInProject", (object)(true) },
      { @"CanEditInProjectAtReadiness", (object)(NationalInstruments.Core.CodeReadiness.Release) },
      { @"SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>" },
      { @"LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>" },
      { @"CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>" },
      { @"CreateNewSmallImageResourcePath", @"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png" },
      { @"CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>" },
      { @"CreateNewLargeImageResourcePath", @"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png" },
      { @"PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_40x40.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M7,13.75l12,6v13l-12-6V13.75z M32,13.75l-12,6v13l12-6V13.75z M19.5,7l-12,6.067L19.5,19l12-5.933   L19.5,7z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
      { @"PaletteImageResourcePath", @"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_40x40.xml" },
      { @"UserCreatable", (object)(true) },
      { @"UserAddable", (object)(NationalInstruments.Shell.UserAddableState.NotAddable) },
      { @"UserCreatableAtReadiness", (object)(NationalInstruments.Core.CodeReadiness.Release) },
      { @"CreateNewCommandParent", null },
      { @"ProvidesOverlayHelp", (object)(true) },
      { @"Localizable", (object)(true) },
      { @"Targetable", (object)(true) },
      { @"SingleThreaded", (object)(false) },
      { @"RequiresItemFolder", (object)(true) },
      { @"ChildFileTypeCreationPolicy", (object)(NationalInstruments.SourceModel.Envoys.FileTypeCreationPolicy.AllowChildFileTypeCreation) },
      { @"ExportTypeIdentity", @"NationalInstruments.MocCommon.Design.TypeDefinitionDocumentType" }
      };
   // Same contract as ig; ExportTypeIdentity names TypeDefinitionDocumentType, the type that
   // distinguishes this entry from ig's class document type.
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", @"Metadata", metadata, @"Accessors", (object)(33555007)))};
      }
   /// <summary>
   /// IEnvoyServiceFactory for TypeDefinition providing the project item info chain. The first name
   /// joins a nested class to its outer factory with +, the reflection notation for nested types,
   /// so the string must keep that character.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> iq(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new string[]{@"NationalInstruments.MocCommon.Design.TypeDefinitionProjectItemInfoServiceFactory+TypeDefinitionProjectItemInfoService,NationalInstruments.ProjectExplorer.IProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems,NationalInstruments.ProjectExplorer.IProjectItemContainerInfo,NationalInstruments.ProjectExplorer.ProjectItemContainerInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoSourceFileReferenceDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, @"BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)(33555008)))};
      }
   /// <summary>
   /// IProvideViewModels for the document edit control, bound by keyword to UserSettings, with
   /// PresentationTypes an empty string as in en.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> ir(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvideViewModels", @"Metadata", StandardDictionaryGeneratorStub.e(@"DiagramType", @"NationalInstruments.Shell.DocumentEditControl", @"PresentationTypes", @"", @"BindsToKeywords", new string[]{@"UserSettings"}, @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvideViewModels"), @"Accessors", (object)(33555069)))};
      }
   /// <summary>
   /// Repeats ij's IPushCommandContent metadata bound to the document edit control keyword; only
   /// the Accessors value differs.
   /// </summary>
   internal static IEnumerable<Primitives.ExportDefinition> it(Primitives.ComposablePartDefinition @as)
      {
   return new Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.c(@"BindsToKeywords", new string[]{@"NationalInstruments.Shell.DocumentEditControl"}, @"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", (object)(33555082)))};
      }
   }
