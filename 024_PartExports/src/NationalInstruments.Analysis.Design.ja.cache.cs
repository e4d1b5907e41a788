/*
 * Builds a fixed set of 39 composable part descriptions, one per static method, each by passing
 * CachingStub0.CreatePartDefinition a newly allocated property dictionary and two raw function
 * pointers. The dictionary always carries an int under PartType and sometimes a nested Metadata
 * dictionary. The first pointer targets an import-list method in ImportsDefinitions0 or is
 * IntPtr.Zero; the second always targets an export-list method in ExportsDefinitions0. The methods
 * share no state and need no call order, so any one can be called alone, and each call builds new
 * dictionaries. Seven methods pass an import pointer, and each of those also sets the same
 * GUID-based ExportIdentifier.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
#endregion

#pragma warning disable 1591
public static class PartDefinitions0
{

	/// <summary>
	/// Passes two entries: Metadata, a nested dictionary whose single ExportIdentifier value is a
	/// ProductLevel string, and PartType boxed as 33554980. Taking &amp;ImportsDefinitions0.app
	/// inside this unsafe method yields a managed function pointer. Its declared signature, one
	/// ComposablePartDefinition in and an IEnumerable&lt;ImportDefinition&gt; out, must match the
	/// target static method or the line fails to compile. The cast to IntPtr then drops that type
	/// information, so the callee receives only an address.
	/// </summary>
	public static unsafe ComposablePartDefinition ta()
	{
		// The explicit (int) cast keeps the boxed value typed as Int32. The @ verbatim string
		// needs no escapes, and its braces are plain characters because the literal is not
		// interpolated.
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33554980) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.app, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.anx);
	}

	/// <summary>
	/// Shows the minimal shape most methods here use: only PartType, 33554981, with no Metadata
	/// entry. IntPtr.Zero sits in the import slot where ta passes an address, so this part supplies
	/// an export-list pointer alone.
	/// </summary>
	public static unsafe ComposablePartDefinition tb()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33554981) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.any);
	}

	/// <summary>
	/// Same shape as ta, with the identical ExportIdentifier string but its own PartType, 33554986,
	/// and its own pointers: apq for imports and anz for exports. No two methods here share an
	/// export target, so copying a method without changing its pointers would give two parts the
	/// same export list.
	/// </summary>
	public static unsafe ComposablePartDefinition tc()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33554986) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.apq, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.anz);
	}

	/// <summary>
	/// PartType values rise in method order but with gaps: 33554981 in tb, then 33554986 in tc,
	/// then 33554987 here. Nothing in this file reads the values, and each value appears only once.
	/// </summary>
	public static unsafe ComposablePartDefinition td()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33554987) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoa);
	}

	public static unsafe ComposablePartDefinition te()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33554991) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aob);
	}

	public static unsafe ComposablePartDefinition tf()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33554999) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoc);
	}

	public static unsafe ComposablePartDefinition tg()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555002) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aod);
	}

	/// <summary>
	/// One of the seven import-bearing parts. Its import pointer moves on to apr while exports
	/// continue at aoe, so import and export targets advance along separate sequences.
	/// </summary>
	public static unsafe ComposablePartDefinition th()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33555005) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.apr, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoe);
	}

	public static unsafe ComposablePartDefinition ti()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555007) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aof);
	}

	public static unsafe ComposablePartDefinition tj()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555012) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aog);
	}

	public static unsafe ComposablePartDefinition tk()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33555018) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aps, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoh);
	}

	public static unsafe ComposablePartDefinition tl()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555019) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoi);
	}

	public static unsafe ComposablePartDefinition tm()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33555025) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.apt, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoj);
	}

	public static unsafe ComposablePartDefinition tn()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555026) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aok);
	}

	public static unsafe ComposablePartDefinition to()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555035) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aol);
	}

	public static unsafe ComposablePartDefinition tp()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555041) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aom);
	}

	public static unsafe ComposablePartDefinition tq()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33555046) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.apu, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aon);
	}

	public static unsafe ComposablePartDefinition tr()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555047) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoo);
	}

	/// <summary>
	/// Last of the GUID-identified parts. Its import pointer apv ends the consecutive run from app
	/// through apv, and every method after it passes IntPtr.Zero for imports.
	/// </summary>
	public static unsafe ComposablePartDefinition ts()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"ExportIdentifier", ((string)@"ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}") }
			}}, 
			{ @"PartType", ((int)33555050) }
		}, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.apv, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aop);
	}

	public static unsafe ComposablePartDefinition tt()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555053) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoq);
	}

	/// <summary>
	/// Metadata here carries no ExportIdentifier, only the MEF CreationPolicy value NonShared,
	/// keyed by the enum's full type name. The value is boxed as the CreationPolicy enum itself
	/// rather than as a plain int.
	/// </summary>
	public static unsafe ComposablePartDefinition tu()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"System.ComponentModel.Composition.CreationPolicy", ((CreationPolicy)CreationPolicy.NonShared) }
			}}, 
			{ @"PartType", ((int)33555112) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aor);
	}

	/// <summary>
	/// The only part that sets two keys in Metadata: CreationPolicy Shared, and an ExportIdentifier
	/// of ProductLevel:Elemental instead of the GUID form. Unlike the GUID-identified parts, it
	/// still passes IntPtr.Zero for imports, so an identifier does not by itself imply an import
	/// list.
	/// </summary>
	public static unsafe ComposablePartDefinition tv()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"Metadata", new Dictionary<string, object>{
				{ @"System.ComponentModel.Composition.CreationPolicy", ((CreationPolicy)CreationPolicy.Shared) }, 
				{ @"ExportIdentifier", ((string)@"ProductLevel:Elemental") }
			}}, 
			{ @"PartType", ((int)33555113) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aos);
	}

	/// <summary>
	/// From here through um, every method uses the minimal shape of PartType plus export pointer.
	/// Their PartType values climb by one from 33555114, skipping only 33555116 between tx and ty.
	/// </summary>
	public static unsafe ComposablePartDefinition tw()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555114) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aot);
	}

	public static unsafe ComposablePartDefinition tx()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555115) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aou);
	}

	public static unsafe ComposablePartDefinition ty()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555117) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aov);
	}

	public static unsafe ComposablePartDefinition tz()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555118) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aow);
	}

	public static unsafe ComposablePartDefinition ua()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555119) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aox);
	}

	public static unsafe ComposablePartDefinition ub()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555120) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoy);
	}

	public static unsafe ComposablePartDefinition uc()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555121) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aoz);
	}

	/// <summary>
	/// The export targets roll over from aoz in uc to apa here, continuing one unbroken sequence
	/// that runs from anx in ta to apj in um.
	/// </summary>
	public static unsafe ComposablePartDefinition ud()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555122) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apa);
	}

	public static unsafe ComposablePartDefinition ue()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555123) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apb);
	}

	public static unsafe ComposablePartDefinition uf()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555124) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apc);
	}

	public static unsafe ComposablePartDefinition ug()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555125) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apd);
	}

	public static unsafe ComposablePartDefinition uh()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555126) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ape);
	}

	public static unsafe ComposablePartDefinition ui()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555127) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apf);
	}

	public static unsafe ComposablePartDefinition uj()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555128) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apg);
	}

	public static unsafe ComposablePartDefinition uk()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555129) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aph);
	}

	public static unsafe ComposablePartDefinition ul()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555130) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.api);
	}

	/// <summary>
	/// Last method, with PartType 33555131 and export pointer apj. Adding a part after it needs a
	/// new static method here and an export method in ExportsDefinitions0 whose signature fits the
	/// delegate* type, or the address-of expression will not compile.
	/// </summary>
	public static unsafe ComposablePartDefinition um()
	{
		return CachingStub0.CreatePartDefinition(new Dictionary<string, object>{
			{ @"PartType", ((int)33555131) }
		}, IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.apj);
	}
}
#pragma warning restore 1591
