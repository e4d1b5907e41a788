/*
 * For envoys bound to the InProcessNativeDesktopTarget keyword, registers an ITargetInfoService
 * factory that creates a new StandardTargetInfoService.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    internal class NativeTargetInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new StandardTargetInfoService();
        }
    }
}
