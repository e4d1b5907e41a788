/*
 * Builds part definitions for the System.ComponentModel.Composition (MEF) primitives: each public
 * static method makes a single call to CachingStub0.CreatePartDefinition and returns its result as
 * a ComposablePartDefinition. Every call passes the same three arguments in the same order. The
 * first is a metadata object built by StandardDictionaryGeneratorStub from literal keys and
 * values, which always includes a "PartType" integer. The second is a pointer to an import-listing
 * method in ImportsDefinitions0, or IntPtr.Zero when the part has no imports. The third is a
 * pointer to an export-listing method in ExportsDefinitions0, and no method here leaves it zero.
 * The methods share no state and need no call order, and nothing here keeps a returned definition,
 * so every call goes back to CreatePartDefinition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
public static partial class PartDefinitions0
{
	/// <summary>
	/// This is the plain shape that most methods below repeat. b receives only the "PartType" key
	/// and a boxed int, there is no import list, so the second argument is IntPtr.Zero, and the
	/// exports come from ExportsDefinitions0.tu. A new part in this shape differs only in its
	/// number and its export target.
	/// </summary>
	public static unsafe ComposablePartDefinition gy()
	{
		// The address &ExportsDefinitions0.tu is first typed as
		// delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>, so the compiler
		// rejects any target whose parameter or return type differs. The explicit cast to IntPtr
		// then drops that type, so whatever later calls through the pointer must treat it as
		// exactly that signature. Taking method addresses this way is why every method in the
		// class is marked unsafe.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556417), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tu));
	}

	/// <summary>
	/// This is the first part with imports. The outer c call places the result of an inner b call
	/// under the "Metadata" key and keeps "PartType" next to it. As a result, the creation policy
	/// sits one level below the part type rather than beside it.
	/// </summary>
	public static unsafe ComposablePartDefinition gz()
	{
		// The policy value is boxed as the CreationPolicy enum, not as an int, so code that reads
		// it back must unbox or compare it as CreationPolicy. Its key string matches the name MEF
		// uses for part creation policy metadata. The import slot gets ImportsDefinitions0.acy,
		// typed as delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>> before the
		// cast to IntPtr.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556424), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acy), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tv));
	}

	public static unsafe ComposablePartDefinition ha()
	{
		// The export targets advance by one name per method in the same order as the part methods,
		// so ha pairs with tw, hb with tx, and so on down to je with vx. Editing a method's export
		// pointer breaks that pairing for that part only.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556427), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tw));
	}

	public static unsafe ComposablePartDefinition hb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556429), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tx));
	}

	/// <summary>
	/// Here the inner call is c rather than b because the nested metadata holds two pairs: the
	/// Shared creation policy and an "ExportIdentifier" string. In every c call, keys and values
	/// alternate with the key first, so swapping two arguments would make a value act as a key.
	/// </summary>
	public static unsafe ComposablePartDefinition hc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", (object)33556442), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ty));
	}

	public static unsafe ComposablePartDefinition hd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556469), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tz));
	}

	public static unsafe ComposablePartDefinition he()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556471), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ua));
	}

	public static unsafe ComposablePartDefinition hf()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556477), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ub));
	}

	public static unsafe ComposablePartDefinition hg()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556478), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uc));
	}

	/// <summary>
	/// Imports can also be given without any nested metadata. The plain b call carries only
	/// "PartType", while the second argument still points at ImportsDefinitions0.acz. Import
	/// presence and metadata shape vary independently across this class, so neither one implies the
	/// other.
	/// </summary>
	public static unsafe ComposablePartDefinition hh()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556480), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acz), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ud));
	}

	public static unsafe ComposablePartDefinition hi()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556481), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ue));
	}

	public static unsafe ComposablePartDefinition hj()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556482), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uf));
	}

	public static unsafe ComposablePartDefinition hk()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556489), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ug));
	}

	public static unsafe ComposablePartDefinition hl()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556492), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uh));
	}

	public static unsafe ComposablePartDefinition hm()
	{
		// hm repeats the shape of gz: it nests the Shared creation policy under "Metadata" and
		// takes both an import list (ada) and an export list (ui).
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556499), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ada), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ui));
	}

	public static unsafe ComposablePartDefinition hn()
	{
		// The "ExportIdentifier" value here is a GUID literal in braces, whereas hc uses a
		// readable string. Both are passed as plain string literals, and nothing in this class
		// parses or checks them. This part has an identifier but no creation policy entry.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{17B4DB52-949C-43AC-B09B-97438EB983BD}"), "PartType", (object)33556514), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adb), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uj));
	}

	public static unsafe ComposablePartDefinition ho()
	{
		// ho has imports (adc) but only the plain "PartType" metadata, like hh.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556515), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adc), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uk));
	}

	public static unsafe ComposablePartDefinition hp()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556517), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ade), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ul));
	}

	public static unsafe ComposablePartDefinition hq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556522), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.um));
	}

	public static unsafe ComposablePartDefinition hr()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556548), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.un));
	}

	public static unsafe ComposablePartDefinition hs()
	{
		// hs has the same shape as hn: a GUID "ExportIdentifier" under "Metadata", with its own
		// import method adf and export method uo.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{BD6A09BF-0697-47DF-B271-2EF996783BA9}"), "PartType", (object)33556568), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adf), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uo));
	}

	public static unsafe ComposablePartDefinition ht()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556569), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adg), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.up));
	}

	public static unsafe ComposablePartDefinition hu()
	{
		// hu and hv, like gz, hm and hp, pair the Shared policy with an import list. ia below
		// shows that the policy can also appear without imports.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556571), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adh), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uq));
	}

	public static unsafe ComposablePartDefinition hv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556580), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adi), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ur));
	}

	public static unsafe ComposablePartDefinition hw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556581), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.us));
	}

	public static unsafe ComposablePartDefinition hx()
	{
		// The "RootContainer" entry gets null, passed uncast as the value argument to b. In ij,
		// the same key gets an empty string instead. Code that checks this value for null
		// therefore sees the two parts differently.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", null), "PartType", (object)33556622), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ut));
	}

	public static unsafe ComposablePartDefinition hy()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556645), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uu));
	}

	public static unsafe ComposablePartDefinition hz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556649), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uv));
	}

	public static unsafe ComposablePartDefinition ia()
	{
		// This part has the Shared policy but no imports. The nested b carries only the creation
		// policy, and the import slot stays IntPtr.Zero.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33556653), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uw));
	}

	public static unsafe ComposablePartDefinition ib()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556656), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ux));
	}

	public static unsafe ComposablePartDefinition ic()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556678), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uy));
	}

	public static unsafe ComposablePartDefinition id()
	{
		// The parts id and ie, like many neighbouring pairs, differ only in their "PartType"
		// number and their export target.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556682), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uz));
	}

	public static unsafe ComposablePartDefinition ie()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556683), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.va));
	}

	public static unsafe ComposablePartDefinition ig()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556694), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vb));
	}

	public static unsafe ComposablePartDefinition ih()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556695), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vc));
	}

	public static unsafe ComposablePartDefinition ii()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556704), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vd));
	}

	public static unsafe ComposablePartDefinition ij()
	{
		// The inner c call combines the Shared policy with "RootContainer", set here to an empty
		// string rather than the null used in hx. The import slot is IntPtr.Zero.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared, "RootContainer", ""), "PartType", (object)33556706), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ve));
	}

	public static unsafe ComposablePartDefinition ik()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556720), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vf));
	}

	public static unsafe ComposablePartDefinition il()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556722), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vg));
	}

	public static unsafe ComposablePartDefinition im()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556744), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vh));
	}

	public static unsafe ComposablePartDefinition io()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556745), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vi));
	}

	public static unsafe ComposablePartDefinition ip()
	{
		// From io through ir, the "PartType" numbers are consecutive, and each part still has its
		// own export method (vi through vl).
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556746), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vj));
	}

	public static unsafe ComposablePartDefinition iq()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556747), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vk));
	}

	public static unsafe ComposablePartDefinition ir()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556748), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vl));
	}

	public static unsafe ComposablePartDefinition it()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556754), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vm));
	}

	public static unsafe ComposablePartDefinition iu()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556757), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vn));
	}

	public static unsafe ComposablePartDefinition iv()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556759), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vo));
	}

	public static unsafe ComposablePartDefinition iw()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556764), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vp));
	}

	public static unsafe ComposablePartDefinition ix()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556774), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vq));
	}

	public static unsafe ComposablePartDefinition iy()
	{
		// This is the last method in the class that supplies an import list
		// (ImportsDefinitions0.adj). Its metadata is the plain "PartType" form, as in hh, ho and
		// ht.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556804), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adj), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vr));
	}

	public static unsafe ComposablePartDefinition iz()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556815), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vs));
	}

	public static unsafe ComposablePartDefinition ja()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556816), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vt));
	}

	public static unsafe ComposablePartDefinition jb()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556822), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vu));
	}

	public static unsafe ComposablePartDefinition jc()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556823), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vv));
	}

	public static unsafe ComposablePartDefinition jd()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556826), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vw));
	}

	public static unsafe ComposablePartDefinition je()
	{
		// This method follows the plain shape. The "PartType" numbers rise from method to method
		// through the whole class, from 33556417 in gy to 33556878 here, so a part appended in the
		// same order should keep that rising sequence.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33556878), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vx));
	}

}
