    /*
     * Builds the MEF ExportDefinition objects that describe the exports of one composable part,
     * with each contract name and its metadata written out as literal values. Every method takes
     * the ComposablePartDefinition and builds one description per export from three things: a
     * contract name, a metadata set and an integer Accessors value. It hands each description,
     * together with the part, to CachingStub0.CreateExportDefinition and returns the results in a
     * new array. The methods share no state and need no call order, and each call rebuilds its
     * arrays and dictionaries from literals. Document-type and tool-window exports fill a
     * Dictionary<string, object> by hand instead of passing metadata inline.
     */
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Primitives;
    using System.Reflection;
    using NationalInstruments.Core;
    using NationalInstruments.Shell;

   #pragma warning disable 1591
    /// <summary>
    /// The class is static and internal, so it holds no instance data and is visible only inside
    /// its assembly. In every call here, the StandardDictionaryGeneratorStub letter matches the
    /// number of key-value pairs passed: b takes one, c two, d three, e four, f five and i eight. A
    /// pair added to a call keeps that match only if the letter moves with it. Every metadata set
    /// carries ExportTypeIdentity. No Accessors value appears in two methods; the only repeats are
    /// between the exports returned by a single method.
    /// </summary>
    static internal class ExportsDefinitions0
    {
        /// <summary>
        /// Exports the part under IFeatureTogglesProvider with Weight 0.0 and six array-valued
        /// entries, each with exactly five slots. Taking slot 3 of each array gives the preference
        /// name ending in GTypeMemberDependencies, a category string, the feature name about the
        /// property accessor dfir dependency, an empty RequiredFeatureToggles list,
        /// EnabledAtReadiness -1 and UserVisibleAtReadiness 2. Slots 0 to 2 have null category and
        /// feature name.
        /// </summary>
        static internal IEnumerable<ExportDefinition> dx(ComposablePartDefinition self)
        {
            // Adding or dropping a toggle means editing all six arrays together, because they only
            // line up while each keeps the same slot count. RequiredFeatureToggles is typed
            // IEnumerable<string>[] and currently holds five empty string arrays.
            // EnabledAtReadiness reads 1, 0, 0, -1, 0 across the slots, while
            // UserVisibleAtReadiness is 2 in every slot. The eight pairs passed here are why the
            // metadata goes through i.
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.FeatureToggles.IFeatureTogglesProvider","Metadata",StandardDictionaryGeneratorStub.i("Weight",0.0,"FeatureCategory",new string []{null,null,null,"MocCommon","Classes"},"FeatureName",new string []{null,null,null,"Enable property accessor dfir dependency","Enable SCT-based Member List"},"FeatureTogglePreferenceName",new string []{"NI.MocCommon.FeatureToggles.RemoveClassFunctionality","NI.MocCommon.FeatureToggles.FriendsAndCommunityAccessScope","NI.MocCommon.FeatureToggles.TimeStampImprovements","NI.MocCommon.FeatureToggles.GTypeMemberDependencies","NI.MocCommon.FeatureToggles.TypeDefinitionSctMemberList"},"RequiredFeatureToggles",new IEnumerable<string>[]{new string []{},new string []{},new string []{},new string []{},new string []{}},"EnabledAtReadiness",new int[]{1,0,0,-1,0},"UserVisibleAtReadiness",new int[]{2,2,2,2,2},"ExportTypeIdentity","NationalInstruments.FeatureToggles.IFeatureTogglesProvider")
                                                  ,"Accessors",33554437)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Registers an IEnvoyServiceFactory export with Weight 0.9, bound to the TypeDefinition
        /// model definition type. Its ProvidedInterface array has three elements, and the first
        /// packs three names into one comma-separated string: the source file reference, referenced
        /// file and dirty-state notification services. So the array length, three, is not the
        /// interface count, five.
        /// </summary>
        static internal IEnumerable<ExportDefinition> dy(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string []{"NationalInstruments.SourceModel.Envoys.ISourceFileReferenceService,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService","NationalInstruments.SourceModel.IExportsChangedDeferralApprover","NationalInstruments.PanelCommon.SourceModel.ITypeDefinitionReferencedFileService"},"Weight",0.9,"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554438)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to TypeDefinition, whose single ProvidedInterface is
        /// IFindEnvoyForStoragePathService. Unlike dy it has no Weight entry, which leaves three
        /// metadata pairs and the helper d.
        /// </summary>
        static internal IEnumerable<ExportDefinition> dz(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.Envoys.IFindEnvoyForStoragePathService"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554439)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to a model definition type given as the bare word
        /// ProjectSettings rather than a namespaced type name. Its one ProvidedInterface string
        /// lists five names separated by commas. The list starts with a function-definition
        /// overload group index update service and ends with EnvoyIndexUpdateService and
        /// EnvoyService.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ea(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.Restricted.MocCommon.SourceModel.FunctionDefinitionOverloadGroupEnvoyIndexUpdateService,NationalInstruments.SourceModel.FunctionSignatureEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.SourceFileEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"},"BindsToModelDefinitionType",new string []{"ProjectSettings"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554440)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Has the same shape as ea and is also bound to ProjectSettings. Its comma-joined
        /// ProvidedInterface string names three entries: a type picker index update service, then
        /// EnvoyIndexUpdateService and EnvoyService. Its Accessors value is 33554442, against
        /// 33554440 in ea.
        /// </summary>
        static internal IEnumerable<ExportDefinition> eb(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.Restricted.MocCommon.SourceModel.TypePickerEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"},"BindsToModelDefinitionType",new string []{"ProjectSettings"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554442)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export with no binding key at all. Its metadata holds only
        /// ProvidedInterface, naming ITypeNotification, and ExportTypeIdentity, which is why the
        /// two-pair helper c is used.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ec(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.c("ProvidedInterface",new string []{"NationalInstruments.SourceModel.ITypeNotification"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554444)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to TypeDefinition that provides IIconLayerProvider.
        /// It follows dz's three-pair layout with a different interface and Accessors value.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ed(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.IIconLayerProvider"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554446)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to ControlDefinition, and the only export here with
        /// MustSignalModelLoadedFromUIThread. That flag and ImmediateBind are both single-element
        /// bool arrays holding true, not bare bools. Of the three ProvidedInterface elements, the
        /// first joins IMethodCallTarget with IDependencyTargetExport, the second is
        /// IDependencyTargetExport alone, and the third is IBindOnLoadedService.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ee(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string []{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"},"BindsToModelDefinitionType",new string []{"NationalInstruments.PanelCommon.SourceModel.ControlDefinition"},"ImmediateBind",new bool[]{true},"MustSignalModelLoadedFromUIThread",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554447)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports a factory method rather than a type. The outer set adds MembertType =
        /// MemberTypes.Method, so it passes four pairs through e. The contract is
        /// XmlParserFactoryMethod, and the metadata gives the XML element local name
        /// ControlDefinitionCache and its XML namespace, each as a one-element string array.
        /// ExportTypeIdentity spells out the method shape: ControlDefinitionCache taking an
        /// IElementCreateInfo.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ef(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ControlDefinitionCache"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.Restricted.MocCommon.SourceModel.ControlDefinitionCache(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100663365)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for the DataItemCacheInfo element. The word appears twice,
        /// once in XmlLocalName and once in the ExportTypeIdentity signature. These are separate
        /// literals with nothing tying them together, so a rename has to touch both.
        /// </summary>
        static internal IEnumerable<ExportDefinition> eg(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DataItemCacheInfo"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.Restricted.MocCommon.SourceModel.DataItemCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100663388)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export that provides IProvideMergeScriptData with Weight 0.25 and
        /// no binding key. fc carries the same contract and metadata and differs only in its
        /// Accessors value: 33554452 here, 33554579 there.
        /// </summary>
        static internal IEnumerable<ExportDefinition> eh(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"},"Weight",0.25,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554452)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports the part as an IViewModelFactory whose metadata consists of keyword lists.
        /// RequiredKeywords holds ProjectItem and BindsToKeywords holds the TypeDefinition type
        /// name, each as a one-element array.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ei(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IViewModelFactory","Metadata",StandardDictionaryGeneratorStub.d("RequiredKeywords",new string []{"ProjectItem"},"BindsToKeywords",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.Shell.IViewModelFactory")
                                                  ,"Accessors",33554457)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IProvideViewModels export whose DiagramType names TypeDefinitionMemberEditControl.
        /// PresentationTypes is an empty string here, whereas ia passes null for the same key; the
        /// two are distinct values to any code that reads the metadata.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ej(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels","Metadata",StandardDictionaryGeneratorStub.d("DiagramType","NationalInstruments.MocCommon.Design.TypeDefinitionMemberEditControl","PresentationTypes","","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels")
                                                  ,"Accessors",33554458)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// ITypeServiceProvider export that provides ITypeAssetProvider and lists the single
        /// keyword gObject under RequiredKeywords. Unlike most envoy-style entries here, it has no
        /// BindsTo key.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ek(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.ITypeServiceProvider","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.ITypeAssetProvider"},"RequiredKeywords",new string []{"gObject"},"ExportTypeIdentity","NationalInstruments.SourceModel.ITypeServiceProvider")
                                                  ,"Accessors",33554459)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Method export under the DfirDependencyFactoryMethod contract, tagged with the
        /// DependencyType string for member function dependencies. ExportTypeIdentity states the
        /// method shape: it returns DfirDependency and takes a DfirDependencyCreationArgs. If the
        /// exported method's parameters change, this literal no longer describes it.
        /// </summary>
        static internal IEnumerable<ExportDefinition> el(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.Dfir.DfirDependencyFactoryMethod","Metadata",StandardDictionaryGeneratorStub.c("DependencyType","NI.TypeDefinitions.Compiler.MemberFunctionDependency","ExportTypeIdentity","NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100663548)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Second DfirDependencyFactoryMethod export, identical in shape to el. Only the
        /// DependencyType string, for a not-saved linking dependency, and the Accessors value
        /// differ. DependencyType is compared as written, so its text is kept exactly as it stands.
        /// </summary>
        static internal IEnumerable<ExportDefinition> em(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.Dfir.DfirDependencyFactoryMethod","Metadata",StandardDictionaryGeneratorStub.c("DependencyType","NI.Dfir.NotSavedTypdefLinkingDependency","ExportTypeIdentity","NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100663558)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Third DfirDependencyFactoryMethod export, for the property accessor dependency type.
        /// Slot 3 of dx has a feature name about this dependency, but nothing in this method reads
        /// that toggle.
        /// </summary>
        static internal IEnumerable<ExportDefinition> en(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.Dfir.DfirDependencyFactoryMethod","Metadata",StandardDictionaryGeneratorStub.c("DependencyType","NI.TypeDefinitions.Compiler.PropertyAccessorDependency","ExportTypeIdentity","NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArgs)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100663576)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports ILinkingMessageHandler with CreationPolicy.Shared under the metadata key MEF
        /// uses for part creation policy. So the container gives every importer the same shared
        /// instance instead of creating one per import.
        /// </summary>
        static internal IEnumerable<ExportDefinition> eo(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Compiler.ILinkingMessageHandler","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Compiler.ILinkingMessageHandler","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554473)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IPropertyNodeDecomposition export, also CreationPolicy.Shared. Its metadata holds only
        /// the identity and the policy, hence the helper c.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ep(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554474)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export with ImmediateBind true that binds through BindsToKeywords,
        /// holding the TypeDefinition name, rather than BindsToModelDefinitionType. Its first
        /// ProvidedInterface element is a seven-name comma-joined list running from CompilerService
        /// through IUserPriorityEnvoyService to EnvoyService. The second element is
        /// IBindOnTargetedService on its own. ht reuses the same seven-name list.
        /// </summary>
        static internal IEnumerable<ExportDefinition> eq(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string []{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"BindsToKeywords",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554476)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IAssemblyResources export whose AssemblyName is a plain assembly-name literal and whose
        /// ProvidedResourcesPrefix is empty. Nothing in this method checks the name against the
        /// loaded assembly.
        /// </summary>
        static internal IEnumerable<ExportDefinition> er(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Core.IAssemblyResources","Metadata",StandardDictionaryGeneratorStub.d("AssemblyName","NationalInstruments.MocCommon","ProvidedResourcesPrefix","","ExportTypeIdentity","NationalInstruments.Core.IAssemblyResources")
                                                  ,"Accessors",33554486)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IElementPackageDependencyDescriptor export. SupportedModels is the only value here built
        /// with typeof, as a Type array. A rename of INameElement therefore fails the build, while
        /// the string type names elsewhere in this class would simply go stale.
        /// </summary>
        static internal IEnumerable<ExportDefinition> es(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor","Metadata",StandardDictionaryGeneratorStub.c("SupportedModels",new Type[]{typeof(NationalInstruments.MocCommon.SourceModel.INameElement)},"ExportTypeIdentity","NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor")
                                                  ,"Accessors",33554512)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to TypeDefinition. Its ProvidedInterface string joins
        /// the palette content generator for component items with EnvoyService, separated by a
        /// comma.
        /// </summary>
        static internal IEnumerable<ExportDefinition> et(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554514)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IProjectMutationFactory export with a NamespaceName address literal and a Version
        /// string. Both reach the export exactly as written, with no lookup or parsing here.
        /// </summary>
        static internal IEnumerable<ExportDefinition> eu(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IProjectMutationFactory","Metadata",StandardDictionaryGeneratorStub.d("NamespaceName","http://www.ni.com/PlatformFramework","Version","5.0.0d12","ExportTypeIdentity","NationalInstruments.SourceModel.IProjectMutationFactory")
                                                  ,"Accessors",33554517)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IDynamicComposition export for the .gtypetemplates file extension. It names
        /// GTypeTemplateSourceCompositionManager as DynamicCompositionType by string, so a rename
        /// of that type is not caught at build time. IsOwner is a plain bool, false, rather than a
        /// one-element array. FileExtensions, by contrast, is a string array.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ev(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Composition.IDynamicComposition","Metadata",StandardDictionaryGeneratorStub.e("FileExtensions",new string []{".gtypetemplates"},"DynamicCompositionType","NationalInstruments.MocCommon.SourceModel.GTypeTemplateSourceCompositionManager","IsOwner",false,"ExportTypeIdentity","NationalInstruments.Composition.IDynamicComposition")
                                                  ,"Accessors",33554519)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports ControlBinder under its own type name with CreationPolicy.Shared, so one
        /// instance per container serves every importer.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ew(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.ControlBinder","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlBinder","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554539)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for the DataValueReferenceBehavior element. The identity
        /// names a DataValueReferenceBehavior member that takes IElementCreateInfo.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ex(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DataValueReferenceBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DataValueReferenceBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664474)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Shared IControlHierarchyValidator export tied to the palette identifier Panel. fk uses
        /// the same PanelPaletteIdentifier value for its IControlFactory export, so the two appear
        /// under one key value.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ey(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator","Metadata",StandardDictionaryGeneratorStub.d("PanelPaletteIdentifier","Panel","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554558)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for PropertyItemTerminal elements. Like ef, it is
        /// method-based and carries MemberTypes.Method in the outer set.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ez(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"PropertyItemTerminal"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664527)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for PropertyNode elements. The element name and the
        /// identity's member name agree.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fa(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"PropertyNode"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.PropertyNode(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664679)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// BatchRuleFactory export whose SupportedDefinitionTypes names FunctionDefinition as a
        /// single string rather than an array. ft carries the same metadata with Accessors 33554645
        /// instead of 33554571.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fb(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.BatchRuleFactory","Metadata",StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes","NationalInstruments.MocCommon.SourceModel.FunctionDefinition","ExportTypeIdentity","NationalInstruments.SourceModel.BatchRuleFactory")
                                                  ,"Accessors",33554571)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export providing IProvideMergeScriptData at Weight 0.25 with no
        /// binding key, matching eh except for Accessors. gf provides the same interface at the
        /// same weight but adds a TypeDefinition binding.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fc(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"},"Weight",0.25,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554579)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports TypeDefinitionMergeScriptCache under its own type name as a shared part. The
        /// single instance, and whatever it caches, is therefore common to every importer in the
        /// container.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fd(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.MocCommon.SourceModel.TypeDefinitionMergeScriptCache","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.TypeDefinitionMergeScriptCache","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554581)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export whose XML local name, CachedBaseTypeDependency, differs
        /// from the member its identity names, CachedTypeDefinitionDependency. Its XML namespace
        /// also differs from the one most parser exports here use. A lookup by element name and a
        /// lookup by member name therefore see different words.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fe(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"CachedBaseTypeDependency"},"XmlNamespace",new string []{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.CachedTypeDefinitionDependency(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664753)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ColorBoxBehavior elements. As in every parser export
        /// in this class, XmlLocalName and XmlNamespace are one-element string arrays rather than
        /// bare strings.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ff(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ColorBoxBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ColorBoxBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664759)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for FixedConstantFacade elements, whose element and member
        /// names match. Compare gw, where the element DockedConstantFacade maps to a member named
        /// DockedConstantBehavior.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fg(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"FixedConstantFacade"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.FixedConstantFacade(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664815)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports LiteralBuilder under its own type name as a shared part, giving one instance per
        /// container.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fh(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.MocCommon.SourceModel.LiteralBuilder","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.LiteralBuilder","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554605)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for LiteralBuilderDiagram elements. fj covers the matching
        /// definition element with its own method and Accessors value.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fi(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"LiteralBuilderDiagram"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.LiteralBuilderDiagram(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664895)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for LiteralBuilderDiagramDefinition elements, the
        /// counterpart of fi.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fj(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"LiteralBuilderDiagramDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.LiteralBuilderDiagramDefinition(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664898)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Shared IControlFactory export tied to the Panel palette at Weight 0.1. Its four metadata
        /// pairs put it on the e helper.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fk(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IControlFactory","Metadata",StandardDictionaryGeneratorStub.e("PanelPaletteIdentifier","Panel","Weight",0.1,"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IControlFactory","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554610)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Returns two exports of one member, which share Accessors 100664939 and the same metadata
        /// but differ in contract: XmlParserFactoryMethod and the bare name
        /// ExportDefinitionFactory. Both also carry ModelDefinitionType for ControlDefinition, the
        /// extra pair that moves the metadata to e. An edit to one metadata copy has to be repeated
        /// in the other to keep them alike.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fl(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.e("XmlLocalName",new string []{"ControlDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ModelDefinitionType","NationalInstruments.PanelCommon.SourceModel.ControlDefinition","ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ControlDefinition(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664939)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory","Metadata",StandardDictionaryGeneratorStub.e("XmlLocalName",new string []{"ControlDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ModelDefinitionType","NationalInstruments.PanelCommon.SourceModel.ControlDefinition","ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ControlDefinition(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664939)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for DataAccessor elements. Element and member names
        /// usually match word for word, as here. The exceptions are fe, fy, ga, go, gw, gy and hr,
        /// where the identity names a different member.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fm(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DataAccessor"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DataAccessor(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100664990)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for DataItem elements. fo, next to it, registers the
        /// DataItemBinding markup extension name.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fn(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DataItem"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DataItem(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665062)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IMarkupExtensionExpression export whose Name entry is DataItemBinding, given as a plain
        /// string rather than an array.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fo(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IMarkupExtensionExpression","Metadata",StandardDictionaryGeneratorStub.c("Name","DataItemBinding","ExportTypeIdentity","NationalInstruments.SourceModel.IMarkupExtensionExpression")
                                                  ,"Accessors",33554622)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for BreakpointManager elements. It uses a different XML
        /// namespace from most parser exports here, one shared with fr and ge.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fp(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"BreakpointManager"},"XmlNamespace",new string []{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.BreakpointManager(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665377)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to ProjectSettings that provides
        /// IUserSettingsManagerInitializer. fs has the same metadata and differs only in Accessors:
        /// 33554638 here, 33554643 there.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fq(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.IUserSettingsManagerInitializer"},"BindsToModelDefinitionType",new string []{"ProjectSettings"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554638)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ProbeManager elements, in the same XML namespace as fp
        /// rather than the more common one.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fr(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ProbeManager"},"XmlNamespace",new string []{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ProbeManager(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665438)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Second IUserSettingsManagerInitializer envoy export bound to ProjectSettings, with
        /// metadata identical to fq.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fs(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.SourceModel.IUserSettingsManagerInitializer"},"BindsToModelDefinitionType",new string []{"ProjectSettings"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554643)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// BatchRuleFactory export for FunctionDefinition, with the same metadata as fb but the
        /// Accessors value 33554645.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ft(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.BatchRuleFactory","Metadata",StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes","NationalInstruments.MocCommon.SourceModel.FunctionDefinition","ExportTypeIdentity","NationalInstruments.SourceModel.BatchRuleFactory")
                                                  ,"Accessors",33554645)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for DiagramUnplacedItems elements, whose element and
        /// member names match.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fu(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DiagramUnplacedItems"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DiagramUnplacedItems(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665485)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for DigitalTableBehavior elements. fw follows with the
        /// waveform counterpart.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fv(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DigitalTableBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DigitalTableBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665490)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for DigitalWaveformBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fw(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DigitalWaveformBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DigitalWaveformBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665507)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for FunctionDefinitionSignatureCache elements. Like ef and
        /// eg, it is a cache element read by its own factory method.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fx(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"FunctionDefinitionSignatureCache"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665660)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Returns three exports. The first exports GTypeDefinition as a type with
        /// CreationPolicy.NonShared, so each import gets a new instance, plus ModelDefinitionType
        /// and StaticBindingKeywords naming TypeDefinition. The other two describe one factory
        /// method, Accessors 100665685, under XmlParserFactoryMethod and under
        /// ExportDefinitionFactory. Those two use the XML element TypeDefinition, which names the
        /// member GTypeDefinition, and are also NonShared; their five metadata pairs put them on f.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fy(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.MocCommon.SourceModel.GTypeDefinition","Metadata",StandardDictionaryGeneratorStub.e("ModelDefinitionType","NationalInstruments.MocCommon.Modeling.TypeDefinition","StaticBindingKeywords",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.GTypeDefinition","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.NonShared)
                                                  ,"Accessors",33554656)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.f("XmlLocalName",new string []{"TypeDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ModelDefinitionType","NationalInstruments.MocCommon.Modeling.TypeDefinition","ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.GTypeDefinition(NationalInstruments.SourceModel.IElementCreateInfo)","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.NonShared)
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665685)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory","Metadata",StandardDictionaryGeneratorStub.f("XmlLocalName",new string []{"TypeDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ModelDefinitionType","NationalInstruments.MocCommon.Modeling.TypeDefinition","ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.GTypeDefinition(NationalInstruments.SourceModel.IElementCreateInfo)","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.NonShared)
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665685)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to TypeDefinition with ImmediateBind true. Its four
        /// ProvidedInterface elements are IProvideDataType, a joined IMethodCallTarget and
        /// IDependencyTargetExport, IDependencyTargetExport alone, and IBindOnTargetedService.
        /// </summary>
        static internal IEnumerable<ExportDefinition> fz(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string []{"NationalInstruments.Design.IProvideDataType","NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554659)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export whose XML local name is TypeDefinitionCache while the
        /// identity names the member GTypeDefinitionCache. The element name and the member name
        /// differ by the leading G.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ga(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"TypeDefinitionCache"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.GTypeDefinitionCache(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665805)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for GenericRefnumBehavior elements, with matching element
        /// and member names.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gb(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"GenericRefnumBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.GenericRefnumBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100665891)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Shared ILiteralFactory export at Weight 1.0, the highest Weight written anywhere in this
        /// class; the next highest is dy's 0.9.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gc(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.MocCommon.SourceModel.ILiteralFactory","Metadata",StandardDictionaryGeneratorStub.d("Weight",1.0,"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ILiteralFactory","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554682)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to TypeDefinition with ImmediateBind true. Its first
        /// ProvidedInterface element joins IExecutionService and ILockDocument, the second is
        /// ILockDocument alone, and the third is IBindOnTargetedService.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gd(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string []{"NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument","NationalInstruments.SourceModel.Envoys.ILockDocument","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554693)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for TypeDefinitionMemberFunction elements, in the same XML
        /// namespace as fp and fr. gk puts its sibling element, TypeDefinitionMemberProperty, in
        /// the namespace most parser exports share.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ge(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"TypeDefinitionMemberFunction"},"XmlNamespace",new string []{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberFunction(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666056)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export providing IProvideMergeScriptData at Weight 0.25 and bound
        /// to TypeDefinition. The added binding makes four metadata pairs and the e helper, where
        /// eh and fc use d.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gf(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string []{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"Weight",0.25,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554698)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ControlDefinitionPanel elements, with matching element
        /// and member names.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gg(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ControlDefinitionPanel"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ControlDefinitionPanel(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666119)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for TypeDefinitionPlaceholderControl elements. gi supplies
        /// property info keyed by the same type name.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gh(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"TypeDefinitionPlaceholderControl"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.TypeDefinitionPlaceholderControl(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666132)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IModelPropertyInfo export whose ModelType string names TypeDefinitionPlaceholderControl,
        /// the member that gh's identity names. A rename of that type leaves this string behind
        /// unless it is edited too.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gi(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo","Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.MocCommon.SourceModel.TypeDefinitionPlaceholderControl","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo")
                                                  ,"Accessors",33554703)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for TypeDefinitionPlaceholderLiteral elements, the literal
        /// counterpart of gh.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gj(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"TypeDefinitionPlaceholderLiteral"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.TypeDefinitionPlaceholderLiteral(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666140)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for TypeDefinitionMemberProperty elements, in the common
        /// XML namespace.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gk(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"TypeDefinitionMemberProperty"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberProperty(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666170)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Shared IPaletteLoader export for the palette identifier TypeDefinitionResources. hv
        /// exports another palette loader, for Panel, with keyword bindings.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gl(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.d("PaletteIdentifier","TypeDefinitionResources","ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554710)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ValueClassLiteral elements. gn covers its behavior
        /// element.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gm(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ValueClassLiteral"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ValueClassLiteral(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666214)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ValueClassLiteralBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gn(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ValueClassLiteralBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ValueClassLiteralBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666218)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export whose element is ValueClassControl but whose identity
        /// names ValueClassModel. gp keys its property info by ValueClassModel, the member name,
        /// not the element name.
        /// </summary>
        static internal IEnumerable<ExportDefinition> go(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ValueClassControl"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ValueClassModel(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666228)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IModelPropertyInfo export whose ModelType string names ValueClassModel, matching the
        /// member in go's identity.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gp(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo","Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.MocCommon.SourceModel.ValueClassModel","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo")
                                                  ,"Accessors",33554717)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for VariantBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gq(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"VariantBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.VariantBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666257)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for OpaqueRefnumLiteral elements. gs follows with its
        /// behavior element.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gr(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"OpaqueRefnumLiteral"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.OpaqueRefnumLiteral(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666272)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for OpaqueRefnumLiteralBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gs(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"OpaqueRefnumLiteralBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.OpaqueRefnumLiteralBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666277)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for PlaceholderNode elements, with matching element and
        /// member names.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gt(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"PlaceholderNode"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.PlaceholderNode(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666312)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ComboBoxBehavior elements. gv handles the
        /// ComboBoxConstantInfo element.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gu(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ComboBoxBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ComboBoxBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666326)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ComboBoxConstantInfo elements. It is one of three
        /// ConstantInfo parsers here, together with gx and hn.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gv(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ComboBoxConstantInfo"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ComboBoxConstantInfo(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666358)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export whose element is DockedConstantFacade and whose member is
        /// DockedConstantBehavior. The two names are independent literals.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gw(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"DockedConstantFacade"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.DockedConstantBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666380)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for EnumConstantInfo elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gx(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"EnumConstantInfo"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.EnumConstantInfo(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666396)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export whose element InstanceDataEntry names the member
        /// InstanceDataEntryModel; only the identity carries the Model suffix.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gy(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"InstanceDataEntry"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.InstanceDataEntryModel(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666420)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Returns two exports. The first uses the ExposeExportedPropertySymbolsAttribute contract,
        /// yet its ExportTypeIdentity is IONameConstant, so here the identity differs from the
        /// contract name. Its BindingKeyword names the searchable symbol service. Its
        /// AssemblyQualifiedTypeName is a full literal with type, assembly, version, culture and
        /// key token, which does not change if the assembly identity does. The second export is the
        /// parser method for IONameConstant elements, with its own Accessors value.
        /// </summary>
        static internal IEnumerable<ExportDefinition> gz(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute","Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string []{"NationalInstruments.Search.SearchableSymbolService"},"AssemblyQualifiedTypeName",new string []{"NationalInstruments.MocCommon.SourceModel.IONameConstant, NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.IONameConstant")
                                                  ,"Accessors",33554745)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"IONameConstant"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.IONameConstant(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666450)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for IONameConstantBehavior elements, the behavior partner
        /// of gz's element.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ha(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"IONameConstantBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.IONameConstantBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666479)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ArrayBehavior elements. It opens a run of Behavior
        /// parsers (Boolean, Cluster, Enum, Numeric, Path, Ring, String, Timestamp, Waveform) that
        /// differ only in element name, identity and Accessors.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hb(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ArrayBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ArrayBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666489)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ArrayLiteral elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hc(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ArrayLiteral"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ArrayLiteral(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666530)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for BooleanBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hd(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"BooleanBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.BooleanBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666575)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ClusterBehavior elements. hf covers the ClusterLiteral
        /// element.
        /// </summary>
        static internal IEnumerable<ExportDefinition> he(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ClusterBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ClusterBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666580)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for ClusterLiteral elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hf(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"ClusterLiteral"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.ClusterLiteral(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666591)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Follows gz's two-export pattern for Comment. The first export is an
        /// ExposeExportedPropertySymbolsAttribute entry with identity Comment and a literal
        /// assembly-qualified name. The second is the Comment parser method, with a different
        /// Accessors value.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hg(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute","Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string []{"NationalInstruments.Search.SearchableSymbolService"},"AssemblyQualifiedTypeName",new string []{"NationalInstruments.MocCommon.SourceModel.Comment, NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.Comment")
                                                  ,"Accessors",33554756)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"Comment"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.Comment(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666645)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for EnumBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hh(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"EnumBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.EnumBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666653)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Follows gz's two-export pattern for Literal: a property-symbol entry with identity
        /// Literal and its assembly-qualified name, then the Literal parser method.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hi(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute","Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string []{"NationalInstruments.Search.SearchableSymbolService"},"AssemblyQualifiedTypeName",new string []{"NationalInstruments.MocCommon.SourceModel.Literal, NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.Literal")
                                                  ,"Accessors",33554767)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"Literal"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.Literal(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666716)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Shared INamespaceSchema export that pairs a NamespaceName address literal with a
        /// SchemaVersion string. Both are copied into metadata as written, and four pairs put them
        /// on e.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hj(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.INamespaceSchema","Metadata",StandardDictionaryGeneratorStub.e("NamespaceName","http://www.ni.com/MocCommon","SchemaVersion","6.2.0f1","ExportTypeIdentity","NationalInstruments.DynamicProperties.INamespaceSchema","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554773)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for NumericBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hk(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"NumericBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.NumericBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666878)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for PathBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hl(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"PathBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.PathBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666917)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for RingBehavior elements. hn handles the RingConstantInfo
        /// element.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hm(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"RingBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.RingBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666928)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for RingConstantInfo elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hn(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"RingConstantInfo"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.RingConstantInfo(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666972)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for StringBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ho(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"StringBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.StringBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666982)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for TimestampBehavior elements.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hp(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"TimestampBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.TimestampBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100666993)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export for WaveformBehavior elements, the last of the Behavior
        /// run that starts at hb.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hq(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"WaveformBehavior"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.WaveformBehavior(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100667112)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// XmlParserFactoryMethod export whose element is MethodCall while the identity names a
        /// member with a longer, prefixed name ending in MethodCall.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hr(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string []{"MethodCall"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ExportTypeIdentity","NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100667118)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Returns two exports of one LicenseDefinition factory member, Accessors 100667150, under
        /// XmlParserFactoryMethod and ExportDefinitionFactory, as in fl and fy. Here
        /// ModelDefinitionType is not a CLR type name. It is the element's XML namespace in braces
        /// followed by LicenseDefinition, and ht binds to that same braced string.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hs(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.e("XmlLocalName",new string []{"LicenseDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ModelDefinitionType","{http://www.ni.com/MocCommon}LicenseDefinition","ExportTypeIdentity","NationalInstruments.MocCommon.Licensing.LicenseDefinition(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100667150)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory","Metadata",StandardDictionaryGeneratorStub.e("XmlLocalName",new string []{"LicenseDefinition"},"XmlNamespace",new string []{"http://www.ni.com/MocCommon"},"ModelDefinitionType","{http://www.ni.com/MocCommon}LicenseDefinition","ExportTypeIdentity","NationalInstruments.MocCommon.Licensing.LicenseDefinition(NationalInstruments.SourceModel.IElementCreateInfo)")
                                         ,"MembertType",MemberTypes.Method,"Accessors",100667150)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export with ImmediateBind true, bound to the braced
        /// LicenseDefinition name from hs; the two strings have to stay equal by hand. Its first
        /// ProvidedInterface element is the same seven-name list eq uses. The second is
        /// IImmediateBindService, where eq has IBindOnTargetedService.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ht(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string []{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"},"BindsToModelDefinitionType",new string []{"{http://www.ni.com/MocCommon}LicenseDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554791)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Builds the ExportDocumentAndFileTypeKey entry for the class variant of the type
        /// definition model in a hand-filled dictionary. The capacity 35 equals the number of Add
        /// calls that follow, so one more entry only costs a resize. Dictionary.Add throws
        /// ArgumentException on a repeated key, so every key must stay unique.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hu(ComposablePartDefinition self)
        {
            var metadata = new Dictionary<string, object>(35);
            // Name and MenuName are Chinese display text. The MenuName copy ends in (_C), where
            // the underscore, in WPF access-key syntax, marks C as the mnemonic.
            metadata.Add("Name","类（G类型）");
            metadata.Add("MenuName","类（G类型）(_C)");
            metadata.Add("ModelDefinitionType","NationalInstruments.MocCommon.Modeling.ClassTypeDefinition");
            // RelativeImportance 0.751 sits just above the 0.75 that ic gives the general type
            // definition document, which shares the .gtype extension with this one.
            metadata.Add("RelativeImportance",0.751);
            metadata.Add("FileAssociationIcon","Resources/NationalInstruments.LabVIEW.TypeDefinition.ico");
            metadata.Add("FileExtension",".gtype");
            metadata.Add("FileExtensionName","");
            // FileDescription and CommandLineArguments hold composite-format placeholders, {1} and
            // {0}. Nothing in this method fills them, so they reach the metadata unformatted.
            metadata.Add("FileDescription","{1}");
            metadata.Add("DynamicFileTypeSupport",false);
            metadata.Add("DefaultFileName","Class.gtype");
            metadata.Add("Zipped",false);
            // RegistersFileExtension and RegisterAsDefaultEditor are both true here and in ic, for
            // the same .gtype extension.
            metadata.Add("RegistersFileExtension",true);
            metadata.Add("RegisterAsDefaultEditor",true);
            metadata.Add("CommandLineArguments","openDocument {0}");
            metadata.Add("AutoCreatesProject",false);
            metadata.Add("CanEditInProject",true);
            // CodeReadiness.Release is the readiness value given both for editing in a project
            // here and for user creation further down.
            metadata.Add("CanEditInProjectAtReadiness",CodeReadiness.Release);
            // Each image entry is one string holding an XML CachedImage document: a pack URI
            // naming the image resource in the assembly, plus the image data inline inside CDATA.
            // The \r\n and the escaped quotes are C# escapes within that single literal.
            metadata.Add("SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>");
            metadata.Add("LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>");
            metadata.Add("CreateNewSmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>");
            // The ResourcePath entries repeat, as plain strings, the pack URIs found inside the
            // matching CachedImage values. The two copies are not linked, so a resource rename
            // touches both.
            metadata.Add("CreateNewSmallImageResourcePath","pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png");
            metadata.Add("CreateNewLargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>");
            metadata.Add("CreateNewLargeImageResourcePath","pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png");
            // PaletteImage is an empty string and its resource path is null, whereas ic embeds
            // palette image XML and gives a path.
            metadata.Add("PaletteImage","");
            metadata.Add("PaletteImageResourcePath",null);
            metadata.Add("UserCreatable",true);
            // UserAddable uses the UserAddableState enum, while UserCreatable, just above, is a
            // plain bool.
            metadata.Add("UserAddable",UserAddableState.Addable);
            metadata.Add("UserCreatableAtReadiness",CodeReadiness.Release);
            // CreateNewCommandParent is stored with a null value. Dictionary accepts null values
            // and rejects only null keys.
            metadata.Add("CreateNewCommandParent",null);
            metadata.Add("ProvidesOverlayHelp",true);
            metadata.Add("Localizable",true);
            metadata.Add("Targetable",true);
            metadata.Add("SingleThreaded",false);
            metadata.Add("RequiresItemFolder",true);
            // ExportTypeIdentity names ClassTypeDefinitionDocumentType while the contract is
            // ExportDocumentAndFileTypeKey. The identity is a separate literal, not derived from
            // the contract.
            metadata.Add("ExportTypeIdentity","NationalInstruments.MocCommon.Design.ClassTypeDefinitionDocumentType");
            // The filled dictionary is passed as the Metadata value, so the outer call still has
            // the same three pairs, and the helper d, as the inline exports.
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey","Metadata",metadata
                                                  ,"Accessors",33554805)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Shared IPaletteLoader export for the Panel palette. Its BindsToKeywords lists four
        /// keywords, the longest keyword list in this class; every other BindsToKeywords holds one.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hv(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader","Metadata",StandardDictionaryGeneratorStub.e("PaletteIdentifier","Panel","BindsToKeywords",new string []{"NativeTarget","Hls","Fpga","VireoBrowserTarget"},"ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554845)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Builds an IDocumentType entry for ControlDefinition in a dictionary sized 22, matching
        /// its 22 Add calls. It sets UserCreatable false yet UserAddable Addable, gives
        /// RelativeImportance 0.1 and has none of the file-extension keys that hu and ic carry.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hw(ComposablePartDefinition self)
        {
            var metadata = new Dictionary<string, object>(22);
            // Name and MenuName are plain English here, with no access-key underscore, unlike the
            // localized names in hu, ic and hy.
            metadata.Add("Name","Control Definition");
            metadata.Add("MenuName","Control Definition");
            metadata.Add("ModelDefinitionType","NationalInstruments.PanelCommon.SourceModel.ControlDefinition");
            metadata.Add("RelativeImportance",0.1);
            metadata.Add("AutoCreatesProject",false);
            metadata.Add("CanEditInProject",true);
            metadata.Add("CanEditInProjectAtReadiness",CodeReadiness.Release);
            // Every image entry is an empty string and every resource path is null, so this method
            // embeds no CachedImage XML.
            metadata.Add("SmallImage","");
            metadata.Add("LargeImage","");
            metadata.Add("CreateNewSmallImage","");
            metadata.Add("CreateNewSmallImageResourcePath",null);
            metadata.Add("CreateNewLargeImage","");
            metadata.Add("CreateNewLargeImageResourcePath",null);
            metadata.Add("PaletteImage","");
            metadata.Add("PaletteImageResourcePath",null);
            metadata.Add("UserCreatable",false);
            metadata.Add("UserAddable",UserAddableState.Addable);
            metadata.Add("UserCreatableAtReadiness",CodeReadiness.Release);
            metadata.Add("CreateNewCommandParent",null);
            // ProvidesOverlayHelp and Localizable are both false here, where hu and ic set both to
            // true.
            metadata.Add("ProvidesOverlayHelp",false);
            metadata.Add("Localizable",false);
            // ExportTypeIdentity equals the contract name, IDocumentType, the same string that is
            // passed as ContractName below.
            metadata.Add("ExportTypeIdentity","NationalInstruments.Shell.IDocumentType");
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IDocumentType","Metadata",metadata
                                                  ,"Accessors",33554850)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IPushCommandContent export bound by keyword to DocumentEditControl. ih carries the same
        /// metadata under a different Accessors value.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hx(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string []{"NationalInstruments.Shell.DocumentEditControl"},"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent")
                                                  ,"Accessors",33554881)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Builds the IToolWindowType entry for the debugging tool window in a dictionary sized for
        /// its 12 Add calls. It holds identity, display names, image paths, placement defaults,
        /// weight and pinning.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hy(ComposablePartDefinition self)
        {
            var metadata = new Dictionary<string, object>(12);
            // UniqueID is a fixed GUID literal, so every call produces the same value.
            metadata.Add("UniqueID","{EF8E9C49-58C8-42F3-B808-8B7AE53B5293}");
            // Name and MenuName are Chinese text; the (_D) in MenuName marks D as the access key
            // in WPF syntax.
            metadata.Add("Name","调试");
            metadata.Add("MenuName","调试(_D)");
            // SmallImagePath is a relative path to an XML resource and LargeImagePath is empty.
            // Unlike hu and ic, no image data is inlined here.
            metadata.Add("SmallImagePath","Resources/DebuggingWindow.xml");
            metadata.Add("LargeImagePath","");
            // The window's creation time, mode and location are those its export attribute
            // (DebuggingWindowControlType) gives.
            metadata.Add("DefaultCreationTime",ToolWindowCreationTime.WhenPropertiesChanged);
            metadata.Add("DefaultCreationMode",ToolWindowCreationMode.Manual);
            metadata.Add("DefaultLocation",ToolWindowLocation.Left);
            metadata.Add("AssociatedDocumentType","");
            // Weight 0.45 is written as a double, like every Weight in this class, and
            // ForceOpenPinned is false.
            metadata.Add("Weight",0.45);
            metadata.Add("ForceOpenPinned",false);
            metadata.Add("ExportTypeIdentity","NationalInstruments.Shell.IToolWindowType");
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IToolWindowType","Metadata",metadata
                                                  ,"Accessors",33554903)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports DebuggingPaneHasBeenShown under its own type name as a shared part. One
        /// instance, along with any state it holds, is therefore common to every importer in the
        /// container.
        /// </summary>
        static internal IEnumerable<ExportDefinition> hz(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.MocCommon.Design.DebuggingPaneHasBeenShown","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.MocCommon.Design.DebuggingPaneHasBeenShown","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554963)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Returns two exports. Each is under IProvidePresentationResources with DictionaryType
        /// TypeDefinition, PresentationTypes null, CreationPolicy.Shared and Accessors 33554972;
        /// four metadata pairs put each on e.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ia(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvidePresentationResources","Metadata",StandardDictionaryGeneratorStub.e("DictionaryType","NationalInstruments.MocCommon.Modeling.TypeDefinition","PresentationTypes",null,"ExportTypeIdentity","NationalInstruments.Shell.IProvidePresentationResources","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554972)
                                                   )
                             ,CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvidePresentationResources","Metadata",StandardDictionaryGeneratorStub.e("DictionaryType","NationalInstruments.MocCommon.Modeling.TypeDefinition","PresentationTypes",null,"ExportTypeIdentity","NationalInstruments.Shell.IProvidePresentationResources","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared)
                                                  ,"Accessors",33554972)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Exports TypeDefinitionDocument as NonShared, so every import creates a fresh document
        /// object instead of reusing one.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ib(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.MocCommon.Design.TypeDefinitionDocument","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.MocCommon.Design.TypeDefinitionDocument","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.NonShared)
                                                  ,"Accessors",33554973)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Builds the ExportDocumentAndFileTypeKey entry for the general type definition document,
        /// with the same 35 keys in the same order as hu. The values differ from hu in Name,
        /// MenuName, ModelDefinitionType, RelativeImportance, DefaultFileName, PaletteImage and its
        /// path, and ExportTypeIdentity. The image entries and flags are shared with hu.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ic(ComposablePartDefinition self)
        {
            var metadata = new Dictionary<string, object>(35);
            // MenuName ends in (_G), making G the access key, where hu uses C.
            metadata.Add("Name","G类型");
            metadata.Add("MenuName","G类型(_G)");
            metadata.Add("ModelDefinitionType","NationalInstruments.MocCommon.Modeling.TypeDefinition");
            // RelativeImportance is 0.75, just under hu's 0.751 for the same .gtype extension.
            metadata.Add("RelativeImportance",0.75);
            metadata.Add("FileAssociationIcon","Resources/NationalInstruments.LabVIEW.TypeDefinition.ico");
            metadata.Add("FileExtension",".gtype");
            metadata.Add("FileExtensionName","");
            metadata.Add("FileDescription","{1}");
            metadata.Add("DynamicFileTypeSupport",false);
            metadata.Add("DefaultFileName","类型");
            metadata.Add("Zipped",false);
            metadata.Add("RegistersFileExtension",true);
            metadata.Add("RegisterAsDefaultEditor",true);
            metadata.Add("CommandLineArguments","openDocument {0}");
            metadata.Add("AutoCreatesProject",false);
            metadata.Add("CanEditInProject",true);
            metadata.Add("CanEditInProjectAtReadiness",CodeReadiness.Release);
            metadata.Add("SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>");
            metadata.Add("LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/bp_type_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>");
            metadata.Add("CreateNewSmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADZSURBVDhPzZPBDYIwGIWLEziCGziDG+gGcvRiNA5gGMCYePGoTsAIruAIjuAIvo/S2hYEvPklj/6U/z1aUjLzhdV6t9Swt3emOJ8O17qOaAQExkk18eEpNYJ8QIcxJQrKZJxrPEp9xhSCtiNbm0J62HIQ9OIxBJQSS79JC6n1Y9XwjB568ZRuBSyfbVyklzSTeAM1omaOmh6/ZRfgGEsb6S5NJUyImjme0eNJA0L4uKFa6QoYxH8E5BKH4lfw5H1HuTosgnlHfJS5hCRBYUBkdPT9zp7239mYNxeoPdZyX9moAAAAAElFTkSuQmCC]]></CachedImage>");
            metadata.Add("CreateNewSmallImageResourcePath","pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_16x16.png");
            metadata.Add("CreateNewLargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGeSURBVFhH7ZbNUcMwFIQdKqAESkgJ0AEdQI5cEmYogKEABsKFI0kH6QBKoINQAh3AruIFWZFlPdnJyd/Mix051n56/plMqkJu5nfX2NzvvlUPry+Pq3rfhFnACz5zA/98ocwi2QKJ4BCTSKeAITgkS6RVoEdwSFJkT2DA4JCoyJ/AAYNDGiITBJ9i+46acuCIfKIuwg4sUIcWYfDS78BbPcADFDnH5gpFoSFh4Bo5H/yCHC50QYEfDgAe4A+cGcZ5L6grvEwlfKOWqBXm5bVXp7lALtR1QAKCP1yjnnESJyi5PI0243wu4BbF4MZNHhMQDN+geMfKvuvyhG1mGJ+sS1S0iykBH07IFVFIE6srJGwzA3nMtTlFroBwzzBqgzB3eQTm4QoZbHqXnNTbXDgxn5otAp/cCKj3tygeyw4nVgGhm0pwv+hJKRUYjFFgFBgFKDBDuVfokWHmrNdfMryO3fklr3Ocu/tDwg8fi4hRoBEs9gREjkimQDRYtAqIlEiHQDJYdAqImEiLQFawyBYQvkggYAruTS3i8PdtVNUvKIzOnnlEoLwAAAAASUVORK5CYII=]]></CachedImage>");
            metadata.Add("CreateNewLargeImageResourcePath","pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_32x32.png");
            metadata.Add("PaletteImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_40x40.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M7,13.75l12,6v13l-12-6V13.75z M32,13.75l-12,6v13l12-6V13.75z M19.5,7l-12,6.067L19.5,19l12-5.933   L19.5,7z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
            metadata.Add("PaletteImageResourcePath","pack://application:,,,/NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/NewType_40x40.xml");
            metadata.Add("UserCreatable",true);
            metadata.Add("UserAddable",UserAddableState.Addable);
            metadata.Add("UserCreatableAtReadiness",CodeReadiness.Release);
            metadata.Add("CreateNewCommandParent",null);
            metadata.Add("ProvidesOverlayHelp",true);
            metadata.Add("Localizable",true);
            metadata.Add("Targetable",true);
            metadata.Add("SingleThreaded",false);
            metadata.Add("RequiresItemFolder",true);
            // ExportTypeIdentity names TypeDefinitionDocumentType, the counterpart of hu's
            // ClassTypeDefinitionDocumentType.
            metadata.Add("ExportTypeIdentity","NationalInstruments.MocCommon.Design.TypeDefinitionDocumentType");
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey","Metadata",metadata
                                                  ,"Accessors",33554975)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Envoy service factory export bound to TypeDefinition whose single ProvidedInterface
        /// string lists ten names. The first uses a plus sign, the CLR separator for a nested type,
        /// to name TypeDefinitionProjectItemInfoService inside
        /// TypeDefinitionProjectItemInfoServiceFactory. The list ends with EnvoyService.
        /// </summary>
        static internal IEnumerable<ExportDefinition> id(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string []{"NationalInstruments.MocCommon.Design.TypeDefinitionProjectItemInfoServiceFactory+TypeDefinitionProjectItemInfoService,NationalInstruments.ProjectExplorer.IProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems,NationalInstruments.ProjectExplorer.IProjectItemContainerInfo,NationalInstruments.ProjectExplorer.ProjectItemContainerInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoSourceFileReferenceDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService"},"BindsToModelDefinitionType",new string []{"NationalInstruments.MocCommon.Modeling.TypeDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory")
                                                  ,"Accessors",33554976)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IProjectExplorerInitialization export whose metadata is only ExportTypeIdentity, the
        /// single use of the one-pair helper b.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ie(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.ProjectExplorer.IProjectExplorerInitialization","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.ProjectExplorer.IProjectExplorerInitialization")
                                                  ,"Accessors",33554985)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// IProvideViewModels export for DocumentEditControl, bound by the keyword UserSettings.
        /// Like ej, it passes an empty string for PresentationTypes, and its four pairs put it on
        /// e.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ig(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels","Metadata",StandardDictionaryGeneratorStub.e("DiagramType","NationalInstruments.Shell.DocumentEditControl","PresentationTypes","","BindsToKeywords",new string []{"UserSettings"},"ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels")
                                                  ,"Accessors",33555038)
                                                   )
                 };
            return obj;
        }

        /// <summary>
        /// Second IPushCommandContent export for DocumentEditControl. It matches hx except for its
        /// Accessors value, 33555051.
        /// </summary>
        static internal IEnumerable<ExportDefinition> ih(ComposablePartDefinition self)
        {
            var obj = new[]{CachingStub0.CreateExportDefinition(self
                          , StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string []{"NationalInstruments.Shell.DocumentEditControl"},"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent")
                                                  ,"Accessors",33555051)
                                                   )
                 };
            return obj;
        }
    }
    #pragma warning restore 1591
