/*
 * Builds, for a given MEF part definition, fixed pairs of export definitions whose strings name
 * Butterworth and Chebyshev filter variants. Each of the 23 methods returns a new two-element
 * array: the first entry exports under the node contract with an OverloadGroup naming a filter
 * family, and the second exports under the XmlParserFactoryMethod contract with the XML local name
 * and creation-method identity of one variant of that family. Every entry comes from
 * CachingStub0.CreateExportDefinition, given the incoming partDefinition plus the result of a call
 * fed alternating string keys and values. The methods read and write no fields, so their results
 * do not depend on call order, and partDefinition is the only input that varies between calls.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.Reflection;

internal static partial class ExportsDefinitions0
{

    /// <summary>
    /// Returns the Butterworth bandpass exports for the CDBArray variant. Its Accessors values,
    /// 33554551 and 100664228, start two sequences that run through the whole series: each
    /// following method adds 1 to the first and 8 to the second, so zu, 22 places later, carries
    /// 33554573 and 100664404.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yy(ComposablePartDefinition partDefinition)
    {
        // A new array is allocated on each call and always holds exactly two entries in fixed
        // order, the node export first and the parser-factory export second; partDefinition
        // reaches both CreateExportDefinition calls unchecked and unchanged, so whatever happens
        // with a null value happens inside that call.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554551)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthBandpassFilterCDBArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664228))
		};
    }

    /// <summary>
    /// Same shape as yy but for the Butterworth bandstop group, again with the CDBArray local name;
    /// its Accessors are 33554551 + 1 = 33554552 and 100664228 + 8 = 100664236, the second step of
    /// both sequences.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yz(ComposablePartDefinition partDefinition)
    {
        // In every method the helper letter follows the number of key/value pairs passed: c
        // receives two pairs, d three and e four, so the node export's outer list (ContractName,
        // Metadata, Accessors) goes through d, while the parser export, with the extra MembertType
        // pair, uses e outside and d for its three-pair metadata.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554552)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthBandstopFilterCDBArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664236))
		};
    }

    /// <summary>
    /// First Butterworth lowpass method; in this series the lowpass group appears only in the CDB
    /// form from za and the DBL form from ze.
    /// </summary>
    internal static IEnumerable<ExportDefinition> za(ComposablePartDefinition partDefinition)
    {
        // The parser export's XmlLocalName and XmlNamespace values are one-element string arrays,
        // whereas OverloadGroup and ExportTypeIdentity are plain strings; index 2 in the series
        // gives Accessors 33554553 and 100664228 + 16 = 100664244.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554553)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthLowpassFilterCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664244))
		};
    }

    /// <summary>
    /// Butterworth highpass in the CDB form; with index 3 its values are 33554551 + 3 = 33554554
    /// and 100664228 + 24 = 100664252. Its DBL counterpart is zf, four methods later.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zb(ComposablePartDefinition partDefinition)
    {
        // In every method the XmlLocalName equals the type name inside ExportTypeIdentity with its
        // trailing Node removed: here ButterworthHighpassFilterCDB against
        // ButterworthHighpassFilterCDBNode, whose identity also records a single
        // IElementCreateInfo parameter.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554554)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthHighpassFilterCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664252))
		};
    }

    /// <summary>
    /// Second member of the Butterworth bandpass group after yy; both give the same OverloadGroup
    /// string to their node export and differ in the parser export, where yy names the CDBArray
    /// form and zc the CDB form.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zc(ComposablePartDefinition partDefinition)
    {
        // Index 4 in the series: 33554551 + 4 = 33554555 for the node export and 100664228 + 4 × 8
        // = 100664260 for the parser export; across all methods the first values stay in the
        // 3355xxxx range and the second in the 1006xxxxx range, so no two Accessors values in the
        // series are equal.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554555)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthBandpassFilterCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664260))
		};
    }

    /// <summary>
    /// Bandstop counterpart of zc, sharing yz's OverloadGroup; the bandstop methods yz, zd and zh
    /// cover the CDBArray, CDB and DBL forms in the same order as the bandpass methods yy, zc and
    /// zg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zd(ComposablePartDefinition partDefinition)
    {
        // The node export's Metadata carries only OverloadGroup and ExportTypeIdentity, and that
        // identity string is the same text as the export's ContractName, unlike the parser export,
        // whose identity is a type name with a parameter list; Accessors here are 33554556 and
        // 100664268.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554556)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthBandstopFilterCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664268))
		};
    }

    /// <summary>
    /// Butterworth lowpass in the DBL form, the second lowpass method alongside za; index 6 gives
    /// 33554557 and 100664228 + 48 = 100664276.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ze(ComposablePartDefinition partDefinition)
    {
        // MembertType, the key spelled as shown, is set to the System.Reflection value
        // MemberTypes.Method only in the parser export; no node export in the series has that key.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554557)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthLowpassFilterDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664276))
		};
    }

    /// <summary>
    /// Butterworth highpass in the DBL form, tied to zb through the identical OverloadGroup string;
    /// index 7 gives 33554558 and 100664284.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zf(ComposablePartDefinition partDefinition)
    {
        // Every method hands the same namespace string, wrapped in a new one-element array, to the
        // parser export, so parser entries differ only in local name, identity and Accessors; here
        // the local name is ButterworthHighpassFilterDBL.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554558)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthHighpassFilterDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664284))
		};
    }

    /// <summary>
    /// Third Butterworth bandpass method, after yy and zc, for the DBL form; index 8 gives 33554551
    /// + 8 = 33554559 and 100664228 + 64 = 100664292.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zg(ComposablePartDefinition partDefinition)
    {
        // Because yy, zc and zg use the same OverloadGroup, their node exports carry equal
        // ContractName and Metadata, and apart from partDefinition only Accessors tells them
        // apart: 33554551, 33554555 and 33554559.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554559)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthBandpassFilterDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664292))
		};
    }

    /// <summary>
    /// Bandstop in the DBL form, the last of the ten Butterworth methods running from yy to zh;
    /// index 9 gives 33554560 and 100664300.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zh(ComposablePartDefinition partDefinition)
    {
        // The bandstop node exports from yz, zd and zh share one OverloadGroup and differ by
        // Accessors 33554552, 33554556 and 33554560, four apart because each group member sits
        // four methods after the previous one.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554560)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ButterworthBandstopFilterDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664300))
		};
    }

    /// <summary>
    /// Opens the seven-method Chebyshev lowpass group, zi through zo, all carrying one
    /// OverloadGroup string; zi covers the DBLArray form, and index 10 gives 33554561 and 100664228
    /// + 80 = 100664308.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zi(ComposablePartDefinition partDefinition)
    {
        // The Chebyshev local names use DBLArray, CDBArray, DBL, CDB and 2DDBLArray forms, plus
        // SingleChannel in both groups and MultipleChannel in the lowpass group, while the
        // Butterworth methods use only CDBArray, CDB and DBL.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554561)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilterDBLArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664308))
		};
    }

    /// <summary>
    /// Chebyshev lowpass in the CDBArray form; its node export matches those of zi and zk through
    /// zo in ContractName and Metadata, with only Accessors 33554562 setting it apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zj(ComposablePartDefinition partDefinition)
    {
        // Index 11 gives the parser export 100664228 + 88 = 100664316; the identity names
        // ChebyshevLowpassFilterCDBArrayNode with an IElementCreateInfo parameter, and the
        // XmlLocalName is that name minus Node.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554562)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilterCDBArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664316))
		};
    }

    /// <summary>
    /// Chebyshev lowpass in the DBL form, index 12: 33554551 + 12 = 33554563 and 100664228 + 96 =
    /// 100664324.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zk(ComposablePartDefinition partDefinition)
    {
        // The Chebyshev lowpass group runs DBLArray, CDBArray, DBL, CDB, then the 2D and channel
        // forms, and the Chebyshev highpass group from zp to zu repeats that order for its six
        // forms.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554563)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilterDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664324))
		};
    }

    /// <summary>
    /// Chebyshev lowpass in the CDB form; index 13 gives 33554564 and 100664332.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zl(ComposablePartDefinition partDefinition)
    {
        // The one-element string arrays are created anew on every call, so two calls to zl hand
        // CreateExportDefinition different array instances holding equal strings.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554564)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilterCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664332))
		};
    }

    /// <summary>
    /// Chebyshev lowpass in the 2DDBLArray form, index 14: 33554551 + 14 = 33554565 and 100664228 +
    /// 112 = 100664340.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zm(ComposablePartDefinition partDefinition)
    {
        // The array initializer builds both entries before the method returns, so an exception
        // from CreateExportDefinition or from the argument calls surfaces from zm itself rather
        // than later, when the sequence is enumerated.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554565)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilter2DDBLArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664340))
		};
    }

    /// <summary>
    /// Chebyshev lowpass in the SingleChannel form, index 15: 33554566 and 100664348; its highpass
    /// counterpart is zu, the last method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zn(ComposablePartDefinition partDefinition)
    {
        // C# evaluates the initializer's elements left to right, so the node export is created
        // before the parser export, and if the first CreateExportDefinition call throws, the
        // second is never attempted.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554566)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilterSingleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664348))
		};
    }

    /// <summary>
    /// Last Chebyshev lowpass method, in the MultipleChannel form, index 16: 33554551 + 16 =
    /// 33554567 and 100664228 + 128 = 100664356.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zo(ComposablePartDefinition partDefinition)
    {
        // The parser export's identity names ChebyshevLowpassFilterMultipleChannelNode in the
        // Analysis.SourceModel namespace with one IElementCreateInfo parameter, the same single
        // parameter that every parser export records.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554567)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevLowpassFilterMultipleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664356))
		};
    }

    /// <summary>
    /// Opens the Chebyshev highpass group, zp through zu, in the DBLArray form; index 17 gives
    /// 33554568 and 100664228 + 136 = 100664364.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zp(ComposablePartDefinition partDefinition)
    {
        // Only the OverloadGroup text separates these node exports from the lowpass ones: the
        // ContractName, the ExportTypeIdentity and the set of keys are the same as in zi to zo.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554568)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevHighpassFilterDBLArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664364))
		};
    }

    /// <summary>
    /// Chebyshev highpass in the CDBArray form, index 18: 33554569 and 100664372.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zq(ComposablePartDefinition partDefinition)
    {
        // Parallel to zj in the lowpass group, seven methods earlier, so its Accessors lie 7 and
        // 56 above zj's: 33554562 + 7 = 33554569 and 100664316 + 56 = 100664372.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554569)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevHighpassFilterCDBArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664372))
		};
    }

    /// <summary>
    /// Chebyshev highpass in the DBL form, index 19: 33554551 + 19 = 33554570 and 100664228 + 152 =
    /// 100664380.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zr(ComposablePartDefinition partDefinition)
    {
        // The parser export's outer list puts MembertType after Metadata and before Accessors,
        // giving four pairs in the order ContractName, Metadata, MembertType, Accessors in every
        // method.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554570)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevHighpassFilterDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664380))
		};
    }

    /// <summary>
    /// Chebyshev highpass in the CDB form, index 20: 33554571 and 100664388.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zs(ComposablePartDefinition partDefinition)
    {
        // The declared return type is IEnumerable<ExportDefinition>, yet the sequence is fully
        // built before returning with no deferred iterator, so enumerating the result twice yields
        // the same two objects.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554571)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevHighpassFilterCDB" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664388))
		};
    }

    /// <summary>
    /// Chebyshev highpass in the 2DDBLArray form, index 21: 33554572 and 100664228 + 168 =
    /// 100664396.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zt(ComposablePartDefinition partDefinition)
    {
        // The local name ChebyshevHighpassFilter2DDBLArray mirrors zm's lowpass 2D name with
        // Highpass in place of Lowpass, and the identity follows the same substitution.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554572)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevHighpassFilter2DDBLArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664396))
		};
    }

    /// <summary>
    /// Last method of the series, Chebyshev highpass in the SingleChannel form; index 22 ends both
    /// Accessors sequences at 33554573 and 100664404.
    /// </summary>
    internal static IEnumerable<ExportDefinition> zu(ComposablePartDefinition partDefinition)
    {
        // Apart from the OverloadGroup and type names this body matches zn's, and its Accessors
        // lie 7 and 56 above zn's 33554566 and 100664348.
        return new ExportDefinition[]	{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554573)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ChebyshevHighpassFilterSingleChannel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664404))
		};
    }
}
