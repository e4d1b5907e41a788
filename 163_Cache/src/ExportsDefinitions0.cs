/// <summary>
/// Supplies fixed export definitions for composition parts: each method takes a
/// ComposablePartDefinition and returns a new ExportDefinition array built by
/// CachingStub0.CreateExportDefinition, one element per export. For each export, a
/// StandardDictionaryGeneratorStub.CreateDictionary call, given alternating keys and values, holds
/// a ContractName, a nested Metadata dictionary and an integer Accessors value, and the part
/// definition is passed through unchanged. The methods share no state and need no call order, and
/// every call builds new arrays and dictionaries. Most methods return one export; bf and cc return
/// two. Apart from the XmlParserFactoryMethod exports, which carry a method signature, each
/// export's ExportTypeIdentity repeats its contract name.
/// </summary>
internal static class ExportsDefinitions0 {
    /// <summary>
    /// Returns one export under the IEnvoyServiceFactory contract. It is the first of five methods
    /// here (bc, bg, bi, bj, bk) that share that contract and differ only in metadata and
    /// Accessors. Here the metadata names one provided interface and two binding keywords; bg
    /// carries the same two keywords, while bi lists only the first of them.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The same part definition object goes into every export a method builds. A new array and
        // new dictionaries are made on each call, so a caller holding an earlier result sees no
        // change from later calls. The (int) cast on the Accessors literal changes nothing, since
        // an integer literal that fits is already an int.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.MocCommon.SourceModel.INameControlTargetService"},
                            "BindsToKeywords", (string[])new string[] {"InProcessNativeDesktopTarget", "RemoteExecutionTarget"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors", (int)33554435))
        }; }
    /// <summary>
    /// Returns one IProcessServiceBuilder export whose metadata pairs one associated namespace
    /// string with IsRestrictedToInternalNamespaces set to false. It also sets the standard MEF
    /// creation-policy key to CreationPolicy.Shared, which in MEF asks for one shared instance
    /// rather than a new one per import.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Unlike bc, the Accessors literal here has no cast; the boxed value is an int either way,
        // so the two forms are interchangeable.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "AssociatedNamespaces", (string[])new string[] {"http://www.ni.com/SystemDesigner/Desktop/SystemModel"},
                            "IsRestrictedToInternalNamespaces", (bool)false,
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.IProcessServiceBuilder",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554436))
        }; }
    /// <summary>
    /// Returns one IFeatureTogglesProvider export that describes three toggles through seven arrays
    /// of three entries each: category, display name, link, preference name, required toggles and
    /// two readiness integers. The entries sit in matching positions; for example, index 0 holds
    /// the first display name and the first preference name. A change to one toggle therefore has
    /// to be made at the same index in all seven arrays.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> be(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Weight is cast to double so that the boxed value is a double; a bare 0 would box as an
        // int, and unboxing that as a double throws InvalidCastException. Every link entry is null
        // and every required-toggles entry is an empty string array, so no toggle lists a required
        // toggle. All three have EnabledAtReadiness 0 and UserVisibleAtReadiness 2.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "Weight", (double)0,
                            "FeatureCategory", (string[])new string[] {"Python", "Python", "Python"},
                            "FeatureName", (string[])new string[] {"Enable Python nodes", "Enable marshaling arrays as NumPy arrays", "Enable pointing to Python executable"},
                            "LearnMoreLink", (string[])new string[] {null, null, null},
                            "FeatureTogglePreferenceName", (string[])new string[] {"NI.NativeTarget.VI.FeatureToggles.PythonInteropNodes", "NI.NativeTarget.VI.FeatureToggles.MarshalAsNumPyArray", "NI.NativeTarget.VI.FeatureToggles.PointToPythonExecutable"},
                            "RequiredFeatureToggles", (System.Collections.Generic.IEnumerable<string>[])new System.Collections.Generic.IEnumerable<string>[] {new string[0], new string[0], new string[0]},
                            "EnabledAtReadiness", (int[])new int[] {0, 0, 0},
                            "UserVisibleAtReadiness", (int[])new int[] {2, 2, 2},
                            "ExportTypeIdentity", (string)"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"),
                    "Accessors", (int)33554437))
        }; }
    /// <summary>
    /// Returns two exports instead of one, both built from the same part definition, both marked
    /// Shared and both given the Accessors value 33554439. Their contracts differ: the first is
    /// UdrNativeDataTypeToValriTorExecutionHelper and the second
    /// IRefnumNativeDataTypeToValriTorExecutionHelper, and each ExportTypeIdentity repeats its own
    /// contract name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Array order follows the order of the two CreateExportDefinition calls. ci and ck also
        // export the second contract here, but without the creation-policy entry.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.SourceModel.UdrNativeDataTypeToValriTorExecutionHelper",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.SourceModel.UdrNativeDataTypeToValriTorExecutionHelper",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554439)),
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554439))
        }; }
    /// <summary>
    /// Returns one IEnvoyServiceFactory export with the same two binding keywords as bc but a
    /// different provided interface, IUdrTargetRegistration; only ProvidedInterface and Accessors
    /// tell the two apart.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.VI.SourceModel.IUdrTargetRegistration"},
                            "BindsToKeywords", (string[])new string[] {"InProcessNativeDesktopTarget", "RemoteExecutionTarget"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors", (int)33554442))
        }; }
    /// <summary>
    /// Returns one ITypeServiceProvider export that provides
    /// IRefnumNativeExecutionJsonSerializerHelper, the contract that ch and cj export directly. It
    /// lists ReferenceType under RequiredKeywords, whereas cc lists the same keyword under
    /// BindsToKeywords, so the two keys should not be swapped when editing either method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The double cast gives a boxed Weight of 0.25 of type double, matching the type used for
        // Weight in be, bw and bx; the creation policy is Shared.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper"},
                            "RequiredKeywords", (string[])new string[] {"ReferenceType"},
                            "Weight", (double)0.25,
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554444))
        }; }
    /// <summary>
    /// Returns one IEnvoyServiceFactory export that provides
    /// IComponentRuntimePackageDependenciesCalculationService. Its only binding keyword is
    /// InProcessNativeDesktopTarget, one fewer than bc and bg list.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.MocCommon.Components.SourceModel.IComponentRuntimePackageDependenciesCalculationService"},
                            "BindsToKeywords", (string[])new string[] {"InProcessNativeDesktopTarget"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors", (int)33554445))
        }; }
    /// <summary>
    /// Returns one IEnvoyServiceFactory export that binds by model definition type rather than by
    /// keyword and adds an ImmediateBind flag.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // ProvidedInterface holds two elements, and the first is a single string with a comma
        // inside it rather than two elements. ImmediateBind holds one value, true, so it is
        // shorter than ProvidedInterface, and code reading these arrays by position cannot assume
        // they have equal length.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.NativeTarget.Design.NativeTargetRuntimeServices,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},
                            "BindsToModelDefinitionType", (string[])new string[] {"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"},
                            "ImmediateBind", (bool[])new bool[] {true},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors", (int)33554448))
        }; }
    /// <summary>
    /// Returns one IEnvoyServiceFactory export providing ITargetTypeSerializer that binds to two
    /// model definition types, one of them the VirtualInstrument type that bj also uses. Unlike bj,
    /// it sets no ImmediateBind entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.DataTypes.ITargetTypeSerializer"},
                            "BindsToModelDefinitionType", (string[])new string[] {"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", "NationalInstruments.MocCommon.Modeling.TypeDefinition"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                    "Accessors", (int)33554450))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export, the first of eleven such methods here. These are
    /// the only exports with a MembertType entry, set to MemberTypes.Method. They are also the only
    /// ones whose ExportTypeIdentity is a method signature, here CallPythonFunction taking an
    /// IElementCreateInfo, rather than a copy of the contract name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // XmlLocalName and XmlNamespace are one-element arrays. The local name matches the method
        // name in ExportTypeIdentity, which holds for every such export except cd, and the
        // namespace string equals the NamespaceName declared in bn. Accessors values on method
        // exports all sit in a higher range than those on the other exports, and within each range
        // they rise in file order.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"CallPythonFunction"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.NativeTarget.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.CallPythonFunction(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663384))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for ClosePythonSession with the same namespace
    /// string as bl; only the local name, the signature and Accessors differ, a pattern that bz and
    /// cb follow as well.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"ClosePythonSession"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.NativeTarget.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.ClosePythonSession(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663421))
        }; }
    /// <summary>
    /// Returns one INamespaceSchema export, marked Shared, that declares a namespace name and a
    /// SchemaVersion string. The namespace name is the same string used as XmlNamespace by bl, bm,
    /// bu, bz, cb and ce. Changing it here without changing those entries would leave them under a
    /// namespace this schema no longer names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Its Accessors value, 33554454, falls in the lower range with the other non-method
        // exports, between bk's and bp's.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "NamespaceName", (string)"http://www.ni.com/LabVIEW.NativeTarget.VI",
                            "SchemaVersion", (string)"7.0.0f0",
                            "ExportTypeIdentity", (string)"NationalInstruments.DynamicProperties.INamespaceSchema",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554454))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for ActiveXMethodCall under a second namespace
    /// string, different from bl's. bt, cd and cf use this same second namespace, so these four do
    /// not use the namespace that bn declares.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"ActiveXMethodCall"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.ActiveXMethodCall(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663465))
        }; }
    /// <summary>
    /// Returns one ITypeKeywordProvider export, marked Shared, whose RequiredKeywords holds
    /// NI.ActiveX. bq requires ActiveX, which is a different string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.ITypeKeywordProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "RequiredKeywords", (string[])new string[] {"NI.ActiveX"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.ITypeKeywordProvider",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554460))
        }; }
    /// <summary>
    /// Returns one ITypeServiceProvider export providing ITypeAssetProvider, with required keyword
    /// ActiveX, marked Shared. ca and cc provide the same ITypeAssetProvider interface, keyed by
    /// ArrayType and ReferenceType respectively.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.SourceModel.ITypeAssetProvider"},
                            "RequiredKeywords", (string[])new string[] {"ActiveX"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554461))
        }; }
    /// <summary>
    /// Returns one ICustomTypeSerializer export whose only metadata besides the type identity is
    /// TypePrefix COM; it sets no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> br(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.CommonModel.ICustomTypeSerializer",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "TypePrefix", (string)"COM",
                            "ExportTypeIdentity", (string)"NationalInstruments.CommonModel.ICustomTypeSerializer"),
                    "Accessors", (int)33554462))
        }; }
    /// <summary>
    /// Returns one ITypeServiceProvider export providing ICustomDataValueSerializer, with the
    /// single required keyword NI.NativeTarget.ActiveX.Variant.Keyword, marked Shared.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.SourceModel.Persistence.ICustomDataValueSerializer"},
                            "RequiredKeywords", (string[])new string[] {"NI.NativeTarget.ActiveX.Variant.Keyword"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554464))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for AutomationOpen in the same second namespace as
    /// bo.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"AutomationOpen"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.AutomationOpen(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663526))
        }; }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"DotNetObjectToDataNode"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.NativeTarget.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.DotNetObjectToDataNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663540))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for DotNetReferenceLiteralBehavior. It is the only
    /// method export here that uses a third namespace string, distinct from both bn's and bo's.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"DotNetReferenceLiteralBehavior"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/MocCommon"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.DotNetReferenceLiteralBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663547))
        }; }
    /// <summary>
    /// Returns one IControlFactory export, marked Shared, with PanelPaletteIdentifier Panel and
    /// Weight 0.41, the same weight bx gives its ILiteralFactory export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // 0.41 is already a double literal, so the cast changes nothing here. It only matters
        // where the literal is an integer, as with the 0 in be.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.PanelCommon.SourceModel.IControlFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "PanelPaletteIdentifier", (string)"Panel",
                            "Weight", (double)0.41,
                            "ExportTypeIdentity", (string)"NationalInstruments.PanelCommon.SourceModel.IControlFactory",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554468))
        }; }
    /// <summary>
    /// Returns one ILiteralFactory export, marked Shared, whose metadata holds only Weight 0.41 and
    /// the type identity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.MocCommon.SourceModel.ILiteralFactory",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "Weight", (double)0.41,
                            "ExportTypeIdentity", (string)"NationalInstruments.MocCommon.SourceModel.ILiteralFactory",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554469))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for OpenPythonSession in bn's namespace, alongside
    /// bl, bm and cb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"OpenPythonSession"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.NativeTarget.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.OpenPythonSession(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663568))
        }; }
    /// <summary>
    /// Returns one IElementTypeServiceProvider export providing ITypeAssetProvider for the
    /// ArrayType keyword; unlike bq and cc, it sets no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.IElementTypeServiceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.SourceModel.ITypeAssetProvider"},
                            "RequiredKeywords", (string[])new string[] {"ArrayType"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.IElementTypeServiceProvider"),
                    "Accessors", (int)33554471))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for PythonParameterTerminal in bn's namespace.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"PythonParameterTerminal"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.NativeTarget.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.PythonParameterTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663584))
        }; }
    /// <summary>
    /// Returns two exports that share the Accessors value 33554474. Both provide
    /// ITypeAssetProvider, bind to the keyword ReferenceType and are marked Shared. The first uses
    /// the general ITypeServiceProvider contract and the second the
    /// PythonSessionReferenceTypeServiceProvider contract, so the same metadata appears under both
    /// contract names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // BindsToKeywords is used here where bh uses RequiredKeywords for the same ReferenceType
        // keyword; keep each key as written when editing.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.SourceModel.ITypeAssetProvider"},
                            "BindsToKeywords", (string[])new string[] {"ReferenceType"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.ITypeServiceProvider",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554474)),
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.VI.SourceModel.PythonSessionReferenceTypeServiceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ProvidedInterface", (string[])new string[] {"NationalInstruments.SourceModel.ITypeAssetProvider"},
                            "BindsToKeywords", (string[])new string[] {"ReferenceType"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.PythonSessionReferenceTypeServiceProvider",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554474))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export whose XmlLocalName is RefToSessionNode while its
    /// ExportTypeIdentity names the method RefToSession. It is the one export here where the two
    /// differ, so the local name cannot be derived from the method name. It uses the same second
    /// namespace string as bo.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"RefToSessionNode"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.RefToSession(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663595))
        }; }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"ToDotNetObjectNode"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.NativeTarget.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.ToDotNetObjectNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663616))
        }; }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for VIInterop in the same namespace as bo, bt and
    /// cd. Its Accessors value is the highest in the method range here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "XmlLocalName", (string[])new string[] {"VIInterop"},
                            "XmlNamespace", (string[])new string[] {"http://www.ni.com/LabVIEW.VI"},
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.VI.SourceModel.VIInterop(NationalInstruments.SourceModel.IElementCreateInfo)"),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", (int)100663629))
        }; }
    /// <summary>
    /// Returns one IAssemblyResources export whose metadata pairs an AssemblyName with a
    /// ProvidedResourcesPrefix entry and sets no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Core.IAssemblyResources",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "AssemblyName", (string)"NationalInstruments.NativeTarget.VI",
                            "ProvidedResourcesPrefix", (string)"",
                            "ExportTypeIdentity", (string)"NationalInstruments.Core.IAssemblyResources"),
                    "Accessors", (int)33554482))
        }; }
    /// <summary>
    /// Returns one IRefnumNativeExecutionJsonSerializerHelper export with no metadata beyond its
    /// type identity. cj builds an export identical in every entry except Accessors, and bh
    /// provides this interface through ITypeServiceProvider.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ch(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper"),
                    "Accessors", (int)33554483))
        }; }
    /// <summary>
    /// Returns one IRefnumNativeDataTypeToValriTorExecutionHelper export with only its type
    /// identity. bf exports the same contract with a Shared creation policy, and ck repeats this
    /// one with a different Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ci(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"),
                    "Accessors", (int)33554484))
        }; }
    /// <summary>
    /// Same contract and metadata as ch, with Accessors 33554485 rather than 33554483. MEF permits
    /// several exports under one contract, so the two count as separate exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper"),
                    "Accessors", (int)33554485))
        }; }
    /// <summary>
    /// Same contract and metadata as ci, differing only in Accessors (33554486 against 33554484).
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ck(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"),
                    "Accessors", (int)33554486))
        }; }
    /// <summary>
    /// Returns one IPropertyNodeDecomposition export with only its type identity; cn returns an
    /// export with the same contract and metadata and a different Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition"),
                    "Accessors", (int)33554493))
        }; }
    /// <summary>
    /// Returns one IStringResourceProvider export whose metadata gives a single ResourceDictionary
    /// name and no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.CommonModel.IStringResourceProvider",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ResourceDictionary", (string)"NI.NativeTarget.VI.Dfir",
                            "ExportTypeIdentity", (string)"NationalInstruments.CommonModel.IStringResourceProvider"),
                    "Accessors", (int)33554496))
        }; }
    /// <summary>
    /// Same contract and metadata as cl, told apart only by Accessors 33554502 against 33554493.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition"),
                    "Accessors", (int)33554502))
        }; }
    /// <summary>
    /// Returns one IHelpBroker export whose metadata holds a single Domain string besides the type
    /// identity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> co(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.ContextualHelp.IHelpBroker",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "Domain", (string)"NI.VI.ActiveX",
                            "ExportTypeIdentity", (string)"NationalInstruments.ContextualHelp.IHelpBroker"),
                    "Accessors", (int)33554508))
        }; }
    /// <summary>
    /// Returns one IApplicationWarmUp export that carries no metadata but its type identity, and no
    /// creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Shell.IApplicationWarmUp",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "ExportTypeIdentity", (string)"NationalInstruments.Shell.IApplicationWarmUp"),
                    "Accessors", (int)33554516))
        }; }
    /// <summary>
    /// Returns one IPaletteLoader export for the Diagram palette, marked Shared, that binds to the
    /// NativeTarget keyword and lists Fpga under ExcludedIfKeywords. Both keyword entries are
    /// one-element string arrays, while PaletteIdentifier is a plain string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.SourceModel.IPaletteLoader",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "PaletteIdentifier", (string)"Diagram",
                            "BindsToKeywords", (string[])new string[] {"NativeTarget"},
                            "ExcludedIfKeywords", (string[])new string[] {"Fpga"},
                            "ExportTypeIdentity", (string)"NationalInstruments.SourceModel.IPaletteLoader",
                            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", (int)33554517))
        }; }
    /// <summary>
    /// Returns one IPushCommandContent export whose BindsToKeywords pairs an editor type name with
    /// ProjectOpen. The editor type name is the same string that cs and ct give as
    /// SupportedEditorType.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Shell.IPushCommandContent",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "BindsToKeywords", (string[])new string[] {"NationalInstruments.VI.Design.VIDiagramControl", "ProjectOpen"},
                            "ExportTypeIdentity", (string)"NationalInstruments.Shell.IPushCommandContent"),
                    "Accessors", (int)33554519))
        }; }
    /// <summary>
    /// Returns one IProvideViewModels export for the editor type also named by cr, with
    /// SupportedModels set to a namespace-style name. ct differs from it only in SupportedModels
    /// and Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Shell.IProvideViewModels",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "SupportedEditorType", (string)"NationalInstruments.VI.Design.VIDiagramControl",
                            "SupportedModels", (string)"NationalInstruments.NativeTarget.VI.SourceModel",
                            "ExportTypeIdentity", (string)"NationalInstruments.Shell.IProvideViewModels"),
                    "Accessors", (int)33554520))
        }; }
    /// <summary>
    /// Returns one IProvideViewModels export for the same editor type as cs but with
    /// SupportedModels FacadeViewModelProvider. Its Accessors value, 33554521, is the highest in
    /// the lower range.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ct(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(
                @as,
                StandardDictionaryGeneratorStub.CreateDictionary(
                    "ContractName", (string)"NationalInstruments.Shell.IProvideViewModels",
                    "Metadata",
                        StandardDictionaryGeneratorStub.CreateDictionary(
                            "SupportedEditorType", (string)"NationalInstruments.VI.Design.VIDiagramControl",
                            "SupportedModels", (string)"FacadeViewModelProvider",
                            "ExportTypeIdentity", (string)"NationalInstruments.Shell.IProvideViewModels"),
                    "Accessors", (int)33554521))
        }; }
}
