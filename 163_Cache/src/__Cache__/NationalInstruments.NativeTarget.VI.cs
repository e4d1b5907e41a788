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
		/// Each method here returns one part definition from a metadata dictionary, an optional
		/// import-list function and an export-list function. The function pointers are addresses of
		/// static methods, so the targets must keep exactly these parameter and return types or the
		/// casts stop compiling.
		/// </summary>
		public static unsafe ComposablePartDefinition k()
		{
			// The PartType value is passed as a boxed int. Keep it as an object so the dictionary
			// value type matches what the other entries pass.
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554435), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.cu, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bc);
		}
		/// <summary>
		/// This part has no import function: a zero pointer goes where the import-list function
		/// would be. The nested Metadata entry sets CreationPolicy.Shared, so under MEF rules the
		/// container hands out a single shared instance rather than a new one per import.
		/// </summary>
		public static unsafe ComposablePartDefinition l()
		{
			// If you later give this part imports, replace the zero pointer with the address of an
			// ImportsDefinitions method that takes a ComposablePartDefinition and returns
			// IEnumerable<ImportDefinition>.
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554436), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bd);
		}
		/// <summary>
		/// The metadata here carries an ExportIdentifier string instead of a creation policy. With
		/// no policy entry, MEF treats the part as CreationPolicy.Any, so the importer decides
		/// whether it is shared.
		/// </summary>
		public static unsafe ComposablePartDefinition m()
		{
			// Keep the identifier text byte for byte as it is. Any code that matches on this
			// metadata compares the exact string.
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{BC61DB96-727B-49F3-9765-C744DA9825E3}"), "PartType", (object)33554437), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.be);
		}
		public static unsafe ComposablePartDefinition n()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554439), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bf);
		}
		/// <summary>
		/// This part supplies both an import list and an export list. The pointers are typed
		/// separately as ImportDefinition and ExportDefinition functions, so swapping them is a
		/// compile error.
		/// </summary>
		public static unsafe ComposablePartDefinition o()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554442), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.cv, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bg);
		}
		public static unsafe ComposablePartDefinition p()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554444), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bh);
		}
		public static unsafe ComposablePartDefinition q()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554445), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.cw, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bi);
		}
		/// <summary>
		/// This part combines an ExportIdentifier entry with an import list. The two are
		/// independent: the metadata does not decide whether imports are present.
		/// </summary>
		public static unsafe ComposablePartDefinition r()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{047B2F61-F81A-44D5-BC1C-1C2728E456B0}"), "PartType", (object)33554448), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.cx, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bj);
		}
		public static unsafe ComposablePartDefinition s()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554450), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.cy, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bk);
		}
		public static unsafe ComposablePartDefinition t()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554452), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bl);
		}
		public static unsafe ComposablePartDefinition u()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554453), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bm);
		}
		/// <summary>
		/// This is a shared part that also has imports. Because there is one instance per
		/// container, its imports are satisfied once for that instance.
		/// </summary>
		public static unsafe ComposablePartDefinition v()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554454), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.cz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bn);
		}
		public static unsafe ComposablePartDefinition w()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554458), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bo);
		}
		public static unsafe ComposablePartDefinition x()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554460), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bp);
		}
		public static unsafe ComposablePartDefinition y()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554461), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bq);
		}
		public static unsafe ComposablePartDefinition z()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554462), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.da, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.br);
		}
		public static unsafe ComposablePartDefinition aa()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554464), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bs);
		}
		public static unsafe ComposablePartDefinition ab()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554465), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bt);
		}
		public static unsafe ComposablePartDefinition ac()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554466), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bu);
		}
		public static unsafe ComposablePartDefinition ad()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554467), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bv);
		}
		public static unsafe ComposablePartDefinition ae()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554468), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.db, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bw);
		}
		public static unsafe ComposablePartDefinition af()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554469), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bx);
		}
		public static unsafe ComposablePartDefinition ag()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554470), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.bz);
		}
		public static unsafe ComposablePartDefinition ah()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554471), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.dc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.ca);
		}
		public static unsafe ComposablePartDefinition ai()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554472), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cb);
		}
		public static unsafe ComposablePartDefinition aj()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554474), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cc);
		}
		public static unsafe ComposablePartDefinition ak()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554475), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cd);
		}
		public static unsafe ComposablePartDefinition al()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554476), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.ce);
		}
		public static unsafe ComposablePartDefinition am()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554477), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cf);
		}
		public static unsafe ComposablePartDefinition an()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554482), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cg);
		}
		public static unsafe ComposablePartDefinition ao()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554483), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.ch);
		}
		public static unsafe ComposablePartDefinition ap()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554484), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.ci);
		}
		public static unsafe ComposablePartDefinition aq()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554485), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cj);
		}
		public static unsafe ComposablePartDefinition ar()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554486), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.ck);
		}
		/// <summary>
		/// The PartType values go up through the class but are not consecutive. Treat each value as
		/// a fixed key for its part, and don't renumber it to fill the gaps.
		/// </summary>
		public static unsafe ComposablePartDefinition at()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554493), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cl);
		}
		public static unsafe ComposablePartDefinition au()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554496), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cm);
		}
		public static unsafe ComposablePartDefinition av()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554502), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cn);
		}
		public static unsafe ComposablePartDefinition aw()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554508), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions.dd, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.co);
		}
		public static unsafe ComposablePartDefinition ax()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{4CCAC527-98E4-4A10-9EA2-511A2AED9371}"), "PartType", (object)33554516), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cp);
		}
		/// <summary>
		/// The nested dictionary has three key/value pairs: the creation policy, an
		/// ExportIdentifier of "ProductLevel:Base" and a RootContainer entry. The pairs are passed
		/// as alternating key and value arguments, so keep each key directly before its value.
		/// </summary>
		public static unsafe ComposablePartDefinition ay()
		{
			// RootContainer is stored as an empty string, not left out. A reader that checks for
			// the key will find it present even though it has no text.
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.d("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base", "RootContainer", ""), "PartType", (object)33554517), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cq);
		}
		public static unsafe ComposablePartDefinition az()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554519), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cr);
		}
		/// <summary>
		/// Only RootContainer appears in this metadata, with an empty-string value. There is no
		/// creation policy, so the policy falls back to MEF's default of Any.
		/// </summary>
		public static unsafe ComposablePartDefinition ba()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", ""), "PartType", (object)33554520), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.cs);
		}
		/// <summary>
		/// This entry matches the one above except for its PartType value and its export function.
		/// Each part points to its own ExportsDefinitions method, and no export function is shared
		/// by two parts in this class.
		/// </summary>
		public static unsafe ComposablePartDefinition bb()
		{
			return CachingStub.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", ""), "PartType", (object)33554521), (IntPtr)0, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions.ct);
		}
	}
}
