/*
 * Produces MEF (System.ComponentModel.Composition) part definitions, with one parameterless public
 * static factory method per part. Each method returns whatever ComposablePartDefinition
 * CachingStub0.CreatePartDefinition gives back. Every call passes three arguments in the same
 * order: a metadata value from StandardDictionaryGeneratorStub whose arguments always include the
 * key "PartType" with an integer, then the address of a static ImportsDefinitions0 method or
 * IntPtr.Zero, then the address of a static ExportsDefinitions0 method. The import and export
 * lists are not built in this class; only pointers to the methods that yield them are handed on,
 * as native integers. The class has no fields, so no method here reads state left by another or
 * depends on being called before the others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Methods appear in strictly ascending order of their PartType integer, from 33554434 in k to
/// 33554876 in bn, and no two pass the same value, so a duplicate or misplaced entry shows up as a
/// break in that order. Twelve methods pass IntPtr.Zero for imports: k, n, o, q, ak, ap, at, au,
/// av, bg, bk and bm. Each method is paired with its ImportsDefinitions0 and ExportsDefinitions0
/// targets only through the explicit reference in its body, so read the pairing there rather than
/// infer it from neighbouring methods.
/// </summary>
public static class PartDefinitions0
{
	/// <summary>
	/// Exports-only part: IntPtr.Zero sits in the imports slot, so no ImportsDefinitions0 method is
	/// referenced, and ExportsDefinitions0.bo is supplied with PartType 33554434.
	/// </summary>
	public static unsafe ComposablePartDefinition k()
	{
		// The unsafe modifier is required because taking a method's address with & is allowed only
		// in an unsafe context. Casting the delegate* to nint drops its signature, and nothing
		// checks it again. Any code that calls through this value must therefore treat it as a
		// static method taking one ComposablePartDefinition and returning
		// IEnumerable<ExportDefinition>.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554434),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bo);
	}

	/// <summary>
	/// First part that also supplies imports: ImportsDefinitions0.dt has the same shape as the
	/// exports target, taking one ComposablePartDefinition, but yields
	/// IEnumerable&lt;ImportDefinition&gt;.
	/// </summary>
	public static unsafe ComposablePartDefinition l()
	{
		// Both pointer arguments are plain nint, so passing them in swapped order would still
		// compile. Only the delegate* cast on each line records which list its target produces, so
		// the order metadata, imports, exports has to be kept by hand.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554435),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dt,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bp);
	}

	public static unsafe ComposablePartDefinition m()
	{
		// The & operator binds here only if ImportsDefinitions0.du is a static method whose
		// parameter and return types match the delegate* exactly. Renaming it, making it an
		// instance method or changing its return type therefore fails at compile time rather than
		// at run time.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554436),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.du,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bq);
	}

	public static unsafe ComposablePartDefinition n()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554437),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.br);
	}

	public static unsafe ComposablePartDefinition o()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554438),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bs);
	}

	public static unsafe ComposablePartDefinition p()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554439),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dv,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bt);
	}

	public static unsafe ComposablePartDefinition q()
	{
		// PartType values are not contiguous: q uses 33554442 while p before it uses 33554439, so
		// a part's integer cannot be worked out from its position and must be written out in full.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554442),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bu);
	}

	public static unsafe ComposablePartDefinition r()
	{
		// The metadata comes from StandardDictionaryGeneratorStub.c rather than b, with four
		// arguments: the key "Metadata" and a nested value, then "PartType" and 33554445. The
		// nested value pairs the key "System.ComponentModel.Composition.CreationPolicy" with
		// CreationPolicy.Shared, the MEF policy for one shared instance per container.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554445),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dw,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bv);
	}

	public static unsafe ComposablePartDefinition s()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554450),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dx,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bw);
	}

	public static unsafe ComposablePartDefinition t()
	{
		// Same metadata shape as r, with PartType 33554452; r and t are the only methods whose
		// nested metadata holds exactly the CreationPolicy.Shared entry and nothing else.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554452),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dy,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bx);
	}

	public static unsafe ComposablePartDefinition u()
	{
		// Imports and exports targets do not advance together: t used dy with bx, while u uses dz
		// with bz, so a new part must name both of its targets explicitly.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554457),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dz,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bz);
	}

	public static unsafe ComposablePartDefinition v()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554460),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ea,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ca);
	}

	public static unsafe ComposablePartDefinition w()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554469),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.eb,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cb);
	}

	public static unsafe ComposablePartDefinition x()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554472),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ec,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cc);
	}

	public static unsafe ComposablePartDefinition y()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554487),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ed,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cd);
	}

	public static unsafe ComposablePartDefinition z()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554490),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ee,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ce);
	}

	public static unsafe ComposablePartDefinition aa()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554496),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ef,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cf);
	}

	public static unsafe ComposablePartDefinition ab()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554500),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.eg,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cg);
	}

	public static unsafe ComposablePartDefinition ac()
	{
		// Each body is a single expression with no branching, and taking a method's address or
		// casting it to nint cannot throw. Anything this method throws therefore comes from the
		// StandardDictionaryGeneratorStub or CreatePartDefinition calls.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554517),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.eh,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ch);
	}

	public static unsafe ComposablePartDefinition ad()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554519),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ei,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ci);
	}

	public static unsafe ComposablePartDefinition ae()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554530),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ej,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cj);
	}

	public static unsafe ComposablePartDefinition af()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554532),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ek,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ck);
	}

	public static unsafe ComposablePartDefinition ag()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554538),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.el,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cl);
	}

	public static unsafe ComposablePartDefinition ah()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554541),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.em,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cm);
	}

	public static unsafe ComposablePartDefinition ai()
	{
		// ah and ai use the consecutive PartType values 33554541 and 33554542, but aj then moves
		// to 33554544; no method in this class passes 33554543.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554542),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.en,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cn);
	}

	public static unsafe ComposablePartDefinition aj()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554544),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.eo,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.co);
	}

	public static unsafe ComposablePartDefinition ak()
	{
		// Exports-only again: ak passes IntPtr.Zero between aj and al, which both pass import
		// pointers, so whether a part has imports is decided per method and not by its place in
		// the list.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554545),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cp);
	}

	public static unsafe ComposablePartDefinition al()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554558),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ep,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cq);
	}

	public static unsafe ComposablePartDefinition am()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554565),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.eq,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cr);
	}

	public static unsafe ComposablePartDefinition an()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554568),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.er,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cs);
	}

	public static unsafe ComposablePartDefinition ao()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554569),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.es,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ct);
	}

	public static unsafe ComposablePartDefinition ap()
	{
		// Here the inner metadata is itself built with c, giving two pairs: the
		// CreationPolicy.Shared entry also used by r and t, plus a "RootContainer" key with a
		// string value. ap is also exports-only, with IntPtr.Zero in the imports slot.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554576),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cu);
	}

	public static unsafe ComposablePartDefinition aq()
	{
		// PartType jumps from ap's 33554576 to 33554692 here, a step of 116, the widest between
		// neighbouring methods in this class.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554692),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.et,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cv);
	}

	public static unsafe ComposablePartDefinition ar()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554693),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.eu,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cw);
	}

	public static unsafe ComposablePartDefinition at()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554694),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cx);
	}

	public static unsafe ComposablePartDefinition au()
	{
		// The nested metadata holds a single "RequiredFeatureToggle" entry whose value is a dotted
		// name string, in place of the CreationPolicy entry seen in r, t and ap. Imports are again
		// IntPtr.Zero.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.BuiltAppAttachDebugging"), "PartType", 33554695),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cy);
	}

	public static unsafe ComposablePartDefinition av()
	{
		// at, au and av form a run of three exports-only parts with the consecutive PartType
		// values 33554694, 33554695 and 33554696.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554696),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cz);
	}

	public static unsafe ComposablePartDefinition aw()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554697),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ev,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.da);
	}

	public static unsafe ComposablePartDefinition ax()
	{
		// ax uses 33554699 after aw's 33554697, so not every integer inside the covered range
		// belongs to a method here.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554699),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ew,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.db);
	}

	public static unsafe ComposablePartDefinition ay()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554701),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ex,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dc);
	}

	public static unsafe ComposablePartDefinition az()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554705),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ey,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dd);
	}

	public static unsafe ComposablePartDefinition ba()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554712),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ez,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.de);
	}

	public static unsafe ComposablePartDefinition bb()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554713),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fa,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.df);
	}

	public static unsafe ComposablePartDefinition bc()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554716),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fb,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dg);
	}

	public static unsafe ComposablePartDefinition bd()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554718),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fc,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dh);
	}

	public static unsafe ComposablePartDefinition be()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554721),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fd,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.di);
	}

	public static unsafe ComposablePartDefinition bf()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554722),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fe,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dj);
	}

	public static unsafe ComposablePartDefinition bg()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554725),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dk);
	}

	public static unsafe ComposablePartDefinition bh()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554749),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ff,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dl);
	}

	public static unsafe ComposablePartDefinition bi()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554757),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fg,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dm);
	}

	public static unsafe ComposablePartDefinition bj()
	{
		// From bh to bj the PartType values climb 33554749, 33554757 and 33554806, while the
		// imports targets ff, fg and fh stay one name apart.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554806),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fh,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dn);
	}

	public static unsafe ComposablePartDefinition bk()
	{
		// bk references ExportsDefinitions0.dp directly after bj's dn; do is a reserved C#
		// keyword, so a member with that name would need the @ prefix. Like bm below, bk passes
		// IntPtr.Zero for imports.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554807),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dp);
	}

	public static unsafe ComposablePartDefinition bl()
	{
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554816),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fi,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dq);
	}

	public static unsafe ComposablePartDefinition bm()
	{
		// bm is the last exports-only part; its neighbours bl and bn both pass imports targets, fi
		// and fj.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554817),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.dr);
	}

	public static unsafe ComposablePartDefinition bn()
	{
		// bn holds the highest PartType, 33554876, and the last imports target, fj. A part
		// appended after it would need a larger value to keep the ascending order described on the
		// class.
		return CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33554876),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.fj,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ds);
	}
}
