internal static partial class ImportsDefinitions0
{
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// A new one-element array is allocated on every call, so two calls never share an array
		// and a caller that changes its copy affects no other caller; the IEnumerable return type
		// hides the length.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// qz has the same body as qy. A change to the contract name, the accessor tokens or the
	/// assembly description must be made in each such method to keep them all in step.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The lone element comes from CachingStub0.CreateImportDefinition, which receives the part
		// definition first and the nested values second. This method adds no checks of its own, so
		// null handling for @as rests with that call.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ra(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// ContractName and RequiredTypeIdentity carry the same interface name here; editing one
		// without the other would make the two values disagree.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rb takes the part definition only to hand it on. The import values do not depend on which
	/// part is passed, so every part routed here gets an equal description.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Under the Accessors label the entries are keyed by the strings "0" and "1", not
		// integers. They are identical except for MetadataToken, where the second value is one
		// greater than the first (100664103, then 100664104).
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rc returns the same fixed description. Nothing is kept in a field, so the nested values are
	/// rebuilt from literals on each call rather than reused from an earlier one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The (object) casts box the token and the timestamp before they are passed. The token
		// becomes a boxed Int32, and the L suffix makes the timestamp an Int64 literal, so it
		// boxes as a long rather than an int.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rd is another copy. The Location, TimeStamp and FullName values in each accessor's Assembly
	/// entry are equal in both accessors, so the two accessors describe one shared assembly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The FullName string names the assembly with a neutral culture and a null public key
		// token. It appears twice per method, so an edit to it has to be repeated in both accessor
		// entries of every method.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// re is static and internal. It is called on the class without an instance, and only from code
	/// in the same assembly or from one granted access to its internals.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> re(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// All type names are written fully qualified, so these methods do not depend on any using
		// directives for the MEF or collections namespaces.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rf yields exactly one element when enumerated. A caller that expects no imports, or several,
	/// from this part would instead see a single ICompositionHost import.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// C# array initializers allow the trailing comma after the only element. A second import
		// would go in as another CreateImportDefinition call before the closing brace, making the
		// array length two.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rg's result is typed as an IEnumerable of ImportDefinition, so callers should enumerate it.
	/// Casting it back to ImportDefinition[] succeeds only because the body returns an array.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The backslashes in the Location value are doubled because it is an ordinary string
		// literal, not a verbatim one. Each pair stores one backslash, and single backslashes
		// would be read as escape sequences.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rh ties the created import to its ComposablePartDefinition through the first argument of
	/// CreateImportDefinition, not through anything inside the literal values.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The values nest three levels deep. The import level holds ContractName,
		// RequiredTypeIdentity and Accessors; each accessor holds MetadataToken and Assembly; and
		// Assembly holds Location, TimeStamp and FullName.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// ri matches qy through rh. None of these methods reads a field or other static state, so as
	/// far as this code goes, calling them in any order gives equal values.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ri(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The labels are passed as string literals, so a misspelled label still compiles. A typo
		// in, say, RequiredTypeIdentity would only come to light where the values are read.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rj is another duplicate of the same import. If only one of these methods is edited, the
	/// parts routed through it will describe a different import from those routed through the rest.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// A metadata token only has meaning within its module. That is why each token is given
		// alongside an Assembly description holding the location, timestamp and full name.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rk is one of the twenty methods qy through rr whose bodies are the same. They differ only in
	/// name, so the choice between them makes no difference to the values of the returned import.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// TimeStamp, Location and FullName are given together for the assembly in each accessor.
		// If the assembly description changes, all three need updating in both accessor entries
		// and in every method.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rl's array is never null and always has length one. The element itself is whatever
	/// CreateImportDefinition returns.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// There is no try block here, so an exception thrown by CreateImportDefinition passes out
		// of rl unchanged and no array is returned.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Only MetadataToken and TimeStamp are cast. The string values need no cast because
		// strings are reference types and convert to object implicitly.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rn describes an import whose contract name is the full name of the ICompositionHost
	/// interface. In MEF a contract name is a string, so it has to match this text exactly.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// This single import lists exactly two accessors. Their token values, 100664103 and
		// 100664104, are consecutive, and both come from the same assembly.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// ro gives the same result as qy through rq and rr. A caller can switch among these methods
	/// without any change in the import values it receives.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ro(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Each call allocates a new array and new nested arguments, so many calls cost repeated
		// allocation; nothing built here is shared between calls.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rp's only input is the part definition. There is no argument for the contract or the
	/// accessors, so a different import needs a different method, not a different call.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// FullName and Location are passed side by side as separate literals. Nothing here
		// compares them, so keeping them consistent is left to whoever edits them.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rq returns a sequence, not a single import. A caller that needs the import itself must
	/// enumerate the result and take its one element.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The outermost call lists three labeled values in order: ContractName,
		// RequiredTypeIdentity and Accessors. The Accessors value is the nested call that holds
		// both accessor entries.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}

	/// <summary>
	/// rr is the last of the twenty matching methods. A new import method would follow the same
	/// pattern: one array holding one CreateImportDefinition call.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The array's element type is ImportDefinition, the MEF base type, so the result of
		// CreateImportDefinition is stored without a cast, and a result of a derived import type
		// would still fit.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object) 637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))),
		};
	}
}
