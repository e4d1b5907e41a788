/*
 * Declares, part by part, the imports that composition has to satisfy. Each method receives a
 * ComposablePartDefinition, builds one to four property dictionaries, passes each one with the
 * part to CachingStub0.CreateImportDefinition, and returns the results as a new array in the order
 * they are written. Every dictionary carries ContractName, RequiredTypeIdentity and Accessors, and
 * in every entry here the first two hold the same string. Some entries add parallel
 * RequiredMetadataKeys and RequiredMetadataTypes arrays, or a Cardinality of ZeroOrMore. Accessors
 * takes one of two shapes: a two-element int array, or a dictionary keyed "0" and "1" whose
 * entries pair a MetadataToken with a description of its assembly. The class keeps no state, and
 * each call allocates fresh dictionaries and arrays, so the methods can run in any order and any
 * number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Many methods here differ only in name and hold exactly the same dictionaries, such as the long
/// run from vx to xv and the run from ys to zw. Each copy keeps its own literals, so a change to a
/// shared contract or accessor pair has to be repeated in every copy. Within a method the accessor
/// pairs run on from one import to the next; in vi, for example, 100663538 to 100663543 cover three
/// imports at two integers each.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns two imports: the ICompositionHost contract, then a ZeroOrMore collection of
	/// IPackageMapComponent exports constrained by three metadata keys. The host pair
	/// 100663333/100663334 and the package-map pair 100663335/100663336 continue one another, and
	/// in each pair the second value is the first plus one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vg(ComposablePartDefinition part)
	{
		// RequiredMetadataKeys and RequiredMetadataTypes are read position by position. Index 0
		// pairs FromInstalledPackage with bool, and indexes 1 and 2 pair FilePath and
		// PackageReference with string. Adding a key without a type at the same index, or
		// reordering one array on its own, breaks that pairing. Under
		// System.ComponentModel.Composition, ZeroOrMore means the import is still satisfied when
		// no matching export exists.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100663333,
						100663334
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.IPackageMapComponent"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.IPackageMapComponent"
				},
				{
					"RequiredMetadataKeys",
					new string[]
					{
						"FromInstalledPackage",
						"FilePath",
						"PackageReference"
					}
				},
				{
					"RequiredMetadataTypes",
					new string[]
					{
						"bool",
						"string",
						"string"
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
						100663335,
						100663336
					}
				}
			})
		};
	}

	/// <summary>
	/// Declares a single import, of ConversionLogManager, with pair 100663532/100663533. Unlike
	/// most methods here, it has no ICompositionHost import at all.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vh(ComposablePartDefinition part)
	{
		// The contract is a concrete class name rather than an interface, and both ContractName
		// and RequiredTypeIdentity spell it out in full. Contract names are matched as strings, so
		// renaming or moving that class means editing both literals.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Reporting.ConversionLogManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Reporting.ConversionLogManager"
				},
				{
					"Accessors",
					new int[]
					{
						100663532,
						100663533
					}
				}
			})
		};
	}

	/// <summary>
	/// Returns three imports in a fixed order: ICompositionHost, then MappingFileErrorManager, then
	/// PackageMappingManager. Their accessor pairs, 100663538/539, 100663540/541 and 100663542/543,
	/// follow one another without gaps.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vi(ComposablePartDefinition part)
	{
		// None of the three carries a Cardinality or metadata keys, in contrast to the package-map
		// import in vg. The array length of three equals the number of CreateImportDefinition
		// calls. A failure in any of those calls propagates out before the array is returned,
		// since nothing here catches it.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100663538,
						100663539
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager"
				},
				{
					"Accessors",
					new int[]
					{
						100663540,
						100663541
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.PackageMappingManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.PackageMappingManager"
				},
				{
					"Accessors",
					new int[]
					{
						100663542,
						100663543
					}
				}
			})
		};
	}

	/// <summary>
	/// Builds one ICompositionHost import whose Accessors value is a dictionary rather than an int
	/// array. This is the second shape that anything reading these dictionaries has to recognise.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vj(ComposablePartDefinition part)
	{
		// The keys "0" and "1" are strings, not integers. Each maps to a MetadataToken (100682655
		// and 100682656, again one apart) and to an Assembly dictionary giving Location, TimeStamp
		// and FullName. The TimeStamp literal carries the L suffix and is stored boxed as a long,
		// so casting it to int when reading it would throw InvalidCastException.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
									100682655
								},
								{
									"Assembly",
									new Dictionary<string, object>
									{
										{
											"Location",
											"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
										},
										{
											"TimeStamp",
											636754264449847543L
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
									100682656
								},
								{
									"Assembly",
									new Dictionary<string, object>
									{
										{
											"Location",
											"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
										},
										{
											"TimeStamp",
											636754264449847543L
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
	/// A single ICompositionHost import in the int-array Accessors shape, with pair 100663733 and
	/// 100663734.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vk(ComposablePartDefinition part)
	{
		// The collection initializer calls Dictionary.Add for each entry, so listing a key such as
		// "Accessors" twice would throw ArgumentException as soon as this method runs, not later
		// when the definition is used.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100663733,
						100663734
					}
				}
			})
		};
	}

	/// <summary>
	/// Same shape as vk; only the pair differs, 100663747 and 100663748.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vl(ComposablePartDefinition part)
	{
		// Keys are looked up with the dictionary's default comparer, which is ordinal and
		// case-sensitive. An entry spelled "accessors" would therefore sit beside the expected key
		// rather than replace it.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100663747,
						100663748
					}
				}
			})
		};
	}

	/// <summary>
	/// Imports IDocumentManager alone, with pair 100663801 and 100663802; the list holds no
	/// ICompositionHost entry.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vm(ComposablePartDefinition part)
	{
		// With no Cardinality key, this import is written the same way as the host imports rather
		// than like the ZeroOrMore ones, such as the transformer import in vv.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Shell.IDocumentManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Shell.IDocumentManager"
				},
				{
					"Accessors",
					new int[]
					{
						100663801,
						100663802
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports: ICompositionHost with 100663913/100663914, followed by ConvertSettings with
	/// 100663915/100663916.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vn(ComposablePartDefinition part)
	{
		// The ConvertSettings entry names a concrete type in both ContractName and
		// RequiredTypeIdentity. Keeping those two strings equal matches every other entry in this
		// class; changing only one would make the contract and the type identity disagree.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100663913,
						100663914
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.ConvertSettings"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.ConvertSettings"
				},
				{
					"Accessors",
					new int[]
					{
						100663915,
						100663916
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100665089 and 100665090. The jump from vn's last value,
	/// 100663916, shows that pairs are not assigned at a fixed step from one method to the next.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vo(ComposablePartDefinition part)
	{
		// The returned array has length one and is created anew on each call, so two calls yield
		// separate arrays whose dictionaries hold equal contents.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100665089,
						100665090
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100666380 and 100666381.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vp(ComposablePartDefinition part)
	{
		// The part argument is not read here. It is forwarded unchanged to CreateImportDefinition,
		// which is its only use in this method and in every other method of the class.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100666380,
						100666381
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports: the host, then a ZeroOrMore import of ClassicFileType. Their pairs,
	/// 100666404/405 and 100666406/407, are consecutive.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vq(ComposablePartDefinition part)
	{
		// ClassicFileType declares ZeroOrMore without any RequiredMetadataKeys, so nothing beyond
		// contract and type identity narrows its candidates. Compare vg, where ZeroOrMore is
		// combined with three required metadata keys.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100666404,
						100666405
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Runner.ClassicFileType"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Runner.ClassicFileType"
				},
				{
					"Cardinality",
					ImportCardinality.ZeroOrMore
				},
				{
					"Accessors",
					new int[]
					{
						100666406,
						100666407
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100666499 and 100666500; the second value rolls over from 499
	/// to 500 but is still the first plus one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vr(ComposablePartDefinition part)
	{
		// The Accessors int array is stored in the dictionary as a single object reference, and
		// its elements are not boxed one by one. A reader must cast the value back to int[] before
		// indexing it.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100666499,
						100666500
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100670836 and 100670837.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vs(ComposablePartDefinition part)
	{
		// This entry has only three keys, ContractName, RequiredTypeIdentity and Accessors, which
		// is the smallest set any dictionary in this class carries.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100670836,
						100670837
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100670993 and 100670994.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vt(ComposablePartDefinition part)
	{
		// Nothing is cached between calls. The method allocates the outer array, one dictionary
		// and one int array every time it runs.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100670993,
						100670994
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100671235 and 100671236.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vu(ComposablePartDefinition part)
	{
		// The result is typed IEnumerable<ImportDefinition> but is an ImportDefinition array. It
		// converts implicitly because arrays implement IEnumerable<T> for their element type.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100671235,
						100671236
					}
				}
			})
		};
	}

	/// <summary>
	/// Imports only IWireCoercionTransformer, as a ZeroOrMore collection with pair 100671745 and
	/// 100671746, and has no host import.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vv(ComposablePartDefinition part)
	{
		// Under System.ComponentModel.Composition, ZeroOrMore lets composition succeed whether
		// there are no, one or several matching exports, so whatever receives this import must
		// handle an empty collection.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer"
				},
				{
					"Cardinality",
					ImportCardinality.ZeroOrMore
				},
				{
					"Accessors",
					new int[]
					{
						100671745,
						100671746
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100673704 and 100673705. The same pair is used by yb, yc, yf,
	/// yg, yh, yn, yo, yp and zx, but those copies are independent literals, so changing the pair
	/// here leaves the others as they are.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vw(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Starts a run of fifty-one methods, vx through xv, each of which returns one host import with
	/// accessor pair 100672755 and 100672756.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vx(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Returns the same single host definition as vx. The pair 100672755/100672756 is one apart,
	/// like every int pair in this class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vy(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Identical to vy in content, yet each call still hands back a different array instance, so
	/// results compared by reference are distinct.
	/// </summary>
	internal static IEnumerable<ImportDefinition> vz(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// One host import with pair 100672755/100672756; only the method it is reached through sets
	/// this list apart from the rest of the vx run.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wa(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host definition as wa. The part passed in goes only to
	/// CachingStub0.CreateImportDefinition, so any per-part difference in the result comes from
	/// that call.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wb(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Host import with accessor pair 100672755 and 100672756. The array holds exactly one element,
	/// so index 1 on it would be out of range.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wc(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// A copy of wc's list. If the host contract name changes, both the ContractName and
	/// RequiredTypeIdentity literals have to be edited here, as in each other copy.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wd(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same list as wd. No Cardinality key is present, which sets it apart from the ZeroOrMore
	/// imports in vg, vq, vv, xw and aad.
	/// </summary>
	internal static IEnumerable<ImportDefinition> we(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as we. No RequiredMetadataKeys appear, so this definition places no
	/// metadata constraint on the host export.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wf(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wf. C# string literals are interned, so the contract text is shared across methods
	/// while each dictionary and array is new.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wg(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as wg. An exception thrown by CreateImportDefinition leaves this method
	/// without a result, as there is no handler here.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wh(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wh. The int array under Accessors is created on each call, so changing it through
	/// one result does not alter another call's array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wi(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as wi. The method is internal and static, so it can be reached only from
	/// within its own assembly and needs no instance.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wj(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wj. 100672756 minus 100672755 is 1, the spacing of every pair here, including the
	/// nested MetadataToken pairs in vj, yk and yl.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wk(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wk. The returned value is a filled array rather than a lazy sequence, so it can be
	/// enumerated more than once.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wl(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host definition as wl; the dictionary, the int array and the outer array are all
	/// rebuilt on this call rather than borrowed from wl.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wm(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wm. The three entries are added in source order, but lookups by key do not depend on
	/// that order.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wn(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as wn. The Accessors value is an int[] rather than a dictionary, so a type
	/// test on that value tells this shape apart from the nested one in vj.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wo(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wo. A second import would go inside the array initializer as another
	/// CreateImportDefinition call after a comma, as vn and vq show.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wp(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as wp; this method adds no check on part before forwarding it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wq(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wq. Pairs do not ascend with method names: vw holds 100673704, while vx to xv hold
	/// the smaller 100672755.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wr(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same single host import as wr. Arrays implement ICollection&lt;ImportDefinition&gt;, so
	/// viewed through that interface the result has Count 1.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ws(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as ws. The literal 100672755 fits easily in int, whose maximum is 2147483647, so int[]
	/// holds it without overflow.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wt(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as wt. Both int elements are fixed at initialisation, and the array length
	/// stays 2 for the life of the object.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wu(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wu. Under Dictionary&lt;string, object&gt;, the string under ContractName also reads
	/// back as object and needs a cast to string.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wv(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as wv. Editing the accessor pair in this one method leaves the other fifty
	/// copies in the vx run unchanged.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ww(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as ww. ContractName and RequiredTypeIdentity carry the same fully qualified interface
	/// name, the pattern followed by every entry in this class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wx(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same single host import as wx. Calls with different part arguments build equal dictionaries,
	/// so any difference between the resulting definitions can come only from part.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wy(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as wy; this is the last of the w-prefixed methods, and the identical run continues into
	/// xa.
	/// </summary>
	internal static IEnumerable<ImportDefinition> wz(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Host import with pair 100672755/100672756, matching wz entry for entry, with nothing else in
	/// the list.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xa(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xa. The array is built eagerly, so all the work happens when the method is called,
	/// not when the result is enumerated.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xb(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as xb. Removing the Accessors entry would leave a two-key dictionary, a
	/// shape that appears nowhere in this class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xc(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xc. The pair is written as two separate int literals, so both have to be edited
	/// together to keep the second equal to the first plus one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xd(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as xd. The class has no fields, so nothing here depends on earlier calls to
	/// its other methods.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xe(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xe. This class never stores the returned array, so once the method returns, the
	/// caller holds the only reference to it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xf(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as xf. The array is writable, so a caller could overwrite its single
	/// element; that would affect only the array from that call.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xg(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xg. The contract name is namespace-qualified and is matched as a whole string, so
	/// ICompositionHost alone would not match it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xh(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as xh. The pair 100672755/100672756 occurs only within the vx-to-xv run, so a
	/// search for either value finds exactly these fifty-one methods.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xi(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xi. RequiredTypeIdentity gives the interface name without an assembly qualifier,
	/// exactly as ContractName does.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xj(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as xj; a foreach over the result runs once and yields the host definition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xk(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xk. The body is a single return statement with no branches, so it builds the same
	/// dictionary whatever part is.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xl(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as xl. ImportDefinition comes from the
	/// System.ComponentModel.Composition.Primitives namespace imported above; the ImportCardinality
	/// enum from there goes unused in this method.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xm(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xm; Dictionary and IEnumerable come from System.Collections.Generic, the other
	/// namespace the class relies on.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xn(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as xn; like every single-import method here, it yields one
	/// CreateImportDefinition result and no other element.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xo(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xo. No second import follows the host here, whereas in xw the host is followed by an
	/// import whose pair continues from the host's.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xp(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as xp. Switching to the nested form of vj would change the runtime type of
	/// the Accessors value from int[] to Dictionary&lt;string, object&gt;.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xq(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xq. Element order in the int array matters to anything reading it by index:
	/// 100672755 sits at index 0 and 100672756 at index 1.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xr(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host import as xr; each call works only on objects it creates itself and on the part
	/// argument.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xs(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host list as xs, four methods before the run stops at xv and xw adds a parse-type
	/// import.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xt(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as xt; the accessor integers are written in decimal, and this method passes them along
	/// as given without reading them.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xu(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Last method of the run that began at vx; from xw on, the host import carries different
	/// accessor pairs.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xv(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672755,
						100672756
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports: the host with pair 100672884/100672885, then a ZeroOrMore import of IParseType
	/// restricted by one required metadata key, with pair 100672886/100672887.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xw(ComposablePartDefinition part)
	{
		// RequiredMetadataKeys and RequiredMetadataTypes each hold one element, pairing TypeCode
		// with string at index 0. If another key is added, both arrays have to grow together in
		// the same order, as in vg, where three keys pair with bool, string and string.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672884,
						100672885
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType"
				},
				{
					"RequiredMetadataKeys",
					new string[]
					{
						"TypeCode"
					}
				},
				{
					"RequiredMetadataTypes",
					new string[]
					{
						"string"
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
						100672886,
						100672887
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100672933 and 100672934.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xx(ComposablePartDefinition part)
	{
		// No other import follows the host here; xw and xy on either side both add a second import
		// after the host.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672933,
						100672934
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports: the host with 100672959/100672960, then LinkRefFactory with
	/// 100672961/100672962.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xy(ComposablePartDefinition part)
	{
		// LinkRefFactory is a concrete type used as its own contract name. With no Cardinality,
		// its entry is written like the host entry: one contract and one accessor pair.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100672959,
						100672960
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefFactory"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefFactory"
				},
				{
					"Accessors",
					new int[]
					{
						100672961,
						100672962
					}
				}
			})
		};
	}

	/// <summary>
	/// The largest list in the class, with four imports: the host, then FromBigEndian,
	/// UncompressedBitConverterFactory and EndianBinaryReaderFactory.
	/// </summary>
	internal static IEnumerable<ImportDefinition> xz(ComposablePartDefinition part)
	{
		// The four accessor pairs run from 100673518 through 100673525 without gaps, two integers
		// per import, and their ascending order matches the order of the array elements.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673518,
						100673519
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromBigEndian"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromBigEndian"
				},
				{
					"Accessors",
					new int[]
					{
						100673520,
						100673521
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.UncompressedBitConverterFactory"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.UncompressedBitConverterFactory"
				},
				{
					"Accessors",
					new int[]
					{
						100673522,
						100673523
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReaderFactory"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReaderFactory"
				},
				{
					"Accessors",
					new int[]
					{
						100673524,
						100673525
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100673596 and 100673597.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ya(ComposablePartDefinition part)
	{
		// Same shape as xx; only the method and the pair differ.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673596,
						100673597
					}
				}
			})
		};
	}

	/// <summary>
	/// Host import with pair 100673704/100673705, the pair also used by vw, so this list equals
	/// vw's.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yb(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yb, the second consecutive method holding the vw pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yc(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100673751/100673752, which only ye shares.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yd(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673751,
						100673752
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yd. These two methods are the only ones holding the 100673751 pair, so a change
	/// meant for both has to be made twice.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ye(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673751,
						100673752
					}
				}
			})
		};
	}

	/// <summary>
	/// Returns to the vw pair, 100673704/100673705, after yd and ye used a different one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yf(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yf; the vw pair now appears in vw, yb, yc, yf and here.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yg(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yg, and the last of this group before yi moves to another pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yh(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100673950 and 100673951.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yi(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673950,
						100673951
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports: the host with 100674152/100674153, then MappingFileErrorManager with
	/// 100674154/100674155.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yj(ComposablePartDefinition part)
	{
		// MappingFileErrorManager also appears in vi, second of three there and with a different
		// accessor pair; each method carries its own pair for the same contract.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100674152,
						100674153
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager"
				},
				{
					"Accessors",
					new int[]
					{
						100674154,
						100674155
					}
				}
			})
		};
	}

	/// <summary>
	/// Host import in the nested Accessors form, like vj, with MetadataTokens 100695061 and
	/// 100695062.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yk(ComposablePartDefinition part)
	{
		// Each of the two inner entries repeats the full Assembly dictionary, so Location,
		// TimeStamp and FullName appear twice. The two copies are separate dictionaries, and
		// changing one leaves the other, and those in vj and yl, as they were.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
									100695061
								},
								{
									"Assembly",
									new Dictionary<string, object>
									{
										{
											"Location",
											"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
										},
										{
											"TimeStamp",
											636754264449847543L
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
									100695062
								},
								{
									"Assembly",
									new Dictionary<string, object>
									{
										{
											"Location",
											"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
										},
										{
											"TimeStamp",
											636754264449847543L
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
	/// Third method using the nested Accessors form, with MetadataTokens 100686053 and 100686054.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yl(ComposablePartDefinition part)
	{
		// These tokens are smaller than yk's 100695061 even though yl follows yk, so tokens are
		// not ordered by method name. The MetadataToken values are boxed ints, while TimeStamp is
		// a boxed long.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
									100686053
								},
								{
									"Assembly",
									new Dictionary<string, object>
									{
										{
											"Location",
											"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
										},
										{
											"TimeStamp",
											636754264449847543L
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
									100686054
								},
								{
									"Assembly",
									new Dictionary<string, object>
									{
										{
											"Location",
											"c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"
										},
										{
											"TimeStamp",
											636754264449847543L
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
	/// Single host import with pair 100675061 and 100675062.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ym(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675061,
						100675062
					}
				}
			})
		};
	}

	/// <summary>
	/// Host import with the vw pair, 100673704/100673705, identical to yh.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yn(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yn, the second of three consecutive methods, yn to yp, that reuse the vw pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yo(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yo, and the last of the yn-to-yp group.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yp(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100675645 and 100675646.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yq(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675645,
						100675646
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports: the host with 100675709/100675710, then IPasswordStore with
	/// 100675711/100675712.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yr(ComposablePartDefinition part)
	{
		// IPasswordStore has no Cardinality key and is written the same way as the host import, so
		// both are plain single-contract entries.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675709,
						100675710
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore"
				},
				{
					"Accessors",
					new int[]
					{
						100675711,
						100675712
					}
				}
			})
		};
	}

	/// <summary>
	/// Starts a run of thirty-one methods, ys through zw. Each returns the host import with pair
	/// 100675887/100675888, followed by a SystemTags import with 100675889/100675890.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ys(ComposablePartDefinition part)
	{
		// Neither dictionary has a Cardinality or metadata keys. The array holds them host first,
		// then SystemTags, and the four accessor integers run from 100675887 to 100675890 without
		// gaps.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as ys. The outer array has length two, so the SystemTags definition is at
	/// index 1.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yt(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yt; SystemTags is named as a concrete type in both the contract and the type
	/// identity.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yu(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two-element list as yu. Each call creates two dictionaries and two int arrays as well
	/// as the result array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yv(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yv. If the second CreateImportDefinition call throws, the partly filled array never
	/// reaches the caller, and the host definition already made is discarded with it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yw(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same host and SystemTags pair as yw; the second pair begins at 100675889, exactly one past
	/// the host's 100675888.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yx(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yx; the SystemTags pair 100675889/100675890 is used only in this run.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yy(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as yy, and the last y-prefixed member of the run, which continues at za.
	/// </summary>
	internal static IEnumerable<ImportDefinition> yz(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as yz. Editing the SystemTags contract here would take the same edit in the
	/// other thirty copies to keep them in step.
	/// </summary>
	internal static IEnumerable<ImportDefinition> za(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as za. Removing the host import would leave SystemTags at index 0 and the array length
	/// at one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zb(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same list as zb. Neither entry declares required metadata, so the two definitions differ
	/// only in contract, type identity and accessor pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zc(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zc. The host import shares its contract with most methods in the class but carries
	/// this run's own pair, 100675887/100675888.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zd(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as zd; the order of the CreateImportDefinition calls matches the order of
	/// the elements in the result.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ze(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as ze; the same part object goes to both CreateImportDefinition calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zf(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same list as zf; enumerating the result yields the host definition before the SystemTags
	/// one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zg(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zg. The two dictionaries are built independently and share no objects other than
	/// interned string literals.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zh(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as zh, differing from its neighbours in nothing but the method name.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zi(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zi; each of its two dictionaries has exactly three entries.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zj(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same list as zj. The SystemTags import declares no ZeroOrMore cardinality, unlike the
	/// IParseType import in xw.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zk(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zk; SystemTags is imported nowhere outside the ys-to-zw run.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zl(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as zl; both int arrays hold two elements, giving four integers per call.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zm(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zm; the lower SystemTags value, 100675889, sits at index 0 of its array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zn(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same list as zn; nothing in the method reads the result of the first call before making the
	/// second.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zo(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zo; the result stays a plain writable array and is not wrapped in a read-only
	/// collection.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zp(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as zp; two calls return different arrays holding equal dictionaries.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zq(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zq; renaming the SystemTags type would touch two literals here, ContractName and
	/// RequiredTypeIdentity.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zr(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same list as zr; its host dictionary is identical to the one in ys, pair included.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zs(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zs, three methods from the end of the run.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zt(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same two imports as zt. Both pairs are one apart: 100675888 − 100675887 = 1 and 100675890 −
	/// 100675889 = 1.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zu(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Same as zu, the second-to-last copy of this list.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zv(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Last method of the ys run; zx, which follows, returns to a single host import.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zw(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100675887,
						100675888
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Heap.SystemTags"
				},
				{
					"Accessors",
					new int[]
					{
						100675889,
						100675890
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with the vw pair 100673704/100673705, the last of the ten methods holding
	/// that pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zx(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100673704,
						100673705
					}
				}
			})
		};
	}

	/// <summary>
	/// Two imports without any host: MappingManager with 100676227/100676228, then
	/// PackageMappingManager with 100676229/100676230.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zy(ComposablePartDefinition part)
	{
		// PackageMappingManager also appears in vi and zz, each with its own pair; here it comes
		// second, after MappingManager.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.MappingManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.MappingManager"
				},
				{
					"Accessors",
					new int[]
					{
						100676227,
						100676228
					}
				}
			}),
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.PackageMappingManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.PackageMappingManager"
				},
				{
					"Accessors",
					new int[]
					{
						100676229,
						100676230
					}
				}
			})
		};
	}

	/// <summary>
	/// Imports only PackageMappingManager, with pair 100676289 and 100676290.
	/// </summary>
	internal static IEnumerable<ImportDefinition> zz(ComposablePartDefinition part)
	{
		// A one-element list with no host import, like vh and vm.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.PackageMappingManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.PackageMappingManager"
				},
				{
					"Accessors",
					new int[]
					{
						100676289,
						100676290
					}
				}
			})
		};
	}

	/// <summary>
	/// Imports only MappingManager, with pair 100676326 and 100676327; the only other method that
	/// imports MappingManager is zy.
	/// </summary>
	internal static IEnumerable<ImportDefinition> aaa(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.SourceMapping.MappingManager"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.SourceMapping.MappingManager"
				},
				{
					"Accessors",
					new int[]
					{
						100676326,
						100676327
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100676346 and 100676347.
	/// </summary>
	internal static IEnumerable<ImportDefinition> aab(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100676346,
						100676347
					}
				}
			})
		};
	}

	/// <summary>
	/// Single host import with pair 100676628 and 100676629.
	/// </summary>
	internal static IEnumerable<ImportDefinition> aac(ComposablePartDefinition part)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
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
						100676628,
						100676629
					}
				}
			})
		};
	}

	/// <summary>
	/// Imports only IBasicObjectConversionTransformer, as a ZeroOrMore collection with pair
	/// 100676690 and 100676691; this is the last import declared in the class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> aad(ComposablePartDefinition part)
	{
		// Like vv, this combines ZeroOrMore with no required metadata. Matching therefore rests on
		// contract and type identity alone, and under System.ComponentModel.Composition an empty
		// result still satisfies the import.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(part, new Dictionary<string, object>
			{
				{
					"ContractName",
					"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"
				},
				{
					"RequiredTypeIdentity",
					"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"
				},
				{
					"Cardinality",
					ImportCardinality.ZeroOrMore
				},
				{
					"Accessors",
					new int[]
					{
						100676690,
						100676691
					}
				}
			})
		};
	}
}
