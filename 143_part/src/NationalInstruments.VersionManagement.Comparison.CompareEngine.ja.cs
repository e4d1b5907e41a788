/*
 * Builds MEF ComposablePartDefinition objects from data written directly into code. Every method
 * makes one call to CachingStub0.CreatePartDefinition with three arguments in a fixed order: a
 * metadata dictionary from StandardDictionaryGeneratorStub, then either IntPtr.Zero or the address
 * of an ImportsDefinitions0 method, then the address of an ExportsDefinitions0 method. Each
 * metadata dictionary has a "PartType" entry holding a boxed int, and these ints rise strictly
 * from the first method to the last. Some methods add a nested "Metadata" dictionary holding a
 * creation policy, an export identifier string or a code-readiness value. The class keeps no
 * state, so its methods can be called in any order.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments;
using NationalInstruments.Internal;

/// <summary>
/// Has no fields, so its methods share nothing and none depends on another having run. The unsafe
/// modifier sits on each method rather than on the class, so any new method added here needs it
/// too, because it takes method addresses.
/// </summary>
public static class PartDefinitions0 {
	/// <summary>
	/// The simplest shape in the class: a single "PartType" entry, IntPtr.Zero in the imports slot
	/// and the address of ExportsDefinitions0.dn in the exports slot. 33554441 is the smallest
	/// PartType here, and it is far below the int maximum of 2147483647, so the (int) cast cannot
	/// overflow.
	/// </summary>
	public static unsafe ComposablePartDefinition k() {
		// The arguments go metadata, then imports pointer, then exports pointer. Both pointers
		// reach the call as plain IntPtr, so swapping them would still compile, and only care
		// keeps them in order. The cast of &ExportsDefinitions0.dn is checked at compile time: the
		// target must be a static method taking a ComposablePartDefinition and returning
		// IEnumerable<ExportDefinition>. Once the address becomes an IntPtr, that signature no
		// longer travels with it. The (System.Object)(int) cast boxes the number, so a reader must
		// unbox it as int; unboxing it as long throws InvalidCastException.
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554441),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dn)
		);
	}
	/// <summary>
	/// The only part whose nested "Metadata" dictionary holds two entries: a Shared creation
	/// policy, and "RootContainer" mapped to an empty string. Like every two-key call in the class,
	/// it passes the outer keys with "Metadata" first and "PartType" (33554443) second.
	/// </summary>
	public static unsafe ComposablePartDefinition l() {
		// "System.ComponentModel.Composition.CreationPolicy" is the metadata name MEF uses for a
		// part's creation policy, and Shared asks a container for a single instance. The value is
		// boxed as the CreationPolicy enum type, so code that reads it back should unbox it as
		// CreationPolicy.
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Pair(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.Shared,
				"RootContainer",
				""),
			"PartType",
			(System.Object)(int)33554443),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dp)
		);
	}
	/// <summary>
	/// Back to the plain shape. At 33554496 its PartType is 53 above l's 33554443, so the values
	/// rise through the class but are not always consecutive.
	/// </summary>
	public static unsafe ComposablePartDefinition m() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554496),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dq)
		);
	}
	/// <summary>
	/// A plain part with no nested metadata and no imports pointer. Its PartType of 33554584 is 88
	/// above m's, and its exports come from dr.
	/// </summary>
	public static unsafe ComposablePartDefinition n() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554584),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dr)
		);
	}
	/// <summary>
	/// Its PartType of 33554611 is two below p's 33554613. Apart from that, o differs from p only
	/// in p's nested Shared policy and in the exports member each one points at.
	/// </summary>
	public static unsafe ComposablePartDefinition o() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554611),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ds)
		);
	}
	/// <summary>
	/// Has the Shared policy like l but no "RootContainer" entry, so of the two Shared parts at the
	/// top of the class only l carries that key. It still passes IntPtr.Zero for imports.
	/// </summary>
	public static unsafe ComposablePartDefinition p() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.Shared),
			"PartType",
			(System.Object)(int)33554613),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dt)
		);
	}
	/// <summary>
	/// The first part that passes an imports pointer, putting &amp;ImportsDefinitions0.hp in the
	/// middle slot instead of IntPtr.Zero. That delegate* type returns
	/// IEnumerable&lt;ImportDefinition&gt; rather than ExportDefinition, so pointing it at an
	/// exports member would fail to compile.
	/// </summary>
	public static unsafe ComposablePartDefinition q() {
		// Import members are used in order down the class, one part each: hp here, hq in s, hr in
		// ck, hs in co, ht in cp, and so on up to ic in di.
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554621),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hp),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.du)
		);
	}
	/// <summary>
	/// A plain part whose PartType of 33554623 is two above q's. It leaves the imports slot empty
	/// and exports through dv.
	/// </summary>
	public static unsafe ComposablePartDefinition r() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554623),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dv)
		);
	}
	/// <summary>
	/// The second part with imports, taken from hq. Its metadata still holds only "PartType", which
	/// shows that an imports pointer needs no extra metadata key here.
	/// </summary>
	public static unsafe ComposablePartDefinition s() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554672),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hq),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dw)
		);
	}
	/// <summary>
	/// Starts a run of consecutive PartType values: t through aw take 33554685 to 33554713, each
	/// exactly one above the method before it. The imports slot is IntPtr.Zero throughout the run.
	/// </summary>
	public static unsafe ComposablePartDefinition t() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554685),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dx)
		);
	}
	/// <summary>
	/// Its PartType is one above t's, and its exports come from dy. Since t and u share the
	/// single-entry metadata shape, the only differences between them are the PartType number and
	/// the exports member.
	/// </summary>
	public static unsafe ComposablePartDefinition u() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554686),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dy)
		);
	}
	/// <summary>
	/// Holds 33554687 in the run. The imports slot is IntPtr.Zero, the same as default(IntPtr), as
	/// in every part that passes no imports method.
	/// </summary>
	public static unsafe ComposablePartDefinition v() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554687),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.dz)
		);
	}
	/// <summary>
	/// Holds 33554688, with exports from ea. Each part in the class points at a different
	/// ExportsDefinitions0 member, so a copy of this method that kept ea would make two parts share
	/// one exports method.
	/// </summary>
	public static unsafe ComposablePartDefinition w() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554688),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ea)
		);
	}
	/// <summary>
	/// Continues the run at 33554689, one above w. Its exports come from eb, the member after w's
	/// ea.
	/// </summary>
	public static unsafe ComposablePartDefinition x() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554689),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eb)
		);
	}
	/// <summary>
	/// Holds 33554690, with exports from ec. No "Metadata" key is passed, so none of the policy,
	/// identifier or readiness values used elsewhere apply to this part.
	/// </summary>
	public static unsafe ComposablePartDefinition y() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554690),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ec)
		);
	}
	/// <summary>
	/// Holds 33554691, with exports from ed, still in the single-entry shape. It is the last
	/// single-letter method, and the run goes on into the two-letter names unchanged.
	/// </summary>
	public static unsafe ComposablePartDefinition z() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554691),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ed)
		);
	}
	/// <summary>
	/// Holds 33554692, one above z, so the change from one-letter to two-letter method names does
	/// not break the PartType sequence. Its exports come from ee.
	/// </summary>
	public static unsafe ComposablePartDefinition aa() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554692),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ee)
		);
	}
	/// <summary>
	/// Holds 33554693, with exports from ef. Adding a part in the middle of this run would leave no
	/// free PartType between its neighbours, so the rising order could not be kept there.
	/// </summary>
	public static unsafe ComposablePartDefinition ab() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554693),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ef)
		);
	}
	/// <summary>
	/// Holds 33554694, with exports from eg. The int is boxed again on every call to this method,
	/// because boxing copies the value into a new object each time.
	/// </summary>
	public static unsafe ComposablePartDefinition ac() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554694),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eg)
		);
	}
	/// <summary>
	/// Holds 33554695, with exports from eh, one member after ac's eg.
	/// </summary>
	public static unsafe ComposablePartDefinition ad() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554695),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eh)
		);
	}
	/// <summary>
	/// Holds 33554696, with exports from ei; the shape matches every other part in this run.
	/// </summary>
	public static unsafe ComposablePartDefinition ae() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554696),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ei)
		);
	}
	/// <summary>
	/// Holds 33554697, with exports from ej. Like its neighbours, it passes IntPtr.Zero for
	/// imports.
	/// </summary>
	public static unsafe ComposablePartDefinition af() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554697),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ej)
		);
	}
	/// <summary>
	/// Holds 33554698, with exports from ek. The (int) cast changes nothing about the value, since
	/// the literal is already an int; it only makes the boxed type explicit.
	/// </summary>
	public static unsafe ComposablePartDefinition ag() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554698),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ek)
		);
	}
	/// <summary>
	/// Holds 33554699, with exports from el, one above ag.
	/// </summary>
	public static unsafe ComposablePartDefinition ah() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554699),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.el)
		);
	}
	/// <summary>
	/// Holds 33554700, with exports from em; sixteen parts of the run have now passed since t at
	/// 33554685.
	/// </summary>
	public static unsafe ComposablePartDefinition ai() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554700),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.em)
		);
	}
	/// <summary>
	/// Holds 33554701, with exports from en, still one above its predecessor.
	/// </summary>
	public static unsafe ComposablePartDefinition aj() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554701),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.en)
		);
	}
	/// <summary>
	/// Holds 33554702, with exports from eo.
	/// </summary>
	public static unsafe ComposablePartDefinition ak() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554702),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eo)
		);
	}
	/// <summary>
	/// Holds 33554703, with exports from ep. The method body is identical to its neighbours apart
	/// from the PartType number and the exports member.
	/// </summary>
	public static unsafe ComposablePartDefinition al() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554703),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ep)
		);
	}
	/// <summary>
	/// Holds 33554704, with exports from eq.
	/// </summary>
	public static unsafe ComposablePartDefinition am() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554704),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eq)
		);
	}
	/// <summary>
	/// Holds 33554705, with exports from er, keeping the one-step rise.
	/// </summary>
	public static unsafe ComposablePartDefinition an() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554705),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.er)
		);
	}
	/// <summary>
	/// Holds 33554706, with exports from es.
	/// </summary>
	public static unsafe ComposablePartDefinition ao() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554706),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.es)
		);
	}
	/// <summary>
	/// Holds 33554707, with exports from et.
	/// </summary>
	public static unsafe ComposablePartDefinition ap() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554707),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.et)
		);
	}
	/// <summary>
	/// Holds 33554708, with exports from eu. Changing this number without changing its neighbours
	/// would break the rising order the class otherwise keeps.
	/// </summary>
	public static unsafe ComposablePartDefinition aq() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554708),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eu)
		);
	}
	/// <summary>
	/// Holds 33554709, with exports from ev.
	/// </summary>
	public static unsafe ComposablePartDefinition ar() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554709),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ev)
		);
	}
	/// <summary>
	/// Holds 33554710, one above ar, with exports from ew.
	/// </summary>
	public static unsafe ComposablePartDefinition at() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554710),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ew)
		);
	}
	/// <summary>
	/// Holds 33554711, with exports from ex.
	/// </summary>
	public static unsafe ComposablePartDefinition au() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554711),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ex)
		);
	}
	/// <summary>
	/// Holds 33554712, with exports from ey.
	/// </summary>
	public static unsafe ComposablePartDefinition av() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554712),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ey)
		);
	}
	/// <summary>
	/// The last part of the run that began at t, ending at 33554713, with exports from ez.
	/// </summary>
	public static unsafe ComposablePartDefinition aw() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554713),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ez)
		);
	}
	/// <summary>
	/// Its PartType of 33554715 is two above aw's rather than one. It starts a second consecutive
	/// run that goes through cf at 33554748, and its exports come from fa.
	/// </summary>
	public static unsafe ComposablePartDefinition ax() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554715),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fa)
		);
	}
	/// <summary>
	/// Holds 33554716, one above ax, with exports from fb.
	/// </summary>
	public static unsafe ComposablePartDefinition ay() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554716),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fb)
		);
	}
	/// <summary>
	/// Holds 33554717, with exports from fc; it has the same plain shape as the rest of this run.
	/// </summary>
	public static unsafe ComposablePartDefinition az() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554717),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fc)
		);
	}
	/// <summary>
	/// Holds 33554718, with exports from fd, carrying the run on from az into the b names.
	/// </summary>
	public static unsafe ComposablePartDefinition ba() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554718),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fd)
		);
	}
	/// <summary>
	/// Holds 33554719, with exports from fe.
	/// </summary>
	public static unsafe ComposablePartDefinition bb() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554719),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fe)
		);
	}
	/// <summary>
	/// Holds 33554720, with exports from ff.
	/// </summary>
	public static unsafe ComposablePartDefinition bc() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554720),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ff)
		);
	}
	/// <summary>
	/// Holds 33554721, with exports from fg.
	/// </summary>
	public static unsafe ComposablePartDefinition bd() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554721),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fg)
		);
	}
	/// <summary>
	/// Holds 33554722, with exports from fh; there is no imports pointer and no nested metadata.
	/// </summary>
	public static unsafe ComposablePartDefinition be() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554722),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fh)
		);
	}
	/// <summary>
	/// Holds 33554723, with exports from fi.
	/// </summary>
	public static unsafe ComposablePartDefinition bf() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554723),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fi)
		);
	}
	/// <summary>
	/// Holds 33554724, with exports from fj.
	/// </summary>
	public static unsafe ComposablePartDefinition bg() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554724),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fj)
		);
	}
	/// <summary>
	/// Holds 33554725, with exports from fk.
	/// </summary>
	public static unsafe ComposablePartDefinition bh() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554725),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fk)
		);
	}
	/// <summary>
	/// Holds 33554726, with exports from fl.
	/// </summary>
	public static unsafe ComposablePartDefinition bi() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554726),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fl)
		);
	}
	/// <summary>
	/// Holds 33554727, with exports from fm, still one step above bi.
	/// </summary>
	public static unsafe ComposablePartDefinition bj() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554727),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fm)
		);
	}
	/// <summary>
	/// Holds 33554728, with exports from fn.
	/// </summary>
	public static unsafe ComposablePartDefinition bk() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554728),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fn)
		);
	}
	/// <summary>
	/// Holds 33554729, with exports from fo.
	/// </summary>
	public static unsafe ComposablePartDefinition bl() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554729),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fo)
		);
	}
	/// <summary>
	/// Holds 33554730, with exports from fp.
	/// </summary>
	public static unsafe ComposablePartDefinition bm() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554730),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fp)
		);
	}
	/// <summary>
	/// Holds 33554731, with exports from fq.
	/// </summary>
	public static unsafe ComposablePartDefinition bn() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554731),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fq)
		);
	}
	/// <summary>
	/// Holds 33554732, with exports from fr.
	/// </summary>
	public static unsafe ComposablePartDefinition bo() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554732),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fr)
		);
	}
	/// <summary>
	/// Holds 33554733, with exports from fs.
	/// </summary>
	public static unsafe ComposablePartDefinition bp() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554733),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fs)
		);
	}
	/// <summary>
	/// Holds 33554734, with exports from ft.
	/// </summary>
	public static unsafe ComposablePartDefinition bq() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554734),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ft)
		);
	}
	/// <summary>
	/// Holds 33554735, with exports from fu.
	/// </summary>
	public static unsafe ComposablePartDefinition br() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554735),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fu)
		);
	}
	/// <summary>
	/// Holds 33554736, with exports from fv.
	/// </summary>
	public static unsafe ComposablePartDefinition bs() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554736),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fv)
		);
	}
	/// <summary>
	/// Holds 33554737, with exports from fw.
	/// </summary>
	public static unsafe ComposablePartDefinition bt() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554737),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fw)
		);
	}
	/// <summary>
	/// Holds 33554738, with exports from fx.
	/// </summary>
	public static unsafe ComposablePartDefinition bu() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554738),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fx)
		);
	}
	/// <summary>
	/// Holds 33554739, with exports from fy.
	/// </summary>
	public static unsafe ComposablePartDefinition bv() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554739),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fy)
		);
	}
	/// <summary>
	/// Holds 33554740, with exports from fz.
	/// </summary>
	public static unsafe ComposablePartDefinition bw() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554740),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fz)
		);
	}
	/// <summary>
	/// Holds 33554741, with exports from ga.
	/// </summary>
	public static unsafe ComposablePartDefinition bx() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554741),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ga)
		);
	}
	/// <summary>
	/// Its PartType of 33554742 is one above bx's, so the run continues without a break. Its
	/// exports come from gb, the member after bx's ga.
	/// </summary>
	public static unsafe ComposablePartDefinition bz() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554742),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gb)
		);
	}
	/// <summary>
	/// Holds 33554743, one above bz, with exports from gc.
	/// </summary>
	public static unsafe ComposablePartDefinition ca() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554743),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gc)
		);
	}
	/// <summary>
	/// Holds 33554744, with exports from gd.
	/// </summary>
	public static unsafe ComposablePartDefinition cb() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554744),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gd)
		);
	}
	/// <summary>
	/// Holds 33554745, with exports from ge.
	/// </summary>
	public static unsafe ComposablePartDefinition cc() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554745),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ge)
		);
	}
	/// <summary>
	/// Holds 33554746, with exports from gf.
	/// </summary>
	public static unsafe ComposablePartDefinition cd() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554746),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gf)
		);
	}
	/// <summary>
	/// Holds 33554747, with exports from gg.
	/// </summary>
	public static unsafe ComposablePartDefinition ce() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554747),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gg)
		);
	}
	/// <summary>
	/// The last of the run that began at ax, ending at 33554748, with exports from gh.
	/// </summary>
	public static unsafe ComposablePartDefinition cf() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554748),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gh)
		);
	}
	/// <summary>
	/// This is the only part in this class tagged with a CodeReadiness value, here RC1 (a release candidate). The
	/// tag sits inside the nested "Metadata" dictionary, next to nothing else, rather than beside
	/// "PartType". A lookup has to go through the "Metadata" entry to find it.
	/// </summary>
	public static unsafe ComposablePartDefinition cg() {
		// The readiness value is boxed as NationalInstruments.Core.CodeReadiness, so code reading
		// it back must unbox it as that enum type. The PartType of 33554751 is three above cf's,
		// and the part passes no imports pointer.
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"CodeReadiness",
				(System.Object)NationalInstruments.Core.CodeReadiness.RC1),
			"PartType",
			(System.Object)(int)33554751),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gi)
		);
	}
	/// <summary>
	/// Holds 33554755, four above cg, with exports from gj. From here on, neighbouring PartType
	/// values are more often separated by gaps.
	/// </summary>
	public static unsafe ComposablePartDefinition ch() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554755),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gj)
		);
	}
	/// <summary>
	/// Holds 33554758, three above ch, with exports from gk.
	/// </summary>
	public static unsafe ComposablePartDefinition ci() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554758),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gk)
		);
	}
	/// <summary>
	/// The first part with an "ExportIdentifier" entry inside "Metadata". The value is a string, a
	/// reference type, so unlike the int and enum values it needs no (System.Object) cast. The part
	/// passes IntPtr.Zero for imports.
	/// </summary>
	public static unsafe ComposablePartDefinition cj() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"ExportIdentifier",
				"{D7A70148-9A7C-414D-9D72-3E0717418393}"),
			"PartType",
			(System.Object)(int)33554765),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gl)
		);
	}
	/// <summary>
	/// Its PartType of 33554766 is one above cj's. It passes imports from hr while keeping
	/// single-entry metadata.
	/// </summary>
	public static unsafe ComposablePartDefinition ck() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554766),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hr),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gm)
		);
	}
	/// <summary>
	/// Holds 33554812, a jump of 46 from ck, with exports from gn and no imports.
	/// </summary>
	public static unsafe ComposablePartDefinition cl() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554812),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gn)
		);
	}
	/// <summary>
	/// Holds 33554830, with exports from go, in the plain shape.
	/// </summary>
	public static unsafe ComposablePartDefinition cm() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554830),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.go)
		);
	}
	/// <summary>
	/// The second ExportIdentifier part. Its string differs from cj's, and like cj it passes no
	/// imports pointer.
	/// </summary>
	public static unsafe ComposablePartDefinition cn() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"ExportIdentifier",
				"{A6663F5D-F5EB-4B96-A708-BBD34CA6732E}"),
			"PartType",
			(System.Object)(int)33554831),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gp)
		);
	}
	/// <summary>
	/// An ExportIdentifier part that also passes imports, from hs.
	/// </summary>
	public static unsafe ComposablePartDefinition co() {
		// This identifier string is character for character the same as cq's. ExportIdentifier
		// alone therefore does not tell co and cq apart; their PartType values (33554859 here,
		// 33554864 in cq) and their pointers do.
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"ExportIdentifier",
				"{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}"),
			"PartType",
			(System.Object)(int)33554859),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hs),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gq)
		);
	}
	/// <summary>
	/// The first NonShared part; in MEF, NonShared asks for a new instance on each request. Every
	/// NonShared part here (cp, cr, cs and dg) also passes an imports pointer, which is ht in this
	/// case.
	/// </summary>
	public static unsafe ComposablePartDefinition cp() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.NonShared),
			"PartType",
			(System.Object)(int)33554861),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ht),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gr)
		);
	}
	/// <summary>
	/// Uses imports from hu and exports from gs.
	/// </summary>
	public static unsafe ComposablePartDefinition cq() {
		// Carries the same ExportIdentifier string as co, so editing one of the two strings
		// without the other makes them differ.
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"ExportIdentifier",
				"{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}"),
			"PartType",
			(System.Object)(int)33554864),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hu),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gs)
		);
	}
	/// <summary>
	/// NonShared like cp, with a PartType of 33554866 and imports from hv.
	/// </summary>
	public static unsafe ComposablePartDefinition cr() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.NonShared),
			"PartType",
			(System.Object)(int)33554866),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hv),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gt)
		);
	}
	/// <summary>
	/// NonShared, with a PartType of 33554869 and imports from hw; this makes three NonShared parts
	/// between 33554861 and 33554869.
	/// </summary>
	public static unsafe ComposablePartDefinition cs() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.NonShared),
			"PartType",
			(System.Object)(int)33554869),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hw),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gu)
		);
	}
	/// <summary>
	/// A plain part at 33554874 with exports from gv; it has neither imports nor nested metadata.
	/// </summary>
	public static unsafe ComposablePartDefinition ct() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554874),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gv)
		);
	}
	/// <summary>
	/// Holds 33554875, one above ct, with exports from gw.
	/// </summary>
	public static unsafe ComposablePartDefinition cu() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554875),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gw)
		);
	}
	/// <summary>
	/// Holds 33554877, two above cu, with exports from gx.
	/// </summary>
	public static unsafe ComposablePartDefinition cv() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554877),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gx)
		);
	}
	/// <summary>
	/// Plain metadata, but with imports from hx. It starts a consecutive run from 33554894 through
	/// 33554900 that ends at dc.
	/// </summary>
	public static unsafe ComposablePartDefinition cw() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554894),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hx),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gy)
		);
	}
	/// <summary>
	/// Holds 33554895, with imports from hy and exports from gz.
	/// </summary>
	public static unsafe ComposablePartDefinition cx() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554895),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hy),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gz)
		);
	}
	/// <summary>
	/// Holds 33554896 and passes IntPtr.Zero for imports, even though the parts on either side of
	/// it pass imports pointers.
	/// </summary>
	public static unsafe ComposablePartDefinition cy() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554896),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ha)
		);
	}
	/// <summary>
	/// Holds 33554897, with imports from hz and exports from hb.
	/// </summary>
	public static unsafe ComposablePartDefinition cz() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554897),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.hz),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hb)
		);
	}
	/// <summary>
	/// Holds 33554898, a plain part with exports from hc.
	/// </summary>
	public static unsafe ComposablePartDefinition da() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554898),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hc)
		);
	}
	/// <summary>
	/// Holds 33554899, with exports from hd.
	/// </summary>
	public static unsafe ComposablePartDefinition db() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554899),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hd)
		);
	}
	/// <summary>
	/// The third Shared part, after l and p, and the only Shared part with an imports pointer (ia).
	/// It ends the run at 33554900.
	/// </summary>
	public static unsafe ComposablePartDefinition dc() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.Shared),
			"PartType",
			(System.Object)(int)33554900),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ia),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.he)
		);
	}
	/// <summary>
	/// Holds 33554906, six above dc, with exports from hf.
	/// </summary>
	public static unsafe ComposablePartDefinition dd() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554906),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hf)
		);
	}
	/// <summary>
	/// Holds 33554918, with exports from hg.
	/// </summary>
	public static unsafe ComposablePartDefinition de() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554918),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hg)
		);
	}
	/// <summary>
	/// Holds 33554919, one above de, with exports from hh.
	/// </summary>
	public static unsafe ComposablePartDefinition df() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554919),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hh)
		);
	}
	/// <summary>
	/// The last NonShared part, with imports from ib and a PartType of 33554927.
	/// </summary>
	public static unsafe ComposablePartDefinition dg() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"System.ComponentModel.Composition.CreationPolicy",
				(System.Object)System.ComponentModel.Composition.CreationPolicy.NonShared),
			"PartType",
			(System.Object)(int)33554927),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ib),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hi)
		);
	}
	/// <summary>
	/// Holds 33554930, a plain part with exports from hj.
	/// </summary>
	public static unsafe ComposablePartDefinition dh() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554930),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hj)
		);
	}
	/// <summary>
	/// The last ExportIdentifier part and the last with an imports pointer. Its ic closes the
	/// ImportsDefinitions0 sequence that began with hp in q.
	/// </summary>
	public static unsafe ComposablePartDefinition di() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Pair(
			"Metadata",
			StandardDictionaryGeneratorStub.Singleton(
				"ExportIdentifier",
				"{7E53BBBA-011C-43AF-870B-C393A20F432C}"),
			"PartType",
			(System.Object)(int)33554933),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ic),
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hk)
		);
	}
	/// <summary>
	/// Holds 33554948, fifteen above di, with exports from hl.
	/// </summary>
	public static unsafe ComposablePartDefinition dj() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554948),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hl)
		);
	}
	/// <summary>
	/// Holds 33554951, with exports from hm.
	/// </summary>
	public static unsafe ComposablePartDefinition dk() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554951),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hm)
		);
	}
	/// <summary>
	/// Holds 33554959, with exports from hn.
	/// </summary>
	public static unsafe ComposablePartDefinition dl() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554959),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hn)
		);
	}
	/// <summary>
	/// The largest PartType in the class, 33554966, and the last exports member, ho. A new part
	/// that keeps the rising order needs a larger PartType and an exports member that no method
	/// above uses.
	/// </summary>
	public static unsafe ComposablePartDefinition dm() {
		return CachingStub0.CreatePartDefinition(
		StandardDictionaryGeneratorStub.Singleton(
			"PartType",
			(System.Object)(int)33554966),
		IntPtr.Zero,
		(IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ho)
		);
	}
}
