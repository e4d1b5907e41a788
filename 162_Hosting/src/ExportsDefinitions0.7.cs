/*
 * Describes, for a set of FPGA source-model parts, the MEF exports each part offers. Each method
 * takes the part's ComposablePartDefinition and lazily yields one or two ExportDefinition objects.
 * Each object comes from CachingStub0.CreateExportDefinition, which gets the part and a nested
 * dictionary of ContractName, Metadata and Accessors entries built by
 * StandardDictionaryGeneratorStub. Most exports are factory methods under the
 * XmlParserFactoryMethod contract, keyed by an XML local name and namespace. The rest are
 * type-level exports of services, envoy service factories and a component subtype. The methods
 * touch no fields and may be called in any order.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Fpga.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Because the body is an iterator, calling this runs nothing; CreateExportDefinition is
    /// invoked only when the sequence is enumerated, and again on every further enumeration.
    /// partDefinition is only forwarded, and only at that time.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> SetOutputDataExports(ComposablePartDefinition partDefinition)
    {
        // This is the shape of a method export. The outer dictionary takes four alternating key
        // and value pairs: ContractName, Metadata, "MembertType" set to MemberTypes.Method, and
        // Accessors. Metadata carries XmlLocalName and XmlNamespace as one-element string arrays.
        // ExportTypeIdentity is written in the MEF method form, return type followed by parameter
        // types in parentheses, so here it reads SetOutputData taking IElementCreateInfo.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "SetOutputData" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SetOutputData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100674881));
    }

    /// <summary>
    /// Same shape as SetOutputDataExports. Only the XML local name, the identity string and the
    /// Accessors value change, so adding another element export of this kind means changing just
    /// those three arguments.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> SetOutputEnableExports(ComposablePartDefinition partDefinition)
    {
        // XmlLocalName and the type named in ExportTypeIdentity are separate literals. A
        // search-and-replace on one does not update the other.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "SetOutputEnable" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SetOutputEnable(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100674891));
    }

    /// <summary>
    /// The XML local name here has a dot in it while the type does not. Example:
    /// "ClockDrivenLoop.Tunnel" is paired with ClockDrivenLoopTunnel, so the element name cannot be
    /// derived from the type name.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> ClockDrivenLoopTunnelExports(ComposablePartDefinition partDefinition)
    {
        // Keep the dotted local name exactly as written. Nothing in this method builds it from the
        // parent loop name, and ClockBorderNodeExports uses the same "ClockDrivenLoop." prefix by
        // hand.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "ClockDrivenLoop.Tunnel" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ClockDrivenLoopTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100674902));
    }

    /// <summary>
    /// This is the shape of a type-level export. The outer dictionary has only three pairs
    /// (ContractName, Metadata, Accessors) and no "MembertType" entry, unlike the element factory
    /// exports above.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> BatchRuleFactoryExports(ComposablePartDefinition partDefinition)
    {
        // ContractName and ExportTypeIdentity are both typeof(BatchRuleFactory).FullName, so they
        // stay equal if the type is renamed. SupportedDefinitionTypes is a plain string, not an
        // array, and names its type only as text, so the compiler does not check it.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(BatchRuleFactory).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary2("SupportedDefinitionTypes", "NationalInstruments.VI.SourceModel.VirtualInstrument", "ExportTypeIdentity", typeof(BatchRuleFactory).FullName), "Accessors", 33555814));
    }

    /// <summary>
    /// Same method-export shape as SetOutputDataExports, under the shared XmlParserFactoryMethod
    /// contract.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> FftBufferControlExports(ComposablePartDefinition partDefinition)
    {
        // Every element export in this class uses the same XmlNamespace value, so within that
        // namespace the local name alone tells these factories apart. Two exports with the same
        // local name would therefore collide on the same key.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "FftBufferControl" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftBufferControl(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100674916));
    }

    /// <summary>
    /// Same method-export shape. The local name "ZeroDelayRegisterCreate" is spelled exactly like
    /// the type it creates.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> ZeroDelayRegisterCreateExports(ComposablePartDefinition partDefinition)
    {
        // If the ZeroDelayRegisterCreate type is renamed, this identity string must be edited by
        // hand, because it is a literal and not a typeof expression.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "ZeroDelayRegisterCreate" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ZeroDelayRegisterCreate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100674922));
    }

    /// <summary>
    /// The local name is all upper case, "XIPIN", while the type in the identity string is Xipin.
    /// The two spellings are independent, so keep each one as written.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> XipinExports(ComposablePartDefinition partDefinition)
    {
        // XipinBackgroundProcessManagerExports below exports a different contract. This export
        // only registers the Xipin element factory.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "XIPIN" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.Xipin(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100674966));
    }

    /// <summary>
    /// Same method-export shape, with a local name that matches the type name character for
    /// character.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> DynamicFpgaInterfaceCastExports(ComposablePartDefinition partDefinition)
    {
        // The identity names DynamicFpgaInterfaceCast as the return type and IElementCreateInfo as
        // the only parameter. Changing the factory's signature therefore needs a matching edit to
        // this string.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "DynamicFpgaInterfaceCast" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DynamicFpgaInterfaceCast(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675002));
    }

    /// <summary>
    /// A type-level export under the IAssemblyResources contract, with assembly-level metadata
    /// instead of XML keys.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> AssemblyResourcesExports(ComposablePartDefinition partDefinition)
    {
        // AssemblyName is a literal assembly name, not taken from any Assembly object, so it does
        // not follow a rename of the assembly. ExportTypeIdentity equals the contract name, as in
        // the other type-level exports.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(IAssemblyResources).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("AssemblyName", "NationalInstruments.LabVIEW.FPGA", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", typeof(IAssemblyResources).FullName), "Accessors", 33555821));
    }

    /// <summary>
    /// Same method-export shape for the MemoryCreateInitialValues element. Its local name extends
    /// MemoryCreate's, but the two are unrelated literals.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> MemoryCreateInitialValuesExports(ComposablePartDefinition partDefinition)
    {
        // The local name must match the XML element text exactly. Nothing here derives it from
        // MemoryCreateExports or shares it with that method.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "MemoryCreateInitialValues" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.MemoryCreateInitialValues(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675028));
    }

    /// <summary>
    /// The smallest type-level form: a service interface with no metadata beyond its identity.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> XipinBackgroundProcessManagerExports(ComposablePartDefinition partDefinition)
    {
        // CreateDictionary1 takes one pair, so ExportTypeIdentity is the only metadata. It equals
        // ContractName because both use typeof(IXipinBackgroundProcessManager).FullName.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(IXipinBackgroundProcessManager).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary1("ExportTypeIdentity", typeof(IXipinBackgroundProcessManager).FullName), "Accessors", 33555823));
    }

    /// <summary>
    /// Local name "FIFORead" is upper case in the FIFO part, while the type is FifoRead.
    /// FifoWriteExports and FifoCreateExports follow the same spelling pattern.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> FifoReadExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "FIFORead" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FifoRead(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675062));
    }

    /// <summary>
    /// Same shape as FifoReadExports. Only the local name "FIFOWrite", the identity string and the
    /// Accessors value differ.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> FifoWriteExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "FIFOWrite" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FifoWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675085));
    }

    /// <summary>
    /// Method export for the MemoryRead element. Its local name and type name are spelled the same.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> MemoryReadExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "MemoryRead" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.MemoryRead(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675116));
    }

    /// <summary>
    /// Method export for MemoryWrite, the counterpart of MemoryReadExports, with its own Accessors
    /// value.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> MemoryWriteExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "MemoryWrite" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.MemoryWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675127));
    }

    /// <summary>
    /// Method export for RegisterRead. Local name and type name are the same text.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> RegisterReadExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "RegisterRead" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.RegisterRead(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675174));
    }

    /// <summary>
    /// Method export for RegisterWrite, paired with RegisterReadExports, and it differs from it
    /// only in name, identity and Accessors.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> RegisterWriteExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "RegisterWrite" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.RegisterWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675187));
    }

    /// <summary>
    /// A type-level export under IEnvoyServiceFactory, described by which interfaces it provides
    /// and which keywords it binds to.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> TargetedEnvoyServiceFactoryExports(ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface lists two interfaces and BindsToKeywords lists four:
        // InProcessFPGATarget, InProcessFPGASimulationTarget, SCL and Hls. ImmediateBind is a
        // one-element Boolean array rather than a plain bool, so code reading these keys must
        // expect arrays even when there is a single value.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(IEnvoyServiceFactory).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary4("ProvidedInterface", new String[] { typeof(ITargetedEnvoyInitialization).FullName, typeof(IImmediateBindService).FullName }, "BindsToKeywords", new String[] { "InProcessFPGATarget", "InProcessFPGASimulationTarget", "SCL", "Hls" }, "ImmediateBind", new Boolean[] { true }, "ExportTypeIdentity", typeof(IEnvoyServiceFactory).FullName), "Accessors", 33555833));
    }

    /// <summary>
    /// Another IEnvoyServiceFactory export. Its keyword list is wider than the one in
    /// TargetedEnvoyServiceFactoryExports.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> RegisterRepositoryEnvoyServiceFactoryExports(ComposablePartDefinition partDefinition)
    {
        // The first ProvidedInterface entry is one literal holding two comma-separated type names,
        // so the compiler does not check it. The eight keywords include all four of
        // TargetedEnvoyServiceFactoryExports (InProcessFPGATarget, InProcessFPGASimulationTarget,
        // SCL, Hls) plus AnyTarget, BuildSpecification, BuildSpecificationReference and VILibFpga.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(IEnvoyServiceFactory).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary4("ProvidedInterface", new String[] { "NationalInstruments.SourceModel.Envoys.RegisterRepositoryManagerService,NationalInstruments.SourceModel.Envoys.EnvoyService", typeof(IBindOnTargetedService).FullName }, "BindsToKeywords", new String[] { "AnyTarget", "BuildSpecification", "BuildSpecificationReference", "InProcessFPGATarget", "InProcessFPGASimulationTarget", "SCL", "VILibFpga", "Hls" }, "ImmediateBind", new Boolean[] { true }, "ExportTypeIdentity", typeof(IEnvoyServiceFactory).FullName), "Accessors", 33555835));
    }

    /// <summary>
    /// An IEnvoyServiceFactory export that binds by model definition type, with
    /// BindsToModelDefinitionType in place of BindsToKeywords.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> IPIntegrationEnvoyServiceFactoryExports(ComposablePartDefinition partDefinition)
    {
        // CreateDictionary5 takes five metadata pairs. ProvidedInterface has three entries, the
        // first a comma-joined literal. The model definition type is named as a string, so it adds
        // no compile-time reference. ImmediateBind and MustSignalModelLoadedFromUIThread are each
        // a one-element Boolean array holding true.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(IEnvoyServiceFactory).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary5("ProvidedInterface", new String[] { "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", typeof(IDependencyTargetExport).FullName, typeof(IBindOnLoadedService).FullName }, "BindsToModelDefinitionType", new String[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ImmediateBind", new Boolean[] { true }, "MustSignalModelLoadedFromUIThread", new Boolean[] { true }, "ExportTypeIdentity", typeof(IEnvoyServiceFactory).FullName), "Accessors", 33555837));
    }

    /// <summary>
    /// Same minimal type-level form as XipinBackgroundProcessManagerExports, with only
    /// ExportTypeIdentity as metadata.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> ExternalIPDocumentGetGlobalInfoManagerExports(ComposablePartDefinition partDefinition)
    {
        // ContractName and ExportTypeIdentity both come from
        // typeof(IExternalIPDocumentGetGlobalInfoManager).FullName, so a rename of the interface
        // keeps them in step.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(IExternalIPDocumentGetGlobalInfoManager).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary1("ExportTypeIdentity", typeof(IExternalIPDocumentGetGlobalInfoManager).FullName), "Accessors", 33555841));
    }

    /// <summary>
    /// The only element export in this class that is yielded twice. Both definitions come from the
    /// same part and carry the same metadata and the same Accessors value.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> IPIntegrationElementExports(ComposablePartDefinition partDefinition)
    {
        // The first definition is yielded under the literal contract name
        // "ExportDefinitionFactory". Its metadata adds ModelDefinitionType and a scalar
        // MirrorAsEnvoyReference set to true. The identity names the base Element type, not a
        // specific subclass.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.CreateDictionary5("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition", "XmlLocalName", new String[] { "IPIN" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "MirrorAsEnvoyReference", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675301));
        // The second definition repeats the metadata of the one above exactly but uses the
        // XmlParserFactoryMethod contract. Removing either yield removes only that contract, and
        // any metadata change has to be made in both dictionaries.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary5("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition", "XmlLocalName", new String[] { "IPIN" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "MirrorAsEnvoyReference", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675301));
    }

    /// <summary>
    /// Method export for AlgorithmIntegrationNode. It uses the three-pair metadata form, without
    /// the ModelDefinitionType or MirrorAsEnvoyReference keys that IPIntegrationElementExports
    /// adds.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> AlgorithmIntegrationNodeExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "AlgorithmIntegrationNode" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.AlgorithmIntegrationNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675396));
    }

    /// <summary>
    /// Method export for FIFOCreate, following the upper-case "FIFO" local names of FifoReadExports
    /// and FifoWriteExports.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> FifoCreateExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "FIFOCreate" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FifoCreate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675495));
    }

    /// <summary>
    /// Method export whose local name carries the "ClockDrivenLoop." prefix, as
    /// ClockDrivenLoopTunnelExports does.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> ClockBorderNodeExports(ComposablePartDefinition partDefinition)
    {
        // "ClockDrivenLoop.ClockBorderNode" maps to the type ClockBorderNode. The prefix appears
        // only in the XML name, not in the identity string.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "ClockDrivenLoop.ClockBorderNode" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ClockBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675510));
    }

    /// <summary>
    /// Method export for HighThroughputHyperbolicSineAndCosine. The local name is the full type
    /// name with no abbreviation.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> HighThroughputHyperbolicSineAndCosineExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "HighThroughputHyperbolicSineAndCosine" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.HighThroughputHyperbolicSineAndCosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675523));
    }

    /// <summary>
    /// Method export for MemoryCreate. MemoryCreateInitialValuesExports registers a separate
    /// element with a longer name.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> MemoryCreateExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "MemoryCreate" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.MemoryCreate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675556));
    }

    /// <summary>
    /// Method export for RegisterCreate. Its local name and type name are the same text.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> RegisterCreateExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "RegisterCreate" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.RegisterCreate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675572));
    }

    /// <summary>
    /// Method export for the ClockDrivenLoop element itself, without the dot suffix used for its
    /// tunnel and border-node exports.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> ClockDrivenLoopExports(ComposablePartDefinition partDefinition)
    {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "ClockDrivenLoop" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ClockDrivenLoop(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675588));
    }

    /// <summary>
    /// Yields two type-level exports from one part. Both carry the same five metadata pairs and the
    /// same Accessors value, including the MEF creation-policy key set to CreationPolicy.Shared.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> BitfileComponentSubtypeExports(ComposablePartDefinition partDefinition)
    {
        // The first definition's contract name is the IComponentSubtype interface written as a
        // literal string, and ExportTypeIdentity repeats that literal. Identifier is the text
        // "Bitfile", ComponentType is ComponentType.Bitfile, and HideFromExplicitComponents is
        // false.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.CreateDictionary5("Identifier", "Bitfile", "ComponentType", ComponentType.Bitfile, "HideFromExplicitComponents", false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555856));
        // The second definition uses the concrete BitfileComponentSubtype name via typeof for both
        // contract and identity. Because the part is Shared, MEF hands importers of either
        // contract the same instance within one container.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary3("ContractName", typeof(BitfileComponentSubtype).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary5("Identifier", "Bitfile", "ComponentType", ComponentType.Bitfile, "HideFromExplicitComponents", false, "ExportTypeIdentity", typeof(BitfileComponentSubtype).FullName, "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555856));
    }

    /// <summary>
    /// The last method-export here, registering the properties element for the Bitfile component
    /// subtype.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Enormous but auto-generated")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Enormous but auto-generated")]
    internal static IEnumerable<ExportDefinition> BitfileComponentSubtypePropertiesExports(ComposablePartDefinition partDefinition)
    {
        // The local name "BitfileOutputTypeProperties" differs from the type name
        // BitfileComponentSubtypeProperties. XML with that element name maps to this factory even
        // though neither name can be derived from the other.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary4("ContractName", typeof(XmlParserFactoryMethod).FullName, "Metadata", StandardDictionaryGeneratorStub.CreateDictionary3("XmlLocalName", new String[] { "BitfileOutputTypeProperties" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.BitfileComponentSubtypeProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100675688));
    }
}
