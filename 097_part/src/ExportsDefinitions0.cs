/*
 * Supplies composition export definitions through static methods that each take a
 * ComposablePartDefinition and return a freshly allocated array of one or two ExportDefinition
 * objects built entirely from literal contract names and metadata. Every entry comes from
 * CachingStub0.CreateExportDefinition, which receives the incoming part definition unchanged plus
 * alternating name/value arguments (ContractName, Metadata, Accessors, and in bm also MembertType)
 * passed through one of the StandardDictionaryGeneratorStub helpers. The methods share no state,
 * read nothing but their argument, and can be called in any order or repeatedly. Many methods
 * repeat the same contract and metadata and differ only in their Accessors number, so that number
 * is often the only thing telling two entries apart.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// Every method here has the same shape, ComposablePartDefinition in and
/// IEnumerable&lt;ExportDefinition&gt; out, and each returns an array, so callers can index or
/// count the result without enumerating twice. In every call in this class the helper letter
/// matches the number of name/value pairs it is given: b gets one pair, c two, d three, e four and
/// f five.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Returns two entries, one under the IDataIOProvider interface contract and one under the
    /// concrete NativeDataIOProvider contract, with identical Typeset and Weight metadata and the
    /// same Accessors value 33554436. Weight is the literal 0.5, so it is boxed as a double, and
    /// neither entry carries a CreationPolicy pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition @as)
    {
        // ExportTypeIdentity repeats each entry's ContractName. MEF matches imports that require a
        // type identity against this metadata value rather than against the contract name, so
        // editing one string without the other changes which imports can find the entry.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.DataManagement.IO.IDataIOProvider", "Metadata", StandardDictionaryGeneratorStub.d ("Typeset", "LVTDMS", "Weight", (object)0.5, "ExportTypeIdentity", "NationalInstruments.DataManagement.IO.IDataIOProvider"), "Accessors", (object)33554436)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.DataManagement.IO.NativeDataIOProvider", "Metadata", StandardDictionaryGeneratorStub.d ("Typeset", "LVTDMS", "Weight", (object)0.5, "ExportTypeIdentity", "NationalInstruments.DataManagement.IO.NativeDataIOProvider"), "Accessors", (object)33554436))
        };
    }

    /// <summary>
    /// Exports the JSON serializer helper twice: once under the runtime interface contract and once
    /// under the concrete ActiveX helper contract, both sharing Accessors 33554439. Each is marked
    /// CreationPolicy.Shared, which under MEF lets one instance serve every import instead of
    /// creating a new one per import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554439)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Restricted.NativeTarget.ActiveXRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.Restricted.NativeTarget.ActiveXRefnumNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554439))
        };
    }

    /// <summary>
    /// Follows the same layout as av for the data-type-to-ValriTor execution helper: the interface
    /// contract plus the ActiveX concrete contract, both Shared, both with Accessors 33554440. be
    /// repeats this pattern with the DotNet concrete contract instead.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554440)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Restricted.NativeTarget.ActiveXRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.Restricted.NativeTarget.ActiveXRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554440))
        };
    }

    /// <summary>
    /// Single Shared export of the IEventSourceProvider contract with Accessors 33554451.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554451))
        };
    }

    /// <summary>
    /// Contract and metadata are identical to ax; only the Accessors value differs (33554455 here),
    /// so that number alone separates the two entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554455))
        };
    }

    /// <summary>
    /// Exports the concrete ActiveXLibraryManager class as its own contract and type identity, not
    /// an interface, with Shared creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.ActiveXLibraryManager", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.ActiveXLibraryManager", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554458))
        };
    }

    /// <summary>
    /// Built with helper b, so the metadata holds only the type identity pair and no CreationPolicy
    /// pair, unlike most Shared entries in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Design.IExplainErrorInformationProvider", "Metadata", StandardDictionaryGeneratorStub.b ("ExportTypeIdentity", "NationalInstruments.Design.IExplainErrorInformationProvider"), "Accessors", (object)33554486))
        };
    }

    /// <summary>
    /// Debug target entry for the InProcessNativeDesktopTarget model. It is the only entry in the
    /// class marked CreationPolicy.NonShared, so under MEF each import receives its own instance.
    /// DefaultDefaultWeighting is the literal 0, boxed as an int. The UserFriendlyName literal is
    /// the same one used in bk and ca.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.ExecutionFramework.IDebugTarget", "Metadata", StandardDictionaryGeneratorStub.f ("TargetModel", "InProcessNativeDesktopTarget", "UserFriendlyName", "元の単位", "DefaultDefaultWeighting", (object)0, "ExportTypeIdentity", "NationalInstruments.ExecutionFramework.IDebugTarget", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", (object)33554487))
        };
    }

    /// <summary>
    /// Envoy service factory that lists IDebugTarget under ProvidedInterface and binds by keyword
    /// to InProcessNativeDesktopTarget, the same name bb uses as its TargetModel.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition @as)
    {
        // ProvidedInterface and BindsToKeywords are string arrays even with one element each, and
        // each call creates new arrays. Code reading them should therefore expect a sequence
        // rather than a single string.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.ExecutionFramework.IDebugTarget"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554488))
        };
    }

    /// <summary>
    /// Counterpart of av. Its first entry uses the same runtime interface contract, but the second
    /// names the DotNet serializer helper instead of the ActiveX one, and both entries share
    /// Accessors 33554489.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554489)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.DotNetRefnumNativeExecutionJsonSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.DotNetRefnumNativeExecutionJsonSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554489))
        };
    }

    /// <summary>
    /// Counterpart of aw. The interface contract is paired with the DotNet data-type-to-ValriTor
    /// helper contract, and both entries are Shared with Accessors 33554490.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554490)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.DotNetRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.DotNetRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554490))
        };
    }

    /// <summary>
    /// Exports only the runtime interface contract of the JSON serializer helper, Shared, with
    /// metadata identical to av's first entry but Accessors 33554502.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554502))
        };
    }

    /// <summary>
    /// Has the same contract as bf but is built with helper b, so it lacks the CreationPolicy pair.
    /// These two entries therefore differ in metadata as well as in Accessors (33554505).
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.b ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper"), "Accessors", (object)33554505))
        };
    }

    /// <summary>
    /// Has the same interface contract as aw's first entry, but without a CreationPolicy pair, and
    /// with Accessors 33554506.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.b ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper"), "Accessors", (object)33554506))
        };
    }

    /// <summary>
    /// ProvidedInterface here holds a single string containing three comma-joined type names, so
    /// the array's Length is 1. Anything that splits or compares these names must handle the commas
    /// itself.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.NativeTarget.NativeTargetSymbolTableProviderService,NationalInstruments.Compiler.ISymbolTableProvider,NationalInstruments.SourceModel.Envoys.EnvoyService"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554511))
        };
    }

    /// <summary>
    /// Envoy service factory providing IExternalCodeTarget for InProcessNativeDesktopTarget. bk
    /// exports that same IExternalCodeTarget contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.IExternalCodeTarget"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554517))
        };
    }

    /// <summary>
    /// Carries the same TargetModel, UserFriendlyName and DefaultDefaultWeighting pairs as bb. It
    /// has four pairs and no CreationPolicy, so it uses helper e, while bb adds NonShared as a
    /// fifth pair and uses f.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Compiler.IExternalCodeTarget", "Metadata", StandardDictionaryGeneratorStub.e ("TargetModel", "InProcessNativeDesktopTarget", "UserFriendlyName", "元の単位", "DefaultDefaultWeighting", (object)0, "ExportTypeIdentity", "NationalInstruments.Compiler.IExternalCodeTarget"), "Accessors", (object)33554518))
        };
    }

    /// <summary>
    /// Namespace schema export whose NamespaceName and SchemaVersion are plain string literals. The
    /// same namespace string reappears as the XmlNamespace entry in bm, so changing it in one place
    /// and not the other would stop the two from agreeing.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e ("NamespaceName", "http://www.ni.com/LabVIEW.NativeBackEndCompiler", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554523))
        };
    }

    /// <summary>
    /// The only method whose entries add MembertType set to MemberTypes.Method, which is also the
    /// only use of the System.Reflection import. Its type identity is written in a signature form,
    /// Element(IElementCreateInfo), instead of a plain type name. Both entries share all metadata
    /// and Accessors 100664245; only ContractName differs, ExportDefinitionFactory versus
    /// XmlParserFactoryMethod. The extra pair is why the outer call uses helper e.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition @as)
    {
        // ModelDefinitionType is a plain string. StaticBindingKeywords, XmlLocalName and
        // XmlNamespace are one-element string arrays, and XmlLocalName repeats the model name.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e ("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f ("ModelDefinitionType", "InProcessNativeDesktopTarget", "StaticBindingKeywords", new string[]
            {
                "Native"
            }, "XmlLocalName", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.NativeBackEndCompiler"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100664245)),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e ("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f ("ModelDefinitionType", "InProcessNativeDesktopTarget", "StaticBindingKeywords", new string[]
            {
                "Native"
            }, "XmlLocalName", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.NativeBackEndCompiler"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100664245))
        };
    }

    /// <summary>
    /// Envoy service factory providing ITargetedEnvoyInitialization, bound to
    /// InProcessNativeDesktopTarget, with Accessors 33554526.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554526))
        };
    }

    /// <summary>
    /// Unlike the other envoy factories, this one binds to a brace-qualified application component
    /// keyword instead of the target name. It lists two ProvidedInterface strings, the first of
    /// which joins two type names with a comma. It also adds ImmediateBind as a one-element bool
    /// array holding true, and that fourth pair is why the metadata uses helper e rather than d.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument",
                "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
            }, "BindsToKeywords", new string[]
            {
                "{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"
            }, "ImmediateBind", new bool[]
            {
                true
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554532))
        };
    }

    /// <summary>
    /// First of the ITargetCompileHandlerFactory envoy factories. bq, br, bu, bv, bw, cc and cd
    /// repeat its contract and metadata exactly and differ only in Accessors, while bt and bx bind
    /// to AnyTarget instead of InProcessNativeDesktopTarget.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554545))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554552.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554552))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554555.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554555))
        };
    }

    /// <summary>
    /// Shared export of the IExecutableDataBuilder interface contract, with type identity equal to
    /// the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.NativeTarget.Compiler.IExecutableDataBuilder", "Metadata", StandardDictionaryGeneratorStub.c ("ExportTypeIdentity", "NationalInstruments.NativeTarget.Compiler.IExecutableDataBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554562))
        };
    }

    /// <summary>
    /// Compile handler factory that binds to the AnyTarget keyword rather than
    /// InProcessNativeDesktopTarget; bx carries the same metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "AnyTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554565))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554569.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554569))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554573.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554573))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554592.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554592))
        };
    }

    /// <summary>
    /// Same AnyTarget binding as bt; only the Accessors value 33554600 differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "AnyTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554600))
        };
    }

    /// <summary>
    /// Envoy service factory providing ITargetCompilerServices for InProcessNativeDesktopTarget. ca
    /// exports that ITargetCompilerServices contract directly.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompilerServices"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554611))
        };
    }

    /// <summary>
    /// Uses the same three target pairs as bk (TargetModel, UserFriendlyName,
    /// DefaultDefaultWeighting), here under the ITargetCompilerServices contract, again with no
    /// CreationPolicy pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.Compiler.ITargetCompilerServices", "Metadata", StandardDictionaryGeneratorStub.e ("TargetModel", "InProcessNativeDesktopTarget", "UserFriendlyName", "元の単位", "DefaultDefaultWeighting", (object)0, "ExportTypeIdentity", "NationalInstruments.Compiler.ITargetCompilerServices"), "Accessors", (object)33554612))
        };
    }

    /// <summary>
    /// String resource provider whose only extra metadata is the ResourceDictionary name
    /// NativeTargetErrors. With two pairs and no CreationPolicy, it uses helper c.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c ("ResourceDictionary", "NativeTargetErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33554613))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554621.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554621))
        };
    }

    /// <summary>
    /// Same contract and metadata as bp; Accessors is 33554632, the last value in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition @as)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d ("ProvidedInterface", new string[]
            {
                "NationalInstruments.Compiler.ITargetCompileHandlerFactory"
            }, "BindsToKeywords", new string[]
            {
                "InProcessNativeDesktopTarget"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554632))
        };
    }
}
