/*
 * Envoy service factory bound to the "TDMSGroupDefinition" model type that has the host create a
 * TDMSGroupProjectItemInfo, bound immediately.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(TDMSBaseProjectItemInfo))]
    [ProvidedInterface(typeof(IDataPaneItemAccessor))]
    [ProvidedInterface(typeof(TDMSGroupProjectItemInfo))]
    [BindsToModelDefinitionType("TDMSGroupDefinition")]
    [ImmediateBind]
    internal sealed class TDMSGroupProjectItemInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<TDMSGroupProjectItemInfo>();
        }
    }
}
