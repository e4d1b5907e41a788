/*
 * Registers a factory that the envoy service framework uses to build the DataComms name control
 * provider for envoys bound to either of the two target keywords listed on the class.
 */
using NationalInstruments.Core;
using NationalInstruments.DataComms.SystemDesigner.SystemDiagram;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram
{
    [ExportEnvoyServiceFactory(typeof(INameControlProvider))]
    [ProvidedInterface(typeof(INameControlDependencyProvider))]
    [ProvidedInterface(typeof(INameControlHelpProvider))]
    [ProvidedInterface(typeof(INameControlResourceDataTypeProvider))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    [BindsToKeyword("RemoteExecutionTarget")]
    class DataCommsNameControlProviderFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // Each call returns a fresh provider; what the true argument selects is decided inside
            // the provider.
            return new DataCommsNameControlProvider(true);
        }
    }
}
