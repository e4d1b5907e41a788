/*
 * Exports a factory for IRepositoryManagerDefinitionService on envoys bound to the RCX repository
 * keyword, with weight 0.75, that has the host create RcxRepositoryService instances.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Factory for creating RcxRepositoryService instances.</summary>
    [ExportEnvoyServiceFactory(typeof(IRepositoryManagerDefinitionService))]
    [BindsToKeyword(RcxKeywords.RcxRepositoryKeyword)]
    [Weight(0.75)]
    public class RcxRepositoryServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Each call returns a new instance created through the host.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RcxRepositoryService>();
        }
    }
}
