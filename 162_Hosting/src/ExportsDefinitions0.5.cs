/*
 * Builds MEF export definitions for one composable part, one export per method. Each method wraps
 * a single ExportDefinition in a new one-element array, produced by
 * CachingStub0.CreateExportDefinition from the incoming part definition and a nested run of
 * alternating name and value arguments. The outer arguments always carry ContractName, Metadata
 * and Accessors; the parser-factory group also carries MembertType. Fourteen methods describe Kind
 * exports, two describe catalog items, two describe namespace schemas, one describes a process
 * service builder and thirteen describe XML parser factory methods. No method reads fields of this
 * class, so they can be called in any order.
 */
using System.Collections.Generic;

internal static partial class ExportsDefinitions0
{
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The kind and base kind names are expanded names: a braced namespace followed by a local name.
// IsAbstract is boxed false for every kind here, and ErrorMessage is passed as null rather than
// left out, so the key is always present. Across these calls the helpers get a fixed number of
// pairs: d three, e four, f five and j eight. Keep that pairing when adding or removing an entry.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SocketIo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554697))};
}
/// <summary>
/// Same shape as adi. Only the kind name, its base and Accessors change, so copying one of these
/// methods to add a kind means changing those three values and nothing else.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The base kind comes from a different namespace than the kind itself, so a kind's base may sit in
// another schema. The base name has to be written out in full, with its own braced namespace.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.BoardIo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Io", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554698))};
}
/// <summary>
/// First of three FIFO kinds that all name the same base kind, Process.Fifo. Editing that base
/// string in one method but not the others would split their hierarchy.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Accessors rises by one per method through the Kind group (33554697 in adi up to 33554710 in
// adv). This file only passes the value along, so each one must stay as given.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DmaFifo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Fifo", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554699))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Same base as adk and adm. Only the local kind name and Accessors differ among the three FIFO
// methods.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LocalFifo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Fifo", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554700))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Third kind with the Process.Fifo base. The three FIFO methods are otherwise identical except for
// their Accessors values.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.PeerToPeerFifo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Fifo", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554701))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The base is Process.Software, which adv also uses. That makes this kind and adv siblings under
// one base.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554702))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ado(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Declares Process.Memory, whose base is Process.SharedResource. Two later kinds in this file use
// Process.Memory as their base, so renaming it here means updating those base strings as well.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Memory", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554703))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Worked chain within this file: TargetMemory's base is Process.Memory (declared in ado), and
// Process.Memory's base is Process.SharedResource. TargetMemory therefore sits two levels below
// SharedResource.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.TargetMemory", "FullyQualifiedBaseKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Memory", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554704))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Like adp, this kind names Process.Memory as its base. Its expanded base string must match ado's
// kind name character for character.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DramMemory", "FullyQualifiedBaseKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Memory", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554705))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Despite its memory-related name, this kind's base is Process.ClipSocket, not Process.Memory. It
// is not part of the chain built from ado.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DramMemoryBank", "FullyQualifiedBaseKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.ClipSocket", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554706))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ads(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Another kind whose direct base is Process.SharedResource, the same base ado and adu use.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DerivedClock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554707))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The base is Process.Clock, not ads's base, so the two clock-related kinds here sit under
// different bases.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaClock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Clock", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554708))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Third kind directly under Process.SharedResource, alongside ado and ads.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Handshake", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554709))};
}
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Last Kind export. It shares Process.Software as a base with adn, and its kind name is reused by
// the catalog item in adx.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554710))};
}
/// <summary>
/// First of two catalog-item exports. Each one names an item whose ExpandedItemName and
/// ExpandedKindName equal a kind declared above; here that is the kind from adn.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Keys, Types and SerializedValues are parallel arrays of arrays, each holding one inner array of
// three, and the entries line up by position. For example, the third key, AlwaysCreateProcess,
// pairs with typeof(bool) and the serialized text "False". Reordering or adding to one array
// without the others breaks that alignment. AccessModifier is passed as an enum value cast from 1,
// and MetadataErrorMessages holds one entry.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", (object)(global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP", "ErrorMessage", null, "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{typeof(string), typeof(string), typeof(bool)}}, "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition", "Function.eip", "False"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object)33554711))};
}
/// <summary>
/// Same shape as adw, pointing at the kind declared in adv. Only the item and kind names, the first
/// and second serialized values and Accessors differ.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Types row is again string, string, bool, matching the three keys. Accessors here is
// 33554713, two above adw's 33554711, so these values are not a plain sequence of consecutive
// numbers.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", (object)(global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi", "ErrorMessage", null, "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{typeof(string), typeof(string), typeof(bool)}}, "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic", "Function.gcdl", "False"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object)33554713))};
}
/// <summary>
/// First of two namespace-schema exports. Each passes a namespace name and a schema version string
/// under its own metadata keys.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ady(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The key "System.ComponentModel.Composition.CreationPolicy" is the metadata name MEF uses for a
// part's creation policy. Setting it to CreationPolicy.Shared asks the container to share one
// instance rather than create one per import.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/DfirBuilder", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554715))};
}
/// <summary>
/// Process service builder export, tied to namespaces through metadata rather than to a single
/// kind.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// AssociatedNamespaces is an array holding one namespace URI, the same namespace used in the kind
// names above. IsRestrictedToInternalNamespaces is boxed false.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.d("AssociatedNamespaces", new string[]{"http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"), "Accessors", (object)33554716))};
}
/// <summary>
/// Second namespace-schema export, identical to ady apart from the namespace name and Accessors.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aea(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Uses the same schema version string and Shared creation policy as ady. If the two schemas are
// meant to move together, both must be edited.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/EnvoyManagement", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554718))};
}
/// <summary>
/// First of thirteen XML parser factory exports. Unlike the others, these use the four-pair outer
/// call, which adds MembertType.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// MembertType is spelled as shown, so any reader of this metadata must use the same key spelling.
// Its value is MemberTypes.Method, and ExportTypeIdentity is a method signature taking one
// IElementCreateInfo parameter. XmlLocalName and XmlNamespace are each one-element arrays.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DSP48E1"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.Dsp48E1(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100664919))};
}
/// <summary>
/// Same as aeb, with only the local XML name, the method in ExportTypeIdentity and Accessors
/// changed.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aec(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Differs from aeb only in the final character of the XML name and of the member name, and in
// Accessors.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DSP48E2"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.Dsp48E2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100664939))};
}
/// <summary>
/// The XML local name CommitTask matches the member name in ExportTypeIdentity exactly.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aed(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Accessors values in this group increase from method to method but with uneven gaps (100664919,
// then 100664939, then 100664965), so they are not derived from one another.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CommitTask"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.CommitTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100664965))};
}
/// <summary>
/// Counterpart to aed, with its own XML name and factory member.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aee(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"UncommitTask"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.UncommitTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100664970))};
}
/// <summary>
/// Same parser-factory shape. The XML name and member name are identical here as well.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aef(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CompileTimeAssert"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.CompileTimeAssert(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100664996))};
}
/// <summary>
/// Same parser-factory shape, registered under the same XML namespace as the rest of the group.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AddConstraint"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddConstraint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665002))};
}
/// <summary>
/// Here the XML local name ends in Node while the member named in ExportTypeIdentity does not. One
/// cannot be derived from the other, so both strings must be kept in step by hand.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// HostFifoAcquireReadRegionNode is the XML element name and HostFifoAcquireReadRegion is the
// member name.
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HostFifoAcquireReadRegionNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoAcquireReadRegion(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665018))};
}
/// <summary>
/// Mirrors aeh for the write region, with the same Node suffix on the XML name only.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aei(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HostFifoAcquireWriteRegionNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoAcquireWriteRegion(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665032))};
}
/// <summary>
/// XML name and member name match exactly again.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aej(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FpgaOpenConfiguration"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaOpenConfiguration(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665045))};
}
/// <summary>
/// Same shape, with a matching XML name and member name.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aek(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CreateTask"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.CreateTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665067))};
}
/// <summary>
/// The XML name GrowableIo and the member GrowableIO differ only in letter case. Treat them as
/// separate strings, not as one derived from the other.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ael(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"GrowableIo"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.GrowableIO(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665111))};
}
/// <summary>
/// The member name carries a LinearAlgebra prefix that the XML local name NormSquareFrameBased
/// lacks. This is another case where the two names must be maintained separately.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aem(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NormSquareFrameBased"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraNormSquareFrameBased(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665242))};
}
/// <summary>
/// Last parser-factory export and the last method in this part. Its Accessors value is the highest
/// in the file.
/// </summary>
internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aen(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"StartTask"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.FPGA"}, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.StartTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665259))};
}
}
