/*
 * Supplies import definitions for composable parts from fixed data written into the code. Each
 * method takes a part and returns a new one-element array built by
 * CachingStub0.CreateImportDefinition, which receives that part and a nested description: a
 * contract name, a required type identity equal to it, and an "Accessors" entry with two items
 * keyed "0" and "1". Each item pairs a metadata token with the same assembly description. The
 * methods differ only in their token pair and fall into two groups with identical bodies. No state
 * is shared between calls, and no call order is required.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using System.ComponentModel.Composition.Primitives;

/// <summary>
/// This is a stub file for a part of the MEF Lightweight Caching system.  Provided here are the imports declaration functions
/// </summary>
static class ImportsDefinitions0
{
    /// <summary>
    /// Returns a fresh array on each call, so one caller's copy never changes under another caller.
    /// The part argument is passed straight through and is not checked for null here.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bt(ComposablePartDefinition part) {
        // The keys "0" and "1" order the two accessor items. Their tokens here are consecutive,
        // 100699047 then 100699048. bw repeats exactly this pair, so changing one method without
        // the other makes the two stop producing the same description.
        return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition( part
				,StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost"
					,"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"
					,"Accessors", 
						StandardDictionaryGeneratorStub.c("0"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100699047
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						,"1"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100699048
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						))
			)
			
		};

    }
    /// <summary>
    /// Builds the same shape of description as bt but with the other token pair, 100695529 and
    /// 100695530. bv, bx and bz repeat this pair exactly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bu(ComposablePartDefinition part) {
        // Each accessor item repeats the full assembly description (Location, TimeStamp, FullName)
        // inline. Any edit to that data must be made in both items of every method to keep them
        // consistent.
        return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition( part
				,StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost"
					,"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"
					,"Accessors", 
						StandardDictionaryGeneratorStub.c("0"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695529
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						,"1"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695530
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						))
			)
		};

    }
    /// <summary>
    /// Matches bu, including its tokens. The blank line inside the array initializer has no effect
    /// on the result.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition part) {
        // The array holds one element, so this method yields exactly one import for the part. A
        // second import would need another CreateImportDefinition call in this initializer.
        return new ImportDefinition[] {

			CachingStub0.CreateImportDefinition( part
				,StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost"
					,"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"
					,"Accessors", 
						StandardDictionaryGeneratorStub.c("0"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695529
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						,"1"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695530
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						))
			)
			
		};

    }
    /// <summary>
    /// Matches bt, with 100699047 and 100699048 as the "0" and "1" tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition part) {
        return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition( part
				,StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost"
					,"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"
					,"Accessors", 
						StandardDictionaryGeneratorStub.c("0"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100699047
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						,"1"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100699048
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						))
			)
		};

    }
    /// <summary>
    /// Matches bu and bv, with tokens 100695529 and 100695530. ContractName and
    /// RequiredTypeIdentity are the same string in every method here. As a result, only the part
    /// passed in and the token pair tell the resulting imports apart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition part) {
        return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition( part
				,StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost"
					,"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"
					,"Accessors", 
						StandardDictionaryGeneratorStub.c("0"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695529
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						,"1"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695530
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						))
			)
		};

    }
    /// <summary>
    /// The last of the four methods sharing the 100695529/100695530 pair. Like the others, it
    /// allocates a new array per call and keeps no state.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition part) {
        // Each nested argument list alternates names and values. A missing or extra argument
        // therefore shifts every later name into a value position, so keep names and values paired
        // when editing.
        return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition( part
				,StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost"
					,"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"
					,"Accessors", 
						StandardDictionaryGeneratorStub.c("0"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695529
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						,"1"
						 ,StandardDictionaryGeneratorStub.c("MetadataToken", 100695530
						  ,"Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883053114128088L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
						))
			)
		};
    }
}
