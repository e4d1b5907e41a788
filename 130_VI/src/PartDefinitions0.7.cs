/*
 * Builds MEF ComposablePartDefinition objects, one for each parameterless static method, by
 * passing three arguments to CachingStub0.CreatePartDefinition. The first is a
 * StandardDictionaryGeneratorStub call that holds a "PartType" integer, and for a few parts also a
 * nested "Metadata" entry. The second is either a function pointer to an ImportsDefinitions0
 * method or a zero IntPtr. The third is always a function pointer to an ExportsDefinitions0
 * method. The pointers carry signatures that take the part definition and return the import or
 * export list, so those lists come from the methods they point at, not from this class. The
 * methods read no fields, so no call here depends on another.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using NationalInstruments;

public static partial class PartDefinitions0
{
	/// <summary>
	/// Shows the simplest form of a part. It passes "PartType" with its integer through
	/// StandardDictionaryGeneratorStub.b, which takes a single key/value pair. It passes
	/// default(IntPtr) in the import slot, so no import function is given. It passes the address of
	/// ExportsDefinitions0.amw in the export slot. The delegate* cast fixes the signature the
	/// target must have, so a change to amw's parameter or return type breaks the build rather than
	/// a later call. The cast to IntPtr then drops that signature, so whoever invokes the pointer
	/// must use exactly the same one.
	/// </summary>
	public unsafe static ComposablePartDefinition nh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555108), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amw));
	}

	/// <summary>
	/// Each method passes a different PartType integer. In this class the integers rise in method
	/// order but have gaps: ni passes 33555109 and nj passes 33555111. The integer reaches
	/// CreatePartDefinition only through the dictionary argument. If a method is copied to make a
	/// new part and the number is left unchanged, the two definitions end up with the same PartType
	/// value.
	/// </summary>
	public unsafe static ComposablePartDefinition ni()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555109), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amx));
	}

	public unsafe static ComposablePartDefinition nj()
	{
		// Taking &ExportsDefinitions0.amy compiles only inside an unsafe context and only because
		// amy is a static method with a matching signature. An instance method, lambda or local
		// delegate cannot appear in a function-pointer address-of expression. Any replacement
		// target therefore has to be a static method that takes a ComposablePartDefinition and
		// returns IEnumerable<ExportDefinition>.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555111), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amy));
	}

	/// <summary>
	/// This is the first part that supplies an import function. ImportsDefinitions0.bat is cast
	/// through delegate*&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt; and
	/// then to IntPtr. The import and export pointer types differ only in their element type, and
	/// both become plain IntPtr after the cast. As a result, swapping the second and third
	/// arguments would still compile. Every method here keeps the import pointer second and the
	/// export pointer third, and new methods should follow the same order.
	/// </summary>
	public unsafe static ComposablePartDefinition nk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555112), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bat), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amz));
	}

	public unsafe static ComposablePartDefinition nl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555114), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bau), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ana));
	}

	/// <summary>
	/// Uses StandardDictionaryGeneratorStub.c, called with two key/value pairs, at two levels. The
	/// outer call pairs "Metadata" with the inner result and "PartType" with 33555115. The inner
	/// call pairs the key "System.ComponentModel.Composition.CreationPolicy" with
	/// CreationPolicy.Shared, and "ExportIdentifier" with "ProductLevel:Elemental". That key string
	/// is the name MEF uses for part creation policy metadata. Under Shared, a container gives one
	/// instance of the part to every importer it satisfies.
	/// </summary>
	public unsafe static ComposablePartDefinition nm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33555115), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anb));
	}

	public unsafe static ComposablePartDefinition nn()
	{
		// Each part that takes imports pairs its own import method with its own export method: nk
		// uses bat with amz, nl uses bau with ana, and nn uses bav with anc. No import or export
		// target is reused by another method in this class. Editing one of those target methods
		// therefore changes only the part built here.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555119), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bav), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anc));
	}

	public unsafe static ComposablePartDefinition no()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555122), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ane));
	}

	public unsafe static ComposablePartDefinition np()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555123), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anf));
	}

	public unsafe static ComposablePartDefinition nq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555124), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ang));
	}

	public unsafe static ComposablePartDefinition nr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555126), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.baw), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anh));
	}

	/// <summary>
	/// Uses the same nested "Metadata" shape as nm, but the inner dictionary comes from b with only
	/// the creation-policy pair. As a result, this part carries Shared with no ExportIdentifier
	/// entry. The policy sits under the "Metadata" key, as it does in nm and oa. Passing it beside
	/// PartType in the outer call would put it one level higher than in those methods.
	/// </summary>
	public unsafe static ComposablePartDefinition ns()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555127), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ani));
	}

	public unsafe static ComposablePartDefinition nt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555128), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bax), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anj));
	}

	public unsafe static ComposablePartDefinition nu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555138), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ank));
	}

	public unsafe static ComposablePartDefinition nv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555139), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bay), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anl));
	}

	public unsafe static ComposablePartDefinition nw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555142), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.baz), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anm));
	}

	public unsafe static ComposablePartDefinition nx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555144), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bba), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ann));
	}

	public unsafe static ComposablePartDefinition ny()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555146), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbb), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ano));
	}

	public unsafe static ComposablePartDefinition nz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555149), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anp));
	}

	/// <summary>
	/// This is the only part in this class marked CreationPolicy.NonShared; nm and ns use Shared,
	/// and the rest carry no policy. Under MEF rules, a NonShared part gets a new instance for each
	/// import it satisfies, so state held in one instance is not seen by other importers. If the
	/// pair were removed, MEF would treat the policy as Any and leave the choice to each import.
	/// </summary>
	public unsafe static ComposablePartDefinition oa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33555151), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anq));
	}

	public unsafe static ComposablePartDefinition ob()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555152), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anr));
	}

	public unsafe static ComposablePartDefinition oc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555153), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ans));
	}

	public unsafe static ComposablePartDefinition od()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555154), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ant));
	}

	public unsafe static ComposablePartDefinition oe()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555155), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anu));
	}

	/// <summary>
	/// From of through oz, every part passes a zero import pointer and a dictionary that holds only
	/// PartType. These parts differ only in their integer and their export target. Giving one of
	/// them imports means replacing default(IntPtr) with a cast of a static ImportsDefinitions0
	/// method, as nk does.
	/// </summary>
	public unsafe static ComposablePartDefinition of()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555158), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anv));
	}

	public unsafe static ComposablePartDefinition og()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555159), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anw));
	}

	public unsafe static ComposablePartDefinition oh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555160), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anx));
	}

	public unsafe static ComposablePartDefinition oi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555161), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.any));
	}

	public unsafe static ComposablePartDefinition oj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555162), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.anz));
	}

	public unsafe static ComposablePartDefinition ok()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555163), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoa));
	}

	public unsafe static ComposablePartDefinition ol()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555164), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aob));
	}

	public unsafe static ComposablePartDefinition om()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555165), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoc));
	}

	public unsafe static ComposablePartDefinition oo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555166), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aod));
	}

	public unsafe static ComposablePartDefinition op()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555167), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoe));
	}

	public unsafe static ComposablePartDefinition oq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555168), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aof));
	}

	public unsafe static ComposablePartDefinition os()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555169), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aog));
	}

	public unsafe static ComposablePartDefinition ot()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555170), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoh));
	}

	public unsafe static ComposablePartDefinition ou()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555171), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoi));
	}

	public unsafe static ComposablePartDefinition ov()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555172), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoj));
	}

	public unsafe static ComposablePartDefinition ow()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555173), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aok));
	}

	public unsafe static ComposablePartDefinition ox()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555174), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aol));
	}

	public unsafe static ComposablePartDefinition oy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555175), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aom));
	}

	public unsafe static ComposablePartDefinition oz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555178), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aon));
	}

	/// <summary>
	/// This is the last method in this class that supplies an import function, pairing
	/// ImportsDefinitions0.bbc with ExportsDefinitions0.aoo. After it, pb through pp all return to
	/// the zero-import, PartType-only form. Here the PartType jumps from 33555178 in oz to
	/// 33555183, one of the larger gaps in the sequence.
	/// </summary>
	public unsafe static ComposablePartDefinition pa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555183), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbc), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoo));
	}

	public unsafe static ComposablePartDefinition pb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555192), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aop));
	}

	public unsafe static ComposablePartDefinition pc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555195), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoq));
	}

	public unsafe static ComposablePartDefinition pd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555200), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aor));
	}

	public unsafe static ComposablePartDefinition pe()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555201), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aos));
	}

	public unsafe static ComposablePartDefinition pf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555202), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aot));
	}

	public unsafe static ComposablePartDefinition pg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555203), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aou));
	}

	public unsafe static ComposablePartDefinition ph()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555204), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aov));
	}

	public unsafe static ComposablePartDefinition pi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555208), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aow));
	}

	public unsafe static ComposablePartDefinition pj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555209), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aox));
	}

	public unsafe static ComposablePartDefinition pk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555210), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoy));
	}

	public unsafe static ComposablePartDefinition pl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555211), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aoz));
	}

	public unsafe static ComposablePartDefinition pm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555212), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.apa));
	}

	public unsafe static ComposablePartDefinition pn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555213), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.apb));
	}

	public unsafe static ComposablePartDefinition po()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555214), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.apc));
	}

	/// <summary>
	/// Like every method here, pp returns the CreatePartDefinition result directly and keeps no
	/// field of its own. Calling it twice therefore makes two calls to CreatePartDefinition with
	/// the same three arguments. Any reuse of an earlier result would have to happen inside that
	/// method, not in this class.
	/// </summary>
	public unsafe static ComposablePartDefinition pp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555215), default(IntPtr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.apd));
	}
}
