/*
 * Builds Managed Extensibility Framework export definitions for a set of XML parser factory
 * methods, with one static method per XML element name. Each method takes the part definition and
 * lays out name-then-value arguments: the contract name, then a nested metadata list. It passes
 * these with the part to CachingStub0.CreateExportDefinition. The nested list holds the element's
 * local name and namespace as one-element string arrays, an identity string for a factory method
 * taking an IElementCreateInfo, MemberTypes.Method under the key MembertType, and an integer under
 * Accessors. No method touches a field, so the methods share no state and can run in any order,
 * and each call allocates a new array.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Export for the NumberToEngineeringString element. Across this class only three values change
	/// from method to method: the XmlLocalName entry, the method named at the end of
	/// ExportTypeIdentity, and the Accessors integer. The contract name, namespace and MembertType
	/// text are repeated verbatim in all of them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqs(ComposablePartDefinition partDefinition)
	{
		// The outer arguments alternate keys and values: ContractName with its string, then
		// Metadata, whose value is a second, nested name-then-value list. The one ExportDefinition
		// is wrapped in a fixed one-slot array, which meets the IEnumerable return type without an
		// iterator, so a caller always enumerates exactly one element.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"NumberToEngineeringString"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NumberToEngineeringString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100672986))
		};
	}

	/// <summary>
	/// Export for DecimalStringToNumber. Its Accessors value, 100672994, is eight above the
	/// 100672986 used for NumberToEngineeringString. The values keep rising through the class with
	/// no repeats, so copying a method without changing the integer gives two exports the same
	/// value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqt(ComposablePartDefinition partDefinition)
	{
		// XmlLocalName and XmlNamespace take string arrays with one entry each, while
		// ExportTypeIdentity takes a bare string. Keeping those shapes lets every export here
		// carry metadata of the same form.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"DecimalStringToNumber"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DecimalStringToNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100672994))
		};
	}

	/// <summary>
	/// Export for HexadecimalStringToNumber. The element name and the method named in the identity
	/// string are the same text, as in every method of this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqu(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"HexadecimalStringToNumber"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HexadecimalStringToNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673002))
		};
	}

	/// <summary>
	/// Export for OctalStringToNumber, with Accessors 100673010, eight above the hexadecimal entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqv(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"OctalStringToNumber"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.OctalStringToNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673010))
		};
	}

	/// <summary>
	/// Export for FloatingPointStringToNumber. Here the Accessors step is nine (100673010 to
	/// 100673019), not eight, so the integers are not evenly spaced and cannot be worked out from a
	/// method's position in the class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqw(ComposablePartDefinition partDefinition)
	{
		// The explicit object casts box MemberTypes.Method and the Accessors integer before they
		// are passed as metadata values.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"FloatingPointStringToNumber"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FloatingPointStringToNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673019))
		};
	}

	/// <summary>
	/// Export for the ToUpperCase element, whose identity string names a ToUpperCase method taking
	/// an IElementCreateInfo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqx(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"ToUpperCase"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToUpperCase(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673027))
		};
	}

	/// <summary>
	/// Export for ToLowerCase. It differs from ToUpperCase only in the name text and in Accessors,
	/// 100673035 against 100673027.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqy(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"ToLowerCase"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToLowerCase(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673035))
		};
	}

	/// <summary>
	/// Export for Sine. Its Accessors value jumps by nine, from 100673035 to 100673044, another
	/// uneven step.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aqz(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Sine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Sine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673044))
		};
	}

	/// <summary>
	/// Export for Cosine. The step here is ten (100673044 to 100673054), the largest gap between
	/// neighbouring methods in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ara(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Cosine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Cosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673054))
		};
	}

	/// <summary>
	/// Export for Tangent, at 100673063, nine above Cosine. From here the next several methods step
	/// by eight.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arb(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Tangent"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Tangent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673063))
		};
	}

	/// <summary>
	/// Export for Secant. Like each export here, it declares MemberTypes.Method, so the export
	/// describes a method and not a type or property.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arc(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Secant"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Secant(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673071))
		};
	}

	/// <summary>
	/// Export for Cosecant, whose identity string ends in a Cosecant method with an
	/// IElementCreateInfo parameter.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ard(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Cosecant"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Cosecant(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673079))
		};
	}

	/// <summary>
	/// Export for Cotangent, with Accessors 100673087, eight above Cosecant.
	/// </summary>
	internal static IEnumerable<ExportDefinition> are(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Cotangent"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Cotangent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673087))
		};
	}

	/// <summary>
	/// Export for InverseSine. The local name and the identity string's method name stay equal here
	/// too.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arf(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"InverseSine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseSine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673095))
		};
	}

	/// <summary>
	/// Export for InverseCosine. It uses the same contract name and namespace as its neighbours, so
	/// only the local name tells these two elements apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arg(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"InverseCosine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseCosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673103))
		};
	}

	/// <summary>
	/// Export for InverseTangent, with Accessors 100673111.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arh(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"InverseTangent"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseTangent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673111))
		};
	}

	/// <summary>
	/// Export for NaturalLogarithm. A separate export, NaturalLogarithm2, appears further down with
	/// its own identity and integer, so the two names must stay distinct.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ari(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"NaturalLogarithm"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NaturalLogarithm(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673119))
		};
	}

	/// <summary>
	/// Export for LogarithmBase10, with Accessors 100673127, eight above NaturalLogarithm.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"LogarithmBase10"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogarithmBase10(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673127))
		};
	}

	/// <summary>
	/// Export for Exponential. Exponential2 below is a different element name with a different
	/// identity string, not a duplicate of this one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ark(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Exponential"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Exponential(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673135))
		};
	}

	/// <summary>
	/// Export for PowerOf10, whose identity string names a PowerOf10 method with an
	/// IElementCreateInfo parameter.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arl(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"PowerOf10"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PowerOf10(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673143))
		};
	}

	/// <summary>
	/// Export for PowerOfX. The element name ends in X, matching the method named in its identity
	/// string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arm(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"PowerOfX"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PowerOfX(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673151))
		};
	}

	/// <summary>
	/// Export for HyperbolicSine, with Accessors 100673159, eight above PowerOfX.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arn(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"HyperbolicSine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HyperbolicSine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673159))
		};
	}

	/// <summary>
	/// Export for HyperbolicCosine. Its metadata keeps the same key order as every method here:
	/// XmlLocalName, XmlNamespace, ExportTypeIdentity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aro(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"HyperbolicCosine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HyperbolicCosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673167))
		};
	}

	/// <summary>
	/// Export for HyperbolicTangent, with Accessors 100673175.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arp(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"HyperbolicTangent"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HyperbolicTangent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673175))
		};
	}

	/// <summary>
	/// Export for InverseHyperbolicSine. The local name is repeated exactly inside the identity
	/// string's method name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"InverseHyperbolicSine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseHyperbolicSine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673183))
		};
	}

	/// <summary>
	/// Export for InverseHyperbolicCosine, eight above InverseHyperbolicSine at 100673191.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arr(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"InverseHyperbolicCosine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseHyperbolicCosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673191))
		};
	}

	/// <summary>
	/// Export for InverseHyperbolicTangent, at 100673199. This is the last step of eight before two
	/// steps of nine follow.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ars(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"InverseHyperbolicTangent"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseHyperbolicTangent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673199))
		};
	}

	/// <summary>
	/// Export for SineAndCosine. Its Accessors value steps by nine, from 100673199 to 100673208.
	/// </summary>
	internal static IEnumerable<ExportDefinition> art(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"SineAndCosine"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SineAndCosine(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673208))
		};
	}

	/// <summary>
	/// Export for NaturalLogarithm2. Another nine step (100673208 to 100673217) separates it from
	/// SineAndCosine, and it is distinct from the NaturalLogarithm export above.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aru(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"NaturalLogarithm2"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NaturalLogarithm2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673217))
		};
	}

	/// <summary>
	/// Export for Exponential2, with Accessors 100673225, eight above NaturalLogarithm2.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arv(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Exponential2"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Exponential2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673225))
		};
	}

	/// <summary>
	/// Export for PowerOf2, whose identity string names a PowerOf2 method taking an
	/// IElementCreateInfo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arw(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"PowerOf2"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PowerOf2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673233))
		};
	}

	/// <summary>
	/// Export for LogarithmBaseX, with Accessors 100673241.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arx(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"LogarithmBaseX"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogarithmBaseX(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673241))
		};
	}

	/// <summary>
	/// Export for LogarithmBase2. It sits beside LogarithmBase10 and LogarithmBaseX as a separate
	/// element name with its own integer.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ary(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"LogarithmBase2"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogarithmBase2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673249))
		};
	}

	/// <summary>
	/// Export for Sinc, the last method in this class. It carries the highest Accessors value here,
	/// 100673257, eight above LogarithmBase2.
	/// </summary>
	internal static IEnumerable<ExportDefinition> arz(ComposablePartDefinition partDefinition)
	{
		// Like every method above, this returns a new one-element array built from the same
		// contract name, namespace and MembertType. Only the Sinc name, its identity string and
		// its integer differ.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
			{
				"Sinc"
			}, "XmlNamespace", new string[1]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Sinc(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100673257))
		};
	}
}
