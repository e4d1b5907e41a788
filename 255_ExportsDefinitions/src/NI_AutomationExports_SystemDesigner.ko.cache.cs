/*
 * Builds Managed Extensibility Framework part definitions. Each static method makes a single
 * CreatePartDefinition call and returns its result. Every call passes three arguments: a metadata
 * value built by StandardDictionaryGeneratorStub that includes a "PartType" number, then either
 * IntPtr.Zero or the address of an ImportsDefinitions0 method, then the address of an
 * ExportsDefinitions0 method. The addresses are managed function pointers cast to nint, so the
 * callee receives raw addresses rather than delegates. The methods share no fields, and none calls
 * another, so they can be invoked in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static unsafe partial class PartDefinitions0
{
	/// <summary>
	/// Most methods here share this plain shape. The metadata argument comes from
	/// StandardDictionaryGeneratorStub.b, given only the key "PartType" and this part's number. The
	/// import argument is IntPtr.Zero, so no import-list function is passed for this part.
	/// </summary>
	public static ComposablePartDefinition k()
	{
		// Taking &ExportsDefinitions0.rv is allowed only because the class is marked unsafe and
		// the target is static. The cast to the delegate* type checks the target's signature at
		// compile time: it must take a ComposablePartDefinition and return
		// IEnumerable<ExportDefinition>. The further cast to nint then drops that type
		// information, so the callee gets a plain integer.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554436), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.rv);
	}
	/// <summary>
	/// Same shape as k; only the PartType number and the export method differ. The number passed
	/// under "PartType" differs in every method and rises from top to bottom, from 33554436 in k to
	/// 33554581 in bq. A duplicated or out-of-order number therefore stands out when scanning the
	/// class.
	/// </summary>
	public static ComposablePartDefinition l()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554437), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.rw);
	}
	/// <summary>
	/// This is the first part that supplies imports. Here the metadata argument comes from
	/// StandardDictionaryGeneratorStub.c, which receives the key "Metadata" with the result of b
	/// for the CreationPolicy key, then the key "PartType" with the number. In MEF,
	/// CreationPolicy.Shared is the setting under which a container hands out one instance of the
	/// part rather than a new one per request.
	/// </summary>
	public static ComposablePartDefinition m()
	{
		// The second argument is the address of ImportsDefinitions0.ajz, cast like the export
		// pointer but to a function returning IEnumerable<ImportDefinition>. Both pointers end up
		// as nint, so swapping the two argument positions would still compile. Only the individual
		// delegate* casts check each target's signature.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554438), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ajz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.rx);
	}
	/// <summary>
	/// Same Shared-with-imports shape as m. The numbers jump from 33554438 to 33554443 here, so not
	/// every value in the range appears in this class.
	/// </summary>
	public static ComposablePartDefinition n()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554443), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aka, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ry);
	}
	/// <summary>
	/// This is the only part whose inner metadata key is "ExportIdentifier" instead of the creation
	/// policy. The value is a fixed GUID-formatted string, and no CreationPolicy entry is passed
	/// for this part.
	/// </summary>
	public static ComposablePartDefinition o()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{0A7D75B8-6132-4F4A-AD29-D4A81E5191BA}"), "PartType", 33554451), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.akb, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.rz);
	}
	/// <summary>
	/// In MEF, CreationPolicy.NonShared asks the container for a fresh instance of the part for
	/// each request. p and x are the only parts with this policy that also supply an import
	/// function.
	/// </summary>
	public static ComposablePartDefinition p()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554453), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.akc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sa);
	}
	public static ComposablePartDefinition q()
	{
		// Here IntPtr.Zero fills the import slot with the null pointer value. Code that reads this
		// argument has to treat zero as "no imports" rather than call through it.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554457), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sb);
	}
	/// <summary>
	/// r and s repeat the Shared-with-imports shape of m. Across the class, the import methods run
	/// ajz, aka, akb, akc, akd, ake, akf, akg in call order, one per part that supplies imports.
	/// </summary>
	public static ComposablePartDefinition r()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554458), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.akd, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sc);
	}
	/// <summary>
	/// The number skips 33554459 between r and s; the import method is ake and the export method is
	/// sd.
	/// </summary>
	public static ComposablePartDefinition s()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554460), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ake, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sd);
	}
	/// <summary>
	/// t, u and v use the plain shape with consecutive numbers 33554461 to 33554463. Each export
	/// method is the next name in the rv, rw, rx … sequence that runs through the whole class.
	/// </summary>
	public static ComposablePartDefinition t()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554461), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.se);
	}
	public static ComposablePartDefinition u()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554462), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sf);
	}
	public static ComposablePartDefinition v()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554463), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sg);
	}
	/// <summary>
	/// The number skips 33554464 between v and w, although the export method sh still directly
	/// follows sg.
	/// </summary>
	public static ComposablePartDefinition w()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554465), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sh);
	}
	/// <summary>
	/// This is the second and last NonShared part with imports, using akf for imports and si for
	/// exports under number 33554467.
	/// </summary>
	public static ComposablePartDefinition x()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554467), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.akf, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.si);
	}
	/// <summary>
	/// y is the last part with an import function and the last with CreationPolicy.Shared. Every
	/// later method passes IntPtr.Zero in the import slot.
	/// </summary>
	public static ComposablePartDefinition y()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554473), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.akg, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sj);
	}
	/// <summary>
	/// z closes the first run of numbers at 33554474. The next method, aa, starts again at
	/// 33554525.
	/// </summary>
	public static ComposablePartDefinition z()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554474), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sk);
	}
	/// <summary>
	/// From here to the end of the class, every part uses the plain shape except ap. The export
	/// names keep increasing by one step per method, sl here up to ua in bq.
	/// </summary>
	public static ComposablePartDefinition aa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554525), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sl);
	}
	public static ComposablePartDefinition ab()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554526), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sm);
	}
	public static ComposablePartDefinition ac()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554527), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sn);
	}
	public static ComposablePartDefinition ad()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554528), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.so);
	}
	/// <summary>
	/// The numbers skip from 33554528 in ad to 33554537 here, then 33554538 is also skipped before
	/// af.
	/// </summary>
	public static ComposablePartDefinition ae()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554537), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sp);
	}
	public static ComposablePartDefinition af()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554539), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sq);
	}
	public static ComposablePartDefinition ag()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554540), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sr);
	}
	/// <summary>
	/// ah skips 33554541; ai through ao then take consecutive numbers 33554543 to 33554549.
	/// </summary>
	public static ComposablePartDefinition ah()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554542), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ss);
	}
	public static ComposablePartDefinition ai()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554543), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.st);
	}
	public static ComposablePartDefinition aj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554544), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.su);
	}
	public static ComposablePartDefinition ak()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554545), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sv);
	}
	public static ComposablePartDefinition al()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554546), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sw);
	}
	public static ComposablePartDefinition am()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554547), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sx);
	}
	public static ComposablePartDefinition an()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554548), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sy);
	}
	public static ComposablePartDefinition ao()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554549), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.sz);
	}
	/// <summary>
	/// This is the only part that passes a creation-policy entry while leaving the import slot at
	/// IntPtr.Zero. NonShared is wrapped through c exactly as in p and x, but no import function is
	/// given.
	/// </summary>
	public static ComposablePartDefinition ap()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554552), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ta);
	}
	/// <summary>
	/// After ap's 33554552, the numbers skip to 33554555. From aq through bf, each part's number is
	/// one more than the last.
	/// </summary>
	public static ComposablePartDefinition aq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554555), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tb);
	}
	public static ComposablePartDefinition ar()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554556), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tc);
	}
	/// <summary>
	/// Method names jump from ar to at, but the export sequence continues without a gap: ar points
	/// to tc and at points to td, with numbers 33554556 and 33554557.
	/// </summary>
	public static ComposablePartDefinition at()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554557), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.td);
	}
	public static ComposablePartDefinition au()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554558), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.te);
	}
	public static ComposablePartDefinition av()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554559), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tf);
	}
	public static ComposablePartDefinition aw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554560), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tg);
	}
	public static ComposablePartDefinition ax()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554561), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.th);
	}
	public static ComposablePartDefinition ay()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554562), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ti);
	}
	/// <summary>
	/// Each of these methods builds its own metadata argument and its own pointer casts at call
	/// time. No value is stored in a field of this class between calls.
	/// </summary>
	public static ComposablePartDefinition az()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554563), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tj);
	}
	public static ComposablePartDefinition ba()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554564), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tk);
	}
	public static ComposablePartDefinition bb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554565), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tl);
	}
	public static ComposablePartDefinition bc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554566), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tm);
	}
	public static ComposablePartDefinition bd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554567), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tn);
	}
	public static ComposablePartDefinition be()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554568), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.to);
	}
	public static ComposablePartDefinition bf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554569), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tp);
	}
	/// <summary>
	/// The number 33554570 is skipped between bf and bg. The numbers from bg to bq are then
	/// consecutive, 33554571 to 33554581.
	/// </summary>
	public static ComposablePartDefinition bg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554571), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tq);
	}
	public static ComposablePartDefinition bh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554572), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tr);
	}
	public static ComposablePartDefinition bi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554573), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ts);
	}
	public static ComposablePartDefinition bj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554574), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tt);
	}
	public static ComposablePartDefinition bk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554575), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tu);
	}
	/// <summary>
	/// Like its neighbours, bl passes only the PartType entry and no creation policy, so no
	/// CreationPolicy key appears in its metadata argument.
	/// </summary>
	public static ComposablePartDefinition bl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554576), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tv);
	}
	public static ComposablePartDefinition bm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554577), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tw);
	}
	public static ComposablePartDefinition bn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554578), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tx);
	}
	public static ComposablePartDefinition bo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554579), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ty);
	}
	public static ComposablePartDefinition bp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554580), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.tz);
	}
	/// <summary>
	/// This is the last definition in the class: number 33554581 and export method ua. Its
	/// signature must match the delegate* cast in the return statement, as for every other export
	/// target here.
	/// </summary>
	public static ComposablePartDefinition bq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554581), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ua);
	}
}
