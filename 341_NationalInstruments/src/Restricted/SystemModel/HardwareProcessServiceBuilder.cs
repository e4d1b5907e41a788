/*
 * Registers a new ModelSwapCustomizationService for HardwareKind content each time Build runs. The
 * builder is exported as a shared part keyed to the system model namespace and does no other work.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Services;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Registers custom project item Kind behavior with the Process.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class HardwareProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ModelSwapCustomizationService, HardwareKind>(new ModelSwapCustomizationService());
        }
    }
}
