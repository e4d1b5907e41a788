using System.ComponentModel.Composition;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Registers the validation service for the remote native target.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(RemoteNativeTargetSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal class RemoteNativeTargetValidationServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers the symbol contract validation service.
        /// </summary>
        /// <param name="helper">An <see cref="IProcessServiceBuilderHelper"/> object that can be used to register services and framework behavior.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Validation for RemoteNativeTargetKind processes checks the symbol contract, meaning
            // operating system, processor and target address must be set; adding a required symbol
            // means adding it to this list.
            helper.RegisterService<ValidationService, RemoteNativeTargetKind>(new SymbolContractValidationService(RemoteNativeTargetSymbols.OperatingSystem, RemoteNativeTargetSymbols.Processor, RemoteNativeTargetSymbols.TargetAddress));
        }
    }
}
