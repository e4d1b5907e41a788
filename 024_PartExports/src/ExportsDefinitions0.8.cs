internal static partial class ExportsDefinitions0
{
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Arguments to c, d and e alternate a string label with its value, so c gets two pairs, d
		// three and e four. The factory export has one pair more than the node export because it
		// adds MembertType. The node export uses Accessors 33554664 and the factory export uses
		// 100665132; these are the base values that the later methods step up from.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554664)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandpassFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665132))};
	}

	/// <summary>
	/// adj matches adi except for the multiple-channel variant. Both methods use the same Bessel
	/// Bandpass overload group, so together they form that group's two members here.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Node Accessors is 33554665, one more than in adi. Factory Accessors is 100665140, eight
		// more than adi's 100665132. Every method in this class keeps this pair of steps (+1 and
		// +8), which makes the position of a method easy to check.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554665)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandpassFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665140))};
	}

	/// <summary>
	/// adk opens the Bessel Bandstop run, which has seven methods (adk through adq). This is more
	/// variants than the bandpass group has.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The XmlLocalName entry is a one-element string array, BesselBandstopFilterDBLArray. The
		// type named in ExportTypeIdentity is that same text with Node appended. Every factory
		// export in this class pairs the two names this way. Accessors values are 33554666 and
		// 100665148.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554666)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilterDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665148))};
	}

	/// <summary>
	/// adl is the CDB array counterpart of adk and shares the Bessel Bandstop overload group with
	/// it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The MembertType value is MemberTypes.Method from System.Reflection, and the
		// ExportTypeIdentity string is written as a member taking IElementCreateInfo. Both of
		// these mark this factory export as a method rather than a type. Accessors values are
		// 33554667 and 100665156.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554667)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilterCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665156))};
	}

	/// <summary>
	/// adm covers the scalar DBL variant of the Bessel bandstop node. The body differs from its
	/// neighbours only in names and the two Accessors numbers.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The (object) casts box the int Accessors values and the MembertType enum, so each sits
		// as an object argument among the string arguments. The values here are 33554668 and
		// 100665164.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554668)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilterDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665164))};
	}

	/// <summary>
	/// adn covers the scalar CDB variant of the Bessel bandstop node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The node export's metadata is built with c from two pairs: OverloadGroup, and an
		// ExportTypeIdentity equal to the contract name itself. The factory export's metadata is
		// built with d from three pairs. Accessors values are 33554669 and 100665172.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554669)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilterCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665172))};
	}

	/// <summary>
	/// ado covers the 2D DBL array variant of the Bessel bandstop node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ado(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The XmlNamespace value is the same single-element string array in every factory export
		// of this class; only XmlLocalName and ExportTypeIdentity change. Accessors values are
		// 33554670 and 100665180, continuing +1 and +8 from adn.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554670)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilter2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665180))};
	}

	/// <summary>
	/// adp covers the single-channel Bessel bandstop variant.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Worked check: adp is the eighth method, so its node Accessors is 33554664 + 7 =
		// 33554671. Its factory Accessors is 100665132 + 7 × 8 = 100665188. These match the values
		// passed here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554671)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665188))};
	}

	/// <summary>
	/// adq is the last of the seven Bessel Bandstop methods and covers the multiple-channel
	/// variant.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The OverloadGroup string must read exactly as in adk through adp for this node to fall
		// into the same group string. Accessors values are 33554672 and 100665196.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Bessel Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554672)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BesselBandstopFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.BesselBandstopFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665196))};
	}

	/// <summary>
	/// adr opens the Equi-Ripple Lowpass run (adr through adx). It covers the same seven variants,
	/// in the same order, as the Bessel Bandstop run.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The OverloadGroup changes to Equi-Ripple Lowpass Filter. The XmlLocalName drops the
		// hyphen, becoming EquiRippleLowpassFilterDBLArray, and matches the Node-suffixed type
		// name. Accessors values are 33554673 and 100665204.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554673)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilterDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665204))};
	}

	/// <summary>
	/// ads covers the CDB array variant of the equi-ripple lowpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ads(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors values are 33554674 and 100665212. A new method inserted anywhere in this
		// sequence would need its own distinct pair; otherwise it would repeat one already in use.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554674)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilterCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665212))};
	}

	/// <summary>
	/// adt covers the scalar DBL variant of the equi-ripple lowpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Worked check: adt is the twelfth method, giving 33554664 + 11 = 33554675 and 100665132 +
		// 11 × 8 = 100665220, as passed here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554675)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilterDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665220))};
	}

	/// <summary>
	/// adu covers the scalar CDB variant of the equi-ripple lowpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Apart from the names, the body keeps the layout used throughout the class. The first
		// element is the Node contract; the second is the XmlParserFactoryMethod contract.
		// Accessors values are 33554676 and 100665228.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554676)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilterCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665228))};
	}

	/// <summary>
	/// adv covers the 2D DBL array variant of the equi-ripple lowpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The 2D DBL array variants (ado, adv, aec) each sit fifth within their seven-method run.
		// Here the Accessors values are 33554677 and 100665236.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554677)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilter2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665236))};
	}

	/// <summary>
	/// adw covers the single-channel equi-ripple lowpass variant.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The type named in ExportTypeIdentity, EquiRippleLowpassFilterSingleChannelNode, equals
		// the XmlLocalName plus Node. Accessors values are 33554678 and 100665244.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554678)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665244))};
	}

	/// <summary>
	/// adx closes the Equi-Ripple Lowpass run with the multiple-channel variant.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors values are 33554679 and 100665252. The node value is sixteen above the first,
		// 33554664, and the factory value is 16 × 8 = 128 above 100665132.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554679)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleLowpassFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665252))};
	}

	/// <summary>
	/// ady opens the final run, Equi-Ripple Highpass (ady through aee), which again holds seven
	/// variants in the same order as the two runs before it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ady(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Only the word Highpass separates these names from the lowpass ones, so a wrong copy
		// would still compile; compare both XmlLocalName and ExportTypeIdentity. Accessors values
		// are 33554680 and 100665260.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554680)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilterDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665260))};
	}

	/// <summary>
	/// adz covers the CDB array variant of the equi-ripple highpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors values are 33554681 and 100665268.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554681)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilterCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665268))};
	}

	/// <summary>
	/// aea covers the scalar DBL variant of the equi-ripple highpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aea(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Worked check: aea is the nineteenth method, so 33554664 + 18 = 33554682 and 100665132 +
		// 18 × 8 = 100665276, as passed here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554682)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilterDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665276))};
	}

	/// <summary>
	/// aeb covers the scalar CDB variant of the equi-ripple highpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The node export's ExportTypeIdentity repeats its own ContractName, as in every node
		// export of this class. Accessors values are 33554683 and 100665284.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554683)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilterCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665284))};
	}

	/// <summary>
	/// aec covers the 2D DBL array variant of the equi-ripple highpass node.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aec(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors values are 33554684 and 100665292.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554684)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilter2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665292))};
	}

	/// <summary>
	/// aed covers the single-channel equi-ripple highpass variant.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aed(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors values are 33554685 and 100665300, one and eight above aec.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554685)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilterSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665300))};
	}

	/// <summary>
	/// aee is the last method in this class. It covers the multiple-channel equi-ripple highpass
	/// variant.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aee(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors values are 33554686 and 100665308, which end both sequences. Across the 23
		// methods, the node values run 33554664 to 33554686 in steps of 1. The factory values run
		// 100665132 to 100665308 in steps of 8, since (308 − 132) / 8 = 22 steps.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554686)), CachingStub0.CreateExportDefinition(@as,  StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EquiRippleHighpassFilterMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665308))};
	}
}
