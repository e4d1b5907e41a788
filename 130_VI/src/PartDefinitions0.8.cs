/*
 * Supplies sixty parameterless static factories, each returning a MEF ComposablePartDefinition
 * from a single call to CachingStub0.CreatePartDefinition. Every call passes three arguments in
 * the same order: a metadata argument built through StandardDictionaryGeneratorStub from the key
 * "PartType" and an integer, then an imports function pointer or IntPtr.Zero, then an exports
 * function pointer into ExportsDefinitions0. The export functions run aue through awl and the
 * import functions bbd through bbj, each used by exactly one factory and in the same order as the
 * factories. The class keeps no fields, so no factory depends on another having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq.Expressions;

public static unsafe partial class PartDefinitions0
{
	/// <summary>
	/// uq is the first factory and the pattern every other factory copies; only the integer, the
	/// export function and, in some factories, the imports pointer and extra metadata change from
	/// one factory to the next.
	/// </summary>
	public static ComposablePartDefinition uq()
	{
		// The class is declared unsafe because taking &ExportsDefinitions0.aue as a delegate* and
		// casting it to IntPtr needs an unsafe context. The compiler checks the cast against the
		// pointer type, so aue must stay a static method taking one ComposablePartDefinition and
		// returning IEnumerable<ExportDefinition>, or this line stops compiling. Once the pointer
		// is an IntPtr the signature is gone, so CreatePartDefinition can only call it correctly
		// by treating it as that same type. IntPtr.Zero here fills the imports slot when no import
		// function is given.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555346), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aue);
	}

	/// <summary>
	/// ur has the same shape as uq, with the integer one higher and the export function one letter
	/// later.
	/// </summary>
	public static ComposablePartDefinition ur()
	{
		// The integer passed with "PartType" is unique across all sixty factories and rises with
		// each one, so a copy-paste slip that repeats a value or reuses an export function would
		// make two factories pass matching arguments.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555347), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auf);
	}

	public static ComposablePartDefinition us()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555348), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aug);
	}

	public static ComposablePartDefinition ut()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555349), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auh);
	}

	public static ComposablePartDefinition uu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555350), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aui);
	}

	public static ComposablePartDefinition uv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555351), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auj);
	}

	public static ComposablePartDefinition uw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555352), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auk);
	}

	public static ComposablePartDefinition ux()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555353), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aul);
	}

	public static ComposablePartDefinition uy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555354), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aum);
	}

	public static ComposablePartDefinition uz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555355), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aun);
	}

	public static ComposablePartDefinition va()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555356), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auo);
	}

	public static ComposablePartDefinition vb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555357), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aup);
	}

	public static ComposablePartDefinition vc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555358), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auq);
	}

	/// <summary>
	/// The integers do not rise by one each time: vc passes 33555358 and vd passes 33555360, so a
	/// factory's integer cannot be worked out from its place in the class.
	/// </summary>
	public static ComposablePartDefinition vd()
	{
		// vd pairs the integer 33555360 with ExportsDefinitions0.aur, keeping the export functions
		// in strict letter order even though the integers skip a value.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555360), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aur);
	}

	public static ComposablePartDefinition ve()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555364), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aus);
	}

	/// <summary>
	/// vf is the first factory in the class that passes an import function instead of IntPtr.Zero.
	/// </summary>
	public static ComposablePartDefinition vf()
	{
		// The second argument is ImportsDefinitions0.bbd, cast the same way as the exports
		// pointer, so bbd must likewise be static, take a ComposablePartDefinition and return
		// IEnumerable<ImportDefinition>. Swapping the two pointers would still compile after the
		// IntPtr casts, because both become plain IntPtr values, which is why their order matters.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555367), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbd, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aut);
	}

	public static ComposablePartDefinition vg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555371), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auu);
	}

	public static ComposablePartDefinition vh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555372), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auv);
	}

	public static ComposablePartDefinition vi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555373), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auw);
	}

	public static ComposablePartDefinition vj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555376), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aux);
	}

	public static ComposablePartDefinition vk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555377), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auy);
	}

	/// <summary>
	/// vl is the second factory with an import function; the factories between vf and vl all pass
	/// IntPtr.Zero.
	/// </summary>
	public static ComposablePartDefinition vl()
	{
		// bbe follows bbd because the import functions are used in the same order as the factories
		// that take them.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555378), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbe, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.auz);
	}

	public static ComposablePartDefinition vm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555379), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ava);
	}

	public static ComposablePartDefinition vn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555380), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avb);
	}

	public static ComposablePartDefinition vo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555386), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avc);
	}

	public static ComposablePartDefinition vp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555387), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avd);
	}

	public static ComposablePartDefinition vq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555388), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ave);
	}

	public static ComposablePartDefinition vr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555389), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avf);
	}

	public static ComposablePartDefinition vs()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555390), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avg);
	}

	public static ComposablePartDefinition vt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555392), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avh);
	}

	public static ComposablePartDefinition vu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555393), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avi);
	}

	public static ComposablePartDefinition vv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555394), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avj);
	}

	public static ComposablePartDefinition vw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555396), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avk);
	}

	public static ComposablePartDefinition vx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555397), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avl);
	}

	public static ComposablePartDefinition vy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555399), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avm);
	}

	public static ComposablePartDefinition vz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555400), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avn);
	}

	public static ComposablePartDefinition wa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555402), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avo);
	}

	public static ComposablePartDefinition wb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555403), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avp);
	}

	public static ComposablePartDefinition wc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555407), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avq);
	}

	public static ComposablePartDefinition wd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555409), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avr);
	}

	public static ComposablePartDefinition we()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555410), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avs);
	}

	public static ComposablePartDefinition wf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555411), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avt);
	}

	public static ComposablePartDefinition wg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555412), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avu);
	}

	public static ComposablePartDefinition wh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555415), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avv);
	}

	/// <summary>
	/// wi and wj are the third and fourth factories that pass import functions, using bbf and bbg.
	/// </summary>
	public static ComposablePartDefinition wi()
	{
		// The export letter continues unbroken here (avw), so the two sequences advance
		// independently: every factory moves the export function forward, but only factories with
		// imports move the import function forward.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555419), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbf, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avw);
	}

	public static ComposablePartDefinition wj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555422), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbg, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avx);
	}

	public static ComposablePartDefinition wk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555424), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avy);
	}

	public static ComposablePartDefinition wl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555425), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.avz);
	}

	public static ComposablePartDefinition wm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555426), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awa);
	}

	public static ComposablePartDefinition wn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555428), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awb);
	}

	/// <summary>
	/// wo passes 33555528, a jump of one hundred from wn's 33555428, the largest gap in the
	/// sequence, with no change to how the call is built.
	/// </summary>
	public static ComposablePartDefinition wo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555528), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awc);
	}

	/// <summary>
	/// wp is the first factory whose metadata argument comes from c rather than b, and it also
	/// passes an import function, bbh.
	/// </summary>
	public static ComposablePartDefinition wp()
	{
		// The first argument now comes from c, given four values: the key "Metadata", a nested
		// result of b built from the string "System.ComponentModel.Composition.CreationPolicy" and
		// CreationPolicy.Shared, then "PartType" with 33555694. The CreationPolicy value is passed
		// as the MEF enum itself, not as its name, so renaming or moving that enum would break
		// this line at compile time.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555694), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbh, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awd);
	}

	/// <summary>
	/// wq carries the same CreationPolicy.Shared metadata as wp but passes IntPtr.Zero for imports,
	/// so the extra metadata and the imports pointer vary independently of each other.
	/// </summary>
	public static ComposablePartDefinition wq()
	{
		// Only the integer and the export function (awe) differ from wp's metadata call, so the
		// nested b call for CreationPolicy is built anew on each invocation rather than shared.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555709), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awe);
	}

	public static ComposablePartDefinition wr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555719), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awf);
	}

	public static ComposablePartDefinition ws()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555721), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awg);
	}

	public static ComposablePartDefinition wt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555723), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awh);
	}

	/// <summary>
	/// wu uses the same nested metadata layout as wp but with CreationPolicy.NonShared, and it
	/// takes import function bbi.
	/// </summary>
	public static ComposablePartDefinition wu()
	{
		// Among the sixty factories, wp and wq pass Shared, wu passes NonShared, and the rest pass
		// no CreationPolicy value at all.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555748), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbi, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awi);
	}

	public static ComposablePartDefinition wv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555757), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awj);
	}

	/// <summary>
	/// ww passes an import function (bbj, the last in the import sequence) with only the plain
	/// "PartType" metadata, so having imports does not require the extended metadata.
	/// </summary>
	public static ComposablePartDefinition ww()
	{
		// After this call every import function from bbd to bbj has been used exactly once, by vf,
		// vl, wi, wj, wp, wu and ww.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555767), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bbj, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awk);
	}

	/// <summary>
	/// wx is the last factory and the only one whose nested metadata pairs the key
	/// "ExportIdentifier" with a string value instead of an enum.
	/// </summary>
	public static ComposablePartDefinition wx()
	{
		// The string "ProductLevel:Elemental" is passed unchanged as the nested value. Like every
		// other factory, wx ends the export sequence on a unique function, awl, the sixtieth after
		// aue.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33555771), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.awl);
	}
}
