/*
 * Registers one ModelSwapCustomizationService instance for HardwareKind processes in the system
 * model namespace; the shared creation policy makes the container reuse one builder.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName)]
    internal sealed class HardwareProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ModelSwapCustomizationService, HardwareKind>(new ModelSwapCustomizationService());
        }
    }
}
