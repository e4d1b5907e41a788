/*
 * Builds, for each of 22 composition parts, the pair of MEF export definitions it publishes, from
 * literal contract names and metadata rather than from reflection over attributes. Each method
 * takes the part's ComposablePartDefinition and returns a new two-element array. The first element
 * is the part's node export, tagged with an overload group. The second is its XML parser factory
 * export, tagged with the XML local name and namespace it answers to. No state is shared between
 * the methods and none depends on another, so they can be called in any order and any number of
 * times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns the exports of the highpass-filter part whose XML local name is
	/// FIRWindowedHighpassFilterCDBArray. It is the first of six methods (afb to afg) sharing the
	/// "FIR Windowed Highpass Filter" overload group. Its accessor values, 33554709 and 100665492,
	/// are the starting points of the two sequences that the later methods continue.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afb(ComposablePartDefinition partDefinition)
	{
		// The node export comes first and the parser export second in every method. partDefinition
		// is passed unchanged to both CreateExportDefinition calls and is not checked here. The
		// node export's pairs are ContractName, Metadata and Accessors. Its Metadata holds
		// OverloadGroup and an ExportTypeIdentity equal to the contract name. The parser export
		// adds a "MembertType" pair holding MemberTypes.Method. Its Metadata holds single-element
		// XmlLocalName and XmlNamespace arrays and an ExportTypeIdentity written as a type name
		// plus "Node", followed by its IElementCreateInfo parameter.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554709)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedHighpassFilterCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665492))};
	}

	/// <summary>
	/// Second highpass method, for local name FIRWindowedHighpassFilterDBL. Its node accessor
	/// value, 33554710, is one more than afb's. Its parser accessor value, 100665500, is eight more
	/// than afb's 100665492.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afc(ComposablePartDefinition partDefinition)
	{
		// The XmlLocalName entry and the ExportTypeIdentity prefix name the same variant, here
		// FIRWindowedHighpassFilterDBL and FIRWindowedHighpassFilterDBLNode. A change to one
		// should be matched in the other to keep the pair consistent.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554710)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedHighpassFilterDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665500))};
	}

	/// <summary>
	/// Highpass method for local name FIRWindowedHighpassFilterCDB, with accessor values 33554711
	/// and 100665508 (100665500 + 8).
	/// </summary>
	internal static IEnumerable<ExportDefinition> afd(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554711)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedHighpassFilterCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665508))};
	}

	/// <summary>
	/// Highpass method for local name FIRWindowedHighpassFilter2DDBLArray. It continues both
	/// sequences with 33554712 and 100665516.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afe(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554712)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedHighpassFilter2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665516))};
	}

	/// <summary>
	/// Highpass method for local name FIRWindowedHighpassFilterSingleChannel. Its node accessor is
	/// 33554713, and its parser accessor is 100665524, which is 100665492 + 8 × 4 for the fifth
	/// method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aff(ComposablePartDefinition partDefinition)
	{
		// The single-channel and multiple-channel variants each get their own node export under
		// the same OverloadGroup string. The group value, not the local name, is what ties the six
		// highpass methods together.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554713)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedHighpassFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665524))};
	}

	/// <summary>
	/// Last highpass method, for local name FIRWindowedHighpassFilterMultipleChannel, with accessor
	/// values 33554714 and 100665532.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afg(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554714)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedHighpassFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665532))};
	}

	/// <summary>
	/// First of seven methods (afh to afn) in the "FIR Windowed Bandpass Filter" overload group,
	/// for local name FIRWindowedBandpassFilterDBLArray. Both accessor sequences carry on across
	/// the group change without a gap: 33554715 follows 33554714, and 100665540 follows 100665532.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afh(ComposablePartDefinition partDefinition)
	{
		// Only the OverloadGroup string, the local name, the ExportTypeIdentity and the two
		// accessor values differ from the highpass methods. The contract names, the XML namespace
		// string and the member type are identical throughout.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554715)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilterDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665540))};
	}

	/// <summary>
	/// Bandpass method for local name FIRWindowedBandpassFilterCDBArray, with accessor values
	/// 33554716 and 100665548.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afi(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554716)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilterCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665548))};
	}

	/// <summary>
	/// Bandpass method for local name FIRWindowedBandpassFilterDBL, with accessor values 33554717
	/// and 100665556.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554717)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilterDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665556))};
	}

	/// <summary>
	/// Bandpass method for local name FIRWindowedBandpassFilterCDB, with accessor values 33554718
	/// and 100665564.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afk(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554718)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilterCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665564))};
	}

	/// <summary>
	/// Bandpass method for local name FIRWindowedBandpassFilter2DDBLArray, with accessor values
	/// 33554719 and 100665572.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afl(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554719)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilter2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665572))};
	}

	/// <summary>
	/// Bandpass method for local name FIRWindowedBandpassFilterSingleChannel, with accessor values
	/// 33554720 and 100665580.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afm(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554720)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665580))};
	}

	/// <summary>
	/// Last bandpass method, for local name FIRWindowedBandpassFilterMultipleChannel, with accessor
	/// values 33554721 and 100665588.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afn(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554721)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandpassFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665588))};
	}

	/// <summary>
	/// First of seven methods (afo to afu) in the "FIR Windowed Bandstop Filter" overload group,
	/// for local name FIRWindowedBandstopFilterDBLArray. Its accessor values are 33554722 and
	/// 100665596.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afo(ComposablePartDefinition partDefinition)
	{
		// Each call allocates a new array and new definitions. A caller that needs the same
		// instances across calls must keep the first result itself.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554722)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilterDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665596))};
	}

	/// <summary>
	/// Bandstop method for local name FIRWindowedBandstopFilterCDBArray, with accessor values
	/// 33554723 and 100665604.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afp(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554723)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilterCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665604))};
	}

	/// <summary>
	/// Bandstop method for local name FIRWindowedBandstopFilterDBL, with accessor values 33554724
	/// and 100665612.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554724)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilterDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665612))};
	}

	/// <summary>
	/// Bandstop method for local name FIRWindowedBandstopFilterCDB, with accessor values 33554725
	/// and 100665620.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afr(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554725)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilterCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665620))};
	}

	/// <summary>
	/// Bandstop method for local name FIRWindowedBandstopFilter2DDBLArray, with accessor values
	/// 33554726 and 100665628.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afs(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554726)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilter2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665628))};
	}

	/// <summary>
	/// Bandstop method for local name FIRWindowedBandstopFilterSingleChannel, with accessor values
	/// 33554727 and 100665636.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aft(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554727)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665636))};
	}

	/// <summary>
	/// Last bandstop method, for local name FIRWindowedBandstopFilterMultipleChannel, with accessor
	/// values 33554728 and 100665644.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afu(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554728)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FIRWindowedBandstopFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665644))};
	}

	/// <summary>
	/// First of two methods (afv and afw) in the "SignalCorrelationAuto" overload group, for local
	/// name SignalCorrelationAutoCDB. Its accessor values are 33554729 and 100665652.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afv(ComposablePartDefinition partDefinition)
	{
		// The group string here has no "FIR Windowed" wording, but the export layout is the same
		// as in the filter methods. Any code that groups nodes by OverloadGroup sees these two
		// parts as a separate set.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554729)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationAutoCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665652))};
	}

	/// <summary>
	/// Last method in the file, for local name SignalCorrelationAutoScalarDBL. Its values close
	/// both sequences. The node accessor is 33554709 + 21 = 33554730 for the twenty-second method,
	/// and the parser accessor is 100665492 + 8 × 21 = 100665660.
	/// </summary>
	internal static IEnumerable<ExportDefinition> afw(ComposablePartDefinition partDefinition)
	{
		// A method added after this one and following the same layout would take the next value in
		// each sequence, 33554731 and 100665668. Nothing here checks that, so duplicated or
		// skipped values would pass through unnoticed.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554730)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationAutoScalarDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoScalarDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100665660))};
	}
}
