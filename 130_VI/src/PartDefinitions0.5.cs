/*
 * Builds composition part definitions, one per public static method, each returning the result of
 * CachingStub0.CreatePartDefinition. Every call passes three arguments: the result of
 * StandardDictionaryGeneratorStub.b or .c holding a "PartType" key with a boxed integer; then
 * IntPtr.Zero or an ImportsDefinitions0 method's address; then an ExportsDefinitions0 method's
 * address. The methods read and write no fields, take no arguments and need no call order, so each
 * can be called alone. The third argument is an address of a method that takes the
 * ComposablePartDefinition and yields exports, not an already built sequence.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using NationalInstruments.Core;

public static partial class PartDefinitions0
{
	/// <summary>
	/// Each method in this class is public static, takes no parameters and returns
	/// ComposablePartDefinition. The unsafe modifier is required because the body takes a method's
	/// address with &amp; and names a delegate* type, both of which C# allows only in an unsafe
	/// context.
	/// </summary>
	public static unsafe ComposablePartDefinition iq()
	{
		// Arguments go in a fixed order: the "PartType" value, then the imports pointer, then the
		// exports pointer. IntPtr.Zero in the middle slot means no imports function address is
		// handed over for this part. The explicit cast turns the typed function pointer into a
		// plain pointer-sized IntPtr.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554927), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aig));
	}

	public static unsafe ComposablePartDefinition ir()
	{
		// The boxed PartType integer here is one higher than in iq. Across the class the values
		// rise in method order but are not contiguous, so a new method's value cannot be derived
		// by adding one to its neighbour's.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554928), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aih));
	}

	public static unsafe ComposablePartDefinition it()
	{
		// &ExportsDefinitions0.aii compiles only if aii is static and its signature matches the
		// delegate* exactly: one ComposablePartDefinition parameter returning
		// IEnumerable<ExportDefinition>. Changing that target signature breaks this line at
		// compile time rather than failing later when the pointer is used.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554929), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aii));
	}

	public static unsafe ComposablePartDefinition iu()
	{
		// The delegate* type carries no unmanaged modifier, so it uses the managed calling
		// convention. Its target is only addressed here, never invoked by this method.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554930), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aij));
	}

	public static unsafe ComposablePartDefinition iv()
	{
		// The (object) cast boxes the int literal, so the value paired with "PartType" is a boxed
		// System.Int32. Any code that reads it back must unbox it as int; unboxing it as long or
		// another numeric type throws InvalidCastException.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554931), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aik));
	}

	public static unsafe ComposablePartDefinition iw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554932), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ail));
	}

	public static unsafe ComposablePartDefinition ix()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554933), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aim));
	}

	public static unsafe ComposablePartDefinition iy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554934), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ain));
	}

	public static unsafe ComposablePartDefinition iz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554935), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aio));
	}

	public static unsafe ComposablePartDefinition ja()
	{
		// Like its neighbours, ja differs from the others only in the PartType integer and the
		// exports target. Editing one method's pair leaves every other method's pair unchanged,
		// because nothing in the class is shared between calls.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554936), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aip));
	}

	public static unsafe ComposablePartDefinition jb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554937), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiq));
	}

	public static unsafe ComposablePartDefinition jc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554938), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.air));
	}

	public static unsafe ComposablePartDefinition jd()
	{
		// The exports targets advance together with the methods (aig for iq, aih for ir, and so
		// on). No two methods in this class name the same ExportsDefinitions0 target, so
		// reordering methods must keep each PartType value with its own target.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554939), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ais));
	}

	public static unsafe ComposablePartDefinition je()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554940), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ait));
	}

	public static unsafe ComposablePartDefinition jf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554941), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiu));
	}

	public static unsafe ComposablePartDefinition jg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554942), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiv));
	}

	public static unsafe ComposablePartDefinition jh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554943), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiw));
	}

	public static unsafe ComposablePartDefinition ji()
	{
		// ji uses StandardDictionaryGeneratorStub.c with four arguments instead of b with two. The
		// key "Metadata" is paired with the result of a nested b call holding "CodeReadiness" and
		// (CodeReadiness)3, and "PartType" is paired with its boxed integer. The nested call is
		// evaluated first, because C# evaluates arguments before the call.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("CodeReadiness", (CodeReadiness)3), "PartType", (object)33554944), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aix));
	}

	public static unsafe ComposablePartDefinition jj()
	{
		// jj returns to the single-pair form with only "PartType". Within this class only ji and
		// jk add the nested "Metadata" entry.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554945), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiy));
	}

	public static unsafe ComposablePartDefinition jk()
	{
		// jk repeats ji's nested "Metadata" and "CodeReadiness" shape with the same enum value 3.
		// The two calls are written out separately, so changing the value in one leaves the other
		// as it is.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("CodeReadiness", (CodeReadiness)3), "PartType", (object)33554946), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiz));
	}

	public static unsafe ComposablePartDefinition jl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554947), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aja));
	}

	public static unsafe ComposablePartDefinition jm()
	{
		// The PartType integer here is 33554949, while jl used 33554947, so 33554948 does not
		// appear in this class. Inserting a method between jl and jm does not require renumbering
		// either neighbour.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554949), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajb));
	}

	public static unsafe ComposablePartDefinition jn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554950), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajc));
	}

	public static unsafe ComposablePartDefinition jo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554951), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajd));
	}

	public static unsafe ComposablePartDefinition jp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554952), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aje));
	}

	public static unsafe ComposablePartDefinition jq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554953), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajf));
	}

	public static unsafe ComposablePartDefinition jr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554954), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajg));
	}

	public static unsafe ComposablePartDefinition js()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554955), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajh));
	}

	public static unsafe ComposablePartDefinition jt()
	{
		// jt jumps from js's 33554955 to 33554958, and exports target aji still follows ajh
		// directly. The integers and the target names therefore do not advance in step.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554958), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aji));
	}

	public static unsafe ComposablePartDefinition ju()
	{
		// ju is the first method here to pass a real imports pointer: ImportsDefinitions0.bad,
		// typed to return IEnumerable<ImportDefinition>. Both pointers are cast to IntPtr before
		// the call, so swapping the second and third arguments would still compile. The delegate*
		// casts check each target's signature, but not which slot it lands in.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554959), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bad), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajj));
	}

	public static unsafe ComposablePartDefinition jv()
	{
		// After ju's imports-bearing call, jv goes back to IntPtr.Zero for imports. Whether a part
		// gets an imports address is decided per method, not by position in the class.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554963), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajk));
	}

	public static unsafe ComposablePartDefinition jw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554964), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajl));
	}

	public static unsafe ComposablePartDefinition jx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554968), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajm));
	}

	public static unsafe ComposablePartDefinition jy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554969), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajn));
	}

	public static unsafe ComposablePartDefinition jz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554970), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajo));
	}

	public static unsafe ComposablePartDefinition ka()
	{
		// ka passes ImportsDefinitions0.bae. The imports targets used in this class (bad, bae,
		// baf, bag) appear in the same order as the methods that use them, one target per method.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554973), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bae), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajp));
	}

	public static unsafe ComposablePartDefinition kb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554975), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajq));
	}

	public static unsafe ComposablePartDefinition kc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554976), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajr));
	}

	public static unsafe ComposablePartDefinition kd()
	{
		// kd uses 33554978 after kc's 33554976, another skipped value. The exports targets (ajr,
		// ajs) still run without a break.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554978), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajs));
	}

	public static unsafe ComposablePartDefinition ke()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554979), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajt));
	}

	public static unsafe ComposablePartDefinition kf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554980), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aju));
	}

	public static unsafe ComposablePartDefinition kg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554981), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajv));
	}

	public static unsafe ComposablePartDefinition kh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554982), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajw));
	}

	public static unsafe ComposablePartDefinition ki()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554983), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajx));
	}

	public static unsafe ComposablePartDefinition kj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554984), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajy));
	}

	public static unsafe ComposablePartDefinition kk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554985), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajz));
	}

	public static unsafe ComposablePartDefinition kl()
	{
		// kl's call is identical in shape to kk's: single "PartType" pair, no imports, one exports
		// address. Only the integer and the exports target distinguish the two definitions.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554986), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aka));
	}

	public static unsafe ComposablePartDefinition km()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554987), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akb));
	}

	public static unsafe ComposablePartDefinition kn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554989), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akc));
	}

	public static unsafe ComposablePartDefinition ko()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554990), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akd));
	}

	public static unsafe ComposablePartDefinition kp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554991), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ake));
	}

	public static unsafe ComposablePartDefinition kq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554994), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akf));
	}

	public static unsafe ComposablePartDefinition kr()
	{
		// kr and ks are the only adjacent pair here that both pass imports pointers (baf, then
		// bag). Each still has its own distinct exports target, akg and akh.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554996), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.baf), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akg));
	}

	public static unsafe ComposablePartDefinition ks()
	{
		// ks's PartType is 33554997, one after kr's 33554996. Its imports target bag is the last
		// one used in this class.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554997), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bag), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akh));
	}

	public static unsafe ComposablePartDefinition kt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554999), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aki));
	}

	public static unsafe ComposablePartDefinition ku()
	{
		// ku's integer jumps from kt's 33554999 to 33555002. The exports target akj directly
		// follows aki.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555002), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akj));
	}

	public static unsafe ComposablePartDefinition kv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555003), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akk));
	}

	public static unsafe ComposablePartDefinition kw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555004), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akl));
	}

	public static unsafe ComposablePartDefinition kx()
	{
		// kx continues the run with no imports and a single "PartType" pair. The value 33555005 is
		// one above kw's.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555005), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akm));
	}

	public static unsafe ComposablePartDefinition ky()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555006), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akn));
	}

	public static unsafe ComposablePartDefinition kz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555007), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ako));
	}

	public static unsafe ComposablePartDefinition la()
	{
		// la is the last method here, with PartType 33555008 and exports target akp. Like every
		// method above, it hands CreatePartDefinition a fresh argument set and returns its result
		// unchanged.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555008), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akp));
	}
}
