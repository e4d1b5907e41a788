/*
 * Registers a factory that is bound immediately to TDMS data item definitions. For each one, it
 * creates a TDMSDataProjectItemInfo through the host, and that object is exposed under the data
 * pane accessor and item info interfaces.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(TDMSBaseProjectItemInfo))]
    [ProvidedInterface(typeof(IDataPaneItemAccessor))]
    [ProvidedInterface(typeof(TDMSDataProjectItemInfo))]
    [BindsToModelDefinitionType("TDMSDataItemDefinition")]
    [ImmediateBind]
    sealed class TDMSDataProjectItemInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<TDMSDataProjectItemInfo>();
        }
    }
}
