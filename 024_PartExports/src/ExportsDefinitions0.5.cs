internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Builds the export definitions for a set of signal-processing node parts, with one static
	/// method per node variant. Each method takes the owning ComposablePartDefinition p0 and passes
	/// it to CachingStub0.CreateExportDefinition together with a key/value description. Every
	/// method returns a new two-element array. The first element is an export under the Node
	/// contract whose metadata holds an OverloadGroup and an ExportTypeIdentity of Node. The second
	/// is an export under the XmlParserFactoryMethod contract, with MembertType set to
	/// MemberTypes.Method and metadata holding a one-element XmlLocalName array, a one-element
	/// XmlNamespace array and the identity string of a factory member taking an IElementCreateInfo.
	/// The methods read no fields, so they can be called in any order, and from one method to the
	/// next the Node export's Accessors value rises by 1 and the parser export's by 8.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> exports_0(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Element order is fixed: index 0 is the Node export and index 1 is the parser export.
		// Each description passes alternating key and value arguments, so keys and values must
		// stay paired when an entry is added or removed. Here the group is FFT Spectrum Mag-Phase
		// Continuous, and Accessors 33554529 and 100664052 are the starting values of the two
		// sequences that the later methods step from.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554529)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumMagPhaseContinuousDBLArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664052))
		};
	}

	/// <summary>
	/// Second of the four FFT Spectrum Mag-Phase Continuous variants. It differs from exports_0
	/// only in the element-type suffix of its parser entry (CDBArray instead of DBLArray) and in
	/// its two Accessors values.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors here are 33554530 (exports_0's 33554529 plus 1) and 100664060 (100664052 plus
		// 8). The XmlLocalName FFTSpectrumMagPhaseContinuousCDBArray is the identity's node type
		// name with its trailing Node dropped.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554530)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumMagPhaseContinuousCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664060))
		};
	}

	/// <summary>
	/// Third Mag-Phase Continuous variant, for the two-dimensional suffix 2DDBLArray. Its
	/// OverloadGroup string is character-for-character the same as in exports_0 and yd.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ye(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors 33554531 and 100664068 continue the steps of 1 and 8 from yd's 33554530 and
		// 100664060. As in the other methods, the Node export's own ExportTypeIdentity is the
		// contract name itself rather than a concrete node type.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554531)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumMagPhaseContinuous2DDBLArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuous2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664068))
		};
	}

	/// <summary>
	/// Last of the four Mag-Phase Continuous variants, covering the 2DCDBArray suffix. Together
	/// with exports_0, yd and ye it completes the DBL/CDB pairs for one- and two-dimensional
	/// arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// The parser description carries four key/value pairs (ContractName, Metadata,
		// MembertType, Accessors) and is passed through e, while the Node description carries
		// three and goes through d. Accessors are 33554532 and 100664076.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554532)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumMagPhaseContinuous2DCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuous2DCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664076))
		};
	}

	/// <summary>
	/// Opens the FFT Spectrum Real-Im Single-Shot group of eight variants (yg through yn). This one
	/// is the SingleChannel form, whose suffix names a channel count rather than an array shape.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// yg is the fifth method in order, so its values are 33554529 + 4 = 33554533 and 100664052
		// + 8 × 4 = 100664084. Any new method inserted into the run would need its own pair of
		// values fitting these steps.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554533)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShotSingleChannel" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664084))
		};
	}

	/// <summary>
	/// Real-Im Single-Shot variant for multiple channels. Only the parser entry's local name and
	/// identity string differ from yg; the OverloadGroup is shared.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// The nested Metadata holds two pairs for the Node export (OverloadGroup and
		// ExportTypeIdentity) and three for the parser export (XmlLocalName, XmlNamespace and
		// ExportTypeIdentity). Accessors are 33554534 and 100664092.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554534)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShotMultipleChannel" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664092))
		};
	}

	/// <summary>
	/// Real-Im Single-Shot single-channel variant with the CDB suffix, pairing with yg the way yd
	/// pairs with exports_0.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// XmlLocalName and XmlNamespace are each given as one-element string arrays, here {
		// "FFTSpectrumRealImSingleShotSingleChannelCDB" }, rather than as bare strings. Accessors
		// are 33554535 and 100664100.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554535)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShotSingleChannelCDB" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664100))
		};
	}

	/// <summary>
	/// Real-Im Single-Shot multiple-channel variant with the CDB suffix. It is the CDB counterpart
	/// of yh.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors 33554536 and 100664108 follow yi's 33554535 and 100664100 by 1 and 8. The
		// identity string ends with the factory's single IElementCreateInfo parameter.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554536)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShotMultipleChannelCDB" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664108))
		};
	}

	/// <summary>
	/// Real-Im Single-Shot variant for one-dimensional DBL arrays. It starts the array-shaped half
	/// of the group, after the four channel-based variants.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554537 and 100664116. The parser export keeps MembertType at
		// MemberTypes.Method like every other parser entry here, which matches its identity string
		// naming a member with a parameter list.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554537)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShotDBLArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664116))
		};
	}

	/// <summary>
	/// Real-Im Single-Shot variant for one-dimensional CDB arrays. It is the CDB partner of yk.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554538 and 100664124. The local name FFTSpectrumRealImSingleShotCDBArray
		// equals the identity's type name FFTSpectrumRealImSingleShotCDBArrayNode without its
		// final Node.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554538)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShotCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664124))
		};
	}

	/// <summary>
	/// Real-Im Single-Shot variant for two-dimensional DBL arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ym(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554539 and 100664132, that is 100664052 + 8 × 10 for the eleventh method
		// in order. Every parser entry uses the same XmlNamespace literal.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554539)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShot2DDBLArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShot2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664132))
		};
	}

	/// <summary>
	/// Last Real-Im Single-Shot variant, for two-dimensional CDB arrays. It closes the group of
	/// eight begun at yg.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554540 and 100664140. Apart from these and the local name and identity,
		// the two descriptions are the same as in yn's seven group neighbours.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554540)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImSingleShot2DCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShot2DCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664140))
		};
	}

	/// <summary>
	/// Opens the FFT Spectrum Real-Im Continuous group (yo through yv). Its eight variants mirror
	/// the Single-Shot ones in the same order: SingleChannel, MultipleChannel, their CDB forms,
	/// then DBL, CDB, 2D DBL and 2D CDB arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// yo is the thirteenth method, so its values are 33554529 + 12 = 33554541 and 100664052 +
		// 8 × 12 = 100664148.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554541)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuousSingleChannel" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664148))
		};
	}

	/// <summary>
	/// Real-Im Continuous variant for multiple channels. It is the Continuous counterpart of yh.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554542 and 100664156. The OverloadGroup here ends in Continuous, which
		// is the only text in the Node description that separates this group from the Single-Shot
		// one.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554542)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuousMultipleChannel" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664156))
		};
	}

	/// <summary>
	/// Real-Im Continuous single-channel variant with the CDB suffix.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554543 and 100664164. Each call builds a new array literal, so the
		// returned sequence is separate per call even when p0 is the same.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554543)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuousSingleChannelCDB" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664164))
		};
	}

	/// <summary>
	/// Real-Im Continuous multiple-channel variant with the CDB suffix, the Continuous counterpart
	/// of yj.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554544 and 100664172. The Node export's description still passes three
		// pairs, with Accessors last, exactly as in the other methods.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554544)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuousMultipleChannelCDB" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664172))
		};
	}

	/// <summary>
	/// Real-Im Continuous variant for one-dimensional DBL arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ys(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554545 and 100664180, 8 × 16 = 128 above the parser sequence's start for
		// the seventeenth method.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554545)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuousDBLArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664180))
		};
	}

	/// <summary>
	/// Real-Im Continuous variant for one-dimensional CDB arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554546 and 100664188. The local name FFTSpectrumRealImContinuousCDBArray
		// and the identity's type name must agree apart from the trailing Node, as they do in
		// every method here.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554546)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuousCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664188))
		};
	}

	/// <summary>
	/// Real-Im Continuous variant for two-dimensional DBL arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554547 and 100664196, continuing from yt's 33554546 and 100664188.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554547)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuous2DDBLArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuous2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664196))
		};
	}

	/// <summary>
	/// Last Real-Im Continuous variant, for two-dimensional CDB arrays. It closes the group of
	/// eight begun at yo.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554548 and 100664204.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554548)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "FFTSpectrumRealImContinuous2DCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuous2DCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664204))
		};
	}

	/// <summary>
	/// Single variant of the Butterworth Lowpass Filter group. Unlike the FFT groups, only the
	/// CDBArray form is exported here.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Accessors are 33554549 and 100664212. The OverloadGroup changes to Butterworth Lowpass
		// Filter, and the description layout stays the same as in the FFT methods.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554549)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "ButterworthLowpassFilterCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664212))
		};
	}

	/// <summary>
	/// Single variant of the Butterworth Highpass Filter group, again only in the CDBArray form.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition p0)
	{
		// Final values of both sequences: 33554550 = 33554529 + 21 and 100664220 = 100664052 + 8 ×
		// 21, for the twenty-second method counting exports_0 as the first.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[2] {
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33554550)),
			CachingStub0.CreateExportDefinition(p0, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[1] { "ButterworthHighpassFilterCDBArray" },
					"XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", global::System.Reflection.MemberTypes.Method,
				"Accessors", 100664220))
		};
	}
}
