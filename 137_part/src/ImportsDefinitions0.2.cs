/// <summary>
/// Supplies import definitions through the System.ComponentModel.Composition primitives API: each
/// of the six methods takes a part definition and returns a one-element array holding what
/// CachingStub0.CreateImportDefinition produces for it. The second argument to that call is built
/// from nested StandardDictionaryGeneratorStub calls. They name a contract and a required type
/// identity, both the same composition host interface name, plus two accessor entries keyed "0" and
/// "1" that each carry a metadata token and assembly details. The methods share no state and can be
/// called in any order, and they differ only in their token pair.
/// </summary>
internal static class ImportsDefinitions0
{
   /// <summary>
   /// Uses the tokens 100686051 and 100686052 for accessors "0" and "1". bu builds exactly the same
   /// arguments, so both pass identical values to CreateImportDefinition.
   /// </summary>
   internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> br(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // Nothing is stored, so every call builds a new array and a new argument tree. The array has
      // length one, so enumerating the result yields exactly one import. partDefinition is passed
      // on unchecked, so a null part is handled, or not, by CreateImportDefinition rather than
      // here.
      return (new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] { global::CachingStub0.CreateImportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", global::StandardDictionaryGeneratorStub.c(@"0", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100686051, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100686052, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
   }
   /// <summary>
   /// Gives accessor "0" the token 100682653 and accessor "1" the next value, 100682654. The
   /// contract, identity and assembly entries match br exactly, and bt, bv and bw build the same
   /// arguments as this method.
   /// </summary>
   internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> bs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // C# evaluates the innermost calls first and each argument list left to right, so both
      // accessor entries and the outer description are complete before CreateImportDefinition
      // runs.
      return (new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] { global::CachingStub0.CreateImportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", global::StandardDictionaryGeneratorStub.c(@"0", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682653, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682654, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
   }
   /// <summary>
   /// Produces the same arguments as bs. Editing the tokens here alone puts this method out of step
   /// with bs, bv and bw, which would then stop returning equal descriptions.
   /// </summary>
   internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> bt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The contract name and the required type identity are given the same interface name string.
      // Changing only one of the two makes them disagree.
      return (new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] { global::CachingStub0.CreateImportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", global::StandardDictionaryGeneratorStub.c(@"0", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682653, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682654, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
   }
   /// <summary>
   /// Repeats br exactly, including its tokens 100686051 and 100686052, rather than the 100682653
   /// pair used by bs, bt, bv and bw.
   /// </summary>
   internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> bu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // Both accessor entries repeat the same Location, TimeStamp and FullName values, so they
      // describe one assembly. "0" and "1" are the only keys under Accessors.
      return (new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] { global::CachingStub0.CreateImportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", global::StandardDictionaryGeneratorStub.c(@"0", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100686051, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100686052, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
   }
   /// <summary>
   /// Uses the same token pair as bs, bt and bw. Only the method name tells these four apart, so
   /// the argument values are the same whichever of them a caller picks.
   /// </summary>
   internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> bv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The TimeStamp literal exceeds the int range, so it is a long even without the L suffix.
      // The explicit object casts fix each boxed type: int for MetadataToken and long for
      // TimeStamp.
      return (new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] { global::CachingStub0.CreateImportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", global::StandardDictionaryGeneratorStub.c(@"0", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682653, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682654, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
   }
   /// <summary>
   /// Is the last of the four methods sharing the 100682653 and 100682654 tokens. Like the others,
   /// it takes only the part definition and reads no other input.
   /// </summary>
   internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> bw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // Forwards the part definition as the first argument and the assembled description as the
      // second. The description never depends on partDefinition, so every part receives the same
      // values from this method.
      return (new global::System.ComponentModel.Composition.Primitives.ImportDefinition[] { global::CachingStub0.CreateImportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", global::StandardDictionaryGeneratorStub.c(@"0", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682653, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", global::StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)100682654, @"Assembly", global::StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)636728962362877436L, @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
   }
}
