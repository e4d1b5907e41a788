/*
 * Builds MEF export definitions for one composable part. Each static method takes the part
 * definition and passes it, with a contract name and a metadata dictionary, to
 * CachingStub0.CreateExportDefinition. It returns the result in a newly allocated one-element
 * array on every call. The methods keep no fields of their own and depend on no call order. The
 * first group registers XML parser factory methods, keyed by element local name and XML namespace;
 * the rest register service, string resource, simulation compile-handler, license, event-source,
 * tool-window and estimate contracts. Every definition also carries an integer under Accessors,
 * and the values are distinct across all methods here.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments;
using NationalInstruments.Shell;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Registers an XmlParserFactoryMethod export for the element whose local name is
    /// AddSubUnsignedBool. Its metadata pairs that local name and the FPGA XML namespace string
    /// with an ExportTypeIdentity naming a factory method that takes an IElementCreateInfo. Local
    /// name and namespace are each wrapped in a one-element string array, while ExportTypeIdentity
    /// stays a plain string. Every parser export down to agl uses that same shape, so a new entry
    /// should copy it exactly.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afv(ComposablePartDefinition @as)
    {
        // The outer arguments alternate key and value: ContractName, Metadata, MembertType and
        // Accessors. MembertType is spelled as written here, so anything looking the key up must
        // use that exact spelling. Its value is MemberTypes.Method, which matches an identity
        // string naming a method signature rather than a type.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"AddSubUnsignedBool"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSubUnsignedBool(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665960)) };
    }

    /// <summary>
    /// Has the same layout as afv for the signed variant. Only the local name, the method identity
    /// and the Accessors literal differ, and the Accessors literal rises from method to method
    /// through this group.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afw(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"AddSubSignedBool"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSubSignedBool(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665963)) };
    }

    /// <summary>
    /// The local name FPGACloseNode is not the same text as the method named in ExportTypeIdentity,
    /// FpgaClose. The two strings are independent literals, so editing one leaves the other
    /// unchanged.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afx(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"FPGACloseNode"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaClose(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665966)) };
    }

    /// <summary>
    /// Starts the run of high-throughput math elements, which ends at agj. In each of them the
    /// local name equals the method name in ExportTypeIdentity, and all of them use the same
    /// namespace string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afy(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputAdd"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputAdd(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665989)) };
    }

    /// <summary>
    /// Has the same structure as afy, naming the divide element and its factory method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afz(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputDivide"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputDivide(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666025)) };
    }

    /// <summary>
    /// Has the same structure as afy, naming the exponential element and its factory method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aga(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputExponential"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputExponential(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666032)) };
    }

    /// <summary>
    /// The suffix 2Input is part of both the local name and the method name, so both strings must
    /// keep it if either is changed.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agb(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputInverseTangent2Input"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputInverseTangent2Input(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666044)) };
    }

    internal static IEnumerable<ExportDefinition> agc(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputMultiply"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputMultiply(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666066)) };
    }

    /// <summary>
    /// Has the same structure as afy, naming the natural logarithm element and its factory method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agd(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputNaturalLogarithm"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputNaturalLogarithm(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666083)) };
    }

    /// <summary>
    /// The polar-to-rectangular and rectangular-to-polar conversions are two separate exports with
    /// distinct local names, identities and Accessors values. They share only the contract and the
    /// namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> age(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputPolarToRectangular"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputPolarToRectangular(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666130)) };
    }

    internal static IEnumerable<ExportDefinition> agf(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputReciprocal"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputReciprocal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666143)) };
    }

    internal static IEnumerable<ExportDefinition> agg(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputRectangularToPolar"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputRectangularToPolar(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666150)) };
    }

    /// <summary>
    /// Has the same structure as afy; the sine and cosine element is a single export, not two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agh(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputSineAndCosine"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputSineAndCosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666162)) };
    }

    internal static IEnumerable<ExportDefinition> agi(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputSquareRoot"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputSquareRoot(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666175)) };
    }

    /// <summary>
    /// Ends the high-throughput run. Its Accessors value, 100666186, is still below that of the
    /// next method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agj(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"HighThroughputSubtract"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HighThroughputSubtract(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666186)) };
    }

    /// <summary>
    /// Like afx, the local name FPGAOpenNode differs from the method named in the identity,
    /// FpgaOpen. The two strings must be read separately when matching elements to factories.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agk(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"FPGAOpenNode"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaOpen(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666220)) };
    }

    /// <summary>
    /// The identity lies in a Deprecated sub-namespace, and the local name DSP48E differs in case
    /// from the method name Dsp48E. The element is otherwise registered exactly like the current
    /// ones, under the same contract and XML namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agl(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] {"DSP48E"}, "XmlNamespace", new string[1] {"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.Deprecated.Dsp48E(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100666330)) };
    }

    /// <summary>
    /// Ends the parser group. From here on the outer call carries only ContractName, Metadata and
    /// Accessors, with no MembertType key. Here the contract and ExportTypeIdentity are the same
    /// interface name, and that identity is the only metadata entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agm(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition"), "Accessors", 33554907)) };
    }

    /// <summary>
    /// Exports an IStringResourceProvider whose ResourceDictionary entry names the host interface
    /// error resources. ago exports the same contract, and in their metadata ResourceDictionary is
    /// the only entry that differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agn(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Fpga.Dfir.HostInterfaceErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33554973)) };
    }

    /// <summary>
    /// Names a second resource type under the same contract as agn. The resource type name,
    /// including its spelling, is used exactly as it appears.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ago(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.Restricted.Fpga.Resources.AlgorithmIntergrationErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33555273)) };
    }

    /// <summary>
    /// Exports an IEnvoyServiceFactory whose ProvidedInterface is ITargetCompilerServices.
    /// BindsToKeywords is the only two-element array in this class, listing the simulation target
    /// keyword and the in-process target keyword. Every envoy export below repeats the same pair in
    /// the same order.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agp(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] {"NationalInstruments.Compiler.ITargetCompilerServices"}, "BindsToKeywords", new string[2] {"InProcessFPGASimulationTarget", "InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555311)) };
    }

    /// <summary>
    /// This is the first of five envoy exports (agq, ags, agu, agw, agx) with identical metadata.
    /// Each provides ITargetCompileHandlerFactory for the same two keywords, and only their
    /// Accessors literal tells them apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agq(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[2] {"InProcessFPGASimulationTarget", "InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555320)) };
    }

    /// <summary>
    /// Exports the concrete simulation compile-handler factory under its own type name with
    /// CreationPolicy.NonShared. Under MEF, that policy gives each import its own new instance
    /// instead of one shared instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agr(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationCompileHandlerFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationCompileHandlerFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555321)) };
    }

    /// <summary>
    /// Has the same metadata as agq; only the Accessors literal differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ags(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[2] {"InProcessFPGASimulationTarget", "InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555322)) };
    }

    /// <summary>
    /// Has the same form as agr for the type compile-handler factory, with a NonShared policy as
    /// well. The policy entry is keyed by the full CreationPolicy type name, and its value is the
    /// enum itself, not a string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agt(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationTypeCompileHandlerFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationTypeCompileHandlerFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555323)) };
    }

    /// <summary>
    /// Has the same metadata as agq; only the Accessors literal differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agu(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[2] {"InProcessFPGASimulationTarget", "InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555324)) };
    }

    /// <summary>
    /// Has the same form as agr for the shared-library compile-handler factory, again NonShared.
    /// This policy is a property of the export and is separate from the envoy exports around it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agv(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationSharedLibraryCompileHandlerFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.Compiler.Simulation.FpgaSimulationSharedLibraryCompileHandlerFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33555325)) };
    }

    /// <summary>
    /// Has the same metadata as agq; only the Accessors literal differs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agw(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[2] {"InProcessFPGASimulationTarget", "InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555326)) };
    }

    /// <summary>
    /// This is the last of the five identical ITargetCompileHandlerFactory envoy exports. Its
    /// Accessors value follows agw's by one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agx(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[1] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[2] {"InProcessFPGASimulationTarget", "InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555327)) };
    }

    /// <summary>
    /// Exports the AssemblyLicense type under its own name. It carries only ExportTypeIdentity and
    /// sets no creation policy entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agy(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.AssemblyLicense"), "Accessors", 33555348)) };
    }

    /// <summary>
    /// Exports IEventSourceProvider with CreationPolicy.Shared, so under MEF one instance serves
    /// every import from the same container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agz(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555350)) };
    }

    /// <summary>
    /// Exports an IToolWindowType. It is the only method here that builds its metadata inline as a
    /// Dictionary&lt;string, object&gt; instead of through StandardDictionaryGeneratorStub. The
    /// initial capacity of 13 equals the number of entries added, so adding a key only grows the
    /// dictionary past that size.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aha(ComposablePartDefinition @as)
    {
        // The values are stored as object, so each takes its runtime type from its literal. Weight
        // is a boxed double (0.4), ForceOpenPinned is a boxed bool, and creation time, creation
        // mode, location and menu visibility are enum values; any code casting them must expect
        // those types. UniqueID is a braced GUID string. Name and MenuName hold the same escaped
        // literal, so changing one does not change the other.
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", new Dictionary<string, object>(13)
            {

                {

                    "UniqueID",
                    "{0a850a01-95fd-4501-bc64-67750f9554d5}"
                },

                {

                    "Name",
                    "\u30A2\u30EB\u30B4\u30EA\u30BA\u30E0\u63A8\u5B9A"
                },

                {

                    "MenuName",
                    "\u30A2\u30EB\u30B4\u30EA\u30BA\u30E0\u63A8\u5B9A"
                },

                {

                    "SmallImagePath",
                    "pack://application:,,,/NationalInstruments.Fpga;component/Resources/AlgorithmEstimates.png"
                },

                {

                    "LargeImagePath",
                    ""
                },

                {

                    "DefaultCreationTime",
                    ToolWindowCreationTime.UserRequested
                },

                {

                    "DefaultCreationMode",
                    ToolWindowCreationMode.Pinned
                },

                {

                    "DefaultLocation",
                    ToolWindowLocation.Bottom
                },

                {

                    "AssociatedDocumentType",
                    ""
                },

                {

                    "Weight",
                    0.4
                },

                {

                    "ForceOpenPinned",
                    false
                },

                {

                    "VisibleInApplicationMenu",
                    VisibilityOption.Visible
                },

                {

                    "ExportTypeIdentity",
                    "NationalInstruments.Shell.IToolWindowType"
                }
            }, "Accessors", 33555355))
        };
    }

    /// <summary>
    /// Exports the estimate manager interface with only ExportTypeIdentity in its metadata and no
    /// creation policy entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ahb(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimateManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimateManager"), "Accessors", 33555376)) };
    }

    /// <summary>
    /// Exports the estimates window model interface with CreationPolicy.Shared, the same policy agz
    /// uses. Every import within a container therefore receives the same instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ahc(ComposablePartDefinition @as)
    {
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimatesWindowModel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Estimates.Modeling.IEstimatesWindowModel", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555390)) };
    }
}
