/// <summary>
/// Builds fixed MEF export definitions for a set of search, palette, command and project parts.
/// Each method takes the part's ComposablePartDefinition and returns a new ExportDefinition array.
/// Every element comes from CachingStub0.CreateExportDefinition, which gets the contract name, a
/// metadata table and an Accessors number as alternating key and value arguments. The methods read
/// only their parameter and literals, share no state, can be called in any order, and allocate
/// fresh arrays on every call. Most methods emit a concrete contract paired with a
/// metadata-interface contract whose metadata is identical apart from ExportTypeIdentity. Each
/// method has its own Accessors value and repeats it in every entry it returns.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Describes the palette's non-persistent index generator under the Palette::All category. The
	/// result holds two entries: IndexGeneratorNonPersistent and its IIndexMetadata view.
	/// Index-generator metadata uses the singular keys Category and DisplayName, while search
	/// exports use the plural array keys Categories and DisplayNames. Code that reads one shape
	/// will not find the other's keys. This is the only index generator here whose DisplayName is
	/// passed as null. Its client id appears in no other method of this class.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetPaletteIndexGeneratorExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Both entries repeat the same Category, ClientIds, Weight and Accessors value 33554436,
		// so edit them together. The 1d suffix keeps Weight a boxed double, matching the 0.4 or
		// 0.7 used elsewhere. A plain 1 would box an int, and unboxing that as double throws
		// InvalidCastException. There is no creation-policy entry here, unlike the search and
		// hit-action exports.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Palette::All", "DisplayName", null, "ClientIds", (object)new string[]
			{
				"{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33554436)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IIndexMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Palette::All", "DisplayName", null, "ClientIds", (object)new string[]
			{
				"{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33554436))
		};
	}

	/// <summary>
	/// Describes the attached text-search plugin, exported both as AttachedSearchBase and as its
	/// ISearchMetadata view. Its category string TextSearchAttachedPlugin is used by no other
	/// export in this class. Its metadata carries IndexManager 0 and Weight 1, in the same key
	/// layout that the package-manager, reference, online-help and command search exports use.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetTextSearchAttachedExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// DisplayNames is an empty string array built with new List<string>().ToArray(), not null,
		// so code that enumerates it sees zero items without a null check. The three ClientIds are
		// exactly the ids that other exports list one at a time: 823C210B with the document index
		// generators, 7D4F3A7A with reference search and the project text and object generators,
		// and C4421260 with package-manager, online-help and command search and the project-files
		// generator. NonShared makes MEF give each import its own instance.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.AttachedSearchBase", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"TextSearchAttachedPlugin"
			}, "DisplayNames", (object)new global::System.Collections.Generic.List<string>().ToArray(), "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{823C210B-5109-4591-BD22-5BEBF4A381C0}",
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.AttachedSearchBase", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554437)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.ISearchMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"TextSearchAttachedPlugin"
			}, "DisplayNames", (object)new global::System.Collections.Generic.List<string>().ToArray(), "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{823C210B-5109-4591-BD22-5BEBF4A381C0}",
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554437))
		};
	}

	/// <summary>
	/// Describes the palette's hit actions, exported as HitActions and as IHitActionsMetadata under
	/// the category Palette::All. The palette index generator uses the same string, but under its
	/// singular Category key rather than this Categories array.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetPaletteHitActionsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Hit-action metadata carries only Categories, ExportTypeIdentity and a creation policy,
		// with no Weight, ClientIds or DisplayNames. Shared means one instance serves every
		// matching import in a container. ExportTypeIdentity is the MEF type-identity value that
		// an import's required type is compared against.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.HitActions", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Palette::All"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554445)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Palette::All"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554445))
		};
	}

	/// <summary>
	/// Describes the hit actions for the Package Manager category. GetPackageManagerSearchExports
	/// uses the same category string, so the two exports line up only while both spellings match
	/// exactly, including the space.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetPackageManagerHitActionsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The two entries differ only in contract name and ExportTypeIdentity. Both reuse
		// Accessors value 33554446 and the Shared policy.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.HitActions", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Package Manager"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554446)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Package Manager"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554446))
		};
	}

	/// <summary>
	/// Describes the Package Manager search source, exported as SearchBase and its ISearchMetadata
	/// view. It has a Japanese DisplayNames entry, Weight 0.7 and the single client id C4421260.
	/// Among the search exports, 0.7 is the highest weight below the 1 used by reference and
	/// attached text search.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetPackageManagerSearchExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Weight is written 0.7, which the compiler types as double, so it boxes the same way as
		// 1d elsewhere. NonShared gives each importer a separate search instance, unlike the
		// Shared hit-action objects for the same category. IndexManager is passed as a boxed int
		// 0.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.SearchBase", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Package Manager"
			}, "DisplayNames", (object)new string[]
			{
				"使用可能なパッケージ"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.7, "ExportTypeIdentity", (object)"NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554447)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.ISearchMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Package Manager"
			}, "DisplayNames", (object)new string[]
			{
				"使用可能なパッケージ"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.7, "ExportTypeIdentity", (object)"NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554447))
		};
	}

	/// <summary>
	/// Describes the Reference search source. It is tied to client id 7D4F3A7A, the id the project
	/// text and object index generators also use, and it has Weight 1. The Reference category also
	/// appears in the category list of GetProjectHitActionsExports, not in a hit-action export of
	/// its own.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetReferenceSearchExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The DisplayNames entry holds that literal text as shown and is not looked up here.
		// Whatever resolves it happens outside this method. Both entries repeat it along with
		// Accessors value 33554448.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.SearchBase", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Reference"
			}, "DisplayNames", (object)new string[]
			{
				"?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554448)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.ISearchMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Reference"
			}, "DisplayNames", (object)new string[]
			{
				"?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554448))
		};
	}

	/// <summary>
	/// Describes hit actions for the Online Help category, paired by category string with
	/// GetOnlineHelpSearchExports.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetOnlineHelpHitActionsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The shape is the same as the other hit-action methods: Categories, type identity,
		// Shared, and one Accessors value (33554449) repeated in both entries.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.HitActions", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Online Help"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554449)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Online Help"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554449))
		};
	}

	/// <summary>
	/// Describes the Online Help search source with a Japanese display name, Weight 0.6 and client
	/// id C4421260. That places it between package-manager search at 0.7 and command search at 0.1.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetOnlineHelpSearchExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Both the SearchBase entry and the ISearchMetadata entry must carry the same weight and
		// display name, because they are written out separately here. NonShared matches the other
		// search exports.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.SearchBase", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Online Help"
			}, "DisplayNames", (object)new string[]
			{
				"オンラインマニュアル"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.6, "ExportTypeIdentity", (object)"NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554451)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.ISearchMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Online Help"
			}, "DisplayNames", (object)new string[]
			{
				"オンラインマニュアル"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.6, "ExportTypeIdentity", (object)"NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554451))
		};
	}

	/// <summary>
	/// Describes hit actions for the Command category, paired by category string with
	/// GetCommandSearchExports.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCommandHitActionsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Shared, with Accessors value 33554453 in both entries. There are no other metadata keys.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.HitActions", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Command"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554453)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Command"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554453))
		};
	}

	/// <summary>
	/// Describes the Command search source with a Japanese display name and client id C4421260. Its
	/// Weight of 0.1 is the smallest weight anywhere in this class, below 0.4, 0.55, 0.6, 0.7 and
	/// 1.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCommandSearchExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Both entries carry the same metadata, with NonShared as the creation policy and
		// Accessors value 33554454.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.SearchBase", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Command"
			}, "DisplayNames", (object)new string[]
			{
				"メニュー/ツールバー"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.1, "ExportTypeIdentity", (object)"NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554454)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.ISearchMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.h("Categories", (object)new string[]
			{
				"Command"
			}, "DisplayNames", (object)new string[]
			{
				"メニュー/ツールバー"
			}, "IndexManager", (object)0, "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.1, "ExportTypeIdentity", (object)"NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554454))
		};
	}

	/// <summary>
	/// Exports IEventSourceProvider as one entry with no separate metadata-view contract. Its
	/// metadata holds only the type identity and the Shared policy.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetEventSourceProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The metadata table here gets two key and value pairs. The single element means an
		// importer of IEventSourceProvider matches exactly one export from this part.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Core.IEventSourceProvider", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554457))
		};
	}

	/// <summary>
	/// Exports IFindProviderFactory as one entry whose metadata holds only ExportTypeIdentity.
	/// There is no creation-policy key, unlike the exports that state Shared or NonShared.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetFindProviderFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors value 33554468 belongs to this method alone.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IFindProviderFactory", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.Search.IFindProviderFactory"), "Accessors", (object)33554468))
		};
	}

	/// <summary>
	/// Exports IFindReplaceControlProvider as a single Shared entry, so one instance serves all
	/// matching imports within a container.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetFindReplaceControlProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The metadata has two pairs, type identity and creation policy, in the same layout as the
		// event-source and find-settings exports.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IFindReplaceControlProvider", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Shell.IFindReplaceControlProvider", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554470))
		};
	}

	/// <summary>
	/// Exports IPushCommandContent tagged with the keyword StudioWindow.
	/// GetSecondStudioWindowCommandContentExports produces the same contract and keyword and
	/// differs only in its Accessors value. An importer collecting this contract therefore receives
	/// both.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetStudioWindowCommandContentExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// BindsToKeywords is a one-element string array rather than a single string. Adding
		// keywords means growing this array. There is no creation-policy key.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IPushCommandContent", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("BindsToKeywords", (object)new string[]
			{
				"StudioWindow"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554471))
		};
	}

	/// <summary>
	/// Exports one source under two contracts, IFindSettings and IOverridableFindSettings. Both are
	/// Shared and both carry Accessors value 33554474.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetFindSettingsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// There is no shared metadata beyond type identity and creation policy, so the two entries
		// are told apart only by contract name and ExportTypeIdentity.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IFindSettings", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Search.IFindSettings", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554474)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554474))
		};
	}

	/// <summary>
	/// Exports IProvideCategoryViewModels as one entry whose metadata holds only
	/// ExportTypeIdentity, with no creation policy or other keys.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCategoryViewModelsProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors value 33554499 is unique to this method.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels"), "Accessors", (object)33554499))
		};
	}

	/// <summary>
	/// Produces the same IPushCommandContent contract and StudioWindow keyword as
	/// GetStudioWindowCommandContentExports, with Accessors value 33554503 instead of 33554471.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetSecondStudioWindowCommandContentExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Keep the keyword spelled identically to the other StudioWindow export, so both carry the
		// same tag.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IPushCommandContent", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("BindsToKeywords", (object)new string[]
			{
				"StudioWindow"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554503))
		};
	}

	/// <summary>
	/// Exports IPushCommandContent with no BindsToKeywords entry at all. Code that reads that key
	/// from this export's metadata finds nothing, unlike the two StudioWindow exports.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCommandContentExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The metadata has only ExportTypeIdentity, with Accessors value 33554513.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IPushCommandContent", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554513))
		};
	}

	/// <summary>
	/// Exports FrequentSearchManager under a contract named after a concrete class, as a single
	/// Shared entry.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetFrequentSearchManagerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Shared gives every importer in the container the same instance.
		// LocalPaletteSearchProvider, by contrast, is NonShared.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554516))
		};
	}

	/// <summary>
	/// Exports LocalPaletteSearchProvider as a single NonShared entry, so each import receives a
	/// separate instance.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetLocalPaletteSearchProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The metadata layout is type identity plus creation policy, with Accessors value
		// 33554517.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554517))
		};
	}

	/// <summary>
	/// Exports IDockedPaletteOverlayElementFactory as a single entry with only ExportTypeIdentity
	/// in its metadata.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetDockedPaletteOverlayElementFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// There is no creation-policy key, and the Accessors value is 33554522.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Design.IDockedPaletteOverlayElementFactory", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.Design.IDockedPaletteOverlayElementFactory"), "Accessors", (object)33554522))
		};
	}

	/// <summary>
	/// Exports QuickDropModel under its concrete class name as a single Shared entry.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetQuickDropModelExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Shared means one QuickDropModel instance serves all its importers in a container.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554527))
		};
	}

	/// <summary>
	/// Exports IUserPreferencesProvider with Image passed as null, Weight 0.55 and
	/// HasIncompleteFeatureToggles false. It has no creation-policy key.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetUserPreferencesProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// 0.55 boxes as a double and false as a bool. Code that unboxes these values must use
		// exactly those types: unboxing the weight as float, or the flag as int, throws
		// InvalidCastException.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", (object)global::StandardDictionaryGeneratorStub.e("Image", null, "Weight", (object)0.55, "HasIncompleteFeatureToggles", (object)false, "ExportTypeIdentity", (object)"NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (object)33554528))
		};
	}

	/// <summary>
	/// Describes hit actions covering both Document Text Content and Document Object Content. These
	/// are the categories that GetDocumentTextIndexGeneratorExports and
	/// GetDocumentObjectIndexGeneratorExports register under. The result has three entries: one
	/// HitActions entry followed by two IHitActionsMetadata entries.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetDocumentHitActionsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Every entry repeats the same two-category array, the Shared policy and Accessors value
		// 33554534. Changing the categories means editing each entry.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.HitActions", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Document Text Content",
				"Document Object Content"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554534)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Document Text Content",
				"Document Object Content"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554534)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Document Text Content",
				"Document Object Content"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554534))
		};
	}

	/// <summary>
	/// Describes hit actions for four categories: Project Text Content, Project Object Content,
	/// Project Files and Reference. These match the project text, object and files index generators
	/// and the Reference search source. The result holds one HitActions entry followed by four
	/// IHitActionsMetadata entries, five in all.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectHitActionsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// All five entries repeat the same four-string category array, the Shared policy and
		// Accessors value 33554535. Adding a category means editing every copy.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.HitActions", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Project Text Content",
				"Project Object Content",
				"Project Files",
				"Reference"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554535)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Project Text Content",
				"Project Object Content",
				"Project Files",
				"Reference"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554535)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Project Text Content",
				"Project Object Content",
				"Project Files",
				"Reference"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554535)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Project Text Content",
				"Project Object Content",
				"Project Files",
				"Reference"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554535)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IHitActionsMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.d("Categories", (object)new string[]
			{
				"Project Text Content",
				"Project Object Content",
				"Project Files",
				"Reference"
			}, "ExportTypeIdentity", (object)"NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554535))
		};
	}

	/// <summary>
	/// Exports IEnvoyLoader as a single entry with only ExportTypeIdentity in its metadata.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetEnvoyLoaderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// There is no creation-policy key, and the Accessors value is 33554538.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader"), "Accessors", (object)33554538))
		};
	}

	/// <summary>
	/// Describes the Project Files non-persistent index generator with a Japanese DisplayName,
	/// client id C4421260 and Weight 0.4. Its category is listed among those handled by
	/// GetProjectHitActionsExports.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectFilesIndexGeneratorExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// It uses the singular Category and DisplayName keys of the index-generator layout. Both
		// entries repeat the metadata and Accessors value 33554539.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Project Files", "DisplayName", (object)"ファイル", "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.4, "ExportTypeIdentity", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33554539)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IIndexMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Project Files", "DisplayName", (object)"ファイル", "ClientIds", (object)new string[]
			{
				"{C4421260-2122-48A1-B7A8-3910667D2D0A}"
			}, "Weight", (object)0.4, "ExportTypeIdentity", (object)"NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33554539))
		};
	}

	/// <summary>
	/// Exports SearchableDirtyFileInfo under its concrete class name as a single Shared entry.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetSearchableDirtyFileInfoExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Shared gives every importer in a container the same SearchableDirtyFileInfo instance.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "Metadata", (object)global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", (object)"NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554540))
		};
	}

	/// <summary>
	/// Exports an IEnvoyServiceFactory bound to the ProjectDataManager model definition type
	/// through BindsToModelDefinitionType. GetDefinitionReferenceEnvoyServiceExports has the same
	/// metadata but binds through a keyword instead.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectDataManagerEnvoyServiceExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Every metadata value other than ExportTypeIdentity is passed as an array.
		// ProvidedInterface holds two strings, the first empty. ImmediateBind and
		// MustSignalModelLoadedFromUIThread each hold one true, and BindsToModelDefinitionType
		// holds one type name.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("ProvidedInterface", (object)new string[]
			{
				"",
				"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
			}, "ImmediateBind", (object)new bool[]
			{
				true
			}, "MustSignalModelLoadedFromUIThread", (object)new bool[]
			{
				true
			}, "BindsToModelDefinitionType", (object)new string[]
			{
				"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"
			}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554548))
		};
	}

	/// <summary>
	/// Exports an IEnvoyServiceFactory bound through BindsToKeywords to DefinitionReference. Its
	/// ProvidedInterface, ImmediateBind and MustSignalModelLoadedFromUIThread arrays match the
	/// ProjectDataManager export exactly.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetDefinitionReferenceEnvoyServiceExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Only the binding key differs from GetProjectDataManagerEnvoyServiceExports, so changes
		// to the shared arrays are needed in both methods.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("ProvidedInterface", (object)new string[]
			{
				"",
				"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
			}, "ImmediateBind", (object)new bool[]
			{
				true
			}, "MustSignalModelLoadedFromUIThread", (object)new bool[]
			{
				true
			}, "BindsToKeywords", (object)new string[]
			{
				"DefinitionReference"
			}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554550))
		};
	}

	/// <summary>
	/// Describes the Document Text Content index generator with client id 823C210B and Weight 1.
	/// Its Japanese DisplayName is the same string GetDocumentObjectIndexGeneratorExports uses.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetDocumentTextIndexGeneratorExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The category string matches one of the two listed in GetDocumentHitActionsExports. Both
		// entries repeat Accessors value 33554554.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Document Text Content", "DisplayName", (object)"ドキュメント内で検索", "ClientIds", (object)new string[]
			{
				"{823C210B-5109-4591-BD22-5BEBF4A381C0}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33554554)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IIndexMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Document Text Content", "DisplayName", (object)"ドキュメント内で検索", "ClientIds", (object)new string[]
			{
				"{823C210B-5109-4591-BD22-5BEBF4A381C0}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33554554))
		};
	}

	/// <summary>
	/// Describes the Document Object Content index generator. It mirrors the document text
	/// generator, with the same client id, display name and Weight 1, and differs in category and
	/// Accessors value.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetDocumentObjectIndexGeneratorExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors value 33554555 is repeated in both the IndexGeneratorNonPersistent entry and
		// the IIndexMetadata entry.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Document Object Content", "DisplayName", (object)"ドキュメント内で検索", "ClientIds", (object)new string[]
			{
				"{823C210B-5109-4591-BD22-5BEBF4A381C0}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33554555)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IIndexMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Document Object Content", "DisplayName", (object)"ドキュメント内で検索", "ClientIds", (object)new string[]
			{
				"{823C210B-5109-4591-BD22-5BEBF4A381C0}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33554555))
		};
	}

	/// <summary>
	/// Describes the Project Text Content index generator with client id 7D4F3A7A, which it shares
	/// with Reference search. It has Weight 1 and the same Japanese DisplayName as the project
	/// object generator.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectTextIndexGeneratorExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The category is one of the four in GetProjectHitActionsExports. Both entries carry
		// Accessors value 33554557.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Project Text Content", "DisplayName", (object)"このプロジェクト内", "ClientIds", (object)new string[]
			{
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33554557)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IIndexMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Project Text Content", "DisplayName", (object)"このプロジェクト内", "ClientIds", (object)new string[]
			{
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33554557))
		};
	}

	/// <summary>
	/// Describes the Project Object Content index generator. It mirrors the project text generator
	/// except for its category and Accessors value 33554558.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectObjectIndexGeneratorExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Both entries repeat the metadata, so a change to the display name or weight has to be
		// made twice.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Project Object Content", "DisplayName", (object)"このプロジェクト内", "ClientIds", (object)new string[]
			{
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33554558)),
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Search.IIndexMetadata", "Metadata", (object)global::StandardDictionaryGeneratorStub.f("Category", (object)"Project Object Content", "DisplayName", (object)"このプロジェクト内", "ClientIds", (object)new string[]
			{
				"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"
			}, "Weight", (object)1d, "ExportTypeIdentity", (object)"NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33554558))
		};
	}

	/// <summary>
	/// Exports IProvideProjectInformation as a single entry with only ExportTypeIdentity in its
	/// metadata.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectInformationProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// There is no creation-policy key, and the Accessors value is 33554559.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"), "Accessors", (object)33554559))
		};
	}

	/// <summary>
	/// Exports IProjectExplorerInitialization as a single entry with only ExportTypeIdentity in its
	/// metadata.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetProjectExplorerInitializationExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors value 33554560 is the largest in this class and, like every other Accessors
		// value here, is used by no other method.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", (object)global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", (object)33554560))
		};
	}
}
