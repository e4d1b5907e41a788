internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Builds a new two-element array on every call, because the expression body allocates it each
	/// time. Both CreateExportDefinition calls run right away and in order, each receiving the same
	/// definition. The first export targets the Node contract; its metadata sets OverloadGroup to
	/// the SignalCorrelationCross group and sets ExportTypeIdentity to the contract name itself.
	/// The second export targets the XmlParserFactoryMethod contract and maps XML local name
	/// SignalCorrelationCrossCDB to SignalCorrelationCrossCDBNode, which takes an
	/// IElementCreateInfo. Its MembertType is the boxed MemberTypes.Method.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition0(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554731)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationCrossCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665668)),
	};
	/// <summary>
	/// Has the same shape and the same SignalCorrelationCross overload group as ExportsDefinition0,
	/// so the two Node exports share one group. Only the XML names and the Accessors values differ.
	/// The XmlLocalName SignalCorrelationCrossScalarDBL is the type name in ExportTypeIdentity with
	/// its Node suffix removed. That pattern holds for every method here. The first Accessors
	/// value, 33554732, is one above ExportsDefinition0's.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition1(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554732)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationCrossScalarDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossScalarDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665676)),
	};
	/// <summary>
	/// This is the third Node export in the SignalCorrelationCross group. Its parser entry maps
	/// SignalCorrelationCross1DDBLAndScalarDBL to the matching Node type, whose constructor
	/// signature is written into ExportTypeIdentity as a string. The second Accessors value is
	/// 100665684. That is 100665676 from ExportsDefinition1 plus 8, and the same step of 8
	/// separates every consecutive method in this file.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition2(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554733)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationCross1DDBLAndScalarDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCross1DDBLAndScalarDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665684)),
	};
	/// <summary>
	/// Closes the SignalCorrelationCross group with a fourth Node export. Its local name
	/// SignalCorrelationCrossScalarDBLAnd1DDBL differs from ExportsDefinition2's only in the order
	/// of ScalarDBL and 1DDBL. Each of the two names is therefore paired with its own node type,
	/// and editing one entry leaves the other unchanged. The Accessors values are 33554734 and
	/// 100665692, where 100665692 is 100665684 plus 8.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition3(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554734)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationCrossScalarDBLAnd1DDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossScalarDBLAnd1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665692)),
	};
	/// <summary>
	/// Starts the SignalCorrelation2DAuto overload group with the DBL variant. The group string in
	/// the first export and the XmlLocalName in the second are separate literals, and neither is
	/// computed from the other. Renaming a node therefore means changing XmlLocalName and the type
	/// name inside ExportTypeIdentity together, while the OverloadGroup string stays as it is.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition4(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelation2DAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554735)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelation2DAutoDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelation2DAutoDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665700)),
	};
	/// <summary>
	/// This is the CDB partner of ExportsDefinition4 and uses the same SignalCorrelation2DAuto
	/// overload group. Its parser export maps SignalCorrelation2DAutoCDB to
	/// SignalCorrelation2DAutoCDBNode. As in every method here, XmlLocalName and XmlNamespace are
	/// one-element string arrays rather than plain strings. The Accessors values are 33554736 and
	/// 100665708.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition5(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelation2DAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554736)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelation2DAutoCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelation2DAutoCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665708)),
	};
	/// <summary>
	/// Opens the SignalCorrelation2DCross overload group with the DBL variant. Each Accessors value
	/// is boxed to object, just like the MemberTypes value. This lets every entry, whatever its
	/// type, go into the same call after its key string. Here the values are 33554737 and
	/// 100665716.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition6(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelation2DCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554737)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelation2DCrossDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelation2DCrossDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665716)),
	};
	/// <summary>
	/// This is the CDB variant in the SignalCorrelation2DCross group, paired with
	/// ExportsDefinition6. The first export's metadata call takes two key/value pairs,
	/// OverloadGroup and ExportTypeIdentity. The second export's metadata call takes three:
	/// XmlLocalName, XmlNamespace and ExportTypeIdentity. The Accessors values are 33554738 and
	/// 100665724.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition7(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelation2DCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554738)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelation2DCrossCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelation2DCrossCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665724)),
	};
	/// <summary>
	/// Starts the SignalCorrelationMatrixAuto overload group with the DBL node,
	/// SignalCorrelationMatrixAutoDBL. The outer call for the Node export lists three entries:
	/// ContractName, Metadata and Accessors. The outer call for the parser export lists four,
	/// adding MembertType between Metadata and Accessors. The Accessors values are 33554739 and
	/// 100665732.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition8(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationMatrixAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554739)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationMatrixAutoDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationMatrixAutoDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665732)),
	};
	/// <summary>
	/// This is the CDB counterpart in the SignalCorrelationMatrixAuto group, and it ends the
	/// correlation exports in this file. Its parser entry maps SignalCorrelationMatrixAutoCDB to
	/// the node type with the same name plus Node. The Accessors values are 33554740 and 100665740;
	/// for the first, 33554731 plus 9 gives 33554740.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition9(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationMatrixAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554740)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SignalCorrelationMatrixAutoCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationMatrixAutoCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665740)),
	};
	/// <summary>
	/// Opens the group whose OverloadGroup ends in Constant Limit Testing Frequency, with the
	/// single-channel node. The group string uses spaced words in a different order from the local
	/// name LimitTestingConstantFrequencySingleChannel. This confirms that the two strings are
	/// independent literals and are not derived from each other. The Accessors values are 33554741
	/// and 100665748.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition10(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Constant Limit Testing Frequency", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554741)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LimitTestingConstantFrequencySingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LimitTestingConstantFrequencySingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665748)),
	};
	/// <summary>
	/// This is the multiple-channel partner of ExportsDefinition10 and uses the same Constant Limit
	/// Testing Frequency group. Its local name is LimitTestingConstantFrequencyMultipleChannel, and
	/// its node type has the same name plus Node. The Accessors values are 33554742 and 100665756,
	/// which is 100665748 plus 8.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition11(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Constant Limit Testing Frequency", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554742)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LimitTestingConstantFrequencyMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LimitTestingConstantFrequencyMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665756)),
	};
	/// <summary>
	/// Its OverloadGroup ends in Variable Limit Testing Time, and this is the only method in this
	/// file that uses that group. It maps the single-channel local name
	/// LimitTestingVariableTimeSingleChannel to its node type. The Accessors values are 33554743
	/// and 100665764.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition12(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Variable Limit Testing Time", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554743)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LimitTestingVariableTimeSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LimitTestingVariableTimeSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665764)),
	};
	/// <summary>
	/// Its OverloadGroup ends in Variable Limit Testing Frequency, a different group from both the
	/// Time group in ExportsDefinition12 and the Constant Frequency group in ExportsDefinition10
	/// and ExportsDefinition11. It is the only method here that uses this group. The parser entry
	/// names LimitTestingVariableFrequencySingleChannel, and the Accessors values are 33554744 and
	/// 100665772.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition13(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Variable Limit Testing Frequency", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554744)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LimitTestingVariableFrequencySingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LimitTestingVariableFrequencySingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665772)),
	};
	/// <summary>
	/// Its OverloadGroup ends in Amplitude Measurements AC DC and RMS Single-shot. That string
	/// differs from the Continuous group used by the next two methods, so this node sits in a group
	/// of its own within this file. The local name ends in ScalarDBL rather than a channel count.
	/// The Accessors values are 33554745 and 100665780.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition14(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554745)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotScalarDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665780)),
	};
	/// <summary>
	/// Opens the Amplitude Measurements AC DC and RMS Continuous group with the single-channel
	/// node. Its local name is AmplitudeMeasurementsACDCAndRMSContinuousSingleChannel, where the
	/// group string's spaced words appear joined and with And capitalised. The Accessors values are
	/// 33554746 and 100665788.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition15(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554746)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSContinuousSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSContinuousSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665788)),
	};
	/// <summary>
	/// This is the multiple-channel partner of ExportsDefinition15 and has the same Continuous
	/// overload group string. Its parser entry maps
	/// AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannel to the node type with the same name
	/// plus Node. The Accessors values are 33554747 and 100665796.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition16(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554747)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSContinuousMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665796)),
	};
	/// <summary>
	/// Starts the Amplitude Measurements Amplitude Levels group with the single-channel node. Like
	/// every Node export here, its ExportTypeIdentity holds the contract name and not the concrete
	/// node type. The concrete type appears only in the second export's ExportTypeIdentity. The
	/// Accessors values are 33554748 and 100665804.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition17(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Amplitude Levels", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554748)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsAmplitudeLevelsSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665804)),
	};
	/// <summary>
	/// This is the multiple-channel partner in the Amplitude Levels group, paired with
	/// ExportsDefinition17. Its parser entry names
	/// AmplitudeMeasurementsAmplitudeLevelsMultipleChannel and the node type that takes
	/// IElementCreateInfo. The Accessors values are 33554749 and 100665812.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition18(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Amplitude Levels", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554749)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsAmplitudeLevelsMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665812)),
	};
	/// <summary>
	/// Opens the Amplitude Measurements Cycle Average RMS group with the single-channel node,
	/// AmplitudeMeasurementsCycleAverageRMSSingleChannel. As in every method here, the Node export
	/// comes before the parser export in the returned array. The Accessors values are 33554750 and
	/// 100665820.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition19(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Cycle Average RMS", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554750)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsCycleAverageRMSSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsCycleAverageRMSSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665820)),
	};
	/// <summary>
	/// This is the multiple-channel partner in the Cycle Average RMS group. Its local name is
	/// AmplitudeMeasurementsCycleAverageRMSMultipleChannel. The Accessors values are 33554751 and
	/// 100665828, which is 100665820 plus 8.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition20(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Amplitude Measurements Cycle Average RMS", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554751)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"AmplitudeMeasurementsCycleAverageRMSMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665828)),
	};
	/// <summary>
	/// This is the last method in this file, and it is the only one using the Linear Scale overload
	/// group. It maps LinearScaleDBL to LinearScaleDBLNode. Its Accessors values end both
	/// sequences, which can be checked from ExportsDefinition0. 33554731 plus 21 gives 33554752,
	/// and 100665668 plus 21 times 8, that is plus 168, gives 100665836.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinition21(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
	   => new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554752)),
		CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LinearScaleDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScaleDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100665836)),
	};
}
