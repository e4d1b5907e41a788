internal static partial class ImportsDefinitions0
{
   /// <summary>
   /// Yields the imports of partDefinition as a one-element sequence. Its only element is whatever
   /// CachingStub0.CreateImportDefinition returns when given partDefinition and one nested argument
   /// tree. The method keeps no state and checks nothing. Each call rebuilds the whole tree, and a
   /// null partDefinition is handed on unchanged.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pn( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // The size 1 must equal the number of initializer elements, or C# rejects the expression at
      // compile time, so adding a second import means changing both. The nested calls alternate
      // string keys with values. ContractName and RequiredTypeIdentity both get the same interface
      // name, and Accessors gets two entries keyed "0" and "1".
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// The body matches pn key for key and value for value, so for the same partDefinition both pass
   /// equal arguments to CreateImportDefinition. An edit to the contract name or accessor data in
   /// one method is not seen by the other and has to be repeated in each.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> po( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // A fresh array is allocated on every call, so a sequence a caller got earlier is not
      // touched by later calls. The declared IEnumerable type hides the array, and a caller that
      // casts it back and writes to it changes only its own copy.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Builds one import whose ContractName and RequiredTypeIdentity are the same fully qualified
   /// interface name, so both keys name the same type string. Only partDefinition varies between
   /// calls; every other argument is a literal.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pp( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // In Accessors, the entries "0" and "1" differ only in their MetadataToken values. Their
      // Assembly sub-entries carry identical Location, TimeStamp and FullName literals, so keep
      // the two MetadataToken values distinct, since they are all that sets the entries apart.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// No branch depends on partDefinition, so the shape of the output is fixed. There is one
   /// element and three top-level keys. The Accessors value holds two entries, each with a
   /// MetadataToken and an Assembly of three keys.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pq( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // Each MetadataToken value is cast to object, so it travels as a boxed Int32. Code that
      // reads it back must unbox to int exactly, because unboxing a boxed Int32 as long throws
      // InvalidCastException.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Takes the same single parameter as the other methods here and returns the same declared type.
   /// It therefore fits a Func of ComposablePartDefinition to IEnumerable of ImportDefinition as a
   /// method group, just as pn does.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pr( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // TimeStamp is a long literal with the L suffix, boxed as Int64. Unboxing it straight to int
      // throws InvalidCastException. Unboxing to long and then converting works, so keep the
      // suffix if the value is changed, or the boxed type becomes Int32.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Returns the same single import as pn. Nothing here reads or writes a field, so concurrent
   /// calls to this or any sibling method share no state inside this class. Any sharing would come
   /// from CreateImportDefinition or the helpers it is given values from.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ps( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // Location is a verbatim string, so its backslashes are plain characters rather than escape
      // sequences. Dropping the @ would turn backslash-letter pairs into escapes or compile
      // errors, changing or breaking the path text.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Builds the same argument tree as pn for partDefinition. Editing the literals here changes
   /// only what this one method passes along, since no value is shared with the siblings through a
   /// field or constant.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pt( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // C# evaluates arguments left to right. So the "0" accessor's nested calls finish before the
      // "1" accessor's, both finish before the outer contract-level d call gets its Accessors
      // value, and CreateImportDefinition runs last, once every inner value exists.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Produces one import with the same contract, type identity and two accessors as the other
   /// methods. Because the element is built inside an array initializer, an exception thrown by any
   /// nested call stops the array from being created, and nothing is returned.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pu( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // FullName follows the standard .NET assembly display-name format: the simple name, then
      // Version, Culture and PublicKeyToken, separated by commas. It is passed as a plain string,
      // and this method neither parses nor checks it.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Same fixed output as pn. partDefinition is the only argument that comes from the caller, and
   /// it goes only to CreateImportDefinition. The nested calls never see it, so their results do
   /// not depend on which part is being described.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pv( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // Call levels, traced from the outside in: d for the contract, c for the Accessors list, c
      // for each accessor, and d for each Assembly. Keeping that pattern when editing preserves
      // the shape the callers of this method get today.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Returns a sequence that always holds exactly one element, whatever partDefinition is. Code
   /// iterating it gets one item, and a Count or Length of 1, for every input.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pw( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // Each helper call gets an even number of arguments: six for the contract level, four for
      // the Accessors list, four per accessor, and six per Assembly. Keys and values pair up by
      // position, so inserting or removing one argument misaligns every pair after it.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Body identical to pn. The trailing parentheses close, in order, the Assembly d call, the "1"
   /// accessor c call, the Accessors c call and the contract d call. The final lone parenthesis
   /// closes CreateImportDefinition.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> px( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // The Accessors keys "0" and "1" are string literals, not integers. Any lookup of these
      // entries has to use the string forms.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Builds one import for partDefinition from literal data only. Since the data is rebuilt on
   /// every call, calling this twice yields two separate arrays whose contents come from equal
   /// arguments.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> py( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // Both accessor entries repeat the same three Assembly values. If one of them is changed,
      // the other has to be changed to match for the entries to keep naming the same assembly.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Mirrors pn. The static class cannot be instantiated, so this method is reached only by its
   /// class name and runs without any object state.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pz( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // Across the two accessors, the arguments add up to two MetadataToken values, two TimeStamp
      // values, two Location strings and two FullName strings. The only values that differ between
      // the halves are the two MetadataToken numbers.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Gives partDefinition one import, using the same interface name for ContractName and
   /// RequiredTypeIdentity as in every other method here. Renaming the contract means editing both
   /// strings in each method.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qa( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // The boxing casts make each MetadataToken and TimeStamp an object before it is passed on.
      // So the helpers get reference-typed arguments, mixed in with the string keys and string
      // values beside them.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Same single-element result as pn. The array covariance to IEnumerable of ImportDefinition
   /// needs no conversion, because ImportDefinition arrays implement that interface directly.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qb( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // The Assembly sub-entry is built fresh for each accessor, rather than being built once and
      // reused. Each accessor therefore gets its own Assembly value, made from equal literals.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Returns one import with the fixed contract and accessor data. CreateImportDefinition is the
   /// only call that gets partDefinition, so any use of the part, such as linking the import back
   /// to it, happens there and not here.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qc( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // The contract-level d call is given its pairs in this order: ContractName,
      // RequiredTypeIdentity, Accessors. Keep the positions when adding a key, so that each value
      // stays directly after the key it belongs to.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
   /// <summary>
   /// Matches pn and every method before it exactly. All seventeen produce the same shape and the
   /// same literal values, and differ only in their names.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qd( System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition )
   {
      // The result is an array of length 1 built from a single call to CreateImportDefinition. An
      // empty sequence is never returned, and null is returned only if CreateImportDefinition
      // itself returns null as the element, never as the array.
      return new System.ComponentModel.Composition.Primitives.ImportDefinition[ 1 ]
      {
         CachingStub0.CreateImportDefinition( partDefinition ,
         StandardDictionaryGeneratorStub.d( "ContractName" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "RequiredTypeIdentity" ,
         "NationalInstruments.Composition.ICompositionHost" ,
         "Accessors" ,
         StandardDictionaryGeneratorStub.c( "0" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663930 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ,
         "1" ,
         StandardDictionaryGeneratorStub.c( "MetadataToken" ,
         ( object )100663931 ,
         "Assembly" ,
         StandardDictionaryGeneratorStub.d( "Location" ,
         @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL"
         ,
         "TimeStamp" ,
         ( object )636931164296889025L ,
         "FullName" ,
         "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
         ) ) ) )
         )
      } ;
   }
}
