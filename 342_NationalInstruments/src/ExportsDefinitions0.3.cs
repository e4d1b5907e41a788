/*
 * Describes, as data, the MEF exports that composable parts offer. Each method takes the owning
 * ComposablePartDefinition and returns a new one-element array. That array's single
 * ExportDefinition comes from CachingStub0.CreateExportDefinition, given a contract name, a
 * metadata set and an Accessors number. Most methods declare model kinds under the Kind contract,
 * each with a fully qualified name, a base kind and an abstract flag. The rest export a namespace
 * schema, four process service builders and seven high-level helper contracts. No method reads or
 * writes a field, and each builds its result only from its argument and literals.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Declares the concrete kind Port.Clock in the Common SystemModel namespace, derived from Port
    /// in the SystemModelCore namespace. Each kind name puts its namespace in braces ahead of the
    /// local name, and the base kind is written the same way, so a base in another namespace is
    /// named in full.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wk(ComposablePartDefinition definition)
    {
		// The arguments to d alternate a name with its value: ContractName, Metadata and Accessors
		// at the outer level, and the kind fields inside the call to f. ErrorMessage is null in
		// this and every other kind export here, and ExportTypeIdentity repeats the contract name.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Clock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554845)) };
    }
    /// <summary>
    /// Same shape as wk, for Port.ClockGate. Only the kind name and the Accessors number differ:
    /// 33554846 here against 33554845 in wk.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wl(ComposablePartDefinition definition)
    {
		// Each method in this class passes a different Accessors number, and the numbers rise in
		// declaration order with gaps. For example, 33554860 in wz is followed by 33554862 in xa.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ClockGate", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554846)) };
    }
    /// <summary>
    /// Declares Port.Fifo with base Port. It is a separate kind from Process.Fifo in wy, which has
    /// a different base and category.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wm(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Fifo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554847)) };
    }
    /// <summary>
    /// Declares the concrete port kind Port.Memory, derived directly from the core Port kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wn(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Memory", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554848)) };
    }
    /// <summary>
    /// Declares the concrete port kind Port.Register, derived directly from the core Port kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wo(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Register", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554849)) };
    }
    /// <summary>
    /// Declares Port.ClipSocketIo. Although its name ends in Io, its base is the core Port kind and
    /// not the Port.Io kind declared by wq.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wp(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ClipSocketIo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554850)) };
    }
    /// <summary>
    /// Declares Port.Io, a concrete kind derived from Port. It is also the base kind named by the
    /// six input and output kinds from wr to ww.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wq(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554851)) };
    }
    /// <summary>
    /// Declares Port.AnalogInput with base Port.Io in the same namespace. Following the bases, the
    /// chain is AnalogInput to Port.Io (from wq) to the core Port, which is two levels of
    /// derivation.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wr(ComposablePartDefinition definition)
    {
		// This base string differs from the one in wk through wq because it names a kind of this
		// namespace instead of the core Port.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.AnalogInput", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554852)) };
    }
    /// <summary>
    /// Declares Port.AnalogOutput, a concrete kind under Port.Io, shaped like wr.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ws(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.AnalogOutput", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554853)) };
    }
    /// <summary>
    /// Declares Port.DigitalInput, a concrete kind under Port.Io.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wt(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInput", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554854)) };
    }
    /// <summary>
    /// Declares Port.DigitalOutput, a concrete kind under Port.Io.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wu(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalOutput", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554855)) };
    }
    /// <summary>
    /// Declares Port.DigitalOutputWithReadBack. Its base is Port.Io, not Port.DigitalOutput, so
    /// nothing in this metadata makes it a subkind of the kind from wu.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wv(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalOutputWithReadBack", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554856)) };
    }
    /// <summary>
    /// Declares Port.DigitalInputAndOutputIntTristate under Port.Io. It is the last of the six
    /// kinds, wr to ww, that share that base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ww(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInputAndOutputIntTristate", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554857)) };
    }
    /// <summary>
    /// Declares Process.Clock in the Common SystemModel namespace, derived from the core Process
    /// kind. It is the process counterpart of Port.Clock in wk.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wx(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Clock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554858)) };
    }
    /// <summary>
    /// Declares Process.Fifo with base Process.SharedResource. That base lies in the
    /// SharedResourceCollection namespace, which no other kind in this class uses.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wy(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Fifo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554859)) };
    }
    /// <summary>
    /// Declares Process.Io, a concrete kind derived directly from the core Process kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wz(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Io", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554860)) };
    }
    /// <summary>
    /// Exports the namespace schema contract, building its metadata with e instead of f.
    /// NamespaceName and SchemaVersion replace the kind fields. The key
    /// typeof(CreationPolicy).FullName is the name MEF reads for a part's creation policy, and
    /// Shared means one instance serves every importer in a container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xa(ComposablePartDefinition definition)
    {
		// NamespaceName names the same namespace that wk through wz place in braces in their kind
		// names.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", typeof(CreationPolicy).FullName, CreationPolicy.Shared), "Accessors", 33554862)) };
    }
    /// <summary>
    /// Exports the serial interface high-level helper contract through c, whose metadata holds only
    /// the type identity and the creation policy. NonShared makes MEF create a new instance for
    /// each import instead of reusing one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xb(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.ISerialInterfaceHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.ISerialInterfaceHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554863)) };
    }
    /// <summary>
    /// Exports a process service builder associated with two namespaces: SystemModel and Common
    /// SystemModel. It is the only builder here with more than one entry in AssociatedNamespaces.
    /// IsRestrictedToInternalNamespaces is false for this and every other builder in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xc(ComposablePartDefinition definition)
    {
		// AssociatedNamespaces is a string array, so the metadata value can hold any number of
		// namespaces; here it holds two.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new System.String[] { "http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", typeof(CreationPolicy).FullName, CreationPolicy.Shared), "Accessors", 33554866)) };
    }
    /// <summary>
    /// Declares Process.Platform in the SystemModel namespace with IsAbstract true. This and xp are
    /// the only two abstract kinds in this class; every other kind passes false.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xd(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Platform", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554867)) };
    }
    /// <summary>
    /// Exports a process service builder tied only to the SystemModel namespace. The builders from
    /// xe, xj and xm have identical metadata and differ only in their Accessors numbers: 33554891,
    /// 33554903 and 33554930. Besides those numbers, only the definition passed in tells their
    /// exports apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xe(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new System.String[] { "http://www.ni.com/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", typeof(CreationPolicy).FullName, CreationPolicy.Shared), "Accessors", 33554891)) };
    }
    /// <summary>
    /// Exports the network interface high-level helper contract, NonShared, with the same two-entry
    /// metadata as xb.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xf(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554894)) };
    }
    /// <summary>
    /// Exports the accessory high-level helper contract, NonShared, so each import gets its own
    /// instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xg(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IAccessoryHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IAccessoryHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554898)) };
    }
    /// <summary>
    /// Exports the chassis high-level helper contract, NonShared, with metadata built through c.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xh(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IChassisHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IChassisHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554899)) };
    }
    /// <summary>
    /// Exports the connector high-level helper contract, NonShared, with only type identity and
    /// creation policy as metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xi(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IConnectorHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IConnectorHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554900)) };
    }
    /// <summary>
    /// Second of the three SystemModel-only process service builders, identical to xe apart from
    /// the Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xj(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new System.String[] { "http://www.ni.com/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", typeof(CreationPolicy).FullName, CreationPolicy.Shared), "Accessors", 33554903)) };
    }
    /// <summary>
    /// Exports the module high-level helper contract, NonShared. It is one of seven helper exports
    /// here (xb, xf, xg, xh, xi, xk and xl), all with the same metadata shape.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xk(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IModuleHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IModuleHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554926)) };
    }
    /// <summary>
    /// Exports the device high-level helper contract, NonShared, the last of the seven helper
    /// exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xl(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IDeviceHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IDeviceHighLevelHelper", typeof(CreationPolicy).FullName, CreationPolicy.NonShared), "Accessors", 33554928)) };
    }
    /// <summary>
    /// Third SystemModel-only process service builder, identical to xe and xj apart from its
    /// Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xm(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new System.String[] { "http://www.ni.com/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", typeof(CreationPolicy).FullName, CreationPolicy.Shared), "Accessors", 33554930)) };
    }
    /// <summary>
    /// Declares Channel.Cable in the SystemModel namespace, derived from the core Channel kind. It
    /// is the only channel kind in this class; the other kinds are ports or processes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xn(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Channel", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554938)) };
    }
    /// <summary>
    /// Declares Port.ConnectorPortPoint in the SystemModel namespace rather than the Common one,
    /// derived directly from the core Port kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xo(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554939)) };
    }
    /// <summary>
    /// Declares Process.Hardware as abstract, derived from the core Process kind. Device in xr and
    /// Accessory in xs name it as their base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xp(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554941)) };
    }
    /// <summary>
    /// Declares Process.Slot as a concrete kind derived from the core Process kind. AccessorySlot
    /// in xt uses it as its base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xq(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Slot", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554942)) };
    }
    /// <summary>
    /// Declares Process.Device, a concrete kind whose base is the abstract Process.Hardware from
    /// xp. Its chain is Device to Hardware to the core Process, so the kind can exist while its
    /// direct parent is abstract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xr(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Device", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554943)) };
    }
    /// <summary>
    /// Declares Process.Accessory, a concrete sibling of Device under the abstract
    /// Process.Hardware.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xs(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Accessory", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554944)) };
    }
    /// <summary>
    /// Declares Process.AccessorySlot with base Process.Slot from xq. Its chain is AccessorySlot to
    /// Slot to the core Process, and unlike the chain for Device, both links are concrete kinds.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xt(ComposablePartDefinition definition)
    {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.AccessorySlot", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Slot", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554945)) };
    }
}
