/*
 * Builds MEF import definitions from literal metadata. Each of the seventeen methods in this
 * declaration takes a ComposablePartDefinition and returns a one-element array holding what
 * CachingStub0.CreateImportDefinition produces for that part and a nested Dictionary<string,
 * object> tree. At the top level the tree holds a contract name, a required type identity carrying
 * the same string, and an Accessors map with entries keyed "0" and "1". Each Accessors entry pairs
 * a metadata token with an assembly identity given as Location, TimeStamp and FullName. The
 * seventeen bodies are identical and read or write no fields, so nothing in them depends on the
 * order of calls.
 */
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

internal static partial class ImportsDefinitions0
{
   /// <summary>
   /// Takes a part definition and returns its imports. The signature fits a
   /// Func&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt;, so the method can
   /// be passed as a method group wherever such a delegate is expected. The body reads no fields
   /// and no static state. Its result depends only on partDefinition and on what
   /// CreateImportDefinition does with it and the literal tree.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lh(ComposablePartDefinition partDefinition)
   {
      // The outer dictionary has three keys. ContractName and RequiredTypeIdentity hold the same
      // contract string, so a reader of either key gets the same text. Accessors holds a further
      // Dictionary<string, object> rather than a string. Code that reads this tree must cast each
      // value to the type placed here. A cast that assumes every value is a string fails on
      // Accessors.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// Each call allocates fresh objects: one outer dictionary, one Accessors dictionary, two
   /// accessor dictionaries, two Assembly dictionaries and one array. That makes six dictionaries
   /// and an array every time. A caller that mutates the tree or the array it receives cannot
   /// affect what a later call returns, nor what another caller holds.
   /// </summary>
   internal static IEnumerable<ImportDefinition> li(ComposablePartDefinition partDefinition)
   {
      // The capacity arguments match the entry counts at every level: 3 at the top, 2 for
      // Accessors, 2 for each accessor, 3 for each Assembly. With these counts no dictionary has
      // to grow while the initializer fills it. Adding a key without raising the number still
      // works, because Dictionary grows on its own; the number is a sizing hint, not a limit.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// No null check is made on partDefinition. It goes unchanged to CreateImportDefinition, so any
   /// handling of a null part, whether rejecting it or accepting it, happens in that method and not
   /// here.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lj(ComposablePartDefinition partDefinition)
   {
      // The array is built in full before the method returns; the method is not an iterator with
      // yield. CreateImportDefinition therefore runs at call time. Any exception it throws
      // surfaces from this call, not later when the caller enumerates the result. Turning the body
      // into a yield-based iterator would move that exception to the first MoveNext.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// This body matches the other sixteen word for word, but none of them calls another. Changing
   /// the contract string, a token or an assembly value here leaves every other method producing
   /// the old values. An edit meant for all of them has to be repeated in each body.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lk(ComposablePartDefinition partDefinition)
   {
      // The Accessors keys are the strings "0" and "1", not integers. A lookup has to use the
      // string form, so indexing with the int 0 does not compile against Dictionary<string,
      // object>, and ToString() of an index must be used. The dictionaries use the default string
      // comparer, which is ordinal and case-sensitive, so "accessors" would not find the Accessors
      // entry either.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// The returned sequence always holds exactly one ImportDefinition. The array initializer lists
   /// a single CreateImportDefinition call, so a caller that counts or indexes the imports gets a
   /// length of 1 and index 0 as the only valid position.
   /// </summary>
   internal static IEnumerable<ImportDefinition> ll(ComposablePartDefinition partDefinition)
   {
      // MetadataToken is written as an int literal, so it is stored as a boxed Int32. Unboxing
      // needs the exact type: (int)value works, but (long)value throws InvalidCastException even
      // though the number would fit. A reader that wants a long must first unbox to int and then
      // widen, or use Convert.ToInt64.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// The method is static in a static class, so no instance or constructor is involved. The body
   /// touches no shared mutable state; every object it builds is local to the call until it is
   /// returned. Calls from several threads therefore do not interfere inside this method, and any
   /// sharing that does exist lies in CreateImportDefinition.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lm(ComposablePartDefinition partDefinition)
   {
      // TimeStamp carries the L suffix, so it is boxed as an Int64, unlike MetadataToken.
      // (long)value unboxes it, while (int)value throws InvalidCastException. Dropping the suffix
      // would change the literal's type. For this magnitude the compiler would still infer long,
      // but a smaller literal without the suffix would box as int and break a reader that unboxes
      // to long.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// The declared return type is IEnumerable&lt;ImportDefinition&gt;, but the object is an
   /// ImportDefinition[]. A caller that casts it back to an array can overwrite element 0. Because
   /// each call builds a new array, such a write reaches no other caller's result.
   /// </summary>
   internal static IEnumerable<ImportDefinition> ln(ComposablePartDefinition partDefinition)
   {
      // The two Accessors entries differ in one value only. MetadataToken is 100663687 under "0"
      // and 100663688 under "1", one apart. Their Assembly dictionaries hold equal contents but
      // are separate instances, so a reference-equality check between them is false, and comparing
      // them needs a key-by-key check.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// The partDefinition argument is never examined in this body. Whatever part is passed, the same
   /// literal metadata tree is built; the argument is only forwarded to CreateImportDefinition. Any
   /// tie between the import and a particular part has to come from that method.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lo(ComposablePartDefinition partDefinition)
   {
      // A collection initializer calls Add for each pair. A repeated key, say a second
      // ContractName at the top level or a second "0" under Accessors, throws ArgumentException
      // while the dictionary is being built. That would happen on every call to this method.
      // Unlike an indexer assignment, Add does not replace an existing entry.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// The method is internal, so code inside the same assembly can call it and code in other
   /// assemblies cannot without reflection or an InternalsVisibleTo grant. Changing its signature
   /// therefore affects callers within the assembly only.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lp(ComposablePartDefinition partDefinition)
   {
      // Each doubled backslash in the Location literal is a C# escape that stands for a single
      // backslash, since this is a regular string and not a verbatim @ string. Pasting a path with
      // single backslashes into a regular literal would turn pairs such as a backslash followed by
      // n into escape sequences instead of path separators.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// Code that walks these dictionaries should look keys up by name and not rely on the order of
   /// enumeration. Dictionary&lt;TKey, TValue&gt; makes no promise about enumeration order, even
   /// though the initializer adds the keys in source order here.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lq(ComposablePartDefinition partDefinition)
   {
      // Each value is typed object, so every read needs a cast. ContractName and
      // RequiredTypeIdentity cast to string. Accessors, each accessor and each Assembly entry cast
      // to Dictionary<string, object> or an interface it implements. A cast to IDictionary<string,
      // string> fails, because the value type is object, not string.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// The tree is four dictionaries deep along its longest path. Reaching a timestamp takes
   /// Accessors, then "0" or "1", then Assembly, then TimeStamp. Each of the first three steps
   /// yields an object that must be cast to Dictionary&lt;string, object&gt; before the next
   /// lookup.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lr(ComposablePartDefinition partDefinition)
   {
      // FullName holds an assembly display name: a simple name followed by comma-separated
      // Version, Culture and PublicKeyToken parts. Because it is in that standard form,
      // System.Reflection.AssemblyName can parse it with its string constructor. Location, by
      // contrast, is a plain file path string, and nothing here checks that the two agree.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// Each accessor entry carries its own copy of the assembly identity rather than sharing one
   /// dictionary. Editing Location, TimeStamp or FullName under "0" alone leaves "1" holding the
   /// old values. Any change to the assembly identity has to be made in both places, in each
   /// method.
   /// </summary>
   internal static IEnumerable<ImportDefinition> ls(ComposablePartDefinition partDefinition)
   {
      // Every Assembly dictionary sets all three keys: Location, TimeStamp and FullName. A reader
      // that indexes one of them directly gets KeyNotFoundException if a key is removed. The
      // capacity of 3 matches these three entries exactly.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// In MEF an import is matched to exports by contract name, and also by required type identity
   /// when one is given. The two keys here match those property names and hold the same string. If
   /// CreateImportDefinition uses them that way, an export has to satisfy both; how the keys are
   /// mapped is decided in that method.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lt(ComposablePartDefinition partDefinition)
   {
      // Every value in the tree is a literal. Repeated string literals are interned, so the same
      // strings recur across calls without new string objects. The int and long values are boxed
      // afresh each time they are added, so their boxes are never shared between calls or between
      // the two accessor entries.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// To give this part a second import, add another CreateImportDefinition call with its own
   /// dictionary to the array initializer. The array length follows the number of listed elements,
   /// so no size has to change. Doing so in this method alone leaves the other sixteen returning
   /// one import each.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lu(ComposablePartDefinition partDefinition)
   {
      // Removing an Accessors entry would leave the capacity hint of 2 larger than the single
      // remaining entry. That does no harm beyond a little unused space. Readers that look up "1"
      // directly would then get KeyNotFoundException, while readers that enumerate Accessors would
      // just see fewer entries.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// Building the tree takes fifteen Add calls per call of this method. The top level adds 3,
   /// Accessors adds 2, each accessor adds 2, and each Assembly adds 3: 3 + 2 + 2 + 3 + 2 + 3 = 15.
   /// That work is repeated in full every time; the dictionaries are not cached.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lv(ComposablePartDefinition partDefinition)
   {
      // Four boxing allocations happen per call: the two MetadataToken ints and the two TimeStamp
      // longs each become a new object when stored as object. A cached tree would avoid them, but
      // it would also make callers share mutable dictionaries, which the fresh build avoids.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// Because the result is a materialized array and not a deferred query, enumerating it several
   /// times yields the same ImportDefinition instance each time. Count() or ToArray() on it does
   /// not call CreateImportDefinition again; only a new call to this method produces a new import.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lw(ComposablePartDefinition partDefinition)
   {
      // RequiredTypeIdentity is kept as plain text, not as a Type object. Any match against it
      // depends on string equality with the identity recorded on the export side. A change in
      // spelling, namespace or casing here would stop an ordinal comparison from matching, without
      // any error at this call.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
   /// This last method has the same shape and body as the sixteen before it. A new method of this
   /// kind needs the full tree: both identity strings, both Accessors entries and all three
   /// assembly keys in each. Readers that index keys directly throw KeyNotFoundException for any
   /// key left out.
   /// </summary>
   internal static IEnumerable<ImportDefinition> lx(ComposablePartDefinition partDefinition)
   {
      // Traced read of the second accessor's timestamp: cast the top value under Accessors to
      // Dictionary<string, object>, take "1", cast again, take Assembly, cast again, take
      // TimeStamp. The result is a boxed long, which unboxes with (long). Taking "0" instead
      // follows the same path and yields a distinct box holding the same number.
      return new ImportDefinition[]
      {
         CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>(3)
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
               new Dictionary<string, object>(2)
               {
                  {
                     "0",
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663687
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
                     new Dictionary<string, object>(2)
                     {
                        {
                           "MetadataToken",
                           100663688
                        },
                        {
                           "Assembly",
                           new Dictionary<string, object>(3)
                           {
                              {
                                 "Location",
                                 "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL"
                              },
                              {
                                 "TimeStamp",
                                 636754270456970242L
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
}
