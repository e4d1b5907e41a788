/*
 * Builds MEF import definitions from nested string-keyed dictionaries. Each static method takes a
 * ComposablePartDefinition and describes each of its imports as a dictionary of contract name,
 * required type identity and member data. It passes the part and that dictionary to
 * CachingStub0.CreateImportDefinition and returns the results in a new array. The methods share no
 * state, and every call allocates fresh dictionaries and a fresh array, so they can be called in
 * any order and any number of times. Members are identified in three ways: per-index dictionaries
 * naming a metadata token and its assembly, int arrays, or a single int; cd instead describes a
 * constructor parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Collections;
using System.ComponentModel.Composition.ReflectionModel;

/// <summary>
/// Groups the import-definition builders. The only input each method takes is the part definition
/// it passes through to CachingStub0; the dictionary contents paired with that part are fixed in
/// the code, so changing an import means editing these literals.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns one import for the ICompositionHost contract. Its accessors are a dictionary keyed
    /// by the strings "0" and "1", and each entry names a metadata token and the assembly it
    /// belongs to by location, time stamp and full name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition @as)
    {
        // The capacity of 2 given to each Dictionary is only an initial sizing hint, and
        // dictionaries with more entries simply grow. The null comparer selects the default string
        // equality comparer, so keys such as "ContractName" match only with exact, case-sensitive
        // spelling.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "Accessors",
                  new Dictionary<string, object>(2, null)
                {
                    {
                      "0",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686051                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
                            {
                              "FullName",
"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                            }

                          }
                        }

                      }
                    }
    ,
                    {
                      "1",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686052                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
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

              })         };
    }

    /// <summary>
    /// Returns one ICompositionHost import that, unlike the accessor-based ones, is marked with
    /// ImportType "Parameter". It is located by a nested dictionary giving a parameter position of
    /// 0 and a constructor token.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition @as)
    {
        // No Accessors entry is supplied here. The values under "ParameterConstructor" and
        // "ParameterPosition" are the only member information this dictionary carries, so changing
        // either one points the import at a different constructor or parameter.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "ImportType",
                  "Parameter"

                }
    ,
                {
                  "Parameter",
                  new Dictionary<string, object>(2, null)
                {
                    {
                      "ParameterPosition",
0                    }
    ,
                    {
                      "ParameterConstructor",
100670787                    }

                  }

                }

              })         };
    }

    /// <summary>
    /// Returns one import for the IReferenceTerminalPreamble contract. It may be satisfied by any
    /// number of exports, including none, and is flagged as recomposable.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition @as)
    {
        // This is the only dictionary here with "Cardinality" and "IsRecomposable" entries:
        // ImportCardinality.ZeroOrMore and true are stored as boxed objects next to the strings.
        // Its accessors are a two-element int array rather than the nested per-index form, and its
        // capacity hint is 3 although it holds five entries.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(3, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Dfir.Transforms.IReferenceTerminalPreamble"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Dfir.Transforms.IReferenceTerminalPreamble"

                }
    ,
                {
                  "Cardinality",
ImportCardinality.ZeroOrMore                }
    ,
                {
                  "IsRecomposable",
true                }
    ,
                {
                  "Accessors",
new int[]{100671017, 100671018}                }

              })         };
    }

    /// <summary>
    /// Returns four imports for the same part, in a fixed order: ICompositionHost,
    /// ISourceModelLoader, IDocumentManager and ScheduledActivityManager.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition @as)
    {
        // Each of the four dictionaries has the same three keys and a two-element int accessor
        // array, and no token repeats across them. The array order is the order callers enumerate,
        // so reordering or inserting entries changes which position each contract occupies.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "Accessors",
new int[]{100671591, 100671592}                }

              })         ,
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Compiler.ISourceModelLoader"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Compiler.ISourceModelLoader"

                }
    ,
                {
                  "Accessors",
new int[]{100671593, 100671594}                }

              })         ,
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Shell.IDocumentManager"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Shell.IDocumentManager"

                }
    ,
                {
                  "Accessors",
new int[]{100671595, 100671596}                }

              })         ,
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Core.ScheduledActivityManager"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Core.ScheduledActivityManager"

                }
    ,
                {
                  "Accessors",
new int[]{100671597, 100671598}                }

              })         };
    }

    /// <summary>
    /// Returns one ICompositionHost import in the nested per-index accessor form. It is built the
    /// same way as cc but with a different pair of metadata tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cg(ComposablePartDefinition @as)
    {
        // The index entries "0" and "1" repeat the same Location, TimeStamp and FullName values
        // and differ only in MetadataToken. Because each index stores its own copy, an assembly
        // change must be made in both entries to keep them in step.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "Accessors",
                  new Dictionary<string, object>(2, null)
                {
                    {
                      "0",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100682653                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
                            {
                              "FullName",
"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                            }

                          }
                        }

                      }
                    }
    ,
                    {
                      "1",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100682654                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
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

              })         };
    }

    /// <summary>
    /// Returns one ICompositionHost import whose member is described by a "MembertType" entry
    /// holding MemberTypes.Field, with a single integer under "Accessors" instead of an array or
    /// per-index dictionary.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ch(ComposablePartDefinition @as)
    {
        // The key "MembertType" is used exactly as spelled here. Lookups with the default comparer
        // are exact, so any code reading this dictionary must use the same spelling. MemberTypes
        // comes from System.Reflection, which is why that namespace is imported.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "MembertType",
MemberTypes.Field                }
    ,
                {
                  "Accessors",
67110861                }

              })         };
    }

    /// <summary>
    /// Returns one ICompositionHost import whose dictionary matches the one cc builds, with the
    /// same two metadata tokens and the same assembly details.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ci(ComposablePartDefinition @as)
    {
        // Every call constructs its own objects, so the result shares no instances with what cc
        // returns; the two only have equal contents. Editing one method's literals does not carry
        // over to the other.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "Accessors",
                  new Dictionary<string, object>(2, null)
                {
                    {
                      "0",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686051                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
                            {
                              "FullName",
"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                            }

                          }
                        }

                      }
                    }
    ,
                    {
                      "1",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686052                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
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

              })         };
    }

    /// <summary>
    /// Returns one import for the IDocumentManager contract with a two-element int accessor array.
    /// This is the same shape cf uses for its IDocumentManager entry, but with different tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cj(ComposablePartDefinition @as)
    {
        // Contract name and required type identity hold the same string here, as they do in every
        // dictionary in this class. Only those two keys and "Accessors" are given, with no
        // cardinality or recomposition entries.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Shell.IDocumentManager"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Shell.IDocumentManager"

                }
    ,
                {
                  "Accessors",
new int[]{100672722, 100672723}                }

              })         };
    }

    /// <summary>
    /// Returns one ICompositionHost import with the same contents as cc and ci, again built from
    /// fresh objects on each call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition @as)
    {
        // The outer dictionary holds three entries despite its capacity hint of 2, each index
        // dictionary holds two, and each nested Assembly dictionary holds three. Adding a key
        // anywhere in this tree only needs a new initializer entry, since the hints do not cap the
        // size.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "Accessors",
                  new Dictionary<string, object>(2, null)
                {
                    {
                      "0",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686051                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
                            {
                              "FullName",
"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                            }

                          }
                        }

                      }
                    }
    ,
                    {
                      "1",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686052                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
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

              })         };
    }

    /// <summary>
    /// Returns one ICompositionHost import identical in content to cc, ci and ck; the four methods
    /// differ only in name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition @as)
    {
        // Each of the four copies repeats its data inline instead of sharing a common dictionary.
        // Editing the tokens or assembly details in this one leaves the other three unchanged, so
        // a change meant for all of them has to be made four times.
        return 
          new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(@as, 
              new Dictionary<string, object>(2, null)
              {
                {
                  "ContractName",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "RequiredTypeIdentity",
                  "NationalInstruments.Composition.ICompositionHost"

                }
    ,
                {
                  "Accessors",
                  new Dictionary<string, object>(2, null)
                {
                    {
                      "0",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686051                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
                            {
                              "FullName",
"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                            }

                          }
                        }

                      }
                    }
    ,
                    {
                      "1",
                      new Dictionary<string, object>(2, null)
                {
                        {
                          "MetadataToken",
100686052                        }
    ,
                        {
                          "Assembly",
                          new Dictionary<string, object>(2, null)
                {
                            {
                              "Location",
"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
                            }
    ,
                            {
                              "TimeStamp",
636728962362877436                            }
    ,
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

              })         };
    }
}
