#pragma warning disable 1591

namespace CompiledCompositionCache {
    
    
    /// <summary>
    /// CompositionCacheStubs
    /// </summary>
    static internal class ImportsDefinitions0 {
        
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> el(System.ComponentModel.Composition.Primitives.ComposablePartDefinition asComposablePartDefinition) {
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(asComposablePartDefinition, StandardDictionaryGeneratorStub.d(
                            "ContractName", "NationalInstruments.Composition.ICompositionHost",
                            "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                            "Accessors", 
                                StandardDictionaryGeneratorStub.c(
                                            "0", 
                                            StandardDictionaryGeneratorStub.c(
                                                "MetadataToken", (object)100664676,
                                                "Assembly", 
                                                    StandardDictionaryGeneratorStub.d(
                                                        "Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PanelCommon.dll",
                                                        "TimeStamp", (object)636931066551433260L,
                                                        "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken" +
                                                                "=2eaa5af0834e221d")),
                                            "1", 
                                            StandardDictionaryGeneratorStub.c(
                                                "MetadataToken", (object)100664677,
                                                "Assembly", 
                                                    StandardDictionaryGeneratorStub.d(
                                                        "Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PanelCommon.dll",
                                                        "TimeStamp", (object)636931066551433260L,
                                                        "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken" +
                                                                "=2eaa5af0834e221d"))))
                    ),
            };
        }
        
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> em(System.ComponentModel.Composition.Primitives.ComposablePartDefinition asComposablePartDefinition) {
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                    CachingStub0.CreateImportDefinition(asComposablePartDefinition, StandardDictionaryGeneratorStub.d(
                            "ContractName", "NationalInstruments.Composition.ICompositionHost",
                            "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                            "Accessors", 
                                StandardDictionaryGeneratorStub.c(
                                            "0", 
                                            StandardDictionaryGeneratorStub.c(
                                                "MetadataToken", (object)100664676,
                                                "Assembly", 
                                                    StandardDictionaryGeneratorStub.d(
                                                        "Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PanelCommon.dll",
                                                        "TimeStamp", (object)636931066551433260L,
                                                        "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken" +
                                                                "=2eaa5af0834e221d")),
                                            "1", 
                                            StandardDictionaryGeneratorStub.c(
                                                "MetadataToken", (object)100664677,
                                                "Assembly", 
                                                    StandardDictionaryGeneratorStub.d(
                                                        "Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PanelCommon.dll",
                                                        "TimeStamp", (object)636931066551433260L,
                                                        "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken" +
                                                                "=2eaa5af0834e221d"))))
                    ),
            };
        }
    }
}

/// <summary>
/// EntryPoint
/// </summary>
static public class EntryPoint {
    
    /// <summary>Returns the Root stub.</summary>
    public static string GetRootStub() {
        return "0";
    }
}
#pragma warning restore 1591
