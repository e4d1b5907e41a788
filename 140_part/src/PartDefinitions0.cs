/*
 * Supplies MEF part definitions, one per parameterless static method, each returning whatever
 * CachingStub0.CreatePartDefinition builds from a metadata value and two raw function pointers.
 * Every metadata value carries a "PartType" entry with a numeric value, and some parts also nest a
 * "Metadata" entry holding an ExportIdentifier string, a creation policy, or both. The pointers
 * name static methods in ImportsDefinitions0 and ExportsDefinitions0 that take a
 * ComposablePartDefinition and return its imports or exports. No method here calls those targets
 * itself; they are only handed over as addresses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
	/// <summary>
	/// These methods take no arguments, so a caller gets a definition just by calling one, and the
	/// unsafe modifier is needed because each body takes the address of static methods.
	/// </summary>
	public static unsafe ComposablePartDefinition ld()
	{
		// The cast to a delegate* type fixes the exact signature of the target, a
		// ComposablePartDefinition in and an IEnumerable of ImportDefinition or ExportDefinition
		// out, and the IntPtr cast turns that pointer into a plain value, so no delegate object is
		// allocated.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33557812), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aea), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xq));
	}

	public static unsafe ComposablePartDefinition le()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33557817), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aeb), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xr));
	}

	/// <summary>
	/// Passes zero where the import pointer would go, unlike ld and le; most later methods do the
	/// same, while lg, lh and lq still supply one.
	/// </summary>
	public static unsafe ComposablePartDefinition lf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33557847), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xs));
	}

	/// <summary>
	/// Nests the ExportIdentifier under a "Metadata" key beside PartType, and the brace-wrapped
	/// identifier is passed as a literal string.
	/// </summary>
	public static unsafe ComposablePartDefinition lg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{754FEC40-8FD2-4409-9C0E-BC037F35A3AE}"), "PartType", 33557866), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aec), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xt));
	}

	/// <summary>
	/// Same shape as lg, with its own identifier literal and its own pointer pair, aed and xu.
	/// </summary>
	public static unsafe ComposablePartDefinition lh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{AB3A5AD1-DEF4-4620-88FF-E50EB853CF09}"), "PartType", 33557883), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aed), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xu));
	}

	/// <summary>
	/// Same zero-import, PartType-only shape as lf, differing only in its number and in pointing at
	/// xv.
	/// </summary>
	public static unsafe ComposablePartDefinition li()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33557913), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xv));
	}

	/// <summary>
	/// The nested metadata here holds two entries, a Shared creation policy and a plain-text
	/// ExportIdentifier; in MEF, Shared means the container reuses one instance of the part.
	/// </summary>
	public static unsafe ComposablePartDefinition lj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33557994), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xw));
	}

	/// <summary>
	/// Begins a run of PartType-only, zero-import definitions, lk through lp, where only the number
	/// and the export pointer differ.
	/// </summary>
	public static unsafe ComposablePartDefinition lk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558005), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xx));
	}

	public static unsafe ComposablePartDefinition ll()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558006), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xy));
	}

	public static unsafe ComposablePartDefinition lm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558007), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xz));
	}

	public static unsafe ComposablePartDefinition ln()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558064), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ya));
	}

	public static unsafe ComposablePartDefinition lo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558081), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yb));
	}

	public static unsafe ComposablePartDefinition lp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558205), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yc));
	}

	/// <summary>
	/// The last method here to pass an import pointer, aee; every definition after it supplies zero
	/// instead.
	/// </summary>
	public static unsafe ComposablePartDefinition lq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33558515), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aee), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yd));
	}

	/// <summary>
	/// Begins a run of seven methods, lr through lx, whose nested metadata holds only a NonShared
	/// creation policy, which in MEF means a new part instance for each request.
	/// </summary>
	public static unsafe ComposablePartDefinition lr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558617), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ye));
	}

	public static unsafe ComposablePartDefinition ls()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558625), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yf));
	}

	public static unsafe ComposablePartDefinition lt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558632), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yg));
	}

	public static unsafe ComposablePartDefinition lu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558641), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yh));
	}

	public static unsafe ComposablePartDefinition lv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558644), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yi));
	}

	public static unsafe ComposablePartDefinition lw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558709), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yj));
	}

	/// <summary>
	/// Closes the NonShared run; only its PartType number and the export pointer yk set it apart
	/// from lr through lw.
	/// </summary>
	public static unsafe ComposablePartDefinition lx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33558712), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yk));
	}

	/// <summary>
	/// Returns to the bare PartType-only form used by lk through lp, with no nested metadata and no
	/// import pointer.
	/// </summary>
	public static unsafe ComposablePartDefinition ly()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33559392), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yl));
	}

	public static unsafe ComposablePartDefinition lz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33559414), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ym));
	}

	/// <summary>
	/// Last definition in the class; like ly and lz it carries only a PartType number and the
	/// export pointer yn.
	/// </summary>
	public static unsafe ComposablePartDefinition ma()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33561218), (IntPtr)0L, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yn));
	}
}
