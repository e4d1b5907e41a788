/*
 * Shared builder, exported through MEF, for the process namespace named in its
 * ProcessServiceBuilder attribute. It attaches symbol-contract validation services to three
 * process kinds.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Helper for building the services for SystemModelTargetModel.
    /// </summary>
    [Export(typeof(IProcessServiceBuilder))]
    [ProcessServiceBuilderAttribute("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemModelValidationServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Connector ports are validated against two symbols, target bases against one, and
            // targets against the platform-type symbol. Each registration pairs a
            // ValidationService with one kind.
            helper.RegisterService<ValidationService, ConnectorPortKind>(
                new SymbolContractValidationService(
                    Symbols.CompatibleCableInterfaces,
                    Symbols.AssociatedCableKind));
                
            helper.RegisterService<ValidationService, TargetBaseKind>(new SymbolContractValidationService(
                    Symbols.TopLevelCardinality));

            helper.RegisterService<ValidationService, TargetKind>(new SymbolContractValidationService(
                    PlatformSymbols.PlatformType));
        }
    }
}
