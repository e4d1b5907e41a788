/*
 * Builds the MEF export definitions for a set of composable parts, with one static method per
 * part. Each method takes the ComposablePartDefinition it describes and returns an array of
 * ExportDefinition objects made by CachingStub0.CreateExportDefinition. Each entry is given as
 * name-then-value arguments: a contract name, a metadata set, and an Accessors number, and method
 * exports also carry MembertType set to MemberTypes.Method. The methods share no state and can be
 * called in any order, and each call allocates a new array and runs the CreateExportDefinition
 * calls again. Where a method returns two entries, both carry the same Accessors number, so one
 * member of the part is offered under two contracts.
 */
using System.Collections.Generic;
using System.Windows;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using NationalInstruments;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments.VI.SourceModel;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Describes one envoy service factory export whose metadata lists BindsToKeywords and has no
	/// BindsToModelDefinitionType entry. ImmediateBind is written as a one-element bool array, the
	/// array form the other list-valued keys here also use.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amh(ComposablePartDefinition part)
	{
		// The first ProvidedInterface element is one string holding two type names joined by a
		// comma, and the second element is a separate name. Splitting or merging these strings
		// changes the array length that readers of ProvidedInterface see.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.RegisterRepositoryManagerService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },
					"BindsToKeywords", new string[] { "InProcessNativeDesktopTarget","NativeViLibBindingKeyword","AnyTarget","BuildSpecification","BuildSpecificationReference" },
					"ImmediateBind", new bool[] { true },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555077
				)),

		};
	}

	/// <summary>
	/// Exports one envoy service factory that binds to a single model definition type. Its
	/// BindsToKeywords entry is that same type name with a Moc suffix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ami(ComposablePartDefinition part)
	{
		// Weight is the double literal 0.25 here, while amq writes Weight as the float 0.1f. C#
		// unboxing needs the exact boxed type, so any code that reads Weight from both kinds of
		// entry has to handle both double and float.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo" },
					"BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" },
					"BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc" },
					"Weight", 0.25,
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555079
				)),

		};
	}

	/// <summary>
	/// Exports a namespace schema identified by its NamespaceName and SchemaVersion strings. It is
	/// marked CreationPolicy.Shared, so the composition container gives every importer the same
	/// single instance of the part.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amj(ComposablePartDefinition part)
	{
		// The key is the full name of CreationPolicy, which is the metadata name MEF reads for a
		// part's creation policy. The (object) cast boxes the enum value so it sits with the other
		// metadata values.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"NamespaceName", "http://www.ni.com/LabVIEW.VI",
					"SchemaVersion", "6.2.0f0",
					"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema",
					"System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared),
				"Accessors", 33555081
				)),

		};
	}

	/// <summary>
	/// Exports an envoy service factory that lists just one binding keyword,
	/// InProcessNativeDesktopTarget, with ImmediateBind set.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amk(ComposablePartDefinition part)
	{
		// Here ProvidedInterface names its two services as two separate array elements, unlike
		// amh, where one element joins two names with a comma.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"ProvidedInterface", new string[] { "NationalInstruments.VI.SourceModel.IUdrResourceRegistrationService","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" },
					"BindsToKeywords", new string[] { "InProcessNativeDesktopTarget" },
					"ImmediateBind", new bool[] { true },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555084
				)),

		};
	}

	/// <summary>
	/// Registers a parser factory method for XML elements with the local name
	/// UdrBaseClassReference. The XmlNamespace string is the same in every parser export in this
	/// file.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aml(ComposablePartDefinition part)
	{
		// Method exports put MembertType beside Accessors, and ExportTypeIdentity names the method
		// followed by its IElementCreateInfo parameter in parentheses. XmlLocalName and the
		// identity are written to agree, so editing one without the other leaves them naming
		// different elements.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrBaseClassReference" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrBaseClassReference(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100670994
				)),

		};
	}

	/// <summary>
	/// Parser factory export for the UdrEvent element, with the same shape as aml; only the local
	/// name, identity and Accessors number differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amm(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrEvent" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrEvent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671000
				)),

		};
	}

	/// <summary>
	/// Parser factory export for UdrEventParameter, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amn(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrEventParameter" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrEventParameter(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671011
				)),

		};
	}

	/// <summary>
	/// Declares the file type for .udr files, with Untitled.udr as the default file name. Unlike
	/// the other exports, its metadata is a Dictionary written out directly rather than built by a
	/// StandardDictionaryGeneratorStub call.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amo(ComposablePartDefinition part)
	{
		// The capacity 17 equals the 17 entries listed, so the dictionary fills without growing. A
		// repeated key would make the collection initializer throw ArgumentException from Add.
		// ModelDefinitionType uses the braced UdrDefinition spelling that amr, ang and anh also
		// use.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IFileType",
				"Metadata", new Dictionary<string, object>(17)
{
	{"Name", "User Defined Refnum"},
	{"ModelDefinitionType", "{http://www.ni.com/LabVIEW.VI}UdrDefinition"},
	{"RelativeImportance", 0.8},
	{"FileAssociationIcon", ""},
	{"FileExtension", ".udr"},
	{"FileExtensionName", ""},
	{"FileDescription", "{1}"},
	{"DynamicFileTypeSupport", false},
	{"DefaultFileName", "Untitled.udr"},
	{"Zipped", false},
	{"Localizable", true},
	{"Targetable", true},
	{"RegistersFileExtension", true},
	{"RegisterAsDefaultEditor", true},
	{"SingleThreaded", false},
	{"CommandLineArguments", "openDocument {0}"},
	{"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IFileType"},
},
				"Accessors", 33555089
				)),

		};
	}

	/// <summary>
	/// Parser factory export for UdrPropertyPanel, with the same shape as aml.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amp(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrPropertyPanel" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrPropertyPanel(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671022
				)),

		};
	}

	/// <summary>
	/// Exposes one member, Accessors 33555097, under two contracts, project initialization and
	/// custom type serializer. Weight and TypePrefix are identical in both entries, and only
	/// ContractName and ExportTypeIdentity differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amq(ComposablePartDefinition part)
	{
		// Keep both entries in step: changing TypePrefix or Weight in one would leave the two
		// contracts describing the same member differently.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Weight", 0.1f,
					"TypePrefix", "UDR",
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"),
				"Accessors", 33555097
				)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.CommonModel.ICustomTypeSerializer",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Weight", 0.1f,
					"TypePrefix", "UDR",
					"ExportTypeIdentity", "NationalInstruments.CommonModel.ICustomTypeSerializer"),
				"Accessors", 33555097
				)),

		};
	}

	/// <summary>
	/// Envoy service factory for the UdrDefinition model type. It carries ExcludedIfKeywords with
	/// RcxNamespaceKeyword and a Weight of 1.0, four times the 0.25 that ami and ani use.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amr(ComposablePartDefinition part)
	{
		// The single ProvidedInterface string joins two service names with a comma. ana repeats
		// the same string for UdrClass, which it spells as a plain type name instead of the braced
		// form used here.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService" },
					"BindsToModelDefinitionType", new string[] { "{http://www.ni.com/LabVIEW.VI}UdrDefinition" },
					"ExcludedIfKeywords", new string[] { "RcxNamespaceKeyword" },
					"Weight", 1.0,
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555098
				)),

		};
	}

	/// <summary>
	/// Parser factory for UdrArgument. The related UdrArgumentValue and UdrArgumentList elements
	/// get their own methods, amt and ane.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ams(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrArgument" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrArgument(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671130
				)),

		};
	}

	/// <summary>
	/// Parser factory for UdrArgumentValue, with the same shape as aml.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amt(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrArgumentValue" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrArgumentValue(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671142
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrFilter element, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amu(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrFilter" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrFilter(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671180
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrActiveItem element, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrActiveItem" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrActiveItem(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671192
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrFunction element, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrFunction" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrFunction(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671200
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrClassCache element, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amx(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrClassCache" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrClassCache(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671221
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrNativeRegistrationInformation element, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amy(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrNativeRegistrationInformation" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrNativeRegistrationInformation(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671286
				)),

		};
	}

	/// <summary>
	/// Envoy service factory that provides IOverrideModDateUriService for the UdrClass model type.
	/// It has no Weight, keyword or ImmediateBind entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> amz(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IOverrideModDateUriService" },
					"BindsToModelDefinitionType", new string[] { "NationalInstruments.VI.SourceModel.UdrClass" },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555112
				)),

		};
	}

	/// <summary>
	/// Uses the same comma-joined ProvidedInterface string as amr, but binds to UdrClass and has no
	/// Weight or ExcludedIfKeywords.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ana(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService" },
					"BindsToModelDefinitionType", new string[] { "NationalInstruments.VI.SourceModel.UdrClass" },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555114
				)),

		};
	}

	/// <summary>
	/// Palette loader export for the Diagram palette under the NativeTarget keyword.
	/// CreationPolicy.Shared means one loader instance serves every importer.
	/// </summary>
	internal static IEnumerable<ExportDefinition> anb(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.IPaletteLoader",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"PaletteIdentifier", "Diagram",
					"BindsToKeywords", new string[] { "NativeTarget" },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader",
					"System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared),
				"Accessors", 33555115
				)),

		};
	}

	/// <summary>
	/// Envoy service factory bound to the two build-specification keywords, with ImmediateBind set.
	/// These two keywords also appear in amh's list, next to its target keywords.
	/// </summary>
	internal static IEnumerable<ExportDefinition> anc(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService" },
					"BindsToKeywords", new string[] { "BuildSpecification","BuildSpecificationReference" },
					"ImmediateBind", new bool[] { true },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555119
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrArgumentList element, following the aml pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ane(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrArgumentList" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrArgumentList(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671353
				)),

		};
	}

	/// <summary>
	/// Offers the UdrClass factory method under both the parser factory contract and the
	/// ExportDefinitionFactory contract. Both entries have identical metadata and the same
	/// Accessors number.
	/// </summary>
	internal static IEnumerable<ExportDefinition> anf(ComposablePartDefinition part)
	{
		// EnableLinking is false, and ModelDefinitionType names UdrClass as a plain type name,
		// matching the BindsToModelDefinitionType strings in amz, ana and anj.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"XmlLocalName", new string[] { "UdrClass" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ModelDefinitionType", "NationalInstruments.VI.SourceModel.UdrClass",
					"EnableLinking", false,
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrClass(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671414
				)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "ExportDefinitionFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"XmlLocalName", new string[] { "UdrClass" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ModelDefinitionType", "NationalInstruments.VI.SourceModel.UdrClass",
					"EnableLinking", false,
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrClass(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671414
				)),

		};
	}

	/// <summary>
	/// Follows the same two-contract pattern as anf, for UdrDefinition, except that the
	/// ExportDefinitionFactory entry comes first here. Both entries share Accessors 100671452.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ang(ComposablePartDefinition part)
	{
		// ModelDefinitionType uses the braced namespace spelling, which amo's file type, amr and
		// anh also use, so all of them name UdrDefinition the same way.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "ExportDefinitionFactory",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"ModelDefinitionType", "{http://www.ni.com/LabVIEW.VI}UdrDefinition",
					"XmlLocalName", new string[] { "UdrDefinition" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671452
				)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"ModelDefinitionType", "{http://www.ni.com/LabVIEW.VI}UdrDefinition",
					"XmlLocalName", new string[] { "UdrDefinition" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671452
				)),

		};
	}

	/// <summary>
	/// Envoy service factory for UdrDefinition. Its one ProvidedInterface string joins a palette
	/// content generator type and EnvoyService with a comma.
	/// </summary>
	internal static IEnumerable<ExportDefinition> anh(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[] { "NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService" },
					"BindsToModelDefinitionType", new string[] { "{http://www.ni.com/LabVIEW.VI}UdrDefinition" },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555126
				)),

		};
	}

	/// <summary>
	/// Exposes one shared type service provider member under the ITypeServiceProvider contract and
	/// under its own type name UdrTypeServiceProvider, with identical metadata. An import by either
	/// contract name can therefore match it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ani(ComposablePartDefinition part)
	{
		// Both entries require the ReferenceType keyword and carry CreationPolicy.Shared. Because
		// they share Accessors 33555127, any metadata change to one entry belongs in the other as
		// well.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.ITypeAssetProvider","NationalInstruments.Dfir.IPropertyNodeTypeHelper" },
					"RequiredKeywords", new string[] { "ReferenceType" },
					"Weight", 0.25,
					"ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider",
					"System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared),
				"Accessors", 33555127
				)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.VI.SourceModel.UdrTypeServiceProvider",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "NationalInstruments.SourceModel.ITypeAssetProvider","NationalInstruments.Dfir.IPropertyNodeTypeHelper" },
					"RequiredKeywords", new string[] { "ReferenceType" },
					"Weight", 0.25,
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrTypeServiceProvider",
					"System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared),
				"Accessors", 33555127
				)),

		};
	}

	/// <summary>
	/// Envoy service factory bound to UdrClass. ImmediateBind and MustSignalModelLoadedFromUIThread
	/// are each written as a one-element array holding true.
	/// </summary>
	internal static IEnumerable<ExportDefinition> anj(ComposablePartDefinition part)
	{
		// ProvidedInterface has two elements: the first joins UdrRegistrationService and
		// EnvoyService with a comma, and the second names IBindOnLoadedService.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "NationalInstruments.VI.SourceModel.UdrRegistrationService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" },
					"BindsToModelDefinitionType", new string[] { "NationalInstruments.VI.SourceModel.UdrClass" },
					"ImmediateBind", new bool[] { true },
					"MustSignalModelLoadedFromUIThread", new bool[] { true },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33555128
				)),

		};
	}

	/// <summary>
	/// Parser factory for the UdrProperty element, with the same shape as aml.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ank(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[] { "UdrProperty" },
					"XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" },
					"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UdrProperty(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100671566
				)),

		};
	}
}
