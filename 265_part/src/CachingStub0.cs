/*
 * Returns System.ComponentModel.Composition import definitions as fixed data. Each method in
 * ImportsDefinitions0 passes the part definition it receives, together with a nested string-keyed
 * dictionary, to CachingStub0.CreateImportDefinition, and wraps the one result in an array. Eight
 * of the nine methods pass dictionaries with equal content: an "Accessors" entry maps the keys "0"
 * and "1" to a metadata token and an assembly record. The last method passes its accessors as a
 * plain int array instead. No field is shared, so the methods keep no state between calls and may
 * be called in any order. EntryPoint separately returns a constant string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0 {
    /// <summary>
    /// Produces one import definition for pd. The dictionary has three top-level keys:
    /// "ContractName", "RequiredTypeIdentity" (here set to the same string as the contract name)
    /// and "Accessors". "Accessors" is itself a dictionary keyed by the strings "0" and "1". Each
    /// of those entries holds an integer "MetadataToken" and an "Assembly" dictionary with
    /// "Location", "TimeStamp" and "FullName".
    /// </summary>
    internal static IEnumerable<ImportDefinition> sd(ComposablePartDefinition pd)
    {
      // The array always has length one. A new array and new dictionaries are built on every call,
      // so a caller that changes the returned sequence or the dictionaries cannot affect later
      // calls.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// Builds a dictionary with the same content as sd's. Because each method allocates its own
    /// instances, the results of sd and se are never the same reference, even though their keys and
    /// values match. Code that tells imports apart by reference will therefore treat them as
    /// distinct, while code that compares content will see them as equal.
    /// </summary>
    internal static IEnumerable<ImportDefinition> se(ComposablePartDefinition pd)
    {
      // Inside "Accessors", the two entries differ only in "MetadataToken". Their "Assembly"
      // sub-dictionaries have equal content, yet each is a separate instance.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// pd is passed on to CachingStub0.CreateImportDefinition unchanged. This method does not read
    /// it or check it for null, so how a null part definition is handled depends only on that call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sf(ComposablePartDefinition pd)
    {
      // The values are stored as object, so reading them means unboxing to the exact literal type.
      // "MetadataToken" is written without a suffix and is boxed as int. "TimeStamp" carries the L
      // suffix and is boxed as long. Unboxing a long to int, or an int to long, throws
      // InvalidCastException, so a reader must use (int) for the token and (long) for the time
      // stamp.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// The dictionaries use the default string comparer, which is case-sensitive. For example, a
    /// lookup of "contractname" does not find "ContractName". Any code reading these keys must
    /// match their spelling and case exactly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sg(ComposablePartDefinition pd)
    {
      // Collection initializers call Add for each pair. A key repeated at the same level therefore
      // compiles but throws ArgumentException when this method runs. Take care not to duplicate
      // keys when adding or renaming entries here or in the other variants.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// The declared return type is IEnumerable&lt;ImportDefinition&gt;, but the value is an array.
    /// Enumerating it always yields exactly one definition, built from the same contract name
    /// string as the other variants.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sh(ComposablePartDefinition pd)
    {
      // The accessor keys "0" and "1" are strings, not integers. A lookup must use the string
      // form, and the dictionary's enumeration order is not part of its contract. Code that relies
      // on position should therefore look up "0" and "1" explicitly rather than iterating.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// No instance is shared with the other methods. Editing a value here changes only the
    /// definition si produces, even though the payload's content is repeated in sd through sk.
    /// </summary>
    internal static IEnumerable<ImportDefinition> si(ComposablePartDefinition pd)
    {
      // "FullName" holds an assembly display name in the standard comma-separated form of simple
      // name, Version, Culture and PublicKeyToken. "Location" is a file system path stored as
      // plain text. Neither value is parsed or checked here.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// The "TimeStamp" value sits alongside "Location" and "FullName" as data only. Nothing in this
    /// method compares it with a file or a loaded assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sj(ComposablePartDefinition pd)
    {
      // The dictionary is fully built before CachingStub0.CreateImportDefinition is called. If
      // that call throws, the exception leaves this method and no array is returned, so a caller
      // never receives a partial sequence.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// This is the last method that uses the dictionary form of "Accessors". Its content matches sd
    /// through sj.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sk(ComposablePartDefinition pd)
    {
      // The two accessor tokens are consecutive integers: 100663931 − 100663930 = 1. The same pair
      // appears in every dictionary-form variant.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
                    100663930
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
                    100663931
                  },
                  {
                    "Assembly",
                    new Dictionary<string, object>
                    {
                      {
                        "Location",
                        "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL"
                      },
                      {
                        "TimeStamp",
                        636883056247577851L
                      },
                      {
                        "FullName",
                        "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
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
    /// Uses the same contract name and required type identity as the other methods. However, its
    /// "Accessors" value is an int array of two tokens, with no per-entry "Assembly" record. Any
    /// reader of "Accessors" receives a dictionary from sd through sk but an int[] from sl.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sl(ComposablePartDefinition pd)
    {
      // Because of these two shapes, a cast such as (IDictionary<string, object>) on this
      // "Accessors" value throws InvalidCastException, and an "as" cast yields null. A reader has
      // to test the runtime type first. The tokens here, 100664991 and 100664992, also differ by
      // one.
      return new ImportDefinition[]
      {
        CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>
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
            new int[] { 100664991, 100664992 }
          }
        })
      };
    }
}

/// <summary>
/// Holds a single static method and no fields.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Takes no input and reads no state, so it returns the same value on every call.
    /// </summary>
    public static string GetRootStub()
    {
        // The value is the string "0", not a number. A caller comparing it must use string
        // comparison, or parse it first if it needs an integer.
        return "0";
    }
}
