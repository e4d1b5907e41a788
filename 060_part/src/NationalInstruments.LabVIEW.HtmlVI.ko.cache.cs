/*
 * Builds export definitions from literal contract and metadata values, with no reflection or
 * computation beyond assembling those values. Each static method of ExportsDefinitions0 takes a
 * ComposablePartDefinition and returns a one-element array. That array's only item is what
 * CachingStub0.CreateExportDefinition returns when given a contract name, a metadata set and an
 * Accessors number. The methods keep no state and never call one another, so they can be invoked
 * in any order and any number of times. They are linked only by repeated strings that must match
 * wherever they recur: the catalog item name, the kind name, the HTMLVirtualInstrument model type,
 * the two schema namespaces and the compiler-service keyword.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

/// <summary>
/// Has no fields, and every member is an independent factory whose only input is its partDefinition
/// argument. The StandardDictionaryGeneratorStub calls receive their arguments as alternating
/// string keys and values. In every call shown, the letter of the call tracks how many pairs it
/// receives: b one, c two, d three, e four, f five, i eight, j nine. Keep that match when adding or
/// removing a pair. al and be build a Dictionary directly instead, because they carry 25 and 35
/// entries. Each method passes its own Accessors number, and nothing here derives that number, so
/// it must travel with its export unchanged.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Declares a feature-toggle provider whose metadata arrays are parallel and each three long.
	/// Index k of FeatureCategory, FeatureName, FeatureTogglePreferenceName,
	/// RequiredFeatureToggles, EnabledAtReadiness and UserVisibleAtReadiness together describe
	/// toggle k. For example, index 0 has category WebVIs, a readable name, preference
	/// WebVIsOnNativeTarget, no required toggles, EnabledAtReadiness -1 and UserVisibleAtReadiness
	/// 2. Indexes 1 and 2 have null category and name and EnabledAtReadiness 0. Adding a toggle
	/// means growing all six arrays together; Weight is a single scalar shared by all of them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ah(ComposablePartDefinition partDefinition)
	{
		// RequiredFeatureToggles holds empty string arrays rather than nulls, so each of the three
		// toggles has a present but empty dependency list. Its outer array length must equal the
		// three preference names.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", (object)StandardDictionaryGeneratorStub.i("Weight", (object)0.0, "FeatureCategory", (object)new string[3]
		{
			"WebVIs",
			(string)null,
			(string)null
		}, "FeatureName", (object)new string[3]
		{
			"Allow the use of WebVIs on a native (PC) target",
			(string)null,
			(string)null
		}, "FeatureTogglePreferenceName", (object)new string[3]
		{
			"HtmlVI.FeatureToggle.WebVIsOnNativeTarget",
			"HtmlVI.FeatureToggle.AutoInjectJSLibraryDependencies",
			"HtmlVI.FeatureToggle.HtmlSourceDialog"
		}, "RequiredFeatureToggles", (object)new IEnumerable<string>[3]
		{
			(IEnumerable<string>)new string[0],
			(IEnumerable<string>)new string[0],
			(IEnumerable<string>)new string[0]
		}, "EnabledAtReadiness", (object)new int[3]
		{
			-1,
			0,
			0
		}, "UserVisibleAtReadiness", (object)new int[3]
		{
			2,
			2,
			2
		}, "ExportTypeIdentity", (object)"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)33554438))
		};
	}

	/// <summary>
	/// Declares the catalog item for the HTMLVirtualInstrument model. Keys, Types and
	/// SerializedValues are nested parallel arrays: one outer entry holding three inner ones. Each
	/// key is paired by position with a type and a text value: the model-type key with string and
	/// the full HTMLVirtualInstrument name, the qualified-name key with string and Function.gviweb,
	/// and AlwaysCreateProcess with bool and False. MetadataErrorMessages has one entry, matching
	/// the single outer entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ai(ComposablePartDefinition partDefinition)
	{
		// ExpandedItemName is the same string al gives as FullyQualifiedCatalogItemName, and
		// ExpandedKindName is the same string aj exports as FullyQualifiedKindName. The bool value
		// is written as the text False beside typeof(bool), so every SerializedValues entry is a
		// string whose type is given by the Types slot at the same position.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", (object)StandardDictionaryGeneratorStub.j("AccessModifier", (object)CatalogAccessModifier.Published, "ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/HTMLVi}TopLevelHTMLViCatalogItem", "ExpandedKindName", (object)"{http://www.ni.com/SystemDesigner/HTMLVi}Process.HTMLVi", "ErrorMessage", (object)null, "Keys", (object)new IEnumerable<string>[1]
		{
			(IEnumerable<string>)new string[3]
			{
				"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName",
				"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString",
				"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"
			}
		}, "Types", (object)new IEnumerable<Type>[1]
		{
			(IEnumerable<Type>)new Type[3]
			{
				typeof(string),
				typeof(string),
				typeof(bool)
			}
		}, "SerializedValues", (object)new IEnumerable<string>[1]
		{
			(IEnumerable<string>)new string[3]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument",
				"Function.gviweb",
				"False"
			}
		}, "MetadataErrorMessages", (object)new string[1]
		{
			""
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object)33554440))
		};
	}

	/// <summary>
	/// Exports a concrete Kind (IsAbstract false) whose base kind is Process.Software in the
	/// SystemModel namespace. Its FullyQualifiedKindName is the exact string ai uses as
	/// ExpandedKindName, and its ErrorMessage is null, as in ai and al.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aj(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Kind", "Metadata", (object)StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", (object)"{http://www.ni.com/SystemDesigner/HTMLVi}Process.HTMLVi", "FullyQualifiedBaseKindName", (object)"{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", (object)null, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554441))
		};
	}

	/// <summary>
	/// Exports a namespace schema for the HTMLVi namespace that appears in braces in the names used
	/// by ai, aj and al. Its metadata carries a SchemaVersion string and CreationPolicy Shared. ar
	/// exports a second schema, with a different namespace and its own version.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ak(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", (object)StandardDictionaryGeneratorStub.e("NamespaceName", (object)"http://www.ni.com/SystemDesigner/HTMLVi", "SchemaVersion", (object)"4.5.0f0", "ExportTypeIdentity", (object)"NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554442))
		};
	}

	/// <summary>
	/// Declares display information for the catalog item that ai names. Nearly every text,
	/// resource-key, icon-path and context-help entry is null, and Synonyms is an empty array.
	/// FullyQualifiedParentName points at NotInPalette, and Weight is 0.5.
	/// ModelDefinitionTypeLocalName repeats the HTMLVirtualInstrument type name that ai, am and the
	/// other model-bound factories use.
	/// </summary>
	internal static IEnumerable<ExportDefinition> al(ComposablePartDefinition partDefinition)
	{
		// The Dictionary is created with capacity 25, which equals the number of entries listed,
		// so the table is sized once. Adding entries still works because a Dictionary grows on
		// demand; the capacity then simply no longer matches.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", (object)new Dictionary<string, object>(25)
			{
				{
					"ErrorMessage",
					null
				},
				{
					"DisplayName",
					null
				},
				{
					"ShortName",
					null
				},
				{
					"Synonyms",
					(object)new string[0]
				},
				{
					"Tooltip",
					null
				},
				{
					"FullyQualifiedParentName",
					"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"
				},
				{
					"DisplayNameResourceKey",
					null
				},
				{
					"TooltipResourceKey",
					null
				},
				{
					"ShortNameResourceKey",
					null
				},
				{
					"SynonymResourceKeys",
					null
				},
				{
					"FullyQualifiedCatalogItemName",
					"{http://www.ni.com/SystemDesigner/HTMLVi}TopLevelHTMLViCatalogItem"
				},
				{
					"IconViewIconPath",
					null
				},
				{
					"LargeIconPath",
					null
				},
				{
					"PaletteIconPath",
					null
				},
				{
					"PartsViewIconPath",
					null
				},
				{
					"SmallIconPath",
					null
				},
				{
					"Weight",
					0.5
				},
				{
					"ModelDefinitionTypeLocalName",
					"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
				},
				{
					"ModelDefinitionTypeNamespace",
					null
				},
				{
					"ContextHelpDomain",
					null
				},
				{
					"ContextHelpId",
					null
				},
				{
					"ContextHelpMoc",
					null
				},
				{
					"ContextHelpDifferentiator",
					null
				},
				{
					"ExampleIdentifier",
					null
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"
				}
			}, "Accessors", (object)33554443))
		};
	}

	/// <summary>
	/// Declares an envoy service factory bound to the HTMLVirtualInstrument model type.
	/// ProvidedInterface has two entries. The first is a single comma-separated list naming
	/// HtmlVIWebResponseEnvoyService and EnvoyService. The second names IBindOnTargetedService
	/// alone. ImmediateBind holds one true, so its length differs from ProvidedInterface's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> am(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.e("ProvidedInterface", (object)new string[2]
		{
			"NationalInstruments.HtmlVI.Server.HtmlVIWebResponseEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService",
			"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
		}, "ImmediateBind", (object)new bool[1]
		{
			true
		}, "BindsToModelDefinitionType", (object)new string[1]
		{
			"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554445))
		};
	}

	/// <summary>
	/// Declares the only export here that records MembertType Method. It is also one of only two
	/// exports, with be, whose ExportTypeIdentity differs from its ContractName: the identity names
	/// an HtmlFrontPanel member taking IElementCreateInfo, under the XmlParserFactoryMethod
	/// contract. Because of the extra MembertType pair, the outer call has four pairs and uses e,
	/// while the three-pair metadata uses d.
	/// </summary>
	internal static IEnumerable<ExportDefinition> an(ComposablePartDefinition partDefinition)
	{
		// XmlLocalName and XmlNamespace are one-element arrays paired by position. They join the
		// HtmlFrontPanel element name with the HtmlVI namespace that ar declares a schema for. Any
		// added element name needs a matching namespace at the same index.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object)"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object)StandardDictionaryGeneratorStub.d("XmlLocalName", (object)new string[1]
		{
			"HtmlFrontPanel"
		}, "XmlNamespace", (object)new string[1]
		{
			"http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI"
		}, "ExportTypeIdentity", (object)"NationalInstruments.HtmlVI.SourceModel.HtmlFrontPanel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100663439))
		};
	}

	/// <summary>
	/// Declares a factory providing ComponentItemPaletteContentGenerator, listed in one
	/// comma-separated entry together with EnvoyService. It is bound to the HTMLVirtualInstrument
	/// model type. Unlike am, it has no ImmediateBind key and no second ProvidedInterface entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ao(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.d("ProvidedInterface", (object)new string[1]
		{
			"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"
		}, "BindsToModelDefinitionType", (object)new string[1]
		{
			"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554465))
		};
	}

	/// <summary>
	/// Declares a factory that provides IInitializeEnvoy for the HTMLVirtualInstrument model type.
	/// It has the same three-pair shape as ao and bc.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ap(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.d("ProvidedInterface", (object)new string[1]
		{
			"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"
		}, "BindsToModelDefinitionType", (object)new string[1]
		{
			"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554472))
		};
	}

	/// <summary>
	/// Declares a factory providing ITargetedEnvoyInitialization. It binds through BindsToKeywords
	/// with the single keyword AnyTarget, instead of through BindsToModelDefinitionType as ao, ap
	/// and bc do.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aq(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.d("ProvidedInterface", (object)new string[1]
		{
			"NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization"
		}, "BindsToKeywords", (object)new string[1]
		{
			"AnyTarget"
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554474))
		};
	}

	/// <summary>
	/// Exports the second namespace schema, for the HtmlVI namespace used by an's XmlNamespace and
	/// as the braced prefix of the keyword in aw and ax. Like ak, it is marked CreationPolicy
	/// Shared, but it carries a different SchemaVersion.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ar(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", (object)StandardDictionaryGeneratorStub.e("NamespaceName", (object)"http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI", "SchemaVersion", (object)"6.3.0f0", "ExportTypeIdentity", (object)"NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554476))
		};
	}

	/// <summary>
	/// Declares a palette loader for the HtmlPanel palette, marked Shared. bb carries identical
	/// metadata, so the two exports differ only in their Accessors numbers.
	/// </summary>
	internal static IEnumerable<ExportDefinition> at(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.IPaletteLoader", "Metadata", (object)StandardDictionaryGeneratorStub.d("PaletteIdentifier", (object)"HtmlPanel", "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554480))
		};
	}

	/// <summary>
	/// Declares a view-model provider for the HtmlVIPanelControl diagram type. It is the only
	/// export here that sets CreationPolicy NonShared; every other export that sets a policy uses
	/// Shared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IProvideViewModels", "Metadata", (object)StandardDictionaryGeneratorStub.e("DiagramType", (object)"NationalInstruments.Restricted.HtmlVI.Design.HtmlVIPanelControl", "PresentationTypes", (object)"", "ExportTypeIdentity", (object)"NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "Accessors", (object)33554481))
		};
	}

	/// <summary>
	/// Declares a palette loader for the Diagram palette. It is limited by BindsToKeywords to
	/// VireoBrowserTarget, whereas at and bb set no keyword. Its extra keyword pair raises the
	/// metadata to four pairs, so it uses e.
	/// </summary>
	internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.IPaletteLoader", "Metadata", (object)StandardDictionaryGeneratorStub.e("PaletteIdentifier", (object)"Diagram", "BindsToKeywords", (object)new string[1]
		{
			"VireoBrowserTarget"
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554485))
		};
	}

	/// <summary>
	/// Declares a factory bound by the HtmlVICompilerService keyword with ImmediateBind true. Its
	/// first ProvidedInterface entry lists IFunctionExecutionService, IExecutionService and
	/// ILockDocument together, and its second entry lists IBindOnTargetedService.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.e("ProvidedInterface", (object)new string[2]
		{
			"NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument",
			"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
		}, "BindsToKeywords", (object)new string[1]
		{
			"{http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI}HtmlVICompilerService"
		}, "ImmediateBind", (object)new bool[1]
		{
			true
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554489))
		};
	}

	/// <summary>
	/// Declares a factory that shares aw's keyword and ImmediateBind value but provides
	/// CompilerService. The same comma-separated entry also lists model-observer,
	/// dependency-change, composition, file-refresh, user-priority and EnvoyService interfaces. The
	/// keyword string is character-for-character the same as in aw, so editing one without the
	/// other would put the two factories under different keywords.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.e("ProvidedInterface", (object)new string[2]
		{
			"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService",
			"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"
		}, "BindsToKeywords", (object)new string[1]
		{
			"{http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI}HtmlVICompilerService"
		}, "ImmediateBind", (object)new bool[1]
		{
			true
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554491))
		};
	}

	/// <summary>
	/// Declares a string resource provider that names the HtmlVIErrors resource dictionary. Its
	/// metadata sets no CreationPolicy, so it has only two pairs and uses c.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", (object)StandardDictionaryGeneratorStub.c("ResourceDictionary", (object)"HtmlVIErrors", "ExportTypeIdentity", (object)"NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33554494))
		};
	}

	/// <summary>
	/// Declares the AssemblyLicense export, whose metadata holds nothing but ExportTypeIdentity.
	/// That makes it the single-pair case using b.
	/// </summary>
	internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Restricted.HtmlVI.AssemblyLicense", "Metadata", (object)StandardDictionaryGeneratorStub.b("ExportTypeIdentity", (object)"NationalInstruments.Restricted.HtmlVI.AssemblyLicense"), "Accessors", (object)33554496))
		};
	}

	/// <summary>
	/// Declares a process service builder associated with the Desktop SystemModel namespace.
	/// IsRestrictedToInternalNamespaces is false, and CreationPolicy is Shared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", (object)StandardDictionaryGeneratorStub.e("AssociatedNamespaces", (object)new string[1]
		{
			"http://www.ni.com/SystemDesigner/Desktop/SystemModel"
		}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554497))
		};
	}

	/// <summary>
	/// Repeats at's HtmlPanel palette-loader metadata exactly. Only the Accessors number tells this
	/// export apart from at's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.IPaletteLoader", "Metadata", (object)StandardDictionaryGeneratorStub.d("PaletteIdentifier", (object)"HtmlPanel", "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554502))
		};
	}

	/// <summary>
	/// Declares a factory that provides IClipboardDataConverter, bound to the HTMLVirtualInstrument
	/// model type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", (object)StandardDictionaryGeneratorStub.d("ProvidedInterface", (object)new string[1]
		{
			"NationalInstruments.Design.IClipboardDataConverter"
		}, "BindsToModelDefinitionType", (object)new string[1]
		{
			"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
		}, "ExportTypeIdentity", (object)"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554503))
		};
	}

	/// <summary>
	/// Declares an IPushCommandContent export bound by keyword to the DocumentEditControl type
	/// name. It has two metadata pairs and sets no CreationPolicy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.Shell.IPushCommandContent", "Metadata", (object)StandardDictionaryGeneratorStub.c("BindsToKeywords", (object)new string[1]
		{
			"NationalInstruments.Shell.DocumentEditControl"
		}, "ExportTypeIdentity", (object)"NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554505))
		};
	}

	/// <summary>
	/// Declares the WebVI document and file type: the .gviweb extension, the HTMLVirtualInstrument
	/// model type, icons, file registration flags and creation rules. It is the other export,
	/// besides an, whose ExportTypeIdentity (HtmlVIDocumentType) differs from its ContractName.
	/// </summary>
	internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition partDefinition)
	{
		// The capacity of 35 equals the number of entries. FileDescription and
		// CommandLineArguments hold composite-format placeholders, {0} and {1}, that are left for
		// a later string format. Each image entry is an XML CachedImage string that carries a pack
		// Uri and an embedded payload. Each matching ResourcePath entry repeats that Uri on its
		// own, and the CreateNew images use the same Uris as SmallImage and LargeImage.
		// CanEditInProjectAtReadiness and UserCreatableAtReadiness are both CodeReadiness.Release,
		// and CreationDisallowedForModelDefinitionTypes lists only the Project model type.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object)"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", (object)new Dictionary<string, object>(35)
			{
				{
					"Name",
					"WebVI"
				},
				{
					"MenuName",
					"WebVI(_W)"
				},
				{
					"ModelDefinitionType",
					"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
				},
				{
					"RelativeImportance",
					0.109
				},
				{
					"FileAssociationIcon",
					"Icons\\NationalInstruments.LabVIEW.WebVI.ico"
				},
				{
					"FileExtension",
					".gviweb"
				},
				{
					"FileExtensionName",
					""
				},
				{
					"FileDescription",
					"{0} for {1}"
				},
				{
					"DynamicFileTypeSupport",
					false
				},
				{
					"DefaultFileName",
					"함수"
				},
				{
					"Zipped",
					false
				},
				{
					"RegistersFileExtension",
					true
				},
				{
					"RegisterAsDefaultEditor",
					true
				},
				{
					"CommandLineArguments",
					"openDocument {0}"
				},
				{
					"AutoCreatesProject",
					false
				},
				{
					"CanEditInProject",
					true
				},
				{
					"CanEditInProjectAtReadiness",
					CodeReadiness.Release
				},
				{
					"SmallImage",
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HtmlVIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAFkSURBVDhPlZNNLkRBFIWrMWdoaAl6IBIT3SugV4ChiUgsQCxAdEwM6aGRJXhGSCTYgSU8K+D7qt5t1Z2eOMnp+nn33Lr3VHUvzeH45OyQ4QAO8sYfGji5ub68K8uCaQKEGwwPcBMa/AR3oYi5ST/giERfjCVBJ36Hbce1iiL2A+73TbJU1vnkCLCCWiyce6IHCWPVpF7X8y0cw1N4BMMDA+35G4pIsgpzrAkemYhsGmVFW67PYW2m/Vuh0KdkCwbU5WaQqIFDpjIHg2hBqBmEB9nRGlTw4ziXyAoC2bNIMFNBiGMUVaKLslOwMAGB2YcYhZ5A/dIXkTUrMPqbQYgR2fcV3If1W3DemGAC62vM6ISe5jUb7PdPOHuN/BjsK7QkP47gHlRYw0q9sTC8pcp+eKAofPCFLSrX5CE2Vk1a9uft9bnd2t65Z+oJ6/AFuhaKnCvyEbkecnpONnU5QDv/+Dun9AuKSXwk+YX21AAAAABJRU5ErkJggg==]]></CachedImage>"
				},
				{
					"LargeImage",
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HtmlVIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAANVSURBVFhHxdfNcRQxEAVg4yIAyAAiAEeAHYEhAuDIhZ8iAIoAKAwXjpgIcAaYCDARQAhkAO8bq4fZXc3uUgbzqnpnViP1635qaTRXdrbEo8fPb+dyN3Yntq+tg9PY59jJu7evzoaWDdgYQIgf5PIkJoDvsZPY13Y/xY3YrZgg3QvgTQI5znUWu+26ghDfiH3K7fsYZ3txdjPXD83pj5jA2I/WJvt7sb2YMe/54Cv3XXQVyABZIJbls3Z9EdP+sP0X3LUYCObg/HbnSwz5y5j21zEBPEyQ1FvAigIhJ/nHmM6cHsa+xbSfNSeeFzm41yYwSpgu/wXNxzCm+V7AggItcwM5eROjAmcF8iLT3oOsjRVwodQxVQK4N1ViVKDNE8dFTuIpOXhO0jncj3MqTKUWMF988q0uxpoYFUjjMKdxoID8/+ka1NySc7r8ZHuU/jLcGvGrRhTt4HdQII2k4VzBLSAdT5sZwKx1ENCXjJ3bE+aAY79xnivQolK5H2KUGBHilZXSSJcVGWFM+vCz/Px7nt3Ms6G2cr+no3kWAOnN78KgXgCFNYHwdT/2dPi3CMtYsgOnKVD5Cge6Gc0hwfWmBnrZFw4zRgA47wrA3q5qtyZP5lWgAzqBqPzlFVSQMOC8IwDE9naBXAhrFFlAmzqc+7UPkGO6s10IWwRiHximXRGS88AgDYWSOe21UhZkn6L6zKFlXNu3oJAL4lMpcGlo6lTR/1Yg1l3XveyM2ZQ1tMx7fu2iFB8VIMcfbanrgDhmKa5bjsP7QAAicZJxmLgQtiSG4jwVAGJrs1etXSzL3yE2xzabHryIcOH8LAAbQr0etw4CZjJG4Og2N6XHGWOTwnmym84iZQ4MimMjZogLlXlvCgTlXIDL6ersqtagTj8OnLPrHnEu06omtbPeinLlZxnNx3Ay8n/s1DL6pweS+KzT0XggmQZgTrwi1UQdyZa35yKb27brfW/Xq5cOGIeQ9Nod8c+3Yj+FDPTw/xxKoT1wYNDRAAOPYoUn6YNg3Eon0KavqSqoDSuiyFe+DeYKhRKy5PRyP0ygdVSMHCBC7jvveq7mGQFC/Zi3qTZExgnSB81QcNp65NBVYIqoUdOhFmTO0V/7ON0YQCGBCIDzv/h5vrPzCz0kmuqJiiQIAAAAAElFTkSuQmCC]]></CachedImage>"
				},
				{
					"CreateNewSmallImage",
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HtmlVIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAFkSURBVDhPlZNNLkRBFIWrMWdoaAl6IBIT3SugV4ChiUgsQCxAdEwM6aGRJXhGSCTYgSU8K+D7qt5t1Z2eOMnp+nn33Lr3VHUvzeH45OyQ4QAO8sYfGji5ub68K8uCaQKEGwwPcBMa/AR3oYi5ST/giERfjCVBJ36Hbce1iiL2A+73TbJU1vnkCLCCWiyce6IHCWPVpF7X8y0cw1N4BMMDA+35G4pIsgpzrAkemYhsGmVFW67PYW2m/Vuh0KdkCwbU5WaQqIFDpjIHg2hBqBmEB9nRGlTw4ziXyAoC2bNIMFNBiGMUVaKLslOwMAGB2YcYhZ5A/dIXkTUrMPqbQYgR2fcV3If1W3DemGAC62vM6ISe5jUb7PdPOHuN/BjsK7QkP47gHlRYw0q9sTC8pcp+eKAofPCFLSrX5CE2Vk1a9uft9bnd2t65Z+oJ6/AFuhaKnCvyEbkecnpONnU5QDv/+Dun9AuKSXwk+YX21AAAAABJRU5ErkJggg==]]></CachedImage>"
				},
				{
					"CreateNewSmallImageResourcePath",
					"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HtmlVIProjectItem_16x16.png"
				},
				{
					"CreateNewLargeImage",
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HtmlVIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAANVSURBVFhHxdfNcRQxEAVg4yIAyAAiAEeAHYEhAuDIhZ8iAIoAKAwXjpgIcAaYCDARQAhkAO8bq4fZXc3uUgbzqnpnViP1635qaTRXdrbEo8fPb+dyN3Yntq+tg9PY59jJu7evzoaWDdgYQIgf5PIkJoDvsZPY13Y/xY3YrZgg3QvgTQI5znUWu+26ghDfiH3K7fsYZ3txdjPXD83pj5jA2I/WJvt7sb2YMe/54Cv3XXQVyABZIJbls3Z9EdP+sP0X3LUYCObg/HbnSwz5y5j21zEBPEyQ1FvAigIhJ/nHmM6cHsa+xbSfNSeeFzm41yYwSpgu/wXNxzCm+V7AggItcwM5eROjAmcF8iLT3oOsjRVwodQxVQK4N1ViVKDNE8dFTuIpOXhO0jncj3MqTKUWMF988q0uxpoYFUjjMKdxoID8/+ka1NySc7r8ZHuU/jLcGvGrRhTt4HdQII2k4VzBLSAdT5sZwKx1ENCXjJ3bE+aAY79xnivQolK5H2KUGBHilZXSSJcVGWFM+vCz/Px7nt3Ms6G2cr+no3kWAOnN78KgXgCFNYHwdT/2dPi3CMtYsgOnKVD5Cge6Gc0hwfWmBnrZFw4zRgA47wrA3q5qtyZP5lWgAzqBqPzlFVSQMOC8IwDE9naBXAhrFFlAmzqc+7UPkGO6s10IWwRiHximXRGS88AgDYWSOe21UhZkn6L6zKFlXNu3oJAL4lMpcGlo6lTR/1Yg1l3XveyM2ZQ1tMx7fu2iFB8VIMcfbanrgDhmKa5bjsP7QAAicZJxmLgQtiSG4jwVAGJrs1etXSzL3yE2xzabHryIcOH8LAAbQr0etw4CZjJG4Og2N6XHGWOTwnmym84iZQ4MimMjZogLlXlvCgTlXIDL6ersqtagTj8OnLPrHnEu06omtbPeinLlZxnNx3Ay8n/s1DL6pweS+KzT0XggmQZgTrwi1UQdyZa35yKb27brfW/Xq5cOGIeQ9Nod8c+3Yj+FDPTw/xxKoT1wYNDRAAOPYoUn6YNg3Eon0KavqSqoDSuiyFe+DeYKhRKy5PRyP0ygdVSMHCBC7jvveq7mGQFC/Zi3qTZExgnSB81QcNp65NBVYIqoUdOhFmTO0V/7ON0YQCGBCIDzv/h5vrPzCz0kmuqJiiQIAAAAAElFTkSuQmCC]]></CachedImage>"
				},
				{
					"CreateNewLargeImageResourcePath",
					"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HtmlVIProjectItem_32x32.png"
				},
				{
					"PaletteImage",
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Palette_WebVI40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF000000\" Data=\"F1 M4,22.918L4,20.654L14.093,16.461L14.093,19.578L8.687,21.792L14.093,23.994L14.093,27.111 L4,22.918z\"/>\r\n        <NineGridPath Color=\"#FF000000\" Data=\"F1 M15.378,28.976L21.159,15.217L24.433,15.217L18.629,28.976 L15.378,28.976z\"/>\r\n        <NineGridPath Color=\"#FF000000\" Data=\"F1 M25.907,23.994L31.313,21.786L25.907,19.578L25.907,16.461L36,20.654L36,22.918L25.907,27.111 L25.907,23.994z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"
				},
				{
					"PaletteImageResourcePath",
					"pack://application:,,,/NationalInstruments.LabVIEW.HtmlVI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Palette_WebVI40x40.xml"
				},
				{
					"UserCreatable",
					true
				},
				{
					"UserAddable",
					UserAddableState.Addable
				},
				{
					"UserCreatableAtReadiness",
					CodeReadiness.Release
				},
				{
					"CreateNewCommandParent",
					null
				},
				{
					"ProvidesOverlayHelp",
					false
				},
				{
					"Localizable",
					false
				},
				{
					"Targetable",
					true
				},
				{
					"SingleThreaded",
					false
				},
				{
					"CreationDisallowedForModelDefinitionTypes",
					(object)new string[1]
					{
						"{http://www.ni.com/PlatformFramework}Project"
					}
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.HtmlVI.Design.HtmlVIDocumentType"
				}
			}, "Accessors", (object)33554513))
		};
	}
}
