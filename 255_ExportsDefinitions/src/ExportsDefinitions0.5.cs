/*
 * Builds MEF export definitions for one composable part. Each static method returns a new array of
 * ExportDefinition objects on every call. Each element comes from passing the caller's part and a
 * string-keyed dictionary to CachingStub0.CreateExportDefinition. That dictionary holds a
 * ContractName string, a nested Metadata dictionary and an Accessors number, and one entry also
 * holds a MembertType. The methods share no state and can be called in any order. Every Metadata
 * dictionary includes ExportTypeIdentity, the metadata key MEF compares with an import's required
 * type identity.
 */
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one ICatalogItemDisplayInfo definition whose FullyQualifiedCatalogItemName ends in
	/// SerialConnector. DisplayName, ShortName and Tooltip hold the same escaped literal, while
	/// DisplayNameResourceKey names a resource and the other resource keys are null. A null value
	/// still counts as a present key, so a key lookup finds it and returns null rather than
	/// failing. The 25 entries match the capacity argument. A repeated key would make the
	/// collection initializer throw ArgumentException each time the method runs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export0Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"
			},
			{
				"Metadata",
				new Dictionary<string, object>(25){
					{
						"DisplayNameResourceKey",
						"HardwareConnectivitySystemModelConstants_SerialConnectorDisplayName"
					},
					{
						"ShortNameResourceKey",
						null
					},
					{
						"PaletteIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector40x40.xml"
					},
					{
						"IconViewIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml"
					},
					{
						"Weight",
						0.2
					},
					{
						"ErrorMessage",
						null
					},
					{
						"DisplayName",
						"\uC2DC\uB9AC\uC5BC \uD3EC\uD2B8"
					},
					{
						"ShortName",
						"\uC2DC\uB9AC\uC5BC \uD3EC\uD2B8"
					},
					{
						"Synonyms",
						new string[0]
					},
					{
						"Tooltip",
						"\uC2DC\uB9AC\uC5BC \uD3EC\uD2B8"
					},
					{
						"FullyQualifiedParentName",
						"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"
					},
					{
						"TooltipResourceKey",
						null
					},
					{
						"SynonymResourceKeys",
						null
					},
					{
						"FullyQualifiedCatalogItemName",
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialConnector"
					},
					{
						"LargeIconPath",
						""
					},
					{
						"PartsViewIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml"
					},
					{
						"SmallIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml"
					},
					{
						"ModelDefinitionTypeLocalName",
						null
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
				}
			}, 
			{
				"Accessors",
				33555635
			}
		})
	};
	/// <summary>
	/// Has the same 25-key shape as the serial entry. Only the resource key, the icon file names,
	/// the plain display strings, the catalog item name and the Accessors number differ.
	/// PaletteIconPath points to a 40x40 file, while IconViewIconPath, PartsViewIconPath and
	/// SmallIconPath share one 16x16 file. Weight is the double literal 0.2, so its boxed value
	/// unboxes only as double.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export1Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"
			},
			{
				"Metadata",
				new Dictionary<string, object>(25){
					{
						"DisplayNameResourceKey",
						"HardwareConnectivitySystemModelConstants_GpibConnectorDisplayName"
					},
					{
						"ShortNameResourceKey",
						null
					},
					{
						"PaletteIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector40x40.xml"
					},
					{
						"IconViewIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml"
					},
					{
						"Weight",
						0.2
					},
					{
						"ErrorMessage",
						null
					},
					{
						"DisplayName",
						"GPIB"
					},
					{
						"ShortName",
						"GPIB"
					},
					{
						"Synonyms",
						new string[0]
					},
					{
						"Tooltip",
						"GPIB"
					},
					{
						"FullyQualifiedParentName",
						"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"
					},
					{
						"TooltipResourceKey",
						null
					},
					{
						"SynonymResourceKeys",
						null
					},
					{
						"FullyQualifiedCatalogItemName",
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibConnector"
					},
					{
						"LargeIconPath",
						""
					},
					{
						"PartsViewIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml"
					},
					{
						"SmallIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml"
					},
					{
						"ModelDefinitionTypeLocalName",
						null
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
				}
			}, 
			{
				"Accessors",
				33555636
			}
		})
	};
	/// <summary>
	/// Has the same shape as the two catalog entries above. Its FullyQualifiedCatalogItemName ends
	/// in ThunderboltConnector, while its icon files and resource key use Thunderbolt alone. Code
	/// that matches this item by catalog name must therefore use the longer form. Synonyms is an
	/// empty string array, not null, so code can enumerate it without a null check, unlike
	/// SynonymResourceKeys.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export2Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"
			},
			{
				"Metadata",
				new Dictionary<string, object>(25){
					{
						"DisplayNameResourceKey",
						"HardwareConnectivitySystemModelConstants_ThunderboltDisplayName"
					},
					{
						"ShortNameResourceKey",
						null
					},
					{
						"PaletteIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt40x40.xml"
					},
					{
						"IconViewIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml"
					},
					{
						"Weight",
						0.2
					},
					{
						"ErrorMessage",
						null
					},
					{
						"DisplayName",
						"Thunderbolt"
					},
					{
						"ShortName",
						"Thunderbolt"
					},
					{
						"Synonyms",
						new string[0]
					},
					{
						"Tooltip",
						"Thunderbolt"
					},
					{
						"FullyQualifiedParentName",
						"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"
					},
					{
						"TooltipResourceKey",
						null
					},
					{
						"SynonymResourceKeys",
						null
					},
					{
						"FullyQualifiedCatalogItemName",
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}ThunderboltConnector"
					},
					{
						"LargeIconPath",
						""
					},
					{
						"PartsViewIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml"
					},
					{
						"SmallIconPath",
						"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml"
					},
					{
						"ModelDefinitionTypeLocalName",
						null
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
				}
			}, 
			{
				"Accessors",
				33555637
			}
		})
	};
	/// <summary>
	/// Returns one IProcessServiceBuilder definition whose AssociatedNamespaces array has one
	/// namespace string. IsRestrictedToInternalNamespaces is a boxed bool false. The CreationPolicy
	/// metadata key is the name MEF reads for the export's creation policy. Shared here means an
	/// import that requires NonShared will not match this export, while imports that require Shared
	/// or Any can.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export3Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IProcessServiceBuilder"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"AssociatedNamespaces",
						new string[1]{
							"http://www.ni.com/SystemDesigner/Common/SystemModel"
						}
					},
					{
						"IsRestrictedToInternalNamespaces",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IProcessServiceBuilder"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555638
			}
		})
	};
	/// <summary>
	/// Has the same four-key IProcessServiceBuilder shape as the method above, but names a
	/// different single namespace. AssociatedNamespaces stays a string array even with one element,
	/// so every builder entry here gives readers the same value type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export4Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IProcessServiceBuilder"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"AssociatedNamespaces",
						new string[1]{
							"http://www.ni.com/SystemDesigner/SystemModelCore"
						}
					},
					{
						"IsRestrictedToInternalNamespaces",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IProcessServiceBuilder"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555640
			}
		})
	};
	/// <summary>
	/// Returns one SystemManagementDocument definition whose only metadata is its type identity and
	/// creation policy. NonShared means MEF will match it only to imports that require NonShared or
	/// Any. An import that requires a Shared instance of this contract finds no match here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export5Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"ExportTypeIdentity",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.NonShared
					}
				}
			}, 
			{
				"Accessors",
				33555646
			}
		})
	};
	/// <summary>
	/// Returns one IEnvoyServiceFactory definition. ProvidedInterface and
	/// BindsToModelDefinitionType are one-element string arrays that name types by full name as
	/// text, not as Type objects. There is no CreationPolicy entry, so MEF treats the export's
	/// policy as Any and lets imports with any required policy match it. The type name in
	/// BindsToModelDefinitionType also appears as the keyword in the IPushCommandContent export
	/// further down.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export6Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
			},
			{
				"Metadata",
				new Dictionary<string, object>(3){
					{
						"ProvidedInterface",
						new string[1]{
							"NationalInstruments.ProjectExplorer.IProjectItemInfo"
						}
					},
					{
						"BindsToModelDefinitionType",
						new string[1]{
							"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"
						}
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
					}
				}
			}, 
			{
				"Accessors",
				33555647
			}
		})
	};
	/// <summary>
	/// Returns one IProcessServiceBuilder definition whose AssociatedNamespaces array lists three
	/// namespaces in written order. Two of them also appear alone in other builder entries in this
	/// class. So a reader that selects builders by namespace can get several matches for the same
	/// namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export7Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IProcessServiceBuilder"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"AssociatedNamespaces",
						new string[3]{
							"http://www.ni.com/SystemDesigner/SystemModel",
							"http://www.ni.com/SystemDesigner/Common/SystemModel",
							"http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"
						}
					},
					{
						"IsRestrictedToInternalNamespaces",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IProcessServiceBuilder"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555648
			}
		})
	};
	/// <summary>
	/// Has the same builder shape with a single namespace. Its Metadata dictionary has the same
	/// keys and values as the next method's, so only the Accessors number tells the two definitions
	/// apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export8Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IProcessServiceBuilder"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"AssociatedNamespaces",
						new string[1]{
							"http://www.ni.com/SystemDesigner/SystemModel"
						}
					},
					{
						"IsRestrictedToInternalNamespaces",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IProcessServiceBuilder"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555651
			}
		})
	};
	/// <summary>
	/// Shares every metadata value with the method above, including the Shared creation policy. A
	/// change to one of the two that should apply to both must be made in both places.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export9Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IProcessServiceBuilder"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"AssociatedNamespaces",
						new string[1]{
							"http://www.ni.com/SystemDesigner/SystemModel"
						}
					},
					{
						"IsRestrictedToInternalNamespaces",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IProcessServiceBuilder"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555668
			}
		})
	};
	/// <summary>
	/// Returns one IContextHelpContentProvider definition whose metadata holds only
	/// ExportTypeIdentity. It has no CreationPolicy entry, so MEF treats its policy as Any. The
	/// later context help method builds equal metadata and differs only in its Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export10Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.ContextualHelp.IContextHelpContentProvider"
			},
			{
				"Metadata",
				new Dictionary<string, object>(1){
					{
						"ExportTypeIdentity",
						"NationalInstruments.ContextualHelp.IContextHelpContentProvider"
					}
				}
			}, 
			{
				"Accessors",
				33555675
			}
		})
	};
	/// <summary>
	/// Returns one IPushCommandContent definition. BindsToKeywords is a one-element string array
	/// holding a full type name, not a Type object. Equal-string comparisons against that name are
	/// the only link between this entry and the envoy factory entry that binds to the same name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export11Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.IPushCommandContent"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"BindsToKeywords",
						new string[1]{
							"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"
						}
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.IPushCommandContent"
					}
				}
			}, 
			{
				"Accessors",
				33555678
			}
		})
	};
	/// <summary>
	/// Returns two definitions with different contracts for the same part. The first is
	/// IDiscoveryPalette with type-identity metadata only. The second is XmlParserFactoryMethod,
	/// whose XmlLocalName and XmlNamespace are parallel one-element arrays pairing DiscoveredItem
	/// with one namespace. Its ExportTypeIdentity follows MEF's method form: the return type, then
	/// the parameter types in parentheses. Only this dictionary adds MembertType set to
	/// MemberTypes.Method, which is why System.Reflection is imported. The dictionary capacity is
	/// only an initial size, so the entry count can differ from it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export12Definitions(ComposablePartDefinition part) => new ExportDefinition[2]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SystemDiagram.Design.IDiscoveryPalette"
			},
			{
				"Metadata",
				new Dictionary<string, object>(1){
					{
						"ExportTypeIdentity",
						"NationalInstruments.SystemDiagram.Design.IDiscoveryPalette"
					}
				}
			}, 
			{
				"Accessors",
				33555701
			}
		}), 
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(4){
			{
				"ContractName",
				"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
			},
			{
				"Metadata",
				new Dictionary<string, object>(3){
					{
						"XmlLocalName",
						new string[1]{
							"DiscoveredItem"
						}
					},
					{
						"XmlNamespace",
						new string[1]{
							"http://www.ni.com/SystemDesigner/SystemDiagram"
						}
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"
					}
				}
			}, 
			{
				"MembertType",
				MemberTypes.Method
			}, 
			{
				"Accessors",
				100672279
			}
		})
	};
	/// <summary>
	/// Returns one IPaletteLoader definition tied to the SystemDiagram palette identifier, which
	/// the IPaletteType entry below also uses. ExcludedIfKeywords is a two-element string array,
	/// Modes and Replace, kept in written order. Its creation policy is Shared, so only imports
	/// that require Shared or Any match it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export13Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IPaletteLoader"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"PaletteIdentifier",
						"SystemDiagram"
					},
					{
						"ExcludedIfKeywords",
						new string[2]{
							"Modes",
							"Replace"
						}
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IPaletteLoader"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555703
			}
		})
	};
	/// <summary>
	/// Returns one IPaletteType definition with seven metadata entries. PaletteName joins a plain
	/// word with an escaped literal. Weight is written 0.0 so its boxed value is a double, like the
	/// other weights here; writing 0 would box an int, which cannot be unboxed as double.
	/// UserCreatable is a boxed bool false.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export14Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IPaletteType"
			},
			{
				"Metadata",
				new Dictionary<string, object>(7){
					{
						"PaletteIdentifier",
						"SystemDiagram"
					},
					{
						"PaletteTypeIdentifier",
						"SystemDiagramPaletteType"
					},
					{
						"PaletteName",
						"SystemDesigner \uD314\uB808\uD2B8"
					},
					{
						"Weight",
						0.0
					},
					{
						"UserCreatable",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IPaletteType"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555704
			}
		})
	};
	/// <summary>
	/// Returns a second IPaletteLoader definition with only three metadata entries and no
	/// ExcludedIfKeywords key. It differs from the earlier loader in its PaletteIdentifier value. A
	/// reader indexing ExcludedIfKeywords here must handle the missing key, because a Dictionary
	/// indexer throws KeyNotFoundException for an absent key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export15Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IPaletteLoader"
			},
			{
				"Metadata",
				new Dictionary<string, object>(3){
					{
						"PaletteIdentifier",
						""
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IPaletteLoader"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555705
			}
		})
	};
	/// <summary>
	/// Returns a two-element array, and both elements describe the IProvideViewModels contract. The
	/// two dictionaries have the same keys and values, including the Accessors number. DiagramType
	/// and PresentationTypes are single strings here, not arrays. Their NonShared policy restricts
	/// matches to imports that require NonShared or Any.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export16Definitions(ComposablePartDefinition part) => new ExportDefinition[2]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.IProvideViewModels"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"DiagramType",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl"
					},
					{
						"PresentationTypes",
						"NationalInstruments.Restricted.SystemDiagram.SourceModel"
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.IProvideViewModels"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.NonShared
					}
				}
			}, 
			{
				"Accessors",
				33555714
			}
		}), 
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.IProvideViewModels"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"DiagramType",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl"
					},
					{
						"PresentationTypes",
						"NationalInstruments.Restricted.SystemDiagram.SourceModel"
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.IProvideViewModels"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.NonShared
					}
				}
			}, 
			{
				"Accessors",
				33555714
			}
		})
	};
	/// <summary>
	/// Builds the same context help metadata as the earlier IContextHelpContentProvider method.
	/// Only the Accessors number differs, so code that imports every provider of that contract gets
	/// one entry from each method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export17Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.ContextualHelp.IContextHelpContentProvider"
			},
			{
				"Metadata",
				new Dictionary<string, object>(1){
					{
						"ExportTypeIdentity",
						"NationalInstruments.ContextualHelp.IContextHelpContentProvider"
					}
				}
			}, 
			{
				"Accessors",
				33555719
			}
		})
	};
	/// <summary>
	/// Returns a two-element array of IProvidePresentationResources definitions with the same
	/// dictionaries, Accessors number included. RootDiagramType and DictionaryType name types as
	/// strings. PresentationTypes is null here, whereas the view model entries above give it a
	/// string. So a reader of this key must accept both a null and a string value. There is no
	/// CreationPolicy entry, so MEF treats these as Any.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export18Definitions(ComposablePartDefinition part) => new ExportDefinition[2]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.IProvidePresentationResources"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"RootDiagramType",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramCanvas"
					},
					{
						"DictionaryType",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl"
					},
					{
						"PresentationTypes",
						null
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.IProvidePresentationResources"
					}
				}
			}, 
			{
				"Accessors",
				33555731
			}
		}), 
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.IProvidePresentationResources"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"RootDiagramType",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramCanvas"
					},
					{
						"DictionaryType",
						"NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl"
					},
					{
						"PresentationTypes",
						null
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.IProvidePresentationResources"
					}
				}
			}, 
			{
				"Accessors",
				33555731
			}
		})
	};
	/// <summary>
	/// Returns one IStringResourceProvider definition. Its ResourceDictionary value is a plain name
	/// string, which gives readers of this contract a way to pick this provider by dictionary name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export19Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.CommonModel.IStringResourceProvider"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"ResourceDictionary",
						"SystemDiagramSourceModelErrors"
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.CommonModel.IStringResourceProvider"
					}
				}
			}, 
			{
				"Accessors",
				33555735
			}
		})
	};
	/// <summary>
	/// Returns one ILeafFactory definition whose PageIdentifier is a braced identifier string and
	/// whose Weight is the double 0.5. The next method has the same shape and weight but a
	/// different PageIdentifier. Because PageIdentifier is stored as text, any comparison with it
	/// is a string comparison, so its case and braces must match exactly.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export20Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.Launcher.View.ILeafFactory"
			},
			{
				"Metadata",
				new Dictionary<string, object>(3){
					{
						"PageIdentifier",
						"{7B34A7FE-79F3-4ADD-AD7E-D434DBE33850}"
					},
					{
						"Weight",
						0.5
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.Launcher.View.ILeafFactory"
					}
				}
			}, 
			{
				"Accessors",
				33555740
			}
		})
	};
	/// <summary>
	/// Has the same shape as the launcher leaf entry above, with its own PageIdentifier and
	/// Accessors number. The two share the same Weight of 0.5, so a consumer that orders leaves by
	/// Weight alone cannot separate them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export21Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.Shell.Launcher.View.ILeafFactory"
			},
			{
				"Metadata",
				new Dictionary<string, object>(3){
					{
						"PageIdentifier",
						"{7B498882-3276-4C51-A84A-D835178F080B}"
					},
					{
						"Weight",
						0.5
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Shell.Launcher.View.ILeafFactory"
					}
				}
			}, 
			{
				"Accessors",
				33555741
			}
		})
	};
	/// <summary>
	/// Returns one SymbolsExport definition whose NamespaceName is a single namespace string. The
	/// next two methods build the same metadata with different Accessors numbers. A consumer that
	/// groups by NamespaceName therefore gets three SymbolsExport definitions under one namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export22Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.SymbolsExport"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"NamespaceName",
						"http://www.ni.com/SystemDesigner/SystemDiagram"
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.SymbolsExport"
					}
				}
			}, 
			{
				"Accessors",
				33555759
			}
		})
	};
	/// <summary>
	/// Repeats the SymbolsExport metadata of the method above with its own Accessors number.
	/// Editing NamespaceName here without editing the other two methods would split them across
	/// namespaces.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export23Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.SymbolsExport"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"NamespaceName",
						"http://www.ni.com/SystemDesigner/SystemDiagram"
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.SymbolsExport"
					}
				}
			}, 
			{
				"Accessors",
				33555770
			}
		})
	};
	/// <summary>
	/// Is the third SymbolsExport entry with the same namespace. As with the other two, no metadata
	/// key carries any other value that separates it from them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export24Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.SymbolsExport"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"NamespaceName",
						"http://www.ni.com/SystemDesigner/SystemDiagram"
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.SymbolsExport"
					}
				}
			}, 
			{
				"Accessors",
				33555771
			}
		})
	};
	/// <summary>
	/// Returns one SystemDiagramFeatureVisibilityEnabled definition whose only metadata is its type
	/// identity and the Shared creation policy. With Shared, MEF will not match it to imports that
	/// require NonShared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export25Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled"
			},
			{
				"Metadata",
				new Dictionary<string, object>(2){
					{
						"ExportTypeIdentity",
						"NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555801
			}
		})
	};
	/// <summary>
	/// Returns one IProcessServiceBuilder definition whose metadata equals that of the first
	/// builder method: the same single namespace, the false restriction flag and the Shared policy.
	/// Only the Accessors number tells the two apart. Its Accessors value, like every other one in
	/// this class, is passed to CreateExportDefinition unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> Export26Definitions(ComposablePartDefinition part) => new ExportDefinition[1]{
		CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>(2){
			{
				"ContractName",
				"NationalInstruments.SourceModel.IProcessServiceBuilder"
			},
			{
				"Metadata",
				new Dictionary<string, object>(4){
					{
						"AssociatedNamespaces",
						new string[1]{
							"http://www.ni.com/SystemDesigner/Common/SystemModel"
						}
					},
					{
						"IsRestrictedToInternalNamespaces",
						false
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.SourceModel.IProcessServiceBuilder"
					},
					{
						"System.ComponentModel.Composition.CreationPolicy",
						CreationPolicy.Shared
					}
				}
			}, 
			{
				"Accessors",
				33555803
			}
		})
	};
}
