internal static partial class ImportsDefinitions0
{
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The array is exposed through the IEnumerable return type. Its single element is whatever
		// CachingStub0.CreateImportDefinition returns for @as and the nested description beside
		// it. The comma after that element is allowed in a C# array initializer and adds no second
		// entry.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The description passed with @as is written as name/value pairs: "ContractName" and
		// "RequiredTypeIdentity" carry the same string, and "Accessors" carries a nested group.
		// Inside that group, entry "0" gives a MetadataToken of 100663687 and entry "1" gives
		// 100663688, one apart, and both give the same assembly details.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Every type name carries global::, which makes lookup start at the global namespace. A
		// type with the same name nested in an enclosing scope therefore can't take the place of
		// System.ComponentModel.Composition, CachingStub0 or StandardDictionaryGeneratorStub.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ms(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The nested "Assembly" group under each accessor holds three named values: "Location",
		// "TimeStamp" and "FullName". TimeStamp is written as a long literal. Its value is above
		// the int range, so the L suffix only states the type that the literal would have anyway.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The accessor keys are the strings "0" and "1", not numbers, so the nested group is keyed
		// by text. The values under "MetadataToken" are int literals, and those under "TimeStamp"
		// are long literals.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// ContractName and RequiredTypeIdentity are given the same string here. An import built
		// from this description therefore names one type both as its contract and as the type
		// identity it requires.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The arguments are nested three deep: an outer group holds "Accessors", that holds
		// entries "0" and "1", and each entry holds an "Assembly" group. The calls are evaluated
		// from the inside out, so the inner groups exist before the outer call receives them.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Both accessor entries carry the same Location, TimeStamp and FullName values. They
		// differ only in MetadataToken: 100663687 for "0" and 100663688 for "1".
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The outer group lists its names in a fixed order: ContractName, then
		// RequiredTypeIdentity, then Accessors. Within each accessor, MetadataToken comes before
		// Assembly.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> my(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// @as goes to CreateImportDefinition unchanged, followed by the constant description. The
		// strings inside are regular C# literals, so each doubled backslash in Location stands for
		// a single backslash in the value.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
				global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> mz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The two accessor entries are built by separate calls with separate arguments, so they
		// are two distinct nested groups, not one shared group. Their numbered keys "0" and "1"
		// tell them apart within the Accessors value.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> na(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// In each Assembly group, FullName carries the assembly's display-name string, including
		// its version, culture and public key token parts. TimeStamp is the long
		// 636754270456970242.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> nb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors maps "0" to a group whose MetadataToken is 100663687 and "1" to one whose
		// MetadataToken is 100663688. Each of those groups nests its own Assembly group with three
		// named values.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> nc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Every name in the description is a string literal followed by its value, and the values
		// are strings, an int, a long or a nested call. Adding a name without a value would break
		// that pairing for every name after it.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> nd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// RequiredTypeIdentity repeats the ContractName string exactly. Changing one without the
		// other makes the contract name and the required type identity in the description
		// disagree.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ne(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The Location value is written out in full in each of the two Assembly groups, and
		// FullName likewise. Changing the value in one accessor entry leaves the other entry as it
		// was.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> nf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Each nested group here is built from literals alone, so only @as differs from call to
		// call. The two accessor entries, "0" with MetadataToken 100663687 and "1" with 100663688,
		// share one set of Assembly values.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] {
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636754270456970242L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
		};
	}
}
