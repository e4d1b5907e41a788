internal static partial class ExportsDefinitions0
{
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aar(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The first entry uses ContractName NationalInstruments.SourceModel.Node with an
		// OverloadGroup string as metadata. The second uses the XmlParserFactoryMethod contract
		// with XmlLocalName and XmlNamespace values, each wrapped in a one-element string array,
		// plus MemberTypes.Method. The Accessors values 33554596 and 100664588 start the two
		// number runs that every later method continues.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554596)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilterDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664588))};
	}

	/// <summary>
	/// Same two-entry layout as aar, for the CDBArray variant; only XmlLocalName, the parser type
	/// identity and the two Accessors numbers differ from aar.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aas(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Node Accessors is 33554597, one above aar's 33554596, and parser Accessors is 100664596,
		// eight above aar's 100664588. Across all 22 methods, in declaration order, the first
		// number rises by one and the second by eight, so the runs stay regular only if any method
		// inserted between others shifts every later pair.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554597)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilterCDBArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664596))};
	}

	/// <summary>
	/// Builds the entries for the scalar DBL variant, the third of the seven variants that each
	/// filter group repeats in the same order.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aat(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// XmlLocalName InverseChebyshevHighpassFilterDBL equals the type name inside
		// ExportTypeIdentity with the namespace prefix and the trailing "Node" removed. That
		// correspondence holds in every method here, so a renamed node type must change both
		// strings together.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554598)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilterDBL"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664604))};
	}

	/// <summary>
	/// Entries for the scalar CDB variant; Node Accessors 33554599 is aar's value plus 3, matching
	/// its fourth position in the sequence.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aau(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The integer Accessors values and the MemberTypes enum value are cast to object, which
		// boxes them, so they enter the argument list as object alongside the string and nested
		// dictionary values.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554599)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilterCDB"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664612))};
	}

	/// <summary>
	/// Entries for the 2DDBLArray variant, fifth in the highpass group; its parser Accessors
	/// 100664620 equals 100664588 plus 4 × 8.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aav(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Unlike the parser entry, the Node entry's ExportTypeIdentity is the bare base name
		// NationalInstruments.SourceModel.Node, while the parser entry's is written as a type name
		// followed by a parenthesized IElementCreateInfo parameter type. Both are plain strings
		// here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554600)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilter2DDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664620))};
	}

	/// <summary>
	/// Entries for the SingleChannel variant, sixth in the highpass group; Node Accessors 33554601
	/// is 33554596 plus 5.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The OverloadGroup text is identical across all seven highpass methods, aar through aax;
		// inside a group only the XmlLocalName, the parser type identity and the Accessors numbers
		// vary.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554601)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilterSingleChannel"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664628))};
	}

	/// <summary>
	/// Entries for the MultipleChannel variant, which closes the seven-method Inverse Chebyshev
	/// Highpass group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Parser Accessors 100664636 is 100664588 plus 6 × 8, and Node Accessors 33554602 is
		// 33554596 plus 6, consistent with index six counting aar as zero.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554602)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevHighpassFilterMultipleChannel"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664636))};
	}

	/// <summary>
	/// Opens the Inverse Chebyshev Bandpass group, which repeats the highpass variant order:
	/// DBLArray, CDBArray, DBL, CDB, 2DDBLArray, SingleChannel, MultipleChannel.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The numbers carry on from the highpass group without restarting. At index seven, Node
		// Accessors is 33554596 + 7 = 33554603 and parser Accessors is 100664588 + 7 × 8 =
		// 100664644.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554603)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilterDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664644))};
	}

	/// <summary>
	/// Bandpass CDBArray entries, keeping the same two-entry array shape and entry order as every
	/// other method here.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// In every call here, c receives two key/value pairs, d receives three and e receives
		// four. The Node entry's outer call has three pairs and the parser entry's outer call adds
		// MembertType as a fourth, so adding or removing a key changes which of these the call
		// site uses.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554604)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilterCDBArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664652))};
	}

	/// <summary>
	/// Bandpass scalar DBL entries; Node Accessors 33554605 is index nine in the shared run.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The XmlNamespace value is the same single-element array in every parser entry, so only
		// XmlLocalName distinguishes one parser registration from another within that namespace.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554605)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilterDBL"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664660))};
	}

	/// <summary>
	/// Bandpass scalar CDB entries; parser Accessors 100664668 is 100664588 plus 10 × 8.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The keys ContractName, Metadata, Accessors and MembertType are matched as literal
		// strings, so their spelling and case must stay exactly as they are in every entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554606)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilterCDB"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664668))};
	}

	/// <summary>
	/// Bandpass 2DDBLArray entries, fifth of the seven bandpass variants.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Node Accessors 33554607 and parser Accessors 100664676 both sit at index eleven:
		// 33554596 + 11 and 100664588 + 88.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554607)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilter2DDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664676))};
	}

	/// <summary>
	/// Bandpass SingleChannel entries, following the same shape as aaw in the highpass group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// XmlLocalName InverseChebyshevBandpassFilterSingleChannel matches the type
		// InverseChebyshevBandpassFilterSingleChannelNode with "Node" dropped, like every other
		// pair here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554608)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilterSingleChannel"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664684))};
	}

	/// <summary>
	/// Bandpass MultipleChannel entries, which close the seven-method Inverse Chebyshev Bandpass
	/// group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// At index thirteen the numbers are 33554596 + 13 = 33554609 and 100664588 + 104 =
		// 100664692.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554609)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandpassFilterMultipleChannel"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664692))};
	}

	/// <summary>
	/// Opens the Inverse Chebyshev Bandstop group, again with seven variants in the same order as
	/// the highpass and bandpass groups.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The bandstop OverloadGroup string replaces the bandpass one. At index fourteen the
		// Accessors numbers are 33554610 and 100664588 + 112 = 100664700.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554610)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilterDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664700))};
	}

	/// <summary>
	/// Bandstop CDBArray entries; Node Accessors 33554611 continues the run by one from abf.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Each Node entry and its parser entry are built from the same variant, and in every
		// method the Node entry comes first and the parser entry second in the returned array.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554611)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilterCDBArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664708))};
	}

	/// <summary>
	/// Bandstop scalar DBL entries; parser Accessors 100664716 is eight above abg's 100664708.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The nested metadata for the Node entry holds only OverloadGroup and ExportTypeIdentity,
		// while the parser entry's metadata holds XmlLocalName, XmlNamespace and
		// ExportTypeIdentity.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554612)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilterDBL"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664716))};
	}

	/// <summary>
	/// Bandstop scalar CDB entries, fourth in the bandstop group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// At index seventeen the numbers are 33554596 + 17 = 33554613 and 100664588 + 136 =
		// 100664724.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554613)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilterCDB"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664724))};
	}

	/// <summary>
	/// Bandstop 2DDBLArray entries; the "2D" marker appears in both the XmlLocalName and the parser
	/// type identity, but never in the OverloadGroup.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// All seven bandstop methods share one OverloadGroup string, so the variants differ only
		// through the parser entry and the two Accessors values.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554614)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilter2DDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664732))};
	}

	/// <summary>
	/// Bandstop SingleChannel entries; Node Accessors 33554615 is index nineteen in the run.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Parser Accessors 100664740 is 100664588 plus 19 × 8, eight above abj's 100664732.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554615)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilterSingleChannel"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664740))};
	}

	/// <summary>
	/// Bandstop MultipleChannel entries, which close the seven-method Inverse Chebyshev Bandstop
	/// group.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// At index twenty the values are 33554596 + 20 = 33554616 and 100664588 + 160 = 100664748.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554616)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"InverseChebyshevBandstopFilterMultipleChannel"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664748))};
	}

	/// <summary>
	/// Entries for the Elliptic Lowpass Filter DBLArray variant, the only method here with the
	/// Elliptic Lowpass OverloadGroup and the last member of the class body shown.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> abm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// It keeps both number runs going, at index twenty-one: Node Accessors 33554596 + 21 =
		// 33554617 and parser Accessors 100664588 + 168 = 100664756. It uses the same two-entry
		// shape, key set and XmlNamespace as the twenty-one Inverse Chebyshev methods before it.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554617)),
		CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{
						"EllipticLowpassFilterDBLArray"}, "XmlNamespace", new string[]{
						"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664756))};
	}
}
