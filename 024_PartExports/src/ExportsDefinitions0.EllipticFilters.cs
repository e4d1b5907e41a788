/*
 * Builds, for a family of elliptic filter variants, the export definitions of a composable part
 * from fixed tables of strings and numbers, and keeps no state between calls. Each of the 23
 * static methods takes a ComposablePartDefinition and returns a new two-element array. The first
 * element is an export under the Node contract, tagged with an overload group string for the
 * filter shape. The second is an export under the XML parser factory-method contract that names an
 * XML element and a node-creation signature. The methods do not depend on each other or on call
 * order, and their Accessors values rise by 1 in the first entry and by 8 in the second from one
 * method to the next.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{

	/// <summary>
	/// Returns the two exports for the lowpass CDBArray variant. Its Accessors values, 33554618 and
	/// 100664764, are the starting points: each later method in this file adds 1 to the first and 8
	/// to the second.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abn(ComposablePartDefinition partDefinition)
	{
		// A new array is built on every call, so no two callers share an instance. Both entries
		// get the same partDefinition, which ties the Node export and its XML parser export to one
		// part. The XmlLocalName, EllipticLowpassFilterCDBArray, is the ExportTypeIdentity type
		// name without its Node suffix.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554618)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticLowpassFilterCDBArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664764))
		};
	}


	/// <summary>
	/// Lowpass DBL variant, one step after abn: 33554618 + 1 gives 33554619 for the Node entry, and
	/// 100664764 + 8 gives 100664772 for the XML entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abo(ComposablePartDefinition partDefinition)
	{
		// The Node entry's metadata holds only OverloadGroup and ExportTypeIdentity. The XML entry
		// also holds MembertType set to MemberTypes.Method, so a reader filtering on that key
		// finds only the second entry.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554619)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticLowpassFilterDBL"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664772))
		};
	}


	/// <summary>
	/// Lowpass CDB variant. It differs from abo only in the element name, the identity signature
	/// and the Accessors pair, 33554620 and 100664780.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abp(ComposablePartDefinition partDefinition)
	{
		// XmlLocalName and XmlNamespace are each wrapped in a one-element string array, so code
		// reading this metadata must expect string arrays, not single strings. Passing a plain
		// string here would change the type of the metadata value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554620)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticLowpassFilterCDB"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664780))
		};
	}


	/// <summary>
	/// Lowpass two-dimensional DBL array variant, fourth in the lowpass group, with Accessors
	/// 33554621 and 100664788.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abq(ComposablePartDefinition partDefinition)
	{
		// The XML entry's ExportTypeIdentity spells out a signature with one IElementCreateInfo
		// parameter. The Node entry's identity is just the Node contract name, so the two entries
		// cannot share one metadata table.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554621)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticLowpassFilter2DDBLArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664788))
		};
	}


	/// <summary>
	/// Lowpass single-channel variant. Accessors 33554622 and 100664796 continue the +1 and +8
	/// steps from abq.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abr(ComposablePartDefinition partDefinition)
	{
		// The XML local name EllipticLowpassFilterSingleChannel must stay in step with the
		// identity's type name EllipticLowpassFilterSingleChannelNode. Renaming one without the
		// other breaks the name pairing that every method in this file follows.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554622)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticLowpassFilterSingleChannel"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664796))
		};
	}


	/// <summary>
	/// Lowpass multiple-channel variant, the last of the six lowpass methods. All six use the same
	/// lowpass overload group string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abs(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554623 and 100664804. The next method, abt, moves to the highpass overload
		// group but keeps the same numeric steps, so the sequence does not restart for each filter
		// shape.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554623)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticLowpassFilterMultipleChannel"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664804))
		};
	}


	/// <summary>
	/// First highpass method, for the DBLArray variant. From here through abz, the overload group
	/// string names the elliptic highpass filter.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abt(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554624 and 100664812 follow directly from abs's 33554623 and 100664804, each
		// advanced by its usual step.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554624)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilterDBLArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664812))
		};
	}


	/// <summary>
	/// Highpass CDBArray variant, with Accessors 33554625 and 100664820.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abu(ComposablePartDefinition partDefinition)
	{
		// Only the element name, the identity signature, the overload group and the two Accessors
		// numbers vary between methods. The contract names, the namespace array and the
		// MembertType value are the same in all 23, so a change to any of them must be made in
		// every method.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554625)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilterCDBArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664820))
		};
	}


	/// <summary>
	/// Highpass DBL variant, with Accessors 33554626 and 100664828.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abv(ComposablePartDefinition partDefinition)
	{
		// Worked step: abu's 100664820 plus 8 gives the 100664828 used here, and the Node entry's
		// 33554625 plus 1 gives 33554626, so both sequences have no gaps.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554626)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilterDBL"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664828))
		};
	}


	/// <summary>
	/// Highpass CDB variant, with Accessors 33554627 and 100664836.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abw(ComposablePartDefinition partDefinition)
	{
		// An ExportDefinition[] satisfies the IEnumerable<ExportDefinition> return type, so
		// callers can enumerate the result or cast it back to an array. Its length is always 2.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554627)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilterCDB"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664836))
		};
	}


	/// <summary>
	/// Highpass two-dimensional DBL array variant, with Accessors 33554628 and 100664844.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abx(ComposablePartDefinition partDefinition)
	{
		// The element name EllipticHighpassFilter2DDBLArray keeps 2D inside the name, just after
		// the filter shape. This matches the identity type EllipticHighpassFilter2DDBLArrayNode
		// and is the same placement as abq's lowpass counterpart.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554628)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilter2DDBLArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664844))
		};
	}


	/// <summary>
	/// Highpass single-channel variant, with Accessors 33554629 and 100664852.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aby(ComposablePartDefinition partDefinition)
	{
		// Both entries use exactly the same keys as their counterparts in abr. They differ only in
		// the highpass overload group, the element name, the identity and the numbers.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554629)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilterSingleChannel"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664852))
		};
	}


	/// <summary>
	/// Highpass multiple-channel variant, closing the seven highpass methods with Accessors
	/// 33554630 and 100664860.
	/// </summary>
	internal static IEnumerable<ExportDefinition> abz(ComposablePartDefinition partDefinition)
	{
		// The XmlNamespace value is the same single string in every method, so all the elements
		// these exports describe are matched within one XML namespace.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554630)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticHighpassFilterMultipleChannel"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664860))
		};
	}


	/// <summary>
	/// First bandpass method, for the DBLArray variant. Methods aca through acg all use the
	/// elliptic bandpass overload group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aca(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554631 and 100664868 pick up from abz's 33554630 and 100664860, carrying the
		// sequence across the change of filter shape.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554631)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilterDBLArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664868))
		};
	}


	/// <summary>
	/// Bandpass CDBArray variant, with Accessors 33554632 and 100664876.
	/// </summary>
	internal static IEnumerable<ExportDefinition> acb(ComposablePartDefinition partDefinition)
	{
		// In the highpass and bandpass groups, the variant order is the same: DBLArray, CDBArray,
		// DBL, CDB, 2DDBLArray, SingleChannel, MultipleChannel. So the n-th method of one group
		// maps to the same variant as the n-th method of the other.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554632)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilterCDBArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664876))
		};
	}


	/// <summary>
	/// Bandpass DBL variant, with Accessors 33554633 and 100664884.
	/// </summary>
	internal static IEnumerable<ExportDefinition> acc(ComposablePartDefinition partDefinition)
	{
		// Keys are passed as literal strings, so changing a key, MembertType included, produces
		// metadata under the new name rather than a compile error. Readers looking up the old key
		// would then find nothing.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554633)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilterDBL"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664884))
		};
	}


	/// <summary>
	/// Bandpass CDB variant, with Accessors 33554634 and 100664892.
	/// </summary>
	internal static IEnumerable<ExportDefinition> acd(ComposablePartDefinition partDefinition)
	{
		// The Node entry's ExportTypeIdentity equals its own contract name, while the XML entry's
		// identity names a type with a parameter list. Consumers matching on identity therefore
		// see two different kinds of value from one method.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554634)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilterCDB"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664892))
		};
	}


	/// <summary>
	/// Bandpass two-dimensional DBL array variant, with Accessors 33554635 and 100664900.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ace(ComposablePartDefinition partDefinition)
	{
		// Worked step: acd's 100664892 plus 8 gives the 100664900 used by the XML entry, and
		// 33554634 plus 1 gives 33554635 for the Node entry.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554635)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilter2DDBLArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664900))
		};
	}


	/// <summary>
	/// Bandpass single-channel variant, with Accessors 33554636 and 100664908.
	/// </summary>
	internal static IEnumerable<ExportDefinition> acf(ComposablePartDefinition partDefinition)
	{
		// In each entry, the Accessors number is the last argument, after ContractName and
		// Metadata and, for the XML entry, after MembertType as well.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554636)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilterSingleChannel"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664908))
		};
	}


	/// <summary>
	/// Bandpass multiple-channel variant, the last of the seven bandpass methods, with Accessors
	/// 33554637 and 100664916.
	/// </summary>
	internal static IEnumerable<ExportDefinition> acg(ComposablePartDefinition partDefinition)
	{
		// Nothing here is cached or reused between calls. Each invocation builds both entries
		// anew, with the metadata nested directly as the Metadata argument.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554637)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandpassFilterMultipleChannel"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664916))
		};
	}


	/// <summary>
	/// First bandstop method, for the DBLArray variant. ach, aci and acj share the elliptic
	/// bandstop overload group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ach(ComposablePartDefinition partDefinition)
	{
		// Accessors 33554638 and 100664924 continue from acg's 33554637 and 100664916 across the
		// change from bandpass to bandstop.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554638)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandstopFilterDBLArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandstopFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664924))
		};
	}


	/// <summary>
	/// Bandstop CDBArray variant, with Accessors 33554639 and 100664932.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aci(ComposablePartDefinition partDefinition)
	{
		// The values shown rise strictly in both entries, so no two methods here share an
		// Accessors number. Reusing a value in a new method would break that uniqueness.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554639)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandstopFilterCDBArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandstopFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664932))
		};
	}


	/// <summary>
	/// Bandstop DBL variant, the last method in the file. Its Accessors 33554640 and 100664940 are
	/// the highest values here: 22 steps past abn's 33554618, and 22 × 8 = 176 past abn's
	/// 100664764.
	/// </summary>
	internal static IEnumerable<ExportDefinition> acj(ComposablePartDefinition partDefinition)
	{
		// As in every other method, the second entry lists XmlLocalName first and
		// ExportTypeIdentity last in its metadata. EllipticBandstopFilterDBL matches the type name
		// EllipticBandstopFilterDBLNode.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Elliptic Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554640)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EllipticBandstopFilterDBL"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EllipticBandstopFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664940))
		};
	}
}
