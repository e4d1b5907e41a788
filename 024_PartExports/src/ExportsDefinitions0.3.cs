/*
 * Builds the export definitions that a composable part advertises, one method per analysis node
 * kind. Each method receives the part definition and returns a two-element array. Every element
 * comes from passing that part and a newly built string-keyed dictionary to
 * CachingStub0.CreateExportDefinition. The first element uses the Node contract with OverloadGroup
 * and ExportTypeIdentity metadata. The second uses the XmlParserFactoryMethod contract, adds
 * XmlLocalName and XmlNamespace string arrays, and sets MembertType to MemberTypes.Method. The
 * methods share no state and can be called in any order. They differ only in their names, their
 * overload group and their Accessors numbers.
 */
using System;
using System.Reflection;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns both export definitions for the impulse waveform pattern generator. Its Node entry
	/// has an empty string as OverloadGroup. So do the other pattern-generator methods and the
	/// arbitrary-bins histogram method. partDefinition is not checked here; it goes unchanged into
	/// both CreateExportDefinition calls, so what happens on null depends on that method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorImpulseWaveformExports(ComposablePartDefinition partDefinition)
	{
		// Both dictionaries, the nested Metadata dictionaries and their string arrays are
		// allocated again on every call. The Accessors values here are 33554484 and 100663692. In
		// each later method the first value rises by 1 and the second by 8, so the next method has
		// 33554485 and 100663700.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554484}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorImpulseWaveform"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorImpulseWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663692}})};
	}
	/// <summary>
	/// Builds the exports for the Gaussian-modulated sine array generator. As in every method in
	/// this class, the single XmlLocalName string is the method name without its Exports suffix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorGaussianModulatedSineArrayExports(ComposablePartDefinition partDefinition)
	{
		// The parser entry's ExportTypeIdentity adds Node to that same name and then a parameter
		// list with one IElementCreateInfo, here
		// PatternGeneratorGaussianModulatedSineArrayNode(…IElementCreateInfo). Every method
		// follows the same three-name pattern.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554485}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorGaussianModulatedSineArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianModulatedSineArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663700}})};
	}
	/// <summary>
	/// Waveform counterpart of the previous method. Only the names and the Accessors values differ:
	/// 33554486 for the Node entry and 100663708 for the parser entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorGaussianModulatedSineWaveformExports(ComposablePartDefinition partDefinition)
	{
		// XmlLocalName and XmlNamespace are one-element string arrays rather than strings. Every
		// method passes the same namespace string, so only the local name tells the parser entries
		// apart.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554486}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorGaussianModulatedSineWaveform"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianModulatedSineWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663708}})};
	}
	/// <summary>
	/// Builds the exports for the Gaussian monopulse array generator, again with an empty
	/// OverloadGroup on the Node entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorGaussianMonopulseArrayExports(ComposablePartDefinition partDefinition)
	{
		// MembertType is set only in the second dictionary, to MemberTypes.Method from
		// System.Reflection; the Node entry carries no such key. Both entries get an Accessors
		// number.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554487}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorGaussianMonopulseArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianMonopulseArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663716}})};
	}
	/// <summary>
	/// Waveform form of the Gaussian monopulse generator, built with the same two-entry layout as
	/// the array form.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorGaussianMonopulseWaveformExports(ComposablePartDefinition partDefinition)
	{
		// Worked trace of the numbering: this is the fifth method, so its values are 33554484 + 4
		// = 33554488 and 100663692 + 4 × 8 = 100663724, matching the literals here.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554488}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorGaussianMonopulseWaveform"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianMonopulseWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663724}})};
	}
	/// <summary>
	/// Builds the exports for the sinc array generator.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorSincArrayExports(ComposablePartDefinition partDefinition)
	{
		// In this and every other method, the Node entry's ExportTypeIdentity is the same string
		// as its ContractName. The parser entry's ExportTypeIdentity names a specific node type
		// instead.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554489}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorSincArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorSincArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663732}})};
	}
	/// <summary>
	/// Waveform form of the sinc generator, with an empty OverloadGroup like the other pattern
	/// generators.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorSincWaveformExports(ComposablePartDefinition partDefinition)
	{
		// Accessors here are 33554490 and 100663740, one and eight above the sinc array method's
		// 33554489 and 100663732.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554490}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorSincWaveform"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorSincWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663740}})};
	}
	/// <summary>
	/// Builds the exports for the periodic sinc array generator.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorPeriodicSincArrayExports(ComposablePartDefinition partDefinition)
	{
		// Only the type name in the parser entry and the Accessors numbers, 33554491 and
		// 100663748, distinguish this body from the sinc array one.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554491}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorPeriodicSincArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorPeriodicSincArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663748}})};
	}
	/// <summary>
	/// Builds the exports for the periodic sinc waveform generator, the last pattern-generator
	/// method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PatternGeneratorPeriodicSincWaveformExports(ComposablePartDefinition partDefinition)
	{
		// The Node entry keeps the empty OverloadGroup; the curve-fitting methods that follow all
		// use named groups.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554492}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"PatternGeneratorPeriodicSincWaveform"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorPeriodicSincWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663756}})};
	}
	/// <summary>
	/// Builds the exports for the linear fit on scalar doubles. This is the first method whose Node
	/// entry has a non-empty OverloadGroup.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingLinearDBLScalarExports(ComposablePartDefinition partDefinition)
	{
		// The group string is a colon-separated path ending in Linear Fit. Each curve-fitting
		// group here shares the same leading path and differs only in its last segment.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Linear Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554493}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingLinearDBLScalar"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingLinearDBLScalarNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663764}})};
	}
	/// <summary>
	/// Builds the exports for the general polynomial fit on scalar doubles. It is the only method
	/// in its own overload group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingGeneralPolynomialDBLScalarExports(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554494 and 100663772 continue the sequence: the eleventh method gives
		// 33554484 + 10 and 100663692 + 10 × 8.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:General Polynomial Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554494}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingGeneralPolynomialDBLScalar"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialDBLScalarNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663772}})};
	}
	/// <summary>
	/// Builds the exports for the power fit on double arrays, in its own Power Fit group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingPowerDBLArrayExports(ComposablePartDefinition partDefinition)
	{
		// The parser entry points to CurveFittingPowerDBLArrayNode with the usual
		// IElementCreateInfo parameter.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Power Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554495}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingPowerDBLArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingPowerDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663780}})};
	}
	/// <summary>
	/// Builds the exports for the logarithm fit on double arrays, in the Logarithm Fit group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingLogarithmDBLArrayExports(ComposablePartDefinition partDefinition)
	{
		// Apart from names and the Accessors values 33554496 and 100663788, this body matches the
		// power fit method's.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Logarithm Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554496}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingLogarithmDBLArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingLogarithmDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663788}})};
	}
	/// <summary>
	/// First of four methods whose Node entries share the Exponential Fit group: the double-array,
	/// double-scalar, single-channel and multiple-channel waveform variants.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingExponentialDBLArrayExports(ComposablePartDefinition partDefinition)
	{
		// The group string is the same in all four methods. Their parser entries differ in
		// XmlLocalName and in the node type they name.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Exponential Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554497}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingExponentialDBLArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingExponentialDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663796}})};
	}
	/// <summary>
	/// Scalar double variant of the exponential fit, in the same group as the array variant above
	/// it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingExponentialDBLScalarExports(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554498 and 100663804 are one and eight above the array variant's 33554497
		// and 100663796.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Exponential Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554498}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingExponentialDBLScalar"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingExponentialDBLScalarNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663804}})};
	}
	/// <summary>
	/// Single-channel waveform variant of the exponential fit, the third member of its group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingExponentialWaveformSingleChannelExports(ComposablePartDefinition partDefinition)
	{
		// The parser entry names CurveFittingExponentialWaveformSingleChannelNode, so its
		// XmlLocalName differs from the multiple-channel variant's only in the channel word.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Exponential Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554499}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingExponentialWaveformSingleChannel"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingExponentialWaveformSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663812}})};
	}
	/// <summary>
	/// Multiple-channel waveform variant, the last of the four Exponential Fit methods.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingExponentialWaveformMultipleChannelExports(ComposablePartDefinition partDefinition)
	{
		// Accessors reach 33554500 and 100663820 here, the seventeenth step of the sequence:
		// 33554484 + 16 and 100663692 + 16 × 8.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Exponential Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554500}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingExponentialWaveformMultipleChannel"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingExponentialWaveformMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663820}})};
	}
	/// <summary>
	/// First of three methods sharing the Gaussian Peak Fit group: the double-array, single-channel
	/// and multiple-channel waveform variants.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingGaussianPeakDBLArrayExports(ComposablePartDefinition partDefinition)
	{
		// Built the same way as the exponential fit exports, but with the Gaussian Peak Fit group
		// string and the CurveFittingGaussianPeakDBLArray names.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Gaussian Peak Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554501}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingGaussianPeakDBLArray"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingGaussianPeakDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663828}})};
	}
	/// <summary>
	/// Single-channel waveform variant of the Gaussian peak fit.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingGaussianPeakWaveformSingleChannelExports(ComposablePartDefinition partDefinition)
	{
		// The Node entry's group string is identical to the one in the double-array method above.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Gaussian Peak Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554502}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingGaussianPeakWaveformSingleChannel"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingGaussianPeakWaveformSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663836}})};
	}
	/// <summary>
	/// Multiple-channel waveform variant, the last member of the Gaussian Peak Fit group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CurveFittingGaussianPeakWaveformMultipleChannelExports(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554503 and 100663844 continue the steps of one and eight from the
		// single-channel method.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Gaussian Peak Fit"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554503}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"CurveFittingGaussianPeakWaveformMultipleChannel"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.CurveFittingGaussianPeakWaveformMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663844}})};
	}
	/// <summary>
	/// Builds the exports for the continuous histogram on doubles. Its group path has a Statistics
	/// segment and ends in HistogramContinuous, not in a name ending in Fit.
	/// </summary>
	internal static IEnumerable<ExportDefinition> HistogramContinuousDBLExports(ComposablePartDefinition partDefinition)
	{
		// No other method here uses this group string. The parser entry names
		// HistogramContinuousDBLNode.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Math:Statistics:HistogramContinuous"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554504}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"HistogramContinuousDBL"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.HistogramContinuousDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663852}})};
	}
	/// <summary>
	/// Builds the exports for the arbitrary-bins single-channel histogram. Unlike the continuous
	/// histogram, it has an empty OverloadGroup.
	/// </summary>
	internal static IEnumerable<ExportDefinition> HistogramArbitraryBinsDBLArraySingleChannelExports(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554505 and 100663860 are one and eight above the continuous histogram's
		// 33554504 and 100663852.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", ""}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554505}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"HistogramArbitraryBinsDBLArraySingleChannel"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.HistogramArbitraryBinsDBLArraySingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663860}})};
	}
	/// <summary>
	/// Builds the exports for single-tone measurement on one channel. Its group path has a Signal
	/// Processing segment instead of Math.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ToneMeasurementsSingleToneSingleChannelExports(ComposablePartDefinition partDefinition)
	{
		// Last entry of the numbering: the twenty-third method gives 33554484 + 22 = 33554506 and
		// 100663692 + 22 × 8 = 100663868, matching the literals here.
		return new[] { CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Node"}, { "Metadata", new Dictionary<string,object>{ {"OverloadGroup", "NI:Analysis:Signal Processing:Single Tone Measurements"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}}}, {"Accessors", 33554506}}), CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string,object>{ {"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, { "Metadata", new Dictionary<string,object>{ {"XmlLocalName", new[] {"ToneMeasurementsSingleToneSingleChannel"}}, { "XmlNamespace", new[] {"http://www.ni.com/LabVIEW.VI"}}, { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsSingleToneSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"}}}, {"MembertType", MemberTypes.Method}, {"Accessors", 100663868}})};
	}
}
