/*
 * Supplies factory methods that each describe one composition part for the Managed Extensibility
 * Framework as a ComposablePartDefinition. Every method builds its data the same way. An integer
 * PartType, sometimes with a Metadata entry beside it, is passed through
 * StandardDictionaryGeneratorStub. That result is handed, together with two raw function pointers,
 * to CachingStub0.CreatePartDefinition. The second pointer always targets a static member of
 * ExportsDefinitions0, and the first targets a member of ImportsDefinitions0 or is IntPtr.Zero.
 * The class keeps no state, so its methods can be called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Static and without fields, so each public method is a separate recipe and no result is kept
/// here. PartType integers rise strictly from one method to the next down the file, and no two
/// methods share one. Each ImportsDefinitions0 or ExportsDefinitions0 target is referenced by just
/// one method here. Nothing in this class checks either property, so anyone adding a part must keep
/// both unique by hand if callers depend on that.
/// </summary>
public static class PartDefinitions0
{
	/// <summary>
	/// This is the plainest shape: b receives the single pair "PartType" and 33554439, the import
	/// slot gets IntPtr.Zero, and the export slot gets the address of ExportsDefinitions0.cf.
	/// Taking a method's address with &amp; needs the unsafe modifier. The cast to delegate* fixes
	/// the target as a static method that takes a ComposablePartDefinition and returns
	/// IEnumerable&lt;ExportDefinition&gt;. The further cast to IntPtr lets the pointer travel as a
	/// native-sized integer.
	/// </summary>
	public static unsafe ComposablePartDefinition k() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554439),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cf));

	/// <summary>
	/// Because the function pointer type is spelled out in the cast, changing the parameter or
	/// return type of ExportsDefinitions0.cg makes this line fail to compile. A mismatched pointer
	/// is never passed at run time. The same compile-time guard holds for every pointer cast in the
	/// class.
	/// </summary>
	public static unsafe ComposablePartDefinition l() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554440),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cg));

	/// <summary>
	/// Expression-bodied, so nothing is cached between calls. Each call of m runs b with "PartType"
	/// and 33554441 again and calls CreatePartDefinition again; whether that returns a new object
	/// each time is decided inside CachingStub0.
	/// </summary>
	public static unsafe ComposablePartDefinition m() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554441),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ch));

	/// <summary>
	/// First method that adds metadata. Here c gets two name-value pairs instead of b's one:
	/// "Metadata" paired with the result of b(policy key, Shared), then "PartType" paired with
	/// 33554442. The policy therefore sits one level down, while PartType stays at the outer level.
	/// The key string is the name MEF uses for part creation policy, and Shared in MEF means one
	/// instance is reused within a container. The import slot carries ImportsDefinitions0.ez
	/// instead of IntPtr.Zero.
	/// </summary>
	public static unsafe ComposablePartDefinition n() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554442),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ez),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ci));

	/// <summary>
	/// The inner metadata holds two pairs, so it is built with c rather than b. CodeReadiness is
	/// written as an integer cast to the enum, so the value passed follows that enum's numeric
	/// layout. Renumbering the enum's members would silently change which member this part carries.
	/// The ExportIdentifier string is passed exactly as written.
	/// </summary>
	public static unsafe ComposablePartDefinition o() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.c(
				"CodeReadiness", (NationalInstruments.Core.CodeReadiness)3,
				"ExportIdentifier", "{67D9FC2A-7BC0-4E87- 9156 -CFB0B5291986}"),
				"PartType", 33554445),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fa),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cj));

	/// <summary>
	/// Imports and metadata vary independently: this part has an ImportsDefinitions0.fb pointer yet
	/// no Metadata entry, so its outer call is b with only PartType 33554448.
	/// </summary>
	public static unsafe ComposablePartDefinition p() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554448),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fb),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ck));

	/// <summary>
	/// PartType values leave gaps: the previous method used 33554448 and this one uses 33554455.
	/// The file keeps them in rising order but not consecutive.
	/// </summary>
	public static unsafe ComposablePartDefinition q() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554455),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fc),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cl));

	public static unsafe ComposablePartDefinition r() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554456),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cm));

	/// <summary>
	/// A single LicenseIdentifier pair is nested under Metadata, so the inner call is b and the
	/// outer one is c. With no import target, the import slot is IntPtr.Zero. The identifier string
	/// is passed unchanged.
	/// </summary>
	public static unsafe ComposablePartDefinition s() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"LicenseIdentifier", "{7511AA76-B324-43E8-8974-E5F6A53A7B44}"),
				"PartType", 33554457),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cn));

	public static unsafe ComposablePartDefinition t() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554458),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.co));

	/// <summary>
	/// The import pointer comes before the export pointer. Both arguments are IntPtr, so swapping
	/// them here would still compile, unlike swapping targets inside the typed casts; the argument
	/// order must be kept by hand.
	/// </summary>
	public static unsafe ComposablePartDefinition u() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554459),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fd),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cp));

	/// <summary>
	/// Two inner pairs mean c is used inside as well as outside. The argument tree is c("Metadata",
	/// c(policy key, Shared, "RootContainer", ""), "PartType", 33554464). No imports are wired, so
	/// the import slot is IntPtr.Zero.
	/// </summary>
	public static unsafe ComposablePartDefinition v() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.c(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared,
				"RootContainer", ""),
				"PartType", 33554464),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cq));

	public static unsafe ComposablePartDefinition w() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554466),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cr));

	public static unsafe ComposablePartDefinition x() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554477),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cs));

	public static unsafe ComposablePartDefinition y() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554480),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ct));

	public static unsafe ComposablePartDefinition z() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554484),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fe),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cu));

	public static unsafe ComposablePartDefinition aa() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554489),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cv));

	/// <summary>
	/// Metadata carries a RequiredFeatureToggle pair whose value is a dotted name string. Like all
	/// metadata in this class, it is only passed on; nothing here reads or checks it.
	/// </summary>
	public static unsafe ComposablePartDefinition ab() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"RequiredFeatureToggle", "PanelCommon.FeatureToggle.HtmlControlDefinitionDocument"),
				"PartType", 33554490),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ff),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cw));

	public static unsafe ComposablePartDefinition ac() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554496),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cx));

	public static unsafe ComposablePartDefinition ad() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554498),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cy));

	public static unsafe ComposablePartDefinition ae() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554500),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cz));

	public static unsafe ComposablePartDefinition af() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554502),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.da));

	public static unsafe ComposablePartDefinition ag() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554503),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.db));

	public static unsafe ComposablePartDefinition ah() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554504),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dc));

	public static unsafe ComposablePartDefinition ai() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554507),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dd));

	public static unsafe ComposablePartDefinition aj() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554518),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fg),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.de));

	public static unsafe ComposablePartDefinition ak() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554525),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.df));

	public static unsafe ComposablePartDefinition al() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554526),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dg));

	/// <summary>
	/// This is the only method that calls d, which takes three name-value pairs: the Shared policy,
	/// an ExportIdentifier string and a RootContainer entry. The calls split by pair count: b for
	/// one, c for two and d for three. A part with a fourth inner pair would need a call shape not
	/// used in this file.
	/// </summary>
	public static unsafe ComposablePartDefinition am() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.d(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared,
				"ExportIdentifier", "ProductLevel:Elemental",
				"RootContainer", ""),
				"PartType", 33554527),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dh));

	/// <summary>
	/// PartType values grow in uneven steps, from 33554527 in am to 33554549 here. A method's
	/// integer therefore cannot be worked out from its position in the file.
	/// </summary>
	public static unsafe ComposablePartDefinition an() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554549),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.di));

	public static unsafe ComposablePartDefinition ao() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554552),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dj));

	public static unsafe ComposablePartDefinition ap() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554580),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dk));

	public static unsafe ComposablePartDefinition aq() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554585),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dl));

	public static unsafe ComposablePartDefinition ar() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554586),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dm));

	public static unsafe ComposablePartDefinition at() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554592),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fh),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dn));

	public static unsafe ComposablePartDefinition au() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554602),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dp));

	public static unsafe ComposablePartDefinition av() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554621),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dq));

	public static unsafe ComposablePartDefinition aw() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554623),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fi),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dr));

	public static unsafe ComposablePartDefinition ax() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554632),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ds));

	public static unsafe ComposablePartDefinition ay() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554633),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dt));

	public static unsafe ComposablePartDefinition az() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554634),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.du));

	public static unsafe ComposablePartDefinition ba() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554639),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fj),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dv));

	public static unsafe ComposablePartDefinition bb() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554640),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dw));

	public static unsafe ComposablePartDefinition bc() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554641),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dx));

	public static unsafe ComposablePartDefinition bd() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554647),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fk),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dy));

	public static unsafe ComposablePartDefinition be() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554689),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.dz));

	public static unsafe ComposablePartDefinition bf() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554691),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ea));

	public static unsafe ComposablePartDefinition bg() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554694),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.eb));

	public static unsafe ComposablePartDefinition bh() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554700),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ec));

	public static unsafe ComposablePartDefinition bi() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554706),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ed));

	public static unsafe ComposablePartDefinition bj() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554712),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fl),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ee));

	public static unsafe ComposablePartDefinition bk() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554783),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ef));

	public static unsafe ComposablePartDefinition bl() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554785),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.eg));

	public static unsafe ComposablePartDefinition bm() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554790),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fm),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.eh));

	public static unsafe ComposablePartDefinition bn() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
				"PartType", 33554793),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fn),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ei));

	public static unsafe ComposablePartDefinition bo() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554800),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ej));

	public static unsafe ComposablePartDefinition bp() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554807),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ek));

	public static unsafe ComposablePartDefinition bq() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554812),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.el));

	public static unsafe ComposablePartDefinition br() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554824),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.em));

	public static unsafe ComposablePartDefinition bs() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33554833),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.en));

	/// <summary>
	/// Sets the policy to NonShared, which in MEF asks for a separate instance for each request
	/// instead of one reused per container. Otherwise it follows the metadata-plus-imports shape of
	/// n, with ImportsDefinitions0.fo and ExportsDefinitions0.eo.
	/// </summary>
	public static unsafe ComposablePartDefinition bt() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
				"PartType", 33554836),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fo),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.eo));

	/// <summary>
	/// Carries an ExportIdentifier in metadata together with the import pointer
	/// ImportsDefinitions0.fp. The identifier string is passed unchanged and is not validated here.
	/// </summary>
	public static unsafe ComposablePartDefinition bu() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"ExportIdentifier", "{9ED2F2A8-CD37-4133-9B0C-B354A15B3689}"),
				"PartType", 33554840),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fp),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ep));

	/// <summary>
	/// Metadata holds only a RootContainer pair, so the inner call is b. The methods ca, cb and cc
	/// below repeat this exact shape with their own PartType values and export targets.
	/// </summary>
	public static unsafe ComposablePartDefinition bv() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"RootContainer", ""),
				"PartType", 33554889),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.eq));

	public static unsafe ComposablePartDefinition bw() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"ExportIdentifier", "{9FB4B324-A39C-4301-8F98-0ADA5B8A04CA}"),
				"PartType", 33554997),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fq),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.er));

	/// <summary>
	/// The policy key appears with both Shared and NonShared values across this class, so the value
	/// marks the difference, not whether the key is present. Here it is NonShared, alongside
	/// imports from ImportsDefinitions0.fr.
	/// </summary>
	public static unsafe ComposablePartDefinition bx() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
				"PartType", 33554998),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fr),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.es));

	/// <summary>
	/// The import cast names IEnumerable&lt;ImportDefinition&gt; and the export cast names
	/// IEnumerable&lt;ExportDefinition&gt;. Putting fs in the export slot or et in the import slot
	/// would fail to compile, because the declared return types differ.
	/// </summary>
	public static unsafe ComposablePartDefinition bz() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33555004),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.fs),
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.et));

	/// <summary>
	/// Same shape as bv. The consecutive PartType values 33555016, 33555017 and 33555018 belong to
	/// ca, cb and cc in that order.
	/// </summary>
	public static unsafe ComposablePartDefinition ca() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"RootContainer", ""),
				"PartType", 33555016),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.eu));

	public static unsafe ComposablePartDefinition cb() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"RootContainer", ""),
				"PartType", 33555017),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ev));

	public static unsafe ComposablePartDefinition cc() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c(
				"Metadata", StandardDictionaryGeneratorStub.b(
				"RootContainer", ""),
				"PartType", 33555018),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ew));

	/// <summary>
	/// Returns whatever CreatePartDefinition yields, with no null check or exception handling. Any
	/// exception thrown inside b or CreatePartDefinition reaches the caller unchanged, and the same
	/// holds for every method in the class.
	/// </summary>
	public static unsafe ComposablePartDefinition cd() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33555037),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ex));

	/// <summary>
	/// Last method in the class, and its PartType, 33555044, is the highest. A part appended after
	/// it keeps the rising order only if it uses a larger value.
	/// </summary>
	public static unsafe ComposablePartDefinition ce() =>
		CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b(
				"PartType",
				33555044),
			IntPtr.Zero,
			(IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ey));
}
