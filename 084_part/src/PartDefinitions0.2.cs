/*
 * Produces ComposablePartDefinition values. Each public static method passes three arguments to
 * CachingStub0.CreatePartDefinition and returns whatever that call returns. The first argument is
 * a metadata argument built from literal keys and boxed values. The second is either IntPtr.Zero
 * or the address of an ImportsDefinitions0 method, and the third is the address of an
 * ExportsDefinitions0 method. The methods share no fields and never call one another, so they can
 * run in any order and any number of times, and each call builds its arguments afresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Runtime.CompilerServices;
using NationalInstruments;
using NationalInstruments.Composition.Configuration;
using NationalInstruments.Composition.Services;
using NationalInstruments.Core;

public static partial class PartDefinitions0
{	
	/// <summary>
	/// Every method here follows one pattern. It takes the address of a static method with &amp;,
	/// casts it to a delegate* type, then casts that to nint, so the target travels as a bare
	/// native address and no delegate object is allocated. Taking a method's address this way needs
	/// an unsafe context, which is why each signature carries the unsafe modifier.
	/// </summary>
	public static unsafe ComposablePartDefinition jf()
	{
		// The delegate* cast fixes the signature the exports target must have: it takes a
		// ComposablePartDefinition and returns IEnumerable<ExportDefinition>. If
		// ExportsDefinitions0.vy did not match that exactly, this line would fail to compile.
		// IntPtr.Zero fills the imports slot, the form used here whenever no ImportsDefinitions0
		// method is named.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556939), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vy));
	}
	
	public static unsafe ComposablePartDefinition jg()
	{
		// No two methods in this class use the same PartType number or the same exports target.
		// The numbers rise steadily from 33556939 in jf to 33558194 in ld, and the
		// ExportsDefinitions0 names advance one step per method: vy, vz, wa and so on.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556965), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vz));
	}
	
	public static unsafe ComposablePartDefinition jh()
	{
		// The result of CreatePartDefinition is returned directly, with no null check or caching
		// at this level. Calling jh twice therefore builds the metadata argument twice and makes
		// two separate calls.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556971), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wa));
	}
	
	public static unsafe ComposablePartDefinition ji()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556983), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wb));
	}
	
	public static unsafe ComposablePartDefinition jj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556985), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wc));
	}
	
	public static unsafe ComposablePartDefinition jk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556986), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wd));
	}
	
	/// <summary>
	/// From jl onward, some methods pass a real imports address instead of IntPtr.Zero. The imports
	/// pointer goes second and the exports pointer third. Because both are reduced to nint before
	/// the call, swapping them would still compile, and only the two delegate* casts check that
	/// each target has the right signature.
	/// </summary>
	public static unsafe ComposablePartDefinition jl()
	{
		// ImportsDefinitions0 targets advance one name per method that has imports: adk here, then
		// adl in jo, adm in jp, and on through aeg in ld. Each such method therefore points at its
		// own imports function.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557012), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adk), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.we));
	}
	
	public static unsafe ComposablePartDefinition jm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557029), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wf));
	}
	
	/// <summary>
	/// jn is the first method whose metadata call is c rather than b. The string "Metadata" is
	/// followed by the result of a nested b call holding the creation policy key, and "PartType"
	/// with its number comes after that, so PartType is no longer the leading key.
	/// </summary>
	public static unsafe ComposablePartDefinition jn()
	{
		// CreationPolicy.Shared is cast to object, which boxes it with its enum type intact, so a
		// reader of the value can test it with is CreationPolicy. In the MEF enum, Shared asks for
		// one instance reused by the container, while NonShared asks for a new instance per
		// request.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33557055), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wg));
	}
	
	public static unsafe ComposablePartDefinition jo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557064), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adl), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wh));
	}
	
	public static unsafe ComposablePartDefinition jp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557104), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adm), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wi));
	}
	
	public static unsafe ComposablePartDefinition jq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557140), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wj));
	}
	
	public static unsafe ComposablePartDefinition jr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557143), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wk));
	}
	
	public static unsafe ComposablePartDefinition js()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557162), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adn), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wl));
	}
	
	public static unsafe ComposablePartDefinition jt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557186), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wm));
	}
	
	public static unsafe ComposablePartDefinition ju()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557202), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wn));
	}
	
	public static unsafe ComposablePartDefinition jv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557229), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wo));
	}
	
	public static unsafe ComposablePartDefinition jw()
	{
		// jw and jx are the first methods to pass CreationPolicy.NonShared. Like jn they supply no
		// imports, so their metadata differs from jn's only in the enum value and the PartType
		// number.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33557261), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wp));
	}
	
	public static unsafe ComposablePartDefinition jx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33557262), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wq));
	}
	
	public static unsafe ComposablePartDefinition jy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557279), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wr));
	}
	
	public static unsafe ComposablePartDefinition jz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557286), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ws));
	}
	
	public static unsafe ComposablePartDefinition ka()
	{
		// ka is the first method to combine a Shared creation policy with an imports address. kc,
		// kg and la repeat that combination, while jn passes Shared with IntPtr.Zero.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33557291), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ado), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wt));
	}
	
	public static unsafe ComposablePartDefinition kb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557299), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adp), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wu));
	}
	
	public static unsafe ComposablePartDefinition kc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33557304), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adq), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wv));
	}
	
	public static unsafe ComposablePartDefinition kd()
	{
		// kd is the only method here that pairs NonShared with an imports address. jw and jx, the
		// other NonShared parts, pass IntPtr.Zero.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33557307), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adr), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ww));
	}
	
	public static unsafe ComposablePartDefinition ke()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557309), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wx));
	}
	
	public static unsafe ComposablePartDefinition kf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557312), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wy));
	}
	
	public static unsafe ComposablePartDefinition kg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33557316), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ads), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wz));
	}
	
	public static unsafe ComposablePartDefinition kh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557352), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adt), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xa));
	}
	
	public static unsafe ComposablePartDefinition ki()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557658), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xb));
	}
	
	public static unsafe ComposablePartDefinition kj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557675), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xc));
	}
	
	public static unsafe ComposablePartDefinition kk()
	{
		// Unlike the other nested metadata, the value under "RequiredFeatureToggle" is a string.
		// Being a reference type, it needs no object cast and nothing is boxed. kk is the only
		// method in this class with that key, and it has no creation policy entry.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "PlatformFramework.FeatureToggle.ProjectCacheManager"), "PartType", (object)33557676), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adu), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xd));
	}
	
	public static unsafe ComposablePartDefinition kl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557742), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adv), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xe));
	}
	
	public static unsafe ComposablePartDefinition km()
	{
		// Here c receives "PartType" first and "IsDisposalRequired" second, with no "Metadata"
		// wrapper, and true is boxed as a bool. km and kx are the only two methods with this key,
		// and both pass IntPtr.Zero for imports.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("PartType", (object)33557768, "IsDisposalRequired", (object)true), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xf));
	}
	
	public static unsafe ComposablePartDefinition kn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557789), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adw), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xg));
	}
	
	public static unsafe ComposablePartDefinition ko()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557810), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xh));
	}
	
	public static unsafe ComposablePartDefinition kp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557812), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xi));
	}
	
	public static unsafe ComposablePartDefinition kq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557813), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adx), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xj));
	}
	
	public static unsafe ComposablePartDefinition kr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557814), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ady), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xk));
	}
	
	public static unsafe ComposablePartDefinition ks()
	{
		// ks and ku bracket kt, which passes IntPtr.Zero between two methods that supply imports.
		// Because each method is self-contained, a zero imports slot and a real address can sit
		// side by side without affecting one another.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557839), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adz), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xl));
	}
	
	public static unsafe ComposablePartDefinition kt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557843), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xm));
	}
	
	public static unsafe ComposablePartDefinition ku()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557844), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aea), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xn));
	}
	
	public static unsafe ComposablePartDefinition kv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557875), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xo));
	}
	
	public static unsafe ComposablePartDefinition kw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33557876), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aeb), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xp));
	}
	
	public static unsafe ComposablePartDefinition kx()
	{
		// Apart from its PartType number, 33557902 against km's 33557768, and its exports target
		// xq instead of xf, kx is built the same way as km.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("PartType", (object)33557902, "IsDisposalRequired", (object)true), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xq));
	}
	
	public static unsafe ComposablePartDefinition ky()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33558009), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aec), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xr));
	}
	
	public static unsafe ComposablePartDefinition kz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33558023), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xs));
	}
	
	public static unsafe ComposablePartDefinition la()
	{
		// la is the last method with a creation policy entry. Like ka, kc and kg, it is Shared and
		// supplies an imports address.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33558036), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aed), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xt));
	}
	
	public static unsafe ComposablePartDefinition lb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33558042), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aee), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xu));
	}
	
	public static unsafe ComposablePartDefinition lc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33558079), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aef), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xv));
	}
	
	public static unsafe ComposablePartDefinition ld()
	{
		// ld closes the class with the highest PartType number, 33558194, and the last targets in
		// both sequences, ImportsDefinitions0.aeg and ExportsDefinitions0.xw.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33558194), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aeg), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xw));
	}
}
