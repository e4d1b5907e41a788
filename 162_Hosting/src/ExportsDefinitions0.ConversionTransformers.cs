/*
 * Builds Managed Extensibility Framework export definitions for a series of composable parts, one
 * static method per part, all exporting the IBasicObjectConversionTransformer contract with
 * CreationPolicy.Shared metadata. Each method hands the part definition it receives to
 * CachingStub0.CreateExportDefinition, together with a nested argument set naming the contract,
 * its metadata and an "Accessors" number, and wraps the single result in a new array. The methods
 * read and write no fields, so no call depends on another and they can run in any order. The 39
 * methods differ only in that number, which climbs from 33554548 to 33554587 and skips 33554552.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Passes partDefinition straight through without any check, so a null part gets whatever
	/// treatment CreateExportDefinition gives it. Its "Accessors" value, 33554548, is the lowest in
	/// the sequence and the base for the arithmetic in the later comments.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ze(ComposablePartDefinition partDefinition)
	{
		// The d call takes its arguments as label-then-value pairs: "ContractName" with the
		// contract string, "Metadata" with the result of c, and "Accessors" with the number.
		// Adding or dropping one argument would shift every later label in this list onto the
		// wrong value.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554548))};
	}
	/// <summary>
	/// Same contract and metadata as ze; only the "Accessors" number changes, to 33554549, one
	/// above ze's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zf(ComposablePartDefinition partDefinition)
	{
		// The ExportTypeIdentity entry repeats the contract string exactly. MEF imports that check
		// type identity compare it as well as the contract name, so editing one string without the
		// other can leave the export unmatched by those imports.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554549))};
	}
	/// <summary>
	/// Returns a freshly allocated one-element array on every call, so callers never share a
	/// collection with an earlier call, and enumerating the result yields exactly one
	/// ExportDefinition. Number 33554550.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zg(ComposablePartDefinition partDefinition)
	{
		// "System.ComponentModel.Composition.CreationPolicy" is the metadata key MEF reads for
		// creation policy. CreationPolicy.Shared asks a container for one instance of the part,
		// reused by every import that instance satisfies.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554550))};
	}
	/// <summary>
	/// Uses 33554551, the last number before the gap in the sequence; zi follows with 33554553.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zh(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554551))};
	}
	/// <summary>
	/// Worked example of the gap: ze through zh take 33554548 plus their position (0 to 3). From zi
	/// onward the value is 33554548 plus position plus one, so zi at position 4 gets 33554548 + 4 +
	/// 1 = 33554553.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zi(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554553))};
	}
	/// <summary>
	/// Gets 33554554, position 5. Like every method in the class it is static and touches no
	/// fields, so concurrent calls share nothing at this level.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554554))};
	}
	/// <summary>
	/// Gets 33554555. The declared return type is IEnumerable&lt;ExportDefinition&gt;, but the
	/// object is an ExportDefinition array. A caller that casts it back could overwrite the
	/// element, but because the array is new per call, that change reaches no other caller.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zk(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554555))};
	}
	/// <summary>
	/// Gets 33554556. MEF compares the namespace-qualified contract string as an ordinal string, so
	/// spelling and letter case must match the importer's contract exactly.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zl(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554556))};
	}
	/// <summary>
	/// Gets 33554557. C# evaluates the nested c call as an argument before d runs, and d before
	/// CreateExportDefinition, so the metadata exists before the outer calls see it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zm(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554557))};
	}
	/// <summary>
	/// Gets 33554558. The array is created only after CreateExportDefinition returns, so if that
	/// call throws, no array is built and the exception reaches the caller of zn unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zn(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554558))};
	}
	/// <summary>
	/// Gets 33554559. The Metadata argument holds exactly two label/value pairs, type identity and
	/// creation policy, and neither varies between methods.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zo(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554559))};
	}
	/// <summary>
	/// Gets 33554560. To add a similar export, copy one of these methods, give it a new name and
	/// the "Accessors" value it needs, and leave the contract and metadata strings as they are.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zp(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554560))};
	}
	/// <summary>
	/// Gets 33554561. Nothing here ties the method to a particular part. Whoever calls it decides
	/// which part definition comes in, so calling the wrong method attaches the wrong "Accessors"
	/// number to that part.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554561))};
	}
	/// <summary>
	/// Gets 33554562, position 13: 33554548 + 13 + 1. The numbers follow the naming sequence ze to
	/// zz and then aaa to aaq, not an ordinal string sort of the names, which would put the aa
	/// names first.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zr(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554562))};
	}
	/// <summary>
	/// Gets 33554563. Every method exports the same contract, and MEF rejects a single-valued
	/// import when several exports match it. These exports therefore suit collection imports once
	/// more than one such part is in a container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zs(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554563))};
	}
	/// <summary>
	/// Gets 33554564, position 15, so 33554548 + 15 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zt(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554564))};
	}
	/// <summary>
	/// Gets 33554565, position 16; the number is a plain integer literal, computed nowhere else in
	/// this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zu(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554565))};
	}
	/// <summary>
	/// Gets 33554566, position 17, so 33554548 + 17 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zv(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554566))};
	}
	/// <summary>
	/// Gets 33554567, position 18. Changing it alters only what d receives under "Accessors"; the
	/// contract and metadata stay the same.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zw(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554567))};
	}
	/// <summary>
	/// Gets 33554568, position 19, so 33554548 + 19 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zx(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554568))};
	}
	/// <summary>
	/// Gets 33554569, position 20.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zy(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554569))};
	}
	/// <summary>
	/// Gets 33554570, position 21, the last of the two-letter names; aaa continues at 33554571 with
	/// no second gap.
	/// </summary>
	internal static IEnumerable<ExportDefinition> zz(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554570))};
	}
	/// <summary>
	/// First three-letter name, position 22, so 33554548 + 22 + 1 = 33554571.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaa(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554571))};
	}
	/// <summary>
	/// Gets 33554572, position 23.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aab(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554572))};
	}
	/// <summary>
	/// Gets 33554573, position 24, so 33554548 + 24 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aac(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554573))};
	}
	/// <summary>
	/// Gets 33554574, position 25; the body is identical to aac apart from this literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aad(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554574))};
	}
	/// <summary>
	/// Gets 33554575, position 26.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aae(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554575))};
	}
	/// <summary>
	/// Gets 33554576, position 27, so 33554548 + 27 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaf(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554576))};
	}
	/// <summary>
	/// Gets 33554577, position 28.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aag(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554577))};
	}
	/// <summary>
	/// Gets 33554578, position 29, so 33554548 + 29 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aah(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554578))};
	}
	/// <summary>
	/// Gets 33554579, position 30.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aai(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554579))};
	}
	/// <summary>
	/// Gets 33554580, position 31; two numbers sharing a value would give two parts the same
	/// "Accessors" entry, so a new method needs a value checked against this list.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554580))};
	}
	/// <summary>
	/// Gets 33554581, position 32.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aak(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554581))};
	}
	/// <summary>
	/// Gets 33554582, position 33, so 33554548 + 33 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aal(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554582))};
	}
	/// <summary>
	/// Gets 33554583, position 34.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aam(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554583))};
	}
	/// <summary>
	/// Gets 33554584, position 35.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aan(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554584))};
	}
	/// <summary>
	/// Gets 33554585, position 36, so 33554548 + 36 + 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aao(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554585))};
	}
	/// <summary>
	/// Gets 33554586, position 37.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aap(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554586))};
	}
	/// <summary>
	/// Last method and highest number: position 38, so 33554548 + 38 + 1 = 33554587. That is 39
	/// above ze's value for 38 steps, because of the single skipped value after zh.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aaq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554587))};
	}
}
