/// <summary>
/// Builds MEF import definitions for composable parts. Each of the six builder methods takes a
/// ComposablePartDefinition and returns a new one-element list holding whatever
/// CachingStub0.CreateImportDefinition returns for that part and one nested argument. That argument
/// comes from StandardDictionaryGeneratorStub.d and .c, called with arguments that alternate
/// between string names and values: a contract name, a required type identity, and an Accessors
/// entry with items "0" and "1", each naming a metadata token and an assembly location, timestamp
/// and full name. The methods share no state and need no call order, and they differ only in which
/// pair of metadata tokens they embed.
/// </summary>
internal static class ImportsDefinitions0
{
  /// <summary>
  /// Sets both the contract name and the required type identity to the same composition host
  /// interface name. Accessors "0" and "1" carry tokens 100699047 and 100699048, which differ by
  /// one, and bw embeds exactly the same pair.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd)
  {
    // A new list is built on every call, so a caller that adds to or removes from the result does
    // not change what later calls return. The collection initializer gives it exactly one element.
    return  new System.Collections.Generic.List<System.ComponentModel.Composition.Primitives.ImportDefinition>
    {
      CachingStub0.CreateImportDefinition(cd, 
  
             
  
         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))
         )};
  }
  
  
  /// <summary>
  /// Same layout as bt, but the accessors use tokens 100695529 and 100695530. bv, bx and bz embed
  /// this identical argument. Each method holds its own copy of the literals, so editing the tokens
  /// here leaves the other three unchanged.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd)
  {
    return  new System.Collections.Generic.List<System.ComponentModel.Composition.Primitives.ImportDefinition>
    {
      CachingStub0.CreateImportDefinition(cd, 
  
             
  
         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))
         )};
  }
  
  
  /// <summary>
  /// Passes the same argument as bu, token for token, and only the method name differs. Calls to
  /// the two return separate lists whose elements come from separate CreateImportDefinition calls.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd)
  {
    return  new System.Collections.Generic.List<System.ComponentModel.Composition.Primitives.ImportDefinition>
    {
      CachingStub0.CreateImportDefinition(cd, 
  
             
  
         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))
         )};
  }
  
  
  /// <summary>
  /// Matches bt, with accessor tokens 100699047 and 100699048, so a part passed here is described
  /// to CreateImportDefinition the same way as one passed to bt.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd)
  {
    return  new System.Collections.Generic.List<System.ComponentModel.Composition.Primitives.ImportDefinition>
    {
      CachingStub0.CreateImportDefinition(cd, 
  
             
  
         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))
         )};
  }
  
  
  /// <summary>
  /// Carries the bu token pair, 100695529 and 100695530. The assembly location, timestamp and full
  /// name are repeated as literals inside each accessor instead of sharing one value. A change to
  /// the assembly identity therefore has to be made in every builder method and in both accessors
  /// of each.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd)
  {
    return  new System.Collections.Generic.List<System.ComponentModel.Composition.Primitives.ImportDefinition>
    {
      CachingStub0.CreateImportDefinition(cd, 
  
             
  
         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))
         )};
  }
  
  
  /// <summary>
  /// Last of the import builders, again with the bu token pair. Like the others it passes cd
  /// straight through as the first argument and makes no null check of its own, so the import is
  /// tied to whichever part definition the caller supplies.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd)
  {
    return  new System.Collections.Generic.List<System.ComponentModel.Composition.Primitives.ImportDefinition>
    {
      CachingStub0.CreateImportDefinition(cd, 
  
             
  
         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))
         )};
  }
}
#pragma warning disable 1591

public static class EntryPoint
{
  /// <summary>
  /// Returns the constant string "0" on every call, without touching the import builders above. "0"
  /// also appears there as an accessor key, but nothing in this code links the two.
  /// </summary>
  public static string GetRootStub() { return "0"; }
}

#pragma warning restore 1591
