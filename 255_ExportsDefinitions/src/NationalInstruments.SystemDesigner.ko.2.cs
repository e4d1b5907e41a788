/*
 * Builds composition export definitions as literal data, with no logic. Each method takes a
 * ComposablePartDefinition and returns a one-element array. The element comes from
 * CachingStub0.CreateExportDefinition, given that part and a dictionary with a contract name, a
 * metadata dictionary and an Accessors number. Most methods export Kind entries for cable
 * channels, connector ports, ports and processes in the Common SystemModel namespace, and each
 * names its base kind. The last three export a namespace schema, a serial interface helper and a
 * process service builder, each with a creation policy. The methods share no state and build new
 * dictionaries and a new array on every call, so they may be called in any order and any number of
 * times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Restricted;

internal static partial class ExportsDefinitions0 
{
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// A new single-element array is built per call, so callers never share the enumerable. IsAbstract
// false marks the kind as concrete. ErrorMessage is stored as an explicit null entry rather than
// left out. Accessors values rise by one per method from here through uy, from 33554574 up to
// 33554605, and are passed on unchanged.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.EthernetCable"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554574}}
),
};
}

/// <summary>
/// Exports the UsbCable channel kind on the same Channel.Cable base as tt. Only the kind name and
/// the Accessors value differ from tt.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// ContractName and ExportTypeIdentity carry the same Kind string here, as they do in every Kind
// export of this file. A change to one should be matched in the other.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.UsbCable"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554575}}
),
};
}

/// <summary>
/// Exports the SerialCable channel kind, the third of the six cable kinds that share the
/// Channel.Cable base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Traced through the sequence: tu used 33554575, so this export takes the next value, 33554576.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.SerialCable"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554576}}
),
};
}

/// <summary>
/// Exports the MxieCable channel kind, again derived from Channel.Cable. The matching connector
/// port kind is exported by ud.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Same dictionary shape as the other cable exports. Only FullyQualifiedKindName and Accessors
// vary.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.MxieCable"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554577}}
),
};
}

/// <summary>
/// Exports the GpibCable channel kind. Its connector port counterpart is exported by uc.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The metadata dictionary is built fresh here and handed to CreateExportDefinition inside the
// outer dictionary under the Metadata key.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.GpibCable"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554578}}
),
};
}

/// <summary>
/// Exports the ThunderboltCable channel kind, the last of the Channel.Cable descendants in this
/// file.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ty(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value is 33554579, which closes the cable group that began at 33554574 in tt.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.ThunderboltCable"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554579}}
),
};
}

/// <summary>
/// Exports the EthernetConnectorPort kind, the first of the connector port kinds. Its base is
/// Port.ConnectorPortPoint in the plain SystemModel namespace.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> tz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The export shape is unchanged from the cable exports. Only the Port prefix and the base kind set
// this group apart.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.EthernetConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554580}}
),
};
}

/// <summary>
/// Exports the UsbConnectorPort kind on the Port.ConnectorPortPoint base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ua(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The kind name sits inside braces that hold the Common SystemModel namespace, followed by the
// local name Port.UsbConnectorPort.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.UsbConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554581}}
),
};
}

/// <summary>
/// Exports the SerialConnectorPort kind on the Port.ConnectorPortPoint base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ub(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Single-element array, concrete kind, explicit null ErrorMessage, with Accessors 33554582.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.SerialConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554582}}
),
};
}

/// <summary>
/// Exports the GpibConnectorPort kind on the Port.ConnectorPortPoint base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Only the kind name and Accessors distinguish this export from the other connector port exports.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.GpibConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554583}}
),
};
}

/// <summary>
/// Exports the MxieConnectorPort kind. It matters beyond its own entry because ue names this kind
/// as its base, which gives a two-step chain inside this file: ReconfigurableMxieConnectorPort,
/// then MxieConnectorPort, then ConnectorPortPoint.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ud(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Renaming this kind would leave ue's FullyQualifiedBaseKindName pointing at a name that no export
// in this file provides.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.MxieConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554584}}
),
};
}

/// <summary>
/// Exports the ReconfigurableMxieConnectorPort kind. It is the only connector port here whose base
/// is another Common SystemModel kind, the one exported by ud, rather than ConnectorPortPoint.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ue(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Both the kind name and the base kind name use the Common namespace. The base string must match
// ud's FullyQualifiedKindName character for character.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ReconfigurableMxieConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.MxieConnectorPort"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554585}}
),
};
}

/// <summary>
/// Exports the ThunderboltConnectorPort kind on the Port.ConnectorPortPoint base, the last
/// connector port kind in this file.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Its Accessors value is 33554586, one above ue's 33554585.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ThunderboltConnectorPort"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554586}}
),
};
}

/// <summary>
/// Exports the NetworkInterface process kind. Its base is Process from the SystemModelCore
/// namespace, a third namespace that differs from both SystemModel ones.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ug(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Same metadata keys as the port and channel kinds. Only the Process prefix and the
// SystemModelCore base differ.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.NetworkInterface"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554587}}
),
};
}

/// <summary>
/// Exports the SerialInterface process kind on the SystemModelCore Process base. The helper
/// contract in va is a separate, non-Kind export.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value 33554588 follows ug's 33554587 in the running sequence.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.SerialInterface"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554588}}
),
};
}

/// <summary>
/// Exports the GpibInterface process kind on the SystemModelCore Process base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ui(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Same shape as ug and uh, with a different kind name.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.GpibInterface"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554589}}
),
};
}

/// <summary>
/// Exports Port.Clock with the SystemModelCore Port as its base. The same short name Clock is also
/// exported as Process.Clock in uw, and the Port and Process prefixes keep the two full names
/// distinct.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The kind name is fully qualified, so lookups by the namespace plus local name tell this export
// apart from uw's.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Clock"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554590}}
),
};
}

/// <summary>
/// Exports the ClockGate port kind on the SystemModelCore Port base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value here is 33554591.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ClockGate"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554591}}
),
};
}

/// <summary>
/// Exports Port.Fifo on the SystemModelCore Port base. Do not confuse it with Process.Fifo in ux,
/// which has a different base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ul(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Concrete kind with an explicit null ErrorMessage, like every Kind export here.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Fifo"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554592}}
),
};
}

/// <summary>
/// Exports the Memory port kind on the SystemModelCore Port base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> um(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Only the kind name and Accessors change from ul.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Memory"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554593}}
),
};
}

/// <summary>
/// Exports the Register port kind on the SystemModelCore Port base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> un(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value is 33554594.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Register"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554594}}
),
};
}

/// <summary>
/// Exports ClipSocketIo. Despite the Io in its name, its base is the SystemModelCore Port directly,
/// not the Port.Io kind exported by up.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The base string names SystemModelCore Port, so this kind sits outside the Port.Io family.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ClipSocketIo"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554595}}
),
};
}

/// <summary>
/// Exports Port.Io on the SystemModelCore Port base. The six kinds in uq through uv all name this
/// kind as their base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> up(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Changing this kind name would break the FullyQualifiedBaseKindName strings of uq through uv,
// which repeat it exactly.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554596}}
),
};
}

/// <summary>
/// Exports the AnalogInput port kind, derived from the Common SystemModel Port.Io kind in up.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Both names use the Common namespace, as in ue, because the base is defined alongside it.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.AnalogInput"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554597}}
),
};
}

/// <summary>
/// Exports the AnalogOutput port kind on the Port.Io base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ur(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value is 33554598, one above uq.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.AnalogOutput"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554598}}
),
};
}

/// <summary>
/// Exports the DigitalInput port kind on the Port.Io base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> us(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Same shape as the other Port.Io descendants.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInput"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554599}}
),
};
}

/// <summary>
/// Exports the DigitalOutput port kind on the Port.Io base.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ut(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value is 33554600.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalOutput"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554600}}
),
};
}

/// <summary>
/// Exports DigitalOutputWithReadBack on the Port.Io base. It is a sibling of DigitalOutput, not a
/// descendant of it.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The base is Port.Io rather than ut's DigitalOutput kind, so the two share only their common
// base.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalOutputWithReadBack"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554601}}
),
};
}

/// <summary>
/// Exports DigitalInputAndOutputIntTristate, the last of the Port.Io descendants.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The Accessors value is 33554602.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInputAndOutputIntTristate"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Io"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554602}}
),
};
}

/// <summary>
/// Exports Process.Clock on the SystemModelCore Process base. It is the process counterpart of uj's
/// Port.Clock.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Same metadata keys as the other process kinds.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Clock"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554603}}
),
};
}

/// <summary>
/// Exports Process.Fifo. It is the only kind here whose base, Process.SharedResource, comes from
/// the SharedResourceCollection namespace rather than a SystemDesigner one.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ux(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// That base is resolved by name only. Nothing in this file exports it.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Fifo"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554604}}
),
};
}

/// <summary>
/// Exports Process.Io on the SystemModelCore Process base. It ends the Kind exports, and the
/// Accessors run ends here at 33554605.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The shape is unchanged from the earlier process kinds.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Kind"},
{"Metadata", new Dictionary<string, object>{
{"IsAbstract", false},
{"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Io"},
{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process"},
{"ErrorMessage", null},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
}},
{"Accessors", 33554605}}
),
};
}

/// <summary>
/// Exports the Common SystemModel namespace under the INamespaceSchema contract instead of the Kind
/// contract. Its metadata therefore has no IsAbstract, kind name or ErrorMessage keys, but adds
/// NamespaceName and the SchemaVersion string.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> uz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// CreationPolicy.Shared asks the composition container for one shared instance per container
// rather than one per import. The Accessors value 33554607 is passed on unchanged like the others.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
{"Metadata", new Dictionary<string, object>{
{"NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel"},
{"SchemaVersion", "4.5.0f0"},
{"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema"},
{"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared}
}},
{"Accessors", 33554607}}
),
};
}

/// <summary>
/// Exports the ISerialInterfaceHighLevelHelper contract. Its metadata holds only the type identity
/// and a creation policy.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> va(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// CreationPolicy.NonShared makes the container create a new instance for each import instead of
// reusing one.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SystemModel.ISerialInterfaceHighLevelHelper"},
{"Metadata", new Dictionary<string, object>{
{"ExportTypeIdentity", "NationalInstruments.SystemModel.ISerialInterfaceHighLevelHelper"},
{"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared}
}},
{"Accessors", 33554608}}
),
};
}

/// <summary>
/// Exports an IProcessServiceBuilder tied to two namespaces through AssociatedNamespaces: the plain
/// SystemModel namespace and the Common SystemModel namespace. Those are the two namespaces the
/// Kind exports above use for their names and many of their bases.
/// </summary>
internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> vb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// IsRestrictedToInternalNamespaces is false and the policy is Shared, so one container-wide
// instance serves every importer. The namespaces go in as a new string array built on each call.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
{"Metadata", new Dictionary<string, object>{
{"AssociatedNamespaces", new[]{"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel"}},
{"IsRestrictedToInternalNamespaces", false},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"},
{"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared}
}},
{"Accessors", 33554611}}
),
};
}
}
