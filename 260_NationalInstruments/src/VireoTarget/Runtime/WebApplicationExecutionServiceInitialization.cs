/*
 * Exports an execution-service factory for Application component definitions whose owning target
 * carries the VIAEnvironment keyword.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VireoTarget.Runtime
{
    /// <summary>
    /// Creates the execution service for applications on web targets
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IApplicationExecutionService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToKeyword("ComponentBaseType_Application", "http://www.ni.com/GComponent.xsd")]
    [BindsIfOwningTargetHasKeyword("VIAEnvironment", "")]
    internal sealed class WebApplicationExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call creates a new WebApplicationExecutionService.
            return new WebApplicationExecutionService();
        }
    }
}
