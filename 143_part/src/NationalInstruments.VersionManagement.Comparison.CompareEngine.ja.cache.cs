/*
 * Builds composition export definitions for this assembly's parts entirely from literal data. Each
 * static method takes the ComposablePartDefinition it belongs to, builds a key/value map and
 * passes both to CachingStub0.CreateExportDefinition, then returns the results in an array. Every
 * map carries a ContractName, a nested Metadata map and an Accessors number; ha and hd also add a
 * MembertType entry. The nested maps come from StandardDictionaryGeneratorStub helpers fed flat
 * arrays of alternating keys and values, except in hk, which fills a Dictionary one entry at a
 * time. The class keeps no state, so the methods can be called in any order, and each call builds
 * new objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments;

/// <summary>
/// Holds only static methods and no fields, so there is nothing to initialize and nothing passes
/// from one call to the next. Each method stands alone and forwards its partDefinition argument
/// unchanged. The methods are internal, so only code inside this assembly can reach them.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Declares one IFeatureTogglesProvider export whose metadata describes two toggles at once.
	/// FeatureCategory, FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles,
	/// EnabledAtReadiness and UserVisibleAtReadiness are parallel two-element arrays. Index 0 of
	/// every array belongs to the first preference name and index 1 to the second. Adding or
	/// removing a toggle therefore means editing every one of these arrays at the same index.
	/// Weight and ExportTypeIdentity stay single values for the whole export.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The outer map goes through Triple because it has three key/value pairs (ContractName,
		// Metadata, Accessors). The metadata goes through Octonary because it has eight.
		// Throughout the file the helper's name matches the pair count: Singleton, Pair, Triple,
		// Quadruple, Octonary. A key added to a map therefore has to go with the helper for the
		// new count. RequiredFeatureToggles is typed IEnumerable<string>[], and each entry is an
		// empty string array, so neither toggle lists a prerequisite.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
				"Metadata",
				StandardDictionaryGeneratorStub.Octonary(new object[]
				{
					"Weight",
					0.0,
					"FeatureCategory",
					new string[]
					{
						null,
						null
					},
					"FeatureName",
					new string[]
					{
						null,
						null
					},
					"FeatureTogglePreferenceName",
					new string[]
					{
						"VersionManagement.FeatureToggle.ProjectCompareReport",
						"VersionManagement.FeatureToggle.NewLobbyLayout"
					},
					"RequiredFeatureToggles",
					new IEnumerable<string>[]
					{
						new string[0],
						new string[0]
					},
					"EnabledAtReadiness",
					new int[]
					{
						0,
						0
					},
					"UserVisibleAtReadiness",
					new int[]
					{
						2,
						2
					},
					"ExportTypeIdentity",
					"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"
				}),
				"Accessors",
				33554441
			}))
		};
	}

	/// <summary>
	/// Exports IEventSourceProvider and records CreationPolicy.Shared under the standard MEF
	/// creation-policy metadata key. That value asks a container to give every importer one common
	/// instance rather than a new one per import.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// ExportTypeIdentity repeats the contract name here, as in most methods of this file. The
		// only places where the two differ are ha, hd and hk. In those, the identity is a method
		// signature or a concrete type name instead of the contract.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Core.IEventSourceProvider",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Core.IEventSourceProvider",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.Shared
				}),
				"Accessors",
				33554443
			}))
		};
	}

	/// <summary>
	/// Registers an IEditorScreenCaptureGenerator whose SupportedEditorTypes metadata holds Type
	/// objects obtained with typeof. The listed edit control type is therefore checked when this
	/// code compiles, and a rename breaks the build instead of leaving a stale name. String-based
	/// metadata such as hn's DiagramType gets no such check.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"SupportedEditorTypes",
					new System.Type[]
					{
						typeof(NationalInstruments.Design.IconAndConnectorPaneDocumentEditControl),
						typeof(NationalInstruments.Design.IconAndConnectorPaneDocumentEditControl)
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"
				}),
				"Accessors",
				33554496
			}))
		};
	}

	/// <summary>
	/// This is the first of many exports under the ICompareWrapperFactory contract. Its metadata
	/// holds only ExportTypeIdentity, which is one pair and so goes through Singleton. Among these
	/// look-alike methods, the Accessors literal is the only data that differs from one to the
	/// next.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554584
			}))
		};
	}

	/// <summary>
	/// Exports IResultsSorter with no CreationPolicy pair, unlike dp and dt just around it. The
	/// metadata therefore records no sharing preference, and its single pair goes through
	/// Singleton.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ds(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter.IResultsSorter",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter.IResultsSorter"
				}),
				"Accessors",
				33554611
			}))
		};
	}

	/// <summary>
	/// Marks ICompareViewTemporaryConfiguration as Shared under the MEF creation-policy key, which
	/// asks for one instance per container. Every importer from the same container would then see
	/// the same configuration object. Switching the value to NonShared would ask for a separate
	/// instance for each import.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.ViewModel.Preferences.ICompareViewTemporaryConfiguration",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.ViewModel.Preferences.ICompareViewTemporaryConfiguration",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.Shared
				}),
				"Accessors",
				33554613
			}))
		};
	}

	/// <summary>
	/// Exports IComparableValueConverterManager with identity-only metadata. Its contract name is
	/// distinct from the IComparableValueConverter contract used by dv and hm, so a request for one
	/// never matches the other.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> du(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverterManager",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverterManager"
				}),
				"Accessors",
				33554621
			}))
		};
	}

	/// <summary>
	/// Exports one IComparableValueConverter. hm declares the same contract, so a request for this
	/// contract finds two candidates, one from each method. A consumer expecting exactly one match
	/// would see both.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverter",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverter"
				}),
				"Accessors",
				33554623
			}))
		};
	}

	/// <summary>
	/// Exports ICompareEngineManager with metadata carrying only the identity. There is no Weight
	/// or CreationPolicy pair to rank it against anything else.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.ICompareEngineManager",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.ICompareEngineManager"
				}),
				"Accessors",
				33554672
			}))
		};
	}

	/// <summary>
	/// Starts a long run of ICompareWrapperFactory exports whose bodies differ only in the
	/// Accessors literal. That literal rises by one from method to method: 33554685 here, 33554686
	/// in dy, and so on. No two methods in this file share an Accessors value, so a copied method
	/// needs a number of its own.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Each call allocates a new ExportDefinition array, new key/value arrays and a new
		// metadata map. Repeated calls therefore produce separate but identically built
		// definitions.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554685
			}))
		};
	}

	/// <summary>
	/// Identical in contract and metadata to dx, but built from its own call, so it produces a
	/// separate ExportDefinition. A collection import of ICompareWrapperFactory would receive one
	/// entry for each method in this run.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554686
			}))
		};
	}

	/// <summary>
	/// partDefinition is passed straight to CreateExportDefinition and never examined here.
	/// Whatever that helper requires of the argument is left to the caller.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554687
			}))
		};
	}

	/// <summary>
	/// The flat array alternates keys and values: ContractName, Metadata and Accessors sit at even
	/// indexes, each followed by its value. Inserting a key without its value would shift every
	/// later value into a key slot.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ea(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554688
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554689
			}))
		};
	}

	/// <summary>
	/// Nothing is cached in this class. Callers that want to reuse a definition have to keep the
	/// returned sequence themselves rather than calling this method again.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ec(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554690
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ed(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554691
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ee(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554692
			}))
		};
	}

	/// <summary>
	/// The signature promises only an IEnumerable&lt;ExportDefinition&gt;, and this method returns
	/// a one-element array. The same return type lets ha and hd hand back two definitions without
	/// any signature change.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ef(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554693
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554694
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554695
			}))
		};
	}

	/// <summary>
	/// ContractName and ExportTypeIdentity both spell out the wrapper factory interface name.
	/// Editing one without the other would leave this export's two type keys disagreeing.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ei(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554696
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ej(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554697
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ek(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554698
			}))
		};
	}

	/// <summary>
	/// The Accessors int literal is boxed into the object array together with the strings and the
	/// nested map. Anything that reads it back receives an object and has to unbox it as int.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> el(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554699
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> em(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554700
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> en(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554701
			}))
		};
	}

	/// <summary>
	/// No Weight key is given, so nothing in this metadata ranks the wrapper factories against one
	/// another. The preference tabs in gr, gt and gu, by contrast, each carry a distinct Weight.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554702
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ep(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554703
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554704
			}))
		};
	}

	/// <summary>
	/// The full System.* type names used throughout do not depend on the using directives at the
	/// top. The bodies would compile the same even if a local type with a matching short name
	/// existed.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> er(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554705
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> es(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554706
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> et(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554707
			}))
		};
	}

	/// <summary>
	/// Like its neighbours, this export records no CreationPolicy. Compare dt and hi, which record
	/// Shared and NonShared explicitly in their metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> eu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554708
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ev(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554709
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ew(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554710
			}))
		};
	}

	/// <summary>
	/// The ExportDefinition array is built with an initializer of exactly one element. Adding a
	/// second export for the same member means adding another CreateExportDefinition call inside
	/// this initializer, as ha and hd do.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ex(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554711
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ey(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554712
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ez(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554713
			}))
		};
	}

	/// <summary>
	/// Apart from its Accessors value, this method is identical to every other member of the
	/// wrapper factory run. Text searches for the contract name will list them all together.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554715
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554716
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554717
			}))
		};
	}

	/// <summary>
	/// The metadata map comes from Singleton with one key and one value: ExportTypeIdentity and the
	/// interface name. This is the smallest metadata shape used in this file.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554718
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554719
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ff(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554720
			}))
		};
	}

	/// <summary>
	/// Renaming the wrapper factory interface means updating two string literals in each method of
	/// this run. Those literals are the ContractName value and the ExportTypeIdentity value. No
	/// typeof ties them to the real type, so the compiler will not catch a stale name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554721
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554722
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554723
			}))
		};
	}

	/// <summary>
	/// The method name carries no meaning used by the code here. Only the data inside, chiefly the
	/// Accessors number, separates this export from its neighbours.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554724
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554725
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554726
			}))
		};
	}

	/// <summary>
	/// Keys are fixed string literals, so a misspelled key is silently a different key. The values
	/// it was meant to carry would then sit under a name nobody looks up.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554727
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554728
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554729
			}))
		};
	}

	/// <summary>
	/// This method reads no fields and has no side effects beyond allocating objects. It can be
	/// called from any thread without coordination within this class.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554730
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554731
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554732
			}))
		};
	}

	/// <summary>
	/// The key order inside the outer array matches every other method: ContractName, Metadata,
	/// Accessors. Keeping that order makes the methods easy to compare side by side.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554733
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ft(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554734
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554735
			}))
		};
	}

	/// <summary>
	/// The contract and the metadata are the same here as in dr and gn, which sit outside this
	/// consecutive run. The exports are grouped by what the code declares, not by where the methods
	/// appear.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554736
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554737
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554738
			}))
		};
	}

	/// <summary>
	/// The returned array is mutable. A caller that replaced its element would affect only that
	/// caller's own copy, since the next call builds a new array.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554739
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554740
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ga(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554741
			}))
		};
	}

	/// <summary>
	/// The Accessors value is the sole per-method literal, so it is the part to check first when
	/// two wrapper factory exports behave differently.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554742
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554743
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554744
			}))
		};
	}

	/// <summary>
	/// The metadata here holds nothing to tell one wrapper factory from another. No Weight, keyword
	/// or bound type appears, only the shared identity.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ge(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554745
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554746
			}))
		};
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554747
			}))
		};
	}

	/// <summary>
	/// This is the last method in the consecutive wrapper factory run. The next methods switch to
	/// other contracts, and gn returns to this contract later in the file.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554748
			}))
		};
	}

	/// <summary>
	/// Exports IDefinitionCompareEngineType with BindsToModelDefinitionType as a one-element string
	/// array naming TypeDefinition. go uses the same contract and key with two entries, which is
	/// why the value is an array even for a single binding.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.IDefinitionCompareEngineType",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"BindsToModelDefinitionType",
					new string[]
					{
						"NationalInstruments.MocCommon.Modeling.TypeDefinition"
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.IDefinitionCompareEngineType"
				}),
				"Accessors",
				33554751
			}))
		};
	}

	/// <summary>
	/// This is one of five IEditorScreenCaptureGenerator exports here, with dq, gk, hg and hh. Each
	/// lists its own edit control types in SupportedEditorTypes. This one names
	/// ControlDefinitionDocumentEditControl through typeof, in a one-element Type array.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"SupportedEditorTypes",
					new System.Type[]
					{
						typeof(NationalInstruments.MocCommon.Design.ControlDefinitionDocumentEditControl)
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"
				}),
				"Accessors",
				33554755
			}))
		};
	}

	/// <summary>
	/// Another screen-capture generator, this time for TypeDefinitionMemberEditControl. Its
	/// metadata shape matches gj's exactly, so only the Type in the array and the Accessors value
	/// differ.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"SupportedEditorTypes",
					new System.Type[]
					{
						typeof(NationalInstruments.MocCommon.Design.TypeDefinitionMemberEditControl)
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"
				}),
				"Accessors",
				33554758
			}))
		};
	}

	/// <summary>
	/// Exports IPushCommandContent bound through BindsToKeywords to a single keyword string. gm is
	/// identical except for its Accessors value, so two separate exports carry the same keyword.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Shell.IPushCommandContent",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"BindsToKeywords",
					new string[]
					{
						"StudioWindow"
					},
					"ExportTypeIdentity",
					"NationalInstruments.Shell.IPushCommandContent"
				}),
				"Accessors",
				33554765
			}))
		};
	}

	/// <summary>
	/// Same contract, keyword and metadata shape as gl. A consumer filtering by that keyword would
	/// find both exports, distinguished only by what their Accessors values point at.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Shell.IPushCommandContent",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"BindsToKeywords",
					new string[]
					{
						"StudioWindow"
					},
					"ExportTypeIdentity",
					"NationalInstruments.Shell.IPushCommandContent"
				}),
				"Accessors",
				33554766
			}))
		};
	}

	/// <summary>
	/// Returns to the ICompareWrapperFactory contract after unrelated exports. Nothing in this file
	/// groups exports by contract, so finding every wrapper factory means searching by contract
	/// name, not by position.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.CompareEngine.WrapperFactories.ICompareWrapperFactory"
				}),
				"Accessors",
				33554812
			}))
		};
	}

	/// <summary>
	/// Same contract as gi, but BindsToModelDefinitionType holds two strings. One is a type name;
	/// the other is a namespace-qualified name in braces form, the same form used for CompareTarget
	/// in gz, ha and hb. Both entries live in one array under one key.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> go(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.IDefinitionCompareEngineType",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"BindsToModelDefinitionType",
					new string[]
					{
						"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager",
						"{http://www.ni.com/PlatformFramework}Project"
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.IDefinitionCompareEngineType"
				}),
				"Accessors",
				33554830
			}))
		};
	}

	/// <summary>
	/// Exports IOnlineHelpSupport with a Weight of 1.0. Like the other Weight values except hc's,
	/// it is a double literal boxed into the metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.ContextualHelp.IOnlineHelpSupport",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"Weight",
					1.0,
					"ExportTypeIdentity",
					"NationalInstruments.ContextualHelp.IOnlineHelpSupport"
				}),
				"Accessors",
				33554831
			}))
		};
	}

	/// <summary>
	/// Exports an IUserPreferencesProvider with four metadata pairs, hence Quadruple. The pairs are
	/// Image (null), Weight 0.75, HasIncompleteFeatureToggles false and the identity. gs uses the
	/// same contract and the same four keys in a different order with Weight 0.65. Pair order does
	/// not change which keys are present.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Shell.IUserPreferencesProvider",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"Image",
					null,
					"Weight",
					0.75,
					"HasIncompleteFeatureToggles",
					false,
					"ExportTypeIdentity",
					"NationalInstruments.Shell.IUserPreferencesProvider"
				}),
				"Accessors",
				33554859
			}))
		};
	}

	/// <summary>
	/// This is one of three ICompareFiltersTab exports, with gt and gu, that differ only in Weight
	/// and Accessors: 0.45 here, 0.55 and 0.35 there. Each records NonShared under the MEF
	/// creation-policy key, asking for a new instance per import. That is why the metadata needs
	/// three pairs and Triple.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"Weight",
					0.45,
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.NonShared
				}),
				"Accessors",
				33554861
			}))
		};
	}

	/// <summary>
	/// Second IUserPreferencesProvider export. It carries the same keys as gq with Weight listed
	/// first and set to 0.65. Image stays null, and HasIncompleteFeatureToggles stays false.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Shell.IUserPreferencesProvider",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"Weight",
					0.65,
					"Image",
					null,
					"HasIncompleteFeatureToggles",
					false,
					"ExportTypeIdentity",
					"NationalInstruments.Shell.IUserPreferencesProvider"
				}),
				"Accessors",
				33554864
			}))
		};
	}

	/// <summary>
	/// Filters tab export with Weight 0.55, the highest of the three tab weights. It is otherwise
	/// identical to gr, including the NonShared creation policy.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"Weight",
					0.55,
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.NonShared
				}),
				"Accessors",
				33554866
			}))
		};
	}

	/// <summary>
	/// Filters tab export with Weight 0.35, the lowest of the three. Changing any of the three
	/// weights changes how they compare with one another, since they differ from each other only in
	/// this number.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"Weight",
					0.35,
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences.ICompareFiltersTab",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.NonShared
				}),
				"Accessors",
				33554869
			}))
		};
	}

	/// <summary>
	/// This is one of six ICompareViewDecorator exports, with gw, gx, hj, hl and ho. Each carries
	/// only the identity in its metadata, so they are told apart solely by their Accessors values.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"
				}),
				"Accessors",
				33554874
			}))
		};
	}

	/// <summary>
	/// Decorator export sharing gv's contract and metadata. Only its Accessors value is its own.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"
				}),
				"Accessors",
				33554875
			}))
		};
	}

	/// <summary>
	/// A third decorator export. Its Accessors value is not the one right after gw's, because
	/// neighbouring methods need not carry adjacent numbers.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"
				}),
				"Accessors",
				33554877
			}))
		};
	}

	/// <summary>
	/// Exports IRecentComparisonFilesManager with identity-only metadata and no creation policy
	/// recorded.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection.IRecentComparisonFilesManager",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection.IRecentComparisonFilesManager"
				}),
				"Accessors",
				33554894
			}))
		};
	}

	/// <summary>
	/// Exports an IEnvoyServiceFactory whose ProvidedInterface names ITargetCompilerServices. Its
	/// BindsToKeywords holds the braces-form CompareTarget name, the same string ha records as
	/// ModelDefinitionType. hb binds the same keyword for a different provided interface, so the
	/// two factories attach to one element kind.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"ProvidedInterface",
					new string[]
					{
						"NationalInstruments.Compiler.ITargetCompilerServices"
					},
					"BindsToKeywords",
					new string[]
					{
						"{http://www.ni.com/CompareEngine}CompareTarget"
					},
					"ExportTypeIdentity",
					"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
				}),
				"Accessors",
				33554895
			}))
		};
	}

	/// <summary>
	/// Produces two ExportDefinitions from one shape: the first under the XmlParserFactoryMethod
	/// contract, the second under ExportDefinitionFactory. Both carry the same Accessors value. The
	/// metadata is written out twice as separate array literals, so each definition gets its own
	/// map. XmlLocalName and XmlNamespace split the braces-form ModelDefinitionType into its local
	/// name and namespace, so all three must change together.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ha(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The outer map needs Quadruple because it adds MembertType set to MemberTypes.Method
		// beside ContractName, Metadata and Accessors. ExportTypeIdentity is written as a method
		// signature taking IElementCreateInfo, in line with that member kind rather than with the
		// contract name.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Quadruple(new object[]
			{
				"ContractName",
				"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"XmlLocalName",
					new string[]
					{
						"CompareTarget"
					},
					"XmlNamespace",
					new string[]
					{
						"http://www.ni.com/CompareEngine"
					},
					"ModelDefinitionType",
					"{http://www.ni.com/CompareEngine}CompareTarget",
					"ExportTypeIdentity",
					"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"
				}),
				"MembertType",
				System.Reflection.MemberTypes.Method,
				"Accessors",
				100666561
			})),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Quadruple(new object[]
			{
				"ContractName",
				"ExportDefinitionFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"XmlLocalName",
					new string[]
					{
						"CompareTarget"
					},
					"XmlNamespace",
					new string[]
					{
						"http://www.ni.com/CompareEngine"
					},
					"ModelDefinitionType",
					"{http://www.ni.com/CompareEngine}CompareTarget",
					"ExportTypeIdentity",
					"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"
				}),
				"MembertType",
				System.Reflection.MemberTypes.Method,
				"Accessors",
				100666561
			}))
		};
	}

	/// <summary>
	/// A second IEnvoyServiceFactory bound to the same CompareTarget keyword as gz. Its
	/// ProvidedInterface names ITargetInfoService instead, which is the only metadata value that
	/// separates it from gz.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"ProvidedInterface",
					new string[]
					{
						"NationalInstruments.SourceModel.Envoys.ITargetInfoService"
					},
					"BindsToKeywords",
					new string[]
					{
						"{http://www.ni.com/CompareEngine}CompareTarget"
					},
					"ExportTypeIdentity",
					"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
				}),
				"Accessors",
				33554897
			}))
		};
	}

	/// <summary>
	/// Exports IProjectInitialization with Weight 0.1f. Unlike every other Weight here, this one is
	/// a float literal. Code that unboxes this value has to unbox it as float, because unboxing to
	/// a different value type throws InvalidCastException.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.SourceModel.Envoys.IProjectInitialization",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"Weight",
					0.1f,
					"ExportTypeIdentity",
					"NationalInstruments.SourceModel.Envoys.IProjectInitialization"
				}),
				"Accessors",
				33554898
			}))
		};
	}

	/// <summary>
	/// Mirrors ha for the CompareDefinition element, but lists ExportDefinitionFactory first and
	/// XmlParserFactoryMethod second. ModelDefinitionType here is a type name: the CompareDocument
	/// string that hk also records. XmlNamespace is the same namespace that ha and he use. Both
	/// definitions share one Accessors value and each builds its own metadata map.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Quadruple(new object[]
			{
				"ContractName",
				"ExportDefinitionFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"ModelDefinitionType",
					"NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument",
					"XmlLocalName",
					new string[]
					{
						"CompareDefinition"
					},
					"XmlNamespace",
					new string[]
					{
						"http://www.ni.com/CompareEngine"
					},
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel.CompareDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"
				}),
				"MembertType",
				System.Reflection.MemberTypes.Method,
				"Accessors",
				100666576
			})),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Quadruple(new object[]
			{
				"ContractName",
				"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"ModelDefinitionType",
					"NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument",
					"XmlLocalName",
					new string[]
					{
						"CompareDefinition"
					},
					"XmlNamespace",
					new string[]
					{
						"http://www.ni.com/CompareEngine"
					},
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel.CompareDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"
				}),
				"MembertType",
				System.Reflection.MemberTypes.Method,
				"Accessors",
				100666576
			}))
		};
	}

	/// <summary>
	/// Exports INamespaceSchema, recording the same namespace string that ha and hd use for
	/// XmlNamespace, plus a SchemaVersion string. Shared is recorded under the MEF creation-policy
	/// key, asking for one schema instance per container. Four pairs make this a Quadruple.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> he(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.DynamicProperties.INamespaceSchema",
				"Metadata",
				StandardDictionaryGeneratorStub.Quadruple(new object[]
				{
					"NamespaceName",
					"http://www.ni.com/CompareEngine",
					"SchemaVersion",
					"4.5.0f0",
					"ExportTypeIdentity",
					"NationalInstruments.DynamicProperties.INamespaceSchema",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.Shared
				}),
				"Accessors",
				33554900
			}))
		};
	}

	/// <summary>
	/// Exports an IReportGenerator described by FileExtension and DocumentTypeName. The display
	/// name repeats the extension inside its pattern text, so changing the extension means editing
	/// both strings.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.Report.IReportGenerator",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"FileExtension",
					".html",
					"DocumentTypeName",
					"HTML (*.html)",
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.Report.IReportGenerator"
				}),
				"Accessors",
				33554906
			}))
		};
	}

	/// <summary>
	/// A screen-capture generator for ProjectDiffEditControl, referenced through typeof. hn names
	/// the same control by a string in DiagramType, so a rename is caught here by the compiler but
	/// not there.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"SupportedEditorTypes",
					new System.Type[]
					{
						typeof(NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare.ProjectDiffEditControl)
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"
				}),
				"Accessors",
				33554918
			}))
		};
	}

	/// <summary>
	/// A screen-capture generator for DiagramDocumentEditControl. It has the same shape as gj, gk
	/// and hg, each with a one-element Type array.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"SupportedEditorTypes",
					new System.Type[]
					{
						typeof(NationalInstruments.MocCommon.Design.DiagramDocumentEditControl)
					},
					"ExportTypeIdentity",
					"NationalInstruments.Comparison.Shell.IEditorScreenCaptureGenerator"
				}),
				"Accessors",
				33554919
			}))
		};
	}

	/// <summary>
	/// The contract here is a concrete CompareDocument class name rather than an interface, and
	/// ExportTypeIdentity repeats it. NonShared is recorded under the MEF creation-policy key,
	/// asking for a new instance for each import.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.Design.CompareDocument",
				"Metadata",
				StandardDictionaryGeneratorStub.Pair(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.Design.CompareDocument",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.NonShared
				}),
				"Accessors",
				33554927
			}))
		};
	}

	/// <summary>
	/// Another ICompareViewDecorator export with identity-only metadata, placed after the document
	/// exports rather than with gv, gw and gx.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"
				}),
				"Accessors",
				33554930
			}))
		};
	}

	/// <summary>
	/// Exports the compare document's document-and-file-type description under the
	/// ExportDocumentAndFileTypeKey contract, with ExportTypeIdentity naming CompareDocumentType
	/// instead. Rather than going through a StandardDictionaryGeneratorStub helper, its metadata is
	/// built as a Dictionary&lt;string, object&gt; with one Add per entry. The finished dictionary
	/// is then placed in the Metadata slot of an ordinary Triple map.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The capacity of 34 equals the number of Add calls below, so the dictionary is sized
		// once. More entries would still fit because Dictionary grows as needed. Add throws
		// ArgumentException on a repeated key, though, so every key here must stay unique. The
		// default string comparer is case-sensitive.
		System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(34);
		// Name and MenuName hold the same Japanese label text. They are separate keys, so changing
		// the displayed label means editing both.
		metadata.Add("Name", "比較(_C)");
		metadata.Add("MenuName", "比較(_C)");
		// This is the same CompareDocument type name that hd records as its ModelDefinitionType.
		// The two literals have to stay identical when either is renamed.
		metadata.Add("ModelDefinitionType", "NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument");
		// RelativeImportance is a double literal boxed as object, like most Weight values in this
		// file.
		metadata.Add("RelativeImportance", 0.1);
		// FileAssociationIcon, FileExtension and FileExtensionName are stored as empty strings
		// rather than left out. A lookup by any of these keys therefore finds an entry.
		metadata.Add("FileAssociationIcon", "");
		metadata.Add("FileExtension", "");
		metadata.Add("FileExtensionName", "");
		// FileDescription is a format placeholder referring to argument index 1, and
		// CommandLineArguments below uses index 0. The braces are not finished text and must
		// survive edits intact.
		metadata.Add("FileDescription", "{1}");
		metadata.Add("DynamicFileTypeSupport", false);
		// DefaultFileName is a Japanese display string, a separate literal from the Name and
		// MenuName label above.
		metadata.Add("DefaultFileName", "新規の比較");
		metadata.Add("Zipped", false);
		// RegistersFileExtension, RegisterAsDefaultEditor, AutoCreatesProject and CanEditInProject
		// are true. Zipped and DynamicFileTypeSupport above are false. All of them are stored as
		// boxed bool values.
		metadata.Add("RegistersFileExtension", true);
		metadata.Add("RegisterAsDefaultEditor", true);
		metadata.Add("CommandLineArguments", "openDocument {0}");
		metadata.Add("AutoCreatesProject", true);
		metadata.Add("CanEditInProject", true);
		// default(CodeReadiness) is that enum's zero value, whichever member, if any, carries it.
		// The same holds for UserCreatableAtReadiness and for default(UserAddableState) further
		// down.
		metadata.Add("CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness));
		// SmallImage and CreateNewSmallImage hold the identical cached-image XML text, and
		// CreateNewSmallImageResourcePath repeats the Uri attribute embedded in it. Replacing the
		// icon means updating all three so they keep referring to the same resource. The embedded
		// image data is carried as an opaque string.
		metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VersionManagement.Comparison.CompareEngine, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Images/CompareFiles_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAACASURBVDhPY/z//z8DDPiFRCE4WMCmNcsYoUwEABkAw77BkUAKwUfGMDkgvQBZnAlkCCGb0UA8UP0CKBtiACkA5A0gToBySTMA5FJkDBaE+gtI4Q8DdAxTS7IX0MGoAYPBAHBmAiUKUAqDJw4iAThzIScKcjDcBVBDiQKIbM3AAAB2t7FIejKTZgAAAABJRU5ErkJggg==]]></CachedImage>");
		metadata.Add("LargeImage", "");
		metadata.Add("CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VersionManagement.Comparison.CompareEngine, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Images/CompareFiles_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAACASURBVDhPY/z//z8DDPiFRCE4WMCmNcsYoUwEABkAw77BkUAKwUfGMDkgvQBZnAlkCCGb0UA8UP0CKBtiACkA5A0gToBySTMA5FJkDBaE+gtI4Q8DdAxTS7IX0MGoAYPBAHBmAiUKUAqDJw4iAThzIScKcjDcBVBDiQKIbM3AAAB2t7FIejKTZgAAAABJRU5ErkJggg==]]></CachedImage>");
		metadata.Add("CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.VersionManagement.Comparison.CompareEngine, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Images/CompareFiles_16x16.png");
		// The large and palette image keys hold empty strings while their ResourcePath
		// counterparts hold null. These are different values, so code reading them has to test
		// each entry the way it is stored.
		metadata.Add("CreateNewLargeImage", "");
		metadata.Add("CreateNewLargeImageResourcePath", null);
		metadata.Add("PaletteImage", "");
		metadata.Add("PaletteImageResourcePath", null);
		// UserCreatable is true, and the two readiness- and state-valued entries that follow are
		// enum defaults boxed as object.
		metadata.Add("UserCreatable", true);
		metadata.Add("UserAddable", default(NationalInstruments.Shell.UserAddableState));
		metadata.Add("UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness));
		// CreateNewCommandParent is stored as null. Dictionary.Add accepts null values and throws
		// only for a null key.
		metadata.Add("CreateNewCommandParent", null);
		// Of the four remaining flags, ProvidesOverlayHelp and Targetable are true while
		// Localizable and SingleThreaded are false.
		metadata.Add("ProvidesOverlayHelp", true);
		metadata.Add("Localizable", false);
		metadata.Add("Targetable", true);
		metadata.Add("SingleThreaded", false);
		// ExportTypeIdentity names CompareDocumentType, not the contract used below. This is one
		// of the three methods in this file where identity and contract differ.
		metadata.Add("ExportTypeIdentity", "NationalInstruments.Restricted.Comparison.CompareEngine.Design.CompareDocumentType");
		// The dictionary goes into the Metadata slot where other methods pass a helper-built map,
		// and this method does not touch it again afterwards.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
				"Metadata",
				metadata,
				"Accessors",
				33554933
			}))
		};
	}

	/// <summary>
	/// A decorator export placed after hk. Its metadata holds only the identity, so its Accessors
	/// value is all that separates it from the other ICompareViewDecorator exports.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"
				}),
				"Accessors",
				33554948
			}))
		};
	}

	/// <summary>
	/// The second IComparableValueConverter export, alongside dv. With both present, a request for
	/// this contract finds two matching exports.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverter",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter.IComparableValueConverter"
				}),
				"Accessors",
				33554951
			}))
		};
	}

	/// <summary>
	/// Exports IProvideViewModels with DiagramType given as a string naming ProjectDiffEditControl,
	/// the type hg references through typeof. PresentationTypes is an empty string rather than an
	/// array, and three pairs make this a Triple.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Shell.IProvideViewModels",
				"Metadata",
				StandardDictionaryGeneratorStub.Triple(new object[]
				{
					"DiagramType",
					"NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare.ProjectDiffEditControl",
					"PresentationTypes",
					"",
					"ExportTypeIdentity",
					"NationalInstruments.Shell.IProvideViewModels"
				}),
				"Accessors",
				33554959
			}))
		};
	}

	/// <summary>
	/// The last export in the class: one more ICompareViewDecorator with identity-only metadata. It
	/// brings that contract to six exports, told apart by their Accessors values.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ho(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Triple(new object[]
			{
				"ContractName",
				"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator",
				"Metadata",
				StandardDictionaryGeneratorStub.Singleton(new object[]
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator.ICompareViewDecorator"
				}),
				"Accessors",
				33554966
			}))
		};
	}
}
