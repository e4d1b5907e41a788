internal static class ImportsDefinitions0
{
    /// <summary>
    /// Yields two constructor-parameter imports for the given part: ICatalogDisplayInfoRegistry at
    /// ParameterPosition 0 and ISoftFrontPanelProvider at ParameterPosition 1. Both inner Parameter
    /// maps carry the same ParameterConstructor value, 100663313, so the two entries agree on it.
    /// Nothing derives one value from the other, so editing one literal without the other would
    /// leave the pair with different ParameterConstructor values, and nothing at compile time would
    /// flag it.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The array literal fixes the element order: index 0 is the ICatalogDisplayInfoRegistry
        // entry and index 1 the ISoftFrontPanelProvider entry, which matches their
        // ParameterPosition values 0 and 1. Each outer dictionary is created with capacity 4 and
        // receives exactly four keys. The collection initializer calls Add for every pair, so
        // repeating a key such as "ImportType" in one map would compile but would throw
        // ArgumentException as soon as alh runs.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogDisplayInfoRegistry" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogDisplayInfoRegistry" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100663313 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider" },
                    { "RequiredTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100663313 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists one constructor-parameter import for a part: ISoftFrontPanelProvider at
    /// ParameterPosition 0 with ParameterConstructor 100663328. Compared with alh, the same
    /// contract sits at position 0 rather than 1, and the constructor value is 100663328 rather
    /// than 100663313. The two methods therefore describe different ParameterConstructor values
    /// even though they share a contract string, and a change to one method leaves the other
    /// untouched.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ali(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // A one-element array is returned rather than a bare definition because the signature
        // promises an IEnumerable<ImportDefinition>, so callers iterate this result the same way
        // as the multi-import results. The inner Parameter dictionary is sized 2 for its two keys.
        // Because its value type is object, the literals 0 and 100663328 are stored as boxed Int32
        // values, not as raw ints.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider" },
                    { "RequiredTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100663328 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds one member-style import of ICompositionHost. Instead of an ImportType and Parameter
    /// pair, its map has an Accessors entry that holds two sub-dictionaries keyed "0" and "1". Each
    /// sub-dictionary pairs a MetadataToken, 100679623 for "0" and 100679624 for "1", with an
    /// Assembly map giving Location, TimeStamp and FullName. The same token pair and assembly data
    /// recur in alr, alt, alu, amc and several later methods, each as its own literal copy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The Accessors keys "0" and "1" are strings, not ints, and the default Dictionary
        // comparer for strings is ordinal and case-sensitive, so code looking them up must use
        // exactly these strings. TimeStamp is a long literal with the L suffix and is boxed as
        // Int64, while MetadataToken is boxed as Int32, so the two numbers in each sub-dictionary
        // have different runtime types. The Location strings are verbatim literals, so their
        // backslashes are kept exactly as written.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Describes one import of ISoftFrontPanel with Cardinality set to
    /// ImportCardinality.ZeroOrMore. In MEF terms, that value lets any number of matching exports,
    /// including none, satisfy the import. Its Accessors value is a plain int array {100663359,
    /// 100663360} rather than the nested dictionaries that alj uses. The runtime type stored under
    /// "Accessors" therefore differs from method to method in this class, and code reading it
    /// cannot assume a single type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The outer dictionary holds four entries: the two matching name strings, the Cardinality
        // value and the int[] accessor list. The enum is boxed as ImportCardinality rather than as
        // an int, so code that reads the Cardinality entry finds an ImportCardinality instance.
        // There is no ImportType key, so unlike alh this entry carries no Parameter map at all.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanel" },
                    { "RequiredTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanel" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore },
                    { "Accessors", new int[] { 100663359, 100663360 } }
                })
        };
    }

    /// <summary>
    /// Returns three member imports for one part, each with its own Accessors pair. They are
    /// ICompositionHost with tokens 100688762 and 100688763, ILauncherPageFileSystem with 100688764
    /// and 100688765, and System.String with 100688766 and 100688767. The six tokens rise one at a
    /// time in array order, so the first entry's "0" token is the lowest value in this method and
    /// the last entry's "1" token is the highest.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> all(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Element order is ICompositionHost, then ILauncherPageFileSystem, then the System.String
        // import. The third outer dictionary is created with capacity 4 but receives five keys:
        // ContractName, RequiredTypeIdentity, Cardinality, IsRecomposable and Accessors. Capacity
        // is only a starting size, not a limit, so all five are kept. In MEF terms, Cardinality
        // ZeroOrMore with IsRecomposable set to true marks a collection of strings that may be
        // satisfied again when the available exports change.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100688762 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100688763 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem" },
                    { "RequiredTypeIdentity", "NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100688764 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100688765 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "System.String" },
                    { "RequiredTypeIdentity", "System.String" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore },
                    { "IsRecomposable", true },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100688766 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100688767 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds a single ICompositionHost member import whose Accessors pair is 100687840 and
    /// 100687841, a pair that no other method in this class uses. Apart from those two tokens it
    /// has the same shape and assembly data as alj. Because every method builds its own literal
    /// dictionaries, a change to the shared assembly description has to be repeated in each method
    /// by hand.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Each nesting level is a separate Dictionary<string, object>: the outer import map, the
        // Accessors map, one map per accessor index and one Assembly map per accessor. That makes
        // six dictionaries for this single import. All of them are allocated fresh on every call,
        // so a caller that mutates one of them does not change what the next call returns.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687840 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687841 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Yields two constructor-parameter imports that share ParameterConstructor 100663547:
    /// ICompositionHost at position 0 and IKindRegistry at position 1. Tracing the array, element 0
    /// carries ("ParameterPosition", 0) and element 1 carries ("ParameterPosition", 1). Array index
    /// and position agree here, as they do in alh.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aln(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Both inner Parameter maps repeat the value 100663547. Nothing here derives one from the
        // other, so keeping them equal is left to whoever edits the literals. Each outer
        // dictionary gets exactly the four keys that its capacity of 4 anticipates, and neither
        // has a Cardinality key.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100663547 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IKindRegistry" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IKindRegistry" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100663547 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists one constructor-parameter import of IMetadataRegistrationStrategyFactory at position 0
    /// of ParameterConstructor 100663640. It is marked ZeroOrMore, so in MEF terms the parameter
    /// can receive every matching export or none. This is the first entry in the class that
    /// combines a Cardinality key with ImportType "Parameter".
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The outer dictionary is sized 4 but holds five entries once Cardinality is added
        // alongside ContractName, RequiredTypeIdentity, ImportType and Parameter. Dictionary
        // accepts this because the capacity only sets the initial size. The order of keys inside
        // an initializer does not affect lookups, whereas the order of elements in the array
        // decides the order in which callers enumerate the definitions.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100663640 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Yields three constructor-parameter imports for ParameterConstructor 100664493:
    /// ICompositionHost at position 0, ICatalog at position 1 and IKindRegistry at position 2. As a
    /// worked check, the returned array has length 3, and reading element i gives ParameterPosition
    /// i for i = 0, 1 and 2, each with the same constructor value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // All three Parameter maps carry 100664493, so the three entries share one
        // ParameterConstructor value. Changing the literal in only one entry would split them
        // across two values. None of the three entries has a Cardinality key, unlike alo's single
        // entry, and each outer map holds exactly four keys.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100664493 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100664493 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IKindRegistry" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IKindRegistry" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 2 },
                            { "ParameterConstructor", 100664493 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists a single constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100664618. It has the same shape as ali; only the contract name and the
    /// ParameterConstructor value differ.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The returned array has one element. Because the Parameter map's values are typed object,
        // the literals 0 and 100664618 are boxed Int32 values. Writing them as longs or as strings
        // would still compile but would change the runtime type stored under those keys.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100664618 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Repeats alj's content exactly: one ICompositionHost import whose Accessors map names tokens
    /// 100679623 and 100679624 with the same assembly description. The literals are duplicated
    /// rather than shared, so alj and alr can be edited independently, and each call returns a
    /// separate object graph.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The outer dictionary has three keys and no ImportType, which marks this as the accessor
        // form rather than the parameter form that alq uses just above. The Accessors value holds
        // exactly two entries, "0" and "1", which matches its capacity of 2.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100664923. No other method in this class uses that value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> als(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The result has four outer keys, two inner keys and one array element, the same structure
        // as alq, with only the ParameterConstructor value setting it apart. No Cardinality or
        // IsRecomposable key is given, so those properties are left to whatever
        // CachingStub0.CreateImportDefinition does when the keys are absent.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100664923 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// This is the third copy of the alj accessor description for ICompositionHost. It uses tokens
    /// 100679623 and 100679624 and the same Location, TimeStamp and FullName strings.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Within each accessor sub-dictionary the Assembly map is nested one level deeper.
        // Reaching a FullName from the Accessors value therefore takes three lookups: the index
        // key, then "Assembly", then "FullName". Every lookup key used in this class is a fixed
        // string literal.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds the same single ICompositionHost accessor import as alj, alr and alt, with tokens
    /// 100679623 and 100679624. Nothing in alu's data differs from those methods; only its name
    /// does.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // In this map, and in every nested Accessors map in the class, the "0" accessor's token is
        // one less than the "1" accessor's token. Both accessors point at identical Assembly data.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists a single constructor-parameter import of ICompositionHost at position 0 using
    /// ParameterConstructor 100665900, a value found only here.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // As in als and alq, the one-element array carries no Cardinality or IsRecomposable key.
        // The outer map is given exactly the four keys it was sized for, and the Parameter map
        // exactly its two.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100665900 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds one ICompositionHost accessor import using the second recurring token pair, 100681642
    /// and 100681643, paired with the same assembly description as alj. This pair recurs in alx
    /// through amb, in amj, and in many later methods.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Apart from the two MetadataToken values, the object graph matches alj's exactly. When a
        // particular import has to be found by its data, the token pair is what separates the
        // 100681642 group from the 100679623 group.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                })
        };
    }

    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Each call creates a new array and six dictionaries. Arrays are mutable and this one is
        // returned as IEnumerable, so a caller that casts it back to ImportDefinition[] and
        // replaces an element changes only its own copy, not what later calls return.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds another member import of ICompositionHost with the 100681642 and 100681643 accessor
    /// pair, the same data as alw and alx.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aly(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // There is no ImportType entry, so this definition is in the accessor form. Every outer
        // map in the class uses either the Accessors key or the ImportType and Parameter pair,
        // never both.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds the same content as alw: one ICompositionHost import with accessors 100681642 and
    /// 100681643 and the shared assembly description.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> alz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The two Assembly maps in one import are separate instances with equal contents.
        // Comparing them by reference reports them as different objects, although every key and
        // value in them matches.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds another copy of the ICompositionHost import with the 100681642 and 100681643 accessor
    /// pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ama(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The same nested literal appears in many methods, so a search for 100681642 finds every
        // part that uses this pair. Each match has to be updated separately if the assembly
        // description changes.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds the same ICompositionHost accessor import as ama, using tokens 100681642 and
    /// 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The outer capacity of 3 matches its three keys: ContractName, RequiredTypeIdentity and
        // Accessors. ContractName and RequiredTypeIdentity hold the same string here, as they do
        // in every entry of this class.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Returns to the first accessor pair, 100679623 and 100679624, for a single ICompositionHost
    /// import identical to alj's.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The accessor indices are the keys "0" and "1", written in that order. Dictionary does
        // not promise any enumeration order, so code reading these maps should look up each key
        // rather than depend on iteration order.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds the same data as amc: one ICompositionHost import with accessor tokens 100679623 and
    /// 100679624.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The TimeStamp and FullName values repeat in both accessors, so the two Assembly maps
        // compare equal value by value. Only the MetadataToken values differ between index "0" and
        // index "1".
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// This is the third copy in a row, after amc and amd, of the ICompositionHost import with the
    /// 100679623 and 100679624 accessor pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ame(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Nothing is read from @as here; the argument is only passed on. A null part therefore
        // reaches CreateImportDefinition unchecked, and what happens then depends on that method.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100667246.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Only position 0 appears, so this constructor value has a single listed import. amg, just
        // below, uses a nearby but different value, 100667255.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100667246 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists a single constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100667255.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // amf and amg differ only in the ParameterConstructor literal, 100667246 against
        // 100667255. Swapping the two values would swap what each method's data records, and
        // nothing at compile time would catch it.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100667255 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with the 100679623 and 100679624 accessor pair, the
    /// same as alj.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Each accessor entry is a map sized 3 that holds two keys, MetadataToken and Assembly.
        // The larger capacity does not affect lookups or the stored values.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds the same ICompositionHost accessor import as amh, with tokens 100679623 and
    /// 100679624.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ami(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The returned array is not cached. Two calls to ami produce arrays that are not
        // reference-equal, even though both are built from the same literals.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds a member import of ICompositionHost using the 100681642 and 100681643 accessor pair,
    /// matching alw.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // As with the other accessor-form entries, CreateImportDefinition receives only the part
        // and this dictionary. Every value in the dictionary is a compile-time constant, so
        // repeated calls pass equal data.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Mixes both forms in one result. Element 0 is an ICompositionHost member import with accessor
    /// tokens 100679623 and 100679624. Element 1 is an ICatalog constructor-parameter import at
    /// position 0 of ParameterConstructor 100667557. The parameter entry sits at array index 1 but
    /// names position 0, so here array index and ParameterPosition do not line up.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The ParameterPosition value, not the array slot, is what the data records as the
        // ICatalog import's position. Reordering this array would not change that value. An added
        // parameter import would need its own ParameterPosition and the same ParameterConstructor
        // value, 100667557, to match this one.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100667557 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds a single ICompositionHost member import with accessor tokens 100685989 and 100685990,
    /// a pair found only here in the class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aml(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Apart from its token pair, the graph is the same as alj's: three outer keys, a two-entry
        // Accessors map and identical Assembly maps under both indices.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100685989 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100685990 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import whose accessor pair is 100687347 and 100687348. ana
    /// and aoj use the same pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // ana and aoj build the same literals. They are separate copies, so changing the tokens
        // here leaves those methods unchanged.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687347 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687348 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Yields four constructor-parameter imports with ParameterConstructor 100667806:
    /// IDiscoveryCatalog at position 0, ICurator at 1, IMetadataRegistry at 2 and IDiscoveryPalette
    /// at 3. aof lists the same four contracts at the same positions with a different constructor
    /// value, 100672286.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Tracing the result: the array has length 4, and element k carries ParameterPosition k
        // for k = 0 to 3, all with 100667806. None of the four has a Cardinality key, so no entry
        // is marked ZeroOrMore or ZeroOrOne.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100667806 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICurator" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICurator" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100667806 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IMetadataRegistry" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMetadataRegistry" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 2 },
                            { "ParameterConstructor", 100667806 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 3 },
                            { "ParameterConstructor", 100667806 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Yields three constructor-parameter imports for ParameterConstructor 100667963:
    /// IRemoteSystemFilter at position 0 with Cardinality ZeroOrMore,
    /// HardwareIdentifierToCatalogItemMap at 1 and ICatalog at 2. Only the first is a collection
    /// import; the other two have no Cardinality key.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The first outer dictionary is created with capacity 4 and receives five keys, which
        // Dictionary accepts because capacity is an initial size rather than a limit. The other
        // two outer dictionaries receive exactly four keys each.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IRemoteSystemFilter" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IRemoteSystemFilter" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100667963 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100667963 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 2 },
                            { "ParameterConstructor", 100667963 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Yields three constructor-parameter imports for ParameterConstructor 100668010:
    /// IDiscoveryCatalog at 0, IDiscoveryManager at 1 and IRemoteSystemsManager at 2. The last one
    /// has Cardinality ZeroOrOne, which in MEF terms lets that parameter be satisfied by one export
    /// or by none.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // This third entry is the only place in the class where ZeroOrOne appears. amu imports the
        // same IRemoteSystemsManager contract with no Cardinality key, so the two methods' data
        // differ on that point.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100668010 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryManager" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryManager" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100668010 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IRemoteSystemsManager" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IRemoteSystemsManager" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrOne },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 2 },
                            { "ParameterConstructor", 100668010 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds a single ICompositionHost member import with the 100679623 and 100679624 accessor
    /// pair, as in alj.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The string keys used here are ContractName, RequiredTypeIdentity, Accessors,
        // MetadataToken, Assembly, Location, TimeStamp and FullName, spelled the same in every
        // accessor-form method. A misspelled key would still compile, but the ordinal comparer
        // would treat it as a different key.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICatalog at position 0 of ParameterConstructor
    /// 100668251.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Unlike most single-parameter methods here, the contract is ICatalog rather than
        // ICompositionHost. Otherwise the structure, four outer keys and a two-key Parameter map,
        // is the same as alq's.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100668251 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Yields four constructor-parameter imports for ParameterConstructor 100668998:
    /// ICompositionHost at 0, IDiscoveryCatalog at 1, ICatalog at 2 and IDiscoveryBackEndFactory at
    /// 3. The last has Cardinality ZeroOrMore, which makes it the only collection import of the
    /// four.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ams(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The fourth dictionary holds five keys under a capacity of 4, while the first three hold
        // exactly four. Tracing the array, array[3] gives ParameterPosition 3 and Cardinality
        // ZeroOrMore, and array[0] through array[2] give positions 0 to 2 with no Cardinality.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100668998 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100668998 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 2 },
                            { "ParameterConstructor", 100668998 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 3 },
                            { "ParameterConstructor", 100668998 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists one constructor-parameter import of IDiscoveryBackEnd at position 0 of
    /// ParameterConstructor 100669062. Its Cardinality is ZeroOrMore, so in MEF terms it may
    /// receive any number of matching exports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Five keys go into a dictionary sized 4. The contract here, IDiscoveryBackEnd, and ams's
        // IDiscoveryBackEndFactory are distinct strings even though one begins with the other.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEnd" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryBackEnd" },
                    { "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669062 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Yields two constructor-parameter imports for ParameterConstructor 100669064:
    /// ICompositionHost at position 0 and IRemoteSystemsManager at position 1.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // IRemoteSystemsManager is listed here with no Cardinality key, whereas amp marks the same
        // contract ZeroOrOne. The two entries therefore record different cardinality for the same
        // contract string.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669064 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IRemoteSystemsManager" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IRemoteSystemsManager" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100669064 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with the 100679623 and 100679624 accessor pair,
    /// repeating alj.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The result holds a single definition. Because the return type is
        // IEnumerable<ImportDefinition>, a caller counting imports gets 1 here and 3 for all
        // without needing to know which form each entry uses.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICurator at position 0 of ParameterConstructor
    /// 100669082.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // ICurator also appears at position 1 in amn and aof, while here it is alone at position
        // 0. The position value is set per method, not by the contract.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICurator" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICurator" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669082 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with accessor tokens 100679623 and 100679624.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The graph is the same as amv's, just above. Among the accessor-form ICompositionHost
        // imports in this class, only the MetadataToken pair and the Assembly description vary.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds another ICompositionHost member import using the 100679623 and 100679624 pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // CreateImportDefinition is called once per array element, so amy makes exactly one call,
        // passing @as and the six-dictionary graph. No method in this class catches exceptions, so
        // anything that call throws propagates out of amy.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with accessor tokens 100684689 and 100684690, a
    /// pair used only here.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> amz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Like alm and aml, amz keeps the shared assembly description but has its own token pair,
        // which is the only thing that separates its data from alj's.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100684689 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100684690 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with tokens 100687347 and 100687348, the same pair
    /// as amm and aoj.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ana(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Location is a verbatim string literal, so each backslash in it is stored as a single
        // character. Rewriting it as a regular literal would require each backslash to be doubled.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687347 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687348 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import using the 100681642 and 100681643 pair, as in alw.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The boxed long under TimeStamp and the boxed int under MetadataToken are created anew on
        // every call. The values are constants, but the boxes are new objects each time.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds the same data as anb: one ICompositionHost import with accessor tokens 100681642 and
    /// 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The Accessors dictionary is sized 2 and given exactly two keys, "0" and "1". A third
        // accessor would need a new key such as "2" and would go past that initial size without
        // error.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with the 100681642 and 100681643 accessor pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ane(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Both accessors name the same assembly, so the FullName text appears twice in each import
        // and is not shared through a constant. The two copies must stay identical if they are to
        // describe one assembly.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds another ICompositionHost member import with tokens 100681642 and 100681643, the same
    /// as ane.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The array has one element, as in the neighbouring methods. Array creation with an
        // initializer takes its length from the element count, so adding an entry needs no
        // separate size change.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with accessor tokens 100672425 and 100672426,
    /// described against a different assembly from the earlier methods: the Compiler assembly, with
    /// its own Location, TimeStamp and FullName. anh and ani repeat exactly this data.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ang(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The TimeStamp literal here differs from the one in the earlier accessor maps because it
        // belongs to a different Assembly entry. Each token pair appears together with its
        // assembly description, so changing one without the other would put a token next to
        // another assembly's data.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100672425 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Compiler\Distribution\NationalInstruments.Compiler.dll" },
                                            { "TimeStamp", 637334587067695220L },
                                            { "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100672426 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Compiler\Distribution\NationalInstruments.Compiler.dll" },
                                            { "TimeStamp", 637334587067695220L },
                                            { "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Repeats ang: ICompositionHost with accessor tokens 100672425 and 100672426 in the Compiler
    /// assembly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The call builds six dictionaries, like every single-import method that uses nested
        // accessor maps. Only the Assembly strings and numbers differ from the alj group.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100672425 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Compiler\Distribution\NationalInstruments.Compiler.dll" },
                                            { "TimeStamp", 637334587067695220L },
                                            { "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100672426 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Compiler\Distribution\NationalInstruments.Compiler.dll" },
                                            { "TimeStamp", 637334587067695220L },
                                            { "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// This is the third copy of the Compiler-assembly ICompositionHost import, with tokens
    /// 100672425 and 100672426.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ani(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // ang, anh and ani return equal data, so their results cannot be told apart by content.
        // The @as argument is the only input that can differ between calls to them.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100672425 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Compiler\Distribution\NationalInstruments.Compiler.dll" },
                                            { "TimeStamp", 637334587067695220L },
                                            { "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100672426 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Compiler\Distribution\NationalInstruments.Compiler.dll" },
                                            { "TimeStamp", 637334587067695220L },
                                            { "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists a single constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100669611.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The Parameter value is a nested dictionary rather than two flat outer keys.
        // ParameterPosition and ParameterConstructor are therefore reached through the "Parameter"
        // key, one level below ImportType.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669611 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with accessor tokens 100681642 and 100681643, as in
    /// alw.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ank(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The data in ank's result matches alw's, but each method allocates its own objects.
        // Reference comparisons between their outputs never match, while the dictionaries'
        // contents compare equal key by key.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import whose accessors, 100663416 and 100663417, point at
    /// a third assembly description, different from both alj's and ang's. aoe uses the same
    /// assembly with other tokens.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Both Assembly maps here share their Location, TimeStamp and FullName with aoe's, while
        // the token pair belongs only to anl.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663416 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\MocCommon.Components\Distribution\NationalInstruments.MocCommon.Components.dll" },
                                            { "TimeStamp", 637334587758953780L },
                                            { "FullName", "NationalInstruments.MocCommon.Components, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663417 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\MocCommon.Components\Distribution\NationalInstruments.MocCommon.Components.dll" },
                                            { "TimeStamp", 637334587758953780L },
                                            { "FullName", "NationalInstruments.MocCommon.Components, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Yields two constructor-parameter imports for ParameterConstructor 100669842:
    /// IMessageDescriptorTranslator at position 0 and IScheduledActivityManager at position 1. ann
    /// lists the same two contracts at the same positions with a different constructor value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Tracing the result: element 0 gives ("ParameterPosition", 0) and element 1 gives
        // ("ParameterPosition", 1), both with 100669842. Neither import has a Cardinality key.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IMessageDescriptorTranslator" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMessageDescriptorTranslator" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669842 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Core.IScheduledActivityManager" },
                    { "RequiredTypeIdentity", "NationalInstruments.Core.IScheduledActivityManager" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100669842 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists the same two contracts as anm, IMessageDescriptorTranslator at position 0 and
    /// IScheduledActivityManager at position 1, but with ParameterConstructor 100669870.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ann(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // anm and ann differ only in the constructor literal, 100669842 against 100669870. Each
        // method has to keep its own value the same across both of its inner maps.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IMessageDescriptorTranslator" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMessageDescriptorTranslator" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669870 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Core.IScheduledActivityManager" },
                    { "RequiredTypeIdentity", "NationalInstruments.Core.IScheduledActivityManager" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100669870 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with the 100681642 and 100681643 pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ano(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The outer dictionary has neither a Cardinality nor an IsRecomposable key. Among
        // accessor-form entries, only alk and the System.String entry in all set Cardinality, and
        // only the latter sets IsRecomposable.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICompositionHost at position 0, with
    /// ParameterConstructor 100669953.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The shape is the same as anj and aob; only the 100669953 literal is specific to anp.
        // With one array element, CreateImportDefinition runs once per call, and its result goes
        // straight into the new array with no further processing.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100669953 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with accessor tokens 100681642 and 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The literals are exactly those of ano. Each method holds an independent copy, so a
        // search-and-replace on the tokens has to reach every such method, not just this one.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with the 100681642 and 100681643 accessor pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The ContractName string is also used as the RequiredTypeIdentity. Giving them different
        // values here would make this the only entry in the class where they differ.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of IDiscoveryCatalog at position 0 of
    /// ParameterConstructor 100670443.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ans(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // IDiscoveryCatalog also appears as a parameter import in amn, amp, ams, anu and aof, at
        // position 0 or 1, and as a member import in aoo. Here it is the only import.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100670443 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with accessor tokens 100681642 and 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ant(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Reaching a MetadataToken from the outer map takes three lookups: "Accessors", then "0"
        // or "1", then "MetadataToken". The value found is a boxed Int32.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of IDiscoveryCatalog at position 0, with
    /// ParameterConstructor 100670509.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The contract and position are the same as in ans, with 100670509 in place of 100670443.
        // Both single-parameter methods return one-element arrays.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100670509 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists one constructor-parameter import of ISystemDiagramLayoutProvider at position 0 of
    /// ParameterConstructor 100670519.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The contract string serves as both ContractName and RequiredTypeIdentity. This is the
        // only place ISystemDiagramLayoutProvider appears in the class.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramLayoutProvider" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100670519 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Lists one constructor-parameter import of AutoLayoutManager at position 0 with
    /// ParameterConstructor 100670525. It is one of the few contract names in this class that do
    /// not begin with I.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Apart from that name and the constructor literal, the data matches anv's: four outer
        // keys, ImportType "Parameter", and a Parameter map with position 0.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.AutoLayoutManager" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.AutoLayoutManager" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100670525 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with the 100681642 and 100681643 pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // This method computes none of the values it supplies; every entry is a literal. Its own
        // contribution therefore never depends on time, environment or earlier calls.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of IAnchoringMap at position 0 of
    /// ParameterConstructor 100670554.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> any(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // IAnchoringMap appears only here in the class. Like the other single-parameter entries it
        // has no Cardinality key, so its data marks it neither as a collection nor as optional.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IAnchoringMap" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IAnchoringMap" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100670554 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with accessor tokens 100681642 and 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> anz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The data matches aoa directly below. Any change to the shared assembly text has to be
        // made in both methods.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import using the 100681642 and 100681643 accessor pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoa(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The dictionaries are handed to CreateImportDefinition, and this method keeps no
        // reference to them afterwards. Whether they are retained is decided by that method.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100670982.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aob(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The structure is the same as anp's. No other entry in the class uses the value
        // 100670982.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100670982 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with tokens 100681642 and 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Like aod below, the graph has one outer map with three keys, an Accessors map with two,
        // two accessor maps with two keys each and two Assembly maps with three keys each.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with the 100681642 and 100681643 pair, the same as
    /// aoc.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aod(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Counting keys across the graph gives 3 in the outer map, 2 in Accessors, 2 in each
        // accessor map and 3 in each Assembly map: 3 + 2 + 4 + 6 = 15 keys for this single import.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with accessor tokens 100664737 and 100664738,
    /// against the same assembly description as anl.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoe(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // anl and aoe share Location, TimeStamp and FullName but not tokens. Their TimeStamp
        // literal differs from both the alj group's and the ang group's.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100664737 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\MocCommon.Components\Distribution\NationalInstruments.MocCommon.Components.dll" },
                                            { "TimeStamp", 637334587758953780L },
                                            { "FullName", "NationalInstruments.MocCommon.Components, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100664738 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\MocCommon.Components\Distribution\NationalInstruments.MocCommon.Components.dll" },
                                            { "TimeStamp", 637334587758953780L },
                                            { "FullName", "NationalInstruments.MocCommon.Components, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Yields four constructor-parameter imports for ParameterConstructor 100672286:
    /// IDiscoveryCatalog at 0, ICurator at 1, IMetadataRegistry at 2 and IDiscoveryPalette at 3.
    /// This is the same contract list as amn.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aof(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Tracing the result: four elements, positions 0 to 3 in array order, each with 100672286.
        // amn and aof differ in that literal alone, so it is the only thing in their data that
        // tells them apart.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100672286 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.ICurator" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.ICurator" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 1 },
                            { "ParameterConstructor", 100672286 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SourceModel.IMetadataRegistry" },
                    { "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMetadataRegistry" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 2 },
                            { "ParameterConstructor", 100672286 }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 3 },
                            { "ParameterConstructor", 100672286 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds one ICompositionHost member import whose Accessors value is the int array {100672633,
    /// 100672634}. This is the compact form also used by alk and aoo, and it has no Assembly
    /// description.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aog(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The array form has no Assembly map, so nothing in this entry names an assembly for the
        // two values. The outer dictionary holds exactly its three keys.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new int[] { 100672633, 100672634 } }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with the nested accessor pair 100681642 and
    /// 100681643.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Following aog, this method describes the same ICompositionHost contract with the other
        // Accessors form: nested maps here, a bare int[] there.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICompositionHost at position 0 with
    /// ParameterConstructor 100673450.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The ImportType value is the string "Parameter", and the nested map's key is also
        // "Parameter". The word therefore appears once as a value and once as a key, and the two
        // uses are not interchangeable.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100673450 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with accessor tokens 100687347 and 100687348,
    /// matching amm and ana.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // amm, ana and aoj are the only methods that use this pair. Otherwise the literal graph is
        // the same as alj's.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687347 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100687348 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Builds an ICompositionHost member import with the 100681642 and 100681643 pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aok(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The data is the same as aoh's. The class is static and its methods are static, so each
        // one can be called with no setup and no instance.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681642 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100681643 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Lists one constructor-parameter import of ICompositionHost at position 0, with
    /// ParameterConstructor 100674042.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aol(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The result is a single-element array. The ParameterConstructor literal is the only value
        // that sets this entry apart from aoi, anp and aob.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(4)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "ImportType", "Parameter" },
                    { "Parameter", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "ParameterPosition", 0 },
                            { "ParameterConstructor", 100674042 }
                        }
                    }
                })
        };
    }

    /// <summary>
    /// Yields three member imports described against the Search.Plugins assembly:
    /// LocalPaletteSearchProvider with tokens 100663304 and 100663305, ICompositionHost with
    /// 100663448 and 100663449, and TriggerControllerFactory with 100663450 and 100663451. The last
    /// two token pairs follow on from each other, while the first pair sits apart.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aom(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // All six Assembly maps in this result hold the same Location, TimeStamp and FullName.
        // Tracing the array: index 0 is LocalPaletteSearchProvider, index 1 is ICompositionHost
        // and index 2 is TriggerControllerFactory. None of the three carries Cardinality.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider" },
                    { "RequiredTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663304 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663305 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663448 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663449 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.HelpServer.Triggers.TriggerControllerFactory" },
                    { "RequiredTypeIdentity", "NationalInstruments.HelpServer.Triggers.TriggerControllerFactory" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663450 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663451 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Yields three member imports against the same assembly description as aom: ICompositionHost
    /// with tokens 100663320 and 100663321, PaletteController with 100663322 and 100663323, and
    /// QuickDropModel with 100663324 and 100663325. The six values rise one at a time in array
    /// order.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aon(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // The element order, ICompositionHost then PaletteController then QuickDropModel, follows
        // the rising tokens. Each entry builds its own pair of Assembly maps, even though all six
        // hold equal values.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663320 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663321 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Core.PaletteController" },
                    { "RequiredTypeIdentity", "NationalInstruments.Core.PaletteController" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663322 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663323 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel" },
                    { "RequiredTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663324 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100663325 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll" },
                                            { "TimeStamp", 637334587172540040L },
                                            { "FullName", "NationalInstruments.Search.Plugins, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
    /// Yields two member imports in the compact int[] accessor form: ICompositionHost with
    /// {100674602, 100674603} and IDiscoveryCatalog with {100674604, 100674605}. Across the two
    /// arrays the four values rise one at a time.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aoo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // Each int[] is a fresh array on every call, so a caller that changes an element does not
        // affect later calls. Neither entry carries an Assembly map.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new int[] { 100674602, 100674603 } }
                }),
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "RequiredTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog" },
                    { "Accessors", new int[] { 100674604, 100674605 } }
                })
        };
    }

    /// <summary>
    /// Builds an ICompositionHost member import with the 100679623 and 100679624 accessor pair. It
    /// is the last method in the class and its data is identical to alj's.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> aop(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {

        // As in every method here, the array is returned directly with no filtering or
        // deduplication. If two entries named the same contract, both would be returned.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(@as,
                new global::System.Collections.Generic.Dictionary<string, object>(3)
                {
                    { "ContractName", "NationalInstruments.Composition.ICompositionHost" },
                    { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" },
                    { "Accessors", new global::System.Collections.Generic.Dictionary<string, object>(2)
                        {
                            { "0", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679623 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
                                        }
                                    }
                                }
                            },
                            { "1", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                {
                                    { "MetadataToken", 100679624 },
                                    { "Assembly", new global::System.Collections.Generic.Dictionary<string, object>(3)
                                        {
                                            { "Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PlatformFramework\Distribution\NationalInstruments.PlatformFramework.dll" },
                                            { "TimeStamp", 637334586879412330L },
                                            { "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null" }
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
