/// <summary>
/// Supplies ready-made MEF import definitions for composable parts from fixed literal data. Each of
/// the two methods makes one call to CachingStub0.CreateImportDefinition, passing along the given
/// part definition and nested literal data. That data gives the same composition host type as both
/// contract name and required type identity, plus two accessor entries keyed "0" and "1". Each
/// entry carries a metadata token and the identity of the assembly that holds it. EntryPoint
/// exposes a constant root key.
/// </summary>
internal static class ImportsDefinitions0
{
  /// <summary>
  /// Builds a new one-element array on every call, so each caller gets its own sequence and a fresh
  /// definition from CreateImportDefinition; nothing is kept between calls.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> em(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost","Accessors",StandardDictionaryGeneratorStub.c("0",StandardDictionaryGeneratorStub.c("MetadataToken",100664676,"Assembly",StandardDictionaryGeneratorStub.d("Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL","TimeStamp",636883046782157394L,"FullName","NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),"1",StandardDictionaryGeneratorStub.c("MetadataToken",100664677,"Assembly",StandardDictionaryGeneratorStub.d("Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL","TimeStamp",636883046782157394L,"FullName","NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
  }
  /// <summary>
  /// Passes literals identical to those in em, so el and em describe the same import for a given
  /// part definition.
  /// </summary>
  internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> el(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
  {
    return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Composition.ICompositionHost","RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost","Accessors",StandardDictionaryGeneratorStub.c("0",StandardDictionaryGeneratorStub.c("MetadataToken",100664676,"Assembly",StandardDictionaryGeneratorStub.d("Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL","TimeStamp",636883046782157394L,"FullName","NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),"1",StandardDictionaryGeneratorStub.c("MetadataToken",100664677,"Assembly",StandardDictionaryGeneratorStub.d("Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL","TimeStamp",636883046782157394L,"FullName","NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
  }
}
/// <summary>
/// Holds no state; its only member returns a literal.
/// </summary>
public static class EntryPoint
{
  /// <summary>
  /// Ignores all context and returns the string "0" on every call.
  /// </summary>
  public static global::System.String GetRootStub()
  {
    return "0";
  }
}
