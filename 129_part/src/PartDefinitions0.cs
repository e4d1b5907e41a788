/*
 * Supplies composable part definitions for System.ComponentModel.Composition, one per static
 * method, each made by a single call to CachingStub0.CreatePartDefinition. Each call passes three
 * arguments. The first is a StandardDictionaryGeneratorStub result built from a "PartType" number,
 * plus a nested "Metadata" entry for some parts. The second is the address of an
 * ImportsDefinitions0 method, or zero. The third is the address of an ExportsDefinitions0 method.
 * These methods are passed as unmanaged function pointers and are never called here, so when and
 * how often they run is up to CreatePartDefinition. The class stores nothing, so its methods can
 * be called in any order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Each method's result depends only on the literals and method addresses written in its body. The
/// PartType numbers ascend in declaration order from k to bk. No two methods name the same export
/// method or the same import method.
/// </summary>
public static class PartDefinitions0
{
	/// <summary>
	/// This is the simplest form, which most methods below repeat: b gets only the "PartType" key
	/// and a number, the import slot is (nint)0L, and the export slot is the address of
	/// ExportsDefinitions0.bl.
	/// </summary>
	public static unsafe ComposablePartDefinition k()
	{
		// Taking &ExportsDefinitions0.bl is only allowed in an unsafe context, which is why the
		// method is marked unsafe. The delegate* type must match bl exactly, with one
		// ComposablePartDefinition parameter and an IEnumerable<ExportDefinition> return, or this
		// line will not compile. The cast to nint then hands CreatePartDefinition the raw address.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554437), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bl));
	}

	public static unsafe ComposablePartDefinition l()
	{
		// This matches k except for the number 33554438 and the export method bm. Only these two
		// values tell neighbouring parts apart, so a copied method that changes one of them but
		// not the other gives two definitions with the same PartType or the same export source.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554438), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bm));
	}

	public static unsafe ComposablePartDefinition m()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554439), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bn));
	}

	/// <summary>
	/// This is the first method that passes both callbacks: ImportsDefinitions0.dm fills the import
	/// slot instead of zero. The first argument moves to c, called with "Metadata" and then
	/// "PartType" 33554440. The "Metadata" value is an inner b result that carries the
	/// CreationPolicy key set to CreationPolicy.Shared.
	/// </summary>
	public static unsafe ComposablePartDefinition n()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554440), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dm), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bo));
	}

	/// <summary>
	/// Calls c inside c to put two entries under "Metadata": "CodeReadiness" and
	/// "ExportIdentifier", with the identifier string passed exactly as written. The CodeReadiness
	/// value is cast from the literal 3, so renumbering that enum silently changes which member
	/// this metadata carries, and no compile error appears.
	/// </summary>
	public static unsafe ComposablePartDefinition o()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("CodeReadiness", (NationalInstruments.Core.CodeReadiness)3, "ExportIdentifier", "{67D9FC2A-7BC0-4E87- 9156 -CFB0B5291986}"), "PartType", 33554443), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dn), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bp));
	}

	public static unsafe ComposablePartDefinition p()
	{
		// Passes an import callback, ImportsDefinitions0.dp, but no "Metadata" entry. The import
		// slot and the metadata nesting vary independently, so the first argument stays in the
		// plain b form here.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554446), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dp), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bq));
	}

	public static unsafe ComposablePartDefinition q()
	{
		// Converting 0L to nint puts a zero address in the import slot. What CreatePartDefinition
		// does with a zero address is decided inside that method, not here.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554449), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.br));
	}

	public static unsafe ComposablePartDefinition r()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554452), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bs));
	}

	public static unsafe ComposablePartDefinition s()
	{
		// The import and export methods are named directly (dq and bt here). Renaming one of them,
		// or changing its parameter or return type, breaks this line at compile time rather than
		// when the part is composed.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554455), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dq), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bt));
	}

	public static unsafe ComposablePartDefinition t()
	{
		// Same shape as s, one step on: PartType 33554456 with import method dr and export method
		// bu.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554456), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dr), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bu));
	}

	public static unsafe ComposablePartDefinition u()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554458), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bv));
	}

	public static unsafe ComposablePartDefinition v()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554459), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ds), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bw));
	}

	public static unsafe ComposablePartDefinition w()
	{
		// Passes an import callback (dt) with no metadata, under PartType 33554461.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554461), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dt), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bx));
	}

	public static unsafe ComposablePartDefinition x()
	{
		// This is the only method that pairs the Shared creation policy with a second inner key,
		// "RootContainer", through an inner c call instead of b. Unlike n, it passes zero for
		// imports.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554467), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bz));
	}

	public static unsafe ComposablePartDefinition y()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554469), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ca));
	}

	public static unsafe ComposablePartDefinition z()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554473), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cb));
	}

	public static unsafe ComposablePartDefinition aa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554477), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cc));
	}

	public static unsafe ComposablePartDefinition ab()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554480), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cd));
	}

	public static unsafe ComposablePartDefinition ac()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554511), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ce));
	}

	public static unsafe ComposablePartDefinition ad()
	{
		// Puts Shared under "Metadata" but passes zero for imports, as x does. The other Shared
		// parts (n, af, am, az and ba) each pass an import callback.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554516), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cf));
	}

	public static unsafe ComposablePartDefinition ae()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554517), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cg));
	}

	public static unsafe ComposablePartDefinition af()
	{
		// Same shape as n: Shared under "Metadata" plus an import callback, here
		// ImportsDefinitions0.du, with PartType 33554524.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554524), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.du), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ch));
	}

	public static unsafe ComposablePartDefinition ag()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554536), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ci));
	}

	public static unsafe ComposablePartDefinition ah()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554557), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cj));
	}

	public static unsafe ComposablePartDefinition ai()
	{
		// Passes an import callback (dv) without any metadata. Its export method ck follows cj
		// from ah, keeping the export names in declaration order.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554559), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dv), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ck));
	}

	public static unsafe ComposablePartDefinition aj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554569), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cl));
	}

	public static unsafe ComposablePartDefinition ak()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554570), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cm));
	}

	public static unsafe ComposablePartDefinition al()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554571), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cn));
	}

	public static unsafe ComposablePartDefinition am()
	{
		// This Shared part passes import method dw and export method co, under PartType 33554576.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554576), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dw), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.co));
	}

	public static unsafe ComposablePartDefinition an()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554577), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cp));
	}

	public static unsafe ComposablePartDefinition ao()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554578), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cq));
	}

	public static unsafe ComposablePartDefinition ap()
	{
		// Import method dx and export method cr with no metadata. The next part, aq, jumps to
		// PartType 33554626, and the code does not rely on the numbers being consecutive.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554584), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dx), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cr));
	}

	public static unsafe ComposablePartDefinition aq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554626), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cs));
	}

	public static unsafe ComposablePartDefinition ar()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554628), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ct));
	}

	public static unsafe ComposablePartDefinition at()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554631), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cu));
	}

	public static unsafe ComposablePartDefinition au()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554637), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cv));
	}

	public static unsafe ComposablePartDefinition av()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554643), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cw));
	}

	public static unsafe ComposablePartDefinition aw()
	{
		// Passes an import callback (dy) and no metadata, under PartType 33554649.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554649), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dy), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cx));
	}

	public static unsafe ComposablePartDefinition ax()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554720), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cy));
	}

	public static unsafe ComposablePartDefinition ay()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554723), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cz));
	}

	public static unsafe ComposablePartDefinition az()
	{
		// Shared under "Metadata" with import method dz and export method da. From here the export
		// names move on to the d range.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554728), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dz), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.da));
	}

	public static unsafe ComposablePartDefinition ba()
	{
		// Same nesting as az, one part later: PartType 33554731, import method ea, export method
		// db.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554731), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ea), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.db));
	}

	public static unsafe ComposablePartDefinition bb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554740), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dc));
	}

	public static unsafe ComposablePartDefinition bc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554747), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dd));
	}

	public static unsafe ComposablePartDefinition bd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554752), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.de));
	}

	public static unsafe ComposablePartDefinition be()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554764), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.df));
	}

	public static unsafe ComposablePartDefinition bf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554769), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dg));
	}

	public static unsafe ComposablePartDefinition bg()
	{
		// "Metadata" holds only "ExportIdentifier", set by a single inner b call rather than c,
		// alongside import method eb. Compare o, which sets the same key together with
		// CodeReadiness.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{9FB4B324-A39C-4301-8F98-0ADA5B8A04CA}"), "PartType", 33554896), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.eb), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dh));
	}

	public static unsafe ComposablePartDefinition bh()
	{
		// This is the only part in the class that names CreationPolicy.NonShared; every other
		// creation policy here is Shared.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554897), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ec), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.di));
	}

	public static unsafe ComposablePartDefinition bi()
	{
		// This is the last part to pass an import callback (ed); bj and bk after it pass zero.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554903), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ed), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dj));
	}

	public static unsafe ComposablePartDefinition bj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554915), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dk));
	}

	public static unsafe ComposablePartDefinition bk()
	{
		// This is the final part, with PartType 33554934, export method dl and no imports. Its
		// export name ends the run that began with bl in k.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554934), (nint)0L, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dl));
	}
}
