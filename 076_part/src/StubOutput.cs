/// <summary>
/// Produces fixed import definitions for a composable part. Each method takes the caller's part
/// definition and returns a new one-element array. The single element comes from
/// CachingStub0.CreateImportDefinition, which receives that part definition plus a nested
/// description. The description pairs a contract name with an identical required type identity and
/// lists two accessor entries keyed "0" and "1". Each accessor entry holds a token and the same
/// assembly record. No state is shared, so the methods can be called in any order.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// The description is passed as alternating key and value arguments to
	/// StandardDictionaryGeneratorStub; the only difference between the two accessor entries is
	/// their token.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> el(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// A fresh array is built on every call, so a caller can change the result without
		// affecting later calls.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931164296712371L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931164296712371L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Builds exactly the same import description as el, so the two methods give equal definitions
	/// for the same part.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> em(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931164296712371L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931164296712371L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
}

public static class EntryPoint
{
	/// <summary>
	/// Takes no input and reads no state, so it returns the constant "0" on every call.
	/// </summary>
	public static string GetRootStub()
	{
		return "0";
	}
}
