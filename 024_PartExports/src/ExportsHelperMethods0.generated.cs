/*
 * Builds MEF export definitions for a set of parts from literal data. Each method takes a
 * ComposablePartDefinition, passes it unchanged to CachingStub0.CreateExportDefinition once per
 * export, and returns the results in a new array. Each export is described by a dictionary holding
 * a contract name, a nested metadata dictionary, an integer under "Accessors" and, for method
 * exports, a MemberTypes value under "MembertType". Sixteen methods return a pair: a Node export
 * tagged with an overload group, then an XmlParserFactoryMethod export keyed by an XML local name.
 * The rest return one IProvideAnalysis or ITestPanelProviderFactory export each, and because no
 * state is shared, the methods can be called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.ComponentModel.Composition.Hosting;
internal static partial class ExportsDefinitions0
{
/// <summary>
/// Pairs a Node export in the PD Academic overload group with a parser-factory method export whose
/// XML local name is PDContinuousAcademicSingleGainMultipleChannel. The argument ap is handed
/// unchanged to both CreateExportDefinition calls.
/// </summary>
internal static IEnumerable<ExportDefinition> amx(ComposablePartDefinition ap)
{
// A new array and new dictionaries are built on every call, so no returned object is shared
// between callers. The order is fixed: the Node export comes first and the parser export second,
// as in every paired method here. The method export's ExportTypeIdentity is the XML local name
// with "Node" appended, followed by the parameter type in parentheses. For example,
// PDContinuousAcademicSingleGainMultipleChannel becomes
// PDContinuousAcademicSingleGainMultipleChannelNode(IElementCreateInfo). Every pair keeps these
// two strings in step.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PD:Academic"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554913}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PDContinuousAcademicSingleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PDContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667124}
})
};
}
/// <summary>
/// Opens the PD Parallel overload group, which amy, amz and ana share. Its Node Accessors value,
/// 33554914, is one above amx's. Its parser value, 100667132, is eight above amx's 100667124. From
/// amx to ann, each method raises the Node value by 1 and the parser value by 8.
/// </summary>
internal static IEnumerable<ExportDefinition> amy(ComposablePartDefinition ap)
{
// The local name PDContinuousParallelSingleChannel marks the single-channel member of this group.
// amz and ana are the multiple-channel members.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PD:Parallel"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554914}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PDContinuousParallelSingleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PDContinuousParallelSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667132}
})
};
}
/// <summary>
/// Uses the same OverloadGroup string as amy and ana, so three Node exports carry identical
/// metadata. Only their Accessors integers, 33554914 to 33554916, tell them apart.
/// </summary>
internal static IEnumerable<ExportDefinition> amz(ComposablePartDefinition ap)
{
// Following the steps traced at amy, the values here are 33554915 for the Node export and
// 100667132 + 8 = 100667140 for the parser export. The parser export's local name is
// PDContinuousParallelMultipleGainMultipleChannel.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PD:Parallel"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554915}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PDContinuousParallelMultipleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PDContinuousParallelMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667140}
})
};
}
/// <summary>
/// Closes the PD Parallel trio with the single-gain, multiple-channel variant,
/// PDContinuousParallelSingleGainMultipleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> ana(ComposablePartDefinition ap)
{
// The values continue both sequences: 33554916 is one above amz's Node value, and 100667148 is
// eight above amz's parser value.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PD:Parallel"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554916}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PDContinuousParallelSingleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PDContinuousParallelSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667148}
})
};
}
/// <summary>
/// Opens the PID Academic overload group, which anb, anc and ane share. This method exports the
/// single-channel variant, PIDContinuousAcademicSingleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> anb(ComposablePartDefinition ap)
{
// XmlLocalName and XmlNamespace are one-element string arrays rather than plain strings, as in
// every parser export here. A further name would therefore be another element, without changing
// the value's type.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Academic"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554917}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousAcademicSingleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousAcademicSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667156}
})
};
}
/// <summary>
/// The multiple-gain, multiple-channel member of the PID Academic group, with local name
/// PIDContinuousAcademicMultipleGainMultipleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> anc(ComposablePartDefinition ap)
{
// The values 33554918 and 100667164 sit between anb's (33554917, 100667156) and ane's (33554919,
// 100667172) in both sequences.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Academic"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554918}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousAcademicMultipleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667164}
})
};
}
/// <summary>
/// The single-gain, multiple-channel member of the PID Academic group, and the last of its three
/// methods.
/// </summary>
internal static IEnumerable<ExportDefinition> ane(ComposablePartDefinition ap)
{
// Only the parser export sets MembertType, to MemberTypes.Method. The Node export leaves that key
// out, as it does in every pair here.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Academic"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554919}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousAcademicSingleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667172}
})
};
}
/// <summary>
/// Opens the PID Parallel overload group, which anf, ang and anh share. This method exports the
/// single-channel variant, PIDContinuousParallelSingleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> anf(ComposablePartDefinition ap)
{
// The Node value is 33554920 and the parser value is 100667180. Both are the amx values advanced
// by seven steps: 33554913 + 7 and 100667124 + 7 × 8.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Parallel"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554920}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousParallelSingleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousParallelSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667180}
})
};
}
/// <summary>
/// The multiple-gain, multiple-channel member of the PID Parallel group.
/// </summary>
internal static IEnumerable<ExportDefinition> ang(ComposablePartDefinition ap)
{
// The parser identity is PIDContinuousParallelMultipleGainMultipleChannelNode(IElementCreateInfo),
// which is the local name plus "Node". The Accessors values are 33554921 and 100667188.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Parallel"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554921}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousParallelMultipleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousParallelMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667188}
})
};
}
/// <summary>
/// The single-gain, multiple-channel member of the PID Parallel group, and the last of its three
/// methods.
/// </summary>
internal static IEnumerable<ExportDefinition> anh(ComposablePartDefinition ap)
{
// The values 33554922 and 100667196 again follow the +1 and +8 steps from ang.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Parallel"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554922}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousParallelSingleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousParallelSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667196}
})
};
}
/// <summary>
/// Opens the PID Series overload group, which ani, anj and ank share. This method exports the
/// single-channel variant, PIDContinuousSeriesSingleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> ani(ComposablePartDefinition ap)
{
// The overload group string differs from the Parallel group only in its last segment, Series. The
// Node export metadata is otherwise the same.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Series"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554923}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousSeriesSingleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousSeriesSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667204}
})
};
}
/// <summary>
/// The multiple-gain, multiple-channel member of the PID Series group.
/// </summary>
internal static IEnumerable<ExportDefinition> anj(ComposablePartDefinition ap)
{
// The Accessors values are 33554924 and 100667212, eleven steps past amx in each sequence.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Series"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554924}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousSeriesMultipleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousSeriesMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667212}
})
};
}
/// <summary>
/// The single-gain, multiple-channel member of the PID Series group, and the last of its three
/// methods.
/// </summary>
internal static IEnumerable<ExportDefinition> ank(ComposablePartDefinition ap)
{
// The parser identity is PIDContinuousSeriesSingleGainMultipleChannelNode(IElementCreateInfo). It
// ends the PID families before the on/off controller group begins.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:PID:PID:Series"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554925}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"PIDContinuousSeriesSingleGainMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PIDContinuousSeriesSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667220}
})
};
}
/// <summary>
/// Opens the OnOffController overload group, which anl, anm and ann share. This method exports the
/// single-channel variant, OnOffControllerSingleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> anl(ComposablePartDefinition ap)
{
// The group string has one segment fewer than the PID and PD groups: no family or form sits
// between the controller name and the end.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:OnOffController"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554926}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"OnOffControllerSingleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.OnOffControllerSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667228}
})
};
}
/// <summary>
/// The multiple-channel member of the OnOffController group, with local name
/// OnOffControllerMultipleChannel.
/// </summary>
internal static IEnumerable<ExportDefinition> anm(ComposablePartDefinition ap)
{
// The Accessors values are 33554927 and 100667236.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:OnOffController"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554927}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"OnOffControllerMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.OnOffControllerMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667236}
})
};
}
/// <summary>
/// The last paired method. Its local name, OnOffControllerSPMultipleChannel, is the only one here
/// with the SP segment.
/// </summary>
internal static IEnumerable<ExportDefinition> ann(ComposablePartDefinition ap)
{
// The values end both stepped sequences: 33554928 = 33554913 + 15 and 100667244 = 100667124 + 15 ×
// 8, across the sixteen paired methods.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Node"},
{"Metadata", new Dictionary<string, object>{
{"OverloadGroup", "NI:Control:OnOffController"},
{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"},
}},
{"Accessors", 33554928}
}), CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
{"Metadata", new Dictionary<string, object>{
{"XmlLocalName", new string[]{"OnOffControllerSPMultipleChannel"}},
{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.OnOffControllerSPMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"},
}},
{"MembertType", System.Reflection.MemberTypes.Method},
{"Accessors", 100667244}
})
};
}
/// <summary>
/// Returns a single IProvideAnalysis export. Its metadata holds only ExportTypeIdentity, which
/// equals the contract name, and it sets no MembertType.
/// </summary>
internal static IEnumerable<ExportDefinition> ano(ComposablePartDefinition ap)
{
// Accessors 33554935 is one below anp's 33554936. The IProvideAnalysis and
// ITestPanelProviderFactory methods that follow also come in consecutive value pairs.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
{"Metadata", new Dictionary<string, object>{
{"ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
}},
{"Accessors", 33554935}
})
};
}
/// <summary>
/// Returns one ITestPanelProviderFactory export. Its SpecificKinds metadata lists the kind strings
/// this export is tagged with.
/// </summary>
internal static IEnumerable<ExportDefinition> anp(ComposablePartDefinition ap)
{
// SpecificKinds holds eight strings: three Peak Amplitude variants (Wfm, Wfms, 1D DBL), three
// single-shot AC DC and RMS variants, and two basic continuous ones (Wfm, Wfms). Each string ends
// in ".gvi".
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
{"Metadata", new Dictionary<string, object>{
{"SpecificKinds", new string[]{"NI:Analysis:Measurement:Peak Amplitude (Wfm).gvi", "NI:Analysis:Measurement:Peak Amplitude (Wfms).gvi", "NI:Analysis:Measurement:Peak Amplitude (1D DBL).gvi", "NI:Analysis:Measurement:AC DC and RMS (single-shot)(Wfm).gvi", "NI:Analysis:Measurement:AC DC and RMS (single-shot)(Wfms).gvi", "NI:Analysis:Measurement:AC DC and RMS (single-shot)(1D DBL).gvi", "NI:Analysis:Measurement:AC DC and RMS (basic continuous)(Wfm).gvi", "NI:Analysis:Measurement:AC DC and RMS (basic continuous)(Wfms).gvi"}},
{"ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
}},
{"Accessors", 33554936}
})
};
}
/// <summary>
/// Another single IProvideAnalysis export, with the same shape as ano but Accessors 33554958.
/// </summary>
internal static IEnumerable<ExportDefinition> anq(ComposablePartDefinition ap)
{
// 33554958 is one below anr's 33554959, the same pairing as ano with anp.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
{"Metadata", new Dictionary<string, object>{
{"ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
}},
{"Accessors", 33554958}
})
};
}
/// <summary>
/// An ITestPanelProviderFactory export tagged with controller kinds.
/// </summary>
internal static IEnumerable<ExportDefinition> anr(ComposablePartDefinition ap)
{
// The 24 SpecificKinds strings are eight controller families times three forms: DBL, DBL Array,
// and DBL Array Single Gain. The families are P Academic, PI Academic, PI Parallel, PD Academic,
// PD Parallel, PID Academic, PID Parallel and PID Series, all Continuous.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
{"Metadata", new Dictionary<string, object>{
{"SpecificKinds", new string[]{"NI:Analysis:Control:Controller:P Continuous Academic (DBL).gvi", "NI:Analysis:Control:Controller:P Continuous Academic (DBL Array).gvi", "NI:Analysis:Control:Controller:P Continuous Academic (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PI Continuous Academic (DBL).gvi", "NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array).gvi", "NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL).gvi", "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array).gvi", "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PD Continuous Academic (DBL).gvi", "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array).gvi", "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL).gvi", "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array).gvi", "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PID Continuous Academic (DBL).gvi", "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array).gvi", "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL).gvi", "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array).gvi", "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array Single Gain).gvi", "NI:Analysis:Control:Controller:PID Continuous Series (DBL).gvi", "NI:Analysis:Control:Controller:PID Continuous Series (DBL Array).gvi", "NI:Analysis:Control:Controller:PID Continuous Series (DBL Array Single Gain).gvi"}},
{"ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
}},
{"Accessors", 33554959}
})
};
}
/// <summary>
/// A single IProvideAnalysis export with Accessors 33554962, one below ant's 33554963.
/// </summary>
internal static IEnumerable<ExportDefinition> ans(ComposablePartDefinition ap)
{
// The metadata again names only the export type identity. It carries no overload group or XML
// keys.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
{"Metadata", new Dictionary<string, object>{
{"ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
}},
{"Accessors", 33554962}
})
};
}
/// <summary>
/// An ITestPanelProviderFactory export tagged with correlation kinds.
/// </summary>
internal static IEnumerable<ExportDefinition> ant(ComposablePartDefinition ap)
{
// SpecificKinds holds six strings. Four are 1D Auto Correlation variants (Wfm, Wfms, DBL, 2D DBL),
// and two are 1D Cross Correlation variants (Wfm, Wfms).
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
{"Metadata", new Dictionary<string, object>{
{"SpecificKinds", new string[]{"NI:Analysis:Operations:1D Auto Correlation (Wfm).gvi", "NI:Analysis:Operations:1D Auto Correlation (Wfms).gvi", "NI:Analysis:Operations:1D Auto Correlation (DBL).gvi", "NI:Analysis:Operations:1D Auto Correlation (2D DBL).gvi", "NI:Analysis:Operations:1D Cross Correlation (Wfm).gvi", "NI:Analysis:Operations:1D Cross Correlation (Wfms).gvi"}},
{"ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
}},
{"Accessors", 33554963}
})
};
}
/// <summary>
/// A single IProvideAnalysis export with Accessors 33554974, one below anv's 33554975.
/// </summary>
internal static IEnumerable<ExportDefinition> anu(ComposablePartDefinition ap)
{
// Its shape matches ano, anq and ans exactly; only the Accessors integer differs.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
{"Metadata", new Dictionary<string, object>{
{"ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
}},
{"Accessors", 33554974}
})
};
}
/// <summary>
/// An ITestPanelProviderFactory export tagged with fitting kinds.
/// </summary>
internal static IEnumerable<ExportDefinition> anv(ComposablePartDefinition ap)
{
// SpecificKinds holds four strings: Linear Fit and General Polynomial Fit, each in a plain and an
// NChan waveform form.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
{"Metadata", new Dictionary<string, object>{
{"SpecificKinds", new string[]{"NI:Analysis:Fitting:Linear Fit Waveform.gvi", "NI:Analysis:Fitting:Linear Fit Waveform NChan.gvi", "NI:Analysis:Fitting:General Polynomial Fit Waveform.gvi", "NI:Analysis:Fitting:General Polynomial Fit Waveform NChan.gvi"}},
{"ExportTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory"},
}},
{"Accessors", 33554975}
})
};
}
/// <summary>
/// A single IProvideAnalysis export, the last method of the class.
/// </summary>
internal static IEnumerable<ExportDefinition> anw(ComposablePartDefinition ap)
{
// Accessors 33554979 is four above anv's 33554975, the largest gap in the value sequence after
// that method.
return new ExportDefinition[] {
CachingStub0.CreateExportDefinition(ap, new Dictionary<string, object>{
{"ContractName", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
{"Metadata", new Dictionary<string, object>{
{"ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IProvideAnalysis"},
}},
{"Accessors", 33554979}
})
};
}
}
