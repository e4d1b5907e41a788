/*
 * Builds MEF export definitions for two XML parser factory methods by passing a part definition
 * and alternating key/value arguments to CachingStub0.CreateExportDefinition. Each method returns
 * a one-element array whose metadata pairs an XML local name and namespace with a type identity
 * string naming a nested method that takes IElementCreateInfo. The methods share no state and can
 * be called in any order.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;


internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// A new array is built on each call, so callers never share one instance; XmlLocalName and
	/// XmlNamespace each wrap a single string in an array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetHostToDspCachedDependencyExports(ComposablePartDefinition partDefinition)
	{
		// MemberTypes.Method and the Accessors integer are cast to object so they fit the same
		// argument list as the string values.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName",
				"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata",
				StandardDictionaryGeneratorStub.d(
					"XmlLocalName",
					new string[]
					{
						"HostToDspCachedDependency"
					},
					"XmlNamespace",
					new string[]
					{
						"http://www.ni.com/LabVIEW.VI"
					},
					"ExportTypeIdentity",
					"NationalInstruments.VI.SourceModel.HostDspIntegrationNode+HostToDspCachedDependency(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType",
				(object)MemberTypes.Method,
				"Accessors",
				(object)100687919))
		};
	}

	/// <summary>
	/// Same shape as the host method above; only the local name, the identity string and the
	/// Accessors value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetFpgaToDspCachedDependencyExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName",
				"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata",
				StandardDictionaryGeneratorStub.d(
					"XmlLocalName",
					new string[]
					{
						"FpgaToDspCachedDependency"
					},
					"XmlNamespace",
					new string[]
					{
						"http://www.ni.com/LabVIEW.VI"
					},
					"ExportTypeIdentity",
					"NationalInstruments.VI.SourceModel.FpgaDspIntegrationNode+FpgaToDspCachedDependency(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType",
				(object)MemberTypes.Method,
				"Accessors",
				(object)100688511))
		};
	}
}
