/*
 * Builds MEF part definitions. Each public static method passes three things to
 * CachingStub0.CreatePartDefinition and returns the ComposablePartDefinition it gets back: a
 * metadata dictionary, an import slot and the address of an export-list method. The metadata comes
 * from StandardDictionaryGeneratorStub, whose b is called here with one key and value and c with
 * two. Every dictionary holds an integer under "PartType", and the richer ones also nest a second
 * dictionary under "Metadata". This code builds no import or export lists itself; it passes only
 * the addresses of static methods in ImportsDefinitions0 and ExportsDefinitions0. The class has no
 * fields, so no method's result depends on another method having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Core;
#pragma warning disable 436
public static class PartDefinitions0 {
	/// <summary>
	/// k has the simplest shape in the class. Its metadata has a single "PartType" entry, the
	/// import slot gets IntPtr.Zero, and the export slot gets the address of
	/// ExportsDefinitions0.ev.
	/// </summary>
	public static unsafe ComposablePartDefinition k() {
		// The expression &ExportsDefinitions0.ev is first typed as
		// delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>. The compiler accepts
		// it only if ev is a static method that takes a ComposablePartDefinition and returns
		// IEnumerable<ExportDefinition>. Only after that check is the pointer widened to nint.
		// CreatePartDefinition then receives a bare number with no signature attached. If someone
		// changes ev's parameters or return type, the build breaks here and not at run time.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554435), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ev);
	}

	/// <summary>
	/// Across the class the PartType values are all distinct and rise in declaration order, from
	/// 33554435 in k to 33555156 in eu. l takes 33554436, one above k. Only PartType tells the
	/// plain definitions apart in their metadata, so a reused value would leave two parts whose
	/// dictionaries match except for their export pointers.
	/// </summary>
	public static unsafe ComposablePartDefinition l() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554436), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ew);
	}

	/// <summary>
	/// k, l and m take consecutive values (33554435, 33554436, 33554437), but the next method, n,
	/// jumps to 33554440. The values are not a dense index, and a method's place in the class does
	/// not give its PartType.
	/// </summary>
	public static unsafe ComposablePartDefinition m() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554437), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ex);
	}

	/// <summary>
	/// n is the first part that gets an import function, ImportsDefinitions0.kg, in the middle
	/// slot. That pointer has its own type, delegate*&lt;ComposablePartDefinition,
	/// IEnumerable&lt;ImportDefinition&gt;&gt;. So the compiler rejects an export-list method put
	/// there, even though both slots end up as nint.
	/// </summary>
	public static unsafe ComposablePartDefinition n() {
		// The arguments go in the order metadata, import pointer, export pointer. Once both
		// pointers are cast, they are plain nint values. Swapping the second and third arguments
		// would still compile, so nothing but careful reading checks the slot order at this call.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554440), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kg, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ey);
	}

	/// <summary>
	/// o goes back to IntPtr.Zero in the import slot. That is the zero nint, the same value a null
	/// function pointer converts to, so CreatePartDefinition receives zero instead of an address
	/// for this part's imports.
	/// </summary>
	public static unsafe ComposablePartDefinition o() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554441), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ez);
	}

	/// <summary>
	/// p and q keep the plain shape and take the values that directly follow o (33554442 and
	/// 33554443). Their export methods, fa and fb, follow ez in the same order.
	/// </summary>
	public static unsafe ComposablePartDefinition p() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554442), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fa);
	}

	public static unsafe ComposablePartDefinition q() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554443), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fb);
	}

	/// <summary>
	/// r pairs import kh with export fc. The import names run kg, kh, ki and so on, and advance
	/// only for parts that have imports. The export names advance for every part. So the two
	/// sequences drift apart: n pairs kg with ey, while r pairs kh with fc.
	/// </summary>
	public static unsafe ComposablePartDefinition r() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554444), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kh, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fc);
	}

	/// <summary>
	/// s takes 33554446, skipping 33554445 after r. No method in this class uses the skipped value,
	/// nor the others missing from the sequence.
	/// </summary>
	public static unsafe ComposablePartDefinition s() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554446), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fd);
	}

	public static unsafe ComposablePartDefinition t() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554447), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fe);
	}

	/// <summary>
	/// u and v are consecutive parts that both have imports, ki and kj. No two parts in the class
	/// share an import method or an export method, so editing one of these targets affects only the
	/// one definition that points to it.
	/// </summary>
	public static unsafe ComposablePartDefinition u() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554448), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ki, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ff);
	}

	public static unsafe ComposablePartDefinition v() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554449), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kj, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fg);
	}

	public static unsafe ComposablePartDefinition w() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554450), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fh);
	}

	public static unsafe ComposablePartDefinition x() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554451), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fi);
	}

	/// <summary>
	/// y has the last plain shape before the nested form begins. It has imports kk, exports fj and
	/// PartType 33554452.
	/// </summary>
	public static unsafe ComposablePartDefinition y() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554452), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kk, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fj);
	}

	/// <summary>
	/// z is the first part with nested metadata. c builds an outer dictionary whose "Metadata"
	/// entry holds the inner dictionary from b and whose "PartType" entry is 33554453. The inner
	/// key is the name MEF itself uses for a part's creation policy, and the value is
	/// CreationPolicy.Shared. Under MEF's rules, Shared means a container reuses a single instance
	/// for every import it satisfies from this part.
	/// </summary>
	public static unsafe ComposablePartDefinition z() {
		// The inner dictionary is fully built before c runs, because it is c's second argument.
		// The line break before the comma is only layout. c's arguments are "Metadata", the inner
		// dictionary, "PartType" and 33554453, in that order.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554453), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fk);
	}

	/// <summary>
	/// aa has the same Shared shape as z. It differs only in its PartType (33554454) and its export
	/// method (fl).
	/// </summary>
	public static unsafe ComposablePartDefinition aa() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554454), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fl);
	}

	/// <summary>
	/// ab skips 33554455. The Shared parts z through af have no import function, so their metadata
	/// and export pointer are their only differences from plain parts.
	/// </summary>
	public static unsafe ComposablePartDefinition ab() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554456), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fm);
	}

	public static unsafe ComposablePartDefinition ac() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554457), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fn);
	}

	/// <summary>
	/// ad jumps from 33554457 to 33554462, and ae and af continue with further gaps. None of these
	/// gaps changes how CreatePartDefinition is called.
	/// </summary>
	public static unsafe ComposablePartDefinition ad() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554462), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fo);
	}

	public static unsafe ComposablePartDefinition ae() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554465), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fp);
	}

	public static unsafe ComposablePartDefinition af() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554467), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fq);
	}

	/// <summary>
	/// ag adds a "RequiredFeatureToggle" entry whose value is a dotted string. The exact same
	/// literal appears again in cx. No shared constant links the two, so renaming the toggle means
	/// editing both strings or the two parts will carry different values.
	/// </summary>
	public static unsafe ComposablePartDefinition ag() {
		// ag has both nested metadata and an import function, kl. It is the first part in the
		// class where a non-policy metadata entry and an imports pointer appear together.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DisplayAlertForInstalledContent")
		, "PartType", 33554468), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kl, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fr);
	}

	/// <summary>
	/// ah goes back to the plain shape, and its PartType jumps from 33554468 to 33554478.
	/// </summary>
	public static unsafe ComposablePartDefinition ah() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554478), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fs);
	}

	/// <summary>
	/// ai, aj and ak repeat the Shared-only shape with exports ft, fu and fv. No part in this range
	/// has imports.
	/// </summary>
	public static unsafe ComposablePartDefinition ai() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554483), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ft);
	}

	public static unsafe ComposablePartDefinition aj() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554484), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fu);
	}

	public static unsafe ComposablePartDefinition ak() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554487), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fv);
	}

	/// <summary>
	/// al is plain, with 33554492. The next method, am, takes 33554493, and the two have different
	/// metadata shapes.
	/// </summary>
	public static unsafe ComposablePartDefinition al() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554492), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fw);
	}

	/// <summary>
	/// am's inner dictionary has two entries. "ExportIdentifier" holds a single braced string, and
	/// "LicenseIdentifier" holds a string array with one element. The inner values differ in type
	/// from key to key, so code that reads them cannot treat every value as a string. A
	/// LicenseIdentifier stays an array even when it has only one entry.
	/// </summary>
	public static unsafe ComposablePartDefinition am() {
		// Here c is nested inside c. The inner call builds the two identifier entries, and the
		// outer call wraps them under "Metadata" next to "PartType" 33554493.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("ExportIdentifier", "{2F0323A6-F06C-453A-B351-E358BE8811E1}", "LicenseIdentifier", new string[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}" })
		, "PartType", 33554493), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fx);
	}

	/// <summary>
	/// an is plain again, with 33554494 and export fy, between two parts that carry richer
	/// metadata.
	/// </summary>
	public static unsafe ComposablePartDefinition an() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554494), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fy);
	}

	public static unsafe ComposablePartDefinition ao() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554504), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.fz);
	}

	public static unsafe ComposablePartDefinition ap() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554505), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ga);
	}

	public static unsafe ComposablePartDefinition aq() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554510), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gb);
	}

	/// <summary>
	/// ar, at, au and av all have import functions (km, kn, ko, kp). In this run their PartType
	/// values are spaced unevenly, from 33554513 to 33554529.
	/// </summary>
	public static unsafe ComposablePartDefinition ar() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554513), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.km, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gc);
	}

	public static unsafe ComposablePartDefinition at() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554516), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kn, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gd);
	}

	public static unsafe ComposablePartDefinition au() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554518), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ko, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ge);
	}

	public static unsafe ComposablePartDefinition av() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554529), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kp, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gf);
	}

	/// <summary>
	/// aw carries only an "ExportIdentifier". Its braced value appears again, letter for letter, in
	/// cs. So this identifier does not single out one definition in the class; only PartType and
	/// the export pointer tell aw and cs apart.
	/// </summary>
	public static unsafe ComposablePartDefinition aw() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{6E14EA23-B4CF-4697-AAEE-6E997B496021}")
		, "PartType", 33554534), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gg);
	}

	/// <summary>
	/// ax's identifier is repeated in cu, like the pair aw and cs. Anyone who changes one of these
	/// strings must decide whether the other part should change with it.
	/// </summary>
	public static unsafe ComposablePartDefinition ax() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}")
		, "PartType", 33554538), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gh);
	}

	/// <summary>
	/// ay's inner dictionary has CodeReadiness.Release first, then an ExportIdentifier. cv later
	/// carries the same identifier without any CodeReadiness entry. So two definitions that share
	/// an identifier can still differ in their other metadata, and a reader of CodeReadiness has to
	/// handle the key being absent.
	/// </summary>
	public static unsafe ComposablePartDefinition ay() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("CodeReadiness", CodeReadiness.Release, "ExportIdentifier", "{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}")
		, "PartType", 33554540), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gi);
	}

	/// <summary>
	/// az combines CreationPolicy.Shared with the identifier "ProductLevel:Elemental", which is a
	/// colon-separated label rather than braced text. ExportIdentifier values therefore come in
	/// more than one textual form. cy and da carry the same label without the Shared policy.
	/// </summary>
	public static unsafe ComposablePartDefinition az() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental")
		, "PartType", 33554544), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gj);
	}

	/// <summary>
	/// ba is Shared with no imports, the same shape as z, with 33554547 and export gk.
	/// </summary>
	public static unsafe ComposablePartDefinition ba() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554547), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gk);
	}

	/// <summary>
	/// bb has an import function, kq, and only "PartType" metadata. Having imports does not depend
	/// on having nested metadata.
	/// </summary>
	public static unsafe ComposablePartDefinition bb() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554548), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kq, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gl);
	}

	public static unsafe ComposablePartDefinition bc() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554551), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gm);
	}

	public static unsafe ComposablePartDefinition bd() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554552), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gn);
	}

	/// <summary>
	/// be, with imports kr, and bf, plain, are consecutive parts whose shapes differ only in the
	/// import slot.
	/// </summary>
	public static unsafe ComposablePartDefinition be() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554554), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kr, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.go);
	}

	public static unsafe ComposablePartDefinition bf() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554557), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gp);
	}

	/// <summary>
	/// bg's inner dictionary holds both the Shared policy and a braced ExportIdentifier, so one c
	/// call supplies two unrelated kinds of entry.
	/// </summary>
	public static unsafe ComposablePartDefinition bg() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "{F8D6F912-34FA-4E16-9805-FB19978D738D}")
		, "PartType", 33554561), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gq);
	}

	/// <summary>
	/// bh has imports ks. The next three parts, bi, bj and bk, are plain and use exports gs, gt and
	/// gu.
	/// </summary>
	public static unsafe ComposablePartDefinition bh() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554568), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ks, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gr);
	}

	public static unsafe ComposablePartDefinition bi() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554569), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gs);
	}

	public static unsafe ComposablePartDefinition bj() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554573), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gt);
	}

	public static unsafe ComposablePartDefinition bk() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554575), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gu);
	}

	/// <summary>
	/// bl and bn have imports (kt, ku) and alternate with the plain parts bm and bo.
	/// </summary>
	public static unsafe ComposablePartDefinition bl() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554577), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kt, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gv);
	}

	public static unsafe ComposablePartDefinition bm() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554579), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gw);
	}

	public static unsafe ComposablePartDefinition bn() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554581), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ku, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gx);
	}

	public static unsafe ComposablePartDefinition bo() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554585), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gy);
	}

	/// <summary>
	/// bp is the first part with both the Shared policy and an import function, kv. The
	/// creation-policy entry and the imports pointer travel through different arguments of
	/// CreatePartDefinition, so either one can be added or removed without touching the other.
	/// </summary>
	public static unsafe ComposablePartDefinition bp() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554587), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kv, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gz);
	}

	/// <summary>
	/// bq's ExportIdentifier is written in lowercase hex, unlike most identifiers here. The string
	/// is passed exactly as written, so a case-sensitive comparison elsewhere would see it only in
	/// this form. This part also has imports, kw.
	/// </summary>
	public static unsafe ComposablePartDefinition bq() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{4b5cbd8f-b098-4992-804a-7716dee2bdb1}")
		, "PartType", 33554619), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kw, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ha);
	}

	/// <summary>
	/// br carries a braced identifier without imports. Its PartType, 33554620, directly follows
	/// bq's 33554619, after a jump of 32 from bp's 33554587.
	/// </summary>
	public static unsafe ComposablePartDefinition br() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{54DF32DD-BDDE-41A0-B8CA-491962CAAA20}")
		, "PartType", 33554620), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hb);
	}

	public static unsafe ComposablePartDefinition bs() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554621), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hc);
	}

	/// <summary>
	/// bt and bu have imports (kx, ky) and consecutive values 33554622 and 33554623. The numbering
	/// does not record whether a part has imports.
	/// </summary>
	public static unsafe ComposablePartDefinition bt() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554622), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kx, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hd);
	}

	public static unsafe ComposablePartDefinition bu() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554623), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ky, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.he);
	}

	/// <summary>
	/// bv and bw follow the same pattern with imports kz and la. bx, right after them, has none.
	/// </summary>
	public static unsafe ComposablePartDefinition bv() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554628), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.kz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hf);
	}

	public static unsafe ComposablePartDefinition bw() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554629), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.la, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hg);
	}

	public static unsafe ComposablePartDefinition bx() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554630), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hh);
	}

	/// <summary>
	/// bz is Shared and carries a braced identifier, the same inner shape as bg. It takes 33554631,
	/// one above bx.
	/// </summary>
	public static unsafe ComposablePartDefinition bz() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "{8657F6D9-F091-4C05-9173-326F34A0DDB7}")
		, "PartType", 33554631), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hi);
	}

	/// <summary>
	/// ca uses import lb. cd and cf, further down, use lc and ld. Each import-bearing part still
	/// gets the next unused import method.
	/// </summary>
	public static unsafe ComposablePartDefinition ca() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554636), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lb, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hj);
	}

	public static unsafe ComposablePartDefinition cb() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554641), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hk);
	}

	public static unsafe ComposablePartDefinition cc() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554642), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hl);
	}

	public static unsafe ComposablePartDefinition cd() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554645), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hm);
	}

	public static unsafe ComposablePartDefinition ce() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554646), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hn);
	}

	public static unsafe ComposablePartDefinition cf() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554647), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ld, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ho);
	}

	/// <summary>
	/// cg is a Shared part with no imports, placed between cf and ch, which use the other two
	/// shapes.
	/// </summary>
	public static unsafe ComposablePartDefinition cg() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554649), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hp);
	}

	public static unsafe ComposablePartDefinition ch() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554651), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hq);
	}

	/// <summary>
	/// ci carries only a braced identifier. That value appears nowhere else in the class.
	/// </summary>
	public static unsafe ComposablePartDefinition ci() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{4C097279-C138-46B2-B17B-7DCE6B059549}")
		, "PartType", 33554652), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hr);
	}

	/// <summary>
	/// cj, ck and cl have imports le, lf and lg. Their PartType values widen from 33554657 to
	/// 33554669.
	/// </summary>
	public static unsafe ComposablePartDefinition cj() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554657), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.le, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hs);
	}

	public static unsafe ComposablePartDefinition ck() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554660), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lf, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ht);
	}

	public static unsafe ComposablePartDefinition cl() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554669), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lg, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hu);
	}

	/// <summary>
	/// cm has the same two inner entries as am, with the same values, but LicenseIdentifier comes
	/// first. Only PartType (33554700 against 33554493) and the export method (hv against fx) tell
	/// the two definitions apart. Keep the values in step if either one changes.
	/// </summary>
	public static unsafe ComposablePartDefinition cm() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("LicenseIdentifier", new string[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}" }, "ExportIdentifier", "{2F0323A6-F06C-453A-B351-E358BE8811E1}")
		, "PartType", 33554700), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hv);
	}

	/// <summary>
	/// cn is Shared with 33554731, a gap of 31 after cm. co and cp stay plain with further uneven
	/// gaps.
	/// </summary>
	public static unsafe ComposablePartDefinition cn() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554731), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hw);
	}

	public static unsafe ComposablePartDefinition co() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554733), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hx);
	}

	public static unsafe ComposablePartDefinition cp() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554768), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hy);
	}

	/// <summary>
	/// cq has import lh and PartType 33554775. cr, which follows, is plain.
	/// </summary>
	public static unsafe ComposablePartDefinition cq() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554775), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lh, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hz);
	}

	public static unsafe ComposablePartDefinition cr() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554781), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ia);
	}

	/// <summary>
	/// cs repeats aw's braced identifier. It is one of several pairs in the class whose identifier
	/// strings match exactly.
	/// </summary>
	public static unsafe ComposablePartDefinition cs() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{6E14EA23-B4CF-4697-AAEE-6E997B496021}")
		, "PartType", 33554782), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ib);
	}

	/// <summary>
	/// ct's braced identifier is used only here. It sits between the repeated identifiers of cs and
	/// cu.
	/// </summary>
	public static unsafe ComposablePartDefinition ct() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{48597C18-5799-4DC0-BA67-7AC4DF9790A3}")
		, "PartType", 33554783), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ic);
	}

	/// <summary>
	/// cu repeats ax's identifier with no other inner entries, the same shape ax has.
	/// </summary>
	public static unsafe ComposablePartDefinition cu() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}")
		, "PartType", 33554784), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.id);
	}

	/// <summary>
	/// cv repeats ay's identifier but leaves out the CodeReadiness.Release entry that ay carries.
	/// The two definitions share an identifier but not a full metadata set.
	/// </summary>
	public static unsafe ComposablePartDefinition cv() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{FB5A459F-BAF9-4DB2-B112-D57D4CD2496F}")
		, "PartType", 33554785), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ie);
	}

	public static unsafe ComposablePartDefinition cw() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554790), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ig);
	}

	/// <summary>
	/// cx carries the same RequiredFeatureToggle literal as ag, but has no import function, while
	/// ag has kl. So the toggle entry does not decide whether a part has imports.
	/// </summary>
	public static unsafe ComposablePartDefinition cx() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DisplayAlertForInstalledContent")
		, "PartType", 33554791), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ih);
	}

	/// <summary>
	/// cy carries the "ProductLevel:Elemental" label without the Shared policy that az pairs with
	/// it. The label and the creation-policy entry vary independently.
	/// </summary>
	public static unsafe ComposablePartDefinition cy() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:Elemental")
		, "PartType", 33554794), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ii);
	}

	public static unsafe ComposablePartDefinition cz() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554811), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ij);
	}

	/// <summary>
	/// da is the third part with the "ProductLevel:Elemental" label. Like cy, it has no policy
	/// entry and no imports.
	/// </summary>
	public static unsafe ComposablePartDefinition da() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:Elemental")
		, "PartType", 33554817), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ik);
	}

	public static unsafe ComposablePartDefinition db() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554821), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.il);
	}

	public static unsafe ComposablePartDefinition dc() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554822), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.im);
	}

	/// <summary>
	/// dd carries a braced identifier used only here. It sits among the plain parts dc, de and df.
	/// </summary>
	public static unsafe ComposablePartDefinition dd() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{F4EA1AF3-6612-497E-A308-2928A041C802}")
		, "PartType", 33554823), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.io);
	}

	public static unsafe ComposablePartDefinition de() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554825), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ip);
	}

	public static unsafe ComposablePartDefinition df() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554830), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iq);
	}

	/// <summary>
	/// dg has imports li. dh, next, has both a braced identifier and imports lj.
	/// </summary>
	public static unsafe ComposablePartDefinition dg() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554831), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.li, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ir);
	}

	public static unsafe ComposablePartDefinition dh() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{3E2022E7-1BDA-46A0-BFD6-828568F6B5BF}")
		, "PartType", 33554833), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lj, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.it);
	}

	public static unsafe ComposablePartDefinition di() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554835), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iu);
	}

	/// <summary>
	/// dj is Shared with imports lk. It is one of the few parts where a creation policy and an
	/// import function appear together.
	/// </summary>
	public static unsafe ComposablePartDefinition dj() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554845), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lk, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iv);
	}

	public static unsafe ComposablePartDefinition dk() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554848), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ll, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iw);
	}

	/// <summary>
	/// dl's inner dictionary holds CodeReadiness.Release and a braced identifier, and the part also
	/// has import lm. This is the only CodeReadiness part in the class that has imports; ay has
	/// none.
	/// </summary>
	public static unsafe ComposablePartDefinition dl() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("CodeReadiness", CodeReadiness.Release, "ExportIdentifier", "{B1C5DB33-8F01-42F4-A5BD-4E2E414F9978}")
		, "PartType", 33554850), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lm, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ix);
	}

	/// <summary>
	/// dm is the first part with CreationPolicy.NonShared. Under MEF's rules, NonShared means a
	/// fresh instance for each import it satisfies, not one instance reused. Each NonShared part in
	/// this class (dm, dr, du, dw and dx) also has an import function. Parts with no policy entry
	/// leave the choice to whatever defaults apply.
	/// </summary>
	public static unsafe ComposablePartDefinition dm() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared)
		, "PartType", 33554851), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ln, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iy);
	}

	/// <summary>
	/// dn has import lo and only "PartType" metadata, between two NonShared parts.
	/// </summary>
	public static unsafe ComposablePartDefinition dn() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554852), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lo, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iz);
	}

	/// <summary>
	/// dp has a braced identifier and imports lp. Its PartType jumps from 33554852 to 33554866.
	/// </summary>
	public static unsafe ComposablePartDefinition dp() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{989BC40F-5590-4752-98B6-C5C490813990}")
		, "PartType", 33554866), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lp, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ja);
	}

	/// <summary>
	/// dq's LicenseIdentifier array has three strings. The first is the same one that am and cm
	/// carry alone. The array keeps the order written here, so code that reads only its first
	/// element gets that shared value.
	/// </summary>
	public static unsafe ComposablePartDefinition dq() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("ExportIdentifier", "{7C2C827F-4A93-404A-9C31-55E993F29671}", "LicenseIdentifier", new string[] { "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}", "{6453DFEC-63C8-43CF-96FB-4ABBE1AE8822}", "{7511AA76-B324-43E8-8974-E5F6A53A7B44}" })
		, "PartType", 33554874), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lq, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jb);
	}

	/// <summary>
	/// dr is NonShared with imports lr. Its PartType, 33554875, directly follows dq's 33554874.
	/// </summary>
	public static unsafe ComposablePartDefinition dr() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared)
		, "PartType", 33554875), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lr, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jc);
	}

	public static unsafe ComposablePartDefinition ds() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554876), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jd);
	}

	/// <summary>
	/// dt and dv each have a braced identifier and imports (ls, lu). They alternate with the
	/// NonShared parts du and dw.
	/// </summary>
	public static unsafe ComposablePartDefinition dt() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{FE6AAB82-5672-42E3-9EAA-C7A61ADEFA10}")
		, "PartType", 33554877), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ls, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.je);
	}

	public static unsafe ComposablePartDefinition du() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared)
		, "PartType", 33554878), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lt, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jf);
	}

	public static unsafe ComposablePartDefinition dv() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{6C98A26F-5F68-4363-852A-A5C013419633}")
		, "PartType", 33554879), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lu, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jg);
	}

	public static unsafe ComposablePartDefinition dw() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared)
		, "PartType", 33554880), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lv, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jh);
	}

	/// <summary>
	/// dx is the last NonShared part, with imports lw. dy and dz, after it, have imports but no
	/// creation-policy entry.
	/// </summary>
	public static unsafe ComposablePartDefinition dx() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared)
		, "PartType", 33554887), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lw, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ji);
	}

	public static unsafe ComposablePartDefinition dy() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554888), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lx, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jj);
	}

	public static unsafe ComposablePartDefinition dz() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554898), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ly, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jk);
	}

	/// <summary>
	/// ea carries a braced identifier and has no imports. Its PartType, 33554904, is six above
	/// dz's.
	/// </summary>
	public static unsafe ComposablePartDefinition ea() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{DA299CFD-B54F-4161-903F-3BA6A118E379}")
		, "PartType", 33554904), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jl);
	}

	public static unsafe ComposablePartDefinition eb() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554906), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jm);
	}

	public static unsafe ComposablePartDefinition ec() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554907), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jn);
	}

	/// <summary>
	/// ed, with imports lz, sits among the plain parts eb, ec, ee, ef and eg. These parts share the
	/// same metadata shape but not the same import slot.
	/// </summary>
	public static unsafe ComposablePartDefinition ed() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554908), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.lz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jo);
	}

	public static unsafe ComposablePartDefinition ee() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554910), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jp);
	}

	public static unsafe ComposablePartDefinition ef() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554911), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jq);
	}

	public static unsafe ComposablePartDefinition eg() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554914), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jr);
	}

	/// <summary>
	/// eh, ei and ej are Shared parts with consecutive values 33554919 to 33554921, and none has an
	/// import function.
	/// </summary>
	public static unsafe ComposablePartDefinition eh() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554919), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.js);
	}

	public static unsafe ComposablePartDefinition ei() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554920), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jt);
	}

	public static unsafe ComposablePartDefinition ej() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554921), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ju);
	}

	/// <summary>
	/// ek has imports ma, and its PartType jumps by 29 from ej.
	/// </summary>
	public static unsafe ComposablePartDefinition ek() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554950), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ma, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jv);
	}

	/// <summary>
	/// el's identifier is written in lowercase hex, like bq's. The part also has imports mb.
	/// </summary>
	public static unsafe ComposablePartDefinition el() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{16e398e6-739e-4112-8917-df0e37b1a54c}")
		, "PartType", 33554952), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mb, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jw);
	}

	public static unsafe ComposablePartDefinition em() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554956), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jx);
	}

	/// <summary>
	/// en and eo are Shared and have imports (md, me). er and es repeat that shape further on.
	/// </summary>
	public static unsafe ComposablePartDefinition en() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554960), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.md, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jy);
	}

	public static unsafe ComposablePartDefinition eo() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554963), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.me, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jz);
	}

	/// <summary>
	/// ep and eq each have a braced identifier and an import function (mf, mg). Neither identifier
	/// appears elsewhere in the class.
	/// </summary>
	public static unsafe ComposablePartDefinition ep() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{7ADEBCB2-7C22-4535-BE15-E38C851E3AF3}")
		, "PartType", 33554972), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mf, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ka);
	}

	public static unsafe ComposablePartDefinition eq() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{59590B56-E8F0-41B8-ACE1-EE6AF777E769}")
		, "PartType", 33554976), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mg, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kb);
	}

	/// <summary>
	/// er and es, both Shared with imports mh and mi, take consecutive values 33554982 and
	/// 33554983.
	/// </summary>
	public static unsafe ComposablePartDefinition er() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554982), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mh, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kc);
	}

	public static unsafe ComposablePartDefinition es() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared)
		, "PartType", 33554983), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mi, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kd);
	}

	/// <summary>
	/// et keeps the ascending order but jumps from 33554983 to 33555106. It uses mj, the last
	/// import method in the class.
	/// </summary>
	public static unsafe ComposablePartDefinition et() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555106), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.mj, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ke);
	}

	/// <summary>
	/// eu is the last definition. It has the highest PartType, 33555156, export method kf and no
	/// import function.
	/// </summary>
	public static unsafe ComposablePartDefinition eu() {
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555156), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kf);
	}

}
