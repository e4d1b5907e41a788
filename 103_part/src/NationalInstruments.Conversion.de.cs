/*
 * Supplies MEF part definitions from fixed data. Each of the 45 static methods returns whatever
 * CachingStub0.CreatePartDefinition gives for three arguments. The first is a nested
 * StandardDictionaryGeneratorStub call holding a "Metadata" entry, whose inner call carries the
 * Shared creation policy, and a numeric "PartType" entry. The second is a function pointer to an
 * ImportsDefinitions0 method, or IntPtr.Zero. The third is a function pointer to an
 * ExportsDefinitions0 method. The methods keep no fields, share no state, need no call order and
 * never call one another; their export targets run from sr to uk and their PartType values rise in
 * the same order as the methods.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;


public static partial class PartDefinitions0
{
	/// <summary>
	/// Sets the template every later method follows: an inner call with only the creation-policy
	/// pair, IntPtr.Zero in the imports slot, and ExportsDefinitions0.sr as the exports function.
	/// Its PartType, 33556028, is the lowest in the class, and each later method passes a strictly
	/// higher one.
	/// </summary>
	public static unsafe ComposablePartDefinition hs()
	{
		// Taking & of a static method gives a managed function pointer, which C# allows only in an
		// unsafe context, so the method must be marked unsafe. The cast to
		// delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> makes the compiler
		// check that sr takes one ComposablePartDefinition and returns
		// IEnumerable<ExportDefinition>. If sr's signature changes, this line stops compiling. The
		// second cast, to IntPtr, drops that signature, so the callee receives only an address.
		// The (object) casts box the enum value and the int before they are passed.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556028), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sr));
	}

	/// <summary>
	/// Identical in form to hs apart from PartType 33556032 and the exports target ss. No method in
	/// this class passes 33556029 through 33556031, so the values rise but are not contiguous.
	/// </summary>
	public static unsafe ComposablePartDefinition ht()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556032), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ss));
	}

	/// <summary>
	/// Exports come from st and PartType is 33556033. Because nothing is cached in this class, each
	/// call evaluates the metadata calls and both pointer expressions again before handing them to
	/// CreatePartDefinition.
	/// </summary>
	public static unsafe ComposablePartDefinition hu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556033), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.st));
	}

	public static unsafe ComposablePartDefinition hv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556035), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.su));
	}

	public static unsafe ComposablePartDefinition hw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556036), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sv));
	}

	/// <summary>
	/// This is the only method whose inner metadata call is c rather than b. Besides the
	/// creation-policy pair, it passes a second key, "RequiredFeatureToggle", with the string value
	/// "VI.FeatureToggle.OpenVIReferenceNodeInPalette". That gives this part one more metadata pair
	/// than any other method here. Renaming either string changes the metadata that
	/// CreatePartDefinition receives for PartType 33556045.
	/// </summary>
	public static unsafe ComposablePartDefinition hx()
	{
		// The inner call takes two key/value pairs here, so the argument count changes from two to
		// four. The outer call still takes the same two pairs, "Metadata" and "PartType".
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared, "RequiredFeatureToggle", "VI.FeatureToggle.OpenVIReferenceNodeInPalette"), "PartType", (object)33556045), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sw));
	}

	public static unsafe ComposablePartDefinition hy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556046), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sx));
	}

	/// <summary>
	/// The exports target sy follows sx, keeping target order aligned with method order. PartType
	/// 33556048 skips 33556047.
	/// </summary>
	public static unsafe ComposablePartDefinition hz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556048), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sy));
	}

	public static unsafe ComposablePartDefinition ia()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556049), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sz));
	}

	public static unsafe ComposablePartDefinition ib()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556050), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ta));
	}

	/// <summary>
	/// PartType 33556051 with exports from tb. From ia through ie the PartType values step by
	/// exactly one: 33556049, 33556050, 33556051, 33556052, 33556053.
	/// </summary>
	public static unsafe ComposablePartDefinition ic()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556051), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tb));
	}

	public static unsafe ComposablePartDefinition id()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556052), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tc));
	}

	public static unsafe ComposablePartDefinition ie()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556053), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.td));
	}

	/// <summary>
	/// Follows ie directly. No method is named if, because if is a C# keyword and cannot be a plain
	/// identifier. The names in and is are absent in the same way before io and it, so a new method
	/// must avoid keywords or prefix them with @.
	/// </summary>
	public static unsafe ComposablePartDefinition ig()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556054), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.te));
	}

	public static unsafe ComposablePartDefinition ih()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556055), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tf));
	}

	public static unsafe ComposablePartDefinition ii()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556056), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tg));
	}

	public static unsafe ComposablePartDefinition ij()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556057), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.th));
	}

	public static unsafe ComposablePartDefinition ik()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556058), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ti));
	}

	/// <summary>
	/// First of the four methods that pass an import function instead of IntPtr.Zero; the others
	/// are iu, iz and jd. Its middle argument is the address of ImportsDefinitions0.zy.
	/// </summary>
	public static unsafe ComposablePartDefinition il()
	{
		// The imports cast to delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>
		// gets the same compile-time signature check as the exports cast. zy must therefore accept
		// one ComposablePartDefinition and return IEnumerable<ImportDefinition>. Passing
		// IntPtr.Zero here, as most methods do, would remove the import function from this part's
		// arguments.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556059), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zy), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tj));
	}

	public static unsafe ComposablePartDefinition im()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556060), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tk));
	}

	/// <summary>
	/// Named io because in is a keyword. It continues the sequence with PartType 33556061 and
	/// exports from tl, one step after im's 33556060 and tk.
	/// </summary>
	public static unsafe ComposablePartDefinition io()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556061), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tl));
	}

	public static unsafe ComposablePartDefinition ip()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556062), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tm));
	}

	public static unsafe ComposablePartDefinition iq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556063), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tn));
	}

	public static unsafe ComposablePartDefinition ir()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556064), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.to));
	}

	public static unsafe ComposablePartDefinition it()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556065), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tp));
	}

	/// <summary>
	/// Second method with an import function, ImportsDefinitions0.zz. Its exports come from tq and
	/// its PartType is 33556066.
	/// </summary>
	public static unsafe ComposablePartDefinition iu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556066), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zz), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tq));
	}

	public static unsafe ComposablePartDefinition iv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556067), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tr));
	}

	/// <summary>
	/// An ordinary shared part: PartType 33556068 and exports from ts. Like every method here, it
	/// passes System.ComponentModel.Composition.CreationPolicy.Shared under a key spelled as that
	/// enum's full type name.
	/// </summary>
	public static unsafe ComposablePartDefinition iw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556068), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ts));
	}

	public static unsafe ComposablePartDefinition ix()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556069), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tt));
	}

	public static unsafe ComposablePartDefinition iy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556070), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tu));
	}

	/// <summary>
	/// Third import-bearing method, passing ImportsDefinitions0.aaa with exports from tv. PartType
	/// jumps from iy's 33556070 to 33556074, and no method here passes the values in between.
	/// </summary>
	public static unsafe ComposablePartDefinition iz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556074), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaa), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tv));
	}

	public static unsafe ComposablePartDefinition ja()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556075), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tw));
	}

	public static unsafe ComposablePartDefinition jb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556076), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tx));
	}

	public static unsafe ComposablePartDefinition jc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556077), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ty));
	}

	/// <summary>
	/// Fourth and last method with an import function, ImportsDefinitions0.aab, paired with exports
	/// tz. PartType is 33556079, skipping 33556078.
	/// </summary>
	public static unsafe ComposablePartDefinition jd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556079), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aab), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tz));
	}

	public static unsafe ComposablePartDefinition je()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556080), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ua));
	}

	public static unsafe ComposablePartDefinition jf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556081), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ub));
	}

	/// <summary>
	/// PartType jumps from jf's 33556081 to 33556094, the widest gap in the class. The order still
	/// rises, and the exports target uc follows ub.
	/// </summary>
	public static unsafe ComposablePartDefinition jg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556094), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uc));
	}

	public static unsafe ComposablePartDefinition jh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556095), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ud));
	}

	public static unsafe ComposablePartDefinition ji()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556096), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ue));
	}

	public static unsafe ComposablePartDefinition jj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556097), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uf));
	}

	/// <summary>
	/// PartType 33556098 with exports from ug. From jg to jo the values step by exactly one, from
	/// 33556094 to 33556102.
	/// </summary>
	public static unsafe ComposablePartDefinition jk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556098), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ug));
	}

	public static unsafe ComposablePartDefinition jl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556099), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uh));
	}

	public static unsafe ComposablePartDefinition jm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556100), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ui));
	}

	public static unsafe ComposablePartDefinition jn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556101), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uj));
	}

	/// <summary>
	/// Last method in the class, with the highest PartType, 33556102, and the last exports target,
	/// uk. Like most methods, it passes IntPtr.Zero as the imports argument.
	/// </summary>
	public static unsafe ComposablePartDefinition jo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556102), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uk));
	}
}
