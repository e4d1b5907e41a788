internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns the export list for one part definition as a one-element array. Every call allocates
	/// a new array, so callers must not rely on results from separate calls being the same object.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aar(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// ContractName and the ExportTypeIdentity metadata carry the same interface name. MEF matches
	// an import on both, so editing one string without the other would leave imports of that
	// interface unmatched. The key named after the full CreationPolicy type is the one MEF reads
	// for a part's creation policy. Shared asks the container to reuse one instance for every
	// importer.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554588))
			}	);
	}

	/// <summary>
	/// Identical to aar except for the Accessors value, 33554589 here against 33554588 there. If
	/// both definitions sit in one catalog, an exactly-one import of this contract would find more
	/// than one match, while a collection import would receive both.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aas(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// Only the trailing Accessors integer tells this export apart from its neighbours, so that
	// number is the value to check when two of these exports must be distinguished.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554589))
			}	);
	}

	/// <summary>
	/// Third of the run of same-contract methods; its Accessors value is 33554590, one above aas.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aat(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// cpd is handed to CachingStub0.CreateExportDefinition unchanged and unchecked. Whatever that
	// call does with a null part definition is therefore what this method does too.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554590))
			}	);
	}

	/// <summary>
	/// Accessors is 33554591 here. From aar through abk the values climb by one per method, from
	/// 33554588 to 33554607, with no gaps.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aau(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// The metadata arguments alternate a key string and its value. The creation-policy entry
	// passes the enum value itself, not its name, so readers of the metadata get a CreationPolicy
	// rather than text.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554591))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554592.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aav(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// The declared return type is IEnumerable, but the object is an array. A caller may therefore
	// enumerate it repeatedly without calling this method again.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554592))
			}	);
	}

	/// <summary>
	/// Accessors 33554593. Every other field matches aar, so a change to the contract or policy has
	/// to be made in all twenty of these methods to keep them consistent.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aaw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// The outer argument list keeps the key order ContractName, Metadata, Accessors, the same
	// order every method in this class uses.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554593))
			}	);
	}

	/// <summary>
	/// Accessors 33554594. The creation policy stays Shared, so all importers that resolve this
	/// export in one container share a single instance.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aax(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// Because ExportTypeIdentity equals the contract name, an import typed as that interface with
	// its default contract would match. An import declaring the same contract name but a different
	// type would not match.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554594))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554595.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aay(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// The array has exactly one element. Adding a second CreateExportDefinition call here would
	// give this part two exports of the same contract.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554595))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554596.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aaz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// No metadata beyond type identity and creation policy is attached. An importer whose metadata
	// view requires any other key will therefore not select this export.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554596))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554597.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aba(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554597))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554598.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554598))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554599.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554599))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554600.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554600))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554601.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abe(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554601))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554602.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554602))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554603.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554603))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554604.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554604))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554605.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554605))
			}	);
	}

	/// <summary>
	/// Same contract and policy, with Accessors 33554606.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554606))
			}	);
	}

	/// <summary>
	/// Last of the twenty same-contract methods, with Accessors 33554607. The next method, abl,
	/// jumps to 33554610.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", @"System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554607))
			}	);
	}

	/// <summary>
	/// Exports a presentation-resources contract. Unlike the methods above, its metadata has no
	/// creation-policy key, which MEF reads as CreationPolicy.Any. Sharing is then settled by the
	/// part's own declaration or by the importer.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// The metadata keys are DictionaryType, PresentationTypes and the type identity.
	// PresentationTypes is stored as null, so a consumer reading it must cope with a null value
	// rather than an empty collection.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", @"VISingleCycleLoop", "PresentationTypes", null, "ExportTypeIdentity", @"NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33554610))
			}	);
	}

	/// <summary>
	/// First of three envoy-service factory exports, abm to abo. They share ProvidedInterface and
	/// Weight and differ only in BindsToModelDefinitionType and in Accessors, which runs from
	/// 33554611 to 33554613.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// ProvidedInterface and BindsToModelDefinitionType are single-entry string arrays, and Weight
	// is the double 0.5, so a reader casting these values to a plain string or an int would fail.
	// The binding here is the bare name SharedResourceCollection, not a namespace-qualified type
	// name like its two siblings use.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"}, "BindsToModelDefinitionType", new string[]{@"SharedResourceCollection"}, "Weight", 0.5, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554611))
			}	);
	}

	/// <summary>
	/// Binds the same factory contract to a type-definition model type, with Accessors 33554612.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"}, "BindsToModelDefinitionType", new string[]{@"NationalInstruments.MocCommon.Modeling.TypeDefinition"}, "Weight", 0.5, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554612))
			}	);
	}

	/// <summary>
	/// Binds the same factory contract to a virtual-instrument model type, with Accessors 33554613.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{@"NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"}, "BindsToModelDefinitionType", new string[]{@"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "Weight", 0.5, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554613))
			}	);
	}

	/// <summary>
	/// Exports a symbols contract whose only extra metadata is NamespaceName, a namespace URI
	/// string. The same URI reappears inside the braces of the catalog names from abr onward.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// This metadata has no creation-policy key either. Accessors is 33554614.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", @"http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "ExportTypeIdentity", @"NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554614))
			}	);
	}

	/// <summary>
	/// Envoy-service factory export that, unlike abm to abo, lists four provided interfaces and
	/// binds by keywords rather than by model definition type.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// BindsToKeywords holds two keyword strings in a plain string array. Code that looks up
	// BindsToModelDefinitionType or Weight on this export finds neither key. Accessors is
	// 33554626.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{@"NationalInstruments.ExecutionFramework.INameControlProvider", @"NationalInstruments.MocCommon.SourceModel.INameControlDependencyProvider", @"NationalInstruments.MocCommon.SourceModel.INameControlHelpProvider", @"NationalInstruments.MocCommon.SourceModel.INameControlResourceDataTypeProvider"}, "BindsToKeywords", new string[]{@"InProcessFPGASimulationTarget", @"DataDepotItem"}, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554626))
			}	);
	}

	/// <summary>
	/// Catalog-item export with the fullest metadata in the class. Besides names, access modifier
	/// and error message, it carries three parallel nested arrays that together describe typed key
	/// and value entries.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// Keys, Types and SerializedValues each hold one inner array of three, and index i of each
	// inner array belongs together. For example, the third key pairs with typeof(bool) and the
	// text False, so reordering or resizing one array alone would misalign every entry.
	// ExpandedItemName and ExpandedKindName are identical here, both written in the
	// {namespace}LocalName form. ErrorMessage is null.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile", "AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ErrorMessage", null, "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{@"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", @"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", @"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{typeof(string), typeof(string), typeof(bool)}}, "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{@"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition", @"Function.lvbitx", @"False"}}, "MetadataErrorMessages", new string[]{@""}, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554632))
			}	);
	}

	/// <summary>
	/// First of eight catalog-item exports, abs through abz, with Accessors running from 33554633
	/// to 33554640. Each passes only the two expanded names, the access modifier, a null error
	/// message and the type identity.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// The item local name FpgaPlatform differs from the kind local name Process.FpgaPlatform only
	// by the Process. prefix. The arguments here begin with AccessModifier, whereas abr begins
	// with ExpandedItemName.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}FpgaPlatform", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaPlatform", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554633))
			}	);
	}

	/// <summary>
	/// Exports the DerivedClock item of kind Process.DerivedClock, with Accessors 33554634.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// AccessModifier is the enum value produced by casting 1, the same value every catalog export
	// in this class uses.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DerivedClock", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DerivedClock", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554634))
			}	);
	}

	/// <summary>
	/// Here the item and kind local names differ by more than the prefix: Memory is of kind
	/// Process.TargetMemory.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// ErrorMessage is passed as an explicit entry with a null value, so the key is present with no
	// value rather than absent.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Memory", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.TargetMemory", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554635))
			}	);
	}

	/// <summary>
	/// Exports the DramMemory item of kind Process.DramMemory, with Accessors 33554636.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DramMemory", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DramMemory", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554636))
			}	);
	}

	/// <summary>
	/// Exports the Register item, whose kind is Process.TargetRegister rather than
	/// Process.Register.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Register", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.TargetRegister", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554637))
			}	);
	}

	/// <summary>
	/// Exports the LocalFifo item of kind Process.LocalFifo, with Accessors 33554638.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}LocalFifo", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LocalFifo", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554638))
			}	);
	}

	/// <summary>
	/// Exports HostToTargetFifo of kind Process.DmaFifo. abz shares that kind, so the kind name
	/// alone cannot separate the two and the item name must be used.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aby(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}HostToTargetFifo", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DmaFifo", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554639))
			}	);
	}

	/// <summary>
	/// Exports TargetToHostFifo. This is the last export in the class, with Accessors 33554640.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> abz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
	{
	// Apart from Accessors, the item name is the only difference from the metadata of aby. A copy
	// edit that left the item name unchanged would therefore produce two catalog entries under one
	// name.
	return(
			new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
			{
			CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}TargetToHostFifo", "ExpandedKindName", @"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.DmaFifo", "ErrorMessage", null, "ExportTypeIdentity", @"NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554640))
			}	);
	}
}
