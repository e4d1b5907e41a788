/*
 * Supplies import descriptions for composition parts: each static method takes a part definition
 * and returns a one-element sequence holding the ImportDefinition that
 * CachingStub0.CreateImportDefinition builds from it. The description is passed as nested
 * StandardDictionaryGeneratorStub calls whose arguments read as alternating key strings and
 * values. They name a contract, a required type identity and two accessor entries keyed "0" and
 * "1". The methods read and write no fields and need no call order. Every method shown passes the
 * same arguments, so results differ only in the part definition forwarded.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
	internal static IEnumerable<ImportDefinition> rs(ComposablePartDefinition @as)
	{
		// Each call allocates a new one-element array typed as IEnumerable<ImportDefinition>.
		// Enumerating it yields exactly one import definition and then stops. Enumerating the same
		// returned array twice yields the same element both times, because the array holds that
		// one instance.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// The value after "ContractName" and the value after "RequiredTypeIdentity" are the same
	/// interface name. In MEF matching, an export has to satisfy the contract name and, when a type
	/// identity is required, that identity too. Both strings therefore need to change together to
	/// keep describing one interface.
	/// </summary>
	internal static IEnumerable<ImportDefinition> rt(ComposablePartDefinition @as)
	{
		// The array element is whatever CreateImportDefinition returns. If that call returned
		// null, the array would still have length one and hold that null, and a caller enumerating
		// it would receive a null element.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Under "Accessors" sit two entries keyed "0" and "1". They carry the same Assembly
	/// description and differ only in their MetadataToken, and the first token is exactly one less
	/// than the second.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ru(ComposablePartDefinition @as)
	{
		// The Assembly description is written out in full in both entries rather than shared. A
		// change to its location, time stamp or full name must be made in both copies, and in
		// every method passing the same arguments, to keep them consistent.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// The casts to object box the literals: the two tokens become boxed Int32 values and TimeStamp
	/// a boxed Int64. The L suffix only makes the long type explicit. The TimeStamp literal is
	/// beyond Int32 range, so C# would type it as long even without the suffix.
	/// </summary>
	internal static IEnumerable<ImportDefinition> rv(ComposablePartDefinition @as)
	{
		// The array is created with an explicit size of 1 and one initializer element. C# requires
		// these counts to match, so adding a second import here also means changing the size to 2
		// or the code will not compile.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Every key is a plain string literal, so the compiler cannot catch a misspelled or wrongly
	/// cased key such as "contractName". A key written that way still compiles and is passed along
	/// exactly as typed.
	/// </summary>
	internal static IEnumerable<ImportDefinition> rw(ComposablePartDefinition @as)
	{
		// Nothing here catches exceptions. If CreateImportDefinition or any
		// StandardDictionaryGeneratorStub call throws, the exception passes to the caller and no
		// array is created or returned.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// The method has no branches and touches no fields. Its result depends only on the part
	/// definition passed in and on what the called methods do with the same constant arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> rx(ComposablePartDefinition @as)
	{
		// The return type is an interface, so a caller that only enumerates sees a sequence of
		// length one. At run time the object is still an ImportDefinition[], so code that casts it
		// back can index it, with 0 as the only valid index.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Being internal and static, the method needs no instance. It can be called from code in the
	/// same assembly, or from assemblies granted access through InternalsVisibleTo.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ry(ComposablePartDefinition @as)
	{
		// The Location values are ordinary string literals, so each doubled backslash stands for a
		// single backslash in the string. Rewritten as a verbatim @"..." literal, each pair would
		// have to become one backslash to keep the same value.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// FullName is handed over as one whole string. Nothing here splits, parses or checks its
	/// parts, so its content reaches the StandardDictionaryGeneratorStub call exactly as written.
	/// </summary>
	internal static IEnumerable<ImportDefinition> rz(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Worked trace: calling sa with a part definition P runs the nested
	/// StandardDictionaryGeneratorStub calls and passes P with their result to
	/// CreateImportDefinition. It then wraps that one result in a new array and returns it, so a
	/// foreach over the result runs its body once.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sa(ComposablePartDefinition @as)
	{
		// A fresh array is built per call, so two calls to sa return two distinct array objects,
		// even though both are built from the same constant arguments.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	internal static IEnumerable<ImportDefinition> sb(ComposablePartDefinition @as)
	{
		// The two StandardDictionaryGeneratorStub members follow a fixed pattern. d takes the
		// outermost arguments and each Assembly block, while c takes the Accessors collection and
		// each entry inside it. The pattern is the same in every method here.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Each d or c call here receives an even number of arguments, keys and values in turn. The
	/// outer call gets six, the Accessors call four, each entry four and each Assembly block six.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sc(ComposablePartDefinition @as)
	{
		// C# evaluates arguments left to right and inner calls before the call that holds them.
		// The six StandardDictionaryGeneratorStub calls finish in this order: first Assembly
		// block, first entry, second Assembly block, second entry, Accessors, then the outer call.
		// CreateImportDefinition runs last.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// The body of sd has the same text as the methods before it. A change meant for only one
	/// method must be made there alone, since a find-and-replace on these shared strings would
	/// alter every method in the class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sd(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	internal static IEnumerable<ImportDefinition> se(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// The description sf builds does not depend on which part definition is passed. Only the first
	/// argument to CreateImportDefinition varies between calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sf(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	internal static IEnumerable<ImportDefinition> sg(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// The contract and type identity values contain dots but are plain strings. No type is loaded
	/// or resolved by this code to produce them, so a misspelled interface name still compiles.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sh(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	internal static IEnumerable<ImportDefinition> si(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// No iterator, lambda or deferred work is involved: everything runs when the method is called,
	/// not when its result is first enumerated. An iterator written with yield return would instead
	/// delay the CreateImportDefinition call until enumeration.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sj(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	internal static IEnumerable<ImportDefinition> sk(ComposablePartDefinition @as)
	{
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// sl has the same signature and body as each earlier method in this class, so the compiler
	/// tells these methods apart only by name.
	/// </summary>
	internal static IEnumerable<ImportDefinition> sl(ComposablePartDefinition @as)
	{
		// There is no special case for any kind of part definition: whatever @as holds is
		// forwarded. When no call throws, the returned sequence always has exactly one element.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}
}
