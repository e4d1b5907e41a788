using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Factory for <see cref="CableWiringBehavior"/> envoy service
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IWiringBehavior))]
    //This envoy has a low priority.  These values can be found under the WiringPriority enum.
    [WiringMetadata("CableWiringBehavior", 1)]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal sealed class CableWiringBehaviorFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the envoy.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Each call builds a new behavior, so no state is shared between the envoys it serves.
            return new CableWiringBehavior();
        }
    }
}
