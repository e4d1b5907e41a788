/*
 * Builds MEF composable part definitions, one per parameterless static method, each with a single
 * call to CachingStub0.CreatePartDefinition. Every call passes three arguments. The first is made
 * by StandardDictionaryGeneratorStub.b or .c from a "PartType" key and an int, sometimes alongside
 * a "Metadata" entry. The second is an IntPtr holding the address of an ImportsDefinitions0
 * method, or IntPtr.Zero. The third is an IntPtr holding the address of an ExportsDefinitions0
 * method. The import and export lists are never built here; only the addresses of the static
 * methods that produce them are handed over, and the methods share no fields and need no call
 * order.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Core;

public static partial class PartDefinitions0
{
	/// <summary>
	/// Traced for k: the first argument is b applied to "PartType" and 33554441; the second is
	/// IntPtr.Zero because this part names no import method; the third is the address of
	/// ExportsDefinitions0.ze. The unsafe modifier is needed because taking &amp;ze and casting a
	/// delegate* to IntPtr are only allowed in an unsafe context.
	/// </summary>
	public unsafe static ComposablePartDefinition k()
	{
		// The delegate* type in the cast is the only compile-time check on ze. ze must be static,
		// take exactly one ComposablePartDefinition and return IEnumerable<ExportDefinition>, or
		// this line fails to compile. Once the pointer is cast to IntPtr that signature is gone,
		// so nothing after this point can tell which method or shape the address belongs to.
		// Unlike a delegate, the function pointer allocates no object.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554441), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ze));
	}

	/// <summary>
	/// Same form as k, with PartType 33554442 and export method zf. In this class each method has a
	/// different PartType int, and the ints rise in the order the methods appear.
	/// </summary>
	public unsafe static ComposablePartDefinition l()
	{
		// The (object) cast boxes the int literal before the call, so each call to this method
		// allocates a fresh box for its PartType value.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554442), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zf));
	}

	public unsafe static ComposablePartDefinition m()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554444), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zg));
	}

	public unsafe static ComposablePartDefinition n()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554445), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zh));
	}

	public unsafe static ComposablePartDefinition o()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554447), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zi));
	}

	public unsafe static ComposablePartDefinition p()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554448), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zj));
	}

	public unsafe static ComposablePartDefinition q()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554449), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zk));
	}

	public unsafe static ComposablePartDefinition r()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554458), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zl));
	}

	public unsafe static ComposablePartDefinition s()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554467), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zm));
	}

	/// <summary>
	/// Last of the opening run that pairs an export method with IntPtr.Zero and no Metadata entry;
	/// from u onward most parts also pass an import method.
	/// </summary>
	public unsafe static ComposablePartDefinition t()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554470), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zn));
	}

	public unsafe static ComposablePartDefinition u()
	{
		// First part that passes an import method. The second argument becomes the address of
		// ImportsDefinitions0.ays, cast through delegate*<ComposablePartDefinition,
		// IEnumerable<ImportDefinition>>, which checks the signature of ays the same way the
		// export cast checks zo. Once both are IntPtr, swapping the two arguments would still
		// compile, so the imports-then-exports order is held only by each call site.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554482), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ays), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zo));
	}

	public unsafe static ComposablePartDefinition v()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554484), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayt), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zp));
	}

	public unsafe static ComposablePartDefinition w()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554486), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayu), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zq));
	}

	public unsafe static ComposablePartDefinition x()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554489), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayv), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zr));
	}

	public unsafe static ComposablePartDefinition y()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554494), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayw), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zs));
	}

	public unsafe static ComposablePartDefinition z()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554496), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayx), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zt));
	}

	public unsafe static ComposablePartDefinition aa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554497), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayy), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zu));
	}

	public unsafe static ComposablePartDefinition ab()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554498), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ayz), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zv));
	}

	public unsafe static ComposablePartDefinition ac()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554527), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aza), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zw));
	}

	public unsafe static ComposablePartDefinition ad()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554529), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azb), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zx));
	}

	/// <summary>
	/// Goes back to IntPtr.Zero for imports while still naming an export method. A part's import
	/// argument does not follow from its place in the class, so check each method on its own.
	/// </summary>
	public unsafe static ComposablePartDefinition ae()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554532), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zy));
	}

	public unsafe static ComposablePartDefinition af()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554535), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azc), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zz));
	}

	public unsafe static ComposablePartDefinition ag()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554538), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaa));
	}

	public unsafe static ComposablePartDefinition ah()
	{
		// First use of c instead of b. c gets four arguments: "Metadata" with a value that is
		// itself b("ExportIdentifier", a GUID string), then "PartType" with 33554561. The Metadata
		// value nests one call inside another, while the PartType pair stays at the outer level
		// beside it, with the same key and boxing as in the b-only methods.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{1EBE324F-2314-48A8-A923-D9E9B87442EE}"), "PartType", (object)33554561), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azd), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aab));
	}

	public unsafe static ComposablePartDefinition ai()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554562), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aac));
	}

	public unsafe static ComposablePartDefinition aj()
	{
		// Starts a run of seven parts, aj through ap, that all pass an import method together with
		// their export method.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554578), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aze), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aad));
	}

	public unsafe static ComposablePartDefinition ak()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554580), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azf), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aae));
	}

	public unsafe static ComposablePartDefinition al()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554582), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azg), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaf));
	}

	public unsafe static ComposablePartDefinition am()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554584), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azh), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aag));
	}

	public unsafe static ComposablePartDefinition an()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554586), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azi), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aah));
	}

	public unsafe static ComposablePartDefinition ao()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554589), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azj), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aai));
	}

	public unsafe static ComposablePartDefinition ap()
	{
		// The nested value pairs the key "System.ComponentModel.Composition.CreationPolicy", the
		// name MEF reads for a part's creation policy, with CreationPolicy.Shared. Under that
		// policy a container hands one instance of the part to every importer. The enum value is
		// boxed by the (object) cast, like the PartType int.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554593), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azk), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaj));
	}

	public unsafe static ComposablePartDefinition aq()
	{
		// Starts a run of export-only parts, aq through av, four of which carry a creation-policy
		// Metadata entry; aq itself has none.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554594), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aak));
	}

	public unsafe static ComposablePartDefinition ar()
	{
		// Shared creation policy with no import method, so the part has a Metadata entry but only
		// an export method.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554595), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aal));
	}

	public unsafe static ComposablePartDefinition at()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554597), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aam));
	}

	public unsafe static ComposablePartDefinition au()
	{
		// Here c builds the nested value from two pairs, creation policy Shared and an
		// ExportIdentifier GUID string, so one Metadata entry carries both. Compare ah, whose
		// Metadata value holds only an ExportIdentifier.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", (object)33554598), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aan));
	}

	public unsafe static ComposablePartDefinition av()
	{
		// NonShared is the opposite MEF policy: each request for this part's exports gets a new
		// instance rather than a shared one. It is used here with no import method.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554601), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aao));
	}

	public unsafe static ComposablePartDefinition aw()
	{
		// Back to the plain b form with no Metadata entry, but with the import method azl. The
		// Metadata shape and the presence of imports vary independently from part to part.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554602), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azl), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aap));
	}

	public unsafe static ComposablePartDefinition ax()
	{
		// Same NonShared, export-only form as av; only the PartType int and the export method aaq
		// differ.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554606), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaq));
	}

	public unsafe static ComposablePartDefinition ay()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554607), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azm), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aar));
	}

	public unsafe static ComposablePartDefinition az()
	{
		// az and ba pass the same nested Metadata value, Shared plus ExportIdentifier
		// "ProductLevel:Base", and differ only in PartType and in their import and export methods.
		// In this class that identifier string is therefore carried by two parts, not one.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", (object)33554613), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azn), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aas));
	}

	public unsafe static ComposablePartDefinition ba()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", (object)33554614), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azo), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aat));
	}

	public unsafe static ComposablePartDefinition bb()
	{
		// Plain form with an import method and no Metadata entry, the same shape as u through ad.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554615), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azp), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aau));
	}

	public unsafe static ComposablePartDefinition bc()
	{
		// Export-only with no Metadata, the same form as k; only the PartType int and the export
		// method aav differ.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554622), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aav));
	}

	public unsafe static ComposablePartDefinition bd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554627), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azq), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaw));
	}

	public unsafe static ComposablePartDefinition be()
	{
		// NonShared with no import method, the same form as av and ax.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554629), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aax));
	}

	public unsafe static ComposablePartDefinition bf()
	{
		// Plain form again: a PartType pair made by b, the import method azr and the export method
		// aay.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554637), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azr), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aay));
	}

	public unsafe static ComposablePartDefinition bg()
	{
		// The Metadata value pairs "CodeReadiness" with the enum value
		// CodeReadiness.UnderDevelopment, boxed by the cast. This is the only part here whose
		// Metadata carries neither a creation policy nor an ExportIdentifier. It keeps the outer
		// shape of the other Metadata parts: c with "Metadata" first and "PartType" second, plus
		// both an import method and an export method.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("CodeReadiness", (object)NationalInstruments.Core.CodeReadiness.UnderDevelopment), "PartType", (object)33554638), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.azs), (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaz));
	}
}
