/*
 * Builds, for each of twenty-two node types, a fixed pair of MEF export definitions tied to the
 * ComposablePartDefinition passed in. Each method is static, keeps no state and has no required
 * call order. Every call returns a new two-element array. The first element is an export under the
 * "NationalInstruments.SourceModel.Node" contract, carrying an OverloadGroup label that related
 * node types share. The second is an export under the XmlParserFactoryMethod contract, carrying
 * the XML element name, a namespace and a signature string made of the node type name and its
 * IElementCreateInfo parameter. All values are literals written inline, so nothing computes them
 * from the node types themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// Defines the exports for each composable part.
/// </summary>
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSignalCorrelationCrossSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // Both elements get the same part argument, and no null check happens here, so a null part
        // goes straight to CreateExportDefinition. The first call passes d three key/value pairs:
        // ContractName, a Metadata value built by c from two pairs, and Accessors. The second call
        // passes e four pairs, adding "MembertType" set to MemberTypes.Method. The (object) casts
        // box the int and enum values.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554868)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationCrossSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666764))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSignalCorrelationCrossMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // This method uses the same OverloadGroup string as the single-channel method above, so
        // the two Node exports differ only in their Accessors value. Traced: single channel has
        // 33554868, and this method has 33554869. The parser exports go from 100666764 to
        // 100666772. The XmlLocalName and ExportTypeIdentity strings differ in the Single/Multiple
        // word.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554869)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationCrossMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666772))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.LimitTestingConstantTimeSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetLimitTestingConstantTimeSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // In every method in this class, XmlLocalName is the node type's short name with the
        // trailing "Node" removed. It is wrapped in a one-element string array. For example,
        // LimitTestingConstantTimeSingleChannelNode gives "LimitTestingConstantTimeSingleChannel".
        // This is a literal, not derived, so renaming the type leaves this value unchanged unless
        // it is edited by hand.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Constant Limit Testing Time", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554870)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LimitTestingConstantTimeSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LimitTestingConstantTimeSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666780))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.LimitTestingConstantTimeMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetLimitTestingConstantTimeMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // The two exports use different ExportTypeIdentity values. The Node export repeats its own
        // contract name. The parser export uses the full node type name followed by
        // "(NationalInstruments.SourceModel.IElementCreateInfo)" and is marked MemberTypes.Method.
        // Because both are plain literals, changing a type name or its parameter type means
        // editing the strings in both exports by hand.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Constant Limit Testing Time", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554871)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LimitTestingConstantTimeMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LimitTestingConstantTimeMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666788))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.PulseMeasurementsSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPulseMeasurementsSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // A new ExportDefinition[] is allocated on every call, so a caller that casts the
        // IEnumerable back to an array and changes it affects only its own array. Whether the two
        // elements inside are shared between calls depends on CreateExportDefinition, which this
        // method does not control. The code here always builds them with the same constant
        // arguments.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Pulse Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554872)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PulseMeasurementsSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PulseMeasurementsSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666796))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.PulseMeasurementsMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPulseMeasurementsMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // Within this class, the Accessors values follow a fixed step from method to method. The
        // Node value is 33554868 plus n, and the parser value is 100666764 plus 8n, where n counts
        // methods from 0 in file order. This method is n = 5, which gives 33554873 and 100666804,
        // matching the literals below.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Pulse Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554873)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PulseMeasurementsMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PulseMeasurementsMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666804))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.TransitionMeasurementsSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetTransitionMeasurementsSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // In every method here, the Node export is at index 0 and the parser export is at index 1.
        // Code that picks an export by position, instead of filtering on ContractName, depends on
        // that order. Swapping the two lines would hand it the other contract.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Transition Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554874)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TransitionMeasurementsSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.TransitionMeasurementsSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666812))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.TransitionMeasurementsMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetTransitionMeasurementsMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // XmlNamespace holds the same single-element string array in every method in the class.
        // Only XmlLocalName changes between the parser exports of different node types. This is
        // the multiple-channel partner of the transition method above, sharing its "Transition
        // Measurements" OverloadGroup.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Transition Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554875)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TransitionMeasurementsMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.TransitionMeasurementsMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666820))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeDBLNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsPeakAmplitudeDBLNodeExports(ComposablePartDefinition part)
    {
        // This is the first of three methods sharing the "Amplitude Measurements Peak Amplitude"
        // OverloadGroup. Here a DBL variant sits alongside the single-channel and multiple-channel
        // ones, where the earlier groups have only two members. It is at position n = 8 in the
        // file, so it has 33554876 and 100666828, that is 868 + 8 and 764 + 64.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554876)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsPeakAmplitudeDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666828))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsPeakAmplitudeSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // Every OverloadGroup string in this class shares one colon-separated prefix and differs
        // only in the last segment. Nodes that share a group therefore match only if that last
        // segment is spelled the same, with the same spacing and case. Here it matches the DBL and
        // multiple-channel methods around it.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554877)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsPeakAmplitudeSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666836))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsPeakAmplitudeMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // All metadata keys, such as "ContractName", "Metadata", "Accessors" and "MembertType",
        // are separate string literals in each method, with no shared constant. A change to one
        // key in one method still compiles. Keeping the keys identical across all twenty-two
        // methods is left to whoever edits them.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554878)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsPeakAmplitudeMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666844))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsACDCAndRMSSingleShotDBLNodeExports(ComposablePartDefinition part)
    {
        // This method opens the three-member "Amplitude Measurements AC DC and RMS Single-shot"
        // group. At n = 11, the Accessors values are 33554868 + 11 = 33554879 and 100666764 + 88 =
        // 100666852, as written below. As in the peak-amplitude group, a DBL type comes first,
        // followed by single-channel and multiple-channel types.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554879)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSSingleShotDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666852))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // The method has no branches or loops, so its output never depends on anything except the
        // part passed through. For a given part, the two exports differ from call to call only if
        // CreateExportDefinition makes them differ. All the other arguments are compile-time
        // constants.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554880)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666860))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // The OverloadGroup label writes "Single-shot" with spaces and a hyphen, while the type
        // name and XmlLocalName use "SingleShot". These are separate strings serving different
        // keys, so they do not need to match each other. They only need to match the same key in
        // the sibling methods of their group.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554881)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666868))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // This "Basic Continuous" group has only single-channel and multiple-channel members, with
        // no DBL variant, unlike the single-shot group of three before it. At n = 14, the values
        // are 33554882 and 100666876 (764 + 112).
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Basic Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554882)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666876))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // These are the longest type names in the class. Their ExportTypeIdentity literal is
        // written out in full, not built from the type. No code here checks that the string
        // matches an existing type or parameter list, so a mismatch would only show up wherever
        // the metadata is read.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Basic Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554883)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666884))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.LinearScaleSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetLinearScaleSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // This is the first of four methods sharing the "Linear Scale" OverloadGroup: single
        // channel, multiple channel, 1D DBL and 2D DBL. It is the largest group in the class. At n
        // = 16, the values are 33554884 and 100666892 (764 + 128).
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554884)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LinearScaleSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScaleSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666892))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.LinearScaleMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetLinearScaleMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // This is the multiple-channel member of the Linear Scale group. At n = 17, the Accessors
        // values are 33554885 and 100666900. The Node export's ExportTypeIdentity is the contract
        // name, as in every other method, not this type's name.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554885)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LinearScaleMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScaleMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666900))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.LinearScale1DDBLNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetLinearScale1DDBLNodeExports(ComposablePartDefinition part)
    {
        // This is a 1D DBL variant in the Linear Scale group. Its XmlLocalName is
        // "LinearScale1DDBL", which again drops only the trailing "Node". At n = 18, the values
        // are 33554868 + 18 = 33554886 and 100666764 + 144 = 100666908.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554886)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LinearScale1DDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScale1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666908))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.LinearScale2DDBLNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetLinearScale2DDBLNodeExports(ComposablePartDefinition part)
    {
        // This is the last member of the Linear Scale group, the 2D DBL variant. At n = 19, the
        // values are 33554887 and 100666916 (764 + 152). Apart from the "1D"/"2D" text and the
        // Accessors pair, it is identical to the method above.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554887)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LinearScale2DDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScale2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666916))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.NormalizeRangeSingleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetNormalizeRangeSingleChannelNodeExports(ComposablePartDefinition part)
    {
        // This starts the two-member "Normalize Range" group. At n = 20, the Accessors values are
        // 33554888 and 100666924 (764 + 160). The parser export follows the same key order as
        // every other method: ContractName, Metadata, "MembertType", Accessors.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize Range", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554888)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NormalizeRangeSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NormalizeRangeSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666924))
        };
    }
    /// <summary>
    /// Gets the exports for NationalInstruments.Analysis.SourceModel.NormalizeRangeMultipleChannelNode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetNormalizeRangeMultipleChannelNodeExports(ComposablePartDefinition part)
    {
        // This is the last method in the class, at n = 21, giving 33554889 and 100666932 (764 +
        // 168). Like every other method here, it returns exactly two exports, so the twenty-two
        // methods produce forty-four export definitions in total for their parts.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize Range", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554889)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NormalizeRangeMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NormalizeRangeMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666932))
        };
    }
}
