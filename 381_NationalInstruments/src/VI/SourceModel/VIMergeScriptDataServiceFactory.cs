using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataManagement;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides merge service to resolve merge conflicts in script data.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType(VirtualInstrument.VirtualInstrumentDefinitionName)]
    public class VIMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Required by abstract base class EnvoyServiceFactory.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // A new service instance is returned each time the factory is asked for one.
            return new VIMergeScriptDataService();
        }
    }
}
