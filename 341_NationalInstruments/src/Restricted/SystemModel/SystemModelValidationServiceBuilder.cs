/*
 * Registers symbol-contract validation for three kinds in the system model namespace: connector
 * ports, target bases and targets, each with its own service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
	/// <summary>
	/// Process Service Builder for the Platform Validator.
	/// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]   
	internal class SystemModelValidationServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Setup the validation services
		/// </summary>
		/// <param name="helper">Process service builder</param>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// Connector ports are checked for their compatible cable interfaces and their
			// associated cable kind.
			helper.RegisterService<ValidationService, ConnectorPortKind>(
				new SymbolContractValidationService(
					Symbols.CompatibleCableInterfaces,
					Symbols.AssociatedCableKind));

		    // Top-level cardinality is registered on TargetBaseKind, separately from the platform
		    // type registered on TargetKind below.
		    helper.RegisterService<ValidationService, TargetBaseKind>(
		        new SymbolContractValidationService(Symbols.TopLevelCardinality));

		    helper.RegisterService<ValidationService, TargetKind>(
		        new SymbolContractValidationService(PlatformSymbols.PlatformType));
		}
	}
}
