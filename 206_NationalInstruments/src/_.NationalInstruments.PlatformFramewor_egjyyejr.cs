/*
 * Defines 52 static methods, each returning a ComposablePartDefinition from one call to
 * CachingStub0.CreatePartDefinition. Each call gets three arguments: the result of
 * StandardDictionaryGeneratorStub.b, c or d, called with string keys each followed by a value; a
 * pointer to a static import method, or IntPtr.Zero; and a pointer to a static export method.
 * Every call passes "PartType" with a number, and some nest a second generator call under
 * "Metadata". The methods read no fields and call one another nowhere, so they can be invoked in
 * any order. Nineteen methods pass an import pointer and thirty-three pass IntPtr.Zero.
 */
using System;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
	/// <summary>
	/// bm uses the plainest argument shape in the class: b with only "PartType" and its number,
	/// plus both an import pointer (ImportsDefinitions0.zk) and an export pointer
	/// (ExportsDefinitions0.oc).
	/// </summary>
	public static unsafe ComposablePartDefinition bm()
	{
		// Taking the address of a static method needs an unsafe context, which is why every method
		// here is marked unsafe. The cast to a delegate* type picks the target by its signature,
		// one ComposablePartDefinition in and an IEnumerable of ImportDefinition or
		// ExportDefinition out, so giving zk or oc another signature stops this line compiling.
		// The following cast to IntPtr drops that type, so the receiving side has to call through
		// the pointer with exactly this signature.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554824), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zk), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oc));
	}

	/// <summary>
	/// bn nests a second generator call under "Metadata". Here c receives "Metadata", then the
	/// result of b("ExportIdentifier", a GUID string), then "PartType" and the number. In every
	/// call in this class, b takes one string-and-value pair, c takes two and d takes three.
	/// </summary>
	public static unsafe ComposablePartDefinition bn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{5083B095-F74A-40A9-8BD4-C1DA31B240CA}"), "PartType", 33554839), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zl), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.od));
	}

	/// <summary>
	/// bo is the only method whose metadata holds a "RootContainer" entry, placed beside a Shared
	/// creation policy. It also passes IntPtr.Zero in the import slot, so no import method is
	/// supplied.
	/// </summary>
	public static unsafe ComposablePartDefinition bo()
	{
		// The inner call is c rather than b because this metadata holds two pairs, creation policy
		// and "RootContainer". The outer call is also c because it holds the two pairs "Metadata"
		// and "PartType".
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554847), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oe));
	}

	/// <summary>
	/// "System.ComponentModel.Composition.CreationPolicy" is the metadata name MEF itself uses for
	/// a part's creation policy. Under MEF's meaning of CreationPolicy.Shared, one instance of the
	/// part is reused within a container rather than a new one being made for each import. Seven
	/// methods in this class set Shared: bo, bp, br, co, cr, de and dh.
	/// </summary>
	public static unsafe ComposablePartDefinition bp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554874), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zm), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.of));
	}

	/// <summary>
	/// bq is export-only: it has no "Metadata" key, and the import slot holds IntPtr.Zero, so
	/// ExportsDefinitions0.og is the only method pointer given.
	/// </summary>
	public static unsafe ComposablePartDefinition bq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554875), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.og));
	}

	/// <summary>
	/// br is the only method that calls d, the three-pair form. It needs that form because, besides
	/// "Metadata" and "PartType", it sets "IsDisposalRequired" to true. No other part in this class
	/// sets that key.
	/// </summary>
	public static unsafe ComposablePartDefinition br()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554877, "IsDisposalRequired", true), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zn), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oh));
	}

	/// <summary>
	/// bs has the same shape as bm. The "PartType" numbers rise strictly from each method to the
	/// next: 33554824 for bm, 33554962 here, up to 33555351 for dm. The import and export pointer
	/// names step through a letter sequence in the same order.
	/// </summary>
	public static unsafe ComposablePartDefinition bs()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554962), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zo), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oi));
	}

	/// <summary>
	/// bt is another PartType-only part with both pointers; only its number (33554965) and its
	/// targets zp and oj set it apart from bs.
	/// </summary>
	public static unsafe ComposablePartDefinition bt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554965), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zp), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oj));
	}

	/// <summary>
	/// bu follows the same pattern, with number 33554968 and pointers zq and oj's successor ok.
	/// </summary>
	public static unsafe ComposablePartDefinition bu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554968), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zq), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ok));
	}

	/// <summary>
	/// bv passes number 33554985 with import zr and export ol; no metadata beyond "PartType".
	/// </summary>
	public static unsafe ComposablePartDefinition bv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554985), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zr), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ol));
	}

	/// <summary>
	/// bw passes number 33554988 with import zs and export om, again with no "Metadata" entry.
	/// </summary>
	public static unsafe ComposablePartDefinition bw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554988), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zs), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.om));
	}

	/// <summary>
	/// bx is the second of three parts carrying a GUID string under "ExportIdentifier", after bn
	/// and before df. The GUID is only a literal value in the metadata: changing it alters no code
	/// path shown here.
	/// </summary>
	public static unsafe ComposablePartDefinition bx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{D547832C-CB6C-41E6-B2B5-DAE1ECB7F309}"), "PartType", 33554991), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zt), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oo));
	}

	/// <summary>
	/// bz begins a run of export-only parts (bz, ca, cb, cc) whose only key is "PartType". In each,
	/// IntPtr.Zero fills the import slot.
	/// </summary>
	public static unsafe ComposablePartDefinition bz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555002), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.op));
	}

	/// <summary>
	/// ca: number 33555003, export pointer oq, no import method.
	/// </summary>
	public static unsafe ComposablePartDefinition ca()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555003), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oq));
	}

	/// <summary>
	/// cb: number 33555005, export pointer os, no import method.
	/// </summary>
	public static unsafe ComposablePartDefinition cb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555005), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.os));
	}

	/// <summary>
	/// cc: number 33555019, export pointer ot, no import method.
	/// </summary>
	public static unsafe ComposablePartDefinition cc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555019), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ot));
	}

	/// <summary>
	/// cd breaks the export-only run by passing an import pointer again (zu), next to export ou.
	/// </summary>
	public static unsafe ComposablePartDefinition cd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555020), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zu), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ou));
	}

	/// <summary>
	/// ce is export-only again, with number 33555023 and export pointer ov.
	/// </summary>
	public static unsafe ComposablePartDefinition ce()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555023), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ov));
	}

	/// <summary>
	/// cf supplies both pointers, zv and ow, with only "PartType" as metadata.
	/// </summary>
	public static unsafe ComposablePartDefinition cf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555071), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zv), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ow));
	}

	/// <summary>
	/// cg is export-only, with number 33555087 and export pointer ox.
	/// </summary>
	public static unsafe ComposablePartDefinition cg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555087), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ox));
	}

	/// <summary>
	/// ch is the only part in this class marked CreationPolicy.NonShared. Under MEF's meaning of
	/// that key, each request gets a new instance instead of a shared one. It also passes no import
	/// method.
	/// </summary>
	public static unsafe ComposablePartDefinition ch()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555139), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oy));
	}

	/// <summary>
	/// ci, cj, ck and cl form another export-only run with plain "PartType" metadata. Their numbers
	/// run 33555140, 33555141, 33555142 and 33555161.
	/// </summary>
	public static unsafe ComposablePartDefinition ci()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555140), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oz));
	}

	/// <summary>
	/// cj: export pointer pa, import slot IntPtr.Zero.
	/// </summary>
	public static unsafe ComposablePartDefinition cj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555141), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pa));
	}

	/// <summary>
	/// ck: export pointer pb, import slot IntPtr.Zero.
	/// </summary>
	public static unsafe ComposablePartDefinition ck()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555142), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pb));
	}

	/// <summary>
	/// cl: export pointer pc, import slot IntPtr.Zero.
	/// </summary>
	public static unsafe ComposablePartDefinition cl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555161), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pc));
	}

	/// <summary>
	/// cm passes both pointers (zw and pd) with no "Metadata" entry.
	/// </summary>
	public static unsafe ComposablePartDefinition cm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555167), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zw), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pd));
	}

	/// <summary>
	/// cn is export-only, with number 33555194 and export pointer pe.
	/// </summary>
	public static unsafe ComposablePartDefinition cn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555194), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pe));
	}

	/// <summary>
	/// co combines a Shared creation policy with an import pointer (zx). bp, de and dh use the same
	/// pairing.
	/// </summary>
	public static unsafe ComposablePartDefinition co()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555201), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zx), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pf));
	}

	/// <summary>
	/// cp and cq are export-only, with numbers 33555204 and 33555206.
	/// </summary>
	public static unsafe ComposablePartDefinition cp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555204), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pg));
	}

	public static unsafe ComposablePartDefinition cq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555206), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ph));
	}

	/// <summary>
	/// cr's "ExportIdentifier" is the text "ProductLevel:Elemental" rather than a GUID. It sits in
	/// the same inner c call as the Shared policy, so both keys live in one "Metadata" value, and
	/// no import method is supplied.
	/// </summary>
	public static unsafe ComposablePartDefinition cr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33555219), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pi));
	}

	/// <summary>
	/// cs through cx, six methods in a row, are export-only parts with plain "PartType" metadata,
	/// exporting through pj to po.
	/// </summary>
	public static unsafe ComposablePartDefinition cs()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555247), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pj));
	}

	public static unsafe ComposablePartDefinition ct()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555249), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pk));
	}

	public static unsafe ComposablePartDefinition cu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555250), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pl));
	}

	public static unsafe ComposablePartDefinition cv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555252), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pm));
	}

	public static unsafe ComposablePartDefinition cw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555258), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pn));
	}

	public static unsafe ComposablePartDefinition cx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555259), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.po));
	}

	/// <summary>
	/// cy breaks that run with an import pointer, zy, alongside export pp.
	/// </summary>
	public static unsafe ComposablePartDefinition cy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555261), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zy), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pp));
	}

	/// <summary>
	/// cz, da, db, dc and dd are export-only again, each passing IntPtr.Zero for imports and
	/// exporting through pq to pu.
	/// </summary>
	public static unsafe ComposablePartDefinition cz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555262), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pq));
	}

	public static unsafe ComposablePartDefinition da()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555263), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pr));
	}

	public static unsafe ComposablePartDefinition db()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555274), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ps));
	}

	public static unsafe ComposablePartDefinition dc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555278), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pt));
	}

	public static unsafe ComposablePartDefinition dd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555279), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pu));
	}

	/// <summary>
	/// de is a Shared part with imports. Its import pointer zz is the last two-letter name; from df
	/// on, the import names run aaa, aab, aac.
	/// </summary>
	public static unsafe ComposablePartDefinition de()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555286), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zz), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pv));
	}

	/// <summary>
	/// df carries the third GUID "ExportIdentifier" and imports through aaa.
	/// </summary>
	public static unsafe ComposablePartDefinition df()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{17B4DB52-949C-43AC-B09B-97438EB983BD}"), "PartType", 33555301), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaa), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pw));
	}

	/// <summary>
	/// dg has plain "PartType" metadata and imports through aab.
	/// </summary>
	public static unsafe ComposablePartDefinition dg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555302), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aab), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.px));
	}

	/// <summary>
	/// dh is the last Shared part and the last method that passes an import pointer (aac).
	/// </summary>
	public static unsafe ComposablePartDefinition dh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555304), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aac), (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.py));
	}

	/// <summary>
	/// di through dm close the class with five export-only parts, exporting through pz, qa, qb, qc
	/// and qd.
	/// </summary>
	public static unsafe ComposablePartDefinition di()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555309), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pz));
	}

	public static unsafe ComposablePartDefinition dj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555335), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qa));
	}

	public static unsafe ComposablePartDefinition dk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555348), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qb));
	}

	public static unsafe ComposablePartDefinition dl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555350), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qc));
	}

	/// <summary>
	/// dm passes the highest "PartType" number in the class, 33555351, and exports through qd with
	/// no import method.
	/// </summary>
	public static unsafe ComposablePartDefinition dm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555351), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qd));
	}
}
