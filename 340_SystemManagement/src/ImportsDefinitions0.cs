/*
 * Builds import definitions for composable parts from fixed metadata. Each method takes a
 * ComposablePartDefinition and returns an array of ImportDefinition objects. Each import comes
 * from CachingStub0.CreateImportDefinition, given a dictionary from
 * StandardDictionaryGeneratorStub.GetDictionary whose arguments alternate keys and values. Every
 * import names a contract and a required type identity and has import type "Parameter". A nested
 * dictionary gives the parameter position and a constructor value.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.SystemApi.SystemManagement;

/// <summary>
/// The methods are independent and share no state, so they can be called in any order.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns one import for the ICompositionHost contract at parameter position 0.
	/// </summary>
	internal static IEnumerable<ImportDefinition> _130503dbaf654eb0ba5f23def995c965(ComposablePartDefinition definition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.GetDictionary("ParameterPosition", 0, "ParameterConstructor", 100663304)))
		};
	}
	/// <summary>
	/// Both imports use the same ParameterConstructor value, so they describe positions 0 and 1 of
	/// one parameter list. The array order matches the positions, TaskSchedulerManager first and
	/// ICompositionHostManager second.
	/// </summary>
	internal static IEnumerable<ImportDefinition> _a977a52944fe4fedb51472fbd1f48ed6(ComposablePartDefinition definition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.Core.TaskSchedulerManager", "RequiredTypeIdentity", "NationalInstruments.Core.TaskSchedulerManager", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.GetDictionary("ParameterPosition", 0, "ParameterConstructor", 100663351))),
			CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.Composition.ICompositionHostManager", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHostManager", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.GetDictionary("ParameterPosition", 1, "ParameterConstructor", 100663351)))
		};
	}
	/// <summary>
	/// Returns two imports under one ParameterConstructor value: ICompositionHostManager at
	/// position 0 and LocalHardwareManager at position 1.
	/// </summary>
	internal static IEnumerable<ImportDefinition> _dad90b4e43de417ab12025d993e1b5d2(ComposablePartDefinition definition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.Composition.ICompositionHostManager", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHostManager", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.GetDictionary("ParameterPosition", 0, "ParameterConstructor", 100663377))),
			CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemApi.SystemManagement.LocalHardwareManager", "RequiredTypeIdentity", "NationalInstruments.SystemApi.SystemManagement.LocalHardwareManager", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.GetDictionary("ParameterPosition", 1, "ParameterConstructor", 100663377)))
		};
	}
	/// <summary>
	/// Returns one import at position 0 that needs a HardwareIdentifierToCatalogItemMap.
	/// </summary>
	internal static IEnumerable<ImportDefinition> _30abbb3d3d3941b99d8c2a831d3597a9(ComposablePartDefinition definition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap", "RequiredTypeIdentity", "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.GetDictionary("ParameterPosition", 0, "ParameterConstructor", 100663426)))
		};
	}
}
