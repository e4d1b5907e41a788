/*
 * Builds composition import definitions from literal descriptions, with one static method per
 * part. Each method takes the part definition it is given and passes it, along with a newly built
 * nested dictionary, to CachingStub0.CreateImportDefinition. It returns the single result wrapped
 * in a one-element array. Each dictionary names one contract, used as both the contract name and
 * the required type identity, and lists two accessors. Each accessor is located by a metadata
 * token plus the location, timestamp and full name of its assembly. The methods share no state and
 * need no particular call order; ck uses one token pair and every later method uses a second pair,
 * and the descriptions are otherwise identical.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
/// <summary>
/// Holds only static methods and no fields, so nothing is cached between calls: every call rebuilds
/// its dictionaries and array from literals. Every method has the same signature, taking a part
/// definition and returning an enumerable of import definitions, so any of them can be bound to a
/// single delegate type of that shape.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Describes an import of the shared contract whose two accessors carry the consecutive tokens
	/// 100695529 and 100695530. This is the only method here that uses that pair; every other
	/// method uses 100699047 and 100699048. The part definition is forwarded unchanged with no null
	/// check in this method, so handling of a null argument is left to
	/// CachingStub0.CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition partDefinition)
	{
		// A new one-element array and a new dictionary tree are allocated on each call, so callers
		// never share an instance. Adding a key twice in any of these collection initializers
		// would throw ArgumentException at runtime, because initializers call Dictionary.Add.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
									100695529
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
									100695530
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
	/// Builds the import for its part with the second token pair: accessor "0" at 100699047 and
	/// accessor "1" one above it at 100699048. Apart from the part definition passed in, its
	/// description is the same as that of every later method in this class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition partDefinition)
	{
		// Values are stored as object, so the tokens become boxed int and the timestamp a boxed
		// long. Whatever reads this dictionary must unbox with those exact types, since unboxing a
		// boxed long as int throws InvalidCastException.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Uses the same contract and the same two accessor tokens as cl, so parts described by cm and
	/// cl differ only in the ComposablePartDefinition they carry. Because each part has its own
	/// method, one part's import list can be produced without touching another's.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cm(ComposablePartDefinition partDefinition)
	{
		// The accessor map is keyed by the strings "0" and "1", not by integers, so a lookup with
		// "00" or " 0" misses. The default string comparer is ordinal and case-sensitive, which
		// also applies to keys such as "MetadataToken".
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Both contract keys hold the identical string here. Keep them in step when changing one,
	/// since neither value is copied from the other and nothing in this method checks that they
	/// agree.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cn(ComposablePartDefinition partDefinition)
	{
		// The Accessors entry nests three dictionary levels: accessor index, then per-accessor
		// fields, then assembly fields. Tracing accessor "1": Accessors["1"]["MetadataToken"] is
		// 100699048, and Accessors["1"]["Assembly"]["TimeStamp"] is 636931154964689495, the same
		// value as in accessor "0".
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Passes partDefinition straight through as the first argument and reads nothing from it. The
	/// description produced therefore does not depend on which part is supplied; only the part
	/// attached to the resulting definition does.
	/// </summary>
	internal static IEnumerable<ImportDefinition> co(ComposablePartDefinition partDefinition)
	{
		// Each Assembly sub-dictionary repeats the location, timestamp and full name instead of
		// referring to a shared object. Changing the assembly means editing both accessor entries
		// in every method, and a mismatch between "0" and "1" would go unnoticed by this code.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Produces exactly one import definition per call: the array literal declares length 1 and
	/// holds one element, so a caller counting imports for this part always sees one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cp(ComposablePartDefinition partDefinition)
	{
		// CachingStub0.CreateImportDefinition is called once, inside the array initializer. If it
		// throws, no array is returned and the exception passes unchanged to the caller of cp,
		// because nothing here catches it.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Shares the second token pair with its neighbours. The part it serves is decided only by
	/// which method the caller selects, since the body contains no part-specific data.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cq(ComposablePartDefinition partDefinition)
	{
		// The top-level keys are ContractName, RequiredTypeIdentity and Accessors, and
		// CachingStub0.CreateImportDefinition receives them as written. Renaming any key here
		// changes what that method is given and must be matched on the reading side.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Builds a fresh description on every call rather than reusing a stored one. Two calls with
	/// the same part therefore return two distinct arrays, built from identical literals but not
	/// the same references.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cr(ComposablePartDefinition partDefinition)
	{
		// The accessor tokens differ by exactly one: 100699047 for "0" and 100699048 for "1". If
		// one token is changed, check the other, since nothing in the code ties them together.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Gives the same description as cr and its neighbours. Edits to the shared contract or
	/// assembly data must be repeated in this method, because each method carries its own copy of
	/// the literals.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cs(ComposablePartDefinition partDefinition)
	{
		// The dictionaries are typed Dictionary<string, object>, so nested levels are reachable
		// only by casting the object value back to a dictionary. A consumer that casts Accessors
		// to any other type would throw.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Forwards its part definition and a literal description that uses tokens 100699047 and
	/// 100699048. Because the body never inspects the part, calling it with any part, or with the
	/// same part twice, yields descriptions with identical values.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ct(ComposablePartDefinition partDefinition)
	{
		// The location literal is a regular string, not a verbatim one, so each doubled backslash
		// stores a single backslash. Converting it to an @-string would require halving them;
		// otherwise the stored path would change.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Gives its part one import of the contract string that every sibling method also uses.
	/// Nothing in this class varies the contract, so all parts built here import the same contract
	/// and differ at most in their accessor tokens.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cu(ComposablePartDefinition partDefinition)
	{
		// FullName holds an assembly display name with version, culture and public key token
		// fields, a format that System.Reflection.AssemblyName can parse. Keep it consistent with
		// Location and TimeStamp, which describe the same assembly in both accessor entries.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Keeps no state of its own, and its only outward effect is the call to
	/// CachingStub0.CreateImportDefinition. cv may therefore be called in any order relative to the
	/// other methods of this class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cv(ComposablePartDefinition partDefinition)
	{
		// The top-level dictionary is created first and filled key by key. The Accessors value is
		// fully built, down to both assembly records, before it is added, so every level is
		// complete when CreateImportDefinition runs.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Returns its single definition typed as IEnumerable&lt;ImportDefinition&gt;, but the
	/// underlying object is an array. A caller that casts it back can overwrite the element, and
	/// because each call returns a new array, that change does not affect later calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cw(ComposablePartDefinition partDefinition)
	{
		// TimeStamp carries an L suffix, so it is boxed as long. Without the suffix the literal
		// would still be long, because it exceeds the int range, but the suffix makes the stored
		// type explicit for anyone unboxing it.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Another part served by the second token pair. If one part needs a different accessor, only
	/// its own method has to change, since none of these methods calls another or reads shared
	/// fields.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cx(ComposablePartDefinition partDefinition)
	{
		// Accessor entries are written "0" then "1", but Dictionary lookups do not depend on
		// insertion order. Code that needs the accessors in sequence should read them by key
		// rather than by enumerating the map.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Supplies the import list for its part without validating the argument. A null partDefinition
	/// reaches CreateImportDefinition as is, and what happens then is decided there.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cy(ComposablePartDefinition partDefinition)
	{
		// MetadataToken values are plain int literals; 100699047 and 100699048 both fit in int, so
		// they are boxed as int, unlike the long TimeStamp stored beside them.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Builds the same contract description as cy. For the same part, the two methods return
	/// interchangeable descriptions, though as separate object graphs.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cz(ComposablePartDefinition partDefinition)
	{
		// Each call creates six dictionaries: the top-level map, the accessor map, two accessor
		// records and two assembly records. With the one-element array on top, that is the full
		// allocation this method makes per call.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Holds no per-part data of its own. The only thing that distinguishes a result from da from
	/// those of the other methods using tokens 100699047 and 100699048 is the part definition the
	/// caller passes.
	/// </summary>
	internal static IEnumerable<ImportDefinition> da(ComposablePartDefinition partDefinition)
	{
		// Both accessor records carry the same assembly description, so the pair reads as two
		// members of one assembly. If either record's assembly changes, its FullName, Location and
		// TimeStamp must change together.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Creates one import for its part from literals only, so the description never varies with
	/// environment, time or earlier calls. The same input part always yields an equivalent
	/// description.
	/// </summary>
	internal static IEnumerable<ImportDefinition> db(ComposablePartDefinition partDefinition)
	{
		// The top-level dictionary holds exactly three entries. A consumer that looks up any key
		// other than ContractName, RequiredTypeIdentity or Accessors finds nothing here and must
		// handle the missing key.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Stores the contract string twice, under both identity keys. A change to the contract must
	/// edit both values, or the import will carry a name and a type identity that disagree.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dc(ComposablePartDefinition partDefinition)
	{
		// Each accessor record holds an Assembly dictionary rather than a string. A reader that
		// expects the assembly name directly under the accessor must go one level deeper, to
		// Assembly and then FullName.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Uses the accessor pair 100699047 and 100699048, which are one apart. The method applies no
	/// arithmetic to them; they are fixed literals copied into the dictionary.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dd(ComposablePartDefinition partDefinition)
	{
		// The array initializer declares a size of 1, so adding a second CreateImportDefinition
		// call without raising the size would not compile. An array initializer must supply
		// exactly the declared number of elements.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Hands CreateImportDefinition the same description as its siblings. Any exception from that
	/// call propagates out of de, because no try block surrounds it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> de(ComposablePartDefinition partDefinition)
	{
		// Keys inside each accessor record are MetadataToken and Assembly. Both are case-sensitive
		// under the default string comparer, so "metadataToken" would be a different, unmatched
		// key.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// The returned sequence is already materialised as an array. Enumerating it several times does
	/// not call CreateImportDefinition again; only a new call to df does.
	/// </summary>
	internal static IEnumerable<ImportDefinition> df(ComposablePartDefinition partDefinition)
	{
		// Strings such as the contract name are literal constants, which the runtime interns.
		// Repeated calls therefore share those string instances, even though the dictionaries
		// around them are new each time.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Like the other methods with tokens 100699047 and 100699048, dg builds the import afresh on
	/// every call. Any caching of the result has to happen in the caller, since this class keeps
	/// nothing.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dg(ComposablePartDefinition partDefinition)
	{
		// Accessors holds two records, so a consumer iterating it sees a count of 2. A consumer
		// that expects a single accessor has to choose between "0" and "1" by key.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Returns one import of the shared contract for its part. The description it builds matches
	/// those of cl through dm key for key and value for value.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dh(ComposablePartDefinition partDefinition)
	{
		// TimeStamp is 636931154964689495 in both assembly records. Any comparison of the two
		// accessors' assembly records finds them equal in every field.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Passes the given part and a literal dictionary to CreateImportDefinition and wraps the
	/// single result. Nothing from the part is copied into the dictionary.
	/// </summary>
	internal static IEnumerable<ImportDefinition> di(ComposablePartDefinition partDefinition)
	{
		// The Assembly record has three keys: Location, TimeStamp and FullName. Location is a file
		// path string, while FullName is a display name that names the assembly without reference
		// to where its file is stored.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Builds the import for its part with accessor "0" at 100699047 and accessor "1" at 100699048.
	/// Editing one method's tokens leaves every other method's output unchanged, because each holds
	/// its own literals.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dj(ComposablePartDefinition partDefinition)
	{
		// The dictionaries are created on each call and referenced only through the argument
		// passed to CreateImportDefinition. Any change that method makes to them cannot leak into
		// later calls of dj, which build new ones.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Builds a one-element import sequence for its part. A caller may rely on the count being one
	/// and on the single definition being built from the shared contract name.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dk(ComposablePartDefinition partDefinition)
	{
		// Entry order within each initializer has no effect on lookups. However, duplicating a key
		// such as "Assembly" inside one record would throw ArgumentException as soon as dk runs,
		// since initializers use Add.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// For a given part, its description equals dm's and that of every method from cl onward, so
	/// choosing dl over one of those changes nothing in the dictionary passed on.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dl(ComposablePartDefinition partDefinition)
	{
		// Each MetadataToken sits in its own record next to its own Assembly dictionary. A
		// metadata token alone does not locate a member; it is meaningful only together with the
		// assembly described beside it.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
	/// Last method of the class, building the same description as cl through dl for its part.
	/// Adding another part here means adding another method of this shape with its own copy of the
	/// literals.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dm(ComposablePartDefinition partDefinition)
	{
		// Tracing accessor "1": MetadataToken is 100699048, Assembly.TimeStamp is
		// 636931154964689495 as a boxed long, and Assembly.FullName is the same display name as in
		// accessor "0", so only the token separates the two records.
		return new ImportDefinition[1]
		{
			CachingStub0.CreateImportDefinition(partDefinition, new Dictionary<string, object>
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
}
