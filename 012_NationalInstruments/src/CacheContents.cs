internal static partial class ImportsDefinitions0 {
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> nx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// A new array is allocated on every call, so each caller gets its own array instance and
		// replacing an element in one result does not affect another.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				global::StandardDictionaryGeneratorStub.c(
					"0",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663687,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663688,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ny(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// Accessors holds two entries labelled "0" and "1". Each pairs a MetadataToken integer
		// with an Assembly group made of Location, TimeStamp and FullName. The two tokens differ
		// by one, 100663687 and 100663688, while the Assembly group is the same in both entries.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				global::StandardDictionaryGeneratorStub.c(
					"0",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663687,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663688,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> nz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// The element is created when the array initializer runs, so CreateImportDefinition is
		// called once for each call to this method.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				global::StandardDictionaryGeneratorStub.c(
					"0",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663687,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663688,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// Every label inside the description is a plain string literal. A misspelled label such as
	/// "ContractName" or "Accessors" compiles without error, and any mistake only shows up wherever
	/// the description is read.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> oa(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// The shape matches nx exactly: one import, the same contract literal used twice, and two
		// accessor entries.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				global::StandardDictionaryGeneratorStub.c(
					"0",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663687,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663688,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// The TimeStamp values carry an L suffix because they are too large for an int. Without the
	/// suffix the literal would still be typed as long, but the suffix keeps the argument type
	/// explicit where the surrounding values are int and string.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ob(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// The Location and FullName strings are repeated verbatim in both accessor entries. If one
		// is changed and the other is not, the two entries no longer describe the same assembly.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				global::StandardDictionaryGeneratorStub.c(
					"0",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663687,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663688,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// This is the last of the six builders that use the nested Accessors form. The method od below
	/// stores a flat int array under the same "Accessors" label, so both forms exist side by side
	/// in this class.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> oc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// The argument counts are even at every level of nesting (six, four, four and six),
		// keeping each label directly followed by its value.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				global::StandardDictionaryGeneratorStub.c(
					"0",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663687,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
					"1",
					global::StandardDictionaryGeneratorStub.c(
						"MetadataToken",
						100663688,
						"Assembly",
						global::StandardDictionaryGeneratorStub.d(
							"Location",
							"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
							"TimeStamp",
							636728966453295423L,
							"FullName",
							"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// Uses the same contract name and RequiredTypeIdentity as the methods above. Here, however,
	/// Accessors is a plain int array of the two tokens 100664878 and 100664879, with no Location,
	/// TimeStamp or FullName attached.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> od(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
		// Still returns a one-element array. A caller that enumerates it sees a single import,
		// just as with the nested-form methods.
		return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			global::CachingStub0.CreateImportDefinition(@as, global::StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity",
				"NationalInstruments.Composition.ICompositionHost",
				"Accessors",
				new int[] { 100664878, 100664879 }))
		};
	}
	
}
/// <summary>
/// A static class with one method and no fields, so it holds no state and needs no initialization
/// order.
/// </summary>
public static class EntryPoint {
	/// <summary>
	/// Returns the literal "0" on every call without any lookup, so the result is never null or
	/// empty. The same string appears as the first label in each nested Accessors group above, but
	/// nothing in this code connects the two.
	/// </summary>
	public static string GetRootStub() {
		return "0";
	}
}
