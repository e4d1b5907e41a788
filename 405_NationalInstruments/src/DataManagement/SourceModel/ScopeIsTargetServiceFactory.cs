using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Factory to create <see cref="NonTargetTargetInfoService"/> based off of our definition type
    /// </summary>
    [Core.BindsToKeywordAttribute("DataDepot")]
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    class ScopeIsTargetServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// In our sample, since our model is just an immutable resource
        /// We opt out of being a target via <see cref="NonTargetTargetInfoService"/>
        /// </summary>
        /// <returns><see cref="EnvoyService"/> to mark this as an NonTarget</returns>
        protected override EnvoyService CreateService()
        {
            // The "DataDepot" keyword binds this service to the ScopeDefinition model type, so
            // those items are never treated as deployment targets.
            return new NonTargetTargetInfoService();
        }
    }
}
