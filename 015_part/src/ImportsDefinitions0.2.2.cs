/*
 * Builds Managed Extensibility Framework import definitions for a composable part from literal
 * metadata. Each of the seventeen static methods takes a ComposablePartDefinition and passes it,
 * with a newly built nested string-keyed dictionary, to CachingStub0.CreateImportDefinition. It
 * then returns the result wrapped in a new one-element array. Every method's dictionary has the
 * same content: an Accessors map with entries "0" and "1", each giving an assembly description and
 * a metadata token, plus ContractName and RequiredTypeIdentity set to the same contract string. No
 * fields are kept, so calls share no state, need no particular order, and each call allocates its
 * own dictionaries and array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

using System.ComponentModel.Composition;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns a one-element sequence holding the import definition built from partDefinition and
    /// the literal metadata below. The argument is passed on unchanged and is not checked here, so
    /// how a null part definition is handled depends on CachingStub0.CreateImportDefinition.
    /// Nothing is cached in this class: two calls produce two distinct arrays and two distinct
    /// dictionary trees.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports0(ComposablePartDefinition partDefinition)
    {
        // The declared type is IEnumerable<ImportDefinition>, but the object is an
        // ImportDefinition array of length 1, so a caller that enumerates it sees exactly one
        // item. The array is created on each call, so writing into it after a cast changes only
        // that caller's copy.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// Builds the same dictionary content as CompositionHostImports0, key for key and value for
    /// value, so for a given partDefinition both methods hand the factory equal input. Their
    /// returned arrays are still separate objects, so comparing the two results by reference gives
    /// false.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports1(ComposablePartDefinition partDefinition)
    {
        // The collection initializers compile into Add calls, so each key must be unique within
        // its own dictionary. Repeating a key such as "Assembly" inside one accessor would still
        // compile, but it would throw ArgumentException when this method runs rather than at build
        // time.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// Both ContractName and RequiredTypeIdentity hold the same contract string in this method, as
    /// they do in every method here. Changing only one of them would make the two values differ for
    /// this method while the other sixteen keep them equal.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports2(ComposablePartDefinition partDefinition)
    {
        // The Accessors map is keyed by the strings "0" and "1", not by integers, and an integer
        // key cannot be used because the map is Dictionary<string, object>. A Dictionary does not
        // promise any enumeration order, so an entry's position should come from its key text, not
        // from the order of enumeration.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// The values are stored as object, so their runtime types matter to whoever reads them.
    /// MetadataToken is a boxed Int32 because 100663687 is below Int32.MaxValue (2147483647), while
    /// TimeStamp is a boxed Int64. Unboxing MetadataToken directly with a (long) cast throws
    /// InvalidCastException; it has to be unboxed as int first.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports3(ComposablePartDefinition partDefinition)
    {
        // Each accessor entry pairs an Assembly dictionary with a MetadataToken. Here, as in every
        // other method, both entries carry identical Assembly values, and their tokens differ by
        // exactly one: 100663687 for "0" and 100663688 for "1".
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// A Dictionary&lt;string, object&gt; created without a comparer compares keys ordinally and
    /// with case sensitivity. A lookup for "contractname" or "accessors" therefore misses, so code
    /// reading this metadata must use exactly the casing written below.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports4(ComposablePartDefinition partDefinition)
    {
        // Location is a verbatim string literal, so each backslash is kept as one plain character
        // and no escape sequences are processed. Rewriting it as a regular string literal would
        // require doubling every backslash to keep the same text.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// Each FullName value is an assembly display name, with Version, Culture and PublicKeyToken
    /// parts written into one string. It is stored only as a string: nothing in this method parses
    /// it or loads the assembly it names.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports5(ComposablePartDefinition partDefinition)
    {
        // Every level of the nested tree is a new Dictionary instance, including the two Assembly
        // dictionaries whose contents are equal. Changing one of them after the call would not
        // alter the other accessor's Assembly entry or any other method's result.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// Apart from partDefinition, this method takes no input and reads no field. Its output
    /// therefore depends only on that argument and the literals, and calling it twice with the same
    /// argument gives equal metadata in two separate arrays.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports6(ComposablePartDefinition partDefinition)
    {
        // The outer dictionary has exactly three keys: Accessors, ContractName and
        // RequiredTypeIdentity. Only Accessors holds a nested dictionary; the other two hold
        // strings. An explicit cast of every top-level value to a dictionary would throw
        // InvalidCastException on the two string entries.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// The literal text in this method is its own copy, not a reference to shared constants.
    /// Editing the contract string, assembly name or tokens here changes only what
    /// CompositionHostImports7 produces, and the sixteen other methods keep their values until each
    /// is edited separately.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports7(ComposablePartDefinition partDefinition)
    {
        // Size of the argument, counted from the initializer: the top-level map has 3 keys,
        // Accessors has 2 entries, each entry has 2 keys, and each Assembly map has 3 keys. One
        // call therefore creates 1 + 1 + 2 + 2 = 6 dictionaries, plus the one-element array.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// Each TimeStamp is written with an explicit L suffix. The literal has 18 digits, far above
    /// Int32.MaxValue, so it would be typed long even without the suffix; either way it is boxed as
    /// Int64 in its object slot.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports8(ComposablePartDefinition partDefinition)
    {
        // partDefinition is passed first and the metadata tree second. C# evaluates arguments left
        // to right and completes every nested initializer before the call, so the whole tree
        // exists before CreateImportDefinition starts.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// Through its declared type, the returned sequence offers only enumeration. The underlying
    /// array can still be written to after a cast, but nothing in this class keeps a reference to
    /// it after the return.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports9(ComposablePartDefinition partDefinition)
    {
        // There is no try block here. Any exception thrown while the dictionaries are being
        // filled, or inside CreateImportDefinition, passes out of this method unchanged, and no
        // array is returned in that case.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// The two accessor entries share one FullName, Location and TimeStamp. Grouping the accessors
    /// by any of these assembly values puts both in one group, where only their metadata tokens
    /// tell them apart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports10(ComposablePartDefinition partDefinition)
    {
        // In each accessor entry, MetadataToken sits beside Assembly rather than inside the
        // Assembly map. An accessor added under key "2" would need the same two-key shape to match
        // entries "0" and "1".
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// The method is internal and static, so code in the same assembly can call it without an
    /// instance, and code outside that assembly cannot see it. Its content is the same as that of
    /// every other method in this class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports11(ComposablePartDefinition partDefinition)
    {
        // The order of the keys in the initializer is only textual. Moving ContractName above
        // Accessors would change no lookup result, because each value is found by its key and not
        // by its position.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// partDefinition is never examined in this method; its only use is as the first argument to
    /// the factory. Any object of a type derived from ComposablePartDefinition is therefore
    /// accepted here without further checks.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports12(ComposablePartDefinition partDefinition)
    {
        // The array is created with new ImportDefinition[] and no explicit size, so its length
        // comes from the initializer: exactly one element, holding whatever value
        // CreateImportDefinition returns.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// In this method's accessors, key "0" maps to token 100663687 and key "1" to 100663688.
    /// Swapping the two literals would change which token each key reports, but the same pair of
    /// tokens would remain.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports13(ComposablePartDefinition partDefinition)
    {
        // ContractName and RequiredTypeIdentity are given as strings, not as Type objects, so
        // building this dictionary loads no type. The contract is carried only as text.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// A full new tree is allocated on every call. With 6 dictionaries and 1 array per call, 10
    /// calls create 60 dictionaries and 10 arrays, whatever part definitions are passed.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports14(ComposablePartDefinition partDefinition)
    {
        // Every value under Assembly is a literal, so the metadata is the same on every run.
        // TimeStamp is the number written here; this method does not read it from the file named
        // by Location.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// partDefinition is handed to the factory without being stored. Once this method returns, the
    /// class itself holds no reference to the argument or to the metadata tree.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports15(ComposablePartDefinition partDefinition)
    {
        // The accessor keys are text, so they would sort as strings. In an ordinal string sort, a
        // later key "10" comes before "2", and ordering accessors by number requires parsing the
        // key rather than sorting its text.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
    /// <summary>
    /// This method's content is identical to that of CompositionHostImports0 through
    /// CompositionHostImports15. A caller gets the same metadata from any of the seventeen, and
    /// each call returns its own array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports16(ComposablePartDefinition partDefinition)
    {
        // The metadata tree is built inline inside the argument list and is never assigned to a
        // local, so the caller can reach it only through the ImportDefinition that
        // CreateImportDefinition returns.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
            {
                { "Accessors", new Dictionary<string, object>
                    {
                        { "0", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663687 }
                            }
                        },
                        { "1", new Dictionary<string, object>
                            {
                                { "Assembly", new Dictionary<string, object>
                                    {
                                        { "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
                                        { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ko\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL" },
                                        { "TimeStamp", 636754270456970242L }
                                    }
                                },
                                { "MetadataToken", 100663688 }
                            }
                        }
                    }
                },
                { "ContractName", @"NationalInstruments.Composition.ICompositionHost" },
                { "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost" }
            }
            )
        }; 
    }
}
