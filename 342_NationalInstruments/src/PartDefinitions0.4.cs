/*
 * Builds MEF ComposablePartDefinition objects, one per static method, each through a single call
 * to CachingStub0.CreatePartDefinition. That call takes three arguments: a descriptor assembled
 * through StandardDictionaryGeneratorStub from a "PartType" number (in many methods also a nested
 * "Metadata" argument carrying a CreationPolicy, and in ke and kg an "ExportIdentifier" string);
 * the address of an ImportsDefinitions0 method or IntPtr.Zero; and the address of an
 * ExportsDefinitions0 method. Import and export methods are passed as unmanaged function pointers
 * converted to nint, so the compiler checks their signatures at the cast but the callee receives
 * only raw addresses. The methods share no state and keep no results here, and nothing in this
 * code requires them to be called in a particular order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
	/// <summary>
	/// jt passes a descriptor with only the "PartType" number and no "Metadata" argument, so this
	/// method chooses no CreationPolicy. It supplies both an imports address and an exports
	/// address.
	/// </summary>
	public static unsafe ComposablePartDefinition jt()
	{
		// The two casts require ImportsDefinitions0.anq and ExportsDefinitions0.acp to be static
		// methods with exactly these parameter and return types. A signature change there fails
		// compilation at this cast rather than at run time. The nint conversion then drops that
		// type information before CreatePartDefinition receives the addresses.
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555507),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anq,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acp);
		// The result is returned exactly as created and no field holds it, so every call to jt
		// runs CreatePartDefinition again.
		return partDefinition;
	}
	/// <summary>
	/// ju pairs the "PartType" number with a "Metadata" argument holding CreationPolicy.Shared. In
	/// MEF, that policy means one instance is reused by every importer. This part supplies no
	/// imports address.
	/// </summary>
	public static unsafe ComposablePartDefinition ju()
	{
		// The inner StandardDictionaryGeneratorStub call is evaluated first, and its result is
		// passed right after the "Metadata" key. This places the policy one level below the
		// "PartType" number in the arguments.
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555515),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acq);
		return partDefinition;
	}
	/// <summary>
	/// jv has the same Shared metadata and zero imports slot as ju. The two differ only in the
	/// PartType number and in using the exports method acr.
	/// </summary>
	public static unsafe ComposablePartDefinition jv()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555516),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acr);
		return partDefinition;
	}
	/// <summary>
	/// jw has the same shape as jt: a bare "PartType" descriptor, with its own imports method (anr)
	/// and exports method (acs).
	/// </summary>
	public static unsafe ComposablePartDefinition jw()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555540),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anr,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acs);
		return partDefinition;
	}
	/// <summary>
	/// jx passes CreationPolicy.NonShared, which in MEF gives a new instance per request instead of
	/// one shared instance. Switching it to Shared would change instance lifetime for every
	/// importer. The imports slot is zero.
	/// </summary>
	public static unsafe ComposablePartDefinition jx()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555542),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.act);
		return partDefinition;
	}
	/// <summary>
	/// jy has the simplest form in this code: a bare "PartType" descriptor, no imports address, and
	/// the exports method acu.
	/// </summary>
	public static unsafe ComposablePartDefinition jy()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555544),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acu);
		return partDefinition;
	}
	/// <summary>
	/// jz combines the Shared policy with an imports address (ans), whereas ju and jv pass zero in
	/// that slot.
	/// </summary>
	public static unsafe ComposablePartDefinition jz()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555545),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ans,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acv);
		return partDefinition;
	}
	/// <summary>
	/// ka uses a bare "PartType" descriptor with both an imports address (ant) and an exports
	/// address (acw), the same shape as jt and jw.
	/// </summary>
	public static unsafe ComposablePartDefinition ka()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555546),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ant,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acw);
		return partDefinition;
	}
	/// <summary>
	/// kb uses the Shared policy, a zero imports slot and the exports method acx, matching the
	/// shape of ju and jv.
	/// </summary>
	public static unsafe ComposablePartDefinition kb()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555548),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acx);
		return partDefinition;
	}
	/// <summary>
	/// kc uses the NonShared policy with no imports address, the same shape as jx. Each request
	/// would get a new instance in MEF terms.
	/// </summary>
	public static unsafe ComposablePartDefinition kc()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555549),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acy);
		return partDefinition;
	}
	/// <summary>
	/// kd uses the Shared policy plus the imports address anu, matching the shape of jz.
	/// </summary>
	public static unsafe ComposablePartDefinition kd()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555552),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anu,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acz);
		return partDefinition;
	}
	/// <summary>
	/// In ke, the inner metadata call carries two key–value pairs: CreationPolicy.Shared and an
	/// "ExportIdentifier" string. It therefore uses StandardDictionaryGeneratorStub.c with four
	/// arguments instead of b with two. The imports slot is zero.
	/// </summary>
	public static unsafe ComposablePartDefinition ke()
	{
		// The "ExportIdentifier" GUID is a plain string literal, and kg passes the same literal.
		// Editing it here without also editing kg would leave the two parts with different
		// identifiers.
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", 33555554),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ada);
		return partDefinition;
	}
	/// <summary>
	/// kf uses the NonShared policy together with an imports address (anv), unlike jx and kc, which
	/// pass zero for imports.
	/// </summary>
	public static unsafe ComposablePartDefinition kf()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555557),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anv,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adb);
		return partDefinition;
	}
	/// <summary>
	/// kg has the same Shared-plus-"ExportIdentifier" metadata as ke but also passes an imports
	/// address (anw). Keep its GUID literal in step with ke.
	/// </summary>
	public static unsafe ComposablePartDefinition kg()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", 33555558),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anw,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adc);
		return partDefinition;
	}
	/// <summary>
	/// kh uses a bare "PartType" descriptor, with the imports address anx and the exports address
	/// ade. No CreationPolicy is chosen in this method.
	/// </summary>
	public static unsafe ComposablePartDefinition kh()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555559),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anx,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ade);
		return partDefinition;
	}
	/// <summary>
	/// ki uses the Shared policy, a zero imports slot and the exports method adf.
	/// </summary>
	public static unsafe ComposablePartDefinition ki()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555560),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adf);
		return partDefinition;
	}
	/// <summary>
	/// kj has the same shape as ki; only the PartType number and the exports method adg distinguish
	/// them.
	/// </summary>
	public static unsafe ComposablePartDefinition kj()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555562),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adg);
		return partDefinition;
	}
	/// <summary>
	/// kk uses the NonShared policy with the imports method any and the exports method adh, the
	/// same shape as kf.
	/// </summary>
	public static unsafe ComposablePartDefinition kk()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555566),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.any,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adh);
		return partDefinition;
	}
	/// <summary>
	/// kl uses the Shared policy with no imports address. kl, km and kn all have this shape and
	/// differ only in their number and exports method.
	/// </summary>
	public static unsafe ComposablePartDefinition kl()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555571),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adi);
		return partDefinition;
	}
	/// <summary>
	/// km has the same Shared, zero-imports shape as kl, here paired with the exports method adj.
	/// </summary>
	public static unsafe ComposablePartDefinition km()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555573),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adj);
		return partDefinition;
	}
	/// <summary>
	/// kn has the same Shared, zero-imports shape as kl and km, paired with the exports method adk.
	/// </summary>
	public static unsafe ComposablePartDefinition kn()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555574),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adk);
		return partDefinition;
	}
	/// <summary>
	/// ko uses a bare "PartType" descriptor with both an imports address (anz) and an exports
	/// address (adl). No policy is set in this method.
	/// </summary>
	public static unsafe ComposablePartDefinition ko()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555581),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.anz,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adl);
		return partDefinition;
	}
	/// <summary>
	/// kp uses the Shared policy, a zero imports slot and the exports method adm, the same shape as
	/// kb.
	/// </summary>
	public static unsafe ComposablePartDefinition kp()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555582),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adm);
		return partDefinition;
	}
	/// <summary>
	/// kq uses a bare "PartType" descriptor and no imports address. kq through kt all share this
	/// shape.
	/// </summary>
	public static unsafe ComposablePartDefinition kq()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555586),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adn);
		return partDefinition;
	}
	/// <summary>
	/// kr has the same bare, zero-imports shape as kq, with the exports method ado.
	/// </summary>
	public static unsafe ComposablePartDefinition kr()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555590),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ado);
		return partDefinition;
	}
	/// <summary>
	/// ks has the same bare, zero-imports shape as kq, with the exports method adp.
	/// </summary>
	public static unsafe ComposablePartDefinition ks()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555596),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adp);
		return partDefinition;
	}
	/// <summary>
	/// kt has the same bare, zero-imports shape as kq, with the exports method adq.
	/// </summary>
	public static unsafe ComposablePartDefinition kt()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555600),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adq);
		return partDefinition;
	}
	/// <summary>
	/// ku uses a bare descriptor with both an imports address (aoa) and an exports address (adr).
	/// Renaming either method requires updating its cast here.
	/// </summary>
	public static unsafe ComposablePartDefinition ku()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555605),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aoa,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adr);
		return partDefinition;
	}
	/// <summary>
	/// kv uses the NonShared policy with the imports method aob. Along with kf and kk, it is one of
	/// the three NonShared parts here that pass an imports address.
	/// </summary>
	public static unsafe ComposablePartDefinition kv()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555607),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aob,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ads);
		return partDefinition;
	}
	/// <summary>
	/// kw uses a bare "PartType" descriptor with no imports. kw, kx and ky share this shape.
	/// </summary>
	public static unsafe ComposablePartDefinition kw()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555608),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adt);
		return partDefinition;
	}
	/// <summary>
	/// kx has the same bare, zero-imports shape as kw, with the exports method adu.
	/// </summary>
	public static unsafe ComposablePartDefinition kx()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555613),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adu);
		return partDefinition;
	}
	/// <summary>
	/// ky has the same bare, zero-imports shape as kw, with the exports method adv.
	/// </summary>
	public static unsafe ComposablePartDefinition ky()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555615),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adv);
		return partDefinition;
	}
	/// <summary>
	/// kz uses the NonShared policy with a zero imports slot. kz, la and lb form a run with this
	/// shape.
	/// </summary>
	public static unsafe ComposablePartDefinition kz()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555616),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adw);
		return partDefinition;
	}
	/// <summary>
	/// la has the same NonShared, zero-imports shape as kz, with the exports method adx.
	/// </summary>
	public static unsafe ComposablePartDefinition la()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555642),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adx);
		return partDefinition;
	}
	/// <summary>
	/// lb has the same NonShared, zero-imports shape as kz, with the exports method ady.
	/// </summary>
	public static unsafe ComposablePartDefinition lb()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555643),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ady);
		return partDefinition;
	}
	/// <summary>
	/// lc uses a bare "PartType" descriptor with no imports, the same shape as ld.
	/// </summary>
	public static unsafe ComposablePartDefinition lc()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555644),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adz);
		return partDefinition;
	}
	/// <summary>
	/// ld has the same bare, zero-imports shape as lc, with the exports method aea.
	/// </summary>
	public static unsafe ComposablePartDefinition ld()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555646),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aea);
		return partDefinition;
	}
	/// <summary>
	/// le uses the Shared policy, a zero imports slot and the exports method aeb.
	/// </summary>
	public static unsafe ComposablePartDefinition le()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555648),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeb);
		return partDefinition;
	}
	/// <summary>
	/// lf uses a bare descriptor with no imports, so neither a policy nor an imports address is
	/// chosen here.
	/// </summary>
	public static unsafe ComposablePartDefinition lf()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555651),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aec);
		return partDefinition;
	}
	/// <summary>
	/// lg uses the Shared policy, a zero imports slot and the exports method aed.
	/// </summary>
	public static unsafe ComposablePartDefinition lg()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555652),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aed);
		return partDefinition;
	}
	/// <summary>
	/// lh uses a bare descriptor with both an imports address (aoc) and an exports address (aee).
	/// </summary>
	public static unsafe ComposablePartDefinition lh()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555656),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aoc,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aee);
		return partDefinition;
	}
	/// <summary>
	/// li uses the Shared policy, a zero imports slot and the exports method aef.
	/// </summary>
	public static unsafe ComposablePartDefinition li()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555659),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aef);
		return partDefinition;
	}
	/// <summary>
	/// lj uses the NonShared policy with a zero imports slot and the exports method aeg.
	/// </summary>
	public static unsafe ComposablePartDefinition lj()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555669),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeg);
		return partDefinition;
	}
	/// <summary>
	/// lk uses a bare descriptor with the imports address aod. It is the last method in this code
	/// to pass an imports address instead of zero.
	/// </summary>
	public static unsafe ComposablePartDefinition lk()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555677),
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aod,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeh);
		return partDefinition;
	}
	/// <summary>
	/// ll uses a bare descriptor, a zero imports slot and the exports method aei.
	/// </summary>
	public static unsafe ComposablePartDefinition ll()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555687),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aei);
		return partDefinition;
	}
	/// <summary>
	/// lm uses the NonShared policy, a zero imports slot and the exports method aej.
	/// </summary>
	public static unsafe ComposablePartDefinition lm()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555694),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aej);
		return partDefinition;
	}
	/// <summary>
	/// ln uses a bare descriptor with no imports. ln, lo and lp all have this shape.
	/// </summary>
	public static unsafe ComposablePartDefinition ln()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555697),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aek);
		return partDefinition;
	}
	/// <summary>
	/// lo has the same bare, zero-imports shape as ln, with the exports method ael.
	/// </summary>
	public static unsafe ComposablePartDefinition lo()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555698),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ael);
		return partDefinition;
	}
	/// <summary>
	/// lp has the same bare, zero-imports shape as ln, with the exports method aem.
	/// </summary>
	public static unsafe ComposablePartDefinition lp()
	{
		ComposablePartDefinition partDefinition = CachingStub0.CreatePartDefinition(
			StandardDictionaryGeneratorStub.b("PartType", 33555700),
			IntPtr.Zero,
			(nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aem);
		return partDefinition;
	}
}
