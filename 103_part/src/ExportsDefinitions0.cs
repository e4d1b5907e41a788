/*
 * Builds the MEF export definitions for a composable part from literal descriptors. Each method
 * takes the part and fills one dictionary per export with a contract name, a metadata dictionary
 * and an Accessors number. It passes that dictionary and the part to
 * CachingStub0.CreateExportDefinition and returns the results in a new array. The methods share no
 * state and need no call order, and every call allocates new dictionaries and arrays. Most methods
 * export XML parser factory methods keyed by element name and namespace; the rest cover feature
 * toggles, file-extension-based dynamic composition, shared manager types and a namespace schema.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;

static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one export for the feature-toggles provider contract, described by seven parallel
	/// metadata arrays. Index i of every array belongs to the same toggle. For example, index 2
	/// pairs the FlushEventQueuePrimitiveConversion preference name with EnabledAtReadiness 3 and
	/// UserVisibleAtReadiness 2. Adding or removing a toggle means editing all six arrays at the
	/// same position, or the entries fall out of step.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kk (ComposablePartDefinition part)
	{
		// FeatureCategory and FeatureName hold only nulls, and RequiredFeatureToggles holds only
		// empty sequences, so the preference names and the two readiness arrays are the only
		// per-toggle data that differ. Weight is written as a double literal, so the boxed value
		// is a double rather than an int.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"},
				{"Metadata", new Dictionary<string, object>() { { "Weight", 0.000000 }, { "FeatureCategory", new string[] { null, null, null, null, null, null, null } }, { "FeatureName", new string[] { null, null, null, null, null, null, null } }, { "FeatureTogglePreferenceName", new string[] { "Conversion.FeatureToggle.ActiveXConversion", "Conversion.FeatureToggle.XmlPrimitiveConversion", "Conversion.FeatureToggle.FlushEventQueuePrimitiveConversion", "Conversion.FeatureToggle.PathControlBrowseOptionsConversion", "Conversion.FeatureToggle.CopySharedLibrariesDuringConversion", "Conversion.FeatureToggle.CopyPasteConversion", "Conversion.FeatureToggle.ConvertStandaloneVI" } }, { "RequiredFeatureToggles", new IEnumerable<string>[] { Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>(), Enumerable.Empty<string>() } }, { "EnabledAtReadiness", new int[] { 2, 2, 3, 2, 3, 3, 2 } }, { "UserVisibleAtReadiness", new int[] { 2, 2, 2, 2, 2, 2, 2 } }, { "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider" } }},
				{"Accessors", 33554438}
			})
		};
	}

	/// <summary>
	/// Returns one dynamic-composition export for the ".gconversion" extension, naming
	/// MappingFileCompositionService as the composition type with IsOwner false. It mirrors kn,
	/// which differs only in extension, composition type, IsOwner and the Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kl (ComposablePartDefinition part)
	{
		// The array has a single element, so callers always get exactly one definition. The
		// Accessors value is passed to CachingStub0 unchanged, like every Accessors number in this
		// class.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.Composition.IDynamicComposition"},
				{"Metadata", new Dictionary<string, object>() { { "FileExtensions", new string[] { ".gconversion" } }, { "DynamicCompositionType", "NationalInstruments.Conversion.SourceMapping.MappingFileCompositionService" }, { "IsOwner", false }, { "ExportTypeIdentity", "NationalInstruments.Composition.IDynamicComposition" } }},
				{"Accessors", 33554439}
			})
		};
	}

	/// <summary>
	/// Returns one export whose contract name and ExportTypeIdentity are both the
	/// PackageMappingManager type name. The standard MEF creation-policy metadata key is set to
	/// CreationPolicy.Shared, so the container supplies one shared instance to all importers
	/// instead of one per import.
	/// </summary>
	internal static IEnumerable<ExportDefinition> km (ComposablePartDefinition part)
	{
		// ExportTypeIdentity is the metadata MEF compares with an import's required type identity.
		// Changing it while leaving the contract name alone would stop typed imports of this
		// manager from matching.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.Conversion.SourceMapping.PackageMappingManager"},
				{"Metadata", new Dictionary<string, object>() { { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.PackageMappingManager" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared } }},
				{"Accessors", 33554440}
			})
		};
	}

	/// <summary>
	/// Returns one dynamic-composition export for the ".productmap" extension, naming
	/// ProductMapCompositionService with IsOwner true. This is the only IsOwner true entry in the
	/// class; kl sets it to false.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kn (ComposablePartDefinition part)
	{
		// FileExtensions is an array even with one entry, so a reader of this metadata can treat
		// every dynamic-composition export alike regardless of how many extensions it lists.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.Composition.IDynamicComposition"},
				{"Metadata", new Dictionary<string, object>() { { "FileExtensions", new string[] { ".productmap" } }, { "DynamicCompositionType", "NationalInstruments.Conversion.SourceMapping.ProductMapCompositionService" }, { "IsOwner", true }, { "ExportTypeIdentity", "NationalInstruments.Composition.IDynamicComposition" } }},
				{"Accessors", 33554442}
			})
		};
	}

	/// <summary>
	/// Returns one XML parser factory export for the ClassPathSource element. This and every later
	/// parser export share the same contract name and namespace, so the XmlLocalName is what tells
	/// them apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ko (ComposablePartDefinition part)
	{
		// Parser exports add a "MembertType" entry set to MemberTypes.Method, and their
		// ExportTypeIdentity is written as a call signature taking IElementCreateInfo. Both keys
		// must keep the exact spelling the reader of this dictionary expects, odd as "MembertType"
		// looks.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "ClassPathSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.ClassPathSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663349}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the ClassMemberNameSource element; only the local
	/// name, the identity string and the Accessors number differ from ko.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kp (ComposablePartDefinition part)
	{
		// XmlLocalName and XmlNamespace are one-element arrays. Index 0 of each forms the element
		// name and namespace pair this factory is registered under, so both arrays must stay the
		// same length.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "ClassMemberNameSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.ClassMemberNameSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663357}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the ClassQualifiedNameSource element, following the
	/// same pattern as ko.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kq (ComposablePartDefinition part)
	{
		// The type name inside ExportTypeIdentity repeats the XmlLocalName. Renaming one without
		// the other leaves the element name and the factory identity describing different types.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "ClassQualifiedNameSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.ClassQualifiedNameSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663364}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the ControlReferenceTypeTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kr (ComposablePartDefinition part)
	{
		// Only the XmlLocalName, the identity string and the Accessors number change between
		// parser exports. Copying this block for a new element needs all three updated together.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "ControlReferenceTypeTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.ControlReferenceTypeTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663374}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the PropertyItemCompatibilityVITarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ks (ComposablePartDefinition part)
	{
		// The namespace string is the same one that lj publishes as the schema NamespaceName,
		// which ties these element registrations to that schema export.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "PropertyItemCompatibilityVITarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.PropertyItemCompatibilityVITarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663408}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the PropertyItemCompatibilityVITargetGroup element.
	/// Its local name extends ks's name, so the two registrations differ only by the "Group" suffix
	/// and the Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kt (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "PropertyItemCompatibilityVITargetGroup" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.PropertyItemCompatibilityVITargetGroup(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663414}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the RefnumMethodSource element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ku (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "RefnumMethodSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.RefnumMethodSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663423}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the AllowConversionTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kv (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "AllowConversionTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.AllowConversionTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663436}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the CompatibilityVINameTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kw (ComposablePartDefinition part)
	{
		// The local name is matched as a whole string, so this entry and kx's
		// CompatibilityVIPathTarget are separate registrations despite the shared prefix.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "CompatibilityVINameTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.CompatibilityVINameTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663439}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the CompatibilityVIPathTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kx (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "CompatibilityVIPathTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.CompatibilityVIPathTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663446}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the EventNameTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ky (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "EventNameTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.EventNameTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663453}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the EventParameterNameTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> kz (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "EventParameterNameTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.EventParameterNameTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663459}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the ExpressNodeSource element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> la (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "ExpressNodeSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.ExpressNodeSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663465}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the FilePathSource element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lb (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "FilePathSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.FilePathSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663474}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the FileQualifiedNameSource element. Its source and
	/// target counterpart is ld, which uses the same pattern with a different name and Accessors
	/// number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lc (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "FileQualifiedNameSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.FileQualifiedNameSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663486}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the FileQualifiedNameTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ld (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "FileQualifiedNameTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.FileQualifiedNameTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663495}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the IgnorableTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> le (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "IgnorableTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.IgnorableTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663504}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the InstanceInTerminalTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lf (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "InstanceInTerminalTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.InstanceInTerminalTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663511}
			})
		};
	}

	/// <summary>
	/// Returns two exports for the MappingDefinition element, and it is the only method here that
	/// returns more than one. Both carry identical metadata and the same Accessors number; only the
	/// contract name differs. One is under the parser factory contract and the other under the
	/// literal "ExportDefinitionFactory" contract, so the same member can be found through either
	/// contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lg (ComposablePartDefinition part)
	{
		// Only this export adds ModelDefinitionType, naming the MappingDefinition type alongside
		// the usual local name, namespace and identity.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "MappingDefinition" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ModelDefinitionType", "NationalInstruments.Conversion.SourceMapping.MappingDefinition" }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.MappingDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663519}
			}),
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "ExportDefinitionFactory"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "MappingDefinition" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ModelDefinitionType", "NationalInstruments.Conversion.SourceMapping.MappingDefinition" }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.MappingDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663519}
			})
		};
	}

	/// <summary>
	/// Returns one shared export for MappingFileErrorManager. Like km and li, it sets
	/// CreationPolicy.Shared and omits "MembertType", so it describes a type export rather than a
	/// method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lh (ComposablePartDefinition part)
	{
		// The contract name and ExportTypeIdentity are the same type name. Keeping them equal lets
		// both contract-name and type-identity lookups reach this export.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager"},
				{"Metadata", new Dictionary<string, object>() { { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared } }},
				{"Accessors", 33554472}
			})
		};
	}

	/// <summary>
	/// Returns one shared export for MappingManager, built the same way as lh with its own
	/// Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> li (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.Conversion.SourceMapping.MappingManager"},
				{"Metadata", new Dictionary<string, object>() { { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.MappingManager" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared } }},
				{"Accessors", 33554473}
			})
		};
	}

	/// <summary>
	/// Returns one shared export under the namespace-schema contract. Its NamespaceName equals the
	/// XmlNamespace used by every parser export in this class, and SchemaVersion is a string
	/// literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lj (ComposablePartDefinition part)
	{
		// This is the only export besides the three manager exports that sets the creation-policy
		// key. A single schema instance is shared by all importers of the contract.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"},
				{"Metadata", new Dictionary<string, object>() { { "NamespaceName", "http://www.ni.com/LabVIEW.Migration" }, { "SchemaVersion", "6.1.0f0" }, { "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared } }},
				{"Accessors", 33554474}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the NodeNameTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lk (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "NodeNameTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.NodeNameTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663601}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the PrimitiveIdSource element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ll (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "PrimitiveIdSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.PrimitiveIdSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663610}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the PropertyFilterSubitemsTerminalTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lm (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "PropertyFilterSubitemsTerminalTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.PropertyFilterSubitemsTerminalTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663619}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the PropertyNameTarget element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ln (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "PropertyNameTarget" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.PropertyNameTarget(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663622}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the RefnumEventParameterSource element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lo (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "RefnumEventParameterSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.RefnumEventParameterSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663631}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the RefnumEventSource element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lp (ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "RefnumEventSource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.RefnumEventSource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663638}
			})
		};
	}

	/// <summary>
	/// Returns the parser factory export for the RefnumPropertySource element, the last of the
	/// parser registrations built here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> lq (ComposablePartDefinition part)
	{
		// As in every method, the part argument goes to CachingStub0.CreateExportDefinition
		// unchanged, and the definition it returns is wrapped in a new one-element array.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object>
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<string, object>() { { "XmlLocalName", new string[] { "RefnumPropertySource" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.Migration" } }, { "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.RefnumPropertySource(NationalInstruments.SourceModel.IElementCreateInfo)" } }},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663646}
			})
		};
	}

}
