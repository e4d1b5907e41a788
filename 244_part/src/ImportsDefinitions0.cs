/*
 * Builds import descriptions for a composable part definition: each method hands the definition it
 * is given, together with a newly built Dictionary<string, object> of settings, to
 * CachingStub0.CreateImportDefinition and returns the results in a new array. The seventeen
 * methods share one signature and no state, and the dictionaries, arrays and boxed numbers they
 * pass on are created fresh on every call. Every dictionary sets ContractName, a
 * RequiredTypeIdentity equal to it, and Accessors, which holds either a two-element int array or a
 * nested dictionary with the string keys "0" and "1". Each key "0" or "1" maps to a token and an
 * assembly description. A few dictionaries also set Cardinality or required metadata keys and
 * types. None of the methods checks definition for null; it is passed on unchanged, so handling of
 * null rests with CreateImportDefinition.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A static class with no fields, so nothing carries over from one call to the next and the methods
/// can be called in any order. Each method maps a ComposablePartDefinition to an
/// IEnumerable&lt;ImportDefinition&gt;, so any of them can be bound to a
/// Func&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt;.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Produces one ICompositionHost import whose Accessors value uses the int-array form, here the
    /// consecutive pair 100663311 and 100663312. No Cardinality key is supplied, so the import gets
    /// whatever cardinality CreateImportDefinition applies when that key is absent.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition definition)
    {
        // The array is built eagerly when the method runs, not lazily as an iterator would build
        // it. CreateImportDefinition is therefore called here, and any exception it throws comes
        // out of cc itself rather than out of a later enumeration. Callers receive a sequence of
        // exactly one element.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100663311,
                        100663312
                    }
                }
            })
        };
    }
    /// <summary>
    /// Has the same shape as cc and differs only in the accessor pair, 100663317 and 100663318. The
    /// two methods therefore yield imports that agree on contract and type identity but carry
    /// different accessor values.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition definition)
    {
        // The dictionary initializer calls Add for each key, so listing a key twice would throw
        // ArgumentException at run time instead of overwriting the first value. Each of the three
        // keys appears once here.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100663317,
                        100663318
                    }
                }
            })
        };
    }
    /// <summary>
    /// Uses the nested-dictionary accessor form. Under Accessors sit the string keys "0" and "1",
    /// each mapping to a dictionary that holds a MetadataToken (100699047 for "0", 100699048 for
    /// "1") and an Assembly dictionary with Location, TimeStamp and FullName. cf, ci, cj, ck, cl
    /// and cm build exactly this content, key for key.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition definition)
    {
        // The dictionaries hold object, so each MetadataToken is boxed as int and TimeStamp is
        // boxed as long. Unboxing needs the exact type: code reading TimeStamp must cast it to
        // long, and casting it straight to int throws InvalidCastException.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Matches ce in content: the same contract, the same tokens 100699047 and 100699048, and the
    /// same assembly description. The two methods are separate copies, so editing one leaves the
    /// other as it was.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition definition)
    {
        // Both nested entries carry equal Assembly values, but each is a distinct Dictionary
        // instance built by its own initializer. Changing one entry's Location at run time would
        // therefore leave the other entry unchanged.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Uses the nested-dictionary form like ce, but with its own token pair: 100679153 for "0" and
    /// 100679154 for "1". The Assembly description is the same as in ce, so these two tokens are
    /// the only thing that sets cg's settings apart from ce's.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cg(ComposablePartDefinition definition)
    {
        // The position keys are the strings "0" and "1", so a reader must look them up as strings.
        // Indexing with the integers 0 or 1 does not compile against Dictionary<string, object>. A
        // missing key such as "2" throws KeyNotFoundException through the indexer and returns
        // false through TryGetValue.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100679153
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100679154
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// The only method whose import names IDataIOProvider, and the only one that sets
    /// RequiredMetadataKeys and RequiredMetadataTypes. Its Cardinality is
    /// ImportCardinality.ZeroOrMore, which in MEF lets the import be satisfied by no matching
    /// exports or by several. Its accessors use the int-array form, 100663720 and 100663721.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ch(ComposablePartDefinition definition)
    {
        // RequiredMetadataKeys and RequiredMetadataTypes are both two-element string arrays
        // written in matching order: Typeset beside string, Weight beside double. The Cardinality
        // entry is an enum value boxed into object, so a reader must unbox it as
        // ImportCardinality.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.DataManagement.IO.IDataIOProvider"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.DataManagement.IO.IDataIOProvider"
                },
                {
                    "RequiredMetadataKeys",
                    new string[]
                    {
                        "Typeset",
                        "Weight"
                    }
                },
                {
                    "RequiredMetadataTypes",
                    new string[]
                    {
                        "string",
                        "double"
                    }
                },
                {
                    "Cardinality",
                    ImportCardinality.ZeroOrMore
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100663720,
                        100663721
                    }
                }
            })
        };
    }
    /// <summary>
    /// Carries the same settings as ce, tokens 100699047 and 100699048 included. ce, cf, ci, cj,
    /// ck, cl and cm are seven methods in this class whose dictionaries are equal.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ci(ComposablePartDefinition definition)
    {
        // Every Location, TimeStamp and FullName value here is a compile-time literal. Nothing is
        // read from disk or from a loaded assembly when the method runs; the values stay fixed
        // whatever assembly is actually present.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Also a copy of ce's settings. Apart from passing definition on, nothing in the method
    /// depends on it, so two calls with different definitions differ only in what
    /// CreateImportDefinition does with that argument.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cj(ComposablePartDefinition definition)
    {
        // The same string literals appear many times across these methods, but the runtime interns
        // identical literals. The repeated contract names and assembly strings therefore share one
        // string object each, while the dictionaries, arrays and boxed numbers are new on every
        // call.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Another copy of ce's settings, including the MetadataToken pair 100699047 and 100699048.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition definition)
    {
        // The ints 100699047 and 100699048 are boxed into new objects on every call. Comparing the
        // token objects from two calls by reference gives false, while comparing them with Equals
        // gives true.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Equal to ce in every key and value.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition definition)
    {
        // The accessor data nests in three levels. Under Accessors comes the position key ("0" or
        // "1"); under that come MetadataToken and Assembly; inside Assembly come Location,
        // TimeStamp and FullName. To reach FullName for entry "1", a reader goes Accessors, "1",
        // Assembly, FullName, casting each intermediate object to Dictionary<string, object>.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Shares ce's settings, so its output cannot be told apart from ce's by content.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cm(ComposablePartDefinition definition)
    {
        // Each nested level is created as exactly Dictionary<string, object>, so a cast to that
        // type, or to IDictionary<string, object>, succeeds. A cast to Dictionary<string, string>
        // throws InvalidCastException.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699047
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100699048
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// The only method that returns two imports. The first is an ICompositionHost import with
    /// accessor pair 100665603 and 100665604. The second is an IDataCaptureTypeTransform import
    /// with ZeroOrMore cardinality and pair 100665605 and 100665606. Across the two imports, the
    /// four accessor values run without a gap from 100665603 to 100665606.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cn(ComposablePartDefinition definition)
    {
        // C# evaluates array initializer elements left to right, so CreateImportDefinition runs
        // for the ICompositionHost import before the IDataCaptureTypeTransform one. If the first
        // call throws, the second is never made and no array is returned. The returned sequence
        // keeps this order, with the host import at index 0.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100665603,
                        100665604
                    }
                }
            }),
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"
                },
                {
                    "Cardinality",
                    ImportCardinality.ZeroOrMore
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100665605,
                        100665606
                    }
                }
            })
        };
    }
    /// <summary>
    /// Nested-dictionary form with the token pair 100679238 and 100679239. Its Assembly description
    /// is the same as ce's, so the two tokens are the only difference from ce.
    /// </summary>
    internal static IEnumerable<ImportDefinition> co(ComposablePartDefinition definition)
    {
        // The result of CreateImportDefinition is not checked for null. Whatever it returns, null
        // included, goes into the array as is and reaches the caller as an element of the
        // sequence.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100679238
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100679239
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Nested-dictionary form with tokens 100677809 and 100677810. cq builds the very same
    /// settings, so cp and cq form a second group of identical methods besides the group around ce.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cp(ComposablePartDefinition definition)
    {
        // The value is returned through IEnumerable but is an ImportDefinition[], so a caller that
        // casts it back can replace its element. Each call builds a new array, so such a change
        // never reaches later calls.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100677809
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100677810
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Same settings as cp, including tokens 100677809 and 100677810 and the shared assembly
    /// description.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cq(ComposablePartDefinition definition)
    {
        // The TimeStamp literal carries an L suffix, but its value already exceeds int's maximum
        // of 2,147,483,647, so it would be typed long even without the suffix. Either way it is
        // boxed as Int64.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new Dictionary<string, object>
                    {
                        {
                            "0",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100677809
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        },
                        {
                            "1",
                            new Dictionary<string, object>
                            {
                                {
                                    "MetadataToken",
                                    100677810
                                },
                                {
                                    "Assembly",
                                    new Dictionary<string, object>
                                    {
                                        {
                                            "Location",
                                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"
                                        },
                                        {
                                            "TimeStamp",
                                            636931154964689495L
                                        },
                                        {
                                            "FullName",
                                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            })
        };
    }
    /// <summary>
    /// Int-array form like cc, with accessor pair 100665742 and 100665743 and no Cardinality key.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cr(ComposablePartDefinition definition)
    {
        // In this form the Accessors value is the int[] object itself, so a reader gets the two
        // ints by casting to int[]. A cast to Dictionary<string, object>, as used for the nested
        // form, would throw. Because both forms occur across the methods, code that reads any
        // method's output has to test which form it holds, for example with an is check.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100665742,
                        100665743
                    }
                }
            })
        };
    }
    /// <summary>
    /// The last of the int-array methods, with pair 100665923 and 100665924. Apart from those two
    /// values, its dictionary matches cc, cd and cr key for key.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cs(ComposablePartDefinition definition)
    {
        // With three keys, no Cardinality and no metadata requirements, this is the smallest
        // dictionary shape in the class. cc, cd and cr share it, and so does the first import in
        // cn.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>
            {
                {
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost"
                },
                {
                    "Accessors",
                    new int[]
                    {
                        100665923,
                        100665924
                    }
                }
            })
        };
    }
}
