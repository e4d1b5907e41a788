/*
 * Builds MEF ComposablePartDefinition objects from fixed data. Each public static method makes one
 * call to CachingStub0.CreatePartDefinition and returns its result. The first argument is a
 * dictionary from StandardDictionaryGeneratorStub.CreateDictionary that always holds a numeric
 * PartType and, for some parts, a nested Metadata dictionary. The other two arguments are
 * addresses of static methods on ImportsDefinitions0 and ExportsDefinitions0, passed as nint, with
 * zero in the import slot for parts that pass no import pointer. The class has no fields, so the
 * methods share no state and can be called in any order, each call rebuilding its dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.ReflectionModel;
using System.ComponentModel.Composition.Primitives;
namespace __Cache__
{
	/// <summary>
	/// Static class that provides all the ComposablePartDefinition instances
	/// </summary>
	public static class PartDefinitions
	{
		/// <summary>
		/// Passes both an import and an export function pointer but no Metadata entry, so its
		/// dictionary holds PartType alone.
		/// </summary>
		public static unsafe ComposablePartDefinition k()
		{
			// The address-of expression has no type of its own, so it is first cast to a delegate*
			// whose parameter and return types must match the target method exactly, or the line
			// will not compile. The second cast to nint turns that pointer into a plain integer
			// for CreatePartDefinition. Taking method addresses and using delegate* types is what
			// requires the unsafe modifier on every method here.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554435), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cu, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bc);
		}
		/// <summary>
		/// Exports only, with metadata that sets MEF's Shared creation policy under the standard
		/// System.ComponentModel.Composition.CreationPolicy key.
		/// </summary>
		public static unsafe ComposablePartDefinition l()
		{
			// The outer dictionary gets two pairs, Metadata and PartType, and the Metadata value
			// is itself a dictionary. The object cast boxes the int so it can sit among the string
			// and dictionary values passed elsewhere. (IntPtr)0 and the nint casts share one
			// runtime type, so the zero lands in the same parameter as a real import pointer
			// would.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554436), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bd);
		}
		/// <summary>
		/// Carries an ExportIdentifier GUID string as its only metadata and passes no import
		/// pointer.
		/// </summary>
		public static unsafe ComposablePartDefinition m()
		{
			// The GUID string is passed through unchanged. m, r and ax each use a different GUID,
			// and ay uses a non-GUID ExportIdentifier string.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("ExportIdentifier", "{BC61DB96-727B-49F3-9765-C744DA9825E3}"), "PartType", (object)33554437), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.be);
		}
		public static unsafe ComposablePartDefinition n()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554439), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bf);
		}
		/// <summary>
		/// No two methods in this class reuse an import or export member. Each import-taking part
		/// names its own ImportsDefinitions0 member, cu here in k and cv here in o, so editing one
		/// callback affects one part.
		/// </summary>
		public static unsafe ComposablePartDefinition o()
		{
			// Same shape as k, with no metadata and both pointers, only the PartType and callbacks
			// differ.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554442), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cv, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bg);
		}
		public static unsafe ComposablePartDefinition p()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554444), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bh);
		}
		/// <summary>
		/// PartType values rise strictly from method to method but skip integers, for example
		/// 33554437 in m to 33554439 in n and 33554445 here to 33554448 in r, so they cannot be
		/// treated as a dense index over the methods.
		/// </summary>
		public static unsafe ComposablePartDefinition q()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554445), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cw, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bi);
		}
		/// <summary>
		/// The only part that combines ExportIdentifier metadata with an import pointer.
		/// </summary>
		public static unsafe ComposablePartDefinition r()
		{
			// Metadata here holds one pair, ExportIdentifier, and no CreationPolicy, unlike the
			// Shared parts around it.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("ExportIdentifier", "{047B2F61-F81A-44D5-BC1C-1C2728E456B0}"), "PartType", (object)33554448), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cx, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bj);
		}
		/// <summary>
		/// Another imports-and-exports part with no metadata, using cy and bk.
		/// </summary>
		public static unsafe ComposablePartDefinition s()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554450), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cy, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bk);
		}
		public static unsafe ComposablePartDefinition t()
		{
			// The minimal form is a one-entry dictionary, zero in the import slot and an export
			// pointer. Most methods from here on follow it.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554452), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bl);
		}
		public static unsafe ComposablePartDefinition u()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554453), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bm);
		}
		/// <summary>
		/// One of only two parts, with ae, that pair Shared creation policy with an import pointer.
		/// </summary>
		public static unsafe ComposablePartDefinition v()
		{
			// The nested Shared dictionary is built first as an argument, then wrapped by the
			// outer CreateDictionary call together with PartType 33554454.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554454), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bn);
		}
		public static unsafe ComposablePartDefinition w()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554458), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bo);
		}
		public static unsafe ComposablePartDefinition x()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554460), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bp);
		}
		public static unsafe ComposablePartDefinition y()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554461), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bq);
		}
		public static unsafe ComposablePartDefinition z()
		{
			// Imports and exports with no metadata, PartType 33554462.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554462), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.da, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.br);
		}
		public static unsafe ComposablePartDefinition aa()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554464), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bs);
		}
		public static unsafe ComposablePartDefinition ab()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554465), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bt);
		}
		public static unsafe ComposablePartDefinition ac()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554466), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bu);
		}
		public static unsafe ComposablePartDefinition ad()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554467), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bv);
		}
		/// <summary>
		/// Second and last Shared part that also supplies imports, through db.
		/// </summary>
		public static unsafe ComposablePartDefinition ae()
		{
			// Built the same way as v apart from PartType and callbacks. Changing the policy on
			// one leaves the other untouched, because each call builds its own nested dictionary.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554468), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.db, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bw);
		}
		public static unsafe ComposablePartDefinition af()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554469), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bx);
		}
		public static unsafe ComposablePartDefinition ag()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554470), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bz);
		}
		/// <summary>
		/// Imports through dc with no metadata, between two parts that take no imports.
		/// </summary>
		public static unsafe ComposablePartDefinition ah()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554471), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ca);
		}
		public static unsafe ComposablePartDefinition ai()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554472), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cb);
		}
		public static unsafe ComposablePartDefinition aj()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554474), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cc);
		}
		public static unsafe ComposablePartDefinition ak()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554475), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cd);
		}
		public static unsafe ComposablePartDefinition al()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554476), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ce);
		}
		public static unsafe ComposablePartDefinition am()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554477), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cf);
		}
		/// <summary>
		/// From here through av every part uses the minimal export-only form. PartType steps
		/// between neighbours vary, for example 33554486 in ar to 33554493 in at, a gap of 7.
		/// </summary>
		public static unsafe ComposablePartDefinition an()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554482), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cg);
		}
		public static unsafe ComposablePartDefinition ao()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554483), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ch);
		}
		public static unsafe ComposablePartDefinition ap()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554484), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ci);
		}
		public static unsafe ComposablePartDefinition aq()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554485), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cj);
		}
		public static unsafe ComposablePartDefinition ar()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554486), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ck);
		}
		public static unsafe ComposablePartDefinition at()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554493), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cl);
		}
		public static unsafe ComposablePartDefinition au()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554496), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cm);
		}
		public static unsafe ComposablePartDefinition av()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554502), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cn);
		}
		/// <summary>
		/// Last part in the class that supplies an import pointer, dd. It is one of ten
		/// import-taking parts: k, o, q, r, s, v, z, ae, ah and aw.
		/// </summary>
		public static unsafe ComposablePartDefinition aw()
		{
			// Same argument layout as k, so the two-pointer shape holds for every import-taking
			// part.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554508), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dd, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.co);
		}
		/// <summary>
		/// Third GUID-tagged part, with no import pointer.
		/// </summary>
		public static unsafe ComposablePartDefinition ax()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("ExportIdentifier", "{4CCAC527-98E4-4A10-9EA2-511A2AED9371}"), "PartType", (object)33554516), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cp);
		}
		/// <summary>
		/// The only part whose nested metadata holds three pairs at once: Shared policy, an
		/// ExportIdentifier and a RootContainer entry.
		/// </summary>
		public static unsafe ComposablePartDefinition ay()
		{
			// CreateDictionary here takes six arguments read as alternating keys and values. The
			// nested dictionary therefore has three entries and the outer one two, showing the
			// helper accepts a variable number of pairs.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base", "RootContainer", ""), "PartType", (object)33554517), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cq);
		}
		public static unsafe ComposablePartDefinition az()
		{
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("PartType", (object)33554519), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cr);
		}
		/// <summary>
		/// Metadata with only a RootContainer entry, shared with bb.
		/// </summary>
		public static unsafe ComposablePartDefinition ba()
		{
			// RootContainer is passed as a string value, with no CreationPolicy key, so this part
			// does not set the Shared policy.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("RootContainer", ""), "PartType", (object)33554520), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cs);
		}
		/// <summary>
		/// Matches ba entry for entry apart from PartType 33554521 and its export member ct.
		/// </summary>
		public static unsafe ComposablePartDefinition bb()
		{
			// Last definition in the class. Its export pointer, ct, completes the run of
			// ExportsDefinitions0 members that starts at bc in k.
			return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.CreateDictionary("Metadata", StandardDictionaryGeneratorStub.CreateDictionary("RootContainer", ""), "PartType", (object)33554521), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ct);
		}
	}
}
