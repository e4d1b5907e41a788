/*
 * For envoys bound to the InProcessNativeDesktopTarget keyword, registers a service factory that
 * creates a new NativeTargetBreakpointConditionFactoryProvider whenever the service is created.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(BreakpointConditionFactoryProvider))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    internal class LocalNativeTargetBreakpointCondtionFactoryProviderEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new NativeTargetBreakpointConditionFactoryProvider();
        }
    }
}
