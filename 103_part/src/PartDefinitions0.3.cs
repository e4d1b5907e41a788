/*
 * Builds Managed Extensibility Framework part definitions from constant data. Each static factory
 * passes CachingStub0.CreatePartDefinition three arguments: a metadata argument, an optional
 * pointer to an import-listing method in ImportsDefinitions0, and a pointer to an export-listing
 * method in ExportsDefinitions0. It then returns whatever comes back. This file only takes the
 * addresses of those methods and never calls them. No factory reads or writes a field or calls
 * another factory, so they can be called in any order. Most parts carry CreationPolicy.Shared
 * under a nested "Metadata" key. Three carry only a "PartType" value, and two also add
 * "IsDisposalRequired".
 */
using System;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
	/// <summary>
	/// Shared part whose "PartType" value is 33555516, with imports listed by
	/// ImportsDefinitions0.xp and exports by ExportsDefinitions0.ps. The CreationPolicy pair goes
	/// through b first, and that result is then passed to c as the value of "Metadata". The policy
	/// therefore sits one level below "PartType" rather than beside it.
	/// </summary>
	public static unsafe ComposablePartDefinition et()
	{
		// The typed delegate* cast makes the compiler check that xp and ps take a
		// ComposablePartDefinition and return the matching IEnumerable. The cast to IntPtr then
		// erases that signature, so code turning the IntPtr back into a function pointer gets no
		// such check. Keep the target methods' parameter and return types exactly as written in
		// these casts.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555516), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xp), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ps));
	}

	/// <summary>
	/// Same layout as et, with "PartType" 33555517, importing through xq and exporting through pt.
	/// The int is boxed as object, so a reader must unbox it as int: unboxing it directly as long
	/// throws InvalidCastException.
	/// </summary>
	public static unsafe ComposablePartDefinition eu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555517), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xq), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pt));
	}

	/// <summary>
	/// Shared part with "PartType" 33555518 and pointers to xr and pu. The keys are plain string
	/// literals, so a misspelt "Metadata" or "PartType" still compiles and just produces a
	/// different key.
	/// </summary>
	public static unsafe ComposablePartDefinition ev()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555518), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xr), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pu));
	}

	/// <summary>
	/// "PartType" 33555519 with xs and pv. Going down the file, each factory's value is larger than
	/// the one before, from 33555516 in et to 33555912 in gg.
	/// </summary>
	public static unsafe ComposablePartDefinition ew()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555519), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xs), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pv));
	}

	/// <summary>
	/// "PartType" 33555520 with xt and pw. In the composition library, CreationPolicy.Shared asks
	/// for one instance of the part to be shared by every importer in a container, rather than one
	/// instance per import.
	/// </summary>
	public static unsafe ComposablePartDefinition ex()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555520), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xt), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pw));
	}

	/// <summary>
	/// Shared part with "PartType" 33555521, importing via ImportsDefinitions0.xu and exporting via
	/// ExportsDefinitions0.px. Both targets must be static methods, because the &amp; operator only
	/// produces a managed delegate* for static methods.
	/// </summary>
	public static unsafe ComposablePartDefinition ey()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555521), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xu), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.px));
	}

	/// <summary>
	/// "PartType" 33555522 with xv and py. The factory takes no parameters and reads no field, so
	/// every argument it passes is a compile-time constant or a method address.
	/// </summary>
	public static unsafe ComposablePartDefinition ez()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555522), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xv), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.py));
	}

	/// <summary>
	/// "PartType" 33555523 with xw and pz. This closes the run of consecutive values that starts at
	/// 33555516 in et; fb jumps to 33555527.
	/// </summary>
	public static unsafe ComposablePartDefinition fa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555523), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xw), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pz));
	}

	/// <summary>
	/// Export-only shared part with "PartType" 33555527. IntPtr.Zero fills the import slot, so no
	/// import method is referenced, and ExportsDefinitions0.qa lists the exports. The zero value is
	/// what marks an absent import method in this slot throughout the file.
	/// </summary>
	public static unsafe ComposablePartDefinition fb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555527), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qa));
	}

	/// <summary>
	/// "PartType" 33555533 with xx and qb. The import names skip nothing across fb's empty slot and
	/// continue from xw to xx, while the export names move on from qa to qb.
	/// </summary>
	public static unsafe ComposablePartDefinition fc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555533), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xx), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qb));
	}

	/// <summary>
	/// "PartType" 33555538 with xy and qc. The outer call is positional in every factory here:
	/// metadata first, then the import pointer, then the export pointer. Swapping the two pointers
	/// would still compile once both are IntPtr.
	/// </summary>
	public static unsafe ComposablePartDefinition fd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555538), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xy), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qc));
	}

	/// <summary>
	/// Second export-only part: "PartType" 33555665, IntPtr.Zero for imports and qd for exports.
	/// The gap from fd's 33555538 is 127, far wider than any earlier step of at most 6.
	/// </summary>
	public static unsafe ComposablePartDefinition fe()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555665), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qd));
	}

	/// <summary>
	/// "PartType" 33555670 with xz and qe. The CreationPolicy key is the full type-name string,
	/// while its value is the enum member itself, boxed to object.
	/// </summary>
	public static unsafe ComposablePartDefinition ff()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555670), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.xz), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qe));
	}

	/// <summary>
	/// "PartType" 33555681 with ya and qf. The import names continue from xz to ya. Export names
	/// advance in every factory, but import names only in those that supply an import pointer.
	/// </summary>
	public static unsafe ComposablePartDefinition fg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555681), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ya), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qf));
	}

	/// <summary>
	/// "PartType" 33555695 with yb and qg. Because the value is a boxed object, comparing two such
	/// values with == compares references, so equal numbers can still compare unequal unless Equals
	/// is used.
	/// </summary>
	public static unsafe ComposablePartDefinition fh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555695), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yb), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qg));
	}

	/// <summary>
	/// "PartType" 33555701 with yc and qh, using the same shared-policy, two-key metadata layout as
	/// its neighbours.
	/// </summary>
	public static unsafe ComposablePartDefinition fi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555701), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yc), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qh));
	}

	/// <summary>
	/// "PartType" 33555704, importing through yd and exporting through qi.
	/// </summary>
	public static unsafe ComposablePartDefinition fj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555704), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yd), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qi));
	}

	/// <summary>
	/// "PartType" 33555705 with ye and qj. fj and fk differ only in this number and in their two
	/// pointer targets.
	/// </summary>
	public static unsafe ComposablePartDefinition fk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555705), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ye), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qj));
	}

	/// <summary>
	/// "PartType" 33555719, importing via yf and exporting via qk.
	/// </summary>
	public static unsafe ComposablePartDefinition fl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555719), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yf), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qk));
	}

	/// <summary>
	/// "PartType" 33555721 with yg and ql.
	/// </summary>
	public static unsafe ComposablePartDefinition fm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555721), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yg), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ql));
	}

	/// <summary>
	/// "PartType" 33555724 with yh and qm.
	/// </summary>
	public static unsafe ComposablePartDefinition fn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555724), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yh), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qm));
	}

	/// <summary>
	/// Third export-only shared part: "PartType" 33555734, IntPtr.Zero for imports and
	/// ExportsDefinitions0.qn for exports.
	/// </summary>
	public static unsafe ComposablePartDefinition fo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555734), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qn));
	}

	/// <summary>
	/// "PartType" 33555735 with yi and qo.
	/// </summary>
	public static unsafe ComposablePartDefinition fp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555735), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yi), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qo));
	}

	/// <summary>
	/// "PartType" 33555753 with yj and qp. This is the last factory before the group that passes no
	/// "Metadata" entry.
	/// </summary>
	public static unsafe ComposablePartDefinition fq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555753), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yj), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qp));
	}

	/// <summary>
	/// Passes b only the "PartType" pair 33555785, so unlike every factory above, no "Metadata" key
	/// and no CreationPolicy reach CreatePartDefinition for this part. Imports come from yk and
	/// exports from qq.
	/// </summary>
	public static unsafe ComposablePartDefinition fr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555785), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yk), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qq));
	}

	/// <summary>
	/// "PartType"-only metadata like fr, with value 33555786, no import pointer, and exports from
	/// qr.
	/// </summary>
	public static unsafe ComposablePartDefinition fs()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555786), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qr));
	}

	/// <summary>
	/// Last of the three "PartType"-only parts, with 33555787, importing via yl and exporting via
	/// qs.
	/// </summary>
	public static unsafe ComposablePartDefinition ft()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555787), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yl), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qs));
	}

	/// <summary>
	/// Calls d with three key/value pairs: the shared "Metadata" entry, "PartType" 33555825, and
	/// "IsDisposalRequired" set to a boxed true. There is no import pointer, and qt lists the
	/// exports.
	/// </summary>
	public static unsafe ComposablePartDefinition fu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555825, "IsDisposalRequired", (object)true), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qt));
	}

	/// <summary>
	/// Same three-pair metadata as fu, with "PartType" 33555831, but this one supplies imports
	/// through ym, and exports come from qu. fu and fv are the only factories that pass
	/// "IsDisposalRequired".
	/// </summary>
	public static unsafe ComposablePartDefinition fv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555831, "IsDisposalRequired", (object)true), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ym), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qu));
	}

	/// <summary>
	/// Returns to the two-pair c layout without the disposal flag: "PartType" 33555838, IntPtr.Zero
	/// for imports, and exports from qv.
	/// </summary>
	public static unsafe ComposablePartDefinition fw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555838), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qv));
	}

	/// <summary>
	/// "PartType" 33555867, export-only through qw.
	/// </summary>
	public static unsafe ComposablePartDefinition fx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555867), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qw));
	}

	/// <summary>
	/// "PartType" 33555883, importing via yn and exporting via qx.
	/// </summary>
	public static unsafe ComposablePartDefinition fy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555883), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yn), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qx));
	}

	/// <summary>
	/// "PartType" 33555885 with yo and qy.
	/// </summary>
	public static unsafe ComposablePartDefinition fz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555885), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yo), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qy));
	}

	/// <summary>
	/// "PartType" 33555890, export-only through qz.
	/// </summary>
	public static unsafe ComposablePartDefinition ga()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555890), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qz));
	}

	/// <summary>
	/// "PartType" 33555893 with yp and ra. No factory below this one supplies an import pointer.
	/// </summary>
	public static unsafe ComposablePartDefinition gb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555893), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yp), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ra));
	}

	/// <summary>
	/// "PartType" 33555908, export-only via rb. From here to gg, the values run consecutively from
	/// 33555908 to 33555912, each with IntPtr.Zero for imports.
	/// </summary>
	public static unsafe ComposablePartDefinition gc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555908), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rb));
	}

	/// <summary>
	/// "PartType" 33555909, export-only through rc.
	/// </summary>
	public static unsafe ComposablePartDefinition gd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555909), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rc));
	}

	/// <summary>
	/// "PartType" 33555910, export-only through rd.
	/// </summary>
	public static unsafe ComposablePartDefinition ge()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555910), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rd));
	}

	/// <summary>
	/// "PartType" 33555911, export-only through re.
	/// </summary>
	public static unsafe ComposablePartDefinition gf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555911), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.re));
	}

	/// <summary>
	/// "PartType" 33555912, export-only through rf. A factory added after this one needs its export
	/// method to exist in ExportsDefinitions0, and its import method in ImportsDefinitions0 if it
	/// has one, since &amp; requires an existing static method to compile.
	/// </summary>
	public static unsafe ComposablePartDefinition gg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555912), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rf));
	}
}
