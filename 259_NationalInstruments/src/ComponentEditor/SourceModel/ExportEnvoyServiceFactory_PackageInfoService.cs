/*
 * Two factories bind to envoys carrying the "InProcessNativeDesktopTarget" keyword. One supplies a
 * service that allows items in scope, and the other supplies a standard target info service. Each
 * CreateService call returns a new instance.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    public class ComponentScopeRulesFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new AllowSupportForItemsInScopeService();
        }
    }

    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    public class ComponentTargetInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new StandardTargetInfoService();
        }
    }
}
