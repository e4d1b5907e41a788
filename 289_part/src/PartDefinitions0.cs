/*
 * Builds MEF ComposablePartDefinition objects, one per static method, each from a metadata
 * dictionary plus pointers to the static methods that supply the part's import and export
 * definitions. Every method passes three arguments to CachingStub0.CreatePartDefinition. The first
 * is a dictionary from StandardDictionaryGeneratorStub: b for one key/value pair, c for two. The
 * second is a function pointer into ImportsDefinitions0, or IntPtr.Zero. The third is a function
 * pointer into ExportsDefinitions0. The methods share no state, the PartType integers rise
 * strictly from k to aq, and no two methods share an imports or exports method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;


/// <summary>
/// Holds no fields, and every member's body is a single CreatePartDefinition call. A new part
/// therefore follows the same shape, with its own PartType value and its own imports and exports
/// pointers.
/// </summary>
public static class PartDefinitions0
{
	/// <summary>
	/// Nests two entries under Metadata: the creation policy set to CreationPolicy.Shared and an
	/// ExportIdentifier string, while PartType sits beside Metadata at the top level. l reuses the
	/// same ExportIdentifier string but leaves the creation policy out, so the two parts differ in
	/// that entry and in PartType.
	/// </summary>
	public static unsafe ComposablePartDefinition k()
	{
		// Taking &ImportsDefinitions0.ca needs the unsafe context. The cast to the typed delegate*
		// is where the compiler checks that ca takes a ComposablePartDefinition and returns
		// IEnumerable<ImportDefinition>. After the cast to IntPtr, the value no longer carries
		// that signature.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "{512CD4C5-18CE-4436-883B-72BCC388516E}"), "PartType", 33554436), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ca), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ar));
	}

	public static unsafe ComposablePartDefinition l()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{512CD4C5-18CE-4436-883B-72BCC388516E}"), "PartType", 33554437), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cb), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.at));
	}

	public static unsafe ComposablePartDefinition m()
	{
		// Metadata here is only the PartType pair, so b builds the whole dictionary and no nested
		// Metadata entry is passed.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554439), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cc), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.au));
	}

	public static unsafe ComposablePartDefinition n()
	{
		// Passes IntPtr.Zero in the imports slot where other methods pass an ImportsDefinitions0
		// pointer. The exports pointer is still set, as it is in every method of this class.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554441), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.av));
	}

	public static unsafe ComposablePartDefinition o()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554442), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cd), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aw));
	}

	public static unsafe ComposablePartDefinition p()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554445), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ax));
	}

	public static unsafe ComposablePartDefinition q()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554457), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ay));
	}

	public static unsafe ComposablePartDefinition r()
	{
		// Same shape as l but with a different ExportIdentifier string. As with l, the inner
		// Metadata dictionary holds just that one entry, so b builds it and c builds the outer one
		// around it.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}"), "PartType", 33554462), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ce), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.az));
	}

	public static unsafe ComposablePartDefinition s()
	{
		// The nested Metadata dictionary carries only the creation policy, set to Shared, and no
		// ExportIdentifier; both imports and exports pointers are supplied.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554466), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cf), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ba));
	}

	public static unsafe ComposablePartDefinition t()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554474), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bb));
	}

	public static unsafe ComposablePartDefinition u()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554475), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bc));
	}

	public static unsafe ComposablePartDefinition v()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554488), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bd));
	}

	public static unsafe ComposablePartDefinition w()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554489), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cg), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.be));
	}

	public static unsafe ComposablePartDefinition x()
	{
		// Combines the Shared creation policy entry with IntPtr.Zero for imports, unlike s, which
		// also supplies an imports pointer.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554491), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bf));
	}

	public static unsafe ComposablePartDefinition y()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554492), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bg));
	}

	public static unsafe ComposablePartDefinition z()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554502), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bh));
	}

	public static unsafe ComposablePartDefinition aa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554503), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bi));
	}

	public static unsafe ComposablePartDefinition ab()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554505), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bj));
	}

	public static unsafe ComposablePartDefinition ac()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554515), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bk));
	}

	public static unsafe ComposablePartDefinition ad()
	{
		// The plain case: PartType alone as metadata, built with b, with both an imports and an
		// exports pointer set.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554517), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ch), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bl));
	}

	public static unsafe ComposablePartDefinition ae()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554520), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ci), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bm));
	}

	public static unsafe ComposablePartDefinition af()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554526), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cj), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bn));
	}

	public static unsafe ComposablePartDefinition ag()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554529), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bo));
	}

	public static unsafe ComposablePartDefinition ah()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554550), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ck), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bp));
	}

	public static unsafe ComposablePartDefinition ai()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554553), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bq));
	}

	public static unsafe ComposablePartDefinition aj()
	{
		// The only part here that has an ExportIdentifier and no imports pointer. Its identifier
		// string differs from the one shared by k and l and from the one used by r.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{CD495DFC-548F-4F9A-A25F-56A61A8A4786}"), "PartType", 33554566), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.br));
	}

	public static unsafe ComposablePartDefinition ak()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554608), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bs));
	}

	public static unsafe ComposablePartDefinition al()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554640), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cl), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bt));
	}

	public static unsafe ComposablePartDefinition am()
	{
		// The only method in this class that sets the creation policy to CreationPolicy.NonShared.
		// It does so through the nested Metadata dictionary, under the same key that k, s and x
		// use for Shared.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554642), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cm), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bu));
	}

	public static unsafe ComposablePartDefinition an()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554644), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cn), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bv));
	}

	public static unsafe ComposablePartDefinition ao()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554645), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.co), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bw));
	}

	public static unsafe ComposablePartDefinition ap()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554649), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cp), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bx));
	}

	public static unsafe ComposablePartDefinition aq()
	{
		// Last method and highest PartType, pairing ImportsDefinitions0.cq with
		// ExportsDefinitions0.bz. A part added after it keeps the ascending PartType order only
		// with a value above 33554659.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554659), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cq), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bz));
	}
}
