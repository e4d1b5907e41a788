#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
	/// <summary>
	/// Used as both ContractName and RequiredTypeIdentity of every host import, so the two keys
	/// match, and changing it changes what every DefinitionsN method asks for.
	/// </summary>
	private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";

	/// <summary>
	/// Used for both keys of the second import in Definitions14 only.
	/// </summary>
	private const string LiteralFactoryContract = "NationalInstruments.MocCommon.SourceModel.ILiteralFactory";

	/// <summary>
	/// This location, the time stamp and the full name below are copied unchanged into the Assembly
	/// dictionary of each accessor that CreatePlatformFrameworkAccessors builds, and they are
	/// always passed together as one set.
	/// </summary>
	private const string PlatformFrameworkLocation = @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL";

	/// <summary>
	/// Stored as a long and placed under the TimeStamp key as is, with no conversion anywhere in
	/// this class.
	/// </summary>
	private const long PlatformFrameworkTimeStamp = 636728962362877436L;

	private const string PlatformFrameworkFullName = @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

	/// <summary>
	/// This set mirrors the PlatformFramework set above and is used only through
	/// CreatePanelCommonAccessors, which is reached from Definitions12 and Definitions15.
	/// </summary>
	private const string PanelCommonLocation = @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL";

	private const long PanelCommonTimeStamp = 636728962361208543L;

	private const string PanelCommonFullName = @"NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

	#region Instance helper methods

	/// <summary>
	/// Each DefinitionsN method uses the part definition only to pass it along, and the methods
	/// differ only in the tokens and the assembly their accessors point at. Definitions0 through 7,
	/// 9, 11, 13, 16 through 20, 22 and 27 all use the same token pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> Definitions0( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions1( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions2( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions3( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions4( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions5( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions6( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions7( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	/// <summary>
	/// Unlike most of these methods, this one passes a plain int array with no assembly dictionary.
	/// That works because CreateCompositionHostImport takes its accessors as object. The same form
	/// appears in Definitions10 and in both imports of Definitions14.
	/// </summary>
	internal static IEnumerable<ImportDefinition> Definitions8( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, new int[]{ 100663440, 100663441 } ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions9( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions10( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, new int[]{ 100664330, 100664331 } ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions11( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions12( ComposablePartDefinition composablePartDefinition )
	{
		// Points its token pair at the PanelCommon assembly instead of PlatformFramework.
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePanelCommonAccessors( 100665436, 100665437 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions13( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions14( ComposablePartDefinition composablePartDefinition )
	{
		// Returns two imports in a fixed order: the host import first, then the literal factory
		// import. Only the second sets a Cardinality key. Its value, ZeroOrMore, lets any number
		// of exports satisfy it, including none, while the host import leaves that key out.
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, new int[]{ 100664870, 100664871 } ), CachingStub0.CreateImportDefinition( composablePartDefinition, new Dictionary<string, object>()
		{
			{
				"ContractName",
				LiteralFactoryContract
			},
			{
				"RequiredTypeIdentity",
				LiteralFactoryContract
			},
			{
				"Cardinality",
				ImportCardinality.ZeroOrMore
			},
			{
				"Accessors",
				new int[]{ 100664872, 100664873 }
			}
		} ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions15( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePanelCommonAccessors( 100665942, 100665943 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions16( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions17( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions18( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions19( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions20( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions21( ComposablePartDefinition composablePartDefinition )
	{
		// Uses a PlatformFramework token pair other than the shared one. Definitions23 and 26
		// share a further pair, and 24 and 25 each have their own.
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100682653, 100682654 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions22( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions23( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100692531, 100692532 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions24( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100695057, 100695058 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions25( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100695140, 100695141 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions26( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100692531, 100692532 ) ) };
	}

	internal static IEnumerable<ImportDefinition> Definitions27( ComposablePartDefinition composablePartDefinition )
	{
		return new ImportDefinition[]{ CreateCompositionHostImport( composablePartDefinition, CreatePlatformFrameworkAccessors( 100686051, 100686052 ) ) };
	}

	#endregion

	/// <summary>
	/// Wraps the host contract and the given accessors into a three-key dictionary. The accessors
	/// parameter is typed object so that both a dictionary and an int array can be passed, and the
	/// value is stored as given, with no check for null or shape.
	/// </summary>
	private static ImportDefinition CreateCompositionHostImport( ComposablePartDefinition composablePartDefinition, object accessors )
	{
		return CachingStub0.CreateImportDefinition( composablePartDefinition, new Dictionary<string, object>()
		{
			{
				"ContractName",
				CompositionHostContract
			},
			{
				"RequiredTypeIdentity",
				CompositionHostContract
			},
			{
				"Accessors",
				accessors
			}
		} );
	}

	/// <summary>
	/// Binds a token pair to the PlatformFramework constants. For example, (100686051, 100686052)
	/// gives key "0" with MetadataToken 100686051 and key "1" with MetadataToken 100686052, each
	/// with the same Assembly contents.
	/// </summary>
	private static Dictionary<string, object> CreatePlatformFrameworkAccessors( int firstToken, int secondToken )
	{
		return CreateAccessors( firstToken, secondToken, PlatformFrameworkLocation, PlatformFrameworkTimeStamp, PlatformFrameworkFullName );
	}

	/// <summary>
	/// Same as CreatePlatformFrameworkAccessors but with the PanelCommon constants.
	/// </summary>
	private static Dictionary<string, object> CreatePanelCommonAccessors( int firstToken, int secondToken )
	{
		return CreateAccessors( firstToken, secondToken, PanelCommonLocation, PanelCommonTimeStamp, PanelCommonFullName );
	}

	/// <summary>
	/// The keys are the strings "0" and "1", not integers, and the argument order decides which
	/// token lands under which key, so swapping the arguments swaps the entries. Each accessor gets
	/// its own Assembly dictionary, even though the contents are equal.
	/// </summary>
	private static Dictionary<string, object> CreateAccessors( int firstToken, int secondToken, string location, long timeStamp, string fullName )
	{
		return new Dictionary<string, object>()
		{
			{
				"0",
				CreateAccessor( firstToken, location, timeStamp, fullName )
			},
			{
				"1",
				CreateAccessor( secondToken, location, timeStamp, fullName )
			}
		};
	}

	/// <summary>
	/// Produces one accessor, with the token at the top level and the assembly identity nested
	/// under Assembly. The token and time stamp are stored boxed as int and long inside
	/// object-typed values.
	/// </summary>
	private static Dictionary<string, object> CreateAccessor( int metadataToken, string location, long timeStamp, string fullName )
	{
		return new Dictionary<string, object>()
		{
			{
				"MetadataToken",
				metadataToken
			},
			{
				"Assembly",
				new Dictionary<string, object>()
				{
					{
						"Location",
						location
					},
					{
						"TimeStamp",
						timeStamp
					},
					{
						"FullName",
						fullName
					}
				}
			}
		};
	}
}

#pragma warning restore 1591
