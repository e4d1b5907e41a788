/*
 * Builds MEF import descriptions for composable part definitions. Each static method takes a
 * ComposablePartDefinition and passes it, with a fixed nested set of key and value literals, to
 * CachingStub0.CreateImportDefinition. It then returns that result wrapped in a one-element
 * ImportDefinition array. Every method shown passes the same literals, so all of them describe one
 * import of the same composition-host contract, reached through two accessor entries keyed "0" and
 * "1". The class holds no fields and the methods share no state, so they can be called in any
 * order and any number of times, and each call allocates its own array.
 */
using System;
using Stubs_ornhr45zqnatc6svdjdlda;

namespace Stubs_ornhr45zqnatc6svdjdlda
{
    internal static partial class ImportsDefinitions0
    {
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // A new array is built on every call, so a caller that keeps or changes the returned
            // sequence does not affect later calls. The description is laid out as key, value
            // pairs. ContractName and RequiredTypeIdentity carry the same type name. Accessors
            // nests entries "0" and "1", and each entry pairs a MetadataToken with an Assembly
            // group of Location, TimeStamp and FullName.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The two accessor entries differ only in their MetadataToken values, 100663930 under
            // "0" and 100663931 under "1". Their Assembly groups repeat the same Location,
            // TimeStamp and FullName strings. The MetadataToken literals fit in int, while the
            // TimeStamp literal is a long.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The top-level description and each Assembly group are built with
            // StandardDictionaryGeneratorStub.d. Accessors and each numbered accessor entry are
            // built with StandardDictionaryGeneratorStub.c. Keep that split when editing a level,
            // because this code gives no sign that the two calls are interchangeable.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Each key string is followed directly by its value, so adding or removing an entry
            // means adding or removing the key and its value together. Otherwise every later key
            // would shift into a value position. For example, dropping only "RequiredTypeIdentity"
            // would leave its type name string where the next key belongs.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The accessor keys are the strings "0" and "1", not integers, and they sit as
            // ordinary keys beside their values. The two entries are listed in ascending order.
            // Adding a third accessor would follow the same pattern with key "2" and its own
            // MetadataToken and Assembly pair.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ra(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // ContractName and RequiredTypeIdentity both name the same type here. Editing one
            // without the other would make them disagree, which no other method in this class
            // does. Keep them in step unless the import is meant to differ on purpose.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The Assembly group of each accessor repeats the same three keys in the same order:
            // Location first, then TimeStamp, then FullName. Both groups in this method carry
            // identical values, as they do in every method of this class.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Every value in this description is a compile-time literal, so the only input that
            // varies between calls is @as. The array is still allocated on each call, and
            // CachingStub0.CreateImportDefinition is called once per call.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The nesting runs three levels below the top: Accessors holds the numbered entries,
            // each entry holds MetadataToken and Assembly, and Assembly holds Location, TimeStamp
            // and FullName. Closing parentheses at the end of the initializer line must match that
            // depth.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> re(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The MetadataToken values are int literals, and the second is exactly one greater
            // than the first: 100663931 minus 100663930 equals 1. The same pair appears in the
            // same positions in every method of this class.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        /// <summary>
        /// Builds the import list for the given part definition from the shared literal
        /// description. The argument is passed through unchanged as the first parameter of
        /// CachingStub0.CreateImportDefinition, ahead of the description.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The initializer holds one element, so the array length is 1. Adding a second
            // CachingStub0.CreateImportDefinition call inside the braces, separated by a comma,
            // would make this method return two imports for the same part definition.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The description passes string keys with values of mixed types. There are strings for
            // names and paths, ints for MetadataToken and a long for TimeStamp, and nested results
            // from the StandardDictionaryGeneratorStub calls for Accessors and Assembly.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Both Assembly groups hold the same Location, TimeStamp and FullName strings, so each
            // accessor entry carries the full set of assembly details. Neither entry refers back
            // to the other.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ri(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The FullName value is a single string holding the assembly name together with its
            // version, culture and public key token, separated by commas. It is passed whole, not
            // split into separate keys.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        /// <summary>
        /// Builds one ImportDefinition for the given part definition from the fixed description. It
        /// takes exactly one parameter and returns without any branches, so there is only one path
        /// through the method.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The order of keys at the top level is ContractName, RequiredTypeIdentity, then
            // Accessors, and it is the same in every method here. Matching the existing order
            // keeps the methods easy to compare line by line when one of them is edited.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // Location is a verbatim-escaped Windows path in an ordinary string literal, so each
            // backslash is doubled. Writing it as a verbatim @ string would allow single
            // backslashes to give the same value.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
        {
            // The final closing parentheses end, in order, the inner Assembly group, accessor
            // entry "1", Accessors, the top-level description and the
            // CachingStub0.CreateImportDefinition call. The closing brace and semicolon then end
            // the array initializer and the return statement.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
            {
                CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931154963365126L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
        }
    }
}
