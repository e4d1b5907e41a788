/*
 * Builds the MEF export definitions for the waveform nodes of the VI source model.
 * CreateWaveformNodeExports takes a node's overload group, XML local name and two integers and
 * produces two exports on the same part: one under the Node contract, and one under the
 * XmlParserFactoryMethod contract marked as a method. The wrappers below differ only in the values
 * they pass. Each wrapper is called from the ExportDefinitions getter of the node class with the
 * same name, which passes the node itself as the part. A new array is built on every call, so
 * those getters return a fresh collection on each read.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns a two-element array in a fixed order: the node export first, then the factory
	/// export. Both exports use the given part. The local name feeds both the XML metadata and the
	/// constructor identity, and the two integers are boxed unchanged into the Accessors entries.
	/// </summary>
	private static IEnumerable<ExportDefinition> CreateWaveformNodeExports(ComposablePartDefinition part, string overloadGroup, string xmlLocalName, int nodeAccessors, int factoryAccessors)
	{
		// The node contract name is also used as ExportTypeIdentity in the node metadata, so the
		// two are equal by construction.
		string nodeContractName = "NationalInstruments.SourceModel.Node";
		string factoryContractName = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod";
		// For xmlLocalName "WaveformArraySize" this yields
		// "NationalInstruments.VI.SourceModel.WaveformArraySize(NationalInstruments.SourceModel.IElementCreateInfo)",
		// which is the constructor signature that node class declares. Renaming a node class or
		// changing its constructor parameter puts this string out of step unless the local name
		// passed in changes with it.
		string constructorIdentity = "NationalInstruments.VI.SourceModel." + xmlLocalName + "(NationalInstruments.SourceModel.IElementCreateInfo)";

		// The node metadata pairs the overload group with the node contract name, and both values
		// are plain strings.
		var nodeMetadata = StandardDictionaryGeneratorStub.c("OverloadGroup", overloadGroup, "ExportTypeIdentity", nodeContractName);
		// Unlike the node metadata, the factory metadata wraps the local name and the XML
		// namespace in one-element string arrays. It also uses the constructor identity, not a
		// contract name, as ExportTypeIdentity. The namespace literal is the same for every node
		// built here.
		var factoryMetadata = StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { xmlLocalName }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", constructorIdentity);

		// The accessor integers are cast to object so they can sit beside the string and
		// dictionary values. Only the factory export adds the MembertType entry, set to
		// MemberTypes.Method.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", nodeContractName, "Metadata", nodeMetadata, "Accessors", (object)nodeAccessors)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", factoryContractName, "Metadata", factoryMetadata, "MembertType", (object)MemberTypes.Method, "Accessors", (object)factoryAccessors))
		};
	}

	/// <summary>
	/// Each wrapper passes "NI:" plus its local name without the Waveform prefix as the overload
	/// group, so this one passes NI:IsGreaterOrEqualTo0. The integer pairs differ from wrapper to
	/// wrapper and are passed on without checks.
	/// </summary>
	internal static IEnumerable<ExportDefinition> WaveformIsGreaterOrEqualTo0Exports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:IsGreaterOrEqualTo0", "WaveformIsGreaterOrEqualTo0", 33554918, 100669126);
	}

	internal static IEnumerable<ExportDefinition> WaveformIsLessOrEqualTo0Exports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:IsLessOrEqualTo0", "WaveformIsLessOrEqualTo0", 33554919, 100669135);
	}

	internal static IEnumerable<ExportDefinition> WaveformIsNotEqualTo0Exports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:IsNotEqualTo0", "WaveformIsNotEqualTo0", 33554920, 100669144);
	}

	internal static IEnumerable<ExportDefinition> WaveformIsGreaterThan0Exports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:IsGreaterThan0", "WaveformIsGreaterThan0", 33554921, 100669153);
	}

	internal static IEnumerable<ExportDefinition> WaveformIsLessThan0Exports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:IsLessThan0", "WaveformIsLessThan0", 33554922, 100669162);
	}

	internal static IEnumerable<ExportDefinition> WaveformArraySizeExports(ComposablePartDefinition part)
	{
		// Traced: the node export gets overload group NI:ArraySize and Accessors 33554923, and the
		// factory export gets local name WaveformArraySize and Accessors 100669171.
		return CreateWaveformNodeExports(part, "NI:ArraySize", "WaveformArraySize", 33554923, 100669171);
	}

	internal static IEnumerable<ExportDefinition> WaveformMaxAndMinExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:MaxAndMin", "WaveformMaxAndMin", 33554924, 100669181);
	}

	internal static IEnumerable<ExportDefinition> WaveformArraySubsetExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ArraySubset", "WaveformArraySubset", 33554925, 100669190);
	}

	internal static IEnumerable<ExportDefinition> WaveformAddArrayElementsExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:AddArrayElements", "WaveformAddArrayElements", 33554926, 100669201);
	}

	internal static IEnumerable<ExportDefinition> WaveformMultiplyArrayElementsExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:MultiplyArrayElements", "WaveformMultiplyArrayElements", 33554927, 100669211);
	}

	internal static IEnumerable<ExportDefinition> WaveformToByteIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToByteInteger", "WaveformToByteInteger", 33554928, 100669221);
	}

	internal static IEnumerable<ExportDefinition> WaveformToWordIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToWordInteger", "WaveformToWordInteger", 33554929, 100669230);
	}

	internal static IEnumerable<ExportDefinition> WaveformToLongIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToLongInteger", "WaveformToLongInteger", 33554930, 100669239);
	}

	internal static IEnumerable<ExportDefinition> WaveformToUnsignedByteIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToUnsignedByteInteger", "WaveformToUnsignedByteInteger", 33554931, 100669248);
	}

	internal static IEnumerable<ExportDefinition> WaveformToUnsignedWordIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToUnsignedWordInteger", "WaveformToUnsignedWordInteger", 33554932, 100669257);
	}

	internal static IEnumerable<ExportDefinition> WaveformToUnsignedLongIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToUnsignedLongInteger", "WaveformToUnsignedLongInteger", 33554933, 100669266);
	}

	internal static IEnumerable<ExportDefinition> WaveformToSinglePrecisionFloatExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToSinglePrecisionFloat", "WaveformToSinglePrecisionFloat", 33554934, 100669275);
	}

	internal static IEnumerable<ExportDefinition> WaveformToDoublePrecisionFloatExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToDoublePrecisionFloat", "WaveformToDoublePrecisionFloat", 33554935, 100669284);
	}

	internal static IEnumerable<ExportDefinition> WaveformToQuadIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToQuadInteger", "WaveformToQuadInteger", 33554936, 100669293);
	}

	internal static IEnumerable<ExportDefinition> WaveformToUnsignedQuadIntegerExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToUnsignedQuadInteger", "WaveformToUnsignedQuadInteger", 33554937, 100669302);
	}

	internal static IEnumerable<ExportDefinition> WaveformToDoublePrecisionComplexExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToDoublePrecisionComplex", "WaveformToDoublePrecisionComplex", 33554938, 100669311);
	}

	internal static IEnumerable<ExportDefinition> WaveformToSinglePrecisionComplexExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ToSinglePrecisionComplex", "WaveformToSinglePrecisionComplex", 33554939, 100669320);
	}

	internal static IEnumerable<ExportDefinition> WaveformComplexToRealImaginaryExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ComplexToRealImaginary", "WaveformComplexToRealImaginary", 33554940, 100669329);
	}

	internal static IEnumerable<ExportDefinition> WaveformComplexConjugateExports(ComposablePartDefinition part)
	{
		return CreateWaveformNodeExports(part, "NI:ComplexConjugate", "WaveformComplexConjugate", 33554941, 100669338);
	}
}
