using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Service factory to merge script data service for type definitions.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
	[Weight(.25)]
	[BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
	public class TypeDefinitionMergeScriptDataServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// Creates the service based on this service factory.
		/// </summary>
		/// <returns>The created service.</returns>
		protected override EnvoyService CreateService()
		{
			// A fresh service per creation; the weight and model-type binding pick it for type
			// definitions.
			return new TypeDefinitionMergeScriptDataService();
		}
	}
}
