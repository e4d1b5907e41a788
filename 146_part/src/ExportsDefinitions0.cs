/*
 * Builds MEF export definitions from fixed data. Each method takes the part definition that the
 * exports belong to and returns a new array of ExportDefinition objects. Each definition comes
 * from passing that part and a dictionary to CachingStub0.CreateExportDefinition. Every dictionary
 * holds a ContractName string, a nested Metadata dictionary whose ExportTypeIdentity names the
 * exported type, and an Accessors integer; the two entries exported as methods also carry a
 * MembertType. The methods never call each other and need no call order, and each call builds its
 * arrays and dictionaries afresh. Together they describe symbol exports, namespace schemas, model
 * kinds, a catalog item, a document type, a source-file document, a provider, a string-resource
 * provider and model factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{

	/// <summary>
	/// Returns one symbols-export definition for the soft front panel system-model namespace. The
	/// enclosingPart argument is passed through without a check, so a null part reaches
	/// CachingStub0 unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SoftFrontPanelSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		// A new single-element array is built on every call, so each caller gets its own result.
		// This metadata has no creation-policy entry, unlike the schema and provider exports.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554436}
			})
		};
	}

	/// <summary>
	/// Declares a concrete kind (IsAbstract false) that derives the soft front panel process from
	/// the software process kind of the system designer model. Both names use the form of a braced
	/// namespace followed by the local name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SoftFrontPanelKindExports(ComposablePartDefinition enclosingPart)
	{
		// ErrorMessage is stored as an explicit null rather than left out, so the key is present
		// but has no value. The same pattern appears in every kind export and in the catalog-item
		// export.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Kind"},
				{"Metadata", new Dictionary<string, object>
					{
						{"FullyQualifiedKindName", "{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanel"},
						{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software"},
						{"IsAbstract", false},
						{"ErrorMessage", null},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
					}
				},
				{"Accessors", 33554437}
			})
		};
	}

	/// <summary>
	/// Publishes the namespace schema for the soft front panel namespace with its own SchemaVersion
	/// string. It uses CreationPolicy.Shared, which in MEF means all importers share one instance
	/// of the exporting part.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SoftFrontPanelSchemaExports(ComposablePartDefinition enclosingPart)
	{
		// The creation policy is stored under the full MEF metadata key name as the enum value
		// itself, not as a string. Changing it to NonShared would give each importer its own
		// instance.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel"},
						{"SchemaVersion", "4.5.0f0"},
						{"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared}
					}
				},
				{"Accessors", 33554438}
			})
		};
	}

	/// <summary>
	/// Exports the soft front panel provider interface contract as Shared; its metadata carries
	/// only the type identity and the creation policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SoftFrontPanelProviderExports(ComposablePartDefinition enclosingPart)
	{
		// Here the contract name and the ExportTypeIdentity are the same string, as in most
		// exports in this class. They differ only in the document-type export and in the two
		// method entries of ResourceCollectionModelExports.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider"},
				{"Metadata", new Dictionary<string, object>
					{
						{"ExportTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared}
					}
				},
				{"Accessors", 33554443}
			})
		};
	}

	/// <summary>
	/// Describes the shared resource collection document type in one metadata dictionary. It holds
	/// display and menu names, the .grsc extension and registration flags, editing and creation
	/// rules gated on a code-readiness level, five embedded icons and three icon resource paths.
	/// Values keep their runtime types: a double for RelativeImportance, bools for flags and enum
	/// members for readiness and addability. The dictionary is typed object and nothing here
	/// converts them, so a replacement must keep the same type. The MenuName underscore follows the
	/// WPF access-key convention. FileDescription and CommandLineArguments hold composite-format
	/// placeholders that this code leaves unfilled.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionDocumentTypeExports(ComposablePartDefinition enclosingPart)
	{
		// Each image value is an XML CachedImage element declared as UTF-16, whose Uri is a pack
		// URI. Its CDATA holds a path list sized by Height and Width, and the inner text starts
		// with a U+FEFF byte-order mark. CreateNewSmallImage and CreateNewLargeImage repeat the
		// SmallImage and LargeImage text exactly, and each ResourcePath entry repeats the Uri of
		// its image, so editing one icon means editing its copies too. The 40 by 40 palette image
		// uses a different colour and lacks the inner XML declaration.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey"},
				{"Metadata", new Dictionary<string, object>
					{
						{"Name", "Collection de ressources"},
						{"MenuName", "Collection de _ressources"},
						{"ModelDefinitionType", "SharedResourceCollection"},
						{"RelativeImportance", .77},
						{"FileAssociationIcon", "Icons\\NationalInstruments.LabVIEW.Resources.ico"},
						{"FileExtension", ".grsc"},
						{"FileExtensionName", ""},
						{"FileDescription", "{1}"},
						{"DynamicFileTypeSupport", false},
						{"DefaultFileName", "Ressources"},
						{"Zipped", false},
						{"RegistersFileExtension", true},
						{"RegisterAsDefaultEditor", true},
						{"CommandLineArguments", "openDocument {0}"},
						{"AutoCreatesProject", false},
						{"CanEditInProject", true},
						{"CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Release},
						{
							"SmallImage",
							"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
							"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[" +
							"\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
							"<NineGridDictionary>\r\n" +
							"  <ColorTable/>\r\n" +
							"  <Items>\r\n" +
							"    <NineGridPathList Height=\"16\" Width=\"16\">\r\n" +
							"      <Paths>\r\n" +
							"        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n" +
							"      </Paths>\r\n" +
							"    </NineGridPathList>\r\n" +
							"  </Items>\r\n" +
							"</NineGridDictionary>]]></CachedImage>"
						},
						{
							"LargeImage",
							"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
							"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[" +
							"\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
							"<NineGridDictionary>\r\n" +
							"  <ColorTable/>\r\n" +
							"  <Items>\r\n" +
							"    <NineGridPathList Height=\"32\" Width=\"32\">\r\n" +
							"      <Paths>\r\n" +
							"        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n" +
							"      </Paths>\r\n" +
							"    </NineGridPathList>\r\n" +
							"  </Items>\r\n" +
							"</NineGridDictionary>]]></CachedImage>"
						},
						{
							"CreateNewSmallImage",
							"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
							"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[" +
							"\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
							"<NineGridDictionary>\r\n" +
							"  <ColorTable/>\r\n" +
							"  <Items>\r\n" +
							"    <NineGridPathList Height=\"16\" Width=\"16\">\r\n" +
							"      <Paths>\r\n" +
							"        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n" +
							"      </Paths>\r\n" +
							"    </NineGridPathList>\r\n" +
							"  </Items>\r\n" +
							"</NineGridDictionary>]]></CachedImage>"
						},
						{
							"CreateNewSmallImageResourcePath",
							"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml"
						},
						{
							"CreateNewLargeImage",
							"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
							"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[" +
							"\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
							"<NineGridDictionary>\r\n" +
							"  <ColorTable/>\r\n" +
							"  <Items>\r\n" +
							"    <NineGridPathList Height=\"32\" Width=\"32\">\r\n" +
							"      <Paths>\r\n" +
							"        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n" +
							"      </Paths>\r\n" +
							"    </NineGridPathList>\r\n" +
							"  </Items>\r\n" +
							"</NineGridDictionary>]]></CachedImage>"
						},
						{
							"CreateNewLargeImageResourcePath",
							"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml"
						},
						{
							"PaletteImage",
							"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
							"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml\"><![CDATA[" +
							"\uFEFF<NineGridDictionary>\r\n" +
							"  <ColorTable/>\r\n" +
							"  <Items>\r\n" +
							"    <NineGridPathList Height=\"40\" Width=\"40\">\r\n" +
							"      <Paths>\r\n" +
							"        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M32,23.298c-0.658,5.973-5.699,10.626-11.838,10.667c1.797-0.135,3.233-2.58,4.007-5.361   C28.381,27.791,31.493,25.752,32,23.298 M23.244,24.061c0-7.61-8.473-12.889-12.471-9.74c-1.174,1.4-2.774,3.297-2.774,8.42   c0,5.948,6.048,11.021,9.971,11.021C21.168,33.762,23.244,27.714,23.244,24.061 M20.006,9.976c-2.917,0-5.588,1.042-7.667,2.772   h0.007c0.011-0.009,0.02-0.019,0.03-0.028c4.831-2.345,12.427,3.265,12.427,11.656c-0.009,0.806-0.096,1.676-0.253,2.553   c4.011-0.861,6.948-2.843,7.448-5.217C31.858,15.206,26.543,9.976,20.006,9.976z\"/>\r\n" +
							"      </Paths>\r\n" +
							"    </NineGridPathList>\r\n" +
							"  </Items>\r\n" +
							"</NineGridDictionary>]]></CachedImage>"
						},
						{
							"PaletteImageResourcePath",
							"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml"
						},
						{"UserCreatable", true},
						{"UserAddable", NationalInstruments.Shell.UserAddableState.Addable},
						{"UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Release},
						{"CreateNewCommandParent", null},
						{"ProvidesOverlayHelp", true},
						{"Localizable", false},
						{"Targetable", true},
						{"SingleThreaded", false},
						{"ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentType"}
					}
				},
				{"Accessors", 33554451}
			})
		};
	}

	/// <summary>
	/// Exports the source-file document contract as NonShared, so MEF creates a new instance of the
	/// part for each import rather than reusing one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SourceFileDocumentExports(ComposablePartDefinition enclosingPart)
	{
		// Apart from this export, only the three definitions in ResourceCollectionModelExports are
		// NonShared; every other export that has a policy entry is Shared.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.Shell.SourceFileDocument"},
				{"Metadata", new Dictionary<string, object>
					{
						{"ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared}
					}
				},
				{"Accessors", 33554453}
			})
		};
	}

	/// <summary>
	/// Symbols export for the shared resource collection namespace. The same namespace also gets a
	/// schema export in ResourceCollectionSchemaExports, so its symbols and schema are published as
	/// separate definitions.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554457}
			})
		};
	}

	/// <summary>
	/// Schema export for the GResources namespace. It carries the same SchemaVersion string as the
	/// resource collection schema, and the two differ only in namespace and Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GResourcesSchemaExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/GResources/SystemModel"},
						{"SchemaVersion", "4.7.0f0"},
						{"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared}
					}
				},
				{"Accessors", 33554458}
			})
		};
	}

	/// <summary>
	/// Schema export for the shared resource collection namespace, Shared like every schema export
	/// here. Its namespace string is the same one used in ResourceCollectionSymbolsExports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionSchemaExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel"},
						{"SchemaVersion", "4.7.0f0"},
						{"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared}
					}
				},
				{"Accessors", 33554460}
			})
		};
	}
	/// <summary>
	/// Publishes the shared resource collection as a Published catalog item whose item and kind
	/// names are the same expanded name. Its default metadata is stored as parallel arrays: Keys,
	/// Types and SerializedValues each hold one inner array of three entries, matched by position.
	/// The first key pairs with typeof(string) and "SharedResourceCollection", the second with
	/// typeof(string) and "Resources.grsc", and the third with typeof(bool) and "True".
	/// MetadataErrorMessages has one entry, matching the single inner array. Adding a key means
	/// adding an entry at the same position in all three inner arrays.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionCatalogItemExports(ComposablePartDefinition enclosingPart)
	{
		// The boolean default is written as the string "True", the text that bool.ToString
		// produces and bool.Parse accepts. The first serialized value matches the
		// ModelDefinitionType used by the document-type and model exports.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.ICatalogItemExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"ExpandedItemName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection"},
						{"ExpandedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection"},
						{"AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published},
						{"ErrorMessage", null},
						{
							"Keys",
							new IEnumerable<string>[]{
								new string[]{
									"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"
								}
							}
						},
						{
							"Types",
							new IEnumerable<Type>[]{
								new Type[]{
									typeof(string), typeof(string), typeof(bool)
								}
							}
						},
						{
							"SerializedValues",
							new IEnumerable<string>[]{
								new string[]{
									"SharedResourceCollection", "Resources.grsc", "True"
								}
							}
						},
						{
							"MetadataErrorMessages",
							new string[]{
								""
							}
						},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"}
					}
				},
				{"Accessors", 33554461}
			})
		};
	}

	/// <summary>
	/// Declares the shared resource collection kind as concrete, deriving from the same software
	/// process base kind as the soft front panel kind. Its name equals the item and kind names in
	/// the catalog-item export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionKindExports(ComposablePartDefinition enclosingPart)
	{
		// IsAbstract comes first here, unlike in SoftFrontPanelKindExports; key order makes no
		// difference to dictionary lookups.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Kind"},
				{"Metadata", new Dictionary<string, object>
					{
						{"IsAbstract", false},
						{"FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection"},
						{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software"},
						{"ErrorMessage", null},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
					}
				},
				{"Accessors", 33554462}
			})
		};
	}

	/// <summary>
	/// Declares the shared resource kind as abstract, the only kind export here with IsAbstract
	/// true. It is based directly on the core process kind rather than on the software process kind
	/// used by the two concrete kinds.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SharedResourceKindExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Kind"},
				{"Metadata", new Dictionary<string, object>
					{
						{"IsAbstract", true},
						{"FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource"},
						{"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process"},
						{"ErrorMessage", null},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"}
					}
				},
				{"Accessors", 33554463}
			})
		};
	}

	/// <summary>
	/// Exports a string-resource provider whose ResourceDictionary metadata names the dictionary of
	/// shared resource collection error strings. Only that name appears here, not the strings
	/// themselves.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionErrorStringExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.CommonModel.IStringResourceProvider"},
				{"Metadata", new Dictionary<string, object>
					{
						{"ResourceDictionary", "SharedResourceCollectionErrors"},
						{"ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"}
					}
				},
				{"Accessors", 33554465}
			})
		};
	}

	/// <summary>
	/// Returns three definitions for the same enclosing part. The first exports the model type
	/// itself as NonShared. The other two export the member identified as SharedResourceCollection
	/// taking an IElementCreateInfo: one under the XML parser factory contract and one under the
	/// ExportDefinitionFactory contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ResourceCollectionModelExports(ComposablePartDefinition enclosingPart)
	{
		// All three use the ModelDefinitionType value found in the document-type and catalog-item
		// exports. The two method entries have identical metadata and the same Accessors value,
		// and differ only in ContractName. XmlLocalName, XmlNamespace and StaticBindingKeywords
		// are arrays of one string each. The MembertType key, spelled as it stands, holds
		// MemberTypes.Method for both.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection"},
				{"Metadata", new Dictionary<string, object>
					{
						{"ModelDefinitionType", "SharedResourceCollection"},
						{"ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared}
					}
				},
				{"Accessors", 33554467}
			}),
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>
					{
						{
							"XmlLocalName",
							new string[]{
								"SharedResourceCollection"
							}
						},
						{
							"XmlNamespace",
							new string[]{
								"http://www.ni.com/SharedResourceCollection"
							}
						},
						{"ModelDefinitionType", "SharedResourceCollection"},
						{"EnableLinking", false},
						{
							"StaticBindingKeywords",
							new string[]{
								"NationalInstruments.SharedResourceCollection.Moc"
							}
						},
						{"ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared}
					}
				},
				{"MembertType", System.Reflection.MemberTypes.Method},
				{"Accessors", 100663593}
			}),
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "ExportDefinitionFactory"},
				{"Metadata", new Dictionary<string, object>
					{
						{
							"XmlLocalName",
							new string[]{
								"SharedResourceCollection"
							}
						},
						{
							"XmlNamespace",
							new string[]{
								"http://www.ni.com/SharedResourceCollection"
							}
						},
						{"ModelDefinitionType", "SharedResourceCollection"},
						{"EnableLinking", false},
						{
							"StaticBindingKeywords",
							new string[]{
								"NationalInstruments.SharedResourceCollection.Moc"
							}
						},
						{"ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared}
					}
				},
				{"MembertType", System.Reflection.MemberTypes.Method},
				{"Accessors", 100663593}
			})
		};
	}

	/// <summary>
	/// Schema export for the meta-diagram namespace, Shared and with its own SchemaVersion string.
	/// It pairs with the symbols export for the same namespace in MetaDiagramSymbolsExports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> MetaDiagramSchemaExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/MetaDiagram"},
						{"SchemaVersion", "5.0.0f0"},
						{"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema"},
						{"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared}
					}
				},
				{"Accessors", 33554473}
			})
		};
	}

	/// <summary>
	/// Symbols export for the meta-diagram namespace, with only NamespaceName and type identity in
	/// its metadata.
	/// </summary>
	internal static IEnumerable<ExportDefinition> MetaDiagramSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/MetaDiagram"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554474}
			})
		};
	}

	/// <summary>
	/// Symbols export for the system designer system-model namespace.
	/// SecondSystemModelSymbolsExports builds a definition with the same contract and namespace
	/// that differs only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SystemModelSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554525}
			})
		};
	}

	/// <summary>
	/// Symbols export for the common system-model namespace. SecondCommonSystemModelSymbolsExports
	/// and ThirdCommonSystemModelSymbolsExports produce the same contract and namespace, and the
	/// three differ only in Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CommonSystemModelSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554526}
			})
		};
	}
	/// <summary>
	/// Second definition for the common system-model namespace. Matching on contract and
	/// NamespaceName alone cannot tell it from the other two; only Accessors differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SecondCommonSystemModelSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554527}
			})
		};
	}
	/// <summary>
	/// Symbols export for the decoration sub-namespace of the common system model, the only export
	/// here for that namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> DecorationSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554528}
			})
		};
	}

	/// <summary>
	/// Same contract and namespace as SystemModelSymbolsExports; only the Accessors value differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> SecondSystemModelSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554537}
			})
		};
	}

	/// <summary>
	/// Third definition for the common system-model namespace, again differing from the other two
	/// only in Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ThirdCommonSystemModelSymbolsExports(ComposablePartDefinition enclosingPart)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(enclosingPart, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"},
				{"Metadata", new Dictionary<string, object>
					{
						{"NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel"},
						{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"}
					}
				},
				{"Accessors", 33554539}
			})
		};
	}
}
