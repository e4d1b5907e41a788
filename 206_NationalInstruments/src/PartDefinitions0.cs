/*
 * Builds MEF composable part definitions from fixed data, one public method per part. Each method
 * hands CachingStub0.CreatePartDefinition three arguments: a metadata argument keyed by "PartType"
 * (sometimes with a nested "Metadata" entry), an optional imports function pointer, and a required
 * exports function pointer. The two private helpers turn a typed address such as
 * &ExportsDefinitions0.qe into an IntPtr, so the compiler checks the signature before the type is
 * dropped. The methods share no state and can be called in any order, and each call builds a fresh
 * set of arguments. Every method passes its own PartType number, and the numbers rise in method
 * order from dn to fs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
	/// <summary>
	/// The parameter's function pointer type makes the compiler accept only a static method that
	/// takes a ComposablePartDefinition and returns IEnumerable&lt;ImportDefinition&gt;. A method
	/// with any other signature fails to build here instead of producing a mismatched pointer.
	/// After the cast that signature is no longer recorded, so whatever calls through the IntPtr
	/// must use exactly this shape.
	/// </summary>
	private static unsafe IntPtr ImportsFactory(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>> factory)
	{
		// The cast yields the raw method address. No delegate object is allocated.
		return (IntPtr)factory;
	}
	/// <summary>
	/// This is a separate helper because the exports signature differs from the imports one only in
	/// its return type, IEnumerable&lt;ExportDefinition&gt;, and one function pointer parameter
	/// type cannot accept both.
	/// </summary>
	private static unsafe IntPtr ExportsFactory(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> factory)
	{
		return (IntPtr)factory;
	}
	/// <summary>
	/// dn is the only method whose nested "Metadata" entry carries an "ExportIdentifier", paired
	/// with a GUID string. It is wired to imports aad and exports qe.
	/// </summary>
	public static unsafe ComposablePartDefinition dn()
	{
		// Both addresses are bound when the code is compiled. Renaming ImportsDefinitions0.aad or
		// ExportsDefinitions0.qe, or changing their signatures, breaks the build at this line
		// rather than at run time.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{BD6A09BF-0697-47DF-B271-2EF996783BA9}"), "PartType", 33555358), ImportsFactory(&ImportsDefinitions0.aad), ExportsFactory(&ExportsDefinitions0.qe));
	}
	/// <summary>
	/// dp has no nested "Metadata" entry, only "PartType", yet it still supplies an imports
	/// pointer. Imports and metadata shape vary independently.
	/// </summary>
	public static unsafe ComposablePartDefinition dp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555359), ImportsFactory(&ImportsDefinitions0.aae), ExportsFactory(&ExportsDefinitions0.qf));
	}
	/// <summary>
	/// The nested metadata uses MEF's standard creation-policy key with CreationPolicy.Shared. In
	/// MEF this means one instance serves every importer within a container.
	/// </summary>
	public static unsafe ComposablePartDefinition dq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555361), ImportsFactory(&ImportsDefinitions0.aaf), ExportsFactory(&ExportsDefinitions0.qg));
	}
	/// <summary>
	/// dr has the same shape as dq and differs only in its PartType number and its two pointers.
	/// Parts are told apart solely by these arguments.
	/// </summary>
	public static unsafe ComposablePartDefinition dr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555369), ImportsFactory(&ImportsDefinitions0.aag), ExportsFactory(&ExportsDefinitions0.qh));
	}
	public static unsafe ComposablePartDefinition ds()
	{
		// ds is the first method to pass IntPtr.Zero in the imports position, which most later
		// methods also do. To give such a part imports, replace the zero with ImportsFactory(&...)
		// so the signature check still applies.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555370), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qi));
	}
	/// <summary>
	/// dt pairs "RootContainer" with null inside the nested "Metadata" entry. The key is present
	/// even though its value is null.
	/// </summary>
	public static unsafe ComposablePartDefinition dt()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", null), "PartType", 33555411), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qj));
	}
	/// <summary>
	/// du has the plain shape, with a PartType number and an exports pointer only.
	/// </summary>
	public static unsafe ComposablePartDefinition du()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555435), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qk));
	}
	public static unsafe ComposablePartDefinition dv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555439), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.ql));
	}
	/// <summary>
	/// dw has a Shared creation policy but no imports pointer. Policy metadata does not depend on
	/// the part having imports.
	/// </summary>
	public static unsafe ComposablePartDefinition dw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555443), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qm));
	}
	public static unsafe ComposablePartDefinition dx()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555446), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qn));
	}
	public static unsafe ComposablePartDefinition dy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555468), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qo));
	}
	public static unsafe ComposablePartDefinition dz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555472), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qp));
	}
	public static unsafe ComposablePartDefinition ea()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555473), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qq));
	}
	public static unsafe ComposablePartDefinition eb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555484), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qr));
	}
	public static unsafe ComposablePartDefinition ec()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555485), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qs));
	}
	public static unsafe ComposablePartDefinition ed()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555495), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qt));
	}
	/// <summary>
	/// ee's inner call takes two key/value pairs, the Shared policy and "RootContainer". Here
	/// "RootContainer" gets an empty string where dt passes null. The two values are distinct and
	/// should not be swapped when editing either part.
	/// </summary>
	public static unsafe ComposablePartDefinition ee()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33555497), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qu));
	}
	public static unsafe ComposablePartDefinition ef()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555511), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qv));
	}
	public static unsafe ComposablePartDefinition eg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555513), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qw));
	}
	public static unsafe ComposablePartDefinition eh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555535), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qx));
	}
	public static unsafe ComposablePartDefinition ei()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555536), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qy));
	}
	public static unsafe ComposablePartDefinition ej()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555537), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.qz));
	}
	public static unsafe ComposablePartDefinition ek()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555538), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.ra));
	}
	public static unsafe ComposablePartDefinition el()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555539), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rb));
	}
	public static unsafe ComposablePartDefinition em()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555545), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rc));
	}
	public static unsafe ComposablePartDefinition en()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555548), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rd));
	}
	public static unsafe ComposablePartDefinition eo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555550), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.re));
	}
	public static unsafe ComposablePartDefinition ep()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555555), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rf));
	}
	public static unsafe ComposablePartDefinition eq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555565), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rg));
	}
	/// <summary>
	/// er is the first part since dr to pass an imports pointer, aah. The imports pointers run aad
	/// through aam in method order, just as the exports pointers advance one name per method.
	/// </summary>
	public static unsafe ComposablePartDefinition er()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555595), ImportsFactory(&ImportsDefinitions0.aah), ExportsFactory(&ExportsDefinitions0.rh));
	}
	public static unsafe ComposablePartDefinition es()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555606), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.ri));
	}
	public static unsafe ComposablePartDefinition et()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555607), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rj));
	}
	public static unsafe ComposablePartDefinition eu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555613), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rk));
	}
	public static unsafe ComposablePartDefinition ev()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555614), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rl));
	}
	public static unsafe ComposablePartDefinition ew()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555617), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rm));
	}
	/// <summary>
	/// PartType values are not consecutive. Here the number jumps from 33555617 to 33555668, so no
	/// method may assume its neighbour's number plus one.
	/// </summary>
	public static unsafe ComposablePartDefinition ex()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555668), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rn));
	}
	public static unsafe ComposablePartDefinition ey()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555729), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.ro));
	}
	public static unsafe ComposablePartDefinition ez()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555755), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rp));
	}
	public static unsafe ComposablePartDefinition fa()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555761), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rq));
	}
	public static unsafe ComposablePartDefinition fb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555772), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rr));
	}
	public static unsafe ComposablePartDefinition fc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555774), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rs));
	}
	public static unsafe ComposablePartDefinition fd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555775), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rt));
	}
	/// <summary>
	/// fe supplies imports aai with a plain "PartType"-only metadata argument, the same shape as dp
	/// and er.
	/// </summary>
	public static unsafe ComposablePartDefinition fe()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555801), ImportsFactory(&ImportsDefinitions0.aai), ExportsFactory(&ExportsDefinitions0.ru));
	}
	public static unsafe ComposablePartDefinition ff()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555818), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rv));
	}
	/// <summary>
	/// fg repeats dw's pattern, with Shared policy metadata and no imports.
	/// </summary>
	public static unsafe ComposablePartDefinition fg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555844), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rw));
	}
	/// <summary>
	/// fh and fi below both pass imports pointers (aaj, aak) next to the plain metadata shape. Keep
	/// the two pointer lists aligned when reordering methods.
	/// </summary>
	public static unsafe ComposablePartDefinition fh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555853), ImportsFactory(&ImportsDefinitions0.aaj), ExportsFactory(&ExportsDefinitions0.rx));
	}
	public static unsafe ComposablePartDefinition fi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555893), ImportsFactory(&ImportsDefinitions0.aak), ExportsFactory(&ExportsDefinitions0.ry));
	}
	public static unsafe ComposablePartDefinition fj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555929), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.rz));
	}
	public static unsafe ComposablePartDefinition fk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555932), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.sa));
	}
	/// <summary>
	/// fl passes imports aal. It is the last plain-metadata part that has imports.
	/// </summary>
	public static unsafe ComposablePartDefinition fl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555951), ImportsFactory(&ImportsDefinitions0.aal), ExportsFactory(&ExportsDefinitions0.sb));
	}
	public static unsafe ComposablePartDefinition fm()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555975), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.sc));
	}
	public static unsafe ComposablePartDefinition fn()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555991), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.sd));
	}
	public static unsafe ComposablePartDefinition fo()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556018), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.se));
	}
	/// <summary>
	/// fp and fq are the only two methods that set CreationPolicy.NonShared. In MEF this gives each
	/// importer its own new instance rather than a shared one.
	/// </summary>
	public static unsafe ComposablePartDefinition fp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33556050), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.sf));
	}
	/// <summary>
	/// fq has the same shape as fp, and their PartType numbers are adjacent (33556050 and
	/// 33556051).
	/// </summary>
	public static unsafe ComposablePartDefinition fq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33556051), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.sg));
	}
	/// <summary>
	/// fr returns to the plain shape between the NonShared pair and fs.
	/// </summary>
	public static unsafe ComposablePartDefinition fr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556068), IntPtr.Zero, ExportsFactory(&ExportsDefinitions0.sh));
	}
	/// <summary>
	/// fs carries the highest PartType number and is the only part that combines a Shared policy
	/// entry with an imports pointer (aam) outside dq and dr.
	/// </summary>
	public static unsafe ComposablePartDefinition fs()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556077), ImportsFactory(&ImportsDefinitions0.aam), ExportsFactory(&ExportsDefinitions0.si));
	}
}
