/*
 * Builds MEF export definitions, one static method per source-model element, each taking the
 * ComposablePartDefinition that owns the exports and returning a new array of ExportDefinition
 * objects made by CachingStub0.CreateExportDefinition. Most methods return one export under the
 * XmlParserFactoryMethod contract. Its metadata pairs an XML local name in a shared namespace with
 * the identity of a factory member that takes an IElementCreateInfo. Five methods first return an
 * export under the Node contract with an OverloadGroup entry, then the parser export. The methods
 * share no state and may be called in any order, and each call builds its array afresh.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one XmlParserFactoryMethod export for the ToTimeStamp element: XmlLocalName and
	/// XmlNamespace identify the XML element, and ExportTypeIdentity names a ToTimeStamp member
	/// taking a single IElementCreateInfo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetToTimeStampExports(ComposablePartDefinition partDefinition)
	{
		// The arguments to e alternate key then value: ContractName, Metadata, MembertType and
		// Accessors, with the Metadata value given by a nested three-pair call to d.
		// MemberTypes.Method marks the exported member as a method rather than a type, field or
		// property.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "ToTimeStamp" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToTimeStamp(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673544))
		};
	}

	/// <summary>
	/// Builds the FormatDateTimeString parser export; only the local name, the identity string and
	/// the Accessors literal differ from the ToTimeStamp method above.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetFormatDateTimeStringExports(ComposablePartDefinition partDefinition)
	{
		// XmlLocalName and XmlNamespace take string arrays rather than plain strings; each array
		// here holds exactly one entry, and the namespace string is the same in every parser
		// export in this file.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "FormatDateTimeString" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FormatDateTimeString(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673553))
		};
	}

	/// <summary>
	/// Registers the InverseCosecant element as a parser factory method, in the same single-export
	/// layout.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetInverseCosecantExports(ComposablePartDefinition partDefinition)
	{
		// ExportTypeIdentity is the metadata key MEF compares against an import's required type
		// identity, so an importer matches this export only when it asks for this exact method
		// identity as well as the ContractName.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "InverseCosecant" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseCosecant(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673561))
		};
	}

	/// <summary>
	/// Returns the InverseSecant parser export; the array length is one, so a caller enumerating
	/// the result sees exactly one definition.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetInverseSecantExports(ComposablePartDefinition partDefinition)
	{
		// The Accessors literal is passed through unchanged. Across the parser exports these
		// literals are all distinct and rise through the file, for example 100673561 for
		// InverseCosecant, then 100673569 here.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "InverseSecant" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseSecant(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673569))
		};
	}

	/// <summary>
	/// Returns the InverseCotangent parser export with the same four outer keys as its neighbours.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetInverseCotangentExports(ComposablePartDefinition partDefinition)
	{
		// A new array is allocated on every call, so the returned collection itself is never
		// shared between callers; whether the definitions inside it are reused depends on
		// CachingStub0.CreateExportDefinition.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "InverseCotangent" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseCotangent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673577))
		};
	}

	/// <summary>
	/// Builds the HyperbolicCosecant parser export; the XML local name and the member name inside
	/// ExportTypeIdentity are the same word here, as in every parser export in this file.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetHyperbolicCosecantExports(ComposablePartDefinition partDefinition)
	{
		// The identity string includes the parameter list with IElementCreateInfo, so an import
		// must request the full string and not just the member name.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "HyperbolicCosecant" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HyperbolicCosecant(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673585))
		};
	}

	/// <summary>
	/// Returns the HyperbolicSecant parser export; no Node-contract export is produced for this
	/// element, unlike the five methods that return two definitions.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetHyperbolicSecantExports(ComposablePartDefinition partDefinition)
	{
		// partDefinition is forwarded as the first argument so the definition is built for the
		// caller's composable part; a null partDefinition is passed on as it is, because this
		// method does no checking of its own.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "HyperbolicSecant" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HyperbolicSecant(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673593))
		};
	}

	/// <summary>
	/// Returns the HyperbolicCotangent parser export, following the hyperbolic secant entry with
	/// its own local name, identity and Accessors literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetHyperbolicCotangentExports(ComposablePartDefinition partDefinition)
	{
		// The Metadata value is the nested d call, so XmlLocalName, XmlNamespace and
		// ExportTypeIdentity sit together under one key rather than beside ContractName at the
		// outer level.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "HyperbolicCotangent" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.HyperbolicCotangent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673601))
		};
	}

	/// <summary>
	/// Returns the InverseHyperbolicCosecant parser export, built from the same keys and contract
	/// as the two inverse hyperbolic entries that follow it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetInverseHyperbolicCosecantExports(ComposablePartDefinition partDefinition)
	{
		// ContractName is the XmlParserFactoryMethod type name written as a string, which MEF
		// matches by exact string equality against an import's contract name.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "InverseHyperbolicCosecant" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseHyperbolicCosecant(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673609))
		};
	}

	/// <summary>
	/// Returns the InverseHyperbolicSecant parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetInverseHyperbolicSecantExports(ComposablePartDefinition partDefinition)
	{
		// Every value passed here is a literal, so between calls only the partDefinition argument
		// varies.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "InverseHyperbolicSecant" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseHyperbolicSecant(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673617))
		};
	}

	/// <summary>
	/// Returns the InverseHyperbolicCotangent parser export, the last single-export entry before
	/// Square.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetInverseHyperbolicCotangentExports(ComposablePartDefinition partDefinition)
	{
		// This metadata has three entries and no OverloadGroup; that key appears only in the
		// Node-contract exports of this file.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "InverseHyperbolicCotangent" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseHyperbolicCotangent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673625))
		};
	}

	/// <summary>
	/// Returns two exports in order: first a Node-contract export carrying an OverloadGroup, then
	/// the usual XmlParserFactoryMethod export for the Square element, so an enumerating caller
	/// gets the Node definition first.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetSquareExports(ComposablePartDefinition partDefinition)
	{
		// The Node export goes through d rather than e with three pairs and no MembertType entry.
		// Its ExportTypeIdentity equals its contract name, so it matches imports of the Node type,
		// and its OverloadGroup is the element name behind a fixed prefix.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:Square",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33555333)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "Square" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Square(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673634))
		};
	}

	/// <summary>
	/// Returns the YthRootOfX parser export only; unlike Square just above, it has no Node-contract
	/// entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetYthRootOfXExports(ComposablePartDefinition partDefinition)
	{
		// The single definition sits in an array initializer, so a second export for this element
		// would be another CreateExportDefinition call inside these braces, as in the Square
		// method.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "YthRootOfX" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.YthRootOfX(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673643))
		};
	}

	/// <summary>
	/// Returns the IsEmptyArray parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetIsEmptyArrayExports(ComposablePartDefinition partDefinition)
	{
		// MemberTypes.Method comes from System.Reflection and is stored as an enum value, not a
		// string, under the MembertType key.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "IsEmptyArray" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsEmptyArray(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673651))
		};
	}

	internal static IEnumerable<ExportDefinition> GetToDoublePrecisionComplexExports(ComposablePartDefinition partDefinition)
	{
		// The Node export's Accessors literal 33555336 lies in a different numeric range from the
		// parser export's 100673659; within each range no value repeats across the file.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:ToDoublePrecisionComplex",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33555336)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "ToDoublePrecisionComplex" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToDoublePrecisionComplex(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673659))
		};
	}

	/// <summary>
	/// Returns the Node and parser exports for ToSinglePrecisionComplex, laid out exactly like the
	/// double-precision method above it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetToSinglePrecisionComplexExports(ComposablePartDefinition partDefinition)
	{
		// The OverloadGroup string joins the fixed prefix and the element name with a colon; each
		// Node export in this file uses a group named after its own element.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:ToSinglePrecisionComplex",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33555337)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "ToSinglePrecisionComplex" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToSinglePrecisionComplex(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673667))
		};
	}

	/// <summary>
	/// Returns only the parser export for RealAndImaginaryToComplex, while the complex-related
	/// methods on either side also return Node exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetRealAndImaginaryToComplexExports(ComposablePartDefinition partDefinition)
	{
		// The Metadata call gets the same three keys as every other parser export: two
		// array-valued XML keys and the string-valued ExportTypeIdentity.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "RealAndImaginaryToComplex" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RealAndImaginaryToComplex(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673675))
		};
	}

	/// <summary>
	/// Returns both exports for ComplexToRealImaginary, with the Node-contract definition at index
	/// 0 and the parser definition at index 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetComplexToRealImaginaryExports(ComposablePartDefinition partDefinition)
	{
		// Here ExportTypeIdentity is the Node type name rather than a method signature, so this
		// export matches importers that ask for Node-typed values under the Node contract.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:ComplexToRealImaginary",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33555339)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "ComplexToRealImaginary" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ComplexToRealImaginary(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673683))
		};
	}

	/// <summary>
	/// Returns both exports for ComplexConjugate, the last method in the file that returns a
	/// Node-contract export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetComplexConjugateExports(ComposablePartDefinition partDefinition)
	{
		// The Node-contract metadata has two entries, OverloadGroup and ExportTypeIdentity, passed
		// to c, while the outer call passes three pairs to d because it has no MembertType entry.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Node",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"OverloadGroup", "NI:ComplexConjugate",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"),
				"Accessors", 33555340)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "ComplexConjugate" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ComplexConjugate(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673692))
		};
	}

	/// <summary>
	/// Returns the PolarToRealAndImaginary parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetPolarToRealAndImaginaryExports(ComposablePartDefinition partDefinition)
	{
		// The contract name and namespace strings are repeated literally in each method, so
		// changing either means editing every parser export in this file to keep them consistent.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "PolarToRealAndImaginary" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PolarToRealAndImaginary(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673702))
		};
	}

	/// <summary>
	/// Returns the RotateLeftWithCarry parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetRotateLeftWithCarryExports(ComposablePartDefinition partDefinition)
	{
		// The identity string is the type's namespace, the element name and the parenthesised
		// parameter type, the same format every parser export in this file uses.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "RotateLeftWithCarry" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RotateLeftWithCarry(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673713))
		};
	}

	/// <summary>
	/// Returns the RotateRightWithCarry parser export, mirroring the left-rotation method above
	/// with its own local name, identity and Accessors literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetRotateRightWithCarryExports(ComposablePartDefinition partDefinition)
	{
		// Each element name appears twice, once in XmlLocalName and once inside
		// ExportTypeIdentity, so renaming an element means changing both strings together.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "RotateRightWithCarry" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RotateRightWithCarry(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673721))
		};
	}

	/// <summary>
	/// Returns the IsEmptyStringOrPath parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetIsEmptyStringOrPathExports(ComposablePartDefinition partDefinition)
	{
		// The array is returned through an IEnumerable<ExportDefinition> return type, which lets
		// single-export and two-export methods share one signature.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "IsEmptyStringOrPath" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsEmptyStringOrPath(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673729))
		};
	}

	/// <summary>
	/// Returns the IsDecimalDigit parser export, the first of four methods in a row whose element
	/// names start with Is.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetIsDecimalDigitExports(ComposablePartDefinition partDefinition)
	{
		// Like every parser export here, it sets MembertType to MemberTypes.Method; no export in
		// this file uses any other MemberTypes value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "IsDecimalDigit" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsDecimalDigit(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673737))
		};
	}

	/// <summary>
	/// Returns the IsHexadecimalDigit parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetIsHexadecimalDigitExports(ComposablePartDefinition partDefinition)
	{
		// The Accessors literal 100673745 lies between IsDecimalDigit's 100673737 and
		// IsOctalDigit's 100673753, following the order in which the methods appear in the file.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "IsHexadecimalDigit" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsHexadecimalDigit(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673745))
		};
	}

	/// <summary>
	/// Returns the IsOctalDigit parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetIsOctalDigitExports(ComposablePartDefinition partDefinition)
	{
		// Every XmlLocalName in this file appears in exactly one parser export, so no two
		// definitions here share a contract and element name.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "IsOctalDigit" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsOctalDigit(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673753))
		};
	}

	/// <summary>
	/// Returns the IsWhiteSpace parser export, the last of the four Is-prefixed methods in a row.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetIsWhiteSpaceExports(ComposablePartDefinition partDefinition)
	{
		// The XmlNamespace array repeats the single namespace string used by every other parser
		// export, so all elements in this file are registered under one namespace.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "IsWhiteSpace" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsWhiteSpace(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673761))
		};
	}

	/// <summary>
	/// Returns the Stop parser export, registered only under the XmlParserFactoryMethod contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetStopExports(ComposablePartDefinition partDefinition)
	{
		// Apart from the element name and the Accessors literal 100673769, the arguments match
		// those of the method above.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "Stop" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Stop(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673769))
		};
	}

	/// <summary>
	/// Returns the PickLine parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetPickLineExports(ComposablePartDefinition partDefinition)
	{
		// The arguments differ from Stop just above only in the element name and the Accessors
		// literal 100673777.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "PickLine" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PickLine(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673777))
		};
	}

	/// <summary>
	/// Returns the ClusterToArray parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetClusterToArrayExports(ComposablePartDefinition partDefinition)
	{
		// As with every single-export method here, the array has length one, so the result never
		// includes a Node-contract export.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "ClusterToArray" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ClusterToArray(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673785))
		};
	}

	/// <summary>
	/// Returns the TypeCast parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetTypeCastExports(ComposablePartDefinition partDefinition)
	{
		// The identity string gives the full member name with its parameter type, and the element
		// name TypeCast appears both there and in XmlLocalName.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "TypeCast" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TypeCast(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673793))
		};
	}

	/// <summary>
	/// Returns the CoerceToType parser export, the last method in the file; its Accessors literal
	/// 100673801 is the highest among the parser exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetCoerceToTypeExports(ComposablePartDefinition partDefinition)
	{
		// The class has no fields, so this result, like that of every method here, depends only on
		// its literals and the partDefinition passed in.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "CoerceToType" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CoerceToType(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100673801))
		};
	}
}
