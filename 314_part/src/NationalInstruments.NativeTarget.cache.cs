    /*
     * Builds MEF export definitions for composable parts from fixed data. Each internal method
     * takes a ComposablePartDefinition and returns a new array. Every entry in that array comes
     * from CachingStub0.CreateExportDefinition, which receives that same part and a nested
     * descriptor holding a contract name, a metadata set and an Accessors number. None of the
     * methods keeps state of its own, so they can be called in any order and as often as needed,
     * and each call builds fresh arrays and descriptors. The part passed in is handed through
     * unchanged, so all definitions a method returns belong to that one part.
     */
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Primitives;
    using System.ComponentModel.Composition;
    using System.Reflection;

    /// <summary>
    /// Holds one builder per part. A method that returns two entries gives its part two contracts
    /// under one Accessors value: an interface name plus a concrete type name, as in bk, bm, bn,
    /// bu, bv and cf, or two contract names, as in ce. At every call site shown,
    /// StandardDictionaryGeneratorStub.b, c, d, e and f receive two, four, six, eight and ten
    /// arguments, alternating a string name with its value. ExportTypeIdentity repeats ContractName
    /// except in the entries marked MemberTypes.Method, where it is a method signature string.
    /// </summary>
    static class ExportsDefinitions0
    {
        /// <summary>
        /// Gives the part two contracts, the IDataIOProvider interface and the NativeDataIOProvider
        /// type. Both carry Typeset LVTDMS, Weight 0.5 and Accessors 33554436, and they differ only
        /// in their contract name and ExportTypeIdentity. Either contract name therefore leads back
        /// to this one part.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.IO.IDataIOProvider", "Metadata", StandardDictionaryGeneratorStub.d("Typeset", "LVTDMS", "Weight", 0.5, "ExportTypeIdentity", "NationalInstruments.DataManagement.IO.IDataIOProvider"), "Accessors", 33554436)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.IO.NativeDataIOProvider", "Metadata", StandardDictionaryGeneratorStub.d("Typeset", "LVTDMS", "Weight", 0.5, "ExportTypeIdentity", "NationalInstruments.DataManagement.IO.NativeDataIOProvider"), "Accessors", 33554436))
			};
		}

        /// <summary>
        /// Exports IFeatureTogglesProvider with Weight 0d. The d suffix boxes the value as a
        /// double, the same type as the 0.5 in bk. A bare 0 would box as an int, as
        /// DefaultDefaultWeighting does in bs and cc. No CreationPolicy entry is given here.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0d, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554439))
			};
		}

        /// <summary>
        /// Registers the part under the refnum JSON serializer helper interface and a restricted
        /// concrete helper type, both with CreationPolicy.Shared and Accessors 33554441. Where a
        /// container honours that entry, each contract resolves to a single shared instance. The
        /// same interface contract appears again in bu, bw, bx and cl with other Accessors values.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554441)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.NativeTarget.ActiveXReferenceNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.NativeTarget.ActiveXReferenceNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554441))
			};
		}

        /// <summary>
        /// Mirrors bm for the IRefnumNativeDataTypeToValriTorExecutionHelper contract: an interface
        /// plus a concrete type, both Shared, both under 33554442. That interface contract also
        /// appears in bv, bz and cm, so it has several exporters across these builders.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554442)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.NativeTarget.ActiveXReferenceNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.NativeTarget.ActiveXReferenceNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554442))
			};
		}

        /// <summary>
        /// Exports IEventSourceProvider as Shared with Accessors 33554455. The Accessors number is
        /// the only field that tells this descriptor apart from the one bp builds.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554455))
			};
		}

        /// <summary>
        /// Matches bo in contract, metadata and policy but uses Accessors 33554466. A metadata
        /// change meant for every IEventSourceProvider export has to be made in both methods.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554466))
			};
		}

        /// <summary>
        /// Exports a concrete manager type, not an interface, as its own contract with Shared
        /// policy. Only an import asking for that exact type name matches it.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.ActiveXLibraryManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.ActiveXLibraryManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554470))
			};
		}

        /// <summary>
        /// Exports IExplainErrorInformationProvider whose metadata holds ExportTypeIdentity alone.
        /// No CreationPolicy entry is supplied, so none is stated for this export.
        /// </summary>
        internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IExplainErrorInformationProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IExplainErrorInformationProvider"), "Accessors", 33554499))
			};
		}

        /// <summary>
        /// Exports IDebugTarget for the InProcessNativeDesktopTarget model under the friendly name
        /// Native, with DefaultDefaultWeighting boxed as the int 0. Its CreationPolicy.NonShared is
        /// the only NonShared policy in this class, so in MEF every import of it gets a new
        /// instance.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ExecutionFramework.IDebugTarget", "Metadata", StandardDictionaryGeneratorStub.f("TargetModel", "InProcessNativeDesktopTarget", "UserFriendlyName", "Native", "DefaultDefaultWeighting", 0, "ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IDebugTarget", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554501))
			};
		}

        /// <summary>
        /// Builds an envoy service factory that provides IDebugTarget and binds to
        /// InProcessNativeDesktopTarget. ProvidedInterface and BindsToKeywords are one-element
        /// string arrays, and the keyword is the same string as the TargetModel in bs.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.ExecutionFramework.IDebugTarget"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554502))
			};
		}

        /// <summary>
        /// Same shape as bm, an interface plus a concrete serializer helper with both Shared, but
        /// the concrete type here is the .NET reference helper and the Accessors value is 33554503.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554503)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.DotNetReferenceNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.DotNetReferenceNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554503))
			};
		}

        /// <summary>
        /// Counterpart of bu for the data-type helper interface. It pairs that interface with the
        /// .NET reference type under 33554504, one above bu's value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554504)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.DotNetReferenceNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.DotNetReferenceNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554504))
			};
		}

        /// <summary>
        /// Exports only the serializer helper interface, marked Shared. Unlike bm and bu, it does
        /// not name a concrete type as a second contract.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554518))
			};
		}

        /// <summary>
        /// Uses the same contract as bw, but its metadata holds ExportTypeIdentity alone. This
        /// export therefore has no CreationPolicy entry, while bw's says Shared.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper"), "Accessors", 33554521))
			};
		}

        /// <summary>
        /// Exports the data-type helper interface with ExportTypeIdentity as its sole metadata, the
        /// same shape as bx. cm builds an identical descriptor except that its Accessors value is
        /// 33554553 instead of 33554522.
        /// </summary>
        internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"), "Accessors", 33554522))
			};
		}

        /// <summary>
        /// Builds an envoy factory for InProcessNativeDesktopTarget whose ProvidedInterface array
        /// holds a single element.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition partDefinition)
		{
			// That single ProvidedInterface element is one string with three type names separated
			// by commas, not three array elements. cg and co follow the same pattern with two
			// names.
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.NativeTarget.NativeTargetSymbolTableProviderService,NationalInstruments.Compiler.ISymbolTableProvider,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554527))
			};
		}

        /// <summary>
        /// Builds an envoy factory that advertises IExternalCodeTarget for the native desktop
        /// keyword. cc exports the IExternalCodeTarget contract itself, with a TargetModel equal to
        /// this keyword.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.IExternalCodeTarget"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554534))
			};
		}

        /// <summary>
        /// Exports IExternalCodeTarget with TargetModel InProcessNativeDesktopTarget,
        /// UserFriendlyName Native and an int DefaultDefaultWeighting of 0. These four pairs are
        /// bs's metadata without its CreationPolicy entry.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.IExternalCodeTarget", "Metadata", StandardDictionaryGeneratorStub.e("TargetModel", "InProcessNativeDesktopTarget", "UserFriendlyName", "Native", "DefaultDefaultWeighting", 0, "ExportTypeIdentity", "NationalInstruments.Compiler.IExternalCodeTarget"), "Accessors", 33554535))
			};
		}

        /// <summary>
        /// Exports an INamespaceSchema with a NamespaceName, a SchemaVersion string and Shared
        /// policy. The NamespaceName string is the same one given as XmlNamespace in ce, ch and ck.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.NativeBackEndCompiler", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554540))
			};
		}

        /// <summary>
        /// Both entries describe a method member rather than a type. The outer descriptor adds
        /// MembertType set to MemberTypes.Method, and ExportTypeIdentity is a signature returning
        /// Element from IElementCreateInfo. The first entry uses the contract
        /// ExportDefinitionFactory, the second XmlParserFactoryMethod.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition partDefinition)
		{
			// ModelDefinitionType is a plain string, while StaticBindingKeywords, XmlLocalName and
			// XmlNamespace are one-element arrays. Both entries repeat the same five metadata
			// pairs and the same Accessors 100664382, so an edit to one needs the same edit to the
			// other to keep the two lookups alike.
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "InProcessNativeDesktopTarget", "StaticBindingKeywords", new[]{"Native"}, "XmlLocalName", new[]{"InProcessNativeDesktopTarget"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664382)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "InProcessNativeDesktopTarget", "StaticBindingKeywords", new[]{"Native"}, "XmlLocalName", new[]{"InProcessNativeDesktopTarget"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664382))
			};
		}

        /// <summary>
        /// Exports the Application component subtype under the IComponentSubtype interface and its
        /// concrete type. Both entries carry ComponentType.Application, HideFromExplicitComponents
        /// false and Shared policy, and the enum and bool are stored as typed values, not strings.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "Application", "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Application, "HideFromExplicitComponents", false, "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554544)),
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.SourceModel.ApplicationComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "Application", "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Application, "HideFromExplicitComponents", false, "ExportTypeIdentity", "NationalInstruments.NativeTarget.SourceModel.ApplicationComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554544))
			};
		}

        /// <summary>
        /// Builds an envoy factory for the native desktop keyword whose single ProvidedInterface
        /// string joins two type names with a comma, as in ca.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.MocCommon.SourceModel.BreakpointConditionFactoryProvider,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554545))
			};
		}

        /// <summary>
        /// Builds a method export under XmlParserFactoryMethod for the XML element
        /// NativeApplicationOutputTypeProperties. ExportTypeIdentity names
        /// NativeApplicationComponentSubtypeProperties taking IElementCreateInfo.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"NativeApplicationOutputTypeProperties"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.NativeTarget.SourceModel.NativeApplicationComponentSubtypeProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664446))
			};
		}

        /// <summary>
        /// Builds an envoy factory providing ITargetInfoService for InProcessNativeDesktopTarget.
        /// It has the same shape as bt and cb, and only the ProvidedInterface element and the
        /// Accessors value differ.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554549))
			};
		}

        /// <summary>
        /// Second IComponentSubtype export, with Identifier C Library and ComponentType.Library. It
        /// shares its contract with cf's first entry, so Identifier and ComponentType are the
        /// metadata that separate the two.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "C Library", "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Library, "HideFromExplicitComponents", false, "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554550))
			};
		}

        /// <summary>
        /// Parser factory method for the CLibraryContent element, parallel to ch.
        /// ExportTypeIdentity names CLibraryComponentSubtypeProperties taking IElementCreateInfo.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ck(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{"CLibraryContent"}, "XmlNamespace", new[]{"http://www.ni.com/LabVIEW.NativeBackEndCompiler"}, "ExportTypeIdentity", "NationalInstruments.NativeTarget.SourceModel.CLibraryComponentSubtypeProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664471))
			};
		}

        /// <summary>
        /// Exports the serializer helper interface with only ExportTypeIdentity as metadata. The
        /// descriptor is the same as bx's apart from Accessors 33554552.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cl(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJsonSerializerHelper"), "Accessors", 33554552))
			};
		}

        /// <summary>
        /// Same descriptor as bz, but with Accessors 33554553, one past cl's value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cm(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"), "Accessors", 33554553))
			};
		}

        /// <summary>
        /// Exports IJsonTypeSerialization as Shared, with no metadata beyond ExportTypeIdentity and
        /// the policy.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cn(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554559))
			};
		}

        /// <summary>
        /// Builds an envoy factory with five metadata pairs, the most binding conditions of any
        /// descriptor here. It names the ComponentDefinition model type, two keywords, and a
        /// separate owning-target keyword, InProcessNativeDesktopTarget.
        /// </summary>
        internal static IEnumerable<ExportDefinition> co(ComposablePartDefinition partDefinition)
		{
			// BindsToKeywords here holds keywords in {namespace}Name form, unlike the bare
			// InProcessNativeDesktopTarget used elsewhere. The target condition sits in its own
			// BindsIfOwningTargetHasKeyword entry rather than among the keywords.
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new[]{"NationalInstruments.MocCommon.Components.Design.ComponentOperationCommandService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new[]{"ComponentDefinition"}, "BindsToKeywords", new[]{"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Library", "{http://www.ni.com/LabVIEW.NativeBackEndCompiler}ComponentExecution_NativeApplication"}, "BindsIfOwningTargetHasKeyword", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554567))
			};
		}

        /// <summary>
        /// Exports IPushCommandContent bound by keyword to the component document edit control type
        /// name. No target keyword appears in this binding.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cp(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new[]{"NationalInstruments.MocCommon.Components.Design.ComponentDocumentEditControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554568))
			};
		}

        /// <summary>
        /// Exports ComponentMocPluginPlugin as Shared with Accessors 33554574. cr builds the same
        /// descriptor with 33554583, so this contract has two exporters.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cq(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.ComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.ComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554574))
			};
		}

        /// <summary>
        /// Identical to cq except for Accessors 33554583. That number is all that separates the two
        /// ComponentMocPluginPlugin exports.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cr(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.ComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.ComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554583))
			};
		}

        /// <summary>
        /// Exports IStringResourceProvider for the ComponentNativeTarget resource dictionary. de
        /// exports the same contract for NativeTargetErrors, so ResourceDictionary is the metadata
        /// that distinguishes them.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cs(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "ComponentNativeTarget", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33554587))
			};
		}

        /// <summary>
        /// Exports INativeExecutableInfoFactory, with ExportTypeIdentity as its only metadata
        /// entry.
        /// </summary>
        internal static IEnumerable<ExportDefinition> ct(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Compiler.INativeExecutableInfoFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.NativeTarget.Compiler.INativeExecutableInfoFactory"), "Accessors", 33554590))
			};
		}

        /// <summary>
        /// First ITargetCompileHandlerFactory envoy factory bound to InProcessNativeDesktopTarget.
        /// cv, cy, cz, da, df and dg carry identical metadata and differ only in their Accessors
        /// value.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cu(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554609))
			};
		}

        /// <summary>
        /// Identical to cu apart from Accessors 33554617.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cv(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554617))
			};
		}

        /// <summary>
        /// Exports IExecutableDataBuilder as Shared, with only ExportTypeIdentity and the policy as
        /// metadata.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cw(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Compiler.IExecutableDataBuilder", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Compiler.IExecutableDataBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554623))
			};
		}

        /// <summary>
        /// Compile handler factory bound to the AnyTarget keyword instead of
        /// InProcessNativeDesktopTarget. db is the only other descriptor here that uses AnyTarget.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cx(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"AnyTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554626))
			};
		}

        /// <summary>
        /// Same binding and provided interface as cu, using Accessors 33554630.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cy(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554630))
			};
		}

        /// <summary>
        /// Same as cy but with Accessors 33554634, four above it.
        /// </summary>
        internal static IEnumerable<ExportDefinition> cz(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554634))
			};
		}

        /// <summary>
        /// Another native desktop compile handler factory matching cu, using Accessors 33554652.
        /// </summary>
        internal static IEnumerable<ExportDefinition> da(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554652))
			};
		}

        /// <summary>
        /// Second AnyTarget compile handler factory, matching cx except for Accessors 33554660.
        /// </summary>
        internal static IEnumerable<ExportDefinition> db(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"AnyTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554660))
			};
		}

        /// <summary>
        /// Builds an envoy factory providing ITargetCompilerServices for the native desktop
        /// keyword. dd exports that contract directly.
        /// </summary>
        internal static IEnumerable<ExportDefinition> dc(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompilerServices"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554671))
			};
		}

        /// <summary>
        /// Exports ITargetCompilerServices with the same TargetModel, UserFriendlyName and int
        /// DefaultDefaultWeighting 0 as cc and bs.
        /// </summary>
        internal static IEnumerable<ExportDefinition> dd(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ITargetCompilerServices", "Metadata", StandardDictionaryGeneratorStub.e("TargetModel", "InProcessNativeDesktopTarget", "UserFriendlyName", "Native", "DefaultDefaultWeighting", 0, "ExportTypeIdentity", "NationalInstruments.Compiler.ITargetCompilerServices"), "Accessors", 33554672))
			};
		}

        /// <summary>
        /// String resources for the NativeTargetErrors dictionary, under the same contract as cs's
        /// ComponentNativeTarget export.
        /// </summary>
        internal static IEnumerable<ExportDefinition> de(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NativeTargetErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33554673))
			};
		}

        /// <summary>
        /// Native desktop compile handler factory identical to cu apart from Accessors 33554681.
        /// </summary>
        internal static IEnumerable<ExportDefinition> df(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554681))
			};
		}

        /// <summary>
        /// Native desktop compile handler factory identical to cu apart from Accessors 33554693,
        /// the highest among them.
        /// </summary>
        internal static IEnumerable<ExportDefinition> dg(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new[]{"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554693))
			};
		}

        /// <summary>
        /// Method export under DfirDependencyFactoryMethod whose DependencyType names a
        /// class-inheritance-requirement dependency. ExportTypeIdentity gives the method as
        /// returning DfirDependency from DfirDependencyCreationArguments.
        /// </summary>
        internal static IEnumerable<ExportDefinition> dh(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.Dfir.ClassInheritanceRequirementDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", MemberTypes.Method, "Accessors", 100666110))
			};
		}

        /// <summary>
        /// Same contract and signature as dh, but its DependencyType names an embedded-library
        /// dependency. Apart from Accessors, that string is the only field separating the two
        /// factory methods.
        /// </summary>
        internal static IEnumerable<ExportDefinition> di(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Dfir.DfirDependencyFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.c("DependencyType", "NI.NativeTarget.Dfir.EmbeddedLibraryDependency", "ExportTypeIdentity", "NationalInstruments.Dfir.DfirDependency(NationalInstruments.Compiler.DfirDependencyCreationArguments)"), "MembertType", MemberTypes.Method, "Accessors", 100666126))
			};
		}

        /// <summary>
        /// Exports IBuildQueueJobFactory with JobTypeIdentifier Application, the same string cf
        /// uses as its subtype Identifier.
        /// </summary>
        internal static IEnumerable<ExportDefinition> dj(ComposablePartDefinition partDefinition)
		{
			return new[] {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Application", "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory"), "Accessors", 33554774))
			};
		}
    }
